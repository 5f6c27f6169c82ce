/*
 * Declares an attribute that takes one string, which its constructor ignores.
 */
namespace DJNews
{
    internal class AssemblyInfoAttribute: System.Attribute
    {
        public AssemblyInfoAttribute(string str)
        {            
        }
    }
}
