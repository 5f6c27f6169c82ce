using System.Windows.Forms;
using Charting.ChartData;
using Charting.Graph;

namespace Prog
{
    /// <summary>
    /// The right-click menu of the small chart (FrmCTXChart): "Add Indicator" lists the chart's
    /// indicators, read afresh each time the menu opens, and adds the one clicked.
    /// </summary>
    public class LChartCMenu
    {
        public ContextMenuStrip MkMenu(FrmCTXChart chart)
        {
            var menu = new ContextMenuStrip();
            var add = new ToolStripMenuItem("Add Indicator");
            menu.Items.Add(add);
            menu.Opening += (s, e) =>
            {
                add.DropDownItems.Clear();
                var list = chart.GetIndicatorsList();
                if (list != null)
                {
                    foreach (IndItem ind in list)
                    {
                        var item = new ToolStripMenuItem(ind.IndName);
                        string name = ind.IndName;
                        int index = ind.IndIndex;
                        item.Click += (o, a) => chart.AddIndicator(name, index);
                        add.DropDownItems.Add(item);
                    }
                }
                add.Enabled = add.DropDownItems.Count > 0;
            };
            return menu;
        }
    }
}
