/*
 * The live-data feed: a background thread asks the data server for the quotes of the subscribed
 * symbols once a second (at once when one is added) and raises "UpdateSymbol" and "UpdateSym" with
 * each token that came back, then "UpdateMBP", "UpdateSTS" and "UpdateLTDateTime" once. A reply
 * line is <token>|<FIELD>=<value>|<FIELD>=<value>|...
 * A token is kept while references are held on it (AddRef/Release); one that is only read is kept
 * until a release of it leaves no reference.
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
        private static readonly Dictionary<int, int> Subscribed = new Dictionary<int, int>();
        private static readonly AutoResetEvent Wake = new AutoResetEvent(false);
        private static Thread _thread;

        public static void Subscribe(int token)
        {
            Subscribe(token, 0);
        }

        public static void AddRef(IEnumerable<int> tokens)
        {
            foreach (var t in tokens.ToList()) Subscribe(t, 1);
        }

        public static void Release(IEnumerable<int> tokens)
        {
            lock (Quotes)
            {
                foreach (var t in tokens.ToList())
                {
                    int n;
                    if (!Subscribed.TryGetValue(t, out n)) continue;
                    if (n > 1) Subscribed[t] = n - 1;
                    else Subscribed.Remove(t);
                }
            }
        }

        public static bool IsSubscribed(int token)
        {
            lock (Quotes) return Subscribed.ContainsKey(token);
        }

        private static void Subscribe(int token, int refs)
        {
            lock (Quotes)
            {
                int n;
                var known = Subscribed.TryGetValue(token, out n);
                Subscribed[token] = n + refs;
                if (known) return;
                if (_thread == null)
                {
                    _thread = new Thread(Run) { IsBackground = true, Name = "Feed" };
                    _thread.Start();
                }
            }
            Wake.Set();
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
                    lock (Quotes) tokens = string.Join(",", Subscribed.Keys);
                    if (tokens == "") continue;
                    string reply;
                    using (var wc = new CWC())
                        reply = wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/quotes.aspx?t=" + tokens);
                    foreach (var f in reply.Split('\n').Select(l => l.Split('|')).Where(f => f.Length > 1))
                    {
                        var token = int.Parse(f[0]);
                        lock (Quotes)
                            Quotes[token] = f.Skip(1).Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1]);
                        EventManager.Invoke("UpdateSymbol", token);
                        EventManager.Invoke("UpdateSym", token);
                    }
                    EventManager.Invoke("UpdateMBP", null);
                    EventManager.Invoke("UpdateSTS", null);
                    EventManager.Invoke("UpdateLTDateTime", null);
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex);
                }
            }
        }
    }
}
