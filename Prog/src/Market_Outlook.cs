/*
 * Fetches an AI-generated market outlook from an analytics endpoint and shows it in a fixed-size
 * form: a macroeconomic summary, a scrolling list of sector cards coloured by rating, and a
 * disclaimer. MarketOutlookResponse.Parse picks the macro entry and the sectors entry out of a
 * JSON array by their outlook text. On Load, LoadMarketDataAsync awaits EndPointService, fills the
 * macro labels, has DisplaySectors build one owner-painted card per sector, and then appends the
 * disclaimer panel. Mouse-wheel input on the sector list is animated by a timer that moves the
 * scroll offset toward a clamped target in shrinking steps.
 */
using Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Prog;

namespace Prog
{
    // Define response classes
    public class OutlookBase
    {
        /// <summary>
        /// Each property binds to the JSON key named in its attribute. All values, the rating
        /// included, are kept as strings.
        /// </summary>
        [JsonProperty("timestamp")]
        public string Timestamp { get; set; }

        [JsonProperty("outlook")]
        public string Outlook { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("rating")]
        public string Rating { get; set; }
    }

    /// <summary>
    /// Shape of the sectors entry: its outlook text plus a list of per-sector ratings and
    /// descriptions.
    /// </summary>
    public class SectorsOutlook
    {
        [JsonProperty("timestamp")]
        public string Timestamp { get; set; }

        [JsonProperty("outlook")]
        public string Outlook { get; set; }

        [JsonProperty("sectors")]
        public List<SectorDetail> Sectors { get; set; }
    }

    /// <summary>
    /// Data for one sector card. DisplaySectors upper-cases Rating to choose the card's stripe
    /// colour.
    /// </summary>
    public class SectorDetail
    {
        [JsonProperty("sector")]
        public string Sector { get; set; }

        [JsonProperty("rating")]
        public string Rating { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }
    }

    /// <summary>
    /// Parse fills only MacroOutlook and SectorOutlook. Either stays null when the array has no
    /// element with the matching outlook text.
    /// </summary>
    public class MarketOutlookResponse
    {
        public List<OutlookBase> GeneralOutlooks { get; set; }
        public SectorsOutlook SectorsOutlook { get; set; }

        public OutlookBase MacroOutlook { get; set; }
        public SectorsOutlook SectorOutlook { get; set; }

        public MarketOutlookResponse()
        {
            GeneralOutlooks = new List<OutlookBase>();
        }

        /// <summary>
        /// The top-level JSON must be an array, or JArray.Parse throws. Elements are matched by
        /// their exact outlook string, and elements with any other value are skipped. If two
        /// elements match the same text, the later one overwrites the earlier.
        /// </summary>
        public static MarketOutlookResponse Parse(string json)
        {
            JArray array = JArray.Parse(json);
            MarketOutlookResponse result = new MarketOutlookResponse();

            foreach (var item in array)
            {
                // A missing outlook key gives null here, which matches neither branch.
                string outlookType = item["outlook"]?.ToString();

                if (outlookType == "India's Macroeconomic Outlook")
                {
                    result.MacroOutlook = item.ToObject<OutlookBase>();
                }
                else if (outlookType == "Indian Sectors Outlook")
                {
                    result.SectorOutlook = item.ToObject<SectorsOutlook>();
                }
            }

            return result;
        }
    }
}

namespace Prog
{
    public class MarketOutlookForm : WSForm
    {
        private Timer smoothScrollTimer;
        private ToolTip macroToolTip = new ToolTip();
        private ToolTip sectorToolTip = new ToolTip();
        /// <summary>
        /// Offsets in pixels, measured downward from the top of the sector list. The timer moves
        /// currentScrollPosition toward targetScrollPosition.
        /// </summary>
        private int targetScrollPosition = 0;
        private int currentScrollPosition = 0;
        /// <summary>
        /// Divisor for each timer step: a tick covers one fifteenth of the remaining distance, so
        /// the motion slows near the target.
        /// </summary>
        private const int SCROLL_SPEED = 15;
        /// <summary>
        /// Assembled from LoginManager's protocol and host values plus a fixed path, once per form
        /// instance.
        /// </summary>
        private readonly string outlookUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + @"/api/ai/outlook";

        public MarketOutlookForm()
        {
            // Initialize components first
            InitializeComponent();

            // Set explicit size
            this.Height = 710;

            // Enable scrolling on sectors panel
            pnlSectors.AutoScroll = true;
            // These values replace the designer's auto-sizing with a fixed viewport. The sector
            // list then scrolls inside it instead of growing the panel.
            pnlSectors.AutoSize = false;
            pnlSectors.Height = 445;
            pnlSectors.Width = 645;

            InitializeSmoothScrolling();

            // Add load event handler
            this.Load += MarketOutlookForm_Load;
        }
        private void InitializeSmoothScrolling()
        {
            smoothScrollTimer = new Timer();
            // A 16 ms interval gives roughly 60 ticks per second.
            smoothScrollTimer.Interval = 16; // ~60fps
            smoothScrollTimer.Tick += SmoothScrollTimer_Tick;

            // The panel takes focus when the pointer enters it, so it can receive wheel events.
            pnlSectors.MouseWheel += PnlSectors_MouseWheel;
            pnlSectors.MouseEnter += (s, e) => { pnlSectors.Focus(); };
        }

        /// <summary>
        /// Each wheel event moves the target by 120 pixels regardless of how far the wheel turned:
        /// up for a positive Delta, down otherwise. Setting Handled on the HandledMouseEventArgs
        /// keeps the panel's default wheel scrolling from also moving it.
        /// </summary>
        private void PnlSectors_MouseWheel(object sender, MouseEventArgs e)
        {
            // Calculate new scroll position
            int delta = (e.Delta > 0 ? -1 : 1) * 120;
            // When no animation is running, the offset is resynced from AutoScrollPosition, which
            // reads back negative. During an animation the new target builds on the current
            // animated offset, not on the previous target.
            if (!smoothScrollTimer.Enabled)
                currentScrollPosition = -pnlSectors.AutoScrollPosition.Y;
            // Example: at offset 200, one notch down gives 320. That is then clamped to at least 0
            // and at most the scrollable height minus the visible panel height.
            targetScrollPosition = currentScrollPosition + delta;

            // Clamp between 0 and max scroll
            targetScrollPosition = Math.Max(0, Math.Min(targetScrollPosition,
                pnlSectors.AutoScrollMinSize.Height - pnlSectors.Height));

            // Start smooth scrolling
            if (!smoothScrollTimer.Enabled)
            {
                currentScrollPosition = -pnlSectors.AutoScrollPosition.Y;
                smoothScrollTimer.Start();
            }

            // Mark event as handled
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Example: a remaining distance of 120 gives a step of 8, then 112 gives 7, and so on.
        /// Once integer division yields 0, the offset moves 1 pixel per tick until it is within 2
        /// pixels, where it snaps and the timer stops.
        /// </summary>
        private void SmoothScrollTimer_Tick(object sender, EventArgs e)
        {
            // Calculate difference
            int diff = targetScrollPosition - currentScrollPosition;

            // If we're close enough, snap to target
            if (Math.Abs(diff) < 2)
            {
                currentScrollPosition = targetScrollPosition;
                // AutoScrollPosition is assigned as a positive offset even though it reads back
                // negative.
                pnlSectors.AutoScrollPosition = new Point(0, currentScrollPosition);
                smoothScrollTimer.Stop();
                return;
            }

            // Move towards target smoothly
            int step = diff / SCROLL_SPEED;
            if (step == 0)
            {
                step = diff > 0 ? 1 : -1;
            }

            currentScrollPosition += step;
            pnlSectors.AutoScrollPosition = new Point(0, currentScrollPosition);
        }
        /// <summary>
        /// Stops and disposes the scroll timer and the macro tooltip, and disposes the components
        /// container, when the window handle goes away.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (smoothScrollTimer != null)
            {
                smoothScrollTimer.Stop();
                smoothScrollTimer.Dispose();
            }
            if (components != null)
            {
                components.Dispose();
            }

            if (macroToolTip != null)
            {
                macroToolTip.Dispose();
            }
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The returned Task is not awaited, so Load returns at once and the placeholder texts show
        /// until the fetch completes.
        /// </summary>
        private void MarketOutlookForm_Load(object sender, EventArgs e)
        {
            LoadMarketDataAsync();
        }

        /// <summary>
        /// Runs on the UI thread. After the await, execution resumes on the Windows Forms
        /// synchronization context, so labels are updated directly.
        /// </summary>
        private async Task LoadMarketDataAsync()
        {
            try
            {
                // Any exception from this fetch or from filling the form below ends in the error
                // message box in the catch block.
                MarketOutlookResponse result = await EndPointService.GetMarketOutlookAsync(outlookUrl, System.Threading.CancellationToken.None);

                // A null result leaves the designer placeholder texts in place.
                if (result == null)
                    return;

                OutlookBase macroOutlook = result.MacroOutlook;

                // Update macro panel
                lblMacroHeader.Text = macroOutlook.Outlook.ToString();
                lblMacroDescription.Text = macroOutlook.Description.ToString();

                // Add tooltip if text is long
                if (lblMacroDescription.Text.Length > 100)
                {
                    // Set the tooltip text with proper wrapping
                    string wrappedText = WrapText(lblMacroDescription.Text, 80);
                    // Descriptions over 100 characters get a tooltip holding the full text,
                    // re-wrapped at 80 characters per line.
                    macroToolTip.SetToolTip(lblMacroDescription, wrappedText);
                    macroToolTip.AutoPopDelay = 8000; // Tooltip stays visible longer
                    macroToolTip.InitialDelay = 500;
                    macroToolTip.ReshowDelay = 100;   // Time between tooltips
                }

                // Display sectors
                SectorsOutlook sectors = result.SectorOutlook;
                DisplaySectors(sectors.Sectors);
                // Added after the sectors because its position is taken from pnlSectors.Bottom,
                // which places it below the fixed-height list.
                var disclaimerPaneldl = CreateDisclaimerPanel();
                pnlMain.Controls.Add(disclaimerPaneldl);
                disclaimerPaneldl.BringToFront();
            }
            catch (Exception _e)
            {
                MessageBox.Show(
                    "Error loading data: " + _e.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch. Earlier cards are removed, then each sector becomes a
        /// 600 by 70 card placed 80 pixels below the previous one, starting at y 10. DoubleBuffered
        /// is protected on Panel, so it is set by reflection to reduce flicker from the custom
        /// painting. Example: three sectors land at y 10, 90 and 170, leaving yPosition at 250, so
        /// the scrollable height becomes 270.
        /// </summary>
        private void DisplaySectors(List<SectorDetail> sectors)
        {
            pnlSectors.Controls.Clear();
            int yPosition = 10;

            foreach (var sector in sectors)
            {
                // The rating is upper-cased before lookup, which makes GetRatingColor's match
                // case-insensitive.
                string rating = sector.Rating;

                // Get color for rating
                Color ratingColor = GetRatingColor(rating.ToUpper());

                // Create sector panel
                var sectorPanel = new Panel
                {
                    Width = 600,
                    Height = 70,
                    Location = new Point(10, yPosition),
                    BackColor = Color.FromArgb(230, 230, 230),
                    BorderStyle = BorderStyle.None
                };

                // Enable double buffering
                typeof(Panel).InvokeMember("DoubleBuffered",
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.SetProperty,
                    null, sectorPanel, new object[] { true });

                // Create rounded rectangle path
                int radius = 8;
                // The card is clipped to this rounded path so its square corners are not drawn. A
                // radius of 8 gives corner arcs of diameter 16.
                var path = GetRoundedRectanglePath(new Rectangle(0, 0, sectorPanel.Width, sectorPanel.Height), radius);

                // Set the region
                sectorPanel.Region = new Region(path);

                // Store the color in the panel's Tag property
                sectorPanel.Tag = ratingColor;

                // Override paint
                sectorPanel.Paint += (s, pe) =>
                {
                    // Reads the stripe colour back from Tag and draws in layers: a grey fill, a
                    // 6-pixel coloured stripe on the left, a 1-pixel outline following the rounded
                    // shape, and a light band from x 200 to 204 between the name and description
                    // columns.
                    var panel = s as Panel;
                    if (panel == null) return;

                    Color colorr = (Color)panel.Tag;
                    // Enable anti-aliasing
                    pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    // Create clip area
                    var bounds = new Rectangle(0, 0, panel.Width, panel.Height);
                    int borderWidth = 6;

                    // First fill the background
                    using (var bgBrush = new SolidBrush(Color.FromArgb(230, 230, 230)))
                    {
                        pe.Graphics.FillRectangle(bgBrush, bounds);
                    }

                    // Draw left rounded border with color
                    using (var leftPath = new System.Drawing.Drawing2D.GraphicsPath())
                    {
                        // Adjust rectangle for left border
                        Rectangle leftBounds = new Rectangle(0, 0, borderWidth, panel.Height);

                        // Create path for left side rounded border
                        leftPath.AddArc(leftBounds.X, leftBounds.Y, radius * 2, radius * 2, 180, 90);  // Top-left
                        leftPath.AddLine(leftBounds.X + radius, leftBounds.Y, leftBounds.Right, leftBounds.Y);  // Top
                        leftPath.AddLine(leftBounds.Right, leftBounds.Y, leftBounds.Right, leftBounds.Bottom);  // Right
                        leftPath.AddLine(leftBounds.Right, leftBounds.Bottom, leftBounds.X + radius, leftBounds.Bottom);  // Bottom
                        leftPath.AddArc(leftBounds.X, leftBounds.Bottom - radius * 2, radius * 2, radius * 2, 90, 90);  // Bottom-left
                        leftPath.CloseFigure();

                        // Fill left border with color
                        using (var borderBrush = new SolidBrush(colorr))
                        {
                            pe.Graphics.FillPath(borderBrush, leftPath);
                        }
                    }

                    // Draw border for entire panel
                    using (var borderPath = GetRoundedRectanglePath(bounds, radius))
                    {
                        using (var pen = new Pen(Color.FromArgb(200, 200, 200), 1))
                        {
                            pe.Graphics.DrawPath(pen, borderPath);
                        }
                    }

                    // Draw vertical separator line between sections
                    using (var separatorBrush = new SolidBrush(Color.FromArgb(240, 240, 240)))
                    {
                        int separatorWidth = 200;  // Width of sector column
                        int separatorPadding = 4;  // Padding space
                        pe.Graphics.FillRectangle(separatorBrush, separatorWidth, 0, separatorPadding, panel.Height);
                    }
                };

                // Create label with improved text wrapping
                var sectorLabel = new Label
                {
                    Text = sector.Sector,
                    Font = new Font("Segoe UI", 9F, FontStyle.Bold),
                    ForeColor = Color.FromArgb(51, 51, 51),
                    Location = new Point(12, 0),  // Added left padding
                    Width = 180,
                    Height = 70,
                    BackColor = Color.Transparent,
                    TextAlign = ContentAlignment.MiddleLeft,
                    AutoEllipsis = true
                };

                var descriptionLabel = new Label
                {
                    Text = sector.Description,
                    Font = new Font("Segoe UI", 9F, FontStyle.Regular),
                    ForeColor = Color.FromArgb(51, 51, 51),
                    Location = new Point(210, 0),
                    Padding = new System.Windows.Forms.Padding(5),
                    Width = 370,
                    Height = 70,
                    BackColor = Color.Transparent,
                    AutoEllipsis = true,
                    TextAlign = ContentAlignment.MiddleLeft
                };

                // Add tooltip if text is long
                if (sector.Description.Length > 50)
                {
                    // Descriptions longer than 50 characters get a tooltip wrapped at 100
                    // characters per line. A single ToolTip instance serves every card.
                    string wrappedText = WrapText(sector.Description, 100);
                    sectorToolTip.SetToolTip(descriptionLabel, wrappedText);
                    sectorToolTip.AutoPopDelay = 8000;
                    sectorToolTip.InitialDelay = 500;
                }

                sectorPanel.Controls.Add(sectorLabel);
                sectorPanel.Controls.Add(descriptionLabel);

                pnlSectors.Controls.Add(sectorPanel);
                yPosition += 80;
            }
            // The last card position plus a 20-pixel margin sets the scrollable height, which the
            // wheel handler's clamp uses.
            pnlSectors.AutoScrollMinSize = new Size(0, yPosition + 20);
        }

        /// <summary>
        /// Greedy word wrap on single spaces. A word starts a new line when the current line, with
        /// its trailing space, plus the word would exceed maxLineLength. Example with a limit of
        /// 10: "alpha beta" is exactly 10 and stays together, "alpha beta gamma" is 16, so "gamma"
        /// moves to the next line. A word longer than the limit is never split. Null or empty input
        /// is returned unchanged.
        /// </summary>
        private string WrapText(string text, int maxLineLength)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            string[] words = text.Split(' ');
            string result = "";
            string line = "";

            foreach (string word in words)
            {
                if ((line + word).Length > maxLineLength)
                {
                    result += line.Trim() + "\n";
                    line = word + " ";
                }
                else
                {
                    line += word + " ";
                }
            }

            result += line.Trim();
            return result;
        }
        /// <summary>
        /// Builds a 640 by 68 panel placed 10 pixels under the sector list, holding a bold heading
        /// and a fixed-size label with the AI disclaimer text.
        /// </summary>
        private Panel CreateDisclaimerPanel()
        {
            var disclaimerPanel = new Panel
            {
                Width = 640,
                Height = 68,
                Location = new Point(21, pnlSectors.Bottom + 10),
                BackColor = Color.FromArgb(230, 230, 230),
                BorderStyle = BorderStyle.None
            };

            var disclaimerLabel = new Label
            {
                Text = "Disclaimer: ",
                Font = new Font("Segoe UI", 8F, FontStyle.Bold),
                ForeColor = Color.Black,
                Location = new Point(15, 10),
                AutoSize = true
            };

            var disclaimerText = new Label
            {
                Text = "The economic and sector outlook shown here, has been generated using an AI model. This outlook is provided for informational purposes only and does not constitute, and should not be relied upon as, financial advice or a recommendation.",
                Font = new Font("Segoe UI", 8F, FontStyle.Regular),
                ForeColor = Color.Black,
                Location = new Point(15, 25),
                Width = 600,
                Height = 40,
                AutoSize = false
            };

            disclaimerPanel.Controls.Add(disclaimerLabel);
            disclaimerPanel.Controls.Add(disclaimerText);

            return disclaimerPanel;
        }
        /// <summary>
        /// Adds four quarter-circle arcs clockwise from the top-left, each with a diameter of twice
        /// the radius, and closes the figure so straight edges join them. Example: a 600 by 70
        /// rectangle with radius 8 has arcs at (0,0), (584,0), (584,54) and (0,54).
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetRoundedRectanglePath(Rectangle rect, int radius)
        {
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            int diameter = radius * 2;

            // Top left
            path.AddArc(rect.X, rect.Y, diameter, diameter, 180, 90);
            // Top right
            path.AddArc(rect.Right - diameter, rect.Y, diameter, diameter, 270, 90);
            // Bottom right
            path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0, 90);
            // Bottom left
            path.AddArc(rect.X, rect.Bottom - diameter, diameter, diameter, 90, 90);

            path.CloseFigure();
            return path;
        }
        /// <summary>
        /// Returns the integer before the first slash, so "4/5" gives 4. Null, empty or non-numeric
        /// text gives 0.
        /// </summary>
        private int GetRatingValue(string rating)
        {
            if (string.IsNullOrEmpty(rating))
                return 0;

            string[] parts = rating.Split('/');
            if (parts.Length > 0 && int.TryParse(parts[0], out int val))
                return val;

            return 0;
        }

        /// <summary>
        /// Expects upper-case input. A rating containing POSITIVE or NEGATIVE is coloured green or
        /// red, but NEUTRAL must match exactly; any other text falls back to light grey. POSITIVE
        /// is tested first, so text containing both words comes out green.
        /// </summary>
        private Color GetRatingColor(string rating)
        {
            if (rating.Contains("POSITIVE"))
                return Color.FromArgb(39, 174, 96);   // Green
            else if (rating == "NEUTRAL")
                return Color.FromArgb(243, 156, 18);  // Orange
            else if (rating.Contains("NEGATIVE"))
                return Color.FromArgb(231, 76, 60);   // Red

            return Color.LightGray;
        }

        /// <summary>
        /// Disposes the designer's component container before the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlMacro;
        private System.Windows.Forms.Label lblMacroHeader;
        private System.Windows.Forms.Label lblMacroDescription;
        /// <summary>
        /// The US market panel and its labels are built here but left hidden and are not filled by
        /// LoadMarketDataAsync.
        /// </summary>
        private System.Windows.Forms.Panel pnlUSMarket;
        private System.Windows.Forms.Label lblUSHeader;
        private System.Windows.Forms.Label lblUSDescription;
        private System.Windows.Forms.Label lblUSRating;
        private System.Windows.Forms.Label lblSectorsTitle;
        /// <summary>
        /// The designer makes this panel auto-sizing at 660 by 50. The constructor turns it into a
        /// fixed scrolling viewport.
        /// </summary>
        private System.Windows.Forms.Panel pnlSectors;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlSectors = new System.Windows.Forms.Panel();
            this.lblSectorsTitle = new System.Windows.Forms.Label();
            this.pnlUSMarket = new System.Windows.Forms.Panel();
            this.lblUSRating = new System.Windows.Forms.Label();
            this.lblUSDescription = new System.Windows.Forms.Label();
            this.lblUSHeader = new System.Windows.Forms.Label();
            this.pnlMacro = new System.Windows.Forms.Panel();
            this.lblMacroDescription = new System.Windows.Forms.Label();
            this.lblMacroHeader = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.pnlUSMarket.SuspendLayout();
            this.pnlMacro.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlMain
            //
            this.pnlMain.AutoScroll = true;
            this.pnlMain.Controls.Add(this.pnlSectors);
            this.pnlMain.Controls.Add(this.lblSectorsTitle);
            this.pnlMain.Controls.Add(this.pnlUSMarket);
            this.pnlMain.Controls.Add(this.pnlMacro);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(629, 0);
            this.pnlMain.TabIndex = 0;
            //
            // pnlSectors
            //
            this.pnlSectors.AutoSize = true;
            this.pnlSectors.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pnlSectors.Location = new System.Drawing.Point(21, 138);
            this.pnlSectors.Name = "pnlSectors";
            this.pnlSectors.Size = new System.Drawing.Size(660, 50);
            this.pnlSectors.TabIndex = 4;
            //
            // lblSectorsTitle
            //
            this.lblSectorsTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblSectorsTitle.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSectorsTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(62)))), ((int)(((byte)(80)))));
            this.lblSectorsTitle.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblSectorsTitle.Location = new System.Drawing.Point(21, 110);
            this.lblSectorsTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblSectorsTitle.Name = "lblSectorsTitle";
            this.lblSectorsTitle.Padding = new System.Windows.Forms.Padding(2);
            this.lblSectorsTitle.Size = new System.Drawing.Size(640, 30);
            this.lblSectorsTitle.TabIndex = 3;
            this.lblSectorsTitle.Text = "  Sector Outlook";
            //
            // pnlUSMarket
            //
            this.pnlUSMarket.BackColor = System.Drawing.Color.White;
            this.pnlUSMarket.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUSMarket.Controls.Add(this.lblUSRating);
            this.pnlUSMarket.Controls.Add(this.lblUSDescription);
            this.pnlUSMarket.Controls.Add(this.lblUSHeader);
            this.pnlUSMarket.Location = new System.Drawing.Point(987, 118);
            this.pnlUSMarket.Name = "pnlUSMarket";
            this.pnlUSMarket.Padding = new System.Windows.Forms.Padding(15);
            this.pnlUSMarket.Size = new System.Drawing.Size(19, 10);
            this.pnlUSMarket.TabIndex = 2;
            this.pnlUSMarket.Visible = false;
            //
            // lblUSRating
            //
            this.lblUSRating.AutoSize = true;
            this.lblUSRating.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.lblUSRating.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblUSRating.ForeColor = System.Drawing.Color.White;
            this.lblUSRating.Location = new System.Drawing.Point(15, 85);
            this.lblUSRating.Name = "lblUSRating";
            this.lblUSRating.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.lblUSRating.Size = new System.Drawing.Size(88, 25);
            this.lblUSRating.TabIndex = 2;
            this.lblUSRating.Text = "Rating: 3/5";
            //
            // lblUSDescription
            //
            this.lblUSDescription.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.lblUSDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblUSDescription.Location = new System.Drawing.Point(15, 35);
            this.lblUSDescription.Name = "lblUSDescription";
            this.lblUSDescription.Size = new System.Drawing.Size(920, 40);
            this.lblUSDescription.TabIndex = 1;
            this.lblUSDescription.Text = "Description will be loaded here...";
            //
            // lblUSHeader
            //
            this.lblUSHeader.AutoSize = true;
            this.lblUSHeader.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblUSHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(62)))), ((int)(((byte)(80)))));
            this.lblUSHeader.Location = new System.Drawing.Point(15, 10);
            this.lblUSHeader.Name = "lblUSHeader";
            this.lblUSHeader.Size = new System.Drawing.Size(232, 19);
            this.lblUSHeader.TabIndex = 0;
            this.lblUSHeader.Text = "US Market Impact on India Today";
            //
            // pnlMacro
            //
            this.pnlMacro.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.pnlMacro.Controls.Add(this.lblMacroDescription);
            this.pnlMacro.Controls.Add(this.lblMacroHeader);
            this.pnlMacro.Location = new System.Drawing.Point(21, 12);
            this.pnlMacro.Name = "pnlMacro";
            this.pnlMacro.Padding = new System.Windows.Forms.Padding(15);
            this.pnlMacro.Size = new System.Drawing.Size(640, 95);
            this.pnlMacro.TabIndex = 1;
            //
            // lblMacroDescription
            //
            this.lblMacroDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblMacroDescription.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMacroDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblMacroDescription.Location = new System.Drawing.Point(15, 42);
            this.lblMacroDescription.Name = "lblMacroDescription";
            this.lblMacroDescription.Size = new System.Drawing.Size(607, 45);
            this.lblMacroDescription.TabIndex = 1;
            this.lblMacroDescription.Text = "Description will be loaded here...";
            //
            // lblMacroHeader
            //
            this.lblMacroHeader.AutoSize = true;
            this.lblMacroHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblMacroHeader.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMacroHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(62)))), ((int)(((byte)(80)))));
            this.lblMacroHeader.Location = new System.Drawing.Point(14, 15);
            this.lblMacroHeader.Name = "lblMacroHeader";
            this.lblMacroHeader.Size = new System.Drawing.Size(199, 21);
            this.lblMacroHeader.TabIndex = 0;
            this.lblMacroHeader.Text = "Macroeconomic Outlook";
            //
            // MarketOutlookForm
            //
            this.ClientSize = new System.Drawing.Size(685, 710);
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size(685, 710);
            this.MaximizeBox = false;
            this.Name = "MarketOutlookForm";
            this.Text = "Market Outlook ( AI Overview )";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlUSMarket.ResumeLayout(false);
            this.pnlUSMarket.PerformLayout();
            this.pnlMacro.ResumeLayout(false);
            this.pnlMacro.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
