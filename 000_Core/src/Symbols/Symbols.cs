/*
 * The symbol master: the static facts of every symbol by token, downloaded from the data server at
 * sign-in. A reply line is
 *   <token>|<market id>|<ticker>|<name>|<series>|<underlying token>|<expiry>|<strike>|<option type>|<lot size>|<tick size>
 * A cash symbol (EQ, or COM on MCX) has no underlying; a future's underlying is its cash symbol.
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

        public static int UnderLyingToken(int token)
        {
            int underlying;
            return int.TryParse(Field(token, 5), out underlying) ? underlying : 0;
        }

        public static string Name(int token)
        {
            return Field(token, 3);
        }

        public static string Series(int token)
        {
            return Field(token, 4);
        }

        /// <summary>
        /// yyyyMMdd, empty for a cash symbol.
        /// </summary>
        public static string ExpDate(int token)
        {
            return Field(token, 6);
        }

        public static string StrikePrice(int token)
        {
            return Field(token, 7);
        }

        public static string OPType(int token)
        {
            return Field(token, 8);
        }

        /// <summary>
        /// A price of the symbol shows as many decimals as its tick size has, at least two.
        /// </summary>
        public static string PriceFormatString(int token)
        {
            var tick = Field(token, 10);
            var dot = tick.IndexOf('.');
            return "F" + System.Math.Max(2, dot < 0 ? 0 : tick.TrimEnd('0').Length - dot - 1);
        }

        /// <summary>
        /// The options whose underlying is the token (a cash symbol or an index token), or null.
        /// </summary>
        public static List<int> UnderlyingOptions(int token)
        {
            var tokens = _master.Values.Where(f => f[5] == token.ToString() && f[8] != "").Select(f => int.Parse(f[0])).ToList();
            return tokens.Count > 0 ? tokens : null;
        }

        /// <summary>
        /// Every symbol by its "TICKER.SERIES-MARKET" text, as the symbol pickers show it; a
        /// derivative's text also holds its expiry, strike and option type.
        /// </summary>
        public static Dictionary<string, int> TickerTokenList
        {
            get
            {
                var list = new Dictionary<string, int>();
                foreach (var f in _master.Values)
                    list[f[2] + "." + f[4] + (f[6] == "" ? "" : " " + f[6] + (f[8] == "" ? "" : " " + f[7] + f[8])) + "-" + MarketName(int.Parse(f[0]))] = int.Parse(f[0]);
                return list;
            }
        }

        /// <summary>
        /// The cash symbol of the market with that ticker and series, or 0.
        /// </summary>
        public static int Token(int mid, string ticker, string series)
        {
            var f = _master.Values.FirstOrDefault(v => v[1] == mid.ToString() && v[2] == ticker && v[4] == series);
            return f == null ? 0 : int.Parse(f[0]);
        }

        /// <summary>
        /// A derivative by its key: TICKER + "XX" + market name, then for a future its expiry
        /// (yyyyMMdd), for an option its strike (no trailing zeros), expiry and option type; or 0.
        /// </summary>
        public static int Token(string key)
        {
            var f = _master.Values.FirstOrDefault(v => v[6] != "" && key == v[2] + "XX" + MarketName(int.Parse(v[0]))
                + (v[8] == "" ? v[6] : decimal.Parse(v[7], System.Globalization.CultureInfo.InvariantCulture).ToString("0.####", System.Globalization.CultureInfo.InvariantCulture) + v[6] + v[8]));
            return f == null ? 0 : int.Parse(f[0]);
        }

        /// <summary>
        /// A BSE symbol by its scrip code, which its token is; 0 when there is none.
        /// </summary>
        public static int GetTokenByOrgToken(string code)
        {
            int token;
            return int.TryParse(code, out token) && MarketName(token) == "BSE" ? token : 0;
        }

        /// <summary>
        /// The market's cash symbols, or null when it has none.
        /// </summary>
        public static List<int> CashTokens(int mid)
        {
            var tokens = _master.Values.Where(f => f[1] == mid.ToString() && f[5] == "0").Select(f => int.Parse(f[0])).ToList();
            return tokens.Count > 0 ? tokens : null;
        }

        /// <summary>
        /// The market's cash symbols that have futures, or null when it has none.
        /// </summary>
        public static List<int> CashInFO(int mid)
        {
            var underlyings = new HashSet<int>(_master.Keys.Select(UnderLyingToken));
            var tokens = (CashTokens(mid) ?? new List<int>()).Where(underlyings.Contains).ToList();
            return tokens.Count > 0 ? tokens : null;
        }
    }
}
