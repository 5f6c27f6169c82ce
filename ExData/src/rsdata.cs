/*
 * Holds one row of high, low, close, volume and openInterest floats, each zero until assigned.
 */
namespace ExData
{
    public class rsdata
    {
        
        public float high;
        public float low;
        public float close; 
        public float volume;
        public float openInterest; 
    }
}
