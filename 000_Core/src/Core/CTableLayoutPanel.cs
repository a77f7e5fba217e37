/*
 * A table layout panel of the program's screens.
 */
using System.Windows.Forms;

namespace Core
{
    public class CTableLayoutPanel : TableLayoutPanel
    {
        public CTableLayoutPanel()
        {
        }

        public CTableLayoutPanel(System.ComponentModel.IContainer container)
        {
            container.Add(this);
        }
    }
}
