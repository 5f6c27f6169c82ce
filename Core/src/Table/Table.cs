/*
 * Couples a DataGridView in virtual mode to callbacks. The constructor subscribes to the grid's
 * events and re-raises them as the table's own, and BuildColumns creates one text column per
 * TableColumn. Cell values, tooltips and painting all go through Args, which builds a
 * PaintCellArgs, raises PaintCell for the caller to fill in, and hands the result to
 * Grid_CellPainting to draw. Header clicks store the sort state on the table and its TableManager
 * before SortColumn is raised, and width and order changes are written back into the manager's
 * TableColumn objects. Work that may come from another thread is posted with BeginInvoke, and the
 * static table list is locked and copied before use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Core.Table
{
    /// <summary>
    /// The program's grid. It owns a virtual-mode DataGridView (Grid) whose columns come from a
    /// TableManager's TableColumn list (ID as the column name, order, width, visibility), asks the
    /// caller for every cell through PaintCell and draws what comes back. Rows hold no data: the
    /// caller keeps its list, sets RowCount and re-sorts that list when SortColumn is raised.
    /// Every live table is kept in one list so that only one of them shows a selection at a time.
    /// </summary>
    public class Table
    {
        public delegate void OnPaintCell(PaintCellArgs e);
        public delegate void OnRowSelectionChanged(int rowIndex);
        public delegate void OnCellDoubleClick(int rowIndex);
        public delegate void OnSortColumn();
        public delegate void OnCellClick(int rowIndex, int columnIndex, string columnId);
        public delegate void OnCellMouse(int rowIndex, int colIndex);
        public delegate void OnPreviewKey(PreviewKeyDownEventArgs e);

        public event OnPaintCell PaintCell;
        public event OnRowSelectionChanged RowSelectionChanged;
        public event OnCellDoubleClick DoubleClick;
        /// <summary>Raised after a header click has set SortColumnId and SortOrderColumn; the table repaints after it.</summary>
        public event OnSortColumn SortColumn;
        public event OnCellClick CellClick;
        public event OnCellMouse MouseEntered;
        public event OnCellMouse MouseLeaved;
        public event OnPreviewKey PreviewKey;

        /// <summary>
        /// Guarded by locking the list itself. An entry is removed when its grid is disposed.
        /// </summary>
        private static readonly List<Table> Tables = new List<Table>();
        /// <summary>
        /// Loaded on first use and shared by every table.
        /// </summary>
        private static Image _paImage, _annImage, _annNewsImage;

        private readonly TableGrid _grid = new TableGrid();
        private TableManager _tm;
        private TableColumn[] _columns;
        /// <summary>
        /// Indexed by grid column index. It starts empty, so IsListColumn is false for every column
        /// until BuildColumns runs.
        /// </summary>
        private TableColumn[] _byGrid = new TableColumn[0];
        private Font _itemsFont;
        /// <summary>
        /// Fonts derived from ItemsFont, one per style combination. The cache is cleared whenever
        /// ItemsFont or the manager changes, because the cached fonts were built from the old font.
        /// </summary>
        private readonly Dictionary<FontStyle, Font> _fonts = new Dictionary<FontStyle, Font>();
        private bool _fillLastColumn;
        private bool _showGrid = true;
        private string _freezeId;
        /// <summary>
        /// True while BuildColumns adds columns. Adding columns raises width and display-index
        /// events, and this flag keeps those events from writing values back into the TableColumns.
        /// </summary>
        private bool _building;
        /// <summary>
        /// -1 means no press is waiting to become a drag.
        /// </summary>
        private int _dragRow = -1;
        private Point _dragStart;

        /// <summary>Token of the row the caller last selected; kept for the caller.</summary>
        public int selectedToken;

        /// <summary>
        /// Uses the manager's saved columns when it has any; otherwise the given columns become the
        /// manager's.
        /// </summary>
        public Table(TableManager tm, TableColumn[] columns)
        {
            // A null manager is replaced by a new default one, so _tm is never null afterwards.
            _tm = tm ?? new TableManager();
            if (_tm.ColumnsList == null || _tm.ColumnsList.Length == 0)
                _tm.ColumnsList = columns;
            _columns = _tm.ColumnsList ?? new TableColumn[0];
            SortColumnId = _tm.SortedColumnId;
            SortOrderColumn = _tm.SortOrder;
            AllowRowSelect = true;

            var g = _grid;
            g.Dock = DockStyle.Fill;
            g.VirtualMode = true;
            g.ReadOnly = true;
            g.AllowUserToAddRows = false;
            g.AllowUserToDeleteRows = false;
            g.AllowUserToResizeRows = false;
            g.AllowUserToOrderColumns = true;
            g.RowHeadersVisible = false;
            g.MultiSelect = false;
            g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            g.BorderStyle = BorderStyle.None;
            g.EnableHeadersVisualStyles = false;
            g.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            g.BackgroundColor = TableDefaults.AlternateRowColor;
            g.GridColor = TableDefaults.GridColor;

            // Value requests from the grid get the same CellValue that PaintCell supplies. The
            // rectangle is empty because nothing is drawn here.
            g.CellValueNeeded += (s, e) => { if (IsListColumn(e.ColumnIndex)) e.Value = Args(e.RowIndex, e.ColumnIndex, Rectangle.Empty).CellValue; };
            g.CellToolTipTextNeeded += Grid_CellToolTipTextNeeded;
            g.CellPainting += Grid_CellPainting;
            // Receives -1 when the selection has been cleared.
            g.SelectionChanged += (s, e) => RowSelectionChanged?.Invoke(SelectedRowIndex);
            g.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            g.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DoubleClick?.Invoke(e.RowIndex); };
            // The column ID passed on is the grid column's Name, which BuildColumns sets to
            // TableColumn.ID.
            g.CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0) CellClick?.Invoke(e.RowIndex, e.ColumnIndex, GetColumnID(e.ColumnIndex)); };
            g.CellMouseEnter += (s, e) => MouseEntered?.Invoke(e.RowIndex, e.ColumnIndex);
            g.CellMouseLeave += (s, e) => MouseLeaved?.Invoke(e.RowIndex, e.ColumnIndex);
            g.CellMouseClick += Grid_CellMouseClick;
            g.PreviewKeyDown += (s, e) => PreviewKey?.Invoke(e);
            // ColumnOf returns the TableColumn object held in the manager's list, so a user's
            // resize is stored there. For columns beyond the list it returns a new TableColumn,
            // and the write is lost.
            g.ColumnWidthChanged += (s, e) => { if (!_building) ColumnOf(e.Column).Width = e.Column.Width; };
            // A single drag shifts the display index of every column between the old and new
            // places, so every column's DisplayOrder is read again.
            g.ColumnDisplayIndexChanged += (s, e) => { if (!_building) foreach (DataGridViewColumn c in _grid.Columns) ColumnOf(c).DisplayOrder = c.DisplayIndex; };
            g.MouseDown += Grid_MouseDown;
            g.MouseMove += Grid_MouseMove;
            g.DragOver += (s, e) => e.Effect = e.Data.GetDataPresent(typeof(int)) ? DragDropEffects.Move : DragDropEffects.None;
            g.DragDrop += Grid_DragDrop;
            g.Disposed += (s, e) => RemoveTableList(this);

            // Appearance first sets the fonts and row height. Columns are built after it, and the
            // table joins the shared list only once it is fully set up.
            ApplyAppearance();
            BuildColumns();
            lock (Tables) Tables.Add(this);
        }

        #region Properties

        /// <summary>The control to place on a form.</summary>
        public DataGridView Grid => _grid;

        public int RowCount
        {
            get { return _grid.RowCount; }
            // A negative count becomes 0.
            set { _grid.RowCount = Math.Max(0, value); }
        }

        public int ColumnCount
        {
            get { return _grid.ColumnCount; }
            // Grid columns added here beyond the list have no TableColumn; painting and value
            // requests skip them.
            set { _grid.ColumnCount = value; }
        }

        /// <summary>The manager's columns; setting them rebuilds the grid.</summary>
        public TableColumn[] ColumnsList
        {
            get { return _columns; }
            set
            {
                // The same array is handed to the manager, so later width and order changes also
                // change the manager's TableColumn objects.
                _columns = value ?? new TableColumn[0];
                _tm.ColumnsList = _columns;
                BuildColumns();
            }
        }

        /// <summary>ID of the column the last header click chose (null before any).</summary>
        public string SortColumnId { get; set; }

        /// <summary>1 after the first click on a column (callers sort descending), -1 after the next.</summary>
        public int SortOrderColumn { get; set; }

        /// <summary>When false a selected row is drawn plain.</summary>
        public bool AllowRowSelect { get; set; }

        public bool IsDragDropEnable
        {
            get { return _grid.AllowDrop; }
            set { _grid.AllowDrop = value; }
        }

        /// <summary>Drag and drop of rows: the row dragged and the row it was dropped on (RowCount below the last, -1 off the rows).</summary>
        public int DragDropSourceIndex { get; private set; } = -1;
        public int DragDropTargetIndex { get; private set; } = -1;

        public bool FillLastColumn
        {
            get { return _fillLastColumn; }
            // Reapplied at once, so switching it off returns the last column to a fixed width.
            set { _fillLastColumn = value; ApplyFill(); }
        }

        public bool HeaderVisible
        {
            get { return _grid.ColumnHeadersVisible; }
            set { _grid.ColumnHeadersVisible = value; }
        }

        public bool ShowGrid
        {
            get { return _showGrid; }
            set { _showGrid = value; _grid.Invalidate(); }
        }

        public int RowHeight
        {
            get { return _grid.RowTemplate.Height; }
            set { SetRowHeight(value); }
        }

        public Font ItemsFont
        {
            // Precedence: this table's own font, then the manager's, then the program default.
            get { return _itemsFont ?? _tm.ItemsFont ?? TableDefaults.ItemsFont; }
            set
            {
                _itemsFont = value;
                _fonts.Clear();
                _grid.DefaultCellStyle.Font = ItemsFont;
                // Rows get 6 px more than the font height; for example, a 13 px font gives 19 px
                // rows.
                SetRowHeight(ItemsFont.Height + 6);
            }
        }

        public ContextMenuStrip ContextMenuStripRow { get; set; }

        public DataGridViewCell CurrentCell
        {
            get { return _grid.CurrentCell; }
            set { _grid.CurrentCell = value; }
        }

        public int SelectedRowIndex => _grid.SelectedRows.Count > 0 ? _grid.SelectedRows[0].Index : -1;

        #endregion

        #region Methods

        public void InvalidateTable()
        {
            // Calls from another thread are queued with BeginInvoke and return before the repaint
            // happens.
            if (_grid.IsDisposed) return;
            if (_grid.InvokeRequired)
                _grid.BeginInvoke(new MethodInvoker(_grid.Invalidate));
            else
                _grid.Invalidate();
        }

        /// <summary>Repaints one column (by its index in the grid), e.g. after one figure of every row changed.</summary>
        public void InvalidateColumn(int colIndex)
        {
            if (_grid.IsDisposed || colIndex < 0 || colIndex >= _grid.Columns.Count) return;
            if (_grid.InvokeRequired)
                _grid.BeginInvoke(new MethodInvoker(() => _grid.InvalidateColumn(colIndex)));
            else
                _grid.InvalidateColumn(colIndex);
        }

        /// <summary>Takes the manager's columns, fonts and colours again (after the customize dialog or a font change).</summary>
        public void Customize(TableManager tm)
        {
            // A null tm keeps the current manager, and a null column list keeps the current
            // columns.
            if (tm != null) _tm = tm;
            if (_tm.ColumnsList != null) _columns = _tm.ColumnsList;
            _fonts.Clear();
            ApplyAppearance();
            BuildColumns();
        }

        public string GetColumnID(int colIndex)
        {
            // Returns "" for an index outside the grid's columns.
            return colIndex >= 0 && colIndex < _grid.Columns.Count ? _grid.Columns[colIndex].Name : "";
        }

        /// <summary>Keeps the columns up to and including this one in place while scrolling sideways.</summary>
        public void FreezeUpToColumn(string id)
        {
            _freezeId = id;
            ApplyFreeze();
        }

        public void SetScrollIndex(int index)
        {
            // Indexes outside the rows are ignored, so on an empty grid nothing happens.
            if (index >= 0 && index < _grid.RowCount)
                _grid.FirstDisplayedScrollingRowIndex = index;
        }

        /// <summary>Clears the selection of every table.</summary>
        public static void ClearSelection()
        {
            // Static: it also reaches tables no caller holds, as long as their grid is not
            // disposed.
            foreach (var t in LiveTables()) t.ClearGrid();
        }

        /// <summary>Clears the selection of every table but the given one.</summary>
        public void ClearSelection(Table keep)
        {
            foreach (var t in LiveTables())
                if (t != keep) t.ClearGrid();
        }

        public void RemoveTableList(Table table)
        {
            lock (Tables) Tables.Remove(table);
        }

        #endregion

        #region Grid handling

        private static Table[] LiveTables()
        {
            // A copy, so that ClearGrid and BeginInvoke run without the lock held.
            lock (Tables) return Tables.ToArray();
        }

        private void ClearGrid()
        {
            if (_grid.IsDisposed) return;
            // Marshalled like InvalidateTable, because another table's grid may belong to a
            // different thread.
            if (_grid.InvokeRequired)
                _grid.BeginInvoke(new MethodInvoker(_grid.ClearSelection));
            else
                _grid.ClearSelection();
        }

        /// <summary>False for grid columns added through ColumnCount beyond the list.</summary>
        private bool IsListColumn(int col) => col >= 0 && col < _byGrid.Length;

        /// <summary>
        /// The fallback TableColumn belongs to no list, so changes to it go nowhere.
        /// </summary>
        private TableColumn ColumnOf(DataGridViewColumn c) => IsListColumn(c.Index) ? _byGrid[c.Index] : new TableColumn();

        private void ApplyAppearance()
        {
            var hs = _grid.ColumnHeadersDefaultCellStyle;
            hs.BackColor = _tm.HeaderBackColor;
            hs.ForeColor = _tm.HeaderColor;
            hs.Font = _tm.HeaderFont ?? TableDefaults.HeaderFont;
            // The header keeps its colour when its column is selected.
            hs.SelectionBackColor = hs.BackColor;
            // Header height is the font height plus 8 px.
            _grid.ColumnHeadersHeight = hs.Font.Height + 8;
            _grid.DefaultCellStyle.Font = ItemsFont;
            SetRowHeight(ItemsFont.Height + 6);
        }

        /// <summary>
        /// One grid column per TableColumn, added in DisplayOrder (so a grid column's index is also
        /// where it stands); _byGrid maps a grid column back to its TableColumn.
        /// </summary>
        private void BuildColumns()
        {
            // Removing every column also removes the rows, so the count is kept here and restored
            // at the end.
            _building = true;
            int rows = _grid.RowCount;
            _grid.Columns.Clear();
            // OrderBy is stable: columns with the same DisplayOrder keep their order in the list.
            // The TableColumn objects themselves are shared, not copied.
            _byGrid = _columns.OrderBy(tc => tc.DisplayOrder).ToArray();
            foreach (var tc in _byGrid)
            {
                // A saved width below 2, such as 0, is raised to 2 because the grid rejects widths
                // under MinimumWidth. Programmatic sort mode stops the grid from sorting on its
                // own but lets ShowSortGlyph show the arrow.
                var c = new DataGridViewTextBoxColumn
                {
                    Name = tc.ID,
                    HeaderText = tc.HeaderText,
                    MinimumWidth = 2,
                    Width = Math.Max(2, tc.Width),
                    Visible = tc.Visible,
                    SortMode = DataGridViewColumnSortMode.Programmatic,
                    ToolTipText = tc.TootipHeaderText ?? "",
                };
                c.HeaderCell.Style.Alignment = tc.IsAlignRight ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
                _grid.Columns.Add(c);
            }
            _building = false;
            ApplyFill();
            ApplyFreeze();
            ShowSortGlyph();
            // RowCount can only be set once the grid has a column, so the rows come back only when
            // the list produced at least one.
            if (rows > 0 && _grid.ColumnCount > 0) _grid.RowCount = rows;
        }

        private void ApplyFill()
        {
            // Fill goes only to the last visible column in display order; every other column is
            // set to None.
            var last = _grid.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            foreach (DataGridViewColumn c in _grid.Columns)
                c.AutoSizeMode = _fillLastColumn && c == last ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None;
        }

        private void ApplyFreeze()
        {
            // An ID that is null, empty or not among the columns is ignored. Freezing a column
            // also freezes those displayed to its left.
            if (string.IsNullOrEmpty(_freezeId) || !_grid.Columns.Contains(_freezeId)) return;
            _grid.Columns[_freezeId].Frozen = true;
        }

        private void ShowSortGlyph()
        {
            // Only the sorted column shows an arrow: an order of 1 shows Descending, -1 shows
            // Ascending, and 0 shows none.
            foreach (DataGridViewColumn c in _grid.Columns)
                c.HeaderCell.SortGlyphDirection = c.Name != SortColumnId || SortOrderColumn == 0 ? SortOrder.None
                    : SortOrderColumn > 0 ? SortOrder.Descending : SortOrder.Ascending;
        }

        private void SetRowHeight(int height)
        {
            // Heights below 1, or equal to the current one, are ignored. Virtual rows take the
            // template height when they are created, so the count is set to 0 and back (for
            // example 500 → 0 → 500) to rebuild every row at the new height.
            if (height < 1 || height == _grid.RowTemplate.Height) return;
            _grid.RowTemplate.Height = height;
            int rows = _grid.RowCount;
            if (rows == 0) return;
            _grid.RowCount = 0;
            _grid.RowCount = rows;
        }

        /// <summary>
        /// A click on a new column sorts it by 1; a click on the column already sorted by 1 turns
        /// it to -1, and any other order of that column back to 1.
        /// </summary>
        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Left clicks on a column header only; right clicks and the top-left cell do nothing.
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0) return;
            string id = GetColumnID(e.ColumnIndex);
            // Example: the first click on Price gives 1, the second gives -1, and the third gives
            // 1 again. A click on Volume after that gives 1.
            SortOrderColumn = id == SortColumnId && SortOrderColumn > 0 ? -1 : 1;
            SortColumnId = id;
            // Stored on the manager too, so a table built from it later starts with the same sort.
            _tm.SortedColumnId = id;
            _tm.SortOrder = SortOrderColumn;
            ShowSortGlyph();
            // The arrow is already updated when the caller re-sorts its list, and the repaint that
            // follows shows the new order.
            SortColumn?.Invoke();
            InvalidateTable();
        }

        private PaintCellArgs Args(int row, int col, Rectangle bounds)
        {
            // Even rows use RowColor and odd rows use AlternateRowColor; for example, rows 0 and 2
            // share one colour and row 1 takes the other.
            var tc = _byGrid[col];
            var fill = row % 2 == 0 ? tc.RowColor : tc.AlternateRowColor;
            // The row state is read without creating the row. With AllowRowSelect false no cell
            // ever counts as selected.
            bool selected = AllowRowSelect && row < _grid.RowCount && (_grid.Rows.GetRowState(row) & DataGridViewElementStates.Selected) != 0;
            // The caller's handler may change any field of these arguments before they are read.
            // With no handler, the arguments keep the values set here.
            var a = new PaintCellArgs(row, tc.ID, bounds, _tm.ItemsColor, fill, selected);
            PaintCell?.Invoke(a);
            return a;
        }

        private void Grid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e.RowIndex < 0 || !IsListColumn(e.ColumnIndex)) return;
            // A null tip leaves the grid's own tooltip in place.
            var tip = Args(e.RowIndex, e.ColumnIndex, Rectangle.Empty).ToolTipText;
            if (tip != null) e.ToolTipText = tip;
        }

        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells and columns beyond the list keep the grid's default painting.
            if (e.RowIndex < 0 || !IsListColumn(e.ColumnIndex)) return;
            var b = e.CellBounds;
            var tc = _byGrid[e.ColumnIndex];
            var baseFill = e.RowIndex % 2 == 0 ? tc.RowColor : tc.AlternateRowColor;
            var a = Args(e.RowIndex, e.ColumnIndex, b);
            var g = e.Graphics;
            // The whole cell gets the selection colour or the row's parity colour first.
            using (var br = new SolidBrush(a.Selected ? _tm.SelectionBackColor : baseFill))
                g.FillRectangle(br, b);
            // A fill colour changed by the handler is drawn over a.Rect, on top of that first
            // fill.
            if (a.FillColor != baseFill)
                using (var br = new SolidBrush(a.FillColor))
                    g.FillRectangle(br, a.Rect);

            // Text keeps a 2 px margin on each side.
            var text = new Rectangle(b.X + 2, b.Y, b.Width - 4, b.Height);
            // Up to three marks are drawn left to right in this fixed order.
            foreach (var mark in new[] { a.DrawPAImage ? PAImage : null, a.DrawAnnImage ? AnnImage : null, a.DrawAnnNewsImage ? AnnNewsImage : null })
            {
                if (mark == null) continue;
                g.DrawImage(mark, text.X, b.Y + (b.Height - mark.Height) / 2, mark.Width, mark.Height);
                // Each mark moves the text right; for example, a 16 px mark in a 100 px cell
                // leaves the text starting 20 px in, with 76 px of width.
                text.X += mark.Width + 2;
                text.Width -= mark.Width + 2;
            }
            // An image column shows its image centred in the cell, and no text is drawn.
            if (a.IsImageColumn && a.ImageColumnImage != null)
            {
                var im = a.ImageColumnImage;
                g.DrawImage(im, b.X + (b.Width - im.Width) / 2, b.Y + (b.Height - im.Height) / 2, im.Width, im.Height);
            }
            else if (!string.IsNullOrEmpty(a.CellValue))
            {
                // NoPrefix shows '&' literally, and EndEllipsis cuts long text with "...".
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis
                            | (tc.IsAlignRight ? TextFormatFlags.Right : TextFormatFlags.Left);
                TextRenderer.DrawText(g, a.CellValue, CellFont(a), text, a.TextColor, flags);
            }
            // Because the cell is marked handled, the grid draws no lines of its own; each cell
            // draws only its right and bottom edges, so neighbouring cells do not draw the same
            // edge twice.
            if (_showGrid)
                using (var pen = new Pen(_grid.GridColor))
                {
                    g.DrawLine(pen, b.Right - 1, b.Top, b.Right - 1, b.Bottom - 1);
                    g.DrawLine(pen, b.Left, b.Bottom - 1, b.Right - 1, b.Bottom - 1);
                }
            // Stops the grid's default painting of this cell.
            e.Handled = true;
        }

        private Font CellFont(PaintCellArgs a)
        {
            // Bold and underline are added to the base style, and TextRegular overrides both. For
            // example, a regular ItemsFont with TextBold gives a cached bold font.
            var style = ItemsFont.Style;
            if (a.TextBold) style |= FontStyle.Bold;
            if (a.TextUnderline) style |= FontStyle.Underline;
            if (a.TextRegular) style = FontStyle.Regular;
            // No new Font is created when the style is unchanged.
            if (style == ItemsFont.Style) return ItemsFont;
            Font f;
            if (!_fonts.TryGetValue(style, out f))
                _fonts[style] = f = new Font(ItemsFont, style);
            return f;
        }

        /// <summary>
        /// Looked up by resource key once per process.
        /// </summary>
        private static Image PAImage => _paImage ?? (_paImage = Res.Images.Get("PORTANALYSIS"));
        private static Image AnnImage => _annImage ?? (_annImage = Res.Images.Get("ANN"));
        private static Image AnnNewsImage => _annNewsImage ?? (_annNewsImage = Res.Images.Get("ANNNEWS"));

        /// <summary>A right click on a row selects it and opens the row menu there.</summary>
        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || e.RowIndex < 0) return;
            // The row is selected before the menu opens, so its handlers see it as
            // SelectedRowIndex; TableGrid drops any other selected row.
            _grid.Rows[e.RowIndex].Selected = true;
            // Opens at the cursor, in the grid's client coordinates.
            ContextMenuStripRow?.Show(_grid, _grid.PointToClient(Control.MousePosition));
        }

        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            // The pressed row is recorded only when dragging is enabled and the left button is
            // down. A press on a header or on empty space gives -1, so no drag can start.
            _dragRow = IsDragDropEnable && e.Button == MouseButtons.Left ? _grid.HitTest(e.X, e.Y).RowIndex : -1;
            _dragStart = e.Location;
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (_dragRow < 0 || e.Button != MouseButtons.Left) return;
            var d = SystemInformation.DragSize;
            // The drag begins only after the mouse moves past the system drag size from the press
            // point; smaller moves are still clicks.
            if (Math.Abs(e.X - _dragStart.X) < d.Width && Math.Abs(e.Y - _dragStart.Y) < d.Height) return;
            DragDropSourceIndex = _dragRow;
            // Reset first, so one press starts at most one drag.
            _dragRow = -1;
            // The data is a boxed int, which is the type the DragOver handler checks for.
            _grid.DoDragDrop(DragDropSourceIndex, DragDropEffects.Move);
        }

        /// <summary>Runs before the handlers callers add to Grid.DragDrop, so they read the target.</summary>
        private void Grid_DragDrop(object sender, DragEventArgs e)
        {
            // Drag coordinates come in screen coordinates and are converted to the grid's client
            // coordinates.
            var p = _grid.PointToClient(new Point(e.X, e.Y));
            var hit = _grid.HitTest(p.X, p.Y);
            // A drop on a row gives that row. A drop on empty space below the header gives
            // RowCount, so with 10 rows a drop under the last one gives 10. A drop anywhere else
            // gives -1.
            DragDropTargetIndex = hit.RowIndex >= 0 ? hit.RowIndex
                : hit.Type == DataGridViewHitTestType.None && p.Y > _grid.ColumnHeadersHeight ? _grid.RowCount : -1;
        }

        #endregion

        private class TableGrid : DataGridView
        {
            /// <summary>
            /// Double buffering keeps the fully custom-painted cells from flickering.
            /// </summary>
            public TableGrid() { DoubleBuffered = true; }

            /// <summary>One selected row: selecting a row from code (Rows[i].Selected) drops the others.</summary>
            protected override void SetSelectedRowCore(int rowIndex, bool selected)
            {
                // With MultiSelect off, selecting a row first clears every other selected row;
                // deselecting changes only the given row.
                if (selected && !MultiSelect)
                    foreach (DataGridViewRow r in SelectedRows)
                        if (r.Index != rowIndex) base.SetSelectedRowCore(r.Index, false);
                base.SetSelectedRowCore(rowIndex, selected);
            }
        }
    }
}
