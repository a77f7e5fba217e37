/*
 * A symbol's latest announcements from the data server; Args is its token. A window a symbol.
 */
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Anns
{
    public class FrmSymAnnouncements : WSForm
    {
        protected override void SetText()
        {
            var token = (int)Args;
            Text = Core.Res.Strings.Get("SYMBOLANNOUNCEMENT") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
            Size = new Size(640, 420);
            Controls.Add(new NewAnn(token, true) { Dock = DockStyle.Fill });
        }

        public override bool Accept(object args)
        {
            return Equals(args, Args);
        }
    }
}
