/*
 * Tests the announcement windows by driving the real Windows Forms UI inside Ui.Run. Each test
 * signs in with DmaTests.SignIn and then opens a window from the main form's menu, from the symbol
 * menu or by building a NewAnn directly. Grid cells are read back as displayed strings, and
 * DataGridView's protected handlers are called by reflection to stand in for clicks. Expected rows
 * come from the Announcements store sorted newest first, so the checks follow whatever the store
 * holds when each wait runs. Some tests also reach private statics by reflection to inject an
 * announcement or to count feed subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Anns;
using Core;
using Symbols;
using WL;
using Xunit;

public class AnnTests
{
    /// <summary>
    /// Single throws unless exactly one FrmAnnouncements and one NewAnn are open. The forms are
    /// closed only when the action returns, so a failing assertion skips both Close calls.
    /// </summary>
    private static void OnWindow(Action<NewAnn> act)
    {
        Ui.Run(() =>
        {
            var main = new Prog.MainForm();
            main.Show();
            StartTests.MenuItem(main, "Announcements").PerformClick();
            var form = Application.OpenForms.OfType<FrmAnnouncements>().Single();
            act(form.Controls.OfType<NewAnn>().Single());
            form.Close();
            main.Close();
        });
    }

    private static DataGridView Grid(Control c)
    {
        return Ui.All(c).OfType<DataGridView>().Single();
    }

    private static string[] Column(Control c, int column)
    {
        var grid = Grid(c);
        // FormattedValue is what the grid displays, so prices and dates are compared as shown, for
        // example "0.00" or "18-12 10:05". The cast assumes every formatted value is a string.
        return Enumerable.Range(0, grid.RowCount).Select(i => (string)grid.Rows[i].Cells[column].FormattedValue).ToArray();
    }

    internal static void Raise(Control c, string method, EventArgs e)
    {
        // Calls the grid's non-public handler named by method, such as OnColumnHeaderMouseClick or
        // OnCellClick, with e as its argument. An unknown name makes GetMethod return null and
        // Invoke then throws.
        typeof(DataGridView).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Grid(c), new object[] { e });
    }

    private static List<ann> Store()
    {
        // The sort key joins ADate and ATime as strings: "20261218"+"10:05" gives "2026121810:05",
        // which sorts after "2026121809:30". Text order therefore matches time order while both
        // fields keep a fixed width. OrderByDescending is stable, so ties keep store order.
        return Enumerable.Range(0, Announcements.AnnCount).Select(Announcements.AnnsData).OrderByDescending(a => a.ADate + a.ATime).ToList();
    }

    private static void Filter(NewAnn w, string exchange, string list)
    {
        Ui.Find<CheckBox>(w, "_chkfilter").Checked = true;
        Ui.Find<ComboBox>(w, "_cboxcg").SelectedItem = exchange;
        Ui.Find<ComboBox>(w, "_cboindices").SelectedItem = list;
        // The Go button must be orange once the filter choices change and before it is clicked.
        Assert.Equal(Color.Orange, Ui.Find<Button>(w, "_btngo").BackColor);
        Ui.Find<Button>(w, "_btngo").PerformClick();
    }

    [Fact]
    public void TheDaysAnnouncementsShowNewestFirstFilterAndTurnReadWhenOpened()
    {
        DmaTests.SignIn("demo", "demo@123");
        WList.AddWLItems("Mine", new List<int> { 11002, 11018 }, 0);
        OnWindow(w =>
        {
            // The store is read anew in each wait: the poller may bring a newly posted one meanwhile.
            List<ann> store = null;
            // The date cell is ADate's day (chars 6–7) and month (chars 4–5) joined by "-", then
            // the time. For example, ADate "20261218" with ATime "10:05" shows as "18-12 10:05".
            Ui.Wait(() => Column(w, 4).SequenceEqual((store = Store()).Select(a => a.HeadLine))
                && Column(w, 3)[0] == store[0].ADate.Substring(6) + "-" + store[0].ADate.Substring(4, 2) + " " + store[0].ATime);
            // Waits until the feed has filled every price cell, so that none still reads "0.00".
            Ui.Wait(() => Column(w, 2).All(p => p != "0.00"));
            // Column 1 holds tickers. The first header click must sort it descending and the
            // second click ascending.
            Raise(w, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(1, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            Assert.Equal(Column(w, 1).OrderByDescending(t => t), Column(w, 1));
            Raise(w, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(1, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            Assert.Equal(Column(w, 1).OrderBy(t => t), Column(w, 1));

            var nifty = SIMap.MappedTokensList(1, "NIFTY 50").Select(Symbols.Symbols.Ticker).ToList();
            Filter(w, "NSE", "NIFTY 50");
            // Expected rows are the store's NSE announcements whose ticker is in the NIFTY 50 map,
            // in newest-first order.
            Ui.Wait(() => Column(w, 4).SequenceEqual(Store().Where(a => a.MID == "NSE" && nifty.Contains(a.Ticker)).Select(a => a.HeadLine)));
            Assert.DoesNotContain("WIPRO", Column(w, 1));

            Filter(w, "Watch List", "Mine");
            // Watchlist Mine holds tokens 11002 and 11018, added above. The grid must show only
            // TCS and WIPRO, with one row for each stored announcement of either ticker on any
            // exchange.
            Ui.Wait(() => Column(w, 1).Distinct().OrderBy(t => t).SequenceEqual(new[] { "TCS", "WIPRO" })
                && Grid(w).RowCount == Store().Count(a => a.Ticker == "TCS" || a.Ticker == "WIPRO"));

            Ui.Find<CheckBox>(w, "_chkfilter").Checked = false;
            // Unchecking the filter brings back every row without a click on Go.
            Ui.Wait(() => Grid(w).RowCount == Announcements.AnnCount);
            // IndexOf returns -1 if no row has this headline, which would make the click below
            // refer to no row.
            var row = Array.IndexOf(Column(w, 4), "Board meeting to consider quarterly results");
            var color = Color.Empty;
            // The last CellFormatting event before the assertion sets color, so it holds the style
            // of the most recently painted cell.
            Grid(w).CellFormatting += (s, e) => color = e.CellStyle.ForeColor;
            // Clicking the headline column opens AnnWebForm with the announcement's XML. After it
            // closes, the row keeps its headline and is drawn in SaddleBrown.
            Raise(w, "OnCellClick", new DataGridViewCellEventArgs(4, row));
            var web = Application.OpenForms.OfType<AnnWebForm>().Single();
            Assert.Contains("ticker=\"RELIANCE\"", Ui.Find<TextBox>(web, "txtXml").Text);
            web.Close();
            Assert.Equal("Board meeting to consider quarterly results", Grid(w).Rows[row].Cells[4].FormattedValue);
            Assert.Equal(Color.SaddleBrown, color);
        });
    }

    [Fact]
    public void BasicIsToldOfTheQuoteFeatureAndOfBseAndNoWatchlistIsNoError()
    {
        DmaTests.SignIn("basic", "basic@123");
        var messages = new List<string>();
        OnWindow(w =>
        {
            Ui.Wait(() => Grid(w).RowCount == Announcements.AnnCount);
            // Each Ui.Answer call comes before an action expected to show a message box, and
            // messages collects the texts in order. Here the double-click gives messages[0] and
            // the filter steps give messages[1].
            Ui.Answer(messages);
            Raise(w, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            Ui.Find<CheckBox>(w, "_chkfilter").Checked = true;
            Ui.Answer(messages);
            Ui.Find<ComboBox>(w, "_cboxcg").SelectedItem = "BSE";
            // Choosing BSE disables the index list. Watch List with no saved watchlists leaves it
            // empty, and Go then shows zero rows instead of failing.
            Assert.False(Ui.Find<ComboBox>(w, "_cboindices").Enabled);
            Ui.Find<ComboBox>(w, "_cboxcg").SelectedItem = "Watch List";
            Assert.Empty(Ui.Find<ComboBox>(w, "_cboindices").Items);
            Ui.Find<Button>(w, "_btngo").PerformClick();
            Assert.Equal(0, Grid(w).RowCount);
        });
        Assert.Contains("This feature is not enabled for you.", messages[0]);
        Assert.Contains("You have not subscribed to BSE exchange.", messages[1]);
    }

    [Fact]
    public void TheSymbolMenuShowsTheSymbolsTenLatest()
    {
        DmaTests.SignIn("demo", "demo@123");
        Ui.Run(() =>
        {
            // Builds the symbol context menu for token 11001 and clicks its Announcements item,
            // which must open exactly one FrmSymAnnouncements.
            new Controls.SymCMenu { selectedToken = 11001 }.MkMenu(true).Items.Cast<ToolStripItem>().Single(i => i.Text == "Announcements").PerformClick();
            var form = Application.OpenForms.OfType<FrmSymAnnouncements>().Single();
            Assert.Equal("Announcements - NSE.Reliance Industries Ltd", form.Text);
            Ui.Wait(() => Grid(form).RowCount == 10);
            Assert.All(Column(form, 1), t => Assert.Equal("RELIANCE", t));
            // The first row must be the newest NSE RELIANCE announcement in the store.
            Assert.Equal(Store().First(a => a.Ticker == "RELIANCE" && a.MID == "NSE").HeadLine, Column(form, 4)[0]);
            // The dialogs are modal and block once shown, so their handlers are registered before
            // the button that opens them is clicked.
            Ui.On<SelectWatchListDialog>(d =>
            {
                Ui.All(d).OfType<ComboBox>().Single().Text = "Announced";
                Ui.Click(d, "OK");
            });
            Ui.On<SymbolsSelection>(d => Ui.Click(d, "Add"));
            Ui.Click(form, "Add to watchlist");
            // Ten rows all for RELIANCE are added as the single token 11001.
            Assert.Equal(new[] { 11001 }, WList.GetWLItems("Announced"));
            form.Close();
        });
    }

    private static int Refs(int token)
    {
        // Subscribed is Data.Feed's private map from token to count. The count is read while
        // holding a lock on the object in Feed's private Quotes field, and a token that is missing
        // counts as 0.
        var refs = (Dictionary<int, int>)typeof(Data.Feed).GetField("Subscribed", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        lock (typeof(Data.Feed).GetField("Quotes", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))
        {
            int n;
            return refs.TryGetValue(token, out n) ? n : 0;
        }
    }

    private static int Token(NewAnn w, int row)
    {
        // Rebuilds a row's token from its exchange column (0) through UC.GetMarketID, its ticker
        // column (1) and the series "EQ".
        return Symbols.Symbols.Token(UC.GetMarketID(Column(w, 0)[row]), Column(w, 1)[row], "EQ");
    }

    [Fact]
    public void SortingByTimeTakesAnUndatedOneAndASymbolWindowKeepsToItsOwnPrices()
    {
        DmaTests.SignIn("demo", "demo@123");
        OnWindow(w =>
        {
            Ui.Wait(() => Grid(w).RowCount == Announcements.AnnCount);
            var store = typeof(Announcements).GetField("_anns", BindingFlags.Static | BindingFlags.NonPublic);
            var day = (List<ann>)store.GetValue(null);
            // Swaps in a new list holding the original day plus one TCS announcement whose
            // headline is "Undated". day keeps the original list, so the finally block can put it
            // back.
            store.SetValue(null, day.Concat(new[] { new ann("NSE", "999", "", "", "TCS", "1", "TCS", "Undated", "", "", "") }).ToList());
            try
            {
                // The UpdateAnnouncements event makes the open window reload from the swapped
                // store.
                EventManager.Invoke("UpdateAnnouncements", null);
                Ui.Wait(() => Grid(w).RowCount == day.Count + 1);
                // A single click on the time header (column 3) must sort the undated announcement
                // to the bottom.
                Raise(w, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(3, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Assert.Equal("Undated", Column(w, 4).Last());
            }
            finally
            {
                store.SetValue(null, day);
                EventManager.Invoke("UpdateAnnouncements", null);
            }

            Ui.Wait(() => Grid(w).RowCount == day.Count);
            // Subscription counts are taken before a symbol window opens. After it closes, both
            // RELIANCE and TCS must be back to the same counts.
            var tcs = Refs(11002);
            var reliance = Refs(11001);
            WorkSpace.Manager.Create("FrmSymAnnouncements", 11001, WindowsBound.Get("FrmSymAnnouncements"));
            var sym = Application.OpenForms.OfType<FrmSymAnnouncements>().Single();
            Ui.Wait(() => Grid(sym).RowCount == 10);
            sym.Close();
            Assert.Equal(reliance, Refs(11001));
            Assert.Equal(tcs, Refs(11002));
        });
    }

    [Fact]
    public void ASymbolWindowFollowsTheViewedSymbolEvenMidDownloadOrToOneWithoutAnnouncements()
    {
        DmaTests.SignIn("demo", "demo@123");
        Ui.Run(() =>
        {
            WorkSpace.Manager.Create("FrmSymAnnouncements", 11001, WindowsBound.Get("FrmSymAnnouncements"));
            var form = Application.OpenForms.OfType<FrmSymAnnouncements>().Single();
            var w = form.Controls.OfType<NewAnn>().Single();
            var mi = typeof(NewAnn).GetField("_mi", BindingFlags.Instance | BindingFlags.NonPublic);
            // The view changes while the first download runs.
            Assert.True(System.Threading.SpinWait.SpinUntil(() => (int)mi.GetValue(w) != -1, 10000));
            EventManager.Invoke("SymbolViewChanged", 11002);
            Ui.Wait(() => Grid(w).RowCount > 0 && Column(w, 4)[0] == "Interim dividend record date fixed");
            // Token 11005 has no announcements here, so the window must empty rather than keep the
            // previous symbol's rows.
            EventManager.Invoke("SymbolViewChanged", 11005);
            Ui.Wait(() => Grid(w).RowCount == 0);
            form.Close();
        });
    }

    [Fact]
    public void TheLandingPageAndTheStoreFedSymbolPanelTakeClicksOnTheirRows()
    {
        DmaTests.SignIn("demo", "demo@123");
        WList.AddWLItems("Few", new List<int> { 11018 }, 0);
        Ui.Run(() =>
        {
            var form = new Form();
            // This NewAnn(true, "") is filtered by watchlist Few, which holds only WIPRO, and must
            // show five WIPRO rows. The click on row 4, the last row, must go through without
            // error.
            var landing = new NewAnn(true, "") { Dock = DockStyle.Fill };
            form.Controls.Add(landing);
            form.Show();
            Filter(landing, "Watch List", "Few");
            Ui.Wait(() => Grid(landing).RowCount == 5 && (string)Grid(landing).Rows[0].Cells[1].FormattedValue == "WIPRO");
            Raise(landing, "OnCellClick", new DataGridViewCellEventArgs(4, 4));
            form.Close();

            form = new Form();
            var panel = new NewAnn(11001) { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            form.Show();
            // The panel for token 11001 fills only after the UpdateSymAnn event. It then shows
            // every stored RELIANCE announcement on any exchange.
            EventManager.Invoke("UpdateSymAnn", 11001);
            Ui.Wait(() => Grid(panel).RowCount == Store().Count(a => a.Ticker == "RELIANCE"));
            // Selecting a row must record that row's token in LoginManager.LastTokenSelected.
            Grid(panel).Rows[0].Selected = true;
            Assert.Equal(Token(panel, 0), LoginManager.LastTokenSelected);
            form.Close();
        });
    }

    [Fact]
    public void ReplyLinesOfNineFieldsBecomeAnnouncementsOfTheirExchange()
    {
        DmaTests.SignIn("demo", "demo@123");
        // Only the line with nine tab-separated fields is kept, and "short\tline" is dropped. Its
        // fourth field, "2", comes back as MID "BSE", and the ninth field is not one of the fields
        // checked.
        var anns = Announcements.Parse("7\t20261218\t10:05\t2\tTCS\tHead\thttps://x/7.xml\tAGM\tTata\r\nshort\tline\r\n");
        var a = anns.Single();
        Assert.Equal(new[] { "BSE", "7", "20261218", "10:05", "TCS", "Head", "https://x/7.xml", "AGM" }, new[] { a.MID, a.SeqNo, a.ADate, a.ATime, a.Ticker, a.HeadLine, a.RSSLink, a.Category });
    }
}
