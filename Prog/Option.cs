/*
 * Shows the option chain of one underlying token for one expiry in one of two views. The grid view
 * puts call fields on the left, the strike in the centre and put fields on the right; the row view
 * is an embedded FrmAllMarket filtered by moneyness and option type. Applying a symbol sets
 * _ulTok, and GetUniqueExpiry groups its option tokens by expiry. UnderLyingTokenOptions picks the
 * tokens for the chosen expiry and strike count and keeps feed subscriptions in step. TableRefresh
 * joins them into one row per strike, which tbl_PaintCell draws on demand. Broadcast handlers
 * registered in AddControl repaint and refresh the put/call ratio, and CloseProcess unregisters
 * them.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;
using Images;
using SDlg;
using Strings;
using Symbols;
using WL;
using Timer = System.Timers.Timer;

#endregion

namespace Prog {
    /// <summary>
    /// Hosts both views in pnlMktInfo: _isPanel true shows the grid _tbl, false shows the
    /// FrmAllMarket instance _rowView, and OnImageClick flips between them. Each instance listens to
    /// broadcast events and owns its own feed subscriptions, which it releases when its handle is
    /// destroyed.
    /// </summary>
    public class Option : UserControl {
        /// <summary>
        /// One row per strike price: the key is the parsed strike and the value holds that strike's
        /// call and put tokens. Rebuilt by TableRefresh and read by tbl_PaintCell.
        /// </summary>
        private readonly Dictionary<float, OptionDetails> _finalData = new Dictionary<float, OptionDetails>();
        /// <summary>
        /// Row order of the grid: row n paints _finalData[_finalStrikePrice[n]]. tbl_SortColumn
        /// reorders this list in place, which reorders the rows without touching _finalData.
        /// </summary>
        private readonly List<float> _finalStrikePrice = new List<float>();
        /// <summary>
        /// Implied volatility text per option token, formatted with two decimals or NA when the
        /// IMPVOL feature is off; only tokens that made it into a row get an entry.
        /// </summary>
        private readonly Dictionary<int, string> _finalIv = new Dictionary<int, string>();
        /// <summary>
        /// Expiry string to a map of strike string to the call and put tokens at that strike.
        /// Entries are only added, so it accumulates across symbols and expiries; TableRefresh uses
        /// it to test whether a token's expiry is known.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, StrikeTokens>> _optionData = new Dictionary<string, Dictionary<string, StrikeTokens>>();
        
        /// <summary>
        /// Set only by the two-flag constructor; when true the row view's caption is set as soon as
        /// it is created.
        /// </summary>
        private readonly bool _isWorkspace;
        /// <summary>
        /// Symbol text to token for the symbol box, filled by AutoFillSymbols.
        /// </summary>
        private Dictionary<string, int> _allSymList = new Dictionary<string, int>();
        /// <summary>
        /// Tokens the row view shows after the moneyness and type filters; also the list Add to
        /// Watchlist sends.
        /// </summary>
        private List<int> _currenTokensList;
        /// <summary>
        /// Expiry string to every option token of the underlying with that expiry, filled by
        /// GetUniqueExpiry; the expiry combo lists its keys.
        /// </summary>
        private Dictionary<string, List<int>> _expiryDateDict = new Dictionary<string, List<int>>();
        /// <summary>
        /// Strikes kept when a finite strike count is chosen: up to half the count above the
        /// underlying price and up to the same number below.
        /// </summary>
        private readonly List<float> _selectedStrikePrice = new List<float>();
        /// <summary>
        /// Tokens this control has asked the feed for. UnderLyingTokenOptions diffs it against
        /// _tokens to add or drop subscriptions, and the put/call ratio is computed over it.
        /// </summary>
        private List<int> _subscribedTokens = new List<int>();
        /// <summary>
        /// Tokens of the current expiry and strike window, plus the underlying when it qualifies;
        /// the source for both views.
        /// </summary>
        private List<int> _tokens;
        /// <summary>
        /// Counts UpdateLTDateTime broadcasts so the put/call ratio is recomputed only on every
        /// sixth one.
        /// </summary>
        private int _count;
        private FunctionsUtil _fu;

        /// <summary>
        /// Short underlying names mapped to display names used in titles.
        /// </summary>
        private Dictionary<string, string> _indexNameMap = new Dictionary<string, string>();

        /// <summary>
        /// True while the grid is shown, false while the row view is shown. OnImageClick inverts it
        /// before acting, so the view it selects is the opposite of the value at the call.
        /// </summary>
        private bool _isPanel;
        /// <summary>
        /// Both dates are filled by GetAllDate in AddControl.
        /// </summary>
        private DateTime _ltdate;
        private DateTime _ltddate;
        /// <summary>
        /// Computes the put/call ratio shown in lblPutCallRatio.
        /// </summary>
        private Putcallratios _pc;

        /// <summary>
        /// Display name of the underlying used in titles, after mapping through _indexNameMap.
        /// </summary>
        public string _name;
        /// <summary>
        /// Row view control. It is null while the grid is shown and is disposed and cleared when
        /// switching back.
        /// </summary>
        private FrmAllMarket _rowView;
        /// <summary>
        /// Mode value handed to FrmAllMarket; SymChangeProcess sets it to 1.
        /// </summary>
        private int _opt;

        private List<float> _strikePrice = new List<float>();
        /// <summary>
        /// Sort order of the grid; zero or more sorts ascending in the Compare methods.
        /// </summary>
        private int _sc;
        /// <summary>
        /// Sorts _finalStrikePrice in place.
        /// </summary>
        private Sorter _sr;
        private Table _tbl;
        private TableManager _tm;

        /// <summary>
        /// Underlying token whose chain is shown; zero or less means nothing is loaded and
        /// LoadProcess does nothing.
        /// </summary>
        public int _ulTok;
        /// <summary>
        /// Token picked in the symbol box or dialog but not yet applied; SymChangeProcess copies it
        /// into _ulTok.
        /// </summary>
        private int _temptok;
        /// <summary>
        /// Guards the tick counter in UpdateLtDateTime, while _locker serialises RefreshData calls
        /// made from UpdateSTS broadcasts.
        /// </summary>
        private readonly object _lkobj = new object();
        private readonly object _locker = new object();

        /// <summary>
        /// When true, the strike count and expiry handlers return at once; SymChangeProcess sets it
        /// false.
        /// </summary>
        private bool _isload;
        private string _title;
        /// <summary>
        /// Tokens subscribed for view when an expiry is picked; after cmbexpdt_SelectedIndexChanged
        /// it is the same list instance as _tokens.
        /// </summary>
        private List<int> _visibletokens = new List<int>();
        /// <summary>
        /// _tokens filtered by the Call and Put check boxes; the moneyness filters read from it.
        /// </summary>
        private readonly List<int> _typeFilteredTokens = new List<int>();
        /// <summary>
        /// Id of the sort column, read by the integer Compare together with _sc.
        /// </summary>
        private string _si = string.Empty;
        /// <summary>
        /// Last symbol text read from the box, trimmed and upper-cased.
        /// </summary>
        private string _txtsym = "";

        /// <summary>
        /// Tokens with the largest call and put volume, open interest and change in open interest,
        /// found in TableRefresh; their cells get a highlight fill. Zero means no token had a
        /// positive value.
        /// </summary>
        private int _highestVolCallToken;
        private int _highestVolPutToken;
        private int _highestOiCallToken;
        private int _highestOiPutToken;
        private int _highestOiChgCallToken;
        private int _highestOiChgPutToken;

        /// <summary>
        /// Put/call ratio basis, volume or oi, set from cbopcrtype.
        /// </summary>
        private string _pcrtype = "volume";
        /// <summary>
        /// When true, the underlying token itself is added to _tokens if its total volume is
        /// non-zero, so it is subscribed along with the options.
        /// </summary>
        private readonly bool _isAssertToken = true;

        /// <summary>
        /// Open combo alert form, or null before the first one is opened.
        /// </summary>
        public FrmOptionComboAlert FrmOptionComboAlert;
        /// <summary>
        /// Strike sent to the combo alert form, kept as text; updated from the selected grid row.
        /// </summary>
        private string SelectedStrikeprice = "0";

        /// <summary>
        /// Open alerts manager form, or null before the first one is opened.
        /// </summary>
        public FrmOptionsAlertManager frmOptionsAlertManager;

        /// <summary>
        /// Indexes 0 to 9 are call fields read from the call token, 10 is the strike, and 11 to 20
        /// are put fields read from the put token. CreateTable hides 0 and 20, the two IV columns,
        /// when IMPVOL is off, so those positions must not move.
        /// </summary>
        private readonly TableColumn[] _col = new[]
        {
            new TableColumn("Symbol_IV", 48, 0, true, true, Color.FromArgb(255,187,119),
                Color.FromArgb(255,169,83)),
            new TableColumn("SYMBOL_CHANGEOI", 85, 1, true, true),
            new TableColumn("SYMBOL_OI", 85, 2, true, true),
            new TableColumn("SYMBOL_TPRICE", 55, 3, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGE", 55, 4, true, true),
            new TableColumn("SYMBOL_TOTVOL", 90, 5, true, true),
            new TableColumn("SYMBOL_BIDQTY", 55, 6, true, true),
            new TableColumn("SYMBOL_BID", 55, 7, true, true, TableDefaults.BidLight, TableDefaults.BidDark),
            new TableColumn("SYMBOL_ASK", 55, 8, true, true, TableDefaults.AskLight, TableDefaults.AskDark),
            new TableColumn("SYMBOL_ASKQTY", 55, 9, true, true),
            new TableColumn("StrikePrice", 50, 10, true, true,
                Color.FromArgb(0, 0, 180), Color.DarkBlue),
            new TableColumn("MBIDQTY", 55, 11, true, false),
            new TableColumn("BID", 55, 12, true, false, TableDefaults.BidLight, TableDefaults.BidDark),
            new TableColumn("ASK", 55, 13, true, false, TableDefaults.AskLight, TableDefaults.AskDark),
            new TableColumn("MASKQTY", 55, 14, true, false),
            new TableColumn("TOTVOL", 90, 15, true, false),
            new TableColumn("CHG", 55, 16, true, false),
            new TableColumn("LAST", 55, 17, true, false, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("OPENINTER", 85, 18, true, false),
            new TableColumn("COI", 85, 19, true, false),
            new TableColumn("IV", 48, 20, true, false, Color.FromArgb(255,187,119), Color.FromArgb(255,169,83))
        };

        #region Constructors + InitializeComponent

        /// <summary>
        /// Workspace constructor. _isPanel starts true, so the OnImageClick call inside AddControl
        /// flips it and the control opens in the row view. The symbol entry panel is hidden, and
        /// the control follows symbol changes broadcast as StandardwithFO.
        /// </summary>
        public Option(bool isworkspace, bool isassert) {
            _isWorkspace = isworkspace;
            _isAssertToken = isassert;
            _isPanel = true;
            Init();
            AddControl();
            panel3.Visible = false;
            EventManager.Add("StandardwithFO", SymbolChanged);
        }

        /// <summary>
        /// Opens on a given underlying with the symbol panel shown. AddControl is not called here;
        /// LoadProcess(true) in OnLoad runs it after the first load, because _ulTok is already set.
        /// </summary>
        public Option(int t, int op, string optname) {
            _ulTok = t;
            _opt = op;
            _name = optname;
            Init();
            panel3.Visible = true;
        }

        /// <summary>
        /// Default constructor: _isPanel starts false, so the toggle in AddControl opens the grid,
        /// with the symbol panel shown and no underlying until one is entered.
        /// </summary>
        public Option() {
            Init();
            panel3.Visible = true;
            AddControl();
        }

        /// <summary>
        /// Shared setup for all constructors. InitializeComponent must run first because
        /// AddIndexnameMap fills the ratio combo and the focus and key handlers attach to the
        /// designer's text box.
        /// </summary>
        private void Init() {
            InitializeComponent();
            AddIndexnameMap();
            txtSymbol.GotFocus += txtSymbol_GotFocus;
            txtSymbol.LostFocus += txtSymbol_LostFocus;
            txtSymbol.KeyUp += txtSymbol_KeyUp;
            _pc = new Putcallratios();
            _fu = new FunctionsUtil();
            _sr = new Sorter();
            _currenTokensList = new List<int>();
            _tokens = new List<int>();
        }

        /// <summary>
        /// Builds the grid and toolbars, loads the dates, shows the first put/call ratio and
        /// selects the starting view, then registers for broadcasts. Each registration here has a
        /// matching removal in CloseProcess.
        /// </summary>
        private void AddControl() {
            CreateTable();
            _fu.GetAllDate(ref _ltdate, ref _ltddate);
            DisplayPutCallRatio(_pcrtype);
            // Passing nulls runs the view toggle, which also places the chosen view in pnlMktInfo
            // and calls TableRefresh.
            OnImageClick(null, null);
            EventManager.Add("UpdateSTS", UpdateSts);
            EventManager.Add("UpdateLTDateTime", UpdateLtDateTime);
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            
            AppLogs.Logs.WriteFeatureCount("OP");
        }

        /// <summary>
        /// Creates the table over the shared manager and wires its paint, selection, sort and click
        /// handlers. It then adds toolbar buttons for help, view switching, alerts and OI charts;
        /// the alert and chart buttons appear only when their features are accepted.
        /// </summary>
        private void CreateTable() {
            _tm = TableManagers.Get();
            // Indexes 0 and 20 are the call and put IV columns in _col.
            if (!FeatureMaster.AcceptedSilent("IMPVOL") && _col.Length > 18) {
                _col[0].Visible = false;
                _col[20].Visible = false;
            }
            _tbl = new Table(_tm, _col);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.FillLastColumn = true;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl.SortOrderColumn = 1; // the strikes start ascending, so a first header click turns them
            _tbl.CellClick += tbl_CellClick;
            // The grid holds the focus, so Ctrl+E reaches the key handler from there.
            _tbl.Grid.PreviewKeyDown += tableLayoutPanel1_PreviewKeyDown;

            // Help Image
            CToolStrip tstool5 = new CToolStrip();
            ToolStripButton tb5 = new ToolStripButton(Images.Images.Get("HELP"))
            {
                ToolTipText = Strings.Strings.Get("HELP")
            };
            tb5.Click += tb_Click;
            tstool5.Items.Add(tb5);
            tstool5.BackColor = Color.Transparent;
            tstool5.GripStyle = ToolStripGripStyle.Hidden;
            tstool5.Cursor = Cursors.Hand;
            pnlhelp.Controls.Add(tstool5);

            CToolStrip tstool = new CToolStrip();
            ToolStripButton tb1 = new ToolStripButton(Images.Images.Get("MULTIWATCH4")) { ToolTipText = "Switch View" };
            tb1.Click += OnImageClick;
            tb1.Margin = new Padding(0, 0, 0, 2);
            tstool.Items.Add(tb1);
            tstool.BackColor = Color.Transparent;
            tstool.GripStyle = ToolStripGripStyle.Hidden;
            tstool.Cursor = Cursors.Hand;
            pnlView.Controls.Add(tstool);

            CToolStrip AlertTstools = new CToolStrip();
            if (FeatureMaster.AcceptedSilent("OPTIONSALERTSMANAGER"))
            {
                var tb3 = new ToolStripButton(Images.Images.Get("SETALERT")) { ToolTipText = "Add Combo Alert" };
                tb3.Click += OnAddAlertclick;
                tb3.Margin = new Padding(0, 0, 0, 1);
                AlertTstools.Items.Add(tb3);
            }
            if (FeatureMaster.AcceptedSilent("OPTIONSALERTSMANAGER"))
            {
                var tb4 = new ToolStripButton(Images.Images.Get("ALERTSMANAGER")) { ToolTipText = Strings.Strings.Get("OPTIONSALERTSMANAGER") };
                tb4.Click += OnAlertManagerclick;
                tb4.Margin = new Padding(0, 0, 0, 1);
                AlertTstools.Items.Add(tb4);
            }

            AlertTstools.BackColor = Color.Transparent;
            AlertTstools.GripStyle = ToolStripGripStyle.Hidden;
            AlertTstools.Cursor = Cursors.Hand;
            Pnlsetalert.Controls.Add(AlertTstools);

            if (FeatureMaster.AcceptedSilent("OICHART")) {
                CToolStrip tstool2 = new CToolStrip();
                var tb2 = new ToolStripButton(Images.Images.Get("CHARTING"))
                { ToolTipText = "OI Change Chart" };
                tb2.Click += OnOiChangeChartClick;
                tb2.Margin = new Padding(0, 0, 0, 1);
                tstool2.Items.Add(tb2);

                var tb21 = new ToolStripButton(Images.Images.Get("CHARTBAR"))
                { ToolTipText = "OI Chart" };
                tb21.Click += OnOiChartClick;
                tb21.Margin = new Padding(0, 0, 0, 1);
                tstool2.Items.Add(tb21);

                tstool2.BackColor = Color.Transparent;
                tstool2.GripStyle = ToolStripGripStyle.Hidden;
                tstool2.Cursor = Cursors.Hand;
                pnlChart.Controls.Add(tstool2);
            }
        }

        /// <summary>
        /// Keeps the strike of the clicked grid row for the combo alert; a negative index means no
        /// row and keeps the previous value.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowindex) {
            if (rowindex >= 0) {
                SelectedStrikeprice = _finalStrikePrice[rowindex].ToString();
            }
        }

        /// <summary>
        /// Opens at most one combo alert form per control and focuses it on later clicks; nothing
        /// opens without a selected expiry. In the row view the strike comes from the last selected
        /// token when that value is above 1001; otherwise the last grid selection or 0 is used.
        /// </summary>
        private void OnAddAlertclick(object sender, EventArgs e)
        {
            if (FrmOptionComboAlert == null)
            {
                if (cboExpdt.SelectedItem == null) return;
                if (!_isPanel)
                {
                    if (_rowView != null && LoginManager.LastTokenSelected > 1001)
                    {
                        SelectedStrikeprice = Symbols.Symbols.StrikePrice(LoginManager.LastTokenSelected);
                    }
                }

                // The alert form gets this control, the underlying ticker, the strike text, the
                // expiry string and the market name.
                FrmOptionComboAlert = new FrmOptionComboAlert(this, Symbols.Symbols.Ticker(_ulTok), SelectedStrikeprice, cboExpdt.SelectedItem.ToString(), Symbols.Symbols.MarketName(_ulTok))
                {
                    Size = new Size(680, 260)
                };

                FrmOptionComboAlert.Show();
            }
            else
            {
                FrmOptionComboAlert.Focus();
            }
        }

        private void OnAlertManagerclick(object sender, EventArgs e) {
            if (frmOptionsAlertManager == null) {
                frmOptionsAlertManager = new FrmOptionsAlertManager(this);
                frmOptionsAlertManager.Show();
            }
            else
            {
                frmOptionsAlertManager.Focus();
            }
        }

        /// <summary>
        /// Applies the typed or picked symbol. Tokens whose series starts with XX are refused
        /// unless their instrument name is FUTCOM; otherwise the text is resolved again into
        /// _temptok before the change is applied.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            var Series = Symbols.Symbols.Series(_temptok);
            var instname = Symbols.Symbols.GetInstrumentName(_temptok);
            if (Series.StartsWith("XX") && instname != "FUTCOM")
            {
                ConfirmBox.Show("You cannot add the F&O stocks", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }
            // Resolves the text again in case it changed after the box lost focus.
            txtSymbol_LostFocus(sender,e);
            SymChangeProcess();
        }

        /// <summary>
        /// Commits _temptok as the new underlying: it resolves the display name, empties both
        /// views, then reloads expiries and tokens through LoadProcess(false). When _temptok is 0
        /// the views are emptied and LoadProcess empties the expiries and gives back the tokens.
        /// </summary>
        private void SymChangeProcess()
        {
            _ulTok = _temptok;
            _opt = 1;
            // Also resets the ratio combo, whose change handler switches the ratio basis back to
            // volume.
            AddIndexnameMap();
            _name = Symbols.Symbols.Name(_temptok);
            if (_indexNameMap.ContainsKey(_name)) _name = _indexNameMap[_name];
            if (_tbl != null)
            {
                _tbl.Grid.Rows.Clear();
                _tbl.InvalidateTable();
            }
            if (_rowView != null) {
                _rowView.RowVectorTokens.Clear();
                _rowView.ClearTable();
            }
            LoadProcess(false);
            _isload = false;
        }

        /// <summary>
        /// Enter in the symbol box resolves and applies the symbol at once, without the series
        /// check in btnOK_Click.
        /// </summary>
        private void txtSymbol_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode != Keys.Return) return;
            txtSymbol_LostFocus(sender,e);
            SymChangeProcess();
        }

        private void txtSymbol_GotFocus(object sender, EventArgs e) {
            txtSymbol.SelectAll();
        }

        /// <summary>
        /// Resolves the typed text, trimmed and upper-cased, against the autocomplete map. A known
        /// key sets _temptok and moves focus to OK, and an unknown one sets _temptok to 0. Empty
        /// text leaves _temptok unchanged.
        /// </summary>
        private void txtSymbol_LostFocus(object sender, EventArgs e) {
            _txtsym = txtSymbol.Text.Trim().ToUpper();
            if (string.IsNullOrEmpty(_txtsym)) return;
            if (_allSymList != null && _allSymList.ContainsKey(_txtsym)) {
                _temptok = _allSymList[_txtsym];
                btnOK.Focus();
            }
            else {
                _temptok = 0;
            }
        }

        /// <summary>
        /// Picks a symbol through the selection dialog and writes it back as ticker.series-market.
        /// </summary>
        private void btnSymSelection_Click(object sender, EventArgs e) {
            SymbolsSelectionDialog openSelectedDialog = SymbolsSelectionDialog.Instance(true);
            if (openSelectedDialog.ShowDialog() != DialogResult.OK) return;
            _temptok = openSelectedDialog.Token;
            var Series = Symbols.Symbols.Series(_temptok);
            var marketname = Symbols.Symbols.MarketName(_temptok);
            txtSymbol.Text = openSelectedDialog.TickerName + "." + Series + "-" + marketname;
            btnOK.Focus();
        }

        /// <summary>
        /// Fills the autocomplete source and _allSymList, the text-to-token map the symbol box
        /// resolves against. Keys containing XX or FUT and tokens whose series is not a valid
        /// search series are left out. Errors are logged and leave the map as built so far.
        /// </summary>
        private void AutoFillSymbols() {
            try {
                _allSymList = new Dictionary<string, int>();
                Symbols.Symbols.TickerTokenList
                    .Where(kvp => !kvp.Key.Contains("XX") && !kvp.Key.Contains("FUT") &&
                                  Symbols.Symbols.IsValidSearchSeries(Symbols.Symbols.Series(kvp.Value)) &&
                                  !_allSymList.ContainsKey(kvp.Key)).ToList()
                    .ForEach((System.Collections.Generic.KeyValuePair<string, int> kvp) => { _allSymList.Add(kvp.Key, kvp.Value); });
                if (_allSymList == null || _allSymList.Count == 0) return;
                string[] stockList = new string[_allSymList.Count];
                int i = 0;
                foreach (string key in _allSymList.Keys) {
                    stockList[i] = key;
                    i++;
                }
                txtSymbol.AutoCompleteCustomSource.AddRange(stockList);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "AutoFillSymbols Method");
            }
        }

        /// <summary>
        /// Handler for StandardwithFO broadcasts carrying a boxed token. A token with series XX
        /// outside market id 3 is replaced by its underlying token, and text that does not parse
        /// turns it into 0. The current underlying is ignored; any other drops view subscriptions,
        /// reloads the chain and updates the symbol box. A payload that is not an int throws and is
        /// logged.
        /// </summary>
        public void SymbolChanged(object obj) {
            int tok = 0;
            if (obj == null) return;
            try {
                tok = (int) obj;
                int marketId = Core.UC.GetMarketID(Symbols.Symbols.MarketName(tok));
                if (Symbols.Symbols.Series(tok) == "XX" && marketId != 3) {
                    int.TryParse(Symbols.Symbols.UnderLyingToken(tok), out tok);
                }
                if (tok == _ulTok) return;
                RemoveToken();
                _temptok = _ulTok = tok;
                SymChangeProcess();
                LoadSetTxtValue();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Option Symbol Change");
            }
        }

        /// <summary>
        /// Rebuilds the map of short names to display names used for titles. It also resets the
        /// ratio combo to its two items with the first one selected.
        /// </summary>
        private void AddIndexnameMap() {
            _indexNameMap.Clear();
            _indexNameMap.Add("NIFTY", "NIFTY 50");
            _indexNameMap.Add("BANKNIFTY", "NIFTY BANK");
            _indexNameMap.Add("CNXNIFTYJUNIOR", "NIFTY NEXT 50");
            _indexNameMap.Add("CNXIT", "NIFTY IT");
            cbopcrtype.Items.Clear();
            cbopcrtype.Items.Add("PCR VOL");
            cbopcrtype.Items.Add("PCR OI");
            cbopcrtype.SelectedIndex = 0;
        }

        /// <summary>
        /// First load: fills autocomplete, shows the current symbol, sets the interest rate,
        /// selects the first strike count, then loads the chain. The strike count must be selected
        /// before LoadProcess because UnderLyingTokenOptions reads its SelectedItem; selecting it
        /// also runs its change handler. Symbol text shorter than three characters is cleared.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            AutoFillSymbols();
            LoadSetTxtValue();
            SetInterestRate();
            cmbnoofstrikes.SelectedIndex = 0;
            LoadProcess(true);
            if (txtSymbol.Text.Length < 3) txtSymbol.Clear();
            cboExpdt.Focus();
            if (FeatureMaster.AcceptedSilent("PCRHISTORY")) {
                btnhistory.Visible = true;
            }
            else
            {
                btnhistory.Hide();
            }
        }

        /// <summary>
        /// Shows the underlying as name.series-market, with series XX shown as EQ.
        /// </summary>
        private void LoadSetTxtValue()
        {
            string Series = Symbols.Symbols.Series(_ulTok);
            
            if (Series == "XX")
                txtSymbol.Text = Symbols.Symbols.Name(_ulTok) + ".EQ-" + Symbols.Symbols.MarketName(_ulTok);
            else
                txtSymbol.Text = Symbols.Symbols.Name(_ulTok) + "." + Series + "-" + Symbols.Symbols.MarketName(_ulTok);
        }

        /// <summary>
        /// Reloads everything for _ulTok: captions, expiries, tokens, grid rows and filters. With
        /// isLoad true it also runs AddControl, which only the constructor that presets the
        /// underlying reaches, since the others still have _ulTok at zero during OnLoad.
        /// </summary>
        private void LoadProcess(bool isLoad) {
            if (_ulTok <= 0) {
                // No underlying: the expiries and tokens are emptied and given back too, so no
                // later update rebuilds the previous chain.
                RemoveToken();
                _visibletokens.Clear();
                GetUniqueExpiry();
                UnderLyingTokenOptions(true);
                return;
            }
            _title = " Options for  - " + _name;
            Text = _title;
            if (_rowView != null) {
                _rowView.SetCaption(_title, "FO");
            }
            if (Parent != null) {
                Parent.Text = _title;
            }
            // Selecting the first expiry in here raises the expiry combo's change handler before
            // the calls below run.
            GetUniqueExpiry();
            UnderLyingTokenOptions(true);
            TableRefresh();
            if (_tokens != null && _tokens.Count > 1)
            {
                CallAllEvent();
            }
            if (isLoad) AddControl();
        }

        /// <summary>
        /// Repaints on each UpdateSTS broadcast; the lock stops overlapping broadcasts from running
        /// RefreshData at the same time.
        /// </summary>
        private void UpdateSts(object obj) {
            lock (_locker) {
                RefreshData();
            }
        }

        /// <summary>
        /// Reruns the filters on the UI thread when symbol data changes, using Invoke when the
        /// broadcast arrives on another thread.
        /// </summary>
        private void UpdateSymbol(object obj) {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    CallAllEvent();
                }));
            } else
            {
                CallAllEvent();
            }
        }

        /// <summary>
        /// Groups every option token of the underlying by its expiry string into _expiryDateDict.
        /// It then lists the expiries in the combo, sorted as strings, and selects the first. Both
        /// are cleared first, so an underlying with no options leaves an empty combo.
        /// </summary>
        private void GetUniqueExpiry() {
            try {
                List<int> symTokenList = Symbols.Symbols.UnderlyingOptions(_ulTok);
                //Remove all Expiry Date from Combo
                List<string> finalDateLs = new List<string>();
                _expiryDateDict.Clear();
                cboExpdt.Items.Clear();
                if (symTokenList == null || symTokenList.Count <= 0) return;
                foreach (int optioInt in symTokenList) {
                    List<int> optTokenList = new List<int>();
                    string dtKey = Symbols.Symbols.ExpDate(optioInt);
                    // finalDateLs holds the same keys as _expiryDateDict, so this tests whether
                    // the expiry has been seen.
                    if (finalDateLs.Contains(dtKey)) {
                        optTokenList = _expiryDateDict[dtKey];
                        optTokenList.Add(optioInt);
                        _expiryDateDict[dtKey] = optTokenList;
                    }
                    else {
                        finalDateLs.Add(dtKey);
                        optTokenList.Add(optioInt);
                        _expiryDateDict.Add(dtKey, optTokenList);
                    }
                }
                if (finalDateLs.Count > 0) {
                    finalDateLs.Sort();
                    foreach (string str in finalDateLs) {
                        cboExpdt.Items.Add(str);
                    }
                    cboExpdt.SelectedIndex = 0;
                }
            }
            catch (Exception ex) {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// All Token are add in this tokenList
        /// </summary>
        private void UnderLyingTokenOptions(bool isFirst) {
            // Builds _tokens for the selected expiry and strike count, records each option in
            // _optionData, then brings feed subscriptions in line with _tokens. With isFirst false
            // it also pushes an empty list to the row view when the expiry has no tokens. Any
            // exception, such as no selected expiry, is logged and leaves _tokens partly built.
            try {
                // No expiries: the grid and the token list are emptied and the subscribed tokens
                // given back.
                if (_expiryDateDict.Count == 0) {
                    if (_tbl != null) {
                        _tbl.Grid.Rows.Clear();
                        _tokens.Clear();
                    }
                    BList.RemoveViewToken(_subscribedTokens).ConfigureAwait(false);
                    BList.RemoveTradeFnOToken(_subscribedTokens).ConfigureAwait(false);
                    _subscribedTokens.Clear();
                    return;
                }
                List<int> optTokenList = _expiryDateDict[cboExpdt.SelectedItem.ToString()];
                _tokens.Clear();
                if (optTokenList == null || optTokenList.Count <= 0) {
                    if (_rowView != null && !isFirst) {
                        _rowView.AddWLItems(_tokens);
                    }
                    return;
                }
                CheckOption();

                //Select Option From Selected number of strike
                _strikePrice = new List<float>();
                if (cmbnoofstrikes.SelectedItem.ToString().ToUpper() != "ALL") {
                    foreach (string price in optTokenList.Select(i => Symbols.Symbols.StrikePrice(i))) {
                        float.TryParse(price, out var pri);
                        if (!_strikePrice.Contains(pri))
                            _strikePrice.Add(pri);
                    }
                    _strikePrice.Sort();
                    double tokprice = GetTokenPrice(_ulTok);
                    int cnt = 0;
                    // Half the chosen count goes above the underlying price and up to the same
                    // number below. When that exceeds half the available strikes it is cut to half
                    // minus two, but at least one. Example: a choice of 20 gives 10; with 8 strikes,
                    // 10 > 4, so it becomes 2; with 5 strikes it becomes 1.
                    int selcnt = int.Parse(cmbnoofstrikes.SelectedItem.ToString()) / 2;
                    _selectedStrikePrice.Clear();
                    if (selcnt > _strikePrice.Count / 2) {
                        selcnt = Math.Max(1, (_strikePrice.Count / 2) - 2);
                    }
                    // The Where is evaluated lazily while the loop runs, so cnt stops it after
                    // selcnt strikes. Example: with strikes 90 to 125 in steps of 5, price 102 and
                    // selcnt 2, it picks 105 and 110.
                    foreach (var item in _strikePrice.Where(i => i > 0).Where(i => i > tokprice && cnt < selcnt)) {
                        _selectedStrikePrice.Add(item);
                        cnt++;
                    }
                    _selectedStrikePrice.Sort();
                    //for the below striking price
                    if (_selectedStrikePrice.Count > 0) {
                        var pr = _selectedStrikePrice[0];
                        var stidx = _strikePrice.IndexOf(pr);
                        var idx = stidx - 1;
                        while (idx >= (stidx - selcnt)) {
                            if (idx < 0) break;
                            if (_strikePrice.Count >= idx) {
                                if (_strikePrice[idx] <= 0) {
                                    idx--; continue;
                                }
                                _selectedStrikePrice.Add(_strikePrice[idx]);
                                idx--;
                            }
                        }
                        _selectedStrikePrice.Sort();
                    }
                }
                // Visits every token of the expiry. With ALL each one goes into _tokens; otherwise
                // only tokens whose strike was selected. Tokens whose expiry text is shorter than
                // 8 characters still enter _tokens but are not recorded in _optionData.
                foreach (int optioInt in optTokenList) {
                    if (optTokenList.Count > 0) {
                        // The underlying is added once, and only when its total volume parses to
                        // non-zero.
                        if (_isAssertToken && (!_tokens.Contains(_ulTok) && _isAssertToken)) {
                            long.TryParse(Data.Symbol.Value(_ulTok, "SYMBOL_TOTVOL"), out var ulVolume);
                            if (ulVolume != 0)
                                _tokens.Add(_ulTok);
                        }
                        var dtKey = Symbols.Symbols.ExpDate(optioInt);
                        var skey = Symbols.Symbols.StrikePrice(optioInt);
                        var typ = Symbols.Symbols.OPType(optioInt);
                        float.TryParse(skey, out float strikePrice);
                        
                        if (_selectedStrikePrice.Contains(strikePrice) && cmbnoofstrikes.SelectedItem.ToString().ToUpper() != "ALL") {
                            _tokens.Add(optioInt);
                            if (dtKey == "" || dtKey.Length < 8)
                                continue;
                            // Records the token as the call or put side of its strike: an option
                            // type starting with C counts as call and anything else as put. The
                            // first token of an unseen expiry only creates that expiry's map.
                            if (_optionData.ContainsKey(dtKey)) {
                                Dictionary<string, StrikeTokens> val = _optionData[dtKey];
                                if (val.ContainsKey(skey)) {
                                    if (typ.StartsWith("C")) {
                                        val[skey].CallTok = optioInt;
                                    }
                                    else {
                                        val[skey].PutTok = optioInt;
                                    }
                                }
                                else {
                                    StrikeTokens tns = new StrikeTokens();
                                    if (typ.StartsWith("C")) {
                                        tns.CallTok = optioInt;
                                    }
                                    else {
                                        tns.PutTok = optioInt;
                                    }
                                    val.Add(skey, tns);
                                }
                            }
                            else {
                                var newHt = new Dictionary<string, StrikeTokens>();
                                _optionData.Add(dtKey, newHt);
                            }
                        }
                        else if (cmbnoofstrikes.SelectedItem.ToString().ToUpper() == "ALL") {
                            _tokens.Add(optioInt);
                            if (dtKey == "" || dtKey.Length < 8)
                                continue;
                            if (_optionData.ContainsKey(dtKey)) {
                                Dictionary<string, StrikeTokens> val = _optionData[dtKey];
                                if (val.ContainsKey(skey)) {
                                    if (typ.StartsWith("C")) {
                                        val[skey].CallTok = optioInt;
                                    }
                                    else {
                                        val[skey].PutTok = optioInt;
                                    }
                                }
                                else {
                                    StrikeTokens tns = new StrikeTokens();
                                    if (typ.StartsWith("C")) {
                                        tns.CallTok = optioInt;
                                    }
                                    else {
                                        tns.PutTok = optioInt;
                                    }
                                    val.Add(skey, tns);
                                }
                            }
                            else {
                                Dictionary<string, StrikeTokens> newHt = new Dictionary<string, StrikeTokens>();
                                _optionData.Add(dtKey, newHt);
                            }
                        }
                    }
                }
                //Delete the old tokens website data
                List<int> addList = new List<int>();
                List<int> rmList = new List<int>();
                foreach (int tok in _tokens) {
                    if (!_subscribedTokens.Contains(tok)) {
                        _subscribedTokens.Add(tok);
                        addList.Add(tok);
                    }
                }
                for (int i = 0; i < _subscribedTokens.Count; i++) {
                    int tok = _subscribedTokens[i];
                    if (!_tokens.Contains(tok)) {
                        rmList.Add(tok);
                        // Removing shifts later items left, so i steps back to recheck the same
                        // index.
                        _subscribedTokens.Remove(tok);
                        i--;
                    }
                }
                if (rmList.Count > 0) {
                    // These calls return tasks that are not awaited, so the method goes on without
                    // waiting for them.
                    BList.RemoveViewToken(rmList).ConfigureAwait(false);
                    BList.RemoveTradeFnOToken(rmList).ConfigureAwait(false);
                }
                //Add the new tokens for website data
                if (addList.Count > 0) {
                    DataParseSnap.AddOnDemandFnOTokens(addList).ConfigureAwait(false);
                    DataParseSnap.BestAddTokens(addList).ConfigureAwait(false);
                }
            }
            catch (Exception ex) {
                AppLogs.Logs.Write(ex);
            }
        }

        //Get token Price
        private double GetTokenPrice(int ulTok) {
            // Returns the underlying price used for strike selection and moneyness. Indices use
            // the index value, and currencies use the spot rate table when it has the token.
            // Everything else, including currencies missing from that table, uses the last traded
            // price. Text that does not parse gives 0.
            if (ExData.IndexTokenList.IsIndexAvailable(ulTok)) {
                double.TryParse(Index.Value(ExData.IndexTokenList.GetIndexPosition(ulTok), "INDEX_CURRENTVALUE"), out double tokprice);
                return tokprice;
            }
            if (Symbols.Symbols.AssetClass(ulTok) == "CUR") {
                if (global::Controls.RBIRate.CurSpotPrice.ContainsKey(ulTok)) {
                    double.TryParse(global::Controls.RBIRate.CurSpotPrice[ulTok], out double tokprice);
                    return tokprice;
                }
                else {
                    double.TryParse(Data.Symbol.Value(ulTok, "SYMBOL_TPRICE"), out double tokprice);
                    return tokprice;
                }
            }
            else {
                double.TryParse(Data.Symbol.Value(ulTok, "SYMBOL_TPRICE"), out double tokprice);
                return tokprice;
            }
        }

        /// <summary>
        /// Opens the OPT help link through the shell; a missing or empty link does nothing.
        /// </summary>
        private void tb_Click(object sender, EventArgs e) {
            if (FeatureMaster.MenuLinks.ContainsKey("OPT")) {
                string helpLnk = FeatureMaster.MenuLinks["OPT"];
                if (helpLnk == "")
                    return;
                Process.Start(helpLnk);
            }
        }

        /// <summary>
        /// On each cell click it focuses the grid and clears both the last selected token and the
        /// grid selection.
        /// </summary>
        private void tbl_CellClick(int rowIndex, int columnIndex, string columnId) {
            if (!_tbl.Grid.Focused) {
                _tbl.Grid.Focus();
            }
            LoginManager.LastTokenSelected = 0;
            _tbl.ClearSelection(_tbl);
        }

        /// <summary>
        /// Always sorts by strike whatever column was clicked, using the table's sort order.
        /// Sorting _finalStrikePrice in place reorders the rows, because painting reads rows
        /// through it.
        /// </summary>
        private void tbl_SortColumn() {
            _tbl.SortColumnId = "StrikePrice";
            _si = _tbl.SortColumnId;
            _sc = _tbl.SortOrderColumn;
            _sr.InsertionSort(_finalStrikePrice, Compare);
        }

        //Strike Price Sorting
        private int Compare(float x, float y) {
            // Ascending when _sc is zero or more, descending otherwise. Example: x 100 and y 200
            // give -1 ascending and 1 descending.
            return _sc >= 0 ? x.CompareTo(y) : y.CompareTo(x);
        }

        private int Compare(int x, int y) {
            // Compares by expiry only when the sort id is ExpDate; any other id makes all keys
            // equal. A key missing from _finalData compares as expiry 0.
            if (_si != "ExpDate") return 0;
            int xdate = 0, ydate = 0;
            if (_finalData.ContainsKey(x))
                xdate = _finalData[x].ExDate;
            if (_finalData.ContainsKey(y))
                ydate = _finalData[y].ExDate;
            return _sc >= 0 ? xdate.CompareTo(ydate) : ydate.CompareTo(xdate);
        }

        #endregion

        #region Functionality : Images, Tokens, Values, Sorting, WorkSpace

        //Image Click Event For Bringing Proper Instances and views
        private void OnImageClick(object sender, EventArgs e) {
            // Flips the view. Back to the grid, the row view is disposed and the tokens reloaded.
            // To the row view, it is created if absent, view subscriptions are dropped and the
            // column labels blanked. The moneyness, type and watchlist controls are enabled only
            // in the row view, and TableRefresh runs either way.
            _isPanel = !_isPanel;
            if (_isPanel && _rowView != null) {
                _rowView.Dispose();
                _rowView = null;
                UnderLyingTokenOptions(true);
            }
            pnlMktInfo.Controls.Clear();
            if (!_isPanel && _rowView == null) {
                CreateInstance();
            }
            // Only row vector
            if (!_isPanel) {
                RemoveToken();
                _visibletokens.Clear();
                lblCall.Text = lblPut.Text = "";
                if (_rowView != null) {
                    _rowView.Dock = DockStyle.Fill;
                    pnlMktInfo.Controls.Add(_rowView);
                }
            }
            else {
                lblCall.Text = @"Calls";
                lblPut.Text = @"Puts";
                pnlMktInfo.Controls.Add(_tbl.Grid);
            }
            rboInMoney.Enabled = !_isPanel;
            rboAtMoney.Enabled = !_isPanel;
            rboOutMoney.Enabled = !_isPanel;
            chkCall.Enabled = !_isPanel;
            chkPut.Enabled = !_isPanel;
            btnAddtoWL.Enabled = !_isPanel;
            TableRefresh();
        }

        /// <summary>
        /// Opens the OI change chart for the selected expiry, passing the underlying, mode 1, the
        /// name, that expiry's tokens and the expiry string; nothing opens without a selected
        /// expiry.
        /// </summary>
        private void OnOiChangeChartClick(object sender, EventArgs e) {
            if (cboExpdt.SelectedItem == null) return;

            WorkSpace.Manager.Create("FrmOptionChart", new object[] { _ulTok, 1, _name, _expiryDateDict[cboExpdt.SelectedItem.ToString()], cboExpdt.SelectedItem.ToString() }, WindowsBound.Get("FrmOptionChart"));
        }
        /// <summary>
        /// Same arguments as the change chart, for the OI chart window.
        /// </summary>
        private void OnOiChartClick(object sender, EventArgs e) {
            if (cboExpdt.SelectedItem == null) return;

            WorkSpace.Manager.Create("FrmOIChart", new object[] { _ulTok, 1, _name, _expiryDateDict[cboExpdt.SelectedItem.ToString()], cboExpdt.SelectedItem.ToString() }, WindowsBound.Get("FrmOIChart"));
        }

        /// <summary>
        /// Create an instance of all market
        /// </summary>
        private void CreateInstance() {
            // Sets the interest rate first, then creates the row view empty with mode _opt and OP;
            // rows arrive later through AddWLItems. In a workspace its caption is set at once.
            SetInterestRate();
            _rowView = new FrmAllMarket(new List<int>(), _opt, "OP")
            {
                Dock = DockStyle.Fill
            };
            if (_isWorkspace) {
                _rowView.SetCaption(_title, "FO");
            }
        }

        /// <summary>
        /// Rebuilds the grid rows from _tokens: it clears the row data and reloads tokens. In the
        /// grid view it then joins calls and puts sharing a strike into one row and tracks the
        /// highest volume, open interest and change in open interest on each side. With Active
        /// checked, tokens with no volume are left out. Ends by repainting and sorting by strike.
        /// </summary>
        private void TableRefresh() {
            _finalData.Clear();
            _finalStrikePrice.Clear();
            _finalIv.Clear();
            _currenTokensList.Clear();
            _typeFilteredTokens.Clear();
            UnderLyingTokenOptions(false);
            float maxOiChgVal = 0, maxOiVal = 0;
            int maxVol = 0;
            float maxOiChgValue = 0, maxOiValue = 0;
            int maxVolValue = 0;
            _highestVolCallToken = 0;
            _highestVolPutToken = 0;
            _highestOiCallToken = 0;
            _highestOiPutToken = 0;
            _highestOiChgCallToken = 0;
            _highestOiChgPutToken = 0;

            if (_tokens == null || _tokens.Count == 0) {
                RefreshData();
                return;
            }
            foreach (int token in _tokens) {
                var dtKey = Symbols.Symbols.ExpDate(token);
                // Tokens without an 8-character expiry, or with one not in _optionData, get no
                // row.
                if (dtKey == "" || dtKey.Length < 8) continue;
                var otype = Symbols.Symbols.OPType(token);
                if (!_optionData.ContainsKey(dtKey)) continue;
                int.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTVOL"), out int totVol);
                if (_isPanel && rboActive.Checked && totVol <= 0) continue;
                if (_isPanel) {
                    // The strike comes from the symbol master, and the expiry string
                    // is parsed as an integer for the row.
                    float.TryParse(Symbols.Symbols.StrikePrice(token), out float spricetok);
                    int.TryParse(dtKey, out int expdts);
                    int.TryParse(Symbols.Symbols.UnderLyingToken(token), out int ultok);
                    var tokprice = GetTokenPrice(ultok).ToString();

                    string ivout = "NA";
                    if(FeatureMaster.AcceptedSilent("IMPVOL"))
                    {
                        ivout = OptionVolatility.GetOptionVolatity(token, tokprice).ToString("N2");
                    }
                    // The first token at a strike creates the row as its call or put, and a later
                    // one fills the other side. A second call or put at the same strike is skipped
                    // entirely, including its IV and its share in the maxima.
                    if (!_finalStrikePrice.Contains(spricetok)) {
                        _finalData.Add(spricetok, otype.StartsWith("C") ? new OptionDetails(token, spricetok, expdts) : new OptionDetails(token, spricetok, expdts, false));
                        _finalStrikePrice.Add(spricetok);
                        _finalIv.Add(token, ivout);
                    }
                    else {
                        OptionDetails result = _finalData[spricetok];
                        if (otype.StartsWith("C")) {
                            if (result.Ctok != 0) continue;
                            result.Ctok = token;
                        }
                        else {
                            if (result.Ptok != 0) continue;
                            result.Ptok = token;
                        }
                        _finalIv.Add(token, ivout);
                    }
                    float.TryParse(Data.Symbol.Value(token, "SYMBOL_CHANGEOI"), out float changeoi);
                    float.TryParse(Data.Symbol.Value(token, "SYMBOL_OI"), out float oi);
                    // Maxima need strictly larger values, so the first token to reach a value
                    // keeps it, and values of zero or less never mark a token.
                    if (otype.StartsWith("C")) {
                        if (changeoi > maxOiChgVal) {
                            maxOiChgVal = changeoi;
                            _highestOiChgCallToken = token;
                        }
                        if (oi > maxOiVal) {
                            maxOiVal = oi;
                            _highestOiCallToken = token;
                        }
                        if (totVol > maxVol) {
                            maxVol = totVol;
                            _highestVolCallToken = token;
                        }
                    }
                    else if (otype.StartsWith("P")) {
                        if (changeoi > maxOiChgValue) {
                            maxOiChgValue = changeoi;
                            _highestOiChgPutToken = token;
                        }
                        if (oi > maxOiValue) {
                            maxOiValue = oi;
                            _highestOiPutToken = token;
                        }
                        if (totVol > maxVolValue) {
                            maxVolValue = totVol;
                            _highestVolPutToken = token;
                        }
                    }
                }
            }
            RefreshData();

            if (_tbl == null || _finalStrikePrice == null) return;
            tbl_SortColumn();
        }

        //Breeden Model parameter setting
        private static void SetInterestRate() {
            // Leaves an existing positive rate alone. Otherwise it takes the second entry of the
            // dynamic rate list, or 10 when there is none, and divides by 100, so 10 becomes 0.1.
            // A value that does not parse gives 0, so the next call tries again.
            if (LoginManager.InterestRate > 0) return;
            string datas = @"10";
            if (WList.dyninterestrate != null) {
                datas = WList.dyninterestrate[1];
            }
            double.TryParse(datas, out double indata);
            indata /= 100;
            LoginManager.InterestRate = indata;
        }

        /// <summary>
        /// In the row view it hands over _currenTokensList only while the view has no rows, so a
        /// filled row view is not replaced here. In the grid it sizes the table to the strike count
        /// and repaints; cell values are fetched in tbl_PaintCell.
        /// </summary>
        private void RefreshData() {
            if (_tbl == null || _finalStrikePrice == null) return;
            if (!_isPanel && _rowView != null && _currenTokensList.Count > 0 && _rowView.RowVectorTokens.Count <= 0) {
                _rowView.AddWLItems(_currenTokensList);
            }
            if (_tbl != null) {
                _tbl.RowCount = _finalStrikePrice.Count;
                _tbl.InvalidateTable();
            }
        }

        /// <summary>
        /// Paints one cell from the row's call or put token; rows past the strike list stay blank.
        /// Fills run in layers, each later one overriding. First comes the in-the-money fill: on
        /// the call side when the strike is below the underlying price, on the put side when it is
        /// above. Then the tick or highest-value fill, then green for a bid-only or red for an
        /// ask-only quote. Example: at price 102, strike 100 shades the call side and strike 105
        /// the put side.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e) {
            if (_finalData == null || _finalData.Count == 0 || _finalStrikePrice.Count == 0 || e.Row >= _finalStrikePrice.Count) return;
            OptionDetails oldResult = _finalData[_finalStrikePrice[e.Row]];
            string v = "";
            // The underlying token comes from the call when there is one, else from the put; a
            // zero token skips the price lookup and leaves the price at 0.
            int ulTok = int.Parse(oldResult.Ctok != 0 ? Symbols.Symbols.UnderLyingToken(oldResult.Ctok) : Symbols.Symbols.UnderLyingToken(oldResult.Ptok));
            double tokprice = 0;
            if (ulTok != 0) {
                tokprice = GetTokenPrice(ulTok);
            }
            switch (e.ID) {
                case "Symbol_IV":
                    if (FeatureMaster.AcceptedSilent("IMPVOL"))
                    {
                        // A zero IV, or a call token without an IV entry, is shown as a dash.
                        if (oldResult.Ctok > 0)
                        {
                            if (_finalIv.ContainsKey(oldResult.Ctok))
                            {
                                v = _finalIv[oldResult.Ctok];
                                if (v.Equals("0.00")) v = "-";
                            }
                            else v = "-";
                        }
                        if (oldResult.StPrice < tokprice) {
                            e.FillColor = Color.FromArgb(255, 248, 198);
                            e.TextColor = Color.Black;
                        }

                    }
                    else
                    {
                        v = "NA";
                    }
                    if (oldResult.StPrice < tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    break;
                case "SYMBOL_CHANGEOI":
                    // Numeric fields are parsed and formatted with thousands separators and no
                    // decimals; text that does not parse shows as 0.
                    v = Data.Symbol.Value(oldResult.Ctok, e.ID);
                    double.TryParse(v, out double ooiv);
                    v = ooiv.ToString("N0");
                    if (oldResult.StPrice < tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    if (_highestOiChgCallToken == oldResult.Ctok) {
                        e.FillColor = Color.FromArgb(0, 204, 204);
                        e.TextColor = Color.Black;
                    }
                    break;
                case "SYMBOL_OI":
                    double.TryParse(Data.Symbol.Value(oldResult.Ctok, e.ID), out double oval);
                    v = oval.ToString("N0");
                    if (oldResult.StPrice < tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    if (_highestOiCallToken == oldResult.Ctok) {
                        e.FillColor = Color.FromArgb(0, 204, 204);
                        e.TextColor = Color.Black;
                    }
                    break;
                case "SYMBOL_TPRICE":
                    v = Data.Symbol.Value(oldResult.Ctok, e.ID);
                    if (oldResult.StPrice < tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    break;
                case "SYMBOL_CHANGE":
                    v = Data.Symbol.Value(oldResult.Ctok, e.ID);
                    // Change text starting with a minus gets the down colour; anything other than
                    // 0.00 or NA gets the up colour.
                    if (v.StartsWith("-")) {
                        e.TextColor = TableDefaults.ChangeDownColor;
                    }
                    else if (!v.StartsWith("0.00") && !v.StartsWith("NA")) {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }
                    if (oldResult.StPrice < tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    break;
                case "SYMBOL_TOTVOL":
                    int.TryParse(Data.Symbol.Value(oldResult.Ctok, e.ID), out int calltotlval);
                    v = calltotlval.ToString("N0");
                    if (oldResult.StPrice < tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    if (_highestVolCallToken == oldResult.Ctok) {
                        e.FillColor = Color.FromArgb(0, 204, 204);
                        e.TextColor = Color.Black;
                    }
                    break;
                case "SYMBOL_BIDQTY":
                    v = Data.Symbol.Value(oldResult.Ctok, e.ID);
                    // The flag field paired with each quote is passed to SetTickColor, which fills
                    // only on + or -.
                    var f = Data.Symbol.Value(oldResult.Ctok, "SYMBOL_BQF");
                    if (oldResult.StPrice < tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    SetTickColor(e, f);
                    break;
                case "SYMBOL_BID":
                    v = Data.Symbol.Value(oldResult.Ctok, e.ID);
                    f = Data.Symbol.Value(oldResult.Ctok, "SYMBOL_BPF");
                    if (oldResult.StPrice < tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    SetTickColor(e, f);
                    break;
                case "SYMBOL_ASKQTY":
                    v = Data.Symbol.Value(oldResult.Ctok, e.ID);
                    f = Data.Symbol.Value(oldResult.Ctok, "SYMBOL_AQF");
                    if (oldResult.StPrice < tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    SetTickColor(e, f);
                    break;
                case "SYMBOL_ASK":
                    v = Data.Symbol.Value(oldResult.Ctok, e.ID);
                    f = Data.Symbol.Value(oldResult.Ctok, "SYMBOL_APF");
                    if (oldResult.StPrice < tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    SetTickColor(e, f);
                    break;
                case "StrikePrice":
                    v = oldResult.StPrice.ToString();
                    e.FillColor = Color.FromArgb(220, 220, 255);
                    e.TextColor = Color.Black;
                    break;
                // An expiry of eight or more digits is read as four year digits, two month digits
                // and two day digits and shown day-month-year; shorter values show 0.
                case "ExpDate":
                    if (oldResult.ExDate.ToString().Length > 7) {
                        string year = oldResult.ExDate.ToString().Substring(0, 4);
                        string mnt = oldResult.ExDate.ToString().Substring(4, 2);
                        string day = oldResult.ExDate.ToString().Substring(6, 2);
                        v = day + @"-" + mnt + @"-" + year;
                    }
                    else {
                        v = "0";
                    }
                    e.TextColor = Color.White;
                    break;
                // Put columns read the same fields from the put token; their in-the-money test is
                // a strike above the underlying price.
                case "MBIDQTY":
                    v = Data.Symbol.Value(oldResult.Ptok, "SYMBOL_BIDQTY");
                    string t = Data.Symbol.Value(oldResult.Ptok, "SYMBOL_BQF");
                    if (oldResult.StPrice > tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    SetTickColor(e, t);
                    break;
                case "BID":
                    v = Data.Symbol.Value(oldResult.Ptok, "SYMBOL_BID");
                    t = Data.Symbol.Value(oldResult.Ptok, "SYMBOL_BPF");
                    if (oldResult.StPrice > tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    SetTickColor(e, t);
                    break;
                case "MASKQTY":
                    v = Data.Symbol.Value(oldResult.Ptok, "SYMBOL_ASKQTY");
                    t = Data.Symbol.Value(oldResult.Ptok, "SYMBOL_AQF");
                    if (oldResult.StPrice > tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    SetTickColor(e, t);
                    break;
                case "ASK":
                    v = Data.Symbol.Value(oldResult.Ptok, "SYMBOL_ASK");
                    t = Data.Symbol.Value(oldResult.Ptok, "SYMBOL_APF");
                    if (oldResult.StPrice > tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    SetTickColor(e, t);
                    break;
                case "TOTVOL":
                    int.TryParse(Data.Symbol.Value(oldResult.Ptok, "SYMBOL_TOTVOL"), out int puttotlval);
                    v = puttotlval.ToString("N0");
                    if (oldResult.StPrice > tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    if (_highestVolPutToken == oldResult.Ptok) {
                        e.FillColor = Color.FromArgb(0, 204, 204);
                        e.TextColor = Color.Black;
                    }
                    break;
                case "CHG":
                    v = Data.Symbol.Value(oldResult.Ptok, "SYMBOL_CHANGE");
                    if (v.StartsWith("-")) {
                        e.TextColor = TableDefaults.ChangeDownColor;
                    }
                    else if (!v.StartsWith("0.00") && !v.StartsWith("NA")) {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }
                    if (oldResult.StPrice > tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    break;
                case "LAST":
                    v = Data.Symbol.Value(oldResult.Ptok, "SYMBOL_TPRICE");
                    if (oldResult.StPrice > tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    break;
                case "OPENINTER":
                    double.TryParse(Data.Symbol.Value(oldResult.Ptok, "SYMBOL_OI"), out double putoival);
                    v = putoival.ToString("N0");
                    if (oldResult.StPrice > tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    if (_highestOiPutToken == oldResult.Ptok) {
                        e.FillColor = Color.FromArgb(0, 204, 204);
                        e.TextColor = Color.Black;
                    }
                    break;
                case "COI":
                    v = Data.Symbol.Value(oldResult.Ptok, "SYMBOL_CHANGEOI");
                    double.TryParse(v, out double putoi);
                    v = putoi.ToString("N0");
                    if (oldResult.StPrice > tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    if (_highestOiChgPutToken == oldResult.Ptok) {
                        e.FillColor = Color.FromArgb(0, 204, 204);
                        e.TextColor = Color.Black;
                    }
                    break;
                case "IV":
                    if (FeatureMaster.AcceptedSilent("IMPVOL"))
                    {
                        if (_finalIv.ContainsKey(oldResult.Ptok))
                        {
                            v = _finalIv[oldResult.Ptok];
                            if (v.Equals("0.00")) v = "-";
                        }
                        else v = "-";
                    }
                    else
                    {
                        v = "NA";
                    }
                    if (oldResult.StPrice > tokprice) {
                        e.FillColor = Color.FromArgb(255, 248, 198);
                        e.TextColor = Color.Black;
                    }
                    break;
            }
            // Applied last, so a one-sided quote overrides every earlier fill.
            switch (e.ID) {
                case "SYMBOL_BIDQTY":
                case "SYMBOL_BID":
                    if (CheckBidValue(oldResult.Ctok)) {
                        e.FillColor = Color.Green;
                        e.TextColor = Color.Black;
                    }
                    break;
                case "SYMBOL_ASKQTY":
                case "SYMBOL_ASK":
                    if (CheckBidValue(oldResult.Ctok, false)) {
                        e.FillColor = Color.Red;
                        e.TextColor = Color.Black;
                    }
                    break;
                case "MBIDQTY":
                case "BID":
                    if (CheckBidValue(oldResult.Ptok)) {
                        e.FillColor = Color.Green;
                        e.TextColor = Color.Black;
                    }
                    break;
                case "MASKQTY":
                case "ASK":
                    if (CheckBidValue(oldResult.Ptok, false)) {
                        e.FillColor = Color.Red;
                        e.TextColor = Color.Black;
                    }
                    break;
            }
            e.CellValue = v;
        }

        /// <summary>
        /// Fills the cell for a + or - flag and leaves it unchanged for anything else.
        /// </summary>
        private static void SetTickColor(PaintCellArgs e, string f) {
            switch (f) {
                case "+":
                    e.FillColor = TableDefaults.TickUp;
                    e.TextColor = Color.Black;
                    break;
                case "-":
                    e.FillColor = TableDefaults.TickDown;
                    e.TextColor = Color.Black;
                    break;
            }
        }

        /// <summary>
        /// For the bid check it is true when the token has bid quantity and no ask quantity; for
        /// the ask check, ask quantity and no bid quantity. Example: bid 50 and ask 0 marks the
        /// bid, and two non-zero sides mark neither.
        /// </summary>
        private static bool CheckBidValue(int tb, bool isBidQty = true) {
            double.TryParse(Data.Symbol.Value(tb, "SYMBOL_BIDQTY"), out double bidQty);
            double.TryParse(Data.Symbol.Value(tb, "SYMBOL_ASKQTY"), out double askQty);
            return isBidQty ? bidQty > 0 && askQty == 0 : bidQty == 0 && askQty > 0;
        }

        #endregion

        #region Close Monitoring

        /// <summary>
        /// Unhooks events and drops subscriptions before the handle goes, removes the table from
        /// its manager, clears the shared selection and sets the last selected token to 1001.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e) {
            CloseProcess();
            if (_tbl != null) {
                _tbl.RemoveTableList(_tbl);
            }
            Table.ClearSelection();
            LoginManager.LastTokenSelected = 1001;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Removes every handler registered in the constructors and AddControl. It then releases
        /// view and trade subscriptions and clears the row view's implied volatility data.
        /// </summary>
        private void CloseProcess() {
            EventManager.Remove("UpdateSTS", UpdateSts);
            EventManager.Remove("UpdateLTDateTime", UpdateLtDateTime);
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("StandardwithFO", SymbolChanged);
            RemoveToken();
            BList.RemoveViewToken(_subscribedTokens).ConfigureAwait(false);
            BList.RemoveTradeFnOToken(_subscribedTokens).ConfigureAwait(false);
            if (_rowView != null) _rowView.ImpliedVolatility.Clear();
        }

        /// <summary>
        /// Releases view subscriptions for _visibletokens and leaves the list itself as it is.
        /// </summary>
        private void RemoveToken() {
            if (_visibletokens.Count > 0) {
                BList.RemoveViewToken(_visibletokens).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Recomputes the put/call ratio on every sixth UpdateLTDateTime broadcast: calls one to
        /// five raise the counter to 5, and the sixth refreshes and resets it. The refresh goes to
        /// the UI thread when needed.
        /// </summary>
        private void UpdateLtDateTime(object obj) {
            lock (_lkobj) {
                if (_count == 5) {
                    if (InvokeRequired) {
                        Invoke(new MethodInvoker(() =>
                        {
                            DisplayPutCallRatio(_pcrtype);
                        }));
                    }
                    else
                    {
                        DisplayPutCallRatio(_pcrtype);
                    }
                    _count = 0;
                }
                else {
                    _count += 1;
                }
            }
        }
        #endregion

        #region RadioButton Events, Filtering, AddToWL

        /// <summary>
        /// Shows the ratio for the subscribed tokens with two decimals, so 0.8734 shows as 0.87.
        /// Only volume and oi, in any case, update the label, and nothing shows until something is
        /// subscribed. Errors are logged.
        /// </summary>
        private void DisplayPutCallRatio(string Param) {
            try {
                if (_subscribedTokens.Count > 0) {
                    var ret = _pc.OptionchainDisplayPutCallRatiolist(_subscribedTokens, Param);
                    if (Param.ToLower() == "volume") {
                        lblPutCallRatio.Text = ret.ToString("N2");
                    }
                    if (Param.ToLower() == "oi") {
                        lblPutCallRatio.Text = ret.ToString("N2");
                    }
                }
            }
            catch (Exception ex) {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// All: in the grid view the rows are rebuilt, and in the row view every token passing the
        /// type boxes is shown. Like the other filters, it returns at once when called for the
        /// button being unchecked.
        /// </summary>
        private void rboAll_CheckedChanged(object sender, EventArgs e) {
            if (!rboAll.Checked) return;
            _currenTokensList.Clear();
            if (_isPanel) {
                TableRefresh();
            }
            if (_typeFilteredTokens == null || _typeFilteredTokens.Count == 0)
                return;

            _currenTokensList.AddRange(_typeFilteredTokens);
            if (_rowView != null) {
                _rowView.AddWLItems(_currenTokensList);
            }
        }

        /// <summary>
        /// Active: keeps tokens with a last traded price above 0, after the type filter. In the
        /// grid view the Active check also hides zero-volume strikes in TableRefresh.
        /// </summary>
        private void rboActive_CheckedChanged(object sender, EventArgs e) {
            if (!rboActive.Checked) return;
            _currenTokensList.Clear();
            if (_isPanel) {
                TableRefresh();
            }
            if (_typeFilteredTokens == null || _typeFilteredTokens.Count == 0) return;
            foreach (int t in _typeFilteredTokens) {
                if (!AllowedOptionType(t)) continue;
                double.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out var ltp);
                if (ltp > 0) _currenTokensList.Add(t);
            }
            if (_rowView != null) {
                _rowView.AddWLItems(_currenTokensList);
            }
        }

        /// <summary>
        /// In the money: a call whose strike is below the underlying price or a put whose strike is
        /// above it, among tokens with a positive price. Example: at price 102 it keeps the 100
        /// call and the 105 put.
        /// </summary>
        private void rboInMoney_CheckedChanged(object sender, EventArgs e) {
            if (!rboInMoney.Checked) return;
            _currenTokensList.Clear();
            if (_typeFilteredTokens == null || _typeFilteredTokens.Count == 0) {
                if (_rowView != null) _rowView.AddWLItems(_currenTokensList);
                return;
            }
            double tokprice = GetTokenPrice(_ulTok);
            foreach (int t in _typeFilteredTokens) {
                if (!AllowedOptionType(t)) continue;
                double.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out var ltp);
                if (ltp <= 0)
                    continue;
                var opType = Symbols.Symbols.OPType(t);
                double.TryParse(Symbols.Symbols.StrikePrice(t), out double strprice);
                if (opType.StartsWith("C")) {
                    if (tokprice > strprice) {
                        _currenTokensList.Add(t);
                    }
                }
                else {
                    if (tokprice < strprice) {
                        _currenTokensList.Add(t);
                    }
                }
            }
            if (_rowView != null) _rowView.AddWLItems(_currenTokensList);
        }

        /// <summary>
        /// Out of the money is the reverse test; a strike equal to the price counts as neither.
        /// Example: at price 102 it keeps the 105 call and the 100 put.
        /// </summary>
        private void rboOutMoney_CheckedChanged(object sender, EventArgs e) {
            if (!rboOutMoney.Checked) return;
            _currenTokensList.Clear();
            if (_typeFilteredTokens == null || _typeFilteredTokens.Count == 0) {
                if (_rowView != null) _rowView.AddWLItems(_currenTokensList);
                return;
            }
            double tokprice = GetTokenPrice(_ulTok);
            foreach (int t in _typeFilteredTokens) {
                if (!AllowedOptionType(t)) continue;
                double.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out double ltp);
                if (ltp <= 0)
                    continue;
                var opType = Symbols.Symbols.OPType(t);
                double.TryParse(Symbols.Symbols.StrikePrice(t), out double strprice);
                if (opType.StartsWith("C")) {
                    if (tokprice < strprice) {
                        _currenTokensList.Add(t);
                    }
                }
                else {
                    if (tokprice > strprice) {
                        _currenTokensList.Add(t);
                    }
                }
            }
            if (_rowView != null) _rowView.AddWLItems(_currenTokensList);
        }

        /// <summary>
        /// At the money: the strike must equal the underlying price exactly, so a strike of 100
        /// matches a price of 100.0 but not 100.05.
        /// </summary>
        private void rboAtMoney_CheckedChanged(object sender, EventArgs e) {
            if (!rboAtMoney.Checked) return;
            _currenTokensList.Clear();
            if (_typeFilteredTokens == null || _typeFilteredTokens.Count == 0) {
                if (_rowView != null) _rowView.AddWLItems(_currenTokensList);
                return;
            }
            double tokprice = GetTokenPrice(_ulTok);
            foreach (int t in _typeFilteredTokens) {
                if (!AllowedOptionType(t)) continue;
                double.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out var ltp);
                if (ltp <= 0) continue;
                double.TryParse(Symbols.Symbols.StrikePrice(t), out var strprice);
                if (tokprice == strprice) {
                    _currenTokensList.Add(t);
                }
            }
            if (_rowView != null) _rowView.AddWLItems(_currenTokensList);
        }

        /// <summary>
        /// The grid view accepts every token. In the row view a type is dropped only when its check
        /// box is clear, and types starting with neither C nor P always pass.
        /// </summary>
        private bool AllowedOptionType(int token) {
            if (_isPanel) return true;
            if (chkCall.Checked && chkPut.Checked) return true;
            var otype = Symbols.Symbols.OPType(token);
            if (!chkCall.Checked && otype.StartsWith("C")) return false;
            if (!chkPut.Checked && otype.StartsWith("P")) return false;
            return true;
        }

        private void chkCall_CheckedChanged(object sender, EventArgs e) {
            CallAllEvent();
        }

        private void chkPut_CheckedChanged(object sender, EventArgs e) {
            CallAllEvent();
        }

        /// <summary>
        /// Rebuilds _typeFilteredTokens from the check boxes, then reruns whichever moneyness filter is checked.
        /// With both boxes clear, the row view receives the emptied list.
        /// </summary>
        private void CallAllEvent() {
            CheckOption();
            if (!chkCall.Checked && !chkPut.Checked && _rowView != null) {
                _rowView.AddWLItems(_currenTokensList);
            }
            if (rboActive.Checked) {
                rboActive_CheckedChanged(null, null);
                return;
            }
            if (rboInMoney.Checked) {
                rboInMoney_CheckedChanged(null, null);
                return;
            }
            if (rboAtMoney.Checked) {
                rboAtMoney_CheckedChanged(null, null);
                return;
            }
            if (rboOutMoney.Checked) {
                rboOutMoney_CheckedChanged(null, null);
                return;
            }
            if (rboAll.Checked) {
                rboAll_CheckedChanged(null, null);
            }
        }

        //Bothe Side Check
        private void CheckOption() {
            // Copies _tokens into _typeFilteredTokens, filtered by the check boxes; with both boxes clear it also
            // empties _currenTokensList. With no tokens it returns before clearing, leaving _typeFilteredTokens as
            // it was.
            if (_tokens == null || _tokens.Count == 0) return;
            _typeFilteredTokens.Clear();
            if (chkCall.Checked && chkPut.Checked) {
                foreach (int t in _tokens)
                    _typeFilteredTokens.Add(t);
            }
            else if (chkCall.Checked) {
                var toks = _tokens.Where(t => Symbols.Symbols.OPType(t).StartsWith("C"));
                foreach (int t in toks)
                    _typeFilteredTokens.Add(t);
            }
            else if (chkPut.Checked) {
                var toks = _tokens.Where(t => Symbols.Symbols.OPType(t).StartsWith("P"));
                foreach (int t in toks)
                    _typeFilteredTokens.Add(t);
            }
            else {
                _typeFilteredTokens.Clear();
                _currenTokensList.Clear();
            }
        }

        /// <summary>
        /// Adds the row view's filtered tokens to a chosen watchlist. An empty list shows a
        /// message, and an empty watchlist name cancels.
        /// </summary>
        private void btnAddtoWL_Click(object sender, EventArgs e) {
            if (_currenTokensList == null || _currenTokensList.Count < 1) {
                ConfirmBox.Show("There is no symbol for Add to WatchList");
                return;
            }
            using SelectWatchListDialog selWLDialog = new SelectWatchListDialog(true);
            if (selWLDialog.ShowDialog() == DialogResult.OK) {
                string wlName = selWLDialog.SelectedWLName;
                if (wlName == "")
                    return;
                using SymbolsSelection wl = new SymbolsSelection(_currenTokensList, wlName);
                wl.ShowDialog();
            }
        }

        #endregion

        #region OtherChangeEvents

        /// <summary>
        /// Opens the variance window with the underlying, the selected expiry's tokens and the
        /// expiry string.
        /// </summary>
        private void btnvariance_Click(object sender, EventArgs e) {
            if (cboExpdt.SelectedItem == null) return;
            WorkSpace.Manager.Create("FrmOptionVariance", new object[] { _ulTok, _expiryDateDict[cboExpdt.SelectedItem.ToString()], cboExpdt.SelectedItem.ToString() }, WindowsBound.Get("FrmOptionVariance"));
        }

        /// <summary>
        /// New strike count: reloads tokens, rebuilds rows, reruns the filters when any token
        /// exists and refreshes the ratio. Ignored while _isload is true.
        /// </summary>
        private void cmbnoofstrikes_SelectedIndexChanged(object sender, EventArgs e) {
            if (_isload) return;
            UnderLyingTokenOptions(true);
            TableRefresh();
            if (_tokens.Count > 0)
            {
                CallAllEvent();
            }
            DisplayPutCallRatio(_pcrtype);
        }

        /// <summary>
        /// New expiry: clears the grid, drops the old view subscriptions, then loads the new tokens
        /// and requests them for view. The grid view rebuilds its rows; the row view reruns the
        /// filters.
        /// </summary>
        private void cmbexpdt_SelectedIndexChanged(object sender, EventArgs e) {
            if (_isload) return;
            if (_tbl != null) {
                _tbl.Grid.Rows.Clear();
            }
            RemoveToken();
            _visibletokens.Clear();

            UnderLyingTokenOptions(true);
            // A copy, so RemoveToken gives back the very tokens taken here, whatever _tokens
            // holds by then.
            _visibletokens = new List<int>(_tokens);
            if (_visibletokens.Count > 0) {
                DataParseSnap.BestAddTokens(_visibletokens);
            }
            if (_isPanel && _tbl != null) {
                TableRefresh();
            }
            else
            {
                CallAllEvent();
            }
            
        }

        #endregion

        private void tableLayoutPanel1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (e.KeyCode == Keys.Delete && !e.Control && !e.Shift && !e.Alt) {
                return;
            }
            if (ModifierKeys == Keys.Control && e.KeyCode == Keys.E) {
                cboExpdt.Focus();
            }
        }

        /// <summary>
        /// Opens the put/call ratio history for the underlying when the PCRHISTORY feature is
        /// accepted.
        /// </summary>
        private void btnHistory_Click(object sender, EventArgs e) {
            if (FeatureMaster.AcceptedSilent("PCRHISTORY")) {
                WorkSpace.Manager.Create("FrmPutCallHis", new object[] { _ulTok }, WindowsBound.Get("FrmPutCallHis"));
            }
        }

        /// <summary>
        /// Index 1 selects open interest, and index 0 or anything else selects volume; the ratio
        /// refreshes at once.
        /// </summary>
        private void cbopcrtype_SelectedIndexChanged(object sender, EventArgs e) {
            switch (cbopcrtype.SelectedIndex) {
                case 0:
                    _pcrtype = "volume";
                    DisplayPutCallRatio(_pcrtype);
                    break;
                case 1:
                    _pcrtype = "oi";
                    DisplayPutCallRatio(_pcrtype);
                    break;
                default:
                    _pcrtype = "volume";
                    DisplayPutCallRatio(_pcrtype);
                    break;
            }
        }

        /// <summary>
        /// One grid row: the strike, the expiry as an integer, and the call and put tokens, with 0
        /// for a missing side. The first constructor fills the call side and the second the put
        /// side; the bool only picks the overload.
        /// </summary>
        private class OptionDetails {
            public readonly int ExDate;
            public readonly float StPrice;
            public int Ctok, Ptok;
            
            public OptionDetails(int ct, float spri, int ed) {
                Ctok = ct;
                StPrice = spri;
                ExDate = ed;
            }

            public OptionDetails(int pt, float spri, int ed, bool isput) {
                Ptok = pt;
                StPrice = spri;
                ExDate = ed;
            }
        }

        /// <summary>
        /// Call and put tokens at one strike inside _optionData.
        /// </summary>
        private class StrikeTokens {
            public int CallTok, PutTok;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Hosts either the grid or the row view; OnImageClick swaps its child.
        /// </summary>
        private Core.CPanel pnlMktInfo;
        private Core.CTableLayoutPanel tableLayoutPanel2;
        private Core.CRadioButton rboActive;
        private Core.CPanel pnlView;
        private Core.CCheckBox chkPut;
        private Core.CRadioButton rboOutMoney;
        private Core.CRadioButton rboAtMoney;
        private Core.CRadioButton rboAll;
        private Core.CRadioButton rboInMoney;
        private Core.CLabel lblCall;
        private Core.CLabel lblPut;
        private System.Windows.Forms.Button btnvariance;
        private Core.CPanel pnlChart;
        /// <summary>
        /// Symbol entry panel, shown except in workspace mode.
        /// </summary>
        private Core.CPanel panel3;
        private System.Windows.Forms.TextBox txtSymbol;
        private System.Windows.Forms.Button btnSymSelection;
        private System.Windows.Forms.Button btnOK;
        private Core.CLabel lblnoofstrikes;
        private System.Windows.Forms.ComboBox cmbnoofstrikes;
        private Core.CLabel lblPutCallRatio;
        private Core.CPanel panel1;
        private System.Windows.Forms.Button btnhistory;
        private System.Windows.Forms.ComboBox cboExpdt;
        private Core.CLabel lblexpdate;
        private Core.CCheckBox chkCall;
        private Core.CPanel pnlhelp;
        private System.Windows.Forms.ComboBox cbopcrtype;
        private Core.CPanel Pnlsetalert;
        private Core.CPanel cPanel1;
        private System.Windows.Forms.Button btnAddtoWL;

        /// <summary>
        /// Disposes the designer container's components before the base dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three rows. The top bar holds the expiry combo, the call and put labels, and
        /// the strike count, chart, variance, alert and help panels; pnlMktInfo fills the middle.
        /// The bottom bar holds the filters, ratio basis, ratio label, history button, symbol entry
        /// and watchlist button. Active and both type boxes start checked, and the strike counts
        /// are 20, 30, 40 and ALL. The symbol box upper-cases input and suggests entries from the
        /// custom source AutoFillSymbols fills.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.pnlMktInfo = new Core.CPanel();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.cPanel1 = new Core.CPanel();
            this.btnhistory = new System.Windows.Forms.Button();
            this.lblPutCallRatio = new Core.CLabel();
            this.cbopcrtype = new System.Windows.Forms.ComboBox();
            this.chkPut = new Core.CCheckBox();
            this.chkCall = new Core.CCheckBox();
            this.rboOutMoney = new Core.CRadioButton();
            this.rboAll = new Core.CRadioButton();
            this.rboAtMoney = new Core.CRadioButton();
            this.rboInMoney = new Core.CRadioButton();
            this.rboActive = new Core.CRadioButton();
            this.pnlView = new Core.CPanel();
            this.btnAddtoWL = new System.Windows.Forms.Button();
            this.panel3 = new Core.CPanel();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.btnSymSelection = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblPut = new Core.CLabel();
            this.pnlChart = new Core.CPanel();
            this.lblCall = new Core.CLabel();
            this.panel1 = new Core.CPanel();
            this.lblnoofstrikes = new Core.CLabel();
            this.cmbnoofstrikes = new System.Windows.Forms.ComboBox();
            this.btnvariance = new System.Windows.Forms.Button();
            this.cboExpdt = new System.Windows.Forms.ComboBox();
            this.lblexpdate = new Core.CLabel();
            this.pnlhelp = new Core.CPanel();
            this.Pnlsetalert = new Core.CPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 174F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanel1.Controls.Add(this.pnlMktInfo, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPut, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlChart, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCall, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnvariance, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboExpdt, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblexpdate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlhelp, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.Pnlsetalert, 7, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1053, 311);
            this.tableLayoutPanel1.TabIndex = 1;
            this.tableLayoutPanel1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tableLayoutPanel1_PreviewKeyDown);
            // 
            // pnlMktInfo
            // 
            this.pnlMktInfo.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tableLayoutPanel1.SetColumnSpan(this.pnlMktInfo, 9);
            this.pnlMktInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMktInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlMktInfo.Location = new System.Drawing.Point(0, 27);
            this.pnlMktInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMktInfo.Name = "pnlMktInfo";
            this.pnlMktInfo.Size = new System.Drawing.Size(1053, 250);
            this.pnlMktInfo.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel2.ColumnCount = 13;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 9);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 79F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel2.Controls.Add(this.cPanel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnAddtoWL, 12, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 11, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 277);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1053, 34);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tableLayoutPanel2.SetColumnSpan(this.cPanel1, 11);
            this.cPanel1.Controls.Add(this.btnhistory);
            this.cPanel1.Controls.Add(this.lblPutCallRatio);
            this.cPanel1.Controls.Add(this.cbopcrtype);
            this.cPanel1.Controls.Add(this.chkPut);
            this.cPanel1.Controls.Add(this.chkCall);
            this.cPanel1.Controls.Add(this.rboOutMoney);
            this.cPanel1.Controls.Add(this.rboAll);
            this.cPanel1.Controls.Add(this.rboAtMoney);
            this.cPanel1.Controls.Add(this.rboInMoney);
            this.cPanel1.Controls.Add(this.rboActive);
            this.cPanel1.Controls.Add(this.pnlView);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(640, 34);
            this.cPanel1.TabIndex = 22;
            // 
            // btnhistory
            // 
            this.btnhistory.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnhistory.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnhistory.Location = new System.Drawing.Point(608, 6);
            this.btnhistory.Name = "btnhistory";
            this.btnhistory.Size = new System.Drawing.Size(19, 22);
            this.btnhistory.TabIndex = 20;
            this.btnhistory.Text = "H";
            this.btnhistory.UseVisualStyleBackColor = true;
            this.btnhistory.Click += new System.EventHandler(this.btnHistory_Click);
            // 
            // lblPutCallRatio
            // 
            this.lblPutCallRatio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPutCallRatio.AutoSize = true;
            this.lblPutCallRatio.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPutCallRatio.ForeColor = System.Drawing.Color.Black;
            this.lblPutCallRatio.Location = new System.Drawing.Point(567, 10);
            this.lblPutCallRatio.Margin = new System.Windows.Forms.Padding(0);
            this.lblPutCallRatio.Name = "lblPutCallRatio";
            this.lblPutCallRatio.Size = new System.Drawing.Size(38, 15);
            this.lblPutCallRatio.TabIndex = 12;
            this.lblPutCallRatio.Text = "00.00";
            // 
            // cbopcrtype
            // 
            this.cbopcrtype.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbopcrtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbopcrtype.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbopcrtype.FormattingEnabled = true;
            this.cbopcrtype.Location = new System.Drawing.Point(490, 6);
            this.cbopcrtype.Name = "cbopcrtype";
            this.cbopcrtype.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbopcrtype.Size = new System.Drawing.Size(73, 22);
            this.cbopcrtype.TabIndex = 21;
            this.cbopcrtype.SelectedIndexChanged += new System.EventHandler(this.cbopcrtype_SelectedIndexChanged);
            // 
            // chkPut
            // 
            this.chkPut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkPut.AutoSize = true;
            this.chkPut.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.chkPut.Checked = true;
            this.chkPut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPut.ForeColor = System.Drawing.Color.Black;
            this.chkPut.Location = new System.Drawing.Point(447, 9);
            this.chkPut.Margin = new System.Windows.Forms.Padding(0);
            this.chkPut.Name = "chkPut";
            this.chkPut.Size = new System.Drawing.Size(41, 18);
            this.chkPut.TabIndex = 8;
            this.chkPut.Text = "Put";
            this.chkPut.UseVisualStyleBackColor = true;
            this.chkPut.CheckedChanged += new System.EventHandler(this.chkPut_CheckedChanged);
            // 
            // chkCall
            // 
            this.chkCall.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkCall.AutoSize = true;
            this.chkCall.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.chkCall.Checked = true;
            this.chkCall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCall.ForeColor = System.Drawing.Color.Black;
            this.chkCall.Location = new System.Drawing.Point(402, 9);
            this.chkCall.Margin = new System.Windows.Forms.Padding(0);
            this.chkCall.Name = "chkCall";
            this.chkCall.Size = new System.Drawing.Size(43, 18);
            this.chkCall.TabIndex = 7;
            this.chkCall.Text = "Call";
            this.chkCall.UseVisualStyleBackColor = true;
            this.chkCall.CheckedChanged += new System.EventHandler(this.chkCall_CheckedChanged);
            // 
            // rboOutMoney
            // 
            this.rboOutMoney.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rboOutMoney.AutoSize = true;
            this.rboOutMoney.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.rboOutMoney.ForeColor = System.Drawing.Color.Black;
            this.rboOutMoney.Location = new System.Drawing.Point(307, 9);
            this.rboOutMoney.Margin = new System.Windows.Forms.Padding(0);
            this.rboOutMoney.Name = "rboOutMoney";
            this.rboOutMoney.Size = new System.Drawing.Size(90, 18);
            this.rboOutMoney.TabIndex = 6;
            this.rboOutMoney.Text = "Out of money";
            this.rboOutMoney.UseVisualStyleBackColor = true;
            this.rboOutMoney.CheckedChanged += new System.EventHandler(this.rboOutMoney_CheckedChanged);
            // 
            // rboAll
            // 
            this.rboAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rboAll.AutoSize = true;
            this.rboAll.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.rboAll.ForeColor = System.Drawing.Color.Black;
            this.rboAll.Location = new System.Drawing.Point(100, 8);
            this.rboAll.Margin = new System.Windows.Forms.Padding(0);
            this.rboAll.Name = "rboAll";
            this.rboAll.Size = new System.Drawing.Size(37, 18);
            this.rboAll.TabIndex = 9;
            this.rboAll.Text = "All";
            this.rboAll.UseVisualStyleBackColor = true;
            this.rboAll.CheckedChanged += new System.EventHandler(this.rboAll_CheckedChanged);
            // 
            // rboAtMoney
            // 
            this.rboAtMoney.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rboAtMoney.AutoSize = true;
            this.rboAtMoney.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.rboAtMoney.ForeColor = System.Drawing.Color.Black;
            this.rboAtMoney.Location = new System.Drawing.Point(221, 9);
            this.rboAtMoney.Margin = new System.Windows.Forms.Padding(0);
            this.rboAtMoney.Name = "rboAtMoney";
            this.rboAtMoney.Size = new System.Drawing.Size(89, 18);
            this.rboAtMoney.TabIndex = 13;
            this.rboAtMoney.TabStop = true;
            this.rboAtMoney.Text = "At the money";
            this.rboAtMoney.UseVisualStyleBackColor = true;
            this.rboAtMoney.CheckedChanged += new System.EventHandler(this.rboAtMoney_CheckedChanged);
            // 
            // rboInMoney
            // 
            this.rboInMoney.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rboInMoney.AutoSize = true;
            this.rboInMoney.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.rboInMoney.ForeColor = System.Drawing.Color.Black;
            this.rboInMoney.Location = new System.Drawing.Point(137, 8);
            this.rboInMoney.Margin = new System.Windows.Forms.Padding(0);
            this.rboInMoney.Name = "rboInMoney";
            this.rboInMoney.Size = new System.Drawing.Size(86, 18);
            this.rboInMoney.TabIndex = 5;
            this.rboInMoney.Text = "In the money";
            this.rboInMoney.UseVisualStyleBackColor = true;
            this.rboInMoney.CheckedChanged += new System.EventHandler(this.rboInMoney_CheckedChanged);
            // 
            // rboActive
            // 
            this.rboActive.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rboActive.AutoSize = true;
            this.rboActive.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.rboActive.Checked = true;
            this.rboActive.ForeColor = System.Drawing.Color.Black;
            this.rboActive.Location = new System.Drawing.Point(6, 7);
            this.rboActive.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rboActive.Name = "rboActive";
            this.rboActive.Size = new System.Drawing.Size(56, 18);
            this.rboActive.TabIndex = 1;
            this.rboActive.TabStop = true;
            this.rboActive.Text = "Active";
            this.rboActive.UseVisualStyleBackColor = true;
            this.rboActive.CheckedChanged += new System.EventHandler(this.rboActive_CheckedChanged);
            // 
            // pnlView
            // 
            this.pnlView.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlView.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlView.Location = new System.Drawing.Point(62, 6);
            this.pnlView.Margin = new System.Windows.Forms.Padding(0);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(34, 22);
            this.pnlView.TabIndex = 14;
            // 
            // btnAddtoWL
            // 
            this.btnAddtoWL.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAddtoWL.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddtoWL.Location = new System.Drawing.Point(950, 6);
            this.btnAddtoWL.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.btnAddtoWL.Name = "btnAddtoWL";
            this.btnAddtoWL.Size = new System.Drawing.Size(100, 22);
            this.btnAddtoWL.TabIndex = 11;
            this.btnAddtoWL.Text = "Add to Watchlist";
            this.btnAddtoWL.UseVisualStyleBackColor = true;
            this.btnAddtoWL.Click += new System.EventHandler(this.btnAddtoWL_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panel3.Controls.Add(this.txtSymbol);
            this.panel3.Controls.Add(this.btnSymSelection);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(640, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(293, 34);
            this.panel3.TabIndex = 16;
            // 
            // txtSymbol
            // 
            this.txtSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Location = new System.Drawing.Point(22, 7);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(208, 20);
            this.txtSymbol.TabIndex = 2;
            // 
            // btnSymSelection
            // 
            this.btnSymSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSymSelection.Location = new System.Drawing.Point(231, 6);
            this.btnSymSelection.Name = "btnSymSelection";
            this.btnSymSelection.Size = new System.Drawing.Size(26, 22);
            this.btnSymSelection.TabIndex = 1;
            this.btnSymSelection.Text = "...";
            this.btnSymSelection.UseVisualStyleBackColor = true;
            this.btnSymSelection.Click += new System.EventHandler(this.btnSymSelection_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(257, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(36, 22);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblPut
            // 
            this.lblPut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPut.AutoSize = true;
            this.lblPut.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPut.ForeColor = System.Drawing.Color.Black;
            this.lblPut.Location = new System.Drawing.Point(499, 6);
            this.lblPut.Margin = new System.Windows.Forms.Padding(0);
            this.lblPut.Name = "lblPut";
            this.lblPut.Size = new System.Drawing.Size(0, 14);
            this.lblPut.TabIndex = 16;
            // 
            // pnlChart
            // 
            this.pnlChart.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChart.Location = new System.Drawing.Point(798, 0);
            this.pnlChart.Margin = new System.Windows.Forms.Padding(0);
            this.pnlChart.Name = "pnlChart";
            this.pnlChart.Size = new System.Drawing.Size(106, 27);
            this.pnlChart.TabIndex = 18;
            // 
            // lblCall
            // 
            this.lblCall.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCall.AutoSize = true;
            this.lblCall.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCall.ForeColor = System.Drawing.Color.Black;
            this.lblCall.Location = new System.Drawing.Point(162, 6);
            this.lblCall.Margin = new System.Windows.Forms.Padding(0);
            this.lblCall.Name = "lblCall";
            this.lblCall.Size = new System.Drawing.Size(0, 14);
            this.lblCall.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panel1.Controls.Add(this.lblnoofstrikes);
            this.panel1.Controls.Add(this.cmbnoofstrikes);
            this.panel1.Location = new System.Drawing.Point(673, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(122, 27);
            this.panel1.TabIndex = 19;
            // 
            // lblnoofstrikes
            // 
            this.lblnoofstrikes.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblnoofstrikes.AutoSize = true;
            this.lblnoofstrikes.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnoofstrikes.ForeColor = System.Drawing.Color.Black;
            this.lblnoofstrikes.Location = new System.Drawing.Point(9, 7);
            this.lblnoofstrikes.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblnoofstrikes.Name = "lblnoofstrikes";
            this.lblnoofstrikes.Size = new System.Drawing.Size(56, 14);
            this.lblnoofstrikes.TabIndex = 17;
            this.lblnoofstrikes.Text = "# Strikes";
            // 
            // cmbnoofstrikes
            // 
            this.cmbnoofstrikes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmbnoofstrikes.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbnoofstrikes.ItemHeight = 14;
            this.cmbnoofstrikes.Items.AddRange(new object[] {
            "20",
            "30",
            "40",
            "ALL"});
            this.cmbnoofstrikes.Location = new System.Drawing.Point(74, 3);
            this.cmbnoofstrikes.Margin = new System.Windows.Forms.Padding(0);
            this.cmbnoofstrikes.Name = "cmbnoofstrikes";
            this.cmbnoofstrikes.Size = new System.Drawing.Size(48, 22);
            this.cmbnoofstrikes.TabIndex = 18;
            this.cmbnoofstrikes.SelectedIndexChanged += new System.EventHandler(this.cmbnoofstrikes_SelectedIndexChanged);
            // 
            // btnvariance
            // 
            this.btnvariance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnvariance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnvariance.Location = new System.Drawing.Point(904, 2);
            this.btnvariance.Margin = new System.Windows.Forms.Padding(0);
            this.btnvariance.Name = "btnvariance";
            this.btnvariance.Size = new System.Drawing.Size(60, 22);
            this.btnvariance.TabIndex = 17;
            this.btnvariance.Text = "Variance";
            this.btnvariance.UseVisualStyleBackColor = true;
            this.btnvariance.Click += new System.EventHandler(this.btnvariance_Click);
            // 
            // cboExpdt
            // 
            this.cboExpdt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboExpdt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExpdt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExpdt.FormattingEnabled = true;
            this.cboExpdt.Location = new System.Drawing.Point(77, 2);
            this.cboExpdt.Margin = new System.Windows.Forms.Padding(0);
            this.cboExpdt.Name = "cboExpdt";
            this.cboExpdt.Size = new System.Drawing.Size(80, 22);
            this.cboExpdt.TabIndex = 20;
            this.cboExpdt.SelectedIndexChanged += new System.EventHandler(this.cmbexpdt_SelectedIndexChanged);
            // 
            // lblexpdate
            // 
            this.lblexpdate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblexpdate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblexpdate.ForeColor = System.Drawing.Color.Black;
            this.lblexpdate.Location = new System.Drawing.Point(3, 6);
            this.lblexpdate.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblexpdate.Name = "lblexpdate";
            this.lblexpdate.Size = new System.Drawing.Size(71, 15);
            this.lblexpdate.TabIndex = 21;
            this.lblexpdate.Text = "Expiry Date";
            // 
            // pnlhelp
            // 
            this.pnlhelp.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlhelp.Location = new System.Drawing.Point(1017, 3);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(30, 21);
            this.pnlhelp.TabIndex = 22;
            // 
            // Pnlsetalert
            // 
            this.Pnlsetalert.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Pnlsetalert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pnlsetalert.Location = new System.Drawing.Point(964, 2);
            this.Pnlsetalert.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.Pnlsetalert.Name = "Pnlsetalert";
            this.Pnlsetalert.Size = new System.Drawing.Size(50, 23);
            this.Pnlsetalert.TabIndex = 23;
            // 
            // Option
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Option";
            this.Size = new System.Drawing.Size(1053, 311);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
