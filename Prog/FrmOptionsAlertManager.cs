/*
 * The option chain's alerts manager: the user's alerts on options, active and fired, with Remove.
 * Closing it clears the chain's reference, so its button opens a new one next time.
 */
using System.Windows.Forms;

namespace Prog
{
    public class FrmOptionsAlertManager : Form
    {
        public FrmOptionsAlertManager(Option owner)
        {
            Text = Strings.Strings.Get("OPTIONSALERTSMANAGER");
            Icon = Core.Res.Images.AppIcon;
            Size = new System.Drawing.Size(620, 300);
            Controls.Add(new Alertmanager.FrmIndicatorAlertMgr(true) { Dock = DockStyle.Fill });
            FormClosed += (s, e) => owner.frmOptionsAlertManager = null;
        }
    }
}
