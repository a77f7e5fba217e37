/*
 * The implied volatility of an option: the Black-Scholes volatility (no interest, no dividend) at
 * which the option's model price equals its last price.
 */
using System;
using System.Globalization;

namespace Controls
{
    public static class OptionVolatility
    {
        /// <summary>
        /// In percent a year; 0 when the price, strike, expiry or underlying price gives none.
        /// </summary>
        public static double GetOptionVolatity(int token, string underlyingPrice)
        {
            double s, k, p;
            DateTime exp;
            if (!double.TryParse(underlyingPrice, NumberStyles.Float, CultureInfo.InvariantCulture, out s)
                || !double.TryParse(Symbols.Symbols.StrikePrice(token), NumberStyles.Float, CultureInfo.InvariantCulture, out k)
                || !double.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), NumberStyles.Float, CultureInfo.InvariantCulture, out p)
                || !DateTime.TryParseExact(Symbols.Symbols.ExpDate(token), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out exp))
                return 0;
            double t = (exp.AddHours(15.5) - DateTime.Now).TotalDays / 365;
            bool call = Symbols.Symbols.OPType(token) == "CE";
            if (s <= 0 || k <= 0 || t <= 0 || p <= Math.Max(0, call ? s - k : k - s)) return 0;
            double lo = 0.0001, hi = 5;
            for (int i = 0; i < 100; i++)
            {
                double v = (lo + hi) / 2;
                if (Price(call, s, k, t, v) > p) hi = v; else lo = v;
            }
            return (lo + hi) / 2 * 100;
        }

        public static double Price(bool call, double s, double k, double t, double v)
        {
            double d1 = (Math.Log(s / k) + v * v * t / 2) / (v * Math.Sqrt(t)), d2 = d1 - v * Math.Sqrt(t);
            return call ? s * N(d1) - k * N(d2) : k * N(-d2) - s * N(-d1);
        }

        /// <summary>
        /// The standard normal distribution (Abramowitz and Stegun 26.2.17).
        /// </summary>
        private static double N(double x)
        {
            double t = 1 / (1 + 0.2316419 * Math.Abs(x));
            double d = Math.Exp(-x * x / 2) / Math.Sqrt(2 * Math.PI) * t * (0.319381530 + t * (-0.356563782 + t * (1.781477937 + t * (-1.821255978 + t * 1.330274429))));
            return x >= 0 ? 1 - d : d;
        }
    }
}
