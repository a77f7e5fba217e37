/*
 * A table layout panel of the program's screens; made by a designer, it joins its container.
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
