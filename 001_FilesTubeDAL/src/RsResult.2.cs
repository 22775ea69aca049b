using System;

namespace FilesTubeDAL
{
    /// <summary>
    /// Two entries are the same file when Name, Extension and Size all match as strings;
    /// Description, links, Added and Password are ignored.
    /// </summary>
    public class RsResult : IComparable, IEquatable<RsResult>
    {
        public string Name { get; set; }
        public string Extension { get; set; }
        public string Size { get; set; }
        public string Description { get; set; }
        public Uri Link { get; set; }
        public Uri DetailsLink { get; set; }
        public DateTime Added { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Returns 1 when the identity fields match and 0 otherwise, so the result does not give an
        /// ordering.
        /// </summary>
        public int CompareTo( Object obj )
        {
            var item = (RsResult)obj;
            return item.Name == this.Name && item.Extension == this.Extension && item.Size == this.Size ? 1 : 0;
        }

        public bool Equals( RsResult other )
        {
            return other.Name == this.Name && other.Extension == this.Extension && other.Size == this.Size;
        }
    }
}
