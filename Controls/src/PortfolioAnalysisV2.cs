/*
 * Sends one portfolio's holdings to the analytics server and shows the reply: a summary line,
 * three doughnut charts, a holdings list, a movers list and a panel of risk notes. The constructor
 * only builds the layout, shows a loading message and sets LoginManager.isPortfolioAnalysisOpen.
 * OnLoad makes the request asynchronously and passes the reply to Display if the form still exists
 * and the reply is valid. Display then fills every part from the reply. The caller's weights stand
 * in when the server sends no top holdings, and the caller's closes fill the close column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Core;

namespace Controls
{
    /// <summary>
    /// The analysis of one portfolio's holdings as the analytics server returns it: value and
    /// gain, spread over sectors, market caps and asset classes, the largest holdings, the best
    /// and worst movers, and the concentration warnings. Only one is open at a time
    /// (LoginManager.isPortfolioAnalysisOpen).
    /// </summary>
    public class PortfolioAnalysisV2 : WSForm
    {
        /// <summary>
        /// _request is what gets sent; _source and _isins are used only in the debug log line in
        /// OnLoad.
        /// </summary>
        private readonly PortfolioAnalysisRequest _request;
        private readonly Dictionary<string, double> _weights;
        private readonly Dictionary<string, float> _closes;
        private readonly string _source;
        private readonly List<string> _isins;

        private readonly Label _summary = new Label { Dock = DockStyle.Top, Height = 44, Font = new Font("Segoe UI", 10F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(8, 0, 0, 0) };
        private readonly Chart _sector = NewChart(), _marketCap = NewChart(), _assetClass = NewChart();
        /// <summary>
        /// Holdings get three columns and movers two, because NewList skips a column whose header
        /// is empty.
        /// </summary>
        private readonly ListView _holdings = NewList("Holding", "Weight", "Close");
        private readonly ListView _movers = NewList("Mover", "Change", "");
        private readonly Label _risk = new Label { Dock = DockStyle.Fill, Font = new Font("Segoe UI", 9F), Padding = new Padding(6) };

        /// <param name="weights">Each holding's share of the portfolio's value in percent, by ticker.</param>
        /// <param name="closes">Each holding's last close, by ticker.</param>
        /// <param name="source">The window the analysis was asked from, for the log.</param>
        /// <param name="isins">The ISINs of the holdings.</param>
        public PortfolioAnalysisV2(PortfolioAnalysisRequest request, Dictionary<string, double> weights, Dictionary<string, float> closes, string source, List<string> isins)
        {
            _request = request;
            _weights = weights;
            _closes = closes;
            _source = source;
            _isins = isins;
            Text = "Portfolio Analysis - " + request.PortfolioName;
            ClientSize = new Size(980, 620);
            BackColor = Color.White;

            // Three equal columns over two rows split 60/40: the charts fill the top row, and the
            // two lists and the risk text fill the bottom row.
            var charts = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2 };
            for (int i = 0; i < 3; i++) charts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            charts.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            charts.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            charts.Controls.Add(_sector, 0, 0);
            charts.Controls.Add(_marketCap, 1, 0);
            charts.Controls.Add(_assetClass, 2, 0);
            charts.Controls.Add(_holdings, 0, 1);
            charts.Controls.Add(_movers, 1, 1);
            charts.Controls.Add(_risk, 2, 1);

            var guidelines = new Button { Text = "Market Cap Guidelines", AutoSize = true, Dock = DockStyle.Right };
            // The guidelines dialog is modal and owned by this window.
            guidelines.Click += (s, e) => new PortfolioGuidelinesForm().ShowDialog(this);
            var top = new Panel { Dock = DockStyle.Top, Height = 44 };
            top.Controls.Add(_summary);
            top.Controls.Add(guidelines);
            // Docked Top when it was created, the summary switches to Fill here. Because the
            // button was added after it, the button docks right first and the summary takes the
            // rest.
            _summary.Dock = DockStyle.Fill;

            // Windows Forms docks the last-added control first, so top claims the upper strip and
            // charts fills what is left. Reversing these two adds would let charts fill the whole
            // form under the panel.
            Controls.Add(charts);
            Controls.Add(top);
            _summary.Text = "Loading analysis...";
            // Set here and cleared only in OnFormClosed, so the flag is true for the window's
            // whole life.
            LoginManager.isPortfolioAnalysisOpen = true;
        }

        private static Chart NewChart()
        {
            var chart = new Chart { Dock = DockStyle.Fill };
            // Each chart gets one area to draw in and one legend; FillDonut styles them later.
            chart.ChartAreas.Add(new ChartArea());
            chart.Legends.Add(new Legend());
            return chart;
        }

        private static ListView NewList(string first, string second, string third)
        {
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
            list.Columns.Add(first, 130);
            list.Columns.Add(second, 80, HorizontalAlignment.Right);
            if (third != "") list.Columns.Add(third, 80, HorizontalAlignment.Right);
            return list;
        }

        /// <summary>
        /// The await lets the window show its loading text while the request runs. The rest resumes
        /// on the UI thread, so it may touch controls directly.
        /// </summary>
        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            AppLogs.Logs.Debug("Portfolio analysis from " + _source + " for " + _request.PortfolioName + ": " + _request.Stocks.Count + " holdings, ISINs " + string.Join(",", _isins));
            // The URL is LoginManager's protocol and server address plus a fixed path.
            string url = LoginManager.HttpProtocal + LoginManager.DataServerIP + "/api/eodanalytics/portfolio/portfolioanalysis";
            PortfolioAnalysisData data = await new PortfolioApiService(url).GetPortfolioAnalysisAsync(_request);
            // The user may close the window during the await, and returning here keeps Display
            // away from disposed controls.
            if (IsDisposed) return;
            // A rejected reply leaves the charts and lists empty and replaces the loading text
            // with a message.
            if (!PortfolioApiService.IsValidPortfolioData(data))
            {
                _summary.Text = "Portfolio analysis is not available now. Please try again later.";
                return;
            }
            Display(data);
        }

        private void Display(PortfolioAnalysisData data)
        {
            PortfolioTotal total = data.PortfolioTotal;
            if (total != null)
            {
                _summary.Text = "Current " + PortfolioAnalysisUtils.FormatCurrency(total.CurrentValue) + "    Cost " + PortfolioAnalysisUtils.FormatCurrency(total.CostValue)
                                + "    Gain/Loss " + PortfolioAnalysisUtils.FormatCurrency(total.GainLossValue) + " (" + total.GainLossPercentage.ToPercentageString() + ")    "
                                + PortfolioAnalysisUtils.GetPerformanceText(total.GainLossPercentage);
                // Text and colour come from the same percentage, so the performance wording and
                // the colour agree.
                _summary.ForeColor = PortfolioAnalysisUtils.GetPerformanceColor(total.GainLossPercentage);
            }
            else
            {
                // Without totals the summary shows only the portfolio name, in the default colour.
                _summary.Text = data.PortfolioName;
            }

            // Each doughnut gets its own palette.
            FillDonut(_sector, "Sector", data.SectorDiversification, ChartHelper.GetSectorColors());
            FillDonut(_marketCap, "Market Cap", data.MarketCapDiversification, ChartHelper.GetMarketCapColors());
            FillDonut(_assetClass, "Asset Class", data.AssetClassDiversification, ChartHelper.GetAssetClassColors());

            // The server's largest holdings, or the weights worked out here when it sends none.
            IEnumerable<KeyValuePair<string, double>> top = data.TopHoldings != null && data.TopHoldings.Count > 0
                ? data.TopHoldings : _weights.OrderByDescending(w => w.Value);
            // Both lists are cleared first so that Display does not double the rows if it runs
            // again.
            _holdings.Items.Clear();
            foreach (var h in top)
            {
                float close;
                // A ticker missing from _closes leaves close at 0, which shows as 0.00.
                _closes.TryGetValue(h.Key, out close);
                _holdings.Items.Add(new ListViewItem(new[] { h.Key, h.Value.ToPercentageString(), close.ToString("N2") }));
            }

            _movers.Items.Clear();
            // Gainers come before losers in one list, and a missing dictionary counts as empty.
            foreach (var m in (data.TopGainers ?? new Dictionary<string, GainerLoserData>()).Concat(data.TopLosers ?? new Dictionary<string, GainerLoserData>()))
            {
                var item = new ListViewItem(new[] { m.Key, m.Value.ChangePercent.ToPercentageString() });
                item.ForeColor = PortfolioAnalysisUtils.GetPerformanceColor(m.Value.ChangePercent);
                _movers.Items.Add(item);
            }

            var risk = new List<string>();
            // The stock line appears only when the server flags concentration and names the
            // contributors. Each contributor shows its ticker, its percentage and the risk level
            // GetRiskLevel gives for that percentage.
            if (data.StockConcentrationRisk != null && data.StockConcentrationRisk.IsConcentrated && data.StockConcentrationRisk.TopContributors != null)
            {
                risk.Add("Concentrated in: " + string.Join(", ", data.StockConcentrationRisk.TopContributors.Select(c => c.Ticker + " " + c.Percentage.ToPercentageString()
                                                                                                                          + " (" + PortfolioAnalysisUtils.GetRiskLevel(c.Percentage) + ")")));
            }
            if (data.SectorConcentrationRisk != null)
                risk.Add("Sector concentration (HHI " + data.SectorConcentrationRisk.HHI + "): " + data.SectorConcentrationRisk.Message);
            if (data.MarketcapConcentrationRisk != null)
                risk.Add(data.MarketcapConcentrationRisk.Title + ": " + data.MarketcapConcentrationRisk.Message);
            // The invalid tickers are appended to the note only when there are any.
            if (data.Note != null && !string.IsNullOrEmpty(data.Note.Message))
                risk.Add(data.Note.Message + (string.IsNullOrEmpty(data.Note.InvalidTickers) ? "" : " " + data.Note.InvalidTickers));
            // Blank lines separate the notes, and with none the panel is empty.
            _risk.Text = string.Join("\r\n\r\n", risk);
        }

        /// <summary>One slice per category, largest first, sized by its share in percent.</summary>
        private static void FillDonut(Chart chart, string title, Dictionary<string, AllocationData> data, Color[] colors)
        {
            // Styling comes first. Clearing the series then removes any earlier ring, so a refill
            // does not stack rings.
            ChartStylingHelper.SetupLightDonutChart(chart, title, colors);
            chart.Series.Clear();
            var series = new Series { ChartType = SeriesChartType.Doughnut, IsValueShownAsLabel = false };
            int i = 0;
            // Largest allocation first, so colours go out in size order and wrap by modulo: with
            // 10 colours, the 11th slice reuses the first.
            foreach (var slice in data.OrderByDescending(d => d.Value.Allocation))
            {
                // AddXY returns the new point's index, which is used to set its colour and
                // tooltip.
                int p = series.Points.AddXY(slice.Key, slice.Value.Allocation);
                series.Points[p].Color = colors[i++ % colors.Length];
                // The slice is sized by allocation, while the tooltip shows the category's current
                // value.
                series.Points[p].ToolTip = slice.Key + ": " + PortfolioAnalysisUtils.FormatCurrency(slice.Value.CurrentValue);
            }
            chart.Series.Add(series);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Clears the flag set in the constructor.
            LoginManager.isPortfolioAnalysisOpen = false;
            base.OnFormClosed(e);
        }
    }
}
