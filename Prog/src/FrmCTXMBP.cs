/*
 * Shows one symbol's market-by-price depth as a grid of MBP.Levels rows, each holding a bid
 * quantity, bid, ask and ask quantity. The constructor takes a snapshot from MBP.GetDepth and adds
 * a reference on the token's depth. It then listens for "UpdateMBP". DepthChanged reloads the
 * snapshot on the UI thread, and PaintCell reads it by level. Closing the handle removes the
 * listener and releases the reference.
 */
using System;
using Core;
using Core.Table;
using Data;

namespace Prog
{
    /// <summary>
    /// Market by price of one symbol: its five best bids and offers with their quantities, kept
    /// up to date from the feed ("UpdateMBP"). The depth is subscribed while the control lives.
    /// </summary>
    public class FrmCTXMBP : WndFrame
    {
        private static readonly TableColumn[] Columns =
        {
            new TableColumn("SYMBOL_BIDQTY", 90, 0, true, true),
            new TableColumn("SYMBOL_BID", 90, 1, true, true),
            new TableColumn("SYMBOL_ASK", 90, 2, true, true),
            new TableColumn("SYMBOL_ASKQTY", 90, 3, true, true)
        };

        private readonly int _token;
        private readonly Table _tbl;
        /// <summary>
        /// Flat array of four ints per level: bid price, bid quantity, ask price, ask quantity;
        /// level 2 uses indices 8 to 11.
        /// </summary>
        private int[] _depth;

        public FrmCTXMBP(int token)
        {
            _token = token;
            _tbl = new Table(TableManagers.Get(GetType().Name), Columns) { FillLastColumn = true, RowCount = MBP.Levels };
            _tbl.PaintCell += PaintCell;
            AddTableControl(_tbl.Grid);
            CaptionText = Symbols.Symbols.Name(token);
            _depth = MBP.GetDepth(token);
            // The reference is taken only for a positive token, the same condition under which
            // OnHandleDestroyed releases it.
            if (token > 0) MBP.AddRef(token);
            EventManager.Add("UpdateMBP", DepthChanged);
        }

        private void DepthChanged(object obj)
        {
            // Events for other symbols are ignored; the array is re-read on the UI thread so
            // painting never sees it change mid-paint.
            if (obj == null || !int.TryParse(obj.ToString(), out int token) || token != _token) return;
            if (!IsHandleCreated || IsDisposed) return;
            BeginInvoke(new Action(() =>
            {
                _depth = MBP.GetDepth(_token);
                _tbl.InvalidateTable();
            }));
        }

        private void PaintCell(PaintCellArgs e)
        {
            int level = e.Row;
            // Levels the array does not cover stay blank; for example, a 12-int array fills levels
            // 0 to 2 only.
            if (_depth == null || level < 0 || level * 4 + 3 >= _depth.Length) return;
            switch (e.ID)
            {
                case "SYMBOL_BID": e.CellValue = Price(_depth[level * 4]); e.TextColor = TableDefaults.ChangeUpColor; break;
                case "SYMBOL_BIDQTY": e.CellValue = _depth[level * 4 + 1].ToString("N0"); break;
                case "SYMBOL_ASK": e.CellValue = Price(_depth[level * 4 + 2]); e.TextColor = TableDefaults.ChangeDownColor; break;
                case "SYMBOL_ASKQTY": e.CellValue = _depth[level * 4 + 3].ToString("N0"); break;
            }
        }

        private string Price(int hundredths)
        {
            // Prices are stored as integer hundredths: 12345 becomes 123.45, then formatted with
            // the symbol's price format.
            return (hundredths / 100.0).ToString(Symbols.Symbols.PriceFormatString(_token));
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateMBP", DepthChanged);
            // Paired with the AddRef in the constructor.
            if (_token > 0) MBP.ReleaseRef(_token);
            base.OnHandleDestroyed(e);
        }
    }
}
