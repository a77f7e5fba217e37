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
            { "XCHNOSUBSC", "You have not subscribed to " },
            { "XCH", " exchange." },
            { "NOSYMBOLTOWL", "There are no symbols to add to the watchlist." },
            { "Symbol_IV", "IV" },
            { "IV", "IV" },
            { "SYMBOL_CHANGEOI", "Chg OI" },
            { "COI", "Chg OI" },
            { "SYMBOL_OI", "OI" },
            { "OPENINTER", "OI" },
            { "SYMBOL_CHANGE", "Chg" },
            { "CHG", "Chg" },
            { "SYMBOL_TOTVOL", "Volume" },
            { "TOTVOL", "Volume" },
            { "SYMBOL_BIDQTY", "Bid Qty" },
            { "MBIDQTY", "Bid Qty" },
            { "SYMBOL_BID", "Bid" },
            { "BID", "Bid" },
            { "SYMBOL_ASK", "Ask" },
            { "ASK", "Ask" },
            { "SYMBOL_ASKQTY", "Ask Qty" },
            { "MASKQTY", "Ask Qty" },
            { "LAST", "LTP" },
            { "StrikePrice", "Strike" },
            { "ExpDate", "Expiry" },
            { "OPType", "Type" },
            { "HELP", "Help" },
            { "OPTIONSALERTSMANAGER", "Options Alerts Manager" },
            { "INDICATORALERTMGR", "Indicator Alert Manager" },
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
