using FilesTubeDAL;
using Xunit;

namespace Tests
{
    // J1: the files found by a search.
    public class FilesTubeTests
    {
        [Fact]
        public void ResultsAreTheSameFileWhenNameExtensionAndSizeMatch()
        {
            var a = new RSResult { Name = "Lost.S01E01", Extension = "avi", Size = "350 MB", Description = "one" };
            var same = new RSResult { Name = "Lost.S01E01", Extension = "avi", Size = "350 MB", Description = "two" };
            var other = new RSResult { Name = "Lost.S01E01", Extension = "avi", Size = "700 MB" };
            Assert.True(a.Equals(same));
            Assert.Equal(1, a.CompareTo(same));
            Assert.False(a.Equals(other));
            Assert.Equal(0, a.CompareTo(other));
        }
    }
}
