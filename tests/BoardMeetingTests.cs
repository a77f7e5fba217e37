/*
 * Tests the Board Meetings tab of Flash Data through the real UI and, for its parsing, through
 * reflection. OnBrowser opens the tab from the main menu, and Shown reads the visible meeting
 * panels top to bottom as "Exchange Ticker". Choose switches the source combo and waits until the
 * same set shows in any order. The last test calls the private ProcessData directly to check how
 * reply lines are split into the today, tomorrow and forthcoming token lists, measured from
 * LoginManager.CurrentDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Core;
using Prog;
using WL;
using Xunit;

public class BoardMeetingTests
{
    /// <summary>
    /// Opens Flash Data's Board Meetings tab, acts on the browser, then closes the windows.
    /// </summary>
    private static void OnBrowser(Action<NewBoardMeetings> act)
    {
        Ui.Run(() =>
        {
            var main = new MainForm();
            main.Show();
            StartTests.MenuItem(main, "Flash Data").PerformClick();
            // Last takes the most recently added NewFlashData if more than one form holds one. Tab
            // index 1 is the Board Meetings tab.
            var flash = Application.OpenForms.OfType<WSForm>().SelectMany(f => f.Controls.OfType<NewFlashData>()).Last();
            Ui.All(flash).OfType<TabControl>().Single().SelectedIndex = 1;
            act(Ui.All(flash).OfType<NewBoardMeetings>().Single());
            flash.FindForm().Close();
            main.Close();
        });
    }

    private static string[] Shown(Control bm)
    {
        // Only visible panels count, and sorting by Top gives the order they appear on screen.
        return Ui.All(bm).OfType<AccordionPanel>().Where(a => a.Visible).OrderBy(a => a.Top).Select(a => a.Exchange + " " + a.Ticker).ToArray();
    }

    private static void Choose(Control bm, string source, params string[] expected)
    {
        Ui.All(bm).OfType<ComboBox>().Single().SelectedItem = source;
        // Both sides are sorted before comparing, so the check ignores the display order.
        Ui.Wait(() => Shown(bm).OrderBy(x => x).SequenceEqual(expected.OrderBy(x => x)));
    }

    [Fact]
    public void BrowserSplitsTheDaysSearchesOpensXmlAndTakesATabToAWatchlist()
    {
        DmaTests.SignIn("demo", "demo@123");
        WList.AddWLItems("Banks", new List<int> { 11003, 500030 }, 0);
        OnBrowser(bm =>
        {
            Ui.Wait(() => Shown(bm).SequenceEqual(new[] { "NSE RELIANCE", "NSE TCS" }));
            var search = Ui.All(bm).OfType<SearchBarControl>().Single();
            // The search box filters as the text changes: "eli" keeps only RELIANCE, and "zzz"
            // hides every panel and shows "No meetings found".
            search.Text = "eli";
            Assert.Equal(new[] { "NSE RELIANCE" }, Shown(bm));
            search.Text = "zzz";
            Assert.Empty(Shown(bm));
            Assert.Contains(Ui.All(bm).OfType<Label>(), l => l.Text == "No meetings found");
            search.Text = "";
            Ui.Click(bm, "Forthcoming");
            Assert.Equal(new[] { "NSE ITC", "NSE WIPRO", "NSE RELIANCE" }, Shown(bm));
            var onClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (var ticker in new[] { "ITC", "WIPRO", "ITC" })
            {
                // OnClick is protected, so it is called by reflection on each visible ticker
                // label. Clicking ITC, WIPRO and then ITC again must leave the panel order
                // unchanged.
                onClick.Invoke(Ui.All(bm).OfType<Label>().Single(l => l.Text == ticker && l.Visible), new object[] { EventArgs.Empty });
                Assert.Equal(new[] { "NSE ITC", "NSE WIPRO", "NSE RELIANCE" }, Shown(bm));
            }
            Ui.Click(bm, "Today");
            // The link is found three parents below the RELIANCE AccordionPanel, and clicking it
            // opens a BMWebForm whose text holds the meeting's XML.
            var link = Ui.All(bm).OfType<LinkLabel>().Single(l => l.Text == "Board meeting to consider quarterly results" && l.Parent.Parent.Parent is AccordionPanel a && a.Ticker == "RELIANCE");
            onClick.Invoke(link, new object[] { EventArgs.Empty });
            var xml = Application.OpenForms.OfType<BMWebForm>().Single();
            Ui.Wait(() => Ui.Text(xml).Contains("<Symbol>RELIANCE</Symbol>"));
            xml.Close();

            Ui.Click(bm, "Tomorrow");
            Assert.Equal(new[] { "NSE INFY", "NSE SBIN" }, Shown(bm));
            Ui.On<SelectWatchListDialog>(d =>
            {
                Ui.All(d).OfType<ComboBox>().Single().Text = "Tomorrow";
                Ui.Click(d, "OK");
            });
            Ui.On<SymbolsSelection>(d => Ui.Click(d, "Add"));
            Ui.Click(bm, "Add to Watchlist");
            // Tomorrow's two NSE meetings are saved to the new watchlist Tomorrow as tokens 11004
            // and 11008, in screen order.
            Assert.Equal(new[] { 11004, 11008 }, WList.GetWLItems("Tomorrow"));
        });
        OnBrowser(bm =>
        {
            Ui.Click(bm, "Tomorrow");
            // A second browser session uses the Tomorrow watchlist as its source. BSE INFY shows
            // as well, even though the list holds only the two NSE tokens.
            Choose(bm, "Tomorrow", "NSE INFY", "NSE SBIN", "BSE INFY");
            Ui.Click(bm, "Today");
            Choose(bm, "Banks", "BSE HDFCBANK");
            // My Holdings is drawn from the holdings tickers given at sign-in and shows meetings
            // on both exchanges.
            Choose(bm, "My Holdings", "NSE RELIANCE", "BSE HDFCBANK");
        });
    }

    [Fact]
    public void AMarketNotSubscribedIsToldAndShowsNoRows()
    {
        DmaTests.SignIn("basic", "basic@123");
        var messages = new List<string>();
        OnBrowser(bm =>
        {
            Ui.Wait(() => Shown(bm).Length == 2);
            Ui.Answer(messages);
            Ui.All(bm).OfType<ComboBox>().Single().SelectedItem = "BSE";
            Assert.Empty(Shown(bm));
        });
        // messages.Single requires exactly one message box, and the expected text has doubled
        // spaces around BSE.
        Assert.Contains("You have not subscribed to  BSE  exchange.", messages.Single());
    }

    [Fact]
    public void WithTwoMarketsTheSecondIsAMarket()
    {
        DmaTests.SignIn("demo", "demo@123");
        // Replaces the markets set at sign-in with NSE as 1 and BSE as 2, so that the browser
        // builds its choices from this pair.
        UC.Clear();
        UC.AddMarket(1, "NSE", true);
        UC.AddMarket(2, "BSE", true);
        OnBrowser(bm =>
        {
            Ui.Wait(() => Shown(bm).SequenceEqual(new[] { "NSE RELIANCE", "NSE TCS" }));
            Choose(bm, "BSE", "BSE HDFCBANK");
        });
    }

    [Fact]
    public void RowsSplitByTheTradingDayAndTakeTheTokenOfTheirExchange()
    {
        DmaTests.SignIn("demo", "demo@123");
        var day = LoginManager.CurrentDate;
        // d(n) gives the trading day shifted by n days as yyyyMMdd, the date form the reply lines
        // carry in their fifth field.
        Func<int, string> d = n => day.AddDays(n).ToString("yyyyMMdd");
        Ui.Run(() =>
        {
            var bm = new NewBoardMeetings();
            var process = typeof(NewBoardMeetings).GetMethod("ProcessData", BindingFlags.Instance | BindingFlags.NonPublic);
            Func<string, List<int>> toks = n => (List<int>)typeof(NewBoardMeetings).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bm);
            var reply = "1\tINFY\tA\tx\t" + d(0) + "\r\n2\tLT\tB\tx\t" + d(1) + "\r\n3\tTCS\tC\tx\t" + d(-1) + "\r\n4\tITC\tD\tx\t" + d(5) + "\r\n5\tSBIN\tshort\r\n6\tWIPRO\tE\tx\t" + d(0);
            // Both calls must return true. The day-0 tokens from the BSE reply come first in reply
            // order, followed by the NSE INFY token from the second call, so the lists grow across
            // calls and are not reset per exchange.
            Assert.True((bool)process.Invoke(bm, new object[] { reply, "BSE" }));
            Assert.True((bool)process.Invoke(bm, new object[] { "1\tINFY\tA\tx\t" + d(0), "NSE" }));
            Assert.Equal(new[] { 500040, 500180, 11004 }, toks("_bmTodayToks"));
            Assert.Equal(new[] { 500110 }, toks("_bmTomorrowToks"));
            Assert.Equal(new[] { 500020, 500070 }, toks("_bmForthComeToks"));
            bm.Dispose();
        });
    }
}
