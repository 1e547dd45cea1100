/*
 * Gives typed access to the saved preferences: each property reads and writes the
 * ApplicationSettingsBase indexer under its own name. A value not yet saved comes from its
 * DefaultSettingValue, converted to the property's type. User-scoped values can be set and saved
 * per user; DownloadServer is application-scoped and can only be read here.
 */
using System.Configuration;
using System.Drawing;

namespace MIROLIX.ElteBex.Properties
{
    /// <summary>
    /// The user's saved preferences.
    /// </summary>
    internal class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that the base class locks its reads and writes;
        /// Default hands this one wrapper to every caller.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UpgradeUserSettings
        {
            // The name string must match the property name exactly; an unknown name throws
            // SettingsPropertyNotFoundException.
            get { return (bool)this["UpgradeUserSettings"]; }
            set { this["UpgradeUserSettings"] = value; }
        }

        /// <summary>
        /// The default text converts to an empty Rectangle, with zero position and zero size.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0, 0, 0, 0")]
        public Rectangle MainFormBounds
        {
            get { return (Rectangle)this["MainFormBounds"]; }
            set { this["MainFormBounds"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MainFormMaximized
        {
            get { return (bool)this["MainFormMaximized"]; }
            set { this["MainFormMaximized"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowToolbar
        {
            get { return (bool)this["ShowToolbar"]; }
            set { this["ShowToolbar"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowStatusBar
        {
            get { return (bool)this["ShowStatusBar"]; }
            set { this["ShowStatusBar"] = value; }
        }

        /// <summary>
        /// The race board's zoom, 1 for 100 %; 0 fits the board to the window.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public float Zoom
        {
            // The stored value is a boxed float, so the cast unboxes it; the default text "1"
            // gives 1.0f.
            get { return (float)this["Zoom"]; }
            set { this["Zoom"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RaceListPinned
        {
            get { return (bool)this["RaceListPinned"]; }
            set { this["RaceListPinned"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int RaceSortColumn
        {
            get { return (int)this["RaceSortColumn"]; }
            set { this["RaceSortColumn"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string InitialDownloadDate
        {
            get { return (string)this["InitialDownloadDate"]; }
            set { this["InitialDownloadDate"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoExport
        {
            get { return (bool)this["AutoExport"]; }
            set { this["AutoExport"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int PrintSize
        {
            get { return (int)this["PrintSize"]; }
            set { this["PrintSize"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool PrintSelections
        {
            get { return (bool)this["PrintSelections"]; }
            set { this["PrintSelections"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool PrintNonContenders
        {
            get { return (bool)this["PrintNonContenders"]; }
            set { this["PrintNonContenders"] = value; }
        }

        /// <summary>
        /// The host (and port) of the server that past performances are downloaded from.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("dailydriver.example")]
        public string DownloadServer
        {
            // This setting is application-scoped, so Save does not write it and the property has
            // no setter. Its value comes from the application's configuration file or from the
            // default.
            get { return (string)this["DownloadServer"]; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool PrintRaceNotes
        {
            get { return (bool)this["PrintRaceNotes"]; }
            set { this["PrintRaceNotes"] = value; }
        }
    }
}
