/*
 * Sets an alert on the combined premium (call LTP + put LTP) of one strike of the option chain's
 * underlying and expiry: above or below a value. The premium shows live. Closing it clears the
 * chain's reference, so its button opens a new one next time.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Core;
using Prog.Alertmanager;

namespace Prog
{
    public class FrmOptionComboAlert : Form
    {
        private readonly Label lblPremium = new Label { Name = "lblPremium", AutoSize = true };
        private readonly ComboBox cboCondition = new ComboBox { Name = "cboCondition", Width = 70, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtValue = new TextBox { Name = "txtValue", Width = 80 };
        private readonly List<int> _tokens;
        private readonly string _title;

        public FrmOptionComboAlert(Option owner, string ticker, string strike, string expiry, string market)
        {
            float k;
            float.TryParse(strike, NumberStyles.Float, CultureInfo.InvariantCulture, out k);
            // The call first, then the put, of the strike and expiry.
            _tokens = Symbols.Symbols.UnderlyingOptions(owner._ulTok).Where(t => Symbols.Symbols.ExpDate(t) == expiry
                && float.Parse(Symbols.Symbols.StrikePrice(t), CultureInfo.InvariantCulture) == k).OrderBy(Symbols.Symbols.OPType).ToList();
            _title = ticker + " " + expiry + " " + strike + " CE+PE-" + market;
            Text = "Combo Alert: " + _title;
            Icon = Core.Res.Images.AppIcon;
            cboCondition.Items.AddRange(new object[] { "Above", "Below" });
            cboCondition.SelectedIndex = 0;
            var btnSet = new Button { Text = "Set Alert" };
            btnSet.Click += (s, e) => SetAlert();
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            flow.Controls.AddRange(new Control[] { new Label { Text = _title, AutoSize = true }, lblPremium, cboCondition, txtValue, btnSet });
            Controls.Add(flow);
            AcceptButton = btnSet;
            EventManager.Add("UpdateSymbol", ShowPremium);
            ShowPremium(null);
            FormClosed += (s, e) =>
            {
                EventManager.Remove("UpdateSymbol", ShowPremium);
                owner.FrmOptionComboAlert = null;
            };
        }

        /// <summary>
        /// The call's LTP plus the put's.
        /// </summary>
        private double Premium()
        {
            return _tokens.Sum(t => double.Parse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), CultureInfo.InvariantCulture));
        }

        private void ShowPremium(object token)
        {
            lblPremium.Text = "Combined premium: " + Premium().ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A strike without both a call and a put, or a value that is no number, is refused with a
        /// message; otherwise the alert is stored and the window closes.
        /// </summary>
        private void SetAlert()
        {
            double value;
            if (_tokens.Count != 2)
            {
                ConfirmBox.Show("Select a strike that has both a call and a put.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }
            if (!double.TryParse(txtValue.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                ConfirmBox.Show("Enter the alert's value.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }
            AlertStore.Add(new Alert { Tokens = _tokens, Field = "SYMBOL_TPRICE", Above = cboCondition.SelectedIndex == 0, Value = value, Title = _title });
            Close();
        }
    }
}
