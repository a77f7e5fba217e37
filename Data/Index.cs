/*
 * The indices' live values by field name (INDEX_CURRENTVALUE, INDEX_CHANGE, …) as invariant-culture
 * text. Indices are numbered in the order of the broker's markets: Name and the row tokens count
 * from 0, IndexPosition and Value from 1 (0 is no index). Asking for a value subscribes the index (the
 * first ask fetches its values at once, so a screen reads the level as it opens); a
 * background thread asks the data server for the subscribed indices once a second and raises
 * "UpdateIndex" when values came. A reply line is <token>|<FIELD>=<value>|<FIELD>=<value>|...
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core;
using ExData;

namespace Data
{
    public static class Index
    {
        private static readonly Dictionary<int, Dictionary<string, string>> Values = new Dictionary<int, Dictionary<string, string>>();
        private static readonly HashSet<int> Subscribed = new HashSet<int>();
        private static List<string[]> _ordered;
        private static Thread _thread;

        private static List<string[]> Ordered
        {
            get
            {
                if (_ordered != null && _ordered.Count > 0) return _ordered;
                var markets = Enumerable.Range(0, UC.GetBrokerMktCount()).Select(i => UC.GetBrokerMktID(i).ToString()).ToList();
                return _ordered = IndexTokenList.List.OrderBy(f => markets.IndexOf(f[1]) < 0 ? int.MaxValue : markets.IndexOf(f[1])).ToList();
            }
        }

        public static int Count()
        {
            return Ordered.Count;
        }

        public static string Name(int rowToken)
        {
            return rowToken >= 0 && rowToken < Count() ? Ordered[rowToken][2] : "";
        }

        public static int IndexPosition(string name)
        {
            return Ordered.FindIndex(f => string.Equals(f[2], name?.Trim(), StringComparison.OrdinalIgnoreCase)) + 1;
        }

        public static int IndexPosition(int rowToken)
        {
            return rowToken >= 0 && rowToken < Count() ? rowToken + 1 : 0;
        }

        /// <summary>
        /// "" for no index, "0.00" while the data server has given no values for it.
        /// </summary>
        public static string Value(int position, string field)
        {
            if (position < 1 || position > Count()) return "";
            if (field == "INDEX_NAME") return Name(position - 1);
            int token = int.Parse(Ordered[position - 1][0]);
            bool first;
            lock (Values)
            {
                if ((first = Subscribed.Add(token)) && _thread == null)
                {
                    _thread = new Thread(Run) { IsBackground = true, Name = "IndexFeed" };
                    _thread.Start();
                }
            }
            if (first) Fetch(token.ToString());
            lock (Values)
            {
                Dictionary<string, string> v;
                string value;
                return Values.TryGetValue(token, out v) && v.TryGetValue(field, out value) ? value : "0.00";
            }
        }

        private static void Run()
        {
            while (true)
            {
                string tokens;
                lock (Values) tokens = string.Join(",", Subscribed);
                if (Fetch(tokens) > 0) EventManager.Invoke("UpdateIndex", null);
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Asks the data server for the indices' values and keeps them; the number of indices that came.
        /// </summary>
        private static int Fetch(string tokens)
        {
            try
            {
                string reply;
                using (var wc = new CWC())
                    reply = wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/indexvalues.aspx?t=" + tokens);
                var lines = reply.Split('\n').Select(l => l.Split('|')).Where(f => f.Length > 1).ToList();
                lock (Values)
                    foreach (var f in lines)
                        Values[int.Parse(f[0])] = f.Skip(1).Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1]);
                return lines.Count;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
                return 0;
            }
        }
    }
}
