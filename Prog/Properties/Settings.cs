/*
 * The program's user settings: the last bounds and state of the windows that keep their own
 * (Symbol R&S, market breadth, the indicator alert manager), saved per user between runs.
 */
using System.Configuration;
using System.Drawing;

namespace Prog.Properties
{
    /// <summary>
    /// Typed per-user settings: each property reads and writes the base indexer under its own name,
    /// and the base loads and saves the stored values.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// One shared instance, wrapped by Synchronized so its indexer can be used from several
        /// threads.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Puts one setting back to its default value, leaving the others, and returns it.
        /// </summary>
        public object Reset(string name)
        {
            // A fresh SettingsPropertyValue built from the property's metadata yields its
            // DefaultSettingValue converted to the property's type, e.g. a Size of 420 by 320 for
            // "SymRSWinSize"; assigning it through the indexer changes the value in memory only,
            // until the settings are saved.
            return this[name] = new SettingsPropertyValue(Properties[name]).PropertyValue;
        }

        /// <summary>
        /// The default text goes through the type's converter, so "100, 100" becomes Point(100,
        /// 100); user scope makes the setting writable and stored per user.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("100, 100")]
        public Point SymRSWinLocation
        {
            // The indexer key must match the property name exactly, or the lookup fails at run
            // time.
            get { return (Point)this["SymRSWinLocation"]; }
            set { this["SymRSWinLocation"] = value; }
        }

        /// <summary>
        /// "420, 320" converts to a Size of width 420 and height 320.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("420, 320")]
        public Size SymRSWinSize
        {
            get { return (Size)this["SymRSWinSize"]; }
            set { this["SymRSWinSize"] = value; }
        }

        /// <summary>
        /// Maximised and Minimised are separate flags, each defaulting to False.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SymRSMaximised
        {
            get { return (bool)this["SymRSMaximised"]; }
            set { this["SymRSMaximised"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SymRSMinimised
        {
            get { return (bool)this["SymRSMinimised"]; }
            set { this["SymRSMinimised"] = value; }
        }

        /// <summary>
        /// The market breadth window's four settings repeat the SymRS set's pattern and defaults.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("100, 100")]
        public Point MktBreadthWinLocation
        {
            get { return (Point)this["MktBreadthWinLocation"]; }
            set { this["MktBreadthWinLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("420, 320")]
        public Size MktBreadthWinSize
        {
            get { return (Size)this["MktBreadthWinSize"]; }
            set { this["MktBreadthWinSize"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MktBreadthMaximised
        {
            get { return (bool)this["MktBreadthMaximised"]; }
            set { this["MktBreadthMaximised"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MktBreadthMinimised
        {
            get { return (bool)this["MktBreadthMinimised"]; }
            set { this["MktBreadthMinimised"] = value; }
        }

        /// <summary>
        /// The same four settings and defaults again, for the indicator alert manager window.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("100, 100")]
        public Point IndicatorAlertManagerWinLocation
        {
            get { return (Point)this["IndicatorAlertManagerWinLocation"]; }
            set { this["IndicatorAlertManagerWinLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("420, 320")]
        public Size IndicatorAlertManagerWinSize
        {
            get { return (Size)this["IndicatorAlertManagerWinSize"]; }
            set { this["IndicatorAlertManagerWinSize"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IndicatorAlertManagerMaximised
        {
            get { return (bool)this["IndicatorAlertManagerMaximised"]; }
            set { this["IndicatorAlertManagerMaximised"] = value; }
        }

        /// <summary>
        /// Last of twelve settings, four for each of three windows; Reset takes any of these names.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IndicatorAlertManagerMinimised
        {
            get { return (bool)this["IndicatorAlertManagerMinimised"]; }
            set { this["IndicatorAlertManagerMinimised"] = value; }
        }
    }
}
