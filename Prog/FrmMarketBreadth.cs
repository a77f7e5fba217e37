/*
 * Market breadth: how many of the chosen market's cash symbols stand in each %change band, drawn
 * by NewChartPanel and counted afresh whenever the feed brings a quote of one of them. The exchange
 * combo lists the user's markets among the broker's.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public class FrmMarketBreadth : WndFrame
    {
        private readonly ComboBox cbxch = new ComboBox { Name = "cbxch", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NewChartPanel chart = new NewChartPanel(new BarValues()) { Name = "chart", Dock = DockStyle.Fill };
        private HashSet<int> _tokens = new HashSet<int>();

        public FrmMarketBreadth()
        {
            CaptionText = Strings.Strings.Get("MARKETBREADTH");
            chart.BackColor = Core.Table.Themes.Color1;
            TableContainer.Controls.Add(chart);
            TableContainer.Controls.Add(cbxch);
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                if (UC.IsActiveMarket(UC.GetBrokerMktID(i)))
                    cbxch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            cbxch.SelectedIndexChanged += (s, e) => LoadMarket(UC.GetMarketID((string)cbxch.SelectedItem));
            EventManager.Add("UpdateSymbol", OnUpdateSymbol);
            if (cbxch.Items.Count > 0)
                cbxch.SelectedIndex = cbxch.Items.Count > LoginManager.SetDefaultExchangeID ? LoginManager.SetDefaultExchangeID : 0;
        }

        /// <summary>
        /// The band of a %change: 0 below -12, then one band each 2 % from [-12, -10) up to 13 from
        /// +12 on; a band takes its lower edge.
        /// </summary>
        public static int Band(double changePC)
        {
            return Math.Max(0, Math.Min(13, (int)Math.Floor((changePC + 14) / 2)));
        }

        private void LoadMarket(int mid)
        {
            WL.BList.RemoveViewToken(_tokens);
            _tokens = new HashSet<int>(Symbols.Symbols.CashTokens(mid) ?? new List<int>());
            Data.DataParseSnap.BestAddTokens(_tokens);
            Count();
        }

        private void OnUpdateSymbol(object token)
        {
            if (token is int t && _tokens.Contains(t)) Count();
        }

        /// <summary>
        /// A symbol whose first quote has not come counts at 0 %.
        /// </summary>
        private void Count()
        {
            var n = new int[14];
            foreach (var t in _tokens)
                n[Band(double.Parse(Data.Symbol.Value(t, "SYMBOL_CHANGEPC"), CultureInfo.InvariantCulture))]++;
            chart.bv = new BarValues
            {
                cm14 = n[0], cm12 = n[1], cm10 = n[2], cm8 = n[3], cm6 = n[4], cm4 = n[5], cm2 = n[6],
                c0 = n[7], c2 = n[8], c4 = n[9], c6 = n[10], c8 = n[11], c10 = n[12], c12 = n[13]
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                EventManager.Remove("UpdateSymbol", OnUpdateSymbol);
                WL.BList.RemoveViewToken(_tokens);
            }
            base.Dispose(disposing);
        }
    }
}
