/*
 * Subscribes lists of symbols to the feed: each call takes one reference on every token of the
 * list, released by WL.BList. The list is copied, so the caller may clear it after the call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Data
{
    public static class DataParseSnap
    {
        public static Task AddOnDemandFnOTokens(IEnumerable<int> tokens)
        {
            Feed.AddRef(tokens);
            return Task.CompletedTask;
        }

        public static Task BestAddTokens(IEnumerable<int> tokens)
        {
            Feed.AddRef(tokens);
            return Task.CompletedTask;
        }
    }
}
