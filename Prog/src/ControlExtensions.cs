/*
 * Clips a control to a rounded rectangle built from four corner arcs, sized from its current width
 * and height.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
namespace Prog
{
    public static class ControlExtensions
    {
         
        public static void MakeRounded(this Control control, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            // Arc boxes are radius square, so radius 20 rounds corners by 10 pixels.
            path.AddArc(0, 0, radius, radius, 180, 90);
            path.AddArc(control.Width - radius, 0, radius, radius, 270, 90);
            path.AddArc(control.Width - radius, control.Height - radius, radius, radius, 0, 90);
            path.AddArc(0, control.Height - radius, radius, radius, 90, 90);
            path.CloseAllFigures();
            control.Region = new Region(path);
        }
    }
}
