/*
 * Tests the real-time data service that answers spreadsheet requests. Each request has the form
 * "topic|key_n". In these tests the suffix is 0 for a numeric token and 1 for an index name. Most
 * checks call the non-public ProcessRequest directly. One check goes through the server's request
 * path while the service runs, and the last test covers registering and unregistering the COM
 * class under the current user.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Core;
using Microsoft.Win32;
using Prog;
using Xunit;

public class RtdTests
{
    private static string Ask(string request)
    {
        // A new service is built for each call, and the private handler is invoked with the raw
        // request string; its string result is returned.
        return (string)typeof(RTDDataService).GetMethod("ProcessRequest", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(new RTDDataService(), new object[] { request });
    }

    /// <summary>
    /// Asks until the live value has come.
    /// </summary>
    private static string AskLive(string request)
    {
        string answer = null;
        // "0.00" counts as not yet fed. The assignment inside the condition keeps the answer that
        // ended the wait.
        Ui.Wait(() => (answer = Ask(request)) != "0.00");
        return answer;
    }

    [Fact]
    public void RequestsAnswerLiveFieldsOfSymbolsAndIndicesOrTheirError()
    {
        DmaTests.SignIn("demo", "demo@123");
        // Any live price is accepted as long as it has exactly two decimals.
        Assert.Matches(@"^\d+\.\d\d$", AskLive("SYMBOL_TPRICE|11001_0"));
        Assert.Equal("21470.51", AskLive("INDEX_LASTCLOSE|NIFTY 50_1"));
        Assert.Equal("BSE", Ask("exchange|500010_0"));
        Assert.Equal("NSE", Ask("exchange|NIFTY 50_1"));
        Assert.True(double.Parse(AskLive("combinedfutoi|NIFTY 50_1")) > 0);
        // The stand-in prices its options at 25% volatility.
        Ui.Wait(() => Math.Abs(double.Parse(Ask("impvol|42011_0")) - 25) < 10);
        // A request with no "|" is malformed, one without the "_n" suffix fails on the item, and a
        // non-numeric key marked 0 fails as a token.
        Assert.Equal("FORMAT_ERROR", Ask("SYMBOL_TPRICE"));
        Assert.Equal("ITEM_ERROR", Ask("SYMBOL_TPRICE|11001"));
        Assert.Equal("TOKEN_ERROR", Ask("SYMBOL_TPRICE|RELIANCE_0"));
    }

    [Fact]
    public void StaticTopicsAreReckonedFromTheHistoryAsFarAsItReaches()
    {
        DmaTests.SignIn("demo", "demo@123");
        // 11001 closed 1412.00 on 17-12-2026, 1400.40 five days before and 1425.90 on 17-11-2026.
        Assert.Equal("0.83", Ask("day_five_ret|11001_0"));
        Assert.Equal("-0.97", Ask("mon_one_ret|11001_0"));
        // "NA" is expected where the history does not reach far enough back, and where the topic
        // does not apply to a non-option.
        Assert.Equal("NA", Ask("one_yer_ret|11001_0"));
        Assert.Equal("NA", Ask("yer_todate_ret|11001_0"));
        Assert.Equal("NA", Ask("blbrplow|11001_0"));
        Assert.Equal("NA", Ask("optiontype|11001_0"));
        Assert.Equal("9453160", Ask("5days_avg_vol|11001_0"));
        // NIFTY 50 closed 21470.51 on 17-12-2026 and 21604.53 five days before.
        Assert.Equal("-0.62", Ask("day_five_ret|NIFTY 50_1"));
    }

    [Fact]
    public void TheAddInsRequestIsAnsweredThroughThePipe()
    {
        DmaTests.SignIn("demo", "demo@123");
        var service = new RTDDataService();
        // The service must be started before the server side can get an answer; Stop runs in
        // finally so that a timeout does not leave it running.
        service.Start();
        try
        {
            Ui.Wait(() => RTDServer.RTDServer.Request("exchange", "500010_0") == "BSE");
        }
        finally
        {
            service.Stop();
        }
    }

    [Fact]
    public void RegistrationWritesTheProgIdOnceAndUnregisteringRemovesIt()
    {
        // The log for the current day is searched for skip lines, and its absence counts as zero.
        var log = Path.Combine(LoginManager.AllUsersPath, "Logs", DateTime.Now.ToString("yyyyMMdd") + ".log");
        Func<int> skips = () => File.Exists(log) ? File.ReadAllLines(log).Count(l => l.Contains("RTD Already registered correctly - skipping")) : 0;
        // The type's GUID is put in braces and upper case, the form compared against the
        // registry's CLSID value.
        string guid = "{" + Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RTDServer.dll"))
            .GetType("RTDServer.RTDServer").GUID.ToString().ToUpper() + "}";
        // Unregistering first makes the next registration write the keys afresh instead of
        // skipping.
        RTDRegistration.UnregisterRTD();
        RTDRegistration.RegisterRTD();
        using (var key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\IXDEVIK.RTDServer\CLSID"))
            Assert.Equal(guid, key.GetValue(""));
        int before = skips();
        // A second registration with the keys already correct only logs one more skip line.
        RTDRegistration.RegisterRTD();
        Assert.Equal(before + 1, skips());
        RTDRegistration.UnregisterRTD();
        Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\Classes\IXDEVIK.RTDServer"));
    }
}
