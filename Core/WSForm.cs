/*
 * The program's window: it carries the arguments it was opened with, sets its own title, and says
 * whether it takes a new request instead of a new window being made.
 */
using System.Windows.Forms;

namespace Core
{
    public class WSForm : Form
    {
        public object Args { get; set; }

        protected virtual void SetText()
        {
        }

        internal void ShowText()
        {
            SetText();
        }

        public virtual bool Accept(object args)
        {
            return false;
        }

        public virtual bool Accept(IEventSource eventSrc)
        {
            return false;
        }
    }
}
