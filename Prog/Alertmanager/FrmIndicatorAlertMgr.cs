/*
 * The user's alerts as a list (symbol, field, condition, value, Active or Fired) with Remove; the
 * indicator alert manager also adds alerts on a symbol's LTP, %change or volume above or below a
 * value. The option alerts manager shows only the alerts on options, without the Add row.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Prog.Alertmanager
{
    /// <summary>
    /// Shows AlertStore.Alerts in a list view and rebuilds it on every Changed event. With
    /// optionsOnly true, the list keeps only alerts on options and the Add row is left out; Remove
    /// is shown in both cases.
    /// </summary>
    public class FrmIndicatorAlertMgr : UserControl
    {
        /// <summary>
        /// Each pair is a display name and the feed field the alert stores. The combo box items are
        /// added from this array in order, so cboField.SelectedIndex picks the row directly. Fill
        /// maps a stored field back to its display name and shows the raw field when no row
        /// matches.
        /// </summary>
        private static readonly string[][] Fields = { new[] { "LTP", "SYMBOL_TPRICE" }, new[] { "%Change", "SYMBOL_CHANGEPC" }, new[] { "Volume", "SYMBOL_TOTVOL" } };
        private readonly ListView lstAlerts = new ListView { Name = "lstAlerts", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false };
        private readonly TextBox txtSymbol = new TextBox { Name = "txtSymbol", Width = 160, AutoCompleteMode = AutoCompleteMode.SuggestAppend, AutoCompleteSource = AutoCompleteSource.CustomSource };
        private readonly ComboBox cboField = new ComboBox { Name = "cboField", Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cboCondition = new ComboBox { Name = "cboCondition", Width = 70, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtValue = new TextBox { Name = "txtValue", Width = 80 };
        private readonly bool _optionsOnly;

        public FrmIndicatorAlertMgr() : this(false)
        {
        }

        public FrmIndicatorAlertMgr(bool optionsOnly)
        {
            _optionsOnly = optionsOnly;
            foreach (var c in new[] { "Symbol", "Field", "Condition", "Value", "Status" })
                lstAlerts.Columns.Add(c, c == "Symbol" ? 220 : 80);
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            if (!optionsOnly)
            {
                // The suggestions are the same keys AddAlert looks up, so a picked suggestion is
                // always accepted.
                txtSymbol.AutoCompleteCustomSource.AddRange(Symbols.Symbols.TickerTokenList.Keys.ToArray());
                cboField.Items.AddRange(Fields.Select(f => f[0]).ToArray());
                cboCondition.Items.AddRange(new object[] { "Above", "Below" });
                // Both combo boxes start on their first item (LTP, Above), so AddAlert never reads
                // a SelectedIndex of -1.
                cboField.SelectedIndex = cboCondition.SelectedIndex = 0;
                var btnAdd = new Button { Text = "Add" };
                btnAdd.Click += (s, e) => AddAlert();
                bar.Controls.AddRange(new Control[] { txtSymbol, cboField, cboCondition, txtValue, btnAdd });
            }
            var btnRemove = new Button { Text = "Remove" };
            // Tag holds the Alert object taken from AlertStore.Alerts, so Remove finds it by
            // reference. The store then saves and raises Changed, and Fill redraws the list.
            btnRemove.Click += (s, e) =>
            {
                if (lstAlerts.SelectedItems.Count > 0) AlertStore.Remove((Alert)lstAlerts.SelectedItems[0].Tag);
            };
            bar.Controls.Add(btnRemove);
            Controls.Add(lstAlerts);
            Controls.Add(bar);
            // The event is static, so it keeps a reference to this control until Dispose
            // unsubscribes.
            AlertStore.Changed += Fill;
            Fill();
        }

        /// <summary>
        /// Adds the alert the Add row describes; an unknown symbol or a value that is no number is
        /// refused with a message.
        /// </summary>
        private void AddAlert()
        {
            int token;
            double value;
            // The lookup key is the trimmed, upper-cased text, so " abc.eq-nse " is looked up as
            // "ABC.EQ-NSE".
            if (!Symbols.Symbols.TickerTokenList.TryGetValue(txtSymbol.Text.Trim().ToUpper(), out token))
            {
                ConfirmBox.Show("Enter a symbol as TICKER.SERIES-MARKET.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }
            // The value is parsed with the invariant culture and NumberStyles.Float: "1.5" and
            // "2e3" parse, but "1,5" and "1,234" are refused.
            if (!double.TryParse(txtValue.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                ConfirmBox.Show("Enter the alert's value.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }
            // Index 0 of cboCondition means Above. The title is the upper-cased symbol followed by
            // the field's display name. Add saves and raises Changed, which refills the list
            // before txtValue is cleared.
            AlertStore.Add(new Alert
            {
                Tokens = new System.Collections.Generic.List<int> { token }, Field = Fields[cboField.SelectedIndex][1],
                Above = cboCondition.SelectedIndex == 0, Value = value, Title = txtSymbol.Text.Trim().ToUpper() + " " + cboField.Text
            });
            txtValue.Clear();
        }

        private void Fill()
        {
            // Returns without touching the list view once the control is disposed.
            if (IsDisposed) return;
            lstAlerts.Items.Clear();
            // In options-only mode an alert is kept only when every one of its tokens has a
            // non-empty OPType, so a combined call-and-put alert qualifies.
            foreach (var a in AlertStore.Alerts.Where(a => !_optionsOnly || a.Tokens.All(t => Symbols.Symbols.OPType(t) != "")))
                lstAlerts.Items.Add(new ListViewItem(new[] { a.Title, Fields.Where(f => f[1] == a.Field).Select(f => f[0]).FirstOrDefault() ?? a.Field,
                    a.Above ? "Above" : "Below", a.Value.ToString(CultureInfo.InvariantCulture), a.Fired ? "Fired" : "Active" }) { Tag = a });
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes before the base dispose, so later saves no longer call Fill on this
            // control.
            AlertStore.Changed -= Fill;
            base.Dispose(disposing);
        }
    }
}
