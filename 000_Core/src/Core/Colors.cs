/*
 * The colour themes by name; Original is the program's own (dark) one, theme id 0.
 */
namespace Core
{
    public static class Colors
    {
        public enum ThemeId
        {
            Original,
            Light
        }
    }
}
