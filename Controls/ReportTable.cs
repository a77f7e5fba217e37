/*
 * A table of one data-server page: each reply line (fields split by '|') is a row, shown in the
 * given columns. Rows computes the rows from the reply; Reload asks the page again, in the
 * background, and fills the table on the UI thread when the reply comes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Controls
{
    public class ReportTable : WndFrame
    {
        protected readonly Table Table;
        protected List<string[]> Data = new List<string[]>();
        private readonly string _page;

        /// <summary>
        /// Columns are header texts; those from the second on are right-aligned unless they end in '<'.
        /// </summary>
        public ReportTable(string caption, string page, params string[] columns)
        {
            _page = page;
            CaptionText = caption;
            Size = new Size(620, 400);
            ToolBarVisible = false;
            Table = new Table(TableManagers.Get(GetType().Name), columns.Select((c, i) =>
                new TableColumn(c.TrimEnd('<'), i == 0 ? 150 : 95, i, true, i > 0 && !c.EndsWith("<"))).ToArray());
            Table.PaintCell += e =>
            {
                var row = e.Row < Data.Count ? Data[e.Row] : null;
                int col = Array.FindIndex(columns, c => c.TrimEnd('<') == e.ID);
                e.CellValue = row != null && col < row.Length ? row[col] : "";
                if (e.CellValue.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
            };
            TableContainer.Controls.Add(Table.Grid);
        }

        protected virtual string Page
        {
            get { return _page; }
        }

        protected virtual List<string[]> Rows(string reply)
        {
            return reply.Split('\n').Where(l => l.Trim() != "").Select(l => l.TrimEnd('\r').Split('|')).ToList();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Reload();
        }

        public void Reload()
        {
            var wc = new CWC();
            wc.DownloadStringCompleted += (s, e) =>
            {
                wc.Dispose();
                try
                {
                    Data = Rows(e.Result);
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex, GetType().Name);
                    Data = new List<string[]>();
                }
                Table.RowCount = Data.Count;
                Table.InvalidateTable();
            };
            wc.DownloadStringAsync(new Uri(LoginManager.HttpProtocal + LoginManager.DataServerIP + "/dataservice/" + Page));
        }
    }
}
