/*
 * Builds and edits a custom index: a user-chosen list of instrument tokens shown in a virtual
 * table with live price, market cap and weight per row, and saved through
 * CustomIndexManager.AddCustomIndex. _addedTokenList is the single source of rows, and every add
 * or delete path changes it (with _symbolInfo for display names) and then calls RefreshTable,
 * which recomputes totalMktCap before resizing the table so that tbl_PaintCell weighs each row
 * against the new total. Symbols come from the search box, resolved against a ticker-to-token map
 * for the chosen exchange, or from the selection dialog, and each new token is subscribed for
 * on-demand data before it is painted. The control counts as editing an existing index when the
 * save button reads "RE-COMPUTE && SAVE", and in that state changes to symbols, base value or
 * start date recolour the button. Live updates arrive through the "UpdateSymbol" event registered
 * in InitTable and removed when the handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using Core.Table;
using System.Diagnostics;
using System.Drawing;
using Core;
using Data;
using Symbols;
using Images;
using WL;

namespace Prog
{
    public partial class CreateCustomIndexNew : UserControl
    {
        #region " Private"
        readonly List<int> _tokenList = new List<int>();
        /// <summary>
        /// Tokens in table row order: row i of the grid is painted from element i, so RowCount is
        /// kept equal to Count by RefreshTable. The add paths check Contains first, so a token
        /// appears at most once.
        /// </summary>
        private readonly List<int> _addedTokenList = new List<int>();
        /// <summary>
        /// Market id of the exchange picked in cboXch, looked up from its name in
        /// cboXch_SelectedIndexChanged; cboSymbolName_SelectedIndexChanged uses it to choose the
        /// series for the token lookup.
        /// </summary>
        private int _mid;
        /// <summary>
        /// Display ticker per token; the Ticker column prefers this name over a fresh
        /// Symbols.Ticker lookup, and the whole map is passed to AddCustomIndex on save.
        /// </summary>
        private readonly Dictionary<int, string> _symbolInfo = new Dictionary<int, string>();
        /// <summary>
        /// Closing price per token at the index start date, filled only from stored index data; it
        /// is the base of the SYMBOL_CHANGEPCFROMSTART column, and tokens missing here show "NA".
        /// </summary>
        private readonly Dictionary<int, float> _symbolAtStartDtClose = new Dictionary<int, float>();
        /// <summary>
        /// Row context menu; its selectedToken is set on row selection and double-clicks are
        /// forwarded to it with the row's token.
        /// </summary>
        private readonly Controls.SymCMenu _cMenuSym = new Controls.SymCMenu();
        private Core.Table.Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Name of the selected exchange as shown in cboXch; GetFilteredTickersTokens branches on
        /// it lower-cased but matches the scrip table's Exchange column with the text as is.
        /// </summary>
        private string _selectXch;
        /// <summary>
        /// Ticker last resolved from the search box or the dialog; btnAdd_Click stores it as the
        /// display name of the token it adds.
        /// </summary>
        private string _ticker;
        /// <summary>
        /// Scrip master table; the filters read its Exchange, Series, ExtSeries, Ticker and Token
        /// columns.
        /// </summary>
        private readonly DataTable _dataTableScrip;
        /// <summary>
        /// Ticker-to-token map for the current exchange, rebuilt in place by
        /// GetFilteredTickersTokens; it feeds the autocomplete list and resolves the text typed
        /// into txtSymbol.
        /// </summary>
        private Dictionary<string, int> _allSymList = new Dictionary<string, int>();
        private string _txtsym = "";
        /// <summary>
        /// Index into _addedTokenList of the selected row, or -1 when the selection is empty or out
        /// of range; the remove handlers delete the token at this index.
        /// </summary>
        private int _selectedRow;
        /// <summary>
        /// Last price painted per token; each paint of the price cell compares the new price with
        /// it to choose the tick-up or tick-down fill, then stores the new price.
        /// </summary>
        private readonly Dictionary<int, float> _flashDataLtp = new Dictionary<int, float>();
        /// <summary>
        /// Base value of the index parsed from cboBaseValue; the edit constructor seeds it from
        /// stored data so the combo handler can tell whether the user changed it.
        /// </summary>
        private float _basePrice;
        /// <summary>
        /// Start date without its time part, taken from the picker when saving.
        /// </summary>
        private DateTime _indexStartDate;
        /// <summary>
        /// Token resolved from the search text; 0 means the text matched no ticker, and
        /// btnAdd_Click refuses to add in that case.
        /// </summary>
        private int _temptok;
        /// <summary>
        /// Sum of every token's market cap in crore, recomputed by CalculateTotalMktCap; it is the
        /// denominator of the Weightage % column and is passed to AddCustomIndex.
        /// </summary>
        private double totalMktCap;
        /// <summary>
        /// Row under the mouse, or -1; the delete bin is drawn on this row and on the selected row
        /// only.
        /// </summary>
        private int _hoveredRowIndex = -1;
        /// <summary>
        /// Row whose delete bin stays visible because it is selected, or -1 when nothing is
        /// selected.
        /// </summary>
        private int _selectedRowForDelete = -1;
        #endregion

        #region " Tables Coloumn Defination"

        /// <summary>
        /// Editable layout; the IDs here are the keys matched by the switch in tbl_PaintCell and by
        /// the column names in StyleTableEnhanced, so renaming one means renaming it in both
        /// places.
        /// </summary>
        readonly TableColumn[] _col =
        {
            new TableColumn("Exchange", 40, 0, true, false),
            new TableColumn("Ticker", 70, 1, true, false),
            new TableColumn("Mkt Cap(Cr)", 85, 2, true, true),
            new TableColumn("Weightage %", 90, 3, true, true),
            new TableColumn("SYMBOL_TPRICE", 70, 4, true, true, TableDefaults.PriceLight,
                TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGEPC", 65, 5, true, true),
            new TableColumn("SYMBOL_CHANGEPCFROMSTART", 90, 6, true, true),
            new TableColumn("SYMBOL_TOTVOL", 80, 7, true, true),
            new TableColumn("Delete", 60, 8, true)
        };
        /// <summary>
        /// View-only layout: the same columns without Delete, so rows cannot be removed from the
        /// grid and the Delete styling and painting find no column.
        /// </summary>
        readonly TableColumn[] _colViewOnly =
        {
            new TableColumn("Exchange", 40, 0, true, false),
            new TableColumn("Ticker", 80, 1, true, false),
            new TableColumn("Mkt Cap(Cr)", 100, 2, true, true),
            new TableColumn("Weightage %", 90, 3, true, true),
            new TableColumn("SYMBOL_TPRICE", 80, 4, true, true, TableDefaults.PriceLight,
                TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGEPC", 65, 5, true, true),
            new TableColumn("SYMBOL_CHANGEPCFROMSTART", 90, 6, true, true),
            new TableColumn("SYMBOL_TOTVOL", 80, 7, true, true)
            };
        #endregion

        #region " Constructor"
        /// <summary>
        /// Creates the control for a new index, with the picker at today, the base value at "1000"
        /// and no symbols.
        /// </summary>
        public CreateCustomIndexNew()
        {
            // Must run first because every later step works on the controls it creates and the
            // styling moves some of them into border panels.
            InitializeComponent();
            ApplySimpleModernStyle();
            // Assigned before ExchangeComboLoad because setting the exchange selection fires
            // cboXch_SelectedIndexChanged, which builds the ticker map from this table.
            _dataTableScrip = Symbols.Symbols.ScripTable;
            ExchangeComboLoad();
            btnReCompute.Enabled = false;
            InitTable();
        }

        /// <summary>
        /// Opens a stored index from supplied data for editing, or only for viewing when isViewOnly
        /// is true.
        /// </summary>
        public CreateCustomIndexNew(string key, CustomIndexData customIndexData, bool isViewOnly = false)
        {
            InitializeComponent();
            ApplySimpleModernStyle();
            _dataTableScrip = Symbols.Symbols.ScripTable;
            // Set before InitTable so that _basePrice holds the stored value when the combo is
            // first changed.
            _basePrice = customIndexData.BaseValue;
            ExchangeComboLoad();
            InitTable(isViewOnly);
            // The list and maps are copied so edits stay local to this control until they are
            // saved.
            _addedTokenList = new List<int>(customIndexData.Tokens);
            _symbolInfo = new Dictionary<int, string>(customIndexData.SymbolInfo);
            _symbolAtStartDtClose = new Dictionary<int, float>(customIndexData.SymCloseAtStartDt);
            // The name is the index key, so the box is disabled to keep it fixed while editing.
            txtAlertName.Text = key;
            txtAlertName.Enabled = false;
            btnReCompute.Enabled = true;
            var indexStartDate = customIndexData.StartDate;
            // An unset start date (DateTime.MinValue) leaves the picker at today.
            if (indexStartDate > DateTime.MinValue)
            {
                // MinDate is lowered first because a stored start older than the allowed history
                // window would otherwise be rejected by the picker when assigned to Value.
                if (indexStartDate < dtStartDate.MinDate)
                    dtStartDate.MinDate = indexStartDate;
                dtStartDate.Value = indexStartDate;
            }

            // InitTable already selected "1000", which overwrote _basePrice; this selection fires
            // the handler again and restores the stored value. The save button text is still the
            // default here, so neither selection marks the index as changed.
            cboBaseValue.SelectedItem = customIndexData.BaseValue.ToString();
            // Subscribes the stored tokens for data and sizes the table to them.
            EditRefresh();
            _tbl.Grid.ClearSelection();
            // Set last so that the programmatic changes above do not trigger the changed-state
            // colour, which every handler gates on this exact text.
            btnSaveIndex.Text = "RE-COMPUTE && SAVE";

            // View-only mode collapses the name, search and button rows so only the grid and
            // totals remain.
            if (isViewOnly)
            {
                HideTopAndBottomRows();
            }
        }

        /// <summary>
        /// Opens a stored index by its key in CustomIndexManager.CustomIndexDataDict. When the key
        /// is absent, the lists stay empty but the control is still put in the edit state with that
        /// name.
        /// </summary>
        public CreateCustomIndexNew(string key)
        {
            InitializeComponent();
            ApplySimpleModernStyle();
            _dataTableScrip = Symbols.Symbols.ScripTable;
            ExchangeComboLoad();
            InitTable();
            // new DateTime() equals DateTime.MinValue, so an absent key skips the date block
            // below.
            DateTime indexStartDate = new DateTime();
            if (CustomIndexManager.CustomIndexDataDict.ContainsKey(key))
            {
                _addedTokenList = new List<int>(CustomIndexManager.CustomIndexDataDict[key].Tokens);
                _symbolInfo = new Dictionary<int, string>(CustomIndexManager.CustomIndexDataDict[key].SymbolInfo);
                _symbolAtStartDtClose = new Dictionary<int, float>(CustomIndexManager.CustomIndexDataDict[key].SymCloseAtStartDt);
                indexStartDate = CustomIndexManager.CustomIndexDataDict[key].StartDate;
                // Selecting the stored base value fires the combo handler, which parses it into
                // _basePrice; the button text is changed only afterwards, so this is not flagged
                // as a change.
                cboBaseValue.SelectedItem = CustomIndexManager.CustomIndexDataDict[key].BaseValue.ToString();
            }
            txtAlertName.Text = key;
            txtAlertName.Enabled = false;
            btnReCompute.Enabled = true;
            btnSaveIndex.Text = "RE-COMPUTE && SAVE";
            if (indexStartDate > DateTime.MinValue)
            {
                if (indexStartDate < dtStartDate.MinDate)
                    dtStartDate.MinDate = indexStartDate;
                dtStartDate.Value = indexStartDate;
            }

            EditRefresh();
        }
        #endregion

        #region "EnhancedTableStyle"
        /// <summary>
        /// Gives the grid its look and, per column found by name, its alignment and font; columns
        /// missing from the view-only layout are skipped by the null checks. It also attaches the
        /// hover, selection, paint and click handlers, so each call on the same grid would add them
        /// again.
        /// </summary>
        private void StyleTableEnhanced()
        {
            var grid = _tbl.Grid;

            grid.BorderStyle = BorderStyle.None;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grid.BackgroundColor = Color.White;
            grid.GridColor = Color.FromArgb(230, 230, 230);
            grid.EnableHeadersVisualStyles = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;

            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(245, 245, 245);
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(64, 64, 64);
            grid.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            grid.ColumnHeadersDefaultCellStyle.Padding = new Padding(2, 3, 2, 3);
            grid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            grid.ColumnHeadersHeight = 28;
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

            grid.RowTemplate.Height = 30;
            grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(230, 240, 255);
            grid.DefaultCellStyle.SelectionForeColor = Color.Black;
            grid.DefaultCellStyle.BackColor = Color.White;
            grid.DefaultCellStyle.ForeColor = Color.FromArgb(64, 64, 64);
            grid.DefaultCellStyle.Font = new Font("Segoe UI", 9);
            grid.DefaultCellStyle.Padding = new Padding(5, 5, 5, 5);
            grid.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(250, 250, 250);

            // Column styles can only be set once the table has created its columns.
            if (grid.Columns.Count > 0)
            {
                if (grid.Columns["Exchange"] != null)
                {
                    grid.Columns["Exchange"].DefaultCellStyle.Font = new Font("Segoe UI", 8.5f, FontStyle.Bold);
                    grid.Columns["Exchange"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                if (grid.Columns["Ticker"] != null)
                {
                    grid.Columns["Ticker"].DefaultCellStyle.Font = new Font("Segoe UI", 8.5f, FontStyle.Bold);
                    grid.Columns["Ticker"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                var numericColumns = new[] { "Mkt Cap(Cr)", "Weightage %", "SYMBOL_TPRICE",
                                             "SYMBOL_CHANGEPC", "SYMBOL_CHANGEPCFROMSTART", "SYMBOL_TOTVOL" };
                foreach (var colName in numericColumns)
                {
                    if (grid.Columns[colName] != null)
                        grid.Columns[colName].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }

                if (grid.Columns["Delete"] != null)
                {
                    grid.Columns["Delete"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    grid.Columns["Delete"].DefaultCellStyle.Padding = new Padding(0);
                }
            }

            grid.CellMouseEnter += Grid_CellMouseEnter;
            grid.CellMouseLeave += Grid_CellMouseLeave;
            grid.SelectionChanged += Grid_SelectionChanged;
            grid.CellPainting += Grid_CellPaintingDelete;
            grid.CellClick += Grid_CellClickDelete;
        }

        /// <summary>
        /// Records the hovered row and repaints only that row, so its bin icon appears.
        /// </summary>
        private void Grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                _hoveredRowIndex = e.RowIndex;
                _tbl.Grid.InvalidateRow(e.RowIndex);
            }
        }

        /// <summary>
        /// The old index is kept before resetting so that the row the mouse left can be repainted
        /// without its bin.
        /// </summary>
        private void Grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                int oldRow = _hoveredRowIndex;
                _hoveredRowIndex = -1;
                _tbl.Grid.InvalidateRow(oldRow);
            }
        }

        /// <summary>
        /// The whole grid is repainted because the previously selected row must also lose its bin,
        /// and its index is no longer known here.
        /// </summary>
        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (_tbl.Grid.SelectedRows.Count > 0)
            {
                _selectedRowForDelete = _tbl.Grid.SelectedRows[0].Index;
            }
            else
            {
                _selectedRowForDelete = -1;
            }
            _tbl.Grid.Invalidate();
        }

        /// <summary>
        /// Paints the Delete column by hand: a plain background, plus a bin icon only on the
        /// hovered or selected row. Setting Handled suppresses the default content, so the cell
        /// never shows text. For a 60×30 cell at (X, Y), the 20×20 icon box starts at (X+20, Y+5),
        /// and the can body is the 12×12 square from (X+24, Y+11).
        /// </summary>
        private void Grid_CellPaintingDelete(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            if (_tbl.Grid.Columns[e.ColumnIndex].Name != "Delete") return;
            // Passing true also paints the selection colour, so the selected row stays highlighted
            // behind the icon.
            e.PaintBackground(e.CellBounds, true);

            if (e.RowIndex == _selectedRowForDelete || e.RowIndex == _hoveredRowIndex)
            {
                Rectangle binRect = new Rectangle(
                    e.CellBounds.X + (e.CellBounds.Width - 20) / 2,
                    e.CellBounds.Y + (e.CellBounds.Height - 20) / 2,
                    20, 20);

                using (Pen pen = new Pen(Color.FromArgb(180, 180, 180), 2))
                {
                    Rectangle binBody = new Rectangle(binRect.X + 4, binRect.Y + 6, 12, 12);
                    e.Graphics.DrawRectangle(pen, binBody);
                    // Lid line across the box, then a short handle above it, then two vertical
                    // strokes inside the body.
                    e.Graphics.DrawLine(pen, binRect.X + 2, binRect.Y + 5, binRect.X + 18, binRect.Y + 5);
                    e.Graphics.DrawLine(pen, binRect.X + 7, binRect.Y + 3, binRect.X + 13, binRect.Y + 3);
                    e.Graphics.DrawLine(pen, binRect.X + 8, binRect.Y + 8, binRect.X + 8, binRect.Y + 16);
                    e.Graphics.DrawLine(pen, binRect.X + 12, binRect.Y + 8, binRect.X + 12, binRect.Y + 16);
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Clicking any Delete cell removes that row at once, with no confirmation step.
        /// </summary>
        private void Grid_CellClickDelete(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            if (_tbl.Grid.Columns[e.ColumnIndex].Name == "Delete")
            {
                RemoveRowFromGrid(e.RowIndex);
            }
        }

        /// <summary>
        /// Removes the token carried in the row's Tag. Rows whose Tag is null or not an int are
        /// left in place, and any failure is logged and not rethrown. In the edit state the save
        /// button is recoloured to show there is unsaved work.
        /// </summary>
        private void RemoveRowFromGrid(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _tbl.Grid.Rows.Count) return;

            try
            {
                DataGridViewRow row = _tbl.Grid.Rows[rowIndex];
                if (row.Tag != null)
                {
                    int token;
                    if (row.Tag is int)
                    {
                        token = (int)row.Tag;
                        // List.Remove drops only the first match; the add paths keep tokens
                        // unique, so that is the only one.
                        _addedTokenList.Remove(token);
                        if (_symbolInfo.ContainsKey(token))
                            _symbolInfo.Remove(token);
                        // The grid row goes first, and RefreshTable then resets RowCount to the
                        // shortened list so the remaining rows repaint with their shifted tokens.
                        _tbl.Grid.Rows.RemoveAt(rowIndex);
                        RefreshTable();

                        if (btnSaveIndex.Text == "RE-COMPUTE && SAVE")
                        {
                            btnSaveIndex.BackColor = Color.FromArgb(255, 165, 0);
                            btnSaveIndex.ForeColor = Color.White;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Error("Error removing row: " + ex.Message);
            }
        }


        #endregion

        #region " Private Function"
        /// <summary>
        /// Builds the table with the editable or the view-only columns and places its grid in
        /// pnlTbl. It then wires the text boxes, sets the placeholders and the default base value,
        /// prepares the loading strip and the date range, and registers for live updates. Both
        /// constructor paths call this exactly once.
        /// </summary>
        void InitTable(bool isViewOnly = false)
        {
            _tm = TableManagers.Get();
            _tbl = isViewOnly ? new Core.Table.Table(_tm, _colViewOnly) : new Core.Table.Table(_tm, _col);
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.CellClick += tbl_CellClick;
            // The grid must be in the panel before styling so StyleTableEnhanced works on the
            // final control.
            pnlTbl.Controls.Add(_tbl.Grid);

            StyleTableEnhanced();

            txtSymbol.GotFocus += txtSymbol_GotFocus;
            txtSymbol.LostFocus += txtSymbol_LostFocus;
            txtSymbol.KeyUp += txtSymbol_KeyUp;
            txtAlertName.Enter += txtAlertName_Enter;
            txtAlertName.Leave += txtAlertName_Leave;
           
            // Text equal to Tag is treated as the placeholder everywhere in this class, so the
            // placeholder is restored here when the name is blank.
            if (string.IsNullOrWhiteSpace(txtAlertName.Text) || txtAlertName.Text == (string)txtAlertName.Tag)
            {
                txtAlertName.Text = (string)txtAlertName.Tag;
                txtAlertName.ForeColor = Color.Gray;
            }

            // The placeholder is compared lower-cased in txtSymbol_GotFocus, so it matches
            // whatever casing the box displays.
            txtSymbol.Text = "Search by Name";
            txtSymbol.ForeColor = Color.Gray;
           
            InitialLoad();
            // Index 1 of the item list set in InitializeComponent is "1000"; the change event
            // parses it into _basePrice.
            cboBaseValue.SelectedIndex = 1;
            Imageload();
            // The loading strip is shown only while a save is running.
            img.Visible = false;
            ConfigureDateTimePicker();
            // Paired with the EventManager.Remove in OnHandleDestroyed.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            btnReCompute.Visible = false;
            btnRemove.Visible = false;
        }

        private void InitialLoad()
        {
            txtSymbol.Focus();
        }

        /// <summary>
        /// The selectable range runs from FeatureMaster.MaxCusIndexHisYears years back up to now;
        /// with a limit of 3, the earliest day is three years before today. MaxDate is set before
        /// MinDate and the value is set last, within the new range.
        /// </summary>
        void ConfigureDateTimePicker()
        {
            dtStartDate.MaxDate = DateTime.Now;
            dtStartDate.MinDate = DateTime.Now.AddYears(-FeatureMaster.MaxCusIndexHisYears);
            dtStartDate.Value = DateTime.Today;
            dtStartDate.Format = DateTimePickerFormat.Short;
        }

        /// <summary>
        /// Fills cboXch with the names of market ids at or below 2 from the UC list, then selects
        /// LoginManager.SetDefaultExchangeID when it is a valid index, else the first item. For
        /// example, with two items and a default of 2, 2 &gt; 2 fails and index 0 is chosen. The
        /// selection fires cboXch_SelectedIndexChanged, which loads the ticker suggestions.
        /// </summary>
        void ExchangeComboLoad()
        {
            cboXch.Items.Clear();

            for (var count = 0; count < UC.GetBrokerMktCount(); count++)
            {
                var marketId = UC.GetBrokerMktID(count);
                if (marketId <= 2)
                {
                    cboXch.Items.Add(UC.GetMarketName(marketId));
                }
            }

            cboXch.SelectedIndex = cboXch.Items.Count > LoginManager.SetDefaultExchangeID
                ? LoginManager.SetDefaultExchangeID
                : 0;
        }

        /// <summary>
        /// Builds the "Loading... Please wait..." label with the downloading image; Clear keeps a
        /// single label if this runs again.
        /// </summary>
        void Imageload()
        {
            var image = Images.Images.Get("DOWNLOADING");
            var label = new ToolStripStatusLabel("Loading... Please wait...", image)
            {
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Font = new Font("Arial", 8, FontStyle.Bold),
                ForeColor = Color.Blue,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                Alignment = ToolStripItemAlignment.Left,
                Width = 70
            };
            img.Items.Clear();
            img.Items.Add(label);
        }

        void SymbolComboLoad()
        {
            cboSymbolName.DataSource = null;
            var dataSource = GetFilteredTickers(_selectXch).OrderBy(ticker => ticker, new CustomListSort()).ToList();
            cboSymbolName.DataSource = dataSource;

            if (cboSymbolName.Items.Count > 0)
            {
                cboSymbolName.SelectedIndex = 0;
            }
        }

        List<string> GetFilteredTickers(string exchange)
        {
            if (exchange.ToLower() == "nse")
                return _dataTableScrip.AsEnumerable()
                    .Where(row => row.Field<string>("Exchange") == exchange &&
                                  Symbols.Symbols.ValidSearchSeries.Contains(row.Field<string>("Series")))
                    .Select(row => row.Field<string>("Ticker"))
                    .ToList();
            if (exchange.ToLower() == "bse")
                return _dataTableScrip.AsEnumerable()
                    .Where(row => row.Field<string>("Exchange") == exchange &&
                                  new[] { "A", "B" }.Contains(row.Field<string>("ExtSeries")))
                    .Select(row => row.Field<string>("Ticker"))
                    .ToList();
            return new List<string>();
        }

        /// <summary>
        /// Rebuilds the shared _allSymList in place and returns that same instance. NSE rows are
        /// kept when their Series is in Symbols.ValidSearchSeries, BSE rows when their ExtSeries is
        /// in FeatureMaster.BseGroups, and any other exchange leaves the map empty. A ticker seen
        /// twice keeps its first token: rows "ABC"/11 then "ABC"/22 map "ABC" to 11.
        /// </summary>
        Dictionary<string, int> GetFilteredTickersTokens(string exchange)
        {

            _allSymList.Clear();
            if (exchange.ToLower() == "nse")
            {
                var rows = _dataTableScrip.AsEnumerable()
                    .Where(row => row.Field<string>("Exchange") == exchange &&
                                  Symbols.Symbols.ValidSearchSeries.Contains(row.Field<string>("Series")));

                foreach (var row in rows)
                {
                    string ticker = row.Field<string>("Ticker");
                    int token = row.Field<int>("Token");
                    if (!_allSymList.ContainsKey(ticker))
                    {
                        _allSymList[ticker] = token;
                    }
                   
                }
            }
            else if (exchange.ToLower() == "bse")
            {
                string[] bseGroups = FeatureMaster.BseGroups.ToArray();

                var rows = _dataTableScrip.AsEnumerable()
                    .Where(row => row.Field<string>("Exchange") == exchange &&
                                  bseGroups.Contains(row.Field<string>("ExtSeries")));
                foreach (var row in rows)
                {
                    string ticker = row.Field<string>("Ticker");
                    int token = row.Field<int>("Token");
                    if (!_allSymList.ContainsKey(ticker))
                    {
                        _allSymList[ticker] = token;
                    }

                }
            }

            return _allSymList;
        }

        /// <summary>
        /// Callback for the "UpdateSymbol" event; it refreshes on the UI thread through Invoke.
        /// When the handle does not exist yet, Invoke cannot be used, so the refresh is deferred to
        /// HandleCreated.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            if (IsHandleCreated)
                Invoke(new MethodInvoker(() =>
                {
                    RefreshTable();
                }));
            else
            {
                HandleCreated += delegate
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        RefreshTable();
                    }));
                };

            }
        }

        /// <summary>
        /// Subscribes every loaded token for on-demand data, then sizes and repaints the table.
        /// </summary>
        void EditRefresh()
        {
            DataParseSnap.AddOnDemandFnOTokens(_addedTokenList);
            RefreshTable();
        }

        /// <summary>
        /// Marshals to the UI thread when needed. The total is recalculated before RowCount changes
        /// because painting the Weightage % column divides by it. Setting RowCount to the list size
        /// decides which rows get painted.
        /// </summary>
        private void RefreshTable()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(RefreshTable));
                return;
            }
            CalculateTotalMktCap();
            _tbl.RowCount = _addedTokenList.Count;
            _tbl.InvalidateTable();

            lblPremiumSum.Text = "Total Symbols : " + _addedTokenList.Count;
            lblTotMktCap.Text = "Total Mkt Cap(Cr) : " + totalMktCap.ToString("N2");
        }

        /// <summary>
        /// Sums shares × last price over all tokens and scales by 10,000,000 into crore. A price
        /// that fails to parse becomes 0, so that token adds nothing. Example: 5,000,000 shares at
        /// 200 give 1,000,000,000, which is 100 Cr.
        /// </summary>
        private void CalculateTotalMktCap()
        {
            totalMktCap = 0;
            float ltp;
            foreach (var eachToken in _addedTokenList)
            {
                var dataLtp = Data.Symbol.Value(eachToken, "SYMBOL_TPRICE");
                float.TryParse(dataLtp, out ltp);
                var mktCap = Groups.GetTotalShares(Symbols.Symbols.MarketID(eachToken),
                    Symbols.Symbols.Ticker(eachToken)) * ltp;
                mktCap = mktCap / 10000000; //Convert into Cr
                totalMktCap += mktCap;
            }
        }

        /// <summary>
        /// Keeps _selectedRow valid for _addedTokenList, using -1 when nothing valid is selected,
        /// and tells the context menu which token the row holds.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (_tbl.Grid.SelectedRows.Count == 0 || rowIndex < 0 ||
                _addedTokenList == null || _addedTokenList.Count <= 0 || _addedTokenList.Count <= rowIndex)
            {
                _selectedRow = -1;
                return;
            }

            _selectedRow = rowIndex;
            var token = _addedTokenList[rowIndex];
            _cMenuSym.selectedToken = token;
        }

        /// <summary>
        /// Forwards a double-click on a valid row to the context menu with that row's token.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _addedTokenList == null || _addedTokenList.Count <= 0 ||
                _addedTokenList.Count <= rowIndex)
            {
                return;
            }

            var token = _addedTokenList[rowIndex];
            _cMenuSym.DoubleClickEvent(token);
        }

        /// <summary>
        /// Table-level handler for the Delete column. It removes the token at _selectedRow, then
        /// unsubscribes it through BList.RemoveTradeFnOToken; a tokenToRemove of 0 means nothing
        /// was removed, so nothing is unsubscribed.
        /// </summary>
        void tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            if (columnId != "Delete" || rowIndex < 0)
            {
                return;
            }

            var tokenToRemove = 0;
            if (_addedTokenList.Count > _selectedRow)
            {
                tokenToRemove = _addedTokenList[_selectedRow];
                _addedTokenList.RemoveAt(_selectedRow);
                _symbolInfo.Remove(tokenToRemove);
            }

            if (tokenToRemove > 0)
            {
                AppLogs.Logs.Instance.Trace("Custom Index un-subscription: " + tokenToRemove);
                BList.RemoveTradeFnOToken(new List<int> { tokenToRemove });
            }

            if (btnSaveIndex.Text == "RE-COMPUTE && SAVE")
            {
                btnSaveIndex.BackColor = Color.FromArgb(255, 165, 0);
                btnSaveIndex.ForeColor = Color.White;
            }
            RefreshTable();
        }

        /// <summary>
        /// Supplies the text and colours of one cell on demand: the row index picks the token and
        /// the column ID picks the value. Rows beyond the list are skipped because RowCount can lag
        /// behind a change to the list. The last price is parsed once up front because several
        /// columns use it.
        /// </summary>
        void tbl_PaintCell(PaintCellArgs e)
        {
            if (_addedTokenList == null || _addedTokenList.Count <= 0 || _addedTokenList.Count <= e.Row)
                return;
            var token = _addedTokenList[e.Row];
            var value = "";
            float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out float ltp);

            switch (e.ID)
            {
                case "Ticker":
                    // A name recorded when the symbol was added takes precedence over a fresh
                    // lookup.
                    if (_symbolInfo.ContainsKey(token))
                        value = _symbolInfo[token];
                    else
                        value = Symbols.Symbols.Ticker(token);
                    break;
                case "Exchange":
                    value = Symbols.Symbols.MarketName(token);
                    break;
                case "Mkt Cap(Cr)":
                    var totalShares = Groups.GetTotalShares(Symbols.Symbols.MarketID(token), Symbols.Symbols.Ticker(token));
                    // With no share count the market cap cannot be computed, so "NA" is shown
                    // rather than 0.
                    if (totalShares == 0)
                    {
                        value = "NA";
                        break;
                    }
                    // Same formula as CalculateTotalMktCap, shown without decimals: 5,000,000 ×
                    // 200 / 10,000,000 = "100".
                    float mktCap = (totalShares * ltp) / 10000000;
                    value = mktCap.ToString("N0");
                    break;
                case "Weightage %":
                    totalShares = Groups.GetTotalShares(Symbols.Symbols.MarketID(token), Symbols.Symbols.Ticker(token));
                    if (totalShares == 0)
                    {
                        value = "NA";
                        break;
                    }
                    float symbolMktCap = (totalShares * ltp) / 10000000;
                    // Share of the total in percent: 100 Cr of a 400 Cr total gives 25.00.
                    double weightage = (symbolMktCap / totalMktCap) * 100.00;
                    value = weightage.ToString("N2");
                    break;
                // The first paint of a token seeds the stored price with the current one, so
                // nothing is coloured. Later paints fill up or down against the previous price,
                // for example 101.5 then 102 gives the tick-up fill, and the stored price is then
                // updated for the next paint.
                case "SYMBOL_TPRICE":
                    value = Data.Symbol.Value(token, "SYMBOL_TPRICE");
                    if (!_flashDataLtp.ContainsKey(token))
                    {
                        _flashDataLtp.Add(token, ltp);
                    }

                    var lastLtp = 0.0f;
                    if (_flashDataLtp.ContainsKey(token))
                    {
                        lastLtp = _flashDataLtp[token];
                        _flashDataLtp[token] = ltp;
                    }

                    // A previous price of 0 means no real quote has been seen, so no fill is
                    // applied.
                    if (lastLtp > 0 && ltp > lastLtp)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = Color.Black;
                    }
                    else if (lastLtp > 0.0f && ltp < lastLtp)
                    {
                        e.FillColor = TableDefaults.TickDown;
                        e.TextColor = Color.Black;
                    }
                    else
                        e.TextColor = TableDefaults.ItemsColor;
                    break;
                case "SYMBOL_CHANGEPC":
                    value = Data.Symbol.Value(token, e.ID);
                    break;
                case "SYMBOL_CHANGEPCFROMSTART":
                    if (_symbolAtStartDtClose.ContainsKey(token))
                    {
                        var closePrice = _symbolAtStartDtClose[token];
                        // Percent change since the start date: a close of 200 and a price of 210
                        // give 5.00.
                        value = (((ltp - closePrice) / closePrice) * 100).ToString("N2");
                    }
                    else
                    {
                        value = "NA";
                    }
                    break;
                case "SYMBOL_TOTVOL":
                    value = Data.Symbol.Value(token, e.ID);
                    // A volume that fails to parse becomes 0 and shows "0".
                    long.TryParse(value, out long volume);
                    value = volume.ToString("N0");
                    break;
                default:
                    value = Data.Symbol.Value(token, e.ID);
                    break;
            }

            // Both change columns are coloured by sign. Without a positive current price the value
            // is forced to "0.00", so the cell gets no colour.
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out float price);
                if (price <= 0)
                {
                    value = "0.00";
                }
                float.TryParse(value, out float changeValue);
                if (changeValue < 0)
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (changeValue > 0)
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }
            e.CellValue = value;
        }
        #endregion

        #region " TextBox Events"

        /// <summary>
        /// Pressing Enter resolves the typed ticker in the same way as leaving the box.
        /// </summary>
        void txtSymbol_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtSymbol_LostFocus(sender, e);
            }
        }

        /// <summary>
        /// Removes the placeholder on focus so the user types into an empty box.
        /// </summary>
        private void txtSymbol_GotFocus(object sender, EventArgs e)
        {
            if (txtSymbol.Text.ToLower() == "search by name")
            {
                txtSymbol.Text = "";
                txtSymbol.ForeColor = Color.Black;
            }

            txtSymbol.SelectAll();
        }

        /// <summary>
        /// Restores the placeholder when the box is blank, then resolves the upper-cased text
        /// against _allSymList. A match sets _ticker and _temptok and moves focus to Add; otherwise
        /// _temptok is reset to 0 so Add refuses.
        /// </summary>
        private void txtSymbol_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtSymbol.Text))
            {
                txtSymbol.Text = "Search by Name";
                txtSymbol.ForeColor = Color.Gray;
            }

            var symbol = txtSymbol.Text.Trim().ToUpper();
            if (string.IsNullOrEmpty(symbol))
                return;

            if (_allSymList != null && (_allSymList.ContainsKey(symbol)))
            {
                _ticker = symbol;
                _temptok = _allSymList[symbol];
                btnAdd.Focus();
            }
            else
            {
                _temptok = 0;
            }

        }
        /// <summary>
        /// Reloads the autocomplete list with every ticker of the selected exchange. An empty map
        /// leaves no suggestions, and errors are logged, not thrown.
        /// </summary>
        void AutoFillSymbols()
        {
            try
            {
                txtSymbol.AutoCompleteCustomSource.Clear();
                GetFilteredTickersTokens(_selectXch);

                if (_allSymList == null || _allSymList.Count == 0)
                { return; }

                string[] mySymbols = new string[_allSymList.Count];
                int i = 0;
                foreach (var key in _allSymList.Keys)
                {
                    mySymbols[i] = key;
                    i++;
                }

                txtSymbol.AutoCompleteCustomSource.AddRange(mySymbols);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "AutoFillSymbols Method");
            }
        }
        #endregion

        #region " ComboBox Events"
        /// <summary>
        /// Changing exchange rebuilds the ticker map and suggestions and clears the search box.
        /// </summary>
        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selectXch = cboXch.SelectedItem?.ToString() ?? "";
            _mid = UC.GetMarketID(_selectXch);
            AutoFillSymbols();
            txtSymbol.Clear();
        }

        private void cboSymbolName_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ticker = cboSymbolName.SelectedItem?.ToString();
            _ticker = _ticker?.Trim();
            // MCX symbols are looked up under series "XX" and all others under "EQ"; for MCX the
            // stored ticker is replaced by the one resolved from the token.
            var series = _mid == (int)ExgId.MCX ? "XX" : "EQ";
            var token = Symbols.Symbols.Token(_mid, _ticker, series);
            _ticker = _mid == (int)ExgId.MCX ? Symbols.Symbols.Ticker(token) : _ticker;
        }

        /// <summary>
        /// In the edit state, compares the text of the current base value with the new choice: 1000
        /// becomes "1000", so picking "100" differs and recolours the button. The choice is then
        /// parsed into _basePrice, and a failed parse leaves 0.
        /// </summary>
        void cboBaseValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_basePrice.ToString() != cboBaseValue.SelectedItem.ToString() && btnSaveIndex.Text == "RE-COMPUTE && SAVE")
            {
                btnSaveIndex.BackColor = Color.FromArgb(255, 165, 0);
                btnSaveIndex.ForeColor = Color.White;
            }
            float.TryParse(cboBaseValue.SelectedItem.ToString(), out _basePrice);
        }
        #endregion

        #region " Button Events"
        /// <summary>
        /// Checks in order that a ticker was resolved, that the symbol limit is not reached and
        /// that the token is not already listed. With a limit of 20 and 20 tokens, the limit
        /// message wins even for a duplicate. It then subscribes the token for data, appends it,
        /// records its name and refreshes.
        /// </summary>
        void btnAdd_Click(object sender, EventArgs e)
        {
            if (_temptok <= 0)
            {
                ConfirmBox.Show("Please select a symbol to add...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.error);
                return;
            }

            if (_addedTokenList != null && _addedTokenList.Count >= FeatureMaster.MaxCusIndexSymbolsCount)
            {
                ConfirmBox.Show("You are allowed a maximum of " + FeatureMaster.MaxCusIndexSymbolsCount +
                                " " + "symbols in one Index...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.error);
                return;
            }
            var token = _temptok;
            if (_addedTokenList.Contains(token))
            {
                ConfirmBox.Show("Selected symbol already exists...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.error);
                return;
            }
            if (btnSaveIndex.Text == "RE-COMPUTE && SAVE")
            {
                btnSaveIndex.BackColor = Color.FromArgb(255, 165, 0);
                btnSaveIndex.ForeColor = Color.White;
            }
            AppLogs.Logs.Instance.Trace("Custom Index create subscription: " + token);
            DataParseSnap.AddOnDemandFnOTokens(new List<int>() { token });
            _addedTokenList.Add(token);
            if (!_symbolInfo.ContainsKey(token))
            {
                _symbolInfo.Add(token, _ticker);
            }
            RefreshTable();
        }

        /// <summary>
        /// Removes the token of the selected row. _selectedRow is kept in range by
        /// tbl_RowSelectionChanged, and -1 with an empty selection is rejected with a warning.
        /// </summary>
        void btnRemove_Click(object sender, EventArgs e)
        {
            if (_tbl.Grid.SelectedRows.Count == 0 || _selectedRow < 0)
            {
                _selectedRow = -1;
                ConfirmBox.Show("Please select at least one item to remove.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.warning);
                return;
            }

            var tokenToRemove = 0;
            if (_addedTokenList.Count > _selectedRow)
            {
                tokenToRemove = _addedTokenList[_selectedRow];
                _addedTokenList.RemoveAt(_selectedRow);
                _symbolInfo.Remove(tokenToRemove);
            }

            if (tokenToRemove > 0)
            {
                AppLogs.Logs.Instance.Trace("Custom Index un-subscription: " + tokenToRemove);
                BList.RemoveTradeFnOToken(new List<int> { tokenToRemove });
            }

            if (btnSaveIndex.Text == "RE-COMPUTE && SAVE")
            {
                btnSaveIndex.BackColor = Color.FromArgb(255, 165, 0);
                btnSaveIndex.ForeColor = Color.White;
            }
            RefreshTable();
        }

        /// <summary>
        /// Runs CustomIndexManager.UpdateEodMktCap for this index on a worker thread. The
        /// continuation is scheduled on the UI context so it can show the result and re-enable the
        /// button.
        /// </summary>
        private void btnReCompute_Click(object sender, EventArgs e)
        {
            btnReCompute.Enabled = false;
            Task.Run(() =>
            {
                CustomIndexManager.UpdateEodMktCap(true, txtAlertName.Text);
            }).ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    AppLogs.Logs.Error(task.Exception);
                    ConfirmBox.Show("An error occurred in Re-compute", ConfirmBox.Buttons.OK, ConfirmBox.Icons.error);
                    btnReCompute.Enabled = true;
                }
                else
                {
                    ConfirmBox.Show("Re-compute process completed", ConfirmBox.Buttons.OK, ConfirmBox.Icons.success);
                    btnReCompute.Enabled = true;
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());

        }

        /// <summary>
        /// Validates the name, base value and symbols, then saves through
        /// CustomIndexManager.AddCustomIndex on a worker thread. An empty name together with no
        /// base value gets its own message; the Tag text counts as an empty name.
        /// </summary>
        async void btnSaveIndex_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtAlertName.Text) && cboBaseValue.SelectedIndex < 0)
            {
                ConfirmBox.Show("Index name and value should not be empty.");
                return;
            }

            if (string.IsNullOrEmpty(txtAlertName.Text) || txtAlertName.Text == (string)txtAlertName.Tag)
            {
                ConfirmBox.Show("Index name should not be empty.");
                return;
            }

            if (cboBaseValue.SelectedIndex < 0)
            {
                ConfirmBox.Show("Base value should not be empty.");
                return;
            }

            if (_addedTokenList.Count <= 0)
            {
                ConfirmBox.Show("Symbols should not be empty.");
                return;
            }

            var isEdit = btnSaveIndex.Text == "RE-COMPUTE && SAVE";
            // In the edit state, every token must still resolve to a ticker; the first that does
            // not stops the save.
            if (isEdit)
            {
                foreach (var token in _addedTokenList)
                {
                    if (string.IsNullOrEmpty(Symbols.Symbols.Ticker(token)))
                    {
                        ConfirmBox.Show("Please update the index with valid tokens.", ConfirmBox.Buttons.OK,
                            ConfirmBox.Icons.success);
                        return;
                    }
                }
            }

            img.Visible = true;
            // Parsed again from the current selection so the saved base matches what the combo
            // shows.
            float.TryParse(cboBaseValue.SelectedItem.ToString(), out _basePrice);
            _indexStartDate = dtStartDate.Value.Date;
            // These buttons stay disabled while the worker runs because it is handed the live
            // _addedTokenList and _symbolInfo, not copies made here.
            btnSaveIndex.Enabled = btnCancel.Enabled = btnAdd.Enabled = btnRemove.Enabled = false;
            var indexName = txtAlertName.Text.Trim();
            try
            {
                await Task.Run(() =>
                {
                    CustomIndexManager.AddCustomIndex(indexName, _basePrice,
                        _addedTokenList, totalMktCap, _indexStartDate, this, isEdit, _symbolInfo);
                });
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "btnSaveIndex_Click Method");
                ConfirmBox.Show("An error occurred while saving the index.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.error);
            }
            finally
            {
                img.Visible = false;
                btnSaveIndex.Enabled = btnCancel.Enabled = btnAdd.Enabled = btnRemove.Enabled = true;
            }
        }

        /// <summary>
        /// Closes the hosting form; the call does nothing when the control is not on a form.
        /// </summary>
        public void CloseWindow()
        {
            var parent = this.ParentForm;
            parent?.Close();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            CloseWindow();
        }
        #endregion

        #region " Control Events"
        /// <summary>
        /// Unregisters the listener added in InitTable so the event no longer refreshes this
        /// control.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
        }

        /// <summary>
        /// Checks the picked day, formatted as yyyyMMdd, against CustomIndexManager.IsTradedDate. A
        /// non-trading day is rejected and the picker goes back to today; a valid change in the
        /// edit state recolours the save button.
        /// </summary>
        void dtStartDate_CloseUp(object sender, EventArgs e)
        {
            if (!CustomIndexManager.IsTradedDate(dtStartDate.Value.ToString("yyyyMMdd")))
            {
                ConfirmBox.Show("The selected date is not a traded date.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.error);
                dtStartDate.Value = DateTime.Today;
                dtStartDate.Focus();
            }
            else
            {
                if (btnSaveIndex.Text == "RE-COMPUTE && SAVE")
                {
                    btnSaveIndex.BackColor = Color.FromArgb(255, 165, 0);
                    btnSaveIndex.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Upper-cases the typed text while keeping the caret where it was, since setting Text
        /// moves the caret, and opens the list so matches are visible.
        /// </summary>
        void cboSymbolName_TextUpdate(object sender, EventArgs e)
        {
            var cursorPosition = cboSymbolName.SelectionStart;
            cboSymbolName.Text = cboSymbolName.Text.ToUpper();
            cboSymbolName.SelectionStart = cursorPosition;
            if (!cboSymbolName.DroppedDown)
            {
                cboSymbolName.DroppedDown = true;
            }
        }
        #endregion

        /// <summary>
        /// Opens the selection dialog and handles its result in OnScripSelectionDone. Only tokens
        /// not already listed count toward the limit: with 18 listed and 4 picked of which 1 is
        /// present, 3 are new, so 21 exceeds a limit of 20. When nothing new is picked, the dialog
        /// stays open and nothing changes.
        /// </summary>
        private void btnAddSymbol_Click(object sender, EventArgs e)
        {
            var sf = SDlg.SymbolsSelectionDialog.Instance(false, true);

            sf.OnScripSelectionDone = async () =>
            {
                var totalSymbolCount = sf.Tokens.Except(_addedTokenList).Count();
                // Any token picked again only gets a message when it is the single pick; in a
                // larger pick it is skipped quietly.
                if (sf.Tokens.Count == 1 && _addedTokenList.Contains(sf.Tokens[0]))
                {
                    ConfirmBox.Show("Selected symbol already exists...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.error);
                    return;
                }

                if (_addedTokenList != null &&
                    (_addedTokenList.Count + totalSymbolCount) > FeatureMaster.MaxCusIndexSymbolsCount)
                {
                    ConfirmBox.Show("You are allowed a maximum of " + FeatureMaster.MaxCusIndexSymbolsCount +
                                    " " + "symbols in one Index...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.error);
                    return;
                }

                if (totalSymbolCount > 0)
                {
                    var tokenToAdd = new List<int>();
                    foreach (var token in sf.Tokens)
                    {
                        if (!_addedTokenList.Contains(token))
                        {
                            _addedTokenList.Add(token);
                            tokenToAdd.Add(token);
                        }
                        // _ticker ends as the ticker of the last picked token.
                        _ticker = Symbols.Symbols.Ticker(token);
                        if (!_symbolInfo.ContainsKey(token))
                        {
                            _symbolInfo.Add(token, _ticker);
                        }
                    }
                    sf.Close();
                    AppLogs.Logs.Instance.Trace("Custom Index create subscription: " + string.Join(",", tokenToAdd));
                    // Only the newly added tokens are subscribed, so listed ones are not requested
                    // twice.
                    DataParseSnap.AddOnDemandFnOTokens(tokenToAdd);
                    RefreshTable();
                    if (btnSaveIndex.Text == "RE-COMPUTE && SAVE")
                    {
                        btnSaveIndex.BackColor = Color.FromArgb(255, 165, 0);
                        btnSaveIndex.ForeColor = Color.White;
                    }
                }
            };
            sf.ShowDialog();
        }


        #region "Create My Custom Index UI"

        /// <summary>
        /// Toggles row 0, which holds pnlTop, and row 3, which holds the status strip and totals in
        /// the layout, between zero height and 70 or 40. pnlBottom and pnlSearch are only hidden,
        /// so their rows keep their height.
        /// </summary>
        public void SetViewMode(bool isViewMode)
        {
            if (isViewMode)
            {
                tblLayoutMainPanel.RowStyles[0].Height = 0; // pnlTop
                tblLayoutMainPanel.RowStyles[0].SizeType = SizeType.Absolute;

                tblLayoutMainPanel.RowStyles[3].Height = 0;
                tblLayoutMainPanel.RowStyles[3].SizeType = SizeType.Absolute;

                pnlTop.Visible = false;
                pnlBottom.Visible = false;
                pnlSearch.Visible = false;
            }
            else
            {
                tblLayoutMainPanel.RowStyles[0].Height = 70; // pnlTop
                tblLayoutMainPanel.RowStyles[0].SizeType = SizeType.Absolute;

                tblLayoutMainPanel.RowStyles[3].Height = 40;
                tblLayoutMainPanel.RowStyles[3].SizeType = SizeType.Absolute;

                pnlTop.Visible = true;
                pnlBottom.Visible = true;
                pnlSearch.Visible = true;
            }

            tblLayoutMainPanel.PerformLayout();
        }

        /// <summary>
        /// Collapses the name row, the search group row and the button row; the grid row is sized
        /// by percent and takes the freed height, while the totals row stays.
        /// </summary>
        public void HideTopAndBottomRows()
        {
            // Hide pnlTop and pnlBottom
            tblLayoutMainPanel.RowStyles[0].Height = 0; // pnlTop row
            tblLayoutMainPanel.RowStyles[1].Height = 0; // grpIndexList row
            tblLayoutMainPanel.RowStyles[4].Height = 0; // pnlBottom row

            pnlTop.Visible = false;
            pnlBottom.Visible = false;
            pnlSearch.Visible = false;

            tblLayoutMainPanel.PerformLayout();
        }


        /// <summary>
        /// Clears the name placeholder on entry so typing starts from an empty box.
        /// </summary>
        private void txtAlertName_Enter(object sender, EventArgs e)
        {
            if (txtAlertName.Text == (string)txtAlertName.Tag)
            {
                txtAlertName.Text = "";
                txtAlertName.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Puts the placeholder back when the box is left blank; it stays equal to Tag so the save
        /// checks reject it.
        /// </summary>
        private void txtAlertName_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtAlertName.Text))
            {
                txtAlertName.Text = (string)txtAlertName.Tag;
                txtAlertName.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Runs right after InitializeComponent and before any data is loaded. The text boxes and
        /// the date picker are moved into new border panels, so their parent changes from here on.
        /// </summary>
        public void ApplySimpleModernStyle()
        {
            StyleTextBox(txtAlertName);
            StyleTextBox(txtSymbol);

          CreateTextBoxBorder(txtAlertName);
            CreateTextBoxBorder(txtSymbol);
                
            StyleComboBox(cboXch);
            StyleComboBox(cboBaseValue);
            

            StyleDateTimePicker(dtStartDate);
            CreateDateTimePickerBorder(dtStartDate);

            StyleLabel(lblAlertName);
            StyleLabel(lblStartDate);
            StyleLabel(lblValue);
            StyleLabel(lblExchange);
            StyleLabel(lblIndex);
        }

        /// <summary>
        /// Removes the native border and tints the background while the box has focus.
        /// </summary>
        private void StyleTextBox(TextBox txt)
        {
            txt.Font = new Font("Segoe UI", 10F, FontStyle.Regular);
            txt.ForeColor = Color.FromArgb(51, 51, 51);
            txt.BackColor = Color.White;
            txt.BorderStyle = BorderStyle.None;
            txt.Height = 30;

            txt.Enter += (s, e) =>
            {
                txt.BackColor = Color.FromArgb(252, 253, 255);
            };

            txt.Leave += (s, e) =>
            {
                txt.BackColor = Color.White;
            };
        }
        /// <summary>
        /// Replaces the box in its parent with a grey panel at the same spot and puts the box
        /// inside a white panel inset by 1 pixel, so the grey edge shows as a border. The box must
        /// already have a parent. A 280-wide box gives a 280×24 frame, a 278×22 inner panel and a
        /// 274-wide box at x = 2.
        /// </summary>
        private Panel CreateTextBoxBorder(TextBox textBox)
        {
            Control parent = textBox.Parent;
            Point originalLocation = textBox.Location;

            textBox.Multiline = false;
            textBox.BorderStyle = BorderStyle.None;
            textBox.Font = new Font("Segoe UI", 10F);
            textBox.ForeColor = Color.FromArgb(51, 51, 51);
            textBox.BackColor = Color.White;

            int borderHeight = 24; 

            
            Panel borderPanel = new Panel
            {
                Size = new Size(textBox.Width, borderHeight),
                Location = originalLocation,
                BackColor = Color.FromArgb(213, 213, 213)
            };

            parent.Controls.Remove(textBox);
            parent.Controls.Add(borderPanel);

            
            Panel innerPanel = new Panel
            {
                Size = new Size(borderPanel.Width - 2, borderPanel.Height - 2),
                Location = new Point(1, 1),
                BackColor = Color.White
            };
            borderPanel.Controls.Add(innerPanel);

            // Centres the box vertically in the inner panel; a box taller than 22 gets a negative
            // offset.
            int verticalPadding = (innerPanel.Height - textBox.Height) / 2;
            textBox.Location = new Point(2, verticalPadding);
            textBox.Width = innerPanel.Width - 4;
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            innerPanel.Controls.Add(textBox);

          
            // While focused, the frame turns blue and the inner fill matches the tinted box.
            textBox.Enter += (s, e) =>
            {
                borderPanel.BackColor = Color.FromArgb(0, 120, 215);
                innerPanel.BackColor = Color.FromArgb(252, 253, 255); // Light blue fill on focus
                textBox.BackColor = Color.FromArgb(252, 253, 255);
            };

            textBox.Leave += (s, e) =>
            {
                borderPanel.BackColor = Color.FromArgb(213, 213, 213);
                innerPanel.BackColor = Color.White; // White on blur
                textBox.BackColor = Color.White;
            };

            return borderPanel;
        }

        /// <summary>
        /// DropDownList prevents free typing, so SelectedItem is always one of the listed values or
        /// null.
        /// </summary>
        private void StyleComboBox(ComboBox cbo)
        {
            cbo.Font = new Font("Segoe UI", 10F, FontStyle.Regular);
            cbo.ForeColor = Color.FromArgb(51, 51, 51);
            cbo.BackColor = Color.White;
            cbo.FlatStyle = FlatStyle.Flat;
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo.Height = 30;
        }

        private void StyleDateTimePicker(DateTimePicker dtp)
        {
            dtp.Font = new Font("Segoe UI", 10F, FontStyle.Regular);
            dtp.CalendarForeColor = Color.FromArgb(51, 51, 51);
            dtp.Format = DateTimePickerFormat.Short;
        }

        /// <summary>
        /// Frames the picker like the text boxes, but the picker is made 2 pixels larger than the
        /// inner panel and placed at (-1, -1) so its own edge is clipped away. Width 120 gives a
        /// 120×26 frame, a 118×24 inner panel and a 120×26 picker.
        /// </summary>
        private Panel CreateDateTimePickerBorder(DateTimePicker dtp)
        {
            Control parent = dtp.Parent;
            Point originalLocation = dtp.Location;
            int originalWidth = dtp.Width;

            // Style the DateTimePicker
            dtp.Font = new Font("Segoe UI", 10F);
            dtp.CalendarForeColor = Color.FromArgb(51, 51, 51);
            dtp.Format = DateTimePickerFormat.Short;

            int borderHeight = 26; // 24 + 2 for border

            // Create border panel
            Panel borderPanel = new Panel
            {
                Size = new Size(originalWidth, borderHeight),
                Location = originalLocation,
                BackColor = Color.FromArgb(213, 213, 213)
            };

            // Remove DateTimePicker from parent and add border panel
            parent.Controls.Remove(dtp);
            parent.Controls.Add(borderPanel);

            // Create inner panel with white background
            Panel innerPanel = new Panel
            {
                Size = new Size(borderPanel.Width - 2, borderPanel.Height - 2),
                Location = new Point(1, 1),
                BackColor = Color.White
            };
            borderPanel.Controls.Add(innerPanel);

            // Position DateTimePicker inside inner panel
            dtp.Location = new Point(-1, -1);
            dtp.Size = new Size(innerPanel.Width + 2, innerPanel.Height + 2);
            innerPanel.Controls.Add(dtp);

            // Focus effect
            dtp.Enter += (s, e) =>
            {
                borderPanel.BackColor = Color.FromArgb(0, 120, 215);
            };

            dtp.Leave += (s, e) =>
            {
                borderPanel.BackColor = Color.FromArgb(213, 213, 213);
            };

            return borderPanel;
        }

        /// <summary>
        /// Shared label font and grey used for every caption on the form.
        /// </summary>
        private void StyleLabel(Control lbl)
        {
            lbl.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            lbl.ForeColor = Color.FromArgb(96, 96, 96);
        }

        /// <summary>
        /// Clears the group box and draws only its caption at (10, 0), so the default frame line is
        /// not painted.
        /// </summary>
        private void grpIndexList_Paint(object sender, PaintEventArgs e)
        {
            var gb = sender as GroupBox;
            e.Graphics.Clear(gb.BackColor);
            TextRenderer.DrawText(e.Graphics, gb.Text, gb.Font, new Point(10, 0), gb.ForeColor);
        }
        #endregion
        
    }
}
