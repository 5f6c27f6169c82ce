/*
 * Holds one immutable row of fourteen double figures and one integer level, each set once by the
 * constructor and only read afterwards; it does no calculation, so every change or percentage
 * figure in it is whatever the caller computed.
 */
namespace Prog
{
    /// <summary>One row of the volume / open interest window (Volume), built by its Getdata.</summary>
    public class WorkSheet
    {
        public readonly double Volume, Wkvol, Monvol, Wkvolper, Monvolper;
        public readonly double NrOi, CombineOi, ChgOIper, ChgCombineOIper;
        public readonly double NrFutPri, NrPriChg, NrPriChgPer, NrPivotVal;
        public readonly int RsLevel;
        public readonly double Gddper;

        /// <summary>
        /// Arguments map by position onto the fields, so callers must pass them in exactly this
        /// order; swapping two doubles compiles without error.
        /// </summary>
        public WorkSheet(int token, double volume, double wkvol, double monvol, double wkvolper, double monvolper,
            double nrOi, double combineOi, double chgOIper, double chgCombineOIper, double nrFutPri, double nrPriChg,
            double nrPriChgPer, double nrPivotVal, int rsLevel, double gddper)
        {
            Volume = volume;
            Wkvol = wkvol;
            Monvol = monvol;
            Wkvolper = wkvolper;
            Monvolper = monvolper;
            NrOi = nrOi;
            CombineOi = combineOi;
            ChgOIper = chgOIper;
            ChgCombineOIper = chgCombineOIper;
            NrFutPri = nrFutPri;
            NrPriChg = nrPriChg;
            NrPriChgPer = nrPriChgPer;
            NrPivotVal = nrPivotVal;
            RsLevel = rsLevel;
            Gddper = gddper;
        }
    }
}
