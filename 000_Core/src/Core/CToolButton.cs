/*
 * A tool bar button of the program's screens: its name, its image by that name, and its text by
 * key as the tool tip.
 */
using System.Windows.Forms;

namespace Core
{
    public class CToolButton : ToolStripButton
    {
        public readonly IEventSource EventSource;

        public CToolButton(string name, string textKey, IEventSource eventSource)
        {
            Name = name;
            Image = Res.Images.Get(name);
            Text = ToolTipText = Res.Strings.Get(textKey);
            DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            EventSource = eventSource;
        }
    }
}
