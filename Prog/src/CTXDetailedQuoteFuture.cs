/*
 * Shows a live quote card for one futures or options token. The card has a header, the last price
 * with a tick arrow, the change, volume and average price, a day range bar, open, previous close
 * and turnover, best bid and ask with the spread and totals, and rows for expiry, lot, tick size
 * and open interest. The token constructor registers the token with Data.MBP and WL.TList, fills
 * the static rows once, fills the live values, applies the theme, and only then subscribes to
 * EventManager broadcasts. UpdateSym events refresh the whole card for tokens in _currentTokens,
 * while UpdateMBP events redo only the bid and ask block, both marshalled with BeginInvoke when
 * needed. Most values are read as strings from Data.Symbol.Value by key and parsed, so a failed
 * parse shows as zero. OnHandleDestroyed reverses the registrations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Controls;
using Core;
using Symbols;
using Data;
using System.Globalization;
using AppLogs;

namespace Prog
{
    public class CTXDetailedQuoteFuture : UserControl
    {
        /// <summary>
        /// Instrument id used by every Data.Symbol, Data.MBP and Symbols lookup in this class. Only
        /// the token constructor sets it, so it stays 0 otherwise.
        /// </summary>
        private int Token;
        /// <summary>
        /// Tokens that UpdateSym accepts and that OnHandleDestroyed releases. In this class it
        /// holds either nothing or the single constructor token.
        /// </summary>
        private List<int> _currentTokens;
        private IContainer components;
        private Panel pnlMain;
        private Panel pnlHeader;
        private CLabel lblCompanyName;
        private Panel pnlPrice;
        private CLabel lblCurrentPrice;
        private CLabel lblLastTradeTime;
        private Panel pnlChange;
        private Label lblChangeAmount;
        private Label lblChangePercent;
        private Label lblChangeTitle;
        private CLabel lblVolume;
        private CLabel lblVolumeValue;
        private CLabel lblAvgPrice;
        private CLabel lblAvgPriceValue;
        private Panel pnlDayRange;
        private CLabel lblDayRange;
        private CLabel lblDayRangeValue;
        private CLabel lblDayRangeLow;
        private CLabel lblDayRangeHigh;
        private CLabel lblCurrentPriceMarker;
        private Panel pnlOHLC;
        private CLabel lblOpen;
        private CLabel lblPrevClose;
        private CLabel lblOpenValue;
        private CLabel lblTurnover;
        private Panel pnlBidAsk;
        private CLabel lblBidAskSnapshot;
        private Panel pnlBidAskData;
        private CLabel lblBaseBidLabel;
        private CLabel lblBidsOrdersLabel;
        private CLabel lblBestAskLabel;
        private CLabel lblBaseBidValue;
        private CLabel lblBidsOrdersValue;
        private CLabel lblBestAskValue;
        private CLabel lblPerformance;
        private Panel pnlHighlights;
        private Panel pnlHighlightsHeader;
        private CLabel lblexpdatevalue;
        private Panel pnlWeek;
        private CLabel lblltd;
        private CLabel lbllasttradingdatevalue;
        private Panel pnlMonth;
        private CLabel lblmktlot;
        private CLabel lblMktLotValue;
        private Panel panel1;
        private CLabel lblTotalAskValue;
        private CLabel lblTotalAskLabel;
        private CLabel lblRatioValue;
        private CLabel lblRatioLabel;
        private CLabel lblTotalBidValue;
        private CLabel lblTotalBidLabel;

        private Panel cPanel1;
        private Panel cPanel6;
        private Panel cPanel5;
        private Panel cPanel4;
        private Panel cPanel3;
        private Panel cPanel2;
        private CLabel cLabel1;
        private CTableLayoutPanel tablelayoutpaneldayrange;
        private DayRangeBar dayRangeBar1;
        private CLabel lblexpdate;
        private Button btnBse;
        private Button btnpeergroupworkspace;
        private CLabel lblPclose;
        private CLabel lblHigh;
        private CLabel lblqty;
        private CLabel cLabel4;
        private Panel panel3;
        private CLabel lblOIValue;
        private CLabel lblopenintrest;
        private Panel panel4;
        private CLabel lblticksizevalue;
        private CLabel lblticksize;
        private Panel panel2;
        private CLabel lbloichgvalue;
        private CLabel lblchangeinoi;
        private Panel pnlPerformanceIndicator;
        private Panel pnlTechnicalsIndicator;
        private Panel pnlOverviewIndicator;
        private CLabel lblperf;
        private Panel pnlTabs;
        private CLabel lblSymbol;
        /// <summary>
        /// Read only by GetActiveTab. Nothing in this class reassigns it, so "Performance" is what
        /// callers get.
        /// </summary>
        private string _activeTab = "Performance";
        /// <summary>
        /// Used only to ask whether the current volume is unusual, which decides the volume label's
        /// colour.
        /// </summary>
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        /// <summary>
        /// A static initializer runs once per type, so DataServerIP is read before the first
        /// instance is used and is not read again. GetData URLs are built on this base.
        /// </summary>
        private static string _curl = $"https://{LoginManager.DataServerIP}";

        /// <summary>
        /// This constructor leaves Token at 0 and _currentTokens empty. UpdateSym therefore ignores
        /// every event, while UpdateMbp still reads data for token 0.
        /// </summary>
        public CTXDetailedQuoteFuture()
        {
            InitializeComponent();
            InitializeStyles();
            _currentTokens = new List<int>();

            EventManager.Add("UpdateSym", UpdateSym);
            EventManager.Add("UpdateMBP", UpdateMbp);
        }

        private void UpdateSym(object obj)
        {
            // Only boxed int tokens that this panel shows are accepted. Any other payload is
            // dropped.
            if (obj == null) return;

            int token;
            if (obj is int) token = (int)obj;
            else return;

            // Check if this token is one we're displaying
            if (!_currentTokens.Contains(token)) return;

            // Need to update UI on UI thread
            if (this.InvokeRequired)
            {
                // Feed events can arrive off the UI thread. BeginInvoke queues the refresh so
                // labels are only touched on the control's own thread.
                this.BeginInvoke(new Action(() => RefreshTable()));
            }
            else
            {
                // Already on the UI thread, so the refresh runs synchronously inside the event
                // call.
                RefreshTable();
            }
        }

        /// <summary>
        /// Thin wrapper over UpdateDisplay, which ends by redoing the bid and ask block as well.
        /// </summary>
        private void RefreshTable()
        {

            UpdateDisplay();
        }

        /// <summary>
        /// There is no token filter here, so every MBP event, for any symbol, refreshes the bid and
        /// ask block.
        /// </summary>
        private void UpdateMbp(object obj)
        {
            // BeginInvoke does not wait for the UI thread, so the raising thread continues while
            // the refresh is queued.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => BidandAskUpdate()));
            }
            else
            {
                BidandAskUpdate();
            }
        }

        /// <summary>
        /// The AddRef and AddToken calls here are paired with ReleaseRef and RemoveToken in
        /// OnHandleDestroyed. Anything added to _currentTokens is released there.
        /// </summary>
        public CTXDetailedQuoteFuture(int tok, FrmCTXDetailedView form)
        {
            // Token is set first so that AddRef, AddToken and the list below all use the same id
            // that the later lookups read.
            Token = tok;
            Data.MBP.AddRef(Token);
            WL.TList.AddToken(Token);
            // Only the constructor token is added, which makes OnHandleDestroyed release exactly
            // what was registered here.
            _currentTokens = new List<int>();
            _currentTokens.Add(Token);

            // The labels exist only after this call, so every update below must come after it.
            InitializeComponent();

            // btnBse is disabled here, and the designer also hides it.
            btnBse.Enabled = false;

            // Order of the first fill: static rows, then bid and ask, then the full display.
            // UpdateDisplay calls BidandAskUpdate again, so the bid and ask labels are written
            // twice during construction.
            UpdateStaticValues();
            BidandAskUpdate();
            UpdateDisplay();
            // The theme pass recolours the sections and ends by calling SetAlternatingRowColors.
            // The next line repeats that call with the same theme id, so the colours stay as they
            // are.
            ThemeChanged();
            SetAlternatingRowColors();
            // This runs after the theme was applied, so it resets the control's own background to
            // white even in the dark theme.
            InitializeStyles();

            // The handlers are attached only after the first fill, so a live update never hits
            // half-set labels.
            EventManager.Add("UpdateSym", UpdateSym);
            EventManager.Add("UpdateMBP", UpdateMbp);
            // ThemeChanged is subscribed only in this constructor, so an instance made with the
            // parameterless constructor keeps the colours it started with.
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        /// <summary>
        /// Adapter that matches EventManager's one-argument handler shape. The payload is ignored
        /// and the current theme id is read again.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            ThemeChanged();
        }

        /// <summary>
        /// Theme id 1 is the light palette and any other id is treated as dark.
        /// SetAlternatingRowColors runs last and sets pnlOHLC again, so in the dark theme its
        /// Color1 from this method is replaced by black.
        /// </summary>
        private void ThemeChanged()
        {

            if (Core.Table.Themes.CurrentThemeId() == 1)
            {
                // Light palette: white sections, with the six bid and ask tiles in grey 230.
                // pnlOHLC is left to SetAlternatingRowColors.
                pnlMain.BackColor = Color.White;

                cPanel1.BackColor = Color.FromArgb(230, 230, 230);
                cPanel2.BackColor = Color.FromArgb(230, 230, 230);
                cPanel3.BackColor = Color.FromArgb(230, 230, 230);
                cPanel4.BackColor = Color.FromArgb(230, 230, 230);
                cPanel5.BackColor = Color.FromArgb(230, 230, 230);
                cPanel6.BackColor = Color.FromArgb(230, 230, 230);

                pnlHeader.BackColor = Color.White;
                pnlDayRange.BackColor = Color.White;
                pnlBidAsk.BackColor = Color.White;
                pnlHighlights.BackColor = Color.White;
                pnlTabs.BackColor = Color.FromArgb(240, 240, 240);
                pnlBidAskData.BackColor = Color.White;
                panel1.BackColor = Color.White;
                dayRangeBar1.BackColor = Color.White;
                pnlPerformanceIndicator.ForeColor = Color.FromArgb(0, 175, 240);
            }
            else
            {
                pnlMain.BackColor = Color.Black;
                pnlHeader.BackColor = Color.Black;
                pnlDayRange.BackColor = Color.Black;
                pnlBidAsk.BackColor = Color.Black;
                pnlHighlights.BackColor = Color.Black;
                pnlTabs.BackColor = Color.Black;
                pnlBidAskData.BackColor = Color.Black;
                panel1.BackColor = Color.Black;

                // The dark tiles use the same RGB 22,32,42 as the even striped rows in
                // SetAlternatingRowColors, so tiles and rows match.
                cPanel1.BackColor = Color.FromArgb(22, 32, 42);
                cPanel2.BackColor = Color.FromArgb(22, 32, 42);
                cPanel3.BackColor = Color.FromArgb(22, 32, 42);
                cPanel4.BackColor = Color.FromArgb(22, 32, 42);
                cPanel5.BackColor = Color.FromArgb(22, 32, 42);
                cPanel6.BackColor = Color.FromArgb(22, 32, 42);

                // pnlDayRange is set to black a second time here. The result is the same as the
                // earlier line in this branch.
                pnlDayRange.BackColor = Color.Black;
                pnlOHLC.BackColor = Core.Table.Themes.Color1;
                dayRangeBar1.BackColor = Color.Black;
                pnlPerformanceIndicator.ForeColor = Color.FromArgb(0, 175, 240);
            }
            // The striped highlight rows and the tab indicators must be recoloured after the
            // panels. Otherwise they keep the previous theme's colours.
            SetAlternatingRowColors();
        }
        /// <summary>
        /// Returns turnover in crores for the "Turnover (Cr)" label. UpdateDisplay calls it once
        /// per refresh and formats the result with the instrument's price format.
        /// </summary>
        private double calculateTurnOver()
        {
            string optionType = Symbols.Symbols.OPType(Token);
            double turnover;
            // Only these four option type codes take the strike-based path. Every other instrument
            // uses the feed's SYMBOL_TOTVAL.
            if (optionType == "CA" || optionType == "CE" || optionType == "PA" || optionType == "PE")
            {
                var symAvg = Data.Symbol.Value(Token, "SYMBOL_AVG");
                // A missing or unparsable average, volume or strike counts as 0. The strike is
                // parsed as an int, so a strike string with a decimal point also counts as 0.
                double avg = double.TryParse(symAvg, out double parsedAvg) ? parsedAvg : 0;
                var symTotVol = Data.Symbol.Value(Token, "SYMBOL_TOTVOL");
                int totVol = int.TryParse(symTotVol, out int parsedTotVol) ? parsedTotVol : 0;
                var symStrike = Symbols.Symbols.StrikePrice(Token);
                int strike = int.TryParse(symStrike, out int parsedStrike) ? parsedStrike : 0;
                // Option turnover is rebuilt from the average premium plus the strike, times total
                // volume, then divided by 1e7 to give crores for the "Turnover (Cr)" label. For
                // example, avg 12.5, strike 24000 and volume 150 give 24012.5 * 150 / 1e7 = 0.36.
                turnover = (avg + strike) * totVol / 10000000.0;
            }
            else
            {
                var symTotVal = Data.Symbol.Value(Token, "SYMBOL_TOTVAL");
                double totVal = double.TryParse(symTotVal, out double parsedTotVal) ? parsedTotVal : 0;
                // For example, a total value of 52,000,000 becomes 5.2 in crores.
                turnover = totVal / 10000000.0;
            }
            return turnover;
        }
        /// <summary>
        /// Runs in both constructors. In the token constructor it comes after the theme pass, so it
        /// decides the control's own background and border.
        /// </summary>
        private void InitializeStyles()
        {
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Stripes the six highlight rows. By designer position, top to bottom they are: expiry
        /// (header), last trading date (pnlWeek), market lot (pnlMonth), tick size (panel4), open
        /// interest (panel3) and change in OI (panel2). In the light theme they alternate 240-grey
        /// and white starting with grey. The three tab indicators are the same blue in both themes.
        /// </summary>
        private void SetAlternatingRowColors()
        {
            // The even colour goes to the header, market lot and open interest rows, and the odd
            // colour to the three rows between them.
            var darkEvenColor = Color.FromArgb(22, 32, 42);
            var darkOddColor = Color.FromArgb(25, 37, 48);

            if (Core.Table.Themes.CurrentThemeId() == 1)
            {
                pnlTechnicalsIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlOverviewIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlPerformanceIndicator.BackColor = Color.FromArgb(0, 175, 240);


                // Regular highlights pnlHighlightsHeader
                pnlHighlightsHeader.BackColor = Color.FromArgb(240, 240, 240);
                pnlWeek.BackColor = Color.White;
                pnlMonth.BackColor = Color.FromArgb(240, 240, 240);
                panel4.BackColor = Color.White;
                panel3.BackColor = Color.FromArgb(240, 240, 240);
                panel2.BackColor = Color.White;
                pnlOHLC.BackColor = Color.FromArgb(240, 240, 240);
            }
            else
            {

                pnlTechnicalsIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlOverviewIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlPerformanceIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlOHLC.BackColor = Color.Black;

                // Regular highlights pnlHighlightsHeader
                pnlHighlightsHeader.BackColor = darkEvenColor;
                pnlWeek.BackColor = darkOddColor;
                pnlMonth.BackColor = darkEvenColor;
                panel4.BackColor = darkOddColor;
                panel3.BackColor = darkEvenColor;
                panel2.BackColor = darkOddColor;
            }
        }

        /// <summary>
        /// Public full refresh. Every value is read again from the feed on each call, and the
        /// method ends by redoing the bid and ask block.
        /// </summary>
        public void UpdateDisplay()
        {
            var instrumentName = Symbols.Symbols.MarketID(Token);

            var ticker = Symbols.Symbols.Ticker(Token);

            // Price data
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_TPRICE"), out float currentPrice);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_HIGH"), out float dayHigh);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_OPEN"), out float openPrice);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_LOW"), out float dayLow);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_AVG"), out float AvgPrice);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_CHANGE"), out float changeAmount);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_CHANGEPC"), out float changePercent);
            long.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTVOL"), out long totalVolume);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_CLOSE"), out float previousClose);
            double.TryParse(Data.Symbol.Value(Token, "SYMBOL_OI"), out double openIntrest);
            double.TryParse(Data.Symbol.Value(Token, "SYMBOL_CHANGEOI"), out double changeinoi);


            // The date comes from the MBP store and the time from the symbol record. They are
            // joined with one space after the "LTT: " prefix.
            string time = Data.MBP.LastUpdateDate(Token);

            // Turnover is computed here, before any label is written. It reads the same Token and
            // does not depend on the values parsed above.
            double turnover = calculateTurnOver();

            string lastTradeTime = time+" "+Data.Symbol.Value(Token, "SYMBOL_TIME");

            string tick = Data.Symbol.Value(Token, "SYMBOL_TICK");
            // Only "+" and "-" get an arrow and a colour. Any other tick value, including an empty
            // one, shows the plain price in black, or in white in the dark theme.
            switch (tick)
            {
                case "+":
                    lblCurrentPrice.Text = currentPrice.ToString(Symbols.Symbols.PriceFormatString(Token)) + " ▲";
                    lblCurrentPrice.ForeColor = Color.Green;
                    break;
                case "-":
                    lblCurrentPrice.Text = currentPrice.ToString(Symbols.Symbols.PriceFormatString(Token)) + " ▼";
                    lblCurrentPrice.ForeColor = Color.Red;
                    break;
                default:
                    lblCurrentPrice.Text = currentPrice.ToString(Symbols.Symbols.PriceFormatString(Token));
                    lblCurrentPrice.ForeColor = Core.Table.Themes.CurrentThemeId() == 1 ? Color.Black : Color.White;
                    break;
            }
            // Last trade quantity is shown as the raw feed string, without parsing or formatting,
            // so an empty field gives an empty label.
            lblqty.Text = Data.Symbol.Value(Token, "SYMBOL_VOLUME");
            lblLastTradeTime.Text =  "LTT: " + lastTradeTime;
            lblPclose.Text = previousClose.ToString(Symbols.Symbols.PriceFormatString(Token));
            lblOpenValue.Text = openPrice.ToString(Symbols.Symbols.PriceFormatString(Token))??"";
            // Change colors and symbols
            var changeColor = changeAmount >= 0 ? Color.FromArgb(0, 150, 136) : Color.FromArgb(220, 53, 69);
            pnlChange.BackColor = changeColor;
            // The percent is formatted with the instrument's price format, the same as the amount.
            lblChangeAmount.Text = (changeAmount >= 0 ? "+" : "") + changeAmount.ToString(Symbols.Symbols.PriceFormatString(Token)) +
                                  " (" + (changeAmount >= 0 ? "+" : "") + changePercent.ToString(Symbols.Symbols.PriceFormatString(Token)) + "%)";
            // Hidden on every refresh because lblChangeAmount already carries the percent in
            // brackets.
            lblChangePercent.Visible = false;
            // Queried on each refresh, so the flag follows the latest state that SecCmenu reports.
            bool isUnusual = _cMenuInd.isunusual(Token);
            lblVolumeValue.Text = totalVolume.ToString("N0");
            // The colour is set only when the volume is flagged unusual. Otherwise the label keeps
            // whatever colour it last had.
            if (isUnusual)
            {
                if (Core.Table.Themes.CurrentThemeId() == 1)
                {
                    lblVolumeValue.ForeColor = Color.Blue;
                }
                else
                {
                    lblVolumeValue.ForeColor = Color.FromArgb(0, 175, 240);
                }
            }
            lblAvgPriceValue.Text = AvgPrice.ToString(Symbols.Symbols.PriceFormatString(Token))??"";
            lblTurnover.Text = turnover.ToString(Symbols.Symbols.PriceFormatString(Token))??"";

            // The amount and percent are joined into one "amount (percent)" text for the range
            // bar, or "NA (NA)" when the check below fails.
            string rangeChangeAmount, rangeChangePercent;
            // If either the high or the low is 0, including when it failed to parse, both range
            // texts show "NA". This keeps the division by the low away from zero.
            if (dayHigh != 0 && dayLow != 0)
            {
                float change = dayHigh - dayLow;
                // The range percent is measured against the low. For example, high 748.15 and low
                // 739.65 give a range of 8.5 and 8.5 / 739.65 * 100 = 1.15%.
                float percent = ((dayHigh - dayLow) / dayLow) * 100;
                rangeChangeAmount = change.ToString(Symbols.Symbols.PriceFormatString(Token));
                rangeChangePercent = percent.ToString("N2") + "%";
            }
            else
            {
                rangeChangeAmount = rangeChangePercent = "NA";
            }
            // Day range data
            UpdateDayRangeDisplay(dayLow, dayHigh, currentPrice, rangeChangeAmount + " (" + rangeChangePercent + ")", changePercent, tick);

            // Update labels with futures-specific data
            this.lblOIValue.UseCompatibleTextRendering = false;
            this.lbloichgvalue.UseCompatibleTextRendering = false;


            // N0 rounds to whole numbers. Any "." left in the text, such as a group separator
            // under some cultures, is turned into ",".
            lblOIValue.Text = string.Format("{0:N0}", openIntrest).Replace(".", ",");
            lbloichgvalue.Text = string.Format("{0:N0}", changeinoi).Replace(".", ",");

            // Bid-ask data
            BidandAskUpdate();
        }
        /// <summary>
        /// Reached directly from UpdateMbp and from the end of UpdateDisplay. It always reads the
        /// card's own Token, whatever payload triggered it.
        /// </summary>
        private void BidandAskUpdate()
        {
            // Calculate bid-ask ratio
            double.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTBID"), out double TotalBidQty);
            double.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTASK"), out double TotalAskQty);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_BID"), out float BaseBidValue);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_ASK"), out float BestAskValue);
            int.TryParse(Data.Symbol.Value(Token, "SYMBOL_BIDQTY"), out int BaseBidQty);
            int.TryParse(Data.Symbol.Value(Token, "SYMBOL_ASKQTY"), out int BestAskQty);
            double bidAskRatio = 0;



            // With no ask total, or one that did not parse, the ratio stays 0. Otherwise, for
            // example, 1,500 bid against 500 ask shows 3.
            if (TotalAskQty > 0)
            {
                bidAskRatio = TotalBidQty / TotalAskQty;
            }

            // Update ratio value
            lblRatioValue.Text = bidAskRatio.ToString(Symbols.Symbols.PriceFormatString(Token));

            string rangeChangeAmount,rangeChangePercent;
            // A zero or unparsed bid or ask shows "NA" for both spread fields. This keeps the
            // division by the ask away from zero.
            if (BestAskValue != 0 && BaseBidValue != 0)
            {
                float change = BestAskValue - BaseBidValue;
                // The spread percent is measured against the ask, not the bid. For example, bid
                // 100.00 and ask 100.50 give 0.50 and 0.50 / 100.50 * 100 = 0.50%.
                float percent = ((BestAskValue - BaseBidValue) / BestAskValue)*100;
                rangeChangeAmount = change.ToString(Symbols.Symbols.PriceFormatString(Token));
                rangeChangePercent = percent.ToString("N2") + "%";
            }
            else
            {
                rangeChangeAmount = rangeChangePercent = "NA";
            }

            // Update labels
            lblBidsOrdersValue.Text = rangeChangePercent;
            cLabel1.Text = rangeChangeAmount;
            // The quantities sit on the outer sides of the prices. With a two-decimal format, bid
            // 100 for 75 shows "(75) 100.00", and ask 100.5 for 40 shows "100.50 (40)".
            lblBaseBidValue.Text = $"({BaseBidQty}) {BaseBidValue.ToString(Symbols.Symbols.PriceFormatString(Token))}";
            lblBestAskValue.Text = $"{BestAskValue.ToString(Symbols.Symbols.PriceFormatString(Token))} ({BestAskQty})";
            // InvariantCulture fixes the grouping, so 1500000 always shows as "1,500,000" whatever
            // the user's culture.
            lblTotalBidValue.Text = TotalBidQty.ToString("N0", CultureInfo.InvariantCulture);
            lblTotalAskValue.Text = TotalAskQty.ToString("N0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Called only from the token constructor. Expiry, symbol, name, lot and tick size are
        /// never refreshed by feed events.
        /// </summary>
        private void UpdateStaticValues()
        {
            // Basic info

            var instrumentName = Symbols.Symbols.MarketID(Token);

            var ticker = Symbols.Symbols.Ticker(Token);

            string dateStr = Symbols.Symbols.ExpDate(Token);
            // The expiry must be eight characters in yyyyMMdd order. Otherwise the method returns
            // here, and the symbol, name, lot and tick size labels below keep their designer text
            // too.
            if (dateStr.Length != 8) return;

            // Fixed slices: characters 0-3 are the year, 4-5 the month and 6-7 the day. No date
            // parsing is done, so the digits are not validated.
            string year = dateStr.Substring(0, 4);
            string month = dateStr.Substring(4, 2);
            string day = dateStr.Substring(6, 2);

            // Reorders yyyyMMdd into dd-MM-yyyy. The same text feeds both the expiry and the last
            // trading date rows.
            string result = $"{day}-{month}-{year}";

            lbllasttradingdatevalue.Text = result;
            lblexpdatevalue.Text = result;

            // The symbol label reads "ticker/instrument name" and the company label reads
            // "name-market name". Clicking the symbol label fetches the overview text.
            lblSymbol.Text = ticker+"/"+Symbols.Symbols.GetInstrumentName(Token);
            lblCompanyName.Text = Symbols.Symbols.Name(Token)+"-"+Symbols.Symbols.MarketName(Token);
            // The lot uses the default ToString, while the tick size uses the price format so it
            // shows the same decimals as prices.
            lblMktLotValue.Text = Symbols.Symbols.MktLot(Token).ToString();
            lblticksizevalue.Text = Symbols.Symbols.Ticksize(Token).ToString(Symbols.Symbols.PriceFormatString(Token));
        }
    
        /// <summary>
        /// Pushes one refresh's values into the DayRangeBar, which draws the range. The hidden
        /// table and marker labels in this control are not updated.
        /// </summary>
        private void UpdateDayRangeDisplay(float low, float high, float current, string changeAmount, float changePercent, string tick)
        {
            dayRangeBar1.MinValue = low;
            // MidValue takes the preformatted "amount (percent)" text, not a number.
            dayRangeBar1.MidValue = changeAmount;
            dayRangeBar1.MaxValue = high;
            dayRangeBar1.LTP = current;
            dayRangeBar1.Token = Token;
            dayRangeBar1.Tick = tick;
            // Invalidate queues a repaint so the bar draws with the values just assigned.
            dayRangeBar1.Invalidate();
        }

        /// <summary>
        /// Public entry for callers that want a full refresh without an event. It does the same
        /// work as RefreshTable.
        /// </summary>
        public void RefreshCard()
        {
            UpdateDisplay();
        }

        /// <summary>
        /// The PEERS button starts hidden, and nothing in this class shows it. The new workspace is
        /// opened for this Token, then SymbolViewChanged is broadcast with the same Token.
        /// </summary>
        private void btnpeergroupworkspace_Click(object sender, EventArgs e)
        {
            // The peer view opens only when the PEERGPVIEW feature is accepted. Otherwise the
            // click does nothing.
            if (FeatureMaster.Accepted("PEERGPVIEW"))
            {
                WorkSpace.Manager.Create("Frmpeervw", Token, WindowsBound.Get("Frmpeervw"));
                EventManager.Invoke("SymbolViewChanged", Token);
            }
        }

        /// <summary>
        /// DownloadString is synchronous, so the handler returns only after a response or a
        /// failure. The text is shown even when empty, because the isDownload flag is not checked.
        /// </summary>
        private void lblSymbol_Click(object sender, EventArgs e)
        {
            bool isDownload;
            // The ticker is inserted unescaped into the path, which contains a space. Uri handles
            // the encoding of that space.
            string content = GetData($"{_curl}/im/Company Overview/{Symbols.Symbols.Ticker(Token)}.txt", out isDownload);
            CHMsgConfirmBox.Show(content);
        }
        /// <summary>
        /// Returns an empty string on any failure, and isDownload is true only when non-empty text
        /// came back. A 404, or a web error without a response, is not logged; other failures are
        /// logged with the URL.
        /// </summary>
        private static string GetData(string url, out bool isDownload)
        {
            // Starts empty, so every failure path returns "" unless a download has already
            // succeeded.
            string text = "";
            isDownload = false;
            using (CWC cWc = new CWC())
            {
                // The response body is decoded as UTF-8.
                cWc.Encoding = Encoding.UTF8;
                try
                {
                    text = cWc.DownloadString(new Uri(url));
                    isDownload = true;
                }
                catch (WebException webExp)
                {
                    // Response is null when no HTTP reply arrived at all, such as a connection
                    // failure, and then nothing is logged.
                    HttpWebResponse httpWebResponse = (HttpWebResponse)webExp.Response;
                    if (httpWebResponse != null && httpWebResponse.StatusCode != HttpStatusCode.NotFound)
                    {
                        Logs.Write(webExp, url);
                        text = "";
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex, url);
                    text = "";
                }
            }

            // An empty body counts as not downloaded, even when the request itself succeeded.
            if (string.IsNullOrEmpty(text)) { isDownload = false; }
            return text;
        }
        /// <summary>
        /// Counters, data references and event handlers are all dropped here. This stops the event
        /// sources from calling back into a control whose handle is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Decrements the shared detailed-quote count once per destroyed handle.
            FeatureMaster.DQCount--;
            // For a card made with the parameterless constructor the list is empty, so no
            // references are released.
            if (_currentTokens != null)
            {
                foreach (var token in _currentTokens)
                {
                    Data.MBP.ReleaseRef(token);
                    WL.TList.RemoveToken(token);
                }
            }

            // Remove receives the same method groups that were passed to Add in the constructors.
            EventManager.Remove("UpdateSym", UpdateSym);
            EventManager.Remove("UpdateMBP", UpdateMbp);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            // The base handler runs after the cleanup.
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Returns _activeTab, which is "Performance" for every instance because nothing assigns it
        /// again.
        /// </summary>
        public string GetActiveTab()
        {
            return _activeTab;
        }

        /// <summary>
        /// The components container owns tablelayoutpaneldayrange's container. Child controls are
        /// disposed by the base class through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a vertical stack inside pnlMain, which fills the control and scrolls. The
        /// sections are the header, price, day range, open and close, bid and ask, tab strip and
        /// highlights, at y 4, 45, 139, 214, 252, 365 and 397 in a 481x555 control. Layout is
        /// suspended while children are added and resumed at the end. The day range table and the
        /// price marker start hidden, so the DayRangeBar alone shows the range. The texts set here
        /// stay visible until the first update writes over them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblSymbol = new Core.CLabel();
            this.btnBse = new System.Windows.Forms.Button();
            this.btnpeergroupworkspace = new System.Windows.Forms.Button();
            this.lblCompanyName = new Core.CLabel();
            this.pnlPrice = new System.Windows.Forms.Panel();
            this.lblqty = new Core.CLabel();
            this.cLabel4 = new Core.CLabel();
            this.lblAvgPriceValue = new Core.CLabel();
            this.lblAvgPrice = new Core.CLabel();
            this.lblVolumeValue = new Core.CLabel();
            this.lblVolume = new Core.CLabel();
            this.pnlChange = new System.Windows.Forms.Panel();
            this.lblChangeTitle = new System.Windows.Forms.Label();
            this.lblChangePercent = new System.Windows.Forms.Label();
            this.lblChangeAmount = new System.Windows.Forms.Label();
            this.lblLastTradeTime = new Core.CLabel();
            this.lblCurrentPrice = new Core.CLabel();
            this.pnlDayRange = new System.Windows.Forms.Panel();
            this.dayRangeBar1 = new Prog.DayRangeBar();
            this.tablelayoutpaneldayrange = new Core.CTableLayoutPanel(this.components);
            this.lblDayRangeLow = new Core.CLabel();
            this.lblDayRangeValue = new Core.CLabel();
            this.lblDayRangeHigh = new Core.CLabel();
            this.lblCurrentPriceMarker = new Core.CLabel();
            this.lblDayRange = new Core.CLabel();
            this.pnlOHLC = new System.Windows.Forms.Panel();
            this.lblTurnover = new Core.CLabel();
            this.lblPrevClose = new Core.CLabel();
            this.lblPclose = new Core.CLabel();
            this.lblOpenValue = new Core.CLabel();
            this.lblHigh = new Core.CLabel();
            this.lblOpen = new Core.CLabel();
            this.pnlBidAsk = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cPanel6 = new System.Windows.Forms.Panel();
            this.lblTotalAskLabel = new Core.CLabel();
            this.lblTotalAskValue = new Core.CLabel();
            this.cPanel5 = new System.Windows.Forms.Panel();
            this.lblRatioLabel = new Core.CLabel();
            this.lblRatioValue = new Core.CLabel();
            this.cPanel4 = new System.Windows.Forms.Panel();
            this.lblTotalBidLabel = new Core.CLabel();
            this.lblTotalBidValue = new Core.CLabel();
            this.cPanel2 = new System.Windows.Forms.Panel();
            this.cLabel1 = new Core.CLabel();
            this.lblBidsOrdersLabel = new Core.CLabel();
            this.lblBidsOrdersValue = new Core.CLabel();
            this.pnlBidAskData = new System.Windows.Forms.Panel();
            this.cPanel3 = new System.Windows.Forms.Panel();
            this.lblBestAskLabel = new Core.CLabel();
            this.lblBestAskValue = new Core.CLabel();
            this.cPanel1 = new System.Windows.Forms.Panel();
            this.lblBaseBidLabel = new Core.CLabel();
            this.lblBaseBidValue = new Core.CLabel();
            this.lblBidAskSnapshot = new Core.CLabel();
            this.pnlTabs = new System.Windows.Forms.Panel();
            this.lblperf = new Core.CLabel();
            this.pnlPerformanceIndicator = new System.Windows.Forms.Panel();
            this.pnlHighlights = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblOIValue = new Core.CLabel();
            this.lblopenintrest = new Core.CLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblticksizevalue = new Core.CLabel();
            this.lblticksize = new Core.CLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbloichgvalue = new Core.CLabel();
            this.lblchangeinoi = new Core.CLabel();
            this.pnlMonth = new System.Windows.Forms.Panel();
            this.lblMktLotValue = new Core.CLabel();
            this.lblmktlot = new Core.CLabel();
            this.pnlWeek = new System.Windows.Forms.Panel();
            this.lbllasttradingdatevalue = new Core.CLabel();
            this.lblltd = new Core.CLabel();
            this.pnlHighlightsHeader = new System.Windows.Forms.Panel();
            this.lblexpdate = new Core.CLabel();
            this.lblexpdatevalue = new Core.CLabel();
            this.pnlTechnicalsIndicator = new System.Windows.Forms.Panel();
            this.pnlOverviewIndicator = new System.Windows.Forms.Panel();
            this.lblPerformance = new Core.CLabel();
            this.pnlMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlPrice.SuspendLayout();
            this.pnlChange.SuspendLayout();
            this.pnlDayRange.SuspendLayout();
            this.tablelayoutpaneldayrange.SuspendLayout();
            this.pnlOHLC.SuspendLayout();
            this.pnlBidAsk.SuspendLayout();
            this.panel1.SuspendLayout();
            this.cPanel6.SuspendLayout();
            this.cPanel5.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.pnlBidAskData.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.pnlTabs.SuspendLayout();
            this.pnlHighlights.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlMonth.SuspendLayout();
            this.pnlWeek.SuspendLayout();
            this.pnlHighlightsHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.Controls.Add(this.pnlHeader);
            this.pnlMain.Controls.Add(this.pnlPrice);
            this.pnlMain.Controls.Add(this.pnlDayRange);
            this.pnlMain.Controls.Add(this.pnlOHLC);
            this.pnlMain.Controls.Add(this.pnlBidAsk);
            this.pnlMain.Controls.Add(this.pnlTabs);
            this.pnlMain.Controls.Add(this.pnlHighlights);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(481, 555);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblSymbol);
            this.pnlHeader.Controls.Add(this.btnBse);
            this.pnlHeader.Controls.Add(this.btnpeergroupworkspace);
            this.pnlHeader.Controls.Add(this.lblCompanyName);
            this.pnlHeader.Location = new System.Drawing.Point(12, 4);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(457, 44);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymbol.Location = new System.Drawing.Point(2, 4);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(0, 15);
            this.lblSymbol.TabIndex = 4;
            // 
            // btnBse
            // 
            this.btnBse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnBse.Location = new System.Drawing.Point(400, 4);
            this.btnBse.Name = "btnBse";
            this.btnBse.Size = new System.Drawing.Size(38, 23);
            this.btnBse.TabIndex = 3;
            this.btnBse.Text = "BSE";
            this.btnBse.UseVisualStyleBackColor = false;
            this.btnBse.Visible = false;
            // 
            // btnpeergroupworkspace
            // 
            this.btnpeergroupworkspace.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnpeergroupworkspace.Location = new System.Drawing.Point(349, 4);
            this.btnpeergroupworkspace.Name = "btnpeergroupworkspace";
            this.btnpeergroupworkspace.Size = new System.Drawing.Size(46, 23);
            this.btnpeergroupworkspace.TabIndex = 2;
            this.btnpeergroupworkspace.Text = "PEERS";
            this.btnpeergroupworkspace.UseVisualStyleBackColor = false;
            this.btnpeergroupworkspace.Visible = false;
            this.btnpeergroupworkspace.Click += new System.EventHandler(this.btnpeergroupworkspace_Click);
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblCompanyName.Location = new System.Drawing.Point(2, 23);
            this.lblCompanyName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(0, 15);
            this.lblCompanyName.TabIndex = 1;
            // 
            // pnlPrice
            // 
            this.pnlPrice.Controls.Add(this.lblqty);
            this.pnlPrice.Controls.Add(this.cLabel4);
            this.pnlPrice.Controls.Add(this.lblAvgPriceValue);
            this.pnlPrice.Controls.Add(this.lblAvgPrice);
            this.pnlPrice.Controls.Add(this.lblVolumeValue);
            this.pnlPrice.Controls.Add(this.lblVolume);
            this.pnlPrice.Controls.Add(this.pnlChange);
            this.pnlPrice.Controls.Add(this.lblLastTradeTime);
            this.pnlPrice.Controls.Add(this.lblCurrentPrice);
            this.pnlPrice.Location = new System.Drawing.Point(12, 45);
            this.pnlPrice.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlPrice.Name = "pnlPrice";
            this.pnlPrice.Size = new System.Drawing.Size(454, 89);
            this.pnlPrice.TabIndex = 1;
            // 
            // lblqty
            // 
            this.lblqty.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblqty.Location = new System.Drawing.Point(390, 61);
            this.lblqty.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblqty.Name = "lblqty";
            this.lblqty.Size = new System.Drawing.Size(66, 17);
            this.lblqty.TabIndex = 8;
            this.lblqty.Text = "0";
            this.lblqty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cLabel4
            // 
            this.cLabel4.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.cLabel4.ForeColor = System.Drawing.Color.DimGray;
            this.cLabel4.Location = new System.Drawing.Point(390, 46);
            this.cLabel4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(55, 12);
            this.cLabel4.TabIndex = 7;
            this.cLabel4.Text = "Qty";
            this.cLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAvgPriceValue
            // 
            this.lblAvgPriceValue.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvgPriceValue.Location = new System.Drawing.Point(249, 61);
            this.lblAvgPriceValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAvgPriceValue.Name = "lblAvgPriceValue";
            this.lblAvgPriceValue.Size = new System.Drawing.Size(83, 16);
            this.lblAvgPriceValue.TabIndex = 6;
            this.lblAvgPriceValue.Text = "0";
            this.lblAvgPriceValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAvgPrice
            // 
            this.lblAvgPrice.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblAvgPrice.ForeColor = System.Drawing.Color.DimGray;
            this.lblAvgPrice.Location = new System.Drawing.Point(249, 46);
            this.lblAvgPrice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAvgPrice.Name = "lblAvgPrice";
            this.lblAvgPrice.Size = new System.Drawing.Size(60, 14);
            this.lblAvgPrice.TabIndex = 5;
            this.lblAvgPrice.Text = "Avg Price";
            this.lblAvgPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVolumeValue
            // 
            this.lblVolumeValue.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVolumeValue.Location = new System.Drawing.Point(134, 61);
            this.lblVolumeValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblVolumeValue.Name = "lblVolumeValue";
            this.lblVolumeValue.Size = new System.Drawing.Size(84, 16);
            this.lblVolumeValue.TabIndex = 4;
            this.lblVolumeValue.Text = "0";
            this.lblVolumeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVolume
            // 
            this.lblVolume.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblVolume.ForeColor = System.Drawing.Color.DimGray;
            this.lblVolume.Location = new System.Drawing.Point(135, 46);
            this.lblVolume.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(69, 13);
            this.lblVolume.TabIndex = 3;
            this.lblVolume.Text = "Volume";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlChange
            // 
            this.pnlChange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(53)))), ((int)(((byte)(69)))));
            this.pnlChange.Controls.Add(this.lblChangeTitle);
            this.pnlChange.Controls.Add(this.lblChangePercent);
            this.pnlChange.Controls.Add(this.lblChangeAmount);
            this.pnlChange.Location = new System.Drawing.Point(5, 46);
            this.pnlChange.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlChange.Name = "pnlChange";
            this.pnlChange.Size = new System.Drawing.Size(113, 36);
            this.pnlChange.TabIndex = 2;
            // 
            // lblChangeTitle
            // 
            this.lblChangeTitle.AutoSize = true;
            this.lblChangeTitle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangeTitle.ForeColor = System.Drawing.Color.White;
            this.lblChangeTitle.Location = new System.Drawing.Point(5, 1);
            this.lblChangeTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblChangeTitle.Name = "lblChangeTitle";
            this.lblChangeTitle.Size = new System.Drawing.Size(47, 13);
            this.lblChangeTitle.TabIndex = 2;
            this.lblChangeTitle.Text = "Change";
            // 
            // lblChangePercent
            // 
            this.lblChangePercent.AutoSize = true;
            this.lblChangePercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangePercent.ForeColor = System.Drawing.Color.White;
            this.lblChangePercent.Location = new System.Drawing.Point(44, 18);
            this.lblChangePercent.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblChangePercent.Name = "lblChangePercent";
            this.lblChangePercent.Size = new System.Drawing.Size(42, 15);
            this.lblChangePercent.TabIndex = 1;
            this.lblChangePercent.Text = "(-3.31)";
            // 
            // lblChangeAmount
            // 
            this.lblChangeAmount.AutoSize = true;
            this.lblChangeAmount.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangeAmount.ForeColor = System.Drawing.Color.White;
            this.lblChangeAmount.Location = new System.Drawing.Point(2, 18);
            this.lblChangeAmount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblChangeAmount.Name = "lblChangeAmount";
            this.lblChangeAmount.Size = new System.Drawing.Size(39, 15);
            this.lblChangeAmount.TabIndex = 0;
            this.lblChangeAmount.Text = "0.21%";
            // 
            // lblLastTradeTime
            // 
            this.lblLastTradeTime.AutoSize = true;
            this.lblLastTradeTime.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastTradeTime.ForeColor = System.Drawing.Color.DimGray;
            this.lblLastTradeTime.Location = new System.Drawing.Point(2, 5);
            this.lblLastTradeTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLastTradeTime.Name = "lblLastTradeTime";
            this.lblLastTradeTime.Size = new System.Drawing.Size(116, 13);
            this.lblLastTradeTime.TabIndex = 1;
            this.lblLastTradeTime.Text = "LTT: 14-10-25 15:25:55";
            // 
            // lblCurrentPrice
            // 
            this.lblCurrentPrice.AutoSize = true;
            this.lblCurrentPrice.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPrice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(136)))));
            this.lblCurrentPrice.Location = new System.Drawing.Point(-1, 14);
            this.lblCurrentPrice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCurrentPrice.Name = "lblCurrentPrice";
            this.lblCurrentPrice.Size = new System.Drawing.Size(92, 32);
            this.lblCurrentPrice.TabIndex = 0;
            this.lblCurrentPrice.Text = "741.50";
            // 
            // pnlDayRange
            // 
            this.pnlDayRange.BackColor = System.Drawing.Color.White;
            this.pnlDayRange.Controls.Add(this.dayRangeBar1);
            this.pnlDayRange.Controls.Add(this.tablelayoutpaneldayrange);
            this.pnlDayRange.Controls.Add(this.lblCurrentPriceMarker);
            this.pnlDayRange.Controls.Add(this.lblDayRange);
            this.pnlDayRange.Location = new System.Drawing.Point(12, 139);
            this.pnlDayRange.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlDayRange.Name = "pnlDayRange";
            this.pnlDayRange.Size = new System.Drawing.Size(456, 70);
            this.pnlDayRange.TabIndex = 2;
            // 
            // dayRangeBar1
            // 
            this.dayRangeBar1.BackColor = System.Drawing.Color.White;
            this.dayRangeBar1.Location = new System.Drawing.Point(0, 9);
            this.dayRangeBar1.LTP = 741.5F;
            this.dayRangeBar1.Margin = new System.Windows.Forms.Padding(0);
            this.dayRangeBar1.MaxValue = 748.15F;
            this.dayRangeBar1.MidValue = "18.70 (1.02%)";
            this.dayRangeBar1.MinimumSize = new System.Drawing.Size(150, 80);
            this.dayRangeBar1.MinValue = 739.65F;
            this.dayRangeBar1.Name = "dayRangeBar1";
            this.dayRangeBar1.Size = new System.Drawing.Size(456, 80);
            this.dayRangeBar1.TabIndex = 7;
            this.dayRangeBar1.Text = "dayRangeBar1";
            this.dayRangeBar1.Tick = "";
            this.dayRangeBar1.Token = 0;
            // 
            // tablelayoutpaneldayrange
            // 
            this.tablelayoutpaneldayrange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tablelayoutpaneldayrange.ColumnCount = 5;
            this.tablelayoutpaneldayrange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpaneldayrange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpaneldayrange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpaneldayrange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpaneldayrange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpaneldayrange.Controls.Add(this.lblDayRangeLow, 0, 0);
            this.tablelayoutpaneldayrange.Controls.Add(this.lblDayRangeValue, 2, 0);
            this.tablelayoutpaneldayrange.Controls.Add(this.lblDayRangeHigh, 4, 0);
            this.tablelayoutpaneldayrange.Location = new System.Drawing.Point(72, 5);
            this.tablelayoutpaneldayrange.Name = "tablelayoutpaneldayrange";
            this.tablelayoutpaneldayrange.RowCount = 1;
            this.tablelayoutpaneldayrange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutpaneldayrange.Size = new System.Drawing.Size(36, 10);
            this.tablelayoutpaneldayrange.TabIndex = 6;
            this.tablelayoutpaneldayrange.Visible = false;
            // 
            // lblDayRangeLow
            // 
            this.lblDayRangeLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDayRangeLow.AutoSize = true;
            this.lblDayRangeLow.Font = new System.Drawing.Font("Segoe UI", 6.5F);
            this.lblDayRangeLow.ForeColor = System.Drawing.Color.DimGray;
            this.lblDayRangeLow.Location = new System.Drawing.Point(2, 0);
            this.lblDayRangeLow.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDayRangeLow.Name = "lblDayRangeLow";
            this.lblDayRangeLow.Size = new System.Drawing.Size(3, 10);
            this.lblDayRangeLow.TabIndex = 3;
            this.lblDayRangeLow.Text = "₹739.05";
            this.lblDayRangeLow.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDayRangeValue
            // 
            this.lblDayRangeValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDayRangeValue.AutoSize = true;
            this.lblDayRangeValue.BackColor = System.Drawing.Color.Transparent;
            this.lblDayRangeValue.Font = new System.Drawing.Font("Segoe UI", 6.5F, System.Drawing.FontStyle.Bold);
            this.lblDayRangeValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(136)))));
            this.lblDayRangeValue.Location = new System.Drawing.Point(16, 0);
            this.lblDayRangeValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDayRangeValue.Name = "lblDayRangeValue";
            this.lblDayRangeValue.Size = new System.Drawing.Size(3, 10);
            this.lblDayRangeValue.TabIndex = 2;
            this.lblDayRangeValue.Text = "8.5 (1.15%)";
            this.lblDayRangeValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDayRangeHigh
            // 
            this.lblDayRangeHigh.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDayRangeHigh.Font = new System.Drawing.Font("Segoe UI", 6.5F);
            this.lblDayRangeHigh.ForeColor = System.Drawing.Color.DimGray;
            this.lblDayRangeHigh.Location = new System.Drawing.Point(30, 0);
            this.lblDayRangeHigh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDayRangeHigh.Name = "lblDayRangeHigh";
            this.lblDayRangeHigh.Size = new System.Drawing.Size(4, 10);
            this.lblDayRangeHigh.TabIndex = 4;
            this.lblDayRangeHigh.Text = "₹748.15";
            this.lblDayRangeHigh.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCurrentPriceMarker
            // 
            this.lblCurrentPriceMarker.AutoSize = true;
            this.lblCurrentPriceMarker.Font = new System.Drawing.Font("Segoe UI", 6.5F);
            this.lblCurrentPriceMarker.ForeColor = System.Drawing.Color.DimGray;
            this.lblCurrentPriceMarker.Location = new System.Drawing.Point(114, 3);
            this.lblCurrentPriceMarker.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCurrentPriceMarker.Name = "lblCurrentPriceMarker";
            this.lblCurrentPriceMarker.Size = new System.Drawing.Size(47, 12);
            this.lblCurrentPriceMarker.TabIndex = 5;
            this.lblCurrentPriceMarker.Text = "₹741.50 ▲";
            this.lblCurrentPriceMarker.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblCurrentPriceMarker.Visible = false;
            // 
            // lblDayRange
            // 
            this.lblDayRange.AutoSize = true;
            this.lblDayRange.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this.lblDayRange.ForeColor = System.Drawing.Color.DimGray;
            this.lblDayRange.Location = new System.Drawing.Point(7, -1);
            this.lblDayRange.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDayRange.Name = "lblDayRange";
            this.lblDayRange.Size = new System.Drawing.Size(61, 12);
            this.lblDayRange.TabIndex = 0;
            this.lblDayRange.Text = "DAY RANGE";
            // 
            // pnlOHLC
            // 
            this.pnlOHLC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlOHLC.Controls.Add(this.lblTurnover);
            this.pnlOHLC.Controls.Add(this.lblPrevClose);
            this.pnlOHLC.Controls.Add(this.lblPclose);
            this.pnlOHLC.Controls.Add(this.lblOpenValue);
            this.pnlOHLC.Controls.Add(this.lblHigh);
            this.pnlOHLC.Controls.Add(this.lblOpen);
            this.pnlOHLC.Location = new System.Drawing.Point(17, 214);
            this.pnlOHLC.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlOHLC.Name = "pnlOHLC";
            this.pnlOHLC.Size = new System.Drawing.Size(451, 34);
            this.pnlOHLC.TabIndex = 3;
            // 
            // lblTurnover
            // 
            this.lblTurnover.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTurnover.Location = new System.Drawing.Point(359, 16);
            this.lblTurnover.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTurnover.Name = "lblTurnover";
            this.lblTurnover.Size = new System.Drawing.Size(90, 14);
            this.lblTurnover.TabIndex = 7;
            this.lblTurnover.Text = "0.00";
            this.lblTurnover.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPrevClose
            // 
            this.lblPrevClose.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrevClose.ForeColor = System.Drawing.Color.DimGray;
            this.lblPrevClose.Location = new System.Drawing.Point(359, 1);
            this.lblPrevClose.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPrevClose.Name = "lblPrevClose";
            this.lblPrevClose.Size = new System.Drawing.Size(72, 13);
            this.lblPrevClose.TabIndex = 3;
            this.lblPrevClose.Text = "Turnover (Cr)";
            this.lblPrevClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPclose
            // 
            this.lblPclose.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPclose.Location = new System.Drawing.Point(188, 17);
            this.lblPclose.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPclose.Name = "lblPclose";
            this.lblPclose.Size = new System.Drawing.Size(81, 14);
            this.lblPclose.TabIndex = 5;
            this.lblPclose.Text = "0.00";
            this.lblPclose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOpenValue
            // 
            this.lblOpenValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpenValue.Location = new System.Drawing.Point(16, 16);
            this.lblOpenValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOpenValue.Name = "lblOpenValue";
            this.lblOpenValue.Size = new System.Drawing.Size(86, 15);
            this.lblOpenValue.TabIndex = 4;
            this.lblOpenValue.Text = "0.00";
            this.lblOpenValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHigh
            // 
            this.lblHigh.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHigh.ForeColor = System.Drawing.Color.DimGray;
            this.lblHigh.Location = new System.Drawing.Point(188, 1);
            this.lblHigh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.Size = new System.Drawing.Size(71, 13);
            this.lblHigh.TabIndex = 1;
            this.lblHigh.Text = "P . Close";
            this.lblHigh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOpen
            // 
            this.lblOpen.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpen.ForeColor = System.Drawing.Color.DimGray;
            this.lblOpen.Location = new System.Drawing.Point(16, 1);
            this.lblOpen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(54, 13);
            this.lblOpen.TabIndex = 0;
            this.lblOpen.Text = "Open";
            this.lblOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlBidAsk
            // 
            this.pnlBidAsk.BackColor = System.Drawing.Color.White;
            this.pnlBidAsk.Controls.Add(this.panel1);
            this.pnlBidAsk.Controls.Add(this.cPanel2);
            this.pnlBidAsk.Controls.Add(this.pnlBidAskData);
            this.pnlBidAsk.Controls.Add(this.lblBidAskSnapshot);
            this.pnlBidAsk.Location = new System.Drawing.Point(2, 252);
            this.pnlBidAsk.Margin = new System.Windows.Forms.Padding(1);
            this.pnlBidAsk.Name = "pnlBidAsk";
            this.pnlBidAsk.Size = new System.Drawing.Size(478, 111);
            this.pnlBidAsk.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.cPanel6);
            this.panel1.Controls.Add(this.cPanel5);
            this.panel1.Controls.Add(this.cPanel4);
            this.panel1.Location = new System.Drawing.Point(12, 66);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(456, 44);
            this.panel1.TabIndex = 2;
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.cPanel6.Controls.Add(this.lblTotalAskLabel);
            this.cPanel6.Controls.Add(this.lblTotalAskValue);
            this.cPanel6.Location = new System.Drawing.Point(259, 3);
            this.cPanel6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel6.Name = "cPanel6";
            this.cPanel6.Size = new System.Drawing.Size(195, 38);
            this.cPanel6.TabIndex = 3;
            // 
            // lblTotalAskLabel
            // 
            this.lblTotalAskLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblTotalAskLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblTotalAskLabel.Location = new System.Drawing.Point(15, 4);
            this.lblTotalAskLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotalAskLabel.Name = "lblTotalAskLabel";
            this.lblTotalAskLabel.Size = new System.Drawing.Size(80, 11);
            this.lblTotalAskLabel.TabIndex = 14;
            this.lblTotalAskLabel.Text = "Total Ask";
            this.lblTotalAskLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalAskValue
            // 
            this.lblTotalAskValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblTotalAskValue.Location = new System.Drawing.Point(17, 17);
            this.lblTotalAskValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotalAskValue.Name = "lblTotalAskValue";
            this.lblTotalAskValue.Size = new System.Drawing.Size(165, 19);
            this.lblTotalAskValue.TabIndex = 15;
            this.lblTotalAskValue.Text = "0";
            this.lblTotalAskValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.LightGray;
            this.cPanel5.Controls.Add(this.lblRatioLabel);
            this.cPanel5.Controls.Add(this.lblRatioValue);
            this.cPanel5.Location = new System.Drawing.Point(187, 0);
            this.cPanel5.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel5.Name = "cPanel5";
            this.cPanel5.Size = new System.Drawing.Size(70, 47);
            this.cPanel5.TabIndex = 17;
            // 
            // lblRatioLabel
            // 
            this.lblRatioLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblRatioLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblRatioLabel.Location = new System.Drawing.Point(12, 7);
            this.lblRatioLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRatioLabel.Name = "lblRatioLabel";
            this.lblRatioLabel.Size = new System.Drawing.Size(52, 12);
            this.lblRatioLabel.TabIndex = 12;
            this.lblRatioLabel.Text = "Ratio";
            this.lblRatioLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRatioValue
            // 
            this.lblRatioValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblRatioValue.Location = new System.Drawing.Point(21, 22);
            this.lblRatioValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRatioValue.Name = "lblRatioValue";
            this.lblRatioValue.Size = new System.Drawing.Size(31, 13);
            this.lblRatioValue.TabIndex = 19;
            this.lblRatioValue.Text = "0";
            this.lblRatioValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.cPanel4.Controls.Add(this.lblTotalBidLabel);
            this.cPanel4.Controls.Add(this.lblTotalBidValue);
            this.cPanel4.Location = new System.Drawing.Point(2, 3);
            this.cPanel4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new System.Drawing.Size(183, 38);
            this.cPanel4.TabIndex = 16;
            // 
            // lblTotalBidLabel
            // 
            this.lblTotalBidLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblTotalBidLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblTotalBidLabel.Location = new System.Drawing.Point(71, 4);
            this.lblTotalBidLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotalBidLabel.Name = "lblTotalBidLabel";
            this.lblTotalBidLabel.Size = new System.Drawing.Size(94, 11);
            this.lblTotalBidLabel.TabIndex = 10;
            this.lblTotalBidLabel.Text = "Total Bid";
            this.lblTotalBidLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalBidValue
            // 
            this.lblTotalBidValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblTotalBidValue.Location = new System.Drawing.Point(0, 17);
            this.lblTotalBidValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotalBidValue.Name = "lblTotalBidValue";
            this.lblTotalBidValue.Size = new System.Drawing.Size(165, 19);
            this.lblTotalBidValue.TabIndex = 11;
            this.lblTotalBidValue.Text = "0";
            this.lblTotalBidValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.LightGray;
            this.cPanel2.Controls.Add(this.cLabel1);
            this.cPanel2.Controls.Add(this.lblBidsOrdersLabel);
            this.cPanel2.Controls.Add(this.lblBidsOrdersValue);
            this.cPanel2.Location = new System.Drawing.Point(200, 15);
            this.cPanel2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(70, 47);
            this.cPanel2.TabIndex = 7;
            // 
            // cLabel1
            // 
            this.cLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cLabel1.Location = new System.Drawing.Point(-1, 14);
            this.cLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(71, 12);
            this.cLabel1.TabIndex = 5;
            this.cLabel1.Text = "0";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBidsOrdersLabel
            // 
            this.lblBidsOrdersLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBidsOrdersLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblBidsOrdersLabel.Location = new System.Drawing.Point(2, -3);
            this.lblBidsOrdersLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBidsOrdersLabel.Name = "lblBidsOrdersLabel";
            this.lblBidsOrdersLabel.Size = new System.Drawing.Size(65, 19);
            this.lblBidsOrdersLabel.TabIndex = 1;
            this.lblBidsOrdersLabel.Text = "Spread";
            this.lblBidsOrdersLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBidsOrdersValue
            // 
            this.lblBidsOrdersValue.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblBidsOrdersValue.Location = new System.Drawing.Point(2, 26);
            this.lblBidsOrdersValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBidsOrdersValue.Name = "lblBidsOrdersValue";
            this.lblBidsOrdersValue.Size = new System.Drawing.Size(67, 20);
            this.lblBidsOrdersValue.TabIndex = 4;
            this.lblBidsOrdersValue.Text = "0";
            this.lblBidsOrdersValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlBidAskData
            // 
            this.pnlBidAskData.BackColor = System.Drawing.Color.White;
            this.pnlBidAskData.Controls.Add(this.cPanel3);
            this.pnlBidAskData.Controls.Add(this.cPanel1);
            this.pnlBidAskData.Location = new System.Drawing.Point(12, 17);
            this.pnlBidAskData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlBidAskData.Name = "pnlBidAskData";
            this.pnlBidAskData.Size = new System.Drawing.Size(456, 44);
            this.pnlBidAskData.TabIndex = 1;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.cPanel3.Controls.Add(this.lblBestAskLabel);
            this.cPanel3.Controls.Add(this.lblBestAskValue);
            this.cPanel3.Location = new System.Drawing.Point(260, 3);
            this.cPanel3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(195, 38);
            this.cPanel3.TabIndex = 8;
            // 
            // lblBestAskLabel
            // 
            this.lblBestAskLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBestAskLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblBestAskLabel.Location = new System.Drawing.Point(15, 3);
            this.lblBestAskLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBestAskLabel.Name = "lblBestAskLabel";
            this.lblBestAskLabel.Size = new System.Drawing.Size(80, 11);
            this.lblBestAskLabel.TabIndex = 2;
            this.lblBestAskLabel.Text = "Best Ask";
            this.lblBestAskLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBestAskValue
            // 
            this.lblBestAskValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblBestAskValue.Location = new System.Drawing.Point(15, 16);
            this.lblBestAskValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBestAskValue.Name = "lblBestAskValue";
            this.lblBestAskValue.Size = new System.Drawing.Size(166, 18);
            this.lblBestAskValue.TabIndex = 5;
            this.lblBestAskValue.Text = "0.00 (0 Qty)";
            this.lblBestAskValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cPanel1
            // 
            this.cPanel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.cPanel1.Controls.Add(this.lblBaseBidLabel);
            this.cPanel1.Controls.Add(this.lblBaseBidValue);
            this.cPanel1.Location = new System.Drawing.Point(3, 3);
            this.cPanel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(183, 38);
            this.cPanel1.TabIndex = 6;
            // 
            // lblBaseBidLabel
            // 
            this.lblBaseBidLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBaseBidLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBaseBidLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblBaseBidLabel.Location = new System.Drawing.Point(71, 2);
            this.lblBaseBidLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBaseBidLabel.Name = "lblBaseBidLabel";
            this.lblBaseBidLabel.Size = new System.Drawing.Size(94, 11);
            this.lblBaseBidLabel.TabIndex = 0;
            this.lblBaseBidLabel.Text = "Best Bid";
            this.lblBaseBidLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBaseBidValue
            // 
            this.lblBaseBidValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBaseBidValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblBaseBidValue.Location = new System.Drawing.Point(64, 16);
            this.lblBaseBidValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblBaseBidValue.Name = "lblBaseBidValue";
            this.lblBaseBidValue.Size = new System.Drawing.Size(103, 18);
            this.lblBaseBidValue.TabIndex = 3;
            this.lblBaseBidValue.Text = "(0 Qty) 0.00";
            this.lblBaseBidValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBidAskSnapshot
            // 
            this.lblBidAskSnapshot.AutoSize = true;
            this.lblBidAskSnapshot.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBidAskSnapshot.ForeColor = System.Drawing.Color.DimGray;
            this.lblBidAskSnapshot.Location = new System.Drawing.Point(7, 3);
            this.lblBidAskSnapshot.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBidAskSnapshot.Name = "lblBidAskSnapshot";
            this.lblBidAskSnapshot.Size = new System.Drawing.Size(111, 13);
            this.lblBidAskSnapshot.TabIndex = 0;
            this.lblBidAskSnapshot.Text = "BID-ASK SNAPSHOT";
            // 
            // pnlTabs
            // 
            this.pnlTabs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.pnlTabs.Controls.Add(this.lblperf);
            this.pnlTabs.Controls.Add(this.pnlPerformanceIndicator);
            this.pnlTabs.Location = new System.Drawing.Point(2, 365);
            this.pnlTabs.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Size = new System.Drawing.Size(477, 26);
            this.pnlTabs.TabIndex = 6;
            // 
            // lblperf
            // 
            this.lblperf.AutoSize = true;
            this.lblperf.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblperf.ForeColor = System.Drawing.Color.DimGray;
            this.lblperf.Location = new System.Drawing.Point(11, 2);
            this.lblperf.Name = "lblperf";
            this.lblperf.Size = new System.Drawing.Size(82, 17);
            this.lblperf.TabIndex = 2;
            this.lblperf.Text = "Performance";
            // 
            // pnlPerformanceIndicator
            // 
            this.pnlPerformanceIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.pnlPerformanceIndicator.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(175)))), ((int)(((byte)(240)))));
            this.pnlPerformanceIndicator.Location = new System.Drawing.Point(13, 21);
            this.pnlPerformanceIndicator.Name = "pnlPerformanceIndicator";
            this.pnlPerformanceIndicator.Size = new System.Drawing.Size(80, 3);
            this.pnlPerformanceIndicator.TabIndex = 1;
            // 
            // pnlHighlights
            // 
            this.pnlHighlights.BackColor = System.Drawing.Color.White;
            this.pnlHighlights.Controls.Add(this.panel3);
            this.pnlHighlights.Controls.Add(this.panel4);
            this.pnlHighlights.Controls.Add(this.panel2);
            this.pnlHighlights.Controls.Add(this.pnlMonth);
            this.pnlHighlights.Controls.Add(this.pnlWeek);
            this.pnlHighlights.Controls.Add(this.pnlHighlightsHeader);
            this.pnlHighlights.Location = new System.Drawing.Point(12, 397);
            this.pnlHighlights.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlHighlights.Name = "pnlHighlights";
            this.pnlHighlights.Size = new System.Drawing.Size(467, 141);
            this.pnlHighlights.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.lblOIValue);
            this.panel3.Controls.Add(this.lblopenintrest);
            this.panel3.Location = new System.Drawing.Point(5, 92);
            this.panel3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(453, 22);
            this.panel3.TabIndex = 3;
            // 
            // lblOIValue
            // 
            this.lblOIValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOIValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblOIValue.Location = new System.Drawing.Point(319, 3);
            this.lblOIValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOIValue.Name = "lblOIValue";
            this.lblOIValue.Size = new System.Drawing.Size(105, 16);
            this.lblOIValue.TabIndex = 2;
            this.lblOIValue.Text = "0";
            this.lblOIValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblopenintrest
            // 
            this.lblopenintrest.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblopenintrest.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblopenintrest.ForeColor = System.Drawing.Color.DimGray;
            this.lblopenintrest.Location = new System.Drawing.Point(1, 1);
            this.lblopenintrest.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblopenintrest.Name = "lblopenintrest";
            this.lblopenintrest.Size = new System.Drawing.Size(115, 16);
            this.lblopenintrest.TabIndex = 0;
            this.lblopenintrest.Text = "Open Intrest";
            this.lblopenintrest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel4.Controls.Add(this.lblticksizevalue);
            this.panel4.Controls.Add(this.lblticksize);
            this.panel4.Location = new System.Drawing.Point(5, 70);
            this.panel4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(453, 22);
            this.panel4.TabIndex = 3;
            // 
            // lblticksizevalue
            // 
            this.lblticksizevalue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblticksizevalue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblticksizevalue.Location = new System.Drawing.Point(359, 3);
            this.lblticksizevalue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblticksizevalue.Name = "lblticksizevalue";
            this.lblticksizevalue.Size = new System.Drawing.Size(65, 16);
            this.lblticksizevalue.TabIndex = 2;
            this.lblticksizevalue.Text = "0";
            this.lblticksizevalue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblticksize
            // 
            this.lblticksize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblticksize.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblticksize.ForeColor = System.Drawing.Color.DimGray;
            this.lblticksize.Location = new System.Drawing.Point(1, 1);
            this.lblticksize.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblticksize.Name = "lblticksize";
            this.lblticksize.Size = new System.Drawing.Size(115, 16);
            this.lblticksize.TabIndex = 0;
            this.lblticksize.Text = "Tick Size";
            this.lblticksize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.lbloichgvalue);
            this.panel2.Controls.Add(this.lblchangeinoi);
            this.panel2.Location = new System.Drawing.Point(5, 114);
            this.panel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(453, 22);
            this.panel2.TabIndex = 3;
            // 
            // lbloichgvalue
            // 
            this.lbloichgvalue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbloichgvalue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbloichgvalue.Location = new System.Drawing.Point(319, 3);
            this.lbloichgvalue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbloichgvalue.Name = "lbloichgvalue";
            this.lbloichgvalue.Size = new System.Drawing.Size(105, 16);
            this.lbloichgvalue.TabIndex = 2;
            this.lbloichgvalue.Text = "0";
            this.lbloichgvalue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblchangeinoi
            // 
            this.lblchangeinoi.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblchangeinoi.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblchangeinoi.ForeColor = System.Drawing.Color.DimGray;
            this.lblchangeinoi.Location = new System.Drawing.Point(1, 1);
            this.lblchangeinoi.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblchangeinoi.Name = "lblchangeinoi";
            this.lblchangeinoi.Size = new System.Drawing.Size(115, 16);
            this.lblchangeinoi.TabIndex = 0;
            this.lblchangeinoi.Text = "Change in OI";
            this.lblchangeinoi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMonth
            // 
            this.pnlMonth.BackColor = System.Drawing.Color.White;
            this.pnlMonth.Controls.Add(this.lblMktLotValue);
            this.pnlMonth.Controls.Add(this.lblmktlot);
            this.pnlMonth.Location = new System.Drawing.Point(5, 48);
            this.pnlMonth.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlMonth.Name = "pnlMonth";
            this.pnlMonth.Size = new System.Drawing.Size(453, 22);
            this.pnlMonth.TabIndex = 2;
            // 
            // lblMktLotValue
            // 
            this.lblMktLotValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMktLotValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblMktLotValue.Location = new System.Drawing.Point(359, 3);
            this.lblMktLotValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMktLotValue.Name = "lblMktLotValue";
            this.lblMktLotValue.Size = new System.Drawing.Size(65, 16);
            this.lblMktLotValue.TabIndex = 2;
            this.lblMktLotValue.Text = "0";
            this.lblMktLotValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblmktlot
            // 
            this.lblmktlot.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblmktlot.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblmktlot.ForeColor = System.Drawing.Color.DimGray;
            this.lblmktlot.Location = new System.Drawing.Point(1, 1);
            this.lblmktlot.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblmktlot.Name = "lblmktlot";
            this.lblmktlot.Size = new System.Drawing.Size(115, 16);
            this.lblmktlot.TabIndex = 0;
            this.lblmktlot.Text = "Market Lot";
            this.lblmktlot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlWeek
            // 
            this.pnlWeek.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlWeek.Controls.Add(this.lbllasttradingdatevalue);
            this.pnlWeek.Controls.Add(this.lblltd);
            this.pnlWeek.Location = new System.Drawing.Point(5, 26);
            this.pnlWeek.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlWeek.Name = "pnlWeek";
            this.pnlWeek.Size = new System.Drawing.Size(453, 22);
            this.pnlWeek.TabIndex = 1;
            // 
            // lbllasttradingdatevalue
            // 
            this.lbllasttradingdatevalue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbllasttradingdatevalue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbllasttradingdatevalue.Location = new System.Drawing.Point(359, 3);
            this.lbllasttradingdatevalue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbllasttradingdatevalue.Name = "lbllasttradingdatevalue";
            this.lbllasttradingdatevalue.Size = new System.Drawing.Size(65, 16);
            this.lbllasttradingdatevalue.TabIndex = 2;
            this.lbllasttradingdatevalue.Text = "30-12-2025";
            this.lbllasttradingdatevalue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblltd
            // 
            this.lblltd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblltd.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblltd.ForeColor = System.Drawing.Color.DimGray;
            this.lblltd.Location = new System.Drawing.Point(1, 1);
            this.lblltd.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblltd.Name = "lblltd";
            this.lblltd.Size = new System.Drawing.Size(115, 16);
            this.lblltd.TabIndex = 0;
            this.lblltd.Text = "Last Trading Date";
            this.lblltd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlHighlightsHeader
            // 
            this.pnlHighlightsHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlHighlightsHeader.Controls.Add(this.lblexpdate);
            this.pnlHighlightsHeader.Controls.Add(this.lblexpdatevalue);
            this.pnlHighlightsHeader.Location = new System.Drawing.Point(5, 4);
            this.pnlHighlightsHeader.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlHighlightsHeader.Name = "pnlHighlightsHeader";
            this.pnlHighlightsHeader.Size = new System.Drawing.Size(453, 22);
            this.pnlHighlightsHeader.TabIndex = 0;
            // 
            // lblexpdate
            // 
            this.lblexpdate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblexpdate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblexpdate.ForeColor = System.Drawing.Color.DimGray;
            this.lblexpdate.Location = new System.Drawing.Point(1, 1);
            this.lblexpdate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblexpdate.Name = "lblexpdate";
            this.lblexpdate.Size = new System.Drawing.Size(115, 16);
            this.lblexpdate.TabIndex = 3;
            this.lblexpdate.Text = "Expiry Date";
            this.lblexpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblexpdatevalue
            // 
            this.lblexpdatevalue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblexpdatevalue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblexpdatevalue.Location = new System.Drawing.Point(342, 3);
            this.lblexpdatevalue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblexpdatevalue.Name = "lblexpdatevalue";
            this.lblexpdatevalue.Size = new System.Drawing.Size(82, 16);
            this.lblexpdatevalue.TabIndex = 2;
            this.lblexpdatevalue.Text = "30-12-2025";
            this.lblexpdatevalue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlTechnicalsIndicator
            // 
            this.pnlTechnicalsIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlTechnicalsIndicator.Location = new System.Drawing.Point(0, 0);
            this.pnlTechnicalsIndicator.Name = "pnlTechnicalsIndicator";
            this.pnlTechnicalsIndicator.Size = new System.Drawing.Size(200, 100);
            this.pnlTechnicalsIndicator.TabIndex = 0;
            // 
            // pnlOverviewIndicator
            // 
            this.pnlOverviewIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlOverviewIndicator.Location = new System.Drawing.Point(0, 0);
            this.pnlOverviewIndicator.Name = "pnlOverviewIndicator";
            this.pnlOverviewIndicator.Size = new System.Drawing.Size(200, 100);
            this.pnlOverviewIndicator.TabIndex = 0;
            // 
            // lblPerformance
            // 
            this.lblPerformance.ForeColor = System.Drawing.Color.Black;
            this.lblPerformance.Location = new System.Drawing.Point(0, 0);
            this.lblPerformance.Name = "lblPerformance";
            this.lblPerformance.Size = new System.Drawing.Size(100, 23);
            this.lblPerformance.TabIndex = 0;
            // 
            // CTXDetailedQuoteFuture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("Segoe UI", 7.25F);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "CTXDetailedQuoteFuture";
            this.Size = new System.Drawing.Size(481, 555);
            this.pnlMain.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlPrice.ResumeLayout(false);
            this.pnlPrice.PerformLayout();
            this.pnlChange.ResumeLayout(false);
            this.pnlChange.PerformLayout();
            this.pnlDayRange.ResumeLayout(false);
            this.pnlDayRange.PerformLayout();
            this.tablelayoutpaneldayrange.ResumeLayout(false);
            this.tablelayoutpaneldayrange.PerformLayout();
            this.pnlOHLC.ResumeLayout(false);
            this.pnlBidAsk.ResumeLayout(false);
            this.pnlBidAsk.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.cPanel6.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.pnlBidAskData.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.pnlTabs.ResumeLayout(false);
            this.pnlTabs.PerformLayout();
            this.pnlHighlights.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlMonth.ResumeLayout(false);
            this.pnlWeek.ResumeLayout(false);
            this.pnlHighlightsHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

}
