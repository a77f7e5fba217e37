/*
 * Downloads board-meeting announcements for each exchange, sorts them into today, tomorrow and
 * forthcoming buckets keyed by exchange, and shows the filtered rows as one accordion panel per
 * symbol and exchange. Choosing a symbol source runs BuildSymbolDict and then RefreshData, which
 * starts one download per exchange; each completion runs ProcessData on the UI thread, then
 * RebuildTokLists and RebuildAccordion. The tab buttons and the search box only re-run
 * RebuildAccordion over the cached buckets and never download. RebuildAccordion reads shared state
 * that the selection handler must set first: _mid, selectedExchange, _idxticker, HoldingsList,
 * _searchFilter and _currentTab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Strings;
using Symbols;
using WL;

namespace Prog
{
    public class NewBoardMeetings : UserControl
    {
        /// <summary>
        /// One parsed announcement line. The tab-separated columns 0 to 4 become SeqNo, Ticker,
        /// HeadLine, BmLink and MeetingDate, and Token is looked up from the ticker.
        /// </summary>
        public class BoardMeetingData
        {
            /// <summary>
            /// Looked up through BMHelperProcess.GetToken. RebuildTokLists ignores values of zero
            /// or below, so a row without a token can still be shown but is never offered to a
            /// watchlist.
            /// </summary>
            public readonly int Token;
            public readonly string BmLink = "";
            public readonly string HeadLine = "";
            /// <summary>
            /// Kept as a yyyyMMdd string. ProcessData compares it as text with today and tomorrow,
            /// and GetTime parses it only to order rows.
            /// </summary>
            public readonly string MeetingDate = "";
            public string SeqNo = "0";
            public readonly string Ticker = "";
            public readonly string Xchg = "";

            public BoardMeetingData(string exchange, string seq, string tick, string headLine, string bmlink, string mdate, int token)
            {
                Xchg = exchange;
                SeqNo = seq;
                Ticker = tick;
                HeadLine = headLine;
                BmLink = bmlink;
                MeetingDate = mdate;
                Token = token;
            }
        }

        // ── 3 cached download collections ───────────────────────────────────
        private readonly Dictionary<string, List<BoardMeetingData>> _bmTodayData;
        /// <summary>
        /// All three maps use the key "NSE" or "BSE" captured in LoadMarketData, so a download for
        /// one exchange replaces only that exchange's lists and keeps the other's cached rows.
        /// </summary>
        private readonly Dictionary<string, List<BoardMeetingData>> _bmTomorrowData;
        private readonly Dictionary<string, List<BoardMeetingData>> _bmForthComingData;

        /// <summary>
        /// Distinct positive tokens for each tab, merged across both exchanges and rebuilt after
        /// every download. Add to Watchlist uses these lists, so the market, holdings and search
        /// filters do not narrow them.
        /// </summary>
        private readonly List<int> _bmTodayToks, _bmTomorrowToks, _bmForthComeToks;
        /// <summary>
        /// Sent with false to stop pnlContent from repainting while many panels move, and with true
        /// to allow repainting again.
        /// </summary>
        private const int WM_SETREDRAW = 0x0B;

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        // ── Filter state ─────────────────────────────────────────────────────
        private int _mid;
        /// <summary>
        /// The number of combo entries that are markets; watchlist names and "My Holdings" are
        /// added after them.
        /// </summary>
        private int _marketCount;
        private int _currentTab; // 0=Today, 1=Tomorrow, 2=Forthcoming
        /// <summary>
        /// Set by the token callback of any accordion panel, together with the context menu's
        /// selected token.
        /// </summary>
        private int _selectedToken;
        /// <summary>
        /// Filled only when the OMS vendor is ki; RebuildAccordion matches it only while "My
        /// Holdings" is selected.
        /// </summary>
        List<string> HoldingsList = new List<string>();

        // ── UI colour fields ─────────────────────────────────────────────────
        private Color foreColor;
        private Color backColor;
        private Color backColor2;
        private Color selectedTabBtnBackColor;
        readonly SymCMenu _cMenuSym = new SymCMenu();
        Color black1 = Color.FromArgb(37, 37, 38), black2 = Color.FromArgb(59, 59, 59),
              white1 = Color.FromArgb(240, 244, 248), white2 = Color.FromArgb(228, 231, 235);

        /// <summary>
        /// Tokens, and the tickers resolved from them, for the selected market list or watchlist.
        /// RebuildAccordion matches _idxticker only when no single exchange is selected.
        /// </summary>
        private List<int> _idxtok = new List<int>();
        private List<string> _idxticker = new List<string>();
        /// <summary>
        /// Holds the market name while the combo index is in the market range, and is empty for
        /// watchlists and holdings. Empty means both exchanges are downloaded.
        /// </summary>
        string selectedExchange = string.Empty;
        String _exchangeKey = string.Empty;
        /// <summary>
        /// Stored upper-cased so it can be compared with upper-cased tickers.
        /// </summary>
        private string _searchFilter = "";
        private List<BoardMeetingData> filteredData = new List<BoardMeetingData>();
        /// <summary>
        /// Key is "Ticker|Xchg". A rebuild only hides panels and reuses them; they are removed and
        /// disposed only when the symbol source changes.
        /// </summary>
        private readonly Dictionary<string, AccordionPanel> _accordionCache = new Dictionary<string, AccordionPanel>(StringComparer.Ordinal);

        public NewBoardMeetings()
        {
            InitializeComponent();

            // These must exist before InitializeSymbolSource runs. Its SelectedIndex assignment
            // raises SelectedIndexChanged, which starts downloads whose results are written into
            // these maps.
            _bmTodayData = new Dictionary<string, List<BoardMeetingData>>();
            _bmTomorrowData = new Dictionary<string, List<BoardMeetingData>>();
            _bmForthComingData = new Dictionary<string, List<BoardMeetingData>>();
            _bmTodayToks = new List<int>();
            _bmTomorrowToks = new List<int>();
            _bmForthComeToks = new List<int>();
            _idxtok = new List<int>();
            _idxticker = new List<string>();

            InitializeSymbolSource();
            ApplyTheme();
            // Removed again in OnHandleDestroyed, so a destroyed panel no longer receives theme
            // changes.
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        void ThemeChanged(object obj) => ApplyTheme();

        /// <summary>
        /// Theme id 0 selects the dark palette and any other id the light one. The colours are
        /// stored in fields so that panels built later use the same values. They are pushed to
        /// cached accordions and to the tab buttons, and any exception is logged and not rethrown.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {
                if (lblSymbolSource == null) return;
                bool dark = Core.Table.Themes.CurrentThemeId() == 0;
                foreColor = dark ? Color.White : Color.Black;
                backColor = dark ? Color.Black : Color.White;
                backColor2 = dark ? black1 : white1;
                selectedTabBtnBackColor = dark ? Color.DarkGray : Color.LightGray;
                BackColor = backColor;
                ForeColor = foreColor;
                SetAccordionColors(backColor2, backColor, foreColor);
                // Update tab button colors
                UpdateTabStyles();
                Invalidate();
            }
            catch (Exception ex) { Logs.Error("NewSnapObjDisposed, can't apply theme: " + ex.Message); }
        }

        /// <summary>
        /// Resets all three tab buttons to the unselected look; UpdateTabStyles then highlights the
        /// active one.
        /// </summary>
        private void SetBtnColors(Color foreColor, Color backColor2)
        {
            btnToday.BackColor = backColor2;
            btnTomorrow.BackColor = backColor2;
            btnForthcoming.BackColor = backColor2;

            btnForthcoming.ForeColor = foreColor;
            btnTomorrow.ForeColor = foreColor;
            btnToday.ForeColor = foreColor;
        }

        // ── Symbol source combo ───────────────────────────────────────────────

        void InitializeSymbolSource()
        {
            // The order of the entries matters: markets first, then watchlists, then "My
            // Holdings". Other methods compare SelectedIndex with _marketCount to tell
            // a market entry from a watchlist entry.
            cmbSymbolSource.Items.Clear();
            _marketCount = UC.GetBrokerMktCount();
            // When the broker reports 3 markets, only the first two are listed.
            if (_marketCount == 3)
            {
                _marketCount = UC.GetBrokerMktCount() - 1;
            }


            for (int i = 0; i < _marketCount; i++)
            {
                string mname = UC.GetMarketName(UC.GetBrokerMktID(i));
                cmbSymbolSource.Items.Add(mname);
            }

            // Removed by name after the loop, so it is dropped whatever its position.
            cmbSymbolSource.Items.Remove("MCX");
            cmbSymbolSource.Items.AddRange(WList.GetWL());
            if (TradeFactory.OmsVendorInitialized == OmsVendor.ki)
            {
                cmbSymbolSource.Items.Add("My Holdings");
                HoldingsList = TradeFactory.GetHoldingsSymbolList();
            }
            // Setting SelectedIndex raises SelectedIndexChanged, which builds the symbol list and
            // starts the first downloads. The configured default is used only if it is a valid
            // index; otherwise the first entry is selected.
            if (cmbSymbolSource.Items.Count > LoginManager.SetDefaultExchangeID)
                cmbSymbolSource.SelectedIndex = LoginManager.SetDefaultExchangeID;
            else
                cmbSymbolSource.SelectedIndex = 0;
        }

        /// <summary>
        /// RefreshData runs here a second time after the handler has already run during
        /// construction, so both exchanges can be downloaded twice at startup. The resize and
        /// search handlers are attached only once, because OnLoad runs once per control.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshData();
            this.DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            Logs.WriteFeatureCount("BOARDMEETINGS");

            // Keeps every child Panel 10 px narrower than the scrollable area. ResumeLayout(false)
            // avoids a full layout pass on each resize step.
            pnlContent.Resize += (s, ev) =>
            {
                pnlContent.SuspendLayout();
                int newWidth = pnlContent.DisplayRectangle.Width;

                foreach (Control c in pnlContent.Controls)
                {
                    if (c is Panel)
                        c.Width = newWidth - 10;
                }
                pnlContent.ResumeLayout(false);
            };

            searchBarControl1.SearchTriggered += (s, text) =>
            {
                // A search only re-filters the cached buckets; it starts no download.
                _searchFilter = text.ToUpper();
                RebuildAccordion();
            };
        }

        /// <summary>
        /// Picks the token source from the combo position. Market entries use Symbols lookups for
        /// _mid, where _mid 3 gives derivative tokens and any other value gives cash tokens. Later
        /// entries are treated as watchlist names. The tokens are then turned into tickers, and
        /// tokens with an empty ticker are dropped.
        /// </summary>
        void BuildSymbolDict(string idxName)
        {
            if (string.IsNullOrEmpty(idxName)) return;
            try
            {
                if (this.cmbSymbolSource.SelectedIndex >= 0 && this.cmbSymbolSource.SelectedIndex < _marketCount)
                {
                    if (cmbSymbolSource.SelectedIndex == 0 && idxName == "All Markets")
                    {
                        _idxtok = _mid == 3 ? Symbols.Symbols.FODerivative(_mid) : Symbols.Symbols.CashTokens(_mid);
                    }
                    else if (idxName == "Underlying FnO Scrips")
                    {
                        _idxtok = Symbols.Symbols.CashInFO(_mid);
                    }
                    else
                    {
                        _idxtok = Symbols.SIMap.MappedTokensList(_mid, idxName);
                    }
                }
                else
                    _idxtok = WList.GetWLItems(idxName);

                // When the lookup returns null, _idxticker keeps the tickers of the previous
                // selection.
                if (_idxtok == null)
                    return;

                _idxticker = new List<string>();
                string ticker;

                foreach (int tok in _idxtok)
                {
                    ticker = Symbols.Symbols.Ticker(tok);
                    if (ticker == "") continue;
                    _idxticker.Add(ticker);
                }
            }
            catch (Exception ex) { Logs.Error("Boardmeetings: Error building symbol dictionary: " + ex.Message); }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            EventManager.Remove("ThemeChanged", ThemeChanged);
        }

        /// <summary>
        /// Relies on SetBtnColors clearing all three buttons first, so exactly one stays
        /// highlighted. A _currentTab outside 0 to 2 leaves none highlighted.
        /// </summary>
        void UpdateTabStyles()
        {
            SetBtnColors(foreColor, backColor2);
            Button selectedBtn = null;
            switch (_currentTab)
            {
                case 0: selectedBtn = btnToday; break;
                case 1: selectedBtn = btnTomorrow; break;
                case 2: selectedBtn = btnForthcoming; break;
            }
            if (selectedBtn != null)
                selectedBtn.BackColor = selectedTabBtnBackColor;
        }

        /// <summary>
        /// The tab handlers only change which bucket RebuildAccordion reads; the cached data is
        /// reused.
        /// </summary>
        private void btnToday_Click(object sender, EventArgs e)
        {
            _currentTab = 0;
            UpdateTabStyles();
            RebuildAccordion();
        }

        private void btnTomorrow_Click(object sender, EventArgs e)
        {
            _currentTab = 1;
            UpdateTabStyles();
            RebuildAccordion();
        }

        private void btnForthcoming_Click(object sender, EventArgs e)
        {
            _currentTab = 2;
            UpdateTabStyles();
            RebuildAccordion();
        }

        /// <summary>
        /// Index 1 means NSE and index 2 the other exchange, matching the key chosen in
        /// LoadMarketData. Example: a watchlist leaves selectedExchange empty and gives {1, 2};
        /// "NSE" gives {1}; any other market name gives {2}.
        /// </summary>
        List<int> GetExchangeIndexToLoad(string selectedSource)
        {
            if (selectedSource == "My Holdings" || selectedExchange == string.Empty)
                return new List<int>() { 1, 2 };
            if (selectedExchange == "NSE")
                return new List<int>() { 1 };
            return new List<int>() { 2 };
        }

        private void cmbSymbolSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every cached panel is disposed because the set of symbol groups depends on the
            // source.
            filteredData.Clear();

            foreach (var acc in _accordionCache.Values)
            {
                pnlContent.Controls.Remove(acc);
                acc.Dispose();
            }
            _accordionCache.Clear();


            // _mid, selectedExchange and the ticker list must be set before RefreshData, because
            // BuildSymbolDict reads _mid and RebuildAccordion filters on the other two. A
            // watchlist or holdings entry keeps the last market's _mid.
            if (cmbSymbolSource.SelectedIndex < _marketCount) _mid = UC.GetBrokerMktID(cmbSymbolSource.SelectedIndex);
            if (this.cmbSymbolSource.SelectedIndex < _marketCount)
                selectedExchange = this.cmbSymbolSource.SelectedItem.ToString();
            else
                selectedExchange = string.Empty;
            BuildSymbolDict(this.cmbSymbolSource.SelectedItem.ToString());

            RefreshData();
        }

        /// <summary>
        /// Does nothing while nothing is selected. Results arrive asynchronously, one ProcessData
        /// call per exchange.
        /// </summary>
        void RefreshData()
        {
            if (cmbSymbolSource.SelectedIndex < 0)
                return;

            string selectedSource = cmbSymbolSource.SelectedItem.ToString();

            foreach (int exchangeIndex in GetExchangeIndexToLoad(selectedSource))
                LoadMarketData(exchangeIndex);
        }

        /// <summary>
        /// An unsubscribed market shows a message and starts no download, so its previously cached
        /// rows stay in place.
        /// </summary>
        void LoadMarketData(int exchangeIndex)
        {
            if (!UC.IsActiveMarket(exchangeIndex))
            {
                string _xchg = UC.GetMarketName(exchangeIndex);
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _xchg + " " + Strings.Strings.Get("XCH"));
                return;
            }
            // Captured for each call, so each completion files its rows under its own exchange
            // even when both downloads run at the same time.
            string capturedKey = exchangeIndex == 1 ? "NSE" : "BSE";
            CWC wc = new CWC();
            wc.DownloadDataCompleted += (sender, e) =>
            {
                string data = BMHelperProcess.wc_DownloadDataCompleted(sender, e);
                // The completion can arrive off the UI thread, and ProcessData changes controls,
                // so it is queued to the UI thread with BeginInvoke.
                if (InvokeRequired)
                    BeginInvoke(new Action(() => ProcessData(data, capturedKey)));
                else
                    ProcessData(data, capturedKey);
            };
            BMHelperProcess.DownloadProcess(exchangeIndex, wc);
        }

        /// <summary>
        /// Returns false for empty data, an empty key or a parse exception. Only the lists for this
        /// key are cleared, and rows of the other exchange stay.
        /// </summary>
        bool ProcessData(string d, string key)
        {
            if (string.IsNullOrEmpty(d)) return false;

            if (string.IsNullOrEmpty(key)) return false;

            if (_bmTodayData.ContainsKey(key))
                _bmTodayData[key].Clear();
            if (_bmTomorrowData.ContainsKey(key))
                _bmTomorrowData[key].Clear();
            if (_bmForthComingData.ContainsKey(key))
                _bmForthComingData[key].Clear();

            if (!_bmTodayData.ContainsKey(key))
                _bmTodayData.Add(key, new List<BoardMeetingData>());
            if (!_bmTomorrowData.ContainsKey(key))
                _bmTomorrowData.Add(key, new List<BoardMeetingData>());
            if (!_bmForthComingData.ContainsKey(key))
                _bmForthComingData.Add(key, new List<BoardMeetingData>());

            bool retVal = true;

            // A row whose date equals the formatted CurrentDate goes to Today, one day later goes
            // to Tomorrow, and anything else goes to Forthcoming, including past or malformed
            // dates.
            DateTime currentDate = LoginManager.CurrentDate;
            DateTime nextDate = currentDate.AddDays(1);
            string currStr = currentDate.ToString("yyyyMMdd");
            string nextStr = nextDate.ToString("yyyyMMdd");

            try
            {
                using (StringReader sr = new StringReader(d))
                {
                    string content = sr.ReadToEnd();
                    if (content != null)
                    {
                        // Lines are split on CRLF only, and empty fields are dropped, so an empty
                        // middle column moves the later columns down one position.
                        string[] lines = content.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string l in lines)
                        {
                            string[] sub = l.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                            // A line with fewer than five fields is skipped and the later lines
                            // are still read. The token is resolved in the exchange the line came
                            // from, with series "EQ".
                            if (sub.Length < 5) continue;
                            int tvalue = BMHelperProcess.GetToken(UC.GetMarketID(key), sub[1].Trim(), "EQ");
                            string mDate = sub[4].Trim();

                            if (mDate == currStr)
                                _bmTodayData[key].Add(new BoardMeetingData(key, sub[0].Trim(), sub[1].Trim(), sub[2].Trim(), sub[3].Trim(), mDate, tvalue));
                            else if (mDate == nextStr)
                                _bmTomorrowData[key].Add(new BoardMeetingData(key, sub[0].Trim(), sub[1].Trim(), sub[2].Trim(), sub[3].Trim(), mDate, tvalue));
                            else
                                _bmForthComingData[key].Add(new BoardMeetingData(key, sub[0].Trim(), sub[1].Trim(), sub[2].Trim(), sub[3].Trim(), mDate, tvalue));
                        }
                        // Only Forthcoming needs sorting, because every Today or Tomorrow row
                        // shares one date. Unparseable dates become DateTime.MinValue and sort
                        // first.
                        _bmForthComingData[key].Sort((a, b) => GetTime(a.MeetingDate).CompareTo(GetTime(b.MeetingDate)));
                    }
                }
                RebuildTokLists();
            }
            catch (Exception ex)
            {
                retVal = false;
                Logs.Write(ex);
            }

            // Runs even after a failure, so a partial parse is still shown.
            RebuildAccordion();
            return retVal;
        }

        /// <summary>
        /// Walks both exchanges' lists for each tab, and the Contains check keeps each token once.
        /// </summary>
        private void RebuildTokLists()
        {
            _bmTodayToks.Clear();
            _bmTomorrowToks.Clear();
            _bmForthComeToks.Clear();

            foreach (var group in _bmTodayData.Values)
                foreach (var m in group)
                    if (m.Token > 0 && !_bmTodayToks.Contains(m.Token))
                        _bmTodayToks.Add(m.Token);

            foreach (var group in _bmTomorrowData.Values)
                foreach (var m in group)
                    if (m.Token > 0 && !_bmTomorrowToks.Contains(m.Token))
                        _bmTomorrowToks.Add(m.Token);

            foreach (var group in _bmForthComingData.Values)
                foreach (var m in group)
                    if (m.Token > 0 && !_bmForthComeToks.Contains(m.Token))
                        _bmForthComeToks.Add(m.Token);
        }

        /// <summary>
        /// Builds the visible list in this order: source filter, then search filter, then grouping,
        /// then layout.
        /// </summary>
        private void RebuildAccordion()
        {
            // 1. Collect current tab data
            List<BoardMeetingData> all = new List<BoardMeetingData>();
            var tabData = _currentTab == 0 ? _bmTodayData
                        : _currentTab == 1 ? _bmTomorrowData
                        : _bmForthComingData;

            // With no single exchange selected, "My Holdings" uses a case-insensitive exact
            // match, so a holding "ABC" does not match "ABCD". Other sources need an exact ticker
            // match. If neither list has entries, the result stays empty and "No meetings found"
            // is shown.
            if (selectedExchange == string.Empty)
            {
                if (HoldingsList != null && HoldingsList.Count > 0 && cmbSymbolSource.SelectedItem?.ToString() == "My Holdings")
                {
                    var upperFilters = HoldingsList.Select(f => f.ToUpper()).ToList();
                    all = tabData.Values.SelectMany(x => x).Where(m =>
                        upperFilters.Any(f => m.Ticker.ToUpper() == f)).ToList();
                }
                else if (_idxticker != null && _idxticker.Count > 0)
                    all = tabData.Values.SelectMany(x => x).Where(m => _idxticker.Any(f => m.Ticker == f)).ToList();
            }
            else
            {
                // The exchange may have no list yet while its download is pending, so nothing is
                // added in that case.
                if (tabData.TryGetValue(selectedExchange, out var itemsList))
                    all.AddRange(itemsList);
            }

            // 2. Apply search filter
            if (!string.IsNullOrEmpty(_searchFilter))
            {
                string filter = _searchFilter;
                all = all.Where(m => m.Ticker.ToUpper().Contains(filter)).ToList();
            }

            filteredData = all;

            // 3. Group by exchange+symbol, ordered by earliest meeting date
            var grouped = filteredData
                .GroupBy(m => new { m.Ticker, m.Xchg })
                .OrderBy(g => g.Min(m => GetTime(m.MeetingDate)))
                .ToList();

            // 4. Suspend drawing for fast UI update
            SendMessage(pnlContent.Handle, WM_SETREDRAW, false, 0);
            // Resetting the scroll position to the top lets the Location values below count from
            // zero. The finally block restores layout and redraw even after the early return for
            // an empty list.
            pnlContent.SuspendLayout();
            pnlContent.AutoScrollPosition = new Point(0, 0);

            try
            {
                // Hide all first
                foreach (var acc in _accordionCache.Values)
                    acc.Visible = false;
                // Removing old labels keeps at most one empty-state label. Accordion panels are
                // only hidden, so they can be reused.
                for (int i = pnlContent.Controls.Count - 1; i >= 0; i--)
                {
                    if (pnlContent.Controls[i] is Label)
                        pnlContent.Controls.RemoveAt(i);
                }
                if (grouped.Count == 0)
                {
                    Label emptyLbl = new Label
                    {
                        Text = "No meetings found",
                        AutoSize = true,
                        Location = new Point(10, 10),
                        ForeColor = SystemColors.GrayText
                    };
                    pnlContent.Controls.Add(emptyLbl);
                    return;
                }

                int y = 0;
                int panelWidth = pnlContent.Width - 30;

                foreach (var group in grouped)
                {
                    string cacheKey = group.Key.Ticker + "|" + group.Key.Xchg;

                    // A panel is created only the first time a ticker and exchange pair appears.
                    // Its callbacks set the selected token or open the clicked row's link.
                    // LayoutChanged restacks all visible panels.
                    if (!_accordionCache.TryGetValue(cacheKey, out AccordionPanel acc))
                    {
                        acc = new AccordionPanel(
                            group.Key.Ticker,
                            group.Key.Xchg,
                            tok =>
                            {
                                _selectedToken = tok;
                                _cMenuSym.selectedToken = tok;
                            },
                            data => CallUrl(data)
                        );
                        acc.LayoutChanged += (s, e) => RearrangeAccordionItems();

                        _accordionCache[cacheKey] = acc;
                        pnlContent.Controls.Add(acc);
                    }

                    // The theme is applied again on every pass because a reused panel may have
                    // been built with older colours.
                    acc.Update(group.ToList());
                    acc.ApplyTheme(backColor2, backColor, foreColor);
                    acc.Width = panelWidth - 10;
                    acc.Location = new Point(8, y);
                    acc.Visible = true;

                    // Panels are stacked with no gap; each one starts where the previous one's
                    // height ends.
                    y += acc.Height;
                }
            }
            finally
            {
                // Resume drawing
                pnlContent.ResumeLayout(true);
                SendMessage(pnlContent.Handle, WM_SETREDRAW, true, 0);
                pnlContent.Refresh(); // updates scrollbar accurately
            }
        }

        public void SetAccordionColors(Color headerColor, Color contentColor, Color forecolor)
        {
            foreach (AccordionPanel p in _accordionCache.Values)
                p.ApplyTheme(headerColor, contentColor, forecolor);
        }

        /// <summary>
        /// Restacks the visible panels in the order they stand, top to bottom, which is the order
        /// RebuildAccordion laid them out in. scrollY is zero or negative, so the current view
        /// stays put: if the view is scrolled 120 px down, the first panel is placed at y = -120.
        /// </summary>
        private void RearrangeAccordionItems()
        {
            SendMessage(pnlContent.Handle, WM_SETREDRAW, false, 0);
            pnlContent.SuspendLayout();
            try
            {
                int scrollY = pnlContent.AutoScrollPosition.Y;
                int y = 0;
                int panelWidth = pnlContent.Width - 30;

                foreach (Control c in pnlContent.Controls.Cast<Control>().OrderBy(p => p.Top).ToList())
                {
                    if (c is AccordionPanel && c.Visible)
                    {
                        c.Location = new Point(8, y + scrollY);
                        c.Width = panelWidth - 10;

                        y += c.Height;
                    }
                }
            }
            finally
            {
                pnlContent.ResumeLayout(true);
                SendMessage(pnlContent.Handle, WM_SETREDRAW, true, 0);
                pnlContent.Refresh();
            }

        }



        /// <summary>
        /// Strings shorter than 8 characters return DateTime.Now. A failed parse leaves dt at
        /// DateTime.MinValue, and a null value throws.
        /// </summary>
        static DateTime GetTime(string val)
        {
            if (val.Length < 8) return DateTime.Now;
            DateTime.TryParseExact(val, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out DateTime dt);
            return dt;
        }

        /// <summary>
        /// Links ending in "XML", in any case, open in BMWebForm. Other links are parsed as Uri and
        /// launched only for http or https. A malformed or relative link throws UriFormatException,
        /// which is logged.
        /// </summary>
        static void CallUrl(BoardMeetingData obj)
        {
            string url = obj.BmLink;
            try
            {
                if (url.ToUpper().EndsWith("XML"))
                {
                    var bmWebFrom = new BMWebForm();
                    bmWebFrom.LoadXmlAndDisplay(url);
                    bmWebFrom.Show();
                    bmWebFrom.BringToFront();
                }
                else
                {
                    Uri uri = new Uri(url);
                    if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                        Process.Start(uri.ToString());
                    else
                        Logs.Error("Boardmeetings: unsupported link scheme: " + uri.Scheme);
                }

            }
            catch (Exception ex) { Logs.Write(ex); }
        }

        /// <summary>
        /// Disables Refresh for 120000 ms, which is two minutes, until timer1 fires once.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            filteredData.Clear();

            if (string.IsNullOrEmpty(cmbSymbolSource.SelectedItem?.ToString())) return;
            RefreshData();
            timer1.Interval = 120000;
            btnRefresh.Enabled = false;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Acts as a one-shot timer: the first tick re-enables the button and stops the timer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            btnRefresh.Enabled = true;
            timer1.Enabled = false;
        }

        /// <summary>
        /// Offers every positive token of the active tab from both exchanges, whatever the source
        /// or search filter. An empty list, a cancelled dialog or an empty watchlist name ends the
        /// method without a change.
        /// </summary>
        private void btnAddToWatchlist_Click(object sender, EventArgs e)
        {
            List<int> _tokens = null;
            switch (_currentTab)
            {
                case 0: _tokens = _bmTodayToks; break;
                case 1: _tokens = _bmTomorrowToks; break;
                case 2: _tokens = _bmForthComeToks; break;
            }
            if (_tokens == null || _tokens.Count == 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            var dialog = new SelectWatchListDialog(true);
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            string profileName = dialog.SelectedWLName;
            if (profileName == "") return;
            SymbolsSelection frm = new SymbolsSelection(_tokens, profileName);
            frm.ShowDialog();

        }

        private IContainer components;
        private Panel pnlTop;
        private ComboBox cmbSymbolSource;
        private Panel pnlContent;
        private Panel pnlBottom;
        private Button btnRefresh;
        private Button btnAddToWatchlist;
        private System.Windows.Forms.Timer timer1;
        private Label lblSymbolSource;
        private Panel pnlTabs;
        private Core.RoundedBtn btnForthcoming;
        private Core.RoundedBtn btnTomorrow;
        private Core.RoundedBtn btnToday;
        private Core.SearchBarControl searchBarControl1;

        /// <summary>
        /// components owns timer1, so disposing it also stops the refresh timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooks cmbSymbolSource.SelectedIndexChanged here. That is why the SelectedIndex
        /// assignment in InitializeSymbolSource already runs the selection handler during
        /// construction.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pnlTop = new Panel();
            searchBarControl1 = new Core.SearchBarControl();
            lblSymbolSource = new Label();
            pnlTabs = new Panel();
            btnForthcoming = new Core.RoundedBtn();
            btnTomorrow = new Core.RoundedBtn();
            btnToday = new Core.RoundedBtn();
            cmbSymbolSource = new ComboBox();
            pnlContent = new Panel();
            pnlBottom = new Panel();
            btnRefresh = new Button();
            btnAddToWatchlist = new Button();
            timer1 = new System.Windows.Forms.Timer(components);
            pnlTop.SuspendLayout();
            pnlTabs.SuspendLayout();
            pnlBottom.SuspendLayout();
            SuspendLayout();
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(searchBarControl1);
            pnlTop.Controls.Add(lblSymbolSource);
            pnlTop.Controls.Add(pnlTabs);
            pnlTop.Controls.Add(cmbSymbolSource);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(2, 2);
            pnlTop.Name = "pnlTop";
            pnlTop.Padding = new Padding(8);
            pnlTop.Size = new Size(760, 50);
            pnlTop.TabIndex = 0;
            // 
            // searchBarControl1
            // 
            searchBarControl1.Location = new Point(112, 16);
            searchBarControl1.Name = "searchBarControl1";
            searchBarControl1.Padding = new Padding(1);
            searchBarControl1.PlaceholderText = "Search by Symbol";
            searchBarControl1.Size = new Size(255, 23);
            searchBarControl1.TabIndex = 7;
            // 
            // lblSymbolSource
            // 
            lblSymbolSource.AutoSize = true;
            lblSymbolSource.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSymbolSource.Location = new Point(11, 2);
            lblSymbolSource.Name = "lblSymbolSource";
            lblSymbolSource.Size = new Size(82, 13);
            lblSymbolSource.TabIndex = 6;
            lblSymbolSource.Text = "Symbol Source";
            // 
            // pnlTabs
            // 
            pnlTabs.Controls.Add(btnForthcoming);
            pnlTabs.Controls.Add(btnTomorrow);
            pnlTabs.Controls.Add(btnToday);
            pnlTabs.Dock = DockStyle.Right;
            pnlTabs.Location = new Point(458, 8);
            pnlTabs.Name = "pnlTabs";
            pnlTabs.Padding = new Padding(8, 4, 8, 4);
            pnlTabs.Size = new Size(294, 34);
            pnlTabs.TabIndex = 5;
            // 
            // btnForthcoming
            // 
            btnForthcoming.BackColor = Color.LightGray;
            btnForthcoming.BorderColor = Color.White;
            btnForthcoming.BorderRadius = 4;
            btnForthcoming.BorderWidth = 0;
            btnForthcoming.Cursor = Cursors.Hand;
            btnForthcoming.FlatStyle = FlatStyle.Flat;
            btnForthcoming.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnForthcoming.ForeColor = Color.Black;
            btnForthcoming.Location = new Point(198, 4);
            btnForthcoming.Name = "btnForthcoming";
            btnForthcoming.Size = new Size(89, 26);
            btnForthcoming.TabIndex = 2;
            btnForthcoming.Text = "Forthcoming";
            btnForthcoming.UseVisualStyleBackColor = false;
            btnForthcoming.Click += btnForthcoming_Click;
            // 
            // btnTomorrow
            // 
            btnTomorrow.BackColor = Color.LightGray;
            btnTomorrow.BorderColor = Color.White;
            btnTomorrow.BorderRadius = 6;
            btnTomorrow.BorderWidth = 0;
            btnTomorrow.Cursor = Cursors.Hand;
            btnTomorrow.FlatStyle = FlatStyle.Flat;
            btnTomorrow.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnTomorrow.ForeColor = Color.Black;
            btnTomorrow.Location = new Point(100, 4);
            btnTomorrow.Name = "btnTomorrow";
            btnTomorrow.Size = new Size(93, 26);
            btnTomorrow.TabIndex = 1;
            btnTomorrow.Text = "Tomorrow";
            btnTomorrow.UseVisualStyleBackColor = false;
            btnTomorrow.Click += btnTomorrow_Click;
            // 
            // btnToday
            // 
            btnToday.BackColor = Color.LightGray;
            btnToday.BorderColor = Color.White;
            btnToday.BorderRadius = 6;
            btnToday.BorderWidth = 0;
            btnToday.Cursor = Cursors.Hand;
            btnToday.FlatStyle = FlatStyle.Flat;
            btnToday.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnToday.ForeColor = Color.Black;
            btnToday.Location = new Point(7, 4);
            btnToday.Name = "btnToday";
            btnToday.Size = new Size(89, 26);
            btnToday.TabIndex = 0;
            btnToday.Text = "Today";
            btnToday.UseVisualStyleBackColor = false;
            btnToday.Click += btnToday_Click;
            // 
            // cmbSymbolSource
            // 
            cmbSymbolSource.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSymbolSource.FormattingEnabled = true;
            cmbSymbolSource.Location = new Point(11, 18);
            cmbSymbolSource.Name = "cmbSymbolSource";
            cmbSymbolSource.Size = new Size(95, 21);
            cmbSymbolSource.TabIndex = 1;
            cmbSymbolSource.SelectedIndexChanged += cmbSymbolSource_SelectedIndexChanged;
            // 
            // pnlContent
            // 
            pnlContent.AutoScroll = true;
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Location = new Point(2, 52);
            pnlContent.Margin = new Padding(0);
            pnlContent.Name = "pnlContent";
            pnlContent.Padding = new Padding(4);
            pnlContent.Size = new Size(760, 339);
            pnlContent.TabIndex = 2;
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(btnRefresh);
            pnlBottom.Controls.Add(btnAddToWatchlist);
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Location = new Point(2, 391);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Padding = new Padding(8);
            pnlBottom.Size = new Size(760, 30);
            pnlBottom.TabIndex = 3;
            // 
            // btnRefresh
            // 
            btnRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRefresh.BackColor = Color.DarkGray;
            btnRefresh.FlatStyle = FlatStyle.System;
            btnRefresh.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnRefresh.ForeColor = Color.Black;
            btnRefresh.Location = new Point(674, 3);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(86, 23);
            btnRefresh.TabIndex = 1;
            btnRefresh.Text = "Refresh";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // btnAddToWatchlist
            // 
            btnAddToWatchlist.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAddToWatchlist.BackColor = Color.DarkGray;
            btnAddToWatchlist.FlatStyle = FlatStyle.System;
            btnAddToWatchlist.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnAddToWatchlist.ForeColor = Color.Black;
            btnAddToWatchlist.Location = new Point(548, 3);
            btnAddToWatchlist.Name = "btnAddToWatchlist";
            btnAddToWatchlist.Size = new Size(120, 23);
            btnAddToWatchlist.TabIndex = 0;
            btnAddToWatchlist.Text = "Add to Watchlist";
            btnAddToWatchlist.UseVisualStyleBackColor = true;
            btnAddToWatchlist.Click += btnAddToWatchlist_Click;
            // 
            // timer1
            // 
            timer1.Interval = 120000;
            timer1.Tick += timer1_Tick;
            // 
            // NewBoardMeetings
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlContent);
            Controls.Add(pnlBottom);
            Controls.Add(pnlTop);
            Margin = new Padding(0);
            Name = "NewBoardMeetings";
            Padding = new Padding(2);
            Size = new Size(764, 423);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            pnlTabs.ResumeLayout(false);
            pnlBottom.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
