/*
 * The program's window settings kept per user between sessions, with their defaults.
 */
using System.Configuration;
using System.Drawing;

namespace Prog.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("100, 100")]
        public Point IndicatorAlertManagerWinLocation
        {
            get { return (Point)this["IndicatorAlertManagerWinLocation"]; }
            set { this["IndicatorAlertManagerWinLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("700, 300")]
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

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IndicatorAlertManagerMinimised
        {
            get { return (bool)this["IndicatorAlertManagerMinimised"]; }
            set { this["IndicatorAlertManagerMinimised"] = value; }
        }
    }
}
