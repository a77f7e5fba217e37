using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

public class UpdateTests : IDisposable
{
    /// <summary>
    /// This is the folder that holds the server's log, so versions.txt and the updates folder are
    /// written where the server reads them.
    /// </summary>
    internal static readonly string Run = Path.GetDirectoryName(StartTests.ServerLog);
    /// <summary>
    /// The downloader places fetched files here; ApplyUpdates must leave the folder removed.
    /// </summary>
    private static readonly string Updates = Path.Combine(Application.StartupPath, "Updates");

    /// <summary>
    /// Has the stand-in server answer the version pages with these values instead of its own.
    /// </summary>
    private static void ServerVersions(string common, string compulsory, string commonSwitch, string order = "0100")
    {
        // Each line is a key and its value separated by a tab; common_maxgap and order_switch
        // always get the same values.
        File.WriteAllText(Path.Combine(Run, "versions.txt"), string.Format(
            "common_version\t{0}\ncommon_compulsory\t{1}\ncommon_switch\t{2}\ncommon_host\t\ncommon_maxgap\t8\norder_version\t{3}\norder_switch\ttrue\n",
            common, compulsory, commonSwitch, order));
    }

    /// <summary>
    /// Holds the update host from before Serve changed it; it stays null when Serve was not called,
    /// and Dispose then leaves the host alone.
    /// </summary>
    private string _host;

    public void Dispose()
    {
        if (_host != null) Login.Login.AutoupdateIP = _host;
        if (Directory.Exists(Updates)) Directory.Delete(Updates, true);
        File.Delete(Path.Combine(Run, "versions.txt"));
        if (Directory.Exists(Path.Combine(Run, "updates"))) Directory.Delete(Path.Combine(Run, "updates"), true);
    }

    [Fact]
    public void NewerVersionIsOfferedToEveryUserOnlyWhenTheServerSaysSo()
    {
        var messages = new List<string>();
        // With the switch set to "true" no answer step is queued, so the first sign-in is expected
        // to pass without an offer; with "false" the second run answers one offer with "No".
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
        // Single proves that exactly one box appeared over both sign-ins, and declining leaves the
        // version at 0100.
        Assert.Contains("Do you wish to download the changes now?", messages.Single());
        Assert.Equal("0100", Core.LoginManager.Version);
    }

    [Fact]
    public void AFailedCompulsoryDownloadIsReportedAndSignInGoesOn()
    {
        var messages = new List<string>();
        ServerVersions("0102", "yes", "false");
        // The amendment lists a file that the update folder does not contain, so the compulsory
        // download fails.
        Directory.CreateDirectory(Path.Combine(Run, "updates", "common"));
        File.WriteAllText(Path.Combine(Run, "updates", "common", "Amendment.txt"), "0102\t-\tMissing.txt\t-\n");
        Ui.Run(() =>
        {
            Ui.On<Login.Login>(f => LoginTests.SignIn(f, "demo", "demo@123"));
            Ui.On<Core.ConfirmBox>(b =>
            {
                messages.Add(Ui.Text(b));
                // The compulsory notice has exactly one button, so it cannot be declined.
                Assert.Single(Ui.All(b).OfType<Button>());
                Ui.Click(b, "OK");
            });
            // Two more boxes follow in order: the download problem and the failed update. Sign-in
            // must still succeed afterwards.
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
        // The files listed for the step from 100 to 101 land in the Updates folder, and exactly
        // these two are expected.
        Assert.True(downloader.DownloadFiles("100", "101", false));
        Assert.Equal(new[] { "Amendment.txt", "ReleaseNotes.txt" }, Directory.GetFiles(Updates).Select(Path.GetFileName).OrderBy(n => n));
        // Progress may be raised after the download returns, so the message loop is pumped until
        // it arrives.
        Ui.Wait(() => progress > 0);
        // Applying copies the release notes into the startup folder and removes Updates; the copy
        // is deleted afterwards so that later runs start clean.
        Prog.Program.ApplyUpdates();
        Assert.False(Directory.Exists(Updates));
        Assert.StartsWith("Version 0101", File.ReadAllText(Path.Combine(Application.StartupPath, "ReleaseNotes.txt")));
        File.Delete(Path.Combine(Application.StartupPath, "ReleaseNotes.txt"));
    }

    [Fact]
    public void LoginDllInAFolderIsSkippedAndTheNextFileFetched()
    {
        // The amendment's fields are separated by tabs. The entry for login.dll inside a subfolder
        // must be passed over without failing the download.
        var downloader = Serve("0101\t-\tsub\\login.dll\t-\n0101\t-\tReleaseNotes.txt\t-\n", null);
        // The download runs off the test thread with a 20-second limit, so a download that stalls
        // fails the test instead of blocking it.
        var run = Task.Run(() => downloader.DownloadFiles("100", "101", false));
        Assert.True(run.Wait(TimeSpan.FromSeconds(20)), "the download did not end");
        Assert.True(run.Result);
        Assert.True(File.Exists(Path.Combine(Updates, "ReleaseNotes.txt")));
    }

    [Fact]
    public void AFileSentWithoutItsLengthFailsTheDownload()
    {
        var messages = new List<string>();
        Ui.Run(() =>
        {
            Ui.Answer(messages);
            // The release notes are sent without a length, so the download reports a problem and
            // returns false.
            Assert.False(Serve("0101\t-\tReleaseNotes.txt\t-\n", "ReleaseNotes.txt").DownloadFiles("100", "101", false));
        });
        Assert.Contains("There was problem while downloading the updates", messages.Single());
    }

    /// <summary>
    /// A downloader of the updates that a host of the test's own lists in this Amendment.txt.
    /// </summary>
    private Login.Downloader Serve(string amendment, string unsized)
    {
        Directory.CreateDirectory(TestHost.Folder);
        File.WriteAllText(Path.Combine(TestHost.Folder, "Amendment.txt"), amendment);
        File.WriteAllText(Path.Combine(TestHost.Folder, "ReleaseNotes.txt"), "Version 0101");
        TestHost.Unsized = unsized;
        // Once the prefix is registered, WebRequest.Create sends every address under it to
        // TestHost instead of the network.
        WebRequest.RegisterPrefix("https://updates.test/", new TestHost());
        _host = Login.Login.AutoupdateIP;
        Login.Login.AutoupdateIP = "updates.test";
        var downloader = new Login.Downloader(false);
        downloader.OnProgressChanged += (s, e) => { };
        return downloader;
    }

    /// <summary>
    /// Serves the files of its folder; the unsized one is sent without its length, and ends where it
    /// had got to when the request is aborted.
    /// </summary>
    private class TestHost : IWebRequestCreate
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "updates.test");
        public static string Unsized;

        public WebRequest Create(Uri uri)
        {
            // Only the file name of the requested path is kept, so "sub\login.dll" would map to
            // login.dll directly in Folder; other files are served as file requests.
            var file = Path.Combine(Folder, Path.GetFileName(uri.LocalPath));
            return Path.GetFileName(file) == Unsized ? new UnsizedRequest(file) : WebRequest.Create(new Uri(file));
        }
    }

    private class UnsizedRequest : WebRequest
    {
        /// <summary>
        /// Bytes written to the client end become readable from this server end; the reader reaches
        /// end of stream only after Abort disposes the writing end.
        /// </summary>
        private readonly AnonymousPipeServerStream _received = new AnonymousPipeServerStream(PipeDirection.In);
        private readonly Stream _sent;

        public UnsizedRequest(string file)
        {
            // The whole file is written when the request is built, before any response is asked
            // for.
            _sent = new AnonymousPipeClientStream(PipeDirection.Out, _received.ClientSafePipeHandle);
            var bytes = File.ReadAllBytes(file);
            _sent.Write(bytes, 0, bytes.Length);
        }

        public override ICredentials Credentials { get; set; }
        public override void Abort() { _sent.Dispose(); }

        /// <summary>
        /// The response is ready at once, so the task completes synchronously and the callback runs
        /// before this method returns.
        /// </summary>
        public override IAsyncResult BeginGetResponse(AsyncCallback callback, object state)
        {
            var response = new TaskCompletionSource<WebResponse>(state);
            response.SetResult(new UnsizedResponse(_received));
            if (callback != null) callback(response.Task);
            return response.Task;
        }

        /// <summary>
        /// The returned task serves as the IAsyncResult, so its Result is the response created in
        /// BeginGetResponse.
        /// </summary>
        public override WebResponse EndGetResponse(IAsyncResult result) { return ((Task<WebResponse>)result).Result; }
    }

    private class UnsizedResponse : WebResponse
    {
        private readonly Stream _stream;
        public UnsizedResponse(Stream stream) { _stream = stream; }
        /// <summary>
        /// -1 reports an unknown length, and values set by callers are ignored.
        /// </summary>
        public override long ContentLength { get { return -1; } set { } }
        public override Stream GetResponseStream() { return _stream; }
        /// <summary>
        /// Closing the response disposes the read end of the pipe.
        /// </summary>
        public override void Close() { _stream.Dispose(); }
    }
}
