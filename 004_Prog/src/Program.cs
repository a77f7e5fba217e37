/*
 * The start: sign-in, the risk disclosure, then the main window.
 */
using System;
using System.Windows.Forms;

namespace Prog
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!Login.Login.Auth()) return;
            using (var disclosure = new RiskDisclosure())
                disclosure.ShowDialog();
            Application.Run(new MainForm());
        }
    }
}
