/*
 * Builds a menu of three top-stock views and opens the chosen one. Items come from the TSKType
 * enum on each opening, with their index as Tag. A click creates a program window through
 * WorkSpace.Manager, using bounds saved under a key for each view.
 */
using System;
using System.Windows.Forms;
using Core;
using Strings;
using Images;

namespace Controls
{
    public class TopStocks
    {
        private enum TSKType { INTRADAY, TOPSTOCKHISTORY, TOPGAINERSLOSERSFROM52WKL };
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

            for (int i = 0; i < Enum.GetNames(typeof(TSKType)).Length; i++)
            {
                // Index i = 0 parses to INTRADAY, whose name is the caption key.
                _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(TSKType), i.ToString()).ToString()));
                _mit.Tag = i;
                _mit.Click += new EventHandler(TopStk);
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void TopStk(object src, EventArgs e)
        {
            var mi = src as ToolStripMenuItem;
            if (mi == null) return;
            DisplayMenu(int.Parse(mi.Tag.ToString()));
        }

        private static void DisplayMenu(int submenuId)
        {
            switch (submenuId)
            {
                case 0: //Top stock inta day
                    // Both branches open the same MktTopStocks view; an entitlement above
                    // FeatureMaster.UserGold only picks which saved bounds it opens with.
                    if(LoginManager.Entitlement > FeatureMaster.UserGold)
                        WorkSpace.Manager.Create("Prog", "MktTopStocks", null, WindowsBound.Get("FrmTopStocks"));
                    else
                        WorkSpace.Manager.Create("Prog", "MktTopStocks", null, WindowsBound.Get("FrmTopStockLowEnd"));
                    break;
                case 1: //Top stock history
                    // History opens only when the TOPSTOCKSHISTORY feature is accepted; its item
                    // is never hidden, so a click may do nothing.
                    if (FeatureMaster.Accepted("TOPSTOCKSHISTORY"))
                        WorkSpace.Manager.Create("Prog", "TSHistory", null, WindowsBound.Get("FrmTopStockHistory"));
                    break;
                case 2://Gainers Losers from 52wk low/high
                    // This view opens with no feature or entitlement check.
                    WorkSpace.Manager.Create("Prog", "FrmGainersLosers52WK", null, WindowsBound.Get("FrmGainersLosers52WK"));
                    break;
            }
        }


    }
}
