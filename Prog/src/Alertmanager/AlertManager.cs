/*
 * Static store of price alerts and named options combo alerts, loaded from XML files in the user's
 * folder when the class is first touched and checked every five seconds on two timers. The static
 * constructor loads both files, asks DataParseSnap for on-demand data on their tokens, then starts
 * the timers. InitAlerts creates the instance whose finalizer saves both stores and registers the
 * "SymAlert" handler. The price timer raises "SymAlert" through EventManager, and the handler
 * posts a message to the main form; the options timer shows its message box itself. Both
 * collections are shared between timer threads and callers, and the lock in the Alerts getter
 * covers only reading the list reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Timers;
using System.Xml.Serialization;
using Core;
using Data;
using AppLogs;
using Symbols;
using Timer = System.Timers.Timer;

namespace Prog.Alertmanager
{
	public class AlertManager
	{
        public delegate void AlertRaisedHandler();
        /// <summary>
        /// Raised once for each alert whose check passes on a tick, before the already-displayed
        /// test, so it also fires for alerts that produce no new notice.
        /// </summary>
        public static event AlertRaisedHandler? OnAlertsRaised;

        /// <summary>
        /// Raised when Alerts is replaced, or when an alert is added or removed through this class;
        /// LoadAlerts uses the setter, so it also fires during static initialization.
        /// </summary>
        public static event AlertRaisedHandler? AlertModified;

        private static List<Alert> _alerts = new List<Alert>();
		/// <summary>
		/// Set by InitAlerts; the finalizer of this instance is where both stores are saved.
		/// </summary>
		static AlertManager toCallDistructor;

		public static List<Alert> Alerts
        {
            get
            {
                // Returns the live list, not a copy, so callers add to and enumerate the same
                // object the timer reads.
                lock (Locker) { return _alerts; }
            }

			set
			{
			    _alerts = value;
			    AlertModified?.Invoke();
			}
		}

		static readonly object Locker = new object();
        /// <summary>
        /// Keyed by the alert's name; AddOptionsAlerts refuses new entries once it holds 10.
        /// </summary>
        private static Dictionary<string, OptionsAlert> _alertCollectionDictionary = new Dictionary<string, OptionsAlert>();
		
		public static Dictionary<string, OptionsAlert> AlertCollectionDictionary
		{
			// Replacing the dictionary here raises no event and takes no lock.
			get { return _alertCollectionDictionary; }
			set { _alertCollectionDictionary = value; }
		}

        /// <summary>
        /// Tokens of loaded price alerts already sent for on-demand data, used only to keep
        /// duplicates out of that request.
        /// </summary>
        private readonly static List<int> _subscribeList = new List<int>();
        /// <summary>
        /// Every token of every loaded options alert, with no duplicate check, so a token shared by
        /// two combos appears twice.
        /// </summary>
        private readonly static List<int> _optionsSubscribeList = new List<int>();

        static AlertManager()
        {
            try
            {
                // Loading comes before the timers start so their first tick sees the saved alerts;
                // an exception from either load skips starting both timers.
                LoadAlerts();
                LoadOptionsAlerts();
                var alertTimer = new System.Timers.Timer(5000);
                alertTimer.Elapsed += alertTimer_Elapsed;
                alertTimer.Enabled = true;

                var optionAlertTimer = new System.Timers.Timer(5000);
                optionAlertTimer.Elapsed += optionAlertTimer_Elapsed;
                optionAlertTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

		/// <summary>
		/// A second call creates another instance and registers the handler again with
		/// EventManager.
		/// </summary>
		public static void InitAlerts()
		{
			toCallDistructor = new AlertManager();			
			EventManager.Add("SymAlert", HandleAlertRaised);
		}

        /// <summary>
        /// The notice of a triggered alert, raised on the timer's thread and shown on the window
        /// thread; with OMS valid, the alert's order pop-up opens the buy or sell window.
        /// </summary>
        private static void HandleAlertRaised(object obj)
        {
            var alert = (Alert)obj;
            // The timer callback runs on a thread-pool thread, so the box is posted to the form's
            // thread; BeginInvoke returns at once and the timer loop goes on.
            AppFrame.AppForm.BeginInvoke(new Action(() =>
            {
                ConfirmBox.Show(
                    Strings.Strings.Get("ALERT") + " - " + Strings.Strings.Get("SYMBOL_LDESC") + ": " + FrmAlertManager.SymbolName(alert) + "\r\n" +
                    Strings.Strings.Get("TYPE") + ": " + FrmAlertManager.TypeName(alert) + " | " + Strings.Strings.Get("CRITERIA") + ": " + FrmAlertManager.CriteriaName(alert) +
                    " | " + Strings.Strings.Get("VALUE") + ": " + alert.Value.ToString(Symbols.Symbols.PriceFormatString(alert.Token)) + "\r\n" +
                    Strings.Strings.Get("TRIGVAL") + ": " + alert.LastTriggeredValue.ToString(Symbols.Symbols.PriceFormatString(alert.Token)) +
                    " | " + Strings.Strings.Get("TRIGDATE") + ": " + alert.LastTriggeredDate.ToString("MMM dd, HH:mm:ss") + "\r\n" +
                    Strings.Strings.Get("PERSONALMSG") + ": " + alert.PersonalizeMsg,
                    ConfirmBox.Buttons.OK, ConfirmBox.Icons.INFO);

                // OrderPopUp must be exactly "BUY" or "SELL"; any other value, or OMS not valid,
                // opens no order window.
                if (LoginManager.IsOMSValid && alert.OrderPopUp == "BUY")
                {
                    TradeFactory.BuyOrder(alert.Token);
                }
                else if (LoginManager.IsOMSValid && alert.OrderPopUp == "SELL")
                {
                    TradeFactory.SellOrder(alert.Token);
                }
            }));
        }

        ~AlertManager()
        {
            // When persistence is being cleared, saving is skipped so the cleared files are not
            // written back.
            if (LoginManager.IsClearPersistance) return;
            SaveAlerts();
            SaveOptionsAlerts();
        }

        
        /// <summary>
        /// Each tick takes active alerts (Status true) whose CheckOccurance passes; an alert with
        /// both display flags set is skipped, otherwise both flags are set and it is raised with a
        /// sound.
        /// </summary>
        private static void alertTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The live list is enumerated; an Add or Remove on another thread during the loop
                // throws, and the catch below logs it and ends that tick.
                foreach (var alert in Alerts.Where(t => t.Status).Where(t=>t.CheckOccurance()))
                {
                    OnAlertsRaised?.Invoke();

                    if (alert.HasDisplayed && alert.HasDisplayedToday) continue;
                    alert.HasDisplayed = true;
                    alert.HasDisplayedToday = true;
                    EventManager.Invoke("SymAlert", alert);
                    Sound.Play("AL");
                }
            }
            catch (Exception exc)
            {
                Logs.Write(exc);
            }
        }

        private static void optionAlertTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                var count = 0;

                // Only entries not yet triggered today are tested, each against its own token set
                // and alert value.
                foreach (var t in AlertCollectionDictionary.Values.Where(t => !t.HasTriggeredToday).Where(t => t.CheckOptionsPremiumOccurance(t.Tokens, t.AlertValue)))
                {
                    // The key is found by reference from the value, because the loop enumerates
                    // values only.
                    var key = AlertCollectionDictionary.FirstOrDefault(x => x.Value == t).Key;

                    OnAlertsRaised?.Invoke();

                    if (t.HasTriggeredToday) continue;
                    var value = t.TriggeredValue;
                    // The flag is set before the box is shown, so a later tick that runs while the
                    // box is still open does not raise this entry again.
                    t.HasTriggeredToday = true;
                    t.AlertTrigeredTime = DateTime.Now;
                    t.Status = "Triggered";
                    if (_alertCollectionDictionary.ContainsKey(key))
                    {
                        _alertCollectionDictionary[key].TriggeredValue = value;
                    }
                    Sound.Play("AL");
                    
                    // Shown from the timer thread with the main form as owner, not posted through
                    // BeginInvoke as price alerts are.
                    ConfirmBox.Show("Alerts name: " + key + "\t Triggered Time: " + DateTime.Now.ToString() +
                                    "\r\nAlert Value:" +
                                    t.AlertValue + "\r\nTriggered Value: " + t.TriggeredValue,
                                    ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information, AppFrame.AppForm);
                    count++;
                }

            }
            catch (Exception localException)
            {
                Logs.Write(localException);
            }
        }

		static void LoadAlerts()
        {
			using FileStream fs = new FileStream(LoginManager.UserPath + "\\Alerts.dat", FileMode.OpenOrCreate);

			// OpenOrCreate makes an empty file on first run; with nothing to read, Alerts keeps
			// its empty list.
			if (fs.Length == 0)
            {
                fs.Close();
                return;
            }
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Alert>));
			try
			{
				// On a parse failure the error is logged and the loop below runs over the
				// existing, usually empty, list.
				Alerts = (List<Alert>)xmlSerializer.Deserialize(fs);
			}
			catch (Exception exception)
			{
				Logs.Write(exception);
			}
			fs.Close();
            foreach (Alert alert in _alerts)
            {
                // Only a different day of the same year resets the daily flag: last triggered on
                // day 40 of this year and today day 41 resets it, but a trigger in an earlier year
                // does not.
                if(alert.LastTriggeredDate.DayOfYear != DateTime.Today.DayOfYear)
                {
                    if (alert.LastTriggeredDate.Year == DateTime.Today.Year)
                    { 
                        alert.HasDisplayedToday = false;                       
                    }
                }
                

				// Expired alerts are switched off and get no data subscription.
				if (alert.Expiry < System.DateTime.Now)
                {
                    alert.Status = false;
                    continue;
                }

				// A stored trigger value marks the alert as already shown, overriding the reset
				// above, so it is not announced again after a restart.
				if (alert.LastTriggeredValue > 0)
				{
                    alert.HasDisplayed = true;
                    alert.HasDisplayedToday = true;
                }

				// Several alerts on one token subscribe that token once.
				if (_subscribeList.Contains(alert.Token)) continue;
                _subscribeList.Add(alert.Token);
            }

            if (_subscribeList.Count > 0)
            {
                DataParseSnap.AddOnDemandFnOTokens(_subscribeList);
            }

		}

		/// <summary>
		/// The root element "items" must match the one SaveOptionsAlerts writes, or deserialization
		/// fails.
		/// </summary>
		static void LoadOptionsAlerts()
		{
			using FileStream fs = new FileStream(LoginManager.UserPath + "\\OptionsAlerts.dat", FileMode.OpenOrCreate);
			if (fs.Length == 0)
			{
				fs.Close();
				return;
			}
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(AlertItems[]), new XmlRootAttribute { ElementName = "items" });
			try
			{
                // Duplicate names make ToDictionary throw; the catch logs it and the dictionary
                // stays as it was.
                _alertCollectionDictionary = ((IEnumerable<AlertItems>)xmlSerializer.Deserialize(fs)).ToDictionary(i => i.name, i => i.value);
			}
			catch (Exception exception)
			{
				Logs.Write(exception);
			}
			fs.Close();

            var removeItems = new List<string>();
            foreach (var entry in _alertCollectionDictionary)
            {
                bool isExpired = false;
                var item = entry.Value;

                foreach (var token in item.Tokens)
                {
                    // An entry is dropped when any of its tokens gets null or empty from ExpDate;
                    // isExpired keeps the key from being listed once per failing token.
                    if (!isExpired && string.IsNullOrEmpty(Symbols.Symbols.ExpDate(token)))
                    {
                        isExpired = true;
                        removeItems.Add(entry.Key);
                    }
                }

                if (isExpired) continue;
                // A stored trigger value restores the triggered state, so the timer, which skips
                // entries triggered today, does not fire it again.
                if (item.TriggeredValue > 0)
                {
                    item.Status = "Triggered";
                    item.HasTriggeredToday = true;
                }
                else
                {
                    item.Status = "open";
                    item.HasTriggeredToday = false;
                }


                foreach (var t in item.Tokens)
                {
                    _optionsSubscribeList.Add(t);
                }
            }

            if (_optionsSubscribeList.Count > 0)
            {
                DataParseSnap.AddOnDemandFnOTokens(_optionsSubscribeList);
            }

            // Removal happens after the loop because changing a dictionary while enumerating it
            // throws; the file is then rewritten so the removal persists.
            if (removeItems.Count > 0)
            {
                foreach (var value in removeItems)
                {
                    if(_alertCollectionDictionary.ContainsKey(value))
                        _alertCollectionDictionary.Remove(value);

                }

                SaveOptionsAlerts();
            }
            Logs.Instance.Trace("Option Combo Alert Subscription: " + string.Join(",", _optionsSubscribeList));

        }

        /// <summary>
        /// FileMode.Create overwrites the whole file; errors are logged, not thrown.
        /// </summary>
        public static void SaveAlerts()
        {
            try
            {
                var fs = new FileStream(LoginManager.UserPath + "\\Alerts.dat", FileMode.Create);
                var xmlSerializer = new XmlSerializer(typeof(List<Alert>));
                xmlSerializer.Serialize(fs, Alerts);
                fs.Close();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        
        public static void SaveOptionsAlerts()
		{
			try
			{
                var fs = new FileStream(LoginManager.UserPath + "\\OptionsAlerts.dat", FileMode.Create);
                var xmlSerializer = new XmlSerializer(typeof(AlertItems[]), new XmlRootAttribute { ElementName = "items" });
                // Entries are converted to an AlertItems array because XmlSerializer cannot write
                // a Dictionary; the root name matches the loader.
                xmlSerializer.Serialize(fs, _alertCollectionDictionary.Select(kv => new AlertItems { name = kv.Key, value = kv.Value }).ToArray());
				fs.Close();
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

        /// <summary>
        /// The alert goes into the live list and its token is requested at once; nothing is written
        /// to disk until SaveAlerts or the finalizer runs.
        /// </summary>
        public static void AddAlerts(Alert newAlert)
		{
			try
            {
                Alerts.Add(newAlert);
                AlertModified?.Invoke();
                DataParseSnap.AddOnDemandFnOTokens(new List<int>() { newAlert.Token });
            }
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		public static void AddOptionsAlerts(string name, double value, List<int> tokens)
		{
			try
			{
				// The limit is tested before the name: with 10 entries, even replacing an existing
				// name is refused.
				if (_alertCollectionDictionary.Count == 10)
				{
					ConfirmBox.Show("You have exceeded maximum number of Options Combo Alerts...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Stop);
					return;
				}
				var optionsAlert = new OptionsAlert
				{
					AlertValue = value,
					Tokens = tokens,
					HasTriggeredToday = false,
					AlertSetTime = DateTime.Now,
					Status = "open"
				};
                // An existing name is overwritten, which resets its triggered state to open.
                if (_alertCollectionDictionary.ContainsKey(name))
                    _alertCollectionDictionary[name] = optionsAlert;
                else
                    _alertCollectionDictionary.Add(name, optionsAlert);
				// The "OptionsAlerts" event carries no argument; the new entry is not saved here.
				EventManager.Invoke("OptionsAlerts", null);
				ConfirmBox.Show(name + " options combo alert successfully activated...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		public static void RemoveAlerts(Alert alert)
        {
            try
            {
                // An alert not in the list leaves it unchanged, but AlertModified is still raised;
                // its token stays subscribed.
                Alerts.Remove(alert);
                AlertModified?.Invoke();   
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

        }
    }
}
