using System.Windows.Forms;
using Core;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// A pane of a work-space layout (SymbolView, OptionStrategy) holding one view, which fills
    /// it. The layout sizes the pane, so a view in one keeps the size it is given.
    /// </summary>
    public class WorkspacePanel : CPanel
    {
        public WorkspacePanel(Control view)
        {
            Dock = DockStyle.Fill;
            Margin = new Padding(1);
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }
    }
}
