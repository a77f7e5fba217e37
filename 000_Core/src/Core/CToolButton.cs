/*
 * A tool bar button named by its id, showing the text of its key.
 */
using System.Windows.Forms;

namespace Core
{
    public class CToolButton : ToolStripButton
    {
        public readonly IEventSource EventSource;

        public CToolButton(string id, string text, IEventSource eventSource)
        {
            Name = id;
            Text = Core.Res.Strings.Get(text);
            EventSource = eventSource;
        }
    }
}
