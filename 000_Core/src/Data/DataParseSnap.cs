/*
 * Subscriptions of the symbols a screen lists, on demand.
 */
using System.Collections.Generic;

namespace Data
{
    public static class DataParseSnap
    {
        public static void AddOnDemandFnOTokens(List<int> tokens)
        {
            Feed.AddRef(tokens);
        }
    }
}
