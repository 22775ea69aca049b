/*
 * Holds one episode's season, number, title and air date as text, plus an HD flag.
 */
namespace TVRageDAL
{
    public class EpisodeInformation
    {
        public string Season { get; set; }

        public string Episode { get; set; }

        public string Name { get; set; }

        public string AirDate { get; set; }

        public bool IsHd { get; set; }
    }
}
