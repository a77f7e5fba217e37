/*
 * Polls the data server for headlines on a background thread and parses each tab-separated record
 * into a flat list and into a map keyed by the integer in its seventh field. The static
 * constructor builds the web client and the thread, and StartProcess must then run once to hook
 * the market-open event and start polling. Each poll sends the first field of the last record
 * received as a cursor. Story bodies are fetched through the same download-and-decompress path and
 * kept compressed in one file per story under path, which MarketOpen deletes wholesale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Core;
using AppLogs;

using X.Pack;

using System.IO;

namespace DJNews
{
    public class DowJonesNewsReq
    {
        #region Variables and Querys
        static CWC webClient;
        static Thread newsthread;
        static string path = LoginManager.AllUsersPath + AssistantToken.UpdateConnection(4278);
        static string murl = AssistantToken.UpdateConnection(4319) + LoginManager.DataServerIP;
        /// <summary>
        /// Cursor sent with each poll: zero until the first batch arrives, then the first field of
        /// the last record received.
        /// </summary>
        static int NewsCount = 0;
        static string NewsInfo = "";
        /// <summary>
        /// Maps the parsed seventh field of each record to every record carrying it, in arrival
        /// order.
        /// </summary>
        public static Dictionary<int, List<string>> BSEScripCode = new Dictionary<int, List<string>>();
        public static List<string> AllNews = new List<string>();
        /// <summary>
        /// Held while the polling thread adds to AllNews or BSEScripCode and while they are read.
        /// </summary>
        static readonly object newsLock = new object();
        #endregion
        #region Core class implementation
        /// <summary>
        /// Only creates the client and the thread, so nothing runs until StartProcess starts the
        /// thread.
        /// </summary>
        static DowJonesNewsReq()
        {
            webClient = new CWC();
            newsthread = new Thread(new ThreadStart(CheckNews));
            newsthread.Name = AssistantToken.UpdateConnection(4336);
            newsthread.IsBackground = true;
        }
        /// <summary>
        /// A second call makes Thread.Start throw, and that exception is caught and logged.
        /// </summary>
        public static void StartProcess()
        {
            try
            {
                EventManager.Add(AssistantToken.UpdateConnection(3984), new EventManager.CommandEventHandler(MarketOpen));
                newsthread.Start();
            }
            catch (Exception ex)
            {
                Logs.Write(ex, AssistantToken.UpdateConnection(4005));
            }
        }
        /// <summary>
        /// Removes the whole story cache recursively, and DetailedNews recreates the directory on
        /// its next download.
        /// </summary>
        private static void MarketOpen(object obj)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }
        #endregion
        #region News Check Structure Information
        public static void CheckNews()
        {
            // Waits thirty seconds before the first poll.
            Thread.Sleep(30000);
            while (true)
            {
                try
                {
                    NewsInfo = NewsCheck(NewsCount.ToString());
                    // Responses that start with or equal the marker strings checked here, and
                    // empty responses, add nothing and leave the cursor unchanged.
                    if (!NewsInfo.Trim().StartsWith(AssistantToken.UpdateConnection(4042)))
                    {
                        if (!NewsInfo.Trim().StartsWith(AssistantToken.UpdateConnection(699)))
                        {
                            if (!NewsInfo.Trim().Equals(AssistantToken.UpdateConnection(4045)))
                            {
                                if (!NewsInfo.Trim().Equals(""))
                                {
                                    string[] bl = NewsInfo.Trim().Split(new string[] { AssistantToken.UpdateConnection(4048) }, StringSplitOptions.None);
                                    for (int i = 0; i < bl.Length; i++)
                                    {
                                        BSECodeNEWS(bl[i]);
                                        lock (newsLock) AllNews.Add(bl[i]);
                                        // True only for the last record: with three records, i is
                                        // 2 and 2 > 1. Its first field must parse as an integer,
                                        // otherwise the exception is logged.
                                        if (i > bl.Length - 2)
                                            NewsCount = Int32.Parse(bl[i].Split('\t')[0].Trim());
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex, AssistantToken.UpdateConnection(4053));
                }
                // Waits between polls whether the poll worked or failed.
                Thread.Sleep(60000);
            }
        }
        private static string NewsCheck(string CurCount)
        {
            return GetNewsResponse(murl + AssistantToken.UpdateConnection(4086) + CurCount);
        }
        #endregion
        #region Ope News purpose
        /// <summary>
        /// Returns the story body from the disk cache when present, otherwise downloads it, caches
        /// it compressed and returns it, and any failure yields an empty string. NewsNumber needs
        /// at least eight characters, since its first eight form a path segment of the request URL.
        /// </summary>
        public static string DetailedNews(string NewsNumber)
        {
            try
            {
                string cname = path + NewsNumber + AssistantToken.UpdateConnection(4163);
                string CorpsInfo = "";
                if (File.Exists(cname))
                {
                    CorpsInfo = Compression.Decompress(File.ReadAllBytes(cname));
                }
                else
                {
                    CorpsInfo = GetNewsResponse(murl + AssistantToken.UpdateConnection(4172) + NewsNumber.Substring(0, 8) + AssistantToken.UpdateConnection(4211) + NewsNumber + AssistantToken.UpdateConnection(4214));
                    // Empty responses, including failed downloads, are returned without writing a
                    // cache file.
                    if (CorpsInfo == "")
                    {
                        return "";
                    }
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    byte[] dta = Compression.Compress(CorpsInfo);
                    using (FileStream fs = new FileStream(cname, FileMode.OpenOrCreate, FileAccess.Write))
                    {
                        fs.Write(dta, 0, dta.Length);
                    }
                }
                return CorpsInfo;
            }
            catch (Exception ex)
            {
                Logs.Write(ex, AssistantToken.UpdateConnection(4227));
                return "";
            }
        }
        #endregion
        #region Response structure of News Info
        /// <summary>
        /// Download errors are logged and give an empty string, while a successful payload is
        /// decompressed and trimmed.
        /// </summary>
        private static string GetNewsResponse(string url)
        {
            byte[] mbc = null;
            try
            {
                mbc = webClient.DownloadData(url);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            if (mbc == null)
            {
                return "";
            }
            return Compression.Decompress(mbc).Trim();
        }
        #endregion
        #region New Initialization variables
        /// <summary>
        /// Returns a copy of the list the polling thread appends to.
        /// </summary>
        public static List<string> DowJonesAllNews
        {
            get
            {
                lock (newsLock) return new List<string>(AllNews);
            }

        }
        public static Dictionary<int, List<string>> DowJonesScrips
        {
            get
            {
                lock (newsLock) return BSEScripCode.ToDictionary(p => p.Key, p => new List<string>(p.Value));
            }
        }
        /// <summary>
        /// Returns a copy of the records carrying code t, or null, not an empty list, when none
        /// does.
        /// </summary>
        public static List<string> DowJonesScripCode(int t)
        {
            lock (newsLock)
            if (BSEScripCode.ContainsKey(t))
            {
                return new List<string>(BSEScripCode[t]);
            }
            return null;
        }
        public static bool IsDowJonesScripCode(int t)
        {
            lock (newsLock)
            if (BSEScripCode.ContainsKey(t))
            {
                return true;
            }
            return false;
        }
        public static int DowJonesScripCodeCount
        {
            get
            {
                lock (newsLock) return BSEScripCode.Count;
            }
        }
        /// <summary>
        /// Files one record under its seventh tab field, and records with fewer than eight fields
        /// are ignored.
        /// </summary>
        private static void BSECodeNEWS(string ndetails)
        {
            if (ndetails == null || ndetails == "")
            {
                return;
            }
            string[] ltd = ndetails.Split('\t');
            if (ltd.Length < 8)
            {
                return;
            }
            int scripCode;
            Int32.TryParse(ltd[6], out scripCode);
            // A failed parse also leaves scripCode at zero, so non-numeric codes are dropped along
            // with zero itself.
            if (scripCode == 0)
            {
                return;
            }
            List<string> BSENewsl = new List<string>();
            // Appending to the stored list updates the dictionary entry in place; for example, a
            // record whose seventh field is 123 joins the list already held under key 123.
            lock (newsLock)
            if (BSEScripCode.ContainsKey(scripCode))
            {
                BSENewsl = BSEScripCode[scripCode];
                BSENewsl.Add(ndetails);
            }
            else
            {
                BSENewsl.Add(ndetails);
                BSEScripCode.Add(scripCode, BSENewsl);
            }
        }
        #endregion
    }
}
