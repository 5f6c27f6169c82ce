/*
 * Builds cascading watchlist menus and turns item clicks into CHANGEWL events. A market menu holds
 * three submenus for indices, sectors and option groups, each refilled on DropDownOpening for the
 * market id in mid. Personal and broker watchlist menus list names from WList. Most Make methods
 * call their own opening handler once right away, so the menu has items before it is first shown.
 * A click sends a market id, the item text and a kind code: I, FnO, W or BR.
 */
using System;
using System.Windows.Forms;
using Core;
using WL;
using Symbols;
using AppLogs;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Controls
{
    /// <summary>
    /// Builds the watchlist menus. The market menu handler fills its sender; the other DropDownOpening
    /// handlers fill the static fields below, so they refresh the most recently built menu of each kind.
    /// </summary>
    public static class MakeWL
    {
        static CMenu menu;
        static CMenu menuMInd;
        static CMenu menuSec;
        static CMenu menuOG;
        static CMenu menuFO;
        static CMenu menuWatch;
        static CMenu menubkr;
        static ToolStripMenuItem mit;
        static int mid;
        static string FnOtype;

        public static CMenu MakeExgWL(string menuname)
        {
            menu = new CMenu(menuname);
            menu.Image = Images.Images.Get(menuname);
            // mid is shared by every submenu below; opening a market menu sets it to that
            // market before its submenus are rebuilt.
            mid = UC.GetMarketID(menuname);
            menu.DropDownOpening += new EventHandler(menu_DropDownOpening);
            menu_DropDownOpening(menu, System.EventArgs.Empty);
            return menu;
        }

        private static void menu_DropDownOpening(object sender, EventArgs e)
        {
            // The sender becomes the current market menu, so opening any market menu re-points
            // menu and mid to it before its submenus are rebuilt.
            menu = (CMenu)sender;
            mid = UC.GetMarketID(menu.Text);
            menu.DropDownItems.Clear();
            // With three ChgWL members, Length - 3 is 0, which parses to INDICES; the offsets - 2
            // and - 1 give SECTORSS and OGROUPS in that order.
            int wlId = Enum.GetNames(typeof(ChgWL)).Length - 3;
            string menunameInd = Enum.Parse(typeof(ChgWL), wlId.ToString()).ToString();
            menu.DropDownItems.Add(MakeMIndWL(menunameInd));
            int filterId = Enum.GetNames(typeof(ChgWL)).Length - 2;
            string menunameSector = Enum.Parse(typeof(ChgWL), filterId.ToString()).ToString();
            menu.DropDownItems.Add(MakeSectorWL(menunameSector));
            int FOId = Enum.GetNames(typeof(ChgWL)).Length - 1;
            string menunameFO = Enum.Parse(typeof(ChgWL), FOId.ToString()).ToString();
            menu.DropDownItems.Add(MakeOGWL(menunameFO));
          
        }

        enum ChgWL
        {
            INDICES,
            SECTORSS,
            OGROUPS
        }

        public static CMenu MakeMIndWL(string menuname)
        {
            menuMInd = new CMenu(menuname);
            menuMInd.DropDownOpening += new EventHandler(menuMInd_DropDownOpening);
            // The handler ignores its sender and fills menuMInd, so it can only run after menuMInd
            // is assigned on the line above; the sector and option-group builders follow the same
            // rule.
            menuMInd_DropDownOpening(menu, System.EventArgs.Empty);
            return menuMInd;
        }

        private static void menuMInd_DropDownOpening(object sender, EventArgs e)
        {
            menuMInd.DropDownItems.Clear();          
            // The category code selects the index list: M here, SR for sectors and OG for option
            // groups.
            string[] names = SIMap.Indices(MakeWL.mid, "M");          
            if (names == null) return;
            for (int i = 0; i < names.Length; i++)
                if (names[i] != null)
                {
                    MakeWL.mit = new ToolStripMenuItem(names[i]);
                    // Tag is the index in names, counting skipped null slots, not the item's
                    // position in the menu.
                    MakeWL.mit.Tag = i;
                    MakeWL.mit.Click += new EventHandler(ExgExgfire);                    
                    menuMInd.DropDownItems.Add(MakeWL.mit);   
                 }
        }

        public static CMenu MakeSectorWL(string menuname)
        {
            menuSec = new CMenu(menuname);
            menuSec.DropDownOpening += new EventHandler(menuSector_DropDownOpening);
            menuSector_DropDownOpening(menu, System.EventArgs.Empty);
            return menuSec;
        }

        private static void menuSector_DropDownOpening(object sender, EventArgs e)
        {
            menuSec.DropDownItems.Clear();           
            string[] names = SIMap.Indices(MakeWL.mid, "SR");           
            if (names == null) return;
            for (int i = 0; i < names.Length; i++)
                if (names[i] != null)
                {
                    MakeWL.mit = new ToolStripMenuItem(names[i]);
                    MakeWL.mit.Tag = i;
                    MakeWL.mit.Click += new EventHandler(ExgExgfire);
                    menuSec.DropDownItems.Add(MakeWL.mit);
                }
        }

        public static CMenu MakeOGWL(string menuname)
        {
            menuOG = new CMenu(menuname);
            menuOG.DropDownOpening += new EventHandler(menuOG_DropDownOpening);
            menuOG_DropDownOpening(menu, System.EventArgs.Empty);
            return menuOG;
        }

        private static void menuOG_DropDownOpening(object sender, EventArgs e)
        {
            menuOG.DropDownItems.Clear();
            List<int> dcaFno = Symbols.Symbols.CashInFO(MakeWL.mid);
            // The fixed FnO entries appear only when the market has a CashInFO list whose count is
            // within FeatureMaster.TotalSymbol.
            if(dcaFno != null && dcaFno.Count <= FeatureMaster.TotalSymbol)
            {           
		        string[] menunames = new string[] { "Underlying FnO Scrips", "Near Futures", "Next Futures", "Far Futures" };
		        // Markets 1 and 2 each get a longer fixed list; every other market gets the four
		        // base entries.
		        if (mid == 1)
		        {
		            menunames = new string[] { "Underlying FnO Scrips", "Near Futures", "Next Futures", "Far Futures", "Nifty Near Options", "Bank Nifty Near Options", "Board Meetings Watch" };
		        }
		        else if (mid == 2)
		        {
		            menunames = new string[] { "Underlying FnO Scrips", "Near Futures", "Next Futures", "Far Futures", "Sensex Near Options", "Board Meetings Watch" };
		        }
		        for (int i = 0; i < menunames.Length; i++)
		            if (menunames[i] != null)
		            {
		                // ExgFOfire sends the value held in this shared field at the moment of the
		                // click.
		                FnOtype = "FnO";
		                MakeWL.mit = new ToolStripMenuItem(menunames[i]);
		                MakeWL.mit.Tag = i;
		                MakeWL.mit.Click += new EventHandler(ExgFOfire);
		                menuOG.DropDownItems.Add(MakeWL.mit);
		            }
		            
            }
            // Option-group names from SIMap follow any FnO entries, and their tags restart at 0.
            string[] names = SIMap.Indices(mid, "OG",true);           
            if (names == null) return;
            for (int i = 0; i < names.Length; i++)
                if (names[i] != null)
                {
                    MakeWL.mit = new ToolStripMenuItem(names[i]);
                    MakeWL.mit.Tag = i;
                    MakeWL.mit.Click += new EventHandler(ExgExgfire);
                    menuOG.DropDownItems.Add(MakeWL.mit);
                }
        }

        public static void ExgExgfire(object src, EventArgs e)
        {
            ToolStripMenuItem mi = src as ToolStripMenuItem;
            if (mi == null)
                return;
            // Walks up two owner levels, from item to submenu to market menu, and takes the market
            // id from that menu's caption, so the item must sit exactly two levels below a
            // market-named menu.
            int mktId = UC.GetMarketID(mi.OwnerItem.OwnerItem.Text);
            EventManager.Invoke("CHANGEWL", new string[] { mktId.ToString(), src.ToString(),"I" });
        }

        /// <summary>
        /// Builds a menu with one fixed item; ExgFOfire resolves the market from the caption of
        /// whatever item contains this menu.
        /// </summary>
        public static CMenu MakeFOWL(string menuname)
        {
            menuFO = new CMenu(menuname);
            menuFO.Image = Images.Images.Get(menuname);
            MakeWL.mit = new ToolStripMenuItem(Strings.Strings.Get(menuname));
            MakeWL.mit.Tag = 0;
            MakeWL.mit.Click += new EventHandler(ExgFOfire);
            menuFO.DropDownItems.Add(MakeWL.mit);
            return menuFO;
        }

        /// <summary>
        /// Lists one item per broker market, tagged with its position in the broker's market order.
        /// </summary>
        private static void menuFO_DropDownOpening(object sender, EventArgs e)
        {
            menuFO.DropDownItems.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                MakeWL.mit = new ToolStripMenuItem(UC.GetMarketName(UC.GetBrokerMktID(i)));
                MakeWL.mit.Tag = i;
                MakeWL.mit.Click += new EventHandler(ExgFOfire);
                menuFO.DropDownItems.Add(MakeWL.mit);
            }
        }

        public static void ExgFOfire(object src, EventArgs e)
        {
            ToolStripMenuItem mi = src as ToolStripMenuItem;
            if (mi == null)
                return;
            int mktId = UC.GetMarketID(mi.OwnerItem.OwnerItem.Text);
            EventManager.Invoke("CHANGEWL", new string[] { mktId.ToString(), src.ToString(),FnOtype });
        }

        public static CMenu MakeMYWL(string menuname)
        {
            menuWatch = new CMenu(menuname);
            menuWatch.Image = Images.Images.Get(menuname);
            menuWatch.DropDownOpening += new EventHandler(menuWatch_DropDownOpening);
            menuWatch_DropDownOpening(menu, System.EventArgs.Empty);
            return menuWatch;
        }

        private static void menuWatch_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // If reading the watchlists fails, the error is traced and the menu keeps the
                // items added before the failure.
                menuWatch.DropDownItems.Clear();
                string[] names = WList.GetWL();
                if (names == null) return;
                for (int i = 0; i < names.Length; i++)
                {
                    // FAVSCRIPS is left out of the menu, but tags still use the index in the full
                    // names array, so they skip that slot.
                    if(names[i] != "FAVSCRIPS")
                    {
                        MakeWL.mit = new ToolStripMenuItem(names[i]);
                        MakeWL.mit.Tag = i;
                        MakeWL.mit.Click += new EventHandler(ExgWatchfire);
                        menuWatch.DropDownItems.Add(MakeWL.mit);
                    }
                    
                } 
            }
            catch(Exception ex)
            {
                AppLogs.Logs.Instance.Trace(ex.ToString());
            }
            
        }

        public static void ExgWatchfire(object src, EventArgs e)
        {
            // Personal watchlists always report market id 1 and kind W, the same arguments
            // CreateWL sends for a newly created list.
            EventManager.Invoke("CHANGEWL", new string[] { "1", src.ToString(), "W" });
        }

        public static CMenu MakeBkrWL(string p)
        {
            menubkr = new CMenu(p);
            menubkr.Image = Images.Images.Get(p);
            menubkr.DropDownOpening += new EventHandler(menubkr_DropDownOpening);
            menubkr_DropDownOpening(menu, System.EventArgs.Empty);
            return menubkr;
        }

        private static void menubkr_DropDownOpening(object sender, EventArgs e)
        {
            menubkr.DropDownItems.Clear();
            string[] names = WList.GetBkrWL();
            for (int i = 0; i < names.Length; i++)
            {
                MakeWL.mit = new ToolStripMenuItem(names[i]);
                MakeWL.mit.Tag = i;
                MakeWL.mit.Click += new EventHandler(BkrWatchfire);
                menubkr.DropDownItems.Add(MakeWL.mit);
            }
        }

        public static void BkrWatchfire(object src, EventArgs e)
        {
            // Broker watchlists report market id 0 and kind BR.
            EventManager.Invoke("CHANGEWL", new string[] { "0", src.ToString(), "BR" });
        }        
    }
}
