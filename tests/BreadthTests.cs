/*
 * Tests the Market Breadth window. Its chart must hold, for each of 14 bands, the number of cash
 * symbols whose fed change percent falls in that band, and each symbol must fall in exactly one
 * band. Clicks on chart segments set the change value to show. Escape closes the window, and its
 * bounds are restored when it is reopened. A saved location off every screen falls back to a
 * default place and leaves other settings alone.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Prog;
using Xunit;

public class BreadthTests
{
    private static void Invoke(Control c, string method, object arg)
    {
        // Calls a non-public instance method by name on the control's own runtime type, passing
        // one argument.
        c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new[] { arg });
    }

    [Fact]
    public void BreadthCountsTheCashSymbolsByTheirFedChangeAndKeepsItsBounds()
    {
        DmaTests.SignIn("demo", "demo@123");
        Ui.Run(() =>
        {
            var main = new MainForm();
            main.Show();
            StartTests.MenuItem(main, "Market Breadth").PerformClick();
            // Two menu clicks must still leave a single FrmMktBreadth open.
            StartTests.MenuItem(main, "Market Breadth").PerformClick();
            var form = Application.OpenForms.OfType<FrmMktBreadth>().Single();
            var chart = Ui.Find<NewChartPanel>(form, "chart");
            var tokens = Symbols.Symbols.CashTokens(1);
            Func<bool> counted = () =>
            {
                // Recounts the bands from the current fed values with the chart's own Band
                // function, then compares them with chart.bv.
                var n = new int[14];
                foreach (var t in tokens)
                    n[FrmMarketBreadth.Band(double.Parse(Data.Symbol.Value(t, "SYMBOL_CHANGEPC"), CultureInfo.InvariantCulture))]++;
                return Enumerable.Range(0, 14).All(i => chart.bv[i] == n[i]);
            };
            Ui.Wait(() => tokens.All(t => Data.Feed.Get(t, "SYMBOL_CHANGEPC") != null) && counted());
            // The band totals add up to the token count, so each cash symbol is counted exactly
            // once.
            Assert.Equal(tokens.Count, Enumerable.Range(0, 14).Sum(i => chart.bv[i]));
            // A band takes its lower edge; the end bands take all beyond them.
            Assert.Equal(new[] { 0, 6, 7, 13 }, new[] { -40, -0.01, 0, 40 }.Select(FrmMarketBreadth.Band));

            // The chart is split into 14 segments of equal integer width. X = 3 segments + 1 falls
            // in the fourth segment, which must give -8, and x = 14 segments, the right edge, must
            // give 14.
            var segment = chart.Width / 14;
            Invoke(chart, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, segment * 3 + 1, 5, 0));
            Assert.Equal(-8, chart.chgPCtoDisplay);
            Invoke(chart, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, segment * 14, 5, 0));
            Assert.Equal(14, chart.chgPCtoDisplay);

            form.Bounds = new Rectangle(150, 120, 450, 280);
            // 0x0101 is the Windows WM_KEYUP message. An Escape key-up passed through
            // ProcessKeyPreview must dispose the form.
            Invoke(form, "ProcessKeyPreview", Message.Create(form.Handle, 0x0101, (IntPtr)Keys.Escape, IntPtr.Zero));
            Assert.True(form.IsDisposed);
            StartTests.MenuItem(main, "Market Breadth").PerformClick();
            form = Application.OpenForms.OfType<FrmMktBreadth>().Single();
            Assert.Equal(new Rectangle(150, 120, 450, 280), form.Bounds);
            form.Close();
            main.Close();
        });
    }

    [Fact]
    public void BreadthSavedOffEveryScreenOpensAtTheDefaultPlaceAndKeepsOtherSettings()
    {
        DmaTests.SignIn("demo", "demo@123");
        // Reaches the application's Settings.Default by reflection. The off-screen location must
        // not stop the window from opening, and SymRSWinSize must keep its value.
        var settings = (System.Configuration.ApplicationSettingsBase)typeof(FrmMktBreadth).Assembly.GetType("Prog.Properties.Settings").GetProperty("Default").GetValue(null);
        settings["MktBreadthWinLocation"] = new Point(-5000, -5000);
        settings["SymRSWinSize"] = new Size(460, 290);
        Ui.Run(() =>
        {
            var main = new MainForm();
            main.Show();
            StartTests.MenuItem(main, "Market Breadth").PerformClick();
            var form = Application.OpenForms.OfType<FrmMktBreadth>().Single();
            // A location saved off every screen opens the window at (100, 100).
            Assert.Equal(new Point(100, 100), form.Location);
            Assert.Equal(new Size(460, 290), settings["SymRSWinSize"]);
            form.Close();
            main.Close();
        });
    }
}
