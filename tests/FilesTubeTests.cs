using System;
using System.Drawing;
using System.Linq;
using FilesTubeDAL;
using ShowDisplayElementControl;
using Xunit;

namespace Tests
{
    // The file search, against the stand-in server, and the files it finds.
    public class FilesTubeTests
    {
        [Fact]
        public void SearchParsesEveryHitAndTheResultsGoOntoATile()
        {
            StandIn.Start();
            var dal = new RSDAL();
            RSResult[] results = dal.GetSearchResults("Lost Worlds S01E01");
            Assert.Equal(2, results.Length);
            RSResult hd = results[1];
            // The second hit shows each field in its own type: Link and DetailsLink as Uri, Added
            // as DateTime, Size kept as text.
            Assert.Equal(new object[] { "Lost.Worlds.S01E01.720p.HDTV", "mkv", "1.1 GB", "Lost Worlds, season 1, episode 1, 720p",
                    new Uri("http://files.example.com/lw101hd.mkv"), new Uri("http://files.example.com/details/lw101hd"), new DateTime(2010, 4, 2, 12, 40, 30), "worlds" },
                new object[] { hd.Name, hd.Extension, hd.Size, hd.Description, hd.Link, hd.DetailsLink, hd.Added, hd.Password });
            var tile = new ShowDisplayElement("Lost Worlds", "Lost Worlds", "1", "1", false, "01/Apr/2010", Color.Gray, false) { RsResults = results };
            Assert.Same(results, tile.RsResults);
            // A phrase with no matching file gives null rather than an empty array.
            Assert.Null(dal.GetSearchResults("Lost Worlds S09E09"));
            // "&" in the phrase stays part of it.
            Assert.Equal("Lost.&.Found.S01E02.HDTV", dal.GetSearchResults("Lost & Found S01E02").Single().Name);
            // A download that fails gives null too.
            dal.FT_URL = "http://localhost:1/?key=";
            Assert.Null(dal.GetSearchResults("Lost Worlds S01E01"));
        }

        [Fact]
        public void ResultsAreTheSameFileWhenNameExtensionAndSizeMatch()
        {
            var a = new RSResult { Name = "Lost.S01E01", Extension = "avi", Size = "350 MB", Description = "one" };
            var same = new RSResult { Name = "Lost.S01E01", Extension = "avi", Size = "350 MB", Description = "two" };
            var other = new RSResult { Name = "Lost.S01E01", Extension = "avi", Size = "700 MB" };
            Assert.True(a.Equals(same));
            // Equals looks only at name, extension and size. On this pair CompareTo gives 1 even
            // though Equals is true.
            Assert.Equal(1, a.CompareTo(same));
            Assert.False(a.Equals(other));
            // A pair that differs only in size is not equal, yet CompareTo gives 0.
            Assert.Equal(0, a.CompareTo(other));
        }
    }
}
