/*
 * Shows a modal picker tree and reports which watchlist, index or derived list the user chose. On
 * load, one node per active market is built when the entitlement is above UserDiamond and the
 * dialog is not in watch-only mode. Each market node gets Indices, Sectors and Other Groups
 * children, filled with index names whose token count fits FeatureMaster.TotalSymbol. A "My Watch"
 * node with the user's watchlists follows, then broker-recommended lists. Open stores a name, a
 * type code and a market id that the caller reads through Type, MID and SelectedWLName after an OK
 * result. Create and Delete edit the user watchlists and rebuild only the My Watch children.
 */
using AppLogs;
using Core;
using Core.Res;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Strings;
using WL;

namespace Controls
{
    public class SelectWatchListDialog : WSForm
    {
        /// <summary>
        /// Only checked for emptiness: a non-empty value adds the option and board-meeting entries
        /// under Other Groups and changes the fixed node count.
        /// </summary>
        String _wlName = "";
        /// <summary>
        /// Type code chosen on Open: "W" for user watchlists, "BR" for recommended lists, "I" for
        /// plain indices, or a code for a derived list such as "F1".
        /// </summary>
        String _type = "";
        String _name = "";
        private CTableLayoutPanel _tableLayoutPanel1;
        private Button _btnOpen;
        private Button _btnWlCreate;
        private Button _btnDelete;
        private Button btnCancel;
        private TreeView _tvIndices;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// When true, market and recommended nodes are not built and My Watch is expanded, so only
        /// user watchlists are offered.
        /// </summary>
        private readonly bool _uswatch;
        /// <summary>
        /// Win32 key-up message id, so Esc closes on release rather than on press.
        /// </summary>
        private const int WM_KEYUP = 0x101;
        /// <summary>
        /// Market id of the chosen entry; set to 0 for recommended lists and left unchanged for
        /// user watchlists.
        /// </summary>
        private int _mid;
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _tableLayoutPanel1 = new CTableLayoutPanel(components);
            _btnOpen = new Button();
            _btnWlCreate = new Button();
            _btnDelete = new Button();
            this.btnCancel = new System.Windows.Forms.Button();
            _tvIndices = new TreeView();
            _tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // _tableLayoutPanel1
            // 
            _tableLayoutPanel1.ColumnCount = 2;
            _tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            _tableLayoutPanel1.Controls.Add(_btnOpen, 1, 0);
            _tableLayoutPanel1.Controls.Add(_btnWlCreate, 1, 2);
            _tableLayoutPanel1.Controls.Add(_btnDelete, 1, 3);
            _tableLayoutPanel1.Controls.Add(btnCancel, 1, 1);
            _tableLayoutPanel1.Controls.Add(_tvIndices, 0, 0);
            _tableLayoutPanel1.Dock = DockStyle.Fill;
            _tableLayoutPanel1.Location = new Point(0, 0);
            _tableLayoutPanel1.Name = "_tableLayoutPanel1";
            _tableLayoutPanel1.RowCount = 4;
            _tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            _tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            _tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            _tableLayoutPanel1.Size = new Size(284, 267);
            _tableLayoutPanel1.TabIndex = 1;
            // 
            // _btnOpen
            // 
            _btnOpen.DialogResult = DialogResult.None;
            _btnOpen.Location = new Point(217, 3);
            _btnOpen.Name = "_btnOpen";
            _btnOpen.Size = new Size(63, 23);
            _btnOpen.TabIndex = 6;
            _btnOpen.Text = "Open";
            _btnOpen.UseVisualStyleBackColor = true;
            _btnOpen.Click += btnOpen_Click;
            // 
            // _btnWlCreate
            // 
            _btnWlCreate.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            _btnWlCreate.Location = new Point(217, 209);
            _btnWlCreate.Name = "_btnWlCreate";
            _btnWlCreate.Size = new Size(63, 23);
            _btnWlCreate.TabIndex = 8;
            _btnWlCreate.Text = "Create";
            _btnWlCreate.UseVisualStyleBackColor = true;
            _btnWlCreate.Click += btnWLAdd_Click;
            // 
            // _btnDelete
            // 
            _btnDelete.Location = new Point(217, 240);
            _btnDelete.Name = "_btnDelete";
            _btnDelete.Size = new Size(63, 23);
            _btnDelete.TabIndex = 9;
            _btnDelete.Text = "Delete";
            _btnDelete.UseVisualStyleBackColor = true;
            _btnDelete.Click += btnRemove_Click;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(217, 34);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // _tvIndices
            // 
            _tvIndices.Dock = DockStyle.Fill;
            _tvIndices.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            _tvIndices.Location = new Point(3, 3);
            _tvIndices.Name = "_tvIndices";
            _tableLayoutPanel1.SetRowSpan(_tvIndices, 4);
            _tvIndices.Size = new Size(208, 261);
            _tvIndices.TabIndex = 2;
            // 
            // SelectWatchListDialog
            // 
            ClientSize = new Size(284, 267);
            Controls.Add(_tableLayoutPanel1);
            Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectWatchListDialog";
            ShowInTaskbar = false;
            _tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Opens in Open mode; watch-only when watch is true.
        /// </summary>
        public SelectWatchListDialog(bool watch) : this()
        {
            _uswatch = watch;
            SetText();
        }

        /// <summary>
        /// Passing a watchlist name enables the extra option and board-meeting nodes for markets 1
        /// and 2.
        /// </summary>
        public SelectWatchListDialog(string wl) : this()
        {
            _wlName = wl;
            SetText();
        }
        /// <summary>
        /// Add mode: Open is relabelled and Create and Delete are hidden; isrightWl is not read.
        /// </summary>
        public SelectWatchListDialog(bool watch, bool isrightWl) : this()
        {
            _uswatch = watch;
            SetControls();
        }
        public SelectWatchListDialog()
        {
            InitializeComponent();
            // Subscribes so the tree recolours on theme changes; OnHandleDestroyed undoes this
            // with an equivalent delegate.
            EventManager.Add("ThemeChanged", new EventManager.CommandEventHandler(ThemeChanged));
            ApplyTheme();
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            EventManager.Remove("ThemeChanged", new EventManager.CommandEventHandler(ThemeChanged));
        }
        private void ThemeChanged(object obj)
        {
            ApplyTheme();
        }


        private void ApplyTheme()
        {
            try
            {
                // Guards against a theme event arriving before the tree exists.
                if (_tvIndices == null)
                {
                    return;
                }
                _tvIndices.BackColor = Core.Table.Themes.Color1;
                _tvIndices.ForeColor = Core.Table.TableDefaults.ForeColor;
                Invalidate();
            }
            catch (Exception ex)
            {
                Logs.Error("Error applying theme in selectWatchlistDialog: " + ex.Message);
            }
        }
        private void SetControls()
        {
            this.Text = Strings.Strings.Get("PICKWL");
            Icon = Images.Images.AppIcon;

            _btnOpen.Text = Strings.Strings.Get("ADD");
            btnCancel.Text = Strings.Strings.Get("CANCEL");
            _btnDelete.Visible = false;
            _btnWlCreate.Visible = false;
        }
        private void SetText()
        {
            this.Text = Strings.Strings.Get("PICKWL");
            Icon = Images.Images.AppIcon;
            // Returns after the title and icon are set if the buttons have not been created yet.
            if (_btnOpen == null)
            { return; }
            _btnOpen.Text = Strings.Strings.Get("OPEN");
            btnCancel.Text = Strings.Strings.Get("CANCEL");
        }
        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                var wParam = m.WParam.ToInt32();
                if (wParam == 27)
                {
                    Close();
                }
            }
            // Runs the Open logic when the message's WParam is 13, the Enter key code, before
            // default processing.
            if (m.WParam.ToInt32() == 13)  //enterkey
            {
                btnOpen_Click(null, null);
            }
            return base.ProcessKeyPreview(ref m);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
           
            FillIndices();
            // Index 0 is the first market node, or My Watch when no market nodes were built.
            _tvIndices.Nodes[0].SelectedImageIndex = 0;
           
        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
        }

        void FillIndices()
        {
            try
            {
                // Market trees are built only for entitlements above UserDiamond and outside
                // watch-only mode; otherwise the tree starts with My Watch.
                if (LoginManager.Entitlement > FeatureMaster.UserDiamond && !_uswatch)
                {
                    int count = UC.GetActiveMktCount();
                    for (int i = 0; i < count; i++)
                    {
                        _btnDelete.Enabled = true;
                        int mid = UC.GetAciveMktID(i);
                        TreeNode tn = new TreeNode(UC.GetMarketName(mid));
                        // The market id is kept in Tag; btnOpen_Click parses it back from the
                        // grandparent of the selected leaf.
                        tn.Tag = mid;
                        _tvIndices.Nodes.Add(tn);
                        TreeNode tnM = new TreeNode();
                        tnM.Name = "nMain";
                        // The group Tag ("M", "SR", "OG") is the type passed to SIMap.Indices to
                        // fetch that group's names.
                        tnM.Tag = "M";
                        tnM.Text = "Indices";
                        TreeNode tnS = new TreeNode();
                        tnS.Name = "nSectors";
                        tnS.Tag = "SR";
                        tnS.Text = "Sectors";
                        TreeNode tnO = new TreeNode();
                        tnO.Name = "nothergroups";
                        tnO.Tag = "OG";
                        tnO.Text = "Other Groups";
                        _tvIndices.Nodes[i].Nodes.AddRange(new TreeNode[] { tnM, tnS, tnO });
                        for (int j = 0; j < _tvIndices.Nodes[i].Nodes.Count; j++)
                        {
                            string typ = _tvIndices.Nodes[i].Nodes[j].Tag?.ToString() ?? "";

                            if (!String.IsNullOrEmpty(typ))
                            {
                                bool isfno = false;
                                bool isnearfutpresent = false;
                                int len = 0;
                                // For Other Groups, the fixed derived-list nodes are added only
                                // when the market's cash-in-FnO list exists and has no more than
                                // TotalSymbol entries; otherwise len stays 0 and only indices are
                                // listed.
                                if (typ == "OG")
                                {
                                    isfno = true;
                                    var ls = Symbols.Symbols.CashInFO(mid);
                                    if (ls != null)
                                    {
                                        if (ls.Count<= FeatureMaster.TotalSymbol)
                                        {
                                            // Pre-counts the fixed nodes added below: market 1
                                            // adds 4 futures nodes plus 3 more, market 2 adds 4
                                            // plus 2, other markets add only 4. Without a
                                            // watchlist name, only the 4 are added.
                                            len = mid == 1 ? 7 : mid == 2 ? 6 : 4;
                                            if (string.IsNullOrEmpty(_wlName))
                                            {
                                                len = 4;
                                            }
                                             isnearfutpresent = true;
                                        }    
                                    }
                                }
                                string[] tmp = Symbols.SIMap.Indices(mid, typ, isfno);
                                if (tmp != null)
                                {
                                    // Counts the names that will get a node so the array is sized
                                    // exactly. This filter must match the one in the while loop
                                    // below, or slots stay null or the index overflows.
                                    Array.ForEach(tmp, s =>
                                    {
                                        if (String.IsNullOrEmpty(s))
                                        { return; }
                                        var sl = Symbols.SIMap.MappedTokensList(mid, s);
                                        if(sl==null ||  sl.Count>FeatureMaster.TotalSymbol)
                                        {
                                            return;
                                        }

                                        len++;
                                    });
                                    // Example: market 1 with a name set and 5 qualifying indices
                                    // gives len 7 + 5 = 12, with the fixed nodes at slots 0–6 and
                                    // the indices at 7–11.
                                    TreeNode[] ntn = new TreeNode[len];
                                    int k = 0, l = 0;
                                    if (typ == "OG" & isnearfutpresent) //isfno == true
                                    {
                                        ntn[l++] = new TreeNode("Underlying FnO Scrips");
                                        ntn[l++] = new TreeNode("Near Futures");
                                        ntn[l++] = new TreeNode("Next Futures");
                                        ntn[l++] = new TreeNode("Far Futures");

                                        if (!string.IsNullOrEmpty(_wlName))
                                        {
                                            if (mid == 1)
                                            {
                                                ntn[l++] = new TreeNode("Nifty Near Options");
                                                ntn[l++] = new TreeNode("Bank Nifty Near Options");
                                                ntn[l++] = new TreeNode("Board Meetings Watch");
                                            }
                                            else if (mid == 2)
                                            {
                                                ntn[l++] = new TreeNode("Sensex Near Options");
                                                ntn[l++] = new TreeNode("Board Meetings Watch");
                                            }
                                        }
                                    }
                                    while (k < tmp.Length)
                                    {
                                        if (!String.IsNullOrEmpty(tmp[k]))
                                        {
                                            var lts1 = Symbols.SIMap.MappedTokensList(mid, tmp[k]);
                                            if (lts1!= null &&  lts1.Count<=FeatureMaster.TotalSymbol)
                                            {
                                                ntn[l++] = new TreeNode(tmp[k]);
                                            }
                                        }
                                        k++;
                                    }
                                    _tvIndices.Nodes[i].Nodes[j].Nodes.AddRange(ntn);
                                }
                            }
                        }
                        // Expands each market so its three groups are visible at once.
                        tn.Expand();
                    }
                }
                // Watchlist name : Name_Node[0]
                TreeNode tn2 = new TreeNode("My Watch");
                tn2.Tag = "W";
                _tvIndices.Nodes.Add(tn2); 

                // Get the watchlist if available add it as nodes under My Watch : Name_Node[0]
                Watchlist();
                if (_uswatch)
                {
                    tn2.Expand();
                }
                if (LoginManager.Entitlement > FeatureMaster.UserDiamond && !_uswatch)
                {
                    // Recommended lists are added as the last top-level node only when the broker
                    // returns at least one.
                    string[] wllist = WList.GetBkrWL();
                    if (wllist.Length != 0)
                    {
                        TreeNode bkrWatchlist = new TreeNode("Recommended Watch");
                        bkrWatchlist.Tag = "BR";
                        _tvIndices.Nodes.Add(bkrWatchlist);
                        foreach (string bkWatch in wllist)
                        {
                            _tvIndices.Nodes[_tvIndices.Nodes.Count - 1].Nodes.Add(bkWatch);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Rebuilds the My Watch children from WList.GetWL, skipping FAVSCRIPS. It is called again
        /// after Create and Delete, so it clears the children first to avoid duplicates.
        /// </summary>
        void Watchlist()
        {
            string s = CreateWL.newwlname;
            int index = 0;
            // My Watch sits after the market nodes. If fewer than market count + 1 top-level nodes
            // exist, no market nodes were built and it is node 0. Example: 2 markets with nodes
            // [m1, m2, My Watch, Recommended] gives a count of 4 and index 2.
            if (_tvIndices.Nodes.Count == 0)
            {
                index = 0;
            }
            else if (_tvIndices.Nodes.Count < (UC.GetActiveMktCount() + 1))
            { index = 0; }
            else
            {
                index = UC.GetActiveMktCount();
            }

            _tvIndices.Nodes[index].Nodes.Clear();
            foreach (string sl in WList.GetWL())
            {
                if (sl == "FAVSCRIPS")
                {
                    continue;
                }
                TreeNode tn = new TreeNode(sl);
                _tvIndices.Nodes[index].Nodes.Add(tn);
            }
        }
        private void btnOpen_Click(object sender, EventArgs e)
        {
            TreeNode tn = _tvIndices.SelectedNode;
            // Top-level nodes have no parent and cannot be chosen.
            if (tn == null || tn.Parent == null)
            { return; }
            if (tn.Parent.Tag != null && tn.Parent.Tag.ToString() == "W")
            {
                if (tn.Parent.Tag.ToString() == "W")
                {
                    string name = tn.Text;

                    if (String.IsNullOrEmpty(name))
                    {
                        return;
                    }
                    _name = name;
                    _type = "W";
                }
            }
            else if (tn.Parent.Tag != null && tn.Parent.Tag.ToString() == "BR")
            {
                if (tn.Parent.Tag.ToString() == "BR")
                {
                    string nameBR = tn.Text;

                    if (String.IsNullOrEmpty(nameBR))
                    {
                        return;
                    }
                    _name = nameBR;
                    _type = "BR";
                    _mid = 0;
                }
            }
            else if (tn.Parent.Parent != null && tn.Parent != null)
            {
                string ind = tn.Text;
                int mid = 0;
                int.TryParse(tn.Parent.Parent.Tag?.ToString() ?? "", out mid);
                // Rejects a grandparent whose Tag does not parse to a positive market id.
                if (mid < 1 || String.IsNullOrEmpty(ind))
                {
                    return;
                }

                _mid = mid;
                _name = ind;
                // Fixed entries from FillIndices map to derived-list codes. Any other name is an
                // index or sector, giving "I". Example: "Near Futures" under market 1 gives _mid 1
                // and _type "F1".
                switch (ind)
                {
                    case "Underlying FnO Scrips": _type = "D"; break;
                    case "Near Futures": _type = "F1"; break;
                    case "Next Futures": _type = "F2"; break;
                    case "Far Futures": _type = "F3"; break;
                    case "Nifty Near Options": _type = "NO"; break;
                    case "Bank Nifty Near Options": _type = "BO"; break;
                    case "Sensex Near Options": _type = "SO"; break;
                    case "Board Meetings Watch": _type = "BM"; break;
                    default: _type = "I"; break;
                }
               
            }
            else
                return;

            // OK is set only after a valid selection; every early return leaves the dialog open.
            DialogResult = DialogResult.OK;
            Close();
        }
        
        private void btnWLAdd_Click(object sender, EventArgs e)
        {
            // Creates a watchlist, then rebuilds My Watch so the new list appears.
            CreateWL.CreateNew();
            Watchlist();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            TreeNode tn = _tvIndices.SelectedNode;
            if (tn == null)
            { return; }
            // Only direct children of My Watch can be deleted; recommended lists and indices are
            // ignored.
            if ((tn.Parent == null) || ((tn.Parent.Tag.ToString() != "W")))
            {
                return;
            }
            string selectednodeText = tn.Text;
            if (tn.Parent.Tag.ToString() == "W")
            {
                // GetNodeCount(true) counts every descendant of My Watch, so a single remaining
                // watchlist cannot be deleted.
                if(tn.Parent.GetNodeCount(true) == 1) {
                    return;
                }
                if(selectednodeText == ("My Watch1"))
                {
                    ConfirmBox.Show("You are not allowed to delete My Watch1 watchlist", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                    return;
                }
                

                if (ConfirmBox.Show($"{Strings.Strings.Get("MSG_WLDELCONFIRM")}" + "\r\n" +
                      "Name: " + _tvIndices.SelectedNode.Text, ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question) == DialogResult.Yes)
                {
                    // The name is published on FrmDeleteWatchList before WLDelete is raised, and
                    // the list is deleted only after that event. WLInActive then receives the name
                    // as its argument.
                    FrmDeleteWatchList.DeleteWatchListName= selectednodeText;
                    EventManager.Invoke("WLDelete", null);
                    WList.DeleteWL(selectednodeText);
                    EventManager.Invoke("WLInActive",selectednodeText);
                    // Refreshes My Watch so the deleted list disappears from the tree.
                    Watchlist();
                }
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Type code of the last successful Open; empty if nothing was chosen.
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }
        }

        public int MID
        {
            get { return _mid; }
        }

        /// <summary>
        /// Text of the chosen node: a watchlist name, index name or derived-list label.
        /// </summary>
        public string SelectedWLName
        {
            get
            {
                return _name;
            }
        }
    }
    
}
