/*
 * The flash data in a window of its own (the POPUP of Flash Data).
 */
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public class FrmNewFlash : WSForm
    {
        public FrmNewFlash()
        {
            Text = "Flash Data";
            ClientSize = new Size(900, 535);
            Controls.Add(new NewFlashData { Dock = DockStyle.Fill });
        }
    }
}
