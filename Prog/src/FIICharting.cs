/*
 * Shows Indian market participant flows in a four-tab user control. The first three tabs draw
 * daily FII equity, FII debt and DII equity net values as green and red bars read from compressed
 * local text files; the fourth plots monthly FII/DII net crore values against index returns
 * fetched from a web endpoint. The constructor reads both files and starts the correlation
 * download, and the Load handler then builds the series checkbox strip and the hover panel used by
 * the correlation tab. Every paint of the lower split panel first computes m_rcChart, the plot
 * area, and the drawing, coordinate-mapping and hit-testing methods all read that rectangle
 * afterwards. DrawChart records its bars in allrct for the bar tooltip, while corrVisible and
 * corrSelectedSeries are shared by the checkboxes, the mouse and key handlers and the correlation
 * renderer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Controls;
using Core;
using System.IO;
using System.Linq;
using X.Pack;
using AppLogs;

namespace Prog
{
    public class FIICharting : UserControl
    {
        /// <summary>
        /// Plot area inside the lower panel, rebuilt by ComputeChartRectangle at the start of each
        /// paint; NetToY, RetToY, IdxToX and the mouse handlers read whatever the last paint left
        /// here, so hit tests match the picture last drawn.
        /// </summary>
        private Rectangle m_rcChart;
        /// <summary>
        /// Bar rectangles from the last DrawChart call, stored in drawing order so that entry i
        /// belongs to the i-th date of the active tab's date list; the array is sized by
        /// eqdebtlist.Count, which can exceed the bar count, so the tail holds empty rectangles
        /// that never contain a point.
        /// </summary>
        private Rectangle[] allrct;
        private readonly Color m_colorGrid = Color.LightGray;

        /// <summary>
        /// Net value text per date string, with bracketed figures already rewritten as negatives;
        /// FIIEqdata and FIIDebtdata come from the FII file, DIIdata from the DII file.
        /// </summary>
        readonly Dictionary<string, string> FIIEqdata;
        readonly Dictionary<string, string> FIIDebtdata;
        readonly Dictionary<string, string> DIIdata;
        /// <summary>
        /// Dates in the order their rows were accepted, walking each file from the last line
        /// upward; the bar tooltip maps rectangle index i to entry i of these lists.
        /// </summary>
        readonly List<string> EQdate;
        readonly List<string> Debtdate;
        /// <summary>
        /// Every nonzero value parsed from both files, later sorted to find the axis bounds; the
        /// DII reader runs after the FII reader and appends to the same list, so the DII bounds are
        /// taken over the values of both files.
        /// </summary>
        readonly List<float> eqdebtlist;
        readonly List<string> DIIdate;

        readonly ToolTip m_ctrlToolTip = new ToolTip();
        private readonly SecCmenu cMenuInd = new SecCmenu();

        /// <summary>
        /// Largest value plus 10% and smallest value plus 10% of itself, for example 1000 and -500
        /// give 1100 and -550; DrawChart scales the FII bars and DrawXYAxis labels the FII axes
        /// with these.
        /// </summary>
        float maxeqdebt;
        float maxnegeq;
        private readonly string path = LoginManager.AllUsersPath + "\\Data\\";

        /// <summary>
        /// Same widening as the FII bounds, computed after the DII file is read and used only on
        /// the DII tab.
        /// </summary>
        float maxeqdebtDii;
        float maxnegeqDii;
        /// <summary>
        /// Mouse position where the bar tooltip was last set; a later move whose X or Y equals it
        /// returns at once.
        /// </summary>
        int xaxis;
        int yaxis;

        /// <summary>
        /// Monthly rows for the correlation tab, plus the padded axis ranges that
        /// SetCorrelationData derives from them: corrMinNet and corrMaxNet for crore values, retMin
        /// and retMax for return percentages.
        /// </summary>
        private List<CorrelationInfo> corrChartData;
        private float corrMaxNet, corrMinNet, retMin, retMax;

        // 0=FII Net, 1=DII Net, 2=Nifty50, 3=MidCap, 4=SmallCap
        private readonly bool[] corrVisible = { true, true, true, false, false };
        /// <summary>
        /// Series index drawn with a thicker pen and removable with Delete; -1 means none is
        /// selected.
        /// </summary>
        private int corrSelectedSeries = -1;
        private FlowLayoutPanel corrCheckPanel;
        private Panel corrTipPanel;
        /// <summary>
        /// Row of corrChartData that the hover panel shows; -1 makes its Paint handler draw
        /// nothing.
        /// </summary>
        private int corrTipNearestIdx = -1;

        private IContainer components;
        private Core.CSplitContainer cSplitContainer1;
        private TabControl tabControl1;
        private TabPage tabFiiEquity;
        private TabPage tabFiiDebt;
        private TabPage tadDiiEquity;
        private TabPage tabCorrelation;

     
        /// <summary>
        /// Switches tabs only when the index is below the tab count; the change fires
        /// SelectedIndexChanged, which updates SelectedTab and the checkbox strip.
        /// </summary>
        internal void SelectTab(int index)
        {
            if (tabControl1 != null && index < tabControl1.TabCount)
            {
                tabControl1.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Reads the local files and starts the correlation download before the control is shown;
        /// corrCheckPanel and corrTipPanel stay null until the Load event, which is why several
        /// handlers test them for null.
        /// </summary>
        public FIICharting()
        {
            InitializeComponent();

            // Owner drawing with double buffering on the control itself; Panel2, the actual
            // drawing surface, is double-buffered separately in the Load handler.
            SetStyle(ControlStyles.UserPaint |
          ControlStyles.AllPaintingInWmPaint |
          ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            FIIEqdata = new Dictionary<string, string>();
            FIIDebtdata = new Dictionary<string, string>();
            DIIdata = new Dictionary<string, string>();
            eqdebtlist = new List<float>();
            EQdate = new List<string>();
            Debtdate = new List<string>();
            DIIdate = new List<string>();
            // The files are read once here; the bar tabs never reload them.
            Readvalues();

            // Overrides the 25 set in InitializeComponent, leaving a 20 pixel strip for the tab
            // headers above the chart panel.
            cSplitContainer1.SplitterDistance = 20;
            // Not awaited: the call runs until its first await and the constructor continues;
            // SetCorrelationData repaints once the data arrives.
            LoadCorrelationAsync();
            Load += FIICharting_Load;
        }

        private void FIICharting_Load(object sender, EventArgs e)
        {
            // DoubleBuffered is protected on Control, so it is set through reflection to stop
            // Panel2 flickering when it is repainted on every mouse move or checkbox change.
            typeof(Control).GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(cSplitContainer1.Panel2, true, null);

            // The checkbox strip is added before the tip panel, and the tip panel calls
            // BringToFront, so the hover panel stays above the strip when they overlap.
            InitializeCorrelationCheckboxes();
            InitCorrTipPanel();
        }

        private void InitializeCorrelationCheckboxes()
        {
            // Starts hidden; tabcontrol_SelectedIndexChanged shows it only while the correlation
            // tab, index 3, is selected. Its position at 56,2 lies above the plot area, which
            // starts 33 pixels down on that tab.
            corrCheckPanel = new FlowLayoutPanel
            {
                AutoSize = true,
                WrapContents = false,
                FlowDirection = FlowDirection.LeftToRight,
                BackColor = Color.Transparent,
                Location = new Point(56, 2),
                Visible = false
            };

            // Order must match corrVisible and the pens in DrawCorrelationChart, because checkbox
            // i, visibility flag i and pen i all mean the same series; the KeyDown handler also
            // finds a checkbox by this index.
            var seriesDefs = new[]
            {
                new { Label = "FII Net",  Color = Color.FromArgb(0, 120, 255) },
                new { Label = "DII Net",  Color = Color.FromArgb(0, 180, 0) },
                new { Label = "Nifty 50", Color = Color.Tomato },
                new { Label = "MidCap",   Color = Color.DeepSkyBlue },
                new { Label = "SmallCap", Color = Color.MediumPurple }
            };

            for (int i = 0; i < seriesDefs.Length; i++)
            {
                // A fresh copy per iteration, because the for loop variable is shared by all the
                // lambdas and would read 5 by the time any handler ran.
                int capturedIdx = i;
                var cb = new CheckBox
                {
                    Text = seriesDefs[i].Label,
                    Checked = corrVisible[capturedIdx],
                    ForeColor = seriesDefs[i].Color,
                    Font = new Font("Segoe UI", 8f, FontStyle.Bold),
                    AutoSize = true,
                    Margin = new Padding(2, 2, 6, 2)
                };
                // Keeps corrVisible in step with the box and drops the selection if the selected
                // series is being hidden, so no invisible series stays bold or can be removed with
                // Delete.
                cb.CheckedChanged += (s, e) =>
                {
                    corrVisible[capturedIdx] = cb.Checked;
                    if (!cb.Checked && corrSelectedSeries == capturedIdx)
                    {
                        corrSelectedSeries = -1;
                    }
                    // Invalidate followed by Update forces the repaint to happen now rather than
                    // when the message queue is idle.
                    cSplitContainer1.Panel2.Invalidate();
                    cSplitContainer1.Panel2.Update();
                };
                corrCheckPanel.Controls.Add(cb);
            }

            cSplitContainer1.Panel2.Controls.Add(corrCheckPanel);
            // Panel2 must be able to take focus so that the Delete key reaches the KeyDown handler
            // after a click selects a series.
            cSplitContainer1.Panel2.TabStop = true;
          
                cSplitContainer1.Panel2.MouseClick += cSplitContainer1_Panel2_MouseClick;
                cSplitContainer1.Panel2.KeyDown += cSplitContainer1_Panel2_KeyDown;
            cSplitContainer1.Panel2.MouseLeave += cSplitContainer1_Panel2_MouseLeave;
        }

        private void InitCorrTipPanel()
        {
            // Single hover box for the correlation tab; its width is fixed at 180 while its height
            // is recomputed in its Paint handler from the number of visible series.
            corrTipPanel = new Panel
            {
                Size = new Size(180, 110),
                Visible = false,
                BackColor = Color.FromArgb(245, 245, 245),
                BorderStyle = BorderStyle.FixedSingle,
                Enabled = false
            };
            corrTipPanel.Paint += CorrTipPanel_Paint;
            cSplitContainer1.Panel2.Controls.Add(corrTipPanel);
            corrTipPanel.BringToFront();
        }

        private void CorrTipPanel_Paint(object sender, PaintEventArgs e)
        {
            // Nothing to show when no point is hovered or the data has not been loaded.
            if (corrTipNearestIdx < 0 || corrChartData == null) return;
            var d = corrChartData[corrTipNearestIdx];
            var g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            var boldFont = new Font("Segoe UI", 8f, FontStyle.Bold);
            var regularFont = new Font("Segoe UI", 8f, FontStyle.Regular);
            var blackBrush = new SolidBrush(Color.Black);

            // Same five-series order as corrVisible; net values are shown as crore, index values
            // as percent.
            var allRows = new[]
            {
                new { Label = "FII Net",  Val = (double)d.FIInet,   IsCrore = true,  Vis = corrVisible[0] },
                new { Label = "DII Net",  Val = (double)d.DIInet,   IsCrore = true,  Vis = corrVisible[1] },
                new { Label = "Nifty 50", Val = (double)d.Nifty50,  IsCrore = false, Vis = corrVisible[2] },
                new { Label = "MidCap",   Val = (double)d.MidCap,   IsCrore = false, Vis = corrVisible[3] },
                new { Label = "SmallCap", Val = (double)d.SmallCap, IsCrore = false, Vis = corrVisible[4] }
            };

            int visibleCount = 0;
            foreach (var r in allRows) if (r.Vis) visibleCount++;
            // 18 pixels for the date line, 16 per visible row and 4 of bottom margin, so three
            // visible series give 70. The height is changed here, so ShowCorrTip places the panel
            // using the height from its previous paint.
            int panelH = 18 + visibleCount * 16 + 4;
            if (corrTipPanel.Height != panelH) corrTipPanel.Height = panelH;

            // Date header (always shown)
            g.DrawString(d.Date, boldFont, blackBrush, 6, 2);

            int y = 18;
            foreach (var r in allRows)
            {
                if (!r.Vis) continue;
                // Zero counts as positive and is shown in green.
                Color valColor = r.Val >= 0 ? Color.Green : Color.Red;
                // For example 12345.6 crore becomes "12,346 Cr" and 3.456 percent becomes "3.46%",
                // with separators from the current culture.
                string valStr = r.IsCrore
                    ? string.Format("{0:N0} Cr", r.Val)
                    : string.Format("{0:F2}%", r.Val);
                g.DrawString(r.Label + ":", regularFont, new SolidBrush(Color.DimGray), 6, y);
                var labelSize = g.MeasureString(r.Label + ":", regularFont);
                g.DrawString(valStr, regularFont, new SolidBrush(valColor), 6 + labelSize.Width + 2, y);
                y += 16;
            }
        }

        /// <summary>
        /// Places the hover panel 14 pixels right of and 10 below the pointer, flipping it to the
        /// left or above when it would run past Panel2's edge.
        /// </summary>
        private void ShowCorrTip(int nearestIdx, int mouseX, int mouseY)
        {
            corrTipNearestIdx = nearestIdx;
            int x = mouseX + 14;
            int y = mouseY + 10;
            // With a 180 pixel panel and the pointer at x 500 in a 600 pixel panel, 514 + 180
            // exceeds 600, so the panel moves to 500 - 180 - 6 = 314.
            if (x + corrTipPanel.Width > cSplitContainer1.Panel2.Width)
                x = mouseX - corrTipPanel.Width - 6;
            if (y + corrTipPanel.Height > cSplitContainer1.Panel2.Height)
                y = mouseY - corrTipPanel.Height - 6;
            corrTipPanel.Location = new Point(x, y);
            corrTipPanel.Visible = true;
            corrTipPanel.BringToFront();
            // The panel's content depends on corrTipNearestIdx, so it is repainted even when it
            // does not move.
            corrTipPanel.Invalidate();
        }

        private void HideCorrTip()
        {
            corrTipNearestIdx = -1;
            corrTipPanel.Visible = false;
        }

        /// <summary>
        /// Fetches the FII/DII and index-return series from the data server, turns each row's date
        /// into a month label and hands the list to SetCorrelationData. Any exception is logged
        /// here and the chart keeps whatever list corrChartData holds at that point.
        /// </summary>
        async Task LoadCorrelationAsync()
        {
            try
            {
                // Replaced at once, so a paint during the download sees an empty list and
                // DrawCorrelationChart draws nothing, since it needs at least two points.
                corrChartData = new List<CorrelationInfo>();
                string url = "https://" + LoginManager.DataserverIp + "/api/eodanalytics/BulkData/ParticipantActivity/FiiDiiIndicesCorrelation";
                var corr = await EndPointService.GetKeyMetricsDataAsync<CorrelationResponse>(url);
                if (corr != null && corr.Data != null)
                    foreach (var d in corr.Data)
                        corrChartData.Add(new CorrelationInfo(
                            GetCorrelationDate(d.Date),
                            d.FIInet, d.DIInet, d.Nifty50returns, d.Nifty500returns, d.Niftymidcapreturns, d.Niftysmallcapreturns, d.Sensexreturns));
                // The chart draws index 0 at the left edge, so after reversal the row that came
                // last in the response is drawn leftmost.
                corrChartData.Reverse();
                SetCorrelationData(corrChartData);
            }
            catch (Exception er)
            {
                AppLogs.Logs.Write(er, "FII Correlation");
            }
        }

        /// <summary>
        /// Turns a date that starts with yyyyMM into an upper-case month label, such as "MAR-2024"
        /// for "20240315" under an English culture; null, shorter than 8 characters or unparsable
        /// input comes back unchanged.
        /// </summary>
        private string GetCorrelationDate(string d)
        {
            if (d == null || d.Length < 8) return d;
            try
            {
                int year = int.Parse(d.Substring(0, 4));
                int month = int.Parse(d.Substring(4, 2));
                // The day is fixed at 1 because only month and year are shown; a month outside 1
                // to 12 throws and falls to the catch.
                DateTime dt = new DateTime(year, month, 1);
                return dt.ToString("MMM-yyyy").ToUpper();
            }
            catch { return d; }
        }

        /// <summary>
        /// Called by parent form to highlight a specific tabpage.
        /// selectedTab: "FII", "DII", or "CORR"
        /// </summary>
        public void TabChageBasedOnParentForm(string selected)
        {
            // SelectedTab is set here as well as in tabcontrol_SelectedIndexChanged, because
            // assigning the index the control already has raises no change event. Any other string
            // changes nothing but still repaints.
            switch (selected)
            {
                case "FII":
                    SelectedTab = "FIIEQ";
                    tabControl1.SelectedIndex = 0;
                    break;
                case "DII":
                    SelectedTab = "DIIEQ";
                    tabControl1.SelectedIndex = 2;
                    break;
                case "CORR":
                    SelectedTab = "CORR";
                    tabControl1.SelectedIndex = 3;
                    break;
            }
            cSplitContainer1.Panel2.Invalidate();
            cSplitContainer1.Panel2.Update();
        }

        /// <summary>
        /// Stores the list first, so null or an empty list leaves nothing to draw while the old
        /// axis ranges stay. Otherwise it finds the joint range of FII and DII net values and the
        /// joint range of the three index returns, pads each by 10%, snaps both ends outward to
        /// multiples of a rounded interval, then repaints.
        /// </summary>
        public void SetCorrelationData(List<CorrelationInfo> data)
        {
            corrChartData = data;
            if (data == null || data.Count == 0) return;

            // Start at the opposite extremes so the first value sets both bounds.
            float netMax = float.MinValue, netMin = float.MaxValue;
            foreach (var d in data)
            {
                float f = (float)d.FIInet;
                float di = (float)d.DIInet;
                if (f > netMax) netMax = f; if (f < netMin) netMin = f;
                if (di > netMax) netMax = di; if (di < netMin) netMin = di;
            }

            // Returns range from the three index series
            float maxVal = float.MinValue, minVal = float.MaxValue;
            foreach (var d in data)
            {
                float nifty = (float)d.Nifty50;
                float mid = (float)d.MidCap;
                float small = (float)d.SmallCap;
                foreach (float v in new[] { nifty, mid, small })
                {
                    if (v > maxVal) maxVal = v;
                    if (v < minVal) minVal = v;
                }
            }
            // Worked case: net values from -30000 to 50000 give a pad of 8000 and an interval of
            // NiceInterval(96000 / 5 = 19200) = 20000, so corrMinNet = floor(-38000 / 20000) *
            // 20000 = -40000 and corrMaxNet = ceil(58000 / 20000) * 20000 = 60000.
            float netPad = Math.Abs(netMax - netMin) * 0.10f;
            // When every net value is equal the range is flat, so the pad becomes 10% of that
            // value; if that is zero too the pad stays 0 and NiceInterval(0) returns 1.
            if (netPad == 0) netPad = Math.Abs(netMax) * 0.1f;
            float netInterval = NiceInterval(Math.Abs(netMax - netMin + 2 * netPad) / 5);
            corrMinNet = (float)(Math.Floor((netMin - netPad) / netInterval) * netInterval);
            corrMaxNet = (float)(Math.Ceiling((netMax + netPad) / netInterval) * netInterval);

            // Returns axis padded and rounded to a nice interval
            float retPad = Math.Abs(maxVal - minVal) * 0.10f;
            // Flat returns get a fixed 1 percent pad so the right axis still has height.
            if (retPad == 0) retPad = 1f;
            // Worked case: returns from -8 to 12 give a pad of 2 and NiceInterval(24 / 5 = 4.8) =
            // 5, so retMin = floor(-10 / 5) * 5 = -10 and retMax = ceil(14 / 5) * 5 = 15.
            float retInterval = NiceInterval(Math.Abs(maxVal - minVal + 2 * retPad) / 5);
            retMin = (float)(Math.Floor((minVal - retPad) / retInterval) * retInterval);
            retMax = (float)(Math.Ceiling((maxVal + retPad) / retInterval) * retInterval);
            // Invalidate plus Update repaints now, so the new ranges show as soon as the data is
            // set.
            cSplitContainer1.Panel2.Invalidate();
            cSplitContainer1.Panel2.Update();
        }

        // Compute a rounded max that fits value (positive side)
        private float NiceMax(float val)
        {
            if (val <= 0) return 0;
            // The interval is the first nice step at or above val, so the result is that step
            // itself: 730 gives 1000 and 4 gives 5. Zero and negative input gives 0.
            float interval = NiceInterval(val);
            return (float)(Math.Ceiling(val / interval) * interval);
        }

        // Compute a rounded min that fits value (negative side)
        private float NiceMin(float val)
        {
            if (val >= 0) return 0;
            // Mirror of NiceMax for the negative side: -730 gives -1000; zero and positive input
            // gives 0.
            float interval = NiceInterval(Math.Abs(val));
            return -(float)(Math.Ceiling(Math.Abs(val) / interval) * interval);
        }

        // Round up to a nice number: 1, 2, 5, 10, 20, 50, 100...
        private float NiceInterval(float range)
        {
            // Zero or negative ranges, which Log10 cannot take, fall back to 1.
            if (range <= 0) return 1;
            float rough = range;
            // Largest power of ten not above the range, e.g. 0.1 for 0.37 and 10000 for 19200.
            float magnitude = (float)Math.Pow(10, Math.Floor(Math.Log10(rough)));
            float[] steps = { 1, 2, 5, 10, 20 };
            float result = magnitude;
            // Takes the first of 1, 2, 5, 10 or 20 times that power that reaches the range: 0.37
            // gives 0.5 and 19200 gives 20000.
            foreach (float s in steps)
            {
                result = s * magnitude;
                if (result >= rough) break;
            }
            return result;
        }

        /// <summary>
        /// Only requests a repaint; unlike the Invalidate plus Update pairs elsewhere it does not
        /// paint immediately.
        /// </summary>
        void invalidate()
        {
            cSplitContainer1.Panel2.Invalidate();
        }

        /// <summary>
        /// Keeps SelectedTab in step with the tab index and shows the checkbox strip only on the
        /// correlation tab; corrCheckPanel is null until Load, hence the test.
        /// </summary>
        void tabcontrol_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabControl1.SelectedIndex)
            {
                case 0: SelectedTab = "FIIEQ"; break;
                case 1: SelectedTab = "FIIDEBT"; break;
                case 2: SelectedTab = "DIIEQ"; break;
                case 3: SelectedTab = "CORR"; break;
            }
            if (corrCheckPanel != null)
                corrCheckPanel.Visible = (tabControl1.SelectedIndex == 3);
            invalidate();
        }

        private void Readvalues()
        {
            // Order matters: both readers append to eqdebtlist, and the DII bounds are computed
            // with the FII values already in it.
            ReadFIIValues();
            ReadDIIValues();
        }

        private void ReadDIIValues()
        {
            // A missing file leaves all DII collections empty; the paint handler then draws
            // nothing on the DII tab because it needs at least five entries.
            var filePath = path + "DII" + ".txt";
            if (!File.Exists(filePath))
            {
                return;
            }
            using (var tsr = new StreamReader(filePath))
            {
                byte[] temp;
                // The file is read as bytes and decompressed by Compression.Decompress; an empty
                // result ends the read with nothing loaded.
                temp = File.ReadAllBytes(filePath);
                string m_textcode = Compression.Decompress(temp);
                if (m_textcode == "")
                {
                    return;
                }
                // Keeps only the text before the "||DII TOT" marker, then splits it into lines.
                var splhdr = m_textcode.Split(new[] { "||DII TOT" }, StringSplitOptions.RemoveEmptyEntries)[0];
                var temparr = splhdr.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // Lines are walked from last to first. A repeated date's Equity row is overwritten
                // each time, so the row nearest the top of the file wins. Only dates with an
                // Equity row enter DIIdate and DIIdata.
                for (int linevalue = temparr.Length - 1; linevalue >= 0; linevalue--)
                {
                    var linearr = temparr[linevalue].Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    // Fields used: 0 is the date key, 1 the category, of which only "Equity" rows
                    // are stored, and 4 the value; rows with fewer than five tab-separated fields
                    // are skipped.
                    if (linearr.Length >= 5)
                    {
                        string value = linearr[4];
                        float f;
                        // A bracketed figure such as "(250.5)" fails to parse and leaves 0, so it
                        // is rewritten as "-250.5", parsed again and stored with the minus sign;
                        // zero results are kept out of eqdebtlist.
                        float.TryParse(value, out f);
                        if (f != 0) eqdebtlist.Add(f);
                        if (value.Contains("("))
                        {
                            value = value.Replace("(", "").Replace(")", "");
                            value = "-" + value;
                            float.TryParse(value, out f);
                            if (f != 0) eqdebtlist.Add(f);
                        }
                        if (!DIIdata.ContainsKey(linearr[0]))
                        {
                            if (!DIIdate.Contains(linearr[0]) && linearr[1] == "Equity")
                            {
                                DIIdate.Add(linearr[0]);
                            }
                            if (linearr[1] == "Equity")
                            {
                                DIIdata.Add(linearr[0], value);
                            }
                        }
                        else
                        {
                            if (linearr[1] == "Equity")
                            {
                                DIIdata[linearr[0]] = value;
                            }
                        }
                    }
                }
                if (eqdebtlist.Count > 1)
                {
                    eqdebtlist.Sort();
                    // The bounds need at least two values; with one or none maxeqdebtDii and
                    // maxnegeqDii stay 0.
                    maxeqdebtDii = eqdebtlist[eqdebtlist.Count - 1] + eqdebtlist[eqdebtlist.Count - 1] * 10f / 100f;
                    maxnegeqDii = eqdebtlist[0] + (eqdebtlist[0] * 10f / 100f);
                }
            }
        }

        private void ReadFIIValues()
        {
            // Same file format as the DII reader but without a total marker, and rows need at
            // least seven fields.
            var filePath = path + "FII" + ".txt";
            if (!File.Exists(filePath))
            {
                return;
            }
            using (var tsr = new StreamReader(filePath))
            {
                byte[] temp;
                temp = File.ReadAllBytes(filePath);
                string m_textcode = Compression.Decompress(temp);
                if (m_textcode == "")
                {
                    return;
                }
                var tempArr = m_textcode.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // Walking from the last line up with a ContainsKey test keeps the first row met
                // for a date, the one lowest in the file; EQdate and Debtdate receive dates in
                // that bottom-up order.
                for (int linevalue = tempArr.Length - 1; linevalue >= 0; linevalue--)
                {
                    var linearr = tempArr[linevalue].Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    if (linearr.Length >= 7)
                    {
                        var value = linearr[4];
                        float f;
                        float.TryParse(value, out f);
                        if (f != 0) eqdebtlist.Add(f);
                        if (value.Contains("("))
                        {
                            value = value.Replace("(", "").Replace(")", "");
                            value = "-" + value;
                            float.TryParse(value, out f);
                            if (f != 0) eqdebtlist.Add(f);
                        }
                        // Equity and Debt rows for the same date fill separate dictionaries, so
                        // one date can appear on both FII tabs.
                        if (!FIIEqdata.ContainsKey(linearr[0]) && linearr[1] == "Equity")
                        {
                            FIIEqdata.Add(linearr[0], value);
                            EQdate.Add(linearr[0]);
                        }
                        if (!FIIDebtdata.ContainsKey(linearr[0]) && linearr[1] == "Debt")
                        {
                            FIIDebtdata.Add(linearr[0], value);
                            Debtdate.Add(linearr[0]);
                        }
                    }
                }
                // Same 10% widening as the DII bounds; these two values drive both FII tabs.
                if (eqdebtlist.Count > 1)
                {
                    eqdebtlist.Sort();
                    maxeqdebt = eqdebtlist[eqdebtlist.Count - 1] + eqdebtlist[eqdebtlist.Count - 1] * 10f / 100f;
                    maxnegeq = eqdebtlist[0] + (eqdebtlist[0] * 10f / 100f);
                }
            }
        }

        // NetToY: maps net crore value -> Y pixel
        private string SelectedTab = "FIIEQ";

        /// <summary>
        /// Linear map from corrMinNet..corrMaxNet onto the plot's bottom..top. With -40000..60000,
        /// Bottom 300 and Height 200, a value of 0 lands at 300 - 0.4 * 200 = 220. A zero range
        /// puts every value on the middle line.
        /// </summary>
        private float NetToY(float value)
        {
            float range = corrMaxNet - corrMinNet;
            if (range == 0) return m_rcChart.Top + m_rcChart.Height / 2f;
            return m_rcChart.Bottom - ((value - corrMinNet) / range * m_rcChart.Height);
        }

        // RetToY: maps returns % value -> Y pixel
        private float RetToY(float value)
        {
            // Same mapping for returns: with retMin -10, retMax 15, Bottom 300 and Height 200, a
            // return of 5 lands at 300 - 0.6 * 200 = 180.
            float range = retMax - retMin;
            if (range == 0) return m_rcChart.Top + m_rcChart.Height / 2f;
            return m_rcChart.Bottom - ((value - retMin) / range * m_rcChart.Height);
        }

        /// <summary>
        /// Spreads points evenly with index 0 on the left edge and the last on Right - 1: with 13
        /// points and width 401, index 12 is at Left + 12 * 400 / 12 = Left + 400. A single point
        /// is centred.
        /// </summary>
        private float IdxToX(int idx, int total)
        {
            if (total <= 1) return m_rcChart.Left + m_rcChart.Width / 2f;
            return m_rcChart.Left + idx * (m_rcChart.Width - 1f) / (total - 1);
        }

        /// <summary>
        /// Values of 1000 or more in size are shown in thousands with a "k", so 20000 becomes "20k"
        /// and -40000 "-40k"; smaller ones are rounded to whole numbers.
        /// </summary>
        private string FormatAxis(float val)
        {
            // large crore numbers: show k or just rounded
            if (Math.Abs(val) >= 1000) return (val / 1000f).ToString("F0") + "k";
            return val.ToString("F0");
        }

        // ---------------------------------------------------------------
        // DrawCorrelationChart - FII/DII Net on LEFT (Cr), Returns % on RIGHT, X-axis monthly
        // ---------------------------------------------------------------
        private void DrawCorrelationChart(Graphics g)
        {
            // Needs at least two points, because the series are drawn as segments between
            // neighbours.
            if (corrChartData == null || corrChartData.Count < 2) return;
            int count = corrChartData.Count;

            // Pens: bold = selected, normal otherwise
            Pen[] pens = {
            new Pen(Color.FromArgb(0,120,255), 2f),
            new Pen(Color.FromArgb(0,180,0), 2f),
            new Pen(Color.Tomato, 2f),
            new Pen(Color.DeepSkyBlue, 2f),
            new Pen(Color.MediumPurple, 2f)
        };
            // Highlight selected series by making it thicker
            if (corrSelectedSeries >= 0 && corrSelectedSeries < pens.Length)
                pens[corrSelectedSeries].Width = 3.5f;

            // Semi-transparent dotted grid and dotted axis lines, kept light so the series lines
            // stand out.
            Pen gridPen = new Pen(Color.FromArgb(160, 210, 210, 210), 1f) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };
            Pen axisPen = new Pen(Color.FromArgb(150, 150, 150), 1f) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };
            Font tickFont = new Font("Segoe UI", 7.5f, FontStyle.Regular);
            Brush tickBrush = new SolidBrush(Color.Black);
            Brush rTickBrush = new SolidBrush(Color.Black);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // The plot area is painted white before any grid or series is drawn over it.
            g.FillRectangle(Brushes.White, m_rcChart);

            // Left axis line (Net Crore)
            g.DrawLine(axisPen, m_rcChart.Left, m_rcChart.Top, m_rcChart.Left, m_rcChart.Bottom);

            // Left axis title (Net Crore)
            Font rFont3 = new Font("Segoe UI", 8f, FontStyle.Regular);
            string rLabel5 = "in Crores";
            SizeF sz5 = g.MeasureString(rLabel5, rFont3);
            // Saves the transform, moves the origin 44 pixels left of the plot's vertical middle
            // and turns it -90 degrees so the title reads bottom to top, centred on that point,
            // then restores the transform for the tick labels.
            var savedState5 = g.Save();
            float rx5 = m_rcChart.Left - 44;
            float ry5 = m_rcChart.Top + m_rcChart.Height / 2f;
            g.TranslateTransform(rx5, ry5);
            g.RotateTransform(-90f);
            g.DrawString(rLabel5, rFont3, Brushes.Black, -sz5.Width / 2f, -sz5.Height / 2f);
            g.Restore(savedState5);

            float netMin = corrMinNet, netMax = corrMaxNet;
            // Grid lines come every 20000 crore regardless of the interval SetCorrelationData used
            // to round the range; minStart is the first multiple at or above corrMinNet. With
            // -40000..60000 they fall at -40k, -20k, 0, 20k, 40k and 60k.
            float netInterval = 20000f;
            float minStart = (float)(Math.Ceiling(netMin / netInterval) * netInterval);
            // The extra 1% of an interval lets the top line still be drawn when repeated float
            // additions land just past corrMaxNet.
            for (float netVal = minStart; netVal <= netMax + netInterval * 0.01f; netVal += netInterval)
            {
                float y = NetToY(netVal);
                // Lines that map outside the plot are skipped rather than drawn in the margins.
                if (y >= m_rcChart.Top && y <= m_rcChart.Bottom)
                {
                    g.DrawLine(gridPen, m_rcChart.Left, y, m_rcChart.Right, y);
                    string label = FormatAxis(netVal);
                    SizeF lsz = g.MeasureString(label, tickFont);
                    g.DrawString(label, tickFont, tickBrush, m_rcChart.Left - lsz.Width - 3, y - lsz.Height / 2f);
                    g.DrawLine(new Pen(Color.Gray, 1), m_rcChart.Left - 4, y, m_rcChart.Left, y);
                }
            }

            // Right axis line (Returns %) dotted
            g.DrawLine(axisPen, m_rcChart.Right, m_rcChart.Top, m_rcChart.Right, m_rcChart.Bottom);

            Font rFont2 = new Font("Segoe UI", 8f, FontStyle.Regular);
            string rLabel = "Returns %";
            SizeF sz = g.MeasureString(rLabel, rFont2);
            var savedState = g.Save();
            // The returns title mirrors the left one: 44 pixels right of the plot, rotated +90
            // degrees so it reads top to bottom.
            float rx = m_rcChart.Right + 44;
            float ry = m_rcChart.Top + m_rcChart.Height / 2f;
            g.TranslateTransform(rx, ry);
            g.RotateTransform(90f);
            g.DrawString(rLabel, rFont2, new SolidBrush(Color.Black), -sz.Width / 2f, -sz.Height / 2f);
            g.Restore(savedState);

            float retMaxVal = retMax, retMinVal = retMin;
            // Return ticks come every 2 percent from the first even value at or above retMin; with
            // -10..15 they run -10, -8 and on to 14, since 16 is past 15.02.
            float retInterval = 2f;
            float retStart = (float)(Math.Ceiling(retMinVal / retInterval) * retInterval);
            for (float retVal = retStart; retVal <= retMaxVal + retInterval * 0.01f; retVal += retInterval)
            {
                float y = RetToY(retVal);
                if (y >= m_rcChart.Top && y <= m_rcChart.Bottom)
                {
                    string rrLabel = (retVal).ToString("F0") + "%";
                    SizeF rsz = g.MeasureString(rrLabel, tickFont);
                    g.DrawString(rrLabel, tickFont, rTickBrush,
                        m_rcChart.Right + 4, y - rsz.Height / 2f);
                    g.DrawLine(new Pen(Color.Gray, 1), m_rcChart.Right, y, m_rcChart.Right + 4, y);
                }
            }

            // X-axis line
            g.DrawLine(axisPen, m_rcChart.Left, m_rcChart.Bottom, m_rcChart.Right, m_rcChart.Bottom);
            // Vertical grid lines + X labels
            SizeF xSz = g.MeasureString("MMM-0000", tickFont);
            // Labels are thinned so they do not overlap: with 24 points, a 50 pixel label plus 4
            // pixels of gap and a 400 pixel plot, ceil(24 * 54 / 400) = 4, so every fourth month
            // is labelled. Every point still gets a grid line.
            int xStep = Math.Max(1, (int)Math.Ceiling(count * (xSz.Width + 4) / m_rcChart.Width));
            for (int i = 0; i < count; i++)
            {
                float x = IdxToX(i, count);
                g.DrawLine(gridPen, x, m_rcChart.Top, x, m_rcChart.Bottom);
                if (i % xStep == 0)
                {
                    string lbl = corrChartData[i].Date;
                    SizeF sz2 = g.MeasureString(lbl, tickFont);
                    g.DrawString(lbl, tickFont, Brushes.DimGray,
                        x - sz2.Width / 2, m_rcChart.Bottom + 3);
                }
            }

            // Each series is drawn as count - 1 segments; FII and DII use the crore scale of the
            // left axis, the three indices the percent scale of the right axis.
            for (int i = 0; i < count - 1; i++)
            {
                float x0 = IdxToX(i, count), x1 = IdxToX(i + 1, count);
                if (corrVisible[0]) g.DrawLine(pens[0], x0, NetToY((float)corrChartData[i].FIInet), x1, NetToY((float)corrChartData[i + 1].FIInet));
                if (corrVisible[1]) g.DrawLine(pens[1], x0, NetToY((float)corrChartData[i].DIInet), x1, NetToY((float)corrChartData[i + 1].DIInet));
                if (corrVisible[2]) g.DrawLine(pens[2], x0, RetToY((float)corrChartData[i].Nifty50), x1, RetToY((float)corrChartData[i + 1].Nifty50));
                if (corrVisible[3]) g.DrawLine(pens[3], x0, RetToY((float)corrChartData[i].MidCap), x1, RetToY((float)corrChartData[i + 1].MidCap));
                if (corrVisible[4]) g.DrawLine(pens[4], x0, RetToY((float)corrChartData[i].SmallCap), x1, RetToY((float)corrChartData[i + 1].SmallCap));
            }
        }

        /// <summary>
        /// Selects the correlation series nearest the click: first the data point whose X lies
        /// within 40 pixels of the pointer, closest winning, then the visible series whose value
        /// there is closest vertically, accepted only within 20 pixels. A click away from any point
        /// clears the selection.
        /// </summary>
        private void cSplitContainer1_Panel2_MouseClick(object sender, MouseEventArgs e)
        {
            if (tabControl1.SelectedIndex != 3) return;
            if (corrChartData == null || corrChartData.Count == 0) return;
            // Focus lets a following Delete key reach cSplitContainer1_Panel2_KeyDown.
            cSplitContainer1.Panel2.Focus();

            int n = corrChartData.Count; float my = e.Y;
            // 40 is the search limit, not a starting distance: a point must be strictly closer
            // than 40 pixels in X to count.
            int nearestIdx = -1; float minDistX = 40;
            for (int i = 0; i < n; i++)
            {
                float dx = Math.Abs(e.X - IdxToX(i, n));
                if (dx < minDistX) { minDistX = dx; nearestIdx = i; }
            }
            if (nearestIdx < 0) { corrSelectedSeries = -1; cSplitContainer1.Panel2.Invalidate(); return; }

            var d = corrChartData[nearestIdx];
            // Order: 0=FII Net(Cr), 1=DII Net(Cr), 2=Nifty50, 3=MidCap, 4=SmallCap
            var distances = new[]
            {
            new { Idx=0, Dist = corrVisible[0] ? Math.Abs(my - NetToY((float)d.FIInet))   : float.MaxValue },
            new { Idx=1, Dist = corrVisible[1] ? Math.Abs(my - NetToY((float)d.DIInet))   : float.MaxValue },
            new { Idx=2, Dist = corrVisible[2] ? Math.Abs(my - RetToY((float)d.Nifty50)) : float.MaxValue },
            new { Idx=3, Dist = corrVisible[3] ? Math.Abs(my - RetToY((float)d.MidCap))  : float.MaxValue },
            new { Idx=4, Dist = corrVisible[4] ? Math.Abs(my - RetToY((float)d.SmallCap)): float.MaxValue },
        };

            // Hidden series carry float.MaxValue so they are never chosen; with all hidden,
            // minDist stays float.MaxValue and the 20 pixel test clears the selection.
            int closerIdx = -1; float minDist = float.MaxValue;
            foreach (var dd in distances) if (dd.Dist < minDist) { minDist = dd.Dist; closerIdx = dd.Idx; }

            // Only select if within 20px of an actual displayed value
            corrSelectedSeries = (minDist <= 20f) ? closerIdx : -1;
            cSplitContainer1.Panel2.Invalidate();
        }

        /// <summary>
        /// Delete hides the selected correlation series. Unchecking the matching box, found by the
        /// same index because the boxes were added in series order, also fires its CheckedChanged
        /// handler, which repaints.
        /// </summary>
        private void cSplitContainer1_Panel2_KeyDown(object sender, KeyEventArgs e)
        {
            if (tabControl1.SelectedIndex != 3) return;
            if (corrSelectedSeries >= 0 && e.KeyCode == Keys.Delete)
            {
                corrVisible[corrSelectedSeries] = false;
                if (corrCheckPanel != null && corrSelectedSeries < corrCheckPanel.Controls.Count)
                    ((CheckBox)corrCheckPanel.Controls[corrSelectedSeries]).Checked = false;
                corrSelectedSeries = -1;
                cSplitContainer1.Panel2.Invalidate();
            }
        }
        /// <summary>
        /// Holds one date's equity and debt value strings as passed to the constructor.
        /// </summary>
        public class FIIInfo
        {
            public string Debt, Equity;
            public FIIInfo(string Equity, string Debt) { this.Equity = Equity; this.Debt = Debt; }
        }

        /// <summary>
        /// Fills a circle of radius r centred on cx, cy; its bounding box is 2r wide and high.
        /// </summary>
        private void FillDot(System.Drawing.Graphics g, float cx, float cy, int r, System.Drawing.Color c)
        {
            g.FillEllipse(new System.Drawing.SolidBrush(c), cx - r, cy - r, r * 2, r * 2);
        }

        /// <summary>Format a crore value as a compact axis label</summary>
        private string FormatCrore(float val)
        {
            // 150000 becomes "1.5cr" and 25000 becomes "25cr"; values under 1000 in size are just
            // rounded.
            if (Math.Abs(val) >= 100000)
                return (val / 100000f).ToString("F1") + "cr";   // lakh-crore label
            if (Math.Abs(val) >= 1000)
                return (val / 1000f).ToString("F0") + "cr";     // thousand-crore label
            return val.ToString("F0");
        }

        /// <summary>
        /// Draws the bars of the selected bar tab from the zero line at half of m_rcChart.Bottom,
        /// green upward for positive values and red downward otherwise, and records each rectangle
        /// in allrct in the order of the tab's date list. Bars are one fifth of the plot width
        /// apart, 25 pixels after each vertical grid line, and one fifteenth of the width wide.
        /// </summary>
        private void DrawChart(Graphics graphics)
        {
            try
            {
                Brush greenBrush = new SolidBrush(Color.FromArgb(0, 225, 0));
                Brush myRed = new SolidBrush(Color.Tomato);
                // A new array on every paint, so the tooltip always tests the bars just drawn.
                allrct = new Rectangle[eqdebtlist.Count];
                // Same line that DrawXYAxis draws as the zero axis.
                var stpoint = m_rcChart.Bottom / 2;
                int cntr = 0, arrcntr = 0;

                switch (tabControl1.SelectedIndex)
                {
                    case 0:
                        foreach (var kvp in FIIEqdata)
                        {
                            if (EQdate.Contains(kvp.Key))
                            {
                                // Both branches give the same X when cntr is 0; only five slots
                                // fit across the plot, so bars from the sixth on start beyond its
                                // right edge.
                                int stpointA = (cntr == 0) ? m_rcChart.Left + 25 : m_rcChart.Left + ((cntr * m_rcChart.Width) / 5) + 25;
                                double dv;
                                double.TryParse(kvp.Value, out dv);
                                // Positive values scale against maxeqdebt and the rest against
                                // -maxnegeq, so each side fills half the height at its bound. With
                                // Height 200 and maxeqdebt 1100, 550 gives (int)(550 * 200 / 2 /
                                // 1100) = 50 pixels; with maxnegeq -550, -275 gives -50.
                                int dvA = (dv > 0) ? (int)(dv * m_rcChart.Height / 2 / maxeqdebt) : (int)(dv * m_rcChart.Height / 2 / -maxnegeq);
                                // Zero and negative heights go to the red branch, which flips the
                                // sign to get a height downward from the zero line; a zero value
                                // makes an empty rectangle.
                                if (dvA > 0)
                                {
                                    graphics.FillRectangle(greenBrush, stpointA, (int)stpoint - dvA, m_rcChart.Width / 15, dvA);
                                    allrct[arrcntr++] = new Rectangle(stpointA, (int)stpoint - dvA, m_rcChart.Width / 15, dvA);
                                }
                                else
                                {
                                    graphics.FillRectangle(myRed, stpointA, (int)stpoint, m_rcChart.Width / 15, -dvA);
                                    allrct[arrcntr++] = new Rectangle(stpointA, (int)stpoint, m_rcChart.Width / 15, -dvA);
                                }
                                cntr++;
                            }
                        }
                        break;
                    case 1:
                        foreach (var kvp in FIIDebtdata)
                        {
                            if (Debtdate.Contains(kvp.Key))
                            {
                                int stpointA = (cntr == 0) ? m_rcChart.Left + 25 : m_rcChart.Left + ((cntr * m_rcChart.Width) / 5) + 25;
                                double dv;
                                double.TryParse(kvp.Value, out dv);
                                int dvA = (dv > 0) ? (int)(dv * m_rcChart.Height / 2 / maxeqdebt) : (int)(dv * m_rcChart.Height / 2 / -maxnegeq);
                                if (dvA > 0)
                                {
                                    graphics.FillRectangle(greenBrush, stpointA, (int)stpoint - dvA, m_rcChart.Width / 15, dvA);
                                    allrct[arrcntr++] = new Rectangle(stpointA, (int)stpoint - dvA, m_rcChart.Width / 15, dvA);
                                }
                                else
                                {
                                    graphics.FillRectangle(myRed, stpointA, (int)stpoint, m_rcChart.Width / 15, -dvA);
                                    allrct[arrcntr++] = new Rectangle(stpointA, (int)stpoint, m_rcChart.Width / 15, -dvA);
                                }
                                cntr++;
                            }
                        }
                        break;
                    case 2:
                        foreach (var kvp in DIIdata)
                        {
                            // No date-list test here; each DIIdata key enters DIIdate at the same
                            // time. DII bars scale against the DII bounds.
                            int stpointA = (cntr == 0) ? m_rcChart.Left + 25 : m_rcChart.Left + ((cntr * m_rcChart.Width) / 5) + 25;
                            double dv;
                            double.TryParse(kvp.Value, out dv);
                            int dvA = (dv > 0) ? (int)(dv * m_rcChart.Height / 2 / maxeqdebtDii) : (int)(dv * m_rcChart.Height / 2 / -maxnegeqDii);
                            if (dvA > 0)
                            {
                                graphics.FillRectangle(greenBrush, stpointA, (int)stpoint - dvA, m_rcChart.Width / 15, dvA);
                                allrct[arrcntr++] = new Rectangle(stpointA, (int)stpoint - dvA, m_rcChart.Width / 15, dvA);
                            }
                            else
                            {
                                graphics.FillRectangle(myRed, stpointA, (int)stpoint, m_rcChart.Width / 15, -dvA);
                                allrct[arrcntr++] = new Rectangle(stpointA, (int)stpoint, m_rcChart.Width / 15, -dvA);
                            }
                            cntr++;
                        }
                        break;
                }
            }
            catch (Exception er)
            {
                Logs.Write("Exception in FII/DII Charting drawchart event" + er.ToString());
            }
        }

        /// <summary>
        /// Draws the zero line, the left axis, vertical grid lines with dd-MM date labels for the
        /// active tab, and eleven horizontal grid lines labelled from the negative bound up to the
        /// positive bound. An exception leaves the axes partly drawn and is not logged.
        /// </summary>
        private void DrawXYAxis(Graphics graphics)
        {
            try
            {
                Pen red = new Pen(m_colorGrid) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };
                Pen myPen = new Pen(Color.Black);
                Brush blackBrush = new SolidBrush(Color.Black);
                // The zero line sits at half of m_rcChart.Bottom, matching the bar origin in
                // DrawChart.
                graphics.DrawLine(myPen, m_rcChart.Left, m_rcChart.Bottom / 2, m_rcChart.Right, m_rcChart.Bottom / 2);
                graphics.DrawLine(myPen, m_rcChart.Left, m_rcChart.Top, m_rcChart.Left, m_rcChart.Bottom);

                if (tabControl1.SelectedIndex == 0)
                {
                    // Count + 1 lines so the last date slot is closed on the right; lines are one
                    // fifth of the width apart and each label sits 25 pixels in, under its bar.
                    for (int i = 0; i <= EQdate.Count; i++)
                    {
                        float xValue = m_rcChart.Left + ((i * m_rcChart.Width) / 5);
                        float yValue = (float)m_rcChart.Bottom;
                        graphics.DrawLine(red, xValue, m_rcChart.Top, xValue, m_rcChart.Bottom);
                        if (i < EQdate.Count)
                        {
                            // LoginManager.GetTime turns the stored date key into a DateTime,
                            // shown as day-month.
                            string date = LoginManager.GetTime(EQdate[i]).ToString("dd-MM");
                            // This sets the control's own Font property, which
                            // ComputeChartRectangle and the Y labels below then measure with.
                            Font = new Font("Segoe UI", (float)9, FontStyle.Bold, GraphicsUnit.Point, 0);
                            graphics.DrawString(date, Font, blackBrush, xValue + 25, yValue + 2);
                        }
                    }
                }
                else if (tabControl1.SelectedIndex == 1)
                {
                    for (int i = 0; i <= Debtdate.Count; i++)
                    {
                        float xValue = m_rcChart.Left + ((i * m_rcChart.Width) / 5);
                        float yValue = (float)m_rcChart.Bottom;
                        graphics.DrawLine(red, xValue, m_rcChart.Top, xValue, m_rcChart.Bottom);
                        if (i < Debtdate.Count)
                        {
                            string date = LoginManager.GetTime(Debtdate[i]).ToString("dd-MM");
                            Font = new Font("Segoe UI", (float)9, FontStyle.Bold, GraphicsUnit.Point, 0);
                            graphics.DrawString(date, Font, blackBrush, xValue + 25, yValue + 2);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i <= DIIdate.Count; i++)
                    {
                        float xValue = m_rcChart.Left + ((i * m_rcChart.Width) / 5);
                        float yValue = (float)m_rcChart.Bottom;
                        if (i == DIIdata.Count)
                        {
                            graphics.DrawLine(red, xValue, m_rcChart.Top, xValue, m_rcChart.Bottom);
                        }
                        else
                        {
                            string date = LoginManager.GetTime(DIIdate[i]).ToString("dd-MM");
                            graphics.DrawLine(red, xValue, m_rcChart.Top, xValue, m_rcChart.Bottom);
                            Font = new Font("Segoe UI", (float)9, FontStyle.Bold, GraphicsUnit.Point, 0);
                            graphics.DrawString(date, Font, blackBrush, xValue + 25, yValue + 2);
                        }
                    }
                }

                if (tabControl1.SelectedIndex != 2)
                {
                    for (int i = 0; i < 11; i++)
                    {
                        float xValue = m_rcChart.Left;
                        // Positions use integer division, so with Bottom 300 and Height 202 the
                        // lines step 20 pixels from 298 up to 98.
                        float yValue = m_rcChart.Bottom - 2 - i * (m_rcChart.Height - 2) / 10;
                        graphics.DrawLine(red, m_rcChart.Left, yValue - 1, m_rcChart.Right, yValue - 1);
                        // Ticks 0 to 4 cover the negative half and 5 to 10 the positive half, each
                        // in fifths of its own bound. With maxeqdebt 1100 and maxnegeq -550: i 0
                        // gives -550, i 4 gives -110, i 5 gives 0 and i 10 gives 1100.
                        string display = (i > 4) ? Math.Round(-maxeqdebt + (maxeqdebt / 5) * i).ToString() : Math.Round(-Math.Abs(maxnegeq) + (Math.Abs(maxnegeq) / 5) * i).ToString();
                        SizeF szf = graphics.MeasureString(display, Font);
                        graphics.DrawString(display, Font, blackBrush, xValue - szf.Width, yValue - szf.Height / 2);
                    }
                }
                else
                {
                    for (int i = 0; i < 11; i++)
                    {
                        float xValue = m_rcChart.Left;
                        float yValue = m_rcChart.Bottom - 2 - i * (m_rcChart.Height - 2) / 10;
                        graphics.DrawLine(red, m_rcChart.Left, yValue - 1, m_rcChart.Right, yValue - 1);
                        string display = (i > 4) ? Math.Round(-maxeqdebtDii + (maxeqdebtDii / 5) * i).ToString() : Math.Round(-Math.Abs(maxnegeqDii) + (Math.Abs(maxnegeqDii) / 5) * i).ToString();
                        SizeF szf = graphics.MeasureString(display, Font);
                        graphics.DrawString(display, Font, blackBrush, xValue - szf.Width, yValue - szf.Height / 2);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears Panel2 to white and sets m_rcChart; the correlation tab uses fixed margins, while
        /// the bar tabs leave room on the left and bottom for labels.
        /// </summary>
        private void ComputeChartRectangle(Graphics graphics)
        {
            graphics.FillRectangle(Brushes.White, cSplitContainer1.Panel2.ClientRectangle);

            if (tabControl1.SelectedIndex == 3)
            {
                // Fixed areas for Net Crore axis LEFT and Returns% axis RIGHT
                // Net crore axis occupies 52px on left, returns axis occupies 52px on right
                m_rcChart = cSplitContainer1.Panel2.ClientRectangle;
                // A 600 by 300 client gives 5,5,590,290 after the 5 pixel inset, then X 57 and
                // width 486 after the two 52 pixel side margins, then Y 33 and height 242 after
                // the top and bottom allowances.
                m_rcChart.Inflate(-5, -5);
                m_rcChart.X += 52;
                m_rcChart.Width -= 104;
                m_rcChart.Y += 28;//space for checkboxes at top
                m_rcChart.Height -= 48;   // 24 top+bottom + 24 space for x labels
                return;
            }

            // The lines below measure the value strings of the active bar tab; the left and bottom
            // margins then come from the size of the last string measured, at least 35 and 20
            // pixels.
            m_rcChart = cSplitContainer1.Panel2.ClientRectangle;
            m_rcChart.Inflate(5, -5);

            int maxWidth = 0;
            var sz = new SizeF(0, 0);
            var temp = tabControl1.SelectedIndex == 2 ? DIIdata : FIIEqdata;
            switch (tabControl1.SelectedIndex)
            {
                case 0: temp = FIIEqdata; break;
                case 1: temp = FIIDebtdata; break;
                case 2: temp = DIIdata; break;
            }
            foreach (var kvp in temp)
            {
                sz = graphics.MeasureString(kvp.Value, Font);
                int strWidth = (int)sz.Width;
                if (maxWidth < strWidth)
                    maxWidth = strWidth;
            }

            m_rcChart = cSplitContainer1.Panel2.ClientRectangle;
            m_rcChart.Inflate(-5, -5);
            maxWidth = (int)Math.Max(sz.Width, 35);
            m_rcChart.X += maxWidth;
            m_rcChart.Width -= maxWidth;
            int maxHeight = (int)Math.Max(sz.Height, 20);
            m_rcChart.Height -= maxHeight;
        }

        private void FIICharting_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Paints the lower panel: computes the plot area, then draws either the correlation chart
        /// or, on a bar tab with at least five dates, the axes followed by the bars so the bars lie
        /// over the grid. Exceptions are logged under "FIICHART".
        /// </summary>
        private void cSplitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                var g = e.Graphics;
                g.Clear(BackColor);
                
                ComputeChartRectangle(g);
                if (tabControl1.SelectedIndex == 3)
                {
                    DrawCorrelationChart(g);
                    return;
                }
                // Fewer than five rows leaves the bar tab blank apart from the white background.
                if (tabControl1.SelectedIndex == 0 && FIIEqdata.Count < 5) return;
                if (tabControl1.SelectedIndex == 1 && FIIDebtdata.Count < 5) return;
                if (tabControl1.SelectedIndex == 2 && DIIdata.Count < 5) return;
                DrawXYAxis(g);
                DrawChart(g);
            }
            catch (Exception er)
            {
                Logs.Write(er, "FIICHART");
            }
        }

        /// <summary>
        /// On the correlation tab it shows the hover panel when the pointer is within 40 pixels in
        /// X of a point and within 15 pixels in Y of any visible series' value there, and hides it
        /// otherwise. On bar tabs it finds the bar under the pointer in allrct and sets a tooltip
        /// with that date's value.
        /// </summary>
        private void cSplitContainer1_Panel2_MouseMove(object sender, MouseEventArgs e)
        {
            if (tabControl1.SelectedIndex == 3)
            {
                if (corrChartData == null || corrChartData.Count == 0) return;
                int n = corrChartData.Count;

                // Same nearest-point search as the click handler.
                int nearestIdx = -1; float minDistX = 40;
                for (int i = 0; i < n; i++)
                {
                    float dx = Math.Abs(e.X - IdxToX(i, n));
                    if (dx < minDistX) { minDistX = dx; nearestIdx = i; }
                }
                if (nearestIdx < 0) { HideCorrTip(); return; }

                var d = corrChartData[nearestIdx];
                float[] vertDist = {
                corrVisible[0] ? Math.Abs(e.Y - NetToY((float)d.FIInet))    : float.MaxValue,
                corrVisible[1] ? Math.Abs(e.Y - NetToY((float)d.DIInet))    : float.MaxValue,
                corrVisible[2] ? Math.Abs(e.Y - RetToY((float)d.Nifty50))  : float.MaxValue,
                corrVisible[3] ? Math.Abs(e.Y - RetToY((float)d.MidCap))   : float.MaxValue,
                corrVisible[4] ? Math.Abs(e.Y - RetToY((float)d.SmallCap)) : float.MaxValue,
            };
                float minVert = float.MaxValue;
                foreach (float dd in vertDist) if (dd < minVert) minVert = dd;

                // 15 pixels is a tighter test than the 20 pixels the click selection allows.
                if (minVert > 15f)
                {
                    HideCorrTip();
                    return;
                }

                ShowCorrTip(nearestIdx, e.X, e.Y);
                return;
            }

            if (m_ctrlToolTip != null)
            {
                // Skips work while the X or Y coordinate still equals that of the last hit, which
                // also keeps the tooltip from being reset on each small move along a bar.
                if ((e.X == xaxis) || (e.Y == yaxis))
                {
                    return;
                }
                Point p = new Point(e.X, e.Y);
                m_ctrlToolTip.Hide(this);
                // Before the first bar paint there are no rectangles to test.
                if (allrct == null || allrct.Length == 0) return;
                for (int index = 0; index < allrct.Length; index++)
                {
                    if (allrct[index].Contains(p))
                    {
                        xaxis = e.X;
                        yaxis = e.Y;
                        double v;
                        double.TryParse(index.ToString(), out v);
                        // value ends up equal to index, the bar's position in the tab's date list;
                        // an index past the list ends the handler.
                        int value = (int)Math.Floor(v);
                        var key = "";
                        switch (tabControl1.SelectedIndex)
                        {
                            case 0:
                                if (value >= EQdate.Count) return;
                                key = EQdate[value];
                                break;
                            case 1:
                                if (value >= Debtdate.Count) return;
                                key = Debtdate[value];
                                break;
                            case 2:
                                if (value >= DIIdate.Count) return;
                                key = DIIdate[value];
                                break;
                        }
                        string str = "";
                        Math.DivRem(index, 2, out value);
                        switch (tabControl1.SelectedIndex)
                        {
                            case 0:
                                str = "Equity: " + FIIEqdata[key];
                                break;
                            case 1:
                                str = "Debt: " + FIIDebtdata[key];
                                break;
                            case 2:
                                str = "Equity: " + DIIdata[key];
                                break;
                        }
                        // Attaches the text to Panel2, so the ToolTip component shows it while the
                        // pointer rests there.
                        m_ctrlToolTip.SetToolTip(cSplitContainer1.Panel2, str);
                        return;
                    }
                    m_ctrlToolTip.Hide(this);
                }
            }
        }

        private void cSplitContainer1_Panel2_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Panel2 also raises MouseLeave when the pointer moves onto a child such as a checkbox or
        /// the hover panel itself, so the real cursor position is checked and the panel is hidden
        /// only when the pointer is outside Panel2.
        /// </summary>
        private void cSplitContainer1_Panel2_MouseLeave(object sender, EventArgs e)
        {
            if (corrTipPanel == null) return;
            Point mouseInPanel = cSplitContainer1.Panel2.PointToClient(Cursor.Position);
            if (!cSplitContainer1.Panel2.ClientRectangle.Contains(mouseInPanel)) HideCorrTip();
        }

        private void FIICharting_MouseMove(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the component container only when called with disposing set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the split container with the tab strip in Panel1 and the drawing surface in
        /// Panel2, adds the four tabs in the index order the rest of the code relies on (0 FII
        /// equity, 1 FII debt, 2 DII equity, 3 correlation), and wires paint, mouse-move and resize
        /// on Panel2 plus the tab change handler.
        /// </summary>
        private void InitializeComponent()
        {
            cSplitContainer1 = new Core.CSplitContainer();
            tabControl1 = new TabControl();
            tabFiiEquity = new TabPage();
            tabFiiDebt = new TabPage();
            tadDiiEquity = new TabPage();
            tabCorrelation = new TabPage();
            ((ISupportInitialize)cSplitContainer1).BeginInit();
            cSplitContainer1.Panel1.SuspendLayout();
            cSplitContainer1.SuspendLayout();
            tabControl1.SuspendLayout();
            SuspendLayout();

            cSplitContainer1.AllowDrop = true;
            cSplitContainer1.Dock = DockStyle.Fill;
            cSplitContainer1.Location = new Point(0, 0);
            cSplitContainer1.Margin = new Padding(0);
            cSplitContainer1.Name = "cSplitContainer1";
            cSplitContainer1.Orientation = Orientation.Horizontal;
            cSplitContainer1.Panel1.Controls.Add(tabControl1);
            cSplitContainer1.Panel1MinSize = 20;
            cSplitContainer1.Panel2.Paint += cSplitContainer1_Panel2_Paint;
            cSplitContainer1.Panel2.MouseMove += cSplitContainer1_Panel2_MouseMove;
            cSplitContainer1.Panel2.Resize += cSplitContainer1_Panel2_Resize;
            cSplitContainer1.Size = new Size(559, 274);
            cSplitContainer1.SplitterDistance = 25;
            cSplitContainer1.SplitterWidth = 1;
            cSplitContainer1.TabIndex = 0;

            tabControl1.Controls.Add(tabFiiEquity);
            tabControl1.Controls.Add(tabFiiDebt);
            tabControl1.Controls.Add(tadDiiEquity);
            tabControl1.Controls.Add(tabCorrelation);
            tabControl1.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            tabControl1.Location = new Point(4, 4);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(552, 19);
            tabControl1.TabIndex = 0;
            tabControl1.SelectedIndexChanged += tabcontrol_SelectedIndexChanged;

            tabFiiEquity.Location = new Point(4, 23);
            tabFiiEquity.Name = "tabFiiEquity";
            tabFiiEquity.Padding = new Padding(3);
            tabFiiEquity.Size = new Size(544, 0);
            tabFiiEquity.TabIndex = 0;
            tabFiiEquity.Text = "FII Equity";
            tabFiiEquity.UseVisualStyleBackColor = true;

            tabFiiDebt.Location = new Point(4, 22);
            tabFiiDebt.Name = "tabFiiDebt";
            tabFiiDebt.Padding = new Padding(3);
            tabFiiDebt.Size = new Size(544, 4);
            tabFiiDebt.TabIndex = 1;
            tabFiiDebt.Text = "FII Debt";
            tabFiiDebt.UseVisualStyleBackColor = true;

            tadDiiEquity.Location = new Point(4, 22);
            tadDiiEquity.Name = "tadDiiEquity";
            tadDiiEquity.Padding = new Padding(3);
            tadDiiEquity.Size = new Size(544, 4);
            tadDiiEquity.TabIndex = 2;
            tadDiiEquity.Text = "DII Equity";
            tadDiiEquity.UseVisualStyleBackColor = true;

            tabCorrelation.Location = new Point(4, 22);
            tabCorrelation.Name = "tabCorrelation";
            tabCorrelation.Padding = new Padding(3);
            tabCorrelation.Size = new Size(544, 4);
            tabCorrelation.TabIndex = 3;
            tabCorrelation.Text = "Correlation";
            tabCorrelation.UseVisualStyleBackColor = true;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(cSplitContainer1);
            Name = "FIICharting";
            Size = new Size(559, 274);
            cSplitContainer1.Panel1.ResumeLayout(false);
            ((ISupportInitialize)cSplitContainer1).EndInit();
            cSplitContainer1.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
