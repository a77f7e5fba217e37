/*
 * Tests the Indices grid opened from the main menu: its exchange and category filters, live
 * values, header sorts, double-click quote, clipboard exports, index history and the feature check
 * for a basic user. Each test signs in afresh and deletes the user's .store file, so choices saved
 * by an earlier test cannot change the opening state. OnGrid opens the grid, runs the test's steps
 * and closes both the grid and the main window. The first test opens the grid twice to show that
 * the exchange and category choices survive a reopen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Core;
using Xunit;

public class IndicesTests
{
    private static void SignIn(string user, string password)
    {
        DmaTests.SignIn(user, password);
        File.Delete(LoginManager.AllUsersPath + user + ".store");
    }

    /// <summary>
    /// Opens the grid from the main window's menu, acts on it, then closes both.
    /// </summary>
    private static void OnGrid(Action<Prog.FrmSectors> act)
    {
        Ui.Run(() =>
        {
            var main = new Prog.MainForm();
            main.Show();
            StartTests.MenuItem(main, "Indices").PerformClick();
            var grid = Application.OpenForms.OfType<WSForm>().SelectMany(f => f.Controls.OfType<Prog.FrmSectors>()).Last();
            act(grid);
            grid.FindForm().Close();
            main.Close();
        });
    }

    private static ToolStripItem Tool(Control frame, string name)
    {
        // Items are looked up by name on the frame's first tool strip; a name that is not there
        // gives null.
        return Ui.All(frame).OfType<ToolStrip>().First().Items[name];
    }

    private static void Choose(Control frame, string combo, string text)
    {
        ((ToolStripComboBox)Tool(frame, combo)).SelectedItem = text;
    }

    private static DataGridView Grid(Control frame)
    {
        return Ui.All(frame).OfType<DataGridView>().Single();
    }

    private static string[] Column(Control frame, int column)
    {
        var grid = Grid(frame);
        return Enumerable.Range(0, grid.RowCount).Select(i => (string)grid.Rows[i].Cells[column].FormattedValue).ToArray();
    }

    private static double[] Numbers(Control frame, int column)
    {
        // Parses with the invariant culture, so '.' is the decimal point whatever the machine's
        // culture.
        return Column(frame, column).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
    }

    private static void ClickHeader(Control frame, int column)
    {
        typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(Grid(frame), new object[] { new DataGridViewCellMouseEventArgs(column, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
    }

    [Fact]
    public void TheGridListsAnExchangesIndicesByCategoryLiveAndKeepsTheChoice()
    {
        SignIn("demo", "demo@123");
        OnGrid(frame =>
        {
            // The grid opens on the Broad category for NSE, listing two indices.
            Assert.Equal("Broad", Tool(frame, "CboCategory").Text);
            Assert.Equal(new[] { "All", "Broad", "Sectoral" }, ((ToolStripComboBox)Tool(frame, "CboCategory")).Items.Cast<string>());
            Assert.Equal(new[] { "NIFTY 50", "NIFTY 500" }, Column(frame, 1));
            Assert.Equal(new[] { "NSE", "NSE" }, Column(frame, 0));
            // Waits for the first live values, then for any later change, which shows the column
            // keeps updating.
            Ui.Wait(() => Column(frame, 2).All(v => v != "0.00"));
            var first = Column(frame, 2);
            Ui.Wait(() => !Column(frame, 2).SequenceEqual(first));
            // Column 9 has a value for the first row but NA for the second.
            Assert.NotEqual("NA", Column(frame, 9)[0]);
            Assert.Equal("NA", Column(frame, 9)[1]);
            Choose(frame, "CboCategory", "Sectoral");
            Assert.Equal(new[] { "NIFTY BANK" }, Column(frame, 1));
            Choose(frame, "CboCategory", "All");
            Assert.Equal(new[] { "NIFTY 50", "NIFTY 500", "NIFTY BANK" }, Column(frame, 1));
            Choose(frame, "CboExch", "BSE");
            Assert.Equal(new[] { "SENSEX", "BSE 500" }, Column(frame, 1));
            Choose(frame, "CboExch", "MCX");
            // MCX lists nothing and disables the category box.
            Assert.Empty(Column(frame, 1));
            Assert.False(Tool(frame, "CboCategory").Enabled);
            // These choices are left in place for the second OnGrid to find.
            Choose(frame, "CboExch", "BSE");
            Choose(frame, "CboCategory", "All");
        });
        OnGrid(frame =>
        {
            Assert.Equal("BSE", Tool(frame, "CboExch").Text);
            Assert.Equal("All", Tool(frame, "CboCategory").Text);
            Assert.Equal(new[] { "SENSEX", "BSE 500" }, Column(frame, 1));
        });
    }

    [Fact]
    public void HeaderClicksSortNamesAndNumbersBothWays()
    {
        SignIn("demo", "demo@123");
        OnGrid(frame =>
        {
            Choose(frame, "CboCategory", "All");
            Ui.Wait(() => Column(frame, 8).All(v => v != "0.00"));
            // The first click on a column sorts it ascending, the next click descending.
            ClickHeader(frame, 1);
            Assert.Equal(new[] { "NIFTY 50", "NIFTY 500", "NIFTY BANK" }, Column(frame, 1));
            ClickHeader(frame, 1);
            Assert.Equal(new[] { "NIFTY BANK", "NIFTY 500", "NIFTY 50" }, Column(frame, 1));
            ClickHeader(frame, 8);
            // The values are compared as parsed numbers, so the order is numeric. NIFTY 500 has
            // the lowest value in column 8 and NIFTY BANK the highest.
            Assert.Equal(Numbers(frame, 8).OrderBy(v => v), Numbers(frame, 8));
            Assert.Equal("NIFTY 500", Column(frame, 1)[0]);
            ClickHeader(frame, 8);
            Assert.Equal(Numbers(frame, 8).OrderByDescending(v => v), Numbers(frame, 8));
            Assert.Equal("NIFTY BANK", Column(frame, 1)[0]);
        });
    }

    [Fact]
    public void ADoubleClickOpensTheIndexsDetailedQuoteAtTheGridsOpenAndClose()
    {
        SignIn("demo", "demo@123");
        OnGrid(frame =>
        {
            Choose(frame, "CboCategory", "Sectoral");
            // Waits for a live value in column 5 so the quote window can be matched against it.
            Ui.Wait(() => Column(frame, 5)[0] != "0.00");
            Grid(frame).CurrentCell = Grid(frame).Rows[0].Cells[1];
            // The double-click on row 0 goes through the protected handler, as a mouse would.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Grid(frame), new object[] { new DataGridViewCellEventArgs(1, 0) });
            var card = Application.OpenForms.OfType<WSForm>().Single(f => f.Text == "Detailed Quote - NIFTY BANK NSE");
            // The quote window must show the same column 5 and column 8 values as the grid row.
            Ui.Wait(() => Ui.Text(card).Contains(Column(frame, 5)[0]) && Ui.Text(card).Contains(Column(frame, 8)[0]));
            card.Close();
        });
    }

    [Fact]
    public void CopyAndLinkToExcelPutTheVisibleRowsOnTheClipboard()
    {
        SignIn("demo", "demo@123");
        OnGrid(frame =>
        {
            Ui.Wait(() => Column(frame, 2).All(v => v != "0.00"));
            Tool(frame, "COPYTOEXCEL").PerformClick();
            // The clipboard text has CRLF-separated lines; empty entries are dropped.
            var lines = Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // The header line plus the two Broad rows.
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("Exch\tIndex\tValue\tChg\t", lines[0]);
            Assert.Matches(@"^NSE\tNIFTY 500\t\d+\.\d\d\t", lines[2]);
            Tool(frame, "LINKTOEXCEL").PerformClick();
            lines = Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Link to Excel puts an RTD formula in column 2 for NIFTY 50 in place of its value.
            Assert.Equal("=RTD(\"IXDEVIK.RTDServer\",,\"INDEX_CURRENTVALUE\",\"NIFTY 50_1\")", lines[1].Split('\t')[2]);
        });
    }

    [Fact]
    public void IndexHistoryShowsEachIndexsReturnsOfThisMonthInTheLast15Years()
    {
        SignIn("demo", "demo@123");
        OnGrid(frame =>
        {
            Tool(frame, "IDXHIS").PerformClick();
            var his = Application.OpenForms.OfType<WSForm>().SelectMany(f => f.Controls.OfType<Controls.FrmIdxHis>()).Single();
            Assert.Equal(new[] { "NIFTY 50", "NIFTY 500", "NIFTY BANK" }, Column(his, 0));
            var grid = Grid(his);
            // The columns are symbol, close, then 16 month columns from Dec 2026 back to Dec 2011.
            Assert.Equal(18, grid.ColumnCount);
            // Each month column is that month's change from the previous month-end, and Dec 2026
            // uses the close. For NIFTY 50, (21470.51 - 21811.68) / 21811.68 = -1.56% and
            // (17053.16 - 16345.79) / 16345.79 = 4.33%.
            Assert.Equal(new[] { "Dec 2026 %", "Dec 2025 %", "Dec 2011 %" }, new[] { 2, 3, 17 }.Select(c => grid.Columns[c].HeaderText));
            // NIFTY 50: month-ends Nov 2025 16345.79, Dec 2025 17053.16, Nov 2026 21811.68; close 21470.51.
            Assert.Equal(new[] { "21,470.51", "-1.56", "4.33" }, new[] { 1, 2, 3 }.Select(c => (string)grid.Rows[0].Cells[c].FormattedValue));
            // No month column in the first row may show 0.00, so every year back to 2011 has data.
            Assert.DoesNotContain("0.00", Enumerable.Range(2, 16).Select(c => (string)grid.Rows[0].Cells[c].FormattedValue));
            his.FindForm().Close();
        });
    }

    [Fact]
    public void WithoutTheFeaturesEachToolShowsTheMessageAndOpensNothing()
    {
        SignIn("basic", "basic@123");
        var messages = new List<string>();
        OnGrid(frame =>
        {
            var forms = Application.OpenForms.Count;
            // The basic user tries all six tools; each click must show the not-enabled message.
            foreach (var name in new[] { "CUSTOMIZE", "TBSRSLEVELS", "CHART", "COPYTOEXCEL", "LINKTOEXCEL", "IDXHIS" })
            {
                // An answer is set before each click, so every message box is dismissed and its
                // text kept in messages.
                Ui.Answer(messages);
                Tool(frame, name).PerformClick();
            }
            Ui.Wait(() => messages.Count == 6);
            Assert.All(messages, m => Assert.Contains("This feature is not enabled for you.", m));
            // No tool may leave a new window open.
            Assert.Equal(forms, Application.OpenForms.Count);
        });
    }
}
