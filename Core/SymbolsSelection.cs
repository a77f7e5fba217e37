/*
 * Shows the given symbols, all ticked, and adds the ticked ones to the watchlist.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Core
{
    public class SymbolsSelection : Form
    {
        private readonly CheckedListBox lstSymbols = new CheckedListBox { Width = 260, Height = 300, CheckOnClick = true };
        private readonly List<int> _tokens;
        private readonly string _wlName;

        public SymbolsSelection(List<int> tokens, string wlName)
        {
            _tokens = tokens.ToList();
            _wlName = wlName;
            Text = "Add to " + wlName;
            Icon = Res.Images.AppIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            foreach (var t in _tokens)
                lstSymbols.Items.Add(Symbols.Symbols.MarketName(t) + " " + Symbols.Symbols.Ticker(t), true);
            var btnAdd = new Button { Text = "Add" };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnAdd.Click += (s, e) =>
            {
                WL.WList.AddWLItems(_wlName, lstSymbols.CheckedIndices.Cast<int>().Select(i => _tokens[i]).ToList(), 0);
                DialogResult = DialogResult.OK;
            };
            var table = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Padding = new Padding(8) };
            table.Controls.Add(lstSymbols);
            var flow = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Anchor = AnchorStyles.Right };
            flow.Controls.Add(btnCancel);
            flow.Controls.Add(btnAdd);
            table.Controls.Add(flow);
            Controls.Add(table);
            AcceptButton = btnAdd;
            CancelButton = btnCancel;
        }
    }
}
