using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Prog
{
    /// <summary>
    /// Put-call ratios of the F&amp;O underlyings of the active markets, indices in the upper table
    /// and stocks in the lower one, highest ratio first: the open interest of all the
    /// underlying's puts over that of its calls (each contract's live OI, or the previous day's
    /// when the feed has none). Recomputed every few seconds. The flags say whether each
    /// table's last column fills its width.
    /// </summary>
    public class PutcallRatio : UserControl
    {
        private static readonly TableColumn[] Columns =
        {
            new TableColumn("SYMBOLNAME", 100, 0, true, false),
            new TableColumn("PUTOI", 85, 1, true, true),
            new TableColumn("CALLOI", 85, 2, true, true),
            new TableColumn("PCR", 60, 3, true, true)
        };

        private readonly Table _indices;
        private readonly Table _stocks;
        private readonly Timer _timer = new Timer { Interval = 5000 };
        private List<Row> _indexRows = new List<Row>();
        private List<Row> _stockRows = new List<Row>();

        public PutcallRatio(bool fillIndexColumns, bool fillStockColumns)
        {
            _indices = new Table(TableManagers.Get(GetType().Name + "Index"), Columns) { FillLastColumn = fillIndexColumns };
            _stocks = new Table(TableManagers.Get(GetType().Name + "Stock"), Columns) { FillLastColumn = fillStockColumns };
            _indices.PaintCell += e => PaintRow(e, _indexRows);
            _stocks.PaintCell += e => PaintRow(e, _stockRows);
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(_indices.Grid);
            split.Panel2.Controls.Add(_stocks.Grid);
            Controls.Add(split);
            _timer.Tick += (s, e) => Compute();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Compute();
            _timer.Start();
        }

        private void Compute()
        {
            try
            {
                var rows = Ratios();
                _indexRows = rows.Where(r => Symbols.Symbols.SType(r.Contract) == "I").OrderByDescending(r => r.Pcr).ToList();
                _stockRows = rows.Where(r => Symbols.Symbols.SType(r.Contract) != "I").OrderByDescending(r => r.Pcr).ToList();
                _indices.RowCount = _indexRows.Count;
                _stocks.RowCount = _stockRows.Count;
                _indices.InvalidateTable();
                _stocks.InvalidateTable();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>Every underlying with options in the active markets and its put and call open interest.</summary>
        internal static List<Row> Ratios()
        {
            var byUnderlying = new Dictionary<int, Row>();
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
            {
                foreach (int t in Symbols.Symbols.FODerivative(UC.GetAciveMktID(i)) ?? new List<int>())
                {
                    string type = Symbols.Symbols.OPType(t);
                    if (type != "CE" && type != "PE") continue;
                    if (!int.TryParse(Symbols.Symbols.UnderLyingToken(t), out int u) || u <= 0) continue;
                    if (!byUnderlying.TryGetValue(u, out Row row))
                        byUnderlying[u] = row = new Row { Underlying = u, Contract = t };
                    double oi = OpenInterest(t);
                    if (type == "PE") row.PutOI += oi;
                    else row.CallOI += oi;
                }
            }
            return byUnderlying.Values.Where(r => r.CallOI > 0).ToList();
        }

        private static double OpenInterest(int token)
        {
            double.TryParse(Data.Symbol.Value(token, "SYMBOL_OI"), out double oi);
            if (oi <= 0) double.TryParse(Data.Symbol.Value(token, "SYMBOL_PREVOI"), out oi);
            return oi;
        }

        private static void PaintRow(PaintCellArgs e, List<Row> rows)
        {
            if (e.Row < 0 || e.Row >= rows.Count) return;
            var r = rows[e.Row];
            switch (e.ID)
            {
                case "SYMBOLNAME": e.CellValue = Symbols.Symbols.Ticker(r.Contract); break;
                case "PUTOI": e.CellValue = r.PutOI.ToString("N0"); break;
                case "CALLOI": e.CellValue = r.CallOI.ToString("N0"); break;
                case "PCR":
                    e.CellValue = r.Pcr.ToString("N2");
                    e.TextColor = r.Pcr >= 1 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }

        internal class Row
        {
            public int Underlying;
            /// <summary>One of its options: an index underlying is no scrip of the master, its contracts name and type it.</summary>
            public int Contract;
            public double PutOI;
            public double CallOI;
            public double Pcr => CallOI > 0 ? PutOI / CallOI : 0;
        }
    }
}
