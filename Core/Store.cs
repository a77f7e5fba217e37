/*
 * Small values a screen keeps for the signed-in user between runs: one file a user beside the
 * watchlists, a line <key><TAB><value> each.
 */
using System.IO;
using System.Linq;

namespace Core
{
    public static class Store
    {
        private static string FilePath
        {
            get { return LoginManager.AllUsersPath + LoginManager.UserName + ".store"; }
        }

        /// <summary>
        /// "" when nothing is kept under the key.
        /// </summary>
        public static string Get(string key)
        {
            if (!File.Exists(FilePath)) return "";
            var line = File.ReadAllLines(FilePath).FirstOrDefault(l => l.StartsWith(key + "\t"));
            return line == null ? "" : line.Substring(key.Length + 1);
        }

        public static void Insert(string key, string value)
        {
            var lines = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Where(l => !l.StartsWith(key + "\t")).ToList() : new System.Collections.Generic.List<string>();
            lines.Add(key + "\t" + value);
            Directory.CreateDirectory(LoginManager.AllUsersPath);
            File.WriteAllLines(FilePath, lines);
        }
    }
}
