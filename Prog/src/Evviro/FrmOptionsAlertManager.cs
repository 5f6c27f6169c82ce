/*
 * Lists every option combo alert from Alertmanager.AlertManager.AlertCollectionDictionary in a
 * virtual table whose cells are produced on demand in tbl_PaintCell. A row index maps to the
 * dictionary's enumeration order. The row count is refreshed on load, on each OptionsAlerts event
 * and by a five-second timer, so the Premium Sum column follows live prices. Row selection is
 * tracked in _selectedRow, where -1 means none, and the Remove and Edit buttons act on the alert
 * at that position. Set Alert reuses one shared FrmOptionComboAlert, while Edit opens a new form
 * for the chosen alert on every click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using AppLogs;
using Core;
using Prog;
using Alertmanager = Prog.Alertmanager;
using Core.Table;
using Data;
using WL;
using Symbols;
using Timer = System.Timers.Timer;


namespace Evviro
{
    
    public class FrmOptionsAlertManager : WSForm
    {
        private Table _tbl;
        private TableManager _tm;

        /// <summary>
        /// tbl_PaintCell matches e.ID against these same header strings, so a header and its case
        /// label must be changed together or that column shows an empty string.
        /// </summary>
        private readonly TableColumn[] _col = new[]
                                                  {
                                                      new TableColumn("Alert Name", 85, 0, true, false),
                                                      new TableColumn("Status", 60, 1, true, false),
                                                      new TableColumn("Premium Sum", 70, 2, true,true),
                                                      new TableColumn("Alert Value", 85, 3, true, true),
                                                      new TableColumn("Set Time", 110, 4,  true, true),
                                                      new TableColumn("Triggered Value", 100, 5, true,true), 
                                                      new TableColumn("Triggered Time", 110, 6, true, true)
                                                  };


        /// <summary>
        /// Position of the selected alert in the dictionary's enumeration order, or -1 when nothing
        /// valid is selected.
        /// </summary>
        private int _selectedRow;
        /// <summary>
        /// Taken from AlertManager in the constructors. Rows are read from it with ElementAt, so
        /// row N shows the Nth entry in enumeration order.
        /// </summary>
        private Dictionary<string, Alertmanager.OptionsAlert> _alertsDictionary;
        private readonly FrmOptionsAlertManager _frmOptionComboAlertManager;
        private readonly Option _frmOption;
        private Timer _alertTimer;

        public FrmOptionsAlertManager()
        {
            InitializeComponent();
            _alertsDictionary = Alertmanager.AlertManager.AlertCollectionDictionary;
            InitTable();
            // Polls every 5000 ms so Premium Sum follows live prices even when no OptionsAlerts
            // event arrives. Elapsed is marshalled to the UI thread through SynchronizingObject.
            _alertTimer = new Timer(5000);
            _alertTimer.SynchronizingObject = this;
            _alertTimer.Elapsed += alertTimer_Elapsed;
            _alertTimer.Enabled = true;
            EventManager.Add("OptionsAlerts", OptionsAlertChanged);
        }
        /// <summary>
        /// constructor : manager opened from an option monitor
        /// </summary>
        /// <param name="option"></param>
        public FrmOptionsAlertManager(Option option)
        {
            _frmOption = option;
            InitializeComponent();
            _alertsDictionary = Alertmanager.AlertManager.AlertCollectionDictionary;
            InitTable();
            // Same timer and event wiring as the parameterless constructor; OnFormClosed undoes
            // both.
            _alertTimer = new Timer(5000);
            _alertTimer.SynchronizingObject = this;
            _alertTimer.Elapsed += alertTimer_Elapsed;
            _alertTimer.Enabled = true;
            EventManager.Add("OptionsAlerts", OptionsAlertChanged);
        }

        private FrmOptionsAlertManager frmOptionsAlertManager;
        /// <summary>
        /// Set by CalculateSumPremium and read while painting Alert Value and Triggered Value.
        /// Those columns therefore use the precision chosen by the most recent Premium Sum
        /// computation, from whichever row ran it last.
        /// </summary>
        bool isCur;
        /// <summary>
        /// refresh the table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void alertTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Any exception from a refresh is caught and ignored here, and the timer stays enabled
            // for the next tick.
            try
            {
                RefreshTable();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on each OptionsAlerts event. Selection is cleared because alerts that were added or
        /// removed can shift which entry a row index points to.
        /// </summary>
        private void OptionsAlertChanged(object obj)
        {
            RefreshTable();
            _tbl.Grid.ClearSelection();
            _selectedRow = -1;
        }
        
        protected override void SetText()
        {
            base.SetText();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshTable();
            _tbl.Grid.ClearSelection();
            _selectedRow = -1;
        }

        public override bool Accept(Object args)
        {
            return true;
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        public FrmOptionComboAlert FrmOptionComboAlert;
        private Option option;

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_frmOptionComboAlertManager != null)
            {
                _frmOptionComboAlertManager.frmOptionsAlertManager = null;
            }
            if (_frmOption != null)
            {
                _frmOption.frmOptionsAlertManager = null;
            }
            base.OnHandleDestroyed(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Unregistering the event and stopping the timer keeps both from calling RefreshTable
            // after the form has closed.
            EventManager.Remove("OptionsAlerts", OptionsAlertChanged);
            if (_alertTimer != null)
            {
                _alertTimer.Stop();
                _alertTimer.Elapsed -= alertTimer_Elapsed;
                _alertTimer.Dispose();
            }
            base.OnFormClosed(e);
        }
        private void RefreshTable()
        {
            // The table is virtual: setting RowCount and invalidating makes it repaint, and
            // tbl_PaintCell then fills each visible cell. With a null dictionary, nothing changes.
            if (_alertsDictionary != null)
            {
                _tbl.RowCount = _alertsDictionary.Count;
                _tbl.InvalidateTable();
            }
        }

        private void InitTable()
        {
            _tm = TableManagers.Get();
            _tbl = new Table(_tm, _col)
            {
                ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style),
                RowHeight = 20       
            };

            // PaintCell supplies the cell text and RowSelectionChanged keeps _selectedRow in step.
            // The table starts with no row selected.
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            pnlTbl.Controls.Add(_tbl.Grid);
            _tbl.Grid.ClearSelection();
            _selectedRow = -1;
            
        } 

        /// <summary>
        /// Adds the SYMBOL_TPRICE value of every token, and a value that does not parse as a float
        /// adds 0. For prices "12.5" and "3.25", the sum is 15.75. isCur becomes true when any
        /// token's asset class is CUR. An empty list returns 0 with isCur false.
        /// </summary>
        private double CalculateSumPremium(List<Int32> tokens)
        {
            double val = 0.0d;
            isCur = false;
            foreach (int t in tokens)
            {
                if (Symbols.Symbols.AssetClass(t).ToUpper() == "CUR")
                {
                    isCur = true;
                }
                float temp;
                float.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out temp);
                val += temp;
            }
            return val;
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // A row at or past the current count, such as after a removal before the next refresh,
            // gets no CellValue.
            if(_alertsDictionary != null && _alertsDictionary.Count > 0 && _alertsDictionary.Count > e.Row)
            {
                string temp = _alertsDictionary.ElementAt(e.Row).Key;
                string strvalue = "";
                switch (e.ID)
                {
                    case "Alert Name": 
                        strvalue = temp;
                        break;
                    case "Status":
                        strvalue = _alertsDictionary[temp].Status;
                        break;
                    case "Premium Sum":
                        double sum = CalculateSumPremium(_alertsDictionary[temp].Tokens);
                        // Currency combos show four decimals and others two, so 15.75 prints as
                        // 15.7500 or 15.75.
                        if (isCur)
                        {
                            strvalue = sum.ToString("N4");
                        }
                        else
                        {
                            strvalue = sum.ToString("N2");
                        }
                        break;
                    case "Alert Value":
                        if (isCur)
                        {
                            strvalue = _alertsDictionary[temp].AlertValue.ToString("N4");
                        }
                        else
                        {
                            strvalue = _alertsDictionary[temp].AlertValue.ToString("N2");
                        }
                        break;
                    case "Set Time":
                        strvalue = _alertsDictionary[temp].AlertSetTime.ToString("dd-MM-yyyy HH:mm");
                        break;
                    case "Triggered Value":
                        if (isCur)
                        {
                            strvalue = _alertsDictionary[temp].TriggeredValue.ToString("N4");
                        }
                        else
                        {
                            strvalue = _alertsDictionary[temp].TriggeredValue.ToString("N2");
                        }
                        break;
                    case "Triggered Time":
                        // An open alert has not triggered, so its triggered time is blank. Any
                        // other status shows the stored time.
                        if (_alertsDictionary[temp].Status.ToLower() == "open")
                        {
                            strvalue = "";
                        }
                        else
                        {
                            strvalue = _alertsDictionary[temp].AlertTrigeredTime.ToString("dd-MM-yyyy HH:mm");
                        }
                        break;
                }
                e.CellValue = strvalue;
            }

        }

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            // Any negative, out-of-range or empty case resets the selection to -1, so the buttons
            // treat nothing as selected.
            if (rowIndex < 0 || _tbl.Grid.SelectedRows.Count == 0 || _alertsDictionary == null || _alertsDictionary.Count <= 0 || _alertsDictionary.Count <= rowIndex)
            {
                _selectedRow = -1;
                return;
            }
            _selectedRow = rowIndex;
        }
        
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (_tbl.Grid.SelectedRows.Count == 0 || _selectedRow < 0)
            {
                _selectedRow = -1;
                ConfirmBox.Show("Please select at least one item to remove.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }
            // The alert's tokens are passed to BList.RemoveTradeFnOToken and logged. Then the
            // alert is removed by name and the row count is refreshed.
            string name = _alertsDictionary.ElementAt(_selectedRow).Key;
            List<Int32> tokenList = _alertsDictionary[name].Tokens;
            BList.RemoveTradeFnOToken(tokenList);
            Logs.Instance.Trace("Option Combo Alert Unsubscribe: " + (tokenList == null ? "" : string.Join(",", tokenList)));
            Alertmanager.AlertManager.AlertCollectionDictionary.Remove(name);
            _alertsDictionary.Remove(name);
            RefreshTable();
        }
        private FrmOptionComboAlert _frmEditOptionComboAlert;
        
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (_selectedRow < 0 || _alertsDictionary == null || _alertsDictionary.Count <= 0)
            {
                return;
            }
            string temp = _alertsDictionary.ElementAt(_selectedRow).Key;
            // Each click creates a new edit form for the chosen alert. The field keeps only the
            // latest one, and no single-instance check applies here.
            _frmEditOptionComboAlert = new FrmOptionComboAlert(temp, _alertsDictionary[temp]);
            _frmEditOptionComboAlert.Size = new Size(680, 260);
            _frmEditOptionComboAlert.Show();
        }
        
        private void btnSetAlert_Click(object sender, EventArgs e)
        {
            // Only one add form is kept: while it exists, a click focuses it. Its
            // OnHandleDestroyed clears this field, so the next click builds a new form.
            if (FrmOptionComboAlert == null)
            {
                FrmOptionComboAlert = new FrmOptionComboAlert(this);
                FrmOptionComboAlert.Size = new Size(680, 260);
                FrmOptionComboAlert.Show();
            }
            else
            {
                FrmOptionComboAlert.Focus();
            }

        }

        private IContainer components;
        private TableLayoutPanel tblLayoutPanelMain;
        private CPanel pnlTbl;
        private CPanel pnlTop;
        private Button btnRemove;
        private Button btnEdit;
        private Button btnSetAlert;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 30-pixel button strip above a panel that fills the rest of the form.
        /// InitTable later adds the grid to pnlTbl.
        /// </summary>
        private void InitializeComponent()
        {
            tblLayoutPanelMain = new TableLayoutPanel();
            pnlTbl = new CPanel();
            pnlTop = new CPanel();
            btnSetAlert = new Button();
            btnEdit = new Button();
            btnRemove = new Button();
            tblLayoutPanelMain.SuspendLayout();
            pnlTop.SuspendLayout();
            SuspendLayout();
            // tblLayoutPanelMain
            tblLayoutPanelMain.ColumnCount = 2;
            tblLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tblLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tblLayoutPanelMain.Controls.Add(pnlTbl, 0, 1);
            tblLayoutPanelMain.Controls.Add(pnlTop, 0, 0);
            tblLayoutPanelMain.Dock = DockStyle.Fill;
            tblLayoutPanelMain.Location = new Point(0, 0);
            tblLayoutPanelMain.Margin = new Padding(0);
            tblLayoutPanelMain.Name = "tblLayoutPanelMain";
            tblLayoutPanelMain.RowCount = 2;
            tblLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tblLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tblLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tblLayoutPanelMain.Size = new Size(605, 190);
            tblLayoutPanelMain.TabIndex = 0;
            // pnlTbl
            tblLayoutPanelMain.SetColumnSpan(pnlTbl, 2);
            pnlTbl.Dock = DockStyle.Fill;
            pnlTbl.Location = new Point(0, 30);
            pnlTbl.Margin = new Padding(0);
            pnlTbl.Name = "pnlTbl";
            pnlTbl.Padding = new Padding(3);
            pnlTbl.Size = new Size(605, 160);
            pnlTbl.TabIndex = 0;
            // pnlTop
            tblLayoutPanelMain.SetColumnSpan(pnlTop, 2);
            pnlTop.Controls.Add(btnSetAlert);
            pnlTop.Controls.Add(btnEdit);
            pnlTop.Controls.Add(btnRemove);
            pnlTop.Dock = DockStyle.Fill;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Margin = new Padding(0);
            pnlTop.Name = "pnlTop";
            pnlTop.Padding = new Padding(3);
            pnlTop.Size = new Size(605, 30);
            pnlTop.TabIndex = 1;
            // btnSetAlert
            btnSetAlert.Location = new Point(356, 4);
            btnSetAlert.Name = "btnSetAlert";
            btnSetAlert.Size = new Size(75, 23);
            btnSetAlert.TabIndex = 2;
            btnSetAlert.Text = "Set Alert";
            btnSetAlert.UseVisualStyleBackColor = true;
            btnSetAlert.Click += btnSetAlert_Click;
            // btnEdit
            btnEdit.Location = new Point(437, 3);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(75, 23);
            btnEdit.TabIndex = 1;
            btnEdit.Text = "Edit";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += btnEdit_Click;
            // btnRemove
            btnRemove.Location = new Point(518, 3);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(75, 23);
            btnRemove.TabIndex = 0;
            btnRemove.Text = "Remove";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += btnRemove_Click;
            // FrmOptionsAlertManager
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(605, 190);
            Controls.Add(tblLayoutPanelMain);
            Name = "FrmOptionsAlertManager";
            Text = "Options Combo Alert Manager";
            tblLayoutPanelMain.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
