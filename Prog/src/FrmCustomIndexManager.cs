/*
 * Shows custom indexes in a grid and lets the user create, edit, view or remove them. The
 * constructor takes the index dictionary from CustomIndexManager, builds the table and subscribes
 * to three named events, which OnHandleDestroyed unsubscribes. Grid rows map to the dictionary's
 * enumeration order through ElementAt, so painting, selection, editing and removal all depend on
 * the row count, _selectedRow and that order agreeing. Selecting a row stores _selectedRow and
 * publishes the index name on SecCmenu, and edit and remove then act on that row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Controls;

using Core;
using Core.Table;
using WL;

using AppLogs;
using Symbols;


namespace Prog
{
    public class FrmCustomIndexManager : WSForm
    {
        #region Private Fields
        private TableLayoutPanel tblLayoutPanelMain;

        private CPanel pnlTbl;
        private CPanel pnlTop;

        private Button btnCreateIndex;
        private Button btnEdit;

        private SecCmenu _secCmenu = new SecCmenu();

        /// <summary>
        /// Each column's first argument is the ID that tbl_PaintCell switches on, so renaming a
        /// column means changing the matching case; only "Change" and "Chg %" begin with "Ch",
        /// which the sign colouring relies on.
        /// </summary>
        readonly TableColumn[] _col = {
            new TableColumn("Index Name", 120, 0, true, false),
            new TableColumn("Start Date", 80, 1, true, true),
            new TableColumn("Market Cap", 100, 2, true, true),
            new TableColumn("Index Value", 100, 3, true, true),
            new TableColumn("Change", 80, 4, true, true),
            new TableColumn("Chg %", 80, 5, true, true)
        };
        private Button btnRemove;

        /// <summary>
        /// Holds the last painted Index Value per index name, so the next paint can compare against
        /// it and flash up or down.
        /// </summary>
        private readonly Dictionary<string, Single> _flashDataLtp = new Dictionary<string, float>();
        #endregion Private Fields

        #region Public Constructors
        public FrmCustomIndexManager()
        {
            InitializeComponent();

            // Assigned before InitTable so that any paint or selection callback raised while the
            // grid is being built already has the dictionary.
            _indexDictionary = CustomIndexManager.CustomIndexDataDict;

            InitTable();

            // Each handler is removed again in OnHandleDestroyed, so a closed window stops
            // reacting to these events.
            EventManager.Add("CustomIndexUpdate", OnCustomIndexUpdate);
            EventManager.Add("CustomIndexEdit", OnCustomIndexEdit);
            EventManager.Add("CustomIndexRemove", OnCustomIndexRemove);
        }

        private void OnCustomIndexUpdate(object obj)
        {
            _indexDictionary = CustomIndexManager.CustomIndexDataDict;
            RefreshTable();
        }

        private void OnCustomIndexEdit(object obj)
        {
            // A null payload opens an editable editor, a boxed true opens a view-only one, and a
            // false or non-bool payload does nothing.
            if (obj == null)
            {
                EditProcess(false);
                return;
            }

            bool isViewOnly = false;
            try
            {
                isViewOnly = (bool)obj;
            }
            catch (InvalidCastException)
            {
                isViewOnly = false;
            }
            if (isViewOnly)
            {
                EditProcess(isViewOnly);
            }
        }

        private void OnCustomIndexRemove(object obj)
        {
            RemoveProcess();
        }

        private void RefreshTable()
        {
            // Events can arrive off the UI thread, so the call is re-run on the form's thread
            // through a blocking Invoke before the grid is touched.
            if (InvokeRequired)
            {
                Invoke(new Action(RefreshTable));
                return;
            } 
            
            // The row count follows the dictionary size, and the cell text is supplied by
            // tbl_PaintCell when the table is invalidated.
            _tbl.RowCount = _indexDictionary.Count;
            _tbl.InvalidateTable();

            //setting blank selction on first call of data
            if (_isFirstCall)
            {
                _tbl.Grid.ClearSelection();
                _isFirstCall = false;
            }
        }
        /// <summary>
        /// Starts true so that only the first refresh clears the grid's default selection.
        /// </summary>
        private bool _isFirstCall = true;
        #endregion Public Constructors


        #region Private Methods
        private void InitTable()
        {
            _tm = TableManagers.Get();
            _tbl = new Table(_tm, _col);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.ContextMenuStripRow = _secCmenu.MkCustomIndexMenu();
            pnlTbl.Controls.Add(_tbl.Grid);
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Row can be past the end after an index was removed but before the row count was
            // refreshed, so such cells are left unpainted.
            if (_indexDictionary == null
                || _indexDictionary.Count <= 0
                || _indexDictionary.Count <= e.Row)
            {
                return;
            }

            var kvp = _indexDictionary.ElementAt(e.Row);
            string key = kvp.Key;
            string outStr = "";
            switch (e.ID)
            {
                case "Index Name":
                    if (_indexDictionary[key].IsUpdateRequired)
                    {
                        outStr = key + " - Update Required";
                        e.TextColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        outStr = key;
                    }
                    break;
                case "Start Date":
                    outStr = _indexDictionary[key].StartDate.ToString("dd-MM-yyyy");
                    break;
                case "Market Cap":
                    outStr = _indexDictionary[key].TotalMktCap.ToString("N0");
                    break;
                case "Index Value":
                    outStr = _indexDictionary[key].IndexValue.ToString("N2");

                    // The value is parsed back from its N2 text, and the default float parse
                    // accepts group separators. For example, 1234.5678 is shown as "1,234.57" and
                    // stored as 1234.57, so only changes in the displayed digits cause a flash.
                    float temp = 0;
                    float.TryParse(outStr, out temp);
                    // On the first paint of a key, the current value is stored, so prev equals
                    // temp and no flash colour is applied.
                    if (!_flashDataLtp.ContainsKey(key))
                    {
                        _flashDataLtp.Add(key, temp);
                    }
                    float prev = 0;
                    if (_flashDataLtp.ContainsKey(key))
                    {
                        prev = _flashDataLtp[key];
                        _flashDataLtp[key] = temp;
                    }

                    // Requiring prev > 0 means a previous value of zero or less never flashes.
                    // Because the stored value is overwritten on every paint, a later repaint
                    // without a change falls back to the plain colour.
                    if (prev > 0 && temp > prev)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else if (prev > 0 && temp < prev)
                    {
                        e.FillColor = TableDefaults.TickDown;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        e.TextColor = TableDefaults.ItemsColor;
                    }
                        break;
                case "Change":
                    outStr = _indexDictionary[key].Change.ToString("N2");
                    break;
                case "Chg %":
                    outStr = _indexDictionary[key].ChangePer.ToString("N2");
                    break;
            }

            // Both change columns take their colour from the sign of the raw value rather than the
            // text. For example, a Change of -3.5 gets ChangeDownColor, while zero keeps the
            // colour already set on the cell.
            if (e.ID.StartsWith("Ch"))
            {
                var val = e.ID.Contains("%") ? _indexDictionary[key].ChangePer : _indexDictionary[key].Change;

                if (val < 0)
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (val > 0)
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }

            e.CellValue = outStr;
        }

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            // Any out-of-range or empty selection sets _selectedRow to -1, and EditProcess and
            // RemoveProcess both treat -1 as nothing selected.
            if (rowIndex < 0
                || _tbl.Grid.SelectedRows.Count == 0
                || _indexDictionary == null
                || _indexDictionary.Count <= 0
                || _indexDictionary.Count <= rowIndex)
            {
                _selectedRow = -1;
                return;
            }

            // Publishes the selected index name through the static SecCmenu.CustomIndexName before
            // recording the row.
            SecCmenu.CustomIndexName = _indexDictionary.Keys.ElementAt(rowIndex);

            _selectedRow = rowIndex;
        }

        public FrmCustomIndex FrmCustomIndex;
        private void btnCreateIndex_Click(object sender, EventArgs e)
        {
            // Only one create window is kept. A new one is made only when none exists or the last
            // one was closed, and otherwise the open one is focused.
            if (FrmCustomIndex == null || FrmCustomIndex.IsDisposed)
            {
                FrmCustomIndex = new FrmCustomIndex { Size = new Size(620,340) };
                FrmCustomIndex.Show();
            }
            else
            {
                FrmCustomIndex.Focus();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (_tbl.Grid.SelectedRows.Count == 0)
            {
                _selectedRow = -1;
                ConfirmBox.Show("Please select at least one item to edit.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }

            EditProcess(false);
        }

        private FrmCustomIndex _frmEditCustomIndex;

        private void EditProcess(bool isViewOnly = false)
        {
            // The selection index is checked against -1, an empty dictionary and a count that has
            // shrunk since the row was selected.
            if (_selectedRow < 0
                || _indexDictionary == null
                || _indexDictionary.Count <= 0
                || _indexDictionary.Count <= _selectedRow)
                return;

            var kvp = _indexDictionary.ElementAt(_selectedRow);
            string key = kvp.Key;

            // Each call opens a separate editor, loaded with the selected key and its data, and
            // isViewOnly is passed through.
            _frmEditCustomIndex = new FrmCustomIndex(key, _indexDictionary[key], null, isViewOnly) { Size = new Size(620, 340) };
            _frmEditCustomIndex.Show();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveProcess();
        }

        private void RemoveProcess()
        {
            if (_tbl.Grid.SelectedRows.Count == 0 || _selectedRow < 0)
            {
                _selectedRow = -1;
                ConfirmBox.Show("Please select at least one item to remove.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }

            // The row position is turned into a key the same way tbl_PaintCell does, so the name
            // shown in the prompt is the one drawn on that row.
            var kvp = _indexDictionary.ElementAt(_selectedRow);
            string key = kvp.Key;
            DialogResult confirmResult = ConfirmBox.Show("You are about to remove " + key + ". This action cannot be undone." +
                                                            "\r\nAre you sure you want to remove it ?",
                                                            ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question);
            if (confirmResult == DialogResult.Yes)
            {
                // The tokens are unsubscribed and logged before the entry is removed, because they
                // are read from the entry itself.
                var tokens = _indexDictionary[key].Tokens;
                BList.RemoveTradeFnOToken(tokens);

                Logs.Instance.Trace("Custom Index Unsubscribe: " + "," + tokens);

                _indexDictionary.Remove(key);
                // Refreshing right after removal shrinks the row count before the grid repaints,
                // and only then is the change saved and the symbol list and other listeners told
                // through "CustomIndexDelete".
                RefreshTable();
                CustomIndexManager.SaveCustomIndex();

                Symbols.SIMap.DeleteCustomIndexList(key);
                EventManager.Invoke("CustomIndexDelete", key);
            }
        }
        
        /// <summary>
        /// The three subscriptions are removed only after the base handle teardown has run.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            EventManager.Remove("CustomIndexRemove", OnCustomIndexRemove);
            EventManager.Remove("CustomIndexEdit", OnCustomIndexEdit);
            EventManager.Remove("CustomIndexUpdate", OnCustomIndexUpdate);
        }
        #endregion Private Methods


        #region Private Fields
        private Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Starts at 0 until the first selection change, and -1 marks no usable selection.
        /// </summary>
        private int _selectedRow;
        private Dictionary<string, CustomIndexData> _indexDictionary;
        #endregion Private Fields

        private readonly FrmCustomIndexManager _frmCustomIndexManager;

        #region Designer Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds a two-row layout: a 30-pixel strip holding the Create, Edit and Remove buttons,
        /// and a filling panel into which InitTable later adds the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTbl = new Core.CPanel();
            this.pnlTop = new Core.CPanel();
            this.btnCreateIndex = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.tblLayoutPanelMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayoutPanelMain
            // 
            this.tblLayoutPanelMain.ColumnCount = 1;
            this.tblLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutPanelMain.Controls.Add(this.pnlTbl, 0, 1);
            this.tblLayoutPanelMain.Controls.Add(this.pnlTop, 0, 0);
            this.tblLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutPanelMain.Name = "tblLayoutPanelMain";
            this.tblLayoutPanelMain.RowCount = 2;
            this.tblLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPanelMain.Size = new System.Drawing.Size(544, 211);
            this.tblLayoutPanelMain.TabIndex = 0;
            // 
            // pnlTbl
            // 
            this.pnlTbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlTbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTbl.Location = new System.Drawing.Point(0, 30);
            this.pnlTbl.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTbl.Name = "pnlTbl";
            this.pnlTbl.Padding = new System.Windows.Forms.Padding(3);
            this.pnlTbl.Size = new System.Drawing.Size(544, 181);
            this.pnlTbl.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlTop.Controls.Add(this.btnCreateIndex);
            this.pnlTop.Controls.Add(this.btnEdit);
            this.pnlTop.Controls.Add(this.btnRemove);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(3);
            this.pnlTop.Size = new System.Drawing.Size(544, 30);
            this.pnlTop.TabIndex = 1;
            // 
            // btnCreateIndex
            // 
            this.btnCreateIndex.Location = new System.Drawing.Point(300, 4);
            this.btnCreateIndex.Name = "btnCreateIndex";
            this.btnCreateIndex.Size = new System.Drawing.Size(75, 23);
            this.btnCreateIndex.TabIndex = 2;
            this.btnCreateIndex.Text = "Create Index";
            this.btnCreateIndex.UseVisualStyleBackColor = true;
            this.btnCreateIndex.Click += new System.EventHandler(this.btnCreateIndex_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(380, 4);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Edit Index";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(460, 4);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 0;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // FrmCustomIndexManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 211);
            this.Controls.Add(this.tblLayoutPanelMain);
            this.MaximizeBox = false;
            this.Name = "FrmCustomIndexManager";
            this.Text = "Custom Index Manager";
            this.tblLayoutPanelMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Designer Code
    }
}
