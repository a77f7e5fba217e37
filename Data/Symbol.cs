/*
 * A symbol's live values by field name (SYMBOL_TPRICE, SYMBOL_CHANGEPC, …) as invariant-culture
 * text; asking for a symbol subscribes it to the feed.
 */
namespace Data
{
    public static class Symbol
    {
        /// <summary>
        /// "0.00" until the symbol's first quote has come.
        /// </summary>
        public static string Value(int token, string field)
        {
            Feed.Subscribe(token);
            return Feed.Get(token, field) ?? "0.00";
        }
    }
}
