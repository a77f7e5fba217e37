/*
 * A tool bar button: its image and text by key.
 */
using System.Windows.Forms;

namespace Core
{
    public class CToolButton : ToolStripButton
    {
        /// <summary>
        /// The event source is the window the button acts for; none is needed here.
        /// </summary>
        public CToolButton(string name, string textKey, IEventSource source)
        {
            Name = name;
            Text = ToolTipText = Core.Res.Strings.Get(textKey);
            Image = Core.Res.Images.Get(name);
            DisplayStyle = ToolStripItemDisplayStyle.Text;
        }
    }
}
