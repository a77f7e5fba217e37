/*
 * The signed-in user's watchlists, kept in a file of the user's under AllUsersPath: a line a
 * watchlist, <name><TAB><token>,<token>,...
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core;

namespace WL
{
    public static class WList
    {
        /// <summary>
        /// The interest rates the broker sends (the second is the yearly rate in percent), or null.
        /// </summary>
        public static string[] dyninterestrate;

        private static string FilePath
        {
            get { return LoginManager.AllUsersPath + LoginManager.UserName + ".wl"; }
        }

        private static Dictionary<string, List<int>> Read()
        {
            var lists = new Dictionary<string, List<int>>();
            if (!File.Exists(FilePath)) return lists;
            foreach (var f in File.ReadAllLines(FilePath).Select(l => l.Split('\t')))
                lists[f[0]] = f[1] == "" ? new List<int>() : f[1].Split(',').Select(int.Parse).ToList();
            return lists;
        }

        public static string[] GetWL()
        {
            return Read().Keys.ToArray();
        }

        /// <summary>
        /// The watchlist's tokens, or null when there is none of that name.
        /// </summary>
        public static List<int> GetWLItems(string name)
        {
            List<int> items;
            return Read().TryGetValue(name, out items) ? items : null;
        }

        /// <summary>
        /// Inserts the tokens the watchlist does not hold yet at the index, making the watchlist when
        /// there is none of that name.
        /// </summary>
        public static void AddWLItems(string name, List<int> tokens, int index)
        {
            var lists = Read();
            List<int> items;
            if (!lists.TryGetValue(name, out items)) lists[name] = items = new List<int>();
            items.InsertRange(index, tokens.Distinct().Where(t => !items.Contains(t)).ToList());
            Directory.CreateDirectory(LoginManager.AllUsersPath);
            File.WriteAllLines(FilePath, lists.Select(p => p.Key + "\t" + string.Join(",", p.Value)));
        }
    }
}
