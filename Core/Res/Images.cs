/*
 * The program's images by key. The art is not shipped: every key gives a blank placeholder.
 */
using System.Drawing;

namespace Core.Res
{
    public static class Images
    {
        public static readonly Icon AppIcon = new Icon(typeof(Images).Assembly.GetManifestResourceStream("AppIcon.ico"));

        public static Image Get(string key)
        {
            return new Bitmap(16, 16);
        }
    }
}
