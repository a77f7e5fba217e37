/*
 * The program's user settings (window bounds and state), kept per user by the settings provider.
 */
using System.Configuration;
using System.Drawing;

namespace Prog.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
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

        [UserScopedSetting, DefaultSettingValue("100, 100")]
        public Point MktBreadthWinLocation
        {
            get { return (Point)this["MktBreadthWinLocation"]; }
            set { this["MktBreadthWinLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("380, 210")]
        public Size MktBreadthWinSize
        {
            get { return (Size)this["MktBreadthWinSize"]; }
            set { this["MktBreadthWinSize"] = value; }
        }
    }
}
