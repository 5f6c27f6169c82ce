/*
 * Defines the JSON models for a portfolio analysis request and response, a service that posts a
 * request and deserializes the reply, and the WinForms pieces that present the result: chart
 * colour and styling helpers, formatting utilities, a borderless hover tooltip and a read-only
 * guidelines dialog. A caller fills a PortfolioAnalysisRequest, passes it to
 * PortfolioApiService.GetPortfolioAnalysisAsync, and gets back a PortfolioAnalysisData or null,
 * which IsValidPortfolioData can then screen before charting. Every PortfolioApiService instance
 * shares one static HttpClient, so headers and timeout set through one instance are seen by all.
 * Only the string constructor sets the URL that the analysis call posts to.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Net.Http;
using AppLogs;

namespace Controls
{
    #region Data Models

    /// <summary>
    /// Main portfolio analysis data model
    /// </summary>
    public class PortfolioAnalysisData
    {
        [JsonProperty("portfolioName")]
        public string PortfolioName { get; set; }

        [JsonProperty("portfolioTotal")]
        public PortfolioTotal PortfolioTotal { get; set; }

        [JsonProperty("sectorDiversification")]
        public Dictionary<string, AllocationData> SectorDiversification { get; set; }

        [JsonProperty("marketCapDiversification")]
        public Dictionary<string, AllocationData> MarketCapDiversification { get; set; }

        [JsonProperty("assetClassDiversification")]
        public Dictionary<string, AllocationData> AssetClassDiversification { get; set; }

        [JsonProperty("topGainers")]
        public Dictionary<string, GainerLoserData> TopGainers { get; set; }

        [JsonProperty("topLosers")]
        public Dictionary<string, GainerLoserData> TopLosers { get; set; }

        [JsonProperty("topHoldings")]
        public Dictionary<string, double> TopHoldings { get; set; }

        [JsonProperty("stockConcentrationRisk")]
        public StockConcentrationRisk StockConcentrationRisk { get; set; }

        [JsonProperty("sectorConcentrationRisk")]
        public SectorConcentrationRisk SectorConcentrationRisk { get; set; }

        /// <summary>
        /// The JSON key spells "marketcap" with a lower-case c, unlike "marketCapDiversification",
        /// so the two keys must not be aligned by hand.
        /// </summary>
        [JsonProperty("marketcapConcentrationRisk")]
        public MarketcapConcentrationRisk MarketcapConcentrationRisk { get; set; }

        [JsonProperty("weightedContribution")]
        public WeightedContribution WeightedContribution { get; set; }

        [JsonProperty("simpleContribution")]
        public SimpleContribution SimpleContribution { get; set; }

        [JsonProperty("note")]
        public NoteData Note { get; set; }
    }

    /// <summary>
    /// Portfolio total data
    /// </summary>
    public class PortfolioTotal
    {
        [JsonProperty("currentValue")]
        public double CurrentValue { get; set; }

        [JsonProperty("costValue")]
        public double CostValue { get; set; }

        [JsonProperty("gainLossValue")]
        public double GainLossValue { get; set; }

        [JsonProperty("gainLossPercentage")]
        public double GainLossPercentage { get; set; }
    }

    /// <summary>
    /// Allocation data for diversification charts
    /// </summary>
    public class AllocationData
    {
        [JsonProperty("allocation")]
        public double Allocation { get; set; }

        [JsonProperty("currentValue")]
        public double CurrentValue { get; set; }
    }

    /// <summary>
    /// Gainer/Loser data
    /// </summary>
    public class GainerLoserData
    {
        [JsonProperty("changePercent")]
        public double ChangePercent { get; set; }
    }

    /// <summary>
    /// Stock concentration risk data
    /// </summary>
    public class StockConcentrationRisk
    {
        [JsonProperty("isConcentrated")]
        public bool IsConcentrated { get; set; }

        [JsonProperty("topContributors")]
        public List<TopContributor> TopContributors { get; set; }
    }

    /// <summary>
    /// Sector concentration risk data
    /// </summary>
    public class SectorConcentrationRisk
    {
        /// <summary>
        /// The key is upper case and the value binds to an int, so a fractional number in the reply
        /// would not fit this property.
        /// </summary>
        [JsonProperty("HHI")]
        public int HHI { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }

    /// <summary>
    /// Market cap concentration risk data
    /// </summary>
    public class MarketcapConcentrationRisk
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }

    /// <summary>
    /// Top contributor data
    /// </summary>
    public class TopContributor
    {
        [JsonProperty("ticker")]
        public string Ticker { get; set; }

        [JsonProperty("percentage")]
        public double Percentage { get; set; }
    }

    /// <summary>
    /// Note data for warnings etc
    /// </summary>
    public class NoteData
    {
        [JsonProperty("invalidTickers")]
        public string InvalidTickers { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }

    /// <summary>
    /// Close price response from API
    /// </summary>
    public class ClosePriceReponse
    {
        /// <summary>
        /// Member names are lower case here and bound by explicit JsonProperty keys, so renaming
        /// the properties does not change the wire format.
        /// </summary>
        [JsonProperty("timeStamp")]
        public string timeStamp { get; set; }

        [JsonProperty("status")]
        public string status { get; set; }

        [JsonProperty("info")]
        public string info { get; set; }

        [JsonProperty("date")]
        public string date { get; set; }

        [JsonProperty("pricetype")]
        public string pricetype { get; set; }

        [JsonProperty("data")]
        public List<StockClosePrice> data { get; set; }
    }

    /// <summary>
    /// Individual stock close price data
    /// </summary>
    public class StockClosePrice
    {
        [JsonProperty("exchange")]
        public string exchange { get; set; }

        [JsonProperty("ticker")]
        public string ticker { get; set; }

        /// <summary>
        /// The close price is kept as a string; any arithmetic needs the caller to parse it first.
        /// </summary>
        [JsonProperty("close")]
        public string close { get; set; }
    }

    /// <summary>
    /// Tooltip item for chart hover
    /// </summary>
    public class TooltipItem
    {
        public Color Color { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Contribution data for waterfall chart
    /// </summary>
    public class ContributionData
    {
        /// <summary>
        /// Carries no JSON attributes, so this type is filled in code rather than bound from the
        /// API reply.
        /// </summary>
        public double Weight { get; set; }
        public double GainLoss { get; set; }
        public double Contribution { get; set; }
    }

    /// <summary>
    /// Custom tooltip form that updates on the fly
    /// </summary>
    public class CustomTooltipForm : Form
    {
        /// <summary>
        /// Delays hiding by 100 ms after the pointer leaves, so a brief exit does not make the
        /// tooltip flash off and on.
        /// </summary>
        private Timer hideTimer;
        /// <summary>
        /// The list most recently passed to ShowTooltip; Paint reads it, so it must be set before
        /// the form is shown.
        /// </summary>
        private List<TooltipItem> items;

        public CustomTooltipForm()
        {
            // SetupForm runs after InitializeComponent so its style settings override the designer
            // defaults; the timer is created here but not started.
            InitializeComponent();
            SetupForm();

            // Initialize hide timer
            hideTimer = new Timer();
            hideTimer.Interval = 100;
            hideTimer.Tick += HideTimer_Tick;
        }

        private void SetupForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.White;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.ShowInTaskbar = false;
            // Placeholder size only; ShowTooltip resizes the form to fit its rows before each
            // display.
            this.Size = new Size(200, 150); // Initial size, will be adjusted

            // Enable double buffering to reduce flickering
            this.SetStyle(ControlStyles.UserPaint |
                         ControlStyles.AllPaintingInWmPaint |
                         ControlStyles.DoubleBuffer, true);

            // Painting is done entirely in the Paint handler because UserPaint is set, so the form
            // draws no content of its own.
            this.Paint += CustomTooltipForm_Paint;
            this.MouseLeave += CustomTooltipForm_MouseLeave;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomTooltipForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 150);
            this.Name = "CustomTooltipForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Sizes the form to fit the measured rows, places it at the given screen point, pulls it
        /// back inside the screen, shows it and cancels any pending hide.
        /// </summary>
        public void ShowTooltip(Point screenLocation, List<TooltipItem> tooltipItems)
        {
            // A null or empty list hides the tooltip rather than showing an empty box.
            if (tooltipItems == null || tooltipItems.Count == 0)
            {
                Hide();
                return;
            }

            // The list is held by reference, so later changes by the caller appear on the next
            // repaint.
            this.items = tooltipItems;

            // Calculate size based on content
            using (Graphics g = this.CreateGraphics())
            {
                Font font = new Font("Segoe UI", 8);
                int maxWidth = 0;
                int totalHeight = 10; // Top padding

                foreach (var item in items)
                {
                    SizeF textSize = g.MeasureString(item.Text, font);
                    // 25 is the x offset where Paint draws the text, past the 12 px colour box,
                    // and 10 is right padding; text 100 px wide gives 135.
                    int itemWidth = 25 + (int)textSize.Width + 10; // color box + spacing + text
                    maxWidth = Math.Max(maxWidth, itemWidth);
                    // Each row takes at least 15 px; three rows of 13 px text give 10 + 3 × 15 =
                    // 55.
                    totalHeight += Math.Max(15, (int)textSize.Height + 2);
                }

                // Adds 20 px to the width and 10 px of bottom padding, so the examples above give
                // a 155 × 65 form.
                this.Size = new Size(maxWidth + 20, totalHeight + 10);
                font.Dispose();
            }

            // Position tooltip using screen coordinates
            this.Location = screenLocation;

            // Ensure tooltip stays within screen bounds
            Rectangle screen = Screen.GetBounds(screenLocation);
            // Only the right and bottom edges are pulled back inside the screen that contains the
            // anchor point.
            if (this.Right > screen.Right)
                this.Left = screen.Right - this.Width;
            if (this.Bottom > screen.Bottom)
                this.Top = screen.Bottom - this.Height;

            // Sets Visible directly, the same way the overriding Hide clears it.
            this.Visible = true;
            // Stopping the timer here keeps an earlier MouseLeave from hiding the tooltip that was
            // just shown.
            hideTimer.Stop();
        }

        private void CustomTooltipForm_Paint(object sender, PaintEventArgs e)
        {
            // Nothing is drawn until ShowTooltip has supplied items.
            if (items == null) return;

            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Draw border
            using (Pen borderPen = new Pen(Color.White, 1))
            {
                g.DrawRectangle(borderPen, 0, 0, this.Width - 1, this.Height - 1);
            }

            // Draw content
            Font font = new Font("Segoe UI", 9);
            // Rows start 8 px from the top and advance a fixed 16 px each, regardless of measured
            // text height.
            int yPos = 8;

            foreach (var item in items)
            {
                // Color box
                using (Brush brush = new SolidBrush(item.Color))
                {
                    // The colour swatch sits at x = 8 and is 12 × 12, offset 1 px down to line up
                    // with the text baseline.
                    g.FillRectangle(brush, 8, yPos + 1, 12, 12);
                }
                using (Pen boxPen = new Pen(Color.DarkGray, 1))
                {
                    g.DrawRectangle(boxPen, 8, yPos + 1, 12, 12);
                }

                // Text
                using (Brush textBrush = new SolidBrush(Color.Black))
                {
                    // Text starts at x = 25, the same offset ShowTooltip used when sizing the
                    // width.
                    g.DrawString(item.Text, font, textBrush, 25, yPos);
                }

                yPos += 16;
            }

            font.Dispose();
        }

        /// <summary>
        /// Leaving the form does not hide it at once; it starts the 100 ms timer instead.
        /// </summary>
        private void CustomTooltipForm_MouseLeave(object sender, EventArgs e)
        {
            hideTimer.Start();
        }

        private void HideTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per MouseLeave rather than repeatedly.
            hideTimer.Stop();
            this.Hide();
        }

        /// <summary>
        /// Declared with new, so it only replaces Control.Hide when called through a
        /// CustomTooltipForm reference; it just clears Visible.
        /// </summary>
        public new void Hide()
        {
            this.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (hideTimer != null)
                {
                    // The timer is owned by this form and released with it.
                    hideTimer.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Weighted contribution data model
    /// </summary>
    public class WeightedContribution
    {
        /// <summary>
        /// Groups the weighted contribution figures three ways: by stock, by sector and by market
        /// cap.
        /// </summary>
        [JsonProperty("stock")]
        public ContributionCategory Stock { get; set; }

        [JsonProperty("sector")]
        public ContributionCategory Sector { get; set; }

        [JsonProperty("marketCap")]
        public ContributionCategory MarketCap { get; set; }
    }

    /// <summary>
    /// Simple contribution data model
    /// </summary>
    public class SimpleContribution
    {
        [JsonProperty("stock")]
        public SimpleContributionCategory Stock { get; set; }

        [JsonProperty("sector")]
        public SimpleContributionCategory Sector { get; set; }

        [JsonProperty("marketCap")]
        public SimpleContributionCategory MarketCap { get; set; }
    }

    /// <summary>
    /// Contribution category with total and data
    /// </summary>
    public class ContributionCategory
    {
        [JsonProperty("total")]
        public double Total { get; set; }

        [JsonProperty("data")]
        public List<WeightedContributionData> Data { get; set; }
    }

    /// <summary>
    /// Simple contribution category with total and data
    /// </summary>
    public class SimpleContributionCategory
    {
        [JsonProperty("total")]
        public double Total { get; set; }

        [JsonProperty("data")]
        public List<SimpleContributionData> Data { get; set; }
    }

    /// <summary>
    /// Individual weighted contribution data item
    /// </summary>
    public class WeightedContributionData
    {
        /// <summary>
        /// With NullValueHandling.Ignore a null ticker or category is left out when this item is
        /// serialized, and a JSON null is skipped when reading.
        /// </summary>
        [JsonProperty("ticker", NullValueHandling = NullValueHandling.Ignore)]
        public string Ticker { get; set; }

        [JsonProperty("category", NullValueHandling = NullValueHandling.Ignore)]
        public string Category { get; set; }

        [JsonProperty("allocation")]
        public double Allocation { get; set; }

        [JsonProperty("gainLossPercentage")]
        public double GainLossPercentage { get; set; }

        [JsonProperty("weightage")]
        public double Weightage { get; set; }
    }

    /// <summary>
    /// Individual simple contribution data item
    /// </summary>
    public class SimpleContributionData
    {
        [JsonProperty("ticker", NullValueHandling = NullValueHandling.Ignore)]
        public string Ticker { get; set; }

        [JsonProperty("category", NullValueHandling = NullValueHandling.Ignore)]
        public string Category { get; set; }

        [JsonProperty("allocation")]
        public double Allocation { get; set; }

        [JsonProperty("gainLossValue")]
        public double GainLossValue { get; set; }
    }

    #endregion

    #region Extensions and Helpers

    /// <summary>
    /// Extension methods for easier data manipulation
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Formats with one decimal place in the current culture; 84.62 becomes "84.6%".
        /// </summary>
        public static string ToPercentageString(this double value)
        {
            return $"{value:F1}%";
        }
    }

    /// <summary>
    /// Chart color helper class
    /// </summary>
    public static class ChartHelper
    {
        /// <summary>
        /// Builds a fresh array of twenty colours on each call, so callers may change the result
        /// without affecting later calls.
        /// </summary>
        public static Color[] GetSectorColors()
        {
            return new Color[]
            {
                Color.FromArgb(255, 99, 132), Color.FromArgb(54, 162, 235), Color.FromArgb(255, 205, 86),
                Color.FromArgb(75, 192, 192), Color.FromArgb(153, 102, 255), Color.FromArgb(255, 159, 64),
                Color.FromArgb(199, 199, 199), Color.FromArgb(83, 102, 255), Color.FromArgb(255, 99, 255),
                Color.FromArgb(99, 255, 132), Color.FromArgb(255, 159, 132), Color.FromArgb(132, 255, 99),
                Color.FromArgb(255, 132, 99), Color.FromArgb(132, 99, 255), Color.FromArgb(99, 132, 255),
                Color.FromArgb(255, 255, 99), Color.FromArgb(99, 255, 255), Color.FromArgb(255, 99, 99),
                Color.FromArgb(99, 99, 255), Color.FromArgb(255, 255, 132)
            };
        }

        /// <summary>
        /// Three colours in fixed order; which key each index pairs with is decided by the caller.
        /// </summary>
        public static Color[] GetMarketCapColors()
        {
            return new Color[]
            {
                Color.FromArgb(255, 193, 7), // Large Cap
                Color.FromArgb(40, 167, 69), // Mid Cap
                Color.FromArgb(108, 117, 125) // Small Cap
            };
        }

        /// <summary>
        /// Six colours, returned as a new array each call.
        /// </summary>
        public static Color[] GetAssetClassColors()
        {
            return new Color[]
            {
                Color.FromArgb(0, 123, 255), Color.FromArgb(40, 167, 69), Color.FromArgb(255, 193, 7),
                Color.FromArgb(220, 53, 69), Color.FromArgb(108, 117, 125), Color.FromArgb(153, 102, 255)
            };
        }
    }

    /// <summary>
    /// Chart styling helper for crisp, high-quality charts
    /// </summary>
    public static class ChartStylingHelper
    {
        /// <summary>
        /// Clears titles first so repeated calls on the same chart do not stack duplicate titles.
        /// </summary>
        public static void SetupLightDonutChart(Chart chart, string title, Color[] colors)
        {
            // Clear existing titles
            chart.Titles.Clear();

            // Professional chart background and borders
            chart.BackColor = Color.White;
            chart.BorderlineColor = Color.FromArgb(224, 224, 224);
            chart.BorderlineWidth = 1;
            chart.BorderlineDashStyle = ChartDashStyle.Solid;

            // Create title
            Title chartTitle = new Title(title);
            chartTitle.Font = new Font("Segoe UI", 12, FontStyle.Bold);
            chartTitle.ForeColor = Color.FromArgb(73, 80, 87);
            chartTitle.Docking = Docking.Top;
            chartTitle.Alignment = ContentAlignment.MiddleCenter;
            chart.Titles.Add(chartTitle);

            // Configure chart area
            if (chart.ChartAreas.Count > 0)
            {
                // Only the first chart area is styled; position values are percentages of the
                // chart control.
                var chartArea = chart.ChartAreas[0];
                chartArea.BackColor = Color.Transparent;
                chartArea.BorderColor = Color.Transparent;

                // Position donut to fill most of the chart area
                chartArea.Position.Auto = false;
                // X 5 plus width 90 leaves 5 % margins on each side; Y 15 plus height 75 ends at
                // 90 %, leaving the top 15 % for the title and the bottom 10 % for the legend.
                chartArea.Position.Width = 90f;
                chartArea.Position.Height = 75f;
                chartArea.Position.X = 5f;
                chartArea.Position.Y = 15f;
            }

            // Smaller legend at bottom with horizontal layout
            if (chart.Legends.Count > 0)
            {
                // Only the first legend is restyled; a chart with no legend is left untouched.
                var legend = chart.Legends[0];
                legend.Docking = Docking.Bottom;
                legend.Alignment = StringAlignment.Center;
                legend.BackColor = Color.Transparent;
                legend.Font = new Font("Segoe UI", 8);
                legend.ItemColumnSpacing = 2;
                legend.LegendStyle = LegendStyle.Row;
                legend.BorderColor = Color.Transparent;
            }
        }
    }

    #endregion

    #region API Service

    /// <summary>
    /// Portfolio Analysis Request DTO
    /// </summary>
    public class PortfolioAnalysisRequest
    {
        [JsonProperty("portfolioName")]
        public string PortfolioName { get; set; }

        [JsonProperty("stocks")]
        public List<StockData> Stocks { get; set; }

        /// <summary>
        /// Starts with an empty list so the request serializes "stocks" as an empty array instead
        /// of omitting it under NullValueHandling.Ignore.
        /// </summary>
        public PortfolioAnalysisRequest()
        {
            Stocks = new List<StockData>();
        }
    }

    /// <summary>
    /// Stock Data DTO
    /// </summary>
    public class StockData
    {
        [JsonProperty("ticker")]
        public string Ticker { get; set; }

        [JsonProperty("currentValue")]
        public double CurrentValue { get; set; }

        [JsonProperty("costValue")]
        public double CostValue { get; set; }
    }

    /// <summary>
    /// Service class to handle API calls for portfolio data
    /// </summary>
    public class PortfolioApiService
    {
        /// <summary>
        /// Static, so one client is shared by every instance of this service.
        /// </summary>
        private static HttpClient _httpClient = new HttpClient();
        private readonly string _apiUrl;

        /// <summary>
        /// Replaces the shared static client with a new one that has a 30 second timeout and a
        /// User-Agent header, which affects all instances.
        /// </summary>
        public PortfolioApiService()
        {
            // Initialize HTTP client with appropriate timeout
            _httpClient = new HttpClient();
            _httpClient.Timeout = TimeSpan.FromSeconds(30);

            // Add default headers
            _httpClient.DefaultRequestHeaders.Add("User-Agent", "Portfolio-Simulator/1.0");
        }

        /// <summary>
        /// Sets only the target URL and leaves the shared client as it is.
        /// </summary>
        public PortfolioApiService(string apiUrl)
        {
            _apiUrl = apiUrl;
        }

        /// <summary>
        /// Calls the portfolio analysis API with portfolio data
        /// </summary>
        public async System.Threading.Tasks.Task<PortfolioAnalysisData> GetPortfolioAnalysisAsync(PortfolioAnalysisRequest request)
        {
            // Every failure path returns null: a non-success status, a reply that deserializes to
            // null, or any exception thrown while serializing, sending or parsing.
            try
            {
                // Clear default headers
                _httpClient.DefaultRequestHeaders.Clear();

                // The same settings are used to serialize the request and to deserialize the
                // reply, so null members are skipped in both directions.
                var jsonSettings = new JsonSerializerSettings
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    NullValueHandling = NullValueHandling.Ignore
                };
                
                // Serialize request to JSON
                string jsonContent = JsonConvert.SerializeObject(request, jsonSettings);
                StringContent content = new StringContent(jsonContent, System.Text.Encoding.UTF8, "application/json");

                // Add AuthZ header
                _httpClient.DefaultRequestHeaders.Add("X-Authz", Core.LoginManager.AuthKey);

                // A bearer token is added only when RestApiAuth is anything other than the literal
                // "NAUTH".
                if (Core.LoginManager.RestApiAuth != "NAUTH")
                {
                    _httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + Core.LoginManager.DartsToken);
                }

                // The full request body is written to the debug log.
                AppLogs.Logs.Debug("Portfolio API Request [POST] " + this._apiUrl);
                AppLogs.Logs.Debug("Portfolio Request Body: " + jsonContent);

                HttpResponseMessage response = await _httpClient.PostAsync(_apiUrl, content);

                if (response.IsSuccessStatusCode)
                {
                    string responseContent = await response.Content.ReadAsStringAsync();
                    AppLogs.Logs.Debug("Portfolio Response: " + responseContent);

                    PortfolioAnalysisData data = JsonConvert.DeserializeObject<PortfolioAnalysisData>(responseContent, jsonSettings);

                    // A success status whose body deserializes to null falls through to the
                    // failure logging below and returns null.
                    if (data != null)
                    {
                        return data;
                    }
                }

                // Logs the status code and the whole response object at trace level before
                // returning null.
                AppLogs.Logs.Trace($"Portfolio API {_apiUrl} failed with status code {response.StatusCode}");
                AppLogs.Logs.Trace($"Portfolio Response: {response}");
                return null;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Trace($"Portfolio API Error: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Returns sample data for testing when API is not available
        /// </summary>
        public PortfolioAnalysisData GetSampleData()
        {
            // Fixed data for testing: sector and market-cap current values each sum to 4156435,
            // gain/loss is 4156435 − 4008000 = 148435, about 3.70 % of cost, and HHI 7349 equals
            // the sum of squared sector allocations, roughly 1.07² + 84.62² + 13.67² + 0.63². The
            // contribution sections are not set and TopLosers is empty.
            return new PortfolioAnalysisData
            {
                PortfolioName = "Sample Portfolio",
                PortfolioTotal = new PortfolioTotal
                {
                    CurrentValue = 4156435,
                    CostValue = 4008000,
                    GainLossValue = 148435,
                    GainLossPercentage = 3.70
                },
                SectorDiversification = new Dictionary<string, AllocationData>
                {
                    { "Chemicals", new AllocationData { Allocation = 1.07, CurrentValue = 44680 } },
                    { "Healthcare", new AllocationData { Allocation = 84.62, CurrentValue = 3517200 } },
                    { "Capital Goods", new AllocationData { Allocation = 13.67, CurrentValue = 568200 } },
                    { "Metals & Mining", new AllocationData { Allocation = 0.63, CurrentValue = 26355 } }
                },
                MarketCapDiversification = new Dictionary<string, AllocationData>
                {
                    { "MidCap", new AllocationData { Allocation = 3.37, CurrentValue = 139880 } },
                    { "LargeCap", new AllocationData { Allocation = 96.00, CurrentValue = 3990200 } },
                    { "SmallCap", new AllocationData { Allocation = 0.63, CurrentValue = 26355 } }
                },
                AssetClassDiversification = new Dictionary<string, AllocationData>
                {
                    { "Stocks", new AllocationData { Allocation = 100.00, CurrentValue = 4156435 } }
                },
                TopGainers = new Dictionary<string, GainerLoserData>
                {
                    { "AARTIPHARM", new GainerLoserData { ChangePercent = 5.78 } },
                    { "20MICRONS", new GainerLoserData { ChangePercent = 5.42 } },
                    { "AARTIIND", new GainerLoserData { ChangePercent = 3.91 } }
                },
                TopLosers = new Dictionary<string, GainerLoserData>(),
                TopHoldings = new Dictionary<string, double>
                {
                    { "ABBOTINDIA", 82.33 },
                    { "ABB", 13.67 },
                    { "AARTIPHARM", 2.29 }
                },
                StockConcentrationRisk = new StockConcentrationRisk
                {
                    IsConcentrated = true,
                    TopContributors = new List<TopContributor>
                    {
                        new TopContributor { Ticker = "ABBOTINDIA", Percentage = 82.33 },
                        new TopContributor { Ticker = "ABB", Percentage = 13.67 }
                    }
                },
                SectorConcentrationRisk = new SectorConcentrationRisk
                {
                    HHI = 7349,
                    Message = "High concentration / Poorly diversified"
                },
                MarketcapConcentrationRisk = new MarketcapConcentrationRisk
                {
                    Title = "< 10% exposure to Mid Cap but exposure to Large & Small Cap",
                    Message = "Some more exposure to mid cap can bring moderate growth opportunities and diversification benefits."
                },
                Note = new NoteData
                {
                    InvalidTickers = null,
                    Message = null
                }
            };
        }

        /// <summary>
        /// Helper method to calculate total from allocation data
        /// </summary>
        public static double CalculateTotal(Dictionary<string, AllocationData> data)
        {
            // A null dictionary or an empty one gives 0; the sample sector data sums to 4156435.
            return data?.Values?.Sum(x => x.CurrentValue) ?? 0;
        }

        /// <summary>
        /// Helper method to validate portfolio data
        /// </summary>
        public static bool IsValidPortfolioData(PortfolioAnalysisData data)
        {
            // Only the three diversification dictionaries are checked; empty dictionaries pass,
            // and the other sections may still be null.
            if (data == null) return false;
            return data.SectorDiversification != null &&
                   data.MarketCapDiversification != null &&
                   data.AssetClassDiversification != null;
        }
    }

    #endregion

    #region Utility Methods

    /// <summary>
    /// Utility class for portfolio analysis formatting and calculations
    /// </summary>
    public static class PortfolioAnalysisUtils
    {
        /// <summary>
        /// Formats currency values
        /// </summary>
        public static string FormatCurrency(double amount, string currencySymbol = "₹")
        {
            // Scales by Indian units: 4156435 becomes "₹41.56L" and 12500000 becomes "₹1.25Cr".
            // Negative amounts fail every threshold, so −148435 prints as "₹-148435.00".
            if (amount >= 10000000) // 1 Crore
            {
                return $"{currencySymbol}{amount / 10000000:F2}Cr";
            }
            else if (amount >= 100000) // 1 Lakh
            {
                return $"{currencySymbol}{amount / 100000:F2}L";
            }
            else if (amount >= 1000) // Thousand
            {
                return $"{currencySymbol}{amount / 1000:F2}K";
            }
            else
            {
                return $"{currencySymbol}{amount:F2}";
            }
        }

        /// <summary>
        /// Gets risk level based on concentration percentage
        /// </summary>
        public static string GetRiskLevel(double concentrationPercentage)
        {
            // Bounds are strict: exactly 40 is Medium Risk and exactly 25 is Low Risk.
            if (concentrationPercentage > 40) return "High Risk";
            if (concentrationPercentage > 25) return "Medium Risk";
            return "Low Risk";
        }

        /// <summary>
        /// Gets performance color based on change percentage
        /// </summary>
        public static Color GetPerformanceColor(double changePercent)
        {
            // Exactly zero gets gray, since it is neither above nor below zero.
            if (changePercent > 0) return Color.FromArgb(40, 167, 69); // Green
            if (changePercent < 0) return Color.FromArgb(220, 53, 69); // Red
            return Color.FromArgb(108, 117, 125); // Gray
        }

        /// <summary>
        /// Gets performance text based on change percentage
        /// </summary>
        public static string GetPerformanceText(double changePercent)
        {
            // Checked from the top down with strict bounds: 5 gives "Positive Performance", 0
            // gives "Slight Decline", −5 gives "Poor Performance" and −15 gives "Significant
            // Loss".
            if (changePercent > 10) return "Excellent Performance";
            if (changePercent > 5) return "Good Performance";
            if (changePercent > 0) return "Positive Performance";
            if (changePercent > -5) return "Slight Decline";
            if (changePercent > -15) return "Poor Performance";
            return "Significant Loss";
        }
    }

    #endregion

    /// <summary>
    /// Form that displays portfolio allocation guidelines
    /// </summary>
    public class PortfolioGuidelinesForm : Core.WSForm
    {
        private System.Windows.Forms.RichTextBox rtbGuidelines;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Never assigned in InitializeComponent, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PortfolioGuidelinesForm()
        {
            // InitializeComponent must run first because it creates the rich text box that
            // LoadGuidelinesContent writes into.
            this.InitializeComponent();
            this.LoadGuidelinesContent();
        }

        private void LoadGuidelinesContent()
        {
            // Clears the box so the content is built only once, even if this method runs again.
            this.rtbGuidelines.Clear();

            // Disclaimer section
            this.AppendText("DISCLAIMER:\n", true, 11, Color.Black);
            // Body text uses the defaults of AppendText: regular 9 pt Segoe UI in black.
            this.AppendText("The following distribution is a guideline and not an Investment advice.\n", false);
            this.AppendText("Investment carries inherent risks, including the potential loss of principal.\n", false);
            this.AppendText("You should consult with a qualified financial advisor to determine the\n", false);
            this.AppendText("suitability of any investment strategy for your individual circumstances\n", false);
            this.AppendText("and risk tolerance.\n\n", false);
            this.AppendText("═══════════════════════════════════════════════════════════\n\n", false);

            // Conservative Portfolio
            this.AppendText("Conservative Portfolio\n", true, 11, Color.Black);
            this.AppendText("A conservative equity portfolio prioritizes capital preservation and\n", false);
            this.AppendText("stability over aggressive growth.\n", false);
            // A null colour also ends up black; only bold and size differ from body text.
            this.AppendText("Guidelines:\n", true, 9, null);
            this.AppendText(" • Large-Cap: 70-80%\n", false);
            this.AppendText(" • Mid-Cap: 15-20%\n", false);
            this.AppendText(" • Small-Cap: 5-10%\n\n", false);
            this.AppendText("This approach is suitable for investors with a ", false);
            // The risk level is appended as its own bold run in the middle of a sentence, so the
            // words around it stay regular.
            this.AppendText("LOW RISK", true, 9, Color.Black);
            this.AppendText(" tolerance.\n", false);
            this.AppendText("───────────────────────────────────────────────────────────\n\n", false);

            // Balanced Portfolio
            this.AppendText("Balanced Portfolio\n", true, 11, Color.Black);
            this.AppendText("A balanced equity portfolio seeks a middle ground between risk and return.\n", false);
            this.AppendText("Guidelines:\n", true, 9, null);
            this.AppendText(" • Large-Cap: 50-60%\n", false);
            this.AppendText(" • Mid-Cap: 25-35%\n", false);
            this.AppendText(" • Small-Cap: 10-15%\n\n", false);
            this.AppendText(" This approach is suitable for investors with a ", false);
            this.AppendText("MODERATE RISK", true, 9, Color.Black);
            this.AppendText(" tolerance.\n", false);
            this.AppendText("───────────────────────────────────────────────────────────\n\n", false);

            // Aggressive Portfolio
            this.AppendText("Aggressive Portfolio\n", true, 11, Color.Black);
            this.AppendText("An aggressive equity portfolio is focused on maximizing returns while\n", false);
            this.AppendText("accepting a higher degree of risk and volatility.\n", false);
            this.AppendText("Guidelines:\n", true, 9, null);
            this.AppendText(" • Large-Cap: 30-40%\n", false);
            this.AppendText(" • Mid-Cap: 30-40%\n", false);
            this.AppendText(" • Small-Cap: 20-30%\n\n", false);
            this.AppendText("This allocation is best for investors with a ", false);
            this.AppendText("HIGH RISK", true, 9, Color.Black);
            this.AppendText(" tolerance.", false);
        }


        /// <summary>
        /// Appends text at the end, selects just that span, applies the font and colour, then
        /// collapses the selection to the end so the next call starts with no selection.
        /// </summary>
        private void AppendText(string text, bool bold = false, int fontSize = 9, Color? color = null)
        {
            int start = this.rtbGuidelines.TextLength;
            this.rtbGuidelines.AppendText(text);
            // Holds the length of the appended span, which Select takes as its second argument,
            // not an end offset.
            int end = text.Length;

            this.rtbGuidelines.Select(start, end);
            // A new Font is created for each span; bold toggles between Bold and Regular at the
            // given point size.
            this.rtbGuidelines.SelectionFont = new System.Drawing.Font("Segoe UI", fontSize, bold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);

            if (color.HasValue)
            {
                this.rtbGuidelines.SelectionColor = color.Value;
            }
            else
            {
                // Without an explicit colour the span is set to black rather than keeping whatever
                // colour the box had.
                this.rtbGuidelines.SelectionColor = Color.Black;
            }

            this.rtbGuidelines.Select(this.rtbGuidelines.TextLength, 0);
        }

        /// <summary>
        /// Closes the dialog; it has no result to return.
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Releases designer-managed components, if any, before base disposal.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two controls and the fixed-size dialog; the rich text box copies the form's
        /// back colour, has no border and is read-only, so it reads as static text.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtbGuidelines = new System.Windows.Forms.RichTextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // rtbGuidelines
            this.rtbGuidelines.BackColor = this.BackColor;
            this.rtbGuidelines.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbGuidelines.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rtbGuidelines.Location = new System.Drawing.Point(15, 12);
            this.rtbGuidelines.Name = "rtbGuidelines";
            this.rtbGuidelines.ReadOnly = true;
            this.rtbGuidelines.Size = new System.Drawing.Size(460, 630);
            this.rtbGuidelines.TabIndex = 0;
            this.rtbGuidelines.Text = "";

            // btnClose
            this.btnClose.Location = new System.Drawing.Point(393, 648);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 20);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);

            // PortfolioGuidelinesForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(480, 680);
            this.Controls.Add(this.rtbGuidelines);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PortfolioGuidelinesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Market Cap Guidelines";
            this.ResumeLayout(false);
        }
    }
}
