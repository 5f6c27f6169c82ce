/*
 * Shows the shared static token list SList.ScripList in a table. Every ScripList instance and the
 * static addtowatch read that same list, and SList.DisplayScripList replaces its contents. The
 * constructors build the table and sort it once by change percent. Named lists get only Ticker and
 * Name columns. After load, "UpdateSymbol" and "UpdateScripList" events refresh the caption, row
 * count and paint, and a " - Dec" type re-sorts the list. Sorting reorders the shared list in
 * place, so row N always paints token ScripList[N]. The event handlers are removed when the handle
 * is destroyed.
 */
namespace Controls
{
    using Core;
    using Core.Table;
    using Data;
    using Symbols;
    using WL;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ScripList : UserControl
    {
        private Table _tbl;
        private TableManager _tm;

        /// <summary>
        /// _sc holds the sort column id and _so the direction: above zero makes Compare put higher
        /// values first, zero or below puts lower first. The starting values give the initial
        /// descending change-percent sort.
        /// </summary>
        private string _sc = "SYMBOL_CHANGEPC";
        private int _so = 1;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private string _sec = "";
        /// <summary>
        /// This flag is set only by TableCreation, so the first tbl_SortColumn call keeps the
        /// default column instead of reading one from the table.
        /// </summary>
        private bool defaultSortChgPer;
        private string _type = "";
        private readonly TableColumn[] _col =
        {
            new TableColumn("Ticker", 100, 0, true, false),
            new TableColumn("SYMBOL_TPRICE", 65, 1, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGEPC", 60, 2, true, true),
            new TableColumn("OPEN", 70, 3, true, true),
            new TableColumn("HIGH", 70, 4, true, true),
            new TableColumn("LOW", 70, 5, true, true),
            new TableColumn("SYMBOL_CLOSE", 65, 6, true, true),
            new TableColumn("SYMBOL_AVG", 65, 7, true, true),
            new TableColumn("SYMBOL_TOTVAL", 115, 8, true, true)
        };

        private readonly TableColumn[] _marktpulsescriptcol =
        {
            new TableColumn("Ticker", 130, 0, true, false),
            new TableColumn("Name", 160, 1, true, false),
        };

        private IContainer components;
        /// <summary>
        /// An empty identification selects the full column set and lets TableInvalidate write the
        /// section/type caption. A non-empty one selects the Ticker/Name layout.
        /// </summary>
        private string ScriplistIdentification = "";

        public ScripList(string scriplistName)
        {
            InitializeComponent();

            this.ScriplistIdentification = scriplistName;

            TableCreation();

            if (LoginManager.IsOnDemandSubscribe)
            {
                // On-demand subscriptions register every token currently in the shared list.
                // OnHandleDestroyed removes them again.
                DataParseSnap.AddOnDemandFnOTokens(SList.ScripList);
            }
        }

        public ScripList()
        {
            InitializeComponent();

            TableCreation();

            if (LoginManager.IsOnDemandSubscribe)
                DataParseSnap.AddOnDemandFnOTokens(SList.ScripList);
            
        }

        private void TableCreation()
        {
            _tm = TableManagers.Get();

            if (string.IsNullOrEmpty(this.ScriplistIdentification))
            {
                _tbl = new Table(_tm, _col);
            }
            else { _tbl = new Table(_tm, _marktpulsescriptcol); }
            
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            Controls.Add(_tbl.Grid);
            defaultSortChgPer = true;
            // This call runs the default change-percent sort before any user sort happens.
            tbl_SortColumn();
        }

        private void tbl_SortColumn()
        {
            var sorter = new Sorter();

            if (defaultSortChgPer)
            {
                sorter.InsertionSort(SList.ScripList, Compare);
                defaultSortChgPer = false;
            }
            else
            {
                // A null column id returns before _so is read, so the previous direction and order
                // stay as they were.
                _sc = _tbl.SortColumnId;
                if (_sc == null) return;
                _so = _tbl.SortOrderColumn;
                sorter.InsertionSort(SList.ScripList, Compare);
            }
        }

        /// <summary>
        /// Compares two tokens by the current sort column, reading their symbol values. For any id
        /// not listed here, such as "Name", both values stay 0 and every pair compares equal.
        /// </summary>
        private int Compare(int x, int y)
        {
            double a = 0, b = 0;
            switch (_sc)
            {
                case "Ticker":
                    var s1 = Symbols.Ticker(x);
                    var t1 = Symbols.Ticker(y);
                    // Ticker order is ordinal. As with the numbers, _so > 0 swaps the operands,
                    // giving descending order.
                    return _so > 0 ? string.Compare(t1, s1, StringComparison.Ordinal) : string.Compare(s1, t1, StringComparison.Ordinal);
                case "SYMBOL_TPRICE":
                    a = ParseValue(Symbol.Value(x, "SYMBOL_TPRICE"));
                    b = ParseValue(Symbol.Value(y, "SYMBOL_TPRICE"));
                    break;
                case "SYMBOL_CHANGEPC":
                    a = ParseValue(Symbol.Value(x, "SYMBOL_CHANGEPC"));
                    b = ParseValue(Symbol.Value(y, "SYMBOL_CHANGEPC"));
                    break;
                case "HIGH":
                    a = ParseValue(Symbol.Value(x, "SYMBOL_HIGH"));
                    b = ParseValue(Symbol.Value(y, "SYMBOL_HIGH"));
                    break;
                case "LOW":
                    a = ParseValue(Symbol.Value(x, "SYMBOL_LOW"));
                    b = ParseValue(Symbol.Value(y, "SYMBOL_LOW"));
                    break;
                case "OPEN":
                    a = ParseValue(Symbol.Value(x, "SYMBOL_OPEN"));
                    b = ParseValue(Symbol.Value(y, "SYMBOL_OPEN"));
                    break;
                case "SYMBOL_TOTVAL":
                    a = ParseValue(Symbol.Value(x, "SYMBOL_TOTVAL"));
                    b = ParseValue(Symbol.Value(y, "SYMBOL_TOTVAL"));
                    break;
                case "SYMBOL_CLOSE":
                    a = ParseValue(Symbol.Value(x, "SYMBOL_CLOSE"));
                    b = ParseValue(Symbol.Value(y, "SYMBOL_CLOSE"));
                    break;
                case "SYMBOL_AVG":
                    a = ParseValue(Symbol.Value(x, "SYMBOL_AVG"));
                    b = ParseValue(Symbol.Value(y, "SYMBOL_AVG"));
                    break;
            }
            // Example with _so = 1, a = 2.5 and b = 4.0: this returns 1, so the token with the
            // higher value comes first.
            return _so > 0 ? b.CompareTo(a) : a.CompareTo(b);
        }

        /// <summary>
        /// A value that does not parse, such as "NA" or an empty string, counts as 0, so it sorts
        /// among zero values rather than failing.
        /// </summary>
        private static double ParseValue(string v)
        {
            float f;
            return float.TryParse(v, out f) ? f : 0;
        }

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            // The three guards keep the index inside the shared list, which can shrink between the
            // table event and this handler.
            if (rowIndex < 0) return;
            if (SList.ScripList == null || SList.ScripList.Count <= 0) return;
            if (rowIndex >= SList.ScripList.Count) return;

            var t = SList.ScripList[rowIndex];
            // Only positive tokens update the context menu and raise "SymbolChanged". A zero or
            // negative entry is ignored.
            if (t > 0)
            {
                _cMenuSym.selectedToken = t;
                EventManager.Invoke("SymbolChanged", t);
            }
        }

        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (SList.ScripList == null || SList.ScripList.Count <= 0) return;
            if (rowIndex >= SList.ScripList.Count) return;

            var t = SList.ScripList[rowIndex];
            ShowDetailQuote(t);
        }

        private void ShowDetailQuote(int t)
        {
            // The detailed view opens only when the DETAILEDQUOTE feature is accepted; otherwise
            // the double-click does nothing.
            if (!FeatureMaster.Accepted("DETAILEDQUOTE")) return;
                WorkSpace.Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Both events go to one handler. They are subscribed at load, not in the constructor,
            // and are removed in OnHandleDestroyed.
            EventManager.Add("UpdateSymbol", UpdateScripList);
            EventManager.Add("UpdateScripList", UpdateScripList);
        }

        private void UpdateScripList(object obj)
        {
            if (obj == null) return;

            // A two-element string array supplies section and type for the caption. An array of
            // any other length changes nothing but still triggers the refresh below.
            var data = obj as string[];
            if ((data != null))
            {
                if ((data.Length == 2))
                {
                    _sec = data[0];
                    _type = data[1];
                }
            }
            else if (obj.ToString().StartsWith("MarketPulse"))
            {
                var name = obj as string;
                if (!string.IsNullOrEmpty(name))
                {
                    var a = name.Split(new[] { "-" }, StringSplitOptions.None);
                    if (a.Length > 1)
                    {
                        // The update can arrive off the UI thread, so caption changes are
                        // marshalled through Invoke. This segment follows the same
                        // after-first-dash rule as FrmScripList.SetText.
                        this.Invoke((MethodInvoker)delegate { Parent.Text = a[1]; });
                    }
                    else
                    {
                        this.Invoke((MethodInvoker)delegate { Parent.Text = name; });
                    }
                }
            }
            this.Invoke((MethodInvoker)delegate { TableInvalidate(); });

            // For the " - Dec" type, sortforDec sets _so to -1, which orders the list ascending by
            // the current column. That direction stays until the user sorts again.
            if (_type == " - Dec")
            {
                sortforDec(_type);
            }
            
        }

        public static void addtowatch()
        {
            // This works on the live shared list, not a copy, so SymbolsSelection gets the same
            // instance the tables show.
            List<int> t = SList.ScripList;
            if (t.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }

            var dlg = new SelectWatchListDialog(true);

            if (dlg.ShowDialog() != DialogResult.OK) return;

            var s = dlg.SelectedWLName;
            // An empty watchlist name cancels silently, the same way a non-OK dialog result does.
            if (s == "") return;
            var addsymbol = new SymbolsSelection(t, s);
            addsymbol.ShowDialog();
        }

        private void sortforDec(string type)
        {
            var sorter = new Sorter();

            if (_type == " - Dec")
                _so = -1;

            sorter.InsertionSort(SList.ScripList, Compare);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSymbol", UpdateScripList);
            EventManager.Remove("UpdateScripList", UpdateScripList);

            if (LoginManager.IsOnDemandSubscribe)
            {
                // On-demand tokens registered in the constructor are released here, using the list
                // as it stands at destroy time.
                BList.RemoveTradeFnOToken(SList.ScripList);
            }
            base.OnHandleDestroyed(e);
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0) return;
            if (SList.ScripList == null || SList.ScripList.Count <= 0) return;
            if (e.Row >= SList.ScripList.Count) return;

            var t = SList.ScripList[e.Row];

            var v = Symbol.Value(SList.ScripList[e.Row], e.ID);
            // Change-percent cells are colored by sign. A leading "-" gets the down color, and
            // "0.00…" or "NA" keep the default color. Any other value gets the up color, and "%"
            // is appended: "1.25" is shown as "1.25%".
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                if (v.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else
                {
                    if (!v.StartsWith("0.00") && !v.StartsWith("NA"))
                    {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }
                }
                v += "%";
            }
            else if (e.ID == "HIGH")
            {
                v = Symbol.Value(t, "SYMBOL_HIGH");
            }
            else if (e.ID == "LOW")
            {
                v = Symbol.Value(t, "SYMBOL_LOW");
            }
            else if (e.ID == "OPEN")
            {
                v = Symbol.Value(t, "SYMBOL_OPEN");
            }

            if (e.ID.StartsWith("SYMBOL_LOW"))
            {
                v = Symbol.Value(SList.ScripList[e.Row], "SYMBOL_LOW");
            }

            if (e.ID.StartsWith("SYMBOL_HIGH"))
            {
                v = Symbol.Value(SList.ScripList[e.Row], "SYMBOL_HIGH");
            }

            if (e.ID.StartsWith("SYMBOL_OPEN"))
            {
                v = Symbol.Value(SList.ScripList[e.Row], "SYMBOL_OPEN");
            }

            if (e.ID.StartsWith("SYMBOL_TOTVAL"))
            {
                v = Symbol.Value(SList.ScripList[e.Row], "SYMBOL_TOTVAL");
                double res;
                // If parsing fails, res stays 0 and the cell shows "0". Under a culture that
                // groups with commas, "1234567.8" is shown as "1,234,568".
                double.TryParse(v, out res);
                v = res.ToString("N0");
            }

            if (e.ID.StartsWith("SYMBOL_CLOSE"))
            {
                v = Symbol.Value(SList.ScripList[e.Row], "SYMBOL_CLOSE");
            }

            if (e.ID.StartsWith("SYMBOL_AVG"))
            {
                v = Symbol.Value(SList.ScripList[e.Row], "SYMBOL_AVG");
            }

            e.CellValue = v;
        }

        private void TableInvalidate()
        {
            if (_tbl == null) return;
            // Only the unnamed layout writes the section/type caption, so named lists keep the
            // caption set from their name.
            if (string.IsNullOrEmpty(this.ScriplistIdentification))
            {
                Parent.Text = _sec + _type;
            }
            // The row count is resynchronized with the shared list on every refresh. Paint calls
            // index that list by row.
            _tbl.RowCount = SList.ScripList.Count;
            _tbl.InvalidateTable();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }

    /// <summary>
    /// Holds the one token list shared by every ScripList view and by the watchlist flow.
    /// </summary>
    public class SList
    {
        public static List<int> ScripList = new List<int>();

        public static void DisplayScripList(List<int> sc)
        {
            // The list is cleared before the null/empty check, so passing null or an empty list
            // leaves the shared list empty. Otherwise tokens are copied in the given order,
            // duplicates included.
            ScripList.Clear();
            if (sc == null || sc.Count <= 0) return;
            foreach (var t in sc)
            {
                ScripList.Add(t);
            }
        }
    }
}
