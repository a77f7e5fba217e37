/*
 * The indices and their tokens, downloaded from the data server when first asked for. A reply line
 * is <index token>|<market id>|<name>.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;

namespace ExData
{
    public static class IndexTokenList
    {
        private static List<string[]> _list;

        /// <summary>
        /// Token, market id and name of each index; empty while the server cannot be reached.
        /// </summary>
        internal static List<string[]> List
        {
            get
            {
                if (_list != null) return _list;
                try
                {
                    using (var wc = new CWC())
                        return _list = wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/indices.aspx")
                            .Split('\n').Select(l => l.Split('|')).Where(f => f.Length == 3).ToList();
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex);
                    return new List<string[]>();
                }
            }
        }

        /// <summary>
        /// The token of the index of that name (any case), or 0.
        /// </summary>
        public static int GetIdxToken(string name)
        {
            var f = List.FirstOrDefault(i => string.Equals(i[2], name?.Trim(), StringComparison.OrdinalIgnoreCase));
            return f == null ? 0 : int.Parse(f[0]);
        }

        public static bool IsIndexAvailable(int token)
        {
            return List.Any(i => i[0] == token.ToString());
        }

        /// <summary>
        /// The index's position for Data.Index.Value, or 0.
        /// </summary>
        public static int GetIndexPosition(int token)
        {
            var f = List.FirstOrDefault(i => i[0] == token.ToString());
            return f == null ? 0 : Data.Index.IndexPosition(f[2]);
        }
    }
}
