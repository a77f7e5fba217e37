/*
 * A table to Excel through the clipboard: its rows as tab-separated text (Copy), or as RTD
 * formulas that the program's RTD server keeps live in Excel (Link), each cell naming the
 * column's field as topic and the row's symbol as item: <token>_0 for a symbol, <index name>_1
 * for an index. Also the combined futures open-interest figures that tables and RTD show.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Core.Table;

namespace Controls
{
    public static class ExcelProcess
    {
        /// <summary>
        /// The ProgID under which RTDRegistration registers the program's RTD server.
        /// </summary>
        public const string RtdServer = "IXDEVIK.RTDServer";

        /// <summary>
        /// Puts the visible columns' headers and each row's shown texts on the clipboard.
        /// </summary>
        public static string CopyToExcel(Table tbl, RowVector rows, bool isIndex)
        {
            var cols = Columns(tbl);
            return ToClipboard(cols, r => cols.Select(c => tbl.Grid.Rows[r].Cells[c.Index].FormattedValue as string ?? ""), rows.Count);
        }

        public static string LinkToExcel(Table tbl, RowVector rows, bool isIndex)
        {
            var cols = Columns(tbl);
            return ToClipboard(cols, r =>
            {
                string item = isIndex ? Data.Index.Name(rows.Token(r)) + "_1" : rows.Token(r) + "_0";
                return cols.Select(c => "=RTD(\"" + RtdServer + "\",,\"" + c.Name + "\",\"" + item + "\")");
            }, rows.Count);
        }

        private static List<DataGridViewColumn> Columns(Table tbl)
        {
            return tbl.Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
        }

        private static string ToClipboard(List<DataGridViewColumn> cols, System.Func<int, IEnumerable<string>> row, int count)
        {
            var text = new StringBuilder(string.Join("\t", cols.Select(c => c.HeaderText)) + "\r\n");
            for (int r = 0; r < count; r++)
                text.Append(string.Join("\t", row(r)) + "\r\n");
            Clipboard.SetText(text.ToString());
            return text.ToString();
        }

        /// <summary>
        /// The open interest of the underlying's futures together.
        /// </summary>
        public static double GetTotalTradeOI(int underlying)
        {
            double oi, total = 0;
            foreach (int fut in Symbols.Symbols.UnderlyingFutures(underlying))
                if (double.TryParse(Data.Symbol.Value(fut, "SYMBOL_OI"), NumberStyles.Float, CultureInfo.InvariantCulture, out oi))
                    total += oi;
            return total;
        }

        /// <summary>
        /// Today's combined futures OI less the previous day's.
        /// </summary>
        public static double GetCombinedOiChg(int underlying)
        {
            return GetTotalTradeOI(underlying) - ExData.EODDatas.GetOpenint(underlying);
        }

        /// <summary>
        /// The change in percent of the previous day's; 0 when that is unknown.
        /// </summary>
        public static double GetCombinedOiChgPer(int underlying)
        {
            double prev = ExData.EODDatas.GetOpenint(underlying);
            return prev > 0 ? GetCombinedOiChg(underlying) * 100 / prev : 0;
        }
    }
}
