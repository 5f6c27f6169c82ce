namespace Prog
{
    /// <summary>
    /// One trend-scanner row (TrendProcess lists): the token, its last price, change % and
    /// volume at the time, the condition code (con: odd bullish, even bearish, 11/12 OI),
    /// the MA days or level index (day), the move in % (price) and the OI change % text.
    /// </summary>
    public class TrendData
    {
        public readonly int token;
        public readonly string ltPrice;
        public readonly string chgPer;
        public readonly double totalvalue;
        public readonly string time;
        public readonly int con;
        public readonly int day;
        public readonly double price;
        public readonly string oichgPer;

        public TrendData(int token, string ltPrice, string chgPer, double totalvalue, string time, int con, int day, double price, string oichgPer)
        {
            this.token = token;
            this.ltPrice = ltPrice;
            this.chgPer = chgPer;
            this.totalvalue = totalvalue;
            this.time = time;
            this.con = con;
            this.day = day;
            this.price = price;
            this.oichgPer = oichgPer;
        }
    }

    /// <summary>
    /// A token's thresholds for the trend scanner: the previous day's high and low, and the
    /// close, moving-average and support/resistance levels TrendProcess.SetFilterValue works out.
    /// </summary>
    public class FilterValues
    {
        public double BuPDayHigh;
        public double BePdayLow;
        public double BuRcClose;
        public double BeRcClose;
        public double MovAvgHigh;
        public double MovAvgLow;
        public double BuReslevel;
        public double BeSuplevel;
        public int BuResLevelIndex;
        public int BeSupLevelIndex;

        public FilterValues(double pDayHigh, double pDayLow)
        {
            BuPDayHigh = pDayHigh;
            BePdayLow = pDayLow;
        }
    }

    /// <summary>
    /// Whether each trend condition currently holds for a token, so a row is added only when a
    /// condition turns true.
    /// </summary>
    public class FilterFlags
    {
        public bool TraAbovePdHigh, TraBelowPdHigh, BullAbovePdClose, BearBelowPdClose;
        public bool TraAboveDma, TraBelowDma;
        public bool BullBrl2D, BullBrl2W, BullBrl2M, BearBsl2D, BearBsl2W, BearBsl2M;
        public bool BULALOAVGP, BERBLOANGP, OiAbove, OiBelow;

        public FilterFlags(bool traAbovePdHigh, bool traBelowPdHigh, bool bullAbovePdClose, bool bearBelowPdClose,
            bool traAboveDma, bool traBelowDma, bool bullBrl2D, bool bullBrl2W, bool bullBrl2M, bool bearBsl2D,
            bool bearBsl2W, bool bearBsl2M, bool bulAloAvgP, bool berBloAngP, bool oiAbove, bool oiBelow)
        {
            TraAbovePdHigh = traAbovePdHigh;
            TraBelowPdHigh = traBelowPdHigh;
            BullAbovePdClose = bullAbovePdClose;
            BearBelowPdClose = bearBelowPdClose;
            TraAboveDma = traAboveDma;
            TraBelowDma = traBelowDma;
            BullBrl2D = bullBrl2D;
            BullBrl2W = bullBrl2W;
            BullBrl2M = bullBrl2M;
            BearBsl2D = bearBsl2D;
            BearBsl2W = bearBsl2W;
            BearBsl2M = bearBsl2M;
            BULALOAVGP = bulAloAvgP;
            BERBLOANGP = berBloAngP;
            OiAbove = oiAbove;
            OiBelow = oiBelow;
        }
    }

    /// <summary>
    /// The trend conditions already shown for a token in single-event mode: each field holds
    /// its condition code once seen, -1 before. Made with the 8 bullish codes, the 2 OI codes,
    /// or all 18 (bullish, bearish, OI).
    /// </summary>
    public class TrendScannerSingleEvent
    {
        public int BullOpenGapUp, BullPDHigh, BullAbovePDClose, BullTradeAboveDMA;
        public int BullResLevelDaily, BullResLevelweekly, BullResLevelMontly, BullAboveAverage;
        public int BearOpenGapDown, BearPDLow, BearBelowPDClose, BearTradeBelowDMA;
        public int BearSupLevelDaily, BearSupLevelweekly, BearSupLevelMontly, BearBelowAverage;
        public int OIAbove, OIBelow;

        public TrendScannerSingleEvent(int oiAbove, int oiBelow)
            : this(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, oiAbove, oiBelow)
        {
        }

        public TrendScannerSingleEvent(int openGapUp, int pdHigh, int abovePdClose, int aboveDma,
            int resDaily, int resWeekly, int resMonthly, int aboveAverage)
            : this(openGapUp, pdHigh, abovePdClose, aboveDma, resDaily, resWeekly, resMonthly, aboveAverage,
                -1, -1, -1, -1, -1, -1, -1, -1, -1, -1)
        {
        }

        public TrendScannerSingleEvent(int openGapUp, int pdHigh, int abovePdClose, int aboveDma,
            int resDaily, int resWeekly, int resMonthly, int aboveAverage,
            int openGapDown, int pdLow, int belowPdClose, int belowDma,
            int supDaily, int supWeekly, int supMonthly, int belowAverage, int oiAbove, int oiBelow)
        {
            BullOpenGapUp = openGapUp;
            BullPDHigh = pdHigh;
            BullAbovePDClose = abovePdClose;
            BullTradeAboveDMA = aboveDma;
            BullResLevelDaily = resDaily;
            BullResLevelweekly = resWeekly;
            BullResLevelMontly = resMonthly;
            BullAboveAverage = aboveAverage;
            BearOpenGapDown = openGapDown;
            BearPDLow = pdLow;
            BearBelowPDClose = belowPdClose;
            BearTradeBelowDMA = belowDma;
            BearSupLevelDaily = supDaily;
            BearSupLevelweekly = supWeekly;
            BearSupLevelMontly = supMonthly;
            BearBelowAverage = belowAverage;
            OIAbove = oiAbove;
            OIBelow = oiBelow;
        }
    }

    /// <summary>The bearish conditions already shown for a token in single-event mode (-1 before).</summary>
    public class Trendscannerbearishsingle
    {
        public int BearOpenGapDown, BearPDLow, BearBelowPDClose, BearTradeBelowDMA;
        public int BearSupLevelDaily, BearSupLevelweekly, BearSupLevelMontly, BearBelowAverage;

        public Trendscannerbearishsingle(int openGapDown, int pdLow, int belowPdClose, int belowDma,
            int supDaily, int supWeekly, int supMonthly, int belowAverage)
        {
            BearOpenGapDown = openGapDown;
            BearPDLow = pdLow;
            BearBelowPDClose = belowPdClose;
            BearTradeBelowDMA = belowDma;
            BearSupLevelDaily = supDaily;
            BearSupLevelweekly = supWeekly;
            BearSupLevelMontly = supMonthly;
            BearBelowAverage = belowAverage;
        }
    }

    /// <summary>
    /// The scanner codes already shown for a token in single-event mode: day high (0), day low
    /// (1), high from start (2), low from start (3); each field holds its code once seen, -1 before.
    /// </summary>
    public class ScannerEvent
    {
        public int DH, DL, DHS, DLS;

        public ScannerEvent(int dh, int dl, int dhs, int dls)
        {
            DH = dh;
            DL = dl;
            DHS = dhs;
            DLS = dls;
        }
    }
}
