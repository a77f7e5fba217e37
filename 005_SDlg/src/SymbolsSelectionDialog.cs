/*
 * Lets the user pick one symbol of the master: a filter box above the list of every symbol (market,
 * ticker, series or instrument, expiry, strike, option type). OK takes the selected one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace SDlg
{
    public class SymbolsSelectionDialog : Form
    {
        private readonly TextBox txtFilter = new TextBox { Dock = DockStyle.Top };
        private readonly ListBox lstSymbols = new ListBox { Dock = DockStyle.Fill, Height = 300 };
        private int[] _tokens = new int[0];

        public int Token { get; private set; }

        public string TickerName
        {
            get { return Symbols.Symbols.Ticker(Token); }
        }

        /// <summary>
        /// A new dialog; singleSelect is what every caller asks for.
        /// </summary>
        public static SymbolsSelectionDialog Instance(bool singleSelect)
        {
            return new SymbolsSelectionDialog();
        }

        private SymbolsSelectionDialog()
        {
            Text = "Select Symbol";
            Icon = Core.Res.Images.AppIcon;
            StartPosition = FormStartPosition.CenterParent;
            Width = 420;
            Height = 400;
            var btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom };
            btnOK.Click += (s, e) =>
            {
                if (lstSymbols.SelectedIndex < 0) return;
                Token = _tokens[lstSymbols.SelectedIndex];
                DialogResult = DialogResult.OK;
            };
            lstSymbols.DoubleClick += (s, e) => btnOK.PerformClick();
            txtFilter.TextChanged += (s, e) => Fill();
            Controls.Add(lstSymbols);
            Controls.Add(txtFilter);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            Fill();
        }

        private static string Line(int t)
        {
            return string.Join(" ", Symbols.Symbols.MarketName(t), Symbols.Symbols.Ticker(t), Symbols.Symbols.GetInstrumentName(t),
                Symbols.Symbols.ExpDate(t), Symbols.Symbols.StrikePrice(t), Symbols.Symbols.OPType(t)).Trim();
        }

        private void Fill()
        {
            var filter = txtFilter.Text.Trim().ToUpper();
            _tokens = Symbols.Symbols.AllTokens.Where(t => Line(t).ToUpper().Contains(filter)).ToArray();
            lstSymbols.DataSource = _tokens.Select(Line).ToList();
        }
    }
}
