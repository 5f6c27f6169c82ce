/*
 * Holds fifteen level values as strings, with no constructor or logic.
 */
namespace ExData 
{
    public class MRSData
    {
        /// <summary>
        /// Each field starts as the text "0.0" rather than null, so a level that is never set still
        /// reads as a number.
        /// </summary>
        public string sl4 = "0.0";
        public string sl3 = "0.0";
        public string sl2 = "0.0";
        public string sl1 = "0.0";
        public string pp = "0.0";
        public string rl1 = "0.0";
        public string rl2 = "0.0";
        public string rl3 = "0.0";
        public string rl4 = "0.0";
        public string fsl3 = "0.0";
        public string fsl2 = "0.0";
        public string fsl1 = "0.0";
        public string frl1 = "0.0";
        public string frl2 = "0.0";
        public string frl3 = "0.0";
    }
}
