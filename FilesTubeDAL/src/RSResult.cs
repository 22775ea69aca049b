/*
 * Holds one search hit as plain properties, with equality judged by Name, Extension and Size
 * alone.
 */
using System;

namespace FilesTubeDAL
{
    public class RSResult : IComparable, IEquatable<RSResult>
    {
        #region variables
        public string Name { get; set; }
        public string Extension { get; set; }
        public string Size { get; set; }
        public string Description { get; set; }
        public Uri Link { get; set; }
        public Uri DetailsLink { get; set; }
	    public DateTime Added { get; set; }
        public string Password { get; set; }
        #endregion

        /// <summary>
        /// Returns 1 when Name, Extension and Size all match and 0 otherwise; obj must be an
        /// RSResult or the cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            RSResult obj2 = (RSResult)obj;
            if (obj2.Name == this.Name)
                if (obj2.Extension == this.Extension)
                    if (obj2.Size == this.Size)
                        return 1;

            return 0;
        }

        /// <summary>
        /// Results whose Name, Extension and Size strings match ordinally are equal even when their
        /// links, date, description or password differ.
        /// </summary>
        public bool Equals(RSResult other)
        {
            if (other.Name == this.Name)
                if (other.Extension == this.Extension)
                    if (other.Size == this.Size)
                        return true;
            return false;
        }
    }
}
