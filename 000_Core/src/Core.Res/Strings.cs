/*
 * The program's texts by key.
 */
using System.Collections.Generic;

namespace Core.Res
{
    public static class Strings
    {
        private static readonly Dictionary<string, string> Table = new Dictionary<string, string>
        {
            { "CHANGEPASSWORD", "Change Password" },
            { "Exchange", "Exch" },
            { "Ticker", "Ticker" },
            { "SYMBOL_TPRICE", "LTP" },
            { "SYMBOL_CHANGEPC", "%Chg" },
            { "SPMA_LCls", "Short MA (Last)" },
            { "LPMA_LCls", "Long MA (Last)" },
            { "SPMA_PCls", "Short MA (Prev)" },
            { "LPMA_PCls", "Long MA (Prev)" },
            { "DMACrossOver", "DMA CrossOver" },
            { "MARKETBREADTH", "Market Breadth" },
            { "XCHNOSUBSC", "You have not subscribed to " },
            { "XCH", " exchange." },
            { "NOSYMBOLTOWL", "There are no symbols to add to the watchlist." },
        };

        /// <summary>
        /// An unknown key gives the key itself.
        /// </summary>
        public static string Get(string key)
        {
            string text;
            return Table.TryGetValue(key, out text) ? text : key;
        }
    }
}
