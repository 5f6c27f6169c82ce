/*
 * Toggles the first control in AppFrame.ControlPanel, stores its new visibility in
 * AppFrame.IsCtrlPnlFUT, and then calls PanelDisplay.
 */
using System; 

using Core;
namespace Commands.Menus
{
    internal class ViewIndexFUT : Command
    {
        public override String ID
        {
            get { return "INDEXFUT"; }
        }

        public override void Action(Object obj)
        {
              var b = AppFrame.ControlPanel.Controls[0];
              // For example, a visible control gives updown false, which hides it and clears
              // IsCtrlPnlFUT.
              var updown = (!AppFrame.ControlPanel.Controls[0].Visible);
              AppFrame.IsCtrlPnlFUT = updown;
              b.Visible = updown;

              AppFrame.PanelDisplay();

        }
    }
}
