/*
 * A board meeting's XML document, fetched from its link in the background and shown as text.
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
            var wc = new CWC();
            // The handler disposes the client, then shows either the error message or the text.
            // Existing CRLF pairs are first collapsed to LF so they are not doubled, then every LF
            // becomes CRLF, which the TextBox needs to break lines: "a\r\nb\nc" becomes
            // "a\r\nb\r\nc".
            wc.DownloadStringCompleted += (s, e) =>
            {
                wc.Dispose();
                _text.Text = e.Error != null ? "The document could not be loaded: " + e.Error.Message : e.Result.Replace("\r\n", "\n").Replace("\n", "\r\n");
                _text.Select(0, 0);
            };
            wc.DownloadStringAsync(new Uri(url));
        }
    }
}
