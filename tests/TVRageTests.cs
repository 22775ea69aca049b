using System.Linq;
using TVRageDAL;
using Xunit;

namespace Tests
{
    // The TVRage look-ups, against the stand-in server.
    public class TVRageTests
    {
        readonly TVDAL dal = new TVDAL();

        public TVRageTests()
        {
            StandIn.Start();
        }

        [Fact]
        public void SearchShowsFindsEveryShowMatchingPartOfTheName()
        {
            ShowInformation[] shows = dal.SearchShows("lost");
            // Each expected string joins ShowId, Name, ShowUrl and SearchName, and SearchName
            // echoes the query "lost".
            Assert.Equal(new[] { "101 Lost Worlds http://www.example.com/shows/lost-worlds lost", "102 Lost Cities http://www.example.com/shows/lost-cities lost",
                    "104 Lost & Found http://www.example.com/shows/lost-and-found lost" },
                shows.Select(s => s.ShowId + " " + s.Name + " " + s.ShowUrl + " " + s.SearchName));
            // A search with no match yields null rather than an empty array.
            Assert.Null(dal.SearchShows("no such show"));
            // "&" in a name stays part of it.
            Assert.Equal("Lost & Found", dal.SearchShows("lost & found").Single().Name);
        }

        [Fact]
        public void ShowInfoHoldsTheEpisodeGuideWithSeasonsNumberedInOrder()
        {
            ShowInformation show = dal.GetShowInfo("Harbour Lights", true, true);
            Assert.Equal(new object[] { 103, "Harbour Lights", "http://www.example.com/shows/harbour-lights" }, new object[] { show.ShowId, show.Name, show.ShowUrl });
            // Episodes run by season, then episode, so 1x4 comes before 2x1 and index 5 is 2x2.
            Assert.Equal(new[] { "1x1", "1x2", "1x3", "1x4", "2x1", "2x2", "3x1", "3x2", "3x3" }, show.Episodes.Select(e => e.Season + "x" + e.Episode));
            Assert.Equal(new[] { "Signals", "14/Mar/2009" }, new[] { show.Episodes[5].Name, show.Episodes[5].AirDate });
            // Called with the name alone, the result has no episode guide.
            Assert.Null(dal.GetShowInfo("Harbour Lights").Episodes);
            Assert.Equal(104, dal.GetShowInfo("Lost & Found", true).ShowId);
            Assert.Null(dal.GetShowInfo("No such show", true, true));
            // An unknown show id also yields null.
            Assert.Null(dal.GetShowEpisodes(999));
        }

        [Fact]
        public void EpisodeInfoGivesTitleAndAirDateOfAnEpisodeInTheGuide()
        {
            // Episode "05" finds the same entry as 5 would, so a leading zero is accepted.
            EpisodeInformation episode = dal.GetEpisodeInfo("Lost Worlds", "2", "05");
            Assert.Equal(new[] { "Landfall", "03/Mar/2011" }, new[] { episode.Name, episode.AirDate });
            Assert.Null(dal.GetEpisodeInfo("Lost Worlds", "2", "6"));
            Assert.Equal("Claimed", dal.GetEpisodeInfo("Lost & Found", "1", "2").Name);
            Assert.Null(dal.GetEpisodeInfo("No such show", "1", "1"));
        }
    }
}
