/*
 * Drives the whole program from Program.Main, answering each window it opens through queued Ui
 * steps: login, the risk disclosure, the main window, the profile window, and finally closing the
 * main window. It also holds helpers that other test classes use: the path of the server's log, a
 * count of its successful logouts, and a lookup of a top-level menu item.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Core;
using Xunit;

public class StartTests
{
    /// <summary>
    /// The server's log sits four folders above the test binaries; UpdateTests takes its run folder
    /// from this path.
    /// </summary>
    internal static readonly string ServerLog = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/run/server.log"));

    internal static int Logouts()
    {
        // Only logout requests answered with status 200 are counted, and callers compare the count
        // before and after a run.
        return File.ReadAllLines(ServerLog).Count(l => l.Contains("cmd=logout") && l.Contains(" 200 "));
    }

    internal static ToolStripItem MenuItem(Form main, string text)
    {
        // Only the top-level items are searched; First throws if no item has that text.
        return main.MainMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text);
    }

    [Fact]
    public void StartGoesFromLoginThroughTheDisclosureToTheMainWindow()
    {
        string disclosure = null, profile = null;
        var logouts = Logouts();
        Ui.Run(() =>
        {
            Ui.On<Login.Login>(f => LoginTests.SignIn(f, "demo", "demo@123"));
            Ui.On<Prog.RiskDisclosure>(f =>
            {
                disclosure = Ui.Text(f);
                Ui.Click(f, "Agree and Continue");
            });
            // Steps are taken in queue order, so this one clicks the menu, the next answers the
            // form titled "My Profile", and only then does the second MainForm step close the
            // window.
            Ui.On<Prog.MainForm>(f => MenuItem(f, "My Profile").PerformClick());
            Ui.On<Form>(f =>
            {
                profile = Ui.Text(f);
                f.Close();
            }, "My Profile");
            Ui.On<Prog.MainForm>(f => f.Close());
            Prog.Program.Main();
        });
        foreach (var line in new[] { LoginManager.RiskDisclosure1, LoginManager.RiskDisclosure2, LoginManager.RiskDisclosure3, LoginManager.RiskDisclosure4 })
            Assert.Contains(line, disclosure);
        Assert.Contains("Demo Trader", profile);
        Assert.Contains("demo.trader@example.com", profile);
        // Closing the main window must end the session with exactly one successful logout.
        Assert.Equal(logouts + 1, Logouts());
    }
}
