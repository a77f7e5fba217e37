/*
 * The colour themes by name, numbered as Core.Table.Themes numbers them.
 */
namespace Core.Colors
{
    public enum ThemeId
    {
        Original,
        Light
    }
}
