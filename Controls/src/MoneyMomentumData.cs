/*
 * A plain data record for one scrip, with three constructors that each fill a different group of
 * fields. Any field that a constructor leaves unset keeps its default value, which is an empty
 * string or zero.
 */
namespace Controls
{
    public class MoneyMomentumData
    {
        public int Token;
        public string Sector = "";
        public string Scrip = "";
        public string AddDate = "";
        public float Price;
        public float Weightage;
        public float ExitRate;
        public float Chg5p;
        public float Chg10p;
        public float Chg5m;
        public float Chg10m;
        public string ExitDate = "";
        public string msgDat="";
        public string msg = "";
       

        /// <summary>
        /// Sets the entry details and the four change figures, while ExitDate stays empty and
        /// ExitRate stays zero.
        /// </summary>
        public MoneyMomentumData(int tok, string sec, string scrip, string adddate, float price,float weightage, float chg5p, float chg10p, float chg5m, float chg10m)
        {
            Token = tok;
            Sector = sec;
            Scrip = scrip;
            AddDate = adddate;
            Price = price;
            Weightage = weightage;
            Chg5p = chg5p;
            Chg10p = chg10p;
            Chg5m = chg5m;
            Chg10m = chg10m;
        }
        /// <summary>
        /// Sets the entry details and the exit date and rate, while the four change fields stay
        /// zero.
        /// </summary>
        public MoneyMomentumData(int tok, string sec, string scrip, string adddate, float price, float weightage, string exitdate, float exitrate)
        {
            Token = tok;
            Sector = sec;
            Scrip = scrip;
            AddDate = adddate;
            Price = price;
            Weightage = weightage;
            ExitDate = exitdate;
            ExitRate = exitrate;
        }
        /// <summary>
        /// Sets only msgDat and msg, while Token, Price and the other numeric fields stay zero and
        /// Sector, Scrip and the dates stay empty.
        /// </summary>
        public MoneyMomentumData(string md, string m)
        {
            msgDat = md;
            msg = m;
        }
    }
}
