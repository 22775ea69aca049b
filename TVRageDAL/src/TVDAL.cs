/*
 * Queries a TV show web service over HTTP and turns its answers into ShowInformation and
 * EpisodeInformation objects. Each look-up builds a URL from one of three endpoint properties,
 * downloads the body as text through GetPage, then parses either XML (search results, episode
 * lists) or line-based "key@value" quick-info text through ParseOutputInformation. GetShowInfo can
 * chain into GetShowEpisodes using the id it has just parsed. Public methods return null when the
 * download fails, the body is not text, or nothing matching is found.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;

namespace TVRageDAL
{
    public class TVDAL
    {
        /// <summary>
        /// Each endpoint URL ends in a query parameter's "=", so callers append the escaped value
        /// directly after it.
        /// </summary>
        public TVDAL()
        {
            // The appSettings key TvRageUrl points the look-ups at another server.
            string baseUrl = ConfigurationManager.AppSettings["TvRageUrl"] ?? "http://services.tvrage.com";
            this.TvRageApiUrlQuickinfo = baseUrl + "/tools/quickinfo.php?show=";
            this.TvRageApiUrlEpisodeinfo = baseUrl + "/feeds/episode_list.php?sid=";
            this.TvRageApiUrlSearch = baseUrl + "/feeds/search.php?show=";
        }

        #region rage functions

        /// <summary>
        /// Public setters let a caller swap any endpoint after construction, because every method
        /// reads these properties at call time.
        /// </summary>
        public string TvRageApiUrlQuickinfo { get; set; }
        public string TvRageApiUrlEpisodeinfo { get; set; }
        public string TvRageApiUrlSearch { get; set; }

        /// <summary>
        /// Returns one ShowInformation per show element in document order, each tagged with the
        /// original search text, or null on download failure, zero matches or malformed XML.
        /// </summary>
        public ShowInformation[] SearchShows(string search)
        {
            // EscapeDataString keeps the whole search as one query value, for example "Doctor Who"
            // becomes "Doctor%20Who" and "&" becomes "%26".
            var urlB = new UriBuilder(this.TvRageApiUrlSearch + Uri.EscapeDataString(search));
            string url = urlB.Uri.AbsoluteUri;

            string response = GetPage(url);
            if (response == null)
                return null;
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(response);
                int nodesCount = doc.GetElementsByTagName("show").Count;
                if(nodesCount > 0)
                {
                    ShowInformation[] results = new ShowInformation[nodesCount];
                    int i = 0;

                    XmlNodeList shows = doc.GetElementsByTagName("show");
                    // GetElementsByTagName matches show elements at any depth, so this loop visits
                    // the same nodes that sized the array.
                    foreach (XmlElement show in shows)
                    {
                        results[i] = new ShowInformation
                                         {
                                             ShowId = int.Parse(show.SelectSingleNode("showid").InnerText),
                                             Name = show.SelectSingleNode("name").InnerText,
                                             SearchName = search,
                                             ShowUrl = show.SelectSingleNode("link").InnerText
                                         };
                        i++;
                    }
                    return results;
                }

                // No show elements means no match, and callers get null rather than an empty
                // array.
                return null;
            }
            catch (XmlException e)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads quick-info "key@value" text for a show; exact adds exact=1 to the query, and
        /// withEpisodes triggers a second request by the parsed id.
        /// </summary>
        public ShowInformation GetShowInfo(string showName, bool exact = false, bool withEpisodes = false)
        {
            var result = new ShowInformation();
            // The show name is data-escaped, so "&" or "#" in it stay part of the name.
            string url = this.TvRageApiUrlQuickinfo + Uri.EscapeDataString(showName);
            if (exact)
                url += "&exact=1";
            string response = GetPage(url);
            if (response == null)
                return null;
            try
            {
                // Strip the beginning
                response = response.Substring(5);

                // Only the key@value pairs in the text after the first five characters are used.
                Dictionary<string, string> res = ParseOutputInformation(response);
                // A missing "Show ID" line means no show was found; Show Name and Show URL are
                // then read by key.
                if (!res.ContainsKey("Show ID"))
                    return null;
                result.ShowId = int.Parse(res["Show ID"]);
                result.Name = res["Show Name"];
                result.ShowUrl = res["Show URL"];

                // If the episode fetch returns null, Episodes stays null but the show data is
                // still returned.
                if (withEpisodes)
                {
                    EpisodeInformation[] episodes = GetShowEpisodes(result.ShowId);
                    if (episodes != null)
                        result.Episodes = episodes;
                }

                return result;
            }
            catch (XmlException e)
            {
                return null;
            }
        }

        /// <summary>
        /// Only Name and AirDate are filled in; Season and Episode on the result stay null.
        /// </summary>
        public EpisodeInformation GetEpisodeInfo(string showName, string season, string episode)
        {
            var result = new EpisodeInformation();

            // Season and episode are appended unescaped around an "x", for example season "2" and
            // episode "05" give "&ep=2x05".
            string url = this.TvRageApiUrlQuickinfo + Uri.EscapeDataString(showName) + "&ep=" + season + "x" + episode;

            string response = GetPage(url);
            if (response == null)
                return null;
            try
            {
                // Strip the beginning
                response = response.Substring(5);

                Dictionary<string, string> res = ParseOutputInformation(response);

                string[] delim = new string[] { "^" };
                if (res.ContainsKey("Episode Info"))
                {
                    // Episode Info holds caret-separated fields: "A^B^C" gives Name "B" and
                    // AirDate "C", and field 0 is ignored.
                    string[] episodeInfo = res["Episode Info"].Split(delim, StringSplitOptions.None);
                    result.Name = episodeInfo[1];
                    result.AirDate = episodeInfo[2];

                    return result;
                }

                return null;
            }
            catch (XmlException e)
            {
                return null;
            }
        }

        /// <summary>
        /// Flattens the episode list into one array, numbering seasons by the order of Season
        /// elements from 1, not from any value inside them.
        /// </summary>
        public EpisodeInformation[] GetShowEpisodes(int showId)
        {
            string response = GetPage(this.TvRageApiUrlEpisodeinfo + showId);
            if (response == null)
                return null;
            var doc = new XmlDocument();
            try
            {
                doc.LoadXml(response);
                int nodesCount = doc.GetElementsByTagName("episode").Count;
                if(nodesCount > 0)
                {
                    // The array is sized by every episode element in the document; slots the
                    // Season loop leaves unfilled stay null until the final filter.
                    EpisodeInformation[] result = new EpisodeInformation[nodesCount];
                    
                    int seasonCount = doc.GetElementsByTagName("Season").Count;
                    // For example, every child of the third Season element gets Season "3".
                    int currentSeason = 1;
                    int resIndex = 0;
                    if (seasonCount > 0)
                    {
                        foreach (XmlElement season in doc.GetElementsByTagName("Season"))
                        {
                            // Each child element of a Season is read as an episode, and Episode
                            // takes its seasonnum, the number within that season.
                            foreach(XmlElement epNode in season)
                            {
                                if (epNode != null)
                                    {
                                        string airDate = epNode.SelectSingleNode("airdate").InnerText;
                                        string seasonNum = epNode.SelectSingleNode("seasonnum").InnerText;
                                        string title = epNode.SelectSingleNode("title").InnerText;

                                        result[resIndex] = new EpisodeInformation
                                                               {
                                                                   Season = currentSeason.ToString(),
                                                                   Episode = seasonNum,
                                                                   Name = title,
                                                                   AirDate = airDate
                                                               };
                                        resIndex++;
                                    }
                            }
                            currentSeason++;
                        }

                        // Where drops null slots, so the returned length equals the number of
                        // episodes actually read.
                        return result.Where(item => item != null).ToArray();
                    }

                    // Episode elements with no Season wrapper give null, even though episodes
                    // exist.
                    return null;
                }

                return null;
            }
            catch (XmlException e)
            {
                return null;
            }
        }

        /// <summary>
        /// Turns lines into a dictionary, for example "Show ID@123" gives key "Show ID" and value
        /// "123". Lines that don't split at "@" into exactly two non-empty parts are dropped, such
        /// as "key@" or "a@b@c". A repeated key makes ToDictionary throw ArgumentException.
        /// </summary>
        protected Dictionary<string, string> ParseOutputInformation(string res)
        {
            string[] delim = new string[] { "\r\n" };
            string[] delim2 = new string[] { "@" };

            // Splitting on CRLF works because GetPage ends every line, including the last, with
            // "\r\n".
            string[] resArr = res.Split(delim, StringSplitOptions.RemoveEmptyEntries);
            return
                resArr.Select(item => item.Split(delim2, StringSplitOptions.RemoveEmptyEntries)).
                    Where(
                        resArr2 =>
                        resArr2.Length == 2 && resArr2[0] != null && resArr2[1] != null && resArr2[0] != "" &&
                        resArr2[1] != "").ToDictionary(resArr2 => resArr2[0], resArr2 => resArr2[1]);
        }

        #endregion

        #region utility functions
        /// <summary>
        /// Returns the whole body, or null for non-text content. WebException (including HTTP error
        /// statuses) and IOException are written to the console and also give null.
        /// </summary>
        protected string GetPage(string url)
        {
            WebResponse response = null;
            Stream resstream = null;
            StreamReader sr = null;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                response = request.GetResponse();
                resstream = response.GetResponseStream();
                // Any type beginning "text/" is accepted, for example text/xml or text/plain,
                // while application/xml gives null.
                if (!response.ContentType.ToLower().StartsWith("text/"))
                {
                    return null;
                }
                string res = "";
                sr = new StreamReader(resstream);
                string line;
                // ReadLine drops the original line endings, so bodies ending lines in "\n" are
                // rebuilt with "\r\n", which ParseOutputInformation relies on.
                while((line = sr.ReadLine()) != null)
                {
                    res += (line + "\r\n");
                }
                return res;
            }
            catch(WebException e)
            {
                Console.WriteLine("Can't download:" + e);
                return null;
            }
            catch(IOException e)
            {
                Console.WriteLine("Can't download:" + e);
                return null;
            }
            finally
            {
                // Objects are closed in the reverse order of opening, each only if it was created,
                // so early returns and caught exceptions still release the connection.
                if(sr != null)
                    sr.Close();

                if(resstream != null)
                    resstream.Close();

                if(response != null)
                    response.Close();
            }
        }
        #endregion
    }
}
