using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AppLogs;
using Core;
using WL;

namespace Controls
{
    /// <summary>
    /// The right-click menu of a symbol row, the sibling of SecCmenu (which serves index rows):
    /// buy and sell (while signed in to the order server), the detailed view, the chart and the
    /// symbol's other views.
    /// The window sets selectedToken to the row under the mouse before the menu opens, and the
    /// items act on it. Feature-gated items are added only when their feature is accepted, and
    /// check it again on click. DoubleClickEvent is what a double-click on a symbol row does: the
    /// symbol's detailed view; DoubleClickEventIndex does the same for an index row.
    /// </summary>
    public class SymCMenu
    {
        public int selectedToken = 0;
        private CCMenu _menu;

        /// <summary>
        /// Builds a new menu. With withWatchList it also offers to add the symbol to one of the
        /// user's watch lists.
        /// </summary>
        public ContextMenuStrip MkMenu(bool withWatchList)
        {
            _menu = new CCMenu();
            Add("BUY", "Buy", OnBuy);
            Add("SELL", "Sell", OnSell);
            Add("DETAILEDVIEW", "Detailed View", OnDetailedView);
            if (FeatureMaster.AcceptedSilent("MAINCHART"))
                Add("CHART", "Chart", OnChart);
            if (withWatchList)
                Add("ADDTOWL", "Add to Watchlist", OnAddToWatchList);
            if (FeatureMaster.AcceptedSilent("FU"))
                Add("FUT", "Underlying Futures", OnUnderlyingFut);
            if (FeatureMaster.AcceptedSilent("OP"))
                Add("OPT", "Underlying Options", OnUnderlyingOpt);
            if (FeatureMaster.AcceptedSilent("SRSLEVELS"))
                Add("SRSLEVELS", "Support and Resistance", OnRsLevels);
            if (FeatureMaster.AcceptedSilent("YRMETER"))
                Add("ONEYRTAP", "1 Year Meter", OnYearMeter);
            if (FeatureMaster.AcceptedSilent("ALERTSMANAGER"))
                Add("SETALERT", "Set Alert", OnSetAlert);
            _menu.Opening += OnOpening;
            return _menu;
        }

        private void Add(string name, string text, EventHandler click)
        {
            var item = new ToolStripMenuItem(text, Images.Images.Get(name)) { Name = name };
            item.Click += click;
            _menu.Items.Add(item);
        }

        /// <summary>
        /// No symbol under the mouse (a spacer row or none) opens no menu; the underlying items
        /// show only for a symbol that has futures or options, buy and sell only with a valid order
        /// server session.
        /// </summary>
        private void OnOpening(object sender, CancelEventArgs e)
        {
            try
            {
                if (selectedToken < 1000)
                {
                    e.Cancel = true;
                    return;
                }
                var items = ((ContextMenuStrip)sender).Items;
                items["BUY"].Visible = items["SELL"].Visible = LoginManager.IsOMSValid;
                if (items.ContainsKey("FUT"))
                    items["FUT"].Visible = Underlying(selectedToken, true).Count > 0;
                if (items.ContainsKey("OPT"))
                    items["OPT"].Visible = Underlying(selectedToken, false).Count > 0;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private static List<int> Underlying(int token, bool futures)
        {
            var list = futures ? Symbols.Symbols.UnderlyingFutures(token) : Symbols.Symbols.UnderlyingOptions(token);
            return list ?? new List<int>();
        }

        public void DoubleClickEvent(int token)
        {
            if (token <= 0) return;
            selectedToken = token;
            LoginManager.LastTokenSelected = token;
            WorkSpace.Manager?.Create("FrmCTXDetailedView", token, WindowsBound.Get("FrmCTXDetailedView"));
        }

        public void DoubleClickEventIndex(string idxname)
        {
            if (string.IsNullOrEmpty(idxname)) return;
            WorkSpace.Manager?.Create("Controls", "FrmIndexDQ", idxname, WindowsBound.Get("FrmIndexDQ"));
        }

        /// <summary>The order windows, as F1 and F2 open them, while signed in to the order server.</summary>
        private void OnBuy(object sender, EventArgs e)
        {
            if (LoginManager.IsOMSValid && selectedToken > 0) TradeFactory.BuyOrder(selectedToken);
        }

        private void OnSell(object sender, EventArgs e)
        {
            if (LoginManager.IsOMSValid && selectedToken > 0) TradeFactory.SellOrder(selectedToken);
        }

        private void OnDetailedView(object sender, EventArgs e)
        {
            DoubleClickEvent(selectedToken);
        }

        private void OnChart(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("MAINCHART") || selectedToken <= 0) return;
            EventManager.Invoke("MAINCHART", new ChartSelection(selectedToken));
        }

        /// <summary>
        /// Adds the symbol after the list's last row, as far as the list's limit allows, and tells
        /// the open watch windows of that list.
        /// </summary>
        private void OnAddToWatchList(object sender, EventArgs e)
        {
            if (selectedToken <= 0) return;
            var dlg = new SelectWatchListDialog(true);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            var name = dlg.SelectedWLName;
            if (string.IsNullOrEmpty(name)) return;
            var items = WList.GetWLItems(name);
            if (items != null && items.Contains(selectedToken))
            {
                ConfirmBox.Show("Symbol already exists in " + name);
                return;
            }
            if (WList.AddWLItems(name, new List<int> { selectedToken }, 0).Count == 0)
            {
                ConfirmBox.Show("You can add at most " + FeatureMaster.TotalSymbol + " symbols to a watchlist");
            }
        }

        /// <summary>The same message as SecCmenu's: the token, "0" for futures or "1" for options, the ticker.</summary>
        private void OnUnderlyingFut(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("FU") || selectedToken <= 0) return;
            string[] msg = { selectedToken.ToString(), "0", Symbols.Symbols.Ticker(selectedToken) };
            WorkSpace.Manager?.Create("FrmFuture", msg, WindowsBound.Get("FrmAllMarketFUT"));
        }

        private void OnUnderlyingOpt(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("OP") || selectedToken <= 0) return;
            string[] msg = { selectedToken.ToString(), "1", Symbols.Symbols.Ticker(selectedToken) };
            WorkSpace.Manager?.Create("FrmOption", msg, WindowsBound.Get("FrmAllMarket"));
        }

        private void OnRsLevels(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("SRSLEVELS") && selectedToken > 0)
                WorkSpace.Manager?.Create("FrmSymRS", selectedToken, WindowsBound.Get("FrmSRSLevels"));
        }

        /// <summary>Frmyrtap's two-item message: the token and "1" (a symbol; "0" is an index).</summary>
        private void OnYearMeter(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("YRMETER") && selectedToken > 0)
                WorkSpace.Manager?.Create("Controls", "Frmyrtap", new[] { selectedToken.ToString(), "1" }, WindowsBound.Get("Frmyrtap"));
        }

        private void OnSetAlert(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("ALERTSMANAGER") && selectedToken > 0)
                WorkSpace.Manager?.Create("FrmAlert", selectedToken, WindowsBound.Get("FrmAlert"));
        }
    }
}
