/*
 * The constructor builds the grid and the bar, then fills the market list; _mids runs parallel to
 * its items. Selecting the first market raises SelectedIndexChanged, which fills the index list.
 * Nothing is requested until Show calls LoadList. LoadList reads the combos on the window's
 * thread, runs the DMAReq calls on a pool thread, then uses BeginInvoke to swap in the new _tokens
 * and _rows together. PaintCell, row selection and double-click all index _tokens by row and look
 * each token up in _rows, so these two lists must always be replaced as a pair.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Controls
{
    /// <summary>
    /// The moving-average crossover list (FrmDMACrossOver): for the chosen market, averages (P1
    /// and P2) and direction, DMAReq downloads the scrips whose averages crossed between the
    /// previous date and the list's date, and the list shows those of the chosen index with the two
    /// averages on both dates. Double-click opens the detailed quote.
    /// </summary>
    public class DMACrossOver : WndFrame
    {
        /// <summary>The data server's table for the request; the list's rows are EQ scrips.</summary>
        private const string TblName = "EQ";

        /// <summary>
        /// Both period combos share these choices; the constructor preselects 50 and 200.
        /// </summary>
        private static readonly string[] Periods = { "10", "20", "50", "100", "200" };

        /// <summary>
        /// PaintCell maps these column ids to the row's fields: DMA1, DMA2, PDMA1 and PDMA2 go to
        /// dma1, dma2, pdma1 and pdma2.
        /// </summary>
        private readonly TableColumn[] _col =
        {
            new TableColumn("Name", 150, 0, true, false),
            new TableColumn("SYMBOL_TPRICE", 75, 1, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("DMA1", 75, 2, true, true),
            new TableColumn("DMA2", 75, 3, true, true),
            new TableColumn("PDMA1", 75, 4, true, true),
            new TableColumn("PDMA2", 75, 5, true, true),
        };

        private readonly ComboBox _cboMkt = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
        private readonly ComboBox _cboIdx = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
        private readonly ComboBox _cboP1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 50 };
        private readonly ComboBox _cboP2 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 50 };
        private readonly ComboBox _cboDir = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
        private readonly Button _btnShow = new Button { Text = "Show", AutoSize = true };
        private readonly Label _lblDates = new Label { AutoSize = true, Padding = new Padding(0, 5, 0, 0) };
        private readonly Table _tbl;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Same order as the _cboMkt items, so a selected index maps straight to its market id.
        /// </summary>
        private readonly List<int> _mids = new List<int>();
        /// <summary>
        /// Row order of the grid; replaced on the window's thread after each load.
        /// </summary>
        private List<int> _tokens = new List<int>();
        /// <summary>
        /// Keyed by token; a token missing here paints as a blank row.
        /// </summary>
        private Dictionary<int, DMACross> _rows = new Dictionary<int, DMACross>();

        public DMACrossOver()
        {
            _tbl = new Table(TableManagers.Get("DMACrossOver"), _col);
            _tbl.PaintCell += PaintCell;
            _tbl.DoubleClick += DoubleClickRow;
            // Keeps the context menu's token in step with the selected row; an out-of-range row
            // leaves it as it was.
            _tbl.RowSelectionChanged += r => { if (r >= 0 && r < _tokens.Count) _cMenuSym.selectedToken = _tokens[r]; };
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tbl.Grid.Dock = DockStyle.Fill;

            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                _mids.Add(UC.GetBrokerMktID(i));
                _cboMkt.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)).ToString());
            }
            _cboP1.Items.AddRange(Periods);
            _cboP2.Items.AddRange(Periods);
            _cboP1.SelectedItem = "50";
            _cboP2.SelectedItem = "200";
            _cboDir.Items.AddRange(new object[] { "Crossing Up", "Crossing Down" });
            _cboDir.SelectedIndex = 0;
            _cboMkt.SelectedIndexChanged += (s, e) => FillIndices();
            _btnShow.Click += (s, e) => LoadList();

            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30, WrapContents = false };
            bar.Controls.AddRange(new Control[] { _cboMkt, _cboIdx, _cboP1, _cboP2, _cboDir, _btnShow, _lblDates });
            // The grid is added before the bar; WinForms docks the later-added top bar first, and
            // the filled grid takes the space left.
            TableContainer.Controls.Add(_tbl.Grid);
            TableContainer.Controls.Add(bar);
            // With no broker markets, both the market and the index lists stay empty, and Mid
            // stays 0.
            if (_cboMkt.Items.Count > 0) _cboMkt.SelectedIndex = 0;
        }

        /// <summary>
        /// 0 means no market is chosen; LoadList then does nothing.
        /// </summary>
        private int Mid => _cboMkt.SelectedIndex < 0 ? 0 : _mids[_cboMkt.SelectedIndex];

        private void FillIndices()
        {
            _cboIdx.Items.Clear();
            var indices = Symbols.SIMap.Indices(false, Mid, "M");
            if (indices != null) _cboIdx.Items.AddRange(indices);
            // A null index list leaves the combo empty, so LoadList sees an empty index name and
            // stops.
            if (_cboIdx.Items.Count > 0) _cboIdx.SelectedIndex = 0;
        }

        /// <summary>
        /// Downloads off the window's thread, then shows the rows of the chosen index. Equal
        /// periods cross nothing, so nothing is asked.
        /// </summary>
        private void LoadList()
        {
            int mid = Mid;
            // Read here because the background task must not touch controls.
            string p1 = _cboP1.Text, p2 = _cboP2.Text, idx = _cboIdx.Text;
            bool isBuy = _cboDir.SelectedIndex == 0;
            // For example, periods 50 and 50, no market or no index return before any request is
            // made.
            if (mid == 0 || idx == "" || p1 == p2) return;
            // Stays disabled until the continuation runs, so this button starts only one load at a
            // time.
            _btnShow.Enabled = false;
            Task.Run(() =>
            {
                DMAReq.LoadSymInfo(mid, TblName, p1, p2, isBuy);
                // A null member list for the index is sent as an empty list.
                DMAReq.Getdata(Symbols.SIMap.MappedTokensList(mid, idx) ?? new List<int>(), mid);
                // CrossTok is copied into a new list, so later DMAReq calls cannot change the row
                // order shown.
                return new { Tokens = new List<int>(DMAReq.CrossTok), Rows = DMAReq.DMACrossdata };
            }).ContinueWith(t =>
            {
                // A window closed during the load drops the result without a UI update.
                if (IsDisposed || !IsHandleCreated) return;
                // The continuation may run off the window's thread, so every control change goes
                // through BeginInvoke.
                BeginInvoke((MethodInvoker)(() =>
                {
                    _btnShow.Enabled = true;
                    // A failed load is logged, and the previous rows stay shown.
                    if (t.IsFaulted)
                    {
                        AppLogs.Logs.Write(t.Exception, "DMA CrossOver");
                        return;
                    }
                    _tokens = t.Result.Tokens;
                    _rows = t.Result.Rows;
                    // The dates come from DMAReq's fields and show only when at least one scrip
                    // crossed.
                    _lblDates.Text = _tokens.Count == 0 ? "" : DMAReq.getpdate + " - " + DMAReq.getdate;
                    _tbl.RowCount = _tokens.Count;
                    _tbl.InvalidateTable();
                }));
            });
        }

        private void PaintCell(PaintCellArgs e)
        {
            // Out-of-range rows and tokens with no crossover entry are left unpainted.
            if (e.Row < 0 || e.Row >= _tokens.Count || !_rows.TryGetValue(_tokens[e.Row], out var r)) return;
            switch (e.ID)
            {
                case "Name": e.CellValue = Symbols.Symbols.Name(r.token); break;
                case "SYMBOL_TPRICE": e.CellValue = Data.Symbol.Value(r.token, "SYMBOL_TPRICE"); break;
                case "DMA1": e.CellValue = r.dma1; break;
                case "DMA2": e.CellValue = r.dma2; break;
                case "PDMA1": e.CellValue = r.pdma1; break;
                case "PDMA2": e.CellValue = r.pdma2; break;
            }
        }

        private void DoubleClickRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _tokens.Count) return;
            if (!FeatureMaster.Accepted("DETAILEDQUOTE")) return;
            // The token is passed as an object so that the object overload of Create is used.
            WorkSpace.Manager.Create("FrmCTXDetailedView", (object)_tokens[rowIndex], WindowsBound.Get("FrmCTXDetailedView"));
        }
    }
}
