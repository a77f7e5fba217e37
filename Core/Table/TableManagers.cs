/*
 * One TableManager per kind of table, made when first asked for.
 */
using System.Collections.Generic;

namespace Core.Table
{
    public static class TableManagers
    {
        private static readonly Dictionary<string, TableManager> Managers = new Dictionary<string, TableManager>();

        /// <summary>
        /// The manager of the tables that name no kind.
        /// </summary>
        public static TableManager Get()
        {
            return Get("");
        }

        public static TableManager Get(string key)
        {
            TableManager tm;
            if (!Managers.TryGetValue(key, out tm))
                Managers[key] = tm = new TableManager();
            return tm;
        }

    }
}
