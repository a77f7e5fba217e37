/*
 * The last bounds of each window by name, kept while the program runs, so a window opens again
 * where it was closed.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Core
{
    public static class WindowsBound
    {
        private static readonly Dictionary<string, Rectangle> Bounds = new Dictionary<string, Rectangle>();

        /// <summary>
        /// Rectangle.Empty when the window has not been closed yet.
        /// </summary>
        public static Rectangle Get(string name)
        {
            Rectangle bounds;
            return Bounds.TryGetValue(name, out bounds) ? bounds : Rectangle.Empty;
        }

        public static void Set(string name, Rectangle bounds)
        {
            Bounds[name] = bounds;
        }
    }
}
