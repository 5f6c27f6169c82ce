/*
 * Holds one end-of-day record as eleven public double fields, which the constructor fills once and
 * callers then read directly.
 */
namespace ExData
{
    public class EODDataStructute
    {
        public double open;
        public double high;
        public double low;
        public double close;
        public double volume;
        public double GrsDeliData;
        public double Change;
        public double ChangePer;
        public double Openint;
        public double chgopenint;
        public double gddavg;

        /// <summary>
        /// Copies each argument into the field in the same position, in declaration order, with no
        /// checks, so a call that passes high below low stores those values unchanged.
        /// </summary>
        public EODDataStructute(double op, double h, double lo, double cl, double vol, double gdd, double chg, double chgper, double openi, double chgopenin,double gdavg)
        {
            this.open = op;
            this.high = h;
            this.low = lo;
            this.close = cl;
            this.volume = vol;
            this.GrsDeliData = gdd;
            this.Change = chg;
            this.ChangePer = chgper;
            this.Openint = openi;
            this.chgopenint = chgopenin;
            this.gddavg = gdavg;
        }
    }
}
