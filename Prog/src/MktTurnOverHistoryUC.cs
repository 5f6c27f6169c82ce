/*
 * Shows one market's daily turnover between two picked dates in a table. The constructor builds a
 * toolbar and fills the market list from the active markets. It then sets selectedMarketName,
 * which picks a market and starts the first load. ShowTurnover downloads on a worker thread, then
 * filters and sorts the results into _rows. PaintCell reads _rows by row index whenever the table
 * paints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Prog
{
    /// <summary>
    /// A market's daily cash and F&amp;O turnover (in crores) between two dates, as
    /// MktTurnoverHistoryReq downloads it, newest first. selectedMarketName picks the market.
    /// </summary>
    public class MktTurnOverHistoryUC : UserControl
    {
        private static readonly TableColumn[] Columns =
        {
            new TableColumn("DATE", 110, 0, true, false),
            new TableColumn("CASHTURNOVER", 130, 1, true, true),
            new TableColumn("FOTURNOVER", 130, 2, true, true)
        };

        private readonly ComboBox _market = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
        private readonly DateTimePicker _from = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 95 };
        private readonly DateTimePicker _to = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 95 };
        private readonly Button _go = new Button { Text = "Go", Width = 40 };
        private readonly Table _table;
        private List<MarketTOhistory> _rows = new List<MarketTOhistory>();

        public MktTurnOverHistoryUC(string marketName)
        {
            // The default range runs from one month back to the picker's current date.
            _from.Value = DateTime.Today.AddMonths(-1);
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30, WrapContents = false };
            bar.Controls.AddRange(new Control[] { _market, _from, _to, _go });
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
                _market.Items.Add(UC.GetMarketName(UC.GetAciveMktID(i)));

            _table = new Table(TableManagers.Get(GetType().Name), Columns) { FillLastColumn = true };
            _table.PaintCell += PaintCell;
            Controls.Add(_table.Grid);
            // The bar is added after the grid, so the docking layout reserves its top strip first.
            Controls.Add(bar);
            _go.Click += (s, e) => ShowTurnover(_market.SelectedItem as string);
            // This must come last, because the setter loads data through the combo and table built
            // above.
            selectedMarketName = marketName;
        }

        /// <summary>Selects the market by name (the first active one when unknown) and shows its turnover.</summary>
        public string selectedMarketName
        {
            set
            {
                // A null or unknown name falls back to index 0. An empty market list returns
                // without loading.
                int i = value == null ? -1 : _market.Items.IndexOf(value);
                if (i < 0 && _market.Items.Count > 0) i = 0;
                if (i < 0) return;
                _market.SelectedIndex = i;
                ShowTurnover((string)_market.Items[i]);
            }
        }

        private async void ShowTurnover(string marketName)
        {
            if (string.IsNullOrEmpty(marketName)) return;
            int mid = UC.GetMarketID(marketName);
            // The picker values are read on the UI thread before the await. Date drops the time,
            // so InRange compares whole days inclusively.
            DateTime from = _from.Value.Date, to = _to.Value.Date;
            // Disabling Go stops overlapping loads from the button. The finally block turns it
            // back on even after a failure.
            _go.Enabled = false;
            try
            {
                await Task.Run(() => MktTurnoverHistoryReq.MktTurnOverHistoryUC(mid, from.ToString("yyyyMMdd"), to.ToString("yyyyMMdd")));
                // A null result becomes an empty list. Rows outside the range are dropped.
                // ParseExact cannot throw here, because InRange has already parsed each kept date.
                _rows = (MktTurnoverHistoryReq.GetData(mid) ?? new List<MarketTOhistory>())
                    .Where(r => InRange(r.Date, from, to))
                    .OrderByDescending(r => DateTime.ParseExact(r.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture))
                    .ToList();
                // RowCount is set only after _rows is replaced, so PaintCell's bounds match the
                // new list.
                _table.RowCount = _rows.Count;
                _table.InvalidateTable();
            }
            catch (Exception ex)
            {
                // On failure, _rows and the table keep their previous contents.
                AppLogs.Logs.Write(ex);
            }
            finally
            {
                _go.Enabled = true;
            }
        }

        private static bool InRange(string date, DateTime from, DateTime to)
        {
            // A date string that fails to parse excludes its row instead of throwing.
            return DateTime.TryParseExact(date, "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d)
                   && d >= from && d <= to;
        }

        private void PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || e.Row >= _rows.Count) return;
            var r = _rows[e.Row];
            switch (e.ID)
            {
                case "DATE": e.CellValue = r.Date; break;
                // N2 uses the current culture: 12345.678 shows as 12,345.68 under en-US.
                case "CASHTURNOVER": e.CellValue = r.Cashturnover.ToString("N2"); break;
                case "FOTURNOVER": e.CellValue = r.FOturnover.ToString("N2"); break;
            }
        }
    }
}
