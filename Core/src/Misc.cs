/*
 * Plain data holders: one class is a set of flags with a counter, and two are menu entry records
 * that pair a feature name with display text plus either a link or an alias and shortcut key.
 */
using System.Net.Sockets;
using System.Windows.Forms;
using X.Pack;
using Timer = System.Windows.Forms.Timer;
namespace Core
{
    public class TBStruct
    {
        public bool tsales;
        public bool tsfilter;
        public bool tssum;
        public bool symmove;
        public int count;
        public TBStruct()
        {
            // Sets each flag and the counter explicitly, matching the field defaults.
            this.tsales = (this.tsfilter = (this.tssum = (this.symmove = false)));
            this.count = 0;
        }
    }
   
    public class PlusMenu
    {
        public string featurename;

        public string displayname;

        /// <summary>
        /// The empty default is always replaced by the constructor argument.
        /// </summary>
        public string link = "";

        public PlusMenu(string fname, string aname, string alink)
        {
            this.featurename = fname;
            this.displayname = aname;
            this.link = alink;
        }
    }
    public class MenuInfo
	{
		public string featurename;
		public string displayname;
		public string AlaisName;
		public string ShortcutKey;
		public MenuInfo(string fname, string name, string alaisname, string shortcutkey)
		{
			this.featurename = fname;
			this.displayname = name;
			this.AlaisName = alaisname;
			this.ShortcutKey = shortcutkey;
		}
	}
}
