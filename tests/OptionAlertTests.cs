/*
 * Tests the option chain's chart, variance and history windows and the alert features: combo
 * alerts set from the chain, a price alert checked by hand, and indicator alerts from the main
 * menu. AlertStore holds its alerts in a static field. SignIn deletes the user's .alerts file and
 * Restart sets that field to null, so the alerts are read again as at program start. The indicator
 * test uses this to show that fired state and window bounds survive a reload. The last test checks
 * that a saved location off every screen gives way to the default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Core;
using Prog;
using Prog.Alertmanager;
using Xunit;

public class OptionAlertTests
{
    /// <summary>
    /// Signs in with no alerts stored.
    /// </summary>
    private static void SignIn(string user, string password)
    {
        DmaTests.SignIn(user, password);
        File.Delete(LoginManager.AllUsersPath + user + ".alerts");
        Restart();
    }

    /// <summary>
    /// Forgets the alerts read, as a new start of the program does.
    /// </summary>
    private static void Restart()
    {
        // _alerts is private and static; setting it to null makes the store read its alerts again
        // on next use.
        typeof(AlertStore).GetField("_alerts", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    private static double Num(string s)
    {
        // NumberStyles.Any with the invariant culture accepts group separators and signs, so
        // values such as 1,234.50 parse.
        return double.Parse(s, NumberStyles.Any, CultureInfo.InvariantCulture);
    }

    private static void Tool(Control chain, string tip)
    {
        // Toolbar items are found by tooltip text; Single requires exactly one match across all
        // the chain's CToolStrips.
        Ui.All(chain).OfType<CToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.ToolTipText == tip).PerformClick();
    }

    private static T Window<T>() where T : Form
    {
        return Application.OpenForms.OfType<T>().Last();
    }

    private static List<int> Expiry(string type)
    {
        // Options of token 11001 of one type expiring 20261231, in numeric strike order; sorting
        // the strings would put 1000 before 900.
        return Symbols.Symbols.UnderlyingOptions(11001).Where(t => Symbols.Symbols.ExpDate(t) == "20261231" && Symbols.Symbols.OPType(t) == type)
            .OrderBy(t => Num(Symbols.Symbols.StrikePrice(t))).ToList();
    }

    [Fact]
    public void ChartsVarianceAndHistoryShowTheChainsExpiry()
    {
        SignIn("demo", "demo@123");
        OptionTests.OnChain(chain =>
        {
            OptionTests.Load(chain, "RELIANCE.EQ-NSE");
            foreach (var w in new[] { Tuple.Create("OI Chart", "SYMBOL_OI"), Tuple.Create("OI Change Chart", "SYMBOL_CHANGEOI") })
            {
                Tool(chain, w.Item1);
                var form = Window<FrmOIChart>();
                var chart = Ui.Find<OptionChartPanel>(form, "chart");
                // A bar pair a strike, equal to the chain's values.
                Assert.Equal(Expiry("CE").Select(Symbols.Symbols.StrikePrice), chart.Labels);
                // Each bar series must equal the feed values of the same options, in the same
                // strike order.
                Ui.Wait(() => Expiry("CE").Select(t => Num(Data.Symbol.Value(t, w.Item2))).SequenceEqual(chart["Call"].Values)
                    && Expiry("PE").Select(t => Num(Data.Symbol.Value(t, w.Item2))).SequenceEqual(chart["Put"].Values));
                form.Close();
            }

            Ui.Find<Button>(chain, "btnvariance").PerformClick();
            var variance = Window<FrmOptionVariance>();
            var grid = Ui.Find<DataGridView>(variance, "grid");
            // Twelve rows, matched below to the puts in strike order.
            Assert.Equal(12, grid.RowCount);
            // Row r's PutChg must equal the change of the r-th put by strike.
            Ui.Wait(() => Expiry("PE").Select((t, r) => (string)grid.Rows[r].Cells["PutChg"].Value == Data.Symbol.Value(t, "SYMBOL_CHANGE")).All(x => x));
            variance.Close();

            Ui.Find<Button>(chain, "btnhistory").PerformClick();
            var history = Window<FrmPutCallHis>();
            var days = Ui.Find<DataGridView>(history, "grid").Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).ToList();
            Assert.Equal(10, days.Count);
            // Column 3 is column 2 divided by column 1, to two places: 1347500 / 1647500 = 0.818,
            // shown as 0.82.
            Assert.Equal(new[] { "17-12-2026", "1647500", "1347500", "0.82" }, days.Last());
            Assert.All(days, d => Assert.Equal((Num(d[2]) / Num(d[1])).ToString("0.00", CultureInfo.InvariantCulture), d[3]));
            history.Close();
        });
    }

    [Fact]
    public void AComboAlertFiresOnceAndTheManagerListsAndRemovesIt()
    {
        SignIn("demo", "demo@123");
        var messages = new List<string>();
        OptionTests.OnChain(chain =>
        {
            OptionTests.Load(chain, "RELIANCE.EQ-NSE");
            Ui.Find<ComboBox>(chain, "cmbnoofstrikes").SelectedItem = "ALL";
            var grid = OptionTests.Grid(chain);
            Ui.Wait(() => grid.RowCount == 12); // a strike shows once the feed has given it volume
            // The current cell picks the strike the combo alert is set for.
            grid.CurrentCell = grid.Rows[2].Cells["StrikePrice"];
            var strike = (string)grid.Rows[2].Cells["StrikePrice"].FormattedValue;
            Tool(chain, "Add Combo Alert");
            var form = chain.FrmOptionComboAlert;
            Ui.Answer(messages);
            Ui.Click(form, "Set Alert");
            // Set Alert with no value shows the value message and leaves the form open.
            Assert.Contains("Enter the alert's value.", messages.Single());

            Ui.Find<TextBox>(form, "txtValue").Text = "1";
            Ui.Answer(messages);
            Ui.Click(form, "Set Alert");
            // A valid value closes the form and clears the chain's reference to it.
            Assert.Null(chain.FrmOptionComboAlert);
            var alert = AlertStore.Alerts.Single();
            // The alert holds the call, then the put, of the chosen strike.
            Assert.Equal(Expiry("CE").Concat(Expiry("PE")).Where(t => Symbols.Symbols.StrikePrice(t) == strike), alert.Tokens);
            Ui.Wait(() => alert.Fired);
            // The firing message is the second one, after the validation message.
            Assert.Equal(2, messages.Count);
            Assert.Contains("RELIANCE 20261231 " + strike + " CE+PE-NSE", messages[1]);

            Tool(chain, "Options Alerts Manager");
            var list = Ui.Find<ListView>(chain.frmOptionsAlertManager, "lstAlerts");
            Assert.Equal("Fired", list.Items[0].SubItems[4].Text);
            list.Items[0].Selected = true;
            Ui.Click(chain.frmOptionsAlertManager, "Remove");
            // Remove clears both the list and the store.
            Assert.Empty(list.Items);
            Assert.Empty(AlertStore.Alerts);
            chain.frmOptionsAlertManager.Close();
            // Closing the manager clears the chain's reference to it.
            Assert.Null(chain.frmOptionsAlertManager);
        });
    }

    [Fact]
    public void ABelowAlertWaitsWhileThePriceIsAboveAndTheStoreKeepsItsToken()
    {
        SignIn("demo", "demo@123");
        Ui.Run(() =>
        {
            // AddRef subscribes the token. After Release the token is expected to stay subscribed
            // while the store still watches it.
            Data.Feed.AddRef(new[] { 11002 }); // as a window does
            Ui.Wait(() => Data.Feed.Get(11002, "SYMBOL_TPRICE") != null);
            // The threshold is 1000 below the current price, so this below alert is not met.
            var below = new Alert { Tokens = new List<int> { 11002 }, Field = "SYMBOL_TPRICE", Above = false, Value = Num(Data.Feed.Get(11002, "SYMBOL_TPRICE")) - 1000, Title = "TCS" };
            AlertStore.Add(below);
            Data.Feed.Release(new[] { 11002 });
            Assert.True(Data.Feed.IsSubscribed(11002));
            // A check by hand leaves the alert unfired.
            AlertStore.Check(11002);
            Assert.False(below.Fired);
        });
    }

    [Fact]
    public void IndicatorAlertsAreKeptFireOnceAndTheWindowKeepsItsPlace()
    {
        SignIn("demo", "demo@123");
        var messages = new List<string>();
        Ui.Run(() =>
        {
            var main = new MainForm();
            main.Show();
            StartTests.MenuItem(main, "Indicator Alerts").PerformClick();
            var form = Window<FrmIndicatorAlertManager>();
            Assert.Equal("Indicator Alert Manager", form.Text);
            Ui.Find<TextBox>(form, "txtSymbol").Text = "INFY.EQ-NSE";
            Ui.Answer(messages);
            // The first Add has no value and only shows the message.
            Ui.Click(form, "Add");
            Ui.Find<TextBox>(form, "txtValue").Text = "0.05";
            Ui.Answer(messages);
            Ui.Click(form, "Add");
            var list = Ui.Find<ListView>(form, "lstAlerts");
            // 0.05 above is met by the LTP, so the alert fires.
            Ui.Wait(() => list.Items.Count == 1 && list.Items[0].SubItems[4].Text == "Fired");
            Assert.Equal(new[] { "INFY.EQ-NSE LTP", "LTP", "Above", "0.05", "Fired" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            form.Bounds = new System.Drawing.Rectangle(150, 120, 640, 280);
            // A key-up for Escape through the key preview closes the window.
            typeof(Form).GetMethod("ProcessKeyPreview", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { Message.Create(form.Handle, 0x0101, (IntPtr)27, IntPtr.Zero) });
            Assert.True(form.IsDisposed);

            // After the store reads its file again, the reopened window must show the same bounds
            // and the fired state.
            Restart();
            StartTests.MenuItem(main, "Indicator Alerts").PerformClick();
            form = Window<FrmIndicatorAlertManager>();
            Assert.Equal(new System.Drawing.Rectangle(150, 120, 640, 280), form.Bounds);
            Assert.Equal("Fired", Ui.Find<ListView>(form, "lstAlerts").Items[0].SubItems[4].Text);
            form.Close();
            main.Close();
        });
        Assert.Contains("Enter the alert's value.", messages[0]);
        Assert.Contains("INFY.EQ-NSE LTP is", messages[1]);
        // There are two messages, one for validation and one for firing, so the alert did not fire
        // again after reopening.
        Assert.Equal(2, messages.Count);
    }

    [Fact]
    public void IndicatorAlertsSavedOffEveryScreenOpenAtTheDefaultPlaceAndKeepOtherSettings()
    {
        SignIn("demo", "demo@123");
        // Prog's Settings.Default is read by reflection.
        var settings = (System.Configuration.ApplicationSettingsBase)typeof(FrmIndicatorAlertManager).Assembly.GetType("Prog.Properties.Settings").GetProperty("Default").GetValue(null);
        // A location off every screen, and an unrelated saved size that must survive.
        settings["IndicatorAlertManagerWinLocation"] = new System.Drawing.Point(-5000, -5000);
        settings["SymRSWinSize"] = new System.Drawing.Size(460, 290);
        Ui.Run(() =>
        {
            var main = new MainForm();
            main.Show();
            StartTests.MenuItem(main, "Indicator Alerts").PerformClick();
            var form = Window<FrmIndicatorAlertManager>();
            // The off-screen location is replaced by the default 100,100, and the other setting
            // stays as it was set.
            Assert.Equal(new System.Drawing.Point(100, 100), form.Location);
            Assert.Equal(new System.Drawing.Size(460, 290), settings["SymRSWinSize"]);
            form.Close();
            main.Close();
        });
    }
}
