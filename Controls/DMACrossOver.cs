/*
 * Lets the user screen a market's symbols for moving-average crossovers and shows the matches in a
 * virtual table. Picking an exchange loads the index, sector and watchlist combo, and Apply either
 * downloads fresh crossover data through DMAReq on a background task or re-filters the data
 * already held. The filtered result lives in two shared pieces of state: _crossTok, the token
 * shown on each row in order, and _dmaCrossVal, the crossover values keyed by token. Painting,
 * selection, double-click and sorting all index _crossTok by row, so sorting reorders that list in
 * place. Live symbol updates repaint the table on every fourth event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using Core;
using Strings;
using Symbols;
using Core.Table;
// ReSharper disable UseStringInterpolation

namespace Controls {
    public partial class DMACrossOver : WndFrame 
    {
        /// <summary>
        /// Init calls InitializeComponent before TableCreation because TableCreation adds the grid
        /// to pnldisplay, which the designer code creates.
        /// </summary>
        public DMACrossOver() {
            Init();
        }

        private void Init() {
            InitializeComponent();
            TableCreation();
        }

        /// <summary>
        /// Market ID of the selected exchange, taken from UC.GetBrokerMktID; every symbol, index
        /// and DMAReq lookup below is keyed by it.
        /// </summary>
        private int _mid;

        private string _selxchName = "";
        private string _selwlName = "";
        private int _selxch;
        private int _selwl;

        private string _period1 = "";
        private string _period2 = "";
        /// <summary>
        /// The _old values hold the settings used by the last GetFilterData; GetGo compares them
        /// with the current ones to decide whether a new download is needed.
        /// </summary>
        private string _oldPeriod1 = "";
        private string _oldPeriod2 = "";
        private string _ldate;
        private string _pdate;
        private string _tblname = "";
        private bool _isBuy;
        private bool _oldIsBuy;
        /// <summary>
        /// Remembered list name: LoadWatchList reselects it after rebuilding the combo, and
        /// btnaddWL_Click overwrites it with the target watchlist.
        /// </summary>
        private string _wlName = "Underlying FnO Scrips";
        private Table _tbl;

        private Sorter _st;
        private TableManager _tm;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private ToolStripStatusLabel _tslblProgress;
        private int _count;
        /// <summary>
        /// Row i of this window's table displays token _crossTok[i].
        /// </summary>
        private List<int> _crossTok = new List<int>();
        private List<int> _ftoken = new List<int>();
        /// <summary>
        /// Keyed by token, not by row, so reordering _crossTok during a sort leaves these lookups
        /// valid.
        /// </summary>
        private Dictionary<int, DMACross> _dmaCrossVal = new Dictionary<int, DMACross>();
        /// <summary>
        /// True forces the next Apply to download rather than re-filter; it is set on exchange or
        /// contract-table change and cleared when a download brings data.
        /// </summary>
        private bool _dwldstart = true;
        private string _fieldId = "";
        private int _sortOrder;
        /// <summary>
        /// The column IDs double as the keys switched on in tbl_PaintCell and CompareTokens, so
        /// renaming one means changing those switches too.
        /// </summary>
        readonly TableColumn[] _col = new[]
        {
            new TableColumn("Exchange", 35, 0, true, false),
            new TableColumn("Ticker", 95, 1, true, false),
            new TableColumn("SYMBOL_TPRICE", 65, 2, true, true,TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGEPC", 65, 3, true, true),
            new TableColumn("SPMA_LCls", 65, 4, true, true),
            new TableColumn("LPMA_LCls", 65, 5, true, true),
            new TableColumn("SPMA_PCls", 65, 6, true, true),
            new TableColumn("LPMA_PCls", 60, 7, true, true)
        };
        protected override void OnLoad(EventArgs e)
        {
            img.Visible = false;
            base.OnLoad(e);

            LoadCombo();
            // The contract items must exist before an exchange is selected below, because that
            // selection runs PopulateSectors, which sets cbtbname by IndexOf("CASH") or
            // IndexOf("NEAR FUT").
            cbtbname.Items.Add("CASH");
            cbtbname.Items.Add("NEAR FUT");
            cbtbname.Items.Add("NEXT FUT");
            cbtbname.Items.Add("FAR FUT");
            _isBuy = true;
            // Falls back to the first exchange when the default ID is out of range; with no
            // exchanges nothing is selected and _mid stays 0.
            if (cbxch.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                cbxch.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }
            else if (cbxch.Items.Count > 0)
            {
                cbxch.SelectedIndex = 0;
            }
            GetTokens();
            // Removed again in OnHandleDestroyed, so the handler cannot outlive the window's
            // handle.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            
        }
        private void UpdateSymbol(object obj)
        {
            if (_tbl == null) return;
            // Invoke marshals to the UI thread. The counter throttles repaints: calls one to three
            // raise _count to 3, and the fourth resets it and invalidates, so one repaint per four
            // updates.
            Invoke(new MethodInvoker(() =>
            {
                if (_count == 3)
                {
                    _count = 0;
                    _tbl.InvalidateTable();
                }
                else
                    _count++;
            }));
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Clears the table selection and the global last-selected token so other windows do
            // not keep pointing at a row from here.
            _tbl.ClearSelection(_tbl);
            LoginManager.LastTokenSelected = 0;
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            base.OnHandleDestroyed(e);
        }
        private void Imageload()
        {
            if (_tslblProgress != null)
            {
                _tslblProgress.Dispose();
                _tslblProgress.Font.Dispose();
            }
            _tslblProgress = new ToolStripStatusLabel("Downloading...", Images.Images.Get("DOWNLOADING"))
            {
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Font = new Font("Arial", 8f, FontStyle.Bold),
                ForeColor = Color.Blue,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                Alignment = ToolStripItemAlignment.Left,
                Width = 70
            };
            // The strip is rebuilt on every download so it always holds exactly one progress
            // label.
            img.Items.Clear();
            img.Items.Add(_tslblProgress);
        }

        private void cbxch_SelectedIndexChanged(object sender, EventArgs e) {
            if (cbxch.SelectedIndex < 0) return;
            _dwldstart = true;
            _selxch = cbxch.SelectedIndex;
            _selxchName = cbxch.SelectedItem.ToString();
            cbwl.Enabled = true;
            // Indexes at or beyond the broker market count leave _mid and the watchlist combo
            // unchanged.
            if (_selxch < UC.GetBrokerMktCount()) {
                _mid = UC.GetBrokerMktID(_selxch);
                if (!UC.IsActiveMarket(_mid))
                {
                    // An unsubscribed market empties and disables the watchlist combo and stops
                    // before LoadWatchList, so no list can be chosen for it.
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + _selxchName + Strings.Strings.Get("XCH"));
                    cbwl.Items.Clear();
                    cbwl.Enabled = false;
                    return;
                }
                LoadWatchList();
            }
        }

        private void cbwl_SelectedIndexChanged(object sender, EventArgs e) {
            _selwl = cbwl.SelectedIndex;
            _selwlName = cbwl.SelectedItem.ToString();
            _wlName = _selwlName;
            // Separator entries begin with underscores; choosing one moves the selection to the
            // item above, which fires this handler again with a real name. A separator is only
            // added after at least one item, so the index stays non-negative.
            if (_selwlName.StartsWith("______"))
                cbwl.SelectedIndex = _selwl - 1;
        }

        private void PopulateSectors() {
            cbwl.Items.Clear();

            ///markets
            var markets = SIMap.Indices(_mid, "M");
            var sectors = SIMap.Indices(_mid, "SR");
            if (markets != null && markets.Length > 0)
            {
                // "All Markets" is only offered when the market's whole cash token list fits
                // within FeatureMaster.TotalSymbol.
                var marketTokens = Symbols.Symbols.CashTokens(_mid);
                if (marketTokens != null && marketTokens.Count <= FeatureMaster.TotalSymbol)
                    cbwl.Items.Add("All Markets");
                // Pairs each index with its mapped tokens and keeps only indices whose token list
                // exists and has at most TotalSymbol entries.
                var items = from t in (from t in markets select new { t, idxTokens = SIMap.MappedTokensList(_mid, t) })
                            where t.idxTokens != null && !(t.idxTokens.Count > FeatureMaster.TotalSymbol)
                            select t.t;
                foreach (string t in items)
                    cbwl.Items.Add(t);

                marketTokens = Symbols.Symbols.CashInFO(_mid);
                if (marketTokens != null && marketTokens.Count <= FeatureMaster.TotalSymbol)
                    cbwl.Items.Add("Underlying FnO Scrips");
            }

            ///sectors
            if (sectors != null && sectors.Length > 0)
            {
                Array.Sort(sectors);
                if (cbwl.Items.Count > 0)
                    cbwl.Items.Add("__________________________");
                // For market 3 "All Markets" is added after the separator without the token-count
                // check used above.
                if (_mid == 3)
                    cbwl.Items.Add("All Markets");
                var items = from t in (from t in sectors select new { t, idxTokens = SIMap.MappedTokensList(_mid, t) })
                            where t.idxTokens != null && !(t.idxTokens.Count > FeatureMaster.TotalSymbol)
                            select t.t;
                foreach (string t in items) cbwl.Items.Add(t);
            }
            if (cbwl.Items.Count <= 0) return;
            // Default per market: 1 selects "NIFTY 500" with CASH, 2 selects "SENSEX" with CASH,
            // any other selects the first entry with NEAR FUT. IndexOf yields -1 when the name is
            // absent, leaving nothing selected.
            switch (_mid)
            {
                case 1:
                    cbwl.SelectedIndex = cbwl.Items.IndexOf("NIFTY 500");
                    cbtbname.SelectedIndex = cbtbname.Items.IndexOf("CASH");
                    break;
                case 2:
                    cbwl.SelectedIndex = cbwl.Items.IndexOf("SENSEX");
                    cbtbname.SelectedIndex = cbtbname.Items.IndexOf("CASH");
                    break;
                default:
                    cbwl.SelectedIndex = 0;
                    cbtbname.SelectedIndex = cbtbname.Items.IndexOf("NEAR FUT");
                    break;
            }
        }
        private void GetTokens() {
            // "All Markets" maps to every cash token, "Underlying FnO Scrips" to the cash symbols
            // traded in F&O, and any other name, user watchlists included, to
            // SIMap.MappedTokensList for that name.
            _ftoken = _selwlName == "All Markets" ? Symbols.Symbols.CashTokens(_mid) : SIMap.MappedTokensList(_mid, _selwlName);
            if (_selwlName == "Underlying FnO Scrips")
                _ftoken = Symbols.Symbols.CashInFO(_mid);
        }
        private void LoadCombo() {
            cbxch.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                    cbxch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
        }

        private void LoadWatchList() {
            string selitem = _wlName;
            PopulateSectors();
            // User watchlists are appended after the index and sector entries that PopulateSectors
            // added.
            string[] items = WL.WList.GetWL();

            if (items != null && items.Length > 0) {
                foreach (string t in items)
                {
                    cbwl.Items.Add(t);
                }
            }
            // Restoring the earlier name overrides the default PopulateSectors chose; otherwise
            // index 1 is taken when at least two items exist.
            if (cbwl.Items.Contains(selitem)) {
                cbwl.SelectedItem = selitem;
            } else {
                if (cbwl.Items.Count > 1)
                    cbwl.SelectedIndex = 1;
            }
        }

        private void tbl_RowSelectionChanged(int rowIndex) {
            // The row index is used directly as a position in _crossTok; the token is pushed to
            // the context menu, the table and the global last selection.
            if (rowIndex < 0 || _crossTok == null || _crossTok.Count <= 0) return;
            int t = _crossTok[rowIndex];
            if (t <= 0) return;
            _cMenuSym.selectedToken = t;
            _tbl.selectedToken = t;
            LoginManager.LastTokenSelected = t;
        }

        private void btnApply_Click(object sender, EventArgs e) {
            // GetGo may return before a background download finishes, so this invalidate can paint
            // the emptied table; the download continuation repaints when its data arrives.
            _tbl.Grid.Rows.Clear();
            GetGo();
            _tbl.InvalidateTable();
        }

        private void btnaddWL_Click(object sender, EventArgs e)
        {
            if (_crossTok.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            var swl = new SelectWatchListDialog(true);
            if (swl.ShowDialog() != DialogResult.OK) return;
            _wlName = swl.SelectedWLName;
            if (_wlName == "") return;
            var slsn = new SymbolsSelection(_crossTok, _wlName);
            slsn.ShowDialog();

        }
        private void txtbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace and always allowed; any other non-numeric key is swallowed.
            if (e.KeyChar != (char)Keys.Back)
                e.Handled = !char.IsNumber(e.KeyChar);
        }
        private void GetGo()
        {
            if (string.IsNullOrEmpty(txtprd1.Text) || string.IsNullOrEmpty(txtprd2.Text))
            {
                ConfirmBox.Show("Period value should not be empty");
                _crossTok = new List<int>();
                return;
            }

            // Example: short 5 and long 20 pass; 20 and 20, or 20 and 5, show the message and keep
            // the previous results.
            int p1, p2;
            if (!int.TryParse(txtprd1.Text, out p1) || !int.TryParse(txtprd2.Text, out p2))
            {
                ConfirmBox.Show("Period value should be a number");
                return;
            }
            if (p1 >= p2)
            {
                ConfirmBox.Show("Long Period value should be greater than Short Period");
                return;
            }
            _period1 = txtprd1.Text;
            _period2 = txtprd2.Text;
            _isBuy = rdobuy.Checked;
            // Example: after a completed buy run with 5 and 20, Apply again with the same values
            // only re-filters, which picks up a new list choice; changing to 10 and 20, switching
            // to Sell, or changing exchange or contract downloads again.
            if (_isBuy == _oldIsBuy && _oldPeriod1 == _period1 && _oldPeriod2 == _period2 && !_dwldstart)
                GetFilterData();
            else
                Loadsymdata(_isBuy);
        }
        private void Gettablename()
        {
            // A label with no case leaves _tblname at its previous value.
            switch (cbtbname.SelectedItem.ToString()) {
                case "CASH":
                    _tblname = "c";
                    break;
                case "NEAR FUT":
                    _tblname = "f1";
                    break;
                case "NEXT FUT":
                    _tblname = "f2";
                    break;
                case "FAR FUT":
                    _tblname = "f3";
                    break;
            }
        }
        private void Loadsymdata(bool buy)
        {
          // The progress label is shown before the request starts and hidden only in the
          // continuation.
          Imageload();
          img.Visible = true;
            Gettablename();
            // The request runs off the UI thread; the continuation runs even if it fails, then
            // Invokes back because it filters data and touches controls.
            Task.Factory.StartNew(() => { DMAReq.LoadSymInfo(_mid, _tblname, _period1, _period2, buy); })
                .ContinueWith((t) =>
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        GetFilterData();
                        _ldate = DMAReq.getdate;
                        _pdate = DMAReq.getpdate;
                        LblDate.Text = "SP Date: " + GetDate(_ldate) + " | LP Date: " + GetDate(_pdate);
                        img.Visible = false;
                        _dwldstart = _ldate == "";
                    }));
                });
        }
        /// <summary>
        /// Reorders an eight-character year-month-day string into day-month-year, e.g. "abcdefgh"
        /// becomes "gh-ef-abcd"; empty or shorter input is returned unchanged.
        /// </summary>
        private static string GetDate(string d)
    {
        if (d == "" || d.Length < 8)
            return d;
        var yr = d.Substring(0, 4);
        var mth = d.Substring(4, 2);
        var dt = d.Substring(6, 2);
        return dt + "-" + mth + "-" + yr;
    }
    /// <summary>
    /// Records the current settings as the old ones first, so a later GetGo with the same settings
    /// skips the download.
    /// </summary>
    private void GetFilterData()
    {
        _oldPeriod1 = _period1;
        _oldPeriod2 = _period2;
        _oldIsBuy = _isBuy;
        GetTokens();
        // An empty token list, or an empty result below, returns without touching the table, so
        // the previous rows stay painted.
        if (_ftoken == null || _ftoken.Count <= 0) return;
        DMAReq.Getdata(_ftoken, _mid);
        _crossTok = DMAReq.CrossTok;
        _dmaCrossVal = DMAReq.DMACrossdata;
        if (_dmaCrossVal == null || _dmaCrossVal.Count <= 0) return;
        // Row count comes from the dictionary, while rows are looked up through _crossTok;
        // tbl_PaintCell guards against rows past the dictionary count.
        _tbl.RowCount = _dmaCrossVal.Count;
        _tbl.InvalidateTable();
    }
    private void TableCreation()
        {
            _st = new Sorter();
            // Table layout settings are looked up by the window's type name, "DMACrossOver".
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col)
            {
                IsDragDropEnable = true
            };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.SortColumn += tbl_SortColumn;

            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.DoubleClick += tbl_DoubleClick;

            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            pnldisplay.Controls.Add(_tbl.Grid);
        }
        private void tbl_DoubleClick(int rowIndex) {
            // Opens the detailed quote for the row's token, which ShowDetailQuote allows only when
            // the DETAILEDQUOTE feature is accepted.
            if (rowIndex < 0 || _crossTok == null || _crossTok.Count <= 0) return;
            int t = _crossTok[rowIndex];
            if (t > 0) ShowDetailQuote(t);
        }
        private void ShowDetailQuote(int t)
        {
             if (!FeatureMaster.Accepted("DETAILEDQUOTE"))    return;
            WorkSpace.Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));   
        }
        private void tbl_PaintCell(PaintCellArgs e) {
            // Skips painting while there is no result or the row is beyond the dictionary count;
            // token values of zero or less are also left blank.
            if (_dmaCrossVal == null || _dmaCrossVal.Count <= 0 || e.Row >= _dmaCrossVal.Count || _crossTok.Count <= 0) return;
            var t = _crossTok[e.Row];
            if (t <= 0) return;
            switch (e.ID) {
                case "Exchange":
                    e.CellValue = Symbols.Symbols.MarketName(t);
                    break;
                case "Ticker":
                    e.CellValue = Symbols.Symbols.Ticker(t);
                    break;
                case "SYMBOL_TPRICE":
                    e.CellValue = Data.Symbol.Value(t, e.ID);
                    break;
                case "SYMBOL_CHANGEPC":
                    e.CellValue = Data.Symbol.Value(t, e.ID);
                    // A leading minus sign in the formatted change selects the down colour; any
                    // other value, zero included, uses the up colour.
                    e.TextColor = e.CellValue.StartsWith("-")
                        ? TableDefaults.ChangeDownColor
                        : TableDefaults.ChangeUpColor;
                    break;
                case "SPMA_LCls":
                    e.CellValue = _dmaCrossVal[t].p1lsclose;
                   break;
                case "LPMA_LCls":
                    e.CellValue = _dmaCrossVal[t].p2lsclose;
                    break;
                case "SPMA_PCls":
                    e.CellValue = _dmaCrossVal[t].p1pclose;
                    break;
                case "LPMA_PCls":
                    e.CellValue = _dmaCrossVal[t].p2pclose;
                    break;
            }
        }
        /// <summary>
        /// A fresh Sorter is made per sort. Exchange is never sorted. Sorting reorders _crossTok in
        /// place, which changes which token each row paints.
        /// </summary>
        private void tbl_SortColumn() {
            _st = new Sorter();
            _fieldId = _tbl.SortColumnId;
            if (_fieldId == null || _fieldId == "Exchange")
                return;
            _sortOrder = _tbl.SortOrderColumn;
            _st.InsertionSort(_crossTok, CompareTokens);
        }

        /// <summary>
        /// A positive _sortOrder swaps the operands for descending order. Example: vx 5, vy 7 with
        /// _sortOrder 1 gives 7.CompareTo(5) = 1, so x sorts after y. The moving-average columns
        /// use TryParse, so unparsable text compares as 0.
        /// </summary>
        private int CompareTokens(int x, int y) {
            if (string.IsNullOrEmpty(_fieldId))
                return 0;
            double vx = 0, vy = 0;
            switch (_fieldId)
            {
                case "Ticker":
                    string vx1 = Symbols.Symbols.Ticker(x);
                    string vy1 = Symbols.Symbols.Ticker(y);
                    return _sortOrder > 0 ? string.Compare(vy1, vx1, StringComparison.Ordinal) : string.Compare(vx1, vy1, StringComparison.Ordinal);
                case "SYMBOL_TPRICE":
                    vx = double.Parse(Data.Symbol.Value(x, "SYMBOL_TPRICE"));
                    vy = double.Parse(Data.Symbol.Value(y, "SYMBOL_TPRICE"));
                    break;
                case "SYMBOL_CHANGEPC":
                    vx = double.Parse(Data.Symbol.Value(x, "SYMBOL_CHANGEPC"));
                    vy = double.Parse(Data.Symbol.Value(y, "SYMBOL_CHANGEPC"));
                    break;
                case "SPMA_LCls":
                    double.TryParse(_dmaCrossVal[x].p1lsclose, out vx);
                    double.TryParse(_dmaCrossVal[y].p1lsclose, out vy);
                    break;
                case "LPMA_LCls":
                    double.TryParse(_dmaCrossVal[x].p2lsclose, out vx);
                    double.TryParse(_dmaCrossVal[y].p2lsclose, out vy);

                    break;
                case "SPMA_PCls":
                    double.TryParse(_dmaCrossVal[x].p1pclose, out vx);
                    double.TryParse(_dmaCrossVal[y].p1pclose, out vy);
                    break;
                case "LPMA_PCls":
                    double.TryParse(_dmaCrossVal[x].p2pclose, out vx);
                    double.TryParse(_dmaCrossVal[y].p2pclose, out vy);
                    break;
            }
            return _sortOrder > 0 ? vy.CompareTo(vx) : vx.CompareTo(vy);
        }

        private void cbtbname_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new contract table needs new data, so the next Apply downloads instead of
            // re-filtering.
            _dwldstart = true;
        }
    }
}
