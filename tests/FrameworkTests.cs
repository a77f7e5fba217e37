/*
 * Exercises the shared grid table, the sorter, the workspace host and the event manager directly,
 * without the screens built on them. The table test calls DataGridView's protected event methods
 * by reflection in place of real mouse input. The event test counts deliveries through the _calls
 * field and also checks that a handler invoked from another thread runs on the test's own thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Core;
using Core.Table;
using Xunit;

public class FrameworkTests
{
    /// <summary>
    /// Calls a protected DataGridView On... method by name, so its event fires as it would from the
    /// mouse.
    /// </summary>
    private static void Raise(DataGridView grid, string method, EventArgs e)
    {
        typeof(DataGridView).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
    }

    private static void ClickHeader(DataGridView grid, int column)
    {
        // Row -1 marks a header cell, so this is a click on the column's header.
        Raise(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(column, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
    }

    [Fact]
    public void TableShowsWhatPaintCellGivesAndRaisesItsEvents()
    {
        Ui.Run(() =>
        {
            var tbl = new Table(TableManagers.Get("FrameworkTests"), new[]
            {
                new TableColumn("A", 50, 0, true, false),
                new TableColumn("B", 50, 1, true, true, Color.Blue, Color.Yellow)
            });
            // PaintCell fills each cell as row:column id, so row 2 of column B reads 2:B. Row 1
            // also overrides the text colour.
            tbl.PaintCell += e =>
            {
                e.CellValue = e.Row + ":" + e.ID;
                if (e.Row == 1) e.TextColor = Color.Red;
            };
            var sorts = new List<string>();
            var rows = new List<string>();
            tbl.SortColumn += () => sorts.Add(tbl.SortColumnId + tbl.SortOrderColumn);
            tbl.RowSelectionChanged += r => rows.Add("sel" + r);
            tbl.DoubleClick += r => rows.Add("dbl" + r);
            Color color = Color.Empty;
            // Records the fore colour set when a cell is formatted; touching a cell's
            // FormattedValue below triggers this.
            tbl.Grid.CellFormatting += (s, e) => color = e.CellStyle.ForeColor;
            using (var form = new Form())
            {
                form.Controls.Add(tbl.Grid);
                form.Show();
                tbl.RowCount = 3;
                // Row 2 keeps column B's Yellow fore colour, while row 1 takes PaintCell's Red.
                Assert.Equal("2:B", tbl.Grid.Rows[2].Cells[1].FormattedValue);
                Assert.Equal(Color.Yellow, color);
                Assert.Equal("1:B", tbl.Grid.Rows[1].Cells[1].FormattedValue);
                Assert.Equal(Color.Red, color);

                ClickHeader(tbl.Grid, 1);
                ClickHeader(tbl.Grid, 1);
                ClickHeader(tbl.Grid, 1);
                ClickHeader(tbl.Grid, 0);
                // Sort order per click: a column starts at -1 and repeated clicks toggle -1, 1,
                // -1. Clicking column A starts it again at -1.
                Assert.Equal(new[] { "B-1", "B1", "B-1", "A-1" }, sorts);

                rows.Clear();
                tbl.Grid.CurrentCell = tbl.Grid.Rows[2].Cells[0];
                Raise(tbl.Grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 1));
                // Moving the current cell reports a selection of row 2. The double-click reports
                // the row from its event args (1), not the current row.
                Assert.Equal(new[] { "sel2", "dbl1" }, rows);
            }
        });
    }

    [Fact]
    public void SorterSortsInPlaceKeepingEqualItemsInOrder()
    {
        var list = new List<string> { "b1", "a1", "c1", "a2", "b2", "a3" };
        var same = list;
        // Keys compare by first letter only, so a1, a2, a3 must keep their input order. This shows
        // the sort is stable and reorders the same list object it was given.
        new Sorter().InsertionSort(list, (x, y) => x[0].CompareTo(y[0]));
        Assert.Same(same, list);
        Assert.Equal(new[] { "a1", "a2", "a3", "b1", "b2", "c1" }, list);
    }

    [Fact]
    public void WorkSpaceHostsAFrameRemembersItsBoundsAndSkipsAWindowNotThereYet()
    {
        DmaTests.SignIn("demo", "demo@123");
        Ui.Run(() =>
        {
            var bounds = new Rectangle(10, 20, 700, 400);
            var host = WorkSpace.Manager.Create("Controls", "DMACrossOver", null, bounds);
            Assert.Equal(typeof(WSForm), host.GetType());
            Assert.Single(host.Controls.OfType<Controls.DMACrossOver>());
            Assert.Equal("DMA CrossOver", host.Text);
            host.Close();
            // Closing the host stores its size under the frame's type name.
            Assert.Equal(bounds.Size, WindowsBound.Get("DMACrossOver").Size);
            // Create returns null for a frame it cannot host yet, rather than an empty window.
            Assert.Null(WorkSpace.Manager.Create("Frmpeervw", 11001, WindowsBound.Get("Frmpeervw")));
        });
    }

    /// <summary>
    /// Counts calls of Count during the event test.
    /// </summary>
    private int _calls;

    private void Count(object obj)
    {
        _calls++;
    }

    [Fact]
    public void EventManagerRemovesByMethodAndDeliversOnTheUiThread()
    {
        Ui.Run(() =>
        {
            EventManager.Add("FrameworkTests.Count", Count);
            EventManager.Invoke("FrameworkTests.Count", null);
            // Removing with a new delegate over the same method still detaches the handler,
            // because delegates compare by target and method. The second Invoke must therefore not
            // count.
            EventManager.Remove("FrameworkTests.Count", new EventManager.CommandEventHandler(Count));
            EventManager.Invoke("FrameworkTests.Count", null);
            Assert.Equal(1, _calls);

            // A control is created on the test thread before the cross-thread invoke. The handler
            // is then expected to run on this thread, not on feed.
            using (new Control())
            {
                var uiThread = Thread.CurrentThread.ManagedThreadId;
                var ranOn = 0;
                EventManager.CommandEventHandler handler = o => ranOn = Thread.CurrentThread.ManagedThreadId;
                EventManager.Add("FrameworkTests.Thread", handler);
                var feed = new Thread(() => EventManager.Invoke("FrameworkTests.Thread", null));
                feed.Start();
                feed.Join();
                // Pumps messages for up to 100 × 20 ms = 2 s until the marshalled handler has run.
                for (var i = 0; i < 100 && ranOn == 0; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                EventManager.Remove("FrameworkTests.Thread", handler);
                Assert.Equal(uiThread, ranOn);
            }
        });
    }
}
