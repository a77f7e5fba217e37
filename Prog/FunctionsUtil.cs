/*
 * Date helpers of the option screens.
 */
using System;

namespace Prog
{
    public class FunctionsUtil
    {
        /// <summary>
        /// The last trading day (today, or the Friday before a weekend) and the trading day before it.
        /// </summary>
        public void GetAllDate(ref DateTime ltdate, ref DateTime ltddate)
        {
            ltdate = TradingDayOnOrBefore(DateTime.Today);
            ltddate = TradingDayOnOrBefore(ltdate.AddDays(-1));
        }

        private static DateTime TradingDayOnOrBefore(DateTime day)
        {
            while (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday) day = day.AddDays(-1);
            return day;
        }
    }
}
