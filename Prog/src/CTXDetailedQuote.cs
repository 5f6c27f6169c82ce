/*
 * Builds a detailed quote card for one instrument token, showing last price, change, volume,
 * turnover, a day-range bar, a bid/ask snapshot, and slower figures such as highs and lows,
 * returns, moving averages, circuit limits and sector performance. The token constructor takes MBP
 * and TList references for the token and for the same stock's token on the other market, which
 * GetOtherMkttoken finds. It then fills static values before live ones and registers for symbol,
 * depth and theme events. OnHandleDestroyed releases those references and handlers. Symbol events
 * redraw through UpdateDisplay, which ends in BidandAskUpdate, while depth events redraw only the
 * bid/ask block. The switch button swaps Token between nsetok and bsetok and reloads everything,
 * and the three tab labels choose which content panels sit below the tab strip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Core;
using Symbols;
using Data;
using Controls;
using Prog;
using WL;

namespace Prog
{
    public class CTXDetailedQuote : UserControl
    {
        /// <summary>
        /// Token whose data is currently shown. Every Data.Symbol, scanner and symbol-master lookup
        /// in this class keys on it, and btnBse_Click replaces it with nsetok or bsetok.
        /// </summary>
        private int Token;
        /// <summary>
        /// Tokens that received MBP and TList references. OnHandleDestroyed walks this list to
        /// release them and also passes it to BList.RemoveViewToken.
        /// </summary>
        private List<int> _currentTokens;
        /// <summary>
        /// Handed to BList.RemoveTradeFnOToken when the handle is destroyed.
        /// </summary>
        private List<int> _previousTokens;
        /// <summary>
        /// Token for market id 1. It is set either from the constructor's own token or from the
        /// counterpart lookup, whichever has that market.
        /// </summary>
        private int nsetok;
        /// <summary>
        /// Token for market id 2, filled the same way as nsetok.
        /// </summary>
        private int bsetok;

                /// <summary>
                /// Last name passed to SetActiveTab, kept in the caller's casing. Matching in
                /// SetActiveTab lowercases it.
                /// </summary>
                private string _activeTab = "Performance";

        /// <summary>
        /// Parameterless constructor. It builds the layout and subscribes to symbol and depth
        /// events, but it takes no token references and fills no values. Token keeps its default of
        /// 0 when GetOtherMkttoken reads it.
        /// </summary>
        public CTXDetailedQuote()
        {
            InitializeComponent();

            _currentTokens = new List<int>();
            _previousTokens = new List<int>();
            GetOtherMkttoken();
            InitializeStyles();
            
            // Subscribe to events
            EventManager.Add("UpdateSym", UpdateSym);
            EventManager.Add("UpdateMBP", UpdateMbp);

            // Starts on the Performance tab, so Highlights and Returns are the visible content
            // panels.
            SetActiveTab("Performance");
        }

        /// <summary>
        /// Handler for the UpdateSym event. The payload is cast to int, so it must be a boxed token
        /// number.
        /// </summary>
        private void UpdateSym(object obj)
        {
            // A null payload is dropped before the cast.
            if (obj == null) return;

            // Only updates for the displayed token or its other-exchange counterpart cause a
            // redraw. Every other symbol update is ignored.
            int symbolToken = (int)obj;
            if (!_currentTokens.Contains(symbolToken))
                return;

            // Only matching tokens get this far, so unrelated symbols never trigger a redraw of
            // the card.
            RefreshTable();
        }

        /// <summary>
        /// Forwards to UpdateDisplay, which also refreshes the bid/ask block. Static values are not
        /// reloaded here.
        /// </summary>
        private void RefreshTable()
        {
            // Update display with current token
            UpdateDisplay();
        }

        /// <summary>
        /// Any UpdateMBP event redraws the bid/ask block for Token. The payload is not inspected.
        /// </summary>
        private void UpdateMbp(object obj)
        {
            BidandAskUpdate();
        }

        /// <summary>
        /// URL template. {0} takes the market name, and UpdateStaticValues appends the escaped
        /// ticker after the ticker query key.
        /// </summary>
        private string stkPerfurl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/HeatMap/SymbolSectorPerf/{0}?ticker=";
        /// <summary>
        /// Collects counterpart tokens for the two DataParseSnap requests in GetOtherMkttoken.
        /// </summary>
        private List<int> subscribetok = new List<int>();

        /// <summary>
        /// This is async void, so the caller does not wait for it and any failure is only logged.
        /// When it returns null, both sector lines are cleared.
        /// </summary>
        private async void CallGetSectorPerf(string stkPerfUrl, int token)
        {
            try
            {
                // Without ConfigureAwait, the code after the await resumes on the captured
                // context. When started from the UI thread, the rich text boxes below are written
                // on that thread.
                var stkPerf = await EndPointService.GetApiDataAsync<SectorPerfData>(stkPerfUrl);
                // The field holds only the newest result of any market. The per-market copy lives
                // in SectorPerfDataWithexch.
                SectorPerfData = stkPerf;

                if (SectorPerfData == null)
                {
                    rtbsectorinfo.Text = "";
                    rtbsubsectorinfo.Text = "";
                    return;
                }

                // The cache key comes from the token argument that started this fetch.
                int mktid = Symbols.Symbols.MarketID(token);

                // The result is cached per market id, so the NSE and BSE results for the same
                // stock are kept apart. A later fetch for the same market replaces the earlier
                // one.
                if (!SectorPerfDataWithexch.ContainsKey(mktid))
                {
                    SectorPerfDataWithexch.Add(mktid, SectorPerfData);
                }
                else
                {
                    SectorPerfDataWithexch[mktid] = SectorPerfData;
                }

                if (!SectorPerfDataWithexch.ContainsKey(mktid))
                    return;

                // Both percent figures are read back from the entry just stored and formatted with
                // Token's price format string, inside parentheses after the name.
                float MktCapWtdAvgChgPer = SectorPerfDataWithexch[mktid].SectorMktCapWtdAvgChgPer;
                string SectorNameTxt = "Sector: " + SectorPerfDataWithexch[mktid].SectorName;
                string SectorMkWTDAvtTxt = " (" + MktCapWtdAvgChgPer.ToString(Symbols.Symbols.PriceFormatString(Token)) + "%)";

                // Clearing first makes a repeated fetch replace the line instead of appending to
                // it.
                rtbsectorinfo.Clear();

                // Font and colour are set before each append so that each run of text keeps its
                // own style: a regular name in the theme colour, then a bold percent in green or
                // red.
                rtbsectorinfo.SelectionFont = new System.Drawing.Font(rtbsectorinfo.Font, System.Drawing.FontStyle.Regular);

                // Theme id 1 is treated as the light theme throughout this control: dark text here
                // and white panels in ThemeChanged. Any other id counts as dark.
                if (Core.Table.Themes.CurrentThemeId() == 1)
                {
                    rtbsectorinfo.SelectionColor = Color.Black;
                }
                else
                {
                    rtbsectorinfo.SelectionColor = Color.White;
                }
                
                rtbsectorinfo.AppendText(SectorNameTxt);

                // A zero change counts as a gain and is shown in green.
                rtbsectorinfo.SelectionColor = MktCapWtdAvgChgPer >= 0 ? Color.Green : Color.Red;

                rtbsectorinfo.SelectionFont = new System.Drawing.Font(rtbsectorinfo.Font, System.Drawing.FontStyle.Bold);
                rtbsectorinfo.AppendText(SectorMkWTDAvtTxt);

                float SubSectorMktCapWtdAvgChgPer = SectorPerfDataWithexch[mktid].SubSectorMktCapWtdAvgChgPer;
                string SubSectorNameTxt = "Sub-Sector: " + SectorPerfDataWithexch[mktid].SubSectorName;
                string SubSectorMkWTDAvtTxt = " (" + SubSectorMktCapWtdAvgChgPer.ToString(Symbols.Symbols.PriceFormatString(Token)) + "%)";

                // The sub-sector line repeats the same pattern in its own box: regular name, then
                // a bold percent coloured green or red.
                rtbsubsectorinfo.Clear();

                rtbsubsectorinfo.SelectionFont = new System.Drawing.Font(rtbsubsectorinfo.Font, System.Drawing.FontStyle.Regular);
                
                if (Core.Table.Themes.CurrentThemeId() == 1)
                {
                    rtbsubsectorinfo.SelectionColor = Color.Black;
                }
                else
                {
                    rtbsubsectorinfo.SelectionColor = Color.White;
                }
                
                rtbsubsectorinfo.AppendText(SubSectorNameTxt);

                rtbsubsectorinfo.SelectionColor = SubSectorMktCapWtdAvgChgPer >= 0 ? Color.Green : Color.Red;

                rtbsubsectorinfo.SelectionFont = new System.Drawing.Font(rtbsubsectorinfo.Font, System.Drawing.FontStyle.Bold);
                rtbsubsectorinfo.AppendText(SubSectorMkWTDAvtTxt);
            }
            catch (Exception ex)
            {
                // Only the message is traced. The text boxes are not reset here, so they may keep
                // earlier or partly written text.
                AppLogs.Logs.Instance.Trace("Detailed quote sector info exception:\t" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Consulted for its isunusual check when colouring the volume label.
        /// </summary>
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        /// <summary>
        /// Latest fetch result, overwritten by each CallGetSectorPerf call.
        /// </summary>
        private SectorPerfData SectorPerfData = new SectorPerfData();
        /// <summary>
        /// Sector results cached per market id, so the two listings of one stock keep separate
        /// entries.
        /// </summary>
        private Dictionary<int, SectorPerfData> SectorPerfDataWithexch = new Dictionary<int, SectorPerfData>();

                /// <summary>
                /// Main constructor. It subscribes tok, resolves its counterpart on the other
                /// market, fills static and live values, applies the theme and registers for
                /// updates, in that order.
                /// </summary>
                public CTXDetailedQuote(int tok, FrmCTXDetailedView form)
        {
            Token = tok;

            // This constructor is the one that subscribes data. The token's market decides which
            // exchange slot it fills before the other exchange's token is looked up.
            int exh= Symbols.Symbols.MarketID(Token);

            if (exh == 1)
            {
                nsetok = Token;
            }
            else if (exh == 2)
            {
                bsetok = Token;
            }

            // The display token is given references here, and those references are released in
            // OnHandleDestroyed through _currentTokens.
            MBP.AddRef(Token);
            TList.AddToken(Token);
            // The lists are created before GetOtherMkttoken runs, because that method appends the
            // counterpart to _currentTokens.
            _currentTokens = new List<int>();
            _previousTokens = new List<int>();
            _currentTokens.Add(Token);
            // Requests on-demand data for the main token. The counterpart is requested separately
            // inside GetOtherMkttoken.
            DataParseSnap.AddOnDemandFnOTokens(new List<int>() { Token });

            // Controls must exist before any label is written, so InitializeComponent runs ahead
            // of the value-filling calls below.
            InitializeComponent();
            // Replaces the caption set in the designer.
            lblPETTEPS.Text = "PE / TTMEPS";
            // The switch button starts disabled. GetOtherMkttoken enables it only when a
            // counterpart token exists.
            btnBse.Enabled = false;
            if (Symbols.Symbols.MarketID(Token) == 2)
            {
                // On a BSE token the button offers "NSE" instead of the designer's default "BSE".
                btnBse.Text = "NSE";
            }
            // The counterpart is resolved after Token is set, because the lookup reads Token's
            // ticker and market.
            GetOtherMkttoken();
            // Static values come first. They also start the sector fetch, which completes later on
            // its own without blocking the constructor.
            UpdateStaticValues();
            BidandAskUpdate();
            UpdateDisplay();
            // Applies panel and row colours for the current theme after the values are in place.
            ThemeChanged();
            // InitializeStyles sets the control's own background to white in every theme. The
            // themed pnlMainContainer covers it because it docks to fill the control.
            InitializeStyles();
            EventManager.Add("UpdateSym", UpdateSym);
            EventManager.Add("UpdateMBP", UpdateMbp);
            // Registered through the object overload, which ignores its argument.
            EventManager.Add("ThemeChanged", ThemeChanged);
            SetActiveTab("Performance");
        }

        /// <summary>
        /// Event adapter for ThemeChanged. The payload is ignored.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            ThemeChanged();
        }

        /// <summary>
        /// Repaints every themed panel: white with light-grey cards for theme 1, and black with
        /// navy cards for any other theme. It finishes by reapplying row shading.
        /// </summary>
        private void ThemeChanged()
        {
            if(Core.Table.Themes.CurrentThemeId() == 1)
            {

                // Set all panel backgrounds
                pnlMainContainer.BackColor = Color.White;
                pnlMainContainer.BackColor = Color.White;
                pnlHeader.BackColor = Color.White;
                pnlDayRange.BackColor = Color.White;
                pnlHighlights.BackColor = Color.White;
                pnlTabs.BackColor = Color.White;
                pnlDayRange.BackColor = Color.White;
                dayRangeBar1.BackColor = Color.White;
                pnlReturns.BackColor = Color.White;
                pnlTechnicalsContent.BackColor = Color.White;
                pnlOverviewContent.BackColor = Color.White;
                // In the light theme the open/close/circuit strip gets light grey to set it apart
                // from the white panels around it.
                pnlOHLC.BackColor = Color.FromArgb(240, 240, 240);
                pnlBidAskData.BackColor = Color.White;
                pnlBidAsk.BackColor = Color.White;
                panel1.BackColor = Color.White;

                // Bid/ask cards in the light theme share one light grey.
                cPanel1.BackColor = Color.FromArgb(230, 230, 230);
                cPanel2.BackColor = Color.FromArgb(230, 230, 230);
                cPanel3.BackColor = Color.FromArgb(230, 230, 230);
                cPanel4.BackColor = Color.FromArgb(230, 230, 230);
                cPanel5.BackColor = Color.FromArgb(230, 230, 230);
                cPanel6.BackColor = Color.FromArgb(230, 230, 230);

                rtbsectorinfo.BackColor = Color.White;
                rtbsubsectorinfo.BackColor = Color.White;

                // SelectionColor affects only text appended later. Sector text already drawn keeps
                // its colours until the next fetch rewrites it.
                rtbsectorinfo.SelectionColor = Color.Black;
                rtbsubsectorinfo.SelectionColor = Color.Black;
            }
            else
            {

                // Set all panel backgrounds
                pnlMainContainer.BackColor = Color.Black;
                pnlHeader.BackColor = Color.Black;
                pnlDayRange.BackColor = Color.Black;
                pnlHighlights.BackColor = Color.Black;
                pnlTabs.BackColor = Color.Black;
                pnlDayRange.BackColor = Color.Black;
                dayRangeBar1.BackColor = Color.Black;
                pnlReturns.BackColor = Color.Black;
                pnlTechnicalsContent.BackColor = Color.Black;
                pnlOverviewContent.BackColor = Color.Black;
                // The dark colour for the open/close strip comes from the theme table rather than
                // a fixed value.
                pnlOHLC.BackColor = Core.Table.Themes.Color1;
                pnlBidAskData.BackColor = Color.Black;
                pnlBidAsk.BackColor = Color.Black;
                panel1.BackColor = Color.Black;

                // Dark bid/ask cards use the same navy as the darker table rows.
                cPanel1.BackColor = Color.FromArgb(22, 32, 42);
                cPanel2.BackColor = Color.FromArgb(22, 32, 42);
                cPanel3.BackColor = Color.FromArgb(22, 32, 42);
                cPanel4.BackColor = Color.FromArgb(22, 32, 42);
                cPanel5.BackColor = Color.FromArgb(22, 32, 42);
                cPanel6.BackColor = Color.FromArgb(22, 32, 42);

                rtbsectorinfo.BackColor = Color.Black;
                rtbsubsectorinfo.BackColor = Color.Black;

                rtbsectorinfo.SelectionColor = Color.White;
                rtbsubsectorinfo.SelectionColor = Color.White;
            }

            

            // Row shading depends on the theme, so it is reapplied after the panel colours change.
            SetAlternatingRowColors();
        }

        /// <summary>
        /// Finds the same stock's EQ token on the other market. When one exists, it subscribes the
        /// token, queues it for teardown and enables the switch button.
        /// </summary>
        private void GetOtherMkttoken()
        {
            // Reads Token's ticker and market, so Token must already be set when this runs.
            string ticker = Symbols.Symbols.Ticker(Token);
            int exch = Symbols.Symbols.MarketID(Token);
            // The ticker is mapped to its name on the other exchange before the lookup, because
            // the two markets can list the same stock under different tickers.
            ticker = Symbols.Groups.GetALtticker(exch, ticker);

            // Market 1 and market 2 swap here. Any other market id is left unchanged, so the
            // lookup then runs against the same market.
            switch (exch)
            {
                case 1:
                    exch = 2;
                    break;

                case 2:
                    exch = 1;
                    break;
            }

            // The other exchange's token is looked up for the "EQ" series only. A return of 0
            // means there is no counterpart, so the switch button stays disabled and nothing is
            // subscribed.
            int token = Symbols.Symbols.Token(exch, ticker, "EQ");
            int exh = Symbols.Symbols.MarketID(token);

            // The counterpart token is stored by its own market id. Together with the constructor,
            // this leaves nsetok and bsetok each holding the token for their own exchange.
            if (exh == 1)
            {
                nsetok = token;
            }
            else if (exh == 2)
            {
                bsetok = token;
            }

            if (token != 0)
            {
                Data.MBP.AddRef(token);
                WL.TList.AddToken(token);
                subscribetok.Add(token);
                // Adding the counterpart to _currentTokens means its MBP and TList references are
                // released in OnHandleDestroyed together with the main token.
                _currentTokens.Add(token);
                btnBse.Enabled = true;
                // The returned tasks are not awaited, so the caller continues while these requests
                // run.
                DataParseSnap.BestAddTokens(subscribetok).ConfigureAwait(false);
                DataParseSnap.AddOnDemandFnOTokens(subscribetok).ConfigureAwait(false);
            }
            
             
        }
        /// <summary>
        /// Returns turnover in crores for Token. The formula depends on the instrument's
        /// option-type code.
        /// </summary>
        private double calculateTurnOver()
        {
            // Only the four listed codes take the strike-based branch. A null or any other code
            // falls through to the total-value branch.
            string oPType = Symbols.Symbols.OPType(Token);
            double Turnover = 0;
            if (oPType == "CA" || oPType == "CE" || oPType == "PA" || oPType == "PE")
            {
                double yClosesVAL = 0;
                double.TryParse(Data.Symbol.Value(Token, "SYMBOL_AVG"), out yClosesVAL);
                int strprice,totvol;
                int.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTVOL"), out totvol);
                int.TryParse(Symbols.Symbols.StrikePrice(Token), out strprice);
                // For tokens of these option types, turnover is (average price + strike) times
                // total volume, divided by 10,000,000 to give crores. Example: avg 50, strike
                // 1000, volume 20000 gives 1050 × 20000 / 1e7 = 2.1. Any value that fails to parse
                // counts as zero.
                Turnover = (yClosesVAL + strprice) * totvol / 10000000;
            }
            else
            {
                double TotVAL = 0;
                double.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTVAL"), out TotVAL);
                // For all other tokens the feed's total traded value is divided by 10,000,000 to
                // give crores, to match the "Turnover (Cr)" caption.
                Turnover = TotVAL / 10000000;
            }
            return Turnover;
        }

        /// <summary>
        /// Gives the control a white background and a single border, then applies row shading for
        /// the current theme.
        /// </summary>
        private void InitializeStyles()
        {
            // Apply modern styling to the control
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            
            // Apply alternating row colors
            SetAlternatingRowColors();
        }
        
        /// <summary>
        /// In the dark theme the rows alternate between two navy shades. In the light theme they
        /// alternate between white and light grey.
        /// </summary>
        private void SetAlternatingRowColors()
        {
            // Set alternating row colors for better readability
            var DarkColor = Color.FromArgb(22, 32, 42);
            // Both dark-theme row colours are navy. LightColor is the slightly brighter one, and
            // each group of rows starts on DarkColor.
            var LightColor = Color.FromArgb(25,37,48);
            if (Core.Table.Themes.CurrentThemeId() == 1)
            {
                // The three tab indicator bars are the same blue in both themes. Only the visible
                // one shows.
                pnlTechnicalsIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlOverviewIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlPerformanceIndicator.BackColor = Color.FromArgb(0, 175, 240);

                // In the light theme each group of rows starts on light grey and alternates with
                // white.
                pnlPETTEPS.BackColor = Color.FromArgb(240, 240, 240);
                pnl14DMA.BackColor = Color.White;
                pnl50DMA.BackColor = Color.FromArgb(240, 240, 240);
                pnl100DMA.BackColor = Color.White;
                pnl200DMA.BackColor = Color.FromArgb(240, 240, 240);
                pnl1WeekAvgVol.BackColor = Color.White;
                pnl1MonthAvgVol.BackColor = Color.FromArgb(240, 240, 240);

                pnlISIN.BackColor = Color.FromArgb(240, 240, 240);
                pnlFaceValue.BackColor = Color.White;
                pnlMarketCap.BackColor = Color.FromArgb(240, 240, 240);

                pnlWeek.BackColor = Color.FromArgb(240, 240, 240);
                pnlMonth.BackColor = Color.White;
                pnl52Week.BackColor = Color.FromArgb(240, 240, 240);
                pnlAllTime.BackColor = Color.White;

                pnlOneYearReturn.BackColor = Color.FromArgb(240, 240, 240);
                pnlYTDReturn.BackColor = Color.White;
            }
            else
            {
                pnlTechnicalsIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlOverviewIndicator.BackColor = Color.FromArgb(0, 175, 240);
                pnlPerformanceIndicator.BackColor = Color.FromArgb(0, 175, 240);

                pnlPETTEPS.BackColor = DarkColor;
                pnl14DMA.BackColor = LightColor;
                pnl50DMA.BackColor = DarkColor;
                pnl100DMA.BackColor = LightColor;
                pnl200DMA.BackColor = DarkColor;
                pnl1WeekAvgVol.BackColor = LightColor;
                pnl1MonthAvgVol.BackColor = DarkColor;

                pnlISIN.BackColor = DarkColor;
                pnlFaceValue.BackColor = LightColor;
                pnlMarketCap.BackColor = DarkColor;

                pnlWeek.BackColor = DarkColor;
                pnlMonth.BackColor = LightColor;
                pnl52Week.BackColor = DarkColor;
                pnlAllTime.BackColor = LightColor;

                pnlOneYearReturn.BackColor = DarkColor;
                pnlYTDReturn.BackColor = LightColor;
            }
        }

        /// <summary>
        /// Reads Token's live fields and writes price, change, volume, turnover, day range, market
        /// cap and PE/EPS, then refreshes the bid/ask block. Any field that fails to parse is read
        /// as zero through TryParse.
        /// </summary>
        public void UpdateDisplay()
        {
            const string spaceDiv = " ";
            int exh = Symbols.Symbols.MarketID(Token);
            string tickerSymbol = Symbols.Symbols.Ticker(Token);
            // Get current price and change data
            float ltp; float.TryParse(Data.Symbol.Value(Token, "SYMBOL_TPRICE"), out ltp);
            float high;float.TryParse(Data.Symbol.Value(Token, "SYMBOL_HIGH"), out high);
             
            float open;
            float low; float.TryParse(Data.Symbol.Value(Token, "SYMBOL_LOW"), out low);
            float avgPrice; float.TryParse(Data.Symbol.Value(Token, "SYMBOL_AVG"), out avgPrice);
            float change; float.TryParse(Data.Symbol.Value(Token, "SYMBOL_CHANGE"), out change);
            float changePercent; float.TryParse(Data.Symbol.Value(Token, "SYMBOL_CHANGEPC"), out changePercent);
            
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_OPEN"), out open);
            float yClose; float.TryParse(Data.Symbol.Value(Token, "SYMBOL_CLOSE"), out yClose);
            // The date part of the last-trade stamp comes from MBP and the time part from the
            // symbol's SYMBOL_TIME field, joined by a space.
            string ldt = MBP.LastUpdateDate(Token);
            double Turnover = calculateTurnOver();
            // Volume is parsed as a long so large cumulative volumes fit. It is printed with
            // thousands separators below.
            long Volume;long.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTVOL"), out Volume);

            string ldtTime = ldt + spaceDiv + Data.Symbol.Value(Token, "SYMBOL_TIME");
            string tick = Data.Symbol.Value(Token, "SYMBOL_TICK");
            switch (tick)
            {
                // The tick field marks the direction of the last trade. An up or down arrow and
                // colour are used only for "+" and "-".
                case "+":
                    lblCurrentPrice.Text = ltp.ToString(Symbols.Symbols.PriceFormatString(Token)) + " ▲";
                    lblCurrentPrice.ForeColor = System.Drawing.Color.Green;
                    break;
                case "-":
                    lblCurrentPrice.Text = ltp.ToString(Symbols.Symbols.PriceFormatString(Token)) + " ▼";
                    lblCurrentPrice.ForeColor = System.Drawing.Color.Red;
                    break;
                default:
                    lblCurrentPrice.Text = ltp.ToString(Symbols.Symbols.PriceFormatString(Token));
                    lblCurrentPrice.ForeColor = Core.Table.Themes.CurrentThemeId() == 1 ? Color.Black : Color.White;
                    break;
            }


            // The last traded quantity is shown as the raw field string, unparsed.
            lblqty.Text = Data.Symbol.Value(Token, "SYMBOL_VOLUME");
            lblLastTradeTime.Text = "LTT: " + ldtTime;
            lblPclose.Text = yClose.ToString(Symbols.Symbols.PriceFormatString(Token));
            lblOpenValue.Text = open.ToString(Symbols.Symbols.PriceFormatString(Token)) ?? "";

            // Update change panel color based on performance
            System.Drawing.Color changeColor = change >= 0 ? System.Drawing.Color.FromArgb(0, 150, 136) : System.Drawing.Color.FromArgb(220, 53, 69);
            // Teal for zero or a gain, red for a loss. The same zero-or-more test adds the plus
            // signs in the change text below.
            pnlChange.BackColor = changeColor;

            // Update change display
            lblChangeAmount.Text = (change >= 0 ? "+" : "") + change.ToString(Symbols.Symbols.PriceFormatString(Token)) +
                                   " (" + (change >= 0 ? "+" : "") + changePercent.ToString(Symbols.Symbols.PriceFormatString(Token))  + "%)";
            // The amount and the percent are both shown in lblChangeAmount, so the separate
            // percent label is hidden.
            lblChangePercent.Visible = false; // Hide as we're showing combined

            bool isUnus = _cMenuInd.isunusual(Token);
            // N0 prints thousands separators and no decimals in the current culture. Example:
            // 1234567 shows as 1,234,567.
            lblVolumeValue.Text = Volume.ToString("N0");

            // An unusual-volume flag recolours the volume label. When the flag is off, the colour
            // is not reset here.
            if (isUnus)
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

            lblAvgPriceValue.Text = avgPrice.ToString(Symbols.Symbols.PriceFormatString(Token)) ?? "";
            // Turnover is a double in crores, shown with Token's price format.
            lblTurnover.Text = Turnover.ToString(Symbols.Symbols.PriceFormatString(Token)) ?? "";

            // Update day range display
            string RangeValue, RangePercent;
            // A missing high or low, read as zero, shows the range as "NA" rather than a
            // misleading width.
            if (high != 0 && low != 0)
            {
                float difflowhigh = high - low;
                // Day range percent is taken relative to the low. Example: low 739.05, high 748.15
                // gives 9.10 and about 1.23%. The zero checks above keep the division away from a
                // zero low.
                float diffPerCent = ((high - low) / low) * 100;
                RangeValue = difflowhigh.ToString(Symbols.Symbols.PriceFormatString(Token));
                RangePercent = diffPerCent.ToString("N2") + "%";
            }
            else
            {
                RangeValue = RangePercent = "NA";
            }
            // This text becomes the range bar's middle caption. When the range is missing it reads
            // "NA (NA)".
            var change1 = RangeValue + " (" + RangePercent + ")";
            UpdateDayRangeDisplay(low, high, ltp, change1, changePercent, tick);

            // Market cap in crores is total shares times last price divided by 10,000,000.
            // Example: 50,000,000 shares at 200 give 1,000.00.
            string MktCapValue = "0";
            long totalShares = Symbols.Groups.GetTotalShares(exh, tickerSymbol);
            // A share count of zero shows NA instead of a zero market cap.
            if (totalShares == 0)
                MktCapValue = "NA";
            else
                MktCapValue = ((totalShares * ltp) / 10000000f).ToString("N2", CultureInfo.InvariantCulture);

            lblMarketCapValue.Text = MktCapValue;


            // PE and EPS arrive as ready-made strings from the scanner and are shown without
            // parsing.
            var peRatioRaw = ExData.LiveScannerData.GetPERatio(Token);
            // "-" from the scanner means there is no value, and it is shown as "NA".
            var peText = peRatioRaw == "-" ? "NA" : peRatioRaw;

            var epsRaw = ExData.LiveScannerData.GetEPSValue(Token);
            var epsText = epsRaw == "-" ? "NA" : epsRaw;

            // Example: PE "24.5" with EPS "-" shows as "24.5 / NA".
            var combinedText = $"{peText} / {epsText}";

            lblPETTEPSValue.Text = combinedText;
            // Because this closes UpdateDisplay, any symbol update also redraws the depth figures.
            BidandAskUpdate();
        }

        /// <summary>
        /// Fills the bid/ask snapshot from Token's best bid and ask, their quantities, and the
        /// total bid and ask quantities. Missing fields parse to zero.
        /// </summary>
        private void BidandAskUpdate()
        {
            float bid;
            float ask;
            double totalBidQty; double.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTBID"), out totalBidQty);
            double totalAskQty; double.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTASK"), out totalAskQty);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_BID"), out bid);
            float.TryParse(Data.Symbol.Value(Token, "SYMBOL_ASK"), out ask);
            int BidQty;int.TryParse(Data.Symbol.Value(Token, "SYMBOL_BIDQTY"), out BidQty);
            int SellQty;int.TryParse(Data.Symbol.Value(Token, "SYMBOL_ASKQTY"), out SellQty);

            // Update bid/ask snapshot using Core.CLabel directly
            
            double ratio = 0;
            // The bid/ask ratio stays 0 when there is no total ask quantity, so a zero denominator
            // is never divided.
            if (totalAskQty > 0)
            {
                // Example: a total bid of 30,000 against a total ask of 20,000 gives a ratio of
                // 1.5, printed with Token's price format.
                ratio = totalBidQty / totalAskQty;
            }

            lblRatioValue.Text = ratio.ToString(Symbols.Symbols.PriceFormatString(Token));

            string diffBidAskValue, diffBidAskPercent;
            if (ask != 0 && bid != 0)
            {
                float diffBidAsk = ask - bid;
                // The spread percent is taken against the ask. Example: bid 99.90, ask 100.00
                // gives 0.10 and 0.10%. When either side is zero both the value and the percent
                // show "NA".
                float diffBidAskPer= ((ask - bid) / ask) * 100;
                 diffBidAskValue = diffBidAsk.ToString(Symbols.Symbols.PriceFormatString(Token));
                 diffBidAskPercent = diffBidAskPer.ToString("N2") + "%";
            }
            else
            {
                diffBidAskValue = diffBidAskPercent = "NA";
            }
                // The spread percent goes to the lower label of the Spread card, and the spread
                // amount to cLabel1 above it.
                lblBidsOrdersValue.Text = diffBidAskPercent;
            cLabel1.Text = diffBidAskValue;
            // Bid shows quantity first and ask shows price first, so the two read outward from the
            // middle, e.g. "(250) 99.90" and "100.00 (300)".
            lblBaseBidValue.Text =  $"({BidQty}) {bid.ToString(Symbols.Symbols.PriceFormatString(Token))}";
            lblBestAskValue.Text =$"{ask.ToString(Symbols.Symbols.PriceFormatString(Token))} ({SellQty})" ;
            // Totals are doubles printed with invariant N0, so a fractional total is rounded for
            // display.
            lblTotalBidValue.Text = totalBidQty.ToString("N0", CultureInfo.InvariantCulture);
            lblTotalAskValue.Text = totalAskQty.ToString("N0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fills the header, sector lines and the figures on all three tabs for Token. It starts
        /// the async sector fetch and continues without waiting for it, so sector text can appear
        /// after everything else.
        /// </summary>
        private void UpdateStaticValues()
        {
            // Update static values that don't change frequently using Core.CLabel directly
            int exh = Symbols.Symbols.MarketID(Token);
            string ticker = Symbols.Symbols.Ticker(Token);
            lblSymbol.Text = ticker ;
            // Company line reads name, series and market name as "name.series-market".
            lblCompanyName.Text = Symbols.Symbols.Name(Token) + "." + Symbols.Symbols.Series(Token) + "-" + Symbols.Symbols.MarketName(Token);
            // The market name fills the URL placeholder, and the ticker is escaped before it is
            // appended so characters such as & or spaces stay inside the query value.
            CallGetSectorPerf(string.Format(stkPerfurl, Symbols.Symbols.MarketName(Token)) + Uri.EscapeDataString(ticker), Token);

            // Week and month highs and lows that fail to parse show as zero in Token's price
            // format. The 52-week values below show NA instead.
            float high1W; float.TryParse(ExData.LiveScannerData.Get5DaysHigh(Token), out high1W);
            lblWeekHighValue.Text = high1W.ToString(Symbols.Symbols.PriceFormatString(Token));
            float low1W; float.TryParse(ExData.LiveScannerData.Get5DaysLow(Token), out low1W);
            lblWeekLowValue.Text = low1W.ToString(Symbols.Symbols.PriceFormatString(Token));
            float high1M; float.TryParse(ExData.LiveScannerData.Get1MonthHigh(Token), out high1M);
            lblMonthHighValue.Text = high1M.ToString(Symbols.Symbols.PriceFormatString(Token));
            float low1M; float.TryParse(ExData.LiveScannerData.Get1MonthLow(Token), out low1M);
            lblMonthLowValue.Text = low1M.ToString(Symbols.Symbols.PriceFormatString(Token));
            float high52W; string high52WValue;
            if (float.TryParse(ExData.LiveScannerData.GetW52High(Token), out high52W))
            {
                high52WValue = high52W.ToString(Symbols.Symbols.PriceFormatString(Token));
            }
            else high52WValue = "NA";

            lbl52WeekHighValue.Text = high52WValue;
            // Dates pass through GetDateFormat, so a missing or short date shows "-".
            lbl52WeekHighDate.Text = GetDateFormat(ExData.LiveScannerData.GetW52HighDate(Token));
            
            string low52WValue;
            // The 52-week low is parsed into the high52W variable. This only reuses storage,
            // because the high has already been formatted.
            if (float.TryParse(ExData.LiveScannerData.GetW52Low(Token), out high52W))
            {
                low52WValue = high52W.ToString(Symbols.Symbols.PriceFormatString(Token));
            }
            else low52WValue = "NA";

            lbl52WeekLowValue.Text = low52WValue;
            lbl52WeekLowDate.Text = GetDateFormat(ExData.LiveScannerData.GetW52LowDate(Token));

            float AllHigh;float.TryParse(ExData.LiveScannerData.GetAllTimeHigh(Token), out AllHigh);
            lblAllTimeHighValue.Text = AllHigh.ToString(Symbols.Symbols.PriceFormatString(Token));
            lblAllTimeHighDate.Text = GetDateFormat(ExData.LiveScannerData.GetAllTimeHighDate(Token));
            float AllLow;float.TryParse(ExData.LiveScannerData.GetAllTimeLow(Token), out AllLow);
            lblAllTimeLowValue.Text = AllLow.ToString(Symbols.Symbols.PriceFormatString(Token));
            lblAllTimeLowDate.Text = GetDateFormat(ExData.LiveScannerData.GetAllTimeLowDate(Token));
            float OYReturn;
            // When the return fails to parse, it is shown in black as 0.00%.
            if (float.TryParse(ExData.LiveScannerData.GetOYReturn(Token), out OYReturn))
            {
                lblOneYearReturnValue.ForeColor = (OYReturn >= 0) ? Color.Green: Color.Red;
            }
            else
            {
                lblOneYearReturnValue.ForeColor = Color.Black;
            }
            
            // Example: a return of "12.5" shows as "12.50%" in green, and "-3" shows as "-3.00%"
            // in red.
            lblOneYearReturnValue.Text = OYReturn.ToString("N2")+"%";
            float YTDReturn;
            // Same rule as the one-year return: an unparsed value is shown in black as 0.00%.
            if (float.TryParse(ExData.LiveScannerData.GetYTDReturn(Token), out YTDReturn))
            {
                lblYTDReturnValue.ForeColor = (YTDReturn >= 0) ? Color.Green : Color.Red;
            }
            else
            {
                lblYTDReturnValue.ForeColor = Color.Black;
            }
            
            lblYTDReturnValue.Text = YTDReturn.ToString("N2")+"%";

            // Moving averages for periods 14, 50, 100 and 200 are separate lookups, each formatted
            // with Token's price format.
            lbl14DMAValue.Text = ExData.LiveScannerData.GetMovingAvg(Token, 14).ToString(Symbols.Symbols.PriceFormatString(Token));
            lbl50DMAValue.Text = ExData.LiveScannerData.GetMovingAvg(Token, 50).ToString(Symbols.Symbols.PriceFormatString(Token));
            lbl100DMAValue.Text = ExData.LiveScannerData.GetMovingAvg(Token, 100).ToString(Symbols.Symbols.PriceFormatString(Token));
            lbl200DMAValue.Text = ExData.LiveScannerData.GetMovingAvg(Token, 200).ToString(Symbols.Symbols.PriceFormatString(Token));

            // Average daily volumes over 5 and 30 are shown with invariant N0 separators.
            lbl1WeekAvgVolValue.Text = ExData.LiveScannerData.GetAvgDailyVol5(Token).ToString("N0", CultureInfo.InvariantCulture);
            lbl1MonthAvgVolValue.Text = ExData.LiveScannerData.GetAvgDailyVol30(Token).ToString("N0", CultureInfo.InvariantCulture);

            // Both circuit limits come from UppLowCircuit, which uses the scanner's price band and
            // the previous close.
            lbluppercircuitValue.Text = UppLowCircuit(Token, "UPPERCRT");
            lbllowercircuitvalue.Text = UppLowCircuit(Token, "LOWERCRT");
            lblISINValue.Text = Symbols.Symbols.GetISINByToken(Token);
            // Face value is looked up by market id and ticker rather than by token.
            lblFaceValueValue.Text = Symbols.Groups.GetFaceValue(exh,ticker);
        }

        private static string GetDateFormat(string date)//YYYYMMDD
        {
            // The input is expected as YYYYMMDD. An empty or short string shows "-". Example:
            // "20250330" becomes "30-03-2025".
            if (date == "" || date.Length < 8) return "-";
            // Only the first eight characters are read, so a longer stamp such as "20250330123000"
            // still gives "30-03-2025".
            var year = date.Substring(0, 4);
            var month = date.Substring(4, 2);
            var day = date.Substring(6, 2);
            return $"{day}-{month}-{year}";
        }

        /// <summary>
        /// Base address of the data server. lblSymbol_Click appends the company-overview path and
        /// the ticker file name to it.
        /// </summary>
        private static string _curl = "https://" + LoginManager.DataServerIP;

        /// <summary>
        /// Returns the upper or lower circuit price of painttok as text, with s selecting
        /// "UPPERCRT" or "LOWERCRT". Any other value of s leaves the result at 0, which shows as
        /// NA.
        /// </summary>
        private static string UppLowCircuit(int painttok, string s)
        {
            // The band is parsed as a whole number of percent, so a fractional band fails int
            // parsing and yields NA.
            int priceBand; int.TryParse(ExData.LiveScannerData.GetPriceBand(painttok), out priceBand);
            // None is 0, so the test below is only a zero check on the band.
            const float None = 0;
            string up_lw_low;
            // A band that is missing, unparsed or zero gives "NA" for both circuits, and no close
            // price is read.
            if (priceBand != None)
            {
                float yClose; float.TryParse(Data.Symbol.Value(painttok, "SYMBOL_CLOSE"), out yClose);
                double up_cirt = 0;
                switch (s)
                {
                    case "UPPERCRT":
                        // Upper circuit: previous close plus the band percent, cut to two
                        // decimals, then moved down onto a 0.05 step unless the formatted value
                        // already ends in 5 or 0. Example: close 100, band 5 gives 105.00, which
                        // is kept as it is.
                        up_cirt = yClose + (yClose * priceBand / 100);
                        // Truncating before the ends-with test is what makes that test look at
                        // exactly the second decimal of the value.
                        up_cirt = Math.Truncate(up_cirt * 100) / 100;
                        // Example: close 101.30, band 5 gives 106.365, cut to 106.36. That ends in
                        // 6, so about 0.01 is taken off to land on 106.35.
                        up_cirt = (up_cirt.ToString("###.00").EndsWith("5") ||
                                     up_cirt.ToString("###.00").EndsWith("0"))
                            ? up_cirt
                            : up_cirt - (up_cirt % 0.05f);
                        break;
                    case "LOWERCRT":
                        // Lower circuit: previous close minus the band percent, cut to two
                        // decimals, then moved up onto a 0.05 step unless the formatted value
                        // already ends in 5 or 0. Example: close 100, band 5 gives 95.00, which is
                        // kept as it is.
                        up_cirt = yClose - (yClose * priceBand / 100);
                        up_cirt = Math.Truncate(up_cirt * 100) / 100;
                        // Example: close 101.30, band 5 gives 96.235, cut to 96.23. That ends in
                        // 3, so 0.02 is added to land on 96.25.
                        up_cirt = (up_cirt.ToString("###.00").EndsWith("5") ||
                                     up_cirt.ToString("###.00").EndsWith("0"))
                            ? up_cirt
                            : 0.05f - (up_cirt % 0.05f) + up_cirt;
                        break;
                }
                // A result of zero, which happens when the previous close is missing or unparsed,
                // is shown as "NA" rather than "0.00".
                up_lw_low = ((up_cirt == 0)) ? "NA" : up_cirt.ToString("F2");
            }
            else
            { up_lw_low = "NA"; }

            return up_lw_low;
        }

        /// <summary>
        /// Pushes the day's low, high, last price, range caption, tick and token into the range
        /// bar. Invalidate then schedules a repaint with the new values.
        /// </summary>
        private void UpdateDayRangeDisplay(float low, float high, float current, string changeAmount, float changePercent, string tick)
        {
            dayRangeBar1.MinValue = low;

            dayRangeBar1.MidValue = changeAmount;
            dayRangeBar1.MaxValue = high;
            dayRangeBar1.LTP = current;
            dayRangeBar1.Token = Token;
            dayRangeBar1.Tick = tick;
            dayRangeBar1.Invalidate();
        }

        /// <summary>
        /// The "###,###" pattern groups thousands and drops decimals. Zero formats as an empty
        /// string under this pattern.
        /// </summary>
        private string FormatNumber(double number)
        {
            return number.ToString("###,###");
        }

        /// <summary>
        /// Public entry for a full live refresh. Static values and the sector lines are not
        /// reloaded.
        /// </summary>
        public void RefreshCard()
        {
            UpdateDisplay();
        }

        /// <summary>
        /// Shared click handler for the three tab labels. The sender's identity picks the tab, and
        /// any other sender is ignored.
        /// </summary>
        private void Tab_Click(object sender, EventArgs e)
        {
            var tab = sender as Core.CLabel;
            if (tab == null) return;

            if (tab == lblPerformance)
            {
                SetActiveTab("Performance");
            }
            else if (tab == lblTechnicals)
            {
                SetActiveTab("Technicals");
            }
            else if (tab == lblOverview)
            {
                SetActiveTab("Overview");
            }
        }

        /// <summary>
        /// Resets all tab labels to gray regular text and hides every content panel, then shows and
        /// positions the panel for the chosen tab.
        /// </summary>
        public void SetActiveTab(string tab)
        {
            _activeTab = tab;

            // Update tab appearance
            lblPerformance.Font = new Font("Segoe UI", 8F, FontStyle.Regular);
            lblPerformance.ForeColor = Color.Gray;
            lblTechnicals.Font = new Font("Segoe UI", 8F, FontStyle.Regular);
            lblTechnicals.ForeColor = Color.Gray;
            lblOverview.Font = new Font("Segoe UI", 8F, FontStyle.Regular);
            lblOverview.ForeColor = Color.Gray;

            // Hide all tab content
            pnlTechnicalsContent.Visible = false;
            pnlOverviewContent.Visible = false;
            pnlHighlights.Visible = false;
            pnlReturns.Visible = false;

            // Dynamically reflow panels from pnlTabs downward based on active tab
            var pnlWidth = 400;
            var padding = 5;

            // Tab names are matched without regard to case. Each case places its panel at y = 400,
            // just below the tab strip at 379 + 20. An unknown name leaves every content panel
            // hidden.
            switch (tab.ToLower())
            {
                case "performance":
                    // The chosen label gets the same regular font as the others and stays gray.
                    // Only the indicator bar marks the active tab.
                    lblPerformance.Font = new Font("Segoe UI", 8F, FontStyle.Regular);
                    // Show Highlights, Returns
                    pnlHighlights.Visible = true;
                    // The Returns panel is stacked directly under the 135-pixel-high Highlights
                    // panel.
                    pnlHighlights.Location = new Point(12, pnlWidth);
                    pnlHighlights.Size = new Size(476, 135);
                    pnlWidth += 135;
                    pnlPerformanceIndicator.Visible = true;
                    pnlTechnicalsIndicator.Visible = false;
                    pnlOverviewIndicator.Visible = false;
                    pnlReturns.Visible = true;
                    // Returns starts at y 535, directly under Highlights (400 + 135).
                    pnlReturns.Location = new Point(12, pnlWidth);
                    pnlReturns.Size = new Size(457, 63);
                    pnlWidth = pnlWidth + 20 + padding;
                    break;

                case "technicals":
                    lblTechnicals.Font = new Font("Segoe UI", 8F, FontStyle.Regular);
                    pnlTechnicalsContent.Visible = true;
                    pnlPerformanceIndicator.Visible = false;
                    pnlTechnicalsIndicator.Visible = true;
                    pnlOverviewIndicator.Visible = false;
                    pnlTechnicalsContent.Location = new Point(12, pnlWidth);
                    pnlTechnicalsContent.Size = new Size(457, 180);
                    pnlWidth = pnlWidth + 180 + padding;
                    break;

                case "overview":
                    lblOverview.Font = new Font("Segoe UI", 8F, FontStyle.Regular);
                    pnlOverviewContent.Visible = true;
                    pnlPerformanceIndicator.Visible = false;
                    pnlTechnicalsIndicator.Visible = false;
                    pnlOverviewIndicator.Visible = true;
                    pnlOverviewContent.Location = new Point(12, pnlWidth);
                    pnlOverviewContent.Size = new Size(457, 82);
                    pnlWidth = pnlWidth + 82 + padding;
                    break;
            }
        }

        private void btnpeergroupworkspace_Click(object sender, EventArgs e)
        {
            // The peer-comparison workspace opens only when that feature is enabled.
            if (FeatureMaster.Accepted("PEERGPVIEW"))
            {
                // Opens the peer view workspace for Token with that window's saved bounds, then
                // broadcasts SymbolViewChanged with the same token.
                WorkSpace.Manager.Create("Frmpeervw", Token, WindowsBound.Get("Frmpeervw"));
                EventManager.Invoke("SymbolViewChanged", Token);
            }
        }

        private void btnBse_Click(object sender, EventArgs e)
        {
            // The button text names the exchange to switch to. Clicking swaps Token to that
            // exchange's token and flips the text to name the other one.
            switch (btnBse.Text)
            {
                case "NSE":
                    btnBse.Text = "BSE";
                    Token = nsetok;
                    break;
                case "BSE":
                    btnBse.Text = "NSE";
                    Token = bsetok;
                    break;
            }
            // Static values must be reloaded as well as live ones, because the sector, highs and
            // lows, circuits and ISIN all depend on the token that was just swapped.
            UpdateStaticValues();
            UpdateDisplay();
            // SetCaption retitles this control and its host form for the new market and name.
            SetCaption();
        }

        /// <summary>
        /// Builds the caption as the localized DETAILEDQUOTE text, " - ", the market name, a dot
        /// and the instrument name, then sets it on both this control and its parent form.
        /// </summary>
        private void SetCaption()
        {
            string caption = Strings.Strings.Get("DETAILEDQUOTE") + " - ";
            caption += Symbols.Symbols.MarketName(Token) + ".";
            caption += Symbols.Symbols.Name(Token);
            this.Text = caption;
            // This assumes the control is hosted in a form, since ParentForm is dereferenced
            // without a check.
            this.ParentForm.Text = caption;
        }

        /// <summary>
        /// Downloads the company overview text file named by Token's ticker and shows it in a
        /// confirm box. A failed download shows an empty message.
        /// </summary>
        private void lblSymbol_Click(object sender, EventArgs e)
        {
            bool isDownload;
            CHMsgConfirmBox.Show(GetData(_curl + "/im/Company Overview/" + Symbols.Symbols.Ticker(Token) + ".txt", out isDownload));
        }

        /// <summary>
        /// Downloads url as UTF-8 text and returns it, or an empty string on any failure. The
        /// client is disposed in every case.
        /// </summary>
        private static string GetData(string url, out bool isDownload)
        {
            string respose = "";
            // The flag is true only when the download succeeded and returned a non-empty body. A
            // 404 is not logged, and every failure returns "".
            isDownload = false;
            CWC wc = new CWC();
            try
            {
                wc.Encoding = System.Text.Encoding.UTF8;
                respose = wc.DownloadString(new Uri(url));

                isDownload = true;
            }
            catch (System.Net.WebException ex)
            {
                // A WebException that carries no response, such as a failed connection, returns an
                // empty string without being logged.
                var webResponse = (System.Net.HttpWebResponse)ex.Response;
                if (webResponse != null)
                {
                    if (webResponse.StatusCode != System.Net.HttpStatusCode.NotFound)
                    {
                        AppLogs.Logs.Write(ex, url);
                        respose = "";
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, url);
                respose = "";
            }
            finally
            {
                if (wc != null)
                    wc.Dispose();
            }
            // An empty body also clears the flag, so a blank file counts as no download.
            if (string.IsNullOrEmpty(respose)) isDownload = false;

            return respose;
        }

        private void lblqty_Click(object sender, EventArgs e)
        {

        }

        private Panel pnlMainContainer;
        private Panel pnlHeader;
        private Core.CLabel lblCompanyName;
        private Panel pnlPrice;
        private Core.CLabel lblCurrentPrice;
        private Core.CLabel lblLastTradeTime;
        private Panel pnlChange;
        private Label lblChangeAmount;
        private Label lblChangePercent;
        private Label lblChangeTitle;
        private Core.CLabel lblVolume;
        private Core.CLabel lblVolumeValue;
        private Core.CLabel lblAvgPrice;
        private Core.CLabel lblAvgPriceValue;
        private Panel pnlDayRange;
        private Core.CLabel lblDayRange;
        private Core.CLabel lblDayRangeValue;
        private Core.CLabel lblDayRangeLow;
        private Core.CLabel lblDayRangeHigh;
        private Core.CLabel lblCurrentPriceMarker;
        private Panel pnlOHLC;
        private Core.CLabel lblOpen;
        private Core.CLabel lblPrevClose;
        private Core.CLabel lblOpenValue;
        private Core.CLabel lblTurnover;
        private Panel pnlBidAsk;
        private Core.CLabel lblBidAskSnapshot;
        private Panel pnlBidAskData;
        private Core.CLabel lblBaseBidLabel;
        private Core.CLabel lblBidsOrdersLabel;
        private Core.CLabel lblBestAskLabel;
        private Core.CLabel lblBaseBidValue;
        private Core.CLabel lblBidsOrdersValue;
        private Core.CLabel lblBestAskValue;
        private Panel pnlTabs;
        private Core.CLabel lblPerformance;
        private Core.CLabel lblTechnicals;
        private Core.CLabel lblOverview;
        private Panel pnlTechnicalsContent;
        private Panel pnlPETTEPS;
        private Core.CLabel lblPETTEPS;
        private Core.CLabel lblPETTEPSValue;
        private Panel pnl14DMA;
        private Core.CLabel lbl14DMA;
        private Core.CLabel lbl14DMAValue;
        private Panel pnl50DMA;
        private Core.CLabel lbl50DMA;
        private Core.CLabel lbl50DMAValue;
        private Panel pnl100DMA;
        private Core.CLabel lbl100DMA;
        private Core.CLabel lbl100DMAValue;
        private Panel pnl200DMA;
        private Core.CLabel lbl200DMA;
        private Core.CLabel lbl200DMAValue;
        private Panel pnl1WeekAvgVol;
        private Core.CLabel lbl1WeekAvgVol;
        private Core.CLabel lbl1WeekAvgVolValue;
        private Panel pnl1MonthAvgVol;
        private Core.CLabel lbl1MonthAvgVol;
        private Core.CLabel lbl1MonthAvgVolValue;
        private Panel pnlOverviewContent;
        private Panel pnlISIN;
        private Core.CLabel lblISIN;
        private Core.CLabel lblISINValue;
        private Panel pnlFaceValue;
        private Core.CLabel lblFaceValue;
        private Core.CLabel lblFaceValueValue;
        private Panel pnlMarketCap;
        private Core.CLabel lblMarketCap;
        private Core.CLabel lblMarketCapValue;
        private Panel pnlHighlights;
        private Panel pnlHighlightsHeader;
        private Core.CLabel lblHighHeader;
        private Core.CLabel lblLowHeader;
        private Panel pnlWeek;
        private Core.CLabel lblWeek;
        private Core.CLabel lblWeekHighValue;
        private Core.CLabel lblWeekLowValue;
        private Panel pnlMonth;
        private Core.CLabel lblMonth;
        private Core.CLabel lblMonthHighValue;
        private Core.CLabel lblMonthLowValue;
        private Panel pnl52Week;
        private Core.CLabel lbl52Week;
        private Core.CLabel lbl52WeekHighValue;
        private Core.CLabel lbl52WeekLowValue;
        private Core.CLabel lbl52WeekHighDate;
        private Core.CLabel lbl52WeekLowDate;
        private Panel pnlAllTime;
        private Core.CLabel lblAllTime;
        private Core.CLabel lblAllTimeHighValue;
        private Core.CLabel lblAllTimeLowValue;
        private Core.CLabel lblAllTimeHighDate;
        private Core.CLabel lblAllTimeLowDate;
        private Panel pnlReturns;
        private Panel pnlReturnsHeader;
        private Core.CLabel lblReturns;
        private Panel pnlOneYearReturn;
        private Core.CLabel lblOneYearReturn;
        private Core.CLabel lblOneYearReturnValue;
        private Panel pnlYTDReturn;
        private Core.CLabel lblYTDReturn;
        private Core.CLabel lblYTDReturnValue;
        private Panel panel1;
        private Core.CLabel lblTotalAskValue;
        private Core.CLabel lblTotalAskLabel;
        private Core.CLabel lblRatioValue;
        private Core.CLabel lblRatioLabel;
        private Core.CLabel lblTotalBidValue;
        private Core.CLabel lblTotalBidLabel;
        private Panel cPanel1;
        private Panel cPanel6;
        private Panel cPanel5;
        private Panel cPanel4;
        private Panel cPanel3;
        private Panel cPanel2;
        private Core.CLabel cLabel1;
        private Core.CTableLayoutPanel tablelayoutpaneldayrange;
        /// <summary>
        /// Range bar fed by UpdateDayRangeDisplay. The designer's range table and price marker for
        /// the same data start hidden.
        /// </summary>
        private DayRangeBar dayRangeBar1;
        private Core.CLabel cLabel2;
        /// <summary>
        /// The designer sets the text for switching to market 2. The constructor changes it for
        /// market-2 tokens, and each click flips it.
        /// </summary>
        private Button btnBse;
        private Button btnpeergroupworkspace;
                private Core.CLabel lblPclose;
        private Core.CLabel lblHigh;
        private System.ComponentModel.IContainer components;
        private Panel pnlPerformanceIndicator;
        private Panel pnlTechnicalsIndicator;
        private Panel pnlOverviewIndicator;
        private Core.CLabel lblqty;
        private Core.CLabel cLabel4;
        /// <summary>
        /// Rich text boxes are used so the name and the percent can carry different fonts and
        /// colours on one line.
        /// </summary>
        private RichTextBox rtbsubsectorinfo;
        private RichTextBox rtbsectorinfo;
        private Core.CLabel lbllowercircuitvalue;
        private Core.CLabel lbllowercircuit;
        private Core.CLabel lbluppercircuitValue;
        private Core.CLabel lbluppercircuit;
        /// <summary>
        /// A link label, so the ticker can be clicked to open the overview text.
        /// </summary>
        private LinkLabel lblSymbol;

        /// <summary>
        /// Undoes what the token constructor and GetOtherMkttoken set up: token references, list
        /// tracking and event handlers, before the base handle teardown.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Decrement Data Quote count
            FeatureMaster.DQCount--;

            if (_currentTokens != null)
            {
                // Each token that received MBP and TList references is released here. This
                // includes the counterpart added in GetOtherMkttoken.
                foreach (int token in _currentTokens)
                {
                    MBP.ReleaseRef(token);
                    TList.RemoveToken(token);
                }
            }

            // Remove tokens from BList tracking when control is destroyed
            if (_currentTokens != null)
            {
                // The whole token list, main token and counterpart, is passed in one call.
                BList.RemoveViewToken(_currentTokens);
            }
            if (_previousTokens != null)
            {
                BList.RemoveTradeFnOToken(_previousTokens);
            }

            // Unsubscribe from events
            EventManager.Remove("UpdateSym", UpdateSym);
            EventManager.Remove("UpdateMBP", UpdateMbp);
            EventManager.Remove("ThemeChanged", ThemeChanged);

            base.OnHandleDestroyed(e);
        }



        /// <summary>
        /// Returns the name exactly as it was passed to SetActiveTab.
        /// </summary>
        public string GetActiveTab()
        {
            return _activeTab;
        }

        /// <summary>
        /// Disposes the designer component container. Token and event cleanup happens in
        /// OnHandleDestroyed instead.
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
        /// Designer-built layout. It creates every control and suspends layout while sizing and
        /// nesting them, then resumes layout. The positions given here to the tab content panels
        /// are replaced by SetActiveTab.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMainContainer = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblSymbol = new System.Windows.Forms.LinkLabel();
            this.rtbsectorinfo = new System.Windows.Forms.RichTextBox();
            this.rtbsubsectorinfo = new System.Windows.Forms.RichTextBox();
            this.btnBse = new System.Windows.Forms.Button();
            this.btnpeergroupworkspace = new System.Windows.Forms.Button();
            this.lblCompanyName = new Core.CLabel();
            this.pnlPrice = new System.Windows.Forms.Panel();
            this.lblTurnover = new Core.CLabel();
            this.lblqty = new Core.CLabel();
            this.cLabel4 = new Core.CLabel();
            this.lblPrevClose = new Core.CLabel();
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
            this.lbllowercircuitvalue = new Core.CLabel();
            this.lbllowercircuit = new Core.CLabel();
            this.lbluppercircuitValue = new Core.CLabel();
            this.lbluppercircuit = new Core.CLabel();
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
            this.lblOverview = new Core.CLabel();
            this.lblTechnicals = new Core.CLabel();
            this.lblPerformance = new Core.CLabel();
            this.pnlPerformanceIndicator = new System.Windows.Forms.Panel();
            this.pnlTechnicalsIndicator = new System.Windows.Forms.Panel();
            this.pnlOverviewIndicator = new System.Windows.Forms.Panel();
            this.pnlReturns = new System.Windows.Forms.Panel();
            this.pnlYTDReturn = new System.Windows.Forms.Panel();
            this.lblYTDReturnValue = new Core.CLabel();
            this.lblYTDReturn = new Core.CLabel();
            this.pnlOneYearReturn = new System.Windows.Forms.Panel();
            this.lblOneYearReturnValue = new Core.CLabel();
            this.lblOneYearReturn = new Core.CLabel();
            this.pnlReturnsHeader = new System.Windows.Forms.Panel();
            this.lblReturns = new Core.CLabel();
            this.pnlHighlights = new System.Windows.Forms.Panel();
            this.pnlAllTime = new System.Windows.Forms.Panel();
            this.lblAllTimeLowDate = new Core.CLabel();
            this.lblAllTimeHighDate = new Core.CLabel();
            this.lblAllTimeLowValue = new Core.CLabel();
            this.lblAllTimeHighValue = new Core.CLabel();
            this.lblAllTime = new Core.CLabel();
            this.pnl52Week = new System.Windows.Forms.Panel();
            this.lbl52WeekLowDate = new Core.CLabel();
            this.lbl52WeekHighDate = new Core.CLabel();
            this.lbl52WeekLowValue = new Core.CLabel();
            this.lbl52WeekHighValue = new Core.CLabel();
            this.lbl52Week = new Core.CLabel();
            this.pnlMonth = new System.Windows.Forms.Panel();
            this.lblMonthLowValue = new Core.CLabel();
            this.lblMonthHighValue = new Core.CLabel();
            this.lblMonth = new Core.CLabel();
            this.pnlWeek = new System.Windows.Forms.Panel();
            this.lblWeekLowValue = new Core.CLabel();
            this.lblWeekHighValue = new Core.CLabel();
            this.lblWeek = new Core.CLabel();
            this.pnlHighlightsHeader = new System.Windows.Forms.Panel();
            this.cLabel2 = new Core.CLabel();
            this.lblLowHeader = new Core.CLabel();
            this.lblHighHeader = new Core.CLabel();
            this.pnlTechnicalsContent = new System.Windows.Forms.Panel();
            this.pnl1MonthAvgVol = new System.Windows.Forms.Panel();
            this.lbl1MonthAvgVolValue = new Core.CLabel();
            this.lbl1MonthAvgVol = new Core.CLabel();
            this.pnl1WeekAvgVol = new System.Windows.Forms.Panel();
            this.lbl1WeekAvgVolValue = new Core.CLabel();
            this.lbl1WeekAvgVol = new Core.CLabel();
            this.pnl200DMA = new System.Windows.Forms.Panel();
            this.lbl200DMAValue = new Core.CLabel();
            this.lbl200DMA = new Core.CLabel();
            this.pnl100DMA = new System.Windows.Forms.Panel();
            this.lbl100DMAValue = new Core.CLabel();
            this.lbl100DMA = new Core.CLabel();
            this.pnl50DMA = new System.Windows.Forms.Panel();
            this.lbl50DMAValue = new Core.CLabel();
            this.lbl50DMA = new Core.CLabel();
            this.pnl14DMA = new System.Windows.Forms.Panel();
            this.lbl14DMAValue = new Core.CLabel();
            this.lbl14DMA = new Core.CLabel();
            this.pnlPETTEPS = new System.Windows.Forms.Panel();
            this.lblPETTEPSValue = new Core.CLabel();
            this.lblPETTEPS = new Core.CLabel();
            this.pnlOverviewContent = new System.Windows.Forms.Panel();
            this.pnlMarketCap = new System.Windows.Forms.Panel();
            this.lblMarketCapValue = new Core.CLabel();
            this.lblMarketCap = new Core.CLabel();
            this.pnlFaceValue = new System.Windows.Forms.Panel();
            this.lblFaceValueValue = new Core.CLabel();
            this.lblFaceValue = new Core.CLabel();
            this.pnlISIN = new System.Windows.Forms.Panel();
            this.lblISINValue = new Core.CLabel();
            this.lblISIN = new Core.CLabel();
            this.pnlMainContainer.SuspendLayout();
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
            this.pnlReturns.SuspendLayout();
            this.pnlYTDReturn.SuspendLayout();
            this.pnlOneYearReturn.SuspendLayout();
            this.pnlReturnsHeader.SuspendLayout();
            this.pnlHighlights.SuspendLayout();
            this.pnlAllTime.SuspendLayout();
            this.pnl52Week.SuspendLayout();
            this.pnlMonth.SuspendLayout();
            this.pnlWeek.SuspendLayout();
            this.pnlHighlightsHeader.SuspendLayout();
            this.pnlTechnicalsContent.SuspendLayout();
            this.pnl1MonthAvgVol.SuspendLayout();
            this.pnl1WeekAvgVol.SuspendLayout();
            this.pnl200DMA.SuspendLayout();
            this.pnl100DMA.SuspendLayout();
            this.pnl50DMA.SuspendLayout();
            this.pnl14DMA.SuspendLayout();
            this.pnlPETTEPS.SuspendLayout();
            this.pnlOverviewContent.SuspendLayout();
            this.pnlMarketCap.SuspendLayout();
            this.pnlFaceValue.SuspendLayout();
            this.pnlISIN.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMainContainer
            // 
            this.pnlMainContainer.BackColor = System.Drawing.Color.White;
            this.pnlMainContainer.Controls.Add(this.pnlHeader);
            this.pnlMainContainer.Controls.Add(this.pnlPrice);
            this.pnlMainContainer.Controls.Add(this.pnlDayRange);
            this.pnlMainContainer.Controls.Add(this.pnlOHLC);
            this.pnlMainContainer.Controls.Add(this.pnlBidAsk);
            this.pnlMainContainer.Controls.Add(this.pnlTabs);
            this.pnlMainContainer.Controls.Add(this.pnlReturns);
            this.pnlMainContainer.Controls.Add(this.pnlHighlights);
            this.pnlMainContainer.Controls.Add(this.pnlTechnicalsContent);
            this.pnlMainContainer.Controls.Add(this.pnlOverviewContent);
            this.pnlMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlMainContainer.Name = "pnlMainContainer";
            this.pnlMainContainer.Size = new System.Drawing.Size(482, 1202);
            this.pnlMainContainer.TabIndex = 0;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblSymbol);
            this.pnlHeader.Controls.Add(this.rtbsectorinfo);
            this.pnlHeader.Controls.Add(this.rtbsubsectorinfo);
            this.pnlHeader.Controls.Add(this.btnBse);
            this.pnlHeader.Controls.Add(this.btnpeergroupworkspace);
            this.pnlHeader.Controls.Add(this.lblCompanyName);
            this.pnlHeader.Location = new System.Drawing.Point(12, 4);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(457, 75);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblSymbol.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSymbol.Location = new System.Drawing.Point(2, 5);
            this.lblSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(0, 13);
            this.lblSymbol.TabIndex = 6;
            this.lblSymbol.Click += new System.EventHandler(this.lblSymbol_Click);
            // 
            // rtbsectorinfo
            // 
            this.rtbsectorinfo.BackColor = System.Drawing.Color.White;
            this.rtbsectorinfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbsectorinfo.DetectUrls = false;
            this.rtbsectorinfo.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.rtbsectorinfo.Location = new System.Drawing.Point(5, 40);
            this.rtbsectorinfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.rtbsectorinfo.Name = "rtbsectorinfo";
            this.rtbsectorinfo.ReadOnly = true;
            this.rtbsectorinfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbsectorinfo.Size = new System.Drawing.Size(436, 18);
            this.rtbsectorinfo.TabIndex = 5;
            this.rtbsectorinfo.Text = "";
            // 
            // rtbsubsectorinfo
            // 
            this.rtbsubsectorinfo.BackColor = System.Drawing.Color.White;
            this.rtbsubsectorinfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbsubsectorinfo.DetectUrls = false;
            this.rtbsubsectorinfo.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.rtbsubsectorinfo.Location = new System.Drawing.Point(5, 58);
            this.rtbsubsectorinfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.rtbsubsectorinfo.Name = "rtbsubsectorinfo";
            this.rtbsubsectorinfo.ReadOnly = true;
            this.rtbsubsectorinfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbsubsectorinfo.Size = new System.Drawing.Size(439, 16);
            this.rtbsubsectorinfo.TabIndex = 4;
            this.rtbsubsectorinfo.Text = "";
            // 
            // btnBse
            // 
            this.btnBse.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.btnBse.Location = new System.Drawing.Point(400, 4);
            this.btnBse.Name = "btnBse";
            this.btnBse.Size = new System.Drawing.Size(38, 23);
            this.btnBse.TabIndex = 3;
            this.btnBse.Text = "BSE";
            this.btnBse.UseVisualStyleBackColor = false;
            this.btnBse.Click += new System.EventHandler(this.btnBse_Click);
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
            this.btnpeergroupworkspace.Click += new System.EventHandler(this.btnpeergroupworkspace_Click);
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.lblCompanyName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCompanyName.Location = new System.Drawing.Point(2, 23);
            this.lblCompanyName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(0, 15);
            this.lblCompanyName.TabIndex = 1;
            // 
            // pnlPrice
            // 
            this.pnlPrice.Controls.Add(this.lblTurnover);
            this.pnlPrice.Controls.Add(this.lblqty);
            this.pnlPrice.Controls.Add(this.cLabel4);
            this.pnlPrice.Controls.Add(this.lblPrevClose);
            this.pnlPrice.Controls.Add(this.lblAvgPriceValue);
            this.pnlPrice.Controls.Add(this.lblAvgPrice);
            this.pnlPrice.Controls.Add(this.lblVolumeValue);
            this.pnlPrice.Controls.Add(this.lblVolume);
            this.pnlPrice.Controls.Add(this.pnlChange);
            this.pnlPrice.Controls.Add(this.lblLastTradeTime);
            this.pnlPrice.Controls.Add(this.lblCurrentPrice);
            this.pnlPrice.Location = new System.Drawing.Point(12, 81);
            this.pnlPrice.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlPrice.Name = "pnlPrice";
            this.pnlPrice.Size = new System.Drawing.Size(457, 80);
            this.pnlPrice.TabIndex = 1;
            // 
            // lblTurnover
            // 
            this.lblTurnover.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblTurnover.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTurnover.Location = new System.Drawing.Point(217, 57);
            this.lblTurnover.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTurnover.Name = "lblTurnover";
            this.lblTurnover.Size = new System.Drawing.Size(90, 16);
            this.lblTurnover.TabIndex = 7;
            this.lblTurnover.Text = "0";
            this.lblTurnover.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblqty
            // 
            this.lblqty.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblqty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblqty.Location = new System.Drawing.Point(403, 57);
            this.lblqty.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblqty.Name = "lblqty";
            this.lblqty.Size = new System.Drawing.Size(51, 15);
            this.lblqty.TabIndex = 8;
            this.lblqty.Text = "0";
            this.lblqty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblqty.Click += new System.EventHandler(this.lblqty_Click);
            // 
            // cLabel4
            // 
            this.cLabel4.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.cLabel4.ForeColor = System.Drawing.Color.DimGray;
            this.cLabel4.Location = new System.Drawing.Point(403, 42);
            this.cLabel4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(55, 12);
            this.cLabel4.TabIndex = 7;
            this.cLabel4.Text = "Qty";
            this.cLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPrevClose
            // 
            this.lblPrevClose.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblPrevClose.ForeColor = System.Drawing.Color.DimGray;
            this.lblPrevClose.Location = new System.Drawing.Point(217, 42);
            this.lblPrevClose.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPrevClose.Name = "lblPrevClose";
            this.lblPrevClose.Size = new System.Drawing.Size(72, 13);
            this.lblPrevClose.TabIndex = 3;
            this.lblPrevClose.Text = "Turnover (Cr)";
            this.lblPrevClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAvgPriceValue
            // 
            this.lblAvgPriceValue.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblAvgPriceValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAvgPriceValue.Location = new System.Drawing.Point(308, 57);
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
            this.lblAvgPrice.Location = new System.Drawing.Point(308, 42);
            this.lblAvgPrice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAvgPrice.Name = "lblAvgPrice";
            this.lblAvgPrice.Size = new System.Drawing.Size(60, 14);
            this.lblAvgPrice.TabIndex = 5;
            this.lblAvgPrice.Text = "Avg Price";
            this.lblAvgPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVolumeValue
            // 
            this.lblVolumeValue.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblVolumeValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVolumeValue.Location = new System.Drawing.Point(132, 57);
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
            this.lblVolume.Location = new System.Drawing.Point(132, 42);
            this.lblVolume.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(69, 13);
            this.lblVolume.TabIndex = 3;
            this.lblVolume.Text = "Volume";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlChange
            // 
            this.pnlChange.BackColor = System.Drawing.Color.FromArgb(220, 53, 69);
            this.pnlChange.Controls.Add(this.lblChangeTitle);
            this.pnlChange.Controls.Add(this.lblChangePercent);
            this.pnlChange.Controls.Add(this.lblChangeAmount);
            this.pnlChange.Location = new System.Drawing.Point(6, 41);
            this.pnlChange.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlChange.Name = "pnlChange";
            this.pnlChange.Size = new System.Drawing.Size(113, 36);
            this.pnlChange.TabIndex = 2;
            // 
            // lblChangeTitle
            // 
            this.lblChangeTitle.AutoSize = true;
            this.lblChangeTitle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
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
            this.lblChangePercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.lblChangePercent.ForeColor = System.Drawing.Color.White;
            this.lblChangePercent.Location = new System.Drawing.Point(44, 18);
            this.lblChangePercent.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblChangePercent.Name = "lblChangePercent";
            this.lblChangePercent.Size = new System.Drawing.Size(44, 15);
            this.lblChangePercent.TabIndex = 1;
            this.lblChangePercent.Text = "(-0.00)";
            // 
            // lblChangeAmount
            // 
            this.lblChangeAmount.AutoSize = true;
            this.lblChangeAmount.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.lblChangeAmount.ForeColor = System.Drawing.Color.White;
            this.lblChangeAmount.Location = new System.Drawing.Point(2, 18);
            this.lblChangeAmount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblChangeAmount.Name = "lblChangeAmount";
            this.lblChangeAmount.Size = new System.Drawing.Size(41, 15);
            this.lblChangeAmount.TabIndex = 0;
            this.lblChangeAmount.Text = "0.00%";
            // 
            // lblLastTradeTime
            // 
            this.lblLastTradeTime.AutoSize = true;
            this.lblLastTradeTime.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.lblLastTradeTime.ForeColor = System.Drawing.Color.DimGray;
            this.lblLastTradeTime.Location = new System.Drawing.Point(8, 1);
            this.lblLastTradeTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLastTradeTime.Name = "lblLastTradeTime";
            this.lblLastTradeTime.Size = new System.Drawing.Size(22, 12);
            this.lblLastTradeTime.TabIndex = 1;
            this.lblLastTradeTime.Text = "LTT: ";
            // 
            // lblCurrentPrice
            // 
            this.lblCurrentPrice.AutoSize = true;
            this.lblCurrentPrice.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.lblCurrentPrice.ForeColor = System.Drawing.Color.FromArgb(0, 150, 136);
            this.lblCurrentPrice.Location = new System.Drawing.Point(0, 8);
            this.lblCurrentPrice.Margin = new System.Windows.Forms.Padding(0);
            this.lblCurrentPrice.Name = "lblCurrentPrice";
            this.lblCurrentPrice.Size = new System.Drawing.Size(64, 32);
            this.lblCurrentPrice.TabIndex = 0;
            this.lblCurrentPrice.Text = "0.00";
            // 
            // pnlDayRange
            // 
            this.pnlDayRange.BackColor = System.Drawing.Color.White;
            this.pnlDayRange.Controls.Add(this.dayRangeBar1);
            this.pnlDayRange.Controls.Add(this.tablelayoutpaneldayrange);
            this.pnlDayRange.Controls.Add(this.lblCurrentPriceMarker);
            this.pnlDayRange.Controls.Add(this.lblDayRange);
            this.pnlDayRange.Location = new System.Drawing.Point(12, 166);
            this.pnlDayRange.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlDayRange.Name = "pnlDayRange";
            this.pnlDayRange.Size = new System.Drawing.Size(456, 59);
            this.pnlDayRange.TabIndex = 2;
            // 
            // dayRangeBar1
            // 
            this.dayRangeBar1.BackColor = System.Drawing.Color.White;
            this.dayRangeBar1.Location = new System.Drawing.Point(-1, 9);
            this.dayRangeBar1.LTP = 0F;
            this.dayRangeBar1.Margin = new System.Windows.Forms.Padding(0);
            this.dayRangeBar1.MaxValue = 70F;
            this.dayRangeBar1.MidValue = "0.00 (0.00%)";
            this.dayRangeBar1.MinimumSize = new System.Drawing.Size(150, 80);
            this.dayRangeBar1.MinValue = 0F;
            this.dayRangeBar1.Name = "dayRangeBar1";
            this.dayRangeBar1.Size = new System.Drawing.Size(459, 80);
            this.dayRangeBar1.TabIndex = 7;
            this.dayRangeBar1.Text = "dayRangeBar1";
            this.dayRangeBar1.Tick = "";
            this.dayRangeBar1.Token = 0;
            // 
            // tablelayoutpaneldayrange
            // 
            this.tablelayoutpaneldayrange.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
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
            this.lblDayRangeLow.ForeColor = System.Drawing.Color.Gray;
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
            this.lblDayRangeValue.ForeColor = System.Drawing.Color.FromArgb(0, 150, 136);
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
            this.lblDayRangeHigh.ForeColor = System.Drawing.Color.Gray;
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
            this.lblCurrentPriceMarker.ForeColor = System.Drawing.Color.Gray;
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
            this.lblDayRange.ForeColor = System.Drawing.Color.Gray;
            this.lblDayRange.Location = new System.Drawing.Point(7, -1);
            this.lblDayRange.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDayRange.Name = "lblDayRange";
            this.lblDayRange.Size = new System.Drawing.Size(61, 12);
            this.lblDayRange.TabIndex = 0;
            this.lblDayRange.Text = "DAY RANGE";
            // 
            // pnlOHLC
            // 
            this.pnlOHLC.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pnlOHLC.Controls.Add(this.lbllowercircuitvalue);
            this.pnlOHLC.Controls.Add(this.lbllowercircuit);
            this.pnlOHLC.Controls.Add(this.lbluppercircuitValue);
            this.pnlOHLC.Controls.Add(this.lbluppercircuit);
            this.pnlOHLC.Controls.Add(this.lblPclose);
            this.pnlOHLC.Controls.Add(this.lblOpenValue);
            this.pnlOHLC.Controls.Add(this.lblHigh);
            this.pnlOHLC.Controls.Add(this.lblOpen);
            this.pnlOHLC.Location = new System.Drawing.Point(16, 229);
            this.pnlOHLC.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlOHLC.Name = "pnlOHLC";
            this.pnlOHLC.Size = new System.Drawing.Size(447, 34);
            this.pnlOHLC.TabIndex = 3;
            // 
            // lbllowercircuitvalue
            // 
            this.lbllowercircuitvalue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lbllowercircuitvalue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbllowercircuitvalue.Location = new System.Drawing.Point(360, 16);
            this.lbllowercircuitvalue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbllowercircuitvalue.Name = "lbllowercircuitvalue";
            this.lbllowercircuitvalue.Size = new System.Drawing.Size(81, 14);
            this.lbllowercircuitvalue.TabIndex = 9;
            this.lbllowercircuitvalue.Text = "0.00";
            this.lbllowercircuitvalue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbllowercircuit
            // 
            this.lbllowercircuit.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lbllowercircuit.ForeColor = System.Drawing.Color.DimGray;
            this.lbllowercircuit.Location = new System.Drawing.Point(360, 1);
            this.lbllowercircuit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbllowercircuit.Name = "lbllowercircuit";
            this.lbllowercircuit.Size = new System.Drawing.Size(81, 15);
            this.lbllowercircuit.TabIndex = 8;
            this.lbllowercircuit.Text = "Lower Circuit";
            this.lbllowercircuit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbluppercircuitValue
            // 
            this.lbluppercircuitValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lbluppercircuitValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbluppercircuitValue.Location = new System.Drawing.Point(227, 16);
            this.lbluppercircuitValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbluppercircuitValue.Name = "lbluppercircuitValue";
            this.lbluppercircuitValue.Size = new System.Drawing.Size(81, 14);
            this.lbluppercircuitValue.TabIndex = 7;
            this.lbluppercircuitValue.Text = "0.00";
            this.lbluppercircuitValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbluppercircuit
            // 
            this.lbluppercircuit.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lbluppercircuit.ForeColor = System.Drawing.Color.DimGray;
            this.lbluppercircuit.Location = new System.Drawing.Point(227, 1);
            this.lbluppercircuit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbluppercircuit.Name = "lbluppercircuit";
            this.lbluppercircuit.Size = new System.Drawing.Size(101, 15);
            this.lbluppercircuit.TabIndex = 6;
            this.lbluppercircuit.Text = "Upper Circuit";
            this.lbluppercircuit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPclose
            // 
            this.lblPclose.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblPclose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPclose.Location = new System.Drawing.Point(110, 16);
            this.lblPclose.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPclose.Name = "lblPclose";
            this.lblPclose.Size = new System.Drawing.Size(81, 14);
            this.lblPclose.TabIndex = 5;
            this.lblPclose.Text = "0.00";
            this.lblPclose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOpenValue
            // 
            this.lblOpenValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblOpenValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOpenValue.Location = new System.Drawing.Point(8, 16);
            this.lblOpenValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOpenValue.Name = "lblOpenValue";
            this.lblOpenValue.Size = new System.Drawing.Size(72, 14);
            this.lblOpenValue.TabIndex = 4;
            this.lblOpenValue.Text = "0.00";
            this.lblOpenValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHigh
            // 
            this.lblHigh.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblHigh.ForeColor = System.Drawing.Color.DimGray;
            this.lblHigh.Location = new System.Drawing.Point(110, 1);
            this.lblHigh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.Size = new System.Drawing.Size(71, 13);
            this.lblHigh.TabIndex = 1;
            this.lblHigh.Text = "P . Close";
            this.lblHigh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOpen
            // 
            this.lblOpen.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblOpen.ForeColor = System.Drawing.Color.DimGray;
            this.lblOpen.Location = new System.Drawing.Point(8, 1);
            this.lblOpen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(71, 15);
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
            this.pnlBidAsk.Location = new System.Drawing.Point(12, 265);
            this.pnlBidAsk.Margin = new System.Windows.Forms.Padding(1);
            this.pnlBidAsk.Name = "pnlBidAsk";
            this.pnlBidAsk.Size = new System.Drawing.Size(457, 111);
            this.pnlBidAsk.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.cPanel6);
            this.panel1.Controls.Add(this.cPanel5);
            this.panel1.Controls.Add(this.cPanel4);
            this.panel1.Location = new System.Drawing.Point(0, 66);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(456, 45);
            this.panel1.TabIndex = 2;
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.cPanel6.Controls.Add(this.lblTotalAskLabel);
            this.cPanel6.Controls.Add(this.lblTotalAskValue);
            this.cPanel6.Location = new System.Drawing.Point(259, 3);
            this.cPanel6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel6.Name = "cPanel6";
            this.cPanel6.Size = new System.Drawing.Size(191, 38);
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
            this.lblTotalAskValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTotalAskValue.Location = new System.Drawing.Point(17, 18);
            this.lblTotalAskValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotalAskValue.Name = "lblTotalAskValue";
            this.lblTotalAskValue.Size = new System.Drawing.Size(165, 14);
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
            this.lblRatioValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRatioValue.Location = new System.Drawing.Point(21, 22);
            this.lblRatioValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRatioValue.Name = "lblRatioValue";
            this.lblRatioValue.Size = new System.Drawing.Size(31, 13);
            this.lblRatioValue.TabIndex = 19;
            this.lblRatioValue.Text = "0.00";
            this.lblRatioValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.cPanel4.Controls.Add(this.lblTotalBidLabel);
            this.cPanel4.Controls.Add(this.lblTotalBidValue);
            this.cPanel4.Location = new System.Drawing.Point(5, 3);
            this.cPanel4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new System.Drawing.Size(180, 38);
            this.cPanel4.TabIndex = 16;
            // 
            // lblTotalBidLabel
            // 
            this.lblTotalBidLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblTotalBidLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblTotalBidLabel.Location = new System.Drawing.Point(68, 4);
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
            this.lblTotalBidValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTotalBidValue.Location = new System.Drawing.Point(2, 18);
            this.lblTotalBidValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotalBidValue.Name = "lblTotalBidValue";
            this.lblTotalBidValue.Size = new System.Drawing.Size(160, 14);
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
            this.cPanel2.Location = new System.Drawing.Point(187, 17);
            this.cPanel2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(71, 44);
            this.cPanel2.TabIndex = 7;
            // 
            // cLabel1
            // 
            this.cLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cLabel1.Location = new System.Drawing.Point(-1, 14);
            this.cLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(71, 12);
            this.cLabel1.TabIndex = 5;
            this.cLabel1.Text = "0.00";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBidsOrdersLabel
            // 
            this.lblBidsOrdersLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBidsOrdersLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblBidsOrdersLabel.Location = new System.Drawing.Point(2, -2);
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
            this.lblBidsOrdersValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBidsOrdersValue.Location = new System.Drawing.Point(2, 26);
            this.lblBidsOrdersValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBidsOrdersValue.Name = "lblBidsOrdersValue";
            this.lblBidsOrdersValue.Size = new System.Drawing.Size(67, 20);
            this.lblBidsOrdersValue.TabIndex = 4;
            this.lblBidsOrdersValue.Text = "0.00";
            this.lblBidsOrdersValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlBidAskData
            // 
            this.pnlBidAskData.BackColor = System.Drawing.Color.White;
            this.pnlBidAskData.Controls.Add(this.cPanel3);
            this.pnlBidAskData.Controls.Add(this.cPanel1);
            this.pnlBidAskData.Location = new System.Drawing.Point(0, 17);
            this.pnlBidAskData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlBidAskData.Name = "pnlBidAskData";
            this.pnlBidAskData.Size = new System.Drawing.Size(450, 45);
            this.pnlBidAskData.TabIndex = 1;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.cPanel3.Controls.Add(this.lblBestAskLabel);
            this.cPanel3.Controls.Add(this.lblBestAskValue);
            this.cPanel3.Location = new System.Drawing.Point(260, 3);
            this.cPanel3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(190, 38);
            this.cPanel3.TabIndex = 8;
            // 
            // lblBestAskLabel
            // 
            this.lblBestAskLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBestAskLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblBestAskLabel.Location = new System.Drawing.Point(15, 4);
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
            this.lblBestAskValue.ForeColor = System.Drawing.SystemColors.ControlText;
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
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.cPanel1.Controls.Add(this.lblBaseBidLabel);
            this.cPanel1.Controls.Add(this.lblBaseBidValue);
            this.cPanel1.Location = new System.Drawing.Point(5, 3);
            this.cPanel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(180, 38);
            this.cPanel1.TabIndex = 6;
            // 
            // lblBaseBidLabel
            // 
            this.lblBaseBidLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBaseBidLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBaseBidLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblBaseBidLabel.Location = new System.Drawing.Point(68, 4);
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
            this.lblBaseBidValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBaseBidValue.Location = new System.Drawing.Point(57, 16);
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
            this.lblBidAskSnapshot.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblBidAskSnapshot.ForeColor = System.Drawing.Color.Gray;
            this.lblBidAskSnapshot.Location = new System.Drawing.Point(5, 4);
            this.lblBidAskSnapshot.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBidAskSnapshot.Name = "lblBidAskSnapshot";
            this.lblBidAskSnapshot.Size = new System.Drawing.Size(111, 13);
            this.lblBidAskSnapshot.TabIndex = 0;
            this.lblBidAskSnapshot.Text = "BID-ASK SNAPSHOT";
            // 
            // pnlTabs
            // 
            this.pnlTabs.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.pnlTabs.Controls.Add(this.lblOverview);
            this.pnlTabs.Controls.Add(this.lblTechnicals);
            this.pnlTabs.Controls.Add(this.lblPerformance);
            this.pnlTabs.Controls.Add(this.pnlPerformanceIndicator);
            this.pnlTabs.Controls.Add(this.pnlTechnicalsIndicator);
            this.pnlTabs.Controls.Add(this.pnlOverviewIndicator);
            this.pnlTabs.Location = new System.Drawing.Point(0, 379);
            this.pnlTabs.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Size = new System.Drawing.Size(482, 20);
            this.pnlTabs.TabIndex = 6;
            // 
            // lblOverview
            // 
            this.lblOverview.AutoSize = true;
            this.lblOverview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOverview.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblOverview.ForeColor = System.Drawing.Color.DimGray;
            this.lblOverview.Location = new System.Drawing.Point(217, 2);
            this.lblOverview.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOverview.Name = "lblOverview";
            this.lblOverview.Size = new System.Drawing.Size(62, 15);
            this.lblOverview.TabIndex = 2;
            this.lblOverview.Text = "Overview";
            this.lblOverview.Click += new System.EventHandler(this.Tab_Click);
            // 
            // lblTechnicals
            // 
            this.lblTechnicals.AutoSize = true;
            this.lblTechnicals.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTechnicals.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblTechnicals.ForeColor = System.Drawing.Color.DimGray;
            this.lblTechnicals.Location = new System.Drawing.Point(122, 2);
            this.lblTechnicals.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTechnicals.Name = "lblTechnicals";
            this.lblTechnicals.Size = new System.Drawing.Size(63, 15);
            this.lblTechnicals.TabIndex = 1;
            this.lblTechnicals.Text = "Technicals";
            this.lblTechnicals.Click += new System.EventHandler(this.Tab_Click);
            // 
            // lblPerformance
            // 
            this.lblPerformance.AutoSize = true;
            this.lblPerformance.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPerformance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblPerformance.ForeColor = System.Drawing.Color.DimGray;
            this.lblPerformance.Location = new System.Drawing.Point(23, 2);
            this.lblPerformance.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPerformance.Name = "lblPerformance";
            this.lblPerformance.Size = new System.Drawing.Size(80, 15);
            this.lblPerformance.TabIndex = 0;
            this.lblPerformance.Text = "Performance";
            this.lblPerformance.Click += new System.EventHandler(this.Tab_Click);
            // 
            // pnlPerformanceIndicator
            // 
            this.pnlPerformanceIndicator.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.pnlPerformanceIndicator.Location = new System.Drawing.Point(25, 17);
            this.pnlPerformanceIndicator.Name = "pnlPerformanceIndicator";
            this.pnlPerformanceIndicator.Size = new System.Drawing.Size(80, 3);
            this.pnlPerformanceIndicator.TabIndex = 1;
            // 
            // pnlTechnicalsIndicator
            // 
            this.pnlTechnicalsIndicator.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.pnlTechnicalsIndicator.Location = new System.Drawing.Point(125, 17);
            this.pnlTechnicalsIndicator.Name = "pnlTechnicalsIndicator";
            this.pnlTechnicalsIndicator.Size = new System.Drawing.Size(60, 3);
            this.pnlTechnicalsIndicator.TabIndex = 2;
            this.pnlTechnicalsIndicator.Visible = false;
            // 
            // pnlOverviewIndicator
            // 
            this.pnlOverviewIndicator.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.pnlOverviewIndicator.Location = new System.Drawing.Point(221, 17);
            this.pnlOverviewIndicator.Name = "pnlOverviewIndicator";
            this.pnlOverviewIndicator.Size = new System.Drawing.Size(60, 3);
            this.pnlOverviewIndicator.TabIndex = 3;
            this.pnlOverviewIndicator.Visible = false;
            // 
            // pnlReturns
            // 
            this.pnlReturns.BackColor = System.Drawing.Color.White;
            this.pnlReturns.Controls.Add(this.pnlYTDReturn);
            this.pnlReturns.Controls.Add(this.pnlOneYearReturn);
            this.pnlReturns.Controls.Add(this.pnlReturnsHeader);
            this.pnlReturns.Location = new System.Drawing.Point(11, 405);
            this.pnlReturns.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlReturns.Name = "pnlReturns";
            this.pnlReturns.Size = new System.Drawing.Size(457, 63);
            this.pnlReturns.TabIndex = 3;
            this.pnlReturns.Visible = false;
            // 
            // pnlYTDReturn
            // 
            this.pnlYTDReturn.BackColor = System.Drawing.Color.White;
            this.pnlYTDReturn.Controls.Add(this.lblYTDReturnValue);
            this.pnlYTDReturn.Controls.Add(this.lblYTDReturn);
            this.pnlYTDReturn.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.pnlYTDReturn.Location = new System.Drawing.Point(7, 43);
            this.pnlYTDReturn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlYTDReturn.Name = "pnlYTDReturn";
            this.pnlYTDReturn.Size = new System.Drawing.Size(445, 20);
            this.pnlYTDReturn.TabIndex = 2;
            // 
            // lblYTDReturnValue
            // 
            this.lblYTDReturnValue.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblYTDReturnValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblYTDReturnValue.Location = new System.Drawing.Point(356, 3);
            this.lblYTDReturnValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblYTDReturnValue.Name = "lblYTDReturnValue";
            this.lblYTDReturnValue.Size = new System.Drawing.Size(55, 11);
            this.lblYTDReturnValue.TabIndex = 1;
            this.lblYTDReturnValue.Text = "0";
            this.lblYTDReturnValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblYTDReturn
            // 
            this.lblYTDReturn.AutoSize = true;
            this.lblYTDReturn.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblYTDReturn.ForeColor = System.Drawing.Color.DimGray;
            this.lblYTDReturn.Location = new System.Drawing.Point(2, 3);
            this.lblYTDReturn.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblYTDReturn.Name = "lblYTDReturn";
            this.lblYTDReturn.Size = new System.Drawing.Size(103, 13);
            this.lblYTDReturn.TabIndex = 0;
            this.lblYTDReturn.Text = "Year to Date return";
            // 
            // pnlOneYearReturn
            // 
            this.pnlOneYearReturn.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlOneYearReturn.Controls.Add(this.lblOneYearReturnValue);
            this.pnlOneYearReturn.Controls.Add(this.lblOneYearReturn);
            this.pnlOneYearReturn.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.pnlOneYearReturn.Location = new System.Drawing.Point(7, 23);
            this.pnlOneYearReturn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlOneYearReturn.Name = "pnlOneYearReturn";
            this.pnlOneYearReturn.Size = new System.Drawing.Size(445, 20);
            this.pnlOneYearReturn.TabIndex = 1;
            // 
            // lblOneYearReturnValue
            // 
            this.lblOneYearReturnValue.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblOneYearReturnValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOneYearReturnValue.Location = new System.Drawing.Point(356, 3);
            this.lblOneYearReturnValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOneYearReturnValue.Name = "lblOneYearReturnValue";
            this.lblOneYearReturnValue.Size = new System.Drawing.Size(55, 11);
            this.lblOneYearReturnValue.TabIndex = 1;
            this.lblOneYearReturnValue.Text = "0";
            this.lblOneYearReturnValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblOneYearReturn
            // 
            this.lblOneYearReturn.AutoSize = true;
            this.lblOneYearReturn.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblOneYearReturn.ForeColor = System.Drawing.Color.DimGray;
            this.lblOneYearReturn.Location = new System.Drawing.Point(2, 3);
            this.lblOneYearReturn.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOneYearReturn.Name = "lblOneYearReturn";
            this.lblOneYearReturn.Size = new System.Drawing.Size(88, 13);
            this.lblOneYearReturn.TabIndex = 0;
            this.lblOneYearReturn.Text = "One year return";
            // 
            // pnlReturnsHeader
            // 
            this.pnlReturnsHeader.Controls.Add(this.lblReturns);
            this.pnlReturnsHeader.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.pnlReturnsHeader.Location = new System.Drawing.Point(7, 3);
            this.pnlReturnsHeader.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlReturnsHeader.Name = "pnlReturnsHeader";
            this.pnlReturnsHeader.Size = new System.Drawing.Size(445, 16);
            this.pnlReturnsHeader.TabIndex = 0;
            // 
            // lblReturns
            // 
            this.lblReturns.AutoSize = true;
            this.lblReturns.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblReturns.ForeColor = System.Drawing.Color.DimGray;
            this.lblReturns.Location = new System.Drawing.Point(1, 0);
            this.lblReturns.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblReturns.Name = "lblReturns";
            this.lblReturns.Size = new System.Drawing.Size(47, 13);
            this.lblReturns.TabIndex = 0;
            this.lblReturns.Text = "Returns";
            // 
            // pnlHighlights
            // 
            this.pnlHighlights.BackColor = System.Drawing.Color.White;
            this.pnlHighlights.Controls.Add(this.pnlAllTime);
            this.pnlHighlights.Controls.Add(this.pnl52Week);
            this.pnlHighlights.Controls.Add(this.pnlMonth);
            this.pnlHighlights.Controls.Add(this.pnlWeek);
            this.pnlHighlights.Controls.Add(this.pnlHighlightsHeader);
            this.pnlHighlights.Location = new System.Drawing.Point(11, 476);
            this.pnlHighlights.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlHighlights.Name = "pnlHighlights";
            this.pnlHighlights.Size = new System.Drawing.Size(458, 149);
            this.pnlHighlights.TabIndex = 2;
            this.pnlHighlights.Visible = false;
            // 
            // pnlAllTime
            // 
            this.pnlAllTime.BackColor = System.Drawing.Color.White;
            this.pnlAllTime.Controls.Add(this.lblAllTimeLowDate);
            this.pnlAllTime.Controls.Add(this.lblAllTimeHighDate);
            this.pnlAllTime.Controls.Add(this.lblAllTimeLowValue);
            this.pnlAllTime.Controls.Add(this.lblAllTimeHighValue);
            this.pnlAllTime.Controls.Add(this.lblAllTime);
            this.pnlAllTime.Location = new System.Drawing.Point(5, 105);
            this.pnlAllTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlAllTime.Name = "pnlAllTime";
            this.pnlAllTime.Size = new System.Drawing.Size(445, 36);
            this.pnlAllTime.TabIndex = 4;
            // 
            // lblAllTimeLowDate
            // 
            this.lblAllTimeLowDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAllTimeLowDate.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.lblAllTimeLowDate.ForeColor = System.Drawing.Color.DimGray;
            this.lblAllTimeLowDate.Location = new System.Drawing.Point(339, 4);
            this.lblAllTimeLowDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAllTimeLowDate.Name = "lblAllTimeLowDate";
            this.lblAllTimeLowDate.Size = new System.Drawing.Size(72, 14);
            this.lblAllTimeLowDate.TabIndex = 4;
            this.lblAllTimeLowDate.Text = "30/03/2025";
            this.lblAllTimeLowDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAllTimeHighDate
            // 
            this.lblAllTimeHighDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAllTimeHighDate.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.lblAllTimeHighDate.ForeColor = System.Drawing.Color.DimGray;
            this.lblAllTimeHighDate.Location = new System.Drawing.Point(201, 4);
            this.lblAllTimeHighDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAllTimeHighDate.Name = "lblAllTimeHighDate";
            this.lblAllTimeHighDate.Size = new System.Drawing.Size(70, 14);
            this.lblAllTimeHighDate.TabIndex = 3;
            this.lblAllTimeHighDate.Text = "30/03/2025";
            this.lblAllTimeHighDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAllTimeLowValue
            // 
            this.lblAllTimeLowValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAllTimeLowValue.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblAllTimeLowValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAllTimeLowValue.Location = new System.Drawing.Point(339, 19);
            this.lblAllTimeLowValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAllTimeLowValue.Name = "lblAllTimeLowValue";
            this.lblAllTimeLowValue.Size = new System.Drawing.Size(72, 11);
            this.lblAllTimeLowValue.TabIndex = 2;
            this.lblAllTimeLowValue.Text = "0";
            this.lblAllTimeLowValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAllTimeHighValue
            // 
            this.lblAllTimeHighValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAllTimeHighValue.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblAllTimeHighValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAllTimeHighValue.Location = new System.Drawing.Point(201, 19);
            this.lblAllTimeHighValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAllTimeHighValue.Name = "lblAllTimeHighValue";
            this.lblAllTimeHighValue.Size = new System.Drawing.Size(70, 11);
            this.lblAllTimeHighValue.TabIndex = 1;
            this.lblAllTimeHighValue.Text = "0";
            this.lblAllTimeHighValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAllTime
            // 
            this.lblAllTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAllTime.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblAllTime.ForeColor = System.Drawing.Color.DimGray;
            this.lblAllTime.Location = new System.Drawing.Point(2, 2);
            this.lblAllTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAllTime.Name = "lblAllTime";
            this.lblAllTime.Size = new System.Drawing.Size(45, 30);
            this.lblAllTime.TabIndex = 0;
            this.lblAllTime.Text = "All time";
            this.lblAllTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnl52Week
            // 
            this.pnl52Week.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnl52Week.Controls.Add(this.lbl52WeekLowDate);
            this.pnl52Week.Controls.Add(this.lbl52WeekHighDate);
            this.pnl52Week.Controls.Add(this.lbl52WeekLowValue);
            this.pnl52Week.Controls.Add(this.lbl52WeekHighValue);
            this.pnl52Week.Controls.Add(this.lbl52Week);
            this.pnl52Week.Location = new System.Drawing.Point(5, 69);
            this.pnl52Week.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnl52Week.Name = "pnl52Week";
            this.pnl52Week.Size = new System.Drawing.Size(445, 36);
            this.pnl52Week.TabIndex = 3;
            // 
            // lbl52WeekLowDate
            // 
            this.lbl52WeekLowDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl52WeekLowDate.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.lbl52WeekLowDate.ForeColor = System.Drawing.Color.DimGray;
            this.lbl52WeekLowDate.Location = new System.Drawing.Point(340, 4);
            this.lbl52WeekLowDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl52WeekLowDate.Name = "lbl52WeekLowDate";
            this.lbl52WeekLowDate.Size = new System.Drawing.Size(72, 15);
            this.lbl52WeekLowDate.TabIndex = 4;
            this.lbl52WeekLowDate.Text = "30/03/2025";
            this.lbl52WeekLowDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl52WeekHighDate
            // 
            this.lbl52WeekHighDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl52WeekHighDate.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.lbl52WeekHighDate.ForeColor = System.Drawing.Color.DimGray;
            this.lbl52WeekHighDate.Location = new System.Drawing.Point(202, 4);
            this.lbl52WeekHighDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl52WeekHighDate.Name = "lbl52WeekHighDate";
            this.lbl52WeekHighDate.Size = new System.Drawing.Size(70, 15);
            this.lbl52WeekHighDate.TabIndex = 3;
            this.lbl52WeekHighDate.Text = "30/03/2025";
            this.lbl52WeekHighDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl52WeekLowValue
            // 
            this.lbl52WeekLowValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl52WeekLowValue.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lbl52WeekLowValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl52WeekLowValue.Location = new System.Drawing.Point(350, 19);
            this.lbl52WeekLowValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl52WeekLowValue.Name = "lbl52WeekLowValue";
            this.lbl52WeekLowValue.Size = new System.Drawing.Size(62, 11);
            this.lbl52WeekLowValue.TabIndex = 2;
            this.lbl52WeekLowValue.Text = "0";
            this.lbl52WeekLowValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl52WeekHighValue
            // 
            this.lbl52WeekHighValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl52WeekHighValue.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lbl52WeekHighValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl52WeekHighValue.Location = new System.Drawing.Point(202, 19);
            this.lbl52WeekHighValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl52WeekHighValue.Name = "lbl52WeekHighValue";
            this.lbl52WeekHighValue.Size = new System.Drawing.Size(70, 11);
            this.lbl52WeekHighValue.TabIndex = 1;
            this.lbl52WeekHighValue.Text = "0";
            this.lbl52WeekHighValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl52Week
            // 
            this.lbl52Week.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl52Week.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl52Week.ForeColor = System.Drawing.Color.DimGray;
            this.lbl52Week.Location = new System.Drawing.Point(2, 2);
            this.lbl52Week.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl52Week.Name = "lbl52Week";
            this.lbl52Week.Size = new System.Drawing.Size(51, 30);
            this.lbl52Week.TabIndex = 0;
            this.lbl52Week.Text = "52 Week";
            this.lbl52Week.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMonth
            // 
            this.pnlMonth.BackColor = System.Drawing.Color.White;
            this.pnlMonth.Controls.Add(this.lblMonthLowValue);
            this.pnlMonth.Controls.Add(this.lblMonthHighValue);
            this.pnlMonth.Controls.Add(this.lblMonth);
            this.pnlMonth.Location = new System.Drawing.Point(5, 47);
            this.pnlMonth.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlMonth.Name = "pnlMonth";
            this.pnlMonth.Size = new System.Drawing.Size(445, 22);
            this.pnlMonth.TabIndex = 2;
            // 
            // lblMonthLowValue
            // 
            this.lblMonthLowValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMonthLowValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblMonthLowValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMonthLowValue.Location = new System.Drawing.Point(346, 4);
            this.lblMonthLowValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMonthLowValue.Name = "lblMonthLowValue";
            this.lblMonthLowValue.Size = new System.Drawing.Size(65, 11);
            this.lblMonthLowValue.TabIndex = 2;
            this.lblMonthLowValue.Text = "0";
            this.lblMonthLowValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMonthHighValue
            // 
            this.lblMonthHighValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMonthHighValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblMonthHighValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMonthHighValue.Location = new System.Drawing.Point(202, 4);
            this.lblMonthHighValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMonthHighValue.Name = "lblMonthHighValue";
            this.lblMonthHighValue.Size = new System.Drawing.Size(70, 11);
            this.lblMonthHighValue.TabIndex = 1;
            this.lblMonthHighValue.Text = "0";
            this.lblMonthHighValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMonth
            // 
            this.lblMonth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMonth.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblMonth.ForeColor = System.Drawing.Color.DimGray;
            this.lblMonth.Location = new System.Drawing.Point(2, 4);
            this.lblMonth.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(51, 13);
            this.lblMonth.TabIndex = 0;
            this.lblMonth.Text = "1 Month";
            this.lblMonth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlWeek
            // 
            this.pnlWeek.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlWeek.Controls.Add(this.lblWeekLowValue);
            this.pnlWeek.Controls.Add(this.lblWeekHighValue);
            this.pnlWeek.Controls.Add(this.lblWeek);
            this.pnlWeek.Location = new System.Drawing.Point(5, 25);
            this.pnlWeek.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlWeek.Name = "pnlWeek";
            this.pnlWeek.Size = new System.Drawing.Size(445, 22);
            this.pnlWeek.TabIndex = 1;
            // 
            // lblWeekLowValue
            // 
            this.lblWeekLowValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWeekLowValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblWeekLowValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWeekLowValue.Location = new System.Drawing.Point(346, 4);
            this.lblWeekLowValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblWeekLowValue.Name = "lblWeekLowValue";
            this.lblWeekLowValue.Size = new System.Drawing.Size(65, 11);
            this.lblWeekLowValue.TabIndex = 2;
            this.lblWeekLowValue.Text = "0";
            this.lblWeekLowValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblWeekHighValue
            // 
            this.lblWeekHighValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWeekHighValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblWeekHighValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWeekHighValue.Location = new System.Drawing.Point(202, 4);
            this.lblWeekHighValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblWeekHighValue.Name = "lblWeekHighValue";
            this.lblWeekHighValue.Size = new System.Drawing.Size(70, 11);
            this.lblWeekHighValue.TabIndex = 1;
            this.lblWeekHighValue.Text = "0";
            this.lblWeekHighValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblWeek
            // 
            this.lblWeek.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWeek.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblWeek.ForeColor = System.Drawing.Color.DimGray;
            this.lblWeek.Location = new System.Drawing.Point(2, 2);
            this.lblWeek.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblWeek.Name = "lblWeek";
            this.lblWeek.Size = new System.Drawing.Size(45, 11);
            this.lblWeek.TabIndex = 0;
            this.lblWeek.Text = "1 Week";
            this.lblWeek.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlHighlightsHeader
            // 
            this.pnlHighlightsHeader.Controls.Add(this.cLabel2);
            this.pnlHighlightsHeader.Controls.Add(this.lblLowHeader);
            this.pnlHighlightsHeader.Controls.Add(this.lblHighHeader);
            this.pnlHighlightsHeader.Location = new System.Drawing.Point(5, 3);
            this.pnlHighlightsHeader.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlHighlightsHeader.Name = "pnlHighlightsHeader";
            this.pnlHighlightsHeader.Size = new System.Drawing.Size(445, 22);
            this.pnlHighlightsHeader.TabIndex = 0;
            // 
            // cLabel2
            // 
            this.cLabel2.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this.cLabel2.ForeColor = System.Drawing.Color.DimGray;
            this.cLabel2.Location = new System.Drawing.Point(1, 5);
            this.cLabel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(70, 11);
            this.cLabel2.TabIndex = 3;
            this.cLabel2.Text = "PERIOD";
            // 
            // lblLowHeader
            // 
            this.lblLowHeader.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this.lblLowHeader.ForeColor = System.Drawing.Color.DimGray;
            this.lblLowHeader.Location = new System.Drawing.Point(363, 5);
            this.lblLowHeader.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLowHeader.Name = "lblLowHeader";
            this.lblLowHeader.Size = new System.Drawing.Size(48, 11);
            this.lblLowHeader.TabIndex = 2;
            this.lblLowHeader.Text = "LOW";
            this.lblLowHeader.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHighHeader
            // 
            this.lblHighHeader.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this.lblHighHeader.ForeColor = System.Drawing.Color.DimGray;
            this.lblHighHeader.Location = new System.Drawing.Point(203, 5);
            this.lblHighHeader.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHighHeader.Name = "lblHighHeader";
            this.lblHighHeader.Size = new System.Drawing.Size(70, 11);
            this.lblHighHeader.TabIndex = 1;
            this.lblHighHeader.Text = "HIGH";
            this.lblHighHeader.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlTechnicalsContent
            // 
            this.pnlTechnicalsContent.BackColor = System.Drawing.Color.White;
            this.pnlTechnicalsContent.Controls.Add(this.pnl1MonthAvgVol);
            this.pnlTechnicalsContent.Controls.Add(this.pnl1WeekAvgVol);
            this.pnlTechnicalsContent.Controls.Add(this.pnl200DMA);
            this.pnlTechnicalsContent.Controls.Add(this.pnl100DMA);
            this.pnlTechnicalsContent.Controls.Add(this.pnl50DMA);
            this.pnlTechnicalsContent.Controls.Add(this.pnl14DMA);
            this.pnlTechnicalsContent.Controls.Add(this.pnlPETTEPS);
            this.pnlTechnicalsContent.Location = new System.Drawing.Point(11, 707);
            this.pnlTechnicalsContent.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlTechnicalsContent.Name = "pnlTechnicalsContent";
            this.pnlTechnicalsContent.Size = new System.Drawing.Size(458, 167);
            this.pnlTechnicalsContent.TabIndex = 0;
            // 
            // pnl1MonthAvgVol
            // 
            this.pnl1MonthAvgVol.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.pnl1MonthAvgVol.Controls.Add(this.lbl1MonthAvgVolValue);
            this.pnl1MonthAvgVol.Controls.Add(this.lbl1MonthAvgVol);
            this.pnl1MonthAvgVol.Location = new System.Drawing.Point(5, 137);
            this.pnl1MonthAvgVol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnl1MonthAvgVol.Name = "pnl1MonthAvgVol";
            this.pnl1MonthAvgVol.Size = new System.Drawing.Size(445, 24);
            this.pnl1MonthAvgVol.TabIndex = 6;
            // 
            // lbl1MonthAvgVolValue
            // 
            this.lbl1MonthAvgVolValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl1MonthAvgVolValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl1MonthAvgVolValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl1MonthAvgVolValue.Location = new System.Drawing.Point(281, 1);
            this.lbl1MonthAvgVolValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl1MonthAvgVolValue.Name = "lbl1MonthAvgVolValue";
            this.lbl1MonthAvgVolValue.Size = new System.Drawing.Size(130, 18);
            this.lbl1MonthAvgVolValue.TabIndex = 1;
            this.lbl1MonthAvgVolValue.Text = "0";
            this.lbl1MonthAvgVolValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl1MonthAvgVol
            // 
            this.lbl1MonthAvgVol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl1MonthAvgVol.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl1MonthAvgVol.ForeColor = System.Drawing.Color.DimGray;
            this.lbl1MonthAvgVol.Location = new System.Drawing.Point(2, 1);
            this.lbl1MonthAvgVol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl1MonthAvgVol.Name = "lbl1MonthAvgVol";
            this.lbl1MonthAvgVol.Size = new System.Drawing.Size(145, 18);
            this.lbl1MonthAvgVol.TabIndex = 0;
            this.lbl1MonthAvgVol.Text = "1 Month average volume";
            this.lbl1MonthAvgVol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnl1WeekAvgVol
            // 
            this.pnl1WeekAvgVol.BackColor = System.Drawing.Color.White;
            this.pnl1WeekAvgVol.Controls.Add(this.lbl1WeekAvgVolValue);
            this.pnl1WeekAvgVol.Controls.Add(this.lbl1WeekAvgVol);
            this.pnl1WeekAvgVol.Location = new System.Drawing.Point(5, 115);
            this.pnl1WeekAvgVol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnl1WeekAvgVol.Name = "pnl1WeekAvgVol";
            this.pnl1WeekAvgVol.Size = new System.Drawing.Size(445, 24);
            this.pnl1WeekAvgVol.TabIndex = 5;
            // 
            // lbl1WeekAvgVolValue
            // 
            this.lbl1WeekAvgVolValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl1WeekAvgVolValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl1WeekAvgVolValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl1WeekAvgVolValue.Location = new System.Drawing.Point(281, 1);
            this.lbl1WeekAvgVolValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl1WeekAvgVolValue.Name = "lbl1WeekAvgVolValue";
            this.lbl1WeekAvgVolValue.Size = new System.Drawing.Size(130, 18);
            this.lbl1WeekAvgVolValue.TabIndex = 1;
            this.lbl1WeekAvgVolValue.Text = "0";
            this.lbl1WeekAvgVolValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl1WeekAvgVol
            // 
            this.lbl1WeekAvgVol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl1WeekAvgVol.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl1WeekAvgVol.ForeColor = System.Drawing.Color.DimGray;
            this.lbl1WeekAvgVol.Location = new System.Drawing.Point(2, 1);
            this.lbl1WeekAvgVol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl1WeekAvgVol.Name = "lbl1WeekAvgVol";
            this.lbl1WeekAvgVol.Size = new System.Drawing.Size(135, 18);
            this.lbl1WeekAvgVol.TabIndex = 0;
            this.lbl1WeekAvgVol.Text = "1 Week average volume";
            this.lbl1WeekAvgVol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnl200DMA
            // 
            this.pnl200DMA.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.pnl200DMA.Controls.Add(this.lbl200DMAValue);
            this.pnl200DMA.Controls.Add(this.lbl200DMA);
            this.pnl200DMA.Location = new System.Drawing.Point(5, 93);
            this.pnl200DMA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnl200DMA.Name = "pnl200DMA";
            this.pnl200DMA.Size = new System.Drawing.Size(445, 24);
            this.pnl200DMA.TabIndex = 4;
            // 
            // lbl200DMAValue
            // 
            this.lbl200DMAValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl200DMAValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl200DMAValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl200DMAValue.Location = new System.Drawing.Point(281, 1);
            this.lbl200DMAValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl200DMAValue.Name = "lbl200DMAValue";
            this.lbl200DMAValue.Size = new System.Drawing.Size(130, 18);
            this.lbl200DMAValue.TabIndex = 1;
            this.lbl200DMAValue.Text = "0";
            this.lbl200DMAValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl200DMA
            // 
            this.lbl200DMA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl200DMA.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl200DMA.ForeColor = System.Drawing.Color.DimGray;
            this.lbl200DMA.Location = new System.Drawing.Point(2, 1);
            this.lbl200DMA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl200DMA.Name = "lbl200DMA";
            this.lbl200DMA.Size = new System.Drawing.Size(135, 18);
            this.lbl200DMA.TabIndex = 0;
            this.lbl200DMA.Text = "200 DMA";
            this.lbl200DMA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnl100DMA
            // 
            this.pnl100DMA.BackColor = System.Drawing.Color.White;
            this.pnl100DMA.Controls.Add(this.lbl100DMAValue);
            this.pnl100DMA.Controls.Add(this.lbl100DMA);
            this.pnl100DMA.Location = new System.Drawing.Point(5, 71);
            this.pnl100DMA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnl100DMA.Name = "pnl100DMA";
            this.pnl100DMA.Size = new System.Drawing.Size(445, 24);
            this.pnl100DMA.TabIndex = 3;
            // 
            // lbl100DMAValue
            // 
            this.lbl100DMAValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl100DMAValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl100DMAValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl100DMAValue.Location = new System.Drawing.Point(281, 1);
            this.lbl100DMAValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl100DMAValue.Name = "lbl100DMAValue";
            this.lbl100DMAValue.Size = new System.Drawing.Size(130, 18);
            this.lbl100DMAValue.TabIndex = 1;
            this.lbl100DMAValue.Text = "0";
            this.lbl100DMAValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl100DMA
            // 
            this.lbl100DMA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl100DMA.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl100DMA.ForeColor = System.Drawing.Color.DimGray;
            this.lbl100DMA.Location = new System.Drawing.Point(2, 1);
            this.lbl100DMA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl100DMA.Name = "lbl100DMA";
            this.lbl100DMA.Size = new System.Drawing.Size(135, 18);
            this.lbl100DMA.TabIndex = 0;
            this.lbl100DMA.Text = "100 DMA";
            this.lbl100DMA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnl50DMA
            // 
            this.pnl50DMA.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.pnl50DMA.Controls.Add(this.lbl50DMAValue);
            this.pnl50DMA.Controls.Add(this.lbl50DMA);
            this.pnl50DMA.Location = new System.Drawing.Point(5, 51);
            this.pnl50DMA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnl50DMA.Name = "pnl50DMA";
            this.pnl50DMA.Size = new System.Drawing.Size(445, 24);
            this.pnl50DMA.TabIndex = 2;
            // 
            // lbl50DMAValue
            // 
            this.lbl50DMAValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl50DMAValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl50DMAValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl50DMAValue.Location = new System.Drawing.Point(281, 1);
            this.lbl50DMAValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl50DMAValue.Name = "lbl50DMAValue";
            this.lbl50DMAValue.Size = new System.Drawing.Size(130, 18);
            this.lbl50DMAValue.TabIndex = 1;
            this.lbl50DMAValue.Text = "0";
            this.lbl50DMAValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl50DMA
            // 
            this.lbl50DMA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl50DMA.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl50DMA.ForeColor = System.Drawing.Color.DimGray;
            this.lbl50DMA.Location = new System.Drawing.Point(2, 1);
            this.lbl50DMA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl50DMA.Name = "lbl50DMA";
            this.lbl50DMA.Size = new System.Drawing.Size(135, 18);
            this.lbl50DMA.TabIndex = 0;
            this.lbl50DMA.Text = "50 DMA";
            this.lbl50DMA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnl14DMA
            // 
            this.pnl14DMA.BackColor = System.Drawing.Color.White;
            this.pnl14DMA.Controls.Add(this.lbl14DMAValue);
            this.pnl14DMA.Controls.Add(this.lbl14DMA);
            this.pnl14DMA.Location = new System.Drawing.Point(5, 27);
            this.pnl14DMA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnl14DMA.Name = "pnl14DMA";
            this.pnl14DMA.Size = new System.Drawing.Size(445, 24);
            this.pnl14DMA.TabIndex = 1;
            // 
            // lbl14DMAValue
            // 
            this.lbl14DMAValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl14DMAValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl14DMAValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl14DMAValue.Location = new System.Drawing.Point(281, 1);
            this.lbl14DMAValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl14DMAValue.Name = "lbl14DMAValue";
            this.lbl14DMAValue.Size = new System.Drawing.Size(130, 18);
            this.lbl14DMAValue.TabIndex = 1;
            this.lbl14DMAValue.Text = "0";
            this.lbl14DMAValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl14DMA
            // 
            this.lbl14DMA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl14DMA.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl14DMA.ForeColor = System.Drawing.Color.DimGray;
            this.lbl14DMA.Location = new System.Drawing.Point(2, 1);
            this.lbl14DMA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl14DMA.Name = "lbl14DMA";
            this.lbl14DMA.Size = new System.Drawing.Size(135, 18);
            this.lbl14DMA.TabIndex = 0;
            this.lbl14DMA.Text = "14 DMA";
            this.lbl14DMA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlPETTEPS
            // 
            this.pnlPETTEPS.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.pnlPETTEPS.Controls.Add(this.lblPETTEPSValue);
            this.pnlPETTEPS.Controls.Add(this.lblPETTEPS);
            this.pnlPETTEPS.Location = new System.Drawing.Point(5, 5);
            this.pnlPETTEPS.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlPETTEPS.Name = "pnlPETTEPS";
            this.pnlPETTEPS.Size = new System.Drawing.Size(445, 24);
            this.pnlPETTEPS.TabIndex = 0;
            // 
            // lblPETTEPSValue
            // 
            this.lblPETTEPSValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPETTEPSValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblPETTEPSValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPETTEPSValue.Location = new System.Drawing.Point(281, 1);
            this.lblPETTEPSValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPETTEPSValue.Name = "lblPETTEPSValue";
            this.lblPETTEPSValue.Size = new System.Drawing.Size(130, 18);
            this.lblPETTEPSValue.TabIndex = 1;
            this.lblPETTEPSValue.Text = "0";
            this.lblPETTEPSValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPETTEPS
            // 
            this.lblPETTEPS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPETTEPS.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblPETTEPS.ForeColor = System.Drawing.Color.DimGray;
            this.lblPETTEPS.Location = new System.Drawing.Point(2, 3);
            this.lblPETTEPS.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPETTEPS.Name = "lblPETTEPS";
            this.lblPETTEPS.Size = new System.Drawing.Size(135, 18);
            this.lblPETTEPS.TabIndex = 0;
            this.lblPETTEPS.Text = "PE / TTEPS";
            this.lblPETTEPS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlOverviewContent
            // 
            this.pnlOverviewContent.BackColor = System.Drawing.Color.White;
            this.pnlOverviewContent.Controls.Add(this.pnlMarketCap);
            this.pnlOverviewContent.Controls.Add(this.pnlFaceValue);
            this.pnlOverviewContent.Controls.Add(this.pnlISIN);
            this.pnlOverviewContent.Location = new System.Drawing.Point(12, 628);
            this.pnlOverviewContent.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlOverviewContent.Name = "pnlOverviewContent";
            this.pnlOverviewContent.Size = new System.Drawing.Size(457, 76);
            this.pnlOverviewContent.TabIndex = 1;
            this.pnlOverviewContent.Visible = false;
            // 
            // pnlMarketCap
            // 
            this.pnlMarketCap.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.pnlMarketCap.Controls.Add(this.lblMarketCapValue);
            this.pnlMarketCap.Controls.Add(this.lblMarketCap);
            this.pnlMarketCap.Location = new System.Drawing.Point(5, 48);
            this.pnlMarketCap.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlMarketCap.Name = "pnlMarketCap";
            this.pnlMarketCap.Size = new System.Drawing.Size(445, 22);
            this.pnlMarketCap.TabIndex = 2;
            // 
            // lblMarketCapValue
            // 
            this.lblMarketCapValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblMarketCapValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMarketCapValue.Location = new System.Drawing.Point(287, 2);
            this.lblMarketCapValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMarketCapValue.Name = "lblMarketCapValue";
            this.lblMarketCapValue.Size = new System.Drawing.Size(123, 14);
            this.lblMarketCapValue.TabIndex = 1;
            this.lblMarketCapValue.Text = "0";
            this.lblMarketCapValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMarketCap
            // 
            this.lblMarketCap.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblMarketCap.ForeColor = System.Drawing.Color.DimGray;
            this.lblMarketCap.Location = new System.Drawing.Point(2, 2);
            this.lblMarketCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMarketCap.Name = "lblMarketCap";
            this.lblMarketCap.Size = new System.Drawing.Size(96, 14);
            this.lblMarketCap.TabIndex = 0;
            this.lblMarketCap.Text = "Market Cap (Cr)";
            // 
            // pnlFaceValue
            // 
            this.pnlFaceValue.BackColor = System.Drawing.Color.White;
            this.pnlFaceValue.Controls.Add(this.lblFaceValueValue);
            this.pnlFaceValue.Controls.Add(this.lblFaceValue);
            this.pnlFaceValue.Location = new System.Drawing.Point(5, 26);
            this.pnlFaceValue.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlFaceValue.Name = "pnlFaceValue";
            this.pnlFaceValue.Size = new System.Drawing.Size(445, 22);
            this.pnlFaceValue.TabIndex = 1;
            // 
            // lblFaceValueValue
            // 
            this.lblFaceValueValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblFaceValueValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFaceValueValue.Location = new System.Drawing.Point(355, 2);
            this.lblFaceValueValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFaceValueValue.Name = "lblFaceValueValue";
            this.lblFaceValueValue.Size = new System.Drawing.Size(55, 14);
            this.lblFaceValueValue.TabIndex = 1;
            this.lblFaceValueValue.Text = "0";
            this.lblFaceValueValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblFaceValue
            // 
            this.lblFaceValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblFaceValue.ForeColor = System.Drawing.Color.DimGray;
            this.lblFaceValue.Location = new System.Drawing.Point(2, 2);
            this.lblFaceValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFaceValue.Name = "lblFaceValue";
            this.lblFaceValue.Size = new System.Drawing.Size(71, 14);
            this.lblFaceValue.TabIndex = 0;
            this.lblFaceValue.Text = "Face Value";
            // 
            // pnlISIN
            // 
            this.pnlISIN.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.pnlISIN.Controls.Add(this.lblISINValue);
            this.pnlISIN.Controls.Add(this.lblISIN);
            this.pnlISIN.Location = new System.Drawing.Point(5, 4);
            this.pnlISIN.Margin = new System.Windows.Forms.Padding(1);
            this.pnlISIN.Name = "pnlISIN";
            this.pnlISIN.Size = new System.Drawing.Size(445, 22);
            this.pnlISIN.TabIndex = 0;
            // 
            // lblISINValue
            // 
            this.lblISINValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblISINValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblISINValue.Location = new System.Drawing.Point(302, 2);
            this.lblISINValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblISINValue.Name = "lblISINValue";
            this.lblISINValue.Size = new System.Drawing.Size(108, 14);
            this.lblISINValue.TabIndex = 1;
            this.lblISINValue.Text = "0";
            this.lblISINValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblISIN
            // 
            this.lblISIN.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblISIN.ForeColor = System.Drawing.Color.DimGray;
            this.lblISIN.Location = new System.Drawing.Point(2, 2);
            this.lblISIN.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblISIN.Name = "lblISIN";
            this.lblISIN.Size = new System.Drawing.Size(40, 14);
            this.lblISIN.TabIndex = 0;
            this.lblISIN.Text = "ISIN";
            // 
            // CTXDetailedQuote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMainContainer);
            this.Font = new System.Drawing.Font("Segoe UI", 7.25F);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "CTXDetailedQuote";
            this.Size = new System.Drawing.Size(482, 1202);
            this.pnlMainContainer.ResumeLayout(false);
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
            this.pnlReturns.ResumeLayout(false);
            this.pnlYTDReturn.ResumeLayout(false);
            this.pnlYTDReturn.PerformLayout();
            this.pnlOneYearReturn.ResumeLayout(false);
            this.pnlOneYearReturn.PerformLayout();
            this.pnlReturnsHeader.ResumeLayout(false);
            this.pnlReturnsHeader.PerformLayout();
            this.pnlHighlights.ResumeLayout(false);
            this.pnlAllTime.ResumeLayout(false);
            this.pnl52Week.ResumeLayout(false);
            this.pnlMonth.ResumeLayout(false);
            this.pnlWeek.ResumeLayout(false);
            this.pnlHighlightsHeader.ResumeLayout(false);
            this.pnlTechnicalsContent.ResumeLayout(false);
            this.pnl1MonthAvgVol.ResumeLayout(false);
            this.pnl1WeekAvgVol.ResumeLayout(false);
            this.pnl200DMA.ResumeLayout(false);
            this.pnl100DMA.ResumeLayout(false);
            this.pnl50DMA.ResumeLayout(false);
            this.pnl14DMA.ResumeLayout(false);
            this.pnlPETTEPS.ResumeLayout(false);
            this.pnlOverviewContent.ResumeLayout(false);
            this.pnlMarketCap.ResumeLayout(false);
            this.pnlFaceValue.ResumeLayout(false);
            this.pnlISIN.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
