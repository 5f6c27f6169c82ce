/*
 * Holds one screener entry as a numeric token with its ticker.
 */
namespace Controls
{
    public class BreakoutScreenerItem
    {
        public int Token { get; set; }

        public string Ticker { get; set; }
    }
}
