/*
 * Shows an announcement's XML page, fetched from its link, as text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Core;

namespace Anns
{
    public class AnnWebForm : Form
    {
        /// <summary>
        /// A monospaced, read-only box that fills the form and scrolls both ways, so the page keeps
        /// its layout.
        /// </summary>
        private readonly TextBox _text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font("Courier New", 9F), Name = "txtXml" };

        public AnnWebForm()
        {
            Text = Core.Res.Strings.Get("SYMBOLANNOUNCEMENT");
            Size = new Size(640, 400);
            Controls.Add(_text);
            // Putting the caret at the start with nothing selected keeps the text from opening
            // highlighted.
            Shown += (s, e) => _text.Select(0, 0);
        }

        public void LoadXmlAndDisplay(string link)
        {
            try
            {
                using (var wc = new CWC())
                    _text.Text = wc.DownloadString(link).Replace("\r\n", "\n").Replace("\n", "\r\n");
                // The title becomes the link only after a successful download.
                Text = link;
            }
            catch (Exception ex)
            {
                Logs.Write(ex, link);
                // On failure the error is logged with its link, and its message is shown in place
                // of the page.
                _text.Text = ex.Message;
            }
        }
    }
}
