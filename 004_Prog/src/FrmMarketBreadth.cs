/*
 * Market breadth: how many of an exchange's cash symbols stand in each %change band, drawn by
 * NewChartPanel and counted again as the feed brings their quotes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public class FrmMarketBreadth : WndFrame
    {
        private readonly ComboBox _exchange = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top, Name = "cmbExchange" };
        private readonly NewChartPanel _chart = new NewChartPanel(new BarValues()) { Dock = DockStyle.Fill, Name = "chart" };
        private List<int> _tokens = new List<int>();

        public FrmMarketBreadth()
        {
            CaptionText = Strings.Strings.Get("MARKETBREADTH");
            Size = new System.Drawing.Size(380, 210);
            _chart.BackColor = Core.Table.Themes.Color1;
            TableContainer.Controls.Add(_chart);
            TableContainer.Controls.Add(_exchange);
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                _exchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            _exchange.SelectedIndexChanged += (s, e) =>
            {
                _tokens = Symbols.Symbols.CashTokens(UC.GetMarketID(_exchange.Text)) ?? new List<int>();
                Count();
            };
            if (_exchange.Items.Count > 0) _exchange.SelectedIndex = 0;
            EventManager.Add("UpdateSymbol", OnUpdate);
        }

        private void OnUpdate(object token)
        {
            if (_tokens.Contains((int)token)) Count();
        }

        /// <summary>
        /// The band a %change falls in, by its range value: -14 below -12 ("<<"), 12 from +12 up
        /// (">>"), else the even value at or below it (-1.5 gives -2, 0 and 1.99 give 0).
        /// </summary>
        public static int Band(decimal changePc)
        {
            if (changePc < -12) return -14;
            if (changePc >= 12) return 12;
            return (int)Math.Floor(changePc / 2) * 2;
        }

        public static BarValues Counts(IEnumerable<decimal> changes)
        {
            var b = new BarValues();
            foreach (var band in changes.Select(Band))
            {
                switch (band)
                {
                    case -14: b.cm14++; break;
                    case -12: b.cm12++; break;
                    case -10: b.cm10++; break;
                    case -8: b.cm8++; break;
                    case -6: b.cm6++; break;
                    case -4: b.cm4++; break;
                    case -2: b.cm2++; break;
                    case 0: b.c0++; break;
                    case 2: b.c2++; break;
                    case 4: b.c4++; break;
                    case 6: b.c6++; break;
                    case 8: b.c8++; break;
                    case 10: b.c10++; break;
                    default: b.c12++; break;
                }
            }
            return b;
        }

        private void Count()
        {
            _chart.bv = Counts(_tokens.Select(t => decimal.Parse(Data.Symbol.Value(t, "SYMBOL_CHANGEPC"), CultureInfo.InvariantCulture)));
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSymbol", OnUpdate);
            base.OnHandleDestroyed(e);
        }
    }
}
