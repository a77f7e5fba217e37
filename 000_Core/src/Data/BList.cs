/*
 * Releases the tokens a screen no longer shows from the feed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Data
{
    public static class BList
    {
        public static Task RemoveViewToken(List<int> tokens)
        {
            tokens.ToList().ForEach(Feed.Unsubscribe);
            return Task.CompletedTask;
        }

        public static Task RemoveTradeFnOToken(List<int> tokens)
        {
            return RemoveViewToken(tokens);
        }
    }
}
