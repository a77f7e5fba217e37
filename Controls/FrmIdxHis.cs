/*
 * The return history of an exchange's indices: each index's last close, this month's return so
 * far and the same month's return 1 … 15 years back, from the month-end closes the data server
 * keeps. A reply line is <name>|<last date yyyyMMdd>|<last close>|<yyyyMM>:<close>,...
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;
using Prog;

namespace Controls
{
    public class FrmIdxHis : WndFrame
    {
        private readonly Table _tbl;
        private readonly ToolStripComboBox _tcXch = new ToolStripComboBox("CboExch") { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// The rows are index names with their returns, and table row i paints _rows[i]; Fill
        /// replaces the whole list.
        /// </summary>
        private List<KeyValuePair<string, HisReturnVal>> _rows = new List<KeyValuePair<string, HisReturnVal>>();

        public FrmIdxHis()
        {
            // Column IDs must match HisReturnVal field names, because tbl_PaintCell reads each
            // cell's value by its ID.
            var cols = new List<TableColumn> { new TableColumn("INDEX_NAME", 100, 0, true, false), new TableColumn("LtdClose", 75, 1, true, true), new TableColumn("Cur1MthRtn", 75, 2, true, true) };
            for (int n = 1; n <= 15; n++)
                cols.Add(new TableColumn("Yr" + n + "CurMthRtn", 72, n + 2, true, true));
            _tbl = new Table(TableManagers.Get("FrmIdxHis"), cols.ToArray());
            _tbl.PaintCell += tbl_PaintCell;
            TableContainer.Controls.Add(_tbl.Grid);
            Size = new Size(1000, 250);
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                _tcXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            // The handler is attached before the first selection, so selecting index 0 runs the
            // first Fill.
            _tcXch.SelectedIndexChanged += (s, e) => Fill();
            AddToolBarItems(new ToolStripItem[] { _tcXch });
            if (_tcXch.Items.Count > 0) _tcXch.SelectedIndex = 0;
        }

        private void Fill()
        {
            try
            {
                var rows = new List<KeyValuePair<string, HisReturnVal>>();
                // Only lines of exactly four '|' fields count, so blank or broken lines are
                // skipped.
                using (var wc = new CWC())
                    foreach (var f in wc.DownloadString("https://" + LoginManager.DataServerIP + "/dataservice/idxmonthly.aspx?m=" + UC.GetMarketID(_tcXch.Text))
                        .Split('\n').Select(l => l.Split('|')).Where(f => f.Length == 4))
                    {
                        rows.Add(new KeyValuePair<string, HisReturnVal>(f[0], Returns(f[1], f[2], f[3])));
                        var month = DateTime.ParseExact(f[1], "yyyyMMdd", CultureInfo.InvariantCulture);
                        // Headers are set again from each line's last date; the last line kept
                        // wins. Column n is headed with the last date's month n years back, as
                        // "MMM yyyy %".
                        for (int n = 0; n <= 15; n++)
                            _tbl.Grid.Columns[n == 0 ? "Cur1MthRtn" : "Yr" + n + "CurMthRtn"].HeaderText = month.AddYears(-n).ToString("MMM yyyy", CultureInfo.InvariantCulture) + " %";
                    }
                // The rows are swapped in only when every line has parsed; a parse error or a
                // duplicate month throws and clears the old rows instead.
                _rows = rows;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
                _rows.Clear();
            }
            // The row count is set before invalidating, so the repaint asks only for rows that
            // exist.
            _tbl.RowCount = _rows.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Returns in percent: this month's is the last close against the last month-end; year n's
        /// the month-end of this month n years back against the month-end before it (0 where a
        /// close is missing).
        /// </summary>
        internal static HisReturnVal Returns(string lastDate, string lastClose, string monthEnds)
        {
            // Month-end closes are keyed by "yyyyMM". A month listed twice makes ToDictionary
            // throw.
            var closes = monthEnds.Split(',').Select(p => p.Split(':')).Where(p => p.Length == 2)
                .ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));
            var month = DateTime.ParseExact(lastDate, "yyyyMMdd", CultureInfo.InvariantCulture);
            float last = float.Parse(lastClose, CultureInfo.InvariantCulture);
            Func<DateTime, float, float> rtn = (m, close) =>
            {
                float prev;
                // A return compares a close with the previous month's month-end: close 110 against
                // 100 gives (1.1 − 1) × 100 = 10. It is 0 when either close is zero or negative,
                // or the previous month is missing.
                return close > 0 && closes.TryGetValue(m.AddMonths(-1).ToString("yyyyMM"), out prev) && prev > 0 ? (close / prev - 1) * 100 : 0;
            };
            var r = Enumerable.Range(1, 15).Select(n =>
            {
                float close;
                var m = month.AddYears(-n);
                // Year n compares this calendar month n years back with the month before it; a
                // missing month gives 0.
                return closes.TryGetValue(m.ToString("yyyyMM"), out close) ? rtn(m, close) : 0;
            }).ToArray();
            // This month's return sets the last close against last month's month-end.
            return new HisReturnVal(last, rtn(month, last), r[0], r[1], r[2], r[3], r[4], r[5], r[6], r[7], r[8], r[9], r[10], r[11], r[12], r[13], r[14]);
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // This guards against a paint call for a row past the current list.
            if (e.Row >= _rows.Count) return;
            var row = _rows[e.Row];
            if (e.ID == "INDEX_NAME")
            {
                e.CellValue = row.Key;
                return;
            }
            // The field named by the column ID is read through reflection and cast to float.
            float v = (float)typeof(HisReturnVal).GetField(e.ID).GetValue(row.Value);
            e.CellValue = v.ToString("N2");
            // The close is never coloured, and neither is a zero, which also stands for a missing
            // return.
            if (e.ID != "LtdClose" && v != 0) e.TextColor = v < 0 ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
        }
    }
}
