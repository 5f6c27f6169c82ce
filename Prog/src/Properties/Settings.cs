/*
 * Declares per-user settings through ApplicationSettingsBase, mostly as four values per window: a
 * maximised flag, a minimised flag, a location and a size. Every property reads and writes the
 * base indexer under a string key equal to its own name and unboxes the result to bool, Point or
 * Size. This means the key, the property name and the declared type have to agree. A value not yet
 * saved comes from its DefaultSettingValue string, which is converted to the property's type.
 * Changes stay in memory until Save is called on Default, and all callers share that one instance.
 */
using System.Configuration;
using System.Drawing;

namespace Prog.Properties
{
    /// <summary>
    /// The user's saved window state, position and size for each of Prog's windows (read in OnLoad,
    /// written and saved on closing). Defaults: not maximised or minimised, at the top left, at the
    /// size WindowsBound gives the window.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the new instance so that access through it is thread-safe; it is
        /// created once during static initialisation and never replaced.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Returns the same object on every call, so a value one window sets is seen by every other
        /// reader even before it is saved.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// User-scoped, so each Windows user keeps a separate stored value; the default string
        /// "False" becomes false on first read.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AllTimeSaleFilterMaximised { get { return (bool)this["AllTimeSaleFilterMaximised"]; } set { this["AllTimeSaleFilterMaximised"] = value; } }

        /// <summary>
        /// Independent of the maximised flag: nothing here stops both from being true, so the code
        /// that restores a window decides which one wins.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AllTimeSaleFilterMinimised { get { return (bool)this["AllTimeSaleFilterMinimised"]; } set { this["AllTimeSaleFilterMinimised"] = value; } }

        /// <summary>
        /// "0, 0" converts to Point(0, 0), the top-left corner. A saved location is handed back as
        /// stored, with no check here that it still lies on a visible screen.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point AllTimeSaleFilterWinLocation { get { return (Point)this["AllTimeSaleFilterWinLocation"]; } set { this["AllTimeSaleFilterWinLocation"] = value; } }

        /// <summary>
        /// The default converts to a Size with Width 550 and Height 570. Renaming this property
        /// changes its key, so a size saved under the old name would no longer be read and this
        /// default would come back.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("550, 570")]
        public Size AllTimeSaleFilterWinSize { get { return (Size)this["AllTimeSaleFilterWinSize"]; } set { this["AllTimeSaleFilterWinSize"] = value; } }

        /// <summary>
        /// The same four-value pattern repeats for each window below; only the key prefix and the
        /// default size change.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ArbitrageMaximised { get { return (bool)this["ArbitrageMaximised"]; } set { this["ArbitrageMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ArbitrageMinimised { get { return (bool)this["ArbitrageMinimised"]; } set { this["ArbitrageMinimised"] = value; } }

        /// <summary>
        /// Like every location here, this defaults to the top-left corner; only the size defaults
        /// differ from window to window.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point ArbitrageWinLocation { get { return (Point)this["ArbitrageWinLocation"]; } set { this["ArbitrageWinLocation"] = value; } }

        /// <summary>
        /// Width 816 and height 400 by default. The getter casts to Size, so the value stored under
        /// this key must stay a Size.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("816, 400")]
        public Size ArbitrageWinSize { get { return (Size)this["ArbitrageWinSize"]; } set { this["ArbitrageWinSize"] = value; } }

        /// <summary>
        /// The key string must match the property name character for character, or the indexer will
        /// not find the setting.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CTXDetailedViewMaximised { get { return (bool)this["CTXDetailedViewMaximised"]; } set { this["CTXDetailedViewMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CTXDetailedViewMinimised { get { return (bool)this["CTXDetailedViewMinimised"]; } set { this["CTXDetailedViewMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point CTXDetailedViewWinLocation { get { return (Point)this["CTXDetailedViewWinLocation"]; } set { this["CTXDetailedViewWinLocation"] = value; } }

        /// <summary>
        /// The default is taller than it is wide: width 329, height 626.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("329, 626")]
        public Size CTXDetailedViewWinSize { get { return (Size)this["CTXDetailedViewWinSize"]; } set { this["CTXDetailedViewWinSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DwdResearchRptMaximised { get { return (bool)this["DwdResearchRptMaximised"]; } set { this["DwdResearchRptMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DwdResearchRptMinimised { get { return (bool)this["DwdResearchRptMinimised"]; } set { this["DwdResearchRptMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point DwdResearchRptWinLocation { get { return (Point)this["DwdResearchRptWinLocation"]; } set { this["DwdResearchRptWinLocation"] = value; } }

        /// <summary>
        /// Width 295 and height 202, one of the smallest defaults in this class.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("295, 202")]
        public Size DwdResearchRptWinSize { get { return (Size)this["DwdResearchRptWinSize"]; } set { this["DwdResearchRptWinSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ExchangeMsgMaximised { get { return (bool)this["ExchangeMsgMaximised"]; } set { this["ExchangeMsgMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ExchangeMsgMinimised { get { return (bool)this["ExchangeMsgMinimised"]; } set { this["ExchangeMsgMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point ExchangeMsgWinLocation { get { return (Point)this["ExchangeMsgWinLocation"]; } set { this["ExchangeMsgWinLocation"] = value; } }

        /// <summary>
        /// The default is 280 by 190, close to the DwdResearchRpt default above.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("280, 190")]
        public Size ExchangeMsgWinSize { get { return (Size)this["ExchangeMsgWinSize"]; } set { this["ExchangeMsgWinSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool FIIActivitiesMaximised { get { return (bool)this["FIIActivitiesMaximised"]; } set { this["FIIActivitiesMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool FIIActivitiesMinimised { get { return (bool)this["FIIActivitiesMinimised"]; } set { this["FIIActivitiesMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point FIIActivitiesWinLocation { get { return (Point)this["FIIActivitiesWinLocation"]; } set { this["FIIActivitiesWinLocation"] = value; } }

        /// <summary>
        /// Width 562 and height 503 by default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("562, 503")]
        public Size FIIActivitiesWinSize { get { return (Size)this["FIIActivitiesWinSize"]; } set { this["FIIActivitiesWinSize"] = value; } }

        /// <summary>
        /// The prefix is used exactly as written in all four keys of this window.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool HistbyDateandSymMaximised { get { return (bool)this["HistbyDateandSymMaximised"]; } set { this["HistbyDateandSymMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool HistbyDateandSymMinimised { get { return (bool)this["HistbyDateandSymMinimised"]; } set { this["HistbyDateandSymMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point HistbyDateandSymWinLocation { get { return (Point)this["HistbyDateandSymWinLocation"]; } set { this["HistbyDateandSymWinLocation"] = value; } }

        /// <summary>
        /// A wide, short default of 382 by 125.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("382, 125")]
        public Size HistbyDateandSymWinSize { get { return (Size)this["HistbyDateandSymWinSize"]; } set { this["HistbyDateandSymWinSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IndicatorAlertManagerMaximised { get { return (bool)this["IndicatorAlertManagerMaximised"]; } set { this["IndicatorAlertManagerMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IndicatorAlertManagerMinimised { get { return (bool)this["IndicatorAlertManagerMinimised"]; } set { this["IndicatorAlertManagerMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point IndicatorAlertManagerWinLocation { get { return (Point)this["IndicatorAlertManagerWinLocation"]; } set { this["IndicatorAlertManagerWinLocation"] = value; } }

        /// <summary>
        /// Width 817 and height 286, close in width to the Arbitrage default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("817, 286")]
        public Size IndicatorAlertManagerWinSize { get { return (Size)this["IndicatorAlertManagerWinSize"]; } set { this["IndicatorAlertManagerWinSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MarketDynamicsMaximised { get { return (bool)this["MarketDynamicsMaximised"]; } set { this["MarketDynamicsMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MarketDynamicsMinimised { get { return (bool)this["MarketDynamicsMinimised"]; } set { this["MarketDynamicsMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point MarketDynamicsWinLocation { get { return (Point)this["MarketDynamicsWinLocation"]; } set { this["MarketDynamicsWinLocation"] = value; } }

        /// <summary>
        /// The default is 963 by 430.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("963, 430")]
        public Size MarketDynamicsWinSize { get { return (Size)this["MarketDynamicsWinSize"]; } set { this["MarketDynamicsWinSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MarketMeterMaximised { get { return (bool)this["MarketMeterMaximised"]; } set { this["MarketMeterMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MarketMeterMinimised { get { return (bool)this["MarketMeterMinimised"]; } set { this["MarketMeterMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point MarketMeterWinLocation { get { return (Point)this["MarketMeterWinLocation"]; } set { this["MarketMeterWinLocation"] = value; } }

        /// <summary>
        /// The default is 650 by 465.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("650, 465")]
        public Size MarketMeterWinSize { get { return (Size)this["MarketMeterWinSize"]; } set { this["MarketMeterWinSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MktBreadthMaximised { get { return (bool)this["MktBreadthMaximised"]; } set { this["MktBreadthMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MktBreadthMinimised { get { return (bool)this["MktBreadthMinimised"]; } set { this["MktBreadthMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point MktBreadthWinLocation { get { return (Point)this["MktBreadthWinLocation"]; } set { this["MktBreadthWinLocation"] = value; } }

        /// <summary>
        /// The default is 410 by 230.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("410, 230")]
        public Size MktBreadthWinSize { get { return (Size)this["MktBreadthWinSize"]; } set { this["MktBreadthWinSize"] = value; } }

        /// <summary>
        /// Keys are matched exactly, so wherever these keys are used as strings the prefix must be
        /// spelled as it stands here.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OppurtunityFinderMaximised { get { return (bool)this["OppurtunityFinderMaximised"]; } set { this["OppurtunityFinderMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OppurtunityFinderMinimised { get { return (bool)this["OppurtunityFinderMinimised"]; } set { this["OppurtunityFinderMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point OppurtunityFinderWinLocation { get { return (Point)this["OppurtunityFinderWinLocation"]; } set { this["OppurtunityFinderWinLocation"] = value; } }

        /// <summary>
        /// The default is 900 by 465, the same height as the MarketMeter default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("900, 465")]
        public Size OppurtunityFinderWinSize { get { return (Size)this["OppurtunityFinderWinSize"]; } set { this["OppurtunityFinderWinSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OptionMaximised { get { return (bool)this["OptionMaximised"]; } set { this["OptionMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OptionMinimised { get { return (bool)this["OptionMinimised"]; } set { this["OptionMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point OptionWinLocation { get { return (Point)this["OptionWinLocation"]; } set { this["OptionWinLocation"] = value; } }

        /// <summary>
        /// The default is 1100 by 450.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1100, 450")]
        public Size OptionWinSize { get { return (Size)this["OptionWinSize"]; } set { this["OptionWinSize"] = value; } }

        /// <summary>
        /// OptionWS is a separate key prefix from Option, so the two windows keep their states
        /// apart.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OptionWSMaximised { get { return (bool)this["OptionWSMaximised"]; } set { this["OptionWSMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OptionWSMinimised { get { return (bool)this["OptionWSMinimised"]; } set { this["OptionWSMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point OptionWSWinLocation { get { return (Point)this["OptionWSWinLocation"]; } set { this["OptionWSWinLocation"] = value; } }

        /// <summary>
        /// The default is 1160 by 700, the same as peervwWinSize.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1160, 700")]
        public Size OptionWSWinSize { get { return (Size)this["OptionWSWinSize"]; } set { this["OptionWSWinSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool PutcallRatiosMaximised { get { return (bool)this["PutcallRatiosMaximised"]; } set { this["PutcallRatiosMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool PutcallRatiosMinimised { get { return (bool)this["PutcallRatiosMinimised"]; } set { this["PutcallRatiosMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point PutcallRatiosWinLocation { get { return (Point)this["PutcallRatiosWinLocation"]; } set { this["PutcallRatiosWinLocation"] = value; } }

        /// <summary>
        /// A tall default of 387 by 577.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("387, 577")]
        public Size PutcallRatiosWinSize { get { return (Size)this["PutcallRatiosWinSize"]; } set { this["PutcallRatiosWinSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SCRSLevelsMaximised { get { return (bool)this["SCRSLevelsMaximised"]; } set { this["SCRSLevelsMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SCRSLevelsMinimised { get { return (bool)this["SCRSLevelsMinimised"]; } set { this["SCRSLevelsMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point SCRSLevelsWinLocation { get { return (Point)this["SCRSLevelsWinLocation"]; } set { this["SCRSLevelsWinLocation"] = value; } }

        /// <summary>
        /// The default is 810 by 515.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("810, 515")]
        public Size SCRSLevelsWinSize { get { return (Size)this["SCRSLevelsWinSize"]; } set { this["SCRSLevelsWinSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SymRSMaximised { get { return (bool)this["SymRSMaximised"]; } set { this["SymRSMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SymRSMinimised { get { return (bool)this["SymRSMinimised"]; } set { this["SymRSMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point SymRSWinLocation { get { return (Point)this["SymRSWinLocation"]; } set { this["SymRSWinLocation"] = value; } }

        /// <summary>
        /// The default is 490 by 320.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("490, 320")]
        public Size SymRSWinSize { get { return (Size)this["SymRSWinSize"]; } set { this["SymRSWinSize"] = value; } }

        /// <summary>
        /// This key ends in Maximized, while its minimised key and the other windows' keys end in
        /// Maximised; code that uses it must use this exact spelling.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool TopGainersOrLosersFrom52WKMaximized { get { return (bool)this["TopGainersOrLosersFrom52WKMaximized"]; } set { this["TopGainersOrLosersFrom52WKMaximized"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool TopGainersOrLosersFrom52WKMinimised { get { return (bool)this["TopGainersOrLosersFrom52WKMinimised"]; } set { this["TopGainersOrLosersFrom52WKMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point TopGainersOrLosersFrom52WKWinLocation { get { return (Point)this["TopGainersOrLosersFrom52WKWinLocation"]; } set { this["TopGainersOrLosersFrom52WKWinLocation"] = value; } }

        /// <summary>
        /// The default is 815 by 460.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("815, 460")]
        public Size TopGainersOrLosersFrom52WKWinSize { get { return (Size)this["TopGainersOrLosersFrom52WKWinSize"]; } set { this["TopGainersOrLosersFrom52WKWinSize"] = value; } }

        /// <summary>
        /// The key begins with a lowercase letter and is used exactly as written.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool peervwMaximised { get { return (bool)this["peervwMaximised"]; } set { this["peervwMaximised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool peervwMinimised { get { return (bool)this["peervwMinimised"]; } set { this["peervwMinimised"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point peervwWinLocation { get { return (Point)this["peervwWinLocation"]; } set { this["peervwWinLocation"] = value; } }

        /// <summary>
        /// Shares the 1160 by 700 default with OptionWSWinSize.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1160, 700")]
        public Size peervwWinSize { get { return (Size)this["peervwWinSize"]; } set { this["peervwWinSize"] = value; } }

        /// <summary>
        /// Only a size is kept under this prefix; there is no maximised flag, minimised flag or
        /// location for NewFlash. The default is width 850, height 700.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("850, 700")]
        public Size NewFlashWinSize { get { return (Size)this["NewFlashWinSize"]; } set { this["NewFlashWinSize"] = value; } }
    }
}
