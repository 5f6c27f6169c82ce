/*
 * Shows a tabbed panel: the first tab has four summary labels filled from a compressed data file,
 * each paired with a button that opens a detail window, and the other tabs host embedded controls.
 * On load it registers for global font changes, starts a background refresh and adds the tab
 * controls. When the refresh ends, a continuation reads the file on the UI thread and splits it
 * into the label texts. Switching tabs resizes the parent and may move it. When the handle is
 * destroyed, the font handler is removed and the shared token is cancelled, so a continuation that
 * has not yet run skips the label update.
 */
using System;
using System.Windows.Forms;
using Core;
using System.IO;
using X.Pack;

using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using AppLogs;
using Control = System.Windows.Forms.Control;

namespace Prog
{
    /// <summary>
    /// Class for NewFlash Window
    /// </summary>
    public partial class NewFlash : WndFrame
    {
        /// <summary>
        /// Folder holding FlashData.txt, which the refresh continuation reads.
        /// </summary>
        private readonly string _path = LoginManager.AllUsersPath + "\\Data\\";
        /// <summary>
        /// One source for the whole control. CancelTask cancels it; both the background task and
        /// its continuation observe its token.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Each constructor copies the token here before OnLoad starts the task, so both must keep
        /// that assignment.
        /// </summary>
        private CancellationToken _cancellationToken;
        #region Constructor/Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public NewFlash()
        {
            InitializeComponent();
            _cancellationToken = _cancellationTokenSource.Token;
            // Embedded mode: no toolbar, and the RBI row stays visible.
            ToolBarContainer.Visible = false;
            lblRBI.Visible = true;
            btnRBIRate.Visible = true;
            SetLabelFont();
        }
        /// <summary>
        /// Toolbar mode: adds a caption and a popup button and hides the RBI row.
        /// </summary>
        public NewFlash(bool isdefault)
        {
            InitializeComponent();
            _cancellationToken = _cancellationTokenSource.Token;
            ToolBarContainer.Visible = true;
            CaptionText = "Flash Data";
            AddToolBarItems(MkToolBarRight());
            // The World Markets label spans rows 2 and 3 so the hidden RBI row does not leave a
            // gap beside it.
            tableLayoutPanel1.SetRowSpan(lblWorldMkt, 2);
            lblRBI.Visible = false;
            btnRBIRate.Visible = false;
            SetLabelFont();
        }
        private ToolStripItem[] MkToolBarRight()
        {
            var gcpButton = new CToolButton("POPUP", "POPUP", null);
            gcpButton.Click += PopupWindow;
            return new ToolStripItem[] {gcpButton};
        }
        private void CustFontChanged(object obj)
        {
            SetLabelFont();
        }
        private void SetLabelFont()
        {
            // All four labels share one new 9pt regular font in the face of the table items font,
            // replacing the bold Arial set by the designer. It runs at construction and again on
            // each GlobalFontChanged event.
            lblRBI.Font = lblWorldMkt.Font =  lblGdd.Font = lblFII.Font = new System.Drawing.Font(Core.Table.TableDefaults.ItemsFont.Name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.N)
            {
                var openWindow = new FrmNewFlash();
                openWindow.Show();
            }
        }

        private void PopupWindow(object sender, EventArgs e)
        {
            var openWindow = new FrmNewFlash();
            openWindow.Show();
        }
        #endregion
        #region On Load

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This registration is paired with the removal in OnHandleDestroyed.
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            NewFlashCheck();
        }

        /// <summary>
        /// NewFlashCheck method refreshes the flash data (FIIs Activity, Gross Delivery data, World Markets, RBI rates)
        /// in the background, shows it in the labels and fills the other tabs
        /// </summary>
        private void NewFlashCheck()
        {
            try
            {

                // The refresh runs on a pool thread and the continuation does too, so label
                // updates go through Invoke. Passing the token means a continuation cancelled
                // before it starts never runs.
                Task.Factory.StartNew(SDManager.RefreshFlashData, _cancellationToken).ContinueWith(t =>
                {
                    // On a fault the error is logged and the labels keep their earlier text.
                    if (t.IsFaulted)
                    {
                        Logs.Write(t.Exception);
                        return;
                    }
                    if (_cancellationToken.IsCancellationRequested)
                        return;

                    // Checked before Invoke, because invoking on a disposed control throws.
                    if (IsDisposed)
                        return;
                    Invoke((MethodInvoker)(() =>
                    {
                        
                        var files = _path + "FlashData.txt";
                        // If the file is missing, the labels are left unchanged.
                        if (!System.IO.File.Exists(files)) 
                            return;
                        using (var sr = new StreamReader(files))
                        {
                            // The whole file is read as bytes and decompressed to text.
                            var text = Compression.Decompress(System.IO.File.ReadAllBytes(files));

                            if (text == "")
                                return;

                            // Sections end with "||\r\n". For example, "A||\r\nB||\r\nC" gives
                            // three pieces, so lblRBI ends up empty. All labels are cleared first
                            // so that missing sections do not keep stale text.
                            var words = text.Split(new[] { "||\r\n" }, StringSplitOptions.None);
                            lblFII.Text = lblGdd.Text = lblWorldMkt.Text = lblRBI.Text = "";
                            if (words.Length >= 1)
                                lblFII.Text = words[0];

                            if (words.Length >= 2)
                                lblGdd.Text = words[1];

                            if (words.Length >= 3)
                                lblWorldMkt.Text = words[2];

                            if (words.Length >= 4)
                                lblRBI.Text = words[3];
                        }

                        
                    }));
                }, _cancellationToken);
                // These controls are added right away on the UI thread, without waiting for the
                // refresh to finish.
                var boardMeets = new BoardMeetings();
                boardMeets.Dock = DockStyle.Fill;
                tabPageBM.Controls.Add(boardMeets);
                var bulkblock = new BulkBlockDeals();
                bulkblock.Dock = DockStyle.Fill;
                tabPageBBDeals.Controls.Add(bulkblock);
                var ipos = new Controls.Ipo();
                ipos.Dock = DockStyle.Fill;
                tabPageIPO.Controls.Add(ipos);
                var eodreps = new Controls.EodReports();
                eodreps.Dock = DockStyle.Fill;
                pnlEOD.Controls.Add(eodreps);

            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        #endregion
        #region Button Click Events

        private void btnFII_Click(object sender, EventArgs e)
        {
            // Each button asks WorkSpace.Manager to open its window at the bounds stored under the
            // same name in WindowsBound.
            WorkSpace.Manager.Create("FrmFIIActivities", null, WindowsBound.Get("FrmFIIActivities"));
        }

        private void btnGDD_Click(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("FrmGrossDeliverydata", null, WindowsBound.Get("FrmGrossDeliverydata"));
        }

        private void btnWorldMkt_Click(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("FrmWorldMarket", null, WindowsBound.Get("FrmWorldMarket"));
        }

        private void btnRBIRate_Click(object sender, EventArgs e)
        {
            // The cast on null chooses the overload that also takes a "Controls" argument.
            WorkSpace.Manager.Create("Controls", "FrmRBIRef", (IEventSource)null, WindowsBound.Get("FrmRBIRef"));
        }
        #endregion
        private void btnBoardmeetings_Click(object sender, EventArgs e)
        {
            // Opens only when the feature is accepted.
            if (FeatureMaster.Accepted("BOARDMEETINGS"))
                WorkSpace.Manager.Create("BoardMeetings", null, WindowsBound.Get("FrmBoardMeeting"));
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The Flash tab uses a height of 250 and the others use 310. A parent at Y 450 moves
            // up to 390 for a tall tab, and a parent at 390 moves down to 450 for the short tab,
            // so the bottom edge stays at 700. Any other Y is left alone.
            var parentLoc = this.Parent.Location;
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    this.Parent.Size = new Size(655, 250);
                    if (parentLoc.Y == 390)
                        this.Parent.Location = new Point(parentLoc.X, parentLoc.Y + 60);
                    break;
                case 1:
                    this.Parent.Size = new Size(600, 310);
                    if (parentLoc.Y == 450)
                        this.Parent.Location = new Point(parentLoc.X, parentLoc.Y - 60);
                    break;
                case 2:
                    this.Parent.Size = new Size(650, 310);
                    if (parentLoc.Y == 450)
                        this.Parent.Location = new Point(parentLoc.X, parentLoc.Y - 60);
                    break;
                case 3:
                    this.Parent.Size = new Size(740, 310);
                    if (parentLoc.Y == 450)
                        this.Parent.Location = new Point(parentLoc.X, parentLoc.Y - 60);
                    break;
                case 4:
                    this.Parent.Size = new Size(780, 310);
                    if (parentLoc.Y == 450)
                        this.Parent.Location = new Point(parentLoc.X, parentLoc.Y - 60);
                    break;
            }
                
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The handler is removed and the task cancelled before base teardown, so no callback
            // reaches the control after its handle is gone.
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            CancelTask();
            base.OnHandleDestroyed(e);
        }

        public void CancelTask()
        {
            // Cancelling stops a continuation that has not yet started. A refresh already running
            // is not interrupted by this call.
            _cancellationTokenSource.Cancel();
        }
    }
}
