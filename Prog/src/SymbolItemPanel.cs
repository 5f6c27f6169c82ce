/*
 * Shows a flowing strip of quote cards, one per instrument token, drawn by hand from cached symbol
 * values, with a fixed legend card kept at the front. SymbolLayoutHost turns each TokenList it is
 * given into child panels: the legend stays at index 0 and the other panels get tokens in list
 * order. It also tracks the selected card and lets cards be reordered by dragging. Each
 * SymbolItemPanel repaints from Symbol.Value lookups on its Token and flashes its last traded
 * price against the value it last painted. A click broadcasts the token through EventManager so
 * other views follow the selection, while hovering can move a shared snap-quote panel onto the
 * card. StockCardData is a separate property bag for one instrument's quote, depth, statistics and
 * range figures.
 */
using Controls;
using Core;
using Core.Table;
using Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Prog
{
    /// <summary>
    /// Plain holder for one instrument's figures with no logic beyond IsPositiveChange; the
    /// historical highs, lows and returns are kept as preformatted strings rather than numbers.
    /// </summary>
    public class StockCardData
    {
        // Identity
        public string Symbol { get; set; }
        public string CompanyName { get; set; }
        public string Exchange { get; set; }
        public string Sector { get; set; } = "";

        // Live OHLC & Pricing
        public float CurrentPrice { get; set; }
        public string LastTradeTime { get; set; } = "";
        public float Change { get; set; }
        public float ChangePercent { get; set; }
        public long Volume { get; set; }
        public float AvgPrice { get; set; }

        public float DayLow { get; set; }
        public float DayHigh { get; set; }
        public float Open { get; set; }
        public float High { get; set; }
        public float Low { get; set; }
        public float PrevClose { get; set; }
        public double Turnover { get; set; }

        // Order Book Depth
        public int BidQty { get; set; }
        public float BidPrice { get; set; }
        public float BidOrdersSpread { get; set; }

        public float AskPrice { get; set; }
        public int AskQty { get; set; }

        public long TotalBidQty { get; set; }
        public float BidAskRatio { get; set; }
        public long TotalAskQty { get; set; }

        // Statistics & Ratios
        public float PE { get; set; }
        public float TTEPS { get; set; }
        public float DMA14 { get; set; }
        public float DMA50 { get; set; }
        public float DMA100 { get; set; }
        public float DMA200 { get; set; }
        public long AvgVolume1Week { get; set; }
        public long AvgVolume1Month { get; set; }

        // Company Footer
        public string ISIN { get; set; } = "";
        public string FaceValue { get; set; }
        public decimal MarketCap { get; set; }

        // Historical Highs & Lows
        public string WeekHigh { get; set; }
        public string WeekLow { get; set; }
        public string MonthHigh { get; set; }
        public string MonthLow { get; set; }
        public string Week52High { get; set; }
        public string Week52Low { get; set; }
        public string AllTimeHigh { get; set; }
        public string AllTimeLow { get; set; }

        // Dates of the highs and lows
        internal string Week52HighDate;
        internal string Week52LowDate;
        internal string AllTimeHighDate;
        internal string AllTimeLowDate;

        // Performance Percentages
        public string OneYearReturn { get; set; }
        public string YearToDateReturn { get; set; }

        public StockCardData() { }

        /// <summary>
        /// A change of exactly zero counts as positive, so anything colouring by this method treats
        /// an unchanged price like a gain.
        /// </summary>
        public bool IsPositiveChange() => Change >= 0;
    }

    /// <summary>
    /// Card for one token, or the legend when IsLegendCard is set; it draws everything itself in
    /// OnPaint and relies on the SymbolLayoutHost passed in for the workspace name, the snap
    /// setting and the current selection.
    /// </summary>
    internal sealed class SymbolItemPanel : Panel
    {
        #region Data Members

        private bool _mouseIn;
        private readonly ContextMenuStrip _cmStrip;
        private readonly SymCMenu _ctxMenu;
        private Panel _pnlSnap;
        private readonly SymbolLayoutHost _parentControl;
        /// <summary>
        /// Handle of the icon behind the current drag cursor; it is held while the drag runs and
        /// destroyed when the next feedback call replaces it or when DoDragDrop returns.
        /// </summary>
        private IntPtr _dragIcon = IntPtr.Zero;

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Destroys the held icon handle and clears the field, so a second call does nothing.
        /// </summary>
        private void ReleaseDragIcon()
        {
            if (_dragIcon != IntPtr.Zero)
            {
                try
                {
                    DestroyIcon(_dragIcon);
                }
                catch (EntryPointNotFoundException)
                {
                    // Under Mono user32 has no DestroyIcon.
                }
                _dragIcon = IntPtr.Zero;
            }
        }

        // Flag to identify the legend panel
        public bool IsLegendCard { get; set; }

        #endregion Data Members

        #region Properties

        /// <summary>
        /// Token whose cached values are painted; the host reassigns it on each layout, and a value
        /// of 1000 or less paints a blank card.
        /// </summary>
        public int Token { get; set; }

        private string WorkspaceName => _parentControl.WorkspaceName;
        /// <summary>
        /// Set only by a click on this card, and cleared through the host's SelectedItem when
        /// another card is clicked.
        /// </summary>
        private bool IsSelected { get; set; }

        #endregion Properties

        /// <summary>
        /// Last LTP painted, per token. A token gets an entry on its first paint and Tickcolor
        /// overwrites it on every paint, so the flash compares with the previous repaint rather
        /// than the previous trade.
        /// </summary>
        private readonly Dictionary<int, float> _flashDataLtp = new Dictionary<int, float>();

        #region Constructor

        public SymbolItemPanel(SymbolLayoutHost parent)
        {
            _parentControl = parent;
            // Same 220 by 85 size the host gives the legend card, so all cards line up in the flow
            // layout.
            Size = new Size(220, 85);
            // Double buffering with all painting in OnPaint keeps the frequent repaints from
            // flickering; ResizeRedraw repaints the whole card on resize because the right-aligned
            // text moves with the width.
            SetStyle(
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                ControlStyles.UserPaint, true);
            Padding = new Padding(5);

            // Each card builds its own context menu once; the token it acts on is set just before
            // each showing.
            _ctxMenu = new SymCMenu();
            _cmStrip = _ctxMenu.MkMenu(true);

            GiveFeedback += SymbolItemPanel_GiveFeedback;
            MouseClick += SymbolItemPanel_MouseClick;
            MouseDoubleClick += SymbolItemPanel_MouseDoubleClick;
            MouseEnter += SymbolItemPanel_MouseEnter;
            MouseLeave += SymbolItemPanel_MouseLeave;
            MouseMove += SymbolItemPanel_MouseMove;
        }

        #endregion Constructor

        #region Event handlers

        /// <summary>
        /// Any mouse move with the left button held starts a drag of this card; DoDragDrop blocks
        /// until the drop or cancel, and the last drag icon is released afterwards.
        /// </summary>
        private void SymbolItemPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            DoDragDrop(this, DragDropEffects.Move);
            ReleaseDragIcon();
        }

        /// <summary>
        /// Runs repeatedly during a drag. Each call renders the card into a bitmap, shows it as the
        /// cursor, and swaps in the new icon handle, freeing the one from the previous call.
        /// </summary>
        private void SymbolItemPanel_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            var bmp = new Bitmap(Width, Height);
            DrawToBitmap(bmp, new Rectangle(Point.Empty, Size));

            e.UseDefaultCursors = false;
            var hIcon = bmp.GetHicon();
            var customCursor = new Cursor(hIcon);
            Cursor.Current = customCursor;
            customCursor.Dispose();
            ReleaseDragIcon();
            _dragIcon = hIcon;
            bmp.Dispose();
        }

        /// <summary>
        /// Opens the detailed quote window for this token at the bounds stored for that window; it
        /// does nothing when the DETAILEDQUOTE feature is not accepted.
        /// </summary>
        private void SymbolItemPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!FeatureMaster.Accepted("DETAILEDQUOTE"))
            {
                return;
            }
            Core.WorkSpace.Manager.Create("FrmCTXDetailedView", Token, WindowsBound.Get("FrmCTXDetailedView"));
        }

        /// <summary>
        /// Both buttons select the card and broadcast the token first; only a right click then goes
        /// on to show the menu.
        /// </summary>
        private void SymbolItemPanel_MouseClick(object sender, MouseEventArgs e)
        {
            // The host holds the single selected card, so the old one is cleared and repainted
            // before this one takes its place.
            var prev = _parentControl.SelectedItem;
            if (prev != null)
            {
                prev.IsSelected = false;
                prev.Invalidate();
            }

            IsSelected = true;
            _parentControl.SelectedItem = this;
            Invalidate();

            // The event named after the workspace fires only when a name is set, while the other
            // three fire on every click; the chart event joins token and workspace with a tab, so
            // token 12345 in workspace W sends "12345\tW".
            if (!string.IsNullOrEmpty(WorkspaceName))
            {
                EventManager.Invoke(WorkspaceName, Token);
            }

            LoginManager.LastTokenSelected = Token;
            EventManager.Invoke("SymbolChanged", Token);
            EventManager.Invoke("StandardwithFO", Token);
            EventManager.Invoke("ChartSymbolChanged", Token + "\t" + WorkspaceName);

            if (e.Button == MouseButtons.Right)
            {
                // Without a menu strip the right click still selects the card but shows nothing.
                if (_cmStrip == null)
                {
                    return;
                }
                _ctxMenu.selectedToken = Token;
                _cmStrip.Show(this, e.Location);
            }
        }

        /// <summary>
        /// Hides the shared snap panel and drops the hover flag; the next card entered moves and
        /// refills that same panel.
        /// </summary>
        private void SymbolItemPanel_MouseLeave(object sender, EventArgs e)
        {
            if (_pnlSnap != null) _pnlSnap.Visible = false;
            _mouseIn = false;
            Invalidate();
        }

        private void SymbolItemPanel_MouseEnter(object sender, EventArgs e)
        {
            _mouseIn = true;
            Invalidate();
            ShowSnapQuote();
        }

        /// <summary>
        /// Does nothing unless the host enables snap. The shared panel is looked up on the main
        /// form until found and then cached, and nothing shows unless its quote control exists.
        /// </summary>
        private void ShowSnapQuote()
        {
            if (!_parentControl.ShowSnap) return;
            if (_pnlSnap == null)
                _pnlSnap = AppFrame.AppForm.Controls["PanelSnapQuote"] as Panel;
            if (_pnlSnap == null)
                return;

            var snap = _pnlSnap.Controls["SnapQuote"] as SnapQuoteDQ;
            var toolstrip = _pnlSnap.Controls["SnapToolstrip"] as CToolStrip;
            ToolStripItem title = null;
            if (toolstrip != null)
                title = toolstrip.Items["toolstripSnapQuoteTitle"];
            if (snap == null)
                return;

            // The title is updated only when the toolstrip and its title item exist; the quote
            // control changes symbol either way.
            if (title != null)
                title.Text = " " + Strings.Strings.Get("SNAPQUOTE") + " - " + Symbols.Symbols.DisplayName(Token);

            snap.ChangeSymbol(Token);

            var mousePos = Control.MousePosition;

            // Keeps the panel on screen near the bottom by moving it above the cursor when it
            // would pass the primary working area less 22 pixels: with the cursor at Y 900, a
            // 300-high panel and a 1040-high working area, 1200 exceeds 1018, so Y becomes 900 -
            // 325 = 575.
            if (mousePos.Y + _pnlSnap.Height > Screen.PrimaryScreen.WorkingArea.Height - 22)
                mousePos.Y = mousePos.Y - (_pnlSnap.Height + 25);

            // The cursor position is in screen coordinates and is converted to the main form's
            // client coordinates, where the panel lives.
            _pnlSnap.Location = AppFrame.AppForm.PointToClient(mousePos);
            _pnlSnap.Visible = true;
            _pnlSnap.BringToFront();
        }

        #endregion Event handlers

        #region Paint
        /// <summary>
        /// Draws three rows from the top, each placed below the previous row's measured text height
        /// plus 7 pixels: symbol with tick arrow and volume, then LTP with bid, then change with
        /// ask.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            Rectangle rect = ClientRectangle;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            string fontFamily = Core.Table.TableDefaults.ItemsFont.Name;
            Color c1 = Themes.Color1;
            Color c2 = Themes.Color2;

            // Legend card
            if (IsLegendCard)
            {
                // The legend skips every value lookup and draws fixed labels in the same rows as
                // the values.
                DrawLegendCard(g, rect, fontFamily, c1, c2);
                return;
            }

            // 1. Gather direct values from cache
            string sym = "", ltp = "", chg = "", chgPer = "", tVol = "", bidQty = "", askQty = "", tick = "";
            // Tokens of 1000 or less leave every field empty, which later blanks the volume and
            // change text too.
            if (Token > 1000)
            {
                sym = Symbols.Symbols.DisplayName(Token);
                ltp = Symbol.Value(Token, "SYMBOL_TPRICE");
                chg = Symbol.Value(Token, "SYMBOL_CHANGE");
                chgPer = Symbol.Value(Token, "SYMBOL_CHANGEPC");
                tVol = Symbol.Value(Token, "SYMBOL_TOTVOL");
                // Bid and ask read as quantity/price, such as "500/101.25".
                bidQty = Symbol.Value(Token, "SYMBOL_BIDQTY") + "/" + Symbol.Value(Token, "SYMBOL_BID");
                askQty = Symbol.Value(Token, "SYMBOL_ASKQTY") + "/" + Symbol.Value(Token, "SYMBOL_ASK");
                tick = Symbol.Value(Token, "SYMBOL_TICK");
            }

            // 2. Data logic and flash coloring
            float ltpNumeric;
            // A blank or unparsable LTP becomes 0.
            float.TryParse(ltp, out ltpNumeric);

            // Seeds the cache on a token's first paint, so that paint compares the price with
            // itself and shows no flash.
            if (!_flashDataLtp.ContainsKey(Token))
                _flashDataLtp.Add(Token, ltpNumeric);

            float changeNumeric;
            float.TryParse(chg, out changeNumeric);

            // 3. Paint the background
            SolidBrush bgBrush = new SolidBrush(Color.FromArgb(240, 240, 240));
            // Theme 0 replaces the light grey default with the theme's second colour.
            if (Themes.CurrentThemeId() == 0) // For WHITE theme
            {
                // Use the secondary color for panel background
                bgBrush = new SolidBrush(Themes.Color2);
            }

            // Fill the background
            g.FillRectangle(bgBrush, rect);
            bgBrush.Dispose();

            // 4. Define fonts and brushes
            Font sf = new Font(fontFamily, 9.5f, FontStyle.Bold);
            Font sf2 = new Font(fontFamily, 9.5f, FontStyle.Regular);
            Font ff = new Font(fontFamily, 14f, FontStyle.Bold);
            Font f2 = new Font(fontFamily, 10, FontStyle.Regular);

            Brush br1 = new SolidBrush(Core.Table.TableDefaults.ItemsColor);
            Brush br2 = new SolidBrush(Core.Table.TableDefaults.ItemsColor);

            // Change text is red below zero and the up colour above it; at exactly zero, or when
            // the change will not parse, it keeps the items colour.
            if (changeNumeric < 0)
                br2 = new SolidBrush(Color.Red);
            else if (changeNumeric > 0)
                br2 = new SolidBrush(Core.Table.TableDefaults.ChangeUpColor);

            float yAxis = 10;

            // --- 1: COMBINED SYMBOL & TREND INDICATOR ---
            string trendIcon = "";
            Color trendColor = Core.Table.TableDefaults.ItemsColor;

            // The arrow follows the tick field: "+" gives a green up arrow, "-" a red down arrow,
            // and anything else no arrow, with the symbol starting at the left margin.
            if (tick == "+")
            {
                trendIcon = "▲"; // Up arrow
                trendColor = Color.Green;
            }
            else if (tick == "-")
            {
                trendIcon = "▼"; // Down arrow
                trendColor = Color.Red;
            }

            if (!string.IsNullOrEmpty(trendIcon))
            {
                Brush trendBrush = new SolidBrush(trendColor);
                g.DrawString(trendIcon, sf, trendBrush, 3f, yAxis);
                trendBrush.Dispose();

                // Offset symbol name slightly to accommodate arrow icon
                SizeF iconSize = g.MeasureString(trendIcon, sf);
                // The symbol is shifted right by the arrow's measured width so the two don't
                // overlap.
                g.DrawString(sym, sf, br1, 3f + iconSize.Width, yAxis);
            }
            else
            {
                // Default rendering if no tick changes detected
                g.DrawString(sym, sf, br1, 3f, yAxis);
            }

            // --- T.VOL ---
            long totalVol;
            // Volume below one million is shown in thousands, otherwise in millions, with two
            // decimals in the current culture: 850000 gives "850.00K" and 2500000 gives "2.50M".
            long.TryParse(tVol, out totalVol);
            if (totalVol < 1000000)
                tVol = (totalVol / 1000f).ToString("N2") + "K";
            else
                tVol = (totalVol / 1000000f).ToString("N2") + "M";

            // A blank symbol blanks the volume too, so an empty card doesn't show "0.00K".
            tVol = sym == "" ? "" : tVol;
            var sizeT = g.MeasureString(tVol, sf2);
            // Right-aligned with a 4-pixel margin by subtracting the measured text width from the
            // card width.
            g.DrawString(tVol, sf2, br1, rect.Width - sizeT.Width - 4, yAxis);

            // --- LTP ---
            var size = g.MeasureString(sym, sf);
            yAxis += size.Height + 7;
            // Relies on the cache seeding above. An unchanged price is drawn plainly, while a rise
            // or fall is drawn in white on a block of the tick colour sized to the text.
            var c = Tickcolor(ltpNumeric);
            if (c == Color.White)
            {
                g.DrawString(ltp, ff, br1, 3, yAxis);
            }
            else
            {
                var size2 = g.MeasureString(ltp, ff);
                SolidBrush br0 = new SolidBrush(c);
                g.FillRectangle(br0, 3, yAxis, size2.Width, size2.Height);
                g.DrawString(ltp, ff, Brushes.White, 3, yAxis);
                br0.Dispose();
            }

            // --- BID QTY / PRICE ---
            var size3 = g.MeasureString(bidQty, sf2);
            // The bid sits 12 pixels below the top of the LTP row, right-aligned with a 7-pixel
            // margin, beside the larger LTP font.
            g.DrawString(bidQty, sf2, br1, rect.Width - size3.Width - 7, yAxis + 12);

            // --- CHANGE ---
            var size1 = g.MeasureString(ltp, ff);
            yAxis += size1.Height + 7;

            // Change is followed by the percent in brackets, such as "1.25(0.84%)", and is blank
            // on an empty card.
            string changeChgPer = sym == "" ? "" : chg + "(" + chgPer + "%)";

            g.DrawString(changeChgPer, f2, br2, 3f, yAxis);

            // --- ASK QTY / PRICE ---
            var sizeA = g.MeasureString(askQty, sf2);
            // The ask shares the change row's top and is right-aligned like the bid.
            g.DrawString(askQty, sf2, br1, rect.Width - sizeA.Width - 7, yAxis);

            // --- SELECTION STATE ---
            if (IsSelected)
            {
                // Selection is marked by a 2.5-pixel blue line along the top edge.
                using (Pen p = new Pen(Brushes.Blue, 2.5f))
                {
                    g.DrawLine(p, 0, 0, rect.Right, rect.Top);
                }
            }

            // --- CARD BORDER ---
            using (Pen card = new Pen(Color.FromArgb(220, 220, 220), 1f))
            {
                // Width and height less one keep the right and bottom edges of the 1-pixel border
                // inside the client area.
                var rr = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                g.DrawRectangle(card, rr);
            }

            sf2.Dispose();
            ff.Dispose();
            f2.Dispose();
            sf.Dispose();
            br1.Dispose();
            br2.Dispose();
        }

        /// <summary>
        /// Mirrors the value card's rows and alignments with fixed labels, so it reads as a header
        /// for the cards after it.
        /// </summary>
        private void DrawLegendCard(Graphics g, Rectangle r, string fontFamily, Color c1, Color c2)
        {
            // 1. DRAW BACKGROUND
            SolidBrush backplotBrush = new SolidBrush(Color.FromArgb(230, 230, 230));
            if (Themes.CurrentThemeId() == 0) // For WHITE theme
            {
                backplotBrush = new SolidBrush(Themes.Color1);
            }

            g.FillRectangle(backplotBrush, r);
            backplotBrush.Dispose();

            // 2. FONTS AND BRUSHES
            Font sf = new Font(fontFamily, 9.5f, FontStyle.Bold);
            Font sf2 = new Font(fontFamily, 9.0f, FontStyle.Regular);
            Font ff = new Font(fontFamily, 12f, FontStyle.Regular);

            Font ff2 = new Font(fontFamily, 14f, FontStyle.Bold);
            Font f2 = new Font(fontFamily, 10, FontStyle.Regular);

            // Text brushes

            Brush brText = new SolidBrush(Color.FromArgb(60, 60, 60)); // Grey

            // On theme 0 the legend is filled with the first theme colour and written in white, in
            // place of grey text on a light fill.
            if (Themes.CurrentThemeId() == 0) // For WHITE theme
            {
                brText = new SolidBrush(Color.White);
            }

            Brush brRed = new SolidBrush(Color.Red);
            Brush brGreen = new SolidBrush(Color.Green);

            float yAxis = 10;

            // 1: ▼▲ and Column Header
            g.DrawString("▼", sf, brRed, 3f, yAxis);
            SizeF iconSizeDown = g.MeasureString("▼", sf);

            g.DrawString("▲", sf, brGreen, 3f + 10, yAxis);
            SizeF iconSizeUp = g.MeasureString("▲", sf);

            // TICKER starts after both arrows' measured widths less 2 pixels, because the up arrow
            // sits at a fixed 10-pixel offset.
            g.DrawString("TICKER", sf, brText, iconSizeDown.Width + iconSizeUp.Width - 2, yAxis);

            SizeF tVolSize = g.MeasureString("T.VOL", sf);
            g.DrawString("T.VOL", sf2, brText, r.Width - tVolSize.Width - 4, yAxis);

            SizeF headerSize = g.MeasureString("▼▲TICKER", sf);
            // Rows step down by the measured label height plus 7, the same step the value cards
            // use.
            yAxis += headerSize.Height + 7;

            // 2: LTP label
            g.DrawString("LTP", ff2, brText, 3, yAxis);
            SizeF bidQtySize = g.MeasureString("BID QTY/PRICE", sf);
            g.DrawString("BID QTY/PRICE", sf2, brText, r.Width - bidQtySize.Width - 3, yAxis + 10);

            SizeF ltpSize = g.MeasureString("LTP", ff);
            yAxis += ltpSize.Height + 7;

            // 3: CHG and (% CHG) labels
            g.DrawString("CHG", f2, brText, 3f, yAxis);
            SizeF chgSize = g.MeasureString("CHG", f2);
            g.DrawString("(% CHG)", f2, brText, chgSize.Width, yAxis);

            SizeF askQtySize = g.MeasureString("ASK QTY/PRICE", sf);
            g.DrawString("ASK QTY/PRICE", sf2, brText, r.Width - askQtySize.Width - 3, yAxis);

            // 5: BORDER
            using (Pen card = new Pen(Color.FromArgb(220, 220, 220), 1.0f))
            {
                var rr = new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1);
                g.DrawRectangle(card, rr);
            }

            backplotBrush.Dispose();

            // Dispose fonts and brushes
            sf.Dispose();
            ff.Dispose();
            f2.Dispose();
            brText.Dispose();
            brRed.Dispose();
        }

        /// <summary>
        /// Returns the up or down tick colour when the price rose or fell since this token was last
        /// painted, otherwise white, and stores the new price for the next comparison. A previous
        /// 100.50 and a current 101.00 give TickUp, and a previous 0 always gives white.
        /// </summary>
        private Color Tickcolor(float ltp)
        {
            float prevLtp = 0;
            if (_flashDataLtp.ContainsKey(Token))
            {
                prevLtp = _flashDataLtp[Token];
                _flashDataLtp[Token] = ltp;
            }

            if (prevLtp > 0 && ltp > prevLtp)
                return Core.Table.TableDefaults.TickUp;
            if (prevLtp > 0 && ltp < prevLtp)
                return Core.Table.TableDefaults.TickDown;
            return Color.White;
        }

        #endregion Paint
    }

    /// <summary>
    /// Left-to-right scrolling flow of cards that rebuilds its children from TokenList and accepts
    /// drops that reorder the cards.
    /// </summary>
    internal class SymbolLayoutHost : FlowLayoutPanel
    {
        /// <summary>
        /// Created in the constructor but added to Controls only by DoLayout, so it first appears
        /// after a TokenList assignment.
        /// </summary>
        private SymbolItemPanel _legendCard;

        public SymbolLayoutHost()
        {
            FlowDirection = FlowDirection.LeftToRight;
            Dock = DockStyle.Fill;
            AutoScroll = true;
            AllowDrop = true;
            DragEnter += SymbolLayoutHost_DragEnter;
            DragDrop += SymbolLayoutHost_DragDrop;

            _legendCard = new SymbolItemPanel(this)
            {
                IsLegendCard = true,
                Token = 0,
                Size = new Size(220, 85)
            };
        }

        /// <summary>
        /// The drop point arrives in screen coordinates and is converted to find the card under it;
        /// the dragged card takes that card's index and the others shift. Drops onto the legend, or
        /// of the legend, are ignored so it stays first.
        /// </summary>
        private void SymbolLayoutHost_DragDrop(object sender, DragEventArgs e)
        {
            var tgt = GetChildAtPoint(PointToClient(new Point(e.X, e.Y))) as SymbolItemPanel;
            var src = e.Data.GetData(typeof(SymbolItemPanel)) as SymbolItemPanel;

            if (tgt == null || src == null || tgt == _legendCard || src == _legendCard)
            {
                return;
            }

            var targetIndex = Controls.GetChildIndex(tgt);
            // Only the control order changes. Tokens stay on their panels until the next TokenList
            // assignment hands them out again by position, so a dragged order lasts only until
            // then.
            Controls.SetChildIndex(src, targetIndex);
        }

        private void SymbolLayoutHost_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts only a move of a SymbolItemPanel; any other drag keeps the default effect
            // and cannot drop.
            if (e.AllowedEffect == DragDropEffects.Move && e.Data.GetDataPresent(typeof(SymbolItemPanel)))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Assigning a list rebuilds the cards at once; changing the same list in place does not,
        /// as no layout runs until the next assignment.
        /// </summary>
        public List<int> TokenList
        {
            get { return _symbolItems; }
            set
            {
                _symbolItems = value;
                DoLayout();
            }
        }

        public string WorkspaceName { get; set; }
        public bool ShowSnap { get; set; }
        public SymbolItemPanel SelectedItem { get; set; }
        private List<int> _symbolItems;

        /// <summary>
        /// Reuses existing panels instead of recreating them: the legend is pinned at index 0,
        /// surplus panels are trimmed from the end, missing ones are appended, and tokens are
        /// handed out in list order from index 1.
        /// </summary>
        private void DoLayout()
        {
            // A null or empty list leaves only the legend.
            if (TokenList == null || TokenList.Count == 0)
            {
                Controls.Clear();
                if (_legendCard != null)
                    Controls.Add(_legendCard);
                return;
            }

            if (_legendCard == null)
            {
                _legendCard = new SymbolItemPanel(this)
                {
                    IsLegendCard = true,
                    Token = 0,
                    Size = new Size(220, 85)
                };
            }

            if (!Controls.Contains(_legendCard))
                Controls.Add(_legendCard);

            if (Controls.Count > 0 && Controls[0] != _legendCard && Controls.IndexOf(_legendCard) >= 0)
                Controls.SetChildIndex(_legendCard, 0);

            // One card per token plus the legend; with three tokens and six controls present, two
            // are removed from the end, leaving four.
            var targetCount = TokenList.Count + 1;

            while (Controls.Count > targetCount)
            {
                var lastIdx = Controls.Count - 1;
                // If the legend is last, the panel before it is removed instead so the legend
                // survives; the break covers the legend being the only control.
                if (Controls[lastIdx] != _legendCard)
                {
                    Controls.RemoveAt(lastIdx);
                }
                else if (lastIdx > 0)
                {
                    Controls.RemoveAt(lastIdx - 1);
                }
                else
                {
                    break;
                }
            }

            while (Controls.Count < targetCount)
            {
                // New panels start with token 0 and get their real token in the loop below.
                Controls.Add(new SymbolItemPanel(this));
            }

            var tokenIndex = 0;
            // Starts at 1 to skip the pinned legend, and the legend check also skips it if it sits
            // anywhere else.
            for (var i = 1; i < Controls.Count && tokenIndex < TokenList.Count; i++)
            {
                var pnl = Controls[i] as SymbolItemPanel;
                if (pnl == null || pnl == _legendCard)
                    continue;
                pnl.Token = TokenList[tokenIndex++];
            }
        }
    }
}
