/*
 * The symbol picker: the symbols as "TICKER.SERIES-MARKET" texts, narrowed as the user types;
 * OK takes the picked one (or the one whose text was typed in full). Opened for a watchlist, it
 * also offers to import symbols into that list from a CSV file.
 */
using System.Linq;
using System.Windows.Forms;
using Core;

namespace SDlg
{
    public class SymbolsSelectionDialog : Form
    {
        private static SymbolsSelectionDialog _instance;
        private readonly TextBox txtSymbol = new TextBox { Name = "txtSymbol", Width = 280 };
        private readonly ListBox lstSymbols = new ListBox { Name = "lstSymbols", Width = 280, Height = 240 };
        private readonly Button btnImport = new Button { Text = "Import", Visible = false };
        private string _watchList;

        public int Token;
        public string TickerName = "";

        /// <summary>
        /// A new picker when fresh, else the last one as it was left.
        /// </summary>
        public static SymbolsSelectionDialog Instance(bool fresh)
        {
            if (fresh || _instance == null || _instance.IsDisposed) _instance = new SymbolsSelectionDialog();
            return _instance;
        }

        private SymbolsSelectionDialog()
        {
            Text = Core.Res.Strings.Get("SYMBOLSELECTOR");
            Icon = Core.Res.Images.AppIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            var keys = Symbols.Symbols.TickerTokenList.Keys.OrderBy(k => k).ToArray();
            lstSymbols.Items.AddRange(keys);
            txtSymbol.TextChanged += (s, e) =>
            {
                lstSymbols.BeginUpdate();
                lstSymbols.Items.Clear();
                lstSymbols.Items.AddRange(keys.Where(k => k.StartsWith(txtSymbol.Text.Trim().ToUpper())).ToArray());
                lstSymbols.EndUpdate();
            };
            lstSymbols.DoubleClick += (s, e) => Pick();
            var btnOk = new Button { Text = "OK" };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOk.Click += (s, e) => Pick();
            btnImport.Click += (s, e) => new FrmBrokerwatchlist(_watchList, this).Show(this);
            var table = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Padding = new Padding(8) };
            table.Controls.Add(txtSymbol);
            table.Controls.Add(lstSymbols);
            var flow = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Anchor = AnchorStyles.Right };
            flow.Controls.Add(btnCancel);
            flow.Controls.Add(btnOk);
            flow.Controls.Add(btnImport);
            table.Controls.Add(flow);
            Controls.Add(table);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The watchlist the picker adds to; set, the Import button shows.
        /// </summary>
        public string WatchList
        {
            get { return _watchList; }
            set
            {
                _watchList = value;
                btnImport.Visible = value != null;
                Text = Core.Res.Strings.Get("SYMBOLSELECTOR") + (value == null ? "" : " - " + value);
            }
        }

        /// <summary>
        /// Asks a watchlist (or a new name), then a symbol for it: OK adds the symbol to the list.
        /// </summary>
        public static void AddToWatchList()
        {
            var wl = new SelectWatchListDialog(true);
            if (wl.ShowDialog() != DialogResult.OK || wl.SelectedWLName == "") return;
            var picker = Instance(true);
            picker.WatchList = wl.SelectedWLName;
            if (picker.ShowDialog() != DialogResult.OK) return;
            WL.WList.AddWLItems(wl.SelectedWLName, new System.Collections.Generic.List<int> { picker.Token }, 0);
        }

        private void Pick()
        {
            var list = Symbols.Symbols.TickerTokenList;
            var key = (string)lstSymbols.SelectedItem ?? txtSymbol.Text.Trim().ToUpper();
            if (!list.TryGetValue(key, out Token))
            {
                ConfirmBox.Show("Please pick a symbol from the list.");
                return;
            }
            TickerName = Symbols.Symbols.Ticker(Token);
            DialogResult = DialogResult.OK;
        }
    }
}
