/*
 * Holds Openint and chgopenint as floats; with no constructor, both start at zero.
 */
namespace ExData
{
    public class optdata
    {
        public float Openint;
        public float chgopenint;
    }
}
