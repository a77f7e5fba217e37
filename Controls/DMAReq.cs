/*
 * Asks the data server for the moving-average crossovers of a market's contract table and keeps
 * them per market; Getdata then picks the ones of a symbol list. The reply's first line is
 * <last date>|<previous date>, then a line a symbol:
 *   <token>|<short MA at last>|<long MA at last>|<short MA at previous>|<long MA at previous>
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;

namespace Controls
{
    public static class DMAReq
    {
        private static readonly Dictionary<int, List<KeyValuePair<int, DMACross>>> Loaded = new Dictionary<int, List<KeyValuePair<int, DMACross>>>();

        public static string getdate = "";
        public static string getpdate = "";
        public static List<int> CrossTok = new List<int>();
        public static Dictionary<int, DMACross> DMACrossdata = new Dictionary<int, DMACross>();

        /// <summary>
        /// Table: c cash, f1/f2/f3 near/next/far futures.
        /// </summary>
        public static void LoadSymInfo(int mid, string table, string period1, string period2, bool buy)
        {
            var crosses = new List<KeyValuePair<int, DMACross>>();
            getdate = getpdate = "";
            try
            {
                string reply;
                using (var wc = new CWC())
                    reply = wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/dmacross.aspx?m=" + mid + "&t=" + table
                        + "&p1=" + Uri.EscapeDataString(period1) + "&p2=" + Uri.EscapeDataString(period2) + "&s=" + (buy ? "b" : "s"));
                var lines = reply.Split('\n');
                if (lines[0].StartsWith("ERR|")) throw new Exception(lines[0].Substring(4));
                var dates = lines[0].Split('|');
                getdate = dates[0];
                getpdate = dates[1];
                foreach (var f in lines.Skip(1).Select(l => l.Split('|')).Where(f => f.Length == 5))
                    crosses.Add(new KeyValuePair<int, DMACross>(int.Parse(f[0]), new DMACross { p1lsclose = f[1], p2lsclose = f[2], p1pclose = f[3], p2pclose = f[4] }));
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
            lock (Loaded) Loaded[mid] = crosses;
        }

        /// <summary>
        /// Keeps the market's crossovers whose symbol, or the cash symbol of whose future, is in the
        /// list, in the server's order.
        /// </summary>
        public static void Getdata(List<int> tokens, int mid)
        {
            List<KeyValuePair<int, DMACross>> crosses;
            lock (Loaded)
                if (!Loaded.TryGetValue(mid, out crosses)) crosses = new List<KeyValuePair<int, DMACross>>();
            var kept = crosses.Where(c => tokens.Contains(c.Key) || tokens.Contains(int.Parse(Symbols.Symbols.UnderLyingToken(c.Key)))).ToList();
            CrossTok = kept.Select(c => c.Key).ToList();
            DMACrossdata = kept.ToDictionary(c => c.Key, c => c.Value);
        }
    }
}
