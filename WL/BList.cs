/*
 * Releases lists of symbols from the feed: each call drops one reference on every token of the
 * list, taken by Data.DataParseSnap. The list is copied, so the caller may clear it after the call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WL
{
    public static class BList
    {
        public static Task RemoveViewToken(IEnumerable<int> tokens)
        {
            Data.Feed.Release(tokens);
            return Task.CompletedTask;
        }

        public static Task RemoveTradeFnOToken(IEnumerable<int> tokens)
        {
            Data.Feed.Release(tokens);
            return Task.CompletedTask;
        }
    }
}
