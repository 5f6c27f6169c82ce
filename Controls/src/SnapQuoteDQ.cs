/*
 * A WinForms user control that shows a snap quote for one instrument token: a header with name,
 * last price, change badge and day figures, a day-range bar, a 52-week range bar and a bid-ask
 * snapshot. A token arrives through a constructor or through EventManager events, which all end in
 * SymbolChanged; it stores _token and _prevToken and then calls UpdateUI, which redraws every
 * section from string values read from Symbol.Value and LiveScannerData. "UpdateSym" ticks refresh
 * only when they carry the shown token. Search-panel instances subscribe their token to on-demand
 * feeds and release those tokens when switching symbols and when the handle is destroyed.
 * ApplyTheme runs after each constructor and on every "ThemeChanged" event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using Data;
using ExData;
using Symbols;
using WL;

namespace Controls
{
    public class SnapQuoteDQ : UserControl
    {

        /// <summary>
        /// This is the token currently shown. UpdateUI does nothing while it is zero or negative.
        /// </summary>
        int _token;
        /// <summary>
        /// Init builds the context menu from this object, and a right click stores the shown token
        /// in its selectedToken.
        /// </summary>
        readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// This is the last token SymbolChanged accepted. It starts at 0, so the first positive
        /// token always passes the repeat check.
        /// </summary>
        int _prevToken;
        /// <summary>
        /// This is the EventManager key for workspace selection events. It stays empty unless the
        /// workspace constructor sets it, and OnHandleDestroyed removes the handler under this key
        /// either way.
        /// </summary>
        readonly string _workspace = "";
        private string _assetclass;
        /// <summary>
        /// This holds the tokens this panel has handed to the feed lists. A search panel keeps one
        /// entry, and other panels append one entry for each distinct symbol.
        /// </summary>
        readonly List<int> _toklist = new List<int>();
        /// <summary>
        /// When this is true, SymbolChanged subscribes the token through DataParseSnap, and
        /// switching symbols or destroying the handle removes it from BList.
        /// </summary>
        private bool _isSearchPanel = false;
        private float _pp;
        /// <summary>
        /// ApplyTheme uses these four colours. black1 and white1 fill the accented spread and ratio
        /// panels, and black2 and white2 fill the nested panels.
        /// </summary>
        Color black2 = Color.FromArgb(57, 52, 51);
        Color black1 = Color.FromArgb(59,59,59);
        Color white1 = Color.FromArgb(225, 225, 225);
        Color white2 = Color.FromArgb(230, 230, 230);
        /// <summary>
        /// Each member is a multiple of one million, and the member names match the segment strings
        /// used as values in _exchangeinfo.
        /// </summary>
        enum SegmentRange
        {
            nse_cm = 1000000,
            nse_fo = 2000000,
            cde_fo = 3000000,
            bse_cm = 4000000,
            bse_fo = 7000000,
            mcx_fo = 5000000
        }
        /// <summary>
        /// This maps market codes to the segment names of SegmentRange. Both MCX codes map to the
        /// same segment.
        /// </summary>
        readonly Dictionary<string, string> _exchangeinfo = new Dictionary<string, string>()
        {

            { "NSE-E", "nse_cm" },
            { "NSE-D", "nse_fo" },
            { "NSE-C", "cde_fo" },
            { "BSE-E", "bse_cm" },
            { "BSE-D", "bse_fo" },
            {"MCX-M", "mcx_fo" },
            { "MCX-D", "mcx_fo" }
        };


        /// <summary>
        /// This sizes the control to pnlMain and loads token t through InitMethod. It registers no
        /// workspace event, so only the global events can change its symbol.
        /// </summary>
        public SnapQuoteDQ(int t)
        {
            InitializeComponent();
            _isSearchPanel = false;
            _token = t;
           
            Width = pnlMain.Width;
            Height = pnlMain.Height;
            InitMethod(t);
            ApplyTheme();
        }

        /// <summary>
        /// Init runs before _workspace is set, which is harmless because Init does not read it. The
        /// size stays at the designer value rather than being taken from pnlMain.
        /// </summary>
        public SnapQuoteDQ(string wspace)
        {
            InitializeComponent();
            Init();
            _workspace = wspace;
            EventManager.Add(_workspace, SymbolChanged);
            // The work space's watch selects its row before this panel exists: show that symbol.
            _token = LoginManager.LastTokenSelected;
            UpdateUI();
            ApplyTheme();
        }

        /// <summary>
        /// The flag is set before InitMethod because ChangeSymbol passes it on, and SymbolChanged
        /// uses it to subscribe the token to the on-demand feeds. Width and Height keep their
        /// designer values.
        /// </summary>
        public SnapQuoteDQ(int t, bool issearch)
        {
            InitializeComponent(); 
            _isSearchPanel = issearch;
            
            InitMethod(t);
            ApplyTheme();
        }

        /// <summary>
        /// No token is set, so the designer's "Loading..." text stays until an "UpdateMBPDQ" event
        /// supplies a symbol.
        /// </summary>
        public SnapQuoteDQ()
        {
            InitializeComponent();
            Init();
            Width = pnlMain.Width;
            Height = pnlMain.Height;
            ApplyTheme();
        }

     
        /// <summary>
        /// On some OMS setups, scrip-wise positions are requested before the first display while
        /// the net position window is closed.
        /// </summary>
        void InitMethod(int t)
        {
            _token = t;
         

            if (LoginManager.IsOMSValid && TradeFactory.OmsVendorInitialized == OmsVendor.FOCONNECT && !LoginManager.IsNetPosOpen)
            {
                TradeFactory.GetScripwisePositions(_token);
            }

            // For a fresh panel with t = 0, both tokens are 0, so the branch below calls UpdateUI,
            // which returns at once because the token is not positive.
            Init();
            // _prevToken holds the token this panel last showed. When this panel already shows
            // this token, it only refreshes and skips ChangeSymbol.
            if (_token == _prevToken)
            {
                UpdateUI();
                return;
            }
            // ChangeSymbol goes through SymbolChanged, which already sets _prevToken and
            // LastTokenSelected and refreshes the UI. The asset class is looked up only after
            // that.
            ChangeSymbol(_token);
            _assetclass = Symbols.Symbols.AssetClass(_token);
            LoginManager.LastTokenSelected = _token;
        }

        void Init()
        {
            // Init registers the handlers on every call, and each constructor calls it at most
            // once. Calling it again would add duplicate handlers.
            EventManager.Add("UpdateSym", UpdateSymbol);

            EventManager.Add("UpdateMBPDQ", SymbolChanged);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            EventManager.Add("ThemeChanged", ThemeChanged);
            // The menu is rebuilt on each Init call and replaces any context menu already assigned
            // to the control.
            ContextMenuStrip = _cMenuSym.MkMenu(true);
            MouseClick += NewSnapQuoteDQ_MouseClick;

            // This counts one feature use each time Init runs, which is once for each panel
            // constructed.
            Logs.WriteFeatureCount("SNAPQUOTE");
        }

        /// <summary>
        /// Any mouse button makes this panel's token the global last selection, which a later
        /// zero-token event resolves to. Only the right button also points the context menu at the
        /// token.
        /// </summary>
        private void NewSnapQuoteDQ_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _cMenuSym.selectedToken = _token;
            }
        
            LoginManager.LastTokenSelected = _token;
        }

        /// <summary>
        /// The current search flag is packed into the payload so that this internal call keeps the
        /// panel's search mode.
        /// </summary>
        public void ChangeSymbol(int t)
        {
            SymbolChanged(new[] { t, _isSearchPanel ? 1 : 0 });
        }

        void SymbolChanged(object objt)
        {
          
            // The payload is either a bare int token or an int array of token and search flag,
            // where 1 marks a search panel. Any other type throws on the cast, and the event
            // handler does not catch it.
            if (!(objt is int[] a))
            {
                // A bare int clears the search flag, so later switches on this panel skip both the
                // feed subscription and the removal of old tokens.
                _token = (int)objt;
                _isSearchPanel = false;
            }
            else
            {
                _token = a[0];
                _isSearchPanel = a[1] == 1;
            }
            // A zero token means "reuse the last selection", so an event without a symbol still
            // shows whatever was picked last.
            if (_token == 0)
            {
                _token = LoginManager.LastTokenSelected;
            }
            // A negative token, or a zero token with no earlier selection, stops here without
            // changing the display.
            if (_token <= 0) return;

            // This guard compares against the token this panel last showed, so reselecting that
            // symbol returns here without a refresh. _prevToken is set before the
            // search-panel subscription so that repeated events for the same token stop at this
            // check.
            if (_prevToken == _token)
                return;
            _prevToken = _token;
            // A search panel keeps a subscription for one token only, so the old token is dropped
            // from the view and F&O lists before the new one is added. For a panel that is not a
            // search panel, _toklist keeps growing, one entry for each distinct symbol.
            if (_toklist.Count > 0 && _isSearchPanel)
            {
                BList.RemoveViewToken(_toklist);
                BList.RemoveTradeFnOToken(_toklist);
                _toklist.Clear();
            }
            _toklist.Add(_token);
            if (_isSearchPanel)
            {
                DataParseSnap.BestAddTokens(_toklist);
                DataParseSnap.AddOnDemandFnOTokens(_toklist);
            }

            // Publishing the token lets any panel that later receives a zero token show this
            // symbol.
            LoginManager.LastTokenSelected = _token;
            UpdateUI();
        }

        /// <summary>
        /// This is the live-tick path. It refreshes only when the boxed int matches the shown
        /// token, and a payload of another type throws on the cast.
        /// </summary>
        void UpdateSymbol(object obj)
        {
            if (obj == null) return;
            if ((int)obj != _token) return;
            UpdateUI();
        }

        /// <summary>
        /// This is the single refresh path for the whole panel. An exception in any section is
        /// logged and stops the remaining sections, so a failure in the header leaves the ranges
        /// and bid/ask values stale.
        /// </summary>
        void UpdateUI()
        {
            if (_token <= 0) return;
            try
            {
                UpdateHeaderSection();
                UpdateDayRange(_token);
                Update52WeekRange(_token);
                UpdateBidAskSnapshot();
            }
            catch (Exception ex)
            {
                Logs.Instance.Error("Error updating NewSnapQuoteDQ UI: " + ex.Message);
            }
        }

        /// <summary>
        /// This limits the symbol name so that it fits beside the LTP label in the header.
        /// </summary>
        private const int MaxChars = 22;      // truncate after 22 chars
        

        /// <summary>
        /// For example, a 26-character name becomes its first 22 characters followed by "...",
        /// which gives 25 characters. Null or empty text clears the label.
        /// </summary>
        private void SetSymbolName(Label label, String fullText)
        {
            if (string.IsNullOrEmpty(fullText))
            {
                label.Text = string.Empty;
                return;
            }

            if (fullText.Length > MaxChars)
            {
                label.Text = fullText.Substring(0, MaxChars) + "...";
            }
            else
            {
                label.Text = fullText;
            }
        }

        private void UpdateHeaderSection()
        {
            // A spread instrument uses its spread name, and every other instrument uses the
            // ticker. The header reads "name.series-market".
            string name = !string.IsNullOrEmpty(Symbols.Symbols.SpreadName(_token))
                ? Symbols.Symbols.SpreadName(_token)
                : Symbol.Value(_token, "Ticker");
            // For example, ticker "ABC", series "EQ" and market "NSE" give "ABC.EQ-NSE".
            // SpreadName is queried twice when it is not empty.
            string exchangeInfo = Symbols.Symbols.MarketName(_token);
            string segmentInfo = Symbols.Symbols.Series(_token);
            // The series "XX" has no useful display text, so the instrument name is shown in its
            // place.
            if (segmentInfo == "XX")
            {
                segmentInfo = Symbols.Symbols.GetInstrumentName(_token);
            }
            lblSymbolInfo.Text = name + "." + segmentInfo + "-" + exchangeInfo;

            string symbolName = Symbols.Symbols.Name(_token);
            SetSymbolName(lblSymbolName, symbolName);

            string lastTradedTime = Symbol.Value(_token, "SYMBOL_TIME");
            // A null time shows as blank rather than leaving the designer's "0".
            lblLastTradedTime.Text = lastTradedTime ?? "";

            string change = Symbol.Value(_token, "SYMBOL_CHANGE");
            string changePc = Symbol.Value(_token, "SYMBOL_CHANGEPC");
            // Symbol.Value is assumed to be non-null here, because a null change throws and aborts
            // the refresh. Only a leading minus sign turns the badge red, so "0.00" shows as
            // positive.
            bool isNegative = change.StartsWith("-");
            // For example, a change of "-1.50" and a percentage of "-0.75" give the text "-0.75%
            // (-1.50)" on the red badge.
            lblChange.Text = changePc + "% (" + change + ")";
            pnlChangeBadge.BackColor = isNegative ? Color.FromArgb(196, 54, 54) : Color.FromArgb(0, 150, 136);
            lblChange.ForeColor = Color.White;

            string ltp = Symbol.Value(_token, "SYMBOL_TPRICE");
            string ltpTick = Symbol.Value(_token, "SYMBOL_TICK");
            lblLTP.Text = ltp;
            // The tick symbol from the feed sets the LTP colour: "+" gives green, "-" gives red,
            // and any other value falls back to the table's item colour.
            lblLTP.ForeColor = ltpTick == "+" ? Color.Green : (ltpTick == "-" ? Color.Red : TableDefaults.ItemsColor);

            lblPrevCloseValue.Text = Symbol.Value(_token, "SYMBOL_CLOSE");
            lblOpenValue.Text = Symbol.Value(_token, "SYMBOL_OPEN");
            // Volume goes through AddSeparator, so "1234567" shows as "1,234,567". Prices are
            // shown exactly as the feed string gives them.
            lblVolumeValue.Text = AddSeparator(Symbol.Value(_token, "SYMBOL_TOTVOL"));
            lblAvgPriceValue.Text = Symbol.Value(_token, "SYMBOL_AVG");
        }

        /// <summary>
        /// The token parameter only selects the price format for the difference. Every value is
        /// read with _token, and UpdateUI passes the same value for both.
        /// </summary>
        private void UpdateDayRange(int token)
        {
            float.TryParse(Symbol.Value(_token, "SYMBOL_LOW"), out float iLow);
            float.TryParse(Symbol.Value(_token, "SYMBOL_HIGH"), out float iHigh);
            float.TryParse(Symbol.Value(_token, "SYMBOL_TPRICE"), out float iLtp);
            string iTick = Symbol.Value(_token, "SYMBOL_TICK");
            float.TryParse(Symbol.Value(_token, "SYMBOL_CHANGEPC"), out float iChgPc);
            string oDiff = "";
            string oDiffPc = "";
            // If either bound is zero, the range is treated as unavailable, which also keeps the
            // division by iLow from dividing by zero. For example, a low of 200 and a high of 210
            // give a difference of 10 and a percentage of 5.00%.
            if (iHigh != 0 && iLow != 0)
            {
                var diff = iHigh - iLow;
                var diffPc = (iHigh - iLow) / iLow * 100;
                oDiff = diff.ToString(Symbols.Symbols.PriceFormatString(token));
                oDiffPc = diffPc.ToString("N2") + "%";
            }
            else
            {
                oDiff = "NA";
                oDiffPc = "NA";
            }

            // When a parse fails, TryParse leaves the value at 0, so the bar receives 0 bounds
            // with an "NA" label rather than being skipped.
            dayRangeBar.MinValue = iLow;
            dayRangeBar.MidValue = oDiff + " (" + oDiffPc + ")";
            dayRangeBar.MaxValue = iHigh;
            // LTP and the change percentage are handed to the bar together with the bounds, so its
            // drawing can place the last price within them.
            dayRangeBar.LTP = iLtp;
            dayRangeBar.chgper = iChgPc;
            dayRangeBar.Token = _token;
            dayRangeBar.Tick = iTick;
            dayRangeBar.Invalidate();
        }
        /// <summary>
        /// This expects a yyyyMMdd string. For example, "20240315" becomes "15-03-2024". Anything
        /// shorter than 8 characters shows "-", and a null date throws.
        /// </summary>
        private static string GetDateFormat(string date)
        {
            if (date == "" || date.Length < 8) return "-";
            string y = date.Substring(0, 4);
            string m = date.Substring(4, 2);
            string d = date.Substring(6, 2);
            return d + "-" + m + "-" + y;
        }

        /// <summary>
        /// The bounds and dates come from LiveScannerData, while the LTP, tick and change come from
        /// the live symbol values. A null date makes GetDateFormat throw, and UpdateUI's catch then
        /// skips the bid-ask section.
        /// </summary>
        private void Update52WeekRange(int token)
        {
            float.TryParse(LiveScannerData.GetW52Low(_token), out float iLow);
            float.TryParse(LiveScannerData.GetW52High(_token), out float iHigh);
            float.TryParse(Symbol.Value(_token, "SYMBOL_TPRICE"), out float iLtp);
            string iTick = Symbol.Value(_token, "SYMBOL_TICK");
            float.TryParse(Symbol.Value(_token, "SYMBOL_CHANGEPC"), out float iChgPc);
            string oHighDtFormat = GetDateFormat(LiveScannerData.GetW52HighDate(_token));
            string oLowDtFormat = GetDateFormat(LiveScannerData.GetW52LowDate(_token));
            string oDiff = "";
            string oDiffPc = "";
            // For example, a 52-week low of 100 and a high of 150 give a difference of 50 in price
            // format and a percentage of 50.00%.
            if (iHigh != 0 && iLow != 0)
            {
                var diff = iHigh - iLow;
                var diffPc = (iHigh - iLow) / iLow * 100;
                oDiff = diff.ToString(Symbols.Symbols.PriceFormatString(token));
                oDiffPc = diffPc.ToString("N2") + "%";
            }
            else
            {
                oDiff = "NA";
                oDiffPc = "NA";
            }

            weekRangeBar.MinValue = iLow;
            // Unlike the day bar, the 52-week bar splits the difference and the percentage across
            // MidLabel and MidValue, and it also shows the dates of the low and the high.
            weekRangeBar.MidLabel = oDiff;
            weekRangeBar.MidValue = " (" + oDiffPc + ")";
            weekRangeBar.MaxValue = iHigh;
            weekRangeBar.LTP = iLtp;
            weekRangeBar.chgper = iChgPc;
            weekRangeBar.Token = _token;
            // The formatted dates go under the bar ends: the low date on the min side and the high
            // date on the max side. A date shorter than eight characters shows as "-".
            weekRangeBar.MinLabel = oLowDtFormat;
            weekRangeBar.MaxLabel = oHighDtFormat;
            weekRangeBar.Tick = iTick;
            weekRangeBar.Invalidate();
        }

        /// <summary>
        /// The raw bid and ask strings are shown as they are, and they are parsed only to derive
        /// the spread.
        /// </summary>
        private void UpdateBidAskSnapshot()
        {
            string bidStr = Symbol.Value(_token, "SYMBOL_BID");
            lblBidValue.Text = bidStr;

            string askStr = Symbol.Value(_token, "SYMBOL_ASK");
            lblAskValue.Text = askStr;

            float.TryParse(bidStr, out float bid);
            float.TryParse(askStr, out float ask);

            // The spread is only computed when both sides parse to a non-zero value. For example,
            // a bid of 99.50 and an ask of 100.00 show a spread of 0.50 in the symbol's price
            // format.
            if (ask != 0 && bid != 0)
            {
                float spread = ask - bid;
                lblSpreadValue.Text = spread.ToString(Symbols.Symbols.PriceFormatString(_token));
            }
            else
            {
                lblSpreadValue.Text = "NA";
            }

            // Each total is read twice: once for display with separators, and once unformatted
            // below for the ratio.
            lblTotalBidValue.Text = AddSeparator(Symbol.Value(_token, "SYMBOL_TOTBID"));
            lblTotalAskValue.Text = AddSeparator(Symbol.Value(_token, "SYMBOL_TOTASK"));
            float.TryParse(Symbol.Value(_token, "SYMBOL_TOTASK"), out float totalAsk);
            float.TryParse(Symbol.Value(_token, "SYMBOL_TOTBID"), out float totalBid);
            double ratio = 0;
            // The ratio stays at 0 when the total ask is zero or fails to parse. For example, a
            // total bid of 1500 and a total ask of 1000 give 1.5, which is formatted with the
            // symbol's price format rather than a fixed ratio format.
            if (totalAsk > 0)
            {
                ratio = totalBid / totalAsk;

            }
            // A ratio left at 0 is still formatted, so it shows as zero in the symbol's price
            // format rather than as "NA".
            lblRatioValue.Text = ratio.ToString(Symbols.Symbols.PriceFormatString(_token));

        }
        private string AddSeparator(String text)
        {
            // Non-numeric text passes through unchanged. Numbers get group separators and at most
            // two decimals, so 1234567.891 becomes "1,234,567.89" under the current culture.
            return decimal.TryParse(text, out decimal value) ? value.ToString("#,##0.##") : text;
        }

        /// <summary>
        /// Only a repaint is requested. The label fonts set in InitializeComponent are not changed
        /// here.
        /// </summary>
        void CustFontChanged(object obj)
        {
            Invalidate();
        }

        /// <summary>
        /// Event subscriptions are removed when the handle is destroyed rather than in Dispose, so
        /// the static EventManager stops calling back into a dead control. The search-panel tokens
        /// are released here as well.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_isSearchPanel)
            {
                BList.RemoveViewToken(_toklist);
                BList.RemoveTradeFnOToken(_toklist);
            }
            // A control created without a workspace removes "" here, which mirrors the
            // registration made only in the workspace constructor.
            EventManager.Remove(_workspace, SymbolChanged);
            EventManager.Remove("UpdateSym", UpdateSymbol);
            EventManager.Remove("UpdateMBPDQ", SymbolChanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }

        
        /// <summary>
        /// The payload is ignored, and the current theme is read again from Themes.
        /// </summary>
        void ThemeChanged(object obj)
        {
            ApplyTheme();
        }

        private void ApplyTheme()
        {
            try
            {
                // This returns early if the handler fires before the designer controls exist or
                // after teardown. Exceptions are only logged, so a failed theme pass leaves mixed
                // colours.
                if (pnlMain == null) return;

                // Use dark or light theme colors based on current theme (0 = dark/black)
                Color panelBackColor = (Themes.CurrentThemeId() == 0 ? black1 : white1);
                // Themes.CurrentThemeId is queried once for each colour, so the four colours all
                // depend on the theme id returned by each call.
                Color nestedItemsBackColor = Themes.CurrentThemeId() == 0 ? black2 : white2;
                Color regularTextColor = Themes.CurrentThemeId() == 0 ? Color.White : Color.Black;
                Color backgroundColor = Themes.CurrentThemeId() == 0 ? Color.Black : Color.White;

                // Apply theme to all label controls
                Label[] regularLabels = {
                    lblSymbolInfo, lblLastTradedTime, lblPrevClose, lblOpen, lblVolume, lblAvgPrice,
                    lblBid, lblSpread, lblAsk, lblTotalBid, lblRatio, lblTotalAsk
                };

                // The bold labels get the same colour as the regular ones; the split into two
                // groups changes nothing. lblLTP is here, so its tick colour is overwritten until
                // the next UpdateHeaderSection. lblChange, chLbl and the change badge are left out
                // and keep their white-on-badge colours.
                Label[] boldLabels = {
                    lblSymbolName, lblLTP, lblPrevCloseValue, lblOpenValue, lblVolumeValue, lblAvgPriceValue,
                    lblDayRange, lbl52WeekRange, lblBidAskSnapshot,
                    lblBidValue, lblSpreadValue, lblAskValue, lblTotalBidValue, lblRatioValue, lblTotalAskValue
                };

                // Apply colors to labels
                foreach (var label in regularLabels)
                {
                    label.ForeColor = regularTextColor;
                }

                foreach (var label in boldLabels)
                {
                    label.ForeColor = regularTextColor;
                }

                // Apply colors to panels
                Panel[] mainPanels = { pnlMain, pnlBidAskSnapshot, pnlDayRange, pnl52WeekRange };
                // These are the spread and ratio tiles, which sit between the bid and ask tiles.
                Panel[] accentedPanels = { cPanel2, cPanel5 };
                // The header and the four bid, ask and total tiles share the nested colour.
                Panel[] nestedPanels = { pnlHeader, cPanel1, cPanel3, cPanel6, cPanel4 };

                foreach (var panel in mainPanels)
                {
                    panel.BackColor = backgroundColor;
                }

                foreach (var panel in accentedPanels)
                {
                    panel.BackColor = panelBackColor;
                }

                foreach (var panel in nestedPanels)
                {
                    panel.BackColor = nestedItemsBackColor;
                }
            }
            catch (Exception ex)
            {
                Logs.Error($"NewSnapObjDisposed, can't apply theme: {ex.Message}");
            }
        }

        /// <summary>
        /// InitializeComponent assigns nothing to components, so this check skips it. The child
        /// controls are disposed through base.Dispose.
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
        /// pnlMain holds the header across the top, the day and 52-week panels stacked on the left,
        /// and the bid-ask snapshot on the right. The texts and bar values set here are
        /// placeholders until UpdateUI overwrites them. Layout is suspended while children are
        /// added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new Core.CPanel();
            this.pnlBidAskSnapshot = new Core.CPanel();
            this.cPanel4 = new CPanel();
            this.lblTotalAsk = new System.Windows.Forms.Label();
            this.lblTotalAskValue = new System.Windows.Forms.Label();
            this.cPanel3 = new CPanel();
            this.lblAsk = new System.Windows.Forms.Label();
            this.lblAskValue = new System.Windows.Forms.Label();
            this.cPanel2 = new CPanel();
            this.lblSpread = new System.Windows.Forms.Label();
            this.lblSpreadValue = new System.Windows.Forms.Label();
            this.cPanel5 = new CPanel();
            this.lblRatio = new System.Windows.Forms.Label();
            this.lblRatioValue = new System.Windows.Forms.Label();
            this.cPanel6 = new CPanel();
            this.lblTotalBid = new System.Windows.Forms.Label();
            this.lblTotalBidValue = new System.Windows.Forms.Label();
            this.cPanel1 = new CPanel();
            this.lblBid = new System.Windows.Forms.Label();
            this.lblBidValue = new System.Windows.Forms.Label();
            this.lblBidAskSnapshot = new System.Windows.Forms.Label();
            this.pnl52WeekRange = new Core.CPanel();
            this.lbl52WeekRange = new System.Windows.Forms.Label();
            this.weekRangeBar = new DayRangeBar();
            this.pnlDayRange = new Core.CPanel();
            this.lblDayRange = new System.Windows.Forms.Label();
            this.dayRangeBar = new DayRangeBar();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblAvgPrice = new System.Windows.Forms.Label();
            this.lblAvgPriceValue = new System.Windows.Forms.Label();
            this.lblVolume = new System.Windows.Forms.Label();
            this.lblVolumeValue = new System.Windows.Forms.Label();
            this.lblOpen = new System.Windows.Forms.Label();
            this.lblOpenValue = new System.Windows.Forms.Label();
            this.lblPrevClose = new System.Windows.Forms.Label();
            this.lblPrevCloseValue = new System.Windows.Forms.Label();
            this.lblSymbolName = new Core.CLabel();
            this.lblSymbolInfo = new Core.CLabel();
            this.lblLastTradedTime = new System.Windows.Forms.Label();
            this.pnlChangeBadge = new System.Windows.Forms.Panel();
            this.lblChange = new System.Windows.Forms.Label();
            this.chLbl = new System.Windows.Forms.Label();
            this.lblLTP = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.pnlBidAskSnapshot.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel5.SuspendLayout();
            this.cPanel6.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.pnl52WeekRange.SuspendLayout();
            this.pnlDayRange.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlChangeBadge.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.BorderColor = System.Drawing.Color.Transparent;
            this.pnlMain.BorderRadius = 0;
            this.pnlMain.BorderWidth = 1;
            this.pnlMain.Controls.Add(this.pnlBidAskSnapshot);
            this.pnlMain.Controls.Add(this.pnl52WeekRange);
            this.pnlMain.Controls.Add(this.pnlDayRange);
            this.pnlMain.Controls.Add(this.pnlHeader);
            this.pnlMain.Location = new System.Drawing.Point(0, 1);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(786, 284);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlBidAskSnapshot
            // 
            this.pnlBidAskSnapshot.BackColor = System.Drawing.Color.Transparent;
            this.pnlBidAskSnapshot.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBidAskSnapshot.BorderRadius = 6;
            this.pnlBidAskSnapshot.BorderWidth = 1;
            this.pnlBidAskSnapshot.Controls.Add(this.cPanel4);
            this.pnlBidAskSnapshot.Controls.Add(this.cPanel3);
            this.pnlBidAskSnapshot.Controls.Add(this.cPanel2);
            this.pnlBidAskSnapshot.Controls.Add(this.cPanel5);
            this.pnlBidAskSnapshot.Controls.Add(this.cPanel6);
            this.pnlBidAskSnapshot.Controls.Add(this.cPanel1);
            this.pnlBidAskSnapshot.Controls.Add(this.lblBidAskSnapshot);
            this.pnlBidAskSnapshot.Location = new System.Drawing.Point(430, 79);
            this.pnlBidAskSnapshot.Name = "pnlBidAskSnapshot";
            this.pnlBidAskSnapshot.Padding = new System.Windows.Forms.Padding(10);
            this.pnlBidAskSnapshot.Size = new System.Drawing.Size(342, 165);
            this.pnlBidAskSnapshot.TabIndex = 3;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(240, 244, 248);
            this.cPanel4.Controls.Add(this.lblTotalAsk);
            this.cPanel4.Controls.Add(this.lblTotalAskValue);
            this.cPanel4.Location = new System.Drawing.Point(210, 100);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new System.Drawing.Size(129, 43);
            this.cPanel4.TabIndex = 18;
            // 
            // lblTotalAsk
            // 
            this.lblTotalAsk.AutoSize = true;
            this.lblTotalAsk.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblTotalAsk.Location = new System.Drawing.Point(5, 4);
            this.lblTotalAsk.Name = "lblTotalAsk";
            this.lblTotalAsk.Size = new System.Drawing.Size(52, 13);
            this.lblTotalAsk.TabIndex = 13;
            this.lblTotalAsk.Text = "Total Ask";
            // 
            // lblTotalAskValue
            // 
            this.lblTotalAskValue.AutoSize = true;
            this.lblTotalAskValue.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblTotalAskValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotalAskValue.Location = new System.Drawing.Point(5, 19);
            this.lblTotalAskValue.Name = "lblTotalAskValue";
            this.lblTotalAskValue.Size = new System.Drawing.Size(17, 19);
            this.lblTotalAskValue.TabIndex = 14;
            this.lblTotalAskValue.Text = "0";
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(240, 244, 248);
            this.cPanel3.Controls.Add(this.lblAsk);
            this.cPanel3.Controls.Add(this.lblAskValue);
            this.cPanel3.Location = new System.Drawing.Point(209, 22);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(129, 43);
            this.cPanel3.TabIndex = 15;
            // 
            // lblAsk
            // 
            this.lblAsk.AutoSize = true;
            this.lblAsk.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblAsk.Location = new System.Drawing.Point(5, 4);
            this.lblAsk.Name = "lblAsk";
            this.lblAsk.Size = new System.Drawing.Size(25, 13);
            this.lblAsk.TabIndex = 7;
            this.lblAsk.Text = "Ask";
            // 
            // lblAskValue
            // 
            this.lblAskValue.AutoSize = true;
            this.lblAskValue.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblAskValue.ForeColor = System.Drawing.Color.Black;
            this.lblAskValue.Location = new System.Drawing.Point(5, 19);
            this.lblAskValue.Name = "lblAskValue";
            this.lblAskValue.Size = new System.Drawing.Size(17, 19);
            this.lblAskValue.TabIndex = 8;
            this.lblAskValue.Text = "0";
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(228, 231, 235);
            this.cPanel2.Controls.Add(this.lblSpread);
            this.cPanel2.Controls.Add(this.lblSpreadValue);
            this.cPanel2.Location = new System.Drawing.Point(134, 14);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(75, 56);
            this.cPanel2.TabIndex = 14;
            // 
            // lblSpread
            // 
            this.lblSpread.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSpread.Location = new System.Drawing.Point(3, 7);
            this.lblSpread.Name = "lblSpread";
            this.lblSpread.Size = new System.Drawing.Size(65, 18);
            this.lblSpread.TabIndex = 5;
            this.lblSpread.Text = "Spread";
            this.lblSpread.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSpreadValue
            // 
            this.lblSpreadValue.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lblSpreadValue.ForeColor = System.Drawing.Color.Black;
            this.lblSpreadValue.Location = new System.Drawing.Point(5, 25);
            this.lblSpreadValue.Name = "lblSpreadValue";
            this.lblSpreadValue.Size = new System.Drawing.Size(65, 21);
            this.lblSpreadValue.TabIndex = 6;
            this.lblSpreadValue.Text = "0.10";
            this.lblSpreadValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(228, 231, 235);
            this.cPanel5.Controls.Add(this.lblRatio);
            this.cPanel5.Controls.Add(this.lblRatioValue);
            this.cPanel5.Location = new System.Drawing.Point(135, 92);
            this.cPanel5.Name = "cPanel5";
            this.cPanel5.Size = new System.Drawing.Size(75, 56);
            this.cPanel5.TabIndex = 17;
            // 
            // lblRatio
            // 
            this.lblRatio.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblRatio.Location = new System.Drawing.Point(7, 7);
            this.lblRatio.Name = "lblRatio";
            this.lblRatio.Size = new System.Drawing.Size(65, 18);
            this.lblRatio.TabIndex = 11;
            this.lblRatio.Text = "Ratio";
            this.lblRatio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRatioValue
            // 
            this.lblRatioValue.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lblRatioValue.ForeColor = System.Drawing.Color.Black;
            this.lblRatioValue.Location = new System.Drawing.Point(5, 24);
            this.lblRatioValue.Name = "lblRatioValue";
            this.lblRatioValue.Size = new System.Drawing.Size(65, 21);
            this.lblRatioValue.TabIndex = 12;
            this.lblRatioValue.Text = "0.00";
            this.lblRatioValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(240, 244, 248);
            this.cPanel6.Controls.Add(this.lblTotalBid);
            this.cPanel6.Controls.Add(this.lblTotalBidValue);
            this.cPanel6.Location = new System.Drawing.Point(6, 100);
            this.cPanel6.Name = "cPanel6";
            this.cPanel6.Size = new System.Drawing.Size(129, 43);
            this.cPanel6.TabIndex = 16;
            // 
            // lblTotalBid
            // 
            this.lblTotalBid.AutoSize = true;
            this.lblTotalBid.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblTotalBid.Location = new System.Drawing.Point(72, 4);
            this.lblTotalBid.Name = "lblTotalBid";
            this.lblTotalBid.Size = new System.Drawing.Size(51, 13);
            this.lblTotalBid.TabIndex = 9;
            this.lblTotalBid.Text = "Total Bid";
            // 
            // lblTotalBidValue
            // 
            this.lblTotalBidValue.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblTotalBidValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotalBidValue.Location = new System.Drawing.Point(22, 19);
            this.lblTotalBidValue.Name = "lblTotalBidValue";
            this.lblTotalBidValue.Size = new System.Drawing.Size(102, 19);
            this.lblTotalBidValue.TabIndex = 10;
            this.lblTotalBidValue.Text = "0";
            this.lblTotalBidValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(240, 244, 248);
            this.cPanel1.Controls.Add(this.lblBid);
            this.cPanel1.Controls.Add(this.lblBidValue);
            this.cPanel1.Location = new System.Drawing.Point(5, 22);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(129, 43);
            this.cPanel1.TabIndex = 13;
            // 
            // lblBid
            // 
            this.lblBid.AutoSize = true;
            this.lblBid.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBid.Location = new System.Drawing.Point(98, 4);
            this.lblBid.Name = "lblBid";
            this.lblBid.Size = new System.Drawing.Size(24, 13);
            this.lblBid.TabIndex = 3;
            this.lblBid.Text = "Bid";
            // 
            // lblBidValue
            // 
            this.lblBidValue.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblBidValue.ForeColor = System.Drawing.Color.Black;
            this.lblBidValue.Location = new System.Drawing.Point(8, 19);
            this.lblBidValue.Name = "lblBidValue";
            this.lblBidValue.Size = new System.Drawing.Size(116, 19);
            this.lblBidValue.TabIndex = 4;
            this.lblBidValue.Text = "0";
            this.lblBidValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBidAskSnapshot
            // 
            this.lblBidAskSnapshot.AutoSize = true;
            this.lblBidAskSnapshot.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblBidAskSnapshot.ForeColor = System.Drawing.Color.Black;
            this.lblBidAskSnapshot.Location = new System.Drawing.Point(6, 4);
            this.lblBidAskSnapshot.Name = "lblBidAskSnapshot";
            this.lblBidAskSnapshot.Size = new System.Drawing.Size(107, 13);
            this.lblBidAskSnapshot.TabIndex = 0;
            this.lblBidAskSnapshot.Text = "BID-ASK SNAPSHOT";
            // 
            // pnl52WeekRange
            // 
            this.pnl52WeekRange.BackColor = System.Drawing.Color.Transparent;
            this.pnl52WeekRange.BorderColor = System.Drawing.Color.Transparent;
            this.pnl52WeekRange.BorderRadius = 6;
            this.pnl52WeekRange.BorderWidth = 1;
            this.pnl52WeekRange.Controls.Add(this.lbl52WeekRange);
            this.pnl52WeekRange.Controls.Add(this.weekRangeBar);
            this.pnl52WeekRange.Location = new System.Drawing.Point(3, 159);
            this.pnl52WeekRange.Margin = new System.Windows.Forms.Padding(0);
            this.pnl52WeekRange.Name = "pnl52WeekRange";
            this.pnl52WeekRange.Padding = new System.Windows.Forms.Padding(10);
            this.pnl52WeekRange.Size = new System.Drawing.Size(425, 125);
            this.pnl52WeekRange.TabIndex = 2;
            // 
            // lbl52WeekRange
            // 
            this.lbl52WeekRange.AutoSize = true;
            this.lbl52WeekRange.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl52WeekRange.ForeColor = System.Drawing.Color.Black;
            this.lbl52WeekRange.Location = new System.Drawing.Point(6, 5);
            this.lbl52WeekRange.Name = "lbl52WeekRange";
            this.lbl52WeekRange.Size = new System.Drawing.Size(91, 13);
            this.lbl52WeekRange.TabIndex = 0;
            this.lbl52WeekRange.Text = "52 WEEK RANGE";
            // 
            // weekRangeBar
            // 
            this.weekRangeBar.chgper = 0F;
            this.weekRangeBar.Location = new System.Drawing.Point(2, 20);
            this.weekRangeBar.LTP = 50F;
            this.weekRangeBar.MaxLabel = "08-01-2026";
            this.weekRangeBar.MaxValue = 100F;
            this.weekRangeBar.MidLabel = "123.45";
            this.weekRangeBar.MidValue = "(16.35%)";
            this.weekRangeBar.MinimumSize = new System.Drawing.Size(150, 80);
            this.weekRangeBar.MinLabel = "08-01-2026";
            this.weekRangeBar.MinValue = 0F;
            this.weekRangeBar.Name = "weekRangeBar";
            this.weekRangeBar.RectBarHeight = 36;
            this.weekRangeBar.Size = new System.Drawing.Size(402, 102);
            this.weekRangeBar.TabIndex = 1;
            this.weekRangeBar.Text = "weekRangeBar";
            this.weekRangeBar.Tick = "";
            this.weekRangeBar.Token = 0;
            // 
            // pnlDayRange
            // 
            this.pnlDayRange.BackColor = System.Drawing.Color.Transparent;
            this.pnlDayRange.BorderColor = System.Drawing.Color.Transparent;
            this.pnlDayRange.BorderRadius = 6;
            this.pnlDayRange.BorderWidth = 1;
            this.pnlDayRange.Controls.Add(this.lblDayRange);
            this.pnlDayRange.Controls.Add(this.dayRangeBar);
            this.pnlDayRange.Location = new System.Drawing.Point(3, 80);
            this.pnlDayRange.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDayRange.Name = "pnlDayRange";
            this.pnlDayRange.Padding = new System.Windows.Forms.Padding(10);
            this.pnlDayRange.Size = new System.Drawing.Size(425, 102);
            this.pnlDayRange.TabIndex = 1;
            // 
            // lblDayRange
            // 
            this.lblDayRange.AutoSize = true;
            this.lblDayRange.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDayRange.ForeColor = System.Drawing.Color.Black;
            this.lblDayRange.Location = new System.Drawing.Point(6, 4);
            this.lblDayRange.Name = "lblDayRange";
            this.lblDayRange.Size = new System.Drawing.Size(66, 13);
            this.lblDayRange.TabIndex = 0;
            this.lblDayRange.Text = "DAY RANGE";
            // 
            // dayRangeBar
            // 
            this.dayRangeBar.chgper = 0F;
            this.dayRangeBar.Location = new System.Drawing.Point(1, 19);
            this.dayRangeBar.LTP = 50F;
            this.dayRangeBar.MaxValue = 100F;
            this.dayRangeBar.MidValue = "0";
            this.dayRangeBar.MinimumSize = new System.Drawing.Size(150, 80);
            this.dayRangeBar.MinValue = 0F;
            this.dayRangeBar.Name = "dayRangeBar";
            this.dayRangeBar.RectBarHeight = 22;
            this.dayRangeBar.Size = new System.Drawing.Size(402, 80);
            this.dayRangeBar.TabIndex = 1;
            this.dayRangeBar.Text = "dayRangeBar";
            this.dayRangeBar.Tick = "";
            this.dayRangeBar.Token = 0;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(240, 244, 248);
            this.pnlHeader.Controls.Add(this.lblAvgPrice);
            this.pnlHeader.Controls.Add(this.lblAvgPriceValue);
            this.pnlHeader.Controls.Add(this.lblVolume);
            this.pnlHeader.Controls.Add(this.lblVolumeValue);
            this.pnlHeader.Controls.Add(this.lblOpen);
            this.pnlHeader.Controls.Add(this.lblOpenValue);
            this.pnlHeader.Controls.Add(this.lblPrevClose);
            this.pnlHeader.Controls.Add(this.lblPrevCloseValue);
            this.pnlHeader.Controls.Add(this.lblSymbolName);
            this.pnlHeader.Controls.Add(this.lblSymbolInfo);
            this.pnlHeader.Controls.Add(this.lblLastTradedTime);
            this.pnlHeader.Controls.Add(this.pnlChangeBadge);
            this.pnlHeader.Controls.Add(this.lblLTP);
            this.pnlHeader.Location = new System.Drawing.Point(6, 10);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(777, 67);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblAvgPrice
            // 
            this.lblAvgPrice.AutoSize = true;
            this.lblAvgPrice.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.lblAvgPrice.Location = new System.Drawing.Point(701, 14);
            this.lblAvgPrice.Name = "lblAvgPrice";
            this.lblAvgPrice.Size = new System.Drawing.Size(57, 15);
            this.lblAvgPrice.TabIndex = 22;
            this.lblAvgPrice.Text = "Avg Price";
            // 
            // lblAvgPriceValue
            // 
            this.lblAvgPriceValue.AutoSize = true;
            this.lblAvgPriceValue.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblAvgPriceValue.ForeColor = System.Drawing.Color.Black;
            this.lblAvgPriceValue.Location = new System.Drawing.Point(702, 35);
            this.lblAvgPriceValue.Name = "lblAvgPriceValue";
            this.lblAvgPriceValue.Size = new System.Drawing.Size(15, 17);
            this.lblAvgPriceValue.TabIndex = 23;
            this.lblAvgPriceValue.Text = "0";
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.lblVolume.Location = new System.Drawing.Point(603, 14);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(48, 15);
            this.lblVolume.TabIndex = 20;
            this.lblVolume.Text = "Volume";
            // 
            // lblVolumeValue
            // 
            this.lblVolumeValue.AutoSize = true;
            this.lblVolumeValue.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblVolumeValue.ForeColor = System.Drawing.Color.Black;
            this.lblVolumeValue.Location = new System.Drawing.Point(603, 35);
            this.lblVolumeValue.Name = "lblVolumeValue";
            this.lblVolumeValue.Size = new System.Drawing.Size(15, 17);
            this.lblVolumeValue.TabIndex = 21;
            this.lblVolumeValue.Text = "0";
            // 
            // lblOpen
            // 
            this.lblOpen.AutoSize = true;
            this.lblOpen.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.lblOpen.Location = new System.Drawing.Point(520, 14);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(36, 15);
            this.lblOpen.TabIndex = 18;
            this.lblOpen.Text = "Open";
            // 
            // lblOpenValue
            // 
            this.lblOpenValue.AutoSize = true;
            this.lblOpenValue.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblOpenValue.ForeColor = System.Drawing.Color.Black;
            this.lblOpenValue.Location = new System.Drawing.Point(520, 35);
            this.lblOpenValue.Name = "lblOpenValue";
            this.lblOpenValue.Size = new System.Drawing.Size(15, 17);
            this.lblOpenValue.TabIndex = 19;
            this.lblOpenValue.Text = "0";
            // 
            // lblPrevClose
            // 
            this.lblPrevClose.AutoSize = true;
            this.lblPrevClose.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.lblPrevClose.Location = new System.Drawing.Point(437, 14);
            this.lblPrevClose.Name = "lblPrevClose";
            this.lblPrevClose.Size = new System.Drawing.Size(46, 15);
            this.lblPrevClose.TabIndex = 16;
            this.lblPrevClose.Text = "P. Close";
            // 
            // lblPrevCloseValue
            // 
            this.lblPrevCloseValue.AutoSize = true;
            this.lblPrevCloseValue.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblPrevCloseValue.ForeColor = System.Drawing.Color.Black;
            this.lblPrevCloseValue.Location = new System.Drawing.Point(437, 35);
            this.lblPrevCloseValue.Name = "lblPrevCloseValue";
            this.lblPrevCloseValue.Size = new System.Drawing.Size(15, 17);
            this.lblPrevCloseValue.TabIndex = 17;
            this.lblPrevCloseValue.Text = "0";
            // 
            // lblSymbolName
            // 
            this.lblSymbolName.AutoSize = true;
            this.lblSymbolName.Font = new System.Drawing.Font("Segoe UI", 9.1F, System.Drawing.FontStyle.Bold);
            this.lblSymbolName.ForeColor = System.Drawing.Color.Black;
            this.lblSymbolName.Location = new System.Drawing.Point(4, 32);
            this.lblSymbolName.Name = "lblSymbolName";
            this.lblSymbolName.Size = new System.Drawing.Size(70, 17);
            this.lblSymbolName.TabIndex = 6;
            this.lblSymbolName.Text = "Loading...";
            // 
            // lblSymbolInfo
            // 
            this.lblSymbolInfo.AutoSize = true;
            this.lblSymbolInfo.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSymbolInfo.ForeColor = System.Drawing.Color.Black;
            this.lblSymbolInfo.Location = new System.Drawing.Point(4, 11);
            this.lblSymbolInfo.Name = "lblSymbolInfo";
            this.lblSymbolInfo.Size = new System.Drawing.Size(57, 13);
            this.lblSymbolInfo.TabIndex = 5;
            this.lblSymbolInfo.Text = "Loading...";
            // 
            // lblLastTradedTime
            // 
            this.lblLastTradedTime.AutoSize = true;
            this.lblLastTradedTime.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblLastTradedTime.Location = new System.Drawing.Point(202, 11);
            this.lblLastTradedTime.Name = "lblLastTradedTime";
            this.lblLastTradedTime.Size = new System.Drawing.Size(13, 13);
            this.lblLastTradedTime.TabIndex = 1;
            this.lblLastTradedTime.Text = "0";
            // 
            // pnlChangeBadge
            // 
            this.pnlChangeBadge.BackColor = System.Drawing.Color.FromArgb(220, 53, 69);
            this.pnlChangeBadge.Controls.Add(this.lblChange);
            this.pnlChangeBadge.Controls.Add(this.chLbl);
            this.pnlChangeBadge.Location = new System.Drawing.Point(309, 14);
            this.pnlChangeBadge.Name = "pnlChangeBadge";
            this.pnlChangeBadge.Padding = new System.Windows.Forms.Padding(8, 2, 8, 2);
            this.pnlChangeBadge.Size = new System.Drawing.Size(120, 38);
            this.pnlChangeBadge.TabIndex = 2;
            // 
            // lblChange
            // 
            this.lblChange.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblChange.ForeColor = System.Drawing.Color.White;
            this.lblChange.Location = new System.Drawing.Point(3, 17);
            this.lblChange.Name = "lblChange";
            this.lblChange.Size = new System.Drawing.Size(117, 16);
            this.lblChange.TabIndex = 1;
            this.lblChange.Text = "0.00% (-0.00)";
            this.lblChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chLbl
            // 
            this.chLbl.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            this.chLbl.ForeColor = System.Drawing.Color.White;
            this.chLbl.Location = new System.Drawing.Point(3, 1);
            this.chLbl.Margin = new System.Windows.Forms.Padding(0);
            this.chLbl.Name = "chLbl";
            this.chLbl.Size = new System.Drawing.Size(106, 15);
            this.chLbl.TabIndex = 0;
            this.chLbl.Text = "Change";
            this.chLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLTP
            // 
            this.lblLTP.AutoSize = true;
            this.lblLTP.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblLTP.ForeColor = System.Drawing.Color.Black;
            this.lblLTP.Location = new System.Drawing.Point(200, 26);
            this.lblLTP.Name = "lblLTP";
            this.lblLTP.Size = new System.Drawing.Size(23, 25);
            this.lblLTP.TabIndex = 3;
            this.lblLTP.Text = "0";
            // 
            // NewSnapQuoteDQ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMain);
            this.Name = "NewSnapQuoteDQ";
            this.Size = new System.Drawing.Size(785, 288);
            this.pnlMain.ResumeLayout(false);
            this.pnlBidAskSnapshot.ResumeLayout(false);
            this.pnlBidAskSnapshot.PerformLayout();
            this.cPanel4.ResumeLayout(false);
            this.cPanel4.PerformLayout();
            this.cPanel3.ResumeLayout(false);
            this.cPanel3.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            this.cPanel6.ResumeLayout(false);
            this.cPanel6.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.pnl52WeekRange.ResumeLayout(false);
            this.pnl52WeekRange.PerformLayout();
            this.pnlDayRange.ResumeLayout(false);
            this.pnlDayRange.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlChangeBadge.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// pnlMain's designer size of 786 by 284 becomes the control size in the token and
        /// parameterless constructors.
        /// </summary>
        private Core.CPanel pnlMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblLastTradedTime;
        private System.Windows.Forms.Panel pnlChangeBadge;
        private System.Windows.Forms.Label lblLTP;
        private Core.CPanel pnlBidAskSnapshot;
        private System.Windows.Forms.Label lblBidAskSnapshot;
        private CPanel cPanel3;
        private CPanel cPanel2;
        private CPanel cPanel1;
        private CPanel cPanel4;
        private System.Windows.Forms.Label lblTotalAsk;
        private System.Windows.Forms.Label lblTotalAskValue;
        private System.Windows.Forms.Label lblAsk;
        private System.Windows.Forms.Label lblAskValue;
        private System.Windows.Forms.Label lblSpread;
        private System.Windows.Forms.Label lblSpreadValue;
        private CPanel cPanel5;
        private System.Windows.Forms.Label lblRatio;
        private System.Windows.Forms.Label lblRatioValue;
        private CPanel cPanel6;
        private System.Windows.Forms.Label lblTotalBid;
        private System.Windows.Forms.Label lblTotalBidValue;
        private System.Windows.Forms.Label lblBid;
        private System.Windows.Forms.Label lblBidValue;
        /// <summary>
        /// These two are CLabel rather than Label, yet ApplyTheme places them in Label arrays, so
        /// CLabel must derive from Label.
        /// </summary>
        private Core.CLabel lblSymbolName;
        private Core.CLabel lblSymbolInfo;
        private System.Windows.Forms.Label lblChange;
        private System.Windows.Forms.Label chLbl;
        private System.Windows.Forms.Label lblAvgPrice;
        private System.Windows.Forms.Label lblAvgPriceValue;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.Label lblVolumeValue;
        private System.Windows.Forms.Label lblOpen;
        private System.Windows.Forms.Label lblOpenValue;
        private System.Windows.Forms.Label lblPrevClose;
        private System.Windows.Forms.Label lblPrevCloseValue;
        private Core.CPanel pnl52WeekRange;
        private System.Windows.Forms.Label lbl52WeekRange;
        /// <summary>
        /// This is a second DayRangeBar. Unlike the day bar, it is given min and max date labels
        /// and a mid label, and it is drawn with a taller bar height of 36 instead of 22.
        /// </summary>
        private DayRangeBar weekRangeBar;
        private Core.CPanel pnlDayRange;
        private System.Windows.Forms.Label lblDayRange;
        private DayRangeBar dayRangeBar;

    }
}
