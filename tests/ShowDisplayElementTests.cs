/*
 * Checks that a ShowDisplayElement survives BinaryFormatter and Clone with its values and its
 * label text, and that its Selected setter raises the event only for true. It also checks the
 * orders that ItemComparerByDate and ItemComparer give the same four tiles.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ShowDisplayElementControl;
using Xunit;

namespace Tests
{
    // The show tile and the orders of the tiles.
    [Collection("UI")]
    public class ShowDisplayElementTests
    {
        static ShowDisplayElement Tile(string name, string airDate)
        {
            // Every tile is season 2, episode 5, HD, green and not a future episode; its search
            // name is the lower-cased show name.
            return new ShowDisplayElement(name, name.ToLower(), "2", "5", true, airDate, Color.Green, false);
        }

        static string Label(ShowDisplayElement tile)
        {
            // The season and episode label is found by control name among the tile's direct
            // children.
            return tile.Controls.Find("lbSeasonEpisode", false)[0].Text;
        }

        [Fact]
        public void TileIsSavedAndRestoredWithItsValues()
        {
            var stream = new MemoryStream();
            // A round trip as MainForm does with shows.dat; the check on the label shows its text
            // comes back too.
            new BinaryFormatter().Serialize(stream, Tile("Lost", "01/Apr/2010"));
            stream.Position = 0;
            var tile = (ShowDisplayElement)new BinaryFormatter().Deserialize(stream);
            Assert.Equal(new object[] { "Lost", "lost", "2", "5", true, "01/Apr/2010", false },
                new object[] { tile.ShowName, tile.SearchName, tile.Season, tile.Episode, tile.IsHd, tile.AirDate, tile.FutureEpisode });
            Assert.Equal("Season 2, Episode 5", Label(tile));
        }

        [Fact]
        public void CloneCopiesTheValuesAndSelectingRaisesTheEvent()
        {
            var tile = Tile("Lost", "01/Apr/2010");
            var copy = (ShowDisplayElement)tile.Clone();
            Assert.Equal(new object[] { "Lost", "lost", "2", "5", true, "01/Apr/2010", Color.Green.ToArgb() },
                new object[] { copy.ShowName, copy.SearchName, copy.Season, copy.Episode, copy.IsHd, copy.AirDate, copy.Icon.ToArgb() });
            Assert.Equal("Season 2, Episode 5", Label(copy));
            ShowDisplayElement selected = null;
            copy.OnShowDisplayElementSelected += sde => selected = sde;
            copy.Selected = false;
            // Setting Selected to false raises no event; only true does.
            Assert.Null(selected);
            copy.Selected = true;
            Assert.Same(copy, selected);
        }

        [Fact]
        public void ByDateOrdersEarlierFirstRetriesABadDayAndPutsTbaLast()
        {
            var tiles = new List<Control> { Tile("Tba", "TBA"), Tile("Bad day", "xx/Apr/2010"), Tile("May", "02/May/2010"), Tile("March", "15/Mar/2010") };
            // Trace: 15/Mar/2010, then xx/Apr/2010 read as 01/Apr/2010, then 02/May/2010, with TBA
            // last.
            tiles.Sort(new ItemComparerByDate());
            // "xx/Apr/2010" is read as 01/Apr/2010, not as the earliest date there is.
            Assert.Equal(new[] { "March", "Bad day", "May", "Tba" }, tiles.Select(t => ((ShowDisplayElement)t).ShowName));
            tiles.Sort(new ItemComparer());
            // ItemComparer orders the same tiles differently, with Bad day first and TBA still
            // last.
            Assert.Equal(new[] { "Bad day", "March", "May", "Tba" }, tiles.Select(t => ((ShowDisplayElement)t).ShowName));
        }
    }
}
