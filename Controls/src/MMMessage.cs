using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Core.Table;

namespace Controls
{
    /// <summary>
    /// The money momentum portfolio's messages (its "Messages" tab): the date and text of each
    /// message of the portfolio file the Money Momentum window downloaded last.
    /// </summary>
    public class MMMessage : UserControl
    {
        private static readonly TableColumn[] Columns =
        {
            new TableColumn("DATE", 90, 0, true, false) { HeaderText = "Date" },
            new TableColumn("MESSAGE", 500, 1, true, false) { HeaderText = "Message" },
        };

        private readonly Table _tbl;
        private List<MoneyMomentumData> _rows = new List<MoneyMomentumData>();

        public MMMessage()
        {
            _tbl = new Table(TableManagers.Get("MMMessage"), Columns) { FillLastColumn = true };
            _tbl.PaintCell += e =>
            {
                if (e.Row < 0 || e.Row >= _rows.Count) return;
                e.CellValue = e.ID == "DATE" ? _rows[e.Row].msgDat : _rows[e.Row].msg;
            };
            _tbl.Grid.Dock = DockStyle.Fill;
            Controls.Add(_tbl.Grid);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _rows = new List<MoneyMomentumData>(MoneyMomentum.GetMessage() ?? new List<MoneyMomentumData>());
            _tbl.RowCount = _rows.Count;
            _tbl.InvalidateTable();
        }
    }
}
