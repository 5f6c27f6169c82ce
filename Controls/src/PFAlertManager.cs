/*
 * Lists the alerts held in PFAlertManagement.Alerts and lets the user add, edit and delete them
 * from a tool strip, a row menu or a double-click. The table keeps no copy of the alerts:
 * tbl_PaintCell reads the shared list by row index. A one-second timer resizes the row count and
 * repaints, so a list changed elsewhere shows without a reload. Each action opens a dialog or
 * confirm box and then refreshes at once instead of waiting for the timer. The timer and the menu
 * belong to components, which Dispose releases.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Controls
{
    /// <summary>
    /// Lists the portfolio alerts with the holding or portfolio each one watches, and sets,
    /// edits and deletes them. Row n is PFAlertManagement.Alerts[n]; the list is read again every
    /// second so a fired alert shows as triggered.
    /// </summary>
    public class PFAlertManager : UserControl
    {
        /// <summary>
        /// The IDs are the keys tbl_PaintCell switches on.
        /// </summary>
        private readonly TableColumn[] _cols =
        {
            new TableColumn("PORTFOLIO", 90, 0, true, false),
            new TableColumn("Exchange", 15, 1, true, false),
            new TableColumn("SYMBOL_LDESC", 150, 2, true, false),
            new TableColumn("TYPE", 110, 3, true, false),
            new TableColumn("CRITERIA", 90, 4, true, false),
            new TableColumn("VALUE", 70, 5, true),
            new TableColumn("SETDATE", 110, 6, true, false),
            new TableColumn("STATUS", 70, 7, true, false),
            new TableColumn("TRIGDATE", 110, 8, true, false),
            new TableColumn("TRIGVAL", 80, 9, true)
        };

        private readonly Table _tbl;
        /// <summary>
        /// Owns the context menu and the timer, so both are disposed together with this control.
        /// </summary>
        private readonly IContainer components = new Container();
        private readonly Timer _refresh;
        private readonly ToolStripButton _btnSet, _btnEdit, _btnDelete;

        public PFAlertManager()
        {
            var toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
            // The tool strip buttons and the menu items call the same three methods, so either way
            // in behaves the same.
            _btnSet = new ToolStripButton("Set Alert", Images.Images.Get("SETALERT"), (s, e) => SetAlert());
            _btnEdit = new ToolStripButton("Edit Alert", Images.Images.Get("EDITALERT"), (s, e) => EditAlert());
            _btnDelete = new ToolStripButton("Delete Alert", Images.Images.Get("DELETEALERT"), (s, e) => DeleteAlert());
            toolStrip.Items.AddRange(new ToolStripItem[] { _btnSet, _btnEdit, _btnDelete });

            var menu = new ContextMenuStrip(components);
            menu.Items.Add("Set Alert", Images.Images.Get("SETALERT"), (s, e) => SetAlert());
            menu.Items.Add("Edit Alert", Images.Images.Get("EDITALERT"), (s, e) => EditAlert());
            menu.Items.Add("Delete Alert", Images.Images.Get("DELETEALERT"), (s, e) => DeleteAlert());

            var body = new CPanel { Dock = DockStyle.Fill };
            _tbl = new Table(TableManagers.Get(), _cols);
            _tbl.Grid.Dock = DockStyle.Fill;
            _tbl.FillLastColumn = true;
            _tbl.AllowRowSelect = true;
            _tbl.ContextMenuStripRow = menu;
            _tbl.PaintCell += tbl_PaintCell;
            // The row argument is ignored; Selected decides which alert is edited.
            _tbl.DoubleClick += row => EditAlert();
            body.Controls.Add(_tbl.Grid);
            Controls.Add(body);
            Controls.Add(toolStrip);

            // The row count is set once here. Later changes to the list reach the grid only
            // through RefreshRows.
            _tbl.RowCount = PFAlertManagement.Alerts.Count;
            // This is the Windows Forms timer, so Tick runs on the UI thread and RefreshRows can
            // touch the table directly.
            _refresh = new Timer(components) { Interval = 1000 };
            _refresh.Tick += (s, e) => RefreshRows();
            _refresh.Start();
        }

        private void RefreshRows()
        {
            // The row count is assigned only when it differs. The repaint below still runs on
            // every tick so that an alert's new status shows.
            if (_tbl.RowCount != PFAlertManagement.Alerts.Count)
                _tbl.RowCount = PFAlertManagement.Alerts.Count;
            _tbl.InvalidateTable();
        }

        private Alert Selected
        {
            get
            {
                // The index is checked against the current list because a row can be out of range
                // by the time the user acts, and a negative index can mean nothing is selected.
                // Out of range gives null, and the callers then do nothing.
                int i = _tbl.SelectedRowIndex;
                return i >= 0 && i < PFAlertManagement.Alerts.Count ? PFAlertManagement.Alerts[i] : null;
            }
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // The list can change size between ticks, so rows past its end are skipped instead of
            // indexed.
            if (e.Row < 0 || e.Row >= PFAlertManagement.Alerts.Count) return;
            Alert a = PFAlertManagement.Alerts[e.Row];
            switch (e.ID)
            {
                case "PORTFOLIO":
                    e.CellValue = a.PortfolioName;
                    break;
                case "Exchange":
                    // A portfolio alert has no single token, so its exchange cell is blank.
                    e.CellValue = a.IsPortfolioAlert ? "" : Symbols.Symbols.MarketName(a.Token);
                    break;
                case "SYMBOL_LDESC":
                    // A portfolio alert watches the whole portfolio under the name the user gave it.
                    e.CellValue = a.IsPortfolioAlert ? a.PortfolioAlertName : Symbols.Symbols.Name(a.Token);
                    break;
                case "TYPE":
                    e.CellValue = a.Type.ToString();
                    break;
                case "CRITERIA":
                    e.CellValue = a.Criteria.ToString();
                    break;
                case "VALUE":
                    e.CellValue = a.Value.ToString("N2");
                    break;
                case "SETDATE":
                    e.CellValue = a.SetDate.ToString("dd MMM yy HH:mm");
                    break;
                case "STATUS":
                    // Triggered alerts are painted in the down colour; active ones keep the
                    // default colour.
                    e.CellValue = a.HasDisplayed ? "Triggered" : "Active";
                    if (a.HasDisplayed) e.TextColor = TableDefaults.ChangeDownColor;
                    break;
                case "TRIGDATE":
                    // DateTime.MinValue counts as no recorded trigger time, so the date stays
                    // blank even for a triggered alert.
                    e.CellValue = a.HasDisplayed && a.LastTriggeredDate != DateTime.MinValue ? a.LastTriggeredDate.ToString("dd MMM yy HH:mm") : "";
                    break;
                case "TRIGVAL":
                    e.CellValue = a.HasDisplayed ? a.LastTriggeredValue.ToString("N2") : "";
                    break;
            }
        }

        private void SetAlert()
        {
            // With no portfolio to watch, the alert dialog is not opened.
            if (PortfolioManagement.portfolios.Count <= 0)
            {
                ConfirmBox.Show("Please create portfolio", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Info);
                return;
            }
            // ShowDialog blocks until the dialog closes, so the refresh after it sees any alert
            // that was added.
            new FrmPFAlert().ShowDialog();
            RefreshRows();
        }

        private void EditAlert()
        {
            Alert a = Selected;
            if (a == null) return;
            new FrmPFAlert(a, true).ShowDialog();
            // Refreshes at once so an edit shows before the next timer tick.
            RefreshRows();
        }

        private void DeleteAlert()
        {
            Alert a = Selected;
            if (a == null) return;
            if (ConfirmBox.Show("Delete the selected alert?", ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question) != DialogResult.Yes) return;
            // The alert is removed first, then the list is saved, then the grid shrinks, so the
            // saved list and the grid both lose the row.
            PFAlertManagement.Alerts.Remove(a);
            PFAlertManagement.SaveAlerts();
            RefreshRows();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing components stops the timer, so no tick reaches the disposed table.
            if (disposing) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
