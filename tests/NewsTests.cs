/*
 * Tests symbol news. Records are filed, exactly as given, through DowJonesNewsReq's private
 * BSECodeNEWS and read back by code or through the symbol menu's News window. A story body is a
 * compressed file named by its record id in the users folder, and DetailedNews reads it by that
 * id. The last test files records on a second thread while reading, to check that each read sees
 * only whole records.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Core;
using DJNews;
using X.Pack;
using Xunit;

public class NewsTests
{
    /// <summary>
    /// Files a record as the poller does with what it receives.
    /// </summary>
    private static void File(string record)
    {
        // BSECodeNEWS is private and static, so it is reached by reflection with a null target.
        typeof(DowJonesNewsReq).GetMethod("BSECodeNEWS", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { record });
    }

    private static FrmSymNews Open(int token)
    {
        // Builds the symbol menu for a token and clicks its News item; the window it opens is the
        // last FrmSymNews.
        new Controls.SymCMenu { selectedToken = token }.MkMenu(true).Items.Cast<ToolStripItem>().Single(i => i.Text == "News").PerformClick();
        return Application.OpenForms.OfType<FrmSymNews>().Last();
    }

    [Fact]
    public void TheSymbolMenuOpensTheSymbolsNewsAndARowShowsItsStory()
    {
        DmaTests.SignIn("demo", "demo@123");
        Directory.CreateDirectory(LoginManager.AllUsersPath);
        // The story for the second record, stored where the window reads it when that row is
        // chosen.
        System.IO.File.WriteAllBytes(LoginManager.AllUsersPath + "N2026121802", Compression.Compress("The board declared a dividend."));
        File("1|N2026121801|Results approved|x|20261218|10:30|y|z\r\n\r\n\r\n2|N2026121802|Dividend declared|x|20261218|11:00|y|z\t\t\t\t\t\t500010\t");
        Ui.Run(() =>
        {
            var form = Open(11001);
            Assert.Equal("News For NSE:Reliance Industries Ltd", form.Text);
            var grid = Ui.All(form).OfType<DataGridView>().Single();
            // The record date 20261218 and time 10:30 become 18-Dec-2026 10:30.
            Assert.Equal(new[] { "18-Dec-2026 10:30", "RELIANCE", "News App", "Results approved" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => (string)c.FormattedValue));
            Assert.Equal("Dividend declared", grid.Rows[1].Cells[3].FormattedValue);
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Assert.Equal("The board declared a dividend.", Ui.Find<TextBox>(form, "txtDetailedNews").Text);
            System.IO.File.Delete(LoginManager.AllUsersPath + "N2026121802");

            var second = Open(11002);
            Assert.NotSame(form, second);
            Assert.Equal("News For NSE:Tata Consultancy Services Ltd", second.Text);
            Assert.Equal(0, Ui.All(second).OfType<DataGridView>().Single().RowCount);
            // Sends a key-up message (0x0101) for Escape (27) through the key preview, which must
            // dispose the window.
            typeof(Control).GetMethod("ProcessKeyPreview", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(second, new object[] { Message.Create(second.Handle, 0x0101, (IntPtr)27, IntPtr.Zero) });
            Assert.True(second.IsDisposed);
            form.Close();
        });
    }

    [Fact]
    public void RecordsAreFiledByTheirCodeAndThePollerWithoutAServerGivesNoNews()
    {
        File("1\ta\tb\tc\td\te\t777\tf");
        File("2\ta\tb\tc\td\te\t777\tf");
        File("3\ta\tb\tc\td\te\t0\tf");
        File("4\ta\tb\tc\td\te\t778");
        // Records are filed by their seventh tab field, and the two 777 records keep their order.
        Assert.Equal(new[] { "1", "2" }, DowJonesNewsReq.DowJonesScripCode(777).Select(r => r.Split('\t')[0]));
        // The 778 record lacks its eighth field and is not filed, so there is no list for 778.
        // Code 0 is not filed either.
        Assert.Null(DowJonesNewsReq.DowJonesScripCode(778));
        Assert.False(DowJonesNewsReq.IsDowJonesScripCode(0));

        // With no story file, DetailedNews returns an empty string and creates no file.
        Assert.Equal("", DowJonesNewsReq.DetailedNews("N2026121899"));
        Assert.False(System.IO.File.Exists(LoginManager.AllUsersPath + "N2026121899"));
    }

    [Fact]
    public void ASymbolsNewsReadWhileThePollerFilesRecordsIsReadWhole()
    {
        File("0\ta\tb\tc\td\te\t779\tf");
        var poller = new System.Threading.Thread(() => { for (int i = 1; i <= 5000; i++) File(i + "\ta\tb\tc\td\te\t779\tf"); });
        poller.Start();
        // Every list read while records are being filed must hold only complete records.
        while (poller.IsAlive)
            Assert.All(DowJonesNewsReq.DowJonesScripCode(779), r => Assert.EndsWith("\t779\tf", r));
        poller.Join();
        // 1 + 5000 records in the end.
        Assert.Equal(5001, DowJonesNewsReq.DowJonesScripCode(779).Count);
    }
}
