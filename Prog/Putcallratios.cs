/*
 * The put/call ratio of a set of tokens: the puts' total over the calls' total of a live field.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Prog
{
    public class Putcallratios
    {
        /// <summary>
        /// param "volume" sums SYMBOL_TOTVOL, "oi" SYMBOL_OI (any case); tokens that are no option
        /// (the underlying) are left out. 0 when the calls' total is 0.
        /// </summary>
        public double OptionchainDisplayPutCallRatiolist(List<int> tokens, string param)
        {
            var field = param.ToLower() == "oi" ? "SYMBOL_OI" : "SYMBOL_TOTVOL";
            double calls = 0, puts = 0;
            foreach (var t in tokens)
            {
                double v;
                double.TryParse(Data.Symbol.Value(t, field), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
                var type = Symbols.Symbols.OPType(t);
                if (type.StartsWith("C")) calls += v;
                else if (type.StartsWith("P")) puts += v;
            }
            return calls == 0 ? 0 : puts / calls;
        }
    }
}
