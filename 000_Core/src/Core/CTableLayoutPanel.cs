/*
 * A table layout panel of the program's screens.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Core
{
    public class CTableLayoutPanel : TableLayoutPanel
    {
        public CTableLayoutPanel()
        {
        }

        public CTableLayoutPanel(IContainer container)
        {
            container.Add(this);
        }
    }
}
