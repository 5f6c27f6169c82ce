using System.Drawing;

namespace Charting.ChartData
{
    /// <summary>
    /// How the price series are drawn. The values are the chart control's series types
    /// (FrmCTXChart casts one into the other), and they are the Tag numbers of the style buttons.
    /// </summary>
    public enum ChartingStyle
    {
        Line = 0,
        Candle = 1,
        OLHC = 2,
        HLC = 3,
        Bar = 4,
    }

    /// <summary>Intraday bars from the day's trades, or history bars from the stored daily file.</summary>
    public enum ChartingType
    {
        Intra,
        History,
    }

    /// <summary>
    /// The positions of the saved "ChartPreferences" line: one flag for each interval, then the
    /// two series-weight choices.
    /// </summary>
    public enum ChartPreferences
    {
        TYPE_1_MIN = 0,
        TYPE_5_MIN = 1,
        TYPE_10_MIN = 2,
        TYPE_15_MIN = 3,
        TYPE_30_MIN = 4,
        TYPE_60_MIN = 5,
        TYPE_EOD = 6,
        TYPE_WEEKLY = 7,
        TYPE_MONTHLY = 8,
        INC_SERIES_WEIGHT_FROM_START = 9,
        INC_SERIES_WEIGHT_FROM_LAST = 10,
    }

    /// <summary>
    /// The intraday intervals a mini chart offers, in drop-down order after the tick position;
    /// each value is the bar length in minutes.
    /// </summary>
    public enum ChartPlotIntervalIntraDay
    {
        TICK = 0,
        MIN_1 = 1,
        MIN_5 = 5,
        MIN_10 = 10,
        MIN_15 = 15,
        MIN_30 = 30,
        MIN_60 = 60,
    }

    /// <summary>One enabled Fibonacci level: its number, the level (such as 0.618) and its colour.</summary>
    public class FibonacciRetacementData
    {
        public int Id { get; }
        public double Value { get; }
        public Color Color { get; }

        public FibonacciRetacementData(int id, double value, int color)
        {
            Id = id;
            Value = value;
            Color = Color.FromArgb(color);
        }
    }

    /// <summary>An indicator the chart offers: its title and its number in the chart's list.</summary>
    public class IndItem
    {
        public string IndName { get; set; }
        public int IndIndex { get; set; }
    }

    /// <summary>One bar. Date is "yyyyMMdd", with " HH:mm:ss" after it for intraday bars.</summary>
    public class SymbolData
    {
        public string Date { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public double Vol { get; set; }
    }
}
