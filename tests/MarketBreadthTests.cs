using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Prog;
using Xunit;

public class MarketBreadthTests
{
    private static int[] Bars(NewChartPanel chart)
    {
        return Enumerable.Range(0, 14).Select(i => chart.bv[i]).ToArray();
    }

    private static int[] Fed()
    {
        var changes = Symbols.Symbols.CashTokens(1).Select(t => decimal.Parse(Data.Symbol.Value(t, "SYMBOL_CHANGEPC"), System.Globalization.CultureInfo.InvariantCulture));
        var b = FrmMarketBreadth.Counts(changes);
        return Enumerable.Range(0, 14).Select(i => b[i]).ToArray();
    }

    [Fact]
    public void BreadthCountsTheMarketsSymbolsPerBandAsPricesMoveAndKeepsItsPlace()
    {
        DmaTests.SignIn("demo", "demo@123");
        Ui.Run(() =>
        {
            var main = new MainForm();
            main.Show();
            var item = StartTests.MenuItem(main, "Market Breadth");
            item.PerformClick();
            var form = Application.OpenForms.OfType<FrmMktBreadth>().Single();
            var chart = Ui.All(form).OfType<NewChartPanel>().Single();
            Ui.Wait(() => Bars(chart).Sum() == 30 && Bars(chart).SequenceEqual(Fed()) && Bars(chart).Count(n => n > 0) >= 3);
            var first = Bars(chart);
            Ui.Wait(() => !Bars(chart).SequenceEqual(first) && Bars(chart).Sum() == 30);

            var click = typeof(NewChartPanel).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            int segment = chart.Width / 14;
            click.Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, segment * 3 + 1, 50, 0) });
            Assert.Equal(-8, chart.chgPCtoDisplay);
            click.Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, segment * 14, 50, 0) });
            Assert.Equal(14, chart.chgPCtoDisplay);

            item.PerformClick();
            Assert.Same(form, Application.OpenForms.OfType<FrmMktBreadth>().Single());
            form.Bounds = new Rectangle(150, 120, 500, 260);
            var message = Message.Create(form.Handle, 0x0101, (IntPtr)Keys.Escape, IntPtr.Zero);
            typeof(Form).GetMethod("ProcessKeyPreview", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { message });
            Assert.True(form.IsDisposed);
            item.PerformClick();
            var again = Application.OpenForms.OfType<FrmMktBreadth>().Single();
            Assert.Equal(new Rectangle(150, 120, 500, 260), again.Bounds);
            again.Close();
            main.Close();
        });
    }

    [Fact]
    public void BandsSplitAtEvenPercentsWithEndsOpen()
    {
        Assert.Equal(new[] { -14, -12, -2, 0, 0, 10, 12, 12 }, new[] { -12.01m, -12m, -0.01m, 0m, 1.99m, 11.99m, 12m, 50m }.Select(FrmMarketBreadth.Band));
        var b = FrmMarketBreadth.Counts(new[] { -30m, -13m, -1m, 0.5m, 1m, 13m });
        Assert.Equal(new[] { 2, 0, 0, 0, 0, 0, 1, 2, 0, 0, 0, 0, 0, 1 }, Enumerable.Range(0, 14).Select(i => b[i]));
    }
}
