/*
 * Holds one advisory call row: token, serial number, scrip, weightage, LS value, start date, start
 * price and target. The eight-argument constructor leaves trDays at its default "0". Neither
 * constructor sets GRetPer or TargetPer, so both stay 0 until assigned from outside.
 */
namespace Controls
{
	public class AdvisoryClData
	{
		public int Token;
		public string Sno = "";
		public string Scrip = "";
		public string InitDate = "";
		public float InitPrice;
		public string LS = "";
		public string trDays = "0";
		public float Target;
		public float GRetPer=0;
		public float Weightage;
		public float TargetPer;

		public AdvisoryClData(int tok,string sno,string scrip,float weightage, string ls,string initdt, float initpri, float Target,string trdays)
		{
			this.Token = tok;
			this.Sno = sno;
			this.Scrip = scrip;
			this.Weightage = weightage;
			this.InitDate = initdt;
			this.InitPrice = initpri;
			this.LS = ls;
			this.Target = Target;
			this.trDays = trdays;
		}
		public AdvisoryClData(int tok, string sno, string scrip, float weightage, string ls, string initdt, float initpri, float Target)
		{
			this.Token = tok;
			this.Sno = sno;
			this.Scrip = scrip;
			this.Weightage = weightage;
			this.InitDate = initdt;
			this.InitPrice = initpri;
			this.LS = ls;
			this.Target = Target;
		}
	}
}
