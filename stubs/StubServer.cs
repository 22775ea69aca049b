// Stand-in for the TVRage and FilesTube web services, which are gone: it serves on this machine what
// TVDAL (TVRageDAL) and RSDAL (FilesTubeDAL) read, computed from data.xml and each request.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Stubs
{
    public class StubServer
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly XElement _data;

        /// <summary>
        /// Serves both services on http://localhost:port/ until the process ends.
        /// </summary>
        public StubServer(int port)
        {
            _data = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));
            _listener.Prefixes.Add("http://localhost:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8008;
            new StubServer(port);
            Console.WriteLine("Stand-in for TVRage and FilesTube on http://localhost:" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context = _listener.GetContext();
                var query = context.Request.QueryString;
                string body, type = "text/xml";
                switch (context.Request.Url.AbsolutePath)
                {
                    case "/feeds/search.php":
                        body = SearchShows(query["show"]);
                        break;
                    case "/tools/quickinfo.php":
                        body = QuickInfo(query["show"], query["exact"] == "1", query["ep"]);
                        type = "text/plain";
                        break;
                    case "/feeds/episode_list.php":
                        body = EpisodeList(query["sid"]);
                        break;
                    case "/":
                        body = SearchFiles(query["phrase"]);
                        break;
                    default:
                        context.Response.StatusCode = 404;
                        body = "";
                        break;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.ContentType = type + "; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static bool Contains(XElement element, string attribute, string text)
        {
            return ((string)element.Attribute(attribute)).IndexOf(text ?? "", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// An element named name with one child per attribute of the data element, holding its value.
        /// </summary>
        private static XElement Copy(string name, XElement from, params string[] attributes)
        {
            return new XElement(name, attributes.Select(a => new XElement(a, (string)from.Attribute(a))));
        }

        private string SearchShows(string text)
        {
            return new XElement("Results", _data.Elements("show").Where(s => Contains(s, "name", text))
                .Select(s => Copy("show", s, "showid", "name", "link"))).ToString();
        }

        /// <summary>
        /// "key@value" lines after "&lt;pre&gt;"; ep is "SxE", with an "Episode Info" line when that episode exists.
        /// </summary>
        private string QuickInfo(string name, bool exact, string ep)
        {
            XElement show = _data.Elements("show").FirstOrDefault(s => exact
                ? string.Equals((string)s.Attribute("name"), name, StringComparison.OrdinalIgnoreCase)
                : Contains(s, "name", name));
            if (show == null)
                return "<pre>No show found for " + name + "\r\n";
            var text = new StringBuilder("<pre>Show ID@" + show.Attribute("showid").Value + "\r\nShow Name@" + show.Attribute("name").Value
                + "\r\nShow URL@" + show.Attribute("link").Value + "\r\n");
            string[] parts = (ep ?? "").Split('x');
            int season, number;
            if (parts.Length == 2 && int.TryParse(parts[0], out season) && int.TryParse(parts[1], out number))
            {
                XElement episode = show.Elements("season").ElementAtOrDefault(season - 1)?.Elements("episode")
                    .FirstOrDefault(e => (int)e.Attribute("seasonnum") == number);
                if (episode != null)
                    text.Append("Episode Info@" + season + "x" + number.ToString("00") + "^" + episode.Attribute("title").Value
                        + "^" + episode.Attribute("airdate").Value + "\r\n");
            }
            return text.ToString();
        }

        private string EpisodeList(string showId)
        {
            XElement show = _data.Elements("show").FirstOrDefault(s => (string)s.Attribute("showid") == showId);
            return new XElement("Show", show == null ? null : show.Elements("season").Select(season => new XElement("Season",
                season.Elements("episode").Select(e => Copy("episode", e, "seasonnum", "title", "airdate"))))).ToString();
        }

        private string SearchFiles(string phrase)
        {
            string[] words = (phrase ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return new XElement("results", _data.Elements("file").Where(f => words.All(w => Contains(f, "name", w)))
                .Select(f => Copy("hits", f, "name", "extension", "size", "description", "address", "details", "added", "password"))).ToString();
        }
    }
}
