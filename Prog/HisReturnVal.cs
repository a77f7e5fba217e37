/*
 * Holds seventeen floats passed by position to the constructor: a close value, a current-month
 * figure and fifteen per-year figures numbered 1 to 15. Nothing here computes them; the class only
 * stores them for callers to read.
 */
namespace Prog
{
    internal class HisReturnVal
    {
        public readonly float LtdClose;
        /// <summary>
        /// The only field left writable after construction; all the others are readonly and fixed
        /// once the constructor returns.
        /// </summary>
        public float Cur1MthRtn;
        public readonly float Yr1CurMthRtn;
        public readonly float Yr2CurMthRtn;
        public readonly float Yr3CurMthRtn;
        public readonly float Yr4CurMthRtn;
        public readonly float Yr5CurMthRtn;
        public readonly float Yr6CurMthRtn;
        public readonly float Yr7CurMthRtn;
        public readonly float Yr8CurMthRtn;
        public readonly float Yr9CurMthRtn;
        public readonly float Yr10CurMthRtn;
        public readonly float Yr11CurMthRtn;
        public readonly float Yr12CurMthRtn;
        public readonly float Yr13CurMthRtn;
        public readonly float Yr14CurMthRtn;
        public readonly float Yr15CurMthRtn;

        /// <summary>
        /// Parameters map one-to-one by position to the fields in declaration order. A caller who
        /// swaps two arguments gets no compile error, only misplaced figures; levenyrcurmonthreturn
        /// fills Yr11CurMthRtn.
        /// </summary>
        public HisReturnVal(float close, float curmonthreturn, float oneyrcurmonthreturn, float twoyrcurmonthreturn,
            float threeyrcurmonthreturn, float fouryrcurmonthreturn, float fiveyrcurmonthreturn, float sixyrcurmonthreturn,
            float sevenyrcurmonthreturn, float eightyrcurmonthreturn, float nineyrcurmonthreturn, float tenyrcurmonthreturn,
            float levenyrcurmonthreturn, float twelveyrcurmonthreturn, float thirteenyrcurmonthreturn,
            float fourteenyrcurmonthreturn, float fifteenyrcurmonthreturn)
        {
            LtdClose = close;
            Cur1MthRtn = curmonthreturn;
            Yr1CurMthRtn = oneyrcurmonthreturn;
            Yr2CurMthRtn = twoyrcurmonthreturn;
            Yr3CurMthRtn = threeyrcurmonthreturn;
            Yr4CurMthRtn = fouryrcurmonthreturn;
            Yr5CurMthRtn = fiveyrcurmonthreturn;
            Yr6CurMthRtn = sixyrcurmonthreturn;
            Yr7CurMthRtn = sevenyrcurmonthreturn;
            Yr8CurMthRtn = eightyrcurmonthreturn;
            Yr9CurMthRtn = nineyrcurmonthreturn;
            Yr10CurMthRtn = tenyrcurmonthreturn;
            Yr11CurMthRtn = levenyrcurmonthreturn;
            Yr12CurMthRtn = twelveyrcurmonthreturn;
            Yr13CurMthRtn = thirteenyrcurmonthreturn;
            Yr14CurMthRtn = fourteenyrcurmonthreturn;
            Yr15CurMthRtn = fifteenyrcurmonthreturn;
        }
    }
}
