/*
 * The program's texts by key.
 */
using System.Collections.Generic;

namespace Core.Res
{
    public static class Strings
    {
        private static readonly Dictionary<string, string> Table = new Dictionary<string, string>
        {
            { "CHANGEPASSWORD", "Change Password" },
        };

        /// <summary>
        /// An unknown key gives the key itself.
        /// </summary>
        public static string Get(string key)
        {
            string text;
            return Table.TryGetValue(key, out text) ? text : key;
        }
    }
}
