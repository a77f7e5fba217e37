/*
 * An index's live values by its place in ExData.IndexTokenList: the feed's quote of its token
 * (INDEX_CURRENTVALUE is the quote's SYMBOL_TPRICE).
 */
namespace Data
{
    public static class Index
    {
        public static string Value(int pos, string field)
        {
            return Symbol.Value(ExData.IndexTokenList.Tokens[pos], field == "INDEX_CURRENTVALUE" ? "SYMBOL_TPRICE" : field.Replace("INDEX_", "SYMBOL_"));
        }
    }
}
