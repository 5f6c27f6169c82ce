/*
 * Shows the shared Announcements.AnnData list in a virtual table whose row count is taken from the
 * list and whose cells are filled on demand, with the newest entry in the top row. The constructor
 * subscribes to "UpdateAnnouncements" and starts Announcements processing. Each event is passed to
 * the UI thread, which resets the row count and repaints. Every read of AnnData locks the list
 * itself, so whatever fills it must lock the same object.
 */
using System;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Anns
{
    /// <summary>
    /// View ▸ Announcements: the announcements held (Announcements.AnnData), newest first: date,
    /// time, exchange, ticker, headline, category. It follows "UpdateAnnouncements".
    /// </summary>
    public class FrmAnnouncements : WSForm
    {
        private readonly Table _tbl;

        public FrmAnnouncements()
        {
            Text = Strings.Strings.Get("ANNOUNCEMENTS");
            _tbl = new Table(TableManagers.Get(GetType().Name), new[]
            {
                new TableColumn("DATE", 80, 0, true, false),
                new TableColumn("TIME", 60, 1, true, false),
                new TableColumn("EXCHANGE", 55, 2, true, false),
                new TableColumn("Ticker", 100, 3, true, false),
                new TableColumn("HEADLINE", 380, 4, true, false),
                new TableColumn("CATEGORY", 100, 5, true, false),
            }) { FillLastColumn = true };
            _tbl.PaintCell += PaintCell;
            _tbl.Grid.Dock = DockStyle.Fill;
            Controls.Add(_tbl.Grid);
            // OnFormClosed drops this subscription. Updated also checks IsDisposed, for events
            // that arrive late.
            EventManager.Add("UpdateAnnouncements", Updated);
            Announcements.StartProcess();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowRows(null);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            EventManager.Remove("UpdateAnnouncements", Updated);
            base.OnFormClosed(e);
        }

        public override bool Accept(object args) => true;

        public override bool Accept(IEventSource eventSrc) => true;

        private void Updated(object obj)
        {
            // Events may come from another thread, and BeginInvoke needs a created handle. Events
            // that arrive before the handle exists are dropped, and the first ShowRows call in
            // OnLoad covers them.
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new Action<object>(ShowRows), obj);
        }

        private void ShowRows(object obj)
        {
            lock (Announcements.AnnData) _tbl.RowCount = Announcements.AnnData.Count;
            _tbl.InvalidateTable();
        }

        private void PaintCell(PaintCellArgs e)
        {
            ann a;
            lock (Announcements.AnnData)
            {
                // Rows run in reverse: with 5 entries, row 0 reads index 4 and row 4 reads index
                // 0. The range check covers a list that has shrunk since RowCount was set.
                int i = Announcements.AnnData.Count - e.Row - 1;
                if (i < 0 || i >= Announcements.AnnData.Count) return;
                a = Announcements.AnnData[i];
            }
            switch (e.ID)
            {
                // A date in yyyyMMdd form is shown as dd-MM-yyyy, and any other text is shown
                // unchanged.
                case "DATE": e.CellValue = DateTime.TryParseExact(a.ADate, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out var d) ? d.ToString("dd-MM-yyyy") : a.ADate; break;
                case "TIME": e.CellValue = a.ATime; break;
                case "EXCHANGE": e.CellValue = a.MID; break;
                case "Ticker": e.CellValue = a.Ticker; break;
                case "HEADLINE": e.CellValue = a.HeadLine; break;
                case "CATEGORY": e.CellValue = a.Category; break;
            }
        }
    }
}
