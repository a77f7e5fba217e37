/*
 * The colour theme of the screens: 0 dark, the program's original one. Nothing switches it.
 */
using System.Drawing;

namespace Core.Table
{
    public static class Themes
    {
        private static int _themeId;

        public static int CurrentThemeId()
        {
            return _themeId;
        }

        /// <summary>
        /// The window back colour of the theme.
        /// </summary>
        public static Color Color1
        {
            get { return _themeId == 0 ? Color.FromArgb(30, 30, 30) : Color.White; }
        }
    }
}
