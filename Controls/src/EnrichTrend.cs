/*
 * Builds a menu of three trend pages and opens the chosen one's address from
 * FeatureMaster.EnrichURL. Items are rebuilt from the ReportType enum on each opening and tagged
 * with their index. A click maps that index through a switch to a fixed key and hands the address
 * to the shell.
 */
using System;
using System.Windows.Forms;
using Core;
using Strings;
using Images;

namespace Controls
{
    public class ENRICHTREND
    {
        private enum ReportType { TRENDCOMMODITY, TRENDEQUITY, TRENDFO }
        static CMenu _menu;
        static ToolStripMenuItem _mit;
        public static CMenu MakeMenu(string menuname)
        {
            _menu = new CMenu(menuname);
            _menu.Image = Images.Images.Get(menuname);
            _menu.DropDownOpening += new EventHandler(menu_DropDownOpening);
            menu_DropDownOpening(_menu, EventArgs.Empty);

            return _menu;
        }

        private static void menu_DropDownOpening(object sender, EventArgs e)
        {
            _menu.DropDownItems.Clear();

            for (int i = 0; i < Enum.GetNames(typeof(ReportType)).Length; i++)
            {
                // Index i = 2 parses to TRENDFO, whose name is both the caption key here and the
                // address key in DisplayMenu.
                _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(ReportType), i.ToString()).ToString()));
                _mit.Tag = i;
                _mit.Click += new EventHandler(EnrichTrend);
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void EnrichTrend(object src, EventArgs e)
        {
            var mi = src as ToolStripMenuItem;
            if (mi == null) return;
            DisplayMenu(int.Parse(mi.Tag.ToString()));
        }

        private static void DisplayMenu(int submenuid)
        {
            string url = "";
            // Each case's key spells the member name at that index, so the enum order and the case
            // numbers must change together.
            switch (submenuid)
            {
                case 0: //Commodity
                    url = FeatureMaster.EnrichURL["TRENDCOMMODITY"];  
                    break;
                case 1: 
                    url = FeatureMaster.EnrichURL["TRENDEQUITY"]; 
                    break;
                case 2:
                    url = FeatureMaster.EnrichURL["TRENDFO"]; 
                    break;
               
            }
            // The shell opens the address with whatever handler is registered for it.
            System.Diagnostics.Process.Start(url);
        }

    }
}
