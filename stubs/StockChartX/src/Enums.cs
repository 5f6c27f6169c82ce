// Stand-in for the StockChartX ActiveX chart control (its STOCKCHARTXLib type library).
// The real control is a licensed renderer that no package registry serves, so the program could
// not be built or run without it. Only the enums and values the project names are here.

namespace STOCKCHARTXLib
{
    /// <summary>
    /// How a series is drawn. The project casts its own chart styles straight into this type, so
    /// a price style without a name here (a bar style) is drawn as open-high-low-close bars.
    /// </summary>
    public enum SeriesType
    {
        Line = 0,
        Candle = 1,
        Volume = 10,
    }

    /// <summary>
    /// The indicators the chart offers (EnumIndicators lists them with their titles). The chart
    /// only records an indicator series it is asked for; the values are the project's to give.
    /// </summary>
    public enum Indicator
    {
        Volume,
        MACD,
        BollingerBands,
        Aroon,
        DirectionalMovementSystem,
        FractalChaosBands,
        HighLowBands,
        MovingAverageEnvelope,
        Ichimoku,
        SuperTrend,
        KeltnerChannel,
    }

    /// <summary>Kinds of objects drawn over a panel.</summary>
    public enum ObjectType
    {
        HorizontalLine,
    }

    /// <summary>
    /// Line studies. The project passes numbers taken from its own menu tags; the chart records
    /// the study and draws it as a plain line between the two points the user drags.
    /// </summary>
    public enum StudyType
    {
    }
}
