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
            { "FrmSectors", "Indices" },
            { "SECTORS", "Indices" },
            { "INDEX_NAME", "Index" },
            { "INDEX_CURRENTVALUE", "Value" },
            { "INDEX_CHANGE", "Chg" },
            { "INDEX_CHANGE_PERCENT", "%Chg" },
            { "INDEX_INITIALVALUE", "Open" },
            { "INDEX_HIGH", "High" },
            { "INDEX_LOW", "Low" },
            { "INDEX_LASTCLOSE", "Prev Close" },
            { "CombinedFutOI", "Combined Fut OI" },
            { "COMBINEDFUTOICHGPER", "Fut OI %Chg" },
            { "CUSTOMIZE", "Customize" },
            { "RSISECTOR", "S/R Levels" },
            { "CHART", "Chart" },
            { "COPYTOEXCEL", "Copy to Excel" },
            { "LINKTOEXCEL", "Link to Excel" },
            { "IDXHIS", "Index History" },
            { "FrmIdxHis", "Index History" },
            { "LtdClose", "Last Close" },
            { "Cur1MthRtn", "This Month %" },
            { "RSL", "RSL" },
            { "RSI", "Support & Resistance" },
            { "SYMBOLSELECTOR", "Select Symbol" },
            { "SRL3", "Resistance 3" },
            { "SRL2", "Resistance 2" },
            { "SRL1", "Resistance 1" },
            { "PP", "Pivot Point" },
            { "SSL1", "Support 1" },
            { "SSL2", "Support 2" },
            { "SSL3", "Support 3" },
            { "FrmSRSLevels", "S/R Levels" },
            { "BROKERWATCHLIST", "Import Watchlist" },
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
            { "WATCHLIST", "Watch List" },
            { "POPUP", "Pop out" },
            { "TICKER", "Ticker" },
            { "SYMBOL_TIME", "Time" },
            { "SYMBOL_HEADLINE", "Headline" },
            { "SYMBOLANNOUNCEMENT", "Announcements" },
            { "FrmAnnouncements", "Announcements" },
            { "DowJonesNews", "News" },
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
