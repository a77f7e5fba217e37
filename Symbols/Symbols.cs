/*
 * The symbol master: the static facts of every symbol by token, downloaded from the data server at
 * sign-in. A reply line is
 *   <token>|<market id>|<ticker>|<name>|<series>|<underlying token>|<expiry>|<strike>|<option type>|<lot size>|<tick size>
 * A cash symbol (EQ, or COM on MCX) has no underlying; a future's underlying is its cash symbol.
 * The master's series column is the instrument name (EQ, COM, FUTSTK, FUTCOM, OPTSTK, ...); the
 * series of a derivative (one with an underlying) is XX, as the screens expect.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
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

        public static string Name(int token)
        {
            return Field(token, 3);
        }

        /// <summary>
        /// The master's text of the underlying token ("0" for a cash symbol, "" for an unknown one).
        /// </summary>
        public static string UnderLyingToken(int token)
        {
            return Field(token, 5);
        }

        public static string GetInstrumentName(int token)
        {
            return Field(token, 4);
        }

        public static string Series(int token)
        {
            return Underlying(token) != 0 ? "XX" : Field(token, 4);
        }

        /// <summary>
        /// yyyyMMdd, or "" for a cash symbol.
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
        /// CE or PE for an option, else "".
        /// </summary>
        public static string OPType(int token)
        {
            return Field(token, 8);
        }

        public static int MktLot(int token)
        {
            int lot;
            return int.TryParse(Field(token, 9), out lot) ? lot : 0;
        }

        public static double Ticksize(int token)
        {
            double tick;
            return double.TryParse(Field(token, 10), NumberStyles.Float, CultureInfo.InvariantCulture, out tick) ? tick : 0;
        }

        /// <summary>
        /// Shows as many decimals as the tick size has, at least two.
        /// </summary>
        public static string PriceFormatString(int token)
        {
            var tick = Field(token, 10);
            return "0." + new string('0', Math.Max(2, tick.Length - tick.IndexOf('.') - 1));
        }

        /// <summary>
        /// COM for a commodity (MCX) symbol, EQ for the rest.
        /// </summary>
        public static string AssetClass(int token)
        {
            return MarketID(Underlying(token) != 0 ? Underlying(token) : token) == 3 ? "COM" : "EQ";
        }

        public static bool IsValidSearchSeries(string series)
        {
            return series != "" && series != "XX";
        }

        private static int Underlying(int token)
        {
            int underlying;
            return int.TryParse(UnderLyingToken(token), out underlying) ? underlying : 0;
        }

        private static List<int> Derivatives(int token, string kind)
        {
            return _master.Values.Where(f => f[5] == token.ToString() && f[4].StartsWith(kind)).OrderBy(f => f[6]).Select(f => int.Parse(f[0])).ToList();
        }

        public static List<int> UnderlyingOptions(int token)
        {
            return Derivatives(token, "OPT");
        }

        public static int[] UnderlyingFutures(int token)
        {
            return Derivatives(token, "FUT").ToArray();
        }

        public static bool IsUnderlyingFutures(int token)
        {
            return UnderlyingFutures(token).Length > 0;
        }

        /// <summary>
        /// The market's derivatives (futures and options), or null when it has none.
        /// </summary>
        public static List<int> FODerivative(int mid)
        {
            var tokens = _master.Values.Where(f => f[1] == mid.ToString() && f[5] != "0").Select(f => int.Parse(f[0])).ToList();
            return tokens.Count > 0 ? tokens : null;
        }

        /// <summary>
        /// The BSE (market 2) cash token of the ticker as text, which is its scrip code; "" when
        /// BSE has no such symbol.
        /// </summary>
        public static string BSEScripCode(int mid, string ticker)
        {
            var f = _master.Values.FirstOrDefault(s => s[1] == "2" && s[5] == "0" && s[2] == ticker);
            return f == null ? "" : f[0];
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
                    list[f[2] + "." + Series(int.Parse(f[0])) + (f[6] == "" ? "" : " " + f[6] + (f[8] == "" ? "" : " " + f[7] + f[8])) + "-" + MarketName(int.Parse(f[0]))] = int.Parse(f[0]);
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
            var tokens = _master.Values.Where(f => f[1] == mid.ToString() && f[5] == "0" && f[4] != "INDEX").Select(f => int.Parse(f[0])).ToList();
            return tokens.Count > 0 ? tokens : null;
        }

        /// <summary>
        /// The market's cash symbols that have futures, or null when it has none.
        /// </summary>
        public static List<int> CashInFO(int mid)
        {
            var underlyings = new HashSet<int>(_master.Keys.Select(Underlying));
            var tokens = (CashTokens(mid) ?? new List<int>()).Where(underlyings.Contains).ToList();
            return tokens.Count > 0 ? tokens : null;
        }

    }
}
