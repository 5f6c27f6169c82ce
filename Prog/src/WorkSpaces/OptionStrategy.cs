using System.Windows.Forms;
using Charting.ChartData;
using Charting.Graph;
using STOCKCHARTXLib;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// The option strategy work space of an underlying (the view of FrmOptionStrategy): the
    /// payoff of a strategy built on its options beside the chart of the underlying, which
    /// follows "SymbolViewChanged".
    /// </summary>
    public class OptionStrategy : UserControl
    {
        public OptionStrategy(int token)
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            // The payoff keeps its designed width (and its pane's margins), so all its buttons
            // show; the chart takes the rest.
            var payoff = new OptionPayOffCus();
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, payoff.Width + 2));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layout.Controls.Add(new WorkspacePanel(payoff), 0, 0);
            layout.Controls.Add(new WorkspacePanel(new FrmCTXChart(true, token, 0, 1, (ChartingStyle)SeriesType.Candle)), 1, 0);
            Controls.Add(layout);
        }
    }
}
