/*
 * The announcements window: the day's announcements of every symbol, with their filter. One is
 * open at a time.
 */
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Anns
{
    public class FrmAnnouncements : WSForm
    {
        public FrmAnnouncements()
        {
            Text = Core.Res.Strings.Get("FrmAnnouncements");
            Size = new Size(640, 420);
            Controls.Add(new NewAnn { Dock = DockStyle.Fill });
        }

        public override bool Accept(object args)
        {
            return true;
        }
    }
}
