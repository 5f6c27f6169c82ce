using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;

namespace Controls
{
    /// <summary>
    /// The sectors of a market as the analytics server's heat map gives them (the same answer the
    /// heat map draws): scrips, advances, declines, unchanged, average change, market-cap
    /// weighted change and market capital, one row a sector. The market is the static exchange,
    /// which the heat map sets before it opens the window (else the default exchange). Rows start with the best weighted
    /// change first; a header click sorts by that column.
    /// </summary>
    public class SectorMap : UserControl
    {
        public static string exchange = "";

        private static readonly string HeatmapStaticUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "//api/HeatMap/{0}";

        private readonly Table _tbl;
        private List<SubSectorData> _rows = new List<SubSectorData>();

        public SectorMap()
        {
            _tbl = new Table(TableManagers.Get(GetType().Name), Columns());
            _tbl.SortColumnId = "MktCapWtdAvgChgPer";
            _tbl.SortOrderColumn = 1;
            _tbl.PaintCell += PaintCell;
            _tbl.SortColumn += SortRows;
            _tbl.Grid.Dock = DockStyle.Fill;
            Controls.Add(_tbl.Grid);
        }

        /// <summary>The market the rows are for.</summary>
        protected virtual string Exchange => exchange;

        protected virtual TableColumn[] Columns()
        {
            return new[]
            {
                new TableColumn("SectorName", 170, 0, true, false) { HeaderText = "Sector" },
                new TableColumn("NumberOfScripts", 60, 1, true, true) { HeaderText = "Scrips" },
                new TableColumn("Advances", 65, 2, true, true) { HeaderText = "Advances" },
                new TableColumn("Declines", 65, 3, true, true) { HeaderText = "Declines" },
                new TableColumn("Unchanged", 70, 4, true, true) { HeaderText = "Unchanged" },
                new TableColumn("AvgChange", 75, 5, true, true) { HeaderText = "Avg Chg %" },
                new TableColumn("MktCapWtdAvgChgPer", 90, 6, true, true) { HeaderText = "Wtd Chg %" },
                new TableColumn("MarketCapital", 120, 7, true, true) { HeaderText = "Market Cap" },
            };
        }

        /// <summary>The rows of the market, from the server; null when it did not answer.</summary>
        protected virtual async Task<List<SubSectorData>> Fetch(string market)
        {
            var response = await EndPointService.GetApiDataAsync<HeatMapResponse>(string.Format(HeatmapStaticUrl, market));
            return response?.data?.Select(d => new SubSectorData
            {
                SectorName = d.SectorName,
                MarketCapital = d.MarketCapital,
                AvgChange = d.AvgChange,
                NumberOfScripts = d.NumberOfScripts,
                Advances = d.Advances,
                Declines = d.Declines,
                Unchanged = d.Unchanged,
                ExchangeName = d.ExchangeName,
                MktCapWtdAvgChgPer = d.MktCapWtdAvgChgPer,
            }).ToList();
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Opened from the menu rather than the heat map: the default exchange, as the heat map starts with.
                string market = string.IsNullOrEmpty(Exchange) ? UC.GetMarketName(UC.GetBrokerMktID(LoginManager.SetDefaultExchangeID)) : Exchange;
                var rows = await Fetch(market.ToUpper());
                if (rows == null || IsDisposed) return;
                SetRows(rows);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>Shows these rows, in the table's sort order.</summary>
        public void SetRows(List<SubSectorData> rows)
        {
            _rows = rows ?? new List<SubSectorData>();
            SortRows();
            _tbl.RowCount = _rows.Count;
            _tbl.InvalidateTable();
        }

        public List<SubSectorData> Rows => _rows;

        private void SortRows()
        {
            var column = _tbl.SortColumnId;
            if (string.IsNullOrEmpty(column)) return;
            int order = _tbl.SortOrderColumn;
            new Sorter().InsertionSort(_rows, (x, y) =>
            {
                int c = Compare(x, y, column);
                return order > 0 ? -c : c;
            });
            _tbl.InvalidateTable();
        }

        /// <summary>Text columns compare as text (case ignored), the others as numbers.</summary>
        public static int Compare(SubSectorData x, SubSectorData y, string column)
        {
            switch (column)
            {
                case "SectorName":
                    return string.Compare(x.SectorName, y.SectorName, StringComparison.OrdinalIgnoreCase);
                case "SubSectorName":
                    return string.Compare(x.SubSectorName, y.SubSectorName, StringComparison.OrdinalIgnoreCase);
                default:
                    return Number(x, column).CompareTo(Number(y, column));
            }
        }

        private static double Number(SubSectorData d, string column)
        {
            switch (column)
            {
                case "NumberOfScripts": return d.NumberOfScripts;
                case "Advances": return d.Advances;
                case "Declines": return d.Declines;
                case "Unchanged": return d.Unchanged;
                case "AvgChange": return d.AvgChange;
                case "MktCapWtdAvgChgPer": return d.MktCapWtdAvgChgPer;
                case "MarketCapital": return d.MarketCapital;
                default: return 0;
            }
        }

        private void PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || e.Row >= _rows.Count) return;
            var d = _rows[e.Row];
            switch (e.ID)
            {
                case "SectorName":
                    e.CellValue = d.SectorName;
                    break;
                case "SubSectorName":
                    e.CellValue = d.SubSectorName;
                    break;
                case "AvgChange":
                case "MktCapWtdAvgChgPer":
                    double change = Number(d, e.ID);
                    e.CellValue = change.ToString("N2", CultureInfo.InvariantCulture);
                    if (change != 0) e.TextColor = change > 0 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
                    break;
                default:
                    e.CellValue = Number(d, e.ID).ToString("N0", CultureInfo.InvariantCulture);
                    break;
            }
        }
    }

    /// <summary>
    /// The sub-sectors of a market, grouped under their sectors, from the analytics server's
    /// sub-sector heat map; otherwise as SectorMap.
    /// </summary>
    public class SubSectorMap : SectorMap
    {
        public static new string exchange = "";

        private static readonly string SubsectorStaticUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/HeatMap/Subsectors/{0}";

        protected override string Exchange => exchange;

        protected override TableColumn[] Columns()
        {
            var columns = base.Columns().ToList();
            columns.Insert(1, new TableColumn("SubSectorName", 170, 1, true, false) { HeaderText = "Sub-sector" });
            for (int i = 0; i < columns.Count; i++) columns[i].DisplayOrder = i;
            return columns.ToArray();
        }

        protected override async Task<List<SubSectorData>> Fetch(string market)
        {
            var response = await EndPointService.GetApiDataAsync<SubSectorApiResponse>(string.Format(SubsectorStaticUrl, market));
            return response?.Data?.SelectMany(s => s.Value.Select(d =>
            {
                if (string.IsNullOrEmpty(d.SectorName)) d.SectorName = s.Key;
                if (string.IsNullOrEmpty(d.SubSectorName)) d.SubSectorName = d.Name;
                return d;
            })).ToList();
        }
    }
}
