/*
 * Two selectable styles, American or European, wherever EnumStyle values are stored.
 */
namespace Evviro
{
    public enum EnumStyle
    {
        American,
        European
    }
}
