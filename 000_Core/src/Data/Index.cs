/*
 * The market indices and their live values by position, from the data server's index page, asked
 * again when the last answer is a second old. A reply line is
 *   <market id>|<name>|<index token>|INDEX_CURRENTVALUE=<v>|INDEX_LASTCLOSE=<v>|...
 * Asking for a value subscribes the index's members to the feed, whose updates move it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Core;

namespace Data
{
    public static class Index
    {
        private static List<string[]> _lines = new List<string[]>();
        private static DateTime _asked = DateTime.MinValue;

        private static List<string[]> Lines()
        {
            if (DateTime.Now - _asked < TimeSpan.FromSeconds(1)) return _lines;
            _asked = DateTime.Now;
            try
            {
                using (var wc = new CWC())
                    _lines = wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/indices.aspx").Split('\n')
                        .Select(l => l.Split('|')).Where(f => f.Length > 3).ToList();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
            return _lines;
        }

        public static int Count()
        {
            return Lines().Count;
        }

        /// <summary>
        /// The index's position, or -1.
        /// </summary>
        public static int IndexPosition(string name)
        {
            return Lines().FindIndex(f => f[1] == name);
        }

        /// <summary>
        /// INDEX_NAME, INDEX_TOKEN or a live field; "0.00" when there is none.
        /// </summary>
        public static string Value(int position, string field)
        {
            var lines = Lines();
            if (position < 0 || position >= lines.Count) return "0.00";
            var f = lines[position];
            if (field == "INDEX_NAME") return f[1];
            if (field == "INDEX_TOKEN") return f[2];
            foreach (var t in Symbols.SIMap.MappedTokensList(int.Parse(f[0]), f[1]) ?? new List<int>()) Feed.Subscribe(t);
            var pair = f.Skip(3).Select(p => p.Split('=')).FirstOrDefault(p => p[0] == field);
            return pair == null ? "0.00" : pair[1];
        }
    }
}
