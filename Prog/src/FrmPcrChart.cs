/*
 * Shows the put-call ratio and spot price of one symbol, fetched from the analytics service, in a
 * single shared window. ShowChart either creates that window or points the existing one at a new
 * token. LoadToken builds the request URL and clears the old data. FetchData runs then and again
 * on every timer tick, and passes each response to DisplayData, which fills the expiry list.
 * Choosing an expiry redraws the chart from the data already held, without a new request.
 */
using Core;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Prog
{
    public partial class FrmPcrChart : WSForm
    {
        private Timer _timer;

        public FrmPcrChart(int token)
        {
            InitializeComponent();
            // The expiry box and the status label are kept near the right edge: 30 pixels from the
            // header's edge and 14 from the legend's.
            pnlHeader.SizeChanged += (s, e) =>
            {
                cmbExpiry.Location = new Point(pnlHeader.Width - cmbExpiry.Width - 30, 6);
            };
            cmbExpiry.Location = new Point(this.Width - cmbExpiry.Width - 30, 6);
            pnlLegend.SizeChanged += (s, e) =>
            {
                lblStatus.Location = new Point(pnlLegend.Width - lblStatus.Width - 14, 8);
            };
            MaximizeBox = false;
            // The timer starts first, so its first tick comes 150 seconds after the fetch that
            // LoadToken starts.
            StartRefreshTimer();
            LoadToken(token);
        }
        /// <summary>
        /// Only one chart window is shared. The reference stays set after the window closes, so
        /// ShowChart checks IsDisposed before it reuses the window.
        /// </summary>
        private static FrmPcrChart _instance;

        public static void ShowChart(int token)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new FrmPcrChart(token);
                _instance.Show();
            }
            else
            {
                _instance.LoadToken(token);
                // Restores a minimized window before bringing it to the front.
                _instance.WindowState = FormWindowState.Normal;
                _instance.BringToFront();
            }
        }

        private string _name;
        private void LoadToken(int token)
        {
            _name = Symbols.Symbols.Ticker(token);
            string mktType = Symbols.Symbols.MarketName(token);

            this.Text = $"{_name} PCR Analysis";
            lblLegSpot.Text = $"⬛ {_name}";

            // The ticker and market fill the template, giving a path ending in
            // "/pcr/{market}/{ticker}". A response for the old URL is then dropped by the check in
            // FetchData.
            apiUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/v1/scanner/analysis/options/pcr/{0}/{1}";
            apiUrl = string.Format(apiUrl, mktType, _name);
            // Clearing the old data and the expiry list keeps the previous symbol's expiries from
            // showing until the new response arrives.
            _allData = new List<PcrExpiry>();
            _chartData = new List<PcrData>();
            _selectedExpiry = "";
            cmbExpiry.Items.Clear();

            lblSpot.Text = "Spot  --";
            lblPcr.Text = "PCR  --";
            lblStatus.Text = "Refreshing…";
            chartPanel.SetData(null, _name);

            FetchData();
        }

        private string apiUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/v1/scanner/analysis/options/pcr/{0}/{1}";

        private void StartRefreshTimer()
        {
            // 150 * 1000 ms is a refresh every two and a half minutes.
            _timer = new Timer { Interval = 150 * 1000 };
            _timer.Tick += (s, e) => FetchData();
            _timer.Start();
        }

        private List<PcrData> _chartData = new List<PcrData>();
        private List<PcrExpiry> _allData = new List<PcrExpiry>();
        private string _selectedExpiry = "";

        /// <summary>
        /// Written as async void, so every exception is caught in this method. After the await, the
        /// code runs on the UI thread, so the labels are set directly.
        /// </summary>
        private async void FetchData()
        {
            try
            {
                lblStatus.Text = "Refreshing…";

                PcrResponse response = null;
                string url = apiUrl;
                try
                {
                    // A failed request is only logged. The response stays null and the user sees
                    // "No data available".
                    response = await EndPointService.GetApiDataAsync<PcrResponse>(url);
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Error(ex);
                }

                // A response for a symbol that is no longer shown is ignored.
                if (url != apiUrl) return;

                if (response == null || response.Data == null || response.Data.Count == 0)
                {
                    lblStatus.Text = "No data available";
                    // The label sizes itself to its text, so it is moved again after each new text
                    // to stay right-aligned.
                    lblStatus.Location = new Point(pnlLegend.Width - lblStatus.Width - 14, 8);
                    return;
                }

                lblStatus.Text = "Last updated: " + response.TimeStamp.ToString("HH:mm:ss");
                lblStatus.Location = new Point(pnlLegend.Width - lblStatus.Width - 14, 8);
                DisplayData(response);
            }
            catch (Exception ex)
            {
                lblStatus.Text = "Error: " + ex.Message;
                lblStatus.Location = new Point(pnlLegend.Width - lblStatus.Width - 14, 8);
                AppLogs.Logs.Error(ex);
            }
        }
        private void DisplayData(PcrResponse response)
        {
            lblSpot.Text = "Spot  " + response.SpotPrice.ToString("N2");
            _allData = response.Data;
            List<string> expiries = response.Data.Select(d => d.Expiry).ToList();
            // The expiry list is compared item by item, so a refresh with the same expiries keeps
            // the existing items and the user's choice.
            if (!cmbExpiry.Items.Cast<object>().Select(i => i.ToString()).SequenceEqual(expiries))
            {
                cmbExpiry.Items.Clear();
                expiries.ForEach(e => cmbExpiry.Items.Add(e));
                // A missing or empty earlier choice falls back to the first expiry. Setting
                // SelectedIndex raises SelectedIndexChanged, which loads that chart once before
                // the call at 793.
                if (!expiries.Contains(_selectedExpiry) && cmbExpiry.Items.Count > 0)
                {
                    cmbExpiry.SelectedIndex = 0;
                    _selectedExpiry = expiries[0];
                }
                else
                {
                    cmbExpiry.SelectedItem = _selectedExpiry;
                }
            }

            // Runs on every refresh, so the chart shows the newest points even when the expiry
            // list is unchanged.
            LoadExpiryChart(_selectedExpiry);
        }

        private void LoadExpiryChart(string expiry)
        {
            var exp = _allData.FirstOrDefault(d => d.Expiry == expiry);
            // An expiry that is empty or absent leaves the labels and chart as they were.
            if (exp == null) return;
            // F4 gives four decimals; 1.23456 shows as "PCR  1.2346".
            lblPcr.Text = "PCR  " + exp.Pcr.ToString("F4");
            _chartData = exp.Points;
            chartPanel.SetData(_chartData, _name);
        }

        private void cmbExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null while the items are being cleared and refilled.
            if (cmbExpiry.SelectedItem == null) return;
            _selectedExpiry = cmbExpiry.SelectedItem.ToString();
            LoadExpiryChart(_selectedExpiry);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Stops the timer so that no fetch starts after the window closes.
            _timer?.Stop();
            base.OnFormClosing(e);
        }
    }
}
