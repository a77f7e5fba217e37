/*
 * A symbol's market by price (best bid and ask, in its quote): a reference keeps its quote coming.
 */
namespace Data
{
    public static class MBP
    {
        public static void AddRef(int token)
        {
            Feed.AddRef(new[] { token });
        }

        public static void ReleaseRef(int token)
        {
            Feed.Release(new[] { token });
        }

        /// <summary>
        /// The date of the symbol's last quote (dd-MM-yyyy), or "" before its first quote.
        /// </summary>
        public static string LastUpdateDate(int token)
        {
            return Feed.Get(token, "SYMBOL_DATE") ?? "";
        }
    }
}
