/*
 * The option chain's variance: for one underlying and expiry ({underlying token, the expiry's option
 * tokens, expiry}), a row a strike with the call's and the put's LTP, previous close, change and
 * %change, kept live.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// Args holds {underlying token, the expiry's option token list, expiry}, read through A; Fill
    /// returns at once while Args is null, so an "UpdateSTS" event before the arguments arrive
    /// leaves the grid empty.
    /// </summary>
    public class FrmOptionVariance : WSForm
    {
        /// <summary>
        /// Kept in the order of the four headings each side gets, so field f lands in the side's
        /// first column plus f.
        /// </summary>
        private static readonly string[] Fields = { "SYMBOL_TPRICE", "SYMBOL_CLOSE", "SYMBOL_CHANGE", "SYMBOL_CHANGEPC" };
        private readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, RowHeadersVisible = false, AllowUserToAddRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public FrmOptionVariance()
        {
            Size = new Size(800, 400);
            Icon = Core.Res.Images.AppIcon;
            // Columns end up as 0 Strike, 1–4 the call's LTP, Prev Close, Chg, %Chg and 5–8 the
            // put's, the offsets Fill relies on.
            grid.Columns.Add("Strike", "Strike");
            foreach (var side in new[] { "Call", "Put" })
                foreach (var h in new[] { "LTP", "Prev Close", "Chg", "%Chg" })
                    grid.Columns.Add(side + h, side + " " + h);
            Controls.Add(grid);
            EventManager.Add("UpdateSTS", Fill);
            FormClosed += (s, e) =>
            {
                EventManager.Remove("UpdateSTS", Fill);
                // The cast needs Args, so a window closed before it got its arguments skips the
                // call.
                if (Args != null) WL.BList.RemoveTradeFnOToken((List<int>)A[1]);
            };
        }

        private object[] A
        {
            get { return (object[])Args; }
        }

        protected override void SetText()
        {
            Text = "Option Variance - " + Symbols.Symbols.Ticker((int)A[0]) + " " + A[2];
            Data.DataParseSnap.AddOnDemandFnOTokens((List<int>)A[1]);
            Fill(null);
        }

        public override bool Accept(object args)
        {
            var a = args as object[];
            // Matches on the underlying token and expiry only, by Equals on the boxed values;
            // false while this window has no Args or args is not an object[].
            return a != null && Args != null && a[0].Equals(A[0]) && a[2].Equals(A[2]);
        }

        /// <summary>
        /// A row a strike, ascending; a side the strike lacks stays empty.
        /// </summary>
        private void Fill(object o)
        {
            if (Args == null) return;
            // Grouping by the parsed strike puts a strike's call and put in one row: tokens 100
            // CE, 100 PE and 105 CE give two rows, 100 with both sides and 105 with the call only.
            var strikes = ((List<int>)A[1]).GroupBy(t => double.Parse(Symbols.Symbols.StrikePrice(t), CultureInfo.InvariantCulture)).OrderBy(g => g.Key).ToList();
            grid.RowCount = strikes.Count;
            // Any type other than "CE" goes to the put block: field 2 (SYMBOL_CHANGE) of a CE
            // token goes to column 1 + 2 = 3, of a PE token to 5 + 2 = 7.
            for (var r = 0; r < strikes.Count; r++)
            {
                grid.Rows[r].Cells[0].Value = strikes[r].Key.ToString(CultureInfo.InvariantCulture);
                foreach (var t in strikes[r])
                    for (var f = 0; f < Fields.Length; f++)
                        grid.Rows[r].Cells[(Symbols.Symbols.OPType(t) == "CE" ? 1 : 5) + f].Value = Data.Symbol.Value(t, Fields[f]);
            }
        }
    }
}
