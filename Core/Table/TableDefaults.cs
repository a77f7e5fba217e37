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
        /// <summary>
        /// Cell fills of a price that has risen to, or fallen to, a level.
        /// </summary>
        public static readonly Color TickUp = Color.FromArgb(153, 230, 153);
        public static readonly Color TickDown = Color.FromArgb(255, 170, 170);
        public static readonly Color BidLight = Color.FromArgb(0, 0, 200);
        public static readonly Color BidDark = Color.FromArgb(100, 180, 255);
        public static readonly Color AskLight = Color.FromArgb(200, 0, 0);
        public static readonly Color AskDark = Color.FromArgb(255, 110, 110);
        public static readonly Font ItemsFont = new Font("Arial", 8.25F, FontStyle.Regular);
        public static readonly Color WatchlistControlTextcolor = Color.FromArgb(21, 66, 139);

        /// <summary>
        /// The text colour of table items in the current theme.
        /// </summary>
        public static Color ItemsColor
        {
            get { return Themes.CurrentThemeId() == 0 ? Color.White : Color.Black; }
        }
    }
}
