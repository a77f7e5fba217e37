/*
 * Drives the Flash Data screen end to end and checks the parser behind it. The first test signs
 * in, opens the screen from the main menu and waits for live values. It then opens each side
 * window, the popup copy, the RBI rates window and the later tabs, closing each before the next
 * step so that lookups of the newest open form find the right one. The second test feeds one reply
 * text to SDManager.ParseFlashData and reads the parsed values back through its getters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Controls;
using Core;
using ExData;
using Prog;
using Xunit;

public class FlashTests
{
    /// <summary>
    /// Reads the formatted text of one column in every row of the control's only grid. Single
    /// throws if there is no grid or more than one, so callers must pass a control that holds
    /// exactly one.
    /// </summary>
    private static string[] Column(Control screen, int column)
    {
        var grid = Ui.All(screen).OfType<DataGridView>().Single();
        return Enumerable.Range(0, grid.RowCount).Select(i => (string)grid.Rows[i].Cells[column].FormattedValue).ToArray();
    }

    /// <summary>
    /// Returns the main text of the named suffix panel, where the cards show their headline values.
    /// </summary>
    private static string Main(Control card, string name)
    {
        return Ui.Find<TextWithSuffixPanel>(card, name).MainText;
    }

    /// <summary>
    /// The day's top moves of a market's cash symbols from the stand-in's history file.
    /// </summary>
    private static string[] TopMoves(int mid, bool gainers)
    {
        // The history file is in the data folder next to the folder holding StartTests.ServerLog.
        // Lines starting with '#' or 'DATE' are skipped as comments and header. Every other line
        // is a tab-split record: the token, then comma-separated closes.
        var lines = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(StartTests.ServerLog), "../data/history.txt"));
        // Only the market's cash tokens count. The move is the last close against the one before
        // it: closes 100,105 give (105 - 100) / 100 = 0.05. Gainers keep positive moves, largest
        // first; losers keep negative ones, largest fall first; a flat close is in neither list.
        // At most EodReports.TopCount tickers are returned.
        return lines.Where(l => !l.StartsWith("#") && !l.StartsWith("DATE")).Select(l => l.Split('\t'))
            .Where(f => Symbols.Symbols.CashTokens(mid).Contains(int.Parse(f[0])))
            .Select(f => { var c = f[1].Split(',').Select(v => decimal.Parse(v, CultureInfo.InvariantCulture)).ToArray(); return new { T = Symbols.Symbols.Ticker(int.Parse(f[0])), P = (c[c.Length - 1] - c[c.Length - 2]) / c[c.Length - 2] }; })
            .Where(m => gainers ? m.P > 0 : m.P < 0).OrderBy(m => gainers ? -m.P : m.P).Take(EodReports.TopCount).Select(m => m.T).ToArray();
    }

    [Fact]
    public void FlashDataShowsTheCardsTheirWindowsThePopupAndTheTabs()
    {
        DmaTests.SignIn("demo", "demo@123");
        Ui.Run(() =>
        {
            var main = new MainForm();
            main.Show();
            StartTests.MenuItem(main, "Flash Data").PerformClick();
            // The menu click hosts the screen in a WSForm; Last takes the newest such form in case
            // an earlier one is still open.
            var flash = Application.OpenForms.OfType<WSForm>().SelectMany(f => f.Controls.OfType<NewFlashData>()).Last();
            // Lists the six index tile names. The test does not rely on their order, so it
            // compares them sorted and finds tiles by name below.
            Func<List<string>> tiles = () => Enumerable.Range(1, 6).Select(i => Ui.Find<Label>(flash, "lblIndex" + i + "Name").Text).ToList();
            // Waits until both the delivery value and all six tiles have arrived before any assert
            // reads them.
            Ui.Wait(() => Main(flash, "NSEDelivValueMain") == "45.67" && tiles().OrderBy(t => t).SequenceEqual(new[] { "DAX", "DOW JONES", "FTSE 100", "NASDAQ", "NIKKEI 225", "S&P 500" }));
            Assert.Equal("Flash Data", flash.FindForm().Text);
            Assert.Equal("1234.56", Main(flash, "FIIEquityValue"));
            var sold = Ui.Find<Label>(flash, "lblFIIEquityStatus");
            Assert.Equal("SOLD", sold.Text);
            Assert.Equal(Color.FromArgb(201, 53, 53), sold.BackColor);
            Assert.Equal("BOUGHT", Ui.Find<Label>(flash, "lblDIIEquityStatus").Text);
            Assert.Equal("1122.73", Main(flash, "DIIEquityValue"));
            Assert.Equal(21862m.ToString("#,##0"), Main(flash, "NSETradedValueMain"));
            Assert.Equal(9985m.ToString("#,##0"), Main(flash, "NSEGrossValueMain"));
            Assert.Equal("17-Dec-2026", Ui.Find<Label>(flash, "NSEDate").Text);
            // Tile numbers in the label names start at 1, hence IndexOf + 1.
            var dow = tiles().IndexOf("DOW JONES") + 1;
            Assert.Equal("-0.30%", Ui.Find<Label>(flash, "lblIndex" + dow + "Pct").Text);
            Assert.Equal("-132.55 | 44,102.85", Ui.Find<Label>(flash, "lblIndex" + dow + "Details").Text);

            // Each button opens its own window; the expected first cell of that window's grid
            // shows its data has loaded.
            foreach (var w in new[] { new { B = "btnFII", T = typeof(FrmFIIActivities), First = "17-12-2026" }, new { B = "btnGDD", T = typeof(FrmGrossDeliverydata), First = "17-12-2026" }, new { B = "btnWorldMkt", T = typeof(FrmWorldMarket), First = "DOW JONES" } })
            {
                Ui.Find<Button>(flash, w.B).PerformClick();
                // The new window is the last WSForm with a direct child of exactly the expected
                // type.
                var window = Application.OpenForms.OfType<WSForm>().Last(f => f.Controls.Cast<Control>().Any(c => c.GetType() == w.T));
                Ui.Wait(() => Column(window, 0).FirstOrDefault() == w.First);
                window.Close();
            }

            // The POPUP toolbar button opens a separate FrmNewFlash with its own NewFlashData,
            // which is checked for the same values.
            Ui.All(flash).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<CToolButton>()).Single(b => b.Name == "POPUP").PerformClick();
            var popup = Application.OpenForms.OfType<FrmNewFlash>().Last();
            var inner = popup.Controls.OfType<NewFlashData>().Single();
            Ui.Wait(() => Main(inner, "RepoRateValueMain") == "5.25");
            Assert.Equal("1234.56", Main(inner, "FIIEquityValue"));
            Ui.Find<Button>(inner, "btnRBIRate").PerformClick();
            var rbi = Application.OpenForms.OfType<WSForm>().Last(f => f.Controls.OfType<FrmRBIRef>().Any());
            Ui.Wait(() => Column(rbi, 1).SequenceEqual(new[] { "5.50", "5.25", "3.35", "5.50" }));
            rbi.Close();
            // Closing the popup must destroy the inner panel's handle; the flag records that it
            // happened.
            var destroyed = false;
            inner.HandleDestroyed += (s, e) => destroyed = true;
            popup.Close();
            Assert.True(destroyed);
            // Ctrl+N in the window opens another popup, as POPUP does.
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(flash.FindForm(), new object[] { new KeyEventArgs(Keys.Control | Keys.N) });
            // Single also confirms the first popup is gone, so only the one opened by Ctrl+N is
            // left.
            Application.OpenForms.OfType<FrmNewFlash>().Single().Close();

            var tabs = Ui.All(flash).OfType<TabControl>().Single();
            // Each tab's view is checked only after its tab is selected.
            tabs.SelectedIndex = 2;
            Ui.Wait(() => Column(Ui.All(flash).OfType<BulkBlockDeals>().Single(), 2).SequenceEqual(new[] { "ONGC", "WIPRO", "ITC", "INFY", "HDFCBANK" }));
            tabs.SelectedIndex = 3;
            Ui.Wait(() => Column(Ui.All(flash).OfType<Ipo>().Single(), 5).FirstOrDefault() == "17.23");
            tabs.SelectedIndex = 4;
            var eod = Ui.All(flash).OfType<EodReports>().Single();
            // The NSE default must list gainers then losers for market 1, as TopMoves computes
            // them from the history file.
            Ui.Wait(() => Column(eod, 1).SequenceEqual(TopMoves(1, true).Concat(TopMoves(1, false))));
            var exchange = (ToolStripComboBox)Ui.All(eod).OfType<ToolStrip>().Single().Items["cmbExchange"];
            // Choosing BSE must switch the list to the moves of market 2's cash symbols.
            exchange.SelectedItem = "BSE";
            Ui.Wait(() => Column(eod, 1).SequenceEqual(TopMoves(2, true).Concat(TopMoves(2, false))));
            flash.FindForm().Close();
            main.Close();
        });
    }

    [Fact]
    public void FlashReplyGivesNetFlowsLakhsAndIndexMoves()
    {
        // One reply of newline-separated, pipe-split records. FII lines carry kind, date, buy and
        // sell; MKT lines carry date, traded and delivery totals; GI lines carry name, previous
        // and last values; RBI lines carry name, rate and date. The JUNK and short FII lines must
        // be skipped, since an exception would fail the test.
        SDManager.ParseFlashData("FII|FIIEquity|20261201|100.50|1200.75\nFII|FIIDebt|20261201|50|50\nMKT|NSE|20261201|123456789|61728394\nGI|X|200|190\nRBI|Repo Rate|6.50|20261201\nJUNK\nFII|short");
        var fii = SDManager.GetNewFlashUIFIIData("FIIEquity");
        // Net is buy minus sell: 100.50 - 1200.75 = -1100.25, shown grouped with Cr. A negative
        // net reads SOLD.
        Assert.Equal("-1,100.25 Cr", fii.Value);
        Assert.Equal("SOLD", fii.BuyOrSold);
        // FIIDebt nets 50 - 50 = 0, and zero reads BOUGHT.
        Assert.Equal("BOUGHT", SDManager.GetNewFlashUIFIIData("FIIDebt").BuyOrSold);
        Assert.Null(SDManager.GetNewFlashUIFIIData("DIIEquity"));
        // The FII record date 20261201 is kept as 01-Dec-2026.
        Assert.Equal("01-Dec-2026", SDManager._lastFiiRecordDate);
        var nse = SDManager.GetNewFlashUIMarketActivityData("NSE");
        // MKT totals are shown in lakhs: 123456789 / 100000 = 1234.56789, rounded to 1,234.57.
        // Delivery 61728394 gives 617.28, and 61728394 / 123456789 gives 50.00%.
        Assert.Equal("1,234.57", nse.TotalTradedQty);
        Assert.Equal("617.28", nse.GrossDelivQty);
        Assert.Equal("50.00%", nse.DeliveryPercent);
        Assert.Null(SDManager.GetNewFlashUIMarketActivityData("BSE"));
        var x = SDManager.GetNewFlashUIGlobalIndicesData()["X"];
        // From 200 to 190 the change is -10, and -10 / 200 = -5.00%.
        Assert.Equal(new[] { "190.00", "-10.00", "-5.00%" }, new[] { x.Ltp, x.Chg, x.Chgper });
        Assert.Equal("6.50", SDManager.GetNewFlashUIRBIRatesData("Repo Rate"));
        // A rate missing from the reply comes back as an empty string, not null.
        Assert.Equal("", SDManager.GetNewFlashUIRBIRatesData("Bank Rate"));
    }
}
