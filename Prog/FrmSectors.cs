/*
 * Shows a grid of stock indices for one exchange, narrowed by a category group fetched from the
 * analytics service, with live values, coloured changes and combined futures open interest. Init
 * builds the grid and toolbar, loads categories for the first broker market, builds the
 * index-to-market map, restores the saved exchange and category, fills the row vector and
 * subscribes to UpdateIndex and ThemeChanged. Changing the exchange reloads its categories (cached
 * per exchange) and the map, then reapplies the category filter. The filter rebuilds the row
 * tokens that painting, sorting and the toolbar actions all read. When the handle is destroyed,
 * the selection is saved and the event handlers are removed. Helper holds static string, drawing
 * and underlying-price utilities.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Threading.Tasks;
using System;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using ExData;
using Strings;
using Symbols;
using System.Net.Http;
using Newtonsoft.Json;


namespace Prog
{
	public class FrmSectors : WndFrame
	{
		/// <summary>
		/// When true, selecting a row also raises IndicesChanged with the upper-cased index name;
		/// only the two-flag constructor sets it.
		/// </summary>
		private readonly bool _fireIndexChange;
		private CPanel _panel1;
		private RowVector _rowVector;
		/// <summary>
		/// Holds the row-vector token of the selected row, not the grid row index; chart,
		/// double-click and painting resolve the index through it, and it stays 0 until a row is
		/// selected.
		/// </summary>
		private int _selectedToken;
		private Core.Table.Table _tbl;
		private TableManager _tm;

		/// <summary>
		/// Maps index name to the market ID parsed from the first field of each SIMap entry; its
		/// keys decide which rows paint and drive the Exchange column.
		/// </summary>
		private Dictionary<string, int> _indexXch = new Dictionary<string, int>();
		private ToolStripComboBox _tcCategory;
		private ToolStripComboBox _tcXch;
		/// <summary>
		/// Every path of LoadCategoryData stores an entry here, including empty and fallback maps,
		/// so an exchange is fetched at most once while the form lives.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, List<string>>> _categoryDataCache = new Dictionary<string, Dictionary<string, List<string>>>();

		/// <summary>
		/// Category name to the index names it contains, for the exchange currently selected; the
		/// filter matches index names against these lists.
		/// </summary>
		private Dictionary<string, List<string>> _categoryData = new Dictionary<string, List<string>>();

		private readonly SecCmenu _cMenuInd = new SecCmenu();

		private readonly SymCMenu _cMenuSym = new SymCMenu();
		private readonly bool _colfill = true;
		/// <summary>
		/// Column IDs double as the field keys passed to Index.Value and to the sort calls, so
		/// renaming one also changes its data lookup.
		/// </summary>
		private TableColumn[] _col = new TableColumn[]
		{
			new TableColumn("Exchange", 15, 0, true, false),
			new TableColumn("INDEX_NAME", 100, 1, true, false),
			new TableColumn("INDEX_CURRENTVALUE", 75, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
			new TableColumn("INDEX_CHANGE", 65, 3, true, true),
			new TableColumn("INDEX_CHANGE_PERCENT", 55, 4, true, true),
			new TableColumn("INDEX_INITIALVALUE", 75, 5, true, true),
			new TableColumn("INDEX_HIGH", 75, 6, true, true),
			new TableColumn("INDEX_LOW", 75, 7, true, true),
			new TableColumn("INDEX_LASTCLOSE", 75, 8, true, true),
			new TableColumn("CombinedFutOI", 95, 9, true, true),
			new TableColumn("COMBINEDFUTOICHGPER", 45, 10, true, true)

										};

		public FrmSectors()
		{
			Init();
		}
		public FrmSectors(bool colfill)
		{
			_colfill = colfill;
			Init();
		}

		public FrmSectors(bool fireIndexChange, bool colfill)
		{
			_fireIndexChange = fireIndexChange;
			_colfill = colfill;
			CaptionText = Strings.Strings.Get("SECTORS");
			Init();
		}

		public FrmSectors(int marketId)
		{
			Init();
		}

		/// <summary>
		/// Runs synchronously up to the first await, so the grid and both toolbar combos exist
		/// before any category or saved-view code touches them; the rest runs after the categories
		/// arrive. The map must be built before rows are added, because its count sets the row
		/// total.
		/// </summary>
		private async void Init()
		{

			InitializeComponent();

			InitializeTable();

			// Falls back to NSE when there is no broker market.
			string initialExch = UC.GetBrokerMktCount() > 0 ? UC.GetMarketName(UC.GetBrokerMktID(0)) : "NSE";
			await LoadCategoryData(initialExch);

			// Reads the exchange combo, which MkToolBar left on item 0.
			LoadIndexExchangeInfo();


			// Setting the combo indices raises their SelectedIndexChanged handlers, which reload
			// data and refilter.
			SetLocalValues();


			//load indices in market
			FilterIndicesByCategory();
			_tbl.RowCount = _rowVector.Count;

			UpdateIndex(null);

			EventManager.Add("UpdateIndex", UpdateIndex);
			EventManager.Add("ThemeChanged", ThemeChanged);

			AppLogs.Logs.WriteFeatureCount("SECTORS");



		}


		/// <summary>
		/// Always ends by filling the category combo and never lets an exception escape. MCX gets
		/// an empty map, so only All is offered. On failure, other exchanges get six fixed empty
		/// groups, so choosing any group shows no rows until the form is reopened.
		/// </summary>
		private async Task LoadCategoryData(string exchange)
		{

			try
			{
				if (_categoryDataCache.ContainsKey(exchange))
				{
					_categoryData = _categoryDataCache[exchange];
					PopulateCategoryCombo(exchange);
					return;
				}

				if (exchange == "MCX")
				{
					_categoryData = new Dictionary<string, List<string>>();
					_categoryDataCache[exchange] = _categoryData;
					PopulateCategoryCombo(exchange);
					return;
				}

				using (HttpClient client = new HttpClient())
				{
					// For NSE the path ends in /api/Masters/Groups/Index/NSE?category=all,
					// prefixed by the login protocol and analytics address.
					var response = await EndPointService.GetApiDataAsync<Dictionary<string, List<string>>>(LoginManager.HttpProtocal + LoginManager.AnalyticsIP +
						$"/api/Masters/Groups/Index/{exchange}?category=all"
					);

					_categoryData = response;

					// A null response is replaced by an empty map so later lookups never see null.
					if (_categoryData != null)
					{
						_categoryDataCache[exchange] = _categoryData;
					}
					else
					{
						_categoryData = new Dictionary<string, List<string>>();
						_categoryDataCache[exchange] = _categoryData;
					}

					PopulateCategoryCombo(exchange);


				}


			}
			catch (Exception ex)
			{
				Logs.Debug($"Error loading Index category data for {exchange}: {ex.Message}");
				_categoryData = new Dictionary<string, List<string>>();
				if (exchange != "MCX")
				{
					_categoryData = new Dictionary<string, List<string>>
					{
					   ["Popular"] = new List<string>(),
					   ["Broad"] = new List<string>(),
					   ["Sectoral"] = new List<string>(),
					   ["Strategy"] = new List<string>(),
					   ["Thematic"] = new List<string>(),
					   ["Others"] = new List<string>()
					};
				}
				_categoryDataCache[exchange] = _categoryData;
				PopulateCategoryCombo(exchange);
			}
		}

		/// <summary>
		/// Clearing and reselecting raises tcCategory_SelectedIndexChanged, so every call also
		/// reruns the filter.
		/// </summary>
		private void PopulateCategoryCombo(string exchange)
		{
			if (_tcCategory == null) return;

			_tcCategory.Items.Clear();
			_tcCategory.Items.Add("All");


			if (exchange == "MCX")

			{
				_tcCategory.SelectedIndex = 0;
				_tcCategory.Enabled = false;
				return;
			}
			else
				_tcCategory.Enabled = true;

			foreach (var category in _categoryData.Keys)
			{
				_tcCategory.Items.Add(category);
			}

			// Index 1 is the first category from the service, because All always sits at 0; All when
			// the service gave none.
			_tcCategory.SelectedIndex = _tcCategory.Items.Count > 1 ? 1 : 0; // Select first category instead of "All"


		}


		/// <summary>
		/// Each entry is split into market ID and name; for example "1, NIFTY 50" becomes key
		/// "NIFTY 50" with value 1. Entries with fewer than two fields, repeated names or an ID
		/// that parses to zero or less are skipped, so the first occurrence wins. A null list
		/// leaves the map empty.
		/// </summary>
		private void LoadIndexExchangeInfo()
		{
			string exName = _tcXch?.SelectedItem?.ToString();
			if (string.IsNullOrEmpty(exName))
			{
				exName = UC.GetBrokerMktCount() > 0 ? UC.GetMarketName(UC.GetBrokerMktID(0)) : "";
			}

			string[] indexEntries = SIMap.IndicesExchange(exName);
			_indexXch = new Dictionary<string, int>();
			if (indexEntries == null)
				return;


			foreach (string s in indexEntries)
			{
				var chunk = s.Split(',');

				if (chunk.Length < 2 || _indexXch.ContainsKey(chunk[1].Trim().ToUpper())) continue;

				int marketId; int.TryParse(chunk[0].Trim(), out marketId);
				if (marketId <= 0) continue;

				_indexXch.Add(chunk[1].Trim().ToUpper(), marketId);

			}
		}

		/// <summary>
		/// Besides the buttons, this creates both combos that the whole form relies on, so it must
		/// run before data loading.
		/// </summary>
		private ToolStripItem[] MkToolBar()
		{
			var toolList = new List<ToolStripItem>();
			CToolButton tb = new CToolButton("CUSTOMIZE", "CUSTOMIZE", NullEventSource.Source);
			tb.Click += OnCustomizeClick;
			toolList.Add(tb);

			toolList.Add(new ToolStripSeparator());



			tb = new CToolButton("TBSRSLEVELS", "RSISECTOR", NullEventSource.Source);
			tb.Click += OnSRSLevelsClick;
			toolList.Add(tb);
			tb = new CToolButton("CHART", "CHART", NullEventSource.Source);
			tb.Click += OnChartClick;
			toolList.Add(tb);
			tb = new CToolButton("COPYTOEXCEL", "COPYTOEXCEL", NullEventSource.Source);
			tb.Click += OnCopyExcel;
			toolList.Add(tb);
			tb = new CToolButton("LINKTOEXCEL", "LINKTOEXCEL", NullEventSource.Source);
			tb.Click += OnLinkExcel;
			toolList.Add(tb);

			tb = new CToolButton("IDXHIS", "IDXHIS", NullEventSource.Source);
			tb.Click += OnidxHis;
			toolList.Add(tb);

			
			toolList.Add(new ToolStripSeparator());

			_tcCategory = new ToolStripComboBox("CboCategory")
			{
				Font = new Font("Arial", 8.25f),
				DropDownStyle = ComboBoxStyle.DropDownList,
				AutoSize = false,
				FlatStyle = FlatStyle.Standard,
				Width = 70,
				Height = 22
				
			};
			_tcCategory.SelectedIndexChanged += tcCategory_SelectedIndexChanged;
			toolList.Add(_tcCategory);
			toolList.Add(new ToolStripLabel("  "));


			_tcXch = new ToolStripComboBox("CboExch")
			{
				Font = new Font("Arial", 8.25f),
				DropDownStyle = ComboBoxStyle.DropDownList,
				AutoSize = false,
				Width = 60,
				Height = 22
				
			};

			// Items follow broker market order, so combo index i matches GetBrokerMktID(i).
			for (int i = 0; i < UC.GetBrokerMktCount(); i++)
			{
				_tcXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
			}
			_tcXch.SelectedIndex = 0;
			// The handler is attached after item 0 is selected, so that first selection triggers
			// no reload.
			_tcXch.SelectedIndexChanged += tcXch_SelectedIndexChanged;
			toolList.Add(_tcXch);

			return toolList.ToArray();
		}

		/// <summary>
		/// The stored value is "exchangeIndex,categoryIndex"; "1,3" selects the second exchange and
		/// the fourth category item, counting All as item 0. A part that does not parse becomes 0,
		/// and an index past the end of its combo is ignored.
		/// </summary>
		private void SetLocalValues()
		{
			string values = Store.Get("Indicesview");
			if (values == "") return;

			string[] splitValues = values.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			if (splitValues.Length < 2) return;

			int exchIndex, categoryIndex;
			int.TryParse(splitValues[0], out exchIndex);
			int.TryParse(splitValues[1], out categoryIndex);

			if (_tcXch.Items.Count > exchIndex)
				_tcXch.SelectedIndex = exchIndex;
			if (_tcCategory.Items.Count > categoryIndex)
				_tcCategory.SelectedIndex = categoryIndex;
		}

		private void Saveinfo()
		{
			// Writes the same format that SetLocalValues reads.
			Store.Insert("Indicesview", _tcXch.SelectedIndex.ToString() + "," + _tcCategory.SelectedIndex.ToString());
		}

		private void tcCategory_SelectedIndexChanged(object sender, EventArgs e)
		{

			FilterIndicesByCategory();
		}

		/// <summary>
		/// Rebuilds the tokens from the two combos. For exchanges other than item 0, tokens are
		/// IndexPosition minus one for each mapped name. For item 0 with All they are plain
		/// positions 0 to n-1. For a category on item 0, they are the positions in the index data
		/// whose names are both in the category and in the map. A category missing from the data
		/// leaves the grid empty.
		/// </summary>
		private void FilterIndicesByCategory()
		{


			string selectedCategory = _tcCategory?.SelectedItem?.ToString();
			string selectedExchange = _tcXch?.SelectedItem?.ToString();

			if (string.IsNullOrEmpty(selectedCategory) || string.IsNullOrEmpty(selectedExchange))
				return;

			_rowVector.ClearTokens();

			if (selectedCategory == "All")
			{
				if (_tcXch.SelectedIndex != 0)
				{
					foreach (string indexName in _indexXch.Keys)
					{
						int indexPos = Data.Index.IndexPosition(indexName);
						// Only a positive position is kept, shifted down by one; zero or less
						// means the name was not found.
						if (indexPos > 0)
						{
							_rowVector.Add(indexPos - 1);
						}
					}
				}
				else
				{
					for (int i = 0; i < _indexXch.Keys.Count; i++)
					{
						_rowVector.Add(i);
					}
				}
			}
			else if (_categoryData.ContainsKey(selectedCategory))
			{
				List<string> categoryIndices = _categoryData[selectedCategory];

				if (_tcXch.SelectedIndex != 0)
				{

					foreach (string indexName in _indexXch.Keys)
					{
						if (categoryIndices.Contains(indexName))
						{
							int indexPos = Data.Index.IndexPosition(indexName);
							if (indexPos > 0)
							{
								_rowVector.Add(indexPos - 1);
							}
						}
					}
				}
				else
				{
					// Walks the whole index list, so rows come out in data order.
					for (int i = 0; i < Data.Index.Count(); i++)
					{
						string indexName = Data.Index.Name(i);
						if (categoryIndices.Contains(indexName) && _indexXch.ContainsKey(indexName))
						{
							_rowVector.Add(i);
						}
					}
				}
			}


			// The row count must follow the vector, because painting reads a token for every grid
			// row.
			_tbl.RowCount = _rowVector.Count;
			UpdateIdx();
		}
		/// <summary>
		/// Awaiting the category load repopulates the category combo, which filters once against
		/// the old map; the map is then rebuilt and the filter runs again.
		/// </summary>
		private async void tcXch_SelectedIndexChanged(object sender, EventArgs e)
		{
			int si = _tcXch.SelectedIndex;
			if (si < 0)
				return;

			string selectedExchange = _tcXch.SelectedItem?.ToString();
			if (string.IsNullOrEmpty(selectedExchange))
				return;

			await LoadCategoryData(selectedExchange);

			// Load indices for the selected exchange
			if (si >= 0 && si < UC.GetBrokerMktCount())
			{
				LoadIndexExchangeInfo();
			}

			// Apply category filter
			FilterIndicesByCategory();
		}

		/// <summary>
		/// Unsubscribing stops EventManager from calling back into a form whose handle is gone.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			Saveinfo();
			EventManager.Remove("UpdateIndex", UpdateIndex);
			EventManager.Remove("ThemeChanged", ThemeChanged);

			base.OnHandleDestroyed(e);
		}
		private void ThemeChanged(object obj)
		{
			ToolBarBackcolor = Themes.Color1;
		}

		private void InitializeTable()
		{
			_rowVector = new RowVector();
			_tm = TableManagers.Get();

			_tbl = new Core.Table.Table(_tm, _col)
			{
				IsDragDropEnable = true,
				FillLastColumn = _colfill
			};

			_tbl.PaintCell += tbl_PaintCell;
			_tbl.SortColumn += tbl_SortColumn;
			_tbl.RowSelectionChanged += tbl_RowSelectionChanged;
			_tbl.DoubleClick += tbl_DoubleClick;
			_tbl.ContextMenuStripRow = _cMenuInd.MkMenu();
			_panel1.Controls.Add(_tbl.Grid);

		



			AddToolBarItems(MkToolBar());

			_tbl.ContextMenuStripRow = _cMenuInd.MkMenu();
			_rowVector.IsSector = true;

			AppLogs.Logs.Debug("Indices view: Index count - " + Data.Index.Count());
			return;

		}

		/// <summary>
		/// Converts the grid row to its token; chart, double-click and the index menu all read the
		/// name through this stored token.
		/// </summary>
		private void tbl_RowSelectionChanged(int rowIndex)
		{
			_selectedToken = _rowVector.Token(rowIndex);
			_cMenuInd.selectedToken = _selectedToken;
			_cMenuInd.idxname = Data.Index.Value(Data.Index.IndexPosition(_selectedToken), "INDEX_NAME");
			SecCmenu.IdxName = _cMenuInd.idxname;
			LoginManager.LastTokenSelected = 0;
			if (_fireIndexChange)
				EventManager.Invoke("IndicesChanged", Data.Index.Value(Data.Index.IndexPosition(_selectedToken), "INDEX_NAME").ToUpper());

		}

		/// <summary>
		/// Makes the index the selected row. Where the rows shown do not hold it, the exchange turns
		/// to its market, or else the category to All, and the caller asks again once the rows came.
		/// </summary>
		public void SelectIndex(string name)
		{
			int token = Data.Index.IndexPosition(name) - 1;
			for (int row = 0; row < _rowVector.Count; row++)
			{
				if (_rowVector.Token(row) != token) continue;
				if (_selectedToken == token && _tbl.Grid.CurrentCell?.RowIndex == row) return;
				_tbl.Grid.CurrentCell = _tbl.Grid.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
				tbl_RowSelectionChanged(row);
				return;
			}
			string market = UC.GetMarketName(SIMap.IndexMarketID(name));
			if (_tcXch.SelectedItem?.ToString() != market) _tcXch.SelectedItem = market;
			else _tcCategory.SelectedIndex = 0;
		}

		/// <summary>
		/// Updates may arrive off the UI thread; Invoke runs the refresh on the UI thread and waits
		/// for it.
		/// </summary>
		private void UpdateIndex(object obj)
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)(() =>
				{
					UpdateIdx();
				}));
			}
			else
			{
				UpdateIdx();
			}
		}
		/// <summary>
		/// Sorting comes before the repaint so changed values appear in their new order.
		/// </summary>
		private void UpdateIdx()
		{
			tbl_SortColumn();
			_tbl.InvalidateTable();
		}

		/// <summary>
		/// Values come from the index data by column ID. Rows whose upper-cased, trimmed name is
		/// not in the map return without setting a cell value.
		/// </summary>
		private void tbl_PaintCell(PaintCellArgs e)
		{
			int token = _rowVector.Token(e.Row);
			e.Selected = _selectedToken == token;

			string data = Data.Index.Value(Data.Index.IndexPosition(token), e.ID);
			string indexName = Data.Index.Name(token).ToUpper().Trim();
			int idxTok = ExData.IndexTokenList.GetIdxToken(indexName);

			// Handle display for indices without data
			if (!_indexXch.ContainsKey(indexName))
				return;

			if (e.ID == "Exchange")
			{
				if (_indexXch == null) return;
				data = "";
				try
				{
					if (_indexXch.ContainsKey(indexName))
						data = UC.GetMarketName(_indexXch[indexName]);

					// When the mapped market has no name, the switch picks NSE for NIFTY SERVICE
					// and BSE otherwise.
					if (string.IsNullOrEmpty(data))
					{
						switch (indexName)
						{
							case "NIFTY SERVICE":
								data = "NSE";
								break;
							case "SHA50":
								data = "BSE";
								break;
							default:
								data = "BSE";
								break;
						}
					}

				}
				catch { }
			}
			else
				if (e.ID.StartsWith("INDEX_CHANGE"))
			{
				// A current value of zero or less, or one that does not parse, forces the change
				// to 0.00, which is then left uncoloured.
				float.TryParse(Data.Index.Value(Data.Index.IndexPosition(token), "INDEX_CURRENTVALUE"), out float val);
				if (val <= 0)
					data = "0.00";

				if (data.StartsWith("-"))
					e.TextColor = TableDefaults.ChangeDownColor;
				else
					if (!(data.StartsWith("0.00"))) e.TextColor = TableDefaults.ChangeUpColor;
			}
			else if (e.ID == "CombinedFutOI")
			{
				// Shows NA when the index has no underlying futures; otherwise 1234567 displays as
				// "1,234,567".
				data = Symbols.Symbols.IsUnderlyingFutures(idxTok) ? GetTotalTradeOI(idxTok).ToString("N0") : "NA";
			}
			else if (e.ID == "COMBINEDFUTOICHGPER")
			{
				// Today's 1,100,000 against yesterday's 1,000,000 gives a delta of 100,000 and
				// shows "10.00"; a zero previous day, or no futures at all, shows NA.
				double totalFutOI = Symbols.Symbols.IsUnderlyingFutures(idxTok) ? GetTotalTradeOI(idxTok) : 0;
				double totalFutOIPrevDay = Symbols.Symbols.IsUnderlyingFutures(idxTok) ? EODDatas.GetOpenint(idxTok) : 0;
				double totalFutOIDelta = totalFutOI - totalFutOIPrevDay;
				if (totalFutOIPrevDay > 0)
					data = ((totalFutOIDelta / totalFutOIPrevDay) * 100).ToString("N2");
				else
					data = "NA";
			}

			e.CellValue = data;
		}

		/// <summary>
		/// Adds SYMBOL_OI across every future contract of the token; double.Parse throws if any
		/// value is empty or not numeric.
		/// </summary>
		private double GetTotalTradeOI(int tok)
		{
			double totalOI = 0d;

			int[] futTok = Symbols.Symbols.UnderlyingFutures(tok);

			foreach (int item in futTok)
			{
				totalOI += double.Parse(Data.Symbol.Value(item, "SYMBOL_OI"));
			}

			return totalOI;
		}

		/// <summary>
		/// The Exchange column never sorts. Names sort with ASort and every other column with
		/// NSort, both using the table's sort order.
		/// </summary>
		private void tbl_SortColumn()
		{
			string id = _tbl.SortColumnId;
			if (id == null || id == "Exchange")
				return;
			int sortOrder = _tbl.SortOrderColumn;
			if (id == "INDEX_NAME")
				_rowVector.ASort(id, sortOrder);
			else
				_rowVector.NSort(id, sortOrder);
		}

		/// <summary>
		/// Each toolbar action runs only when FeatureMaster accepts its feature key; otherwise the
		/// click does nothing.
		/// </summary>
		private void OnCustomizeClick(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("CUSTOMIZATION"))
				_tbl.Customize(_tm.CustomizeTable());
		}

		private void OnSRSLevelsClick(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("SRSLEVELS"))
				Core.WorkSpace.Manager.Create("FrmSRSLevels", null, Core.WindowsBound.Get("FrmSRSLevels"));
		}

		private void OnChartClick(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("MAINCHART"))
			{
				// Skipped when the filter left no rows.
				if (_tbl.RowCount > 0)
				{
					string selSymbol = Data.Index.Value(Data.Index.IndexPosition(_selectedToken), "INDEX_NAME");
					EventManager.Invoke("MAINCHART", new ChartSelection(selSymbol.ToUpper()));
				}
			}
		}


		private void OnLinkExcel(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("LINKTOEXCEL"))
				ExcelProcess.LinkToExcel(_tbl, _rowVector, true);
		}

		private void OnidxHis(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("IDXPERF"))
				WorkSpace.Manager.Create("Controls", "FrmIdxHis", null, Core.WindowsBound.Get("FrmIdxHis"));
		}
		private void OnCopyExcel(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("COPYTOEXCEL"))
				ExcelProcess.CopyToExcel(_tbl, _rowVector, true);
		}

		/// <summary>
		/// Only the sign of rowIndex is used; the symbol comes from the stored selection.
		/// </summary>
		private void tbl_DoubleClick(int rowIndex)
		{
			if (rowIndex < 0)
				return;
			string sym = Data.Index.Value(Data.Index.IndexPosition(_selectedToken), "INDEX_NAME");
			if (sym == "") return;
			_cMenuSym.DoubleClickEventIndex(sym);
		}

		private void InitializeComponent()
		{
			_panel1 = new Core.CPanel();
			TableContainer.SuspendLayout();
			SuspendLayout();
			// 
			// TableContainer
			// 
			TableContainer.Controls.Add(_panel1);
			// 
			// _panel1
			// 
			_panel1.Dock = DockStyle.Fill;
			_panel1.Location = new System.Drawing.Point(2, 2);
			_panel1.Name = "_panel1";
			_panel1.Size = new System.Drawing.Size(146, 124);
			_panel1.TabIndex = 1;
			// 
			// FrmSectors
			// 
			Name = "FrmSectors";
			Size = new System.Drawing.Size(860, 250);
			TableContainer.ResumeLayout(false);
			ResumeLayout(false);

		}

	}


	/// <summary>
	/// Static utilities shared with other forms.
	/// </summary>
	public class Helper
	{
		#region Data Utils
		/// <summary>
		/// Removes every comma, so "1,234,567" becomes "1234567"; null gives an empty string.
		/// </summary>
		public static string ReplaceCommas(string origString)
		{
			if (origString == null)
				return "";
			return origString.Replace(",", "");
		}

		#endregion

		#region GUI Utils


		/// <summary>
		/// Centres the image at its own size; a 16x16 image in a 100x20 cell at (0,0) is drawn at
		/// (42,2). Images larger than the cell get negative offsets and spill over its edges.
		/// </summary>
		public static void CellDrawImage(Graphics g, Rectangle rect, Image img, PaintCellArgs e)
		{
			if (g == null || rect == Rectangle.Empty || img == null)
				return;
			Rectangle rImage = rect;
			rImage.X = rect.X + (rect.Width - img.Width) / 2;
			rImage.Y = rect.Y + (rect.Height - img.Height) / 2;
			rImage.Width = img.Width;
			rImage.Height = img.Height;
			g.DrawImageUnscaled(img, rImage);
		}


		public static FrmAllMarket CurrentFrmAllMarketInstance { get; set; }
		#region FUTURES

		/// <summary>
		/// Indices use their current value. Currencies use the spot price when one is stored, else
		/// SYMBOL_TPRICE. Everything else uses SYMBOL_TPRICE. A value that does not parse returns
		/// 0.
		/// </summary>
		public static float GetUnderlyingTokenPrice(int ulTok)
		{
			string tpriceTag = "SYMBOL_TPRICE";

			if (ExData.IndexTokenList.IsIndexAvailable(ulTok))
			{
				//Index
				float.TryParse(Data.Index.Value(ExData.IndexTokenList.GetIndexPosition(ulTok), "INDEX_CURRENTVALUE"), out float val);
				return val;
			}
			else if (Symbols.Symbols.AssetClass(ulTok) == "CUR")
			{
				if (RBIRate.CurSpotPrice.ContainsKey(ulTok))
				{
					float.TryParse(RBIRate.CurSpotPrice[ulTok], out float val);
					return val;
				}
				else
				{
					float.TryParse(Data.Symbol.Value(ulTok, tpriceTag), out float val);
					return val;
				}
			}
			else
			{
				float.TryParse(Data.Symbol.Value(ulTok, tpriceTag), out float val);
				return val;
			}

		}
		#endregion

		#endregion
	}
}
