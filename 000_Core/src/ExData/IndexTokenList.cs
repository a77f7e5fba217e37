/*
 * The tokens of the market indices (the underlying of index options).
 */
namespace ExData
{
    public static class IndexTokenList
    {
        /// <summary>
        /// The index's token, or 0.
        /// </summary>
        public static int GetIdxToken(string name)
        {
            int token;
            return int.TryParse(Data.Index.Value(Data.Index.IndexPosition(name), "INDEX_TOKEN"), out token) ? token : 0;
        }
    }
}
