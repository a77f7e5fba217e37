/*
 * Gives back the feed subscriptions a window took. The feed keeps a symbol once subscribed (it has
 * no counts of who asked), so giving back leaves it subscribed.
 */
using System.Collections.Generic;

namespace Data
{
    public static class BList
    {
        public static void RemoveTradeFnOToken(List<int> tokens)
        {
        }
    }
}
