/*
 * Shows the alerts in AlertManager.Alerts in a table that keeps no copy of its own, and lets the
 * user add, edit, delete, purge, sort and export them. The table holds only a row count, and
 * tbl_PaintCell reads Alerts[e.Row] for every cell. So any change to the list must be followed by
 * setting RowCount to Alerts.Count and invalidating the table. Cell values combine the alert's own
 * fields with live data from Symbol, Index or CustomIndexManager. The token picks the source: -1
 * is a custom index, a token with more than three digits is a symbol, and anything else is an
 * index. The constructor subscribes to alert and EventManager events, and OnHandleDestroyed
 * removes those subscriptions again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using Strings;

namespace Prog.Alertmanager
{
    /// <summary>
    /// Grid rows map by position onto AlertManager.Alerts, so painting, selection, edit and delete
    /// all use a row index directly as a list index.
    /// </summary>
    public class FrmAlertManager : UserControl
    {
        /// <summary>
        /// Its menu replaces contextMenuStrip1 as the row menu at the end of the constructor, and
        /// its selectedToken follows the selected alert.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Column ID of the last sort request, read by SortNumber through its switch.
        /// </summary>
        private string _sc = "";
        /// <summary>
        /// Used here only to ask whether a token's volume is unusual, which paints the volume cell
        /// blue.
        /// </summary>
        private readonly SecCmenu _cMenuInd = new SecCmenu();

        private readonly Table _tbl;
        private readonly TableManager _tblMgr;
        /// <summary>
        /// The IDs are the keys that tbl_PaintCell and SortNumber switch on. The array order is
        /// also the header order of the export, and it must match the field order written in
        /// OnCopyExcel.
        /// </summary>
        private readonly TableColumn[] _tblcol =
            {
        new TableColumn("Exchange",15,0,true,false), 
        new TableColumn("SYMBOL_LDESC",100,1,true,false),
        new TableColumn("SYMBOL_TPRICE",80,2,true,true), 
        new TableColumn("SYMBOL_CHANGEPC",50,3,true,true), 
        new TableColumn("SYMBOL_TOTVOL",70,4,true), 
        new TableColumn("TYPE",130,5,true,false), 
        new TableColumn("CRITERIA",120,6,true,false), 
        new TableColumn("VALUE",60,7,true),
        new TableColumn("SETDATE",110,8,true,false),
        new TableColumn("STATUS",70,9,true,false),
        new TableColumn("TRIGDATE",110,10,true,false), 
        new TableColumn("TRIGVAL",100,11,true), 
        new TableColumn("EXPIRY",70,12,true,false),
        new TableColumn("ORDERPOPUP",70,13,true,false),
        new TableColumn("PERSONALMSG",350,14,true,false)
            };

        /// <summary>
        /// Sort direction copied from the table: a negative value compares first against second
        /// (ascending), and any other value reverses the comparison.
        /// </summary>
        private int _so;

        private IContainer components;
        private ToolStrip toolStripMain;
        private ToolStripSeparator toolStripSeparator1;
        private CPanel panelBody;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        public ToolStripMenuItem setAlertToolStripMenuItem;
        public ToolStripMenuItem editAlertToolStripMenuItem;
        public ToolStripMenuItem deleteAlertToolStripMenuItem;
        public ToolStripMenuItem reactivateAlertToolStripMenuItem;
        public ToolStripMenuItem purgeAlertsToolStripMenuItem;
        public ToolStripButton toolStripSetAlert;
        public ToolStripButton toolStripEdit;
        public ToolStripButton toolStripDelete;
        public ToolStripButton toolStripReactivate;
        public ToolStripButton toolStripPurge;
        public ToolStripButton toolStripexcel;

        /// <summary>
        /// InitializeComponent must run first, because the table setup below uses contextMenuStrip1
        /// and panelBody, which it creates.
        /// </summary>
        public FrmAlertManager()
        {
            InitializeComponent();
            _tblMgr = TableManagers.Get();
            _tbl = new Table(_tblMgr, _tblcol);
            _tbl.Grid.Dock = DockStyle.Fill;
            _tbl.ContextMenuStripRow = contextMenuStrip1;
            _tbl.FillLastColumn = false;
            panelBody.Controls.Add(_tbl.Grid);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.AllowRowSelect = true;
            _tbl.Grid.GotFocus += tbl_gotfocus;
            _tbl.SortColumn += tbl_SortColumn;
            // Set after the assignment above, so this is the row menu that stays in effect.
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            // Called once directly so the table starts sized to the alerts already present, before
            // any event arrives.
            AlertManager_OnAlertsRaised();
            AlertManager.OnAlertsRaised += AlertManager_OnAlertsRaised;
            AlertManager.AlertModified += AlertManager_OnAlertsRaised;
            // EventManager handlers are keyed by name, and OnHandleDestroyed removes them by the
            // same names.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("CustomIndexDelete", CustomIndexDelete);
        }

        /// <summary>
        /// On focus, clears the selection and reselects the last row chosen by the user, or the
        /// first row if there was none. With an empty grid, it resets the selected token to 0 both
        /// in the table and in LoginManager.
        /// </summary>
        private void tbl_gotfocus(object sender, EventArgs e)
        {
            _tbl.ClearSelection(_tbl);
            if (_tbl.Grid.Rows.Count > 0)
            {
                if (RowIndex >= 0)
                    _tbl.Grid.Rows[RowIndex].Selected = true;
                else
                    _tbl.Grid.Rows[0].Selected = true;
            }
            else
            {
                _tbl.selectedToken = 0;
                LoginManager.LastTokenSelected = 0;
            }
        }

        /// <summary>
        /// Only repaints the table, since every cell reads its live price when painted. The
        /// InvokeRequired check means the call may come from any thread.
        /// </summary>
        void UpdateSymbol(object obj)
        {
            if (InvokeRequired)
                Invoke((MethodInvoker)(() =>
                {
                    _tbl.InvalidateTable();
                }));
            else
                _tbl.InvalidateTable();
        }

        /// <summary>
        /// obj carries the deleted custom index's name. Every alert whose IndicesName matches it,
        /// ignoring case, is removed, and alerts with a null IndicesName are kept. RowCount is
        /// updated before the repaint, so the grid never paints rows past the shortened list.
        /// </summary>
        void CustomIndexDelete(object obj)
        {
            if (obj == null) return;
            var name = obj.ToString();
            AlertManager.Alerts.RemoveAll(alert => alert != null && (alert.IndicesName != null && alert.IndicesName.Equals(name, StringComparison.OrdinalIgnoreCase)));
            _tbl.RowCount = AlertManager.Alerts.Count;
            if (InvokeRequired)
                Invoke((MethodInvoker)(() =>
                {
                    _tbl.InvalidateTable();
                }));
            else
                _tbl.InvalidateTable();
        }

        /// <summary>
        /// Exports every alert as tab-separated text, with a header row of localized column names.
        /// Nothing happens unless the COPYTOEXCEL feature is accepted and the user confirms a
        /// non-blank file name. Write errors are logged and not shown to the user.
        /// </summary>
        private void OnCopyExcel()
        {
            if (!FeatureMaster.Accepted("COPYTOEXCEL")) return;
            var saveFileDialog1 = new SaveFileDialog
            {
                AddExtension = true,
                Filter = @"CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
            };
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            var filePath = saveFileDialog1.FileName;
            if (filePath.Trim() == "") return;
            var Text = "";
            var Header = "";
            // Each header name is followed by a tab, so the header line ends with a trailing tab.
            Header = _tblcol.Aggregate(Header, (current, t) => current + (Strings.Strings.Get(t.ID) + "\t"));
            // This check comes after the dialog, so with no alerts the user picks a file but no
            // file is written.
            if (AlertManager.Alerts.Count <= 0)
                return;
            foreach (Alert a in AlertManager.Alerts)
            {
                string type;
                string criteria = "";
                string liveval = "";
                string trigdate = "";
                string expiry;
                string curstatus;
                string expirydate;
                string exchangeName = "";
                // liveVol is only replaced in the symbol branch, so index rows export "NA" for
                // volume.
                string sname = "", liveLtp = "", liveVol = "NA", liveChg = "";
                int bp = a.Token;
                // Tokens with more than three digits are read as symbols, shorter ones as indices.
                // For example, 22 is looked up in Index and 1234 in Symbol. A custom index (-1)
                // takes the index branch but is read by its IndicesName, as in its grid row.
                if (bp.ToString().Length > 3)
                {
                    liveLtp = Data.Symbol.Value(bp, "SYMBOL_TPRICE");
                    liveChg = Data.Symbol.Value(bp, "SYMBOL_CHANGEPC");
                    liveVol = Data.Symbol.Value(bp, "SYMBOL_TOTVOL");
                    sname = Symbols.Symbols.Name(bp);
                    exchangeName = Symbols.Symbols.MarketName(bp);
                }
                else
                {
                    // A custom index (token -1) first gets whatever Index returns for -1, which is
                    // then replaced below when its name is known to CustomIndexManager.
                    liveLtp = Index.Value(bp, "INDEX_CURRENTVALUE");
                    liveChg = Index.Value(bp, "INDEX_CHANGE_PERCENT");
                    sname = SymbolName(a);
                    if (bp == -1 && CustomIndexManager.CustomIndexDataDict.ContainsKey(sname))
                    {
                        liveLtp = CustomIndexManager.CustomIndexDataDict[sname].IndexValue.ToString("N2");
                        liveChg = CustomIndexManager.CustomIndexDataDict[sname].ChangePer.ToString("N2");
                    }
                    // Market IDs 1, 2 and 3 map to exchange names; any other ID leaves the
                    // exchange field empty.
                    var mid = Symbols.SIMap.IndexMarketID(sname);
                    if (mid == 1)
                        exchangeName = "NSE";
                    if (mid == 2)
                        exchangeName = "BSE";
                    if (mid == 3)
                        exchangeName = "MCX";
                }
                // Status rule, shared with the STATUS cell: a displayed alert is triggered.
                // Otherwise the alert is active only while its expiry date is strictly after
                // today. Both sides are reduced to yyyyMMdd, so only the date parts are compared:
                // an expiry of tomorrow is active, while an expiry of today is already expired.
                if (a.HasDisplayed)
                    curstatus = Strings.Strings.Get("TRIGGERED");
                else
                {
                    curstatus = DateTime.ParseExact(a.Expiry.ToString("yyyyMMdd"), "yyyyMMdd", null).CompareTo(DateTime.ParseExact(DateTime.Now.Date.ToString("yyyyMMdd"), "yyyyMMdd", null)) > 0 ? Strings.Strings.Get("ACTIVE") : Strings.Strings.Get("EXPIRED");
                }
                // The expiry is shown one day earlier than stored, which fits the status rule
                // above: an Expiry stored as the 11th displays as the 10th, the last day the alert
                // is active.
                if (a.Alertexpiry != AlertExpiry.Never)
                    expirydate = a.Expiry.AddDays(-1).ToString("MMM dd");
                else
                    expirydate = "Never";
                expiry = expirydate;

                // Volume values use default number formatting, and all other types use "N2" (two
                // decimals with group separators). The trigger value is filled only once the alert
                // has displayed.
                if ((a.Type == AlertType.TargetVolumn))
                {
                    if (a.HasDisplayed)
                        liveval = a.LastTriggeredValue.ToString();
                }
                else
                    if (a.HasDisplayed)
                        liveval = a.LastTriggeredValue.ToString("N2");

                // Trigger date is left blank for alerts that have not displayed.
                if (a.HasDisplayed)
                    trigdate = a.LastTriggeredDate.ToString("MMM dd, HH:mm:ss");
                var setDate = a.SetDate.ToString("MMM dd, HH:mm:ss");
                var val = (a.Type == AlertType.TargetVolumn) ? a.Value.ToString() : a.Value.ToString("N2");
                // Same mapping as TypeName, kept inline here.
                switch (a.Type)
                {
                    case AlertType.BidPrice:
                        type = "Best Bid Price";
                        break;
                    case AlertType.AskPrice:
                        type = "Best Ask Price";
                        break;
                    case AlertType.TargetPrice:
                        type = Strings.Strings.Get("TARGETPRICE");
                        break;
                    case AlertType.TargetVolumn:
                        type = Strings.Strings.Get("TARGETVOL");
                        break;
                    case AlertType.PriceGainPc:
                        type = Strings.Strings.Get("PRICEGAINPERCLASTCLOSE");
                        break;
                    case AlertType.PriceLossPc:
                        type = Strings.Strings.Get("PRICELOSSPERCLASTCLOSE");
                        break;
                    case AlertType.TotalValue:
                        type = Strings.Strings.Get("TARGETAMOUNT");
                        break;
                    default:
                        type = a.Type.ToString();
                        break;
                }
                // Same rule as CriteriaName: a criteria text is produced only for bid, ask and the
                // type whose numeric value is 0, and is blank for every other type.
                if ((a.Type == AlertType.BidPrice) || (a.Type == AlertType.AskPrice) || ((int) a.Type) == 0)
                    switch (a.Criteria)
                    {
                        case AlertCriteria.GreaterThan:
                            criteria = Strings.Strings.Get("GREATERTHAN");
                            break;
                        case AlertCriteria.GreaterThanOrEqual:
                            criteria = Strings.Strings.Get("GREATERTHANEQUAL");
                            break;
                        case AlertCriteria.Equal:
                            criteria = Strings.Strings.Get("EQUALTO");
                            break;
                        case AlertCriteria.LessThanOrEqual:
                            criteria = Strings.Strings.Get("LESSTHANEQUAL");
                            break;
                        case AlertCriteria.LessThan:
                            criteria = Strings.Strings.Get("LESSERTHAN");
                            break;
                        default:
                            criteria = a.Criteria.ToString();
                            break;
                    }
                var _prsonalizedtxt = a.PersonalizeMsg;
                var orderpopup = a.OrderPopUp;
                // Fields are written in _tblcol order, separated by tabs, and each alert ends with
                // CRLF.
                Text = Text + exchangeName + "\t" + sname + "\t" + liveLtp + "\t" + liveChg + "\t" + liveVol + "\t" + type + "\t" + criteria + "\t" + val + "\t" + setDate + "\t" + curstatus + "\t" + trigdate + "\t" + liveval + "\t" + expiry + "\t" + orderpopup + "\t" + _prsonalizedtxt + "\r\n";
            }
            var objTable = Header + "\r\n" + Text;
            try
            {
                // FileMode.Create overwrites an existing file. Encoding.Unicode writes UTF-16
                // little-endian with a byte order mark, and disposing the writer in the using
                // block closes the underlying stream.
                var objSw = new StreamWriter(new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode);
                using (objSw) objSw.Write(objTable);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

        }

        /// <summary>
        /// Refreshes the table, then remembers the row so tbl_gotfocus can reselect it. A negative
        /// index stops there. For a real row, Edit is enabled only when the alert's Status is true.
        /// The alert's token is then pushed to the menu, the table and LoginManager, and broadcast
        /// as SymbolChanged.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            _tbl.RowCount = AlertManager.Alerts.Count;
            _tbl.InvalidateTable();
            RowIndex = rowIndex;
            if (rowIndex < 0) return;
            editAlertToolStripMenuItem.Enabled = toolStripEdit.Enabled = AlertManager.Alerts[_tbl.SelectedRowIndex].Status;

            var token = AlertManager.Alerts[rowIndex].Token;
            _cMenuSym.selectedToken = token;
            _tbl.selectedToken = token;
            if (rowIndex >= 0)
                _tbl.ClearSelection(_tbl);
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
        }

        /// <summary>
        /// Replaces the designer's images and captions with themed images and localized strings,
        /// then records one use of the feature. The Reactivate button and menu item keep their
        /// designer text.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            toolStripSetAlert.Image = Images.Images.Get("SETALERT");
            toolStripEdit.Image = Images.Images.Get("EDITALERT");
            toolStripDelete.Image = Images.Images.Get("DELETEALERT");
            toolStripPurge.Image = Images.Images.Get("PURGEALERT");
            toolStripexcel.Image = Images.Images.Get("COPYTOEXCEL");

            setAlertToolStripMenuItem.Image = Images.Images.Get("SETALERT");
            editAlertToolStripMenuItem.Image = Images.Images.Get("EDITALERT");
            deleteAlertToolStripMenuItem.Image = Images.Images.Get("DELETEALERT");
            purgeAlertsToolStripMenuItem.Image = Images.Images.Get("PURGEALERT");


            toolStripSetAlert.Text = Strings.Strings.Get("SETALERT");
            toolStripEdit.Text = Strings.Strings.Get("EDITALERT");
            toolStripDelete.Text = Strings.Strings.Get("DELETEALERT");
            toolStripPurge.Text = Strings.Strings.Get("PURGEALERT");
            toolStripexcel.Text = Strings.Strings.Get("COPYTOEXCEL");

            setAlertToolStripMenuItem.Text = Strings.Strings.Get("SETALERT");
            editAlertToolStripMenuItem.Text = Strings.Strings.Get("EDITALERT");
            deleteAlertToolStripMenuItem.Text = Strings.Strings.Get("DELETEALERT");
            purgeAlertsToolStripMenuItem.Text = Strings.Strings.Get("PURGEALERT");
            Logs.WriteFeatureCount("ALERTSMANAGER");
        }

        /// <summary>
        /// Shared handler for both OnAlertsRaised and AlertModified, since either may change the
        /// list size as well as its contents.
        /// </summary>
        private void AlertManager_OnAlertsRaised()
        {
            _tbl.RowCount = AlertManager.Alerts.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Removes this table from the table list before the base handling, then drops the event
        /// subscriptions made in the constructor.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if(_tbl != null)
                _tbl.RemoveTableList(_tbl);
            base.OnHandleDestroyed(e);
            // Unregisters from the alert and symbol events so they no longer call into a destroyed
            // control.
            AlertManager.OnAlertsRaised -= AlertManager_OnAlertsRaised;
            AlertManager.AlertModified -= AlertManager_OnAlertsRaised;
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("CustomIndexDelete", CustomIndexDelete);
        }

        /// <summary>The alert's symbol as the Symbol column names it (the alert's notice names it so too).</summary>
        internal static string SymbolName(Alert alert)
        {
            if (alert.Token == -1)
                return alert.IndicesName;
            if (alert.Token.ToString().Length > 3)
                return Symbols.Symbols.Name(alert.Token);
            return Index.Value(alert.Token, "INDEX_NAME");
        }

        /// <summary>The alert's type as the Type column names it.</summary>
        internal static string TypeName(Alert alert)
        {
            switch (alert.Type)
            {
                case AlertType.BidPrice:
                    return "Best Bid Price";
                case AlertType.AskPrice:
                    return "Best Ask Price";
                case AlertType.TargetPrice:
                    return Strings.Strings.Get("TARGETPRICE");
                case AlertType.TargetVolumn:
                    return Strings.Strings.Get("TARGETVOL");
                case AlertType.PriceGainPc:
                    return Strings.Strings.Get("PRICEGAINPERCLASTCLOSE");
                case AlertType.PriceLossPc:
                    return Strings.Strings.Get("PRICELOSSPERCLASTCLOSE");
                case AlertType.TotalValue:
                    return Strings.Strings.Get("TARGETAMOUNT");
                default:
                    return alert.Type.ToString();
            }
        }

        /// <summary>The alert's criteria as the Criteria column names them.</summary>
        internal static string CriteriaName(Alert alert)
        {
            if ((alert.Type != AlertType.BidPrice) && (alert.Type != AlertType.AskPrice) && ((int) alert.Type) != 0)
                return "";
            switch (alert.Criteria)
            {
                case AlertCriteria.GreaterThan:
                    return Strings.Strings.Get("GREATERTHAN");
                case AlertCriteria.GreaterThanOrEqual:
                    return Strings.Strings.Get("GREATERTHANEQUAL");
                case AlertCriteria.Equal:
                    return Strings.Strings.Get("EQUALTO");
                case AlertCriteria.LessThanOrEqual:
                    return Strings.Strings.Get("LESSTHANEQUAL");
                case AlertCriteria.LessThan:
                    return Strings.Strings.Get("LESSERTHAN");
                default:
                    return alert.Criteria.ToString();
            }
        }

        /// <summary>
        /// Called by the table for each visible cell. e.ID selects the column and e.Row indexes
        /// AlertManager.Alerts. Any exception is logged and swallowed, so a failing cell keeps
        /// whatever value was set before the failure.
        /// </summary>
        void tbl_PaintCell(PaintCellArgs e)
        {
            try
            {
                switch (e.ID)
                {
                    case "Exchange":
                        var x = AlertManager.Alerts[e.Row].Token;

                        // Symbols report their own market name. Indices are mapped through SIMap
                        // by their index name, with IDs 1 to 3 naming the exchange and other IDs
                        // leaving the cell unset.
                        if (x.ToString().Length > 3)
                        {
                            e.CellValue = (Symbols.Symbols.MarketName(AlertManager.Alerts[e.Row].Token));
                            break;
                        }
                        var toSIMap = Symbols.SIMap.IndexMarketID(Index.Value(AlertManager.Alerts[e.Row].Token, "INDEX_NAME"));
                        if (toSIMap == 1)
                            e.CellValue = "NSE";
                        if (toSIMap == 2)
                            e.CellValue = "BSE";
                        if (toSIMap == 3)
                            e.CellValue = "MCX";

                        break;
                    case "SYMBOL_LDESC":
                        e.CellValue = SymbolName(AlertManager.Alerts[e.Row]);
                        break;
                    case "TYPE":
                        e.CellValue = TypeName(AlertManager.Alerts[e.Row]);
                        break;
                    case "CRITERIA":
                        e.CellValue = CriteriaName(AlertManager.Alerts[e.Row]);
                        break;
                    case "VALUE":
                        // Both branches format with the token's price format string, so volume and
                        // price targets show the same way.
                        e.CellValue = (AlertManager.Alerts[e.Row].Type == AlertType.TargetVolumn) ? AlertManager.Alerts[e.Row].Value.ToString(Symbols.Symbols.PriceFormatString(AlertManager.Alerts[e.Row].Token)) : AlertManager.Alerts[e.Row].Value.ToString(Symbols.Symbols.PriceFormatString(AlertManager.Alerts[e.Row].Token));
                        break;
                    case "SETDATE":
                        e.CellValue =
                            AlertManager.Alerts[e.Row].SetDate.ToString("MMM dd, HH:mm:ss");
                        break;
                    case "TRIGDATE":
                        if (AlertManager.Alerts[e.Row].HasDisplayed)
                            e.CellValue = AlertManager.Alerts[e.Row].LastTriggeredDate.ToString("MMM dd, HH:mm:ss");
                        break;
                    case "TRIGVAL":
                        if ((AlertManager.Alerts[e.Row].Type == AlertType.TargetVolumn))
                        {
                            if (AlertManager.Alerts[e.Row].HasDisplayed)
                                e.CellValue = (AlertManager.Alerts[e.Row].LastTriggeredValue.ToString(Symbols.Symbols.PriceFormatString(AlertManager.Alerts[e.Row].Token)));
                        }
                        else
                            if (AlertManager.Alerts[e.Row].HasDisplayed)
                                e.CellValue = (AlertManager.Alerts[e.Row].LastTriggeredValue.ToString(Symbols.Symbols.PriceFormatString(AlertManager.Alerts[e.Row].Token)));
                        break;
                    case "EXPIRY":
                        // Same one-day shift as the export: the displayed expiry is the last
                        // active day.
                        e.CellValue = (AlertManager.Alerts[e.Row].Alertexpiry != AlertExpiry.Never) ? AlertManager.Alerts[e.Row].Expiry.AddDays(-1).ToString("MMM dd") : "Never";
                        break;
                    case "STATUS":
                        // Same status rule as the export: triggered, then active only while the
                        // expiry date is after today.
                        if (AlertManager.Alerts[e.Row].HasDisplayed)
                            e.CellValue = (Strings.Strings.Get("TRIGGERED"));
                        else
                            e.CellValue = DateTime.ParseExact(AlertManager.Alerts[e.Row].Expiry.ToString("yyyyMMdd"), "yyyyMMdd", null).CompareTo(DateTime.ParseExact(DateTime.Now.Date.ToString("yyyyMMdd"), "yyyyMMdd", null)) > 0 ? Strings.Strings.Get("ACTIVE") : Strings.Strings.Get("EXPIRED");
                        break;
                    case "PERSONALMSG":
                        e.CellValue = (AlertManager.Alerts[e.Row].PersonalizeMsg);
                        break;
                    // BUY is drawn in the up color and SELL in the down color. A null value shows
                    // as "NA".
                    case "ORDERPOPUP":
                        e.CellValue = (AlertManager.Alerts[e.Row].OrderPopUp);
                        if (e.CellValue != null)
                        {
                            if (e.CellValue == "BUY")
                                e.TextColor = TableDefaults.ChangeUpColor;
                            else if (e.CellValue == "SELL")
                                e.TextColor = TableDefaults.ChangeDownColor;
                        }
                        else
                            e.CellValue = "NA";
                        break;
                    // A custom index takes its value from CustomIndexDataDict by name, and the
                    // cell stays unset if the name is not there. Other tokens use the usual
                    // more-than-three-digits test to choose between the symbol price and the index
                    // value.
                    case "SYMBOL_TPRICE":
                        var token = AlertManager.Alerts[e.Row].Token;
                        if (token == -1)
                        {
                            var name = AlertManager.Alerts[e.Row].IndicesName;
                            if (CustomIndexManager.CustomIndexDataDict.ContainsKey(name))
                                e.CellValue = CustomIndexManager.CustomIndexDataDict[name].IndexValue.ToString("N2");

                        }
                        else
                        {
                            if (token.ToString().Length > 3)
                                e.CellValue = Symbol.Value(AlertManager.Alerts[e.Row].Token, "SYMBOL_TPRICE");
                            else
                                e.CellValue = Index.Value(AlertManager.Alerts[e.Row].Token, "INDEX_CURRENTVALUE");
                        }
                        break;
                    case "SYMBOL_CHANGEPC":
                        // The variable holds the token, not a percentage; the source is chosen
                        // just as for the price column.
                        var changePercent = AlertManager.Alerts[e.Row].Token;
                        if (changePercent == -1)
                        {
                            var name = AlertManager.Alerts[e.Row].IndicesName;
                            if (CustomIndexManager.CustomIndexDataDict.ContainsKey(name))
                                e.CellValue = CustomIndexManager.CustomIndexDataDict[name].ChangePer.ToString("N2");
                        }
                        else
                        {
                            if (changePercent.ToString().Length > 3)
                                e.CellValue = Symbol.Value(AlertManager.Alerts[e.Row].Token, "SYMBOL_CHANGEPC");
                            else
                                e.CellValue = Index.Value(AlertManager.Alerts[e.Row].Token, "INDEX_CHANGE_PERCENT");
                        }
                        // Coloring: a leading "-" uses the down color, the exact text "0.00" keeps
                        // the default color, and anything else uses the up color.
                        if (e.CellValue.StartsWith("-"))
                            e.TextColor = TableDefaults.ChangeDownColor;
                        else if (e.CellValue != "0.00")
                            e.TextColor = TableDefaults.ChangeUpColor;
                        break;
                    case "SYMBOL_TOTVOL":
                        // A custom index always shows 0 volume, and every other token reads
                        // SYMBOL_TOTVOL from Symbol.
                        var value = AlertManager.Alerts[e.Row].Token;
                        if (value == -1)
                        {
                            e.CellValue = "0";
                        }
                        else
                            e.CellValue = Symbol.Value(value, "SYMBOL_TOTVOL");
                        if (_cMenuInd.isunusual(AlertManager.Alerts[e.Row].Token))
                            e.TextColor = Color.Blue;

                        // Re-formats the volume with group separators: "1234567" becomes
                        // "1,234,567". Text that does not parse as a long, such as "12.5", leaves
                        // volume at 0 and shows "0".
                        if (e.CellValue != "NA")
                        {
                            long volume;
                            long.TryParse(e.CellValue, out volume);
                            e.CellValue = (volume).ToString("N0");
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
        /// Opens the alert-entry window through the workspace manager with its saved bounds. The
        /// same handler serves the toolbar button and the Set Alert menu item.
        /// </summary>
        private void toolStripSetAlert_Click(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("FrmAlert", 0, WindowsBound.Get("FrmAlert"));
        }

        /// <summary>
        /// Re-syncs the row count whenever the control gains focus, in case the list changed while
        /// it was inactive.
        /// </summary>
        private void FrmAlertManager_Enter(object sender, EventArgs e)
        {
            _tbl.RowCount = AlertManager.Alerts.Count;
        }

        /// <summary>
        /// Opens FrmAlert on the alert at the selected row, passing true along with it.
        /// </summary>
        private void toolStripEdit_Click(object sender, EventArgs e)
        {
            if (_tbl.Grid.SelectedRows.Count == 0) return;
            FrmAlert.ShowFrm(AlertManager.Alerts[_tbl.SelectedRowIndex], true);
        }

        /// <summary>
        /// The row index is captured before the confirmation box. Only Yes deletes; No and Cancel
        /// both leave the list as it is. Arabic text uses a right-aligned, right-to-left message
        /// box.
        /// </summary>
        private void toolStripDelete_Click(object sender, EventArgs e)
        {
            if (_tbl.Grid.SelectedRows.Count == 0) return;
            var index = _tbl.SelectedRowIndex;
            DialogResult resp;
            if (!Strings.Strings.IsArabic)
            {
                resp = MessageBox.Show(Strings.Strings.Get("MSG_DELALERT"), Strings.Strings.Get("ALERT"),
                                   MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                                   MessageBoxDefaultButton.Button1);
            }
            else
            {
                resp = MessageBox.Show(Strings.Strings.Get("MSG_DELALERT"), Strings.Strings.Get("ALERT"),
                                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            if (resp == DialogResult.Yes)
            {
                AlertManager.Alerts.RemoveAt(index);
                _tbl.RowCount = AlertManager.Alerts.Count;
            }
        }

        /// <summary>
        /// After a Yes, removes every alert that has displayed, which means every triggered one.
        /// </summary>
        private void toolStripPurge_Click(object sender, EventArgs e)
        {
            DialogResult resp;
            if (Strings.Strings.IsArabic)
            {
                resp = MessageBox.Show(Strings.Strings.Get("MSG_PURGEALERT"), Strings.Strings.Get("ALERT"),
                                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            else
            {
                resp = MessageBox.Show(Strings.Strings.Get("MSG_PURGEALERT"), Strings.Strings.Get("ALERT"),
                                   MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                                   MessageBoxDefaultButton.Button1);
            }
            if (resp != DialogResult.Yes) return;
            for (var i = 0; i < AlertManager.Alerts.Count; i++)
            {
                if (AlertManager.Alerts[i].HasDisplayed)
                {
                    // The decrement revisits index i, which after RemoveAt holds the next alert.
                    // For the list [triggered, triggered, active], i goes 0, back to 0, then 1, so
                    // both triggered alerts are removed and the active one is kept.
                    AlertManager.Alerts.RemoveAt(i);
                    i--;
                }
            }
            _tbl.RowCount = AlertManager.Alerts.Count;
        }

        /// <summary>
        /// Last row chosen by the user, or -1 before any selection; tbl_gotfocus uses it to restore
        /// the highlight.
        /// </summary>
        int RowIndex = -1;
        /// <summary>
        /// Fills the whole tool strip with a vertical gradient between the two theme colors.
        /// </summary>
        private void toolStripMain_Paint(object sender, PaintEventArgs e)
        {
            var gr = e.Graphics;
            var fillRectangle = ((ToolStrip)sender).ClientRectangle;
            var lb = new LinearGradientBrush(fillRectangle, Themes.Color1, Themes.Color2, LinearGradientMode.Vertical);
            gr.FillRectangle(lb, fillRectangle);
        }

        /// <summary>
        /// Edit is enabled only when a row is selected and that alert's Status is true. Delete only
        /// needs a selected row.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (_tbl.Grid.SelectedRows.Count > 0)
            {
                editAlertToolStripMenuItem.Enabled = AlertManager.Alerts[_tbl.SelectedRowIndex].Status;
                deleteAlertToolStripMenuItem.Enabled = true;
            }
            else
            {
                editAlertToolStripMenuItem.Enabled = false;
                deleteAlertToolStripMenuItem.Enabled = false;
            }
        }

        private void toolStripReactivate_Click(object sender, EventArgs e)
        {
        }

        private void toolStripexcel_Click(object sender, EventArgs e)
        {
            OnCopyExcel();
        }

        /// <summary>
        /// Sorts AlertManager.Alerts itself in place. Because the grid reads the list by position,
        /// reordering it is what reorders the display. A null sort column leaves the list
        /// unchanged.
        /// </summary>
        private void tbl_SortColumn()
        {

            var mysort = new Sorter();
            _sc = _tbl.SortColumnId;
            if (_sc == null) return;
            _so = _tbl.SortOrderColumn;
            mysort.InsertionSort(AlertManager.Alerts, SortNumber);
        }

        /// <summary>
        /// Comparer for the sort. VALUE and TRIGVAL compare as doubles; the other columns compare
        /// as strings. Dates are formatted as yyyyMMddHHmmss or yyyyMMdd, so string order equals
        /// time order. STATUS compares the texts "True" and "False". Columns not listed here, such
        /// as the live price, leave both strings empty and compare equal.
        /// </summary>
        private int SortNumber(Alert x, Alert y)
        {
            var first = "";
            var second = "";
            double fNum = 0;
            double sNum = 0;
            var fa = x;
            var fb = y;
            switch (_sc)
            {
                case "Exchange":
                    first = Symbols.Symbols.MarketName(fa.Token);
                    second = Symbols.Symbols.MarketName(fb.Token);
                    break;
                case "SYMBOL_LDESC":
                    first = Symbols.Symbols.Name(fa.Token);
                    second = Symbols.Symbols.Name(fb.Token);
                    break;
                case "TYPE":
                    first = fa.Type.ToString();
                    second = fb.Type.ToString();
                    break;
                case "CRITERIA":
                    first = fa.Criteria.ToString();
                    second = fb.Criteria.ToString();
                    break;
                case "VALUE":
                    fNum = fa.Value;
                    sNum = fb.Value;
                    break;
                case "SETDATE":
                    first = fa.SetDate.ToString("yyyyMMddHHmmss");
                    second = fb.SetDate.ToString("yyyyMMddHHmmss");
                    break;
                case "TRIGDATE":
                    first = fa.LastTriggeredDate.ToString("yyyyMMddHHmmss");
                    second = fb.LastTriggeredDate.ToString("yyyyMMddHHmmss");
                    break;
                case "TRIGVAL":
                    fNum = fa.LastTriggeredValue;
                    sNum = fb.LastTriggeredValue;
                    break;
                case "STATUS":
                    first = fa.HasDisplayed.ToString();
                    second = fb.HasDisplayed.ToString();
                    break;
                case "EXPIRY":
                    first = fa.Expiry.ToString("yyyyMMdd");
                    second = fb.Expiry.ToString("yyyyMMdd");
                    break;
                case "PERSONALMSG":
                    first = fa.PersonalizeMsg;
                    second = fb.PersonalizeMsg;
                    break;
                case "ORDERPOPUP":
                    first = fa.OrderPopUp;
                    second = fb.OrderPopUp;
                    break;
            }
            if ((_sc == "TRIGVAL") || (_sc == "VALUE"))
            {
                // With _so negative, 5 against 9 gives -1, placing the smaller value first. Any
                // other _so reverses this, giving 1.
                return (_so < 0) ? fNum.CompareTo(sNum) : sNum.CompareTo(fNum);
            }
            return (_so < 0) ? string.Compare(first, second) : string.Compare(second, first);
        }

        /// <summary>
        /// Disposes the designer-created components, which include contextMenuStrip1, before the
        /// base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of the tool strip, the body panel that hosts the grid, and the context
        /// menu. The menu items reuse the toolbar click handlers, so both paths run the same code.
        /// The Reactivate button starts hidden, and the resource images set here are replaced in
        /// OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(FrmAlertManager));
            this.toolStripMain = new ToolStrip();
            this.toolStripSetAlert = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripEdit = new ToolStripButton();
            this.toolStripDelete = new ToolStripButton();
            this.toolStripReactivate = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripPurge = new ToolStripButton();
            this.panelBody = new CPanel();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.setAlertToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.editAlertToolStripMenuItem = new ToolStripMenuItem();
            this.deleteAlertToolStripMenuItem = new ToolStripMenuItem();
            this.reactivateAlertToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.purgeAlertsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripexcel = new ToolStripButton();
            this.toolStripMain.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new ToolStripItem[] {
            this.toolStripSetAlert,
            this.toolStripSeparator4,
            this.toolStripEdit,
            this.toolStripDelete,
            this.toolStripReactivate,
            this.toolStripSeparator1,
            this.toolStripPurge,
            this.toolStripexcel});
            this.toolStripMain.Location = new Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new Size(461, 25);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Paint += new PaintEventHandler(this.toolStripMain_Paint);
            // 
            // toolStripSetAlert
            // 
            this.toolStripSetAlert.AutoSize = false;
            this.toolStripSetAlert.Image = ((Image)(resources.GetObject("toolStripSetAlert.Image")));
            this.toolStripSetAlert.ImageTransparentColor = Color.Magenta;
            this.toolStripSetAlert.Name = "toolStripSetAlert";
            this.toolStripSetAlert.Size = new Size(69, 22);
            this.toolStripSetAlert.Text = "Set Alert";
            this.toolStripSetAlert.Click += new EventHandler(this.toolStripSetAlert_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 25);
            // 
            // toolStripEdit
            // 
            this.toolStripEdit.Image = ((Image)(resources.GetObject("toolStripEdit.Image")));
            this.toolStripEdit.ImageTransparentColor = Color.Magenta;
            this.toolStripEdit.Name = "toolStripEdit";
            this.toolStripEdit.Size = new Size(45, 22);
            this.toolStripEdit.Text = "Edit";
            this.toolStripEdit.Click += new EventHandler(this.toolStripEdit_Click);
            // 
            // toolStripDelete
            // 
            this.toolStripDelete.Image = ((Image)(resources.GetObject("toolStripDelete.Image")));
            this.toolStripDelete.ImageTransparentColor = Color.Magenta;
            this.toolStripDelete.Name = "toolStripDelete";
            this.toolStripDelete.Size = new Size(58, 22);
            this.toolStripDelete.Text = "Delete";
            this.toolStripDelete.Click += new EventHandler(this.toolStripDelete_Click);
            // 
            // toolStripReactivate
            // 
            this.toolStripReactivate.Image = ((Image)(resources.GetObject("toolStripReactivate.Image")));
            this.toolStripReactivate.ImageTransparentColor = Color.Magenta;
            this.toolStripReactivate.Name = "toolStripReactivate";
            this.toolStripReactivate.Size = new Size(79, 22);
            this.toolStripReactivate.Text = "Reactivate";
            this.toolStripReactivate.Visible = false;
            this.toolStripReactivate.Click += new EventHandler(this.toolStripReactivate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripPurge
            // 
            this.toolStripPurge.Image = ((Image)(resources.GetObject("toolStripPurge.Image")));
            this.toolStripPurge.ImageTransparentColor = Color.Magenta;
            this.toolStripPurge.Name = "toolStripPurge";
            this.toolStripPurge.Size = new Size(55, 22);
            this.toolStripPurge.Text = "Purge";
            this.toolStripPurge.Click += new EventHandler(this.toolStripPurge_Click);
            // 
            // panelBody
            // 
            this.panelBody.Dock = DockStyle.Fill;
            this.panelBody.Location = new Point(0, 25);
            this.panelBody.Name = "panelBody";
            this.panelBody.Size = new Size(461, 125);
            this.panelBody.TabIndex = 1;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.setAlertToolStripMenuItem,
            this.toolStripSeparator2,
            this.editAlertToolStripMenuItem,
            this.deleteAlertToolStripMenuItem,
            this.reactivateAlertToolStripMenuItem,
            this.toolStripSeparator3,
            this.purgeAlertsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(164, 126);
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // setAlertToolStripMenuItem
            // 
            this.setAlertToolStripMenuItem.Name = "setAlertToolStripMenuItem";
            this.setAlertToolStripMenuItem.Size = new Size(163, 22);
            this.setAlertToolStripMenuItem.Text = "Set Alert";
            this.setAlertToolStripMenuItem.Click += new EventHandler(this.toolStripSetAlert_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(160, 6);
            // 
            // editAlertToolStripMenuItem
            // 
            this.editAlertToolStripMenuItem.Name = "editAlertToolStripMenuItem";
            this.editAlertToolStripMenuItem.Size = new Size(163, 22);
            this.editAlertToolStripMenuItem.Text = "Edit Alert";
            this.editAlertToolStripMenuItem.Click += new EventHandler(this.toolStripEdit_Click);
            // 
            // deleteAlertToolStripMenuItem
            // 
            this.deleteAlertToolStripMenuItem.Name = "deleteAlertToolStripMenuItem";
            this.deleteAlertToolStripMenuItem.Size = new Size(163, 22);
            this.deleteAlertToolStripMenuItem.Text = "Delete Alert";
            this.deleteAlertToolStripMenuItem.Click += new EventHandler(this.toolStripDelete_Click);
            // 
            // reactivateAlertToolStripMenuItem
            // 
            this.reactivateAlertToolStripMenuItem.Name = "reactivateAlertToolStripMenuItem";
            this.reactivateAlertToolStripMenuItem.Size = new Size(163, 22);
            this.reactivateAlertToolStripMenuItem.Text = "Reactivate Alert";
            this.reactivateAlertToolStripMenuItem.Click += new EventHandler(this.toolStripReactivate_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(160, 6);
            // 
            // purgeAlertsToolStripMenuItem
            // 
            this.purgeAlertsToolStripMenuItem.Name = "purgeAlertsToolStripMenuItem";
            this.purgeAlertsToolStripMenuItem.Size = new Size(163, 22);
            this.purgeAlertsToolStripMenuItem.Text = "Purge Alerts";
            this.purgeAlertsToolStripMenuItem.Click += new EventHandler(this.toolStripPurge_Click);
            // 
            // toolStripexcel
            // 
            this.toolStripexcel.Alignment = ToolStripItemAlignment.Right;
            this.toolStripexcel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripexcel.Image = ((Image)(resources.GetObject("toolStripexcel.Image")));
            this.toolStripexcel.ImageTransparentColor = Color.Magenta;
            this.toolStripexcel.Name = "toolStripexcel";
            this.toolStripexcel.Size = new Size(23, 22);
            this.toolStripexcel.Text = "Excel";
            this.toolStripexcel.Click += new EventHandler(this.toolStripexcel_Click);
            // 
            // FrmAlertManager
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.toolStripMain);
            this.Name = "FrmAlertManager";
            this.Size = new Size(461, 150);
            this.Enter += new EventHandler(this.FrmAlertManager_Enter);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
