/*
 * Opens the program's windows by class name. An open window of the class that accepts the
 * arguments is brought to front; otherwise a new one is made: a WSForm as it is, a WndFrame inside
 * a plain WSForm host. A window's bounds are remembered under its name when it closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Core
{
    public class WorkSpace
    {
        public static readonly WorkSpace Manager = new WorkSpace();

        public WSForm Create(string name, object args, Rectangle bounds)
        {
            return Create(null, name, args, bounds);
        }

        /// <summary>
        /// The class is looked for among the program's, in the namespace where one is given.
        /// </summary>
        public WSForm Create(string nameSpace, string name, object args, Rectangle bounds)
        {
            var type = typeof(WorkSpace).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && (nameSpace == null || t.Namespace == nameSpace)
                && !t.IsAbstract && (typeof(WSForm).IsAssignableFrom(t) || typeof(WndFrame).IsAssignableFrom(t)));
            if (type == null)
            {
                AppLogs.Logs.Error("WorkSpace: no window class " + (nameSpace == null ? name : nameSpace + "." + name));
                return null;
            }
            foreach (var open in Application.OpenForms.OfType<WSForm>().ToArray())
            {
                if (!IsOf(open, type) || !open.Accept(args)) continue;
                open.Activate();
                open.BringToFront();
                return open;
            }
            var form = typeof(WSForm).IsAssignableFrom(type)
                ? (WSForm)Activator.CreateInstance(type)
                : Host((WndFrame)Activator.CreateInstance(type), name);
            form.Args = args;
            form.ShowText();
            if (bounds != Rectangle.Empty)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = bounds;
            }
            form.FormClosed += (s, e) => WindowsBound.Set(name, form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds);
            form.Show();
            return form;
        }

        /// <summary>
        /// True for a window of the class, or for a plain host of a frame of the class.
        /// </summary>
        private static bool IsOf(WSForm form, Type type)
        {
            if (form.GetType() == type) return true;
            return form.GetType() == typeof(WSForm) && form.Controls.Cast<Control>().Any(c => c.GetType() == type);
        }

        /// <summary>
        /// A plain window sized to the frame; its title is the frame's CaptionText, or the text of
        /// the window's name while that is empty.
        /// </summary>
        private static WSForm Host(WndFrame frame, string name)
        {
            var host = new WSForm { ClientSize = frame.Size };
            frame.Dock = DockStyle.Fill;
            host.Controls.Add(frame);
            EventHandler title = (s, e) => host.Text = frame.CaptionText == "" ? Core.Res.Strings.Get(name) : frame.CaptionText;
            title(frame, EventArgs.Empty);
            frame.CaptionTextChanged += title;
            return host;
        }
    }
}
