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

        /// <summary>
        /// Joins the container, which disposes it with the screen.
        /// </summary>
        public CTableLayoutPanel(IContainer container)
        {
            container.Add(this);
        }
    }
}
