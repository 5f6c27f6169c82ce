/*
 * Holds one close value and sixteen return figures as fields, filled once by position in the
 * constructor. Every field except Cur1MthRtn is readonly, so only that one can change after
 * construction.
 */
namespace Prog
{
    class HisReturnVal
    {
        public readonly float LtdClose;
        /// <summary>
        /// The only field that is not readonly, so callers can overwrite it after construction.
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
        /// Arguments map in order: close goes to LtdClose, the next to Cur1MthRtn, then one per
        /// year to Yr1CurMthRtn through Yr15CurMthRtn. Swapping two arguments compiles without
        /// error and silently swaps the fields.
        /// </summary>
        public HisReturnVal(float close, float curmonthreturn, float oneyrcurmonthreturn, float twoyrcurmonthreturn, float threeyrcurmonthreturn, float fouryrcurmonthreturn, float fiveyrcurmonthreturn, float sixyrcurmonthreturn, float sevenyrcurmonthreturn, float eightyrcurmonthreturn,
                            float nineyrcurmonthreturn, float tenyrcurmonthreturn, float levenyrcurmonthreturn, float twelveyrcurmonthreturn, float thirteenyrcurmonthreturn, float fourteenyrcurmonthreturn, float fifteenyrcurmonthreturn)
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
