/*
 * The symbol master: the static facts of every symbol by token, downloaded from the data server at
 * sign-in. A reply line is
 *   <token>|<market id>|<ticker>|<name>|<series>|<underlying token>|<expiry>|<strike>|<option type>|<lot size>|<tick size>
 * A cash symbol (EQ, or COM on MCX) and an index (INDEX) have no underlying; a future's or an
 * option's underlying is its cash symbol or index.
 */
using System.Collections.Generic;
using System.Linq;
using Core;

namespace Symbols
{
    public static class Symbols
    {
        private static Dictionary<int, string[]> _master = new Dictionary<int, string[]>();

        public static void Load()
        {
            var master = new Dictionary<int, string[]>();
            using (var wc = new CWC())
            {
                foreach (var line in wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/symbols.aspx").Split('\n'))
                {
                    var f = line.Split('|');
                    if (f.Length == 11) master[int.Parse(f[0])] = f;
                }
            }
            _master = master;
        }

        private static string Field(int token, int index)
        {
            string[] f;
            return _master.TryGetValue(token, out f) ? f[index] : "";
        }

        /// <summary>
        /// Every token, in master order.
        /// </summary>
        public static List<int> AllTokens
        {
            get { return _master.Keys.ToList(); }
        }

        public static int MarketID(int token)
        {
            int mid;
            return int.TryParse(Field(token, 1), out mid) ? mid : 0;
        }

        public static string MarketName(int token)
        {
            return UC.GetMarketName(MarketID(token));
        }

        public static string Ticker(int token)
        {
            return Field(token, 2);
        }

        /// <summary>
        /// The master's text: "0" for a cash symbol, "" for an unknown token.
        /// </summary>
        public static string UnderLyingToken(int token)
        {
            return Field(token, 5);
        }

        public static string Name(int token)
        {
            return Field(token, 3);
        }

        /// <summary>
        /// "XX" for a derivative (a symbol with an expiry), whose kind GetInstrumentName tells.
        /// </summary>
        public static string Series(int token)
        {
            return ExpDate(token) != "" ? "XX" : Field(token, 4);
        }

        /// <summary>
        /// The master's series: FUTSTK, OPTSTK, FUTIDX, OPTIDX, FUTCOM, EQ, COM, INDEX.
        /// </summary>
        public static string GetInstrumentName(int token)
        {
            return Field(token, 4);
        }

        public static string AssetClass(int token)
        {
            return MarketID(token) == 3 ? "COM" : "EQ";
        }

        /// <summary>
        /// yyyyMMdd, empty for a symbol without expiry.
        /// </summary>
        public static string ExpDate(int token)
        {
            return Field(token, 6);
        }

        public static string StrikePrice(int token)
        {
            return Field(token, 7);
        }

        /// <summary>
        /// CE or PE, empty for a symbol that is no option.
        /// </summary>
        public static string OPType(int token)
        {
            return Field(token, 8);
        }

        /// <summary>
        /// The options whose underlying is the token, in master order.
        /// </summary>
        public static List<int> UnderlyingOptions(int token)
        {
            return _master.Values.Where(f => f[5] == token.ToString() && f[8] != "").Select(f => int.Parse(f[0])).ToList();
        }

        /// <summary>
        /// TICKER.SERIES-MARKET of every symbol to its token (the first symbol of a name wins).
        /// </summary>
        public static Dictionary<string, int> TickerTokenList
        {
            get
            {
                var list = new Dictionary<string, int>();
                foreach (var t in _master.Keys)
                {
                    var key = Ticker(t) + "." + Series(t) + "-" + MarketName(t);
                    if (!list.ContainsKey(key)) list.Add(key, t);
                }
                return list;
            }
        }

        /// <summary>
        /// A series a user may look a symbol up by: every series but the derivatives' XX.
        /// </summary>
        public static bool IsValidSearchSeries(string series)
        {
            return series != "" && series != "XX";
        }

        /// <summary>
        /// The market's cash symbols (no index), or null when it has none.
        /// </summary>
        public static List<int> CashTokens(int mid)
        {
            var tokens = _master.Values.Where(f => f[1] == mid.ToString() && f[5] == "0" && f[4] != "INDEX").Select(f => int.Parse(f[0])).ToList();
            return tokens.Count > 0 ? tokens : null;
        }

        /// <summary>
        /// The market's cash symbols that have futures, or null when it has none.
        /// </summary>
        public static List<int> CashInFO(int mid)
        {
            var underlyings = new HashSet<int>(_master.Values.Select(f => int.Parse(f[5])));
            var tokens = (CashTokens(mid) ?? new List<int>()).Where(underlyings.Contains).ToList();
            return tokens.Count > 0 ? tokens : null;
        }
    }
}
