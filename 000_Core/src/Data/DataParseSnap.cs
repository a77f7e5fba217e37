/*
 * Subscribes lists of symbols to the live feed.
 */
using System.Collections.Generic;

namespace Data
{
    public static class DataParseSnap
    {
        public static void AddOnDemandFnOTokens(List<int> tokens)
        {
            foreach (var t in tokens.ToArray()) Feed.Subscribe(t);
        }

        public static void BestAddTokens(List<int> tokens)
        {
            AddOnDemandFnOTokens(tokens);
        }
    }
}
