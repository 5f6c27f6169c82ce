 
/*
 * Plain text row holding a category, indicator name, value and indication.
 */
namespace Controls
{
    public class IndicatorsDetailRow
    {
        public string Category { get; set; }
        public string Indicator { get; set; }
        public string Value { get; set; }
        public string Indication { get; set; }
    }
}
