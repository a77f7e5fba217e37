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

        /// <summary>
        /// The market's derivative symbols (those with an underlying), or null when it has none.
        /// </summary>
        public static List<int> FODerivative(int mid)
        {
            var tokens = _master.Values.Where(f => f[1] == mid.ToString() && f[5] != "0").Select(f => int.Parse(f[0])).ToList();
            return tokens.Count > 0 ? tokens : null;
        }

        /// <summary>
        /// The token of the market's symbol of that ticker and series, or 0.
        /// </summary>
        public static int Token(int mid, string ticker, string series)
        {
            return _master.Values.Where(f => f[1] == mid.ToString() && f[2] == ticker && f[4] == series).Select(f => int.Parse(f[0])).FirstOrDefault();
        }
    }
}
