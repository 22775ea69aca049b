/*
 * Holds a show's id, name, link, the search text that found it and episodes.
 */
namespace TVRageDAL
{
    public class ShowInformation
    {
        public int ShowId { get; set; }

        public string Name { get; set; }

        public string SearchName { get; set; }

        public string ShowUrl { get; set; }

        public EpisodeInformation[] Episodes { get; set; }
    }
}
