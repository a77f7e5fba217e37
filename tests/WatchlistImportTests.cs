/*
 * Tests importing watchlist symbols from a CSV file. The first test reaches the import form
 * through the main window's menu and the symbol picker, while the second builds the picker and the
 * import form directly. Queued Ui steps answer the file dialog and the message boxes. The
 * watchlist's tokens are then read back from WList.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Core;
using SDlg;
using WL;
using Xunit;

public class WatchlistImportTests
{
    /// <summary>
    /// Answers the file dialog with a file of that text and extension.
    /// </summary>
    private static void PickFile(string text, string extension)
    {
        // Every call writes to the same temporary path, replacing the previous file.
        var path = Path.Combine(Path.GetTempPath(), "watchlist" + extension);
        File.WriteAllText(path, text);
        Ui.On<Form>(f =>
        {
            // The file-name box is the last control whose exact type is ComboBox, because
            // subclasses are excluded by the type check.
            Ui.All(f).OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = path;
            Ui.Click(f, "Open");
        }, "Open");
    }

    private static void ClickImport(FrmBrokerwatchlist f)
    {
        // Import is the first item of the form's only tool strip.
        Ui.All(f).OfType<ToolStrip>().Single().Items[0].PerformClick();
    }

    [Fact]
    public void ImportAddsTheFilesSymbolsToTheWatchlistAndNamesTheFailures()
    {
        DmaTests.SignIn("demo", "demo@123");
        var messages = new List<string>();
        Ui.Run(() =>
        {
            var main = new Prog.MainForm();
            main.Show();
            // Queued in the order the windows open: choose the watchlist "Imp", press Import in
            // the picker, start the import, pick the file, then answer the result box.
            Ui.On<SelectWatchListDialog>(d =>
            {
                Ui.All(d).OfType<ComboBox>().Single().Text = "Imp";
                Ui.Click(d, "OK");
            });
            Ui.On<SymbolsSelectionDialog>(d => Ui.Click(d, "Import"));
            Ui.On<FrmBrokerwatchlist>(ClickImport);
            // The header is followed by rows for two exchanges, an option row that also gives
            // strike, type and expiry, and an unknown symbol that is expected to produce the
            // failure message.
            PickFile("XCH,SYMBOL,STRIKE,OPTTYPE,EXPIRY\r\nNSE,RELIANCE\r\nBSE,TCS\r\nNSE,RELIANCE,1400,CE,20261231\r\nNSE,NOSUCH\r\n", ".csv");
            Ui.Answer(messages);
            StartTests.MenuItem(main, "Add Symbols to Watchlist").PerformClick();
            // A finished import closes the picker.
            Assert.Empty(Application.OpenForms.OfType<SymbolsSelectionDialog>());

            Ui.On<SelectWatchListDialog>(d =>
            {
                Ui.All(d).OfType<ComboBox>().Single().Text = "Imp";
                Ui.Click(d, "OK");
            });
            Ui.On<SymbolsSelectionDialog>(d =>
            {
                // The second round adds one symbol by typing it and selecting the first match.
                Ui.Find<TextBox>(d, "txtSymbol").Text = "INFY.EQ-N";
                Ui.Find<ListBox>(d, "lstSymbols").SelectedIndex = 0;
                Ui.Click(d, "OK");
            });
            StartTests.MenuItem(main, "Add Symbols to Watchlist").PerformClick();
            main.Close();
        });
        // The exact order of the tokens is checked, not just which ones are present.
        Assert.Equal(new[] { 11004, 11001, 500020, 42011 }, WList.GetWLItems("Imp"));
        Assert.Contains("Some symbol(s) are not added due to incorrect information.", messages.Single());
    }

    [Fact]
    public void RowsResolveByKindWithAnyLineEndsAndWrongFilesAreTold()
    {
        DmaTests.SignIn("demo", "demo@123");
        var messages = new List<string>();
        Ui.Run(() =>
        {
            // Building the picker and the import form directly skips the menu; the import form is
            // given the watchlist name and the picker.
            var picker = SymbolsSelectionDialog.Instance(true);
            picker.WatchList = "K";
            picker.Show();
            var import = new FrmBrokerwatchlist("K", picker);
            import.Show();
            // A .txt file, an empty file and a file with only a header each produce one message,
            // and the import form stays open.
            foreach (var file in new[] { "a,b\nNSE,x", "", "XCH,SYMBOL\r\n" })
            {
                PickFile(file, file == "a,b\nNSE,x" ? ".txt" : ".csv");
                Ui.Answer(messages);
                ClickImport(import);
            }
            Assert.True(import.Visible);
            // Rows end in "\n" only. A code on one exchange, a symbol with one date, and two
            // options are listed; the 1510 option is the one expected to be left out.
            PickFile("XCH,SYMBOL\nBSE,500040\nNSE,RELIANCE,20270128\nNSE,RELIANCE,1400,CE,20261231\nNSE,RELIANCE,1510,CE,20261231\n", ".csv");
            Ui.Answer(messages);
            ClickImport(import);
            Assert.False(picker.Visible);
        });
        var told = new[] { "Please upload only csv file", "File is Empty.", "File does not contain valid data", "Some symbol(s) are not added" };
        // Messages are matched in the order in which the files were picked.
        Assert.Equal(told.Length, messages.Count);
        for (var i = 0; i < told.Length; i++) Assert.Contains(told[i], messages[i]);
        Assert.Equal(new[] { 500040, 41001, 42011 }, WList.GetWLItems("K"));
    }
}
