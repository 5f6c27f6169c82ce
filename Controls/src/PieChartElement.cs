/*
 * One labelled slice; PieChart sums Value and rejects negatives when painting.
 */
using System.Windows.Forms;

namespace Controls
{
        public struct PieChartElement
        {
            public  string Name;
            public float Value;

            public PieChartElement(string name, float val)
            {
                Name = name;
                Value = val;
            }
        }
}
