/*
 * Shows an options summary for one underlying and expiry, fetched from an analytics web API and
 * refreshed every minute. LoadData stores the query and strike list, fetches at once and starts
 * the timer. Each fetch builds the URL, awaits the response, drops it if the query changed
 * meanwhile, then rebuilds the expiry combo and fills the labels for the selected expiry.
 * RenderExpiry fills the update time, the at-the-money IV and the market lot through SetIv, and
 * the in-the-money and out-of-the-money rows through SetMoneyRow and FormatNumber. Consecutive
 * fetch exceptions are counted, and the fifth stops the timer until LoadData runs again.
 */
namespace Prog
{
    using Controls;
    using Core;
    using Data;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Windows.Forms;

    public class OptionsSummary : UserControl
    {
        internal static readonly Color BgColor = Color.White;
        internal static readonly Color LabelColor = Color.FromArgb(150, 150, 150);
        internal static readonly Color ValueColor = Color.FromArgb(30, 30, 30);
        /// <summary>
        /// PositiveColor and NegativeColor colour the OI change labels by sign in SetMoneyRow.
        /// </summary>
        internal static readonly Color PositiveColor = Color.FromArgb(33, 160, 56);
        internal static readonly Color NegativeColor = Color.FromArgb(220, 60, 60);
        internal static readonly Color DividerColor = Color.FromArgb(230, 230, 230);
        internal static readonly Color ExpiryBg = Color.FromArgb(248, 248, 248);

        public OptionsSummary()
        {
            InitializeComponent();
            // The PCR fields exist in the layout but are hidden, and nothing here fills them.
            lblHdrPCR.Visible = false;
            lblValPCR.Visible = false;
            // The combo is disabled from the start, and nothing in this class enables it again.
            cboExpiry.Enabled = false;

            // The timer is created stopped, and only LoadData starts it. Being the WinForms timer,
            // its ticks run on the UI thread.
            _refreshTimer = new System.Windows.Forms.Timer();
            _refreshTimer.Interval = RefreshIntervalMs;
            _refreshTimer.Tick += RefreshTimer_Tick;
        }

        /// <summary>
        /// Read by GetClosestStrike to get the underlying's current price.
        /// </summary>
        private int _ulToken;          // token to live update or build after new data
        private string _exchange = "";         // Exchnage to query
        private string _symbol = "";           // Symbol to query
        /// <summary>
        /// _expiryKey follows the combo selection and can change after a fetch. _expiryDate keeps
        /// the value given to LoadData and is the one used for the URL and the option token
        /// lookups.
        /// </summary>
        private string _expiryKey = "";        // expiry yyy-mm-dd
        private string _expiryDate = "";       // Example: 2026-03-30
        /// <summary>
        /// Kept so that picking another expiry in the combo re-renders without a new fetch.
        /// </summary>
        private OptionSummaryResponse _lastData;
        private List<float> _strikePrices = new List<float>();

        /// <summary>
        /// {0} takes the exchange, {1} the symbol and {2} the date query value. The base is read
        /// once, when the control is created.
        /// </summary>
        private string _apiurl = Core.LoginManager.HttpProtocal + Core.LoginManager.AnalyticsIP + "/api/optionsummary/{0}/{1}?date={2}";

        private readonly System.Windows.Forms.Timer _refreshTimer;
        private const int RefreshIntervalMs = 60_000; // 60 seconds

        // --- Retry / auto-stop ---
        private const int MaxRetryCount = 5;
        /// <summary>
        /// Counts fetches in a row that threw. It is zeroed by a non-null response and by LoadData.
        /// </summary>
        private int _consecutiveFailureCount = 0;

        /// <summary>
        /// Must run on the UI thread, since it reaches FetchAndRender and the label updates
        /// directly. A null strikePrices list is stored as null.
        /// </summary>
        public void LoadData(string exchange, string symbol, string expiryDateKey, int token, List<float> strikePrices)
        {
            _exchange = exchange;
            _symbol = symbol;
            _expiryKey = expiryDateKey;
            // Both start equal, and only _expiryKey moves later.
            _expiryDate = expiryDateKey;
            _ulToken = token;
            _strikePrices.Clear();
            // The caller's list is copied, so clearing the old list never touches the list the
            // caller passed in.
            _strikePrices = strikePrices != null ? new List<float>(strikePrices) : null;

            // Reset failure counter on manual reload
            _consecutiveFailureCount = 0;

            // The first fetch starts at once. The timer is restarted after it, so the next tick
            // comes a full interval after this reload instead of following the previous schedule.
            FetchAndRender(); // initial load immediately

            // start auto-refresh
            _refreshTimer.Stop();
            _refreshTimer.Start();
        }

        /// <summary>
        /// Returns "" when there are no strikes, and that empty strike is then passed on to the
        /// token lookup.
        /// </summary>
        private string GetClosestStrike()
        {
            if (_strikePrices == null || _strikePrices.Count < 1)
                return "";

            // With strikes 100, 105 and 110 and a price of 106, the fold below keeps 105, whose
            // distance is 1.
            double tokprice = Helper.GetUnderlyingTokenPrice(_ulToken);
            // Picks the strike nearest the underlying's current price. On a tie the later strike
            // wins, because the comparison is strict.
            float closest_ = _strikePrices.Aggregate((x, y) => Math.Abs(x - tokprice) < Math.Abs(y - tokprice) ? x : y);
            return closest_.ToString() ?? "";
        }

        /// <summary>
        /// Only the timer is stopped. A fetch already under way still finishes and updates the
        /// labels, and LoadData starts the timer again.
        /// </summary>
        public void StopRefresh()
        {
            _refreshTimer.Stop();
        }

        // -------------------------------------------------------
        // API FETCH  (every 60s)
        // -------------------------------------------------------

        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            // Each tick starts a fetch without waiting for an earlier one to finish.
            FetchAndRender();
        }

        /// <summary>
        /// async void is used because it is invoked from the timer and LoadData without awaiting.
        /// Exceptions are caught here, so they never reach the message loop. Awaits resume on the
        /// UI thread, which lets the labels be set directly.
        /// </summary>
        private async void FetchAndRender()
        {
            var apiUrl = String.Format(_apiurl, _exchange, _symbol, _expiryDate); // 2026-05-12
            try
            {
                // Network and deserialisation errors surface here as exceptions and go to the
                // catch block.
                OptionSummaryResponse response = await EndPointService.GetApiDataAsync<OptionSummaryResponse>(apiUrl);

                // Ignore a response for a query that LoadData has since replaced.
                if (apiUrl != String.Format(_apiurl, _exchange, _symbol, _expiryDate))
                    return;

                // A null response is not counted as a failure and does not reset the counter. The
                // previous display stays as it was.
                if (response != null)
                {
                    _consecutiveFailureCount = 0; // reset on success

                    _lastData = response;
                    // PopulateExpiries must run first. When _expiryKey is not among the response's
                    // expiries, it selects the earliest one and rewrites _expiryKey, which
                    // RenderExpiry then reads.
                    PopulateExpiries(_lastData);
                    RenderExpiry(_expiryKey, _lastData);
                }
            }
            catch (Exception ex)
            {
                _consecutiveFailureCount++;
                // Every failure is logged, including those below the limit.
                AppLogs.Logs.Error(ex);

                // Five exceptions in a row stop the timer, and no further refresh runs until
                // LoadData is called again. A single success in between resets the count to zero.
                if (_consecutiveFailureCount >= MaxRetryCount)
                {
                    // Stopping first keeps further ticks from starting fetches while the message
                    // is shown.
                    _refreshTimer.Stop();
                    ConfirmBox.Show(
                        $"Options summary failed to load after {MaxRetryCount} attempts.\n" +
                        $"Auto-refresh has been stopped.\n\n" +
                        $"Last error: {ex.Message}",
                        ConfirmBox.Buttons.OK,
                        ConfirmBox.Icons.Warning);
                }
            }
        }

        // -------------------------------------------------------
        // RENDER
        // -------------------------------------------------------

        private void PopulateExpiries(OptionSummaryResponse resp)
        {
            // Items and the selection are rebuilt while the handler is detached. If it stayed
            // attached, setting SelectedIndex would run RenderExpiry a second time for the same
            // data.
            cboExpiry.SelectedIndexChanged -= cboExpiry_SelectedIndexChanged; // avoid setting twice
            // Items are cleared before the checks below, so a response without expiries leaves the
            // combo empty.
            cboExpiry.Items.Clear();

            if (resp == null || resp.Data == null || resp.Data.Expiries == null)
                return;

            var keys = new List<string>(resp.Data.Expiries.Keys);
            // Ordinal sort of "yyyy-MM-dd" strings matches date order. Keys in any other form sort
            // as text.
            keys.Sort(); // Sort chronologically since API keys "2026-03-30" are ISO strings

            foreach (var key in keys)
            {
                // Format display nicely: 2026-03-30 -> 30 Mar
                DateTime dt;
                // Keys that do not parse are shown as they are instead of being dropped.
                string display = DateTime.TryParseExact(key, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
                                 ? dt.ToString("dd MMM") : key;

                // Each item keeps the raw key next to its display text. The key, not the text, is
                // what gets compared and rendered.
                cboExpiry.Items.Add(new ExpiryItem { Key = key, Display = display });
            }

            // Find item that matches _expiryKey
            int selIdx = 0;
            // If _expiryKey is not found, selIdx stays 0 and the earliest expiry is chosen: keys A
            // and B with _expiryKey C select A.
            for (int i = 0; i < cboExpiry.Items.Count; i++)
            {
                if (((ExpiryItem)cboExpiry.Items[i]).Key == _expiryKey)
                {
                    selIdx = i;
                    break;
                }
            }

            if (cboExpiry.Items.Count > 0)
            {
                cboExpiry.SelectedIndex = selIdx;
                // Keeps _expiryKey equal to what the combo shows, so RenderExpiry and later
                // refreshes use the same expiry. _expiryDate still holds the value passed to
                // LoadData.
                _expiryKey = ((ExpiryItem)cboExpiry.Items[selIdx]).Key; // ensure sync
            }

            cboExpiry.SelectedIndexChanged += cboExpiry_SelectedIndexChanged;
        }

        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler is attached in InitializeComponent, so it can fire before any data has
            // arrived, and this guard makes that a no-op.
            if (cboExpiry.SelectedItem == null || _lastData == null) return;
            _expiryKey = ((ExpiryItem)cboExpiry.SelectedItem).Key;
            RenderExpiry(_expiryKey, _lastData);
        }

        private void RenderExpiry(string key, OptionSummaryResponse resp)
        {
            // Nothing is redrawn when the selected expiry is missing from the response, so the
            // labels keep their earlier values.
            if (resp == null || resp.Data == null || resp.Data.Expiries == null || !resp.Data.Expiries.ContainsKey(key))
                return;

            // Throws FormatException if Date is neither minute nor second precision. The exception
            // propagates up to FetchAndRender and counts as a failed fetch.
            DateTime dtSummary = DateTime.ParseExact(resp.Date, new string[] { "yyyy-MM-dd'T'HH:mm", "yyyy-MM-dd'T'HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
            // Seconds are dropped: a Date given with seconds still shows only hours and minutes.
            lblLastTime.Text = "Lat updated: " + dtSummary.ToString("HH:mm");

            // The bucket for the chosen key supplies the two money rows, and a null bucket leaves
            // its row as it was.
            ExpiryData d = resp.Data.Expiries[key];

            // The spot price comes from the response, while the strike comes from the list given
            // to LoadData and the underlying's current price.
            SetIv(resp.Data.SpotPrice);

            // ITM
            SetMoneyRow(d.InTheMoney, lblItmOI, lblItmOIChange, lblItmOIChangePct, lblItmVol);
            // OTM
            SetMoneyRow(d.OutTheMoney, lblOtmOI, lblOtmOIChange, lblOtmOIChangePct, lblOtmVol);
        }

        /// <summary>
        /// Fills one row of four labels from a bucket. Exceptions are logged here, so a failing row
        /// leaves the other row and the rest of the render unaffected.
        /// </summary>
        private void SetMoneyRow(MoneyBucket bucket, Label valOI, Label valOIChange, Label valOIChangePct, Label valVol)
        {
            if (bucket == null)
                return;
            try
            {
                valOI.Text = FormatNumber(bucket.OI);
                valVol.Text = FormatNumber(bucket.TradedVolume);
                valOIChange.Text = FormatNumber(bucket.OIChange);
                // Zero counts as positive and is shown in the gain colour.
                valOIChange.ForeColor = bucket.OIChange >= 0 ? PositiveColor : NegativeColor;
                // Rounded to two decimals: 3.456 becomes "3.46 %", and -0.5 becomes "-0.50 %" in
                // the loss colour.
                valOIChangePct.Text = bucket.OIChangePercent.ToString("0.00") + " %";
                valOIChangePct.ForeColor = bucket.OIChangePercent >= 0 ? PositiveColor : NegativeColor;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Error(ex);
            }
        }

        // find Closest ATM
        private void SetIv(double spotPrice)
        {
            try
            {
                // The null-conditional yields null when the list is null, and null < 1 is false,
                // so a null list gets past this check and reaches GetClosestStrike.
                if (_strikePrices?.Count < 1)
                    return;

                string strike = GetClosestStrike();

                // Both legs use the same ATM strike and _expiryDate, which is the expiry given to
                // LoadData, not the one picked in the combo. The market lot is read from the call
                // token.
                int call_token = Symbols.Symbols.Token(_exchange, _symbol, "XX", _expiryDate, "CE", strike);
                // The spot price is passed as text, formatted with the current culture.
                double call_ivol = OptionVolatility.GetOptionVolatity(call_token, spotPrice.ToString() ?? "");

                int put_token = Symbols.Symbols.Token(_exchange, _symbol, "XX", _expiryDate, "PE", strike);
                double put_ivol = OptionVolatility.GetOptionVolatity(put_token, spotPrice.ToString() ?? "");

                // Both volatilities are shown with two decimals in one label.
                lblValAtmIV.Text = "Call: " + call_ivol.ToString("N2") + " | Put: " + put_ivol.ToString("N2");
                lblValMarketLot.Text = Symbols.Symbols.MktLot(call_token);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Error(ex);
            }
        }

        // -------------------------------------------------------
        // HELPERS
        // -------------------------------------------------------

        private static string FormatNumber(long n)
        {
            // Zero returns early.
            if (n == 0) return "0";

            bool isNegative = n < 0;
            // Math.Abs throws OverflowException for long.MinValue, so that single input cannot be
            // formatted.
            string raw = Math.Abs(n).ToString();

            // Digits are grouped as thousands first, then pairs: 12345678 gives "1,23,45,678" and
            // -1234 gives "-1,234". Values of three digits or fewer come back unchanged, with the
            // sign kept.
            if (raw.Length <= 3) return isNegative ? ("-" + raw) : raw;

            // For 1234567, raw "1234567" splits into last3 "567" and raw "1234". One loop pass
            // makes last3 "34,567" and raw "12", the loop stops, and the result is "12,34,567".
            string last3 = raw.Substring(raw.Length - 3);
            raw = raw.Substring(0, raw.Length - 3);

            // Peels two digits at a time off the left part until at most two remain. Those
            // remaining digits always lead the result, ahead of the final comma.
            while (raw.Length > 2)
            {
                last3 = raw.Substring(raw.Length - 2) + "," + last3;
                raw = raw.Substring(0, raw.Length - 2);
            }

            // One or two digits remain here, never zero, because raw had more than three digits.
            last3 = raw + "," + last3;
            return isNegative ? ("-" + last3) : last3;
        }

        // -------------------------------------------------------
        // DISPOSE  — stop timer on control removal
        // -------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            // The timer is stopped before disposal so no Tick fires on a control that is being
            // torn down.
            if (disposing)
            {
                _refreshTimer.Stop();
                _refreshTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed layout in which every child sits at a set point. Only cboExpiry is
        /// anchored to the top right, so it alone moves when the control is resized. The combo's
        /// SelectedIndexChanged handler is wired here, before the constructor disables the combo.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblExpiryHeader = new Label();
            this.cboExpiry = new ComboBox();
            this.pnlDivider1 = new Panel();
            this.lblSummaryTitle = new Label();
            this.lblHdrAtmIV = new Label();
            this.lblValAtmIV = new Label();
            this.lblHdrMarketLot = new Label();
            this.lblValMarketLot = new Label();
            this.lblHdrPCR = new Label();
            this.lblValPCR = new Label();
            this.pnlDivider2 = new Panel();
            this.lblItmTitle = new Label();
            this.lblItmHdrOI = new Label();
            this.lblItmOI = new Label();
            this.lblItmHdrOIChange = new Label();
            this.lblItmOIChange = new Label();
            this.lblItmHdrOIChangePct = new Label();
            this.lblItmOIChangePct = new Label();
            this.lblItmHdrVol = new Label();
            this.lblItmVol = new Label();
            this.pnlDivider3 = new Panel();
            this.lblOtmTitle = new Label();
            this.lblOtmHdrOI = new Label();
            this.lblOtmOI = new Label();
            this.lblOtmHdrOIChange = new Label();
            this.lblOtmOIChange = new Label();
            this.lblOtmHdrOIChangePct = new Label();
            this.lblOtmOIChangePct = new Label();
            this.lblOtmHdrVol = new Label();
            this.lblOtmVol = new Label();
            this.lblLastTime = new Label();
            this.SuspendLayout();

            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblTitle.ForeColor = Color.FromArgb(30, 30, 30);
            this.lblTitle.Location = new Point(16, 14);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(162, 25);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Options Summary";

            // 
            // lblExpiryHeader
            // 
            this.lblExpiryHeader.AutoSize = true;
            this.lblExpiryHeader.BackColor = Color.Transparent;
            this.lblExpiryHeader.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblExpiryHeader.ForeColor = Color.FromArgb(150, 150, 150);
            this.lblExpiryHeader.Location = new Point(770, 16);
            this.lblExpiryHeader.Name = "lblExpiryHeader";
            this.lblExpiryHeader.Size = new Size(45, 19);
            this.lblExpiryHeader.TabIndex = 1;
            this.lblExpiryHeader.Text = "Expiry";

            // 
            // cboExpiry
            // 
            this.cboExpiry.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cboExpiry.BackColor = Color.FromArgb(248, 248, 248);
            this.cboExpiry.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboExpiry.FlatStyle = FlatStyle.Flat;
            this.cboExpiry.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cboExpiry.Location = new Point(820, 11);
            this.cboExpiry.Name = "cboExpiry";
            this.cboExpiry.Size = new Size(80, 28);
            this.cboExpiry.TabIndex = 2;
            this.cboExpiry.SelectedIndexChanged += cboExpiry_SelectedIndexChanged;

            // 
            // pnlDivider1
            // 
            this.pnlDivider1.BackColor = Color.FromArgb(230, 230, 230);
            this.pnlDivider1.Location = new Point(16, 50);
            this.pnlDivider1.Name = "pnlDivider1";
            this.pnlDivider1.Size = new Size(890, 1);
            this.pnlDivider1.TabIndex = 3;

            // 
            // lblSummaryTitle
            // 
            this.lblSummaryTitle.AutoSize = true;
            this.lblSummaryTitle.BackColor = Color.Transparent;
            this.lblSummaryTitle.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSummaryTitle.ForeColor = Color.FromArgb(30, 30, 30);
            this.lblSummaryTitle.Location = new Point(16, 65);
            this.lblSummaryTitle.Name = "lblSummaryTitle";
            this.lblSummaryTitle.Size = new Size(82, 23);
            this.lblSummaryTitle.TabIndex = 4;
            this.lblSummaryTitle.Text = "Summary";

            // 
            // lblHdrAtmIV
            // 
            this.lblHdrAtmIV.AutoSize = true;
            this.lblHdrAtmIV.BackColor = Color.Transparent;
            this.lblHdrAtmIV.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblHdrAtmIV.ForeColor = Color.Gray;
            this.lblHdrAtmIV.Location = new Point(200, 60);
            this.lblHdrAtmIV.Name = "lblHdrAtmIV";
            this.lblHdrAtmIV.Size = new Size(111, 19);
            this.lblHdrAtmIV.TabIndex = 5;
            this.lblHdrAtmIV.Text = "At the Money IV";

            // 
            // lblValAtmIV
            // 
            this.lblValAtmIV.AutoSize = true;
            this.lblValAtmIV.BackColor = Color.Transparent;
            this.lblValAtmIV.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblValAtmIV.ForeColor = Color.Black;
            this.lblValAtmIV.Location = new Point(200, 85);
            this.lblValAtmIV.Margin = new Padding(3);
            this.lblValAtmIV.Name = "lblValAtmIV";
            this.lblValAtmIV.Size = new Size(143, 20);
            this.lblValAtmIV.TabIndex = 6;
            this.lblValAtmIV.Text = "Call: xx.xx | Put: xx.xx";

            // 
            // lblHdrMarketLot
            // 
            this.lblHdrMarketLot.AutoSize = true;
            this.lblHdrMarketLot.BackColor = Color.Transparent;
            this.lblHdrMarketLot.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblHdrMarketLot.ForeColor = Color.Gray;
            this.lblHdrMarketLot.Location = new Point(400, 60);
            this.lblHdrMarketLot.Name = "lblHdrMarketLot";
            this.lblHdrMarketLot.Size = new Size(77, 19);
            this.lblHdrMarketLot.TabIndex = 8;
            this.lblHdrMarketLot.Text = "Market Lot";

            // 
            // lblValMarketLot
            // 
            this.lblValMarketLot.AutoSize = true;
            this.lblValMarketLot.BackColor = Color.Transparent;
            this.lblValMarketLot.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblValMarketLot.ForeColor = Color.Black;
            this.lblValMarketLot.Location = new Point(400, 85);
            this.lblValMarketLot.Name = "lblValMarketLot";
            this.lblValMarketLot.Size = new Size(24, 20);
            this.lblValMarketLot.TabIndex = 9;
            this.lblValMarketLot.Text = "—";

            // 
            // lblHdrPCR
            // 
            this.lblHdrPCR.AutoSize = true;
            this.lblHdrPCR.BackColor = Color.Transparent;
            this.lblHdrPCR.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblHdrPCR.ForeColor = Color.Gray;
            this.lblHdrPCR.Location = new Point(770, 60);
            this.lblHdrPCR.Name = "lblHdrPCR";
            this.lblHdrPCR.Size = new Size(34, 19);
            this.lblHdrPCR.TabIndex = 10;
            this.lblHdrPCR.Text = "PCR";

            // 
            // lblValPCR
            // 
            this.lblValPCR.AutoSize = true;
            this.lblValPCR.BackColor = Color.Transparent;
            this.lblValPCR.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblValPCR.ForeColor = Color.Black;
            this.lblValPCR.Location = new Point(770, 85);
            this.lblValPCR.Name = "lblValPCR";
            this.lblValPCR.Size = new Size(24, 20);
            this.lblValPCR.TabIndex = 11;
            this.lblValPCR.Text = "—";

            // 
            // pnlDivider2
            // 
            this.pnlDivider2.BackColor = Color.FromArgb(230, 230, 230);
            this.pnlDivider2.Location = new Point(16, 120);
            this.pnlDivider2.Name = "pnlDivider2";
            this.pnlDivider2.Size = new Size(890, 1);
            this.pnlDivider2.TabIndex = 12;

            // 
            // lblItmTitle
            // 
            this.lblItmTitle.AutoSize = true;
            this.lblItmTitle.BackColor = Color.Transparent;
            this.lblItmTitle.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblItmTitle.ForeColor = Color.FromArgb(30, 30, 30);
            this.lblItmTitle.Location = new Point(16, 135);
            this.lblItmTitle.Name = "lblItmTitle";
            this.lblItmTitle.Size = new Size(115, 23);
            this.lblItmTitle.TabIndex = 13;
            this.lblItmTitle.Text = "In The Money";

            // 
            // lblItmHdrOI
            // 
            this.lblItmHdrOI.AutoSize = true;
            this.lblItmHdrOI.BackColor = Color.Transparent;
            this.lblItmHdrOI.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblItmHdrOI.ForeColor = Color.Gray;
            this.lblItmHdrOI.Location = new Point(200, 130);
            this.lblItmHdrOI.Name = "lblItmHdrOI";
            this.lblItmHdrOI.Size = new Size(121, 19);
            this.lblItmHdrOI.TabIndex = 14;
            this.lblItmHdrOI.Text = "Open Interest (OI)";

            // 
            // lblItmOI
            // 
            this.lblItmOI.AutoSize = true;
            this.lblItmOI.BackColor = Color.Transparent;
            this.lblItmOI.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblItmOI.ForeColor = Color.Black;
            this.lblItmOI.Location = new Point(200, 155);
            this.lblItmOI.Margin = new Padding(0);
            this.lblItmOI.Name = "lblItmOI";
            this.lblItmOI.Size = new Size(27, 20);
            this.lblItmOI.TabIndex = 15;
            this.lblItmOI.Text = "---";

            // 
            // lblItmHdrOIChange
            // 
            this.lblItmHdrOIChange.AutoSize = true;
            this.lblItmHdrOIChange.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblItmHdrOIChange.ForeColor = Color.Gray;
            this.lblItmHdrOIChange.Location = new Point(400, 130);
            this.lblItmHdrOIChange.Name = "lblItmHdrOIChange";
            this.lblItmHdrOIChange.Size = new Size(75, 19);
            this.lblItmHdrOIChange.TabIndex = 16;
            this.lblItmHdrOIChange.Text = "OI Change";

            // 
            // lblItmOIChange
            // 
            this.lblItmOIChange.AutoSize = true;
            this.lblItmOIChange.BackColor = Color.Transparent;
            this.lblItmOIChange.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblItmOIChange.ForeColor = Color.FromArgb(33, 160, 56);
            this.lblItmOIChange.Location = new Point(400, 155);
            this.lblItmOIChange.Name = "lblItmOIChange";
            this.lblItmOIChange.Size = new Size(24, 20);
            this.lblItmOIChange.TabIndex = 17;
            this.lblItmOIChange.Text = "—";

            // 
            // lblItmHdrOIChangePct
            // 
            this.lblItmHdrOIChangePct.AutoSize = true;
            this.lblItmHdrOIChangePct.BackColor = Color.Transparent;
            this.lblItmHdrOIChangePct.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblItmHdrOIChangePct.ForeColor = Color.Gray;
            this.lblItmHdrOIChangePct.Location = new Point(580, 130);
            this.lblItmHdrOIChangePct.Name = "lblItmHdrOIChangePct";
            this.lblItmHdrOIChangePct.Size = new Size(90, 19);
            this.lblItmHdrOIChangePct.TabIndex = 18;
            this.lblItmHdrOIChangePct.Text = "OI Change %";

            // 
            // lblItmOIChangePct
            // 
            this.lblItmOIChangePct.AutoSize = true;
            this.lblItmOIChangePct.BackColor = Color.Transparent;
            this.lblItmOIChangePct.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblItmOIChangePct.ForeColor = Color.FromArgb(33, 160, 56);
            this.lblItmOIChangePct.Location = new Point(580, 155);
            this.lblItmOIChangePct.Name = "lblItmOIChangePct";
            this.lblItmOIChangePct.Size = new Size(24, 20);
            this.lblItmOIChangePct.TabIndex = 19;
            this.lblItmOIChangePct.Text = "—";

            // 
            // lblItmHdrVol
            // 
            this.lblItmHdrVol.AutoSize = true;
            this.lblItmHdrVol.BackColor = Color.Transparent;
            this.lblItmHdrVol.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblItmHdrVol.ForeColor = Color.Gray;
            this.lblItmHdrVol.Location = new Point(770, 130);
            this.lblItmHdrVol.Name = "lblItmHdrVol";
            this.lblItmHdrVol.Size = new Size(92, 19);
            this.lblItmHdrVol.TabIndex = 20;
            this.lblItmHdrVol.Text = "Trade Volume";

            // 
            // lblItmVol
            // 
            this.lblItmVol.AutoSize = true;
            this.lblItmVol.BackColor = Color.Transparent;
            this.lblItmVol.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblItmVol.ForeColor = Color.Black;
            this.lblItmVol.Location = new Point(770, 155);
            this.lblItmVol.Name = "lblItmVol";
            this.lblItmVol.Size = new Size(24, 20);
            this.lblItmVol.TabIndex = 21;
            this.lblItmVol.Text = "—";

            // 
            // pnlDivider3
            // 
            this.pnlDivider3.BackColor = Color.FromArgb(230, 230, 230);
            this.pnlDivider3.Location = new Point(16, 190);
            this.pnlDivider3.Name = "pnlDivider3";
            this.pnlDivider3.Size = new Size(890, 1);
            this.pnlDivider3.TabIndex = 22;

            // 
            // lblOtmTitle
            // 
            this.lblOtmTitle.AutoSize = true;
            this.lblOtmTitle.BackColor = Color.Transparent;
            this.lblOtmTitle.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblOtmTitle.ForeColor = Color.FromArgb(30, 30, 30);
            this.lblOtmTitle.Location = new Point(16, 205);
            this.lblOtmTitle.Name = "lblOtmTitle";
            this.lblOtmTitle.Size = new Size(129, 23);
            this.lblOtmTitle.TabIndex = 23;
            this.lblOtmTitle.Text = "Out The Money";

            // 
            // lblOtmHdrOI
            // 
            this.lblOtmHdrOI.AutoSize = true;
            this.lblOtmHdrOI.BackColor = Color.Transparent;
            this.lblOtmHdrOI.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblOtmHdrOI.ForeColor = Color.Gray;
            this.lblOtmHdrOI.Location = new Point(200, 200);
            this.lblOtmHdrOI.Name = "lblOtmHdrOI";
            this.lblOtmHdrOI.Size = new Size(121, 19);
            this.lblOtmHdrOI.TabIndex = 24;
            this.lblOtmHdrOI.Text = "Open Interest (OI)";

            // 
            // lblOtmOI
            // 
            this.lblOtmOI.AutoSize = true;
            this.lblOtmOI.BackColor = Color.Transparent;
            this.lblOtmOI.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblOtmOI.ForeColor = Color.Black;
            this.lblOtmOI.Location = new Point(200, 225);
            this.lblOtmOI.Name = "lblOtmOI";
            this.lblOtmOI.Size = new Size(24, 20);
            this.lblOtmOI.TabIndex = 25;
            this.lblOtmOI.Text = "—";

            // 
            // lblOtmHdrOIChange
            // 
            this.lblOtmHdrOIChange.AutoSize = true;
            this.lblOtmHdrOIChange.BackColor = Color.Transparent;
            this.lblOtmHdrOIChange.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblOtmHdrOIChange.ForeColor = Color.Gray;
            this.lblOtmHdrOIChange.Location = new Point(400, 200);
            this.lblOtmHdrOIChange.Name = "lblOtmHdrOIChange";
            this.lblOtmHdrOIChange.Size = new Size(75, 19);
            this.lblOtmHdrOIChange.TabIndex = 26;
            this.lblOtmHdrOIChange.Text = "OI Change";

            // 
            // lblOtmOIChange
            // 
            this.lblOtmOIChange.AutoSize = true;
            this.lblOtmOIChange.BackColor = Color.Transparent;
            this.lblOtmOIChange.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblOtmOIChange.ForeColor = Color.FromArgb(33, 160, 56);
            this.lblOtmOIChange.Location = new Point(400, 225);
            this.lblOtmOIChange.Name = "lblOtmOIChange";
            this.lblOtmOIChange.Size = new Size(24, 20);
            this.lblOtmOIChange.TabIndex = 27;
            this.lblOtmOIChange.Text = "—";

            // 
            // lblOtmHdrOIChangePct
            // 
            this.lblOtmHdrOIChangePct.AutoSize = true;
            this.lblOtmHdrOIChangePct.BackColor = Color.Transparent;
            this.lblOtmHdrOIChangePct.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblOtmHdrOIChangePct.ForeColor = Color.Gray;
            this.lblOtmHdrOIChangePct.Location = new Point(580, 200);
            this.lblOtmHdrOIChangePct.Name = "lblOtmHdrOIChangePct";
            this.lblOtmHdrOIChangePct.Size = new Size(90, 19);
            this.lblOtmHdrOIChangePct.TabIndex = 28;
            this.lblOtmHdrOIChangePct.Text = "OI Change %";

            // 
            // lblOtmOIChangePct
            // 
            this.lblOtmOIChangePct.AutoSize = true;
            this.lblOtmOIChangePct.BackColor = Color.Transparent;
            this.lblOtmOIChangePct.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblOtmOIChangePct.ForeColor = Color.FromArgb(33, 160, 56);
            this.lblOtmOIChangePct.Location = new Point(580, 225);
            this.lblOtmOIChangePct.Name = "lblOtmOIChangePct";
            this.lblOtmOIChangePct.Size = new Size(24, 20);
            this.lblOtmOIChangePct.TabIndex = 29;
            this.lblOtmOIChangePct.Text = "—";

            // 
            // lblOtmHdrVol
            // 
            this.lblOtmHdrVol.AutoSize = true;
            this.lblOtmHdrVol.BackColor = Color.Transparent;
            this.lblOtmHdrVol.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblOtmHdrVol.ForeColor = Color.Gray;
            this.lblOtmHdrVol.Location = new Point(770, 200);
            this.lblOtmHdrVol.Name = "lblOtmHdrVol";
            this.lblOtmHdrVol.Size = new Size(92, 19);
            this.lblOtmHdrVol.TabIndex = 30;
            this.lblOtmHdrVol.Text = "Trade Volume";

            // 
            // lblOtmVol
            // 
            this.lblOtmVol.AutoSize = true;
            this.lblOtmVol.BackColor = Color.Transparent;
            this.lblOtmVol.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblOtmVol.ForeColor = Color.Black;
            this.lblOtmVol.Location = new Point(770, 225);
            this.lblOtmVol.Name = "lblOtmVol";
            this.lblOtmVol.Size = new Size(24, 20);
            this.lblOtmVol.TabIndex = 31;
            this.lblOtmVol.Text = "—";
            // 
            // lblLastTime
            // 
            this.lblLastTime.AutoSize = true;
            this.lblLastTime.BackColor = Color.Transparent;
            this.lblLastTime.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblLastTime.ForeColor = Color.FromArgb(150, 150, 150);
            this.lblLastTime.Location = new Point(620, 16);
            this.lblLastTime.Name = "lblLastTime";
            this.lblLastTime.Size = new Size(117, 19);
            this.lblLastTime.TabIndex = 32;
            this.lblLastTime.Text = "Lat updated: xx:xx";

            // 
            // OptionsSummary (UserControl)
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblLastTime);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblExpiryHeader);
            this.Controls.Add(this.cboExpiry);
            this.Controls.Add(this.pnlDivider1);
            this.Controls.Add(this.lblSummaryTitle);
            this.Controls.Add(this.lblHdrAtmIV);
            this.Controls.Add(this.lblValAtmIV);
            this.Controls.Add(this.lblHdrMarketLot);
            this.Controls.Add(this.lblValMarketLot);
            this.Controls.Add(this.lblHdrPCR);
            this.Controls.Add(this.lblValPCR);
            this.Controls.Add(this.pnlDivider2);
            this.Controls.Add(this.lblItmTitle);
            this.Controls.Add(this.lblItmHdrOI);
            this.Controls.Add(this.lblItmOI);
            this.Controls.Add(this.lblItmHdrOIChange);
            this.Controls.Add(this.lblItmOIChange);
            this.Controls.Add(this.lblItmHdrOIChangePct);
            this.Controls.Add(this.lblItmOIChangePct);
            this.Controls.Add(this.lblItmHdrVol);
            this.Controls.Add(this.lblItmVol);
            this.Controls.Add(this.pnlDivider3);
            this.Controls.Add(this.lblOtmTitle);
            this.Controls.Add(this.lblOtmHdrOI);
            this.Controls.Add(this.lblOtmOI);
            this.Controls.Add(this.lblOtmHdrOIChange);
            this.Controls.Add(this.lblOtmOIChange);
            this.Controls.Add(this.lblOtmHdrOIChangePct);
            this.Controls.Add(this.lblOtmOIChangePct);
            this.Controls.Add(this.lblOtmHdrVol);
            this.Controls.Add(this.lblOtmVol);
            this.MinimumSize = new Size(932, 230);
            this.Name = "OptionsSummary";
            this.Size = new Size(932, 260);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // -------------------------------------------------------
        // UI HELPERS
        // -------------------------------------------------------

        private static Label MkLabel(string text, Color color, Font font, int x, int y)
        {
            return new Label { Text = text, ForeColor = color, Font = font, Left = x, Top = y, AutoSize = true, BackColor = Color.Transparent };
        }

        private static Panel MkDivider(int x, int y, int width)
        {
            return new Panel { Left = x, Top = y, Width = width, Height = 1, BackColor = DividerColor };
        }

        // -------------------------------------------------------
        // DESIGNER FIELDS
        // -------------------------------------------------------

        private IContainer components;

        private Label lblTitle;
        private Label lblExpiryHeader;
        /// <summary>
        /// Holds only ExpiryItem objects, because PopulateExpiries and the selection handler both
        /// cast items to that type.
        /// </summary>
        private ComboBox cboExpiry;
        private Panel pnlDivider1;

        private Label lblSummaryTitle;
        private Label lblHdrAtmIV;
        /// <summary>
        /// Written by SetIv with both volatilities.
        /// </summary>
        private Label lblValAtmIV;
        private Label lblHdrMarketLot;
        private Label lblValMarketLot;
        private Label lblHdrPCR;
        private Label lblValPCR;
        private Panel pnlDivider2;

        private Label lblItmTitle;
        private Label lblItmHdrOI;
        /// <summary>
        /// The four in-the-money value labels are written only by SetMoneyRow.
        /// </summary>
        private Label lblItmOI;
        private Label lblItmHdrOIChange;
        private Label lblItmOIChange;
        private Label lblItmHdrOIChangePct;
        private Label lblItmOIChangePct;
        private Label lblItmHdrVol;
        private Label lblItmVol;
        private Panel pnlDivider3;

        private Label lblOtmTitle;
        private Label lblOtmHdrOI;
        /// <summary>
        /// The four out-of-the-money value labels are written only by SetMoneyRow.
        /// </summary>
        private Label lblOtmOI;
        private Label lblOtmHdrOIChange;
        private Label lblOtmOIChange;
        private Label lblOtmHdrOIChangePct;
        private Label lblOtmOIChangePct;
        private Label lblOtmHdrVol;
        private Label lblOtmVol;

        /// <summary>
        /// Written by RenderExpiry with the response's time.
        /// </summary>
        private Label lblLastTime;
    }
}
