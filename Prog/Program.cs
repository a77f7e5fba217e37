/*
 * The start: the files of a finished update take effect, then sign-in, the Excel RTD server's
 * registration and data service (until the main window closes), the risk disclosure and the main
 * window.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Prog
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            ApplyUpdates();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!Login.Login.Auth()) return;
            RTDRegistration.RegisterRTD();
            var rtd = new RTDDataService();
            rtd.Start();
            DJNews.DowJonesNewsReq.StartProcess();
            using (var disclosure = new RiskDisclosure())
                disclosure.ShowDialog();
            Application.Run(new MainForm());
            rtd.Stop();
        }

        /// <summary>
        /// Moves the files that a finished update left in Updates over the program's folder.
        /// </summary>
        public static void ApplyUpdates()
        {
            var updates = Path.Combine(Application.StartupPath, "Updates");
            if (!File.Exists(Path.Combine(updates, "Amendment.txt"))) return;
            foreach (var file in Directory.GetFiles(updates))
            {
                if (Path.GetFileName(file) != "Amendment.txt")
                    File.Copy(file, Path.Combine(Application.StartupPath, Path.GetFileName(file)), true);
            }
            Directory.Delete(updates, true);
        }
    }
}
