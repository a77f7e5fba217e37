/*
 * Lists exchange announcements in a virtual table. Rows are copied, either from the shared
 * Announcements store or from a per-symbol server download, into _annsData1, keyed by sequence
 * number, while _annid keeps their display order. The table's PaintCell callback reads both
 * collections to draw each cell on demand. The exchange and index combos become a ticker list in
 * GetTokens, and UpdateAnnouncements applies it, so GetTokens must run before UpdateAnnouncements
 * whenever the filter changes. The constructors choose a mode: a filterable list, a five-row
 * landing preview, or symbol views driven by UpdateSymAnn or SymbolViewChanged events, with listed
 * tokens subscribed for live prices and released on handle destruction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using ExData;
using Core;
using Core.Table;
using Symbols;
using WL;

namespace Anns
{
    public class NewAnn : UserControl
    {
        #region Declarations and Constructors

        /// <summary>
        /// Set only by the two int-token constructors. It makes ProcessAnnData keep every
        /// downloaded line, and it makes painting and clicking use the table row as the _annid
        /// position directly rather than reversed.
        /// </summary>
        private readonly bool ISSYMBOLBASED;
        /// <summary>
        /// Created only in the (int, bool) constructor; SymbolViewChanged reuses it, so that
        /// handler relies on that constructor having run.
        /// </summary>
        private readonly BackgroundWorker _bw;
        /// <summary>
        /// Base address for Getannsdata, fixed at construction from LoginManager.DataServerIP;
        /// later changes to that value are not picked up by this instance.
        /// </summary>
        readonly string _aurl = "https://" + LoginManager.DataServerIP;
        /// <summary>
        /// Rows parsed from the latest server response. It is null until ProcessAnnData first runs,
        /// which UpdateAnnouncements checks before using it.
        /// </summary>
        List<ann> _downloadedAnns;
        /// <summary>
        /// Sequence numbers in display order; each entry is a key into _annsData1 and is reordered
        /// by Compareanns or CompareBySortColumn.
        /// </summary>
        private readonly List<int> _annid = new List<int>();
        /// <summary>
        /// Keyed by parsed SeqNo; a SeqNo that fails to parse becomes key 0, and Dictionary.Add
        /// throws if two included rows share a key.
        /// </summary>
        private readonly Dictionary<int, ann> _annsData1 = new Dictionary<int, ann>();
        /// <summary>
        /// Row count shown after UpdateAnnouncements; also the base of the reversed mapping,
        /// position = _count - row - 1.
        /// </summary>
        private int _count;
        /// <summary>
        /// Positions in the shared Announcements store that match the symbol in GetTickerAnn; its
        /// Count becomes the table RowCount in that mode.
        /// </summary>
        private readonly List<int> _pos = new List<int>();
        /// <summary>
        /// Static, so sequence numbers of clicked headlines are shared by every instance and stay
        /// marked for the life of the process.
        /// </summary>
        static readonly List<Int32> Clickedlist = new List<Int32>();
        private readonly Sorter _st = new Sorter();
        /// <summary>
        /// Market ID of _token, set in Getannsdata and used by ProcessAnnData to fill the market
        /// name of each parsed row.
        /// </summary>
        private int _mi = -1;
        /// <summary>
        /// Index in the exchange combo; values below marketcount are markets, and the value equal
        /// to marketcount is the trailing watchlist item.
        /// </summary>
        private int _selxcg;
        private int _selidx;
        private readonly bool _issym;
        private bool _isfilter;
        /// <summary>
        /// Tokens for the listed rows; UpdateAnnouncements clears it and refills it on each
        /// rebuild.
        /// </summary>
        List<int> AnnTokens = new List<int>();
        string _sc = "";
        /// <summary>
        /// Market ID used for index and sector lookups; set to 0 when the watchlist item is chosen.
        /// </summary>
        private int _mid;
        string _selxcgname = "";
        string _selidxname = "";
        /// <summary>
        /// _r holds the _annid position last computed by PaintCell or tbl_DoubleClick;
        /// _so is the table's sort order, where a non-negative value sorts descending in
        /// CompareBySortColumn.
        /// </summary>
        private int _tok, _r, _so;
        /// <summary>
        /// Static grid row of the last selected row, restored by tbl_GridFocus when the grid
        /// regains focus.
        /// </summary>
        static int RowIndex = -1;
        /// <summary>
        /// Ticker of _token at the last non-empty download; ProcessAnnData stamps it onto every
        /// parsed row.
        /// </summary>
        string _tic = "";
        private Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Distinct non-empty tickers built from _ftoken; UpdateAnnouncements and ProcessAnnData
        /// filter against it.
        /// </summary>
        List<string> _tickerList = new List<string>();
        private int _token;
        private List<int> _ftoken = new List<int>();
        /// <summary>
        /// True only when the (bool, string) constructor gets isDefaultPage true: the header is
        /// hidden, rows are 20 px, and RowCount is fixed at 5.
        /// </summary>
        private readonly bool _isLandingPage;
        /// <summary>
        /// Copy of the previous subscription list; UpdateAnnouncements releases it once the new
        /// list is subscribed.
        /// </summary>
        List<Int32> _oldTokens = new List<Int32>();
        private Color foreColor;
        private Color backColor;
        /// <summary>
        /// Number of market entries in the exchange combo before the watchlist item.
        /// </summary>
        private int marketcount;
        /// <summary>
        /// 1 makes Compareanns reverse its date comparison; Inittbl_SortColumn sets it.
        /// </summary>
        private int _sortOrder;

        /// <summary>
        /// Column IDs here are matched as strings in tbl_PaintCell and CompareBySortColumn. The headline
        /// column at index 4 is the clickable one, as tbl_CellClick and the mouse-cursor handlers
        /// test for index 4.
        /// </summary>
        private readonly TableColumn[] _col = {
                                                  new TableColumn("Exchange", 15, 0, true, false),
                                                  new TableColumn("TICKER", 80, 1, true, false),
                                                  new TableColumn("SYMBOL_TPRICE", 100, 2, true, false, TableDefaults.PriceLight, TableDefaults.PriceDark),
                                                  new TableColumn("SYMBOL_TIME", 125, 3, true, false),
                                                  new TableColumn("SYMBOL_HEADLINE", 210, 4, true, false)
                                              };

        #endregion

        /// <summary>
        /// Tokens of the selected index, computed in cboindices_SelectedIndexChanged and released
        /// in OnHandleDestroyed.
        /// </summary>
        private List<int> _idxTokens = new List<int>();

        #region Constructors

        /// <summary>
        /// Filterable list mode. Init runs after the combos and index defaults are set, because it
        /// builds the filter from them.
        /// </summary>
        public NewAnn()
        {
            InitializeComponent();
            Comboload();
            // The saved default exchange is used only when it is a valid item index. Setting
            // SelectedIndex fires cboxcg_SelectedIndexChanged, which updates _selxcg and _mid and
            // repopulates the index combo.
            if (_cboxcg.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                _cboxcg.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }

            _mid = UC.GetAciveMktID(_cboxcg.SelectedIndex);

            // The filter row is 24 px high, and columns 5 and 6, which hold the popout strip and
            // the More strip, are collapsed to zero width.
            _tableLayoutPanel1.RowStyles[0].Height = 24;
            _tableLayoutPanel1.ColumnStyles[5].Width = _tableLayoutPanel1.ColumnStyles[6].Width = 0F;
            _cToolStrip1.Visible = _cToolStrip2.Visible = false;

            _lblheader.Visible = false;
            // Picks the default index for whichever _mid the selection handler left in place.
            Setindices();
            LoginManager.LastTokenSelected = 0;
            Init();
            _chkfilter.Checked = false;
            ApplyTheme();
        }

        /// <summary>
        /// Restores a saved filter from data. A prefix of I1, I2 or I3 selects the exchange item
        /// named in the matching branch, and the characters after the prefix name the index; for
        /// example "I2XYZ" selects that exchange and then "XYZ" if the index combo contains it.
        /// </summary>
        public NewAnn(bool isWorkSpace, string data, string watchlist)
        {
            InitializeComponent();
            _isLandingPage = false;
            Comboload();
            // Fallback when no prefix matches. IndexOf returns -1 for a name that is not in the
            // combo, and the selection handler ignores a negative index.
            _cboxcg.SelectedIndex = (UC.GetActiveMktCount() - 1);

            if (data.StartsWith("I3")) { _cboxcg.SelectedIndex = _cboxcg.Items.IndexOf("MCX"); }
            if (data.StartsWith("I2")) { _cboxcg.SelectedIndex = _cboxcg.Items.IndexOf("BSE"); }
            if (data.StartsWith("I1")) { _cboxcg.SelectedIndex = _cboxcg.Items.IndexOf("NSE"); }

            _selxcg = _cboxcg.SelectedIndex;
            // Every value except "My Watch1" loses its first two characters, so the value must be
            // at least two characters long.
            if (data != "My Watch1")
                data = data.Substring(2);
            if (_cboindices.Items.Contains(data))
                _cboindices.SelectedIndex = _cboindices.Items.IndexOf(data);

            _tableLayoutPanel1.ColumnStyles[5].Width = _tableLayoutPanel1.ColumnStyles[6].Width = 0F;
            _cToolStrip1.Visible = _cToolStrip2.Visible = false;
            InitTable();
            // The explicit chkfilter_CheckedChanged call afterwards reruns Chkfiltermethod,
            // GetTokens and UpdateAnnouncements, so the final _isfilter follows the checked box
            // whatever the interim assignment set.
            _chkfilter.Checked = true;
            _isfilter = false; _lblheader.Visible = true;
            UpdateAnnouncements();
            chkfilter_CheckedChanged(null, null);
            ApplyTheme();
        }

        /// <summary>
        /// Landing or standard page. Column 5 is widened to 24 px to show the popout button, and
        /// the More strip stays hidden.
        /// </summary>
        public NewAnn(bool isDefaultPage, string text)
        {
            InitializeComponent();
            _isLandingPage = isDefaultPage;
            Comboload();
            if (_cboxcg.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                _cboxcg.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }

            _mid = UC.GetAciveMktID(_cboxcg.SelectedIndex);

            _tableLayoutPanel1.RowStyles[0].Height = 24;
            _tableLayoutPanel1.ColumnStyles[5].Width = 24F;
            _tableLayoutPanel1.ColumnStyles[6].Width = 0F;
          
            _cToolStrip2.Visible = false;

            _cToolStrip1.Visible = true;
            _cToolStrip1.Renderer = new ToolStripOverride();
            _lblheader.Visible = true;
            Setindices();
            Init();
            _chkfilter.Checked = false;

            ApplyTheme();
        }

        /// <summary>
        /// Symbol mode fed by UpdateSymAnn events. The filter row has zero height and there is no
        /// background download; rows come from the shared store through GetTickerAnn.
        /// </summary>
        public NewAnn(int t)
        {
            InitializeComponent();
            _isLandingPage = false;
            _token = t;
            ISSYMBOLBASED = true;
            InitTable();

            _tableLayoutPanel1.RowStyles[0].Height = 0F;

            _cboindices.Visible = _cboxcg.Visible = _chkfilter.Visible = _lblheader.Visible =
                _btngo.Visible = _cToolStrip1.Visible = _cToolStrip2.Visible = false;
           
            EventManager.Add("UpdateSymAnn", OnUpdateSymAnn);
            ApplyTheme();
        }

        /// <summary>
        /// Symbol view that downloads from the server. isymvw sets _issym, which makes
        /// UpdateAnnouncements read _downloadedAnns instead of the shared store.
        /// </summary>
        public NewAnn(int t, bool isymvw)
        {
            InitializeComponent();
            _isLandingPage = false;
            _token = t;
            ISSYMBOLBASED = true;
            InitTable();
            _issym = isymvw;
            _tableLayoutPanel1.RowStyles[0].Height = 24F;

            _cboindices.Visible = _cboxcg.Visible = _chkfilter.Visible = 
                _btngo.Visible = _cToolStrip1.Visible = false;
           
            _lblheader.Visible = true;

            _tableLayoutPanel1.ColumnStyles[5].Width = 0F;
            // Column 6 is widened to 50 px to show the More strip, and the header label spans
            // three columns to fill the space left by the hidden filter controls.
            _tableLayoutPanel1.ColumnStyles[6].Width = 50F;

            _cToolStrip1.Visible = false;
            _cToolStrip2.Visible = true;
            _cToolStrip2.Renderer = new ToolStripOverride();
            _tableLayoutPanel1.SetColumnSpan(_lblheader, 3);

            // Both view-change events feed the same handler, which parses a new token and starts a
            // download.
            EventManager.Add("SymbolViewChanged", SymbolViewChanged);
            EventManager.Add("DetWspaceSymbolViewChanged", SymbolViewChanged);

            _bw = new BackgroundWorker();
            _bw.DoWork += bw_DoWork;
            _bw.RunWorkerCompleted += (s, e) => { if (e.Error == null && (int)e.Result != _token) _bw.RunWorkerAsync(); };
            // The first download starts here, after InitTable, so the table already exists when
            // the worker's UpdateAnnouncements sets RowCount.
            _bw.RunWorkerAsync();
            ApplyTheme();
        }

        /// <summary>
        /// The order matters. The table must exist before UpdateAnnouncements sets RowCount, and
        /// Chkfiltermethod must set _isfilter and enable or disable the exchange combo before
        /// GetTokens, which returns early when that combo is disabled.
        /// </summary>
        private void Init()
        {
            InitTable();
            AnnTokens = new List<int>();
            Chkfiltermethod();
            GetTokens();
            UpdateAnnouncements();
            button1.Visible = false;
            EventManager.Add("UpdateAnnouncements", OnUpdateAnnouncements);
        }

        #endregion

        #region Loading and initialization

        /// <summary>
        /// Fills the exchange combo with market names followed by one watchlist item, so the
        /// watchlist item's index equals marketcount.
        /// </summary>
        private void Comboload()
        {
            AnnTokens = new List<int>();
            _cboxcg.Items.Clear();
            _mid = 1;
            marketcount = UC.GetBrokerMktCount();
            // When the count is 3, only the first two markets are listed; the combo then holds 2
            // markets plus the watchlist, 3 items in all.
            if (marketcount == 3)
                marketcount = UC.GetBrokerMktCount() - 1;
            for (int i = 0; i < marketcount; i++)
            {
                _cboxcg.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            _cboxcg.Items.Add(Strings.Strings.Get("WATCHLIST"));

            if (_cboxcg.Items.Count > 0)
            {
                // Sets _mid from the first item's name so that PopulateIndexSectors loads that
                // market's indices.
                _mid = UC.GetMarketID(_cboxcg.Items[0].ToString());
            }

            PopulateIndexSectors();

            // Watchlist names are appended after the indices and sectors already loaded.
            _cboindices.Items.AddRange(WList.GetWL());
            Setindices();
            _tsbtnpopout.Image = Images.Images.Get("POPUP");
            _tsbtnpopout.ToolTipText = _tsbtnpopout.Text = Strings.Strings.Get("POPUP");
        }

        /// <summary>
        /// Rebuilds the index combo for _mid. It holds an optional "All Markets" entry, indices
        /// whose mapped token list exists and has at most FeatureMaster.TotalSymbol tokens, an
        /// optional "Underlying Fno Scrips" entry, then a separator and the sorted sectors under
        /// the same cap; with a cap of 500, a 501-token index is left out.
        /// </summary>
        private void PopulateIndexSectors()
        {
            _cboindices.Items.Clear();
            string[] indices = SIMap.Indices(_mid, "M");
            string[] sectors = SIMap.Indices(_mid, "SR");
            if (indices != null && indices.Length != 0)
            {
                var cashTokens = Symbols.Symbols.CashTokens(_mid);
                // "All Markets" is offered only when the market's full cash token list fits within
                // the symbol cap.
                if (cashTokens != null && cashTokens.Count <= FeatureMaster.TotalSymbol)
                    _cboindices.Items.Add("All Markets");

                foreach (var t1 in from t1 in indices
                                   select new { t1, idxtokens = SIMap.MappedTokensList(_mid, t1) }
                                       into e
                                       where e.idxtokens != null &&
                                             (!(e.idxtokens.Count > FeatureMaster.TotalSymbol))
                                       select e.t1)
                {
                    _cboindices.Items.Add(t1);
                }
                cashTokens = Symbols.Symbols.CashInFO(_mid);
                if (cashTokens != null && cashTokens.Count <= FeatureMaster.TotalSymbol)
                    _cboindices.Items.Add("Underlying Fno Scrips");
            }
            if (sectors != null && sectors.Length != 0)
            {
                Array.Sort(sectors);
                // The separator is added only when entries already sit above it; selecting it
                // makes cboindices_SelectedIndexChanged step back one item.
                if (_cboindices.Items.Count > 0)
                {
                    _cboindices.Items.Add("__________________________");
                }
                // For market 3, "All Markets" is added in the sector section without the cap
                // check.
                if (_mid == 3)
                    _cboindices.Items.Add("All Markets");
                foreach (string t in from t in sectors
                                     select new { t, idxtokens = SIMap.MappedTokensList(_mid, t) } into e
                                     where e.idxtokens != null &&
                                           (!(e.idxtokens.Count > FeatureMaster.TotalSymbol))
                                     select e.t)
                {
                    _cboindices.Items.Add(t);
                }
            }
        }

        /// <summary>
        /// Default index per market: market 1 prefers "Underlying Fno Scrips" and falls back to
        /// "NIFTY 50", market 2 uses "SENSEX", and any other market takes the first item. If the
        /// name is missing, or the combo is empty, the resulting exception is caught and
        /// _selidxname and _selidx keep their earlier values.
        /// </summary>
        private void Setindices()
        {
            try
            {
                switch (_mid)
                 {
                    case 1:
                        _cboindices.SelectedIndex = _cboindices.Items.Contains("Underlying Fno Scrips") ?
                     _cboindices.Items.IndexOf("Underlying Fno Scrips") : _cboindices.Items.IndexOf("NIFTY 50");
                        break;
                    case 2:
                        _cboindices.SelectedIndex = _cboindices.Items.IndexOf("SENSEX");
                        break;
                    default:
                        _cboindices.SelectedIndex = 0;
                        break;
                }

                _selidxname = _cboindices.SelectedItem.ToString();

                _selidx = _cboindices.SelectedIndex;
            }
            catch { }
        }

        /// <summary>
        /// Turns the exchange and index selection into _ftoken and then _tickerList. When the
        /// exchange combo is disabled, it returns with an empty _ftoken and leaves _tickerList as
        /// it was.
        /// </summary>
        private void GetTokens()
        {
            _ftoken = new List<int>();
            if (!_cboxcg.Enabled)
                return;

            if (_selxcg < marketcount)
            {
                switch (_selidxname)
                {
                    // For the exchange name compared here, "All Markets" means the derivative
                    // token list; every other exchange uses the cash token list.
                    case "All Markets":
                        _ftoken = _selxcgname == "MCX" ? Symbols.Symbols.FODerivative(_mid)
                            : Symbols.Symbols.CashTokens(_mid);
                        break;
                    case "Underlying Fno Scrips":
                        _ftoken = Symbols.Symbols.CashInFO(_mid);
                        break;
                    default:
                        // Market 3 asks for the "Cash" segment mapping; other markets use the
                        // plain index mapping.
                        _ftoken = (_mid == 3) ? SIMap.MappedTokensList(_mid, _selidxname, "Cash")
                            : SIMap.MappedTokensList(_mid, _selidxname);
                      // The index's own token is appended once when known, so announcements filed
                      // under the index ticker also pass the filter.
                      int idxToken =  ExData.IndexTokenList.GetIdxToken(_selidxname);
                      if (idxToken != 0 && !_ftoken.Contains(idxToken))
                          _ftoken.Add(idxToken);
                        break;
                }
            }
            else if (_selxcg >= marketcount)
            {
                _ftoken = new List<int>();
                _mid = 0;
                _ftoken = WList.GetWLItems(_selidxname) ?? new List<int>();

            }
            _tickerList = new List<string>();
            // Keeps the first occurrence of each non-empty ticker in token order; for example,
            // tokens mapping to "X", "ABC", "ABC" give ["X", "ABC"].
            foreach (string name in _ftoken.Select(t => new { t, name = Symbols.Symbols.Ticker(t) }).Where(e => !String.IsNullOrEmpty(e.name) && !_tickerList.Contains(e.name)).Select(e => e.name))
            {
                _tickerList.Add(name);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles the More button. It opens the exchange website's announcement page for _token in
        /// the default browser. Market 2 needs a scrip code and does nothing without one; other
        /// markets escape only '&amp;' in the ticker.
        /// </summary>
        private void tsbtnmore_Click(object sender, EventArgs e)
        {
            string ticker = Symbols.Symbols.Ticker(_token);
            string url;
            int mkid = Symbols.Symbols.MarketID(_token);
            if (mkid == 2)
            {
                string scripcode = Symbols.Symbols.BSEScripCode(mkid, ticker);
                if (String.IsNullOrEmpty(scripcode))
                    return;
                url = "http://www.bseindia.com/corporates/ann.aspx?curpg=1&annflag=1&dt=&dur=A&dtto=&cat=&scrip=" +
                          scripcode;
            }
            else
            {
                ticker = ticker.Replace("&", "%26");
                url = "https://www.nseindia.com/get-quotes/equity?symbol=" + ticker + "#info-corporate";
            }

            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so everything in Getannsdata starts off the UI thread. The
        /// result is the token it started for.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = _token;
            Getannsdata();
        }

        /// <summary>
        /// If the payload does not parse, _token becomes 0. When a download is already running,
        /// only _token changes, and the worker runs again for it when that download completes.
        /// </summary>
        void SymbolViewChanged(object obj)
        {
            Int32.TryParse(obj.ToString(), out _token);
            if (!_bw.IsBusy)
                _bw.RunWorkerAsync();
        }

        /// <summary>
        /// Downloads a response as text. Any exception is logged with the URL and turned into an
        /// empty string, which callers treat as no data; the client is disposed on both paths.
        /// </summary>
        static string Get(string url)
        {
            CWC webClient = new CWC();
            try
            {
                return webClient.DownloadString(new Uri(url));
            }
            catch (Exception exception)
            {
                Logs.Write(exception, url);
                return "";
            }
            finally
            {
                webClient.Dispose();
            }
        }

        /// <summary>
        /// Fetches announcements for _token, with '&amp;' in the ticker replaced by '^'. An empty
        /// or "!" response leaves _downloadedAnns empty. UpdateAnnouncements then rebuilds the list, and
        /// Inittbl_SortColumn forces the date order, both on the UI thread that paints them.
        /// </summary>
        private void Getannsdata()
        {
            _mi = Symbols.Symbols.MarketID(_token);
            string ticker = Symbols.Symbols.Ticker(_token).Replace("&", "^");
            string datas = Get(_aurl + "/dataservice/imservice.aspx?cmd=anntk&m=" + _mi.ToString() + "&l=e&t=" + ticker + "&n=10");
            if (datas.Trim() != "" && datas.Trim() != "!")
            {
                _tic = Symbols.Symbols.Ticker(_token);
            }
            ProcessAnnData(datas);
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { UpdateAnnouncements(); Inittbl_SortColumn(); }));
            }
            else
            {
                UpdateAnnouncements();
                Inittbl_SortColumn();
            }
        }

        /// <summary>
        /// The response has one record per CRLF-separated line and tab-separated fields. Lines with
        /// fewer than nine fields are dropped; fields 0–8 go to the ann constructor with the market
        /// name first and _tic inserted fifth. For example, "a\tb\tc\td\te\tf\tg\th\ti" yields one
        /// row.
        /// </summary>
        private void ProcessAnnData(string datas)
        {
            if (datas == null)
                return;
            try
            {
                // The list is replaced before the "!" check, so a "!" or blank response leaves an
                // empty list, not null; on an exception, the rows parsed before it remain.
                _downloadedAnns = new List<ann>();
                string reply = datas.Trim();
                if (reply == "!" || reply == "")
                    return;
                string[] splitdata = reply.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string o in splitdata)
                {
                    string[] anndata = o.Split('\t');
                    if (anndata.Length >= 9)
                    {
                        string mkname = UC.GetMarketName(_mi);
                        if (ISSYMBOLBASED)
                        {
                            _downloadedAnns.Add(new ann(mkname, anndata[0], anndata[1], anndata[2], _tic,
                                anndata[3], anndata[4], anndata[5], anndata[6], anndata[7], anndata[8]));
                        }
                        else
                        {
                            // In non-symbol mode a line is kept only when field 4 is one of the
                            // filtered tickers.
                            if (_tickerList.Contains(anndata[4]))
                                _downloadedAnns.Add(new ann(mkname, anndata[0], anndata[1], anndata[2], _tic, 
                                    anndata[3], anndata[4], anndata[5], anndata[6], anndata[7], anndata[8]));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logs.Write(exception);
            }
        }

        /// <summary>
        /// Marshals to the UI thread because GetTickerAnn writes Parent.Text and table properties.
        /// </summary>
        private void OnUpdateSymAnn(object obj)
        {
            Int32.TryParse(obj.ToString(), out _token);
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => GetTickerAnn()));

            }
            else
            {
                GetTickerAnn();
            }
        }

        /// <summary>
        /// Rebuilds the rows from the shared store for _token's ticker alone. The window title
        /// becomes the localized label, " - ", the market name, ".", then the symbol name; Parent
        /// must be set by then.
        /// </summary>
        private void GetTickerAnn()
        {
            _annid.Clear();
            _annsData1.Clear();
            string ticker = Symbols.Symbols.Ticker(_token);
            string roottext = Strings.Strings.Get("SYMBOLANNOUNCEMENT") + " - ";
            roottext = roottext + Symbols.Symbols.MarketName(_token) + ".";
            roottext += Symbols.Symbols.Name(_token);

            Parent.Text = roottext;
            int count1 = Announcements.AnnCount;
            _pos.Clear();
            for (int i = 0; i < count1; i++)
            {
                if (Announcements.AnnsData(i).Ticker == ticker)
                {

                    _pos.Add(i);
                    int seq;
                    Int32.TryParse(Announcements.AnnsData(i).SeqNo, out seq);
                    _annid.Add(seq);
                    _annsData1.Add(seq, Announcements.AnnsData(i));
                }
            }
            // Orders by announcement time through Compareanns; _pos.Count equals _annid.Count, so
            // RowCount matches the keys.
            _st.InsertionSort(_annid, Compareanns);
            _tbl.RowCount = _pos.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// The table manager is looked up by the class name, so column customisation is shared by
        /// every NewAnn. Rows default to 10 pt items and 30 px height with a header, and the
        /// landing page overrides both.
        /// </summary>
        private void InitTable()
        {
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col)
            {
                ItemsFont = new Font(TableDefaults.ItemsFont.Name, 10.0f, TableDefaults.ItemsFont.Style),
                HeaderVisible = true,
                RowHeight = 30,
            };
            if (_isLandingPage)
            {
                _tbl.HeaderVisible = false;
                _tbl.RowHeight = 20;
            }
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.CellClick += tbl_CellClick;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.MouseEntered += tbl_MouseEntered;
            _tbl.MouseLeaved += tbl_MouseLeaved;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl.Grid.GotFocus += tbl_GridFocus;
            _tbl.AllowRowSelect = true;
            panel1.Controls.Add(_tbl.Grid);
            ThemeChanged(null);
            _tbl.Grid.Focus();
            // Symbol updates only trigger repaints; the price column reads live values at paint
            // time.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
        }


        /// <summary>
        /// On focus, reselects the stored RowIndex if it is still within the grid and otherwise the
        /// first row; with no rows, it clears the selected token.
        /// </summary>
        private void tbl_GridFocus(object sender, EventArgs e)
        {
            if (_tbl.Grid.Rows.Count > 0)
            {
                if (RowIndex >= 0 && _tbl.Grid.Rows.Count > RowIndex)
                {
                    _tbl.Grid.Rows[RowIndex].Selected = true;
                    tbl_RowSelectionChanged(RowIndex);
                }
                else if (_tbl.Grid.Rows.Count > 0)
                {
                    _tbl.Grid.Rows[0].Selected = true;
                    tbl_RowSelectionChanged(0);
                }
                else if (RowIndex < 0)
                {
                    _tbl.selectedToken = 0;
                    LoginManager.LastTokenSelected = 0;
                    return;
                }
            }

            else
            {
                _tbl.selectedToken = 0;
                LoginManager.LastTokenSelected = 0;
            }

        }

        void ThemeChanged(object obj)
        {
            ApplyTheme();
        }

        /// <summary>
        /// Theme 0 gives white on black and any other theme black on white; button1 keeps black
        /// text in both.
        /// </summary>
        void ApplyTheme()
        {
            bool darktheme = Themes.CurrentThemeId() == 0;
            foreColor = darktheme ? Color.White : Color.Black;
            backColor = darktheme ? Color.Black : Color.White;
            _lblheader.ForeColor = TableDefaults.WatchlistControlTextcolor;
            BackColor = backColor;
            ForeColor = foreColor;
            _chkfilter.ForeColor = foreColor;
            _chkfilter.BackColor = backColor;
            _tableLayoutPanel1.ForeColor = foreColor;
            _tableLayoutPanel1.BackColor = backColor;
            tableLayoutPanel1.BackColor = backColor;
            panel1.ForeColor = foreColor;
            panel1.BackColor = backColor;
            button1.ForeColor = Color.Black;
            Invalidate();
        }

        /// <summary>
        /// After a global font change the items use 8.25 pt, not the 10 pt set in InitTable, and
        /// the manager's customisation is reapplied first.
        /// </summary>
        void CustFontChanged(object obj)
        {
            _tbl.Customize(_tm);
            _tbl.ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.25F,
                TableDefaults.ItemsFont.Style);
            _tbl.InvalidateTable();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets _sortOrder to 1 before sorting, which makes Compareanns reverse its date
        /// comparison.
        /// </summary>
        private void Inittbl_SortColumn()
        {
            _sortOrder = 1;
            _st.InsertionSort(_annid, Compareanns);
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Compares two sequence keys by the combined "yyyyMMdd HH:mm" string, which is 14
        /// characters when complete. A string shorter than 13 characters, a missing key or a failed
        /// parse yields 0, so such rows count as equal; _sortOrder 1 swaps the operands.
        /// </summary>
        private int Compareanns(int x, int y)
        {
            try
            {
                string datex = _annsData1[x].ADate + " " + _annsData1[x].ATime;
                string datey = _annsData1[y].ADate + " " + _annsData1[y].ATime;
                if (datex.Length < 13 || datey.Length < 13)
                {
                    return 0;
                }
                DateTime datedt1 = DateTime.ParseExact(datex, "yyyyMMdd HH:mm", null);
                DateTime datedt2 = DateTime.ParseExact(datey, "yyyyMMdd HH:mm", null);
                int result = datedt1.CompareTo(datedt2);
                if (_sortOrder == 1)
                {
                    result = datedt2.CompareTo(datedt1);
                }
                return result;
            }
            catch (Exception ex)
            {
                Logs.Write(ex.ToString());
                return 0;
            }

        }

        /// <summary>
        /// Sorts _annid by the table's current sort column and order; a null column id leaves the
        /// order untouched. It then clears the selection and the shared last-selected token.
        /// </summary>
        private void tbl_SortColumn()
        {
            Sorter st = new Sorter();
            _sc = _tbl.SortColumnId;
            if (_sc == null) return;
            _so = _tbl.SortOrderColumn;
            st.InsertionSort(_annid, CompareBySortColumn);
            _tbl.Grid.ClearSelection();
            LoginManager.LastTokenSelected = 0;
        }

        /// <summary>
        /// Maps a table row to an _annid position as painting does: the row itself in symbol modes,
        /// else in reverse; with _count 10, row 0 reads _annid[9]. The row's MID text maps to 1 or
        /// 2 (anything else to 0), GetToken resolves the symbol, and the token is published to
        /// LoginManager and the table.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            int row = rowIndex;
            if (row < 0)
            {
                return;
            }
            if (_annsData1.Count <= rowIndex || _annsData1.Count < _r)
                return;
            int mid = 0;
            int r = ISSYMBOLBASED ? row : _count - row - 1;
            RowIndex = row;
            if (RowIndex < 0)
                LoginManager.LastTokenSelected = 0;

            switch (_annsData1[_annid[r]].MID)
            {
                case "NSE":
                    mid = 1;
                    break;
                case "BSE":
                    mid = 2;
                    break;
            }

            if (_tbl.Grid.Rows.Count > rowIndex)
                _tbl.Grid.Rows[rowIndex].Selected = true;

            int token = GetToken(_annsData1[_annid[r]].Ticker, mid);
            if (rowIndex >= 0)
                _tbl.ClearSelection(_tbl);
            LoginManager.LastTokenSelected = token;
            _tbl.selectedToken = token;
        }

        /// <summary>
        /// Opens the detailed view for the clicked row, at _annid position _r (the row itself in
        /// symbol modes, reversed otherwise), and only when the DETAILEDQUOTE feature is accepted.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return;
            }
            _r = ISSYMBOLBASED ? rowIndex : _count - rowIndex - 1;
            int mid = 0;
            if (_annsData1.Count <= rowIndex || _annsData1.Count < _r || _r < 0)
                return;
            switch (_annsData1[_annid[_r]].MID)
            {
                case "NSE":
                    mid = 1;
                    break;
                case "BSE":
                    mid = 2;
                    break;
            }
            int token = GetToken(_annsData1[_annid[_r]].Ticker, mid);
            if (!FeatureMaster.Accepted("DETAILEDQUOTE"))
            {
                return;
            }
            WorkSpace.Manager.Create("FrmCTXDetailedView", token, WindowsBound.Get("FrmCTXDetailedView"));
        }

        /// <summary>
        /// Shows a hand cursor over the headline column (index 4) and the default cursor elsewhere.
        /// </summary>
        private void tbl_MouseEntered(int rowIndex, int colIndex)
        {
            _tbl.Grid.Cursor = colIndex == 4 ? Cursors.Hand : Cursors.Default;
        }

        /// <summary>
        /// Compares two keys by the table's sort column: text for exchange, ticker and headline,
        /// parsed date-time for time, where a date that does not parse counts as the earliest. A
        /// non-negative _so compares y to x; an unlisted column id such as the price leaves both
        /// strings empty, so they compare equal.
        /// </summary>
        private int CompareBySortColumn(int x, int y)
        {
            string id1 = "";
            string id2 = "";

            switch (_sc)
            {
                case "Exchange":
                    id1 = _annsData1[x].MID;
                    id2 = _annsData1[y].MID;
                    break;
                case "TICKER":
                    id1 = _annsData1[x].Ticker;
                    id2 = _annsData1[y].Ticker;
                    break;
                case "SYMBOL_HEADLINE":
                    id1 = _annsData1[x].HeadLine;
                    id2 = _annsData1[y].HeadLine;
                    break;
                case "SYMBOL_TIME":
                    string datex1 = _annsData1[x].ADate + " " + _annsData1[x].ATime;
                    string datex2 = _annsData1[y].ADate + " " + _annsData1[y].ATime;
                    DateTime datedt1x, datedt2x;
                    DateTime.TryParseExact(datex1, "yyyyMMdd HH:mm", null, System.Globalization.DateTimeStyles.None, out datedt1x);
                    DateTime.TryParseExact(datex2, "yyyyMMdd HH:mm", null, System.Globalization.DateTimeStyles.None, out datedt2x);
                    return _so >= 0 ? datedt2x.CompareTo(datedt1x)
                        : datedt1x.CompareTo(datedt2x);
            }
            return _so >= 0 ? id2.CompareTo(id1) : id1.CompareTo(id2);
        }

        private void tbl_MouseLeaved(int rowIndex, int colIndex)
        {
            _tbl.Grid.Cursor = colIndex == 4 ? Cursors.Hand : Cursors.Default;
        }

        /// <summary>
        /// Clicking a headline opens its link. The _annid position is the row itself in symbol
        /// modes and the reversed row otherwise. Links ending in "XML", ignoring case, load into an
        /// AnnWebForm; other links open only for http or https schemes, and a malformed URI throws
        /// and is logged.
        /// </summary>
        private void tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            if (columnIndex != 4)
            {
                return;
            }
            int row = rowIndex;
            if (row < 0 || row >= _annid.Count)
            {
                return;
            }
            var link = "";
            int position = 0;
            if (!_issym)
            {
                if (ISSYMBOLBASED)
                {
                    link = _annsData1[_annid[row]].RSSLink;
                    position = row;
                }
                else
                {
                    int r = _count - row - 1;
                    link = _annsData1[_annid[r]].RSSLink;
                    position = r;
                }
            }
            if (_issym)
            {
                link = _annsData1[_annid[row]].RSSLink;
                position = row;
            }
            try
            {
                if (link.ToUpper().EndsWith("XML"))
                {
                    AnnWebForm annWebForm = new AnnWebForm();
                    annWebForm.LoadXmlAndDisplay(link);
                    annWebForm.Show();
                    annWebForm.BringToFront();
                }
                else
                {
                    Uri linkUri = new Uri(link);
                    if (linkUri.Scheme == Uri.UriSchemeHttp || linkUri.Scheme == Uri.UriSchemeHttps)
                        Process.Start(linkUri.ToString());
                }
                // The sequence number is recorded once in the static list; the repaint then draws
                // the headline in the clicked style in every instance.
                if (!Clickedlist.Contains(_annid[position]))
                {
                    Clickedlist.Add(_annid[position]);
                    _tbl.InvalidateTable();
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Opens the shared table manager's column customisation.
        /// </summary>
        private void OnCustomizeClick(object sender, EventArgs e)
        {
            _tm.CustomizeTable();
        }

        /// <summary>
        /// Called for each visible cell; computes _r from e.Row (reversed unless ISSYMBOLBASED or
        /// _issym) and fills the text and colour by column id. A negative _r leaves the cell blank,
        /// as happens on the landing page: with _count 3, row 4 gives 3 - 4 - 1 = -2.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            string text = "";
            if (_count == 0 && _pos.Count == 0)
                return;
            if (!_issym)
            {
                if (ISSYMBOLBASED)
                {
                    _r = e.Row;
                }
                else
                {
                    _r = _count - e.Row - 1;
                }
                if (_r < 0)
                {
                    return;
                }
            }
            if (_issym)
            {
                if (e.Row >= _count) return;
                _r = e.Row;
            }
            switch (e.ID)
            {
                case "Exchange":
                    text = _annsData1[_annid[_r]].MID;
                    break;
                case "TICKER":
                    text = _annsData1[_annid[_r]].Ticker;
                    break;
                case "SYMBOL_TPRICE":
                    // A MID equal to the compared name maps to 1 and resolves through GetToken's
                    // instrument list; any other MID maps to 2 and looks up only "EQ".
                    var id = _annsData1[_annid[_r]].MID == "NSE" ? 1 : 2;
                    if (id == 1)
                    {
                        _tok = GetToken(_annsData1[_annid[_r]].Ticker, id);
                    }
                    else
                    {
                        _tok = Symbols.Symbols.Token(id, _annsData1[_annid[_r]].Ticker, "EQ");
                    }
                    text = Data.Symbol.Value(_tok, "SYMBOL_TPRICE");
                    // The tick flag picks the arrow and colour: "+" draws a green up arrow, "-" a
                    // red down arrow, and anything else plain text in the theme colour.
                    string tick = Data.Symbol.Value(_tok, "SYMBOL_TICK");
                    switch (tick)
                    {
                        case "+":
                            text = "▲ " + text;
                            e.TextColor = Color.Green;
                            break;
                        case "-":
                            text = "▼ " + text;
                            e.TextColor = Color.Red;
                            break;
                        default:
                            if (Themes.CurrentThemeId() == 0)
                                e.TextColor = Color.White;
                            else
                                e.TextColor = Color.Black;
                            break;
                    }
                    break;
                case "SYMBOL_TIME":
                    string str = _annsData1[_annid[_r]].ADate;
                    // A date longer than 7 characters is shown as its characters from position 6
                    // onward, a dash, then characters 4–5; "12345678" becomes "78-56", followed by
                    // a space and ATime.
                    if (str.Length > 7)
                    {
                        string mm = str.Substring(4, 2);
                        str = str.Substring(6) + "-" + mm;
                    }
                    text = str + " " + _annsData1[_annid[_r]].ATime;
                    break;
                case "SYMBOL_HEADLINE":
                    text = _annsData1[_annid[_r]].HeadLine;
                    // Theme 1 draws headlines in pure blue and other themes in a muted blue; a
                    // clicked headline overrides this with regular weight and saddle brown.
                    if (Themes.CurrentThemeId() == 1)
                        e.TextColor = Color.FromArgb(0, 0, 255);
                    else
                        e.TextColor = Color.FromArgb(54, 131, 165);
                    if (Clickedlist.Contains(Int32.Parse(_annsData1[_annid[_r]].SeqNo)))
                    {
                        e.TextRegular = true;
                        e.TextColor = Color.SaddleBrown;
                    }
                    break;
            }
            e.CellValue = text;
        }

        /// <summary>
        /// Marshals the store's update event to the UI thread before the rebuild.
        /// </summary>
        private void OnUpdateAnnouncements(object obj)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(UpdateAnnouncements));

            }
            else
            {
                UpdateAnnouncements();
            }
        }

        /// <summary>
        /// Repaints on every symbol update so the price and tick cells refresh, since cell values
        /// are only read during painting.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => _tbl.InvalidateTable()));

            }
            else
            {
                _tbl.InvalidateTable();
            }
        }

        /// <summary>
        /// Rebuilds _annid and _annsData1 from the shared store, or from _downloadedAnns when _issym is
        /// set. With the filter off every row is kept. With it on, a row is kept when its ticker is
        /// listed and its MID equals the selected exchange text, or when the exchange text is
        /// "Watch List" and the ticker is listed.
        /// </summary>
        private async void UpdateAnnouncements()
        {
            _annid.Clear();
            _annsData1.Clear();
            AnnTokens.Clear();
            if (!_issym)
            {
                _count = Announcements.AnnCount;
            }
            else
                if (_issym && _downloadedAnns != null)
                {
                    _count = _downloadedAnns.Count;
                }
            for (int i = 0; i < _count; i++)
            {
                int seq;
                if (_issym)
                {
                    if ((!_isfilter || _tickerList.Count != 0 && _tickerList != null) && _downloadedAnns != null)
                    {
                        if (_downloadedAnns[i] != null)
                        {
                            if (_tickerList.Contains(_downloadedAnns[i].Ticker) && _isfilter && _downloadedAnns[i].MID == _cboxcg.SelectedItem.ToString())
                            {
                                Int32.TryParse(_downloadedAnns[i].SeqNo, out seq);
                                var mkid = UC.GetMarketID(_downloadedAnns[i].MID);
                                int token = GetToken(_downloadedAnns[i].Ticker, mkid);
                                // Each included announcement has its resolved token stored on it,
                                // and AnnTokens collects each token once for subscription.
                                _downloadedAnns[i].token = token;
                                if (!AnnTokens.Contains(token))
                                {
                                    AnnTokens.Add(token);
                                }
                                _annid.Add(seq);
                                _annsData1.Add(seq, _downloadedAnns[i]);
                            }
                            else
                            {
                                if (!_isfilter)
                                {
                                    Int32.TryParse(_downloadedAnns[i].SeqNo, out seq);
                                    var mkid = UC.GetMarketID(_downloadedAnns[i].MID);
                                    int token = GetToken(_downloadedAnns[i].Ticker, mkid);
                                    _downloadedAnns[i].token = token;
                                    if (!AnnTokens.Contains(token))
                                    {
                                        AnnTokens.Add(token);
                                    }
                                    _annid.Add(seq);
                                    _annsData1.Add(seq, _downloadedAnns[i]);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (_tickerList.Contains(Announcements.AnnsData(i).Ticker) && _isfilter && Announcements.AnnsData(i).MID == _cboxcg.SelectedItem.ToString())
                    {
                        Int32.TryParse(Announcements.AnnsData(i).SeqNo, out seq);
                        var mkid = UC.GetMarketID(Announcements.AnnsData(i).MID);
                        int token = GetToken(Announcements.AnnsData(i).Ticker, mkid);
                        Announcements.AnnsData(i).token = token;
                        if (!AnnTokens.Contains(token))
                        {
                            AnnTokens.Add(token);
                        }
                        _annid.Add(seq);
                        _annsData1.Add(seq, Announcements.AnnsData(i));
                    }
                    else
                    {
                        if (!_isfilter)
                        {
                            Int32.TryParse(Announcements.AnnsData(i).SeqNo, out seq);
                            var mkid = UC.GetMarketID(Announcements.AnnsData(i).MID);
                            int token = GetToken(Announcements.AnnsData(i).Ticker, mkid);
                            Announcements.AnnsData(i).token = token;
                            if (!AnnTokens.Contains(token))
                            {
                                AnnTokens.Add(token);
                            }
                            _annid.Add(seq);
                            _annsData1.Add(seq, Announcements.AnnsData(i));
                        }
                        else
                        {
                            // This branch applies only when the localized watchlist item text
                            // equals "Watch List", since the combo item comes from
                            // Strings.Get("WATCHLIST").
                            if (_isfilter && _cboxcg.SelectedItem.ToString() == "Watch List" && _tickerList.Contains(Announcements.AnnsData(i).Ticker))
                            {
                                Int32.TryParse(Announcements.AnnsData(i).SeqNo, out seq);
                                var mkid = UC.GetMarketID(Announcements.AnnsData(i).MID);
                                int token = GetToken(Announcements.AnnsData(i).Ticker, mkid);
                                Announcements.AnnsData(i).token = token;
                                if (!AnnTokens.Contains(token))
                                {
                                    AnnTokens.Add(token);
                                }
                                _annid.Add(seq);
                                _annsData1.Add(seq, Announcements.AnnsData(i));
                            }
                        }
                    }
                }
            }
            if (_annsData1 != null || _annsData1.Count == 0)
            {
                _count = _annsData1.Count;
            }

            // Tokens are subscribed only for on-demand sessions. The previous list is released
            // when it was non-empty, and ToList makes a copy so the next AnnTokens.Clear does not
            // empty _oldTokens.
            if (AnnTokens.Count > 0 && LoginManager.IsOnDemandSubscribe)
            {
                Data.DataParseSnap.AddOnDemandFnOTokens(AnnTokens);
                if (_oldTokens != null && _oldTokens.Count > 0)
                {
                    WL.BList.RemoveTradeFnOToken(_oldTokens);
                }
                _oldTokens = AnnTokens.ToList();
                await System.Threading.Tasks.Task.Delay(500);
            }

            _st.InsertionSort(_annid, Compareanns);
            // After the await, an async void continues on the UI context only if it started there;
            // a call from the background worker resumes elsewhere, so the table update is invoked.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() =>
                        {
                            // The landing page always shows 5 rows, and rows beyond _count paint
                            // blank through the negative _r check in tbl_PaintCell.
                            _tbl.RowCount = _isLandingPage ? 5 : _count;
                            _tbl.InvalidateTable();
                            _tbl.Grid.Focus();
                        }
                ));
            }
            else
            {
                _tbl.RowCount = _isLandingPage ? 5 : _count;
                _tbl.InvalidateTable();
                _tbl.Grid.Focus();
            }
        }

        /// <summary>
        /// Tries the instrument types in this fixed order and returns the first positive token. A
        /// ticker listed only as "BE" fails on "EQ" and is returned on "BE"; if every type fails,
        /// the last lookup result is returned.
        /// </summary>
        private static int GetToken(string ticker, int mkid)
        {
            string[] instrTypes = { "EQ", "BE", "BZ", "ST", "SO", "SM" };
            int token = 0;
            foreach (var instr in instrTypes)
            {
                token = Symbols.Symbols.Token(mkid, ticker, instr);
                if (token > 0)
                    return token;
            }
            return token;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Logs.WriteFeatureCount("ANN");
        }

        /// <summary>
        /// Detaches the table, releases the price subscriptions for the shown rows and the index
        /// tokens, then removes every event handler any constructor might have added.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_tbl != null)
                _tbl.RemoveTableList(_tbl);

            BList.RemoveTradeFnOToken(_oldTokens);
            BList.RemoveTradeFnOToken(_idxTokens);
            EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            EventManager.Remove("DetWspaceSymbolViewChanged", SymbolViewChanged);
            EventManager.Remove("UpdateAnnouncements", OnUpdateAnnouncements);
            EventManager.Remove("UpdateSymAnn", OnUpdateSymAnn);
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            base.OnHandleDestroyed(e);
        }
        #endregion

        #region Designer code

        private CTableLayoutPanel _tableLayoutPanel1;
        private CToolStrip _cToolStrip1;
        private ToolStripButton _tsbtnpopout;
        private Button _btngo;
        private ComboBox _cboindices;
        private ComboBox _cboxcg;
        private CCheckBox _chkfilter;
        private CLabel _lblheader;
        private CToolStrip _cToolStrip2;
        private ToolStripButton _tsbtnmore;
        private IContainer components;
        private ToolStripButton toolStripButton1;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Button button1;

        /// <summary>
        /// The outer layout has three rows: the 30 px filter bar, the grid panel that fills the
        /// rest, and a 30 px button row. The filter bar has seven columns: exchange, index, Go,
        /// filter checkbox, header label, popout strip and More strip; the constructors resize
        /// columns 5 and 6 to show or hide the two strips.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this._tableLayoutPanel1 = new CTableLayoutPanel(components);
            this._lblheader = new CLabel();
            _cToolStrip1 = new CToolStrip();
            _tsbtnpopout = new ToolStripButton();
            this._cToolStrip2 = new CToolStrip();
            _tsbtnmore = new ToolStripButton();
            toolStripButton1 = new ToolStripButton();
            _cboxcg = new System.Windows.Forms.ComboBox();
            this._chkfilter = new CCheckBox();
            _cboindices = new System.Windows.Forms.ComboBox();
            this._btngo = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            _tableLayoutPanel1.SuspendLayout();
            _cToolStrip1.SuspendLayout();
            _cToolStrip2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel1
            // 
            this._tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this._tableLayoutPanel1.ColumnCount = 7;
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 137F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this._tableLayoutPanel1.Controls.Add(this._lblheader, 4, 0);
            this._tableLayoutPanel1.Controls.Add(this._cToolStrip1, 5, 0);
            this._tableLayoutPanel1.Controls.Add(this._cToolStrip2, 6, 0);
            this._tableLayoutPanel1.Controls.Add(this._cboxcg, 0, 0);
            this._tableLayoutPanel1.Controls.Add(this._chkfilter, 3, 0);
            this._tableLayoutPanel1.Controls.Add(this._cboindices, 1, 0);
            this._tableLayoutPanel1.Controls.Add(this._btngo, 2, 0);
            this._tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel1.Name = "_tableLayoutPanel1";
            this._tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(2);
            this._tableLayoutPanel1.RowCount = 1;
            this._tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanel1.Size = new System.Drawing.Size(581, 30);
            this._tableLayoutPanel1.TabIndex = 2;
            // 
            // _lblheader
            // 
            this._lblheader.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this._lblheader.AutoSize = true;
            this._lblheader.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblheader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this._lblheader.Location = new System.Drawing.Point(360, 8);
            this._lblheader.Name = "_lblheader";
            this._lblheader.Size = new System.Drawing.Size(93, 13);
            this._lblheader.TabIndex = 15;
            this._lblheader.Text = "Announcements";
            // 
            // _cToolStrip1
            // 
            this._cToolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this._cToolStrip1.ForeColor = System.Drawing.Color.Black;
            this._cToolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this._cToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._cToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this._tsbtnpopout });
            this._cToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this._cToolStrip1.Location = new System.Drawing.Point(464, 2);
            this._cToolStrip1.Name = "_cToolStrip1";
            this._cToolStrip1.Size = new System.Drawing.Size(24, 25);
            this._cToolStrip1.TabIndex = 10;
            this._cToolStrip1.Text = "cToolStrip1";
            // 
            // _tsbtnpopout
            // 
            this._tsbtnpopout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsbtnpopout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbtnpopout.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this._tsbtnpopout.Name = "_tsbtnpopout";
            this._tsbtnpopout.Size = new System.Drawing.Size(23, 24);
            this._tsbtnpopout.Text = "toolStripButton1";
            this._tsbtnpopout.Click += new System.EventHandler(this.tsbtnpopout_Click);
            // 
            // _cToolStrip2
            // 
            this._cToolStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this._cToolStrip2.ForeColor = System.Drawing.Color.Black;
            this._cToolStrip2.GripMargin = new System.Windows.Forms.Padding(0);
            this._cToolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._cToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsbtnmore,
            this.toolStripButton1});
            this._cToolStrip2.Location = new System.Drawing.Point(488, 2);
            this._cToolStrip2.Name = "_cToolStrip2";
            this._cToolStrip2.Size = new System.Drawing.Size(91, 25);
            this._cToolStrip2.TabIndex = 16;
            this._cToolStrip2.Text = "cToolStrip2";
            // 
            // _tsbtnmore
            // 
            this._tsbtnmore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._tsbtnmore.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsbtnmore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this._tsbtnmore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbtnmore.Name = "_tsbtnmore";
            this._tsbtnmore.Size = new System.Drawing.Size(48, 22);
            this._tsbtnmore.Text = "More...";
            this._tsbtnmore.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._tsbtnmore.Click += new System.EventHandler(this.tsbtnmore_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // _cboxcg
            // 
            this._cboxcg.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this._cboxcg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cboxcg.FormattingEnabled = true;
            this._cboxcg.Location = new System.Drawing.Point(2, 4);
            this._cboxcg.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this._cboxcg.Name = "_cboxcg";
            this._cboxcg.Size = new System.Drawing.Size(80, 22);
            this._cboxcg.TabIndex = 13;
            this._cboxcg.SelectedIndexChanged += new System.EventHandler(this.cboxcg_SelectedIndexChanged);
            // 
            // _chkfilter
            // 
            this._chkfilter.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this._chkfilter.AutoSize = true;
            this._chkfilter.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkfilter.ForeColor = System.Drawing.Color.Black;
            this._chkfilter.Location = new System.Drawing.Point(275, 6);
            this._chkfilter.Margin = new System.Windows.Forms.Padding(0);
            this._chkfilter.Name = "_chkfilter";
            this._chkfilter.Size = new System.Drawing.Size(82, 17);
            this._chkfilter.TabIndex = 14;
            this._chkfilter.Text = "Apply filter";
            this._chkfilter.UseVisualStyleBackColor = true;
            this._chkfilter.CheckedChanged += new System.EventHandler(this.chkfilter_CheckedChanged);
            // 
            // _cboindices
            // 
            this._cboindices.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this._cboindices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cboindices.FormattingEnabled = true;
            this._cboindices.Location = new System.Drawing.Point(89, 4);
            this._cboindices.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._cboindices.Name = "_cboindices";
            this._cboindices.Size = new System.Drawing.Size(133, 22);
            this._cboindices.TabIndex = 12;
            this._cboindices.SelectedIndexChanged += new System.EventHandler(this.cboindices_SelectedIndexChanged);
            // 
            // _btngo
            // 
            this._btngo.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this._btngo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btngo.Location = new System.Drawing.Point(226, 4);
            this._btngo.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this._btngo.Name = "_btngo";
            this._btngo.Size = new System.Drawing.Size(40, 22);
            this._btngo.TabIndex = 11;
            this._btngo.Text = "GO";
            this._btngo.UseVisualStyleBackColor = true;
            this._btngo.Click += new System.EventHandler(this.btngo_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this._tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.button1, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(581, 347);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(575, 281);
            this.panel1.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Right;
            this.button1.Location = new System.Drawing.Point(471, 320);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(107, 24);
            this.button1.TabIndex = 4;
            this.button1.Text = "Add to watchlist";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnAddToWatchlist_Click);
            // 
            // NewAnn
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "NewAnn";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(585, 351);
            _tableLayoutPanel1.ResumeLayout(false);
            _tableLayoutPanel1.PerformLayout();
            _cToolStrip1.ResumeLayout(false);
            _cToolStrip1.PerformLayout();
            _cToolStrip2.ResumeLayout(false);
            _cToolStrip2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Records the index choice. Choosing the separator steps back one item, which fires this
        /// handler again; a separator at 5 selects 4. The Go button turns orange to signal a
        /// pending filter, except when the index's token list is null.
        /// </summary>
        private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selidxname = _cboindices.SelectedItem.ToString();
            _selidx = _cboindices.SelectedIndex;
            if (_selidxname.StartsWith("____")) { _cboindices.SelectedIndex = _selidx - 1; }
            if (_selidxname != "All Markets")
            {
                _idxTokens = _selidxname == "Underlying Fno Scrips" ? Symbols.Symbols.CashInFO(_mid) : _mid == 3 ?
                    SIMap.MappedTokensList(_mid, _selidxname, "Cash") : SIMap.MappedTokensList(_mid, _selidxname);
                if (_idxTokens == null) return;
            }
            _btngo.BackColor = Color.Orange;
            _btngo.ForeColor = Color.Black;
        }

        /// <summary>
        /// A negative index is ignored. For a market, an inactive subscription shows a notice and
        /// disables the index combo, returning before the Go highlight; otherwise the market's
        /// indices and default are loaded.
        /// </summary>
        private void cboxcg_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_cboxcg.SelectedIndex < 0)
                return;
            _selxcg = _cboxcg.SelectedIndex;
            _selxcgname = _cboxcg.SelectedItem.ToString();
            _cboindices.Enabled = true;
            if (_selxcg < marketcount)
            {
                _mid = UC.GetMarketID(_selxcgname);
                if (!UC.IsActiveMarket(_mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + _selxcgname + Strings.Strings.Get("XCH"));
                    _cboindices.Items.Clear();
                    _cboindices.Enabled = false;
                    return;
                }
                PopulateIndexSectors();
                Setindices();
            }
            if (_chkfilter.Checked)
            {
                _btngo.BackColor = Color.Orange;
                _btngo.ForeColor = Color.Black;
            }

            // The block after this return runs only for the watchlist item: _mid becomes 0 and the
            // index combo lists the watchlists, with the first one selected when there is one.
            if (_selxcg < marketcount) return;
            {
                _mid = 0;
                _cboindices.Items.Clear();
                _cboindices.Items.AddRange(WList.GetWL());
                if (_cboindices.Items.Count > 0) _cboindices.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Toggling the checkbox applies at once, without Go: the filter state, tokens and rows are
        /// rebuilt, _r is reset, and row 0 is selected.
        /// </summary>
        private void chkfilter_CheckedChanged(object sender, EventArgs e)
        {
            Chkfiltermethod();
            GetTokens();
            UpdateAnnouncements();
            _r = 0;
            tbl_RowSelectionChanged(0);
        }

        /// <summary>
        /// Sets _isfilter and enables or disables the three filter controls together; unchecking
        /// also returns the Go button to theme colours.
        /// </summary>
        private void Chkfiltermethod()
        {
            if (_chkfilter.Checked)
            {
                _isfilter = true;
                _cboxcg.Enabled = true;
                _cboindices.Enabled = true;
                _btngo.Enabled = true;
            }
            else
            {
                _btngo.BackColor = backColor;
                _btngo.ForeColor = foreColor;
                _isfilter = false;
                _cboxcg.Enabled = false;
                _cboindices.Enabled = false;
                _btngo.Enabled = false;
            }
        }

        /// <summary>
        /// Applies the pending filter: clears the Go highlight, rebuilds the ticker list, then the
        /// rows, and selects row 0.
        /// </summary>
        private void btngo_Click(object sender, EventArgs e)
        {
            _btngo.BackColor = backColor;
            _btngo.ForeColor = foreColor;
            GetTokens();
            UpdateAnnouncements();
            _r = 0;
            tbl_RowSelectionChanged(0);
        }

        private void btnAddToWatchlist_Click(object sender, EventArgs e)
        {
            var swl = new SelectWatchListDialog(true);
            if (swl.ShowDialog() != DialogResult.OK || swl.SelectedWLName == "") return;
            new SymbolsSelection(new List<int> { _token }, swl.SelectedWLName).ShowDialog();
        }

        #endregion

        /// <summary>
        /// Opens the full announcements window only when the ANN feature is accepted.
        /// </summary>
        private void tsbtnpopout_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("ANN"))
                WorkSpace.Manager.Create("FrmAnnouncements", null, WindowsBound.Get("FrmAnnouncements"));
        }

      
    }
}
