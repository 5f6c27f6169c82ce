/*
 * Custom ToolStrip renderers read public static colour fields each time they draw, so changing a
 * field shows on the next repaint of every strip using them. Menu text, drop-down backgrounds and
 * the image margin take those colours, and the rest falls to the professional renderer.
 * ToolStripOverride inherits all of this and replaces border drawing with nothing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// Draws the menus and tool strips in the theme's colours, which Themes sets on a change of
    /// theme.
    /// </summary>
    public class Office2007Renderer : ToolStripProfessionalRenderer
    {
        public static Color _textMenuStripItem = Color.FromArgb(21, 66, 139);
        public static Color _textContextMenuItem = Color.FromArgb(21, 66, 139);
        public static Color _contextMenuBack = Color.White;
        public static Color ImageMarginColor1 = Color.White;
        public static Color ImageMarginColor2 = Color.White;

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // Context menus and drop-down menus use the context colour. Items on a top-level menu
            // strip or tool strip use the menu-strip colour.
            e.TextColor = e.ToolStrip is ContextMenuStrip || e.ToolStrip is ToolStripDropDownMenu
                ? _textContextMenuItem
                : _textMenuStripItem;
            base.OnRenderItemText(e);
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // Every drop-down, not only context menus, gets a flat fill in _contextMenuBack
            // instead of the professional renderer's background.
            if (e.ToolStrip is ToolStripDropDown)
            {
                using (var brush = new SolidBrush(_contextMenuBack))
                    e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
            else
            {
                base.OnRenderToolStripBackground(e);
            }
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            // LinearGradientBrush throws on a zero-width rectangle, so a 1×1 rectangle builds the
            // brush when the margin has no width; filling the empty margin then paints nothing.
            using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                e.AffectedBounds.Width > 0 ? e.AffectedBounds : new Rectangle(0, 0, 1, 1),
                ImageMarginColor1, ImageMarginColor2, System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
        }
    }

    /// <summary>The tool strips' renderer: the themed one without the strip's bottom border line.</summary>
    public class ToolStripOverride : Office2007Renderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
