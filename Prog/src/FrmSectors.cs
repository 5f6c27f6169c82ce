/*
 * Shows a grid of market indices for one exchange at a time, filtered by an index category chosen
 * from a toolbar combo. The exchange combo drives LoadIndexExchangeInfo, which builds the
 * name-to-market-id map _indexXch, and LoadCategoryData, which fetches and caches category lists
 * per exchange. FilterIndicesByCategory then rebuilds _rowVector, whose tokens are row indices
 * into the Index data, and tbl_PaintCell reads each cell through those tokens. _isPopulating
 * silences both combo handlers while their items are being rebuilt. The selected exchange and
 * category positions are stored under "Indicesview" when the handle is destroyed and restored by
 * the next Init.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using AppLogs;
using Charting.Graph;
using Core;
using Core.Table;
using Data;
using ExData;
using Symbols;
using static Controls.ExcelProcess;
using static Controls.SymCMenu;
using static Controls.SecCmenu;
using Controls;

namespace Prog
{
    public class FrmSectors : WndFrame
    {
        #region Private Members
        /// <summary>
        /// Maps grid rows to tokens, which are row indices into the Index data; sorting and
        /// filtering reorder or replace these tokens, not the grid's rows.
        /// </summary>
        private Controls.RowVector _rowVector;
        /// <summary>
        /// Token, not grid row, of the last selected row; the chart button, double click and cell
        /// painting all read it.
        /// </summary>
        private int _selectedRow;
        private Core.Table.Table _tbl;
        /// <summary>
        /// Index name to market id for the selected exchange, rebuilt by LoadIndexExchangeInfo;
        /// rows whose name is not a key paint no values.
        /// </summary>
        private Dictionary<string, int> _indexXch = new Dictionary<string, int>();
        /// <summary>
        /// Category maps keyed by exchange name, filled once per exchange for the life of the form,
        /// including the fallback map stored after a failed request.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<string>>> _categoryDataCache = new Dictionary<string, Dictionary<string, List<string>>>();
        /// <summary>
        /// Category name to index names for the current exchange; after each load it is the same
        /// object as that exchange's entry in _categoryDataCache.
        /// </summary>
        private Dictionary<string, List<string>> _categoryData = new Dictionary<string, List<string>>();
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private readonly bool _colfill = true;
        /// <summary>
        /// When true, each row selection broadcasts the selected index name through the
        /// "IndicesChanged" event.
        /// </summary>
        private readonly bool _fireIndexChange;
        private CPanel _panel1;
        private Core.Table.TableManager _tm;
        private ToolStripComboBox _tcCategory;
        private ToolStripComboBox _tcXch;
        /// <summary>
        /// Positions read back by SetLocalValues; -1 means none, and _hasSavedCategoryIndex tells
        /// LoadCategoryDataAsync to reapply them once.
        /// </summary>
        private int _savedCategoryIndex = -1;
        private int _savedExchangeIndex = -1;
        private bool _hasSavedCategoryIndex = false;
        /// <summary>
        /// Set while combo items are replaced or selected by code, so both SelectedIndexChanged
        /// handlers return without filtering.
        /// </summary>
        private bool _isPopulating = false;

        /// <summary>
        /// Column IDs double as the field names passed to Data.Index.Value; Exchange and the two
        /// combined open interest columns are then overwritten by values computed in tbl_PaintCell.
        /// </summary>
        private TableColumn[] _col = {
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

        #endregion

        #region Constructors

        public FrmSectors()
        {
            Init();
        }

        public FrmSectors(bool colfill)
        {
            _colfill = colfill;
            Init();
        }

        /// <summary>
        /// col1 sets whether the table's last column fills the width; only this constructor sets
        /// the caption.
        /// </summary>
        public FrmSectors(bool fireIndexChange, bool col1)
        {
            _fireIndexChange = fireIndexChange;
            _colfill = col1;
            CaptionText = Strings.Strings.Get("SECTORS");
            Init();
        }

        public FrmSectors(int marketId)
        {
            Init();
        }

        #endregion

        #region Init functions

        private void Init()
        {
            // Order matters: InitializeComponent creates _panel1, which InitializeTable fills, and
            // InitializeTable builds the combos that LoadIndexExchangeInfo and SetLocalValues
            // read.
            InitializeComponent();
            InitializeTable();
            
            LoadIndexExchangeInfo();
            
            // The first fill shows every mapped index with tokens 0..n-1, before any category is
            // applied.
            for (int i = 0; i < _indexXch.Keys.Count; i++)
                _rowVector.Add(i);

            _tbl.RowCount = _rowVector.Count;
            // Sorts by the current sort column, if any, and repaints.
            UpdateIndex(null);

            // If the stored exchange position differs from the current one, selecting it here
            // raises the exchange combo's handler.
            SetLocalValues();

            EventManager.Add("UpdateIndex", UpdateIndex);
            EventManager.Add("ThemeChanged", ThemeChanged);
            Logs.WriteFeatureCount("SECTORS");
            // Started without awaiting, so Init returns before the categories arrive.
            LoadCategoryDataAsync();
        }

        private async void LoadCategoryDataAsync()
        {
            // Guards the combo handlers while PopulateCategoryCombo clears and refills the
            // category list.
            _isPopulating = true;
            string exchange = GetExchangeNameByIndex(_savedExchangeIndex >= 0 ? _savedExchangeIndex : 0);
            await LoadCategoryData(exchange);
            _isPopulating = false;
            
            // Saved positions are applied only once the category items exist, since the category
            // position refers to them; with _isPopulating cleared, a changed selection here raises
            // that combo's handler.
            if (_hasSavedCategoryIndex)
            {
                if (_savedExchangeIndex >= 0 && _tcXch.Items.Count > _savedExchangeIndex)
                    _tcXch.SelectedIndex = _savedExchangeIndex;
                if (_savedCategoryIndex >= 0 && _tcCategory.Items.Count > _savedCategoryIndex)
                    _tcCategory.SelectedIndex = _savedCategoryIndex;
                _hasSavedCategoryIndex = false;
            }

            // With no category selected, as after a plain load for any exchange but MCX, this
            // returns at once and the rows from Init stay.
            FilterIndicesByCategory();
        }

        private void SetLocalValues()
        {
            // Stored as "exchangeIndex,categoryIndex", e.g. "1,3" restores the second exchange and
            // the fourth category entry, counting "All" as the first.
            string storeValue = Store.Get("Indicesview");
            if (string.IsNullOrEmpty(storeValue))
                return;
            
            string[] values = storeValue.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length < 2)
                return;
            
            // A part that does not parse becomes 0.
            int.TryParse(values[0], out int exchangeIndex);
            int.TryParse(values[1], out int categoryIndex);
            
            _savedExchangeIndex = exchangeIndex;
            _savedCategoryIndex = categoryIndex;
            _hasSavedCategoryIndex = true;
            
            // The category position cannot be applied yet because the category combo is still
            // empty; LoadCategoryDataAsync applies it later.
            if (_tcXch.Items.Count > exchangeIndex && exchangeIndex >= 0)
            {
                _tcXch.SelectedIndex = exchangeIndex;
            }
        }

        private void Saveinfo()
        {
            // An unselected combo is written as -1, which the range checks in SetLocalValues and
            // LoadCategoryDataAsync then skip.
            Store.Insert("Indicesview", _tcXch.SelectedIndex.ToString() + "," + _tcCategory.SelectedIndex.ToString());
        }

        private async Task LoadCategoryData(string exchange)
        {
            try
            {
                // A cached exchange, including one whose request failed, is not requested again.
                if (_categoryDataCache.ContainsKey(exchange))
                {
                    _categoryData = _categoryDataCache[exchange];
                    PopulateCategoryCombo(exchange);
                    return;
                }
                
                // MCX gets an empty category map without a request, which leaves only "All" in the
                // combo.
                if (exchange == "MCX")
                {
                    _categoryData = new Dictionary<string, List<string>>();
                    _categoryDataCache[exchange] = _categoryData;
                    PopulateCategoryCombo(exchange);
                    return;
                }

                // The response maps each category name to the index names in it; a null response
                // becomes an empty map.
                var response = await EndPointService.GetApiDataAsync<Dictionary<string, List<string>>>(
                    $"{Core.LoginManager.HttpProtocal}{Core.LoginManager.AnalyticsIP}/api/Masters/Groups/Index/{exchange}?category=all");
                _categoryData = response ?? new Dictionary<string, List<string>>();
                _categoryDataCache[exchange] = _categoryData;
                PopulateCategoryCombo(exchange);
            }
            catch (Exception ex)
            {
                Logs.Debug("Error loading Index category data for " + exchange + ": " + ex.Message);
                // On failure, exchanges other than MCX get six fixed category names with empty
                // lists, so choosing any of them shows no rows.
                _categoryData = exchange == "MCX" 
                    ? new Dictionary<string, List<string>>() 
                    : new Dictionary<string, List<string>>
                    {
                        { "Popular", new List<string>() },
                        { "Broad", new List<string>() },
                        { "Sectoral", new List<string>() },
                        { "Strategy", new List<string>() },
                        { "Thematic", new List<string>() },
                        { "Others", new List<string>() }
                    };
                _categoryDataCache[exchange] = _categoryData;
                PopulateCategoryCombo(exchange);
            }
        }

        private void PopulateCategoryCombo(string exchange)
        {
            if (_tcCategory == null)
                return;
            
            _tcCategory.Items.Clear();
            
            // "All" always takes position 0, so real categories start at position 1 in both the
            // saved value and tc_SelectedIndexChanged.
            _tcCategory.Items.Add("All");
            
            if (exchange == "MCX")
            {
                // MCX is fixed to "All" and the combo is disabled.
                _tcCategory.SelectedIndex = 0;
                _tcCategory.Enabled = false;
                return;
            }
            
            _tcCategory.Enabled = true;
            
            // Categories follow the dictionary's key order as built from the response.
            foreach (string key in _categoryData.Keys)
            {
                _tcCategory.Items.Add(key);
            }
        }

        private void FilterIndicesByCategory()
        {
            // Both selections must exist; with either missing, the rows stay as they are.
            string selectedCategory = _tcCategory?.SelectedItem?.ToString();
            string selectedExchange = _tcXch?.SelectedItem?.ToString();
            if (string.IsNullOrEmpty(selectedCategory) || string.IsNullOrEmpty(selectedExchange))
                return;

            // Rows are rebuilt from scratch on every filter.
            _rowVector.ClearTokens();
            
            if (selectedCategory == "All")
            {
                // For any exchange but the first in the combo, tokens come from each mapped name's
                // position: the code subtracts one from IndexPosition and treats zero or less as
                // not found.
                if (_tcXch.SelectedIndex != 0)
                {
                    foreach (string indexName in _indexXch.Keys)
                    {
                        int pos = Index.IndexPosition(indexName);
                        if (pos > 0)
                        {
                            _rowVector.Add(pos - 1);
                        }
                    }
                }
                else
                {
                    // For the first exchange, tokens 0..n-1 are used directly, n being the number
                    // of mapped names.
                    for (int idx = 0; idx < _indexXch.Keys.Count; idx++)
                    {
                        _rowVector.Add(idx);
                    }
                }
            }
            else if (_categoryData.ContainsKey(selectedCategory))
            {
                var indicesInCategory = _categoryData[selectedCategory];
                
                if (_tcXch.SelectedIndex != 0)
                {
                    foreach (string indexName in _indexXch.Keys)
                    {
                        if (indicesInCategory.Contains(indexName))
                        {
                            int pos = Index.IndexPosition(indexName);
                            if (pos > 0)
                            {
                                _rowVector.Add(pos - 1);
                            }
                        }
                    }
                }
                else
                {
                    // Scans every Index row and keeps those whose name is both in the category and
                    // mapped for this exchange.
                    for (int rowIdx = 0; rowIdx < Index.Count(); rowIdx++)
                    {
                        string indexName = Index.Name(rowIdx);
                        if (indicesInCategory.Contains(indexName) && _indexXch.ContainsKey(indexName))
                        {
                            _rowVector.Add(rowIdx);
                        }
                    }
                }
            }
            
            // RowCount must follow the token count before the re-sort and repaint.
            _tbl.RowCount = _rowVector.Count;
            UpdateIdx();
        }

        private void tcCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while combos are rebuilt, including the selections made by code in
            // tc_SelectedIndexChanged.
            if (_isPopulating)
                return;
            FilterIndicesByCategory();
        }

        private async void tc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isPopulating)
                return;

            if (_tcXch.SelectedIndex < 0)
                return;

            string selectedExchange = _tcXch.SelectedItem?.ToString();
            if (string.IsNullOrEmpty(selectedExchange))
                return;

            // Blocks the category handler so the selections below do not filter against the old
            // exchange map.
            _isPopulating = true;
            await LoadCategoryData(selectedExchange);
            
            // Picks the first real category at position 1, or "All" when there is none, as for
            // MCX.
            if (_tcCategory.Items.Count > 1)
            {
                _tcCategory.SelectedIndex = 1;
            }
            else if (_tcCategory.Items.Count > 0)
            {
                _tcCategory.SelectedIndex = 0;
            }
            
            _isPopulating = false;
            
            // The map is rebuilt before filtering so FilterIndicesByCategory sees the new
            // exchange's index names.
            LoadIndexExchangeInfo();
            FilterIndicesByCategory();
        }

        private string GetExchangeNameByIndex(int index)
        {
            // Falls back to the broker's first market and then to "NSE" when index lies outside
            // the combo's items.
            if (_tcXch.Items.Count > index && index >= 0)
                return _tcXch.Items[index].ToString();
            if (UC.GetBrokerMktCount() > 0)
                return UC.GetMarketName(UC.GetBrokerMktID(0));
            return "NSE";
        }

        private void LoadIndexExchangeInfo()
        {
            string selectedExchange = _tcXch?.SelectedItem?.ToString();
            
            // Before the combo has a selection, the broker's first market is used, or an empty
            // name when the broker has none.
            if (string.IsNullOrEmpty(selectedExchange))
                selectedExchange = UC.GetBrokerMktCount() > 0 ? UC.GetMarketName(UC.GetBrokerMktID(0)) : "";
            
            string[] data = SIMap.IndicesExchange(selectedExchange);
            
            // Replaced, not cleared, so a null result leaves an empty map.
            _indexXch = new Dictionary<string, int>();
            
            if (data == null)
                return;
            
            // Each entry is "id,name", e.g. "5,ABC" maps "ABC" to 5; the first entry for a name
            // wins, and an id that is zero, negative or unparsable skips it. Keys are trimmed but
            // keep their case, while tbl_PaintCell looks them up upper-cased.
            foreach (string s in data)
            {
                string[] d = s.Split(',');
                if (d.Length >= 2 && !_indexXch.ContainsKey(d[1].Trim()))
                {
                    int id;
                    int.TryParse(d[0].Trim(), out id);
                    if (id > 0)
                    {
                        _indexXch.Add(d[1].Trim(), id);
                    }
                }
            }
        }

        private ToolStripItem[] MkToolBar()
        {
            var tsItems = new List<ToolStripItem>();

            var btnCustomize = new CToolButton("CUSTOMIZE", "CUSTOMIZE", NullEventSource.Source);
            btnCustomize.Click += OnCustomizeClick;
            tsItems.Add(btnCustomize);
            tsItems.Add(new ToolStripSeparator());

            var btnSRSLevels = new CToolButton("TBSRSLEVELS", "RSISECTOR", NullEventSource.Source);
            btnSRSLevels.Click += OnSRSLevelsClick;
            tsItems.Add(btnSRSLevels);

            var btnChart = new CToolButton("CHART", "CHART", NullEventSource.Source);
            btnChart.Click += OnChartClick;
            tsItems.Add(btnChart);

            var btnCopyExcel = new CToolButton("COPYTOEXCEL", "COPYTOEXCEL", NullEventSource.Source);
            btnCopyExcel.Click += OnCopyExcel;
            tsItems.Add(btnCopyExcel);

            var btnLinkExcel = new CToolButton("LINKTOEXCEL", "LINKTOEXCEL", NullEventSource.Source);
            btnLinkExcel.Click += OnLinkExcel;
            tsItems.Add(btnLinkExcel);

            var btnIdxHis = new CToolButton("IDXHIS", "IDXHIS", NullEventSource.Source);
            btnIdxHis.Click += OnidxHis;
            tsItems.Add(btnIdxHis);
            tsItems.Add(new ToolStripSeparator());

            _tcCategory = new ToolStripComboBox("CboCategory")
            {
                Font = new Font("Arial", 8.25F),
                DropDownStyle = ComboBoxStyle.DropDownList,
                AutoSize = false,
                FlatStyle = FlatStyle.Standard,
                Width = 70,
                Height = 22,
            };
            _tcCategory.SelectedIndexChanged += tcCategory_SelectedIndexChanged;
            tsItems.Add(_tcCategory);
            tsItems.Add(new ToolStripLabel("  "));

            _tcXch = new ToolStripComboBox("CboExch")
            {
                Font = new Font("Arial", 8.25F),
                DropDownStyle = ComboBoxStyle.DropDownList,
                AutoSize = false,
                Width = 60,
                Height = 22,
            };

            // Lists the broker's markets in broker order; position 0 is what
            // FilterIndicesByCategory treats as the first exchange.
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                _tcXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            // Selected before the handler is attached, so building the toolbar loads no
            // categories.
            if (_tcXch.Items.Count > 0)
                _tcXch.SelectedIndex = 0;
            _tcXch.SelectedIndexChanged += tc_SelectedIndexChanged;
            tsItems.Add(_tcXch);

            return tsItems.ToArray();
        }



        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Saves the combo positions before the events are removed and the base handler runs.
            Saveinfo();
            EventManager.Remove("UpdateIndex", UpdateIndex);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }
     
        private void ThemeChanged(object obj)
        {
            ToolBarBackcolor = Themes.Color1;
        }

      
        #endregion

        #region Table Related
        private void InitializeTable()
        {
            _rowVector = new Controls.RowVector();
            _tm = TableManagers.Get();
            // FillLastColumn follows the flag passed to the constructor, true by default.
            _tbl = new Core.Table.Table(_tm, _col) { IsDragDropEnable = true, FillLastColumn = _colfill };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.ContextMenuStripRow = _cMenuInd.MkMenu();

            _panel1.Controls.Add(_tbl.Grid);
            AddToolBarItems(MkToolBar());
            _tbl.ContextMenuStripRow = _cMenuInd.MkMenu();

            _rowVector.IsSector = true;
            Logs.Debug("Indices view: Index count - " + Index.Count().ToString());
        }

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            // Maps the grid row to its token; the menu, IdxName and the broadcast below all take
            // the name from it.
            _selectedRow = _rowVector.Token(rowIndex);
            
            _cMenuInd.selectedToken = _selectedRow;
            _cMenuInd.idxname = Data.Index.Value(Index.IndexPosition(_selectedRow), "INDEX_NAME");
            IdxName = _cMenuInd.idxname;
            LoginManager.LastTokenSelected = 0;

            // The broadcast name is upper-cased.
            if (_fireIndexChange)
                EventManager.Invoke("IndicesChanged", (Data.Index.Value(Index.IndexPosition(_selectedRow), "INDEX_NAME")).ToUpper());
        }

        private void UpdateIndex(object obj)
        {
            // Index updates may arrive off the UI thread; Invoke marshals the sort and repaint to
            // it and waits for them.
            if(this.InvokeRequired)
            {
                Invoke(new MethodInvoker(() => UpdateIdx()));
                return;
            }
            UpdateIdx();
        }

        private void UpdateIdx()
        {
            // Sorting comes before repainting so the rows show in the current order.
            tbl_SortColumn();
            _tbl.InvalidateTable();            
        }

        void tbl_PaintCell(PaintCellArgs e)
        {

            // e.Row is a grid row; all data is read through its token.
            int token = _rowVector.Token(e.Row);
            e.Selected = (_selectedRow == token);
            string value = Data.Index.Value(Index.IndexPosition(token), e.ID);
            string indexName = Data.Index.Name(token).ToUpper().Trim();

            int tok = IndexTokenList.GetIdxToken(indexName);

            // Rows whose name is not in the current exchange map return before CellValue is set.
            if (!_indexXch.ContainsKey(indexName))
                return;

            // Shows the market name for the mapped id; if that name is empty, "NIFTY SERVICE"
            // shows NSE and any other name BSE. Any exception leaves the cell empty.
            if (e.ID == "Exchange")
            {
                value = string.Empty;
                try
                {
                    string idxName = Data.Index.Name(token).ToUpper().Trim();                    
                    if (_indexXch.ContainsKey(idxName))
                        value = UC.GetMarketName(_indexXch[idxName]);
                    if (string.IsNullOrEmpty(value))
                    {
                        switch (idxName)
                        {
                            case "NIFTY SERVICE":
                                value = "NSE";
                                break;
                            case "SHA50":
                                value = "BSE";
                                break;
                            default:
                                value = "BSE";
                                break;
                        }
                    }

                }
                catch
                {
                    
                }
            }
            else if( e.ID.StartsWith("INDEX_CHANGE") )
            {
                // A current value that is zero, negative or unparsable forces "0.00" into both
                // change columns.
                float cur = 0f;
                float.TryParse(Data.Index.Value(Index.IndexPosition(token), "INDEX_CURRENTVALUE"), out cur);
                if ( cur <= 0 )
                {
                    value = "0.00";
                }
                // A leading minus colors the text down, anything not starting with "0.00" colors
                // it up, and "0.00" keeps the default color.
                if (value.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!value.StartsWith("0.00"))
                    e.TextColor = TableDefaults.ChangeUpColor;
            }
            else if(e.ID == "CombinedFutOI")
            {
                // Open interest summed over the underlying's futures, or "NA" when the index has
                // no futures.
                value = Symbols.Symbols.IsUnderlyingFutures(tok) ? GetTotalTradeOI(tok).ToString("N0") : "NA";
            }
            else if(e.ID == "COMBINEDFUTOICHGPER")
            {
                double curOI = Symbols.Symbols.IsUnderlyingFutures(tok) ? GetTotalTradeOI(tok) : 0;
                double lastOI = Symbols.Symbols.IsUnderlyingFutures(tok) ? ExData.EODDatas.GetOpenint(tok) : 0;
                // Percent change from the end-of-day open interest, e.g. current 1200 and last
                // 1000 give (200 / 1000) * 100 = "20.00"; a last value of 0 shows "NA".
                value = lastOI > 0 ? ((((curOI - lastOI) / lastOI) * 100)).ToString("N2") : "NA";
            }
            e.CellValue = value;
        }

        /// <summary>
        /// Sums SYMBOL_OI over all futures of the underlying; a value that is empty or not numeric
        /// counts as 0.
        /// </summary>
        private double GetTotalTradeOI(int tok)
        {
            double OI = 0;
            var list = Symbols.Symbols.UnderlyingFutures(tok);
            foreach (int stok in list)
            {
                double.TryParse(Data.Symbol.Value(stok, "SYMBOL_OI"), out double oi);
                OI += oi;
            }

            return OI;
        }

        private void tbl_SortColumn()
        {
            string columnId = _tbl.SortColumnId;
            // Nothing is sorted for the Exchange column or when no column is chosen, so the tokens
            // keep their order.
            if (columnId == null || columnId == "Exchange")
                return;

            int sortOrder = _tbl.SortOrderColumn;

            // Index names sort as text, every other column numerically, in the table's current
            // direction.
            if (columnId == "INDEX_NAME")
            {
                _rowVector.ASort(columnId, sortOrder);
            }
            else
            _rowVector.NSort(columnId, sortOrder);
        }
        #endregion

        #region Events

        private void OnCustomizeClick(object sender, EventArgs e)
        {
            // Each toolbar action runs only if FeatureMaster accepts its feature name.
            if (FeatureMaster.Accepted("CUSTOMIZATION"))
                _tbl.Customize(_tm.CustomizeTable());
        }

        private void OnSRSLevelsClick(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("SRSLEVELS"))
                WorkSpace.Manager.Create("SectorRSLevels", null, WindowsBound.Get("FrmSRSLevels"));
        }

        private void OnChartClick(object sender, EventArgs e)
        {
            // Charts the last selected token, and only when the grid has rows.
            if (FeatureMaster.Accepted("MAINCHART") && _tbl.RowCount > 0)
            {
                string idxname = Data.Index.Value(Index.IndexPosition(_selectedRow), "INDEX_NAME");
                EventManager.Invoke("MAINCHART", new ChartSelection(idxname.ToUpper()));
            }
        }

        private void OnLinkExcel(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("LINKTOEXCEL"))
                LinkToExcel(_tbl, _rowVector, true);
        }
        private void OnidxHis(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("IDXPERF"))
                WorkSpace.Manager.Create("Controls", "FrmIdxHis", null, WindowsBound.Get("FrmIdxHis"));
        }

        private void OnCopyExcel(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("COPYTOEXCEL"))
                CopyToExcel(_tbl, _rowVector, true);
        }

        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0)
                return;

            // The name comes from _selectedRow, set on selection, not from rowIndex, which is only
            // checked for being negative.
            string idxName = Data.Index.Value(Index.IndexPosition(_selectedRow), "INDEX_NAME");
            
            if (string.IsNullOrEmpty(idxName))
                return;
           
            _cMenuSym.DoubleClickEventIndex(idxName);
        }
        #endregion
        /// <summary>
        /// Places _panel1 filling TableContainer; InitializeTable later adds the grid into it.
        /// </summary>
        private void InitializeComponent()
        {
            this._panel1 = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this._panel1);
            // 
            // _panel1
            // 
            this._panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel1.Location = new System.Drawing.Point(2, 2);
            this._panel1.Name = "_panel1";
            this._panel1.Size = new System.Drawing.Size(146, 124);
            this._panel1.TabIndex = 1;
            // 
            // FrmSectors
            // 
            this.Name = "FrmSectors";
            this.TableContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
