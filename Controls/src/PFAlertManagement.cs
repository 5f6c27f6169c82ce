using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using AppLogs;
using Core;
using Data;

namespace Controls
{
    /// <summary>
    /// The portfolio alerts (gain or loss of a holding or a whole portfolio beyond a value), kept
    /// beside the portfolios in the user's Portfolio folder and checked every five seconds
    /// against the live prices. An alert that fires is shown once.
    /// </summary>
    public static class PFAlertManagement
    {
        public static List<Alert> Alerts = new List<Alert>();

        private static readonly System.Windows.Forms.Timer CheckTimer;

        static PFAlertManagement()
        {
            LoadAlerts();
            CheckTimer = new System.Windows.Forms.Timer { Interval = 5000 };
            CheckTimer.Tick += (s, e) => CheckAlerts();
            CheckTimer.Start();
        }

        private static string Folder
        {
            get { return LoginManager.UserPathOnly + "\\Portfolio"; }
        }

        private static string FileName
        {
            get { return Folder + "\\PFAlerts.dat"; }
        }

        public static void addAlerts(Alert alert)
        {
            Alerts.Add(alert);
            Subscribe(new List<int> { alert.Token });
        }

        private static void Subscribe(List<int> tokens)
        {
            try
            {
                if (tokens.Count > 0 && LoginManager.IsOnDemandSubscribe)
                    DataParseSnap.AddOnDemandFnOTokens(tokens);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        public static void SaveAlerts()
        {
            if (string.IsNullOrEmpty(LoginManager.UserPathOnly)) return;
            try
            {
                Directory.CreateDirectory(Folder);
                using (var fs = new FileStream(FileName, FileMode.Create))
                {
                    new BinaryFormatter().Serialize(fs, Alerts);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        public static void LoadAlerts()
        {
            Alerts.Clear();
            try
            {
                if (string.IsNullOrEmpty(LoginManager.UserPathOnly) || !File.Exists(FileName)) return;
                using (var fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    Alerts.AddRange((List<Alert>)new BinaryFormatter { Binder = new PortfolioManagement.PortfolioBinder() }.Deserialize(fs));
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            Subscribe(Alerts.Select(a => a.Token).Where(t => t > 0).Distinct().ToList());
        }

        /// <summary>
        /// Values every holding at the live price (as the portfolio manager does), then checks
        /// the alerts not yet shown. Each one that fires is marked shown, opened in its own window
        /// and sounded; the alerts are saved when any fired. Returns those that fired.
        /// </summary>
        public static List<Alert> CheckAlerts()
        {
            var fired = new List<Alert>();
            try
            {
                foreach (ConsolidatedHoldings ch in PortfolioManagement.ConsHoldings)
                {
                    double price, change;
                    double.TryParse(Symbol.Value(ch.Token, "SYMBOL_TPRICE"), out price);
                    double.TryParse(Symbol.Value(ch.Token, "SYMBOL_CHANGE"), out change);
                    ch.BuyValue = ch.Price * ch.Qty;
                    ch.MarketValue = price * ch.Qty;
                    ch.TodaysGain = change * ch.Qty;
                    ch.GainLoss = (price - ch.Price) * ch.Qty;
                    ch.GainLossPC = ch.GainLoss / (ch.Price * ch.Qty) * 100;
                }

                foreach (Alert alert in Alerts.Where(a => !a.HasDisplayed).ToList())
                {
                    if (!alert.CheckOccurance(alert.PortfolioName, alert.Token, alert)) continue;
                    alert.HasDisplayed = true;
                    fired.Add(alert);
                    WorkSpace.Manager?.Create("Controls", "FrmPFDisplayAlert", alert, WindowsBound.Get("FrmPFDisplayAlert"));
                    Sound.Play("AL");
                }
                if (fired.Count > 0) SaveAlerts();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            return fired;
        }
    }
}
