/*
 * Displays seven support and resistance levels, from the third resistance down to the third
 * support, in grids that read one RSIData object per timeframe. CalculateRSLevels fetches the
 * level strings for the selected timeframe, and ParseDailyData turns them into floats in the
 * matching RSIData. The paint callbacks then read that object together with the shared _price
 * string to format and colour each cell. Symbol, index, price and font events change Token, _price
 * and the caches, then recalculate and repaint. In index-trend mode a single daily grid replaces
 * the tabs, and its third column holds the option strike nearest each level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Data;
using Core.Table;
namespace Prog
{
    public class RSI: WndFrame
    {
        /// <summary>
        /// Name of the event this window subscribes to for symbol changes. It stays empty unless
        /// the workspace constructor sets it.
        /// </summary>
        private readonly string _workSpace = "";
        private Core.Table.Table _dailyTable;
        private Core.Table.Table _weeklyTable;
        private Core.Table.Table _monthlyTable;
        private Core.Table.TableManager _tmDaily;
        private Core.Table.TableManager _tmWeekly;
        private Core.Table.TableManager _tmMonthly;
        /// <summary>
        /// Last price read as text, from the symbol feed or from the index feed depending on
        /// _isSector. Every cell paint parses it again.
        /// </summary>
        private string _price= "";
        private readonly Controls.SymCMenu _cMenuSym = new Controls.SymCMenu();
        private RSIData _dailyData = new RSIData();
        private RSIData _weeklyData = new RSIData();
        private RSIData _monthlyData = new RSIData();
        private TabControl _tabControl;
        private TabPage _dailyTab;
        private TabPage _weeklyTab;
        private TabPage _monthlyTab;

        public int Token;
        private string _indexName;
        /// <summary>
        /// Position of the index in Data.Index, used to read the index value. It stays -1 until an
        /// index constructor or IndexChanged sets it.
        /// </summary>
        private int _idxPosition = -1;
        private int _mkId;
        private readonly bool _isSector;
        private readonly bool _isIndexTrend;
        /// <summary>
        /// Holds the first parsed price seen for each token. An entry is never replaced after it is
        /// added.
        /// </summary>
        private readonly Dictionary<int, float> _flashDataLtp = new Dictionary<int, float>();
        /// <summary>
        /// Sorted, distinct option strikes per index name, filled once by LoadStrikes. An empty
        /// list is cached when no strikes are found.
        /// </summary>
        private readonly Dictionary<string, List<float>> _strikeListDict = new Dictionary<string, List<float>>();
        /// <summary>
        /// Maps grid rows 0 to 6 to the strike nearest that row's daily classic level.
        /// </summary>
        readonly Dictionary<int, float> _nearestStrike = new Dictionary<int, float>();

        /// <summary>
        /// Column layout for the tabbed symbol grids: level name, classic value and Fibonacci
        /// value.
        /// </summary>
        private readonly Core.Table.TableColumn[] col = new Core.Table.TableColumn[]
    { 
      new TableColumn("Level", 170, 0, true,false),
      new TableColumn("Classic", 120, 1, true,true),
      new TableColumn("Fibonacci", 70, 2, true,true)};
      /// <summary>
      /// Column layout for the index-trend grid, where the third column is the nearest option
      /// strike.
      /// </summary>
      private readonly Core.Table.TableColumn[] col2 = new Core.Table.TableColumn[]
    { 
      new TableColumn("Level", 150, 0, true,false),
      new TableColumn("Classic", 120, 1, true,true),
      new TableColumn("NearStrike", 120, 2, true,true)};
        private CTableLayoutPanel tableLayoutPanel1;
        private CPanel pnlTable;
        private IContainer components;

        // Cached data for performance
    private string _cachedPriceFormat;
    /// <summary>
    /// Row labels keyed by row number as text. Only IndexChanged clears it.
    /// </summary>
    private readonly Dictionary<string, string> _cachedStringLookups = new Dictionary<string, string>();

    #region "Constructor"

        /// <summary>
        /// Builds the tabbed grids and toolbar without subscribing to any symbol-change event.
        /// </summary>
        public RSI()
        {
            ToolBarVisible = true;
            InitializeTabs();
            InitTables();
            AddToolBarItems(MkToolBar());
            CaptionText = Strings.Strings.Get("RSL");
        }

        /// <summary>
        /// Same as the default build, but also listens on the event named by wSpace, so symbols
        /// broadcast there retarget this window.
        /// </summary>
        public RSI(string wSpace)
        {
            ToolBarVisible = true;
            InitializeTabs();
            InitTables();
            AddToolBarItems(MkToolBar());
            SetCaption();
            _workSpace = wSpace;
            EventManager.Add(_workSpace, SymbolChanged);
        }

        /// <summary>
        /// Token must be assigned before InitProcess, because that method reads the price and
        /// caption for this token.
        /// </summary>
        public RSI(int tok)
        {
            Token = tok;
            InitProcess();
        }

        /// <summary>
        /// The index fields are set before InitProcessTrendWindow because the daily calculation
        /// there reads _indexName and the market ID. Without the trend flag the tabbed window is
        /// built, with its daily tab only.
        /// </summary>
        public RSI(string indexName, bool isIndexTrend)
        {
            _indexName = indexName;
            _isSector = true;
            _isIndexTrend = isIndexTrend;
            _mkId = Symbols.SIMap.IndexMarketID(indexName);
            _idxPosition = Data.Index.IndexPosition(indexName);
            if (isIndexTrend) InitProcessTrendWindow(); else InitProcess();
        }

        /// <summary>
        /// Levels and strikes are computed before the grid is built, so the first paint already has
        /// data.
        /// </summary>
        private void InitProcessTrendWindow()
        {
            InitializeComponent();
            if (_isIndexTrend)
            {
                CalculateRSLevels("D", _dailyData);
                FindNearestStrike();
            }
            InitTablesTrendWindow();
        }
        #endregion

        #region "Init Events"

        /// <summary>
        /// The grids must exist before their click handlers and context menus are attached. A right
        /// click records the current token for the menu.
        /// </summary>
        private void InitProcess()
        {
            InitializeTabs();
            InitTables();
            AddToolBarItems(MkToolBar());

            _dailyTable.Grid.MouseClick += new MouseEventHandler(Grid_MouseClick);
            _weeklyTable.Grid.MouseClick += new MouseEventHandler(Grid_MouseClick);
            _monthlyTable.Grid.MouseClick += new MouseEventHandler(Grid_MouseClick);

            _dailyTable.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _weeklyTable.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _monthlyTable.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            _flashDataLtp.Clear();
            // With _isSector false the price comes from the symbol feed; otherwise it is the
            // current index value.
            _price = !_isSector ? Data.Symbol.Value(Token, "SYMBOL_TPRICE") : Data.Index.Value(_idxPosition, "INDEX_CURRENTVALUE");

            SetCaption();     
            EventManager.Add("SymbolViewChanged", SymbolViewChanged);
            EventManager.Add("DetWspaceSymbolViewChanged", SymbolViewChanged);  
        }

    /// <summary>
    /// Creates the designer layout, then places the tab control inside pnlTable. The weekly and
    /// monthly pages are added only when the window is not for a sector index.
    /// </summary>
    private void InitializeTabs()
    {
      InitializeComponent();
      _tabControl = new TabControl();
      _tabControl.Dock = DockStyle.Fill;

      _dailyTab = new TabPage("Daily");
      _weeklyTab = new TabPage("Weekly");
      _monthlyTab = new TabPage("Monthly");

      _tabControl.TabPages.Add(_dailyTab);
        if (!_isSector)
        {
            _tabControl.TabPages.Add(_weeklyTab);
            _tabControl.TabPages.Add(_monthlyTab);
        }

        this.pnlTable.Controls.Add(_tabControl);
      _tabControl.SelectedIndexChanged += TabControl_SelectedIndexChanged;
    }

        /// <summary>
        /// Builds the single grid for index-trend mode directly on pnlTable, with no tabs. Its
        /// table manager key differs from the tabbed daily grid, so their saved settings stay
        /// separate.
        /// </summary>
        private void InitTablesTrendWindow()
        {
            _tmDaily = TableManagers.Get(GetType().Name + "_DailyV1");
            _dailyTable = new Core.Table.Table(_tmDaily, col2);
        ConfigureTable(_dailyTable, _dailyData);
        _dailyTable.Grid.ShowCellToolTips = false;
      pnlTable.Controls.Add(_dailyTable.Grid);
            pnlTable.Cursor = Cursors.Default;
            pnlTable.UseWaitCursor = false;
            _dailyTable.Grid.Cursor = Cursors.Default;
            _dailyTable.Grid.UseWaitCursor = false;
            // Puts the cursor back to the default whenever anything changes it on the grid.
            _dailyTable.Grid.CursorChanged += (s, e) =>
            {
                if (_dailyTable.Grid.Cursor != Cursors.Default)
                {
                    _dailyTable.Grid.Cursor = Cursors.Default;
                }
            };
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            
            AppLogs.Logs.WriteFeatureCount("RSI");
        }

    /// <summary>
    /// Creates one grid per timeframe, each with its own table manager and RSIData, and places each
    /// grid on its tab page.
    /// </summary>
    private void InitTables()
    {
      _tmDaily = TableManagers.Get(GetType().Name + "_Daily");
      _tmWeekly = TableManagers.Get(GetType().Name + "_Weekly");
      _tmMonthly = TableManagers.Get(GetType().Name + "_Monthly");

      _dailyTable = new Core.Table.Table(_tmDaily, col);
      _weeklyTable = new Core.Table.Table(_tmWeekly, col);
      _monthlyTable = new Core.Table.Table(_tmMonthly, col);

      ConfigureTable(_dailyTable, _dailyData);
      ConfigureTable(_weeklyTable, _weeklyData);
      ConfigureTable(_monthlyTable, _monthlyData);

      _dailyTab.Controls.Add(_dailyTable.Grid);
      _weeklyTab.Controls.Add(_weeklyTable.Grid);
      _monthlyTab.Controls.Add(_monthlyTable.Grid);
      EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("GlobalFontChanged", CustFontChanged);

            AppLogs.Logs.WriteFeatureCount("RSI");
        }

    /// <summary>
    /// Seven rows match the seven levels. The paint closure captures the given data object, so each
    /// grid reads only its own timeframe. selectedToken holds Token as it is at this moment, and
    /// SymbolChanged updates it later.
    /// </summary>
    private void ConfigureTable(Core.Table.Table table, RSIData data)
    {
      table.RowCount = 7;
      table.PaintCell += (e) => tbl_PaintCell(e, data);
      table.selectedToken = Token;
      table.Grid.Dock = DockStyle.Fill;
    }

        /// <summary>
        /// Recalculates only the timeframe of the selected tab: index 0 daily, 1 weekly, 2 monthly.
        /// InitLoadEvent also calls this with null arguments to refresh the current tab.
        /// </summary>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {

            switch (_tabControl.SelectedIndex)
            {
                case 0:
                    CalculateRSLevels("D", _dailyData);
                    break;
                case 1:
                    CalculateRSLevels("W", _weeklyData);
                    break;
                case 2:
                    CalculateRSLevels("M", _monthlyData);
                    break;
            }

            InvalidateAllTables();
        }
        #endregion
        void SymbolViewChanged(object obj)
        {
           SymbolChanged(obj);
        }
        /// <summary>
        /// On a right click the context menu gets the current token, so its actions apply to the
        /// symbol on display.
        /// </summary>
        void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.ToString() == "Right")
            {
                _cMenuSym.selectedToken = Token;
            }
        }
        private void CustFontChanged(object obj)
        {
            _dailyTable.Customize(_tmDaily);
            _weeklyTable?.Customize(_tmWeekly);
            _monthlyTable?.Customize(_tmMonthly);
        }
        #region "Symbol Change"
        /// <summary>
        /// Ignores null and tokens below 1. A valid token resets the price-format cache, rereads
        /// the price, updates the caption, recalculates the visible timeframe and points every grid
        /// at the new token.
        /// </summary>
        void SymbolChanged(object obj)
        {
            if (obj == null || obj == "")
            {
                return;
            }

            int tok = (int)obj;

            if (tok < 1)
            {
                return;
            }

            Token = tok;
            _cachedPriceFormat = null; // Reset cache for new symbol
            _price = Data.Symbol.Value(Token, "SYMBOL_TPRICE");
            SetCaption();
            InitLoadEvent();
            _dailyTable.selectedToken = Token;
            _weeklyTable.selectedToken = Token;
            _monthlyTable.selectedToken = Token;
        }

        /// <summary>
        /// Switches to another index by name and resets both caches. Token is left unchanged, so
        /// levels are still fetched by index name and market ID.
        /// </summary>
        public void IndexChanged(object obj)
        {
            if (obj == null || obj == "")
            {
                return;
            }

            var indexName = (string)obj;

            _indexName = indexName;
            _mkId = Symbols.SIMap.IndexMarketID(_indexName);

            _idxPosition = Data.Index.IndexPosition(_indexName);
            _cachedPriceFormat = null; // Reset cache for new symbol
            _cachedStringLookups.Clear(); // Reset string cache for new index/symbol
            _price = Data.Index.Value(_idxPosition, "INDEX_CURRENTVALUE");
            InitLoadEvent();
            _dailyTable.selectedToken = Token;
        }

    #endregion

    #region "Painter"
    /// <summary>
    /// An empty or unparsable price becomes 0. Colouring needs a positive price, so such cells are
    /// left uncoloured.
    /// </summary>
    private void tbl_PaintCell(PaintCellArgs e, RSIData data)
    {
      if (string.IsNullOrEmpty(_price)) _price = "0.0";
      if (!float.TryParse(_price, out float ps)) ps = 0.0f;

      if (e.ID == "Level")
      {
        e.CellValue = GetCachedRowDescription(e.Row);
      }
      else
      {
        // Cache level values once per call
        float classicLevel = GetClassicLevel(e.Row, data);
        // In index-trend mode the third column shows strikes, so no Fibonacci value is read there.
        float fibonacciLevel = !_isIndexTrend? GetFibonacciLevel(e.Row, data): 0;
        float nearStrike = GetNearStrike(e.Row);

        // Use cached values
        e.CellValue = GetCellValueCached(e.ID, classicLevel, fibonacciLevel, nearStrike);

        ApplyCellFormatting(e, ps, classicLevel, fibonacciLevel, data);
      }
    }

    /// <summary>
    /// Row 0 is the third resistance and row 6 the third support, with the pivot at row 3. Labels
    /// are looked up once per row and then cached. A row outside 0 to 6 returns an empty string and
    /// is not cached.
    /// </summary>
    private string GetCachedRowDescription(int row)
    {
      string key = row.ToString();
      if (!_cachedStringLookups.ContainsKey(key))
      {
        string strKey = "";
        switch (row)
        {
          case 0: strKey = "SRL3"; break;
          case 1: strKey = "SRL2"; break;
          case 2: strKey = "SRL1"; break;
          case 3: strKey = "PP"; break;
          case 4: strKey = "SSL1"; break;
          case 5: strKey = "SSL2"; break;
          case 6: strKey = "SSL3"; break;
          default: return "";
        }
        _cachedStringLookups[key] = Strings.Strings.Get(strKey);
      }
      return _cachedStringLookups[key];
    }

    /// <summary>
    /// The format is looked up once per token. F2 is used when Token is not positive, as in index
    /// windows.
    /// </summary>
    private string GetCachedPriceFormat()
    {
      if (_cachedPriceFormat == null && Token > 0)
        _cachedPriceFormat = Symbols.Symbols.PriceFormatString(Token);
      return _cachedPriceFormat ?? "F2";
    }

    /// <summary>
    /// Strikes are shown with no decimals, so 22450.0 becomes "22450". A positive level uses the
    /// symbol's price format, a negative one shows "NA" and zero shows "--".
    /// </summary>
    private string GetCellValueCached(string id, float classicLevel, float fibonacciLevel, float nearStrike)
    {
      float levelValue = id == "Classic" ? classicLevel : id == "Fibonacci" ? fibonacciLevel : nearStrike;
      
      if (id == "NearStrike") return levelValue.ToString("F0");
      if (levelValue > 0) return levelValue.ToString(GetCachedPriceFormat());
      return levelValue < 0 ? "NA" : "--";
    }

    /// <summary>
    /// Returns 0 outside index-trend mode or when the row has no stored strike.
    /// </summary>
    private float GetNearStrike(int row)
    {
      if (!_isIndexTrend) return 0f;
      return _nearestStrike.TryGetValue(row, out float strike) ? strike : 0f;
    }

    /// <summary>
    /// Row order matches GetCachedRowDescription: resistances 3 to 1, then the pivot, then supports
    /// 1 to 3.
    /// </summary>
    private float GetClassicLevel(int row, RSIData data) => row switch
    {
      0 => data.rl3,
      1 => data.rl2,
      2 => data.rl1,
      3 => data.pp,
      4 => data.sl1,
      5 => data.sl2,
      6 => data.sl3,
      _ => 0
    };

    /// <summary>
    /// The pivot is shared with the classic column, because both sets store a single pp.
    /// </summary>
    private float GetFibonacciLevel(int row, RSIData data) => row switch
    {
      0 => data.frl3,
      1 => data.frl2,
      2 => data.frl1,
      3 => data.pp,
      4 => data.fsl1,
      5 => data.fsl2,
      6 => data.fsl3,
      _ => 0
    };

    private string GetCellValue(string id, float classicLevel, float fibonacciLevel, float nearStrike)
    {
      float levelValue = id == "Classic" ? classicLevel : id == "Fibonacci" ? fibonacciLevel : nearStrike;
      
      if (id == "NearStrike") return levelValue.ToString() ?? "";
      if (levelValue > 0) return levelValue.ToString(Symbols.Symbols.PriceFormatString(Token));
      return levelValue < 0 ? "NA" : "--";
    }

    /// <summary>
    /// A resistance row (0 to 2) takes the up colour once price reaches it, and a support row (4 to
    /// 6) takes the down colour once price falls to it. For example, with R1 at 105 and price 106,
    /// row 2 turns up. With S1 at 95 and price 94, row 4 turns down. Row 3 is coloured by its side.
    /// </summary>
    private void ApplyCellFormatting(PaintCellArgs e, float ps, float classicLevel, float fibonacciLevel, RSIData data)
    {
      if (e.ID == "NearStrike") return;

      float levelValue = e.ID == "Classic" ? classicLevel : e.ID == "Fibonacci" ? fibonacciLevel : 0;
      
      if (levelValue > 0 && e.Row != 3)
      {
        if (ps > 0 && ((e.Row < 3 && ps >= levelValue) || (e.Row > 3 && ps <= levelValue)))
        {
          e.FillColor = e.Row < 3 ? TableDefaults.TickUp : TableDefaults.TickDown;
          e.TextColor = Color.Black;
        }
      }
      else if (e.Row == 3) // PP row
      {
        // Green means price lies between the pivot and the first resistance; red means price lies
        // between it and the first support.
        if (ps > levelValue && ps < GetClassicLevel(2, data))
          e.FillColor = Color.FromArgb(204, 255, 153);
        else if (ps < levelValue && ps > GetClassicLevel(4, data))
          e.FillColor = Color.FromArgb(255, 204, 204);
        if (!e.FillColor.IsEmpty) e.TextColor = Color.Black;
      }
    }
    #endregion

    #region Flash Cell
    /// <summary>
    /// Feed updates may arrive off the UI thread, so the work is marshalled with Invoke. Any
    /// exception is logged rather than raised.
    /// </summary>
    private void UpdateSymbol(object obj)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke((MethodInvoker)delegate { UpdateSymbolInternal(); });
                }
                else
                {
                    UpdateSymbolInternal();
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Rereads the price, records the first price for the token, then repaints. Levels are not
        /// recalculated on each tick.
        /// </summary>
        private void UpdateSymbolInternal()
        {
            _price = !_isSector ? Data.Symbol.Value(Token, "SYMBOL_TPRICE") : Data.Index.Value(_idxPosition, "INDEX_CURRENTVALUE");
            if (!_flashDataLtp.ContainsKey(Token))
            {
                float.TryParse(_price, out var lPrice1);
                _flashDataLtp.Add(Token, lPrice1);
            }
            SetCaption();
            InvalidateAllTables();
        }

    /// <summary>
    /// Helper to invalidate all tables
    /// </summary>
    private void InvalidateAllTables()
    {
      _dailyTable.InvalidateTable();
            if (!_isIndexTrend)
            {
              _weeklyTable.InvalidateTable();
              _monthlyTable.InvalidateTable();
            }    
    }

        #endregion

        #region "Events on Load of Win Form"

        private void RSI_Load(object sender, EventArgs e)
        {
            InitLoadEvent();
        }

        /// <summary>
        /// Index-trend mode refreshes daily levels and strikes. Otherwise the selected tab is
        /// recalculated.
        /// </summary>
        private void InitLoadEvent()
        {
            if (_isIndexTrend)
            {
                CalculateRSLevels("D", _dailyData);
                FindNearestStrike();
                _dailyTable.InvalidateTable();
            }

            else
            {
                TabControl_SelectedIndexChanged(null, null);
            }
        }

    /// <summary>
    /// Clears all RSI level values
    /// </summary>
    private void ClearRSIData(RSIData data)
    {
      // Zeroed levels show as "--" and are never coloured.
      data.pp = data.rl1 = data.rl2 = data.rl3 = 0;
      data.sl1 = data.sl2 = data.sl3 = 0;
      data.frl1 = data.frl2 = data.frl3 = 0;
      data.fsl1 = data.fsl2 = data.fsl3 = 0;
    }

    /// <summary>
    /// The data object is cleared first, so any early return leaves every level at zero. Daily
    /// levels are fetched by market ID and symbol text. Weekly and monthly levels are fetched by
    /// Token only, with W-prefixed or M-prefixed fields from the same record.
    /// </summary>
    private void CalculateRSLevels(string timeframe, RSIData data)
    {
      // Get symbol metadata once
      string series = Symbols.Symbols.Series(Token);
      // Series "XX" uses the symbol name in place of the ticker; otherwise the ticker and series
      // are joined.
      string ticker = series == "XX" ? Symbols.Symbols.Name(Token) : Symbols.Symbols.Ticker(Token);
      string symbol = _isSector ? _indexName : ticker + series;
      int marketId = _isSector ? Symbols.SIMap.IndexMarketID(_indexName) : Symbols.Symbols.MarketID(Token);

      // Clear existing values
      ClearRSIData(data);

      switch (timeframe)
      {
        case "D": // Daily
          ExData.MRSData dailyData = ExData.EODDatas.GetMRSdata(marketId, symbol);
          ParseDailyData(data, dailyData);
          break;

        case "W": // Weekly
          ExData.RslData wRsl = (ExData.EODDatas.GetWkMnRslData(Token));
          ExData.MRSData wMrsd = new ExData.MRSData();

          if (wRsl == null)
            return;

          wMrsd.pp = wRsl.Wpp.ToString();
          wMrsd.rl1 = wRsl.Wrl1.ToString();
          wMrsd.rl2 = wRsl.Wrl2.ToString();
          wMrsd.rl3 = wRsl.Wrl3.ToString();
          wMrsd.sl1 = wRsl.Wsl1.ToString();
          wMrsd.sl2 = wRsl.Wsl2.ToString();
          wMrsd.sl3 = wRsl.Wsl3.ToString();

          // If the Fibonacci record is missing, only the classic values already copied are
          // parsed. The Fibonacci pivot replaces the classic pivot set above.
          ExData.RslData fwRsl = (ExData.EODDatas.GetFiboWkMnRslData(Token));
          if (fwRsl == null)
          {
            ParseDailyData(data, wMrsd);
            return;
          }
          wMrsd.pp = fwRsl.Wpp.ToString();
          wMrsd.frl1 = fwRsl.Wrl1.ToString();
          wMrsd.frl2 = fwRsl.Wrl2.ToString();
          wMrsd.frl3 = fwRsl.Wrl3.ToString();
          wMrsd.fsl1 = fwRsl.Wsl1.ToString();
          wMrsd.fsl2 = fwRsl.Wsl2.ToString();
          wMrsd.fsl3 = fwRsl.Wsl3.ToString();

          ParseDailyData(data, wMrsd);
          break;

        case "M": // Monthly
          ExData.RslData mRsl = (ExData.EODDatas.GetWkMnRslData(Token));
          ExData.MRSData mMrsd = new ExData.MRSData();
          if (mRsl == null)
            return;
          mMrsd.pp = mRsl.Mpp.ToString();
          mMrsd.rl1 = mRsl.Mrl1.ToString();
          mMrsd.rl2 = mRsl.Mrl2.ToString();
          mMrsd.rl3 = mRsl.Mrl3.ToString();
          mMrsd.sl1 = mRsl.Msl1.ToString();
          mMrsd.sl2 = mRsl.Msl2.ToString();
          mMrsd.sl3 = mRsl.Msl3.ToString();

          // Same rule as the weekly case: a missing Fibonacci record leaves only the classic
          // levels, and its pivot replaces the classic one.
          ExData.RslData fmRsl = (ExData.EODDatas.GetFiboWkMnRslData(Token));
          if (fmRsl == null)
          {
            ParseDailyData(data, mMrsd);
            return;
          }
          mMrsd.pp = fmRsl.Mpp.ToString();
          mMrsd.frl1 = fmRsl.Mrl1.ToString();
          mMrsd.frl2 = fmRsl.Mrl2.ToString();
          mMrsd.frl3 = fmRsl.Mrl3.ToString();
          mMrsd.fsl1 = fmRsl.Msl1.ToString();
          mMrsd.fsl2 = fmRsl.Msl2.ToString();
          mMrsd.fsl3 = fmRsl.Msl3.ToString();

          ParseDailyData(data, mMrsd);
          break;
      }
    }

    /// <summary>
    /// Helper method to parse MRSData and convert to float values
    /// </summary>
    private static void ParseDailyData(RSIData data, ExData.MRSData mrd)
    {
      // Parse both classic and fibonacci values
      if (mrd.pp == null || mrd.rl1 == null || mrd.rl2 == null || mrd.rl3 == null ||
          mrd.sl1 == null || mrd.sl2 == null || mrd.sl3 == null)
      {
        // Each group is all or nothing. If rl2 alone is null, every classic level, the pivot
        // included, becomes 0.
        data.pp = data.rl1 = data.sl1 = data.rl2 = data.sl2 = data.rl3 = data.sl3 = 0;
      }
      else
      {
        // TryParse writes 0 into any field whose text does not parse, so a bad field shows as
        // "--".
        float.TryParse(mrd.pp, out data.pp);
        float.TryParse(mrd.rl1, out data.rl1);
        float.TryParse(mrd.rl2, out data.rl2);
        float.TryParse(mrd.rl3, out data.rl3);
        float.TryParse(mrd.sl1, out data.sl1);
        float.TryParse(mrd.sl2, out data.sl2);
        float.TryParse(mrd.sl3, out data.sl3);
      }

      // Parse fibonacci values
      if (mrd.frl1 == null || mrd.frl2 == null || mrd.frl3 == null ||
          mrd.fsl1 == null || mrd.fsl2 == null || mrd.fsl3 == null)
      {
        data.frl1 = data.fsl1 = data.frl2 = data.fsl2 = data.frl3 = data.fsl3 = 0;
      }
      else
      {
        float.TryParse(mrd.frl1, out data.frl1);
        float.TryParse(mrd.frl2, out data.frl2);
        float.TryParse(mrd.frl3, out data.frl3);
        float.TryParse(mrd.fsl1, out data.fsl1);
        float.TryParse(mrd.fsl2, out data.fsl2);
        float.TryParse(mrd.fsl3, out data.fsl3);
      }
    }

    #endregion

    /// <summary>
    /// Unsubscribes every handler this window may have added, including the workspace event, which
    /// has an empty name when no workspace was given.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e)
    {
      EventManager.Remove("UpdateSymbol", UpdateSymbol);
      EventManager.Remove(_workSpace, SymbolChanged);      
      EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
      EventManager.Remove("DetWspaceSymbolViewChanged", SymbolViewChanged);
           EventManager.Remove("GlobalFontChanged", CustFontChanged);
            base.OnHandleDestroyed(e);
    }

        private ToolStripItem[] MkToolBar()
    {
      string lable = "SYMBOLSELECTOR";
      var btnTokenSelector = new CToolButton("PICKER", lable, NullEventSource.Source);

      btnTokenSelector.Click += new EventHandler(SelectSymbol);
      ToolStripItem[] ts = { btnTokenSelector };
      return ts;
    }

        /// <summary>
        /// Only an OK result changes the symbol. The selected token is handed to the same path as
        /// event-driven changes.
        /// </summary>
        private void SelectSymbol(object sender, EventArgs e)
        {
            var symSel = SDlg.SymbolsSelectionDialog.Instance(true);
            if (symSel.ShowDialog() != DialogResult.OK) return;
            SymbolChanged(symSel.Token);
        }

        /// <summary>
        /// Rereads the price so the caption shows the latest value after the "@". Series "XX" shows
        /// the name in place of the ticker, as CalculateRSLevels does.
        /// </summary>
        private void SetCaption()
        {

            _price = !_isSector ? Data.Symbol.Value(Token, "SYMBOL_TPRICE") : Data.Index.Value(_idxPosition, "INDEX_CURRENTVALUE");
            string strSeries = Symbols.Symbols.Series(Token);

            if (_isSector)
            {
                CaptionText = Strings.Strings.Get("RSL") + " - " + UC.GetMarketName(_mkId) + "." + _indexName + " @ " + _price;
            }
            else if (strSeries == "XX")
            {
                CaptionText = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(Token) + "." + Symbols.Symbols.Name(Token) + " @ " + _price;
            }
            else
            {
                CaptionText = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(Token) + "." + Symbols.Symbols.Ticker(Token) + " @ " + _price;
            }
           
        }



        /// <summary>
        /// Works out strikes once per index name: it looks up the index token, collects its option
        /// tokens, parses each strike and drops unparsable ones, then removes duplicates and sorts
        /// them ascending.
        /// </summary>
        private List<float> LoadStrikes()
        {
            if (_strikeListDict.ContainsKey(_indexName))
                return _strikeListDict[_indexName];
            int index = ExData.IndexTokenList.GetIdxToken(_indexName);
            if (index <= 0)
            {
                _strikeListDict[_indexName] = new List<float>();
                return _strikeListDict[_indexName];
            }

            var optionsTokenList = Symbols.Symbols.UnderlyingOptions(index);
            if (optionsTokenList == null)
            {
                _strikeListDict[_indexName] = new List<float>();
                return _strikeListDict[_indexName];
            }

            var strikePrices = optionsTokenList.Select(x => Symbols.Symbols.StrikePrice(x))
                .Select(sp => float.TryParse(sp, out var strikePrice) ? strikePrice : (float?)null)
                .Where(sp => sp != null)
                .Cast<float>().ToList();
            strikePrices = strikePrices.Distinct().ToList();
            strikePrices.Sort();
            _strikeListDict[_indexName] = strikePrices;

            return strikePrices;
        }
        private float GetNearStrike(float price)
        {
            var nearestStrike = LoadStrikes().Aggregate((x, y) => Math.Abs(x - price) < Math.Abs(y - price) ? x : y);
            return nearestStrike;
        }

        /// <summary>
        /// Uses only the daily classic levels, in grid row order, so _nearestStrike[row] lines up
        /// with GetClassicLevel(row).
        /// </summary>
        void FindNearestStrike()
        {
            List<float> strikeList = LoadStrikes();
            _nearestStrike.Clear();
            float[] prices = { _dailyData.rl3, _dailyData.rl2, _dailyData.rl1, _dailyData.pp, _dailyData.sl1, _dailyData.sl2, _dailyData.sl3 };
            for (int index = 0; index < prices.Length; index++)
            {
                float nearestStrikeFromList = GetNearStrikeFromList(strikeList, prices[index]);
                _nearestStrike[index] = nearestStrikeFromList;
            }
        }

        /// <summary>
        /// Optimized nearest strike finder: calculates once instead of multiple times per row
        /// </summary>
        private float GetNearStrikeFromList(List<float> strikeList, float price)
        {
            // An empty list gives 0, which the strike column shows as "0". On a tie the later,
            // higher strike wins because the test is strict. With strikes 22400, 22450, 22500 and
            // price 22475, the result is 22500.
            if (strikeList == null || strikeList.Count == 0) return 0f;
            return strikeList.Aggregate((x, y) => Math.Abs(x - price) < Math.Abs(y - price) ? x : y);
        }

        /// <summary>
        /// Lays out a two-row table whose stretching second row holds pnlTable across all three
        /// columns; the tabs or the single grid are placed in pnlTable. It also hooks Load to
        /// RSI_Load.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.pnlTable = new Core.CPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(367, 28);
            // 
            // TableContainer
            // 
            this.TableContainer.Location = new System.Drawing.Point(0, 28);
            this.TableContainer.Size = new System.Drawing.Size(367, 250);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlTable, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 28);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(367, 250);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlTable
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pnlTable, 3);
            this.pnlTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTable.Location = new System.Drawing.Point(3, 3);
            this.pnlTable.Name = "pnlTable";
            this.pnlTable.Size = new System.Drawing.Size(361, 244);
            this.pnlTable.TabIndex = 3;
            // 
            // RSI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "RSI";
            this.Size = new System.Drawing.Size(367, 278);
            this.ToolBarBackcolor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Load += new System.EventHandler(this.RSI_Load);
            this.Controls.SetChildIndex(this.ToolBarContainer, 0);
            this.Controls.SetChildIndex(this.TableContainer, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region RSIData Class
        /// <summary>
        /// Holds seven classic levels and six Fibonacci levels for one timeframe. The pivot is
        /// shared by both sets.
        /// </summary>
        public class RSIData
        {
            public float pp;
            public float rl1;
            public float rl2;
            public float rl3;
            public float sl1;
            public float sl2;
            public float sl3;
            public float frl1;
            public float frl2;
            public float frl3;
            public float fsl1;
            public float fsl2;
            public float fsl3;
        }
        #endregion
    }
}
