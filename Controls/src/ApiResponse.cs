using System.Collections.Generic;

namespace Controls
{
    /// <summary>
    /// The indicator-signals answer for a list of ISINs: one result a scrip with its indicators
    /// (name, value, signal), and the identifiers the server could not process with the reason.
    /// Plain properties, so the JSON keys match them without regard to case.
    /// </summary>
    public class ApiResponse
    {
        public List<IndicatorSignalResult> Results { get; set; }
        public List<NotProcessedIdentifier> NotProcessed { get; set; }
    }

    public class IndicatorSignalResult
    {
        public string Ticker { get; set; }
        public string Exchange { get; set; }
        public string ISIN { get; set; }
        public List<IndicatorSignal> Indicators { get; set; }
    }

    public class IndicatorSignal
    {
        public string Indicator { get; set; }
        public double Value { get; set; }
        public string Signal { get; set; }
    }

    public class NotProcessedIdentifier
    {
        public string Identifier { get; set; }
        public string Reason { get; set; }
    }
}
