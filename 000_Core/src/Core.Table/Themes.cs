/*
 * The program's colour theme: 0 dark (the program's own), 1 light. Nothing switches it.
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
            get { return _themeId == 0 ? Color.Black : Color.White; }
        }
    }
}
