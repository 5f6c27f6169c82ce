/*
 * Holds two groups of seven float levels, a W-prefixed set and an M-prefixed set, which the
 * constructor sets once.
 */
namespace ExData
{
    public class RslData
    {
        /// <summary>
        /// Each parameter goes into the field with the matching name, from ws3 into Wsl3 through
        /// mr3 into Mrl3; Mrl2 is assigned before Mrl1, which has no effect because the fields are
        /// independent.
        /// </summary>
        public RslData(float ws3, float ws2, float ws1, float wpp, float wr1, float wr2, 
            float wr3, float ms3, float ms2, float ms1, float mpp, float mr1, float mr2, 
            float mr3)
        {
            this.Wsl3 = ws3;
            this.Wsl2 = ws2;
            this.Wsl1 = ws1;
            this.Wpp = wpp;
            this.Wrl1 = wr1;
            this.Wrl2 = wr2;
            this.Wrl3 = wr3;

            this.Msl3 = ms3;
            this.Msl2 = ms2;
            this.Msl1 = ms1;
            this.Mpp = mpp;
            this.Mrl2 = mr2;
            this.Mrl1 = mr1;
            this.Mrl3 = mr3;
        }
        public float Wsl3, Wsl2, Wsl1, Wpp, Wrl1, Wrl2, Wrl3;
        public float Msl3, Msl2, Msl1, Mpp, Mrl1, Mrl2, Mrl3;
    }
}
