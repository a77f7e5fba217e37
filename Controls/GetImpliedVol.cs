/*
 * The implied volatility of an option against its underlying's live price.
 */
using System.Globalization;

namespace Controls
{
    public static class GetImpliedVol
    {
        public static double GetIV(int token)
        {
            int ul;
            int.TryParse(Symbols.Symbols.UnderLyingToken(token), out ul);
            return Prog.OptionVolatility.GetOptionVolatity(token, Prog.Helper.GetUnderlyingTokenPrice(ul).ToString(CultureInfo.InvariantCulture));
        }
    }
}
