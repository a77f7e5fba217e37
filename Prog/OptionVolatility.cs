/*
 * Black-Scholes prices of European options, and the implied volatility of an option's last
 * traded price found by inverting them.
 */
using System;
using System.Globalization;

namespace Prog
{
    public static class OptionVolatility
    {
        /// <summary>
        /// The implied volatility in percent of the option's LTP at the underlying's price, with
        /// its strike, the days to its expiry over 365 and LoginManager.InterestRate; 0 when it
        /// has no solution (no price, expired, or a price outside what any volatility gives).
        /// </summary>
        public static double GetOptionVolatity(int token, string underlyingPrice)
        {
            double s, k, ltp;
            DateTime expiry;
            if (!double.TryParse(underlyingPrice, NumberStyles.Float, CultureInfo.InvariantCulture, out s)
                || !double.TryParse(Symbols.Symbols.StrikePrice(token), NumberStyles.Float, CultureInfo.InvariantCulture, out k)
                || !double.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), NumberStyles.Float, CultureInfo.InvariantCulture, out ltp)
                || !DateTime.TryParseExact(Symbols.Symbols.ExpDate(token), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out expiry))
                return 0;
            var t = (expiry - DateTime.Today).TotalDays / 365;
            var call = Symbols.Symbols.OPType(token).StartsWith("C");
            if (s <= 0 || k <= 0 || ltp <= 0 || t <= 0) return 0;
            double lo = 0.001, hi = 5;
            var r = Core.LoginManager.InterestRate;
            if (ltp < Price(call, s, k, t, r, lo) || ltp > Price(call, s, k, t, r, hi)) return 0;
            // The price grows with the volatility: halve the bracket until it is a hundredth of a percent.
            while (hi - lo > 1e-6)
            {
                var mid = (lo + hi) / 2;
                if (Price(call, s, k, t, r, mid) < ltp) lo = mid;
                else hi = mid;
            }
            return (lo + hi) / 2 * 100;
        }

        /// <summary>
        /// The Black-Scholes price of a call or put at price s, strike k, t years, rate r and
        /// volatility sigma (yearly fractions).
        /// </summary>
        public static double Price(bool call, double s, double k, double t, double r, double sigma)
        {
            var d1 = (Math.Log(s / k) + (r + sigma * sigma / 2) * t) / (sigma * Math.Sqrt(t));
            var d2 = d1 - sigma * Math.Sqrt(t);
            return call ? s * N(d1) - k * Math.Exp(-r * t) * N(d2) : k * Math.Exp(-r * t) * N(-d2) - s * N(-d1);
        }

        /// <summary>
        /// The standard normal distribution function (Abramowitz-Stegun 7.1.26 for erf).
        /// </summary>
        private static double N(double x)
        {
            var z = Math.Abs(x) / Math.Sqrt(2);
            var u = 1 / (1 + 0.3275911 * z);
            var erf = 1 - ((((1.061405429 * u - 1.453152027) * u + 1.421413741) * u - 0.284496736) * u + 0.254829592) * u * Math.Exp(-z * z);
            return x >= 0 ? (1 + erf) / 2 : (1 - erf) / 2;
        }
    }
}
