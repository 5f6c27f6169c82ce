/*
 * Remembers where each of several windows was last placed, as user-scoped settings shared through
 * one synchronized instance. Each window has four properties under its own prefix: a maximised
 * flag, a minimised flag, a location and a size. Each property is a typed wrapper over the base
 * class's indexer, which is keyed by setting name. Values assigned through Default stay in memory
 * until Save is called on it, which writes them to the user's configuration file.
 */
using System.Configuration;
using System.Drawing;

namespace Controls.Properties
{
    /// <summary>
    /// The windows' placement the user left them in: for each window its location and size (the
    /// restore bounds when it was closed maximised or minimised) and whether it was maximised or
    /// minimised. User settings, saved per user by the framework's settings store; the defaults
    /// are the windows' own default bounds.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so that reads and writes from different threads
        /// are serialised.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Every caller gets this same instance, so a value set in one place can be read anywhere
        /// else before it is saved.
        /// </summary>
        public static Settings Default => defaultInstance;

        /// <summary>
        /// User scope makes the setting writable at run time and kept separately for each Windows
        /// user; application-scoped settings could only be read.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DMACrossOverMaximised
        {
            // The indexer key must equal the property name exactly; a key that matches no property
            // throws SettingsPropertyNotFoundException.
            get => (bool)this["DMACrossOverMaximised"];
            // Setting through the indexer raises SettingChanging and then PropertyChanged, and the
            // value stays in memory until Save.
            set => this["DMACrossOverMaximised"] = value;
        }

        /// <summary>
        /// The DefaultSettingValue string is converted to the property's type, so "False" gives
        /// false until the user's file holds a saved value.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DMACrossOverMinimised
        {
            // Both flags false describes a window left in its normal state; nothing here stops
            // both flags from being true at once.
            get => (bool)this["DMACrossOverMinimised"];
            set => this["DMACrossOverMinimised"] = value;
        }

        /// <summary>
        /// Point's type converter reads the default as "x, y", so this gives Point(100, 100).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public Point DMACrossOverWinLocation
        {
            // The unboxing cast needs the stored object to be a Point; a value of any other type
            // throws InvalidCastException.
            get => (Point)this["DMACrossOverWinLocation"];
            set => this["DMACrossOverWinLocation"] = value;
        }

        /// <summary>
        /// Size's type converter reads the default as "width, height": 580 wide by 370 high.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("580, 370")]
        public Size DMACrossOverWinSize
        {
            get => (Size)this["DMACrossOverWinSize"];
            set => this["DMACrossOverWinSize"] = value;
        }

        /// <summary>
        /// Each window repeats this four-property pattern, so a new window needs all four with its
        /// own prefix, keys and defaults.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool EarningsReportFormMaximised
        {
            get => (bool)this["EarningsReportFormMaximised"];
            set => this["EarningsReportFormMaximised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool EarningsReportFormMinimised
        {
            get => (bool)this["EarningsReportFormMinimised"];
            set => this["EarningsReportFormMinimised"] = value;
        }

        /// <summary>
        /// The earnings windows' default x of 150 puts them 50 to the right of the other windows'
        /// default of 100.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("150, 100")]
        public Point EarningsReportFormWinLocation
        {
            get => (Point)this["EarningsReportFormWinLocation"];
            set => this["EarningsReportFormWinLocation"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("608, 424")]
        public Size EarningsReportFormWinSize
        {
            get => (Size)this["EarningsReportFormWinSize"];
            set => this["EarningsReportFormWinSize"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool EarningsSummaryViewerFormMaximised
        {
            get => (bool)this["EarningsSummaryViewerFormMaximised"];
            set => this["EarningsSummaryViewerFormMaximised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool EarningsSummaryViewerFormMinimised
        {
            get => (bool)this["EarningsSummaryViewerFormMinimised"];
            set => this["EarningsSummaryViewerFormMinimised"] = value;
        }

        /// <summary>
        /// Same default corner as EarningsReportForm, so with nothing saved, both start at the same
        /// point.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("150, 100")]
        public Point EarningsSummaryViewerFormWinLocation
        {
            get => (Point)this["EarningsSummaryViewerFormWinLocation"];
            set => this["EarningsSummaryViewerFormWinLocation"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("720, 640")]
        public Size EarningsSummaryViewerFormWinSize
        {
            get => (Size)this["EarningsSummaryViewerFormWinSize"];
            set => this["EarningsSummaryViewerFormWinSize"] = value;
        }

        /// <summary>
        /// Calling Reset on the instance returns every property, these included, to its
        /// DefaultSettingValue.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool EodReportsMaximised
        {
            get => (bool)this["EodReportsMaximised"];
            set => this["EodReportsMaximised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool EodReportsMinimised
        {
            get => (bool)this["EodReportsMinimised"];
            set => this["EodReportsMinimised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public Point EodReportsWinLocation
        {
            get => (Point)this["EodReportsWinLocation"];
            set => this["EodReportsWinLocation"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("680, 438")]
        public Size EodReportsWinSize
        {
            get => (Size)this["EodReportsWinSize"];
            set => this["EodReportsWinSize"] = value;
        }

        /// <summary>
        /// The first read of any property loads all of this class's values from the user's file at
        /// once, not only the one asked for.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FrmBreakoutMaximised
        {
            get => (bool)this["FrmBreakoutMaximised"];
            set => this["FrmBreakoutMaximised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FrmBreakoutMinimised
        {
            get => (bool)this["FrmBreakoutMinimised"];
            set => this["FrmBreakoutMinimised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public Point FrmBreakoutWinLocation
        {
            get => (Point)this["FrmBreakoutWinLocation"];
            set => this["FrmBreakoutWinLocation"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("420, 373")]
        public Size FrmBreakoutWinSize
        {
            get => (Size)this["FrmBreakoutWinSize"];
            set => this["FrmBreakoutWinSize"] = value;
        }

        /// <summary>
        /// A location saved while the window was maximised or minimised is, per the class summary,
        /// the restore bounds, so the flags and bounds must be read together.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FrmScreenerMaximised
        {
            get => (bool)this["FrmScreenerMaximised"];
            set => this["FrmScreenerMaximised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FrmScreenerMinimised
        {
            get => (bool)this["FrmScreenerMinimised"];
            set => this["FrmScreenerMinimised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public Point FrmScreenerWinLocation
        {
            get => (Point)this["FrmScreenerWinLocation"];
            set => this["FrmScreenerWinLocation"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("686, 455")]
        public Size FrmScreenerWinSize
        {
            get => (Size)this["FrmScreenerWinSize"];
            set => this["FrmScreenerWinSize"] = value;
        }

        /// <summary>
        /// The detailed window keeps its own four settings apart from FrmTechnicalsWinLocation and
        /// its siblings, so the two windows never share a placement.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FrmTechnicalsDetailedMaximised
        {
            get => (bool)this["FrmTechnicalsDetailedMaximised"];
            set => this["FrmTechnicalsDetailedMaximised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FrmTechnicalsDetailedMinimised
        {
            get => (bool)this["FrmTechnicalsDetailedMinimised"];
            set => this["FrmTechnicalsDetailedMinimised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public Point FrmTechnicalsDetailedWinLocation
        {
            get => (Point)this["FrmTechnicalsDetailedWinLocation"];
            set => this["FrmTechnicalsDetailedWinLocation"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("332, 592")]
        public Size FrmTechnicalsDetailedWinSize
        {
            get => (Size)this["FrmTechnicalsDetailedWinSize"];
            set => this["FrmTechnicalsDetailedWinSize"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FrmTechnicalsMaximised
        {
            get => (bool)this["FrmTechnicalsMaximised"];
            set => this["FrmTechnicalsMaximised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FrmTechnicalsMinimised
        {
            get => (bool)this["FrmTechnicalsMinimised"];
            set => this["FrmTechnicalsMinimised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public Point FrmTechnicalsWinLocation
        {
            get => (Point)this["FrmTechnicalsWinLocation"];
            set => this["FrmTechnicalsWinLocation"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("708, 602")]
        public Size FrmTechnicalsWinSize
        {
            get => (Size)this["FrmTechnicalsWinSize"];
            set => this["FrmTechnicalsWinSize"] = value;
        }

        /// <summary>
        /// IdxHis and IndexDQ are separate prefixes with separate keys, so saving one window's
        /// placement leaves the other untouched.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IdxHisMaximised
        {
            get => (bool)this["IdxHisMaximised"];
            set => this["IdxHisMaximised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IdxHisMinimised
        {
            get => (bool)this["IdxHisMinimised"];
            set => this["IdxHisMinimised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public Point IdxHisWinLocation
        {
            get => (Point)this["IdxHisWinLocation"];
            set => this["IdxHisWinLocation"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("590, 322")]
        public Size IdxHisWinSize
        {
            get => (Size)this["IdxHisWinSize"];
            set => this["IdxHisWinSize"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IndexDQMaximised
        {
            get => (bool)this["IndexDQMaximised"];
            set => this["IndexDQMaximised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IndexDQMinimised
        {
            get => (bool)this["IndexDQMinimised"];
            set => this["IndexDQMinimised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public Point IndexDQWinLocation
        {
            get => (Point)this["IndexDQWinLocation"];
            set => this["IndexDQWinLocation"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("498, 517")]
        public Size IndexDQWinSize
        {
            get => (Size)this["IndexDQWinSize"];
            set => this["IndexDQWinSize"] = value;
        }

        /// <summary>
        /// With no saved file, the Portfolio window defaults to 970 by 350, at the same corner as
        /// most of the others.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool PortfolioMaximised
        {
            get => (bool)this["PortfolioMaximised"];
            set => this["PortfolioMaximised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool PortfolioMinimised
        {
            get => (bool)this["PortfolioMinimised"];
            set => this["PortfolioMinimised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public Point PortfolioWinLocation
        {
            get => (Point)this["PortfolioWinLocation"];
            set => this["PortfolioWinLocation"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("970, 350")]
        public Size PortfolioWinSize
        {
            get => (Size)this["PortfolioWinSize"];
            set => this["PortfolioWinSize"] = value;
        }

        /// <summary>
        /// SectorMap and SectorView use distinct prefixes, so their four values are stored
        /// independently.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SectorMapMaximised
        {
            get => (bool)this["SectorMapMaximised"];
            set => this["SectorMapMaximised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SectorMapMinimised
        {
            get => (bool)this["SectorMapMinimised"];
            set => this["SectorMapMinimised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public Point SectorMapWinLocation
        {
            get => (Point)this["SectorMapWinLocation"];
            set => this["SectorMapWinLocation"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("535, 483")]
        public Size SectorMapWinSize
        {
            get => (Size)this["SectorMapWinSize"];
            set => this["SectorMapWinSize"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SectorViewMaximised
        {
            get => (bool)this["SectorViewMaximised"];
            set => this["SectorViewMaximised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SectorViewMinimised
        {
            get => (bool)this["SectorViewMinimised"];
            set => this["SectorViewMinimised"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public Point SectorViewWinLocation
        {
            get => (Point)this["SectorViewWinLocation"];
            set => this["SectorViewWinLocation"] = value;
        }

        /// <summary>
        /// Like every size here, this is read as "width, height": 400 wide by 600 high.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("400, 600")]
        public Size SectorViewWinSize
        {
            get => (Size)this["SectorViewWinSize"];
            set => this["SectorViewWinSize"] = value;
        }
    }
}
