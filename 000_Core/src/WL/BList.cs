/*
 * Releases the subscriptions a screen took for the symbols it listed.
 */
using System.Collections.Generic;

namespace WL
{
    public static class BList
    {
        public static void RemoveTradeFnOToken(List<int> tokens)
        {
            Data.Feed.Release(tokens);
        }
    }
}
