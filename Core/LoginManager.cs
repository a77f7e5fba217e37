/*
 * The program's settings and the signed-in session's values. Server addresses and versions are
 * read from the appSettings of the program's config file and saved back there; the remembered
 * login name and password are kept per Windows user in a file under AllUsersPath.
 */
using System;
using System.Configuration;
using System.IO;

namespace Core
{
    public static class LoginManager
    {
        public static string AllUsersPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Terminal") + Path.DirectorySeparatorChar;
        public static string DataServerIP;
        public static string AuthenticationIP;
        public static string AnalyticsIP;
        public static string HttpProtocal;
        public static string Version;
        public static string OrderVersion;
        public static string SAuthenticationIP;
        public static string LoginName = "";
        public static string Password = "";
        public static string UserName = "";
        public static string TempNewPassword = "";
        public static string RiskDisclosure1 = "";
        public static string RiskDisclosure2 = "";
        public static string RiskDisclosure3 = "";
        public static string RiskDisclosure4 = "";

        /// <summary>
        /// The exchange a screen selects first, by its place among the broker's markets.
        /// </summary>
        public static int SetDefaultExchangeID;

        /// <summary>
        /// The token last selected in any window.
        /// </summary>
        public static int LastTokenSelected;

        /// <summary>
        /// The yearly risk-free rate the option screens price with (0.1 is 10%); 0 until set.
        /// </summary>
        public static double InterestRate;

        /// <summary>
        /// The feed sends the quotes of the symbols the screens subscribe, not of every symbol.
        /// </summary>
        public static bool IsOnDemandSubscribe = true;

        /// <summary>
        /// The current colour theme (Core.Table.Themes).
        /// </summary>
        public static Core.Colors.ThemeId ThemeId
        {
            get { return (Core.Colors.ThemeId)Core.Table.Themes.CurrentThemeId(); }
        }

        /// <summary>
        /// The trading day, from the sign-in reply.
        /// </summary>
        public static DateTime CurrentDate = DateTime.Today;

        static LoginManager()
        {
            var settings = Config().AppSettings.Settings;
            DataServerIP = settings["DataServerIP"].Value;
            AuthenticationIP = settings["AuthenticationIP"].Value;
            AnalyticsIP = settings["AnalyticsIP"].Value;
            HttpProtocal = settings["HttpProtocal"].Value;
            Version = settings["Version"].Value;
            OrderVersion = settings["OrderVersion"].Value;
            if (File.Exists(UserFile))
            {
                var lines = File.ReadAllLines(UserFile);
                LoginName = lines.Length > 0 ? lines[0] : "";
                Password = lines.Length > 1 ? lines[1] : "";
            }
        }

        private static string UserFile
        {
            get { return AllUsersPath + Environment.UserName + ".usr"; }
        }

        public static void LoadOrderVersion()
        {
            OrderVersion = Config().AppSettings.Settings["OrderVersion"].Value;
        }

        public static void SaveVers()
        {
            SaveSettings("Version", Version);
        }

        public static void SaveOrdervers()
        {
            SaveSettings("OrderVersion", OrderVersion);
        }

        /// <summary>
        /// Writes the server addresses that FrmConSetting edits.
        /// </summary>
        public static void SaveServers()
        {
            SaveSettings("DataServerIP", DataServerIP, "AuthenticationIP", AuthenticationIP, "AnalyticsIP", AnalyticsIP, "HttpProtocal", HttpProtocal);
        }

        public static void SaveAllUserInfo()
        {
            Directory.CreateDirectory(AllUsersPath);
            File.WriteAllLines(UserFile, new[] { LoginName, Password });
        }

        public static void SaveAllInformation()
        {
            SaveSettings("Version", Version, "OrderVersion", OrderVersion);
            SaveAllUserInfo();
        }

        /// <summary>
        /// The program's config file, read afresh.
        /// </summary>
        private static Configuration Config()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Takes key, value pairs and stores them in the config file.
        /// </summary>
        private static void SaveSettings(params string[] pairs)
        {
            var config = Config();
            for (var i = 0; i < pairs.Length; i += 2)
            {
                config.AppSettings.Settings.Remove(pairs[i]);
                config.AppSettings.Settings.Add(pairs[i], pairs[i + 1]);
            }
            config.Save(ConfigurationSaveMode.Modified);
        }
    }
}
