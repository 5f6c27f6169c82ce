using System;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Commands
{
    /// <summary>
    /// The File menu's backup entries: the user's data (the files of the user's folder, packed
    /// into one file that the user saves) and the portfolio data (the Portfolio folder).
    /// </summary>
    public static class BackupData
    {
        public static CMenu MakeMenu(string menuname)
        {
            var menu = new CMenu(menuname) { Image = Images.Images.Get(menuname) };
            menu.DropDownItems.Add(SubMenu.Item("USERDATA", (s, e) => UserData.BackUpFile()));
            menu.DropDownItems.Add(SubMenu.Item("PORTFOLIODATA", (s, e) =>
            {
                if (ConfirmBox.Show("Do you want to backup Portfolio data...", ConfirmBox.Buttons.YESNO, ConfirmBox.Icons.WARNING) == DialogResult.Yes)
                    UserData.BackUpPortfolio();
            }));
            return menu;
        }
    }

    /// <summary>
    /// The File menu's restore entries: a backup file of the user's data, or of the portfolio
    /// data, is unpacked into its folder.
    /// </summary>
    public static class RestoreData
    {
        public static CMenu MakeMenu(string menuname)
        {
            var menu = new CMenu(menuname) { Image = Images.Images.Get(menuname) };
            menu.DropDownItems.Add(SubMenu.Item("USERDATA", (s, e) => UserData.Get()));
            menu.DropDownItems.Add(SubMenu.Item("PORTFOLIODATA", (s, e) =>
            {
                if (ConfirmBox.Show("Are you sure do you want to restore the portfolio data...", ConfirmBox.Buttons.YESNO, ConfirmBox.Icons.WARNING) == DialogResult.Yes)
                    UserData.RestorePortfolio();
            }));
            return menu;
        }
    }

    /// <summary>
    /// The File menu's settings: the colour theme (Themes' own menu) and the connection settings
    /// (proxy server) that the sign-in window offers too.
    /// </summary>
    public static class Configuration
    {
        public static CMenu MakeMenu(string menuname)
        {
            var menu = new CMenu(menuname) { Image = Images.Images.Get(menuname) };
            menu.DropDownItems.Add(Themes.MakeMenu("THEMES"));
            menu.DropDownItems.Add(SubMenu.Item("CONNECTIONSETTINGS", (s, e) =>
            {
                using (var f = new Login.FrmConSetting())
                    f.ShowDialog(AppFrame.AppForm);
            }));
            return menu;
        }
    }

    /// <summary>
    /// The sector views: the sector map, the sub-sector map and the sector performance views.
    /// </summary>
    public static class Sectors
    {
        public static CMenu MakeMenu(string menuname)
        {
            var menu = new CMenu(menuname) { Image = Images.Images.Get(menuname) };
            menu.DropDownItems.Add(SubMenu.Item("SECTORMAP", (s, e) =>
                WorkSpace.Manager.Create("Controls", "FrmSectorMap", (IEventSource)null, WindowsBound.Get("FrmSectorMap"))));
            menu.DropDownItems.Add(SubMenu.Item("SUBSECTORMAP", (s, e) =>
                WorkSpace.Manager.Create("Controls", "FrmSubSectorMap", (IEventSource)null, WindowsBound.Get("FrmSectorMap"))));
            menu.DropDownItems.Add(SubMenu.Item("SECTORPERF", (s, e) =>
                WorkSpace.Manager.Create("Controls", "FrmSectorView", (IEventSource)null, WindowsBound.Get("FrmSectorView"))));
            menu.DropDownItems.Add(SubMenu.Item("SECTORPER", (s, e) =>
                WorkSpace.Manager.Create("Controls", "FrmSecViewGV", (IEventSource)null, WindowsBound.Get("FrmSecViewGV"))));
            return menu;
        }
    }

    /// <summary>
    /// The technical reports: technical calls, the indicator and moving-average summary, the
    /// technical screener, breakouts and moving-average crossovers.
    /// </summary>
    public static class TechnicalRpt
    {
        public static CMenu MakeMenu(string menuname)
        {
            var menu = new CMenu(menuname) { Image = Images.Images.Get(menuname) };
            menu.DropDownItems.Add(SubMenu.Item("TECHCL", (s, e) =>
                WorkSpace.Manager.Create("Controls", "FrmTechCl", (IEventSource)null, WindowsBound.Get("FrmTechCl"))));
            menu.DropDownItems.Add(SubMenu.Item("INDICATORSMA", (s, e) =>
                WorkSpace.Manager.Create("Controls", "FrmIndicatorsMA", (IEventSource)null, WindowsBound.Get("FrmIndicatorsMA"))));
            menu.DropDownItems.Add(SubMenu.Item("SCREENERINDICATOR", (s, e) =>
                WorkSpace.Manager.Create("Controls", "FrmScreenerIndicator", (IEventSource)null, WindowsBound.Get("FrmScreenerIndicator"))));
            menu.DropDownItems.Add(SubMenu.Item("BREAKOUT", (s, e) =>
                WorkSpace.Manager.Create("Controls", "FrmBreakout", (IEventSource)null, WindowsBound.Get("FrmBreakout"))));
            menu.DropDownItems.Add(SubMenu.Item("DMACRSOSSOVER", (s, e) =>
                WorkSpace.Manager.Create("Controls", "FrmDMACrossOver", (IEventSource)null, WindowsBound.Get("FrmDMACrossOver"))));
            return menu;
        }
    }

    /// <summary>Cover orders: buy and sell, for the symbol last selected.</summary>
    public static class CoverOrder
    {
        public static CMenu MakeMenu(string menuname)
        {
            return SubMenu.BuySell(menuname, () => TradeFactory.CoverOrderBuy(LoginManager.LastTokenSelected),
                () => TradeFactory.CoverOrderSell(LoginManager.LastTokenSelected));
        }
    }

    /// <summary>Bracket orders: buy and sell, for the symbol last selected.</summary>
    public static class BracketOrder
    {
        public static CMenu MakeMenu(string menuname)
        {
            return SubMenu.BuySell(menuname, () => TradeFactory.BracketOrderBuy(LoginManager.LastTokenSelected),
                () => TradeFactory.BracketOrderSell(LoginManager.LastTokenSelected));
        }
    }

    /// <summary>Basket orders: buy and sell, for the symbol last selected (Ctrl+B, Ctrl+S).</summary>
    public static class BasketOrder
    {
        public static CMenu MakeMenu(string menuname)
        {
            return SubMenu.BuySell(menuname, () => TradeFactory.BasketOrderBuy(LoginManager.LastTokenSelected),
                () => TradeFactory.BasketOrderSell(LoginManager.LastTokenSelected));
        }
    }

    /// <summary>After-market (offline) orders: buy and sell, for the symbol last selected (Ctrl+F1, Ctrl+F2).</summary>
    public static class OfflineOrder
    {
        public static CMenu MakeMenu(string menuname)
        {
            return SubMenu.BuySell(menuname, () => TradeFactory.OfflineBuyOrder(LoginManager.LastTokenSelected),
                () => TradeFactory.OfflineSellOrder(LoginManager.LastTokenSelected));
        }
    }

    /// <summary>The entries the sub-menus above are made of.</summary>
    internal static class SubMenu
    {
        internal static ToolStripMenuItem Item(string textId, EventHandler click)
        {
            var item = new ToolStripMenuItem(Strings.Strings.Get(textId)) { Name = textId };
            item.Click += click;
            return item;
        }

        internal static CMenu BuySell(string menuname, Action buy, Action sell)
        {
            var menu = new CMenu(menuname) { Name = menuname };
            menu.DropDownItems.Add(Item("BUY", (s, e) => buy()));
            menu.DropDownItems.Add(Item("SELL", (s, e) => sell()));
            return menu;
        }
    }
}
