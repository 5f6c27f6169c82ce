/*
 * Builds a menu of web links whose entries depend on which order vendor TradeFactory was set up
 * with, and opens the chosen link's address. Each opening picks one of two enums by vendor and
 * tags the items with their index. A click maps that index to a key in FeatureMaster.WebLinks. The
 * vendor is read again there to resolve the fourth entry.
 */
using System;
using System.Windows.Forms;
using Core;
using Strings;

namespace Controls
{
    public class WebLinks
    {
        /// <summary>
        /// Both enums share their first three names and differ only in the fourth, which
        /// DisplayMenu resolves by vendor.
        /// </summary>
        private enum WLType { NSE, BSE, MCX, SEBI }
        private enum WLTypeNortavio { NSE, BSE, MCX, NCDEX }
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
            // Any vendor other than the three checked below leaves the menu empty after this
            // clear.
            _menu.DropDownItems.Clear();

            if (TradeFactory.OmsVendorInitialized == OmsVendor.ODINVENDOR)
            {
                for (int i = 0; i < Enum.GetNames(typeof(WLTypeNortavio)).Length; i++)
                {
                    _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(WLTypeNortavio), i.ToString()).ToString()));
                    _mit.Tag = i;
                    _mit.Click += new EventHandler(weblink);
                    _menu.DropDownItems.Add(_mit);
                }

            }
            else if (TradeFactory.OmsVendorInitialized == OmsVendor.SAMCOVENDOR)
            {
                // The VALNELIA and GALVETRO branches build the same list.
                for (int i = 0; i < Enum.GetNames(typeof(WLType)).Length; i++)
                {
                    _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(WLType), i.ToString()).ToString()));
                    _mit.Tag = i;
                    _mit.Click += new EventHandler(weblink);
                    _menu.DropDownItems.Add(_mit);
                }

            }
            else if (TradeFactory.OmsVendorInitialized == OmsVendor.KOTAKVENDOR)
            {
                for (int i = 0; i < Enum.GetNames(typeof(WLType)).Length; i++)
                {
                    _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(WLType), i.ToString()).ToString()));
                    _mit.Tag = i;
                    _mit.Click += new EventHandler(weblink);
                    _menu.DropDownItems.Add(_mit);
                }
            }
        }

        private static void weblink(object src, EventArgs e)
        {
            var mi = src as ToolStripMenuItem;
            if (mi == null) return;
            DisplayMenu(int.Parse(mi.Tag.ToString()));
        }

        private static void DisplayMenu(int submenuId)
        {
            switch (submenuId)
            {
                // Each key matches the member name at its index in both enums, so index 1 opens
                // the link stored under BSE.
                case 0:
                    System.Diagnostics.Process.Start(FeatureMaster.WebLinks["NSE"]);
                    break;
                case 1:
                    System.Diagnostics.Process.Start(FeatureMaster.WebLinks["BSE"]);
                    break;
                case 2:
                    System.Diagnostics.Process.Start(FeatureMaster.WebLinks["MCX"]);
                    break;
                case 3:
                    // Index 3 is the fourth member of whichever enum built the list, so its key
                    // follows the same vendor test. The two vendors that build from WLType get the
                    // SEBI key, and the rest get the NCDEX key.
                    if(TradeFactory.OmsVendorInitialized == OmsVendor.SAMCOVENDOR || TradeFactory.OmsVendorInitialized == OmsVendor.KOTAKVENDOR)
                        System.Diagnostics.Process.Start(FeatureMaster.WebLinks["SEBI"]);
                    else
                        System.Diagnostics.Process.Start(FeatureMaster.WebLinks["NCDEX"]);
                    break;
                
            }
        }


    }
}
