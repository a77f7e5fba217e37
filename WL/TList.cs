/*
 * The symbols a screen is tracking: each added token holds one reference on its feed quote.
 */
namespace WL
{
    public static class TList
    {
        public static void AddToken(int token)
        {
            Data.Feed.AddRef(new[] { token });
        }

        public static void RemoveToken(int token)
        {
            Data.Feed.Release(new[] { token });
        }
    }
}
