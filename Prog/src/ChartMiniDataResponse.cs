/*
 * One mini-chart point; TickData divides its integer Close by 100.
 */
using System;

namespace Prog
{
    public class ChartMiniDataResponse
    {
        public int Close { get; set; }
        public DateTime Time { get; set; }
        public bool IsIndex { get; set; }
    }

}
