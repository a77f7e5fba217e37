/*
 * The menu of a table row's symbol: its items open the symbol's windows for selectedToken, which
 * the table sets on row selection.
 */
using System.Windows.Forms;
using Core;

namespace Controls
{
    public class SymCMenu
    {
        public int selectedToken;

        /// <summary>
        /// With withQuote, the menu opens the symbol's detailed quote.
        /// </summary>
        public ContextMenuStrip MkMenu(bool withQuote)
        {
            var menu = new ContextMenuStrip();
            if (withQuote)
                menu.Items.Add("Detailed Quote", null, (s, e) => Open("FrmCTXDetailedView", "DETAILEDQUOTE"));
            menu.Items.Add("Symbol R&&S", null, (s, e) => { if (selectedToken > 0) WorkSpace.Manager.Create("FrmSymRS", selectedToken, WindowsBound.Get("FrmSymRS")); });
            menu.Items.Add("Announcements", null, (s, e) => Open("FrmSymAnnouncements", "ANN"));
            menu.Items.Add("News", null, (s, e) => { if (selectedToken > 0) WorkSpace.Manager.Create("FrmSymNews", selectedToken, WindowsBound.Get("FrmSymNews")); });
            return menu;
        }

        /// <summary>
        /// Opens the detailed quote of the index of that name.
        /// </summary>
        public void DoubleClickEventIndex(string indexName)
        {
            selectedToken = ExData.IndexTokenList.GetIdxToken(indexName);
            Open("FrmCTXDetailedView", "DETAILEDQUOTE");
        }

        private void Open(string window, string feature)
        {
            if (selectedToken <= 0 || !FeatureMaster.Accepted(feature)) return;
            WorkSpace.Manager.Create(window, selectedToken, WindowsBound.Get(window));
        }
    }
}
