/*
 * A board meeting's XML document, fetched from its link and shown as text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public class BMWebForm : Form
    {
        private readonly TextBox _text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };

        public BMWebForm()
        {
            Text = "Board Meeting";
            Size = new Size(600, 400);
            Controls.Add(_text);
            Shown += (s, e) => _text.Select(0, 0);
        }

        public void LoadXmlAndDisplay(string url)
        {
            Text = "Board Meeting - " + url;
            try
            {
                using (var wc = new CWC())
                    _text.Text = wc.DownloadString(url).Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
            catch (Exception ex)
            {
                _text.Text = "The document could not be loaded: " + ex.Message;
            }
        }
    }
}
