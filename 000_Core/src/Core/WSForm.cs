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

        /// <summary>
        /// Lets the workspace have the window set its title.
        /// </summary>
        internal void ApplyText()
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
