/*
 * Asks the feed for the quotes of derivative tokens a screen shows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Data
{
    public static class DataParseSnap
    {
        public static Task AddOnDemandFnOTokens(List<int> tokens)
        {
            tokens.ToList().ForEach(Feed.Subscribe);
            return Task.CompletedTask;
        }

        public static Task BestAddTokens(List<int> tokens)
        {
            return AddOnDemandFnOTokens(tokens);
        }
    }
}
