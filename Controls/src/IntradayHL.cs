/*
 * Ranks the symbols of a chosen market segment or watchlist into two tables of up to 20 rows each.
 * Rising symbols (positive change) are ordered by the percent the price has recovered above the
 * day's low, and falling symbols (negative change) by the percent it has fallen below the day's
 * high. The market combo fills the index combo, and the index combo makes isallowed rebuild the
 * token universe in cashtok, with on-demand subscription when enabled. A background thread calls
 * Process every 15 seconds; Process marshals Procesdata onto the UI thread, which rebuilds the
 * percent-keyed dictionaries and sorted key lists that the paint, click and selection handlers
 * read. Both tables share one remembered token that is mirrored into
 * LoginManager.LastTokenSelected, and the two combo choices are saved under "Intra HL" when the
 * handle is destroyed and restored on load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Strings;
using Data;
using Core.Table;
using Symbols;
using Images;
using WL;
using System.Linq;

namespace Controls
{
    /// <summary>
    /// Builds on WndFrame, whose ToolBarContainer and TableContainer are sized and filled in
    /// InitializeComponent.
    /// </summary>
    public class IntradayHL : WndFrame
    {
        /// <summary>
        /// Loop flag for the refresh thread; once OnHandleDestroyed clears it, the thread exits
        /// only after its current 15 second sleep ends.
        /// </summary>
        bool proceed = true;

        /// <summary>
        /// tm is fetched under "IntraHigh" but backs tbllow (the recovery table), and tm2 fetched
        /// under "IntraLow" backs tblHigh (the fall table); each is stored back under the same key
        /// on handle destroy.
        /// </summary>
        TableManager tm;
        TableManager tm2;
        private readonly SymCMenu cMenuSym = new SymCMenu();
        private readonly SecCmenu cMenuInd = new SecCmenu();

        Table tblHigh;
        Table tbllow;

        /// <summary>
        /// Columns of tbllow; PaintValue resolves SYMBOL_LOWRE to the day's low and DAYSLOWRECOVER
        /// to the live recovery percent, so these IDs are not raw symbol fields.
        /// </summary>
        readonly TableColumn[] col = {
            new TableColumn("Ticker",150,0,true,false),
            new TableColumn("Series",25,1,true,false),
            new TableColumn("SYMBOL_TPRICE",65,2,true,true,TableDefaults.PriceLight,TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK",20,3,true,true),
            new TableColumn("SYMBOL_CHANGE",55,4,true,true),
            new TableColumn("SYMBOL_CHANGEPC",55,5,true,true),
            new TableColumn("SYMBOL_LOWRE", 65, 6, true, true, Color.FromArgb(255,70,70), Color.FromArgb(255,100,100)),
            new TableColumn("SYMBOL_HIGH",65,7,true,true),
            new TableColumn("DAYSLOWRECOVER", 65,8,true,true,Color.FromArgb(0,172,0),Color.FromArgb(0,192,0)),
            new TableColumn("SYMBOL_TOTVOL",75,9,true,true,TableDefaults.VolumeLight,TableDefaults.VolumeDark)};

        /// <summary>
        /// Columns of tblHigh; PaintValue resolves SYMBOL_HIGHFA to the day's high and DAYSHIGHFALL
        /// to the live fall percent.
        /// </summary>
        readonly TableColumn[] col2 = {
            new TableColumn("Ticker",150,0,true,false),
            new TableColumn("Series",25,1,true,false),
            new TableColumn("SYMBOL_TPRICE",65,2,true,true,TableDefaults.PriceLight,TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK",20,3,true,true),
            new TableColumn("SYMBOL_CHANGE",55,4,true,true),
            new TableColumn("SYMBOL_CHANGEPC",55,5,true,true),
            new TableColumn("SYMBOL_HIGHFA", 65, 6, true,true,Color.FromArgb(0,172,0),Color.FromArgb(0,192,0)),
            new TableColumn("SYMBOL_LOW",65,7,true,true),
            new TableColumn("DAYSHIGHFALL", 65,8,true,true,Color.FromArgb(255,70,70),Color.FromArgb(255,100,100)),
            new TableColumn("SYMBOL_TOTVOL",75,9,true,true,TableDefaults.VolumeLight,TableDefaults.VolumeDark)};

        /// <summary>
        /// Row last selected in each table, or -1 for none; the click and focus handlers use these
        /// to restore the highlight.
        /// </summary>
        private int Highrowindex = -1;
        private int Lowrowindex = -1;
        /// <summary>
        /// Selected cbmarket index; values below UC.GetBrokerMktCount() mean a broker market when
        /// entitled, and anything else means the watchlist entry.
        /// </summary>
        int si = -1;
        string indxname = "";
        /// <summary>
        /// Most rows kept per table after sorting.
        /// </summary>
        int MAX_ITEM = 20;
        /// <summary>
        /// Tokens scanned by Procesdata, refilled by isallowed and emptied when the choice is
        /// rejected.
        /// </summary>
        List<int> cashtok = new List<int>();
        /// <summary>
        /// Copy of the last token set registered for on-demand data, so it can be removed when
        /// replaced or when the handle is destroyed.
        /// </summary>
        List<int> _oldTokens;

        /// <summary>
        /// Current market id; cbmarket_SelectedIndexChanged sets it to 0 when the watchlists are
        /// shown.
        /// </summary>
        int mid;
        /// <summary>
        /// Token selected in either table, used by tbl_gotfocus to decide which table gets its
        /// highlight back.
        /// </summary>
        int selectedtoken;

        /// <summary>
        /// Market and index of the last choice isallowed accepted, so an over-limit choice in the
        /// same market can be rolled back.
        /// </summary>
        int oldselXch;
        int oldselInd;

        /// <summary>
        /// Percent to token maps holding every qualifying symbol, not just the top 20. Because the
        /// percent is the key, a second symbol with exactly the same percent is dropped.
        /// </summary>
        Dictionary<double, int> Intrahidic;
        Dictionary<double, int> Intralwdic;

        /// <summary>
        /// Refresh thread, created in LoadCombo and started once in OnLoad.
        /// </summary>
        System.Threading.Thread t;
        int indxcbo = 0;
        /// <summary>
        /// Percent keys sorted from largest to smallest and trimmed to MAX_ITEM; row i of tblHigh
        /// shows token Intrahidic[hi[i]], and row i of tbllow shows Intralwdic[low[i]].
        /// </summary>
        List<double> hi;
        List<double> low;
        /// <summary>
        /// Scratch list of distinct tokens for the watchlist button, rebuilt on each press.
        /// </summary>
        readonly List<int> tokcount = new List<int>();

        private System.ComponentModel.IContainer components;
        private CSplitContainer splitContainer1;
        private CTableLayoutPanel tableLayoutIntralw;
        private ComboBox cbmarket;
        private CLabel lblIntraLw;
        private CPanel Intralowpanel;
        private ComboBox cboindices;
        private CTableLayoutPanel tableLayoutPanelIntrahi;
        private CLabel lblintraHi;
        private CPanel IntraHipanel;
        private CLabel label1;
        private CPanel pnlhelp;
        private Button btnAddtoWatchlist;

        public IntradayHL()
            : base()
        {
            // Designer controls must exist before TableCreation puts the grids into their panels,
            // and LoadCombo creates the thread that OnLoad starts.
            InitializeComponent();
            _oldTokens = new List<int>();
            TableCreation();
            LoadCombo();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Setting the index fires cbmarket_SelectedIndexChanged, which fills cboindices and
            // loads data. A default exchange id past the list falls back to 0; for example, with 2
            // items and a default of 3, item 0 is chosen.
            cbmarket.SelectedIndex = (cbmarket.Items.Count > LoginManager.SetDefaultExchangeID) ? LoginManager.SetDefaultExchangeID : 0;
            // Runs after the default selection so that the saved market and index override it.
            SetControls();
            // The thread starts only after the first selection has loaded data, and its first pass
            // runs at once.
            t.Start();
            base.OnLoad(e);
            AppLogs.Logs.WriteFeatureCount("INTRAHL");
        }

        private void TableCreation()
        {
            // Grids, painting, click, double-click and selection events are bound here; both
            // tables get the same symbol context menu.
            tm = TableManagers.Get("IntraHigh");
            tm2 = TableManagers.Get("IntraLow");

            tbllow = new Table(tm, col) { IsDragDropEnable = true };
            tblHigh = new Table(tm2, col2) { IsDragDropEnable = true };


            tbllow.PaintCell += tbllow_PaintCell;
            tblHigh.PaintCell += tblHigh_Paintcell;
            tbllow.DoubleClick += tbllow_DoubleClick;
            tblHigh.DoubleClick += tblHigh_DoubleClick;

            tbllow.RowSelectionChanged += tbllow_RowSelectionChanged;
            tblHigh.RowSelectionChanged += tblHigh_RowSelectionChanged;


            tblHigh.Grid.GotFocus += tbl_gotfocus;
            tbllow.Grid.GotFocus += tbl_gotfocus;

            tblHigh.Grid.Click += tblOpenhigh_Click;
            tbllow.Grid.Click += tblOpenlow_Click;


            // Only tbllow enables row selection here; tblHigh enables it in tblOpenhigh_Click the
            // first time a remembered row exists.
            tbllow.AllowRowSelect = true;

            tbllow.ContextMenuStripRow = cMenuSym.MkMenu(true);
            tblHigh.ContextMenuStripRow = cMenuSym.MkMenu(true);

            IntraHipanel.Controls.Add(tblHigh.Grid);
            Intralowpanel.Controls.Add(tbllow.Grid);

            ToolStripButton help = new ToolStripButton(Images.Images.Get("HELP"))
            {
                ToolTipText = Strings.Strings.Get("HELP")
            };
            help.Click += tb_Click;
            CToolStrip b = new CToolStrip()
            {
                BackColor = Color.Transparent,
                GripStyle = ToolStripGripStyle.Hidden,
                Cursor = Cursors.Hand
            };
            b.Items.Add(help);
            pnlhelp.Controls.Add(b);
        }

        private void SetControls()
        {
            // Expects "market,index" as written by SaveControls; an empty or missing value leaves
            // the defaults from OnLoad in place.
            string String = Store.Get("Intra HL");
            if (string.IsNullOrEmpty(String)) return;
            string[] arr = String.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // With fewer than two non-empty parts, nothing is restored.
            if (arr.Length < 2) return;
            // Changing the market fires its handler, which repopulates cboindices, so the saved
            // index is checked against the new list.
            cbmarket.SelectedItem = arr[0];
            if (cboindices.Items.Contains(arr[1])) cboindices.SelectedItem = arr[1];
        }

        private void LoadCombo()
        {
            cbmarket.Items.Clear();
            // Users above the Diamond entitlement get one entry per broker market. The watchlist
            // entry is always appended last, so its index is the broker market count for those
            // users and 0 for everyone else.
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond)
            {
                for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                {
                    cbmarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)).ToString());
                }
            }

            cbmarket.Items.Add(Strings.Strings.Get("WATCHLIST"));

            label1.Text = Strings.Strings.Get("UPDATES");
            // Created here but started in OnLoad; as a background thread, it does not keep the
            // process alive.
            t = new System.Threading.Thread(Start)
            {
                IsBackground = true,
                Name = "Intraday High low"
            };
        }
        private void Start()
        {
            // Each pass refreshes and then sleeps 15 seconds, so displayed ranks can be up to that
            // old.
            while (proceed)
            {
                Process();
                System.Threading.Thread.Sleep(15000);
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Releases the on-demand tokens, detaches both tables, stops the loop, clears the
            // global selection and then persists the table managers and combo choices.
            if (_oldTokens.Count > 0) { BList.RemoveTradeFnOToken(_oldTokens); }
            if (tblHigh != null) { tblHigh.RemoveTableList(tblHigh); }
            if (tbllow != null) { tbllow.RemoveTableList(tbllow); }
            proceed = false;
            LoginManager.LastTokenSelected = 0;
            TableManagers.Set("IntraHigh", tm);
            TableManagers.Set("IntraLow", tm2);
            SaveControls();
            base.OnHandleDestroyed(e);

        }

        private void SaveControls()
        {
            Store.Insert("Intra HL", cbmarket.SelectedItem + "," + cboindices.SelectedItem);
        }

        /// <summary>
        /// Runs on the refresh thread. Invoke is synchronous, so the thread waits until Procesdata
        /// finishes on the UI thread, and all list and dictionary changes stay on that one thread.
        /// The disposed checks are repeated because the control can close between them, and the two
        /// caught exceptions cover a handle that goes away during Invoke.
        /// </summary>
        private void Process()
        {
            if (IsDisposed || Disposing) return;
            if (InvokeRequired)
            {
                if (IsDisposed || Disposing || !IsHandleCreated) return;
                try
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        if (IsDisposed || Disposing) return;
                        Procesdata();
                    }));
                }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
            }
            else
            {
                Procesdata();
            }
        }

        /// <summary>
        /// Re-highlights the remembered recovery row; with no row or an empty grid, it clears the
        /// shared selection and resets the global token to 0.
        /// </summary>
        private void tblOpenlow_Click(object sender, EventArgs e)
        {
            if (Lowrowindex >= 0 && tbllow.Grid.Rows.Count > 0)
            {
                tbllow.Grid.Rows[Lowrowindex].Selected = true;
            }
            else
            {
                Core.Table.Table.ClearSelection(); LoginManager.LastTokenSelected = 0;
                tbllow.selectedToken = 0;
            }
        }

        private void tblOpenhigh_Click(object sender, EventArgs e)
        {
            if (Highrowindex >= 0 && tblHigh.Grid.Rows.Count > 0)
            {
                tblHigh.AllowRowSelect = true;
                tblHigh.Grid.Rows[Highrowindex].Selected = true;
            }
            else
            {
                Core.Table.Table.ClearSelection(); LoginManager.LastTokenSelected = 0;
                tblHigh.selectedToken = 0;
            }
        }

        /// <summary>
        /// Clears every highlight and then restores one from the remembered row indexes and
        /// selectedtoken. When both indexes are 0, the table that holds selectedtoken wins, and
        /// otherwise the first non-empty table. A row index above 0 restores that row in whichever
        /// dictionary still holds the token, and LastTokenSelected is updated to match.
        /// </summary>
        public void tbl_gotfocus(object sender, EventArgs e)
        {
            Table.ClearSelection();
            if (tblHigh.Grid.Rows.Count > 0 || tbllow.Grid.Rows.Count > 0)
            {
                if (Highrowindex == 0 && Lowrowindex == 0)
                {
                    if (Intrahidic.Count > 0 && Intrahidic.ContainsValue(selectedtoken))
                    {
                        tblHigh.Grid.Rows[0].Selected = true;
                    }
                    else if (Intralwdic.Count > 0 && Intralwdic.ContainsValue(selectedtoken))
                    {
                        tbllow.Grid.Rows[0].Selected = true;
                    }
                    else
                    {
                        if (Intrahidic.Count > 0)
                            tblHigh.Grid.Rows[0].Selected = true;
                        else if (Intralwdic.Count > 0)
                            tbllow.Grid.Rows[0].Selected = true;
                    }
                }
                else if (Highrowindex > 0)
                {
                    if (Intrahidic.ContainsValue(selectedtoken))
                    {
                        tblHigh.Grid.Rows[Highrowindex].Selected = true;
                        LoginManager.LastTokenSelected = selectedtoken;
                        tblHigh.selectedToken = selectedtoken;
                        tblHigh_RowSelectionChanged(Highrowindex);
                    }
                    else if (Intralwdic.ContainsValue(selectedtoken) && Lowrowindex >= 0 && Lowrowindex < tbllow.Grid.Rows.Count)
                    {
                        tbllow.Grid.Rows[Lowrowindex].Selected = true;
                        LoginManager.LastTokenSelected = selectedtoken;
                    }
                }
                else if (Lowrowindex > 0)
                {
                    if (Intrahidic.ContainsValue(selectedtoken) && Highrowindex >= 0 && Highrowindex < tblHigh.Grid.Rows.Count)
                    {
                        tblHigh.Grid.Rows[Highrowindex].Selected = true;
                        LoginManager.LastTokenSelected = selectedtoken;
                        tblHigh.selectedToken = selectedtoken;
                    }
                    else if (Intralwdic.ContainsValue(selectedtoken))
                    {
                        tbllow.Grid.Rows[Lowrowindex].Selected = true;
                        LoginManager.LastTokenSelected = selectedtoken;
                        tblHigh.selectedToken = selectedtoken;
                    }
                }

            }
            else { tblHigh.selectedToken = 0; tbllow.selectedToken = 0; LoginManager.LastTokenSelected = 0; }
        }

        /// <summary>
        /// Opens the "IHL" help link from the feature menu links when one is configured; an empty
        /// link does nothing.
        /// </summary>
        private void tb_Click(object sender, EventArgs e)
        {
            if (Core.FeatureMaster.MenuLinks.ContainsKey("IHL"))
            {
                string url = Core.FeatureMaster.MenuLinks["IHL"];
                if (url == "") return;
                System.Diagnostics.Process.Start(url);
            }
        }

        /// <summary>
        /// Maps the row to its token through hi and Intrahidic and records it as the shared
        /// selection, in the context menu and in LoginManager. Rows beyond the current dictionary
        /// size are ignored.
        /// </summary>
        void tblHigh_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (rowIndex >= Intrahidic.Count) return;
            int token = Intrahidic[hi[rowIndex]];
            cMenuSym.selectedToken = token;
            Highrowindex = rowIndex;
            selectedtoken = token;
            if (rowIndex >= 0) { tblHigh.ClearSelection(tblHigh); }
            LoginManager.LastTokenSelected = token;
            tblHigh.selectedToken = token;
        }

        /// <summary>
        /// Same as the fall table's handler, but reads low and Intralwdic and also returns when no
        /// refresh has built Intralwdic yet.
        /// </summary>
        void tbllow_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (Intralwdic == null || rowIndex >= Intralwdic.Count) return;
            int token = Intralwdic[low[rowIndex]];
            cMenuSym.selectedToken = token;
            Lowrowindex = rowIndex;
            selectedtoken = token;
            if (rowIndex >= 0) { tbllow.ClearSelection(tbllow); }
            LoginManager.LastTokenSelected = token;
            tbllow.selectedToken = token;
        }

        /// <summary>
        /// Passes the row's token to the context menu's double-click action after checking the row
        /// against both the key list and the dictionary.
        /// </summary>
        void tblHigh_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (hi == null || hi.Count <= 0) return;
            if (rowIndex >= hi.Count) return;
            if (rowIndex >= Intrahidic.Count) return;

            int token = Intrahidic[hi[rowIndex]];
            cMenuSym.DoubleClickEvent(token);
        }

        void tbllow_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (low == null || low.Count <= 0) return;
            if (rowIndex >= low.Count) return;
            if (rowIndex >= Intralwdic.Count) return;

            int token = Intralwdic[low[rowIndex]];
            cMenuSym.DoubleClickEvent(token);
        }

        private void ShowDetailQuote(int t)
        {
            if (Core.FeatureMaster.Accepted("DETAILEDQUOTE") == false) return;
            WorkSpace.Manager.Create("FrmCTXDetailedView", t, Core.WindowsBound.Get("FrmCTXDetailedView"));
        }

        /// <summary>
        /// A broker market that the user has not subscribed shows a message and leaves the index
        /// list untouched. An active one fills the index list through PopulateSectors.
        /// </summary>
        private void cbmarket_SelectedIndexChanged(object sender, EventArgs e)
        {

            si = cbmarket.SelectedIndex;
            if (si < 0) return;
            // The range check keeps GetBrokerMktID from seeing the trailing watchlist index.
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond && (si >= 0 && si < UC.GetBrokerMktCount()))
            {
                mid = UC.GetBrokerMktID(si);

                string mktname = UC.GetMarketName(mid);
                if (!UC.IsActiveMarket(mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + mktname + " " + Strings.Strings.Get("XCH"));
                    return;
                }

                PopulateSectors();
            }
            else if (LoginManager.Entitlement <= FeatureMaster.UserDiamond || si >= UC.GetBrokerMktCount())
            {
                // Watchlist mode: mid 0, the index combo lists watchlist names, and selecting item
                // 0 fires cboindices_SelectedIndexChanged.
                mid = 0;
                cboindices.Items.Clear();
                cboindices.Items.AddRange(WList.GetWL());
                cboindices.SelectedIndex = 0;
            }
            // Makes the first recovery row the shared selection when one exists, and then lets the
            // focus logic re-apply the highlight.
            tbllow_RowSelectionChanged(0);
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Rebuilds cboindices for market mid from its index ("M") and sector ("SR") lists, in that
        /// order.
        /// </summary>
        void PopulateSectors()
        {
            cboindices.Items.Clear();

            string[] indices = SIMap.Indices(mid, "M");
            string[] sectors = SIMap.Indices(mid, "SR");

            if (indices != null && indices.Length > 0)
            {
                var tok = Symbols.Symbols.CashTokens(mid);
                // Each choice is listed only if its token count is within
                // FeatureMaster.TotalSymbol, the same limit isallowed enforces.
                if (tok != null && tok.Count <= FeatureMaster.TotalSymbol)
                    cboindices.Items.Add("All Markets");
                foreach (string i in indices)
                {
                    tok = SIMap.MappedTokensList(mid, i);
                    if (tok != null && tok.Count <= FeatureMaster.TotalSymbol)
                        cboindices.Items.Add(i);
                }
                tok = Symbols.Symbols.CashInFO(mid);
                if (tok != null && tok.Count <= FeatureMaster.TotalSymbol)
                    cboindices.Items.Add("Underlying FnO Scrips");
            }

            // For market id 3, "All Markets" depends on the FODerivative count instead. It is
            // moved to the top when within the limit, or removed otherwise, even if it was added
            // above.
            if (mid == 3)
            {
                List<int> FODerivativetok = Symbols.Symbols.FODerivative(mid);
                if (FODerivativetok != null && FODerivativetok.Count <= FeatureMaster.TotalSymbol)
                {
                    cboindices.Items.Remove("All Markets");
                    cboindices.Items.Insert(0, "All Markets");
                }
                else
                    cboindices.Items.Remove("All Markets");
            }
                

            if (sectors != null && sectors.Length > 0)
            {
                // Sectors are sorted by name. The separator line is added only when more than one
                // entry is already present, and selecting it is undone in
                // cboindices_SelectedIndexChanged.
                Array.Sort(sectors);
                if (cboindices.Items.Count > 1)
                    cboindices.Items.Add("__________________________");

                foreach (string s in sectors)
                {
                    List<int> tok = SIMap.MappedTokensList(mid, s);
                    if (tok != null && tok.Count <= FeatureMaster.TotalSymbol)
                        cboindices.Items.Add(s);
                }
            }
            // Default pick: for market id 1, "Underlying FnO Scrips" when listed; for id 2,
            // "SENSEX", where IndexOf returns -1 if it is absent, which clears the selection and
            // makes the handler return early; for all others, item 0.
            if (cboindices.Items.Count > 0)
            {
                switch (mid)
                {
                    case 1:
                        cboindices.SelectedIndex = cboindices.Items.Contains("Underlying FnO Scrips") ? cboindices.Items.IndexOf("Underlying FnO Scrips") : 0;
                        break;
                    case 2:
                        cboindices.SelectedIndex = cboindices.Items.IndexOf("SENSEX");
                        break;
                    default:
                        cboindices.SelectedIndex = 0;
                        break;
                }
            }
           
        }

        /// <summary>
        /// Stores the chosen position and name, and only when isallowed accepts the token set does
        /// it record the choice and rebuild the tables at once, without waiting for the thread.
        /// </summary>
        private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboindices.SelectedIndex < 0) return;
            indxcbo = cboindices.SelectedIndex;
            indxname = cboindices.SelectedItem.ToString();
            
            if (isallowed())
            {
                oldselXch = mid;
                oldselInd = indxcbo;
                Procesdata();
            }
            // The separator is first passed to isallowed like any other name, and then the
            // selection steps back one entry, which re-enters this handler with a real choice.
            if (indxname.StartsWith("____"))
            {
                cboindices.SelectedIndex = indxcbo - 1;
            }


            tbllow_RowSelectionChanged(0);
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Chooses the token set for the current combos and copies it into cashtok. It returns
        /// false, after emptying the tables, when no set is found or the set exceeds
        /// FeatureMaster.TotalSymbol.
        /// </summary>
        private bool isallowed()
        {
            List<int> tokencount = new List<int>();
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond && (si >= 0 && si < UC.GetBrokerMktCount()))
            {
                // "All Markets" counts only at position 0; market id 3 uses FODerivative tokens,
                // and other markets use cash tokens.
                if (indxcbo == 0 && indxname == "All Markets")
                {
                    if (mid == 3)
                        tokencount = Symbols.Symbols.FODerivative(mid);
                    else
                        tokencount = Symbols.Symbols.CashTokens(mid);
                }
                else if (indxname == "Underlying FnO Scrips")
                {
                    tokencount = Symbols.Symbols.CashInFO(mid);
                }
                else
                {
                    tokencount = SIMap.MappedTokensList(mid, indxname);
                }
            }
            else if (LoginManager.Entitlement <= FeatureMaster.UserDiamond || si >= UC.GetBrokerMktCount())
            {
                tokencount = WList.GetWLItems(indxname);
            }
            // No token set: empties cashtok and both key lists so that the tables show zero rows.
            if (tokencount == null)
            {
                cashtok.Clear();
                hi = new List<double>();
                low = new List<double>();
                RefreshTable();
                return false;
            }
            if (tokencount.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                cashtok.Clear();
                hi = new List<double>();
                low = new List<double>();
                RefreshTable();
                // Rolls back to the last accepted index only within the same market; this
                // assignment re-enters cboindices_SelectedIndexChanged.
                if (mid == oldselXch)
                {
                    cboindices.SelectedIndex = oldselInd;
                }
                return false;
            }

            cashtok.Clear();
            foreach (int i in tokencount)
            { cashtok.Add(i); }
            if (LoginManager.IsOnDemandSubscribe)
            {
                // New tokens are registered before the previous set is removed. _oldTokens gets
                // its own copy because cashtok is cleared and refilled on later choices.
                DataParseSnap.AddOnDemandFnOTokens(cashtok);
                if (_oldTokens.Count > 0) { BList.RemoveTradeFnOToken(_oldTokens); }
                _oldTokens = new List<int>(cashtok);
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the ranking from scratch for every token in cashtok, then sorts, trims and
        /// repaints. Any exception is logged and the tables keep the row counts of the last
        /// successful refresh.
        /// </summary>
        void Procesdata()
        {
            try
            {
                hi = new List<double>();
                low = new List<double>();
                Intrahidic = new Dictionary<double, int>();
                Intralwdic = new Dictionary<double, int>();
                // An empty universe leaves both tables with zero rows.
                if (cashtok == null || cashtok.Count <= 0)
                {
                    tblHigh.RowCount = 0;
                    tbllow.RowCount = 0;
                    tblHigh.InvalidateTable();
                    tbllow.InvalidateTable();
                    return;
                }
                for (int i = 0; i < cashtok.Count; i++)
                {
                    double close = 0.0;
                    double.TryParse(Data.Symbol.Value(cashtok[i], "SYMBOL_TPRICE"), out close);
                    double High = 0.0;
                    double.TryParse(Data.Symbol.Value(cashtok[i], "SYMBOL_HIGH"), out High);

                    double Low = 0.0;
                    double.TryParse(Data.Symbol.Value(cashtok[i], "SYMBOL_LOW"), out Low);

                    float change = 0.0f;
                    float.TryParse(Data.Symbol.Value(cashtok[i], "SYMBOL_CHANGE"), out change);

                    // Symbols without a positive traded price are skipped, and a change of exactly
                    // zero places a symbol in neither table.
                    if (close <= 0) continue;
                    // A falling symbol trading below its high goes to the fall table; for example,
                    // high 200 and price 190 give key 5. A rising symbol above its low goes to the
                    // recovery table; for example, low 100 and price 104 give key 4.
                    if (change < 0)
                    {
                        if (close < High)
                        {
                            double intrahi = Getintrahi(cashtok[i]);
                            // The first token to reach a given percent keeps it, and later ones
                            // with the same key are left out of both the list and the map.
                            if (!Intrahidic.ContainsKey(intrahi))
                            {
                                hi.Add(intrahi);
                                Intrahidic.Add(intrahi, cashtok[i]);
                            }
                        }
                    }
                    else if (change > 0)
                    {
                        if (close > Low)
                        {
                            double intralow = Getintralow(cashtok[i]);

                            if (!Intralwdic.ContainsKey(intralow))
                            {
                                low.Add(intralow);
                                Intralwdic.Add(intralow, cashtok[i]);
                            }
                        }
                    }
                }
                // Sorting ascending and then reversing leaves the largest percent in row 0.
                hi.Sort();
                low.Sort();
                hi.Reverse();
                low.Reverse();

                // The start index reduces to MAX_ITEM; for example, 35 keys give RemoveRange(20,
                // 15), which keeps the top 20.
                if (hi.Count > MAX_ITEM) hi.RemoveRange(hi.Count - (hi.Count - MAX_ITEM), hi.Count - MAX_ITEM);
                if (low.Count > MAX_ITEM) low.RemoveRange(low.Count - (low.Count - MAX_ITEM), low.Count - MAX_ITEM);

                RefreshTable();
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e, "Intraday HL");
            }
        }

        /// <summary>
        /// Collects the distinct tokens from both maps, so it includes every qualifying symbol,
        /// including those trimmed from the display.
        /// </summary>
        void GetIntraHighLowTokenCount()
        {
            tokcount.Clear();
            foreach (int key in Intrahidic.Values)
            {
                if (!tokcount.Contains(key))
                {
                    tokcount.Add(key);
                }
            }
            foreach (int key in Intralwdic.Values)
            {
                if (!tokcount.Contains(key))
                {
                    tokcount.Add(key);
                }
            }
        }

        /// <summary>
        /// Offers the collected tokens to a chosen watchlist. An empty set shows a message, and
        /// cancelling or choosing an empty name stops without changes.
        /// </summary>
        private void btnAddtoWatchlist_Click(object sender, EventArgs e)
        {
            GetIntraHighLowTokenCount();
            List<int> tok = tokcount.Count() == 0 ? tokcount : tokcount;
            if (tok.Count <= 0) { ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL")); return; }
            SelectWatchListDialog f = new SelectWatchListDialog(true);

            if (f.ShowDialog() != DialogResult.OK) { return; }
            string wlname = f.SelectedWLName;
            if (wlname == "") { return; }
            SymbolsSelection msg = new SymbolsSelection(tok, wlname);
            msg.ShowDialog();
            tokcount.Clear();
        }

        /// <summary>
        /// Percent below the day's high, (high - price) / high * 100; for example, high 250 and
        /// price 240 give 4. Procesdata calls it only when 0 &lt; price &lt; high, so high is
        /// positive there.
        /// </summary>
        double Getintrahi(int x)
        {
            double tprice = 0, high = 0, percentage = 0;
            double.TryParse(Data.Symbol.Value(x, "SYMBOL_HIGH"), out high);
            double.TryParse(Data.Symbol.Value(x, "SYMBOL_TPRICE"), out tprice);
            double.TryParse(((high - tprice) / high * 100).ToString(), out percentage);
            return percentage;
        }

        /// <summary>
        /// Percent above the day's low, (price - low) / low * 100; for example, low 50 and price 55
        /// give 10.
        /// </summary>
        double Getintralow(int x)
        {
            double tprice = 0, low = 0, percentage = 0;
            double.TryParse(Data.Symbol.Value(x, "SYMBOL_LOW"), out low);
            double.TryParse(Data.Symbol.Value(x, "SYMBOL_TPRICE"), out tprice);
            double.TryParse(((tprice - low) / low * 100).ToString(), out percentage);
            return percentage;
        }

        /// <summary>
        /// Sets each row count from its key list and repaints; paint handlers then fetch values per
        /// visible cell.
        /// </summary>
        private void RefreshTable()
        {
            tblHigh.RowCount = hi.Count;
            tbllow.RowCount = low.Count;
            tblHigh.InvalidateTable();
            tbllow.InvalidateTable();
        }

        /// <summary>
        /// Ignores rows past the current key list, since a repaint can ask for rows from an older
        /// row count.
        /// </summary>
        void tblHigh_Paintcell(PaintCellArgs e)
        {
            if (hi == null || hi.Count <= 0) return;
            if (e.Row >= hi.Count) { return; }
            PaintValue(e, Intrahidic[hi[e.Row]]);
        }

        void tbllow_PaintCell(PaintCellArgs e)
        {
            if (low == null || low.Count <= 0) return;
            if (e.Row >= low.Count) { return; }
            PaintValue(e, Intralwdic[low[e.Row]]);
        }

        /// <summary>
        /// Fills one cell from live symbol data, so prices and percents can be newer than the
        /// ranking order, which changes only on refresh.
        /// </summary>
        void PaintValue(PaintCellArgs e, int tok)
        {
            string val = "";
            if ((e.ID == "Ticker"))
            {
                // Symbols whose Series value is "XX" show their name, and all others show their
                // ticker.
                val = Data.Symbol.Value(tok, "Series") == "XX" ? Symbols.Symbols.Name(tok) : Symbols.Symbols.Ticker(tok);
            }
            else if (e.ID == "Series")
            {
                val = Data.Symbol.Value(tok, "Series");
            }
            else if (e.ID == "SYMBOL_TPRICE")
            {
                val = Data.Symbol.Value(tok, "SYMBOL_TPRICE");
            }
            if (e.ID == "SYMBOL_TICK")
            {
                val = Data.Symbol.Value(tok, "SYMBOL_TICK");
            }
            else if (e.ID == "SYMBOL_CHANGE")
            {
                val = Data.Symbol.Value(tok, "SYMBOL_CHANGE");
            }
            else if (e.ID == "SYMBOL_CHANGEPC")
            {
                val = Data.Symbol.Value(tok, "SYMBOL_CHANGEPC");
            }
            else if (e.ID == "SYMBOL_LOW")
            {
                val = Data.Symbol.Value(tok, "SYMBOL_LOW");
            }
            else if (e.ID == "SYMBOL_LOWRE")
            {
                val = Data.Symbol.Value(tok, "SYMBOL_LOW");
            }
            else if (e.ID == "SYMBOL_HIGH")
            {
                val = Data.Symbol.Value(tok, "SYMBOL_HIGH");
            }
            else if (e.ID == "SYMBOL_HIGHFA")
            {
                val = Data.Symbol.Value(tok, "SYMBOL_HIGH");
            }
            else if (e.ID == "DAYSLOWRECOVER")
            {
                // Recomputed from current prices at paint time and shown with two decimals and a
                // percent sign, for example "4.00%".
                val = Getintralow(tok).ToString("F2") + "%";
            }
            else if (e.ID == "DAYSHIGHFALL")
            {
                val = Getintrahi(tok).ToString("F2") + "%";
            }
            else if (e.ID == "SYMBOL_TOTVOL")
            {
                double qty = 0.0;
                double.TryParse(Data.Symbol.Value(tok, "SYMBOL_TOTVOL"), out qty);
                val = qty.ToString("N0");
                // Volume of a symbol flagged by cMenuInd.isunusual is drawn blue, with the shade
                // chosen by theme id 1 or any other theme.
                if (cMenuInd.isunusual(tok))
                {
                    if (Core.Table.Themes.CurrentThemeId() == 1)
                        e.TextColor = Color.Blue;
                    else
                        e.TextColor = Color.FromArgb(0, 175, 240);
                }
            }
            // Covers both SYMBOL_CHANGE and SYMBOL_CHANGEPC: values starting with "-" get the down
            // color, and values other than "0.00" or "NA" get green.
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                if (val.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else
                {
                    if (!val.StartsWith("0.00") && !val.StartsWith("NA"))
                        e.TextColor = Color.ForestGreen;
                }
            }

            e.CellValue = val;
        }

        /// <summary>
        /// Disposes the designer component container before the base frame.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a horizontal split: the top half holds the recovery grid under a row with its
        /// label, the market and index combos and the help panel, and the bottom half holds the
        /// fall grid, the update label and the watchlist button.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            splitContainer1 = new CSplitContainer();
            tableLayoutIntralw = new CTableLayoutPanel(components);
            Intralowpanel = new CPanel();
            cboindices = new ComboBox();
            cbmarket = new ComboBox();
            lblIntraLw = new CLabel();
            pnlhelp = new CPanel();
            tableLayoutPanelIntrahi = new CTableLayoutPanel(components);
            lblintraHi = new CLabel();
            IntraHipanel = new CPanel();
            label1 = new CLabel();
            btnAddtoWatchlist = new Button();
            TableContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            tableLayoutIntralw.SuspendLayout();
            tableLayoutPanelIntrahi.SuspendLayout();
            SuspendLayout();
            // 
            // ToolBarContainer
            // 
            ToolBarContainer.Size = new Size(566, 28);
            // 
            // TableContainer
            // 
            TableContainer.BackColor = SystemColors.Control;
            TableContainer.Controls.Add(splitContainer1);
            TableContainer.Location = new Point(0, 28);
            TableContainer.Size = new Size(566, 241);
            // 
            // splitContainer1
            // 
            splitContainer1.AllowDrop = true;
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(2, 2);
            splitContainer1.Margin = new Padding(0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(tableLayoutIntralw);
            splitContainer1.Panel1MinSize = 20;
            splitContainer1.Panel2.Controls.Add(tableLayoutPanelIntrahi);
            splitContainer1.Size = new Size(562, 237);
            splitContainer1.SplitterDistance = 113;
            splitContainer1.SplitterWidth = 5;
            splitContainer1.TabIndex = 7;
            // 
            // tableLayoutIntralw
            // 
            tableLayoutIntralw.ColumnCount = 4;
            tableLayoutIntralw.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutIntralw.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 93F));
            tableLayoutIntralw.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 185F));
            tableLayoutIntralw.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
            tableLayoutIntralw.Controls.Add(Intralowpanel, 0, 1);
            tableLayoutIntralw.Controls.Add(cboindices, 2, 0);
            tableLayoutIntralw.Controls.Add(cbmarket, 1, 0);
            tableLayoutIntralw.Controls.Add(lblIntraLw, 0, 0);
            tableLayoutIntralw.Controls.Add(pnlhelp, 3, 0);
            tableLayoutIntralw.Dock = DockStyle.Fill;
            tableLayoutIntralw.Location = new Point(0, 0);
            tableLayoutIntralw.Margin = new Padding(0);
            tableLayoutIntralw.Name = "tableLayoutIntralw";
            tableLayoutIntralw.RowCount = 2;
            tableLayoutIntralw.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutIntralw.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutIntralw.Size = new Size(562, 113);
            tableLayoutIntralw.TabIndex = 0;
            // 
            // Intralowpanel
            // 
            Intralowpanel.BorderStyle = BorderStyle.FixedSingle;
            tableLayoutIntralw.SetColumnSpan(Intralowpanel, 4);
            Intralowpanel.Dock = DockStyle.Fill;
            Intralowpanel.Location = new Point(0, 26);
            Intralowpanel.Margin = new Padding(0);
            Intralowpanel.Name = "Intralowpanel";
            Intralowpanel.RightToLeft = RightToLeft.No;
            Intralowpanel.Size = new Size(562, 87);
            Intralowpanel.TabIndex = 0;
            // 
            // cboindices
            // 
            cboindices.Anchor = AnchorStyles.Right;
            cboindices.DropDownHeight = 330;
            cboindices.DropDownStyle = ComboBoxStyle.DropDownList;
            cboindices.DropDownWidth = 180;
            cboindices.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cboindices.FormattingEnabled = true;
            cboindices.IntegralHeight = false;
            cboindices.Location = new Point(347, 2);
            cboindices.Margin = new Padding(0);
            cboindices.Name = "cboindices";
            cboindices.Size = new Size(180, 22);
            cboindices.TabIndex = 4;
            cboindices.SelectedIndexChanged += cboindices_SelectedIndexChanged;
            // 
            // cbmarket
            // 
            cbmarket.Anchor = AnchorStyles.Right;
            cbmarket.DropDownStyle = ComboBoxStyle.DropDownList;
            cbmarket.FlatStyle = FlatStyle.System;
            cbmarket.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cbmarket.FormattingEnabled = true;
            cbmarket.ImeMode = ImeMode.Off;
            cbmarket.ItemHeight = 14;
            cbmarket.Location = new Point(252, 2);
            cbmarket.Margin = new Padding(0);
            cbmarket.Name = "cbmarket";
            cbmarket.Size = new Size(90, 22);
            cbmarket.TabIndex = 3;
            cbmarket.SelectedIndexChanged += cbmarket_SelectedIndexChanged;
            // 
            // lblIntraLw
            // 
            lblIntraLw.Anchor = AnchorStyles.Left;
            lblIntraLw.AutoSize = true;
            lblIntraLw.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblIntraLw.Location = new Point(0, 6);
            lblIntraLw.Margin = new Padding(0);
            lblIntraLw.Name = "lblIntraLw";
            lblIntraLw.Size = new Size(106, 14);
            lblIntraLw.TabIndex = 1;
            lblIntraLw.Text = "Highest Recovery ";
            lblIntraLw.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlhelp
            // 
            pnlhelp.Anchor = AnchorStyles.Right;
            pnlhelp.Location = new Point(530, 3);
            pnlhelp.Name = "pnlhelp";
            pnlhelp.Size = new Size(29, 20);
            pnlhelp.TabIndex = 5;
            // 
            // tableLayoutPanelIntrahi
            // 
            tableLayoutPanelIntrahi.ColumnCount = 2;
            tableLayoutPanelIntrahi.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelIntrahi.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 144F));
            tableLayoutPanelIntrahi.Controls.Add(lblintraHi, 0, 0);
            tableLayoutPanelIntrahi.Controls.Add(IntraHipanel, 0, 1);
            tableLayoutPanelIntrahi.Controls.Add(label1, 0, 2);
            tableLayoutPanelIntrahi.Controls.Add(btnAddtoWatchlist, 1, 2);
            tableLayoutPanelIntrahi.Dock = DockStyle.Fill;
            tableLayoutPanelIntrahi.Location = new Point(0, 0);
            tableLayoutPanelIntrahi.Margin = new Padding(0);
            tableLayoutPanelIntrahi.Name = "tableLayoutPanelIntrahi";
            tableLayoutPanelIntrahi.RowCount = 3;
            tableLayoutPanelIntrahi.RowStyles.Add(new RowStyle(SizeType.Absolute, 17F));
            tableLayoutPanelIntrahi.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelIntrahi.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanelIntrahi.Size = new Size(562, 119);
            tableLayoutPanelIntrahi.TabIndex = 0;
            // 
            // lblintraHi
            // 
            lblintraHi.Anchor = AnchorStyles.Left;
            lblintraHi.AutoSize = true;
            lblintraHi.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 177);
            lblintraHi.Location = new Point(0, 1);
            lblintraHi.Margin = new Padding(0);
            lblintraHi.Name = "lblintraHi";
            lblintraHi.Size = new Size(70, 14);
            lblintraHi.TabIndex = 0;
            lblintraHi.Text = "Highest Fall";
            // 
            // IntraHipanel
            // 
            IntraHipanel.BorderStyle = BorderStyle.FixedSingle;
            tableLayoutPanelIntrahi.SetColumnSpan(IntraHipanel, 2);
            IntraHipanel.Dock = DockStyle.Fill;
            IntraHipanel.Location = new Point(0, 17);
            IntraHipanel.Margin = new Padding(0);
            IntraHipanel.Name = "IntraHipanel";
            IntraHipanel.Size = new Size(562, 77);
            IntraHipanel.TabIndex = 1;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.Blue;
            label1.Location = new Point(3, 99);
            label1.Name = "label1";
            label1.Size = new Size(0, 14);
            label1.TabIndex = 2;
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnAddtoWatchlist
            // 
            btnAddtoWatchlist.Font = new Font("Arial", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAddtoWatchlist.Location = new Point(420, 95);
            btnAddtoWatchlist.Margin = new Padding(2, 1, 2, 0);
            btnAddtoWatchlist.Name = "btnAddtoWatchlist";
            btnAddtoWatchlist.Size = new Size(140, 22);
            btnAddtoWatchlist.TabIndex = 3;
            btnAddtoWatchlist.Text = "Add to Watchlist";
            btnAddtoWatchlist.UseVisualStyleBackColor = true;
            btnAddtoWatchlist.Click += btnAddtoWatchlist_Click;
            // 
            // IntradayHL
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "IntradayHL";
            Size = new Size(566, 269);
            TableContainer.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            tableLayoutIntralw.ResumeLayout(false);
            tableLayoutIntralw.PerformLayout();
            tableLayoutPanelIntrahi.ResumeLayout(false);
            tableLayoutPanelIntrahi.PerformLayout();
            ResumeLayout(false);
        }
    }
}
