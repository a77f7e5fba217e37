using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class UpdateTests : IDisposable
{
    internal static readonly string Run = Path.GetDirectoryName(StartTests.ServerLog);
    private static readonly string Updates = Path.Combine(Application.StartupPath, "Updates");

    /// <summary>
    /// Has the stand-in server answer the version pages with these values instead of its own.
    /// </summary>
    private static void ServerVersions(string common, string compulsory, string commonSwitch, string order = "0100")
    {
        File.WriteAllText(Path.Combine(Run, "versions.txt"), string.Format(
            "common_version\t{0}\ncommon_compulsory\t{1}\ncommon_switch\t{2}\ncommon_host\t\ncommon_maxgap\t8\norder_version\t{3}\norder_switch\ttrue\n",
            common, compulsory, commonSwitch, order));
    }

    public void Dispose()
    {
        File.Delete(Path.Combine(Run, "versions.txt"));
        if (Directory.Exists(Path.Combine(Run, "updates"))) Directory.Delete(Path.Combine(Run, "updates"), true);
    }

    [Fact]
    public void NewerVersionIsOfferedToEveryUserOnlyWhenTheServerSaysSo()
    {
        var messages = new List<string>();
        ServerVersions("0101", "no", "true");
        Ui.Run(() =>
        {
            Ui.On<Login.Login>(f => LoginTests.SignIn(f, "demo", "demo@123"));
            Assert.True(Login.Login.Auth());
        });
        ServerVersions("0101", "no", "false");
        Ui.Run(() =>
        {
            Ui.On<Login.Login>(f => LoginTests.SignIn(f, "demo", "demo@123"));
            Ui.Answer(messages, "No");
            Assert.True(Login.Login.Auth());
        });
        Assert.Contains("Do you wish to download the changes now?", messages.Single());
        Assert.Equal("0100", Core.LoginManager.Version);
    }

    [Fact]
    public void AFailedCompulsoryDownloadIsReportedAndSignInGoesOn()
    {
        var messages = new List<string>();
        ServerVersions("0102", "yes", "false");
        Directory.CreateDirectory(Path.Combine(Run, "updates", "common"));
        File.WriteAllText(Path.Combine(Run, "updates", "common", "Amendment.txt"), "0102\t-\tMissing.txt\t-\n");
        Ui.Run(() =>
        {
            Ui.On<Login.Login>(f => LoginTests.SignIn(f, "demo", "demo@123"));
            Ui.On<Core.ConfirmBox>(b =>
            {
                messages.Add(Ui.Text(b));
                Assert.Single(Ui.All(b).OfType<Button>());
                Ui.Click(b, "OK");
            });
            Ui.Answer(messages);
            Ui.Answer(messages);
            Assert.True(Login.Login.Auth());
        });
        Assert.Contains("You have compulsory update", messages[0]);
        Assert.Contains("There was problem while downloading the updates", messages[1]);
        Assert.Contains("New version update did not succeeded", messages[2]);
        Assert.False(Directory.Exists(Updates));
    }

    [Fact]
    public void DownloaderFetchesTheListedNewerFilesWithProgressAndTheStartAppliesThem()
    {
        var progress = 0;
        var downloader = new Login.Downloader(false);
        downloader.OnProgressChanged += (s, e) => progress++;
        Assert.True(downloader.DownloadFiles("100", "101", false));
        Assert.Equal(new[] { "Amendment.txt", "ReleaseNotes.txt" }, Directory.GetFiles(Updates).Select(Path.GetFileName).OrderBy(n => n));
        Assert.True(progress > 0);
        Prog.Program.ApplyUpdates();
        Assert.False(Directory.Exists(Updates));
        Assert.StartsWith("Version 0101", File.ReadAllText(Path.Combine(Application.StartupPath, "ReleaseNotes.txt")));
        File.Delete(Path.Combine(Application.StartupPath, "ReleaseNotes.txt"));
    }
}
