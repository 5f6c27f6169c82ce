using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>A right-click menu drawn in the theme's colours, as the menu bar is.</summary>
    public class CCMenu : ContextMenuStrip
    {
        public CCMenu()
        {
            Renderer = new Office2007Renderer();
        }
    }
}
