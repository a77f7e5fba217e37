/*
 * The reference spot rates of currency pairs by token; the market has no currency symbols yet, so
 * it stays empty and their screens price from the last traded price.
 */
using System.Collections.Generic;

namespace Controls
{
    public static class RBIRate
    {
        public static readonly Dictionary<int, string> CurSpotPrice = new Dictionary<int, string>();
    }
}
