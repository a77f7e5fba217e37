/*
 * Checks the support and resistance screens: the tabbed RSI control opened from the main menu, the
 * Symbol R&S window opened from a symbol's menu or for an index, and the SR levels window that
 * pairs an indices list with levels. Expected levels are worked out here from highlow.txt
 * (high:low pairs per date) and history.txt (closes) using the Classic and Fibonacci formulas,
 * then compared with each grid's first seven rows. Other tests reach private members by reflection
 * to check cell fills, saved window bounds in the application settings and the per-user limit on
 * windows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Controls;
using Core;
using Prog;
using Xunit;

public class PivotTests
{
    /// <summary>
    /// Resolved four folders up from the test binary; the path ends in a separator, so file names
    /// are appended directly.
    /// </summary>
    private static readonly string Data = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/data/"));

    /// <summary>
    /// The token's high, low and close over the stand-in's dates that pass the filter.
    /// </summary>
    private static decimal[] Hlc(int token, Func<string, bool> dates)
    {
        // Lines starting with # are skipped, and each remaining line is tab-split into a key and a
        // comma list.
        var rows = File.ReadAllLines(Data + "highlow.txt").Where(l => !l.StartsWith("#")).Select(l => l.Split('\t')).ToList();
        // The first remaining row lists the dates, in the same order as each token's high:low
        // pairs.
        var days = rows[0][1].Split(',');
        // Each "high:low" pair parses to [high, low] and is kept only when its date passes the
        // filter.
        var pairs = rows.First(r => r[0] == token.ToString())[1].Split(',').Select(p => p.Split(':').Select(decimal.Parse).ToArray())
            .Where((p, i) => dates(days[i])).ToList();
        var history = File.ReadAllLines(Data + "history.txt").Select(l => l.Split('\t')).ToList();
        var all = history.First(r => r[0] == "DATE")[1].Split(',');
        // The close comes from history.txt at the last date passing the filter, located by its
        // position in the DATE row.
        var close = decimal.Parse(history.First(r => r[0] == token.ToString())[1].Split(',')[Array.IndexOf(all, days.Last(dates))]);
        // So a month filter yields the month's highest high, its lowest low and its last close.
        return new[] { pairs.Max(p => p[0]), pairs.Min(p => p[1]), close };
    }

    /// <summary>
    /// R3, R2, R1, PP, S1, S2, S3 by the Classic method, then by the Fibonacci one.
    /// </summary>
    private static string[][] Levels(decimal[] hlc)
    {
        // With h=110, l=90 and close 100: pp=100 and r=20. Classic gives 130, 120, 110, 100, 90,
        // 80, 70, and Fibonacci gives 120, 112.36, 107.64, 100, 92.36, 87.64, 80.
        decimal h = hlc[0], l = hlc[1], pp = (h + l + hlc[2]) / 3, r = h - l;
        // F2 with the invariant culture matches grid text such as "21469.96".
        Func<decimal[], string[]> text = v => v.Select(x => x.ToString("F2", CultureInfo.InvariantCulture)).ToArray();
        return new[]
        {
            text(new[] { h + 2 * (pp - l), pp + r, 2 * pp - l, pp, 2 * pp - h, pp - r, l - 2 * (h - pp) }),
            text(new[] { pp + r, pp + 0.618m * r, pp + 0.382m * r, pp, pp - 0.382m * r, pp - 0.618m * r, pp - r })
        };
    }

    private static string[] Column(DataGridView grid, int column)
    {
        // Reads the seven level rows from R3 at index 0 down to S3 at index 6, so index 3 is the
        // pivot row.
        return Enumerable.Range(0, 7).Select(i => (string)grid.Rows[i].Cells[column].FormattedValue).ToArray();
    }

    [Fact]
    public void SupportAndResistanceShowsThePickedSymbolsLevelsByPeriodAndMethod()
    {
        DmaTests.SignIn("demo", "demo@123");
        Ui.Run(() =>
        {
            var main = new MainForm();
            main.Show();
            // In menu text, && stands for a literal &.
            StartTests.MenuItem(main, "Support && Resistance").PerformClick();
            var screen = Application.OpenForms.OfType<WSForm>().SelectMany(f => f.Controls.OfType<RSI>()).Last();
            var picker = Ui.All(screen).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == "PICKER");
            Ui.On<SDlg.SymbolsSelectionDialog>(d =>
            {
                Ui.Find<TextBox>(d, "txtSymbol").Text = "RELIANCE.EQ-NSE";
                Ui.Click(d, "OK");
            });
            picker.PerformClick();
            var grids = Ui.All(screen).OfType<DataGridView>().ToList();
            // The daily tab is compared with one date's levels: column 1 holds Classic and column
            // 2 Fibonacci.
            var day = Levels(Hlc(11001, d => d == "20261217"));
            Assert.Equal(day[0], Column(grids[0], 1));
            Assert.Equal(day[1], Column(grids[0], 2));
            Assert.Equal("Pivot Point", Column(grids[0], 0)[3]);
            Assert.StartsWith("RSL - NSE.RELIANCE @ ", screen.FindForm().Text);
            // Tab index 2 is checked against Classic levels taken over every date of one month.
            Ui.All(screen).OfType<TabControl>().Single().SelectedIndex = 2;
            Assert.Equal(Levels(Hlc(11001, d => d.StartsWith("202611")))[0], Column(grids[2], 1));

            var title = screen.FindForm().Text;
            // Cancelling the picker keeps the symbol. Titles are compared on their first 20
            // characters, which leave out the part after '@' that changes, and the daily levels
            // stay the same.
            Ui.On<SDlg.SymbolsSelectionDialog>(d => Ui.Click(d, "Cancel"));
            picker.PerformClick();
            Assert.Equal(title.Substring(0, 20), screen.FindForm().Text.Substring(0, 20));
            Assert.Equal(day[0], Column(grids[0], 1));
            screen.FindForm().Close();
            main.Close();
        });
    }

    [Fact]
    public void ALevelIsFilledOncePriceReachesItAndThePivotRowByItsSide()
    {
        DmaTests.SignIn("demo", "demo@123");
        Ui.Run(() =>
        {
            // fill sets the private _price text, then calls the private tbl_PaintCell for one row
            // and method, and returns the colour chosen.
            var rsi = new RSI();
            var data = new RSI.RSIData { pp = 100, rl1 = 105, rl2 = 110, rl3 = 115, sl1 = 95, sl2 = 90, sl3 = 85, frl1 = 103, fsl1 = 97 };
            Func<string, int, string, System.Drawing.Color> fill = (price, row, id) =>
            {
                typeof(RSI).GetField("_price", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rsi, price);
                var e = new Core.Table.PaintCellArgs { Row = row, ID = id };
                typeof(RSI).GetMethod("tbl_PaintCell", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rsi, new object[] { e, data });
                return e.FillColor;
            };
            // Row 2 is R1 (105): a price of 106 fills it, but row 1, R2 at 110, stays empty. A
            // price of 103 reaches the Fibonacci R1 of 103.
            Assert.Equal(Core.Table.TableDefaults.TickUp, fill("106", 2, "Classic"));
            Assert.True(fill("106", 1, "Classic").IsEmpty);
            Assert.Equal(Core.Table.TableDefaults.TickUp, fill("103", 2, "Fibonacci"));
            // Row 4 is S1 (95): a price of 94 gives the down fill, while 96 or a price of 0 leaves
            // it empty.
            Assert.Equal(Core.Table.TableDefaults.TickDown, fill("94", 4, "Classic"));
            Assert.True(fill("96", 4, "Classic").IsEmpty);
            Assert.True(fill("0", 4, "Classic").IsEmpty);
            data.pp = 0;
            // With the pivot at 0, a price of 2 gives the pivot row its own colour.
            Assert.Equal(System.Drawing.Color.FromArgb(204, 255, 153), fill("2", 3, "Classic"));
            rsi.Dispose();
        });
    }

    private static FrmSymRS[] SymRS()
    {
        return Application.OpenForms.OfType<FrmSymRS>().ToArray();
    }

    [Fact]
    public void SymbolRsFollowsTheLtpComesToFrontClosesOnEscAndKeepsItsBounds()
    {
        DmaTests.SignIn("demo", "demo@123");
        Ui.Run(() =>
        {
            // Builds the context menu for token 11001 and uses its Symbol R&S item.
            var menu = new SymCMenu { selectedToken = 11001 }.MkMenu(true);
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Symbol R&&S").PerformClick();
            var form = SymRS().Single();
            Assert.StartsWith("RSL - NSE.RELIANCE @ ", form.Text);
            var title = form.Text;
            // The title carries a price, so a change in the title shows the window follows the
            // feed.
            Ui.Wait(() => form.Text != title);
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Symbol R&&S").PerformClick();
            // A second click reuses the open window instead of opening another.
            Assert.Same(form, SymRS().Single());
            form.Bounds = new System.Drawing.Rectangle(130, 140, 450, 330);
            // 0x101 is WM_KEYUP and 27 is the Escape key code; ProcessKeyPreview is protected, so
            // it is invoked by reflection.
            var key = new Message { Msg = 0x101, WParam = (IntPtr)27 };
            typeof(Form).GetMethod("ProcessKeyPreview", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { key });
            Assert.Empty(SymRS());
            // Reloading the settings from storage shows the bounds were saved when the window
            // closed, not just held in memory.
            typeof(FrmSymRS).Assembly.GetType("Prog.Properties.Settings").GetMethod("Reload").Invoke(
                typeof(FrmSymRS).Assembly.GetType("Prog.Properties.Settings").GetProperty("Default").GetValue(null), null);
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Symbol R&&S").PerformClick();
            Assert.Equal(new System.Drawing.Rectangle(130, 140, 450, 330), SymRS().Single().Bounds);
            SymRS().Single().Close();
        });
    }

    [Fact]
    public void SymbolRsSavedOffEveryScreenOpensAtTheDefaultPlaceAndKeepsOtherSettings()
    {
        DmaTests.SignIn("demo", "demo@123");
        var settings = (System.Configuration.ApplicationSettingsBase)typeof(FrmSymRS).Assembly.GetType("Prog.Properties.Settings").GetProperty("Default").GetValue(null);
        // A saved location far off every screen and an unrelated saved size are set before the
        // window is created.
        settings["SymRSWinLocation"] = new System.Drawing.Point(-5000, -5000);
        settings["MktBreadthWinSize"] = new System.Drawing.Size(460, 290);
        Ui.Run(() =>
        {
            WorkSpace.Manager.Create("FrmSymRS", 11001, WindowsBound.Get("FrmSymRS"));
            // The window opens at (100, 100) instead, and the other setting keeps its value.
            Assert.Equal(new System.Drawing.Point(100, 100), SymRS().Single().Location);
            Assert.Equal(new System.Drawing.Size(460, 290), settings["MktBreadthWinSize"]);
            SymRS().Single().Close();
        });
    }

    [Fact]
    public void SymbolRsWindowsAreLimitedByTheUsersFigure()
    {
        var messages = new List<string>();
        foreach (var user in new[] { "basic", "demo" })
        {
            // Basic may hold one window and demo two, so basic's second Create brings up the limit
            // message.
            DmaTests.SignIn(user, user + "@123");
            Ui.Run(() =>
            {
                if (user == "basic") Ui.Answer(messages);
                foreach (var token in new[] { 11001, 11002 })
                    WorkSpace.Manager.Create("FrmSymRS", token, WindowsBound.Get("FrmSymRS"));
                Assert.Equal(user == "basic" ? 1 : 2, SymRS().Length);
                // An index's window counts with the symbols' and stays behind the same limit.
                var main = new MainForm();
                Ui.On<SDlg.SelectIndicesDialog>(d =>
                {
                    Ui.All(d).OfType<ListBox>().Single().SelectedItem = "NIFTY BANK";
                    Ui.Click(d, "OK");
                });
                // For basic the index window is refused too, which gives the second message, while
                // demo reaches three windows.
                if (user == "basic") Ui.Answer(messages);
                StartTests.MenuItem(main, "Index R&&S").PerformClick();
                Assert.Equal(user == "basic" ? 1 : 3, SymRS().Length);
                foreach (var f in SymRS()) f.Close();
                main.Close();
            });
        }
        Assert.Equal(2, messages.Count);
        Assert.All(messages, m => Assert.Contains("You have exceeded maximum number of Symbol R&S", m));
        // With every window closed, the shared RSCount is back at 0, so each close gives back the
        // count it took.
        Assert.Equal(0, FeatureMaster.RSCount);
    }

    [Fact]
    public void IndexRsShowsTheIndexsLevelsWithTheNearestStrikes()
    {
        DmaTests.SignIn("demo", "demo@123");
        Ui.Run(() =>
        {
            var main = new MainForm();
            main.Show();
            // Cancelling the indices dialog opens no window.
            Ui.On<SDlg.SelectIndicesDialog>(d => Ui.Click(d, "Cancel"));
            StartTests.MenuItem(main, "Index R&&S").PerformClick();
            Assert.Empty(SymRS());
            Ui.On<SDlg.SelectIndicesDialog>(d =>
            {
                Ui.All(d).OfType<ListBox>().Single().SelectedItem = "NIFTY 50";
                Ui.Click(d, "OK");
            });
            StartTests.MenuItem(main, "Index R&&S").PerformClick();
            var form = SymRS().Single();
            Ui.Wait(() => form.Visible);
            var grid = Ui.All(form).OfType<DataGridView>().Single();
            Assert.Equal(new[] { "Level", "Classic", "NearStrike" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            // Column 1 holds the Classic levels and column 2 the nearest strike to each; for
            // example, 21469.96 gives 21500.
            Assert.Equal(new[] { "21870.07", "21736.52", "21603.51", "21469.96", "21336.95", "21203.40", "21070.39" }, Column(grid, 1));
            Assert.Equal(new[] { "21900", "21700", "21600", "21500", "21300", "21200", "21100" }, Column(grid, 2));
            Assert.StartsWith("RSL - NSE.NIFTY 50 @ ", form.Text);
            // A font change reaches the window, which has no weekly or monthly grid.
            EventManager.Invoke("GlobalFontChanged", null);
            // Without the trend flag the index gets the tabbed window, with its daily tab only.
            var host = new Form();
            var tabbed = new RSI("NIFTY 50", false) { Dock = DockStyle.Fill };
            host.Controls.Add(tabbed);
            host.Show();
            Assert.Equal(new[] { "Daily" }, Ui.All(tabbed).OfType<TabPage>().Select(p => p.Text));
            // The tabbed control's daily grid shows the same Classic levels as the window.
            Assert.Equal(Column(grid, 1), Column(Ui.All(tabbed).OfType<DataGridView>().Single(), 1));
            host.Close();
            form.Close();
            main.Close();
        });
    }

    [Fact]
    public void SrLevelsShowTheIndexTheyOpenWithUntilTheUserPicksOneInTheList()
    {
        DmaTests.SignIn("demo", "demo@123");
        // Deleting the user's store file drops any index remembered from earlier, so the second
        // open's choice comes only from this test.
        File.Delete(LoginManager.AllUsersPath + "demo.store");
        // pp reads the pivot from the end-of-day data for the index's market and formats it the
        // way the grid does.
        Func<string, string> pp = name => decimal.Parse(ExData.EODDatas.GetMRSdata(Symbols.SIMap.IndexMarketID(name), name).pp, CultureInfo.InvariantCulture).ToString("F2", CultureInfo.InvariantCulture);
        Ui.Run(() =>
        {
            DataGridView[] grids = null; // the indices list, the levels
            // open creates the window and points grids at the indices list's grid and the levels
            // grid, in that order.
            Func<object, WSForm> open = index =>
            {
                var form = WorkSpace.Manager.Create("FrmSRSLevels", index, System.Drawing.Rectangle.Empty);
                grids = new Control[] { Ui.All(form).OfType<FrmSectors>().Single(), Ui.All(form).OfType<RSI>().Single() }
                    .Select(c => Ui.All(c).OfType<DataGridView>().Single()).ToArray();
                return form;
            };
            var first = open("SENSEX");
            // The list, which starts on NSE, turns to the index's market and selects it.
            Ui.Wait(() => (string)grids[0].CurrentRow?.Cells[1].FormattedValue == "SENSEX");
            Assert.Equal(pp("SENSEX"), Column(grids[1], 1)[3]);
            // A Down arrow moves the list to the next row, BSE 500, and the levels then follow it.
            typeof(DataGridView).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grids[0], new object[] { new KeyEventArgs(Keys.Down) });
            Ui.Wait(() => Column(grids[1], 1)[3] == pp("BSE 500"));
            first.Close();
            // The indices' tool bar opens it on the index last selected in a list.
            var second = open(null);
            Ui.Wait(() => (string)grids[0].CurrentRow?.Cells[1].FormattedValue == "BSE 500");
            Assert.Equal(pp("BSE 500"), Column(grids[1], 1)[3]);
            second.Close();
        });
    }
}
