/*
 * Drives the option chain window through the main window's menu and checks its grid, filters, row
 * view and refusal messages against values worked out here from Symbols.Symbols and Data.Symbol.
 * OnChain opens the chain, runs the test body on it and closes both forms. Load types an
 * underlying and simulates Enter. Grid, Column, Fill and Ratio read back what the chain shows.
 * Prices keep moving, so most checks poll with Ui.Wait and read the price again on every poll.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Core;
using Prog;
using Xunit;

public class OptionTests
{
    /// <summary>
    /// Opens the chain from the main window's menu, acts on it, then closes both.
    /// </summary>
    internal static void OnChain(Action<Option> act)
    {
        // Opening, acting and closing all happen inside one Ui.Run call, so every form created
        // here is also closed in that call.
        Ui.Run(() =>
        {
            var main = new MainForm();
            main.Show();
            StartTests.MenuItem(main, "Option Chain").PerformClick();
            // If several chains are open, Last picks the final Option control found across the
            // open WSForms.
            var chain = Application.OpenForms.OfType<WSForm>().SelectMany(f => f.Controls.OfType<Option>()).Last();
            act(chain);
            // The Option is a control, so its hosting form is found through FindForm and closed
            // before the main window.
            chain.FindForm().Close();
            main.Close();
        });
    }

    /// <summary>
    /// Types the underlying and presses Enter.
    /// </summary>
    internal static void Load(Option chain, string symbol)
    {
        var box = Ui.Find<TextBox>(chain, "txtSymbol");
        box.Text = symbol;
        // OnKeyUp is protected, so it is reached by reflection; raising it with Keys.Return is how
        // the test makes the chain act on the typed symbol.
        typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
    }

    internal static DataGridView Grid(Control c)
    {
        // First throws when no descendant grid is visible, so the view holding the grid must
        // already be shown.
        return Ui.All(c).OfType<DataGridView>().First(g => g.Visible);
    }

    internal static string[] Column(DataGridView grid, string name)
    {
        // Cells are read as formatted text in display order, so values match what the user sees,
        // such as "0.00", and a re-sort shows up as a reordered array.
        return Enumerable.Range(0, grid.RowCount).Select(i => (string)grid.Rows[i].Cells[name].FormattedValue).ToArray();
    }

    private static double Num(string s)
    {
        // NumberStyles.Any with the invariant culture accepts grouping commas and always uses '.'
        // as the decimal point, so "1,400.50" gives 1400.5 on any machine culture.
        return double.Parse(s, NumberStyles.Any, CultureInfo.InvariantCulture);
    }

    private static double Price()
    {
        // Reads the underlying's traded price anew on every call, so conditions inside Ui.Wait see
        // the current value.
        return Num(Data.Symbol.Value(11001, "SYMBOL_TPRICE"));
    }

    [Fact]
    public void TheChainShowsCallsAndPutsAroundThePriceWithImpliedVolatilityAndPcr()
    {
        DmaTests.SignIn("demo", "demo@123");
        OnChain(chain =>
        {
            Load(chain, "RELIANCE.EQ-NSE");
            // Loading fills the expiry list with exactly two expiries, as yyyyMMdd text in
            // ascending order.
            Assert.Equal(new[] { "20261231", "20270128" }, Ui.Find<ComboBox>(chain, "cboExpdt").Items.Cast<string>());
            var grid = Grid(chain);
            // Distinct strikes across all of the underlying's options, used to count how many
            // exist on each side of the price.
            var all = Symbols.Symbols.UnderlyingOptions(11001).Select(t => Num(Symbols.Symbols.StrikePrice(t))).Distinct().ToList();
            // 12 strikes: the window is cut to 4 above the price and as many below. The window is
            // the price's at the load, so a price that has crossed a strike since is loaded again.
            Ui.Wait(() =>
            {
                var shown = Column(grid, "StrikePrice").Select(Num).ToList();
                // Capped at 4: with 6 strikes above the price it expects 4, with 2 it expects 2.
                var above = Math.Min(4, all.Count(x => x > Price()));
                // The count below must be min(4, strikes below), or 0 when nothing lies above; a
                // strike equal to the price counts on neither side.
                var ok = shown.Count(x => x > Price()) == above && shown.Count(x => x < Price()) == (above > 0 ? Math.Min(4, all.Count(x => x < Price())) : 0);
                // Reloading recentres the window on the current price, and the next poll checks
                // the result again.
                if (!ok) Load(chain, "RELIANCE.EQ-NSE");
                // The wait also holds until no row's LAST reads 0.00, so feed values have reached
                // every shown row.
                return ok && Column(grid, "LAST").All(p => p != "0.00");
            });
            var strikes = Column(grid, "StrikePrice").Select(Num).ToArray();
            // Before any header click, strikes are shown in ascending order.
            Assert.Equal(strikes.OrderBy(s => s), strikes);
            // The stand-in prices at 25%; far from the money a tick moves the volatility much.
            Ui.Wait(() =>
            {
                // Finds the row whose strike is nearest the current price, since only there is the
                // volatility expected within 1 of 25.
                var near = Column(grid, "StrikePrice").Select(Num).Select((k, r) => new { k, r }).OrderBy(x => Math.Abs(x.k - Price())).First().r;
                return new[] { "Symbol_IV", "IV" }.All(c => Math.Abs(Num(Column(grid, c)[near]) - 25) < 1);
            });
            // In the money: calls below the price, puts above; the highest call OI marked.
            var itm = System.Drawing.Color.FromArgb(255, 248, 198);
            // SYMBOL_TPRICE gets the in-the-money fill exactly when the row's strike is below the
            // price, and LAST exactly when it is above, so a strike equal to the price is filled
            // in neither.
            Ui.Wait(() => Enumerable.Range(0, grid.RowCount).All(r => (Fill(grid, r, "SYMBOL_TPRICE") == itm) == (Num(Column(grid, "StrikePrice")[r]) < Price())
                && (Fill(grid, r, "LAST") == itm) == (Num(Column(grid, "StrikePrice")[r]) > Price())));
            Ui.Wait(() =>
            {
                var oi = Column(grid, "SYMBOL_OI").Select(Num).ToList();
                // Only the SYMBOL_OI cell of the row with the largest open interest is checked; on
                // a tie, IndexOf takes the first such row.
                return Fill(grid, oi.IndexOf(oi.Max()), "SYMBOL_OI") == System.Drawing.Color.FromArgb(0, 204, 204);
            });

            strikes = Column(grid, "StrikePrice").Select(Num).ToArray();
            // The first click on the header at index 10 reverses the strike order, and the second
            // restores ascending order.
            DmaTests.ClickHeader(chain, 10);
            Assert.Equal(strikes.AsEnumerable().Reverse(), Column(grid, "StrikePrice").Select(Num));
            DmaTests.ClickHeader(chain, 10);
            Assert.Equal(strikes, Column(grid, "StrikePrice").Select(Num));

            // Choosing ALL removes the strike window, and the grid then holds 12 rows.
            Ui.Find<ComboBox>(chain, "cmbnoofstrikes").SelectedItem = "ALL";
            Ui.Wait(() => grid.RowCount == 12);
            // The expected ratio uses only the tokens of the first listed expiry.
            var chainTokens = Symbols.Symbols.UnderlyingOptions(11001).Where(t => Symbols.Symbols.ExpDate(t) == "20261231").ToList();
            // Ratio type 1 is checked against open interest and type 0 against total volume, each
            // shown as puts over calls with two decimals.
            Ui.Find<ComboBox>(chain, "cbopcrtype").SelectedIndex = 1;
            Ui.Wait(() => Ui.Find<Label>(chain, "lblPutCallRatio").Text == Ratio(chainTokens, "SYMBOL_OI").ToString("N2"));
            Ui.Find<ComboBox>(chain, "cbopcrtype").SelectedIndex = 0;
            Ui.Wait(() => Ui.Find<Label>(chain, "lblPutCallRatio").Text == Ratio(chainTokens, "SYMBOL_TOTVOL").ToString("N2"));
        });
    }

    /// <summary>
    /// The back colour the chain paints the cell with.
    /// </summary>
    private static System.Drawing.Color Fill(DataGridView grid, int row, string column)
    {
        var fill = System.Drawing.Color.Empty;
        // The handler is added after the chain's own handlers, so it captures the back colour they
        // leave in CellStyle.
        DataGridViewCellFormattingEventHandler h = (s, e) => fill = e.CellStyle.BackColor;
        grid.CellFormatting += h;
        // Reading FormattedValue makes the grid raise CellFormatting for this one cell; if no
        // event fires, Color.Empty is returned.
        var v = grid.Rows[row].Cells[column].FormattedValue;
        grid.CellFormatting -= h;
        return fill;
    }

    private static double Ratio(List<int> tokens, string field)
    {
        Func<string, double> sum = type => tokens.Where(t => Symbols.Symbols.OPType(t) == type).Sum(t => Num(Data.Symbol.Value(t, field)));
        // Puts' sum over calls' sum: put OI of 300 against call OI of 200 gives 1.5, which the
        // label shows as "1.50".
        return sum("PE") / sum("CE");
    }

    [Fact]
    public void AnExpiryOfFiveStrikesStillShowsTheStrikesAroundThePrice()
    {
        DmaTests.SignIn("demo", "demo@123");
        OnChain(chain =>
        {
            Load(chain, "RELIANCE.EQ-NSE");
            var grid = Grid(chain);
            Ui.Wait(() => grid.RowCount > 0);
            // The expiry keeps only the five strikes nearest the price; a choice of 30 is cut to one a side.
            var expiry = ((Dictionary<string, List<int>>)typeof(Option).GetField("_expiryDateDict", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chain))["20261231"];
            // Keeps the five distinct strikes nearest the price.
            var five = expiry.Select(t => Num(Symbols.Symbols.StrikePrice(t))).Distinct().OrderBy(k => Math.Abs(k - Price())).Take(5).ToList();
            expiry.RemoveAll(t => !five.Contains(Num(Symbols.Symbols.StrikePrice(t))));
            Ui.Find<ComboBox>(chain, "cmbnoofstrikes").SelectedItem = "30";
            Ui.Wait(() => grid.RowCount == 2);
        });
    }

    [Fact]
    public void TheRowViewFiltersByMoneynessAndTypeAndAddsToAWatchlist()
    {
        DmaTests.SignIn("demo", "demo@123");
        var messages = new List<string>();
        OnChain(chain =>
        {
            Load(chain, "RELIANCE.EQ-NSE");
            // Switch View is the first item of one of the chain's tool strips; clicking it shows
            // the FrmAllMarket row view.
            Ui.All(chain).OfType<CToolStrip>().Select(s => s.Items[0]).First(i => i.ToolTipText == "Switch View").PerformClick();
            // With puts unticked and in-the-money chosen, only calls with strikes below the price
            // should remain.
            Ui.Find<CheckBox>(chain, "chkPut").Checked = false;
            Ui.Find<RadioButton>(chain, "rboInMoney").Checked = true;
            var rows = Ui.All(chain).OfType<FrmAllMarket>().Single();
            Ui.Wait(() => rows.RowVectorTokens.Count > 0
                && rows.RowVectorTokens.All(t => Symbols.Symbols.OPType(t) == "CE" && Num(Symbols.Symbols.StrikePrice(t)) < Price()));
            // Both dialog handlers are registered before the button that opens the dialogs is
            // pressed. The watchlist is named, then the selection is confirmed with Add.
            Ui.On<SelectWatchListDialog>(d =>
            {
                Ui.All(d).OfType<ComboBox>().Single().Text = "ITM calls";
                Ui.Click(d, "OK");
            });
            Ui.On<SymbolsSelection>(d => Ui.Click(d, "Add"));
            Ui.Find<Button>(chain, "btnAddtoWL").PerformClick();
            Assert.NotEmpty(WL.WList.GetWLItems("ITM calls"));
            Assert.All(WL.WList.GetWLItems("ITM calls"), t => Assert.Equal("CE", Symbols.Symbols.OPType(t)));

            // With calls also unticked no option type remains, so the row view's token list is
            // empty at once.
            Ui.Find<CheckBox>(chain, "chkCall").Checked = false;
            Assert.Empty(rows.RowVectorTokens);
            // Ui.Answer gathers the next message box text into messages, which ends up holding
            // exactly that one entry.
            Ui.Answer(messages);
            Ui.Find<Button>(chain, "btnAddtoWL").PerformClick();
        });
        Assert.Contains("There is no symbol for Add to WatchList", messages.Single());
    }

    [Fact]
    public void AFuturePickedIsRefusedAndAnUnknownNameLoadsNothing()
    {
        DmaTests.SignIn("demo", "demo@123");
        var messages = new List<string>();
        OnChain(chain =>
        {
            // Tokens of the underlying's options that were not subscribed before the test; they
            // must be unsubscribed again once the unknown name replaces the chain.
            var free = Symbols.Symbols.UnderlyingOptions(11001).Where(t => !Data.Feed.IsSubscribed(t)).ToList();
            Load(chain, "RELIANCE.EQ-NSE");
            Ui.Wait(() => Grid(chain).RowCount > 0);
            // An unknown name clears the expiry list.
            Load(chain, "NOSUCH.EQ-NSE");
            Assert.Empty(Ui.Find<ComboBox>(chain, "cboExpdt").Items);
            // The feed's next updates bring no rows back, and the old chain's tokens are given back.
            var updates = 0;
            // Holding another token in the feed and counting UpdateSymbol events ensures at least
            // two updates are processed before the grid is checked. The handler and the feed
            // reference are removed again afterwards.
            EventManager.CommandEventHandler update = o => updates++;
            EventManager.Add("UpdateSymbol", update);
            Data.Feed.AddRef(new[] { 11002 });
            Ui.Wait(() => updates > 1);
            Data.Feed.Release(new[] { 11002 });
            EventManager.Remove("UpdateSymbol", update);
            Assert.Equal(0, Grid(chain).RowCount);
            // With a predicate, DoesNotContain fails if any of those tokens is still subscribed.
            Assert.DoesNotContain(free, Data.Feed.IsSubscribed);
            Ui.On<SDlg.SymbolsSelectionDialog>(d =>
            {
                // A future's name is picked in the dialog; the chain shows it without the expiry
                // part and refuses it on OK, loading no expiries.
                Ui.All(d).OfType<TextBox>().Single().Text = "RELIANCE.XX 20270128-NSE";
                Ui.Click(d, "OK");
            });
            Ui.Find<Button>(chain, "btnSymSelection").PerformClick();
            Assert.Equal("RELIANCE.XX-NSE", Ui.Find<TextBox>(chain, "txtSymbol").Text);
            Ui.Answer(messages);
            Ui.Find<Button>(chain, "btnOK").PerformClick();
            Assert.Empty(Ui.Find<ComboBox>(chain, "cboExpdt").Items);
        });
        Assert.Contains("You cannot add the F&O stocks", messages.Single());
    }

    [Fact]
    public void WithoutTheFeaturesThereIsNoVolatilityAlertChartOrHistory()
    {
        // The basic user lacks the features, so both volatility columns, the extra toolbar items
        // and the history button are hidden.
        DmaTests.SignIn("basic", "basic@123");
        OnChain(chain =>
        {
            Load(chain, "RELIANCE.EQ-NSE");
            var grid = Grid(chain);
            Assert.False(grid.Columns["Symbol_IV"].Visible);
            Assert.False(grid.Columns["IV"].Visible);
            Assert.Equal(new[] { "Help", "Switch View" }, Ui.All(chain).OfType<CToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Select(i => i.ToolTipText).OrderBy(t => t));
            Assert.False(Ui.Find<Button>(chain, "btnhistory").Visible);
        });
    }

    [Fact]
    public void ImpliedVolatilityIsZeroWithoutASolution()
    {
        DmaTests.SignIn("demo", "demo@123");
        // Each call passes the second argument as text, and each case here yields 0.
        Assert.Equal(0, OptionVolatility.GetOptionVolatity(11001, "1400"));
        Assert.Equal(0, OptionVolatility.GetOptionVolatity(42001, "0"));
        // A call worth more than its underlying has no volatility.
        Ui.Run(() => Ui.Wait(() => Num(Data.Symbol.Value(42001, "SYMBOL_TPRICE")) > 0));
        Assert.Equal(0, OptionVolatility.GetOptionVolatity(42001, "1"));
    }
}
