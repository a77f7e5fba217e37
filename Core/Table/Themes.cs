/*
 * The screens' colour theme: 0 is the dark theme, the program's own; nothing switches it.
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
        /// The window back colour of the theme.
        /// </summary>
        public static Color Color1
        {
            get { return CurrentThemeId() == 1 ? Color.White : Color.Black; }
        }
    }
}
