/*
 * End-of-day reports: the top gainers and losers of the last trading day among the chosen
 * exchange's cash symbols, by % change of the last close on the previous one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Controls
{
    public class EodReports : ReportTable
    {
        public const int TopCount = 5;
        private readonly ToolStripComboBox _exchange = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "cmbExchange" };

        public EodReports() : base("EOD Reports", null, "Report<", "Symbol<", "Close", "Prev Close", "%Chg")
        {
            ToolBarVisible = true;
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                if (UC.GetMarketName(UC.GetBrokerMktID(i)) != "MCX") _exchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            if (_exchange.Items.Count > 0) _exchange.SelectedIndex = 0;
            _exchange.SelectedIndexChanged += (s, e) => Reload();
            AddToolBarItems(new ToolStripItem[] { new ToolStripLabel("Exchange"), _exchange });
        }

        protected override string Page
        {
            get { return "eod.aspx?m=" + UC.GetMarketID(_exchange.Text); }
        }

        /// <summary>
        /// The reply's lines are token|close|previous close. Gainers (a rise) come first, the largest
        /// first, then losers (a fall), the largest fall first; TopCount of each.
        /// </summary>
        protected override List<string[]> Rows(string reply)
        {
            var inv = CultureInfo.InvariantCulture;
            var moves = base.Rows(reply).Select(f => new { Token = int.Parse(f[0]), Close = decimal.Parse(f[1], inv), Prev = decimal.Parse(f[2], inv) })
                .Where(m => m.Prev != 0).Select(m => new { m.Token, m.Close, m.Prev, Pc = (m.Close - m.Prev) * 100 / m.Prev }).ToList();
            return moves.Where(m => m.Pc > 0).OrderByDescending(m => m.Pc).Take(TopCount).Select(m => new { Kind = "Gainer", m })
                .Concat(moves.Where(m => m.Pc < 0).OrderBy(m => m.Pc).Take(TopCount).Select(m => new { Kind = "Loser", m }))
                .Select(x => new[] { x.Kind, Symbols.Symbols.Ticker(x.m.Token), x.m.Close.ToString("0.00", inv), x.m.Prev.ToString("0.00", inv), x.m.Pc.ToString("0.00", inv) })
                .ToList();
        }
    }
}
