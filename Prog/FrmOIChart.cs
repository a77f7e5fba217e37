/*
 * The option chain's OI chart: for one underlying and expiry ({underlying token, mode, name, the
 * expiry's option tokens, expiry}), a bar pair per strike, the call's and the put's open interest,
 * kept live. FrmOptionChart shows the change in open interest the same way.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public class FrmOIChart : WSForm
    {
        protected readonly OptionChartPanel chart = new OptionChartPanel { Name = "chart" };

        public FrmOIChart()
        {
            Size = new Size(800, 420);
            Icon = Core.Res.Images.AppIcon;
            chart.Items.Add(new OptionChartPanel.Series { Name = "Call", Color = Color.FromArgb(0, 150, 0) });
            chart.Items.Add(new OptionChartPanel.Series { Name = "Put", Color = Color.FromArgb(200, 0, 0) });
            Controls.Add(chart);
            EventManager.Add("UpdateSTS", Fill);
            FormClosed += (s, e) =>
            {
                EventManager.Remove("UpdateSTS", Fill);
                if (Args != null) WL.BList.RemoveTradeFnOToken((List<int>)A[3]);
            };
        }

        /// <summary>
        /// The live field each bar shows.
        /// </summary>
        protected virtual string Field
        {
            get { return "SYMBOL_OI"; }
        }

        protected virtual string Title
        {
            get { return "OI Chart"; }
        }

        private object[] A
        {
            get { return (object[])Args; }
        }

        protected override void SetText()
        {
            Text = Title + " - " + A[2] + " " + A[4];
            Data.DataParseSnap.AddOnDemandFnOTokens((List<int>)A[3]);
            Fill(null);
        }

        /// <summary>
        /// The same underlying and expiry is this window.
        /// </summary>
        public override bool Accept(object args)
        {
            var a = args as object[];
            return a != null && Args != null && a[0].Equals(A[0]) && a[4].Equals(A[4]);
        }

        /// <summary>
        /// One point a strike, ascending, in each series: the call's value and the put's.
        /// </summary>
        private void Fill(object o)
        {
            if (Args == null) return;
            var strikes = ((List<int>)A[3]).GroupBy(t => double.Parse(Symbols.Symbols.StrikePrice(t), CultureInfo.InvariantCulture)).OrderBy(g => g.Key).ToList();
            chart.Labels.Clear();
            chart.Labels.AddRange(strikes.Select(g => g.Key.ToString(CultureInfo.InvariantCulture)));
            foreach (var s in chart.Items)
            {
                s.Values.Clear();
                // A strike without this side's option shows no bar.
                s.Values.AddRange(strikes.Select(g => g.Where(t => Symbols.Symbols.OPType(t) == (s.Name == "Call" ? "CE" : "PE"))
                    .Sum(t => double.Parse(Data.Symbol.Value(t, Field), CultureInfo.InvariantCulture))));
            }
            chart.Invalidate();
        }
    }
}
