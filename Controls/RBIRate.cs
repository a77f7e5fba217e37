/*
 * The reference rates of currencies: the spot price of a currency symbol by token, as text.
 */
using System.Collections.Generic;

namespace Controls
{
    public static class RBIRate
    {
        public static readonly Dictionary<int, string> CurSpotPrice = new Dictionary<int, string>();
    }
}
