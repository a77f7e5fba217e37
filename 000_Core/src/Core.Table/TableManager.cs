/*
 * The column widths a user set in the tables of one kind, kept while the program runs, so a new
 * table of that kind opens with them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Core.Table
{
    public class TableManager
    {
        private readonly Dictionary<string, int> _widths = new Dictionary<string, int>();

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
        /// Lets the user set the widths kept; a table takes them through Table.Customize.
        /// </summary>
        public void CustomizeTable()
        {
            using (var form = new Form { Text = Core.Res.Strings.Get("CUSTOMIZE"), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
            {
                var flow = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
                foreach (var p in _widths.ToList())
                {
                    var n = new NumericUpDown { Maximum = 1000, Value = p.Value };
                    n.ValueChanged += (s, e) => _widths[p.Key] = (int)n.Value;
                    flow.Controls.AddRange(new Control[] { new Label { Text = Core.Res.Strings.Get(p.Key) }, n });
                }
                form.Controls.Add(flow);
                form.ShowDialog();
            }
        }
    }
}
