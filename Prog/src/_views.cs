/*
 * Windows Forms views for a market-data client: a modal dialog that picks indices from a checked
 * list, an empty frame, a chart window for one symbol or index, and a detailed quote panel that
 * shows two label/value pairs per row. The chart window builds itself from its ChartSelection
 * argument on the first SetText call. It registers its symbol key with FeatureMaster when shown
 * and removes it on closing, and Accept checks that same key set to decide whether a request
 * belongs to the window. The quote panel holds an MBP reference on its current token from load
 * until its handle is destroyed, moves that reference when the symbol changes, and repaints from
 * Data.Symbol and LiveScannerData values whenever an UpdateSym event names its token.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Table;
using Data;
using Prog;
using SDlg;
using Strings;
using Symbols;
using Charting.Graph;
using Controls;
using ExData;
///////////////
namespace Prog
{
	public partial class SelectIndicesDialog : Form
	{
    	/// <summary>
    	/// Window message number tested in ProcessKeyPreview; only key releases, not presses, close
    	/// this dialog.
    	/// </summary>
    	private const int WM_KEYUP = 0x0101;
        public int  MarketId;
        private Button  btnCancel;
        private Button  btnOk;
        private CheckedListBox chklstIndices;
        private FlowLayoutPanel flCommand;
        private CheckBox chkShowSparkLine;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Filled only in futures mode, in list order, with each index that has at least one
        /// underlying future, so FutIndices[i] names the item at list position i.
        /// </summary>
        public List<string> FutIndices = new List<string>();

        /// <summary>
        /// Working copy of the sparkline preference: LoadList seeds it from LoginManager, the
        /// checkbox handler tracks it, and Show writes it back only on OK outside futures mode.
        /// </summary>
        private bool _isSparkLineChart = true;

        /// <summary>
        /// siIndex holds list positions to pre-check, and isfut selects futures mode, which narrows
        /// the list. InitializeComponent runs first because SetCaption and LoadList both touch the
        /// controls it creates.
        /// </summary>
        public SelectIndicesDialog(Int32[] siIndex, bool isfut)
		{
		    InitializeComponent();
			SetCaption();
			LoadList(siIndex, isfut);
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
		    if (m.Msg == WM_KEYUP)
		    {
		        // A release of key code 27 closes the modal dialog, and a form closed this way
		        // reports DialogResult.Cancel, so Show returns null. The base call still runs so
		        // normal key handling continues.
		        if (m.WParam.ToInt32() == 27)
		        {
		            this.Close();
		        }
		    }
		    return base.ProcessKeyPreview(ref m);
		}

		private void SetCaption()
		{
            // Captions are looked up in the Strings table by key; the sparkline checkbox keeps its
            // designer text.
            Text = Strings.Strings.Get("SELECTINDICES");
            Icon = Core.Res.Images.AppIcon;
            btnOk.Text = Strings.Strings.Get("OK");
            btnCancel.Text = Strings.Strings.Get("CANCEL");
		}

		private void LoadList(Int32[] siIndex, bool isfut)
		{
            // The chained assignment keeps the field and checkbox in step; setting Checked raises
            // CheckedChanged, which writes the same value again.
            chkShowSparkLine.Checked = _isSparkLineChart = Core.LoginManager.ShowIndexSparkline;
            chklstIndices.Items.Clear();
			String[] Indices = SIMap.Indices();
            // With no indices the list stays empty and the pre-check loop is never reached, so
            // nothing ends up checked.
            if (Indices == null || Indices.Length < 1)
            {
			   return;
            }
			for (Int32 uIndex = 0; uIndex < Indices.Length; uIndex++)
			{
			    string iname = Indices[uIndex];
                if (isfut)
			    {
			        // Futures mode keeps an index only when UnderlyingFutures for its index token
			        // returns a non-empty list; null or empty drops it, so list positions can
			        // differ from positions in SIMap.Indices().
			        List<Int32>tokenlist = Symbols.Symbols.UnderlyingFutures(IndexTokenList.GetIdxToken(iname));
			        if (tokenlist != null && tokenlist.Count > 0)
			        {
                        FutIndices.Add(Indices[uIndex]);
                        chklstIndices.Items.Add(Indices[uIndex]);
                    }
                }
			    else
			    {
			        chklstIndices.Items.Add(Indices[uIndex]);
                }
				
			}
			// siIndex values are list positions, in the filtered list when in futures mode;
			// positions at or beyond the item count are skipped. Example: with 4 items and siIndex
			// {0, 2, 7}, items 0 and 2 are checked and 7 is ignored.
			for (Int32 uInd = 0; uInd < siIndex.Length; uInd++)
			{
				if (siIndex[uInd] < chklstIndices.Items.Count)
					chklstIndices.SetItemChecked(siIndex[uInd], true);
			}
		}

		/// <summary>
		/// Shows the dialog modally and returns the checked list positions, or null when it ends
		/// with anything but OK: the Cancel button, key code 27, or closing the window. The
		/// positions refer to the list as built, which is the filtered list in futures mode.
		/// </summary>
		public static Int32[] Show(Int32[] selectedItemsIndex, bool isfut = false)
		{
		    var dlg = new SelectIndicesDialog(selectedItemsIndex, isfut);
		    if (isfut)
		    {
                // The sparkline option does not apply to futures, and the preference is not saved
                // in that mode either.
                dlg.chkShowSparkLine.Visible = false;
            }
            if (dlg.ShowDialog() == DialogResult.OK)
		    {
		        if (!isfut)
		        {
                    Core.LoginManager.ShowIndexSparkline = dlg._isSparkLineChart;
                }
		        // CheckedIndices is copied into a new array sized to its count; with nothing
		        // checked the result is an empty array, not null, so OK-with-none stays distinct
		        // from cancel.
		        var nArry = new Int32[dlg.chklstIndices.CheckedIndices.Count];
		        dlg.chklstIndices.CheckedIndices.CopyTo(nArry, 0);
		        return nArry;
		    }
		    return null;
		}

        /// <summary>
        /// Keeps the field in step so Show can read the choice after the dialog closes, without
        /// touching LoginManager unless OK is pressed.
        /// </summary>
        private void chkShowSparkLine_CheckedChanged(object sender, EventArgs e)
        {
            _isSparkLineChart = chkShowSparkLine.Checked;
        }

        /// <summary>
        /// Layout is a two-column table: the list fills the left column, a 70-pixel column on the
        /// right holds the buttons, and a 20-pixel bottom row holds the sparkline checkbox. The
        /// buttons' DialogResult values end the modal loop, and AcceptButton and CancelButton route
        /// the form's default accept and cancel keys to them.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flCommand = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chklstIndices = new System.Windows.Forms.CheckedListBox();
            this.chkShowSparkLine = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.flCommand.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.Controls.Add(this.flCommand, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.chklstIndices, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkShowSparkLine, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(288, 277);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // flCommand
            // 
            this.flCommand.Controls.Add(this.btnOk);
            this.flCommand.Controls.Add(this.btnCancel);
            this.flCommand.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flCommand.Location = new System.Drawing.Point(218, 0);
            this.flCommand.Margin = new System.Windows.Forms.Padding(0);
            this.flCommand.Name = "flCommand";
            this.flCommand.Size = new System.Drawing.Size(70, 100);
            this.flCommand.TabIndex = 2;
            this.flCommand.WrapContents = false;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(3, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(63, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(3, 32);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // chklstIndices
            // 
            this.chklstIndices.CheckOnClick = true;
            this.chklstIndices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chklstIndices.FormattingEnabled = true;
            this.chklstIndices.Location = new System.Drawing.Point(3, 3);
            this.chklstIndices.Name = "chklstIndices";
            this.chklstIndices.Size = new System.Drawing.Size(212, 251);
            this.chklstIndices.TabIndex = 3;
            // 
            // chkShowSparkLine
            // 
            this.chkShowSparkLine.AutoSize = true;
            this.chkShowSparkLine.Location = new System.Drawing.Point(0, 257);
            this.chkShowSparkLine.Margin = new System.Windows.Forms.Padding(0);
            this.chkShowSparkLine.Name = "chkShowSparkLine";
            this.chkShowSparkLine.Size = new System.Drawing.Size(142, 18);
            this.chkShowSparkLine.TabIndex = 4;
            this.chkShowSparkLine.Text = "Show Sparkline Chart";
            this.chkShowSparkLine.UseVisualStyleBackColor = false;
            this.chkShowSparkLine.CheckedChanged += new System.EventHandler(this.chkShowSparkLine_CheckedChanged);
            // 
            // SelectIndicesDialog
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 283);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectIndicesDialog";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flCommand.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Frame with no content of its own; beyond the base WndFrame it owns only a component
    /// container, which Dispose releases.
    /// </summary>
    public class FrmCTXRSLevelsCtrl : WndFrame
    { 
        private System.ComponentModel.IContainer components = null;

 	    public FrmCTXRSLevelsCtrl()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }

    /// <summary>
    /// Chart window for one token or one named index. It stays empty until SetText runs with a
    /// ChartSelection in Args, and OnShown relies on the chart that call creates.
    /// </summary>
    public class FrmMainChart : WSForm
    {
        private const int WM_KEYUP = 0x0101;
        private const int WM_KEYDOWN = 0x0100;
        /// <summary>
        /// _desc is the short label and, for an index, the registry key; _ldesc is the long label
        /// used in the caption. An index window puts its name in both, and a token window puts
        /// ticker and name.
        /// </summary>
        private string _desc = "";
        private string _ldesc = "";

        private Chart _chart;
        /// <summary>
        /// Guards SetText so a later call does not add a second chart.
        /// </summary>
        private bool _inited;
        /// <summary>
        /// True when the window shows an index by name; it decides whether _desc or the token text
        /// is the FeatureMaster key.
        /// </summary>
        private bool _isSector;
        public string scripType;

        /// <summary>
        /// Token being charted; it stays 0 for an index window, which still passes it to MarketName
        /// and SetMarketSymbol.
        /// </summary>
        private int _t;
        private bool _isDefaultRsLevel;
        #region Constructor

        public FrmMainChart()
        {

        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Decides whether the chart request in args belongs to this window by comparing it with
        /// the window's own ChartSelection. Names are compared only when both selections carry an
        /// index name; otherwise tokens are compared. Example: this window has token 500 and no
        /// name, a request for token 500 gives true. A non-ChartSelection on either side gives
        /// false.
        /// </summary>
        public override bool Accept(object args)
        {
            var sArg = args as ChartSelection;
		    if (sArg == null)
                return false;

		    var srcArg =  base.Args as ChartSelection;
		    if (srcArg == null)
                return false;

		    // Registry key for the request, built the same way OnShown builds its key: the index
		    // name when both sides are named, else the token as text.
		    string src = sArg.IndexName != "" && srcArg.IndexName != "" ? sArg.IndexName : sArg.Token.ToString();

            // A symbol that is already open is matched normally and is never blocked by the chart
            // limit.
            if (FeatureMaster.ChartSymbolDict.ContainsKey(src))
                return sArg.IndexName != "" && srcArg.IndexName != "" ? sArg.IndexName == srcArg.IndexName : sArg.Token == srcArg.Token;
            // A new symbol at or over the limit triggers a warning and returns true, which reports
            // the request as accepted even though the symbols differ.
            if (FeatureMaster.ChartSymbolDict.Count >= FeatureMaster.TotalChart)
            {
                ConfirmBox.Show("You have exceeded maximum number of Chart's");
                return true;
            }

		    if (sArg.IndexName != "" && srcArg.IndexName != "")
                return (sArg.IndexName == srcArg.IndexName);
		    else
                return (sArg.Token == srcArg.Token);
        }
        #endregion
        #region Protected Methods

        /// <summary>
        /// Key code 27 closes the window on either press or release. With only Shift held, code
        /// 0x5A minimizes a normal or maximized window; with only Control held, it switches between
        /// maximized and normal on key-down. Modifiers are compared with ==, so combinations such
        /// as Ctrl+Shift match neither branch.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP | m.Msg == WM_KEYDOWN)
            {
                if (m.WParam.ToInt32() == 27)
                {
                    this.Close();
                }
            }
            if ((Control.ModifierKeys) == Keys.Shift)
            {
                if (m.WParam.ToInt32() == 0x5A) //Z-Minimize
                {
                    if (WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Normal)
                    {
                        WindowState = FormWindowState.Minimized;
                    }
                }
            }
            else if (Control.ModifierKeys == Keys.Control)
            {
                if (m.Msg == WM_KEYDOWN && m.WParam.ToInt32() == 0x5A)
                {
                    WindowState = WindowState == FormWindowState.Maximized
                                      ? FormWindowState.Normal
                                      : FormWindowState.Maximized;
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        protected override void SetText()
        {
            var arg = Args as ChartSelection;
            if (arg == null)
                return;

            if (!_inited)
            {
                // Read before Init because CInit copies it into the new chart; in the other order
                // the chart would get the default false.
                _isDefaultRsLevel = arg.IsShowRsLevel;
                // An empty IndexName means a plain symbol chart keyed by token; any other name
                // makes it an index chart.
                if (arg.IndexName == "")
                    Init(arg.Token);
                else
                    Init(arg.IndexName);
                _inited = true;
            }
        }

        private void Init(string iname)
        {
            _desc = _ldesc = iname;
            // Index charts are always typed CM, with no lookup by token.
            scripType = "CM";
            CInit();
            _isSector = true;
        }

        private void Init(int token)
        {
            // _t is set first because CInit uses it for the market name in the caption.
            _t = token;
            _desc = Symbols.Symbols.Ticker(token);
            _ldesc = Symbols.Symbols.Name(token);
            UpdateScripType(token);
            CInit();
            _isSector = false;
        }

        /// <summary>
        /// Sets the caption to the CHART text, a dash, the market name and the long label, then
        /// docks one new Chart to fill the form. Layout is suspended around the add so the docked
        /// control is laid out once.
        /// </summary>
        private void CInit()
        {
            this.Text = Strings.Strings.Get("CHART") + " - " + Symbols.Symbols.MarketName(_t) + "." + _ldesc;
            this.SuspendLayout();
            _chart = new Chart();
            _chart.IsDefaultRsLevel = _isDefaultRsLevel;
            _chart.Dock = DockStyle.Fill;
            this.Controls.Add(_chart);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Classifies the token for the chart: ExType C gives CM, an OPType other than XX gives OP,
        /// and anything else is a future ranked F1, F2, F3 or Fn.
        /// </summary>
        public void UpdateScripType(int token)
        {
            if (Symbols.Symbols.ExType(token) == "C")
                scripType = "CM";
            else
            {
                if (Symbols.Symbols.OPType(token) != "XX")
                    scripType = "OP";
                else {
                    int exMonth, SYSMonth;
                    // ExpDate is read as text whose characters 4 and 5 are the two-digit month. A
                    // month that fails to parse leaves exMonth at 0, which matches no calendar
                    // month and so ends at F3. Substring needs the text to be at least six
                    // characters long.
                    int.TryParse(Symbols.Symbols.ExpDate(token).Substring(4, 2), out exMonth);
                    SYSMonth = DateTime.Today.Month;
                    var foMonth = Symbols.Symbols.FOMonth(token);
                    // A positive FOMonth decides the type directly and skips the expiry-month
                    // comparison; for example, 2 gives F2 and 5 gives F5.
                    if (foMonth > 0)
                    {
                        switch (foMonth)
                        {
                            case 1:
                                scripType = "F1"; break;
                            case 2:
                                scripType = "F2"; break;
                            case 3:
                                scripType = "F3"; break;
                            default:
                                scripType = "F" + foMonth; break;
                        }
                        return;
                    }
                    // Fallback by distance from today's month: in month 5, an expiry month of 5
                    // gives F1, 6 gives F2 and 7 gives F3, and any other value also gives F3.
                    if (exMonth == SYSMonth)
                        scripType = "F1";
                    else if (exMonth == SYSMonth + 1)
                        scripType = "F2";
                    else if (exMonth == SYSMonth + 2)
                        scripType = "F3";
                    else
                        scripType = "F3";
                }
            }
        }
        #endregion
        #region Event
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The registry entry is added only once the window is shown, keyed the way Accept
            // expects: the index name for an index chart, otherwise the token text.
            FeatureMaster.UpdateChartSymbol(_isSector ? _desc : _t.ToString(), true);
            // _chart exists only if SetText initialized the form before it was shown.
            _chart.SetMarketSymbol(_isSector, scripType, _desc, _t);
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Removes the same key OnShown added, before the base closing logic runs.
            FeatureMaster.UpdateChartSymbol(_isSector ? _desc : _t.ToString(), false);
            base.OnClosing(e);
            
        }
        #endregion
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmMainChart
            // 
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Name = "FrmMainChart";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ResumeLayout(false);
        }
   }

    /// <summary>
    /// Detailed quote panel: a headerless five-column table in which each row shows two label/value
    /// pairs for one token.
    /// </summary>
    public class FrmCTXDetailedViewCtrl : WndFrame
    {
        private Core.Table.Table tbl;
        private TableManager tm;
        public int token;
        public int mid;
        public int sid;

        /// <summary>
        /// Label keys, two per row in reading order: entry 2r is the left label of row r and 2r+1
        /// the right. The 38 entries make 19 rows, and the trailing empty string pads the last
        /// right-hand pair.
        /// </summary>
        private readonly string[] Functions ={
                                              "SYMBOL_TIME", "SYMBOL_BID", "SYMBOL_TPRICE", "SYMBOL_BIDQTY", "SYMBOL_VOLUME",
                                              "SYMBOL_ASK", "SYMBOL_CHANGE", "SYMBOL_ASKQTY", "SYMBOL_CHANGEPC", "SYMBOL_TOTBID",
                                              "SYMBOL_TOTVOL", "SYMBOL_TOTASK", "SYMBOL_AVG", "SYM_BIDOFFERRATIO", "SYMBOL_HIGH",
                                              "SYMBOL_OPEN", "SYMBOL_LOW", "SYMBOL_CLOSE", "UPPERCRT", "LOWERCRT",
                                             "SYMBOL_52HIGH", "HDATE", "SYMBOL_52LOW", "LDATE", "ALLTIMEHIGH",
                                             "AHDATE", "ALLTIMELOW", "ALDATE", "SYM_RANGE", "SYM_RANGEPERC", "SYM_SPREAD",
                                             "SYM_SPREADPERC", "ONE_YER_RET", "YER_TODATE_RET", "SYM_PERATIO", "EPSQTR", "SYM_MARKETCAPCr","" };

        /// <summary>
        /// Parallel to Functions. A non-empty entry is a field read directly through
        /// Data.Symbol.Value; an empty entry sends tbl_PaintCell to a computed or LiveScannerData
        /// branch chosen by the matching Functions key.
        /// </summary>
        private readonly string[] Index = {
                                              "SYMBOL_TIME", "SYMBOL_BID", "SYMBOL_TPRICE", "SYMBOL_BIDQTY", "SYMBOL_VOLUME",
                                              "SYMBOL_ASK", "SYMBOL_CHANGE", "SYMBOL_ASKQTY", "SYMBOL_CHANGEPC", "SYMBOL_TOTBID",
                                              "SYMBOL_TOTVOL", "SYMBOL_TOTASK", "SYMBOL_AVG", "", "SYMBOL_HIGH",
                                              "SYMBOL_OPEN", "SYMBOL_LOW", "SYMBOL_CLOSE", "", "", "", "", "", "", "", "", "",
                                              "", "", "", "", "", "", "", "", "", "", ""
                                          };

        /// <summary>
        /// Column IDs drive tbl_PaintCell: even IDs are labels, odd IDs are values, ID/2 picks the
        /// left (0) or right (1) pair, and X is a 20-pixel spacer left blank.
        /// </summary>
        private readonly TableColumn[] col ={
                                                         new TableColumn("0", 120, 0, true, false),
                                                         new TableColumn("1", 60, 1, true, true),
                                                         new TableColumn("X", 20, 2, true, true),
                                                         new TableColumn("2", 120, 3, true, false),
                                                         new TableColumn("3", 60, 4, true, true)
                                                     };

        /// <summary>
        /// Set only by the two-argument constructor; a symbol-view panel both listens for and
        /// broadcasts SymbolViewChanged.
        /// </summary>
        private readonly bool ISSYMBOLVIEW;
        /// <summary>
        /// True from OnLoad onward, while an MBP reference is held on token. SymbolChanged moves
        /// the reference only while this is set, so a token changed before load is covered by
        /// OnLoad's AddRef.
        /// </summary>
        private bool _refHeld;

        #region Constructors

        /// <summary>
        /// The default panel starts with token 0, which SymbolChanged treats like no symbol.
        /// </summary>
        public FrmCTXDetailedViewCtrl()
        {
            this.Init();
            this.CaptionText = Strings.Strings.Get("DETAILEDQUOTE");
        }

        public FrmCTXDetailedViewCtrl(int tok)
        {
            token = tok;
            this.Init();
            // token already equals tok, so this call returns early; that is why the caption is set
            // explicitly afterwards.
            SymbolChanged(token);
            CaptionText = "Detailed Quote - " +
                          Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
        }

        public FrmCTXDetailedViewCtrl(bool isSymView, int tok)
        {
            ISSYMBOLVIEW = isSymView;            
            token = tok;
            this.Init();
            SymbolChanged(token);
            CaptionText = "Detailed Quote - " +
                          Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
            // Only symbol-view panels subscribe, which matches the conditional Remove in
            // OnHandleDestroyed.
            EventManager.Add("SymbolViewChanged", SymbolViewChanged);
        }
        #endregion

        #region Init
        /// <summary>
        /// Every symbol-view panel follows a broadcast; the panel that raised it already holds the
        /// new token, so its own call returns early.
        /// </summary>
        private void SymbolViewChanged(object obj)
        {
            SymbolChanged(obj);
        }

        private void Init() 
        {
            tm = TableManagers.Get();
            tbl = new Core.Table.Table(tm, col)
            {
                ShowGrid = false,
                HeaderVisible = false,
                ItemsFont = new Font("Arial", 10, FontStyle.Bold)
            };
            tbl.PaintCell += tbl_PaintCell;
            // Two Functions entries per row: 38 / 2 = 19 rows.
            tbl.RowCount = Functions.Length / 2;
            AddTableControl(tbl.Grid);
            AddToolBarItems(MkToolBar());
            // Every panel subscribes, and UpdateSym filters by token so only panels showing that
            // token repaint.
            EventManager.Add("UpdateSym", UpdateSym);
        }
        #endregion

        #region Destroy
        /// <summary>
        /// Releases the MBP reference taken in OnLoad and unsubscribes the handlers added at
        /// construction.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            MBP.ReleaseRef(token);
            _refHeld = false;
            EventManager.Remove("UpdateSym", UpdateSym);
            if (ISSYMBOLVIEW)
                EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            base.OnHandleDestroyed(e);
        }
        #endregion

        #region Change Symbol
        public void ChangeSymbol(int t)
        {
            SymbolChanged(t);
        }
        #endregion

        #region Tool Bar Menu Items
        private ToolStripItem[] MkToolBar()
        {
            var mnuSymSel = new CToolButton("PICKER", "SYMBOLSELECTOR",
                                            NullEventSource.Source);
            mnuSymSel.Click += SelectSymbol;

            return new ToolStripItem[] { mnuSymSel };
        }

        /// <summary>
        /// Takes a boxed int and ignores null, values below 1 and the current token. While a
        /// reference is held, the new token is referenced before the old one is released, so
        /// neither count drops to zero in between. The table is then invalidated so every cell
        /// repaints for the new token.
        /// </summary>
        private void SymbolChanged(object obj)
        {
            if (obj == null) return;
            int t = (int)obj;
            if (t < 1) return;
            if (t == token) return;
            if (_refHeld)
            {
                MBP.AddRef(t);
                MBP.ReleaseRef(token);
            }
            token = t;
            if (!ISSYMBOLVIEW)
            {
                this.CaptionText = "Detailed Quote - " + Symbols.Symbols.MarketName(token) +
                          "." + Symbols.Symbols.Name(token);
            }
            else
            {
                this.CaptionText = "Detailed Quote - " + Symbols.Symbols.MarketName(token) +
                                   "." + Symbols.Symbols.Name(token);
            }
            tbl.InvalidateTable();
        }

        /// <summary>
        /// Shows the shared symbol picker. On OK the panel switches token and, if it is a symbol
        /// view, broadcasts the token so other symbol-view panels follow.
        /// </summary>
        private void SelectSymbol(object sender, EventArgs e)
        {            
            SymbolsSelectionDialog sss = SymbolsSelectionDialog.Instance(true);
            if (sss.ShowDialog() != DialogResult.OK)
                return;
            SymbolChanged(sss.Token);
            if (ISSYMBOLVIEW)
            {
                EventManager.Invoke("SymbolViewChanged", sss.Token);
            }
        }
        #endregion

        #region Event
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This reference on the current token lasts until OnHandleDestroyed, and _refHeld
            // tells SymbolChanged to transfer it.
            MBP.AddRef(token);
            _refHeld = true;
        }

        /// <summary>
        /// Events for other tokens are ignored; obj must be a boxed int.
        /// </summary>
        private void UpdateSym(object obj)
        {
            if (obj == null) return;
            if ((int)obj != token) return;
            tbl.InvalidateTable();
        }

        /// <summary>
        /// Rewrites a YYYYMMDD string as DD-MM-YYYY using only its first eight characters; empty or
        /// shorter input gives a dash.
        /// </summary>
        private string GetDateFormat(string date)
        {
            if (date == "" || date.Length < 8)
                return "-";
            string year, month, day;
            year = date.Substring(0, 4);
            month = date.Substring(4, 2);
            day = date.Substring(6, 2);
            return day + "-" + month + "-" + year;
        }
        #endregion

        #region Caption
        private void SetCaption()
        {
		    string sCaption = Strings.Strings.Get("DETAILEDQUOTE") + " - ";
            sCaption = sCaption + Symbols.Symbols.MarketName(token) + ".";
		    sCaption += Symbols.Symbols.Name(token);
		    Text = sCaption;
		}
        #endregion

        /// <summary>
        /// Fills one cell from its column ID and row. Label cells read Functions[row*2 + ID/2]
        /// through Strings, and value cells use the same position in Index. Example: row 1, column
        /// 3 gives position 3, the SYMBOL_BIDQTY value. Selection highlighting is turned off for
        /// every cell.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            e.Selected = false;
            if (e.ID == "X") return;
            int id = Int32.Parse(e.ID);
            int row = e.Row;
            int ridx = id / 2;
            // (id & 1) == 0 marks the label columns 0 and 2.
            if ((id & 1) == 0)
            {
                e.CellValue = Strings.Strings.Get(Functions[(row * 2) + (ridx)]);
            }
            else
            {
                string temp;
                string s = Index[(row * 2) + (ridx)];
                if (s.Length > 0)
                {
                    temp = Data.Symbol.Value(token, s);
                    double value;
                    double.TryParse(temp, out value);
                    // Colour goes by sign: text starting with a minus is shown as down, and
                    // anything else, including empty or zero, as up.
                    if (s == "SYMBOL_CHANGE" || s == "SYMBOL_CHANGEPC")
                    {
                        if (temp.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
                        else e.TextColor = TableDefaults.ChangeUpColor;
                    }
                    if (s == "SYMBOL_CHANGEPC")
                        temp = temp + "%";

                    e.CellValue = temp;
                }
                else
                {
                    // Computed cells: high and low are parsed up front for the range cases, and
                    // text that fails to parse becomes 0, which the range checks show as NA.
                    string func = Functions[(row * 2) + (ridx)];
                    float high;
                    float.TryParse(Data.Symbol.Value(token, "SYMBOL_HIGH"), out high);
                    float low;
                    float.TryParse(Data.Symbol.Value(token, "SYMBOL_LOW"), out low);
                    if (func.Equals("SYM_RANGE"))
                    {
                        if (high != 0 && low != 0)
                        {
                            float result = high - low;
                            e.CellValue = result.ToString("N2");
                        }
                        else
                            e.CellValue = "NA";
                        return;
                    }
                    if (func.Equals("SYM_RANGEPERC"))
                    {
                        if (high != 0 && low != 0)
                        {
                            // Range as a percent of the low: high 110 and low 100 give 10 / 100 *
                            // 100 = 10.00%.
                            float result = (high - low) / low * 100;
                            e.CellValue = result.ToString("N2") + "%";
                        }
                        else
                            e.CellValue = "NA";
                        return;
                    }

                    float ofVal, bidVal;
                    float.TryParse(Data.Symbol.Value(token, "SYMBOL_ASK"), out ofVal);
                    float.TryParse(Data.Symbol.Value(token, "SYMBOL_BID"), out bidVal);
                    if (func.Equals("SYM_SPREAD"))
                    {
                        if (ofVal != 0 && bidVal != 0)
                        {
                            float result = ofVal - bidVal;
                            e.CellValue = result.ToString("N2");
                        }
                        else
                            e.CellValue = "NA";
                        return;
                    }
                    if (func.Equals("SYM_SPREADPERC"))
                    {
                        if (ofVal != 0 && bidVal != 0)
                        {
                            // Spread as a percent of the ask: ask 101 and bid 100 give 1 / 101 *
                            // 100 = 0.99%.
                            float result = (ofVal - bidVal) / ofVal * 100;
                            e.CellValue = result.ToString("N2") + "%";
                        }
                        else
                            e.CellValue = "NA";
                        return;
                    }

                    if (func.Equals("SYM_BIDOFFERRATIO"))
                    {
                        int totalBid;
                        int.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTBID"), out totalBid);
                        int totalOffer;
                        int.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTASK"), out totalOffer);
                        float bidByOff = 0;
                        if (totalOffer > 0)
                            bidByOff = (float)totalBid / totalOffer;
                        e.CellValue = bidByOff.ToString("N2");
                        return;
                    }

                    if (func.Equals("SYMBOL_52HIGH"))
                    {
                        var high52 = LiveScannerData.GetW52High(token);
                        // LiveScannerData marks a missing value with a dash, which is shown here
                        // as NA.
                        if (high52 == "-") e.CellValue = "NA";
                        else
                        {
                            e.CellValue = high52;
                        }

                        return;
                    }
                    if (func.Equals("SYMBOL_52LOW"))
                    {
                        var low52 = LiveScannerData.GetW52Low(token);
                        if (low52 == "-") e.CellValue = "NA";
                        else
                        {
                            e.CellValue = low52;
                        }

                        return;
                    }
                    if (func.Equals("UPPERCRT") || func.Equals("LOWERCRT"))
                    {
                        UppLowCircuit(e, func);
                        return;
                    }
                    if (func.Equals("SYM_MARKETCAPCr"))
                    {
                        var tick = Data.Symbol.Value(token, "Ticker");
                        var shareCount = Symbols.Groups.GetTotalShares(Symbols.Symbols.MarketID(token), tick);
                        if (shareCount == 0)
                        {
                            e.CellValue = "NA";
                        }
                        else
                        {
                            var ltp = Data.Symbol.Value(token, "SYMBOL_TPRICE");
                            float ltpVal;
                            float.TryParse(ltp, out ltpVal);
                            var marketCap = (shareCount) * ltpVal;
                            // Share count times last price, divided by 10,000,000 and shown with
                            // two decimals: 50,000,000 shares at 200 give 1000.00. A share count
                            // of 0 shows NA.
                            e.CellValue = (marketCap / 10000000.0F).ToString("F2");
                        }
                    }
                    if (func.Equals("HDATE"))
                    {
                        // 52-week and all-time dates from LiveScannerData are rewritten by
                        // GetDateFormat.
                        e.CellValue = GetDateFormat(LiveScannerData.GetW52HighDate(token));
                        return;
                    }
                    if (func.Equals("LDATE"))
                    {
                        e.CellValue = GetDateFormat(LiveScannerData.GetW52LowDate(token));
                        return;
                    }
                    if (func.Equals("ALLTIMEHIGH"))
                    {

                        // All-time high and low are shown as returned, with no NA in place of a
                        // dash.
                        e.CellValue = LiveScannerData.GetAllTimeHigh(token);
                        return;
                    }
                    if (func.Equals("ALLTIMELOW"))
                    {

                        e.CellValue = LiveScannerData.GetAllTimeLow(token);
                        return;
                    }
                    if (func.Equals("AHDATE"))
                    {
                        e.CellValue = GetDateFormat(LiveScannerData.GetAllTimeHighDate(token));
                        return;
                    }
                    if (func.Equals("ALDATE"))
                    {
                        e.CellValue = GetDateFormat(LiveScannerData.GetAllTimeLowDate(token));
                        return;
                    }
                    if (func.Equals("ONE_YER_RET"))
                    {                        
                        var oyret = LiveScannerData.GetOYReturn(token);
                        // Returns are coloured by sign like change values, then given a percent
                        // suffix.
                        if (oyret.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
                        else e.TextColor = TableDefaults.ChangeUpColor;
                        e.CellValue = oyret + "%";
                        return;
                    }
                    if (func.Equals("YER_TODATE_RET"))
                    {
                        var ytdret = LiveScannerData.GetYTDReturn(token);
                        if (ytdret.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
                        else e.TextColor = TableDefaults.ChangeUpColor;
                        e.CellValue = ytdret + "%";
                        return;
                    }
                    if (func.Equals("SYM_PERATIO"))
                    {                        
                        var perat = LiveScannerData.GetPERatio(token);
                        if (perat == "-") e.CellValue = "NA";
                        else
                        {
                            e.CellValue = perat;
                        }
                        return;
                    }
                    if (func.Equals("EPSQTR"))
                    {                        
                        var epsv = LiveScannerData.GetEPSValue(token);
                        if (epsv == "-") e.CellValue = "NA";
                        else
                        {
                            e.CellValue = epsv;
                        }
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Circuit limits come from the previous close and the percent band: close 200 with band 5
        /// gives upper 210.00 and lower 190.00. A band that is 0 or does not parse as a whole
        /// number shows NA, as does a computed limit of exactly 0, for example when close is
        /// missing.
        /// </summary>
        private void UppLowCircuit(PaintCellArgs e, string s)
        {
            int circuit;
            int.TryParse(LiveScannerData.GetPriceBand(token), out circuit);
            if (circuit == 0)
            {
                e.CellValue = "NA";
            }
            else
            {
                float close;
                float.TryParse(Data.Symbol.Value(token, "SYMBOL_CLOSE"), out close);
                float value = 0f;
                if (s.Equals("UPPERCRT"))
                {
                    value = close + ((close * circuit) / 100);
                }
                else if (s.Equals("LOWERCRT"))
                {
                    value = close - ((close * circuit) / 100);
                }
                if (value == 0)
                {
                    e.CellValue = "NA";
                }
                else
                    e.CellValue = value.ToString("F2");
            }
        }
    }
}
