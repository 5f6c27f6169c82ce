/*
 * Builds the right-click menus for an index, one for ordinary indices in MkMenu and one for custom
 * indices in MkCustomIndexMenu. Each handler acts on the instance field idxname, or on the static
 * custom index name, which the caller must set before the menu is used. Most items open workspace
 * windows through WorkSpace.Manager.Create or raise named events through EventManager.Invoke,
 * passing the index name or its token. Many items appear only when FeatureMaster.AcceptedSilent
 * allows their feature. Several handlers then check again with FeatureMaster.Accepted before
 * acting. The Opening handler enables or disables the all-scrips item depending on how many tokens
 * are mapped to the index.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Core;
using ExData;
using Strings;
using WL;
using Symbols;
using Images;
using System.ComponentModel;
using Data;
using X.Pack;
using AppLogs;

namespace Controls
{
    public class SecCmenu
    {
        /// <summary>
        /// Passed to the year-tap window as the third message field.
        /// </summary>
        public int selectedToken = 0;
        /// <summary>
        /// Index name that every ordinary-menu handler reads; an empty value makes the chart,
        /// detail and all-scrips handlers return early.
        /// </summary>
        public string idxname;
        /// <summary>
        /// Static, so every instance shares it. It backs IdxName and is a separate value from the
        /// instance field idxname used by the handlers.
        /// </summary>
        static string _indname = string.Empty;
        /// <summary>
        /// Static custom index name shared by all instances; LoadChart reads it directly.
        /// </summary>
        static string _customIndName = string.Empty;
        public string Fiivalues = string.Empty;
        /// <summary>
        /// Replaced on each MkMenu or MkCustomIndexMenu call, so it holds only the most recently
        /// built menu.
        /// </summary>
        private CCMenu _menu;

        public static string IdxName
        {
            get { return _indname; }
            set { _indname = value; }
        }

        public static string CustomIndexName
        {
            get { return _customIndName; }
            set { _customIndName = value; }
        }

        /// <summary>
        /// Items are appended in a fixed order. Their Name values act as keys, and menu_Opening
        /// looks the all-scrips item up by the key "ALL". The derivatives, load watchlist, all
        /// scrips and detailed view items are always present. The others depend on feature checks,
        /// and the option strategy item also requires that safe mode is off.
        /// </summary>
        public ContextMenuStrip MkMenu()
        {
            _menu = new CCMenu();
            if (FeatureMaster.AcceptedSilent("FU"))
            {
                var mitem_fut = new ToolStripMenuItem(Strings.Strings.Get("UNDERLYINGFUT"))
                { Name = "FUT" };
                mitem_fut.Click += OnUnderlyingFut;
                _menu.Items.Add(mitem_fut);
            }
            if (FeatureMaster.AcceptedSilent("OP"))
            {
                var mitem_opt = new ToolStripMenuItem(Strings.Strings.Get("UNDERLYINGOPT"))
                { Name = "OPT" };
                mitem_opt.Click += OnUnderlyingOpt;
                _menu.Items.Add(mitem_opt);
            }
            var mitem_derive = new ToolStripMenuItem(Strings.Strings.Get("ADDDERIVATIES"))
            { Name = "ADDDER" };
            mitem_derive.Click += OnAddDerivaties;
            _menu.Items.Add(mitem_derive);
            var mitem_loadwl = new ToolStripMenuItem("Load Watchlist")
            { Name = "LOADWL" };
            mitem_loadwl.Click += LoadWatchList;
            _menu.Items.Add(mitem_loadwl);
            if (FeatureMaster.AcceptedSilent("MAINCHART"))
            {
                var mitem_chart = new ToolStripMenuItem(Strings.Strings.Get("CHART"), Images.Images.Get("CHART"))
                { Name = "CHART" };
                mitem_chart.Click += OnChartClick;
                _menu.Items.Add(mitem_chart);
            }
            if (FeatureMaster.AcceptedSilent("YRMETER"))
            {
                var mitem_oneyfeed = new ToolStripMenuItem(Strings.Strings.Get("ONEYRTAP"), Images.Images.Get("METER"))
                { Name = "ONEYRTAP" };
                mitem_oneyfeed.Click += Yrtap;
                _menu.Items.Add(mitem_oneyfeed);
            }
            var mitem_all = new ToolStripMenuItem(Strings.Strings.Get("ALLSCRIPS"), Images.Images.Get("ALLSCRIPS"))
            { Name = "ALL" };
            mitem_all.Click += Allscrips;
            _menu.Items.Add(mitem_all);
            var mitem_peer = new ToolStripMenuItem(Strings.Strings.Get("DETAILEDVIEW"), Images.Images.Get("DETAILEDVIEW"))
            { Name = "DET" };
            mitem_peer.Click += Detailquote;
            _menu.Items.Add(mitem_peer);
            if (FeatureMaster.AcceptedSilent("SRSLEVELS"))
            {
                var mitem_rslm = new ToolStripMenuItem(Strings.Strings.Get("RSLM"), Images.Images.Get("RSLM"))
                { Name = "SRSLEVELS" };
                mitem_rslm.Click += IndexRsLevel;
                _menu.Items.Add(mitem_rslm);
            }
            if (FeatureMaster.AcceptedSilent("OPTIONWORKSPACE") && !LoginManager.IsSafeMode)
            {
                var mitem_peerwv = new ToolStripMenuItem(Strings.Strings.Get("OPTIONSTRATEGYWS"), Images.Images.Get("PEERVIEW"))
                { Name = "OPRTIONSTRATEGY" };
                mitem_peerwv.Click += OptionStrategy;
                _menu.Items.Add(mitem_peerwv);
            }
            if (FeatureMaster.AcceptedSilent("TSSYMBOL"))
            {
                var mitem_timesales = new ToolStripMenuItem(Strings.Strings.Get("TIMESALESINDEX"), Images.Images.Get("TSSYMBOL"))
                { Name = "TIMESALES" };
                mitem_timesales.Click += IndexTicks;
                _menu.Items.Add(mitem_timesales);
            }
            if (FeatureMaster.AcceptedSilent("ALERTSMANAGER"))
            {
                var mitem_setalert = new ToolStripMenuItem(Strings.Strings.Get("SETALERT"), Images.Images.Get("SETALERT"))
                { Name = "SETALERT" };
                mitem_setalert.Click += SymAlert;
                _menu.Items.Add(mitem_setalert);
            }
            // The indices submenu comes from Indices.MakeMenu and is always added last.
            if (FeatureMaster.AcceptedSilent("INDICES"))
                _menu.Items.Add(Indices.MakeMenu("INDICE"));
            _menu.Opening += menu_Opening;
            return _menu;
        }
        private void SymAlert(object sender, EventArgs e)
        {
            // The index position is looked up before the feature check, so the lookup runs even
            // when the alert window is not opened.
            var t = Index.IndexPosition(idxname);
            if (FeatureMaster.Accepted("ALERTSMANAGER"))
                WorkSpace.Manager.Create("FrmAlert", t, WindowsBound.Get("FrmAlert"));
        }
        private void IndexRsLevel(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("SRSLEVELS"))
                WorkSpace.Manager.Create("FrmSymRS", idxname, WindowsBound.Get("FrmSRSLevels"));
        }
        /// <summary>
        /// Runs each time the menu opens. A market id of zero or less returns at once and leaves
        /// the all-scrips item in its previous state. Example: with TotalSymbol 500, an index
        /// mapping 600 tokens disables the item, while 400 tokens, or a null list, enables it. Any
        /// exception is logged and the menu still opens.
        /// </summary>
        void menu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                int markeid = SIMap.IndexMarketID(idxname);

                if (markeid <= 0) return;
                List<int> l = SIMap.MappedTokensList(markeid, idxname);

                var tsmi = ((CCMenu)sender).Items;
                if (l != null && l.Count > FeatureMaster.TotalSymbol)
                {
                    if (tsmi.ContainsKey("ALL"))
                        tsmi["ALL"].Enabled = false;
                }
                else if (tsmi.ContainsKey("ALL"))
                {
                    tsmi["ALL"].Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        /// <summary>
        /// A symbol counts as unusual when its total volume is above its five-day average daily
        /// volume. An unparsable volume string gives 0. An average of zero or less always returns
        /// false. Example: total 1500 against an average of 1000 returns true, and total 1000
        /// returns false because the test is strict.
        /// </summary>
        public bool isunusual(int tok)
        {
            double tv;
            double.TryParse(Symbol.Value(tok, "SYMBOL_TOTVOL"), out tv);
            float avg = GetAvgDailyVolume(tok);
            if (avg <= 0) return false;
            return tv > avg;
        }
        /// <summary>
        /// The value is converted to text and parsed back to a float; if that parse fails, 0 is
        /// returned, which isunusual treats as "not unusual".
        /// </summary>
        private float GetAvgDailyVolume(int tok)
        {
            float vol;
            float.TryParse(LiveScannerData.GetAvgDailyVol5(tok).ToString(), out vol);
            return vol;
        }

        /// <summary>
        /// The user first picks a watchlist; cancelling that dialog ends the action before the
        /// symbol selection dialog opens for the index token.
        /// </summary>
        private void OnAddDerivaties(object sender, EventArgs e)
        {
            int idxtoken = IndexTokenList.GetIdxToken(idxname);
            var wn = new SelectWatchListDialog(true);
            if (wn.ShowDialog() != DialogResult.OK) return;

            var WLName = wn.SelectedWLName;
            var sBox = new SymbolsSelection(idxtoken, WLName);
            sBox.ShowDialog();
        }
        private void LoadWatchList(object sender, EventArgs e)
        {
            // The market id is sent as text with the index name and the literal "I" in the
            // CHANGEWL event, and is sent without any check of its value.
            int markeid = SIMap.IndexMarketID(idxname);
            EventManager.Invoke("CHANGEWL", new string[] { markeid.ToString(), idxname,"I" });
        }
        private void OnChartClick(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("MAINCHART")) return;
            if (idxname == "")
                return;
            // The name is upper-cased before it is wrapped in the chart selection.
            EventManager.Invoke("MAINCHART", new ChartSelection(idxname.ToUpper()));
        }
        private void Detailquote(object sender, EventArgs e)
        {
            if (idxname == "")
                return;
            WorkSpace.Manager.Create("Controls", "FrmIndexDQ", idxname, WindowsBound.Get("FrmIndexDQ"));
        }
        private void OptionStrategy(object sender, EventArgs e)
        {
            // No feature check here, because MkMenu only adds this item when the option workspace
            // feature is allowed and safe mode is off. SymbolViewChanged is raised after the
            // window is created.
            int idxtoken = IndexTokenList.GetIdxToken(idxname);
            WorkSpace.Manager.Create("FrmOptionStrategy", idxtoken, WindowsBound.Get("Frmpeervw"));
            EventManager.Invoke("SymbolViewChanged", idxtoken);
        }
        private void IndexTicks(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("TSSYMBOL"))
            {
                // Opening is refused once the number of open time-and-sales entries reaches
                // TotalBackLogTrades. Example: with a limit of 5 and 5 already open, the message
                // box appears instead of a new window.
                if (FeatureMaster.TsScripsData.Count < FeatureMaster.TotalBackLogTrades)
                    WorkSpace.Manager.Create("FrmIndexTimeSales", idxname, WindowsBound.Get("FrmIndexTimeSales"));
                else
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
            }
        }
        void Allscrips(object sender, EventArgs e)
        {
            if (idxname == "")
                return;
            int markeid = SIMap.IndexMarketID(idxname);
            if (markeid <= 0)
                ConfirmBox.Show("There is no scrips for : " + idxname);
            // A null list ends the action. Otherwise the list is handed to SList before the scrip
            // list window is created, and UpdateScripList is raised after it with the caption
            // parts "All-" and the index name.
            List<int> l = SIMap.MappedTokensList(markeid, idxname);
            if (l == null) return;
            SList.DisplayScripList(l);
            string[] msg = new string[] { "All-", idxname };
            WorkSpace.Manager.Create("Controls", "FrmScripList", (IEventSource)null, WindowsBound.Get("FrmScripList"));
            EventManager.Invoke("UpdateScripList", msg);
        }

        private void Yrtap(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("YRMETER"))
            {
                // The message carries the index name, the fixed "0" and the selected token as
                // text.
                string[] msg = new string[] { idxname, "0", selectedToken.ToString() };
                WorkSpace.Manager.Create("Controls", "Frmyrtap", msg, WindowsBound.Get("Frmyrtap"));
            }
        }

        private void OnUnderlyingFut(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("FU")) return;
            int param = IndexTokenList.GetIdxToken(idxname);
            // Token, "0" and name; the option handler below sends the same layout with "1" in the
            // second field.
            string[] msg = new string[] { param.ToString(), "0", idxname };
            WorkSpace.Manager.Create("FrmFuture", msg, WindowsBound.Get("FrmAllMarketFUT"));
        }
        private void OnUnderlyingOpt(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("OP"))
                return;
            int idx = IndexTokenList.GetIdxToken(idxname);
            string[] msg = new string[] { idx.ToString(), "1", idxname };
            WorkSpace.Manager.Create("FrmOption", msg, WindowsBound.Get("FrmAllMarket"));
        }

        /// <summary>
        /// Builds the custom index menu with four items. The last three share EditOrUpdateIndex,
        /// which tells them apart by caption, so changing these captions changes which branch runs.
        /// </summary>
        public ContextMenuStrip MkCustomIndexMenu()
        {
            _menu = new CCMenu();
            var mitem_createindex = new ToolStripMenuItem("Chart")
            { Name = "Chart" };
            mitem_createindex.Click += LoadChart;
            _menu.Items.Add(mitem_createindex);
            var mitem_viewindex = new ToolStripMenuItem("View Symbols")
            { Name = "View" };
            mitem_viewindex.Click += EditOrUpdateIndex;
            _menu.Items.Add(mitem_viewindex);
            var mitem_editindex = new ToolStripMenuItem("Edit Index")
            { Name = "Edit" };
            mitem_editindex.Click += EditOrUpdateIndex;
            _menu.Items.Add(mitem_editindex);
            var mitem_removeindex = new ToolStripMenuItem("Remove Index")
            { Name = "Remove" };
            mitem_removeindex.Click += EditOrUpdateIndex;
            _menu.Items.Add(mitem_removeindex);
            _menu.Opening += cusmenu_Opening;
            return _menu;
        }
        private void cusmenu_Opening(object sender, CancelEventArgs e)
        {
            var tsmi = ((CCMenu)sender).Items;
        }
        private void LoadChart(object sender, EventArgs e)
        {
            // Uses the static custom index name, not idxname, wrapped in a one-element array.
            WorkSpace.Manager.Create("FrmCustomIndexChart", new string[] { _customIndName },WindowsBound.Get("FrmCustomIndexChart"));
        }
        private void EditOrUpdateIndex(object sender, EventArgs e)
        {
            // ToolStripItem.ToString returns the item's text, so the lower-cased caption selects
            // the branch. Edit sends a null argument, view sends true on the same event, and
            // remove raises its own event with null. Any other caption does nothing.
            string caption = sender.ToString().ToLower();
            switch (caption)
            {
                case "edit index":
                    EventManager.Invoke("CustomIndexEdit", null);
                    break;
                case "view symbols":
                    EventManager.Invoke("CustomIndexEdit", true);
                    break;
                case "remove index":
                    EventManager.Invoke("CustomIndexRemove", null);
                    break;
            }
        }
    }
}
