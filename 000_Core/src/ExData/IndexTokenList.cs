/*
 * The indices of the symbol master (series INDEX), in master order; an index's place in the list is
 * its position for Data.Index.
 */
using System.Collections.Generic;
using System.Linq;

namespace ExData
{
    public static class IndexTokenList
    {
        public static List<int> Tokens
        {
            get { return Symbols.Symbols.TickerTokenList.Values.Where(t => Symbols.Symbols.Series(t) == "INDEX").ToList(); }
        }

        public static bool IsIndexAvailable(int token)
        {
            return Tokens.Contains(token);
        }

        public static int GetIndexPosition(int token)
        {
            return Tokens.IndexOf(token);
        }
    }
}
