/*
 * The tokens of the indices by name.
 */
namespace ExData
{
    public static class IndexTokenList
    {
        /// <summary>
        /// The token of the index of that name in the symbol master, or 0.
        /// </summary>
        public static int GetIdxToken(string name)
        {
            for (var mid = 1; mid <= 3; mid++)
            {
                var token = Symbols.Symbols.Token(mid, name, "INDEX");
                if (token > 0) return token;
            }
            return 0;
        }
    }
}
