/*
 * Raises a Bollinger band alert for one symbol and reports when a minute's price closes outside
 * the bands. OnLoad takes the token from Args, loads daily closes into _quoteQueue and hands them
 * to bb with period and stdDev. After that, each UpdateLTDateTime call that carries a new minute
 * makes ProcessCompletedMinute read the symbol's current price into a SimpleQuote and raise
 * OnMinuteClosed. FrmBBProgress_OnMinuteClosed then computes the bands, shows them in lblPrice,
 * logs them and warns when the close is above the upper band or below the lower band.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Core;
using Data;
using Images;
using Symbols;

namespace Prog
{
    public partial class FrmBBProgress : WSForm
    {
        /// <summary>
        /// Gets the daily history once in OnLoad, then one Compute call for each minute quote.
        /// </summary>
        private readonly BollingerBands bb = new BollingerBands();
        private int _token; // Token of the selected symbol
        private System.Windows.Forms.ToolStripStatusLabel _tslblProgress;
        private int period = 5;
        private decimal stdDev = 1.65m;
        /// <summary>
        /// Starts at -1, which no minute value can equal, so the first quote is always evaluated.
        /// </summary>
        private int _curTriggerTime = -1; // track last trigger time
        /// <summary>
        /// Created with size 5, the same value as period. GetHistoryData fills it before
        /// bb.SetHistoryQuotes reads it.
        /// </summary>
        private FixedSizeQueue<SimpleQuote> _quoteQueue = new FixedSizeQueue<SimpleQuote>(5);
        private StatusStrip statusBar;
        private Button btnStartPause;
        private Button btnClose;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Label lblPrice;
        /// <summary>
        /// Starts at -1, so the first timestamp received always counts as a new minute.
        /// </summary>
        private int _currentMinute = -1; // Stores the last recorded minute
        public FrmBBProgress()
        {
            InitializeComponent();
            // The settings dialog is modal, so this constructor waits until the user closes it.
            FrmBBSettings frmBBSettings = new FrmBBSettings();
            frmBBSettings.ShowDialog();
            // Subscribe to the event
            OnMinuteClosed += FrmBBProgress_OnMinuteClosed;
            btnStartPause.Visible = false;
        }

        public override bool Accept(object args)
        {
            return false;
        }

        protected override void SetText()
        {
            object args = Args;
            if (args != null)
            {
                // Args must hold a boxed int here. Any other type makes the cast throw.
                _token = (int)args;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Size = new Size(360, 135);
            Text = "Bollinger Band Alert - " + Symbols.Symbols.Ticker(_token);
            Imageload();
            statusBar.Visible = true;
            EventManager.Add("UpdateLTDateTime", UpdateLTDateTime);
            // Must run before SetHistoryQuotes so that bb gets the filled queue and not an empty
            // one.
            GetHistoryData();
            bb.SetHistoryQuotes(_quoteQueue, period, stdDev);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // Removes the handler that OnLoad registered, so timestamp updates stop calling into
            // this form after its window is gone.
            EventManager.Remove("UpdateLTDateTime", UpdateLTDateTime);
        }

        public event Action<SimpleQuote> OnMinuteClosed;

        private void Imageload()
        {
            var img = Images.Images.Get("DOWNLOADING");
            _tslblProgress = new ToolStripStatusLabel("BB Alert - " + Symbols.Symbols.Ticker(_token) + " Running...", img)
            {
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Font = new Font("Arial", 8, FontStyle.Bold),
                ForeColor = Color.Blue,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                Alignment = ToolStripItemAlignment.Left,
                Width = 70
            };

            statusBar.Size = new Size(300, 25);
            statusBar.Items.Clear();
            statusBar.Items.Add(_tslblProgress);
        }
        private void FrmBBProgress_OnMinuteClosed(SimpleQuote quote)
        {
            // Only the minute field is compared. For example, a second quote stamped 10:07 is
            // ignored after one stamped 10:07 was handled.
            if (quote.DateTime.Minute == _curTriggerTime) return; // Check if function already triggered for this minute
            _curTriggerTime = quote.DateTime.Minute; // Update trigger time

            BollingerBandResult result = bb.Compute(quote);

            // Both bands must be present. Otherwise the label, the log and the alerts are all
            // skipped.
            if (result != null && result.UpperBand != null && result.LowerBand != null)
            {
                string logMessage = $"Time: {quote.SymbolTradeTime} | Close: {quote.Close} | UB: {result.UpperBand?.ToString("F2") ?? "N/A"} | LB: {result.LowerBand?.ToString("F2") ?? "N/A"}";
                lblPrice.Text = logMessage;
                string bandBreachLog = $"Symbol: {_token}" + $"|Time: {quote.DateTime}" + $"|Close: {quote.Close}" + $"|UpperBand: {result.UpperBand}" + $"|LowerBand: {result.LowerBand}";
                Logs.Debug(bandBreachLog);
                // The upper band is tested first, so at most one alert shows per minute. With UB
                // 101.20 and LB 98.80, a close of 101.50 warns of the upper band, and a close of
                // 100 only updates the label and the log.
                if (quote.Close > result.UpperBand)
                {
                    string msg = "Breached Upper bollinger band - " +
                                 $"Symbol: {Symbols.Symbols.Ticker(_token)}\r\n" +
                                 $"Time: {quote.DateTime.Minute} | Close: {quote.Close} | UpperBand: {result.UpperBand?.ToString("F2") ?? "N/A"}";
                    ConfirmBox.Show(msg, ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning, this);
                }
                else if (quote.Close < result.LowerBand)
                {
                    string msg = "Breached lower Bollinger band - " +
                                 $"Symbol: {Symbols.Symbols.Ticker(_token)}\r\n" +
                                 $"Time: {quote.DateTime.Minute} | Close: {quote.Close} | LowerBand: {result.LowerBand?.ToString("F2") ?? "N/A"}";
                    ConfirmBox.Show(msg, ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning, this);
                }
            }
        }

        private void UpdateLTDateTime(object obj)
        {
            try
            {
                if (obj == null) return;
                int lastTimestamp = (int)obj;
                // The value counts seconds from 1980-01-01. For example, 90 gives 00:01:30, which
                // is minute 1.
                DateTime lastDateTime = new DateTime(1980, 1, 1).AddSeconds(lastTimestamp);
                int minute = lastDateTime.Minute;

                // The next step runs only when the minute changes. Repeated timestamps within the
                // same minute do nothing.
                if (minute != _currentMinute)
                {
                    _currentMinute = minute;
                    ProcessCompletedMinute(lastDateTime);
                }

                _currentMinute = minute;
            }
            catch (Exception ex)
            {
                // Any exception, such as obj not being an int, drops this update without notice.
                return;
            }
        }

        private void ProcessCompletedMinute(DateTime lastDateTime)
        {
            // A price that fails to parse is not passed on as the close.
            if (!decimal.TryParse(Symbol.Value(_token, "SYMBOL_TPRICE"), out decimal tPrice)) return;

            // Close is the symbol's price at the moment the minute change is seen, not a price
            // kept from inside that minute.
            var quote = new SimpleQuote
            {
                DateTime = lastDateTime,
                Close = tPrice,
                SymbolTradeTime = Symbol.Value(_token, "SYMBOL_TIME")
            };

            // The null-conditional call means nothing happens when no handler is attached. The
            // constructor attaches FrmBBProgress_OnMinuteClosed.
            OnMinuteClosed?.Invoke(quote);
        }

        private void btnStartPause_Click(object sender, EventArgs e)
        {
            // Only swaps the button caption between Start and Pause. The button is hidden in the
            // constructor.
            btnStartPause.Text = btnStartPause.Text == "Start" ? "Pause" : "Start";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private FixedSizeQueue<SimpleQuote> GetHistoryData()
        {
            // Fetch daily history from the data service using token and number of days
            string url = EndPointService.GetHandlerData(
                "https://{0}/IdDataService/diDataService.aspx?cmd=hdly&bar=d&t={1}&nd={2}",
                new object[] { LoginManager.DataserverIp, _token, period - 1 }, false);

            // Returns without filling the queue, so bb receives whatever the queue already holds.
            if (url == null) return null;

            // Splits the returned text on both CRLF and LF endings and drops empty lines.
            string[] lines = url.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            CultureInfo provider = new CultureInfo("en-US");

            foreach (var line in lines)
            {
                var parts = line.Split(',');
                // Lines with fewer than six comma-separated fields are skipped. Field 0 is parsed
                // as a yyyyMMdd date and field 4 as the close, both with en-US rules, and a value
                // that does not parse throws.
                if (parts.Length >= 6)
                {
                    var quote = new SimpleQuote
                    {
                        DateTime = DateTime.ParseExact(parts[0], "yyyyMMdd", provider),
                        Close = decimal.Parse(parts[4], provider)
                    };
                    _quoteQueue.Enqueue(quote);
                }
            }

            return _quoteQueue;
        }
    }
}
