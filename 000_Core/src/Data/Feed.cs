/*
 * The live-data feed: a background thread asks the data server for the quotes of the subscribed
 * symbols once a second (at once when one is added) and raises "UpdateSymbol" with each token
 * that came back. A reply line is <token>|<FIELD>=<value>|<FIELD>=<value>|...
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core;

namespace Data
{
    public static class Feed
    {
        private static readonly Dictionary<int, Dictionary<string, string>> Quotes = new Dictionary<int, Dictionary<string, string>>();
        private static readonly HashSet<int> Subscribed = new HashSet<int>();
        private static readonly Dictionary<int, int> Refs = new Dictionary<int, int>();
        private static readonly AutoResetEvent Wake = new AutoResetEvent(false);
        private static Thread _thread;

        public static void Subscribe(int token)
        {
            lock (Quotes)
            {
                if (!Subscribed.Add(token)) return;
                if (_thread == null)
                {
                    _thread = new Thread(Run) { IsBackground = true, Name = "Feed" };
                    _thread.Start();
                }
            }
            Wake.Set();
        }

        /// <summary>
        /// Subscribes the tokens for a screen that lists them, counting each screen's hold.
        /// </summary>
        public static void AddRef(IEnumerable<int> tokens)
        {
            foreach (var t in tokens.ToList())
            {
                lock (Quotes) Refs[t] = (Refs.ContainsKey(t) ? Refs[t] : 0) + 1;
                Subscribe(t);
            }
        }

        /// <summary>
        /// Lets go of a screen's hold; a token no screen holds any more is no longer asked for.
        /// </summary>
        public static void Release(IEnumerable<int> tokens)
        {
            lock (Quotes)
                foreach (var t in tokens.Where(Refs.ContainsKey).ToList())
                    if (--Refs[t] == 0)
                    {
                        Refs.Remove(t);
                        Subscribed.Remove(t);
                    }
        }

        /// <summary>
        /// The last value of a field of the symbol's quote, or null before its first quote.
        /// </summary>
        public static string Get(int token, string field)
        {
            lock (Quotes)
            {
                Dictionary<string, string> quote;
                string value;
                return Quotes.TryGetValue(token, out quote) && quote.TryGetValue(field, out value) ? value : null;
            }
        }

        private static void Run()
        {
            while (true)
            {
                Wake.WaitOne(1000);
                try
                {
                    string tokens;
                    lock (Quotes) tokens = string.Join(",", Subscribed);
                    string reply;
                    using (var wc = new CWC())
                        reply = wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/quotes.aspx?t=" + tokens);
                    foreach (var f in reply.Split('\n').Select(l => l.Split('|')).Where(f => f.Length > 1))
                    {
                        var token = int.Parse(f[0]);
                        lock (Quotes)
                            Quotes[token] = f.Skip(1).Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1]);
                        EventManager.Invoke("UpdateSymbol", token);
                    }
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex);
                }
            }
        }
    }
}
