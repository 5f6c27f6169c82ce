using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Controls
{
    /// <summary>Action in futures (F&amp;O menu).</summary>
    public class FrmActionInFutures : HostForm
    {
        public FrmActionInFutures() : base("FrmActionInFutures")
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Host(new ActionInFutures(), Caption("ACTIONINFUTURES", "Action in Futures"));
        }
    }

    /// <summary>
    /// The futures contracts of the master that have traded, with the day's price change and the
    /// change of open interest from the previous day's, each named by what the two together
    /// tell: price and open interest up, long build-up; price down and open interest up, short
    /// build-up; price up and open interest down, short covering; both down, long unwinding.
    /// The largest open-interest change (in percent) comes first.
    /// </summary>
    public class ActionInFutures : LiveRows
    {
        private readonly SymCMenu _menu = new SymCMenu();
        private readonly Table _tbl;

        private static readonly TableColumn[] Columns =
        {
            new TableColumn("Ticker", 150, 0, true, false),
            new TableColumn("SYMBOL_TPRICE", 75, 1, true, true) { HeaderText = "LTP" },
            new TableColumn("SYMBOL_CHANGE", 65, 2, true, true) { HeaderText = "Chg" },
            new TableColumn("SYMBOL_CHANGEPC", 65, 3, true, true) { HeaderText = "Chg %" },
            new TableColumn("SYMBOL_OI", 90, 4, true, true) { HeaderText = "OI" },
            new TableColumn("SYMBOL_CHANGEOI", 85, 5, true, true) { HeaderText = "Chg OI" },
            new TableColumn("SYMBOL_CHANGEPCOI", 75, 6, true, true) { HeaderText = "Chg OI %" },
            new TableColumn("SYMBOL_TOTVOL", 90, 7, true, true) { HeaderText = "Volume" },
            new TableColumn("ACTION", 120, 8, true, false) { HeaderText = "Action" },
        };

        public ActionInFutures()
        {
            _tbl = TokenTable(GetType().Name, Columns, () => Rows, _menu);
            _tbl.PaintCell += e =>
            {
                if (e.ID != "ACTION" || e.Row < 0 || e.Row >= Rows.Count) return;
                e.CellValue = Action(Rows[e.Row]);
                e.TextColor = Num(Rows[e.Row], "SYMBOL_CHANGE") > 0 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
            };
            Controls.Add(_tbl.Grid);
        }

        /// <summary>The futures shown, in row order.</summary>
        public List<int> Rows { get; private set; } = new List<int>();

        protected override List<int> Tokens()
        {
            return Symbols.Symbols.FutureTokens() ?? new List<int>();
        }

        /// <summary>What the day's price change and open-interest change of a contract tell; "" when either is none.</summary>
        public static string Action(int token)
        {
            double price = Num(token, "SYMBOL_CHANGE");
            double oi = Num(token, "SYMBOL_CHANGEOI");
            if (price == 0 || oi == 0) return "";
            if (oi > 0) return price > 0 ? "Long Build-up" : "Short Build-up";
            return price > 0 ? "Short Covering" : "Long Unwinding";
        }

        public override void Refill()
        {
            Rows = Tokens().Where(t => Num(t, "SYMBOL_TPRICE") > 0 && Action(t) != "")
                .OrderByDescending(t => Math.Abs(Num(t, "SYMBOL_CHANGEPCOI"))).ToList();
            _tbl.RowCount = Rows.Count;
            _tbl.InvalidateTable();
        }
    }
}
