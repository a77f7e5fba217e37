/*
 * The name other parts use for Core.Res.Strings.
 */
namespace Strings
{
    public static class Strings
    {
        public static string Get(string key)
        {
            return Core.Res.Strings.Get(key);
        }
    }
}
