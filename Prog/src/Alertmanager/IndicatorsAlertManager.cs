/*
 * Keeps a static list of indicator alerts, loaded by the static constructor from
 * IndicatorAlerts.dat in the user folder and written back by SaveAlerts and by the finalizer.
 * After InitAlerts registers UpdateLTDateTime with EventManager, each incoming timestamp is
 * reduced to its minute. When the minute changes, every active alert is checked against that time,
 * and each triggered one plays a sound and raises OnAlertsRaised. HandleAlertRaised then shows a
 * message box and, if allowed, starts a buy or sell order. Add, update and remove change the list
 * in place and raise AlertModified, and GetHistoryData fetches daily bars for an indicator.
 */
using System.Runtime.Remoting.Messaging;
using ExData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Symbols;
using Data;
using Core;
using System.Net.Http;
using AppLogs;
using Newtonsoft.Json;

namespace Prog.Alertmanager
{
    public class IndicatorsAlertManager
    {
        public delegate void AlertRaisedHandler();
        public static event Action<IndicatorAlertItems> OnAlertsRaised;
        public static event AlertRaisedHandler AlertModified;
        /// <summary>
        /// Replaced as a whole by the IndicatorAlerts setter, but otherwise changed in place by
        /// Add, Update and Remove.
        /// </summary>
        private static List<IndicatorAlertItems> _alerts;

        /// <summary>
        /// Set only by InitAlerts. This instance exists so that its finalizer saves the alerts.
        /// </summary>
        private static IndicatorsAlertManager toCallDistructor;
        private static readonly object Locker;
        /// <summary>
        /// The list and the lock are created before LoadAlerts runs. A load failure is logged, so
        /// the class still starts with an empty list.
        /// </summary>
        static IndicatorsAlertManager()
        {
            _alerts = new List<IndicatorAlertItems>();
            Locker = new object();
            try
            {
                LoadAlerts();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Minute of the hour of the last timestamp seen; -1 means none has arrived yet.
        /// </summary>
        private static int _currentMinute = -1;

        /// <summary>
        /// Receives a boxed int of seconds counted from the fixed epoch in the code. The first call
        /// only records the minute. A later call whose minute differs runs the check: a timestamp
        /// at 10:04:59 followed by one at 10:05:00 checks alerts with the 10:05:00 time.
        /// </summary>
        private static void UpdateLTDateTime(object obj)
        {
            try
            {
                if (obj == null) return;

                // A non-int argument throws here, and the empty catch below discards the
                // exception.
                var timestampInSecondsx = (int)obj;
                var lastDateTime = new DateTime(1980, 1, 1).AddSeconds(timestampInSecondsx);
                int lastMinute = lastDateTime.Minute; 
                if (_currentMinute == -1)
                {
                    _currentMinute = lastMinute;
                    return;
                }
                // Only the minute of the hour is compared, so two timestamps exactly one hour
                // apart count as the same minute.
                if (lastMinute != _currentMinute)
                {
                    _currentMinute = lastMinute;
                    ProcessCompletedMinute(lastDateTime);
                }

                _currentMinute = lastMinute;
            }
            catch (Exception){}
        }

        private static void ProcessCompletedMinute(DateTime lastDateTime)
        {
            try
            {
                // Where is lazy, so CheckOccurance runs for each alert as the foreach reaches it,
                // and only active alerts are checked.
                var triggered = IndicatorAlerts.Where(t => t.Status == IndicatorAlertStatus.Active && t.CheckOccurance(lastDateTime));
               
                foreach (var alert in triggered)
                {
                    // Plays one sound for each triggered alert, even when no handler is attached.
                    Sound.Play("AL");
                    if (OnAlertsRaised != null)
                    {
                        OnAlertsRaised(alert);
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        public static List<IndicatorAlertItems> IndicatorAlerts
        {
            get
            {
                lock (Locker)
                {
                    return _alerts;
                }
            }
            // Raises AlertModified on every assignment, including the one made in LoadAlerts.
            set
            {
                _alerts = value;
                if (AlertModified != null)
                {
                    AlertModified();
                }
            }
        }


        public static void InitAlerts()
        {
            // The static constructor has already loaded the alerts by the time this runs. This
            // call starts the checks by subscribing to timestamps and attaching the display
            // handler.
            toCallDistructor = new IndicatorsAlertManager();
            EventManager.Add("UpdateLTDateTime", UpdateLTDateTime);

            OnAlertsRaised += HandleAlertRaised;
        }

        //------------------------------
        ~IndicatorsAlertManager()
        {
            // Saves when the garbage collector finalizes the instance, so the timing of this save
            // is left to the runtime.
            if (!LoginManager.IsClearPersistance)
            {
                SaveAlerts();
            }
        }

        //--------------------------------------------------------------------------
        private static void HandleAlertRaised(IndicatorAlertItems alert)
        {


            // Series "XX" shows the full name and other series show the ticker. Lower band,
            // oversold and bullish MACD alerts start a buy order; upper band, overbought and
            // bearish MACD alerts start a sell order. Either order is started only when OMS is
            // valid and the alert's OrderPopup is set.
            var symbolName = Symbols.Symbols.Series(alert.token) == "XX" ? Symbols.Symbols.Name(alert.token) : Symbols.Symbols.Ticker(alert.token);
            switch (alert.type)
            {
                case IndicatorAlertType.Lowerband:
                    ConfirmBox.Show(
                 "Breached Lower bollinger band - Symbol: " + symbolName + "\r\n" +
                 "Time: " + alert.lastTriggeredDate.TimeOfDay + " | Price: " + alert.ClosePrice + " | Lowerband: " + alert.lastTriggeredValue.ToString("F2"),
                 ConfirmBox.Buttons.OK, ConfirmBox.Icons.INFO);

                    if (LoginManager.IsOMSValid && alert.OrderPopup)
                    {
                        TradeFactory.BuyOrder(alert.token);
                    }
                    break;
                case IndicatorAlertType.Upperband:
                    ConfirmBox.Show(
                 "Breached Upper bollinger band - Symbol: " + symbolName + "\r\n" +
                 "Time: " + alert.lastTriggeredDate.TimeOfDay + " | Price: " + alert.ClosePrice + " | Upperband: " + alert.lastTriggeredValue.ToString("F2"),
                 ConfirmBox.Buttons.OK, ConfirmBox.Icons.INFO);

                    if (LoginManager.IsOMSValid && alert.OrderPopup)
                    {
                        TradeFactory.SellOrder(alert.token);
                    }
                    break;
                case IndicatorAlertType.Overbought:
                    // Stochastic messages show %K and %D in place of the price. An Overbought
                    // alert of another indicator type shows no box here but can still start an
                    // order.
                    if(alert.IndicatorType == IndicatorType.RSIAlert){
                    ConfirmBox.Show(
                 "RSI breached overbought - Symbol: " + symbolName + "\r\n" +
                 "Time: " + alert.lastTriggeredDate.TimeOfDay + " | Price: " + alert.ClosePrice + " | RSI: " + alert.lastTriggeredValue.ToString("F2"),
                 ConfirmBox.Buttons.OK, ConfirmBox.Icons.INFO);
                    } else if (alert.IndicatorType == IndicatorType.STOCHASTICALERT) { 
                        ConfirmBox.Show(
                 "Stochastic Oscillator overbought signal: " + symbolName + "\r\n" +
                 "Time: " + alert.lastTriggeredDate.TimeOfDay + " | %K: " + alert.lastTriggeredValue.ToString("F2") + " | %D: " + alert.lastSignalValue.ToString("F2"),
                 ConfirmBox.Buttons.OK, ConfirmBox.Icons.INFO);
                    }

                    if (LoginManager.IsOMSValid && alert.OrderPopup)
                    {
                        TradeFactory.SellOrder(alert.token);
                    }

                    break;
                case IndicatorAlertType.Oversold:
                    if (alert.IndicatorType == IndicatorType.RSIAlert)
                    {
                        ConfirmBox.Show(
                 "RSI breached oversold - Symbol: " + symbolName + "\r\n" +
                 "Time: " + alert.lastTriggeredDate.TimeOfDay + " | Price: " + alert.ClosePrice + " | RSI: " + alert.lastTriggeredValue.ToString("F2"),
                 ConfirmBox.Buttons.OK, ConfirmBox.Icons.INFO);
                    }
                    else if (alert.IndicatorType == IndicatorType.STOCHASTICALERT)
                    {
                        ConfirmBox.Show(
                 "Stochastic Oscillator oversold signal: " + symbolName + "\r\n" +
                 "Time: " + alert.lastTriggeredDate.TimeOfDay + " | %K: " + alert.lastTriggeredValue.ToString("F2") + " | %D: " + alert.lastSignalValue.ToString("F2"),
                 ConfirmBox.Buttons.OK, ConfirmBox.Icons.INFO);
                    }

                    if (LoginManager.IsOMSValid && alert.OrderPopup)
                    {
                        TradeFactory.BuyOrder(alert.token);
                    }

                    break;
                case IndicatorAlertType.Buy:
                    ConfirmBox.Show("Bullish MACD crossover - " + symbolName + "\r\n" +
                 "Time: " + alert.lastTriggeredDate.TimeOfDay + " | Price: " + alert.ClosePrice + " | MACD: " + alert.lastTriggeredValue.ToString("F2"),
                 ConfirmBox.Buttons.OK, ConfirmBox.Icons.INFO);

                    if (LoginManager.IsOMSValid && alert.OrderPopup)
                    {
                        TradeFactory.BuyOrder(alert.token);
                    }
                    break;
                case IndicatorAlertType.Sell:
                    ConfirmBox.Show(
                 "Bearish MACD crossover - " + symbolName + "\r\n" +
                 "Time: " + alert.lastTriggeredDate.TimeOfDay + " | Price: " + alert.ClosePrice + " | MACD: " + alert.lastTriggeredValue.ToString("F2"),
                 ConfirmBox.Buttons.OK, ConfirmBox.Icons.INFO);
                    if (LoginManager.IsOMSValid && alert.OrderPopup)
                    {
                        TradeFactory.SellOrder(alert.token);
                    }
                    break;
            }
        }
      


        //--------------------------------------------------------------------------
        private static void LoadAlerts()
        {

            // OpenOrCreate creates an empty file on first use, and the early return then leaves
            // the list empty.
            var fin = new FileStream(LoginManager.UserPath + @"\IndicatorAlerts.dat", FileMode.OpenOrCreate);

            if (fin.Length == 0)
            {
                fin.Close();
                return;
            }
            var xmls = new XmlSerializer(typeof(List<IndicatorAlertItems>));
            try
            {
                // Drops saved alerts whose token no longer resolves to a ticker. If deserializing
                // fails, the current list is kept and the error is logged.
                IndicatorAlerts = ((List<IndicatorAlertItems>)xmls.Deserialize(fin)).Where(item => !string.IsNullOrEmpty(Symbols.Symbols.Ticker(item.token))).ToList(); ;
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }

            fin.Close();
        }

        //-----------------------------------------
        public static void SaveAlerts()
        {
            try
            {
                // FileMode.Create truncates the file, so each save writes the whole list as XML.
                var fout = new FileStream(LoginManager.UserPath + @"\IndicatorAlerts.dat", FileMode.Create);
                var xmls = new XmlSerializer(typeof(List<IndicatorAlertItems>));
                xmls.Serialize(fout, IndicatorAlerts);
                fout.Close();
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }
        //-------------------------------------------------
        public static void AddAlerts(IndicatorAlertItems newAlert)
        {
            try
            {
                // The limit is checked before duplicates. Two alerts are duplicates when their
                // names are equal.
                if (IndicatorAlerts.Count >= FeatureMaster.MaxIndicatorAlert)
                {
                    ConfirmBox.Show("Oops! You've hit the maximum number of alerts allowed.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.WARNING);
                }
                else if (IndicatorAlerts.Any(alert => alert.name == newAlert.name))
                {
                    ConfirmBox.Show(GetIndicatorName(newAlert.IndicatorType) + " alert for " + Symbols.Symbols.Ticker(newAlert.token) + " with same parameters already active", ConfirmBox.Buttons.OK, ConfirmBox.Icons.WARNING);
                }
                else
                {
                    // The list is changed in place, so the setter's notification does not fire and
                    // AlertModified has to be raised here.
                    IndicatorAlerts.Add(newAlert);
                    if (AlertModified != null)
                    {
                        AlertModified();
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        //--------------------------------------------------
        private static string GetIndicatorName(IndicatorType indicator)
        { 
            // Short labels used in the duplicate warning; an unknown type gives an empty label.
            switch(indicator){
                case IndicatorType.BBAlert:
                    return "BB";
                case IndicatorType.RSIAlert:
                    return "RSI";
                case IndicatorType.STOCHASTICALERT:
                    return "STOCHASTIC";
                case IndicatorType.MACDALERT:
                    return "MACD";
                default:
                    return "";
            }
        }
        //------------------------------------------------
        public static void UpdateAlerts(string alertName, IndicatorAlertItems newAlert)
        {
            // Replaces the first alert with that name, or simply adds the new alert if none
            // matches. No limit or duplicate check is made, and the new alert goes to the end of
            // the list.
            var existingAlert = IndicatorAlerts.FirstOrDefault(a => a.name == alertName);
            if(existingAlert != null)
            {
                IndicatorAlerts.Remove(existingAlert);
            }
            IndicatorAlerts.Add(newAlert);
            AlertModified?.Invoke();
        }
        //-------------------------------------------------
        public static void RemoveAlerts(string alertName)
        {
            try
            {
                // Removes only the first match. AlertModified is raised only when an alert was
                // found.
                var removeAlert = IndicatorAlerts.FirstOrDefault(a => a.name == alertName);
                if( removeAlert != null)
                {
                    IndicatorAlerts.Remove(removeAlert);
                    AlertModified?.Invoke();
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        public static FixedSizeQueue<SimpleQuote> GetHistoryData(int token, int period)
        {
            // {0} takes LoginManager.DataserverIp, {1} the token and {2} the day count. Series
            // "XX" uses the hdcf command in place of hdly.
            string url = "https://{0}/IdDataService/diDataService.aspx?cmd=hdly&bar=d&t={1}&nd={2}";
            if (Symbols.Symbols.Series(token) == "XX")
            {
                url = "https://{0}/IdDataService/diDataService.aspx?cmd=hdcf&bar=d&t={1}&nd={2}";
            }

            // Requests period - 1 days, so a period of 14 sends nd=13. A null reply returns null
            // to the caller.
            string handlerData = EndPointService.GetHandlerData(url, new object[] { LoginManager.DataserverIp, token, period - 1 });
            if (handlerData == null)
            {
                return null;
            }

            string[] lines = handlerData.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            var ci = new System.Globalization.CultureInfo("en-US");
            FixedSizeQueue<SimpleQuote> dataQueue = new FixedSizeQueue<SimpleQuote>(period);

            foreach (var line in lines)
            {
                var fields = line.Split(',');
                // Lines with fewer than six comma fields are skipped. Field 0 is the yyyyMMdd date
                // and fields 2 to 4 are high, low and close; the other fields are not read. A
                // malformed number throws out of this method.
                if (fields.Length < 6) continue;

                var simpleQuote = new SimpleQuote
                {
                    DateTime = DateTime.ParseExact(fields[0], "yyyyMMdd", ci),
                    High = decimal.Parse(fields[2], ci),
                    Low = decimal.Parse(fields[3], ci),
                    Close = decimal.Parse(fields[4], ci)
                };

                dataQueue.Enqueue(simpleQuote);
            }

            // Preserve the last N entries by creating a new queue
            var dataList = dataQueue.OrderBy(q => q.DateTime).ToList();
            FixedSizeQueue<SimpleQuote> lastNDays = new FixedSizeQueue<SimpleQuote>(period);
            foreach (var item in dataList)
            {
                lastNDays.Enqueue(item);  // Keeps only the last N days if more than N exist
            }

            dataQueue = lastNDays; // Replace queue with the last 'period' days

            return dataQueue;
        }
    }

}
