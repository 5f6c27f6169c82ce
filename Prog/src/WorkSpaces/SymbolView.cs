using System.Windows.Forms;
using Charting.ChartData;
using Charting.Graph;
using STOCKCHARTXLib;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// The symbol work space of one token (the view of Frmpeervw): its detailed quote, which
    /// forwards a symbol chosen in it ("DetWspaceSymbolViewChanged"), a chart and its RS levels,
    /// all following "SymbolViewChanged".
    /// </summary>
    public class SymbolView : UserControl
    {
        public SymbolView(int token)
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 40));
            layout.Controls.Add(new WorkspacePanel(new CtxDetailedView(token, true)), 0, 0);
            layout.SetRowSpan(layout.GetControlFromPosition(0, 0), 2);
            layout.Controls.Add(new WorkspacePanel(new FrmCTXChart(true, token, 0, 1, (ChartingStyle)SeriesType.Candle)), 1, 0);
            layout.Controls.Add(new WorkspacePanel(new RSI(token)), 1, 1);
            Controls.Add(layout);
        }
    }
}
