/*
 * Queries a remote file-search API and turns its XML reply into RSResult objects. GetSearchResults
 * builds the request URL from FT_URL, FT_Key and the escaped phrase, then fetches the reply as
 * text through GetPage. It maps each "hits" element to one result. Null stands for a failed
 * download, an empty reply and a reply with no hits alike, so callers test for null rather than
 * for an empty array.
 */
using System;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Net;

namespace FilesTubeDAL
{
    public class RSDAL
    {
        #region variables
        public string FT_Key { get; set; }
        public string FT_URL { get; set; }
        public string Search_URL { get; set; }
        #endregion

        public RSDAL()
        {
            this.FT_Key = "YOUR_FILESTUBE_API_KEY";
            // The appSettings key FilesTubeUrl points the search at another server. FT_Key is added
            // on each search, so a key set after construction is the one sent.
            this.FT_URL = (ConfigurationManager.AppSettings["FilesTubeUrl"] ?? "http://api.filestube.com") + "/?key=";
            this.Search_URL = "http://www.filestube.com/search.html?select=All&hosting=1&q=";
        }

        /// <summary>
        /// Results come back in reply order. A query such as "a b" is sent as phrase=a%20b.
        /// </summary>
        public RSResult[] GetSearchResults(string _search)
        {
            // The phrase is data-escaped, so "&", "#" or "+" in it stay part of the phrase.
            UriBuilder ub = new UriBuilder(FT_URL + FT_Key + "&phrase=" + Uri.EscapeDataString(_search));
            string url = ub.Uri.AbsoluteUri;
            string xmlResult = GetPage(url);

            if (xmlResult != null && xmlResult != @"")
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(xmlResult);
                // GetElementsByTagName matches "hits" at any depth, so the array holds exactly as
                // many slots as the loop below fills.
                int arrlen = xDoc.GetElementsByTagName("hits").Count;
                if (arrlen > 0)
                {
                    RSResult[] result = new RSResult[arrlen];
                    int counter = 0;
                    // Each field is read with SelectSingleNode relative to the hit, so name,
                    // address and the rest must be direct children of it.
                    foreach (XmlElement node in xDoc.GetElementsByTagName("hits"))
                    {
                        result[counter] = new RSResult();
                        result[counter].Name = node.SelectSingleNode("name").InnerText;
                        result[counter].Extension = node.SelectSingleNode("extension").InnerText;
                        result[counter].Size = node.SelectSingleNode("size").InnerText;
                        result[counter].Description = node.SelectSingleNode("description").InnerText;
                        result[counter].Link = new Uri(node.SelectSingleNode("address").InnerText);
                        result[counter].DetailsLink = new Uri(node.SelectSingleNode("details").InnerText);
                        // DateTime.Parse reads the text by the current culture's date rules.
                        result[counter].Added = DateTime.Parse(node.SelectSingleNode("added").InnerText);
                        result[counter].Password = node.SelectSingleNode("password").InnerText;
                        counter++;
                    }
                    return result;
                }
                return null;
            }
            return null;
        }

        protected string GetPage(string url)
        {
            WebResponse response = null;
            Stream stream = null;
            StreamReader reader = null;

            try
            {
                //Создается объект WebRequest.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                //WebRequest получает ответ
                response = request.GetResponse();
                //Этот ответ возвращает поток
                stream = response.GetResponseStream();
                // The type is lowercased first, so "Text/XML" also passes; returning here still
                // runs the finally block, which closes the stream and response.
                if (!response.ContentType.ToLower().StartsWith("text/"))
                    return null;

                string buffer = "";

                //Создается StreamReader для удобного чтения
                reader = new StreamReader(stream);
                //Чтение
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Each line is rejoined with "\r\n", so "a\nb" becomes "a\r\nb\r\n".
                    buffer += line + "\r\n";
                }
                return buffer;
            }
            catch (WebException e)
            {
                Console.WriteLine("Can't download:" + e);
                return null;
            }
            catch (IOException e)
            {
                Console.WriteLine("Can't download:" + e);
                return null;
            }
            finally
            {
                // Each object is closed only if it was created, so an early failure leaves nothing
                // open.
                if (reader != null)
                    reader.Close();
                if (stream != null)
                    stream.Close();
                if (response != null)
                    response.Close();
            }
        }
    }
}
