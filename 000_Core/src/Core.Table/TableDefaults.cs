/*
 * The colours tables share.
 */
using System.Drawing;

namespace Core.Table
{
    public static class TableDefaults
    {
        public static readonly Color PriceLight = Color.FromArgb(0, 0, 160);
        public static readonly Color PriceDark = Color.FromArgb(255, 215, 0);
        public static readonly Color ChangeUpColor = Color.Green;
        public static readonly Color ChangeDownColor = Color.Red;
        public static readonly Font ItemsFont = new Font("Segoe UI", 8.25f);
        public static readonly Color ItemsColor = Color.Black;
    }
}
