/*
 * The features the sign-in reply grants to the user, and the limits it sets.
 */
using System.Collections.Generic;

namespace Core
{
    public static class FeatureMaster
    {
        private static readonly HashSet<string> Granted = new HashSet<string>();

        public static void Grant(IEnumerable<string> features)
        {
            Granted.Clear();
            Granted.UnionWith(features);
        }
    }
}
