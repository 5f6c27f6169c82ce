using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the intraday top stocks, as the Top Stocks menu does: the full screen above the Gold entitlement, the low-end one otherwise.
    /// </summary>
    internal class ViewTopStocks : Command
    {
        public override string ID
        {
            get { return "TOPSTOCKS"; }
        }

        public override void Action(object obj)
        {
            if (!FeatureMaster.Accepted("TOPSTOCKS")) return;
            if (LoginManager.Entitlement > FeatureMaster.UserGold)
                WorkSpace.Manager.Create("Prog", "MktTopStocks", null, WindowsBound.Get("FrmTopStocks"));
            else
                WorkSpace.Manager.Create("Prog", "MktTopStocks", null, WindowsBound.Get("FrmTopStockLowEnd"));
        }
    }
}
