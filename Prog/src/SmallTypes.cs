using System.Collections.Generic;

namespace Prog
{
    /// <summary>A market and symbol chosen together (MarketSymbolSelection is one).</summary>
    public interface IMarketSymbol
    {
        int SymbolId { get; set; }
        int MarketId { get; set; }
    }

    /// <summary>The index and measure last chosen on a market in the market meter.</summary>
    public class SelComboItem
    {
        public string Index { get; set; }
        public string Type { get; set; }
    }

    /// <summary>The market breadth web service's answer (JSON): advances, declines and unchanged by count, volume and value.</summary>
    public class MarketBreadthData
    {
        public int Advances { get; set; }
        public int Declines { get; set; }
        public int Unchanged { get; set; }
        public double AdvancesVolume { get; set; }
        public double DeclinesVolume { get; set; }
        public double UnchangedVolume { get; set; }
        public double AdvancesValue { get; set; }
        public double DeclinesValue { get; set; }
        public double UnchangedValue { get; set; }
        /// <summary>Advance/decline ratio times 100.</summary>
        public double AdRatio { get; set; }
        /// <summary>Arms index (TRIN) times 100.</summary>
        public double TRIN { get; set; }
    }

    /// <summary>The key metrics web service's answer (JSON): rows of values by group.</summary>
    public class StockData
    {
        public Dictionary<string, List<List<object>>> Data { get; set; }
    }

    /// <summary>One stock's risk and return figures from the key metrics service (as text).</summary>
    public class KeyMetricsData
    {
        public string Name { get; set; }
        public string Symbol { get; set; }
        public string InstrumentKey { get; set; }
        public string Exchange { get; set; }
        public string StBeta { get; set; }
        public string MtBeta { get; set; }
        public string LtBeta { get; set; }
        public string AnnualizedVolatility { get; set; }
        public string StMaxDdn { get; set; }
        public string MtMaxDdn { get; set; }
        public string LtMaxDdn { get; set; }
        public string AnnualizedReturn3Yr { get; set; }
        public string AnnualizedReturn5Yr { get; set; }
        public string stAlpha { get; set; }
        public string mtAlpha { get; set; }
        public string mtSharpeRatio { get; set; }
        public string mtSortinoRatio { get; set; }
        public string mtInformationRatio { get; set; }
    }
}
