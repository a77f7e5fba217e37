/*
 * The column widths and shown columns a user set in the tables of one kind, kept while the program runs, so a new
 * table of that kind opens with them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Core.Table
{
    public class TableManager
    {
        private readonly Dictionary<string, int> _widths = new Dictionary<string, int>();
        private readonly Dictionary<string, bool> _shown = new Dictionary<string, bool>();

        /// <summary>
        /// The width set for the column, else the given one.
        /// </summary>
        public int Width(string columnId, int width)
        {
            int set;
            return _widths.TryGetValue(columnId, out set) ? set : width;
        }

        public void SetWidth(string columnId, int width)
        {
            _widths[columnId] = width;
        }

        /// <summary>
        /// Whether the user chose to show the column, else the given one.
        /// </summary>
        public bool Shown(string columnId, bool visible)
        {
            bool set;
            return _shown.TryGetValue(columnId, out set) ? set : visible;
        }

        public void SetShown(string columnId, bool visible)
        {
            _shown[columnId] = visible;
        }

        /// <summary>
        /// The dialog in which Table.Customize lists the columns to tick.
        /// </summary>
        public Form CustomizeTable()
        {
            var dialog = new Form
            {
                Text = Core.Res.Strings.Get("CUSTOMIZE"), FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false,
                MaximizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(220, 260)
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            dialog.Controls.Add(new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true });
            dialog.Controls.Add(ok);
            dialog.AcceptButton = ok;
            return dialog;
        }
    }
}
