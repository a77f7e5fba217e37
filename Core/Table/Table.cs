/*
 * A virtual grid: it holds no data, each cell it shows asks PaintCell for its text and colour. A
 * header click sets the sort column and order and asks the owner to sort through SortColumn. It
 * takes the colours of the theme (Themes) it is made in.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Core.Table
{
    public class Table
    {
        public delegate void OnPaintCell(PaintCellArgs e);
        public delegate void OnSortColumn();
        public delegate void OnRowSelectionChanged(int rowIndex);
        public delegate void OnDoubleClick(int rowIndex);
        public delegate void OnCellClick(int rowIndex, int columnIndex, string columnId);
        public delegate void OnMouseCell(int rowIndex, int columnIndex);

        public event OnPaintCell PaintCell;
        public event OnSortColumn SortColumn;
        public event OnRowSelectionChanged RowSelectionChanged;
        public event OnDoubleClick DoubleClick;
        public event OnCellClick CellClick;
        public event OnMouseCell MouseEntered;
        public event OnMouseCell MouseLeaved;

        /// <summary>
        /// The tables alive; a table leaves when its owner calls RemoveTableList.
        /// </summary>
        private static readonly System.Collections.Generic.List<Table> Tables = new System.Collections.Generic.List<Table>();

        public readonly DataGridView Grid;
        public bool IsDragDropEnable { get; set; }
        public ContextMenuStrip ContextMenuStripRow { get; set; }
        public int selectedToken;
        public string SortColumnId;
        /// <summary>
        /// -1 on a column's first click, then 1 and -1 in turn: the owner decides which sign is
        /// descending.
        /// </summary>
        public int SortOrderColumn;
        /// <summary>
        /// False keeps the rows unselected.
        /// </summary>
        public bool AllowRowSelect = true;

        private readonly TableManager _tm;
        private readonly TableColumn[] _columns;
        private bool _fillLast;

        public Table(TableManager tm, TableColumn[] columns)
        {
            _tm = tm;
            _columns = columns;
            Grid = new DataGridView
            {
                VirtualMode = true,
                ReadOnly = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                RowHeadersVisible = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                Dock = DockStyle.Fill
            };
            if (Themes.CurrentThemeId() == 0)
            {
                Grid.BackgroundColor = Grid.DefaultCellStyle.BackColor = Color.Black;
                Grid.DefaultCellStyle.ForeColor = Color.White;
            }
            foreach (var c in columns)
            {
                var col = new DataGridViewTextBoxColumn
                {
                    Name = c.Id,
                    HeaderText = Core.Res.Strings.Get(c.Id),
                    Width = tm.Width(c.Id, c.Width),
                    Visible = tm.Shown(c.Id, c.Visible),
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };
                if (c.RightAlign) col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                Grid.Columns.Add(col);
            }
            Grid.CellFormatting += Grid_CellFormatting;
            Grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            Grid.SelectionChanged += Grid_SelectionChanged;
            Grid.CellDoubleClick += Grid_CellDoubleClick;
            Grid.CellMouseDown += Grid_CellMouseDown;
            Grid.CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && CellClick != null) CellClick(e.RowIndex, e.ColumnIndex, _columns[e.ColumnIndex].Id); };
            lock (Tables) Tables.Add(this);
            Grid.ColumnWidthChanged += (s, e) => _tm.SetWidth(_columns[e.Column.Index].Id, e.Column.Width);
            Grid.CellMouseEnter += (s, e) => { if (MouseEntered != null) MouseEntered(e.RowIndex, e.ColumnIndex); };
            Grid.CellMouseLeave += (s, e) => { if (MouseLeaved != null) MouseLeaved(e.RowIndex, e.ColumnIndex); };
        }

        public Font ItemsFont
        {
            get { return Grid.DefaultCellStyle.Font; }
            set { Grid.DefaultCellStyle.Font = value; }
        }

        public bool HeaderVisible
        {
            get { return Grid.ColumnHeadersVisible; }
            set { Grid.ColumnHeadersVisible = value; }
        }

        /// <summary>
        /// The height of the rows, those shown and those to come.
        /// </summary>
        public int RowHeight
        {
            get { return Grid.RowTemplate.Height; }
            set
            {
                Grid.RowTemplate.Height = value;
                foreach (DataGridViewRow row in Grid.Rows) row.Height = value;
            }
        }

        public int RowCount
        {
            get { return Grid.RowCount; }
            set { Grid.RowCount = value; }
        }

        /// <summary>
        /// Whether the last visible column takes the width the others leave.
        /// </summary>
        public bool FillLastColumn
        {
            get { return _fillLast; }
            set
            {
                _fillLast = value;
                var cols = Grid.Columns.Cast<DataGridViewColumn>().ToList();
                var last = cols.Where(c => c.Visible).OrderBy(c => c.DisplayIndex).LastOrDefault();
                foreach (var c in cols)
                    c.AutoSizeMode = value && c == last ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
            }
        }

        /// <summary>
        /// Lets the user tick the columns to show in the dialog (TableManager.CustomizeTable);
        /// on OK the table shows them and the manager keeps the choice for tables of its kind.
        /// </summary>
        public void Customize(Form dialog)
        {
            var list = dialog.Controls.OfType<CheckedListBox>().Single();
            foreach (var c in _columns)
                list.Items.Add(Core.Res.Strings.Get(c.Id), Grid.Columns[c.Id].Visible);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < _columns.Length; i++)
                {
                    _tm.SetShown(_columns[i].Id, list.GetItemChecked(i));
                    Grid.Columns[_columns[i].Id].Visible = list.GetItemChecked(i);
                }
                FillLastColumn = _fillLast;
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Repaints, so every visible cell asks PaintCell again.
        /// </summary>
        public void InvalidateTable()
        {
            Grid.Invalidate();
        }

        /// <summary>
        /// Takes the column widths kept in the table manager again.
        /// </summary>
        public void Customize(TableManager tm)
        {
            foreach (DataGridViewColumn c in Grid.Columns) c.Width = tm.Width(c.Name, c.Width);
        }

        public void ClearSelection(Table t)
        {
            t.Grid.ClearSelection();
        }

        /// <summary>
        /// Clears the selection of every open table.
        /// </summary>
        public static void ClearSelection()
        {
            lock (Tables) Tables.ForEach(t => t.Grid.ClearSelection());
        }

        public void RemoveTableList(Table t)
        {
            lock (Tables) Tables.Remove(t);
        }

        /// <summary>
        /// The text is the handler's CellValue; the colour its TextColor, else the column's, else
        /// the grid's; the back colour the selection's where the handler says Selected, else its
        /// FillColor where it gives one.
        /// </summary>
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var column = _columns[e.ColumnIndex];
            var args = new PaintCellArgs { Row = e.RowIndex, ID = column.Id };
            if (PaintCell != null) PaintCell(args);
            e.Value = args.CellValue;
            e.FormattingApplied = true;
            if (args.TextRegular) e.CellStyle.Font = new Font(e.CellStyle.Font ?? Grid.Font, FontStyle.Regular);
            var themed = Themes.CurrentThemeId() == 0 ? column.DarkColor : column.LightColor;
            e.CellStyle.ForeColor = !args.TextColor.IsEmpty ? args.TextColor
                : !themed.IsEmpty ? themed : Grid.DefaultCellStyle.ForeColor;
            if (args.Selected) e.CellStyle.BackColor = Grid.DefaultCellStyle.SelectionBackColor;
            else if (!args.FillColor.IsEmpty)
            {
                e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = args.FillColor;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            }
        }

        /// <summary>
        /// A new column takes -1; the same column again switches the sign.
        /// </summary>
        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0) return;
            var id = _columns[e.ColumnIndex].Id;
            if (id == SortColumnId)
            {
                SortOrderColumn = SortOrderColumn > 0 ? -1 : 1;
            }
            else
            {
                SortColumnId = id;
                SortOrderColumn = -1;
            }
            if (SortColumn != null) SortColumn();
            InvalidateTable();
        }

        private void Grid_SelectionChanged(object sender, System.EventArgs e)
        {
            if (!AllowRowSelect && Grid.SelectedRows.Count > 0) { Grid.ClearSelection(); return; }
            if (Grid.SelectedRows.Count > 0 && RowSelectionChanged != null)
                RowSelectionChanged(Grid.SelectedRows[0].Index);
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && DoubleClick != null) DoubleClick(e.RowIndex);
        }

        /// <summary>
        /// A right-click selects the row (which raises RowSelectionChanged when it is a new one)
        /// and shows the row menu where it was clicked.
        /// </summary>
        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            Grid.CurrentCell = Grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (ContextMenuStripRow == null) return;
            var cell = Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            ContextMenuStripRow.Show(Grid, new Point(cell.X + e.X, cell.Y + e.Y));
        }
    }
}
