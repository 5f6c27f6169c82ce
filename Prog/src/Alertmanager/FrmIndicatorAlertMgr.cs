/*
 * Shows the alerts in IndicatorsAlertManager.IndicatorAlerts in a virtual Table, one grid row per
 * list entry in list order, and lets the user edit, delete, pause, re-activate, purge and export
 * them. Cells are not stored: tbl_PaintCell fills each one on demand from the list entry at the
 * row index. Selection, tooltips and the edit, delete, pause and re-activate actions also index
 * the list by grid row, so RowCount must be reset whenever the list changes length. Alert-manager
 * events reset the row count and repaint, and the UpdateSymbol broadcast only repaints. These
 * subscriptions are made in the constructor and dropped in OnHandleDestroyed and Dispose.
 */
namespace Prog.Alertmanager
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Controls;
    using Core;
    using Core.Table;
    using Data;
    using Images;
    using Symbols;
    using AppLogs;
    using Strings;
    
    public class FrmIndicatorAlertMgr : UserControl
    {
        /// <summary>
        /// Symbol context menu; its selectedToken is set on each row selection so its commands act
        /// on the selected alert's instrument.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private readonly TableManager _tblMgr;
        private readonly Table _tbl;
        /// <summary>
        /// The column IDs are the keys switched on in tbl_PaintCell, and the export turns them into
        /// header text through Strings.Get. Adding a column therefore needs a matching case there
        /// and a matching field in OnCopyExcel's row string.
        /// </summary>
        private readonly TableColumn[] _tblcol =
            {
                new TableColumn("Exchange", 15, 0, true, false),
                new TableColumn("TICKER", 90, 1, true, false),
                new TableColumn("SYMBOL_TPRICE", 80, 2, true, true),
                new TableColumn("SYMBOL_CHANGEPC", 50, 3, true, true),
                new TableColumn("TYPE", 100, 4, true, false),
                new TableColumn("CRITERIA", 130, 5, true, false),
                new TableColumn("VALUE", 140, 6, true, false),
                new TableColumn("STATUS", 140, 7, true, false),
                new TableColumn("TRIGDATE", 120, 8, true, false),
                new TableColumn("TRIGVAL", 100, 9, true),
                new TableColumn("SETDATE", 120, 10, true, false),
                new TableColumn("EXPIRY", 100, 11, true, false),
                new TableColumn("ORDERPOPUP", 70, 12, true, false),
                new TableColumn("PERSONALMSG", 200, 13, true, false),
            };
        /// <summary>
        /// Sort column ID and sort order, written by tbl_SortColumn and read by SortNumber for each
        /// comparison.
        /// </summary>
        private string _sc = "";
        private int _so;
        /// <summary>
        /// Last row reported by tbl_RowSelectionChanged, or -1 before any selection; tbl_gotfocus
        /// uses it to restore the highlight.
        /// </summary>
        private int RowIndex = -1;

        private IContainer components;
        private ToolStrip toolStripMain;
        private ToolStripSeparator toolStripSeparator1;
        private CPanel panelBody;
        private ContextMenuStrip contextMenuStrip1;
        public ToolStripMenuItem editAlertToolStripMenuItem;
        public ToolStripMenuItem deleteAlertToolStripMenuItem;
        public ToolStripButton toolStripEdit;
        public ToolStripButton toolStripDelete;
        public ToolStripButton toolStripexcel;
        public ToolStripButton toolStripPause;
        public ToolStripButton toolStripReactivate;
        public ToolStripButton toolStripPurge;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem purgeAlertsToolStripMenuItem;

        public FrmIndicatorAlertMgr()
        {
            this.InitializeComponent();
            // The table manager is looked up by a key built from this control's type name plus
            // "v1", so every instance of this control shares one manager.
            this._tblMgr = TableManagers.Get(this.GetType().Name + "v1");
            this._tbl = new Table(this._tblMgr, this._tblcol);
            this._tbl.Grid.Dock = DockStyle.Fill;
            this._tbl.ContextMenuStripRow = this.contextMenuStrip1;
            this._tbl.FillLastColumn = false;
            this.panelBody.Controls.Add(this._tbl.Grid);
            // The grid is filled through PaintCell rather than stored rows, so the data shown is
            // always read from the live alert list at paint time.
            this._tbl.PaintCell += this.tbl_PaintCell;
            this._tbl.RowSelectionChanged += this.tbl_RowSelectionChanged;
            this._tbl.AllowRowSelect = true;
            this._tbl.Grid.GotFocus += this.tbl_gotfocus;
            this._tbl.MouseEntered += this.tbl_MouseEntered;
            this._tbl.MouseLeaved += this.tbl_MouseLeaved;
            // Pause and Re-activate start in opposite states; tbl_RowSelectionChanged later sets
            // both from the selected alert's status.
            this.toolStripPause.Enabled = this.toolStripReactivate.Enabled == false;
            // The symbol menu becomes the row context menu, taking the place of the one assigned a
            // few lines above.
            this._tbl.ContextMenuStripRow = this._cMenuSym.MkMenu(true);
            // Static event subscriptions keep this control reachable from IndicatorsAlertManager
            // until Dispose removes them.
            IndicatorsAlertManager.OnAlertsRaised += this.AlertManager_OnAlertsRaised;
            IndicatorsAlertManager.AlertModified += this.AlertManager_OnAlertsModified;
            EventManager.Add("UpdateSymbol", this.UpdateSymbol);
        }

        /// <summary>
        /// On focus, clears any selection and re-selects the last selected row, or row 0 if none
        /// was selected yet. With an empty grid, the shared selected token is reset to 0 instead.
        /// </summary>
        private void tbl_gotfocus(object sender, EventArgs e)
        {
            this._tbl.ClearSelection(this._tbl);
            if (this._tbl.Grid.Rows.Count > 0)
            {
                if (this.RowIndex >= 0)
                {
                    this._tbl.Grid.Rows[this.RowIndex].Selected = true;
                }
                else
                {
                    this._tbl.Grid.Rows[0].Selected = true;
                }
            }
            else
            {
                this._tbl.selectedToken = 0;
                LoginManager.LastTokenSelected = 0;
            }
        }

        #region [ Methods ]
        /// <summary>
        /// EventManager callback. When called from a thread other than the one owning the control,
        /// Invoke runs the repaint on the owning thread, as WinForms controls may only be touched
        /// there.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    this._tbl.InvalidateTable();
                }));
            }
            else
            {
                this._tbl.InvalidateTable();
            }
        }

        /// <summary>
        /// Writes every alert as a tab-separated line under a header of localized column names,
        /// with CRLF line ends. The text is encoded as UTF-16 (Encoding.Unicode), and
        /// FileMode.Create overwrites an existing file. Nothing is written when the feature is not
        /// granted, the dialog is cancelled, the name is blank or the alert list is empty.
        /// </summary>
        private void OnCopyExcel()
        {
            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
            {
                return;
            }

            SaveFileDialog savefiledialog = new SaveFileDialog();

            savefiledialog.AddExtension = true;
            savefiledialog.Filter = @"CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";

            if (savefiledialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string filename = savefiledialog.FileName;
            if (filename.Trim() == "")
            {
                return;
            }

            string data = "";
            string header = "";
            // Aggregate appends each localized column title and a tab, so the header ends with a
            // trailing tab.
            header = this._tblcol.Aggregate(header, (current, t) => current + (Strings.Get(t.ID) + "\t"));
            if (IndicatorsAlertManager.IndicatorAlerts.Count > 0)
            {
                foreach (IndicatorAlertItems alert in IndicatorsAlertManager.IndicatorAlerts)
                {
                    string _type;
                    string _criteria = "";
                    string _value = "";
                    string _lasttriggerdate = "";
                    string _lasttriggervalue = "";
                    string expiry = "";
                    string _status;
                    string symbol_tprice = "";
                    string symbol_changepc = "";
                    string symbol_totvol = "";
                    string symbol = "";
                    string exchange = "";
                    int token = alert.token;
                    // Market fields are filled only for tokens of four or more digits: token 1234
                    // gets price, change, name and exchange, while token 999 leaves those five
                    // fields blank.
                    if (token.ToString().Length > 3)
                    {
                        symbol_tprice = Symbol.Value(token, "SYMBOL_TPRICE");
                        symbol_changepc = Symbol.Value(token, "SYMBOL_CHANGEPC");
                        symbol_totvol = Symbol.Value(token, "SYMBOL_TOTVOL");
                        symbol = Symbols.Name(token);
                        exchange = Symbols.MarketName(token);
                    }

                    // A triggered alert shows its status plus its type, as "Triggered - " followed
                    // by alert.type. Any other status shows just the status name.
                    _status = alert.Status == IndicatorAlertStatus.Triggered ? alert.Status + " - " + alert.type : alert.Status.ToString();
                    string _expiry = "Till triggered";
                    // A zero last value, as left by re-activation, exports as blank; otherwise the
                    // value is formatted with the instrument's price format.
                    _lasttriggervalue = alert.lastTriggeredValue > 0 ? alert.lastTriggeredValue.ToString(Symbols.PriceFormatString(token)) : "";
                    // A never-triggered alert holds DateTime.MinValue (year 1), which fails the
                    // year test and exports a blank date.
                    _lasttriggerdate = alert.lastTriggeredDate.Year > 2000
                                     ? alert.lastTriggeredDate.ToString("MMM dd, HH:mm:ss")
                                     : "";
                    string _setdate = alert.SetDate.ToString("MMM dd, HH:mm:ss");
                    // Export type names come from this switch; MACD and any other type fall to the
                    // enum's own name.
                    switch (alert.IndicatorType)
                    {
                        case IndicatorType.BBAlert:
                            _type = "Bollinger Band";
                            break;
                        case IndicatorType.RSIAlert:
                            _type = "RSI";
                            break;
                        case IndicatorType.STOCHASTICALERT:
                            _type = "Stochastic Oscillator";
                            break;
                        default:
                            _type = alert.IndicatorType.ToString();
                            break;
                    }

                    _criteria = this.GetCriteria(alert.IndicatorType);
                    string _indicatorValue = this.GetValue(alert);
                    string _personalmsg = alert.PersonalizedMsg;
                    string _orderpopup = alert.OrderPopup ? "YES" : "NO";
                    // Field order here must match the header order built from _tblcol, or columns
                    // in the saved file shift.
                    data += exchange + "\t" +
                            symbol + "\t" +
                            symbol_tprice + "\t" +
                            symbol_changepc + "\t" +
                            _type + "\t" +
                            _criteria + "\t" +
                            _indicatorValue + "\t" +
                            _status + "\t" +
                            _lasttriggerdate + "\t" +
                            _lasttriggervalue + "\t" +
                            _setdate + "\t" +
                            _expiry + "\t" +
                            _orderpopup + "\t" +
                            _personalmsg + "\r\n";
                }

                string filedata = header + "\r\n" + data;
                try
                {
                    // Disposing the writer flushes and closes the file. A failed open or write is
                    // logged only, so the user sees no error.
                    using (StreamWriter outfile = new StreamWriter(new FileStream(filename, FileMode.Create, FileAccess.ReadWrite), System.Text.Encoding.Unicode))
                    {
                        outfile.Write(filedata);
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
            }
        }

        /// <summary>
        /// Fixed criteria text per indicator type, shared by the grid and the export; an unknown
        /// type gives an empty string.
        /// </summary>
        private string GetCriteria(IndicatorType indicatorType)
        {
            switch (indicatorType)
            {
                case IndicatorType.BBAlert:
                    return " LTP > UB or LTP < LB";
                case IndicatorType.RSIAlert:
                    return "RSI Overbought or Oversold";
                case IndicatorType.STOCHASTICALERT:
                    return "STOCH Signal Overbought or Oversold";
                case IndicatorType.MACDALERT:
                    return "MACD Signal Buy or Sell";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Formats the indicator settings in brackets. For example, an RSI alert with periods 14,
        /// oversold 30 and overbought 70 gives " RSI - (14, 30, 70)". An unknown type gives "".
        /// </summary>
        private string GetValue(IndicatorAlertItems item)
        {
            switch (item.IndicatorType)
            {
                case IndicatorType.BBAlert:
                    return " BB - (" + item.BollingerBandSettings.Periods + ", " + item.BollingerBandSettings.StdDev + ", SMA)";
                case IndicatorType.RSIAlert:
                    return " RSI - (" + item.RsiSettings.Periods + ", " + item.RsiSettings.OverSold + ", " + item.RsiSettings.OverBought + ")";
                case IndicatorType.STOCHASTICALERT:
                    return " STOCH - (" + item.StochasticSettings.KPeriods + ", " + item.StochasticSettings.Slowing + ", " + item.StochasticSettings.DPeriods + ", SMA)";
                case IndicatorType.MACDALERT:
                    return " MACD - (" + item.MacdSettings.LongCycle + ", " + item.MacdSettings.ShortCycle + ", " + item.MacdSettings.SignalPeriod + ", EMA)";
                default:
                    return "";
            }
        }
        #endregion



        #region [ Eventhandlers ]
        /// <summary>
        /// Saves the row and, for a real row, reads the alert at that list index. It sets the
        /// selected token on the symbol menu, the table and LoginManager, flips Pause and
        /// Re-activate by the alert's status, then broadcasts SymbolChanged with the token.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            this.RowIndex = rowIndex;
            if (rowIndex >= 0)
            {
                IndicatorAlertItems item = IndicatorsAlertManager.IndicatorAlerts[rowIndex];
                int token = item.token;
                this._cMenuSym.selectedToken = token;
                this._tbl.selectedToken = token;
                this.toolStripReactivate.Enabled = item.Status != IndicatorAlertStatus.Active;
                this.toolStripPause.Enabled = item.Status == IndicatorAlertStatus.Active;
                if (rowIndex >= 0)
                {
                    this._tbl.ClearSelection(this._tbl);
                }

                LoginManager.LastTokenSelected = token;
                EventManager.Invoke("SymbolChanged", token);
            }
        }

        /// <summary>
        /// Clears the tooltips set by tbl_MouseEntered when the pointer leaves a message or
        /// criteria cell.
        /// </summary>
        private void tbl_MouseLeaved(int rowIndex, int colIndex)
        {
            if (rowIndex >= 0 && colIndex >= 0)
            {
                string colname = this._tbl.Grid.Columns[colIndex].Name;
                if (colname == "PERSONALMSG" || colname == "CRITERIA")
                {
                    this._tbl.Grid.Rows[rowIndex].Cells[colIndex].ToolTipText = "";
                }
            }
        }

        /// <summary>
        /// Tooltips are assigned only while hovering: the personal message in full, or a longer
        /// wording of the criteria for each known indicator type.
        /// </summary>
        private void tbl_MouseEntered(int rowIndex, int colIndex)
        {
            if (rowIndex >= 0 && colIndex >= 0)
            {
                string colname = this._tbl.Grid.Columns[colIndex].Name;
                if (colname == "PERSONALMSG")
                {
                    this._tbl.Grid.Rows[rowIndex].Cells[colIndex].ToolTipText = IndicatorsAlertManager.IndicatorAlerts[rowIndex].PersonalizedMsg;
                }
                else if (colname == "CRITERIA")
                {
                    switch (IndicatorsAlertManager.IndicatorAlerts[rowIndex].IndicatorType)
                    {
                        case IndicatorType.BBAlert:
                            this._tbl.Grid.Rows[rowIndex].Cells[colIndex].ToolTipText = " LTP > Upper band or LTP < Lower band";
                            break;
                        case IndicatorType.RSIAlert:
                            this._tbl.Grid.Rows[rowIndex].Cells[colIndex].ToolTipText = " RSI Overbought or Oversold";
                            break;
                        case IndicatorType.STOCHASTICALERT:
                            this._tbl.Grid.Rows[rowIndex].Cells[colIndex].ToolTipText = " Stochastic Oscillator signal Overbought or Oversold";
                            break;
                        case IndicatorType.MACDALERT:
                            this._tbl.Grid.Rows[rowIndex].Cells[colIndex].ToolTipText = " MACD signal Buy or Sell";
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Images and captions come from shared resources once the control loads. The title and row
        /// count are then set by calling the modified handler directly, so the grid shows alerts
        /// that already existed before this control was created.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.toolStripEdit.Image = Images.Get("EDITALERT");
            this.toolStripDelete.Image = Images.Get("DELETEALERT");
            this.toolStripPause.Image = Images.Get("PURGEALERT");
            this.toolStripReactivate.Image = Images.Get("REACTIVATEALERT");
            this.toolStripPurge.Image = Images.Get("PURGEALERT");
            this.toolStripexcel.Image = Images.Get("COPYTOEXCEL");
            this.editAlertToolStripMenuItem.Image = Images.Get("EDITALERT");
            this.deleteAlertToolStripMenuItem.Image = Images.Get("DELETEALERT");
            this.purgeAlertsToolStripMenuItem.Image = Images.Get("PURGEALERT");
            this.toolStripEdit.Text = Strings.Get("EDITALERT");
            this.toolStripDelete.Text = Strings.Get("DELETEALERT");
            this.toolStripPurge.Text = Strings.Get("PURGEALERT");
            this.editAlertToolStripMenuItem.Text = Strings.Get("EDITALERT");
            this.deleteAlertToolStripMenuItem.Text = Strings.Get("DELETEALERT");
            this.purgeAlertsToolStripMenuItem.Text = Strings.Get("PURGEALERT");
            this.AlertManager_OnAlertsModified();
        }

        /// <summary>
        /// Resizes the grid to the current list length and repaints, so newly raised alerts appear
        /// as rows.
        /// </summary>
        private void AlertManager_OnAlertsRaised(IndicatorAlertItems alert)
        {
            this._tbl.RowCount = IndicatorsAlertManager.IndicatorAlerts.Count;
            this._tbl.InvalidateTable();
        }

        /// <summary>
        /// Runs only when hosted in a form. It sets the form title to the count against the limit,
        /// so 3 alerts with a limit of 10 shows "(3/10)", then resets the row count and repaints.
        /// </summary>
        private void AlertManager_OnAlertsModified()
        {
            if (this.ParentForm != null)
            {
                this.ParentForm.Text = Strings.Get("INDICATORALERTMGR") + " - (" + IndicatorsAlertManager.IndicatorAlerts.Count + "/" + FeatureMaster.MaxIndicatorAlert + ")";
                this._tbl.RowCount = IndicatorsAlertManager.IndicatorAlerts.Count;
                this._tbl.InvalidateTable();
            }
        }

        /// <summary>
        /// Unregisters the table and the UpdateSymbol callback when the window handle goes away;
        /// the alert-manager events are removed separately in Dispose.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (this._tbl != null)
            {
                this._tbl.RemoveTableList(this._tbl);
            }

            base.OnHandleDestroyed(e);
            EventManager.Remove("UpdateSymbol", this.UpdateSymbol);
        }

        /// <summary>
        /// Supplies one cell's text and colour from the alert at e.Row. Any exception is logged and
        /// swallowed, so one bad cell does not stop the grid painting. Columns without a case, or
        /// TRIGVAL with a zero value, keep whatever CellValue they arrived with.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            try
            {
                IndicatorAlertItems alertitem = IndicatorsAlertManager.IndicatorAlerts[e.Row];
                int token = alertitem.token;
                switch (e.ID)
                {
                    case "Exchange":
                        e.CellValue = Symbols.MarketName(token);
                        break;
                    case "TICKER":
                        // Instruments in series "XX" show their name instead of the ticker.
                        e.CellValue = Symbols.Series(token) == "XX" ? Symbols.Name(token) : Symbols.Ticker(token);
                        break;
                    case "TYPE":
                        switch (alertitem.IndicatorType)
                        {
                            case IndicatorType.BBAlert:
                                e.CellValue = " Bollinger Band";
                                break;
                            case IndicatorType.RSIAlert:
                                e.CellValue = " RSI";
                                break;
                            case IndicatorType.STOCHASTICALERT:
                                e.CellValue = " Stochastic Oscillator";
                                break;
                            case IndicatorType.MACDALERT:
                                e.CellValue = " MACD";
                                break;
                        }

                        break;
                    case "CRITERIA":
                        e.CellValue = this.GetCriteria(alertitem.IndicatorType);
                        break;
                    case "VALUE":
                        e.CellValue = this.GetValue(alertitem);
                        break;
                    case "SETDATE":
                        e.CellValue = "  " + alertitem.SetDate.ToString("MMM dd, HH:mm:ss");
                        break;
                    case "TRIGDATE":
                        // Dates with a year of 2024 or earlier show blank; this covers
                        // DateTime.MinValue, which re-activation writes.
                        e.CellValue = alertitem.lastTriggeredDate.Year > 2024 ? "  " + alertitem.lastTriggeredDate.ToString("MMM dd, HH:mm:ss") : "";
                        break;
                    case "TRIGVAL":
                        if (alertitem.lastTriggeredValue > 0)
                        {
                            e.CellValue = " " + alertitem.lastTriggeredValue.ToString(Symbols.PriceFormatString(token));
                        }

                        break;
                    case "EXPIRY":
                        e.CellValue = " Till triggered";
                        break;
                    case "STATUS":
                        string _status = alertitem.Status == IndicatorAlertStatus.Triggered ? alertitem.Status + " - " + alertitem.type : alertitem.Status.ToString();
                        e.CellValue = " " + _status;
                        break;
                    case "ORDERPOPUP":
                        e.CellValue = " " + (alertitem.OrderPopup ? "Yes" : "No");
                        break;
                    case "PERSONALMSG":
                        e.CellValue = " " + alertitem.PersonalizedMsg;
                        break;
                    case "SYMBOL_TPRICE":
                        e.CellValue = Data.Symbol.Value(token, "SYMBOL_TPRICE");
                        break;

                    // Colours the change by sign: "-1.25" gets the down colour and returns early,
                    // "1.25" gets the up colour, and exactly "0.00" keeps the default colour.
                    case "SYMBOL_CHANGEPC":
                        e.CellValue = Data.Symbol.Value(token, "SYMBOL_CHANGEPC");
                        if (e.CellValue.StartsWith("-"))
                        {
                            e.TextColor = TableDefaults.ChangeDownColor;
                            break;
                        }

                        if (e.CellValue != "0.00")
                        {
                            e.TextColor = TableDefaults.ChangeUpColor;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Opens the settings form for the selected alert's indicator type; an alert of any other
        /// type opens nothing.
        /// </summary>
        private void toolStripEdit_Click(object sender, EventArgs e)
        {
            if (this._tbl.Grid.SelectedRows.Count == 0)
            {
                return;
            }

            IndicatorAlertItems item = IndicatorsAlertManager.IndicatorAlerts[this._tbl.SelectedRowIndex];
            if (item.IndicatorType == IndicatorType.BBAlert)
            {
                FrmBBSettings.ShowFrm(item, true);
            }
            else if (item.IndicatorType == IndicatorType.RSIAlert)
            {
                FrmRsiSettings.ShowFrm(item, true);
            }
            else if (item.IndicatorType == IndicatorType.STOCHASTICALERT)
            {
                FrmStochasticSettings.ShowFrm(item, true);
            }
            else if (item.IndicatorType == IndicatorType.MACDALERT)
            {
                FrmMacdSettings.ShowFrm(item, true);
            }
        }

        /// <summary>
        /// Asks for confirmation and removes only on Yes. The row count is reset before the
        /// modified handler so the grid never reads past the shortened list.
        /// </summary>
        private void toolStripDelete_Click(object sender, EventArgs e)
        {
            if (this._tbl.Grid.SelectedRows.Count == 0)
            {
                return;
            }

            // The index is read before the modal dialog, so the alert removed is the one selected
            // when Delete was pressed.
            int index = this._tbl.SelectedRowIndex;
            DialogResult result = MessageBox.Show(Strings.Get("MSG_DELALERT"), Strings.Get("ALERT"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                IndicatorsAlertManager.IndicatorAlerts.RemoveAt(index);
                this._tbl.RowCount = IndicatorsAlertManager.IndicatorAlerts.Count;
                this.AlertManager_OnAlertsModified();
            }
        }

        /// <summary>
        /// Marks the selected alert Paused and stores it through UpdateAlerts under its name, then
        /// flips the two buttons so only Re-activate is available.
        /// </summary>
        private void toolStripPause_Click(object sender, EventArgs e)
        {
            if (this._tbl.Grid.SelectedRows.Count == 0)
            {
                return;
            }

            IndicatorAlertItems item = IndicatorsAlertManager.IndicatorAlerts[this._tbl.SelectedRowIndex];
            item.Status = IndicatorAlertStatus.Paused;
            IndicatorsAlertManager.UpdateAlerts(item.name, item);
            this.toolStripReactivate.Enabled = true;
            this.toolStripPause.Enabled = false;
        }

        /// <summary>
        /// Makes the selected alert Active again and clears its trigger history. MinValue and 0
        /// make the trigger date and value cells blank, and the set date becomes now. The change is
        /// then stored through UpdateAlerts.
        /// </summary>
        private void toolStripReactivate_Click(object sender, EventArgs e)
        {
            if (this._tbl.Grid.SelectedRows.Count == 0)
            {
                return;
            }

            IndicatorAlertItems item = IndicatorsAlertManager.IndicatorAlerts[this._tbl.SelectedRowIndex];
            item.Status = IndicatorAlertStatus.Active;
            item.lastTriggeredDate = DateTime.MinValue;
            item.lastTriggeredValue = 0;
            item.SetDate = DateTime.Now;
            this.toolStripPause.Enabled = true;
            this.toolStripReactivate.Enabled = false;
            IndicatorsAlertManager.UpdateAlerts(item.name, item);
        }

        private void toolStripPurge_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(Strings.Get("MSG_PURGEALERT"), Strings.Get("ALERT"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                // Removes every Triggered alert in place. The decrement re-checks the index that
                // the next entry slid into. For [Triggered, Triggered, Active]: i=0 removes one, i
                // returns to 0 and removes the second, then i=0 finds Active and the loop ends
                // with one entry.
                for (int i = 0; i < IndicatorsAlertManager.IndicatorAlerts.Count; i++)
                {
                    if (IndicatorsAlertManager.IndicatorAlerts[i].Status == IndicatorAlertStatus.Triggered)
                    {
                        IndicatorsAlertManager.IndicatorAlerts.RemoveAt(i);
                        i--;
                    }
                }

                this._tbl.RowCount = IndicatorsAlertManager.IndicatorAlerts.Count;
            }
        }

        /// <summary>
        /// Paints the toolbar background as a vertical gradient from Themes.Color1 at the top to
        /// Themes.Color2 at the bottom, across the whole client area.
        /// </summary>
        private void toolStripMain_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle ControlRectangle = ((ToolStrip)sender).ClientRectangle;
            Brush backgroundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(ControlRectangle, Themes.Color1, Themes.Color2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            g.FillRectangle(backgroundBrush, ControlRectangle);
        }

        /// <summary>
        /// With a row selected, Delete is enabled and Edit follows the Status flag of the entry at
        /// the same index in AlertManager.Alerts; with no row selected both are disabled.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (this._tbl.Grid.SelectedRows.Count > 0)
            {
                this.editAlertToolStripMenuItem.Enabled = AlertManager.Alerts[this._tbl.SelectedRowIndex].Status;
                this.deleteAlertToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.editAlertToolStripMenuItem.Enabled = false;
                this.deleteAlertToolStripMenuItem.Enabled = false;
            }
        }

        private void toolStripexcel_Click(object sender, EventArgs e)
        {
            this.OnCopyExcel();
        }

        /// <summary>
        /// Takes the sort column and order from the table; a null column ID means no sort is
        /// requested. Otherwise AlertManager.Alerts is insertion-sorted in place with SortNumber.
        /// </summary>
        private void tbl_SortColumn()
        {
            Sorter srt = new Sorter();
            this._sc = this._tbl.SortColumnId;
            if (this._sc == null)
            {
                return;
            }

            this._so = this._tbl.SortOrderColumn;
            srt.InsertionSort<Alert>(AlertManager.Alerts, this.SortNumber);
        }

        // SortNumber
        private int SortNumber(Alert x, Alert y)
        {
            string xx = "";
            string yy = "";
            double xxd = 0;
            double yyd = 0;
            Alert xt = x;
            Alert yt = y;
            switch (this._sc)
            {
                case "Exchange":
                    xx = Symbols.MarketName(xt.Token);
                    yy = Symbols.MarketName(yt.Token);
                    break;
                case "SYMBOL_LDESC":
                    xx = Symbols.Name(xt.Token);
                    yy = Symbols.Name(yt.Token);
                    break;
                case "TYPE":
                    xx = xt.Type.ToString();
                    yy = yt.Type.ToString();
                    break;
                case "CRITERIA":
                    xx = xt.Criteria.ToString();
                    yy = yt.Criteria.ToString();
                    break;
                case "VALUE":
                    xxd = xt.Value;
                    yyd = yt.Value;
                    break;
                case "SETDATE":
                    xx = xt.SetDate.ToString("MMM dd, HH:mm:ss");
                    yy = yt.SetDate.ToString("MMM dd, HH:mm:ss");
                    break;
                case "TRIGDATE":
                    xx = xt.LastTriggeredDate.ToString("MMM dd, HH:mm:ss");
                    yy = yt.LastTriggeredDate.ToString("MMM dd, HH:mm:ss");
                    break;
                case "TRIGVAL":
                    xxd = xt.LastTriggeredValue;
                    yyd = yt.LastTriggeredValue;
                    break;
                case "STATUS":
                    xx = xt.HasDisplayed.ToString();
                    yy = yt.HasDisplayed.ToString();
                    break;
                case "EXPIRY":
                    xx = xt.Expiry.ToString("MMM dd");
                    yy = yt.Expiry.ToString("MMM dd");
                    break;
                case "PERSONALMSG":
                    xx = xt.PersonalizeMsg;
                    yy = yt.PersonalizeMsg;
                    break;
                case "ORDERPOPUP":
                    xx = xt.OrderPopUp;
                    yy = yt.OrderPopUp;
                    break;
            }

            if (this._sc == "TRIGVAL" || this._sc == "VALUE")
            {
                if (this._so >= 0)
                    return yyd.CompareTo(xxd);
                else
                    return xxd.CompareTo(yyd);
            }

            if (this._so >= 0)
                return yy.CompareTo(xx);
            else
                return xx.CompareTo(yy);
        }
        #endregion

        /// <summary>
        /// Unsubscribes from the static alert-manager events so the manager stops calling into a
        /// disposed control, then disposes the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IndicatorsAlertManager.OnAlertsRaised -= this.AlertManager_OnAlertsRaised;
                IndicatorsAlertManager.AlertModified -= this.AlertManager_OnAlertsModified;
            }

            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the toolbar sits above panelBody, which later hosts the grid added in
        /// the constructor. The context menu's Edit and Delete items reuse the toolbar buttons'
        /// click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmIndicatorAlertMgr));
            this.toolStripMain = new ToolStrip();
            this.toolStripEdit = new ToolStripButton();
            this.toolStripDelete = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripexcel = new ToolStripButton();
            this.toolStripPause = new ToolStripButton();
            this.toolStripReactivate = new ToolStripButton();
            this.panelBody = new CPanel();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.editAlertToolStripMenuItem = new ToolStripMenuItem();
            this.deleteAlertToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripPurge = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.purgeAlertsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMain.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new ToolStripItem[]
            {
                this.toolStripEdit,
                this.toolStripDelete,
                this.toolStripSeparator1,
                this.toolStripexcel,
                this.toolStripPause,
                this.toolStripReactivate,
                this.toolStripSeparator2,
                this.toolStripPurge
            });
            this.toolStripMain.Location = new Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new Size(445, 25);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Paint += this.toolStripMain_Paint;
            // 
            // toolStripEdit
            // 
            this.toolStripEdit.Image = (Image)resources.GetObject("toolStripEdit.Image");
            this.toolStripEdit.ImageTransparentColor = Color.Magenta;
            this.toolStripEdit.Name = "toolStripEdit";
            this.toolStripEdit.Size = new Size(47, 22);
            this.toolStripEdit.Text = "Edit";
            this.toolStripEdit.Click += this.toolStripEdit_Click;
            // 
            // toolStripDelete
            // 
            this.toolStripDelete.Image = (Image)resources.GetObject("toolStripDelete.Image");
            this.toolStripDelete.ImageTransparentColor = Color.Magenta;
            this.toolStripDelete.Name = "toolStripDelete";
            this.toolStripDelete.Size = new Size(60, 22);
            this.toolStripDelete.Text = "Delete";
            this.toolStripDelete.Click += this.toolStripDelete_Click;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripexcel
            // 
            this.toolStripexcel.Alignment = ToolStripItemAlignment.Right;
            this.toolStripexcel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripexcel.Image = (Image)resources.GetObject("toolStripexcel.Image");
            this.toolStripexcel.ImageTransparentColor = Color.Magenta;
            this.toolStripexcel.Name = "toolStripexcel";
            this.toolStripexcel.Size = new Size(23, 22);
            this.toolStripexcel.Text = "Excel";
            this.toolStripexcel.Click += this.toolStripexcel_Click;
            // 
            // toolStripPause
            // 
            this.toolStripPause.Image = (Image)resources.GetObject("toolStripPause.Image");
            this.toolStripPause.ImageTransparentColor = Color.Magenta;
            this.toolStripPause.Name = "toolStripPause";
            this.toolStripPause.Size = new Size(58, 22);
            this.toolStripPause.Text = "Pause";
            this.toolStripPause.Click += this.toolStripPause_Click;
            // 
            // toolStripReactivate
            // 
            this.toolStripReactivate.Image = (Image)resources.GetObject("toolStripReactivate.Image");
            this.toolStripReactivate.ImageTransparentColor = Color.Magenta;
            this.toolStripReactivate.Name = "toolStripReactivate";
            this.toolStripReactivate.Size = new Size(86, 22);
            this.toolStripReactivate.Text = "Re-activate";
            this.toolStripReactivate.Click += this.toolStripReactivate_Click;
            // 
            // panelBody
            // 
            this.panelBody.BackColor = Color.FromArgb(250, 250, 250);
            this.panelBody.Dock = DockStyle.Fill;
            this.panelBody.Location = new Point(0, 25);
            this.panelBody.Name = "panelBody";
            this.panelBody.Size = new Size(445, 86);
            this.panelBody.TabIndex = 1;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.editAlertToolStripMenuItem,
                this.deleteAlertToolStripMenuItem,
                this.purgeAlertsToolStripMenuItem
            });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(181, 92);
            this.contextMenuStrip1.Opening += this.contextMenuStrip1_Opening;
            // 
            // editAlertToolStripMenuItem
            // 
            this.editAlertToolStripMenuItem.Name = "editAlertToolStripMenuItem";
            this.editAlertToolStripMenuItem.Size = new Size(180, 22);
            this.editAlertToolStripMenuItem.Text = "Edit Alert";
            this.editAlertToolStripMenuItem.Click += this.toolStripEdit_Click;
            // 
            // deleteAlertToolStripMenuItem
            // 
            this.deleteAlertToolStripMenuItem.Name = "deleteAlertToolStripMenuItem";
            this.deleteAlertToolStripMenuItem.Size = new Size(180, 22);
            this.deleteAlertToolStripMenuItem.Text = "Delete Alert";
            this.deleteAlertToolStripMenuItem.Click += this.toolStripDelete_Click;
            // 
            // toolStripPurge
            // 
            this.toolStripPurge.Image = (Image)resources.GetObject("toolStripPurge.Image");
            this.toolStripPurge.ImageTransparentColor = Color.Magenta;
            this.toolStripPurge.Name = "toolStripPurge";
            this.toolStripPurge.Size = new Size(58, 22);
            this.toolStripPurge.Text = "Purge";
            this.toolStripPurge.Click += this.toolStripPurge_Click;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // purgeAlertsToolStripMenuItem
            // 
            this.purgeAlertsToolStripMenuItem.Name = "purgeAlertsToolStripMenuItem";
            this.purgeAlertsToolStripMenuItem.Size = new Size(180, 22);
            this.purgeAlertsToolStripMenuItem.Text = "Purge Alerts";
            // 
            // FrmIndicatorAlertMgr
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.toolStripMain);
            this.Name = "FrmIndicatorAlertMgr";
            this.Size = new Size(445, 111);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
