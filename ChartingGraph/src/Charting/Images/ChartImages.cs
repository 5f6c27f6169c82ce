namespace Charting.Images
{
    /// <summary>The chart's button pictures by key ("LINE", "CANDLE", "OHLC" …), from the program's resources.</summary>
    public static class ChartImages
    {
        public static System.Drawing.Image Get(string key) => global::Images.Images.Get(key);
    }
}
