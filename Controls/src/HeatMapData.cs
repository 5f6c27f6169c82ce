/*
 * Carries heat-map sector and sub-sector figures as plain data classes and supplies controls and
 * helpers that display market data. HMScripList shows a three-column grid for a token list and
 * fetches each cell's text from Data.Symbol.Value at paint time. When on-demand subscription is
 * on, it subscribes each new list and unsubscribes the previous one. TreeMap holds one tile's
 * values with working copies of size and change and a width and height. DayRangeBar paints a
 * five-band rounded bar with min, mid and max values and a marker for the last traded price. It
 * can show a caller-supplied control in a floating window while that price text is hovered.
 */
using Core.Table;
using Core;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using WL;
using System.Threading;

namespace Controls
{
    // Get data from Server end and bind it with the properties
    public class HeatMapResponse
    {
        public string timeStamp;
        public List<HeatMapData> data;
    }
    // Properties binding class
    public class HeatMapData
    {
        public string SectorName { get; set; }
        public long MarketCapital { get; set; }
        public float AvgChange { get; set; }
        public int NumberOfScripts { get; set; }
        public int Advances { get; set; }
        public int Declines { get; set; }
        public int Unchanged { get; set; }
        public string ExchangeName { get; set; }

        public float MktCapWtdAvgChgPer { get; set; }

    }

    // Get data from Server end & bind
    public class SubSectorApiResponse
    {
        /// <summary>
        /// Rows are grouped under string keys, and each SubSectorData carries both its SectorName
        /// and its SubSectorName.
        /// </summary>
        public Dictionary<string, List<SubSectorData>> Data { get; set; }
    }

    // Properties binding class
    public class SubSectorData
    {
        public string SectorName { get; set; }
        public string Name { get; set; }
        public long MarketCapital { get; set; }
        public float AvgChange { get; set; }
        public int NumberOfScripts { get; set; }
        public int Advances { get; set; }
        public int Declines { get; set; }
        public int Unchanged { get; set; }
        public string ExchangeName { get; set; }

        public float MktCapWtdAvgChgPer { get; set; }

        public string SubSectorName { get; set; }
    }

    /// <summary>
    /// Table rows map one-to-one to positions in Tokens, and the table asks for each cell's text
    /// through PaintCell instead of storing values.
    /// </summary>
    public class HMScripList : UserControl
    {
        Table tbl;
        TableManager tm;
        List<int> Tokens;
        List<int> _oldTokens;
        SymCMenu cMenuSym;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Column IDs double as field names: PaintCell passes each column's ID to
        /// Data.Symbol.Value, so a new column needs an ID that lookup understands.
        /// </summary>
        TableColumn[] col = new TableColumn[]{
           new TableColumn("Ticker", 150, 0, true,false),
           new TableColumn("SYMBOL_TPRICE", 65,1,true,TableDefaults.PriceLight,TableDefaults.PriceDark),
           new TableColumn("SYMBOL_CHANGEPC", 60,2,true,true)
        };
        /// <summary>
        /// Tokens becomes the caller's own list, not a copy, so later changes to toks show in the
        /// grid. toks must be non-null because OnLoad reads Tokens.Count. Here _oldTokens is still
        /// null, so only the subscribe step runs and the list is then remembered for later removal.
        /// </summary>
        public HMScripList(List<int> toks)
        {
            Tokens = new List<int>();
            Tokens = toks;
            if (LoginManager.IsOnDemandSubscribe)
            {
                Data.DataParseSnap.AddOnDemandFnOTokens(Tokens);
                // Blocks the calling thread for half a second after subscribing, before any
                // previous tokens are removed.
                Thread.Sleep(500);
                if(_oldTokens != null && _oldTokens.Count > 0)
                {
                    WL.BList.RemoveTradeFnOToken(_oldTokens);
                }
                _oldTokens = Tokens;
            }
            InitializeComponent();
            TableCreation();
        }

        /// <summary>
        /// Runs after InitializeComponent. It builds the table on a manager from TableManagers.Get,
        /// wires the paint, double-click and selection handlers, and attaches the symbol context
        /// menu to rows before adding the grid.
        /// </summary>
        void TableCreation()
        {
            tm = TableManagers.Get();

            tbl = new Table(tm, col);
            tbl.PaintCell += new Table.OnPaintCell(tbl_PaintCell);
            tbl.DoubleClick += new Table.OnCellDoubleClick(tbl_DoubleClick);
            tbl.RowSelectionChanged += new Table.OnRowSelectionChanged(tbl_RowSelectionChanged);
            cMenuSym = new SymCMenu();
            tbl.ContextMenuStripRow = cMenuSym.MkMenu(true);
            this.Controls.Add(tbl.Grid);
        }
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || Tokens == null || Tokens.Count <= 0 || rowIndex >= Tokens.Count)
                return;

            int tok = Tokens[rowIndex];
            // Zero or negative tokens are ignored; a positive one becomes the context menu's
            // target and is broadcast as a SymbolChanged event.
            if (tok > 0)
            {
                cMenuSym.selectedToken = tok;
                Core.EventManager.Invoke("SymbolChanged", tok);
            }
        }

        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || Tokens == null || Tokens.Count <= 0 || rowIndex >= Tokens.Count)
                return;
            int tok = Tokens[rowIndex];
            ShowDetailQuote(tok);
        }

        void ShowDetailQuote(int t)
        {
            // Nothing opens unless the DETAILEDQUOTE feature is accepted; the view is created with
            // the token as its argument and the stored window bound for that form name.
            if (!FeatureMaster.Accepted("DETAILEDQUOTE"))
                return;
            WorkSpace.Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));
        }



        void tbl_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || Tokens == null || Tokens.Count <= 0 || e.Row >= Tokens.Count)
                return;
            string formattedString = "";
            formattedString = Data.Symbol.Value(Tokens[e.Row], e.ID);
            // In change columns "-0.45" gets the down colour and "1.20" the up colour, while
            // "0.00" or "NA" keep the default. Every change value gets a "%" suffix, so "1.20"
            // shows as "1.20%".
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                if (formattedString.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!formattedString.StartsWith("0.00") && !formattedString.StartsWith("NA"))
                    e.TextColor = TableDefaults.ChangeUpColor;

                formattedString = formattedString + "%";
            }
            e.CellValue = formattedString;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // RowCount is set only here and in TableInvalidate, so the grid shows as many rows as
            // Tokens held at those moments.
            tbl.RowCount = Tokens.Count;
            tbl.InvalidateTable();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unsubscribes the last subscribed list when the control's handle goes away.
            if(_oldTokens != null && _oldTokens.Count > 0)
            {
                WL.BList.RemoveTradeFnOToken(_oldTokens);
            }
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Swaps in a new token list the same way the constructor does, then resizes and repaints
        /// the table. When subscription is on, the previous list is removed after the 500 ms pause.
        /// The null check creates a list that is replaced at once, so toks itself must be non-null.
        /// </summary>
        public void TableInvalidate(List<int> toks)
        {
            if (Tokens == null)
            {
                Tokens = new List<int>();
            }

            Tokens = toks;
            if (LoginManager.IsOnDemandSubscribe)
            {
                Data.DataParseSnap.AddOnDemandFnOTokens(Tokens);
                Thread.Sleep(500);
                if (_oldTokens != null && _oldTokens.Count > 0)
                {
                    WL.BList.RemoveTradeFnOToken(_oldTokens);
                }
                _oldTokens = Tokens;
            }

            tbl.RowCount = Tokens.Count;
            tbl.InvalidateTable();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }

    /// <summary>
    /// Holds one tile: Name, token, SymList, Size and change, plus the adv, dec and unchg values.
    /// tmp_Size and tmp_change start equal to Size and change, and Width and Height wrap private
    /// backing fields.
    /// </summary>
    class TreeMap
    {
        int mid;
        double wi;
        double hei;
        public string Name;
        public List<int> SymList;
        public double Size;
        public double change;

        public double tmp_Size, tmp_change;
        public double tmp_wi, tmp_hei;
        public double X, Y;

        public int r, g, b;
        public int token;
        public int adv, dec, unchg;

        public TreeMap(int m, int tok, string name, double size, double chg, List<int> sym, int ad, int de, int un)
        {
            mid = m;
            token = tok;
            Name = name;
            SymList = sym;
            Size = size;
            tmp_Size = size;
            change = chg;
            tmp_change = chg;
            adv = ad;
            dec = de;
            unchg = un;
        }

        public double Width
        {
            get { return this.wi; }
            set { this.wi = value; }
        }

        public double Height
        {
            get { return this.hei; }
            set { this.hei = value; }
        }
    }

    public class Helper
    {

        // Removes any commas from the specified string
        public static string ReplaceCommas(string origString)
        {
            // A null input gives an empty string; otherwise every comma is dropped, so
            // "1,23,456.75" becomes "123456.75".
            if (origString == null)
                return "";
            return origString.Replace(",", "");
        }

        /// <summary>
        /// Centres the image in rect without scaling: for rect (10, 20, 100, 30) and a 16 by 16
        /// image, the image lands at (52, 27). An image larger than rect gets a negative offset and
        /// spills past the edges.
        /// </summary>
        public static void CellDrawImage(Graphics g, Rectangle rect, Image img, PaintCellArgs e)
        {
            if (g == null || rect == Rectangle.Empty || img == null)
                return;
            Rectangle bounds = rect;
            bounds.X = rect.X + (rect.Width - img.Width) / 2;
            bounds.Y = rect.Y + (rect.Height - img.Height) / 2;
            bounds.Width = img.Width;
            bounds.Height = img.Height;
            g.DrawImageUnscaled(img, bounds);
        }

        /// <summary>
        /// An index token reads INDEX_CURRENTVALUE from its index position. A CUR asset takes the
        /// RBIRate spot price when one is stored and falls back to SYMBOL_TPRICE, and any other
        /// token uses SYMBOL_TPRICE. A missing or unparsable value gives 0, since float.TryParse
        /// sets ltp to 0 on failure.
        /// </summary>
        public static float GetUnderlyingTokenPrice(int ulTok)
        {
            string field = "SYMBOL_TPRICE";
            float ltp;
            if (ExData.IndexTokenList.IsIndexAvailable(ulTok))
            {
                float.TryParse(Data.Index.Value(ExData.IndexTokenList.GetIndexPosition(ulTok), "INDEX_CURRENTVALUE"), out ltp);
            }
            else if (Symbols.Symbols.AssetClass(ulTok) == "CUR")
            {
                if (RBIRate.CurSpotPrice.ContainsKey(ulTok))
                    float.TryParse(RBIRate.CurSpotPrice[ulTok], out ltp);
                else
                    float.TryParse(Data.Symbol.Value(ulTok, field), out ltp);
            }
            else
            {
                float.TryParse(Data.Symbol.Value(ulTok, field), out ltp);
            }
            return ltp;
        }

    }

    /// <summary>
    /// Draws MinValue and MaxValue at the bar's ends and MidValue in the centre band, with a
    /// triangle and price text below the bar at the LTP position. Tooltip state lives in
    /// tooltipControl, tooltipForm and ltpTextRect, and each paint refreshes ltpTextRect.
    /// </summary>
    public class DayRangeBar : Control
    {
        public float MinValue { get; set; }
        public string MidValue { get; set; } = "0";
        public float MaxValue { get; set; } = 100;
        public int RectBarHeight { get; set; } = 22; // default height
        

        private float _ltp;
        public float LTP
        {
            get => _ltp;
            // The value is clamped when set, so set MinValue and MaxValue first: with 10 and 20,
            // setting 25 stores 20 and setting 5 stores 10. Later changes to the bounds do not
            // re-clamp the stored value.
            set => _ltp = Math.Max(MinValue, Math.Min(value, MaxValue));
        }

        public int Token { get; set; }
        public float chgper { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool ShowChangePercent { get; set; } = false;

        [System.ComponentModel.DefaultValue("")]
        public string MinLabel { get; set; } = "";
        [System.ComponentModel.DefaultValue("")]
        public string MidLabel { get; set; } = "";
        [System.ComponentModel.DefaultValue("")]
        public string MaxLabel { get; set; } = "";
        public string Tick { get; set; } = "";

        [System.ComponentModel.DefaultValue(false)]
        public bool EnableTooltip { get; set; } = false;

        private Color[] SegmentColors = {
            Color.FromArgb(226, 244, 232),
            Color.FromArgb(172, 220, 196),
            Color.FromArgb(149, 213, 178),
            Color.FromArgb(100, 190, 156),
            Color.FromArgb(82, 183, 136),
        };

        /// <summary>
        /// The five proportions sum to 1.0 and pair with the five SegmentColors, with the centre
        /// band widest at 0.28.
        /// </summary>
        private float[] SegmentWidthProportions = { 0.18f, 0.18f, 0.28f, 0.18f, 0.18f };
        private SizeF LblSize;

        // Tooltip support
        private bool isHoveringLTP = false;
        /// <summary>
        /// While shown, this caller-supplied control is moved into tooltipForm.
        /// </summary>
        private Control tooltipControl;
        private System.Windows.Forms.Form tooltipForm = null;
        private RectangleF ltpTextRect = RectangleF.Empty;



        public DayRangeBar()
        {
            // Double buffering avoids flicker from the full repaint that OnPaint does each time.
            DoubleBuffered = true;
            Height = 80;
            this.MinimumSize = new System.Drawing.Size(150, 80);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int barHeight = RectBarHeight;
            int radius = 5;
            int top = 5;
            int left = 5;
            int fullWidth = Width - 10;

            // Background rounded rect
            var fullRect = new Rectangle(left, top, fullWidth, barHeight);
            // The rounded path is filled with the first band colour and then used as a clip, so
            // the square band rectangles below take on the rounded corners.
            var path = RoundedRect(fullRect, radius);
            using (var brush = new SolidBrush(SegmentColors[0]))
                g.FillPath(brush, path);

            // Set clipping to rounded rect
            var oldClip = g.Clip;
            g.SetClip(path, System.Drawing.Drawing2D.CombineMode.Replace);

            // Draw 5 segments
            int xPos = left;
            // Widths are truncated, so the last band takes whatever remains to reach the right
            // edge. With Width 200, fullWidth is 190, the first four bands are 34, 34, 53 and 34
            // pixels and the last is 35. The loop count of 5 must match both arrays.
            for (int i = 0; i < 5; i++)
            {
                int width = (int)(fullWidth * SegmentWidthProportions[i]);
                if (i == SegmentWidthProportions.Length - 1)
                    width = left + fullWidth - xPos; // make sure it ends at the right radius
                var rect = new Rectangle(xPos, top, width, barHeight);
                using (var brush = new SolidBrush(SegmentColors[i]))
                    g.FillRectangle(brush, rect);
                xPos += width;
            }

            // Reset clip
            g.SetClip(oldClip, System.Drawing.Drawing2D.CombineMode.Replace);

            // Add label positions above the bar
            bool hasAnyLabels = !string.IsNullOrEmpty(MinLabel) ||
                                !string.IsNullOrEmpty(MidLabel) ||
                                !string.IsNullOrEmpty(MaxLabel);

            // LblSize is measured here and read again when placing the values, which happens only
            // when labels exist.
            if (hasAnyLabels)
            {
                using (var lblFont = new Font("Segoe UI", 7, FontStyle.Regular))
                using (var lblBrush = new SolidBrush(Color.Black))
                {
                    LblSize = g.MeasureString("0", lblFont);

                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    if (!string.IsNullOrEmpty(MinLabel))
                        g.DrawString(MinLabel, lblFont, lblBrush, left + 6, top + 3);

                    if (!string.IsNullOrEmpty(MidLabel))
                    {
                        // Starts where the first two bands end and spans the third, matching the
                        // centre band drawn above.
                        int midSegmentStart = left + (int)(fullWidth * (SegmentWidthProportions[0] + SegmentWidthProportions[1]));
                        int midSegmentWidth = (int)(fullWidth * SegmentWidthProportions[2]);
                        RectangleF midRect = new RectangleF(midSegmentStart, top + 3, midSegmentWidth, 10);
                        using (var format = new StringFormat
                        {
                            Alignment = StringAlignment.Center,
                        })
                            g.DrawString(MidLabel, lblFont, lblBrush, midRect, format);
                    }

                    if (!string.IsNullOrEmpty(MaxLabel))
                    {
                        SizeF maxSize = g.MeasureString(MaxLabel, lblFont);
                        g.DrawString(MaxLabel, lblFont, lblBrush, left + fullWidth - maxSize.Width - 6, top + 3);
                    }
                }
            }

            // Add labels inside bar
            using (var valFont = new Font("Segoe UI", 8, FontStyle.Bold))
            using (var valBrush = new SolidBrush(Color.Black))
            using (var valFormat = new StringFormat())
            using (var centerValFormat = new StringFormat())
            using (var rightValFormat = new StringFormat())
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                SizeF valSize = g.MeasureString("0", valFont);
                float y;
                float centerY = top;
                if (hasAnyLabels)
                {
                    // With labels, the value row sits below the label row: if the label measured
                    // 12 pixels high and the value 14, a 22-pixel bar gives (22 - 32) / 2 + 18 =
                    // 13 for y and 3 for centerY. Without labels, the value is centred vertically
                    // inside the bar.
                    y = (barHeight - (LblSize.Height + valSize.Height + 6 /* space between */)) / 2 + LblSize.Height + 6;
                    centerY = y - 10;
                }
                else
                {
                    y = top + (barHeight - valSize.Height) / 2 + 1;
                }

                g.DrawString(MinValue.ToString("F2"), valFont, valBrush, left + 6, y);

                int midSegmentStart = left + (int)(fullWidth * (SegmentWidthProportions[0] + SegmentWidthProportions[1]));
                int midSegmentWidth = (int)(fullWidth * SegmentWidthProportions[2]);
                // The mid value is centred both ways in the centre band, from centerY, which is
                // the bar top without labels.
                RectangleF midRect = new RectangleF(midSegmentStart, centerY, midSegmentWidth, barHeight);
                centerValFormat.Alignment = StringAlignment.Center;
                centerValFormat.LineAlignment = StringAlignment.Center;
                g.DrawString(MidValue, valFont, valBrush, midRect, centerValFormat);

                string maxText = MaxValue.ToString("F2");
                SizeF maxTextSize = g.MeasureString(maxText, valFont);
                g.DrawString(maxText, valFont, valBrush, left + fullWidth - maxTextSize.Width - 6, y);
            }

            // LTP triangle and label
            if (MaxValue > MinValue && LTP >= MinValue && LTP <= MaxValue)
            {
                // Starts black for theme 1 and white otherwise. Tick "+" or "-" then sets green or
                // red, or failing that the sign of chgper does.
                Color ltpColor = Themes.CurrentThemeId() != 1 ? Color.White : Color.Black;
                if (Tick == "+")
                {
                    ltpColor = Color.Green;
                }
                else if (Tick == "-")
                {
                    ltpColor = Color.Red;
                }
                else if(chgper > 0)
                {
                    ltpColor = Color.Green;
                }
                else if(chgper < 0)
                {
                    ltpColor = Color.Red;
                }

                // Maps the price to a pixel along the bar: Min 100, Max 200, LTP 150 and fullWidth
                // 190 give ratio 0.5 and ltpX 100.
                float ratio = (LTP - MinValue) / (MaxValue - MinValue);
                ratio = Math.Max(0, Math.Min(1, ratio));
                int ltpX = left + (int)(ratio * fullWidth);
                int ltpY = top + barHeight + 1;
                // The triangle points up with its tip one pixel under the bar, 8 pixels wide and 6
                // high.
                Point[] tri = {
                    new Point(ltpX - 4, ltpY + 6),
                    new Point(ltpX + 4, ltpY + 6),
                    new Point(ltpX, ltpY)
                };

                using (var triBrush = new SolidBrush(ltpColor))
                    g.FillPolygon(triBrush, tri);

                string ltpText = LTP.ToString("F2");
                string fullLTPText = ltpText;
                
                // A zero or NaN chgper shows only the price. Otherwise 150 with 1.5 shows "150.00
                // (+1.50%)" and with -1.5 shows "150.00 (-1.50%)", since the format supplies the
                // minus sign.
                if (ShowChangePercent && !float.IsNaN(chgper) && chgper != 0)
                {
                    string sign = chgper > 0 ? "+" : "";
                    fullLTPText = $"{ltpText} ({sign}{chgper:F2}%)";
                }

                using (var ltpFont = new Font("Segoe UI", 8, FontStyle.Bold))
                using (var ltpBrush = new SolidBrush(ltpColor))
                {
                    // Adjust label X position to avoid cut-off
                    SizeF labelSize = g.MeasureString(fullLTPText, ltpFont);
                    float labelX = ltpX - labelSize.Width / 2;
                    float labelY = ltpY + 10;
                    float minLabelX = left + 2;
                    float maxLabelX = left + fullWidth - labelSize.Width - 2;

                    // The label is centred on the marker but kept at least 2 pixels inside the
                    // bar's ends, so near either end it shifts inward.
                    if (labelX < minLabelX)
                        labelX = minLabelX;
                    else if (labelX > maxLabelX)
                        labelX = maxLabelX;

                    g.DrawString(fullLTPText, ltpFont, ltpBrush, labelX, labelY);

                    // ltpTextRect is the hover target for OnMouseMove; it is emptied whenever
                    // tooltips are off or no marker is drawn.
                    if (EnableTooltip)
                    {
                        ltpTextRect = new RectangleF(labelX, labelY, labelSize.Width, labelSize.Height);
                    }
                    else
                    {
                        ltpTextRect = RectangleF.Empty;
                    }
                }
            }
            else
            {
                ltpTextRect = RectangleF.Empty;
            }
        }


        // Mouse hover & tooltip

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Acts only when the pointer crosses into or out of the price text, so moving within
            // it does not reopen the window on every event.
            base.OnMouseMove(e);
            if (!EnableTooltip) return;

            bool wasHovering = isHoveringLTP;
            isHoveringLTP = !ltpTextRect.IsEmpty && ltpTextRect.Contains(e.Location);

            if (isHoveringLTP && !wasHovering)
            {
                Cursor = Cursors.Hand;
                ShowTooltip();
            }
            else if (!isHoveringLTP && wasHovering)
            {
                Cursor = Cursors.Default;
                HideTooltip();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // HideTooltip does nothing when tooltipForm is null, so this also covers leaving
            // without having hovered.
            if (!EnableTooltip) return;


            isHoveringLTP = false;
            Cursor = Cursors.Default;
            HideTooltip();
        }

        private void ShowTooltip()
        {
            // Returns early without a control or while a window is already open, so each bar has
            // at most one tooltip window.
            if (tooltipControl == null || tooltipForm != null) return;
            if (tooltipControl.IsDisposed || this.IsDisposed) return;

            Form parentForm = this.FindForm();
            if (parentForm == null || parentForm.IsDisposed) return;

            // Create tooltip form
            tooltipForm = new System.Windows.Forms.Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.Manual,
                ShowInTaskbar = false,
                TopMost = true,
                AutoSize = false,
                Size = tooltipControl.Size,
                BackColor = Color.White,
                Padding = new Padding(0),
                Margin = new Padding(0),
                ControlBox = false,
                AutoScaleMode = AutoScaleMode.None
            };

            // Remove control from its current parent if it exists
            if (tooltipControl.Parent != null)
            {
                // The control is moved, not copied: it leaves its previous parent, and HideTooltip
                // does not put it back there.
                tooltipControl.Parent.Controls.Remove(tooltipControl);
            }

            // Add control to tooltip form
            tooltipControl.Dock = DockStyle.Fill;
            tooltipForm.Controls.Add(tooltipControl);
            tooltipForm.Size = tooltipControl.Size;

            // Calculate screen position
            Point screenPoint = PointToScreen(new Point((int)ltpTextRect.X, (int)(ltpTextRect.Bottom + 5)));
            Rectangle screenBounds = Screen.FromControl(this).WorkingArea;
            Rectangle ltpScreenBounds = new Rectangle(PointToScreen(new Point((int)ltpTextRect.X, (int)ltpTextRect.Y)), new Size((int)ltpTextRect.Width, (int)ltpTextRect.Height));

            // Default position: below the hovered element
            bool positionValid = screenPoint.Y + tooltipForm.Height <= screenBounds.Bottom;
            
            // Try to position above
            bool aboveValid = ltpScreenBounds.Top - tooltipForm.Height - 5 >= screenBounds.Top;
            
            // Try to position to the right
            bool rightValid = ltpScreenBounds.Right + tooltipForm.Width + 5 <= screenBounds.Right;
            
            // The window goes below the price text if it fits above the working area's bottom,
            // else above it, else to its right. Failing all three, it is pinned to the bottom of
            // the working area. Each check uses the window size taken from tooltipControl.Size.
            if (positionValid)
            {
                screenPoint.Y = ltpScreenBounds.Bottom + 5;
            }
            else if (aboveValid)
            {
                screenPoint.Y = ltpScreenBounds.Top - tooltipForm.Height - 5;
            }
            else if (rightValid)
            {
                screenPoint.X = ltpScreenBounds.Right + 5;
                screenPoint.Y = ltpScreenBounds.Top;
            }
            else
            {
                // Last resort: position at bottom of screen
                screenPoint.Y = screenBounds.Bottom - tooltipForm.Height;
            }
            
            // Horizontal adjustment
            if (!positionValid && !aboveValid && !rightValid)
            {
                // Keep within the screen horizontally
                if (screenPoint.X + tooltipForm.Width > screenBounds.Right)
                {
                    // Both clamp blocks pull the window inside the working area's left and right
                    // edges. The right-hand placement skips them because it is chosen only when
                    // the window fits there.
                    screenPoint.X = screenBounds.Right - tooltipForm.Width;
                }
                if (screenPoint.X < screenBounds.Left)
                {
                    screenPoint.X = screenBounds.Left;
                }
            }
            else if (positionValid || aboveValid)
            {
                if (screenPoint.X + tooltipForm.Width > screenBounds.Right)
                {
                    screenPoint.X = screenBounds.Right - tooltipForm.Width;
                }
                if (screenPoint.X < screenBounds.Left)
                {
                    screenPoint.X = screenBounds.Left;
                }
            }

            tooltipForm.Location = screenPoint;

            // Show tooltip form with error handling
            try
            {
                // Shown with parentForm as its owner. If either form is disposed meanwhile, the
                // new window is disposed and the reference cleared.
                tooltipForm.Show(parentForm);
            }
            catch (ObjectDisposedException)
            {
                // Form or parent was disposed, clean up reference
                if (tooltipForm != null)
                {
                    tooltipForm.Dispose();
                    tooltipForm = null;
                }
            }
        }

        private void HideTooltip()
        {
            if (tooltipForm != null)
            {
                try
                {
                    // Remove control from tooltip form before closing
                    if (tooltipForm.Controls.Contains(tooltipControl))
                    {
                        // Detaching first matters because disposing a form also disposes its child
                        // controls, which would destroy the caller's control.
                        tooltipForm.Controls.Remove(tooltipControl);
                    }
                    
                    // Close and dispose the form
                    tooltipForm.Close();
                    tooltipForm.Dispose();
                }
                catch (ObjectDisposedException)
                {
                    // Form was already disposed, ignore
                }
                finally
                {
                    // Clear the reference
                    tooltipForm = null;
                }
            }
        }

        // Method to assign custom control to Tooltip
        public void SetTooltipControl(Control control)
        {
            
            // Passing null clears the control but leaves EnableTooltip as it was; ShowTooltip then
            // returns early because tooltipControl is null.
            this.tooltipControl = control;
            if (control != null)
            {
                EnableTooltip = true;
                // Don't call ShowTooltip() here - let it remain hidden
                // It will be shown when user hovers over LTP text
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Closing any open tooltip window here detaches the borrowed control before the
                // bar is disposed.
                HideTooltip();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the outline clockwise from the top-left corner, each 90-degree arc in a square
        /// twice the radius wide. That square moves to the right edge, then the bottom, then back
        /// to the left, so radius 5 gives 10 by 10 corner squares. A radius of 0 gives a plain
        /// rectangle.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath RoundedRect(Rectangle bounds, int radius)
        {
            int diameter = radius * 2;
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            var arc = new Rectangle(bounds.Location, new Size(diameter, diameter));

            if (radius == 0) // no rounding
            {
                path.AddRectangle(bounds);
                return path;
            }


            path.AddArc(arc, 180, 90);
            arc.X = bounds.Right - diameter;
            path.AddArc(arc, 270, 90);
            arc.Y = bounds.Bottom - diameter;
            path.AddArc(arc, 0, 90);
            arc.X = bounds.Left;
            path.AddArc(arc, 90, 90);
            path.CloseFigure();


            return path;
        }


    }
}
