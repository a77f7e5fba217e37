/*
 * The indices and sectors of each market and their member symbols, downloaded from the data server
 * at sign-in. A reply line is <market id>|<M index or SR sector>|<name>|<token>,<token>,...
 */
using System.Collections.Generic;
using System.Linq;
using Core;

namespace Symbols
{
    public static class SIMap
    {
        private static List<string[]> _map = new List<string[]>();

        public static void Load()
        {
            using (var wc = new CWC())
                _map = wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/simap.aspx").Split('\n')
                    .Select(l => l.Split('|')).Where(f => f.Length == 4).ToList();
        }

        /// <summary>
        /// The names of the market's indices (kind "M") or sectors (kind "SR").
        /// </summary>
        public static string[] Indices(int mid, string kind)
        {
            return _map.Where(f => f[0] == mid.ToString() && f[1] == kind).Select(f => f[2]).ToArray();
        }

        /// <summary>
        /// The indices of the market of that name as "<market id>, <name>", or null for no market.
        /// </summary>
        public static string[] IndicesExchange(string marketName)
        {
            int mid = UC.GetMarketID(marketName);
            return mid == 0 ? null : Indices(mid, "M").Select(n => mid + ", " + n).ToArray();
        }

        /// <summary>
        /// The names of every market's indices.
        /// </summary>
        public static string[] Indices()
        {
            return _map.Where(f => f[1] == "M").Select(f => f[2]).ToArray();
        }

        /// <summary>
        /// The user's own indices: their watchlists.
        /// </summary>
        public static List<string> CustomIndex
        {
            get { return WL.WList.GetWL().ToList(); }
        }

        /// <summary>
        /// The market of the index or sector of that name (the first one listed), or 0.
        /// </summary>
        public static int IndexMarketID(string name)
        {
            var index = _map.FirstOrDefault(f => f[2] == name);
            return index == null ? 0 : int.Parse(index[0]);
        }

        /// <summary>
        /// The members of an index or sector of the market, else the market's symbols in the user's
        /// watchlist of that name, else null.
        /// </summary>
        public static List<int> MappedTokensList(int mid, string name)
        {
            var index = _map.FirstOrDefault(f => f[0] == mid.ToString() && f[2] == name);
            if (index != null) return index[3].Split(',').Select(int.Parse).ToList();
            var items = WL.WList.GetWLItems(name);
            return items == null ? null : items.Where(t => Symbols.MarketID(t) == mid).ToList();
        }

        /// <summary>
        /// The cash members ("Cash") of an index or sector of the market, as above.
        /// </summary>
        public static List<int> MappedTokensList(int mid, string name, string segment)
        {
            var tokens = MappedTokensList(mid, name);
            var cash = Symbols.CashTokens(mid) ?? new List<int>();
            return tokens == null || segment != "Cash" ? tokens : tokens.Where(cash.Contains).ToList();
        }
    }
}
