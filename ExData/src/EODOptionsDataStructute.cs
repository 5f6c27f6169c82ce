/*
 * Holds one options end-of-day record: four price fields plus Openint and chgopenint, all doubles.
 */
namespace ExData
{
    public class EODOptionsDataStructute
    {
        public double open;
        public double high;
        public double low;
        public double close;
        public double Openint;   
        public double chgopenint;

        /// <summary>
        /// Copies the six arguments into the fields in order, without validation.
        /// </summary>
        public EODOptionsDataStructute(double op, double h, double lo, double cl, double openi, double chgopenin)
        {
            this.open = op;
            this.high = h;
            this.low = lo;
            this.close = cl;
            this.Openint = openi;
            this.chgopenint = chgopenin;
        }
    }
}
