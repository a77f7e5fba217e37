/*
 * The name other parts use for Core.Res.Images.
 */
using System.Drawing;

namespace Images
{
    public static class Images
    {
        public static Image Get(string key)
        {
            return Core.Res.Images.Get(key);
        }
    }
}
