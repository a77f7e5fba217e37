/*
 * Provides the sign-in helper the other test classes share, and tests the DMA CrossOver screen and
 * the code under it. OnScreen opens the screen from the main menu. Apply enters the two periods
 * and buy or sell, clicks Apply and waits until the "img" status strip hides, then the grid is
 * read as displayed strings. Further tests call DMAReq and WList directly to check the crossover
 * tokens kept per list and the watchlist contents.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Controls;
using Core;
using Symbols;
using WL;
using Xunit;

public class DmaTests
{
    /// <summary>
    /// The tokens expected, in this order, for a 5/20 buy and a 5/20 sell on NSE's NIFTY 500 list.
    /// </summary>
    private static readonly int[] NiftyBuy = { 11001, 11004, 11008, 11018 };
    private static readonly int[] NiftySell = { 11002, 11005, 11016, 11022 };

    internal static void SignIn(string user, string password)
    {
        // Authentication must succeed on the reply to WebProcess.Login. Deleting the user's .wl
        // file afterwards starts each test with no saved watchlists, and File.Delete does not
        // throw when that file does not exist.
        Assert.True(Login.UsersControl.GetAuthentication(WebProcess.Login(user, password), null));
        LoginManager.UserName = user;
        File.Delete(LoginManager.AllUsersPath + user + ".wl");
    }

    /// <summary>
    /// Opens the screen from the main window's menu, acts on it, then closes both.
    /// </summary>
    private static void OnScreen(System.Action<DMACrossOver> act)
    {
        Ui.Run(() =>
        {
            var main = new Prog.MainForm();
            main.Show();
            StartTests.MenuItem(main, "DMA CrossOver").PerformClick();
            var screen = Application.OpenForms.OfType<WSForm>().SelectMany(f => f.Controls.OfType<DMACrossOver>()).Last();
            act(screen);
            screen.FindForm().Close();
            main.Close();
        });
    }

    private static void Apply(Control screen, string shortPeriod, string longPeriod, bool buy)
    {
        Ui.Find<TextBox>(screen, "txtprd1").Text = shortPeriod;
        Ui.Find<TextBox>(screen, "txtprd2").Text = longPeriod;
        Ui.Find<RadioButton>(screen, buy ? "rdobuy" : "rdosell").Checked = true;
        Ui.Find<Button>(screen, "btnApply").PerformClick();
        // Apply is treated as finished once the "img" status strip is hidden again.
        Ui.Wait(() => !Ui.Find<StatusStrip>(screen, "img").Visible);
    }

    private static string[] Column(Control screen, int column)
    {
        var grid = Ui.All(screen).OfType<DataGridView>().Single();
        return Enumerable.Range(0, grid.RowCount).Select(i => (string)grid.Rows[i].Cells[column].FormattedValue).ToArray();
    }

    internal static void ClickHeader(Control screen, int column)
    {
        var grid = Ui.All(screen).OfType<DataGridView>().Single();
        typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(column, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
    }

    [Fact]
    public void ApplyListsTheListsCrossoversLiveSortedAndAddsThemToAWatchlist()
    {
        SignIn("demo", "demo@123");
        OnScreen(screen =>
        {
            var list = Ui.Find<ComboBox>(screen, "cbwl");
            Assert.Equal("NSE", Ui.Find<ComboBox>(screen, "cbxch").Text);
            Assert.Equal("Underlying FnO Scrips", list.Text);
            list.SelectedItem = "NIFTY 500";
            Apply(screen, "5", "20", true);
            Assert.Equal(NiftyBuy.Select(Symbols.Symbols.Ticker), Column(screen, 1));
            // The label shows each period's date as dd-MM-yyyy.
            Assert.Equal("SP Date: 17-12-2026 | LP Date: 16-12-2026", Ui.Find<Label>(screen, "LblDate").Text);
            Ui.Wait(() => Column(screen, 2).All(p => p != "0.00"));
            Assert.Equal("1424.15", Column(screen, 4)[0]);

            // The first click on the ticker header sorts ascending and the second descending, the
            // reverse of the announcements grid.
            ClickHeader(screen, 1);
            Assert.Equal(new[] { "INFY", "RELIANCE", "SBIN", "WIPRO" }, Column(screen, 1));
            ClickHeader(screen, 1);
            Assert.Equal(new[] { "WIPRO", "SBIN", "RELIANCE", "INFY" }, Column(screen, 1));

            Apply(screen, "5", "20", false);
            Assert.Equal(NiftySell.Select(Symbols.Symbols.Ticker), Column(screen, 1));
            Ui.On<SelectWatchListDialog>(d =>
            {
                Ui.All(d).OfType<ComboBox>().Single().Text = "Crossed";
                Ui.Click(d, "OK");
            });
            Ui.On<SymbolsSelection>(d => Ui.Click(d, "Add"));
            Ui.Find<Button>(screen, "btnaddWL").PerformClick();
            // The watchlist keeps the sell tokens in grid order.
            Assert.Equal(NiftySell, WList.GetWLItems("Crossed"));

            // After a switch to the second exchange and back, the list box shows the new watchlist
            // Crossed, and applying on it gives the same sell crossovers.
            Ui.Find<ComboBox>(screen, "cbxch").SelectedIndex = 1;
            Ui.Find<ComboBox>(screen, "cbxch").SelectedIndex = 0;
            Assert.Equal("Crossed", list.Text);
            Apply(screen, "5", "20", false);
            Assert.Equal(NiftySell.Select(Symbols.Symbols.Ticker), Column(screen, 1));
        });
    }

    [Fact]
    public void PeriodsMustBeGivenAndTheShortOneShorter()
    {
        SignIn("demo", "demo@123");
        var messages = new List<string>();
        OnScreen(screen =>
        {
            Ui.Answer(messages);
            // Only the short period is cleared and Apply is clicked directly, because the Apply
            // helper would fill both boxes.
            Ui.Find<TextBox>(screen, "txtprd1").Text = "";
            Ui.Find<Button>(screen, "btnApply").PerformClick();
            Ui.Answer(messages);
            Apply(screen, "20", "20", true);
            Ui.Answer(messages);
            Apply(screen, "five", "20", true);
            Ui.Answer(messages);
            // A period beyond int range counts as not a number, like "five", and produces the same
            // message.
            Apply(screen, "5", "99999999999", true);
        });
        Assert.Contains("Period value should not be empty", messages[0]);
        Assert.Contains("Long Period value should be greater than Short Period", messages[1]);
        Assert.Contains("Period value should be a number", messages[2]);
        Assert.Contains("Period value should be a number", messages[3]);
    }

    [Fact]
    public void TwoWindowsEachShowTheirOwnCrossovers()
    {
        SignIn("demo", "demo@123");
        OnScreen(first =>
        {
            Ui.Find<ComboBox>(first, "cbwl").SelectedItem = "NIFTY 500";
            Apply(first, "5", "20", true);
            StartTests.MenuItem(Application.OpenForms.OfType<Prog.MainForm>().Last(), "DMA CrossOver").PerformClick();
            var second = Application.OpenForms.OfType<WSForm>().SelectMany(f => f.Controls.OfType<DMACrossOver>()).Last();
            // The second window switches to exchange index 1. The first window must keep its own
            // NIFTY 500 rows and price.
            Ui.Find<ComboBox>(second, "cbxch").SelectedIndex = 1;
            Apply(second, "5", "20", true);
            Assert.NotEmpty(Column(second, 1));
            Assert.Equal(NiftyBuy.Select(Symbols.Symbols.Ticker), Column(first, 1));
            Assert.Equal("1424.15", Column(first, 4)[0]);
            second.FindForm().Close();
        });
    }

    [Fact]
    public void AFailedDownloadIsMadeAgainOnTheNextApply()
    {
        SignIn("demo", "demo@123");
        OnScreen(screen =>
        {
            Ui.Find<ComboBox>(screen, "cbwl").SelectedItem = "NIFTY 500";
            var server = LoginManager.DataServerIP;
            // Port 1 on the local host makes the download fail, and finally restores the server
            // even if Apply throws. The next Apply must then download again and list the buy
            // crossovers.
            LoginManager.DataServerIP = "localhost:1";
            try
            {
                Apply(screen, "5", "20", true);
            }
            finally
            {
                LoginManager.DataServerIP = server;
            }
            Apply(screen, "5", "20", true);
            Assert.Equal(NiftyBuy.Select(Symbols.Symbols.Ticker), Column(screen, 1));
        });
    }

    [Fact]
    public void ListsFollowTheUsersMarketsSymbolLimitAndFeatures()
    {
        SignIn("basic", "basic@123");
        var messages = new List<string>();
        OnScreen(screen =>
        {
            var list = Ui.Find<ComboBox>(screen, "cbwl");
            // The basic user's list offers NIFTY 50 but neither NIFTY 500 nor All Markets.
            var items = list.Items.Cast<string>().ToList();
            Assert.Contains("NIFTY 50", items);
            Assert.DoesNotContain("NIFTY 500", items);
            Assert.DoesNotContain("All Markets", items);
            list.SelectedItem = "NIFTY 50";
            Apply(screen, "5", "20", true);
            Ui.Answer(messages);
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Ui.All(screen).OfType<DataGridView>().Single(), new object[] { new DataGridViewCellEventArgs(0, 0) });
            Ui.Answer(messages);
            // Switching to BSE, an exchange this user has not subscribed to, shows a message and
            // disables the list box.
            Ui.Find<ComboBox>(screen, "cbxch").SelectedIndex = 1;
            Assert.False(list.Enabled);
        });
        Assert.Contains("This feature is not enabled for you.", messages[0]);
        Assert.Contains("You have not subscribed to BSE exchange.", messages[1]);
    }

    [Fact]
    public void CrossoversAreKeptForTheListsSymbolsAndTheirFutures()
    {
        SignIn("demo", "demo@123");
        var nifty50 = SIMap.MappedTokensList(1, "NIFTY 50");
        // Sets up the market, list kind and periods first, then Getdata fills CrossTok, getdate
        // and DMACrossdata from the list's tokens. The three expected tokens are ones the test
        // name calls the list's futures.
        DMAReq.LoadSymInfo(1, "f1", "5", "20", true);
        DMAReq.Getdata(nifty50, 1);
        Assert.Equal(new[] { 41001, 41010, 41016 }, DMAReq.CrossTok);
        Assert.Equal("20261217", DMAReq.getdate);
        DMAReq.Getdata(new List<int> { 11004 }, 1);
        // A call for 11004 alone leaves only 41010 as a key, so each Getdata replaces the previous
        // results.
        Assert.Equal(new[] { 41010 }, DMAReq.DMACrossdata.Keys);
        DMAReq.LoadSymInfo(1, "c", "5", "500", true);
        DMAReq.Getdata(nifty50, 1);
        // A 5/500 run on list kind "c" must leave the date empty and no crossover tokens.
        Assert.Equal("", DMAReq.getdate);
        Assert.Empty(DMAReq.CrossTok);
        Assert.Equal(12, Symbols.Symbols.CashInFO(1).Count);
        Assert.Null(Symbols.Symbols.CashInFO(2));
    }

    [Fact]
    public void WatchlistsKeepTheirSymbolsWithoutRepeatsAndGiveAMarketsOnes()
    {
        SignIn("demo", "demo@123");
        Assert.Null(WList.GetWLItems("A"));
        WList.AddWLItems("A", new List<int> { 11001, 11002 }, 0);
        // The third argument differs between the two adds. The merged list holds 11002 only once
        // and places 500010 before it.
        WList.AddWLItems("A", new List<int> { 500010, 11002 }, 1);
        Assert.Equal(new[] { "A" }, WList.GetWL());
        Assert.Equal(new[] { 11001, 500010, 11002 }, WList.GetWLItems("A"));
        // Market 2's view of watchlist A holds only 500010, and an unknown list name gives null.
        Assert.Equal(new[] { 500010 }, SIMap.MappedTokensList(2, "A"));
        Assert.Null(SIMap.MappedTokensList(2, "B"));
    }
}
