/*
 * Holds a key and display text; ToString yields the display text.
 */
namespace Prog
{
    internal class ExpiryItem
    {
        public string Key { get; set; }
        public string Display { get; set; }

        public override string ToString()
        {
            return Display;
        }
    }
}
