/*
 * The column widths a user set in the tables of one kind, kept while the program runs, so a new
 * table of that kind opens with them.
 */
using System.Collections.Generic;

namespace Core.Table
{
    public class TableManager
    {
        private readonly Dictionary<string, int> _widths = new Dictionary<string, int>();

        /// <summary>
        /// The width set for the column, else the given one.
        /// </summary>
        public int Width(string columnId, int width)
        {
            int set;
            return _widths.TryGetValue(columnId, out set) ? set : width;
        }

        public void SetWidth(string columnId, int width)
        {
            _widths[columnId] = width;
        }
    }
}
