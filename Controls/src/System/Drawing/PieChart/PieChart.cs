/*
 * Enumerations selecting a shadow style and an edge-colouring mode for pie chart drawing.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace System.Drawing.PieChart
{
    public enum ShadowStyle
    {
        NoShadow,
        UniformShadow,
        GradualShadow
    }

    /// <summary>
    /// Members run from no edge, through system and surface colour and two darker or lighter steps,
    /// to three contrast levels.
    /// </summary>
    public enum EdgeColorType
    {
        NoEdge,
        SystemColor,
        SurfaceColor,
        DarkerThanSurface,
        DarkerDarkerThanSurface,
        LighterThanSurface,
        LighterLighterThanSurface,
        Contrast,
        EnhancedContrast,
        FullContrast
    };
}
