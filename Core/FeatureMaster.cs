/*
 * The features the sign-in reply grants to the user, and the limits it sets.
 */
using System.Collections.Generic;

namespace Core
{
    public static class FeatureMaster
    {
        private static readonly HashSet<string> Granted = new HashSet<string>();

        /// <summary>
        /// The most symbols a list may hold to be offered.
        /// </summary>
        public static int TotalSymbol;

        /// <summary>
        /// The detailed quote windows open.
        /// </summary>
        public static int DQCount;

        /// <summary>
        /// The most symbol windows (Symbol R&S) the user may have open, and how many are open.
        /// </summary>
        public static int TotalDetailQuote;
        public static int RSCount;

        /// <summary>
        /// Help links by menu key, from the sign-in reply.
        /// </summary>
        public static readonly Dictionary<string, string> MenuLinks = new Dictionary<string, string>();

        public static void Grant(IEnumerable<string> features)
        {
            Granted.Clear();
            Granted.UnionWith(features);
        }

        /// <summary>
        /// Whether the feature is granted, telling the user nothing.
        /// </summary>
        public static bool AcceptedSilent(string feature)
        {
            return Granted.Contains(feature);
        }

        /// <summary>
        /// Whether the feature is granted; when it is not, the user is told so.
        /// </summary>
        public static bool Accepted(string feature)
        {
            if (Granted.Contains(feature)) return true;
            ConfirmBox.Show("This feature is not enabled for you.\r\nPlease contact your administrator.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
            return false;
        }
    }
}
