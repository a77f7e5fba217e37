/*
 * The colour theme: the program's original dark one (id 0).
 */
using System.Drawing;

namespace Core.Table
{
    public static class Themes
    {
        public static int CurrentThemeId()
        {
            return 0;
        }

        /// <summary>
        /// The windows' back colour.
        /// </summary>
        public static Color Color1
        {
            get { return Color.FromArgb(32, 32, 32); }
        }
    }
}
