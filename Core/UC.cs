/*
 * The signed-in user as the sign-in reply describes them: profile lines and the broker's markets in
 * the reply's order, each active or not for this user.
 */
using System.Collections.Generic;
using System.Linq;

namespace Core
{
    public static class UC
    {
        /// <summary>
        /// Label and value pairs, shown by My Profile.
        /// </summary>
        public static readonly List<string[]> Profile = new List<string[]>();

        private static readonly List<int> BrokerMarkets = new List<int>();
        private static readonly Dictionary<int, string> MarketNames = new Dictionary<int, string>();
        private static readonly HashSet<int> ActiveMarkets = new HashSet<int>();

        public static void Clear()
        {
            Profile.Clear();
            BrokerMarkets.Clear();
            MarketNames.Clear();
            ActiveMarkets.Clear();
        }

        public static void AddMarket(int id, string name, bool active)
        {
            BrokerMarkets.Add(id);
            MarketNames[id] = name;
            if (active) ActiveMarkets.Add(id);
        }

        public static int GetBrokerMktCount()
        {
            return BrokerMarkets.Count;
        }

        public static int GetBrokerMktID(int index)
        {
            return BrokerMarkets[index];
        }

        public static int GetActiveMktCount()
        {
            return BrokerMarkets.Count(ActiveMarkets.Contains);
        }

        /// <summary>
        /// The id of the index-th market the user may use, in the broker's order, or 0.
        /// </summary>
        public static int GetAciveMktID(int index)
        {
            return BrokerMarkets.Where(ActiveMarkets.Contains).ElementAtOrDefault(index);
        }

        public static string GetMarketName(int id)
        {
            string name;
            return MarketNames.TryGetValue(id, out name) ? name : "";
        }

        /// <summary>
        /// The id of the market of that name, or 0.
        /// </summary>
        public static int GetMarketID(string name)
        {
            return MarketNames.FirstOrDefault(p => p.Value == name).Key;
        }

        /// <summary>
        /// Whether the user may use the market.
        /// </summary>
        public static bool IsActiveMarket(int id)
        {
            return ActiveMarkets.Contains(id);
        }
    }
}
