/*
 * Four directions in which a panel can lay out its contents.
 */
namespace Evviro
{
    public enum PanelFlowDirection
    {
        LeftToRight,
        RightToLeft,
        TopDown,
        BottomUp,
    }
}
