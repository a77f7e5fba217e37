/*
 * A search box: a text box with a grey hint while it is empty; every change of the text (and
 * Enter) raises SearchTriggered with the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    public class SearchBarControl : UserControl
    {
        private readonly TextBox _text = new TextBox { BorderStyle = BorderStyle.FixedSingle, Dock = DockStyle.Fill, Name = "txtSearch" };
        private readonly Label _hint = new Label { ForeColor = Color.Gray, BackColor = SystemColors.Window, AutoSize = true, Location = new Point(3, 3) };

        public event EventHandler<string> SearchTriggered;

        public SearchBarControl()
        {
            _hint.Click += (s, e) => _text.Focus();
            Controls.Add(_hint);
            Controls.Add(_text);
            _hint.BringToFront();
            _text.TextChanged += (s, e) => { _hint.Visible = _text.Text == ""; Trigger(); };
            _text.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Trigger(); };
        }

        public string PlaceholderText
        {
            get { return _hint.Text; }
            set { _hint.Text = value; }
        }

        public override string Text
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }

        private void Trigger()
        {
            if (SearchTriggered != null) SearchTriggered(this, _text.Text);
        }
    }
}
