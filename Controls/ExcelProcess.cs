/*
 * A table to Excel through the clipboard: its rows as tab-separated text (Copy), or as RTD
 * formulas that the program's RTD server keeps live in Excel (Link), each cell naming the
 * column's field as topic and the row's symbol as item: <token>_0 for a symbol, <index name>_1
 * for an index. Also the combined futures open-interest figures that tables and RTD show, and the
 * static figures of a symbol from its close history (a data server reply line is <yyyyMMdd>|<close>).
 */
using System;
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
        private const string RtdServer = "IXDEVIK.RTDServer";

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
    
        private static readonly Dictionary<int, List<KeyValuePair<DateTime, double>>> Closes = new Dictionary<int, List<KeyValuePair<DateTime, double>>>();

        /// <summary>
        /// Returns in percent over 5 days, a month, a year and since the year's start, the 52-week
        /// low and high close, the option type and the 5-day average volume: "NA" where the history
        /// does not reach back or the data server keeps no such figure (ISIN, previous open).
        /// </summary>
        public static string GetStaticValues(string topic, int token)
        {
            var h = History(token);
            if (topic.ToLower() == "optiontype")
                return Symbols.Symbols.OPType(token) == "" ? "NA" : Symbols.Symbols.OPType(token);
            if (topic.ToLower() == "5days_avg_vol")
                return SecCmenu.AvgVolume(token) > 0 ? SecCmenu.AvgVolume(token).ToString(CultureInfo.InvariantCulture) : "NA";
            if (h.Count == 0) return "NA";
            var last = h[h.Count - 1];
            Func<DateTime, double> closeAt = d => d < h[0].Key ? double.NaN : h.Last(c => c.Key <= d).Value;
            double v;
            switch (topic.ToLower())
            {
                case "day_five_ret": v = h.Count > 5 ? last.Value / h[h.Count - 6].Value : double.NaN; break;
                case "mon_one_ret": v = last.Value / closeAt(last.Key.AddMonths(-1)); break;
                case "one_yer_ret": v = last.Value / closeAt(last.Key.AddYears(-1)); break;
                case "yer_todate_ret": v = last.Value / closeAt(new DateTime(last.Key.Year - 1, 12, 31)); break;
                case "blbrplow":
                case "sblbrphigh":
                    if (h[0].Key > last.Key.AddYears(-1)) return "NA";
                    var year = h.Where(c => c.Key > last.Key.AddYears(-1)).Select(c => c.Value);
                    return (topic.ToLower() == "blbrplow" ? year.Min() : year.Max()).ToString("0.00", CultureInfo.InvariantCulture);
                default: return "NA";
            }
            return double.IsNaN(v) ? "NA" : ((v - 1) * 100).ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static List<KeyValuePair<DateTime, double>> History(int token)
        {
            lock (Closes)
            {
                List<KeyValuePair<DateTime, double>> h;
                if (Closes.TryGetValue(token, out h)) return h;
                try
                {
                    using (var wc = new Core.CWC())
                        h = wc.DownloadString("https://" + Core.LoginManager.DataServerIP + "/dataservice/closes.aspx?t=" + token).Split('\n')
                            .Select(l => l.Split('|')).Where(f => f.Length == 2)
                            .Select(f => new KeyValuePair<DateTime, double>(DateTime.ParseExact(f[0], "yyyyMMdd", CultureInfo.InvariantCulture), double.Parse(f[1], CultureInfo.InvariantCulture))).ToList();
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex);
                    return new List<KeyValuePair<DateTime, double>>();
                }
                return Closes[token] = h;
            }
        }
    }
}
