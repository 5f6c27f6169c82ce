using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;
using Evviro;

namespace Prog
{
    /// <summary>
    /// The option chain of an underlying (FrmOption's content): one row a strike of the chosen
    /// expiry, the call's figures on the left and the put's on the right (open interest, its
    /// change, volume, last price, change). In-the-money sides are shaded; double-clicking a side
    /// opens that contract's detailed quote. The toolbar opens the options alert manager and the
    /// combo alert editor (one of each at a time), and the expiry's open interest charts.
    /// </summary>
    public class Option : WndFrame
    {
        private static readonly string[] Fields = { "SYMBOL_OI", "SYMBOL_CHANGEOI", "SYMBOL_TOTVOL", "SYMBOL_TPRICE", "SYMBOL_CHANGE" };

        private static readonly TableColumn[] Columns =
        {
            new TableColumn("CALL_SYMBOL_OI", 80, 0, true, true),
            new TableColumn("CALL_SYMBOL_CHANGEOI", 80, 1, true, true),
            new TableColumn("CALL_SYMBOL_TOTVOL", 90, 2, true, true),
            new TableColumn("CALL_SYMBOL_TPRICE", 70, 3, true, true),
            new TableColumn("CALL_SYMBOL_CHANGE", 70, 4, true, true),
            new TableColumn("STRIKE", 80, 5, true, true),
            new TableColumn("PUT_SYMBOL_TPRICE", 70, 6, true, true),
            new TableColumn("PUT_SYMBOL_CHANGE", 70, 7, true, true),
            new TableColumn("PUT_SYMBOL_TOTVOL", 90, 8, true, true),
            new TableColumn("PUT_SYMBOL_CHANGEOI", 80, 9, true, true),
            new TableColumn("PUT_SYMBOL_OI", 80, 10, true, true)
        };

        /// <summary>The underlying's name, shown in the caption.</summary>
        public string _name = "";

        /// <summary>The open combo alert editor, or null (the editor clears it when closed).</summary>
        public FrmOptionComboAlert FrmOptionComboAlert;

        /// <summary>The open options alert manager, or null (the manager clears it when closed).</summary>
        public FrmOptionsAlertManager frmOptionsAlertManager;

        private readonly Table _tbl;
        private readonly ToolStripComboBox _expiry = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
        private int _underlying;
        private List<float> _strikes = new List<float>();
        private Dictionary<string, int> _contracts = new Dictionary<string, int>();
        private List<int> _subscribed = new List<int>();

        public Option()
        {
            _tbl = new Table(TableManagers.Get(GetType().Name), Columns) { FillLastColumn = true };
            _tbl.PaintCell += PaintCell;
            _tbl.DoubleClick += OpenContract;
            AddTableControl(_tbl.Grid);

            var alerts = new ToolStripButton("Alerts");
            alerts.Click += (s, e) => ShowAlertManager();
            var combo = new ToolStripButton("Combo Alert");
            combo.Click += (s, e) => ShowComboAlert();
            var oiChart = new ToolStripButton("OI Chart");
            oiChart.Click += (s, e) => ShowChart("FrmOIChart");
            var oiChange = new ToolStripButton("OI Change");
            oiChange.Click += (s, e) => ShowChart("FrmOptionChart");
            _expiry.SelectedIndexChanged += (s, e) => LoadExpiry();
            AddToolBarItems(new ToolStripItem[] { combo, alerts, oiChange, oiChart, _expiry });

            EventManager.Add("UpdateSymbol", SymbolsUpdated);
        }

        /// <param name="underlying">the underlying's token</param>
        /// <param name="kind">1 for options (what the callers pass)</param>
        /// <param name="name">the underlying's name</param>
        public Option(int underlying, int kind, string name) : this()
        {
            _name = name ?? "";
            SymbolChanged(underlying);
        }

        /// <summary>Shows the chain of the token's underlying (a contract's token names its underlying).</summary>
        public void SymbolChanged(object obj)
        {
            if (obj == null || !int.TryParse(obj.ToString(), out int token) || token <= 0) return;
            var options = Symbols.Symbols.UnderlyingOptions(token);
            if ((options == null || options.Count == 0) && int.TryParse(Symbols.Symbols.UnderLyingToken(token), out int u) && u > 0)
                token = u;
            _underlying = token;
            if (string.IsNullOrEmpty(_name)) _name = Symbols.Symbols.Ticker(token);
            CaptionText = _name;

            _expiry.Items.Clear();
            foreach (var e in Contracts().Select(t => Symbols.Symbols.ExpDate(t)).Distinct().OrderBy(e => e))
                _expiry.Items.Add(e);
            if (_expiry.Items.Count > 0)
                _expiry.SelectedIndex = 0;
            else
                LoadExpiry();
        }

        private List<int> Contracts()
        {
            return (_underlying > 0 ? Symbols.Symbols.UnderlyingOptions(_underlying) : null) ?? new List<int>();
        }

        /// <summary>Builds the strike rows of the chosen expiry and subscribes its contracts.</summary>
        private void LoadExpiry()
        {
            string expiry = _expiry.SelectedItem as string;
            var tokens = expiry == null ? new List<int>() : Contracts().Where(t => Symbols.Symbols.ExpDate(t) == expiry).ToList();
            _contracts = new Dictionary<string, int>();
            foreach (var t in tokens)
                _contracts[Key(Strike(t), Symbols.Symbols.OPType(t))] = t;
            _strikes = tokens.Select(Strike).Distinct().OrderBy(s => s).ToList();
            Subscribe(tokens);
            _tbl.RowCount = _strikes.Count;
            _tbl.InvalidateTable();
        }

        private static float Strike(int token)
        {
            float.TryParse(Symbols.Symbols.StrikePrice(token), out float s);
            return s;
        }

        private static string Key(float strike, string type)
        {
            return strike.ToString(System.Globalization.CultureInfo.InvariantCulture) + type;
        }

        private void Subscribe(List<int> tokens)
        {
            if (_subscribed.Count > 0) _ = WL.BList.RemoveTradeFnOToken(_subscribed);
            _subscribed = tokens;
            if (tokens.Count > 0) _ = Data.DataParseSnap.AddOnDemandFnOTokens(tokens);
        }

        private void SymbolsUpdated(object obj)
        {
            if (!IsHandleCreated || IsDisposed) return;
            BeginInvoke(new MethodInvoker(() => _tbl.InvalidateTable()));
        }

        /// <summary>The call (CE) or put (PE) contract of the row, 0 when it has none.</summary>
        private int ContractOf(int row, string id)
        {
            if (row < 0 || row >= _strikes.Count) return 0;
            string type = id.StartsWith("CALL_") ? "CE" : id.StartsWith("PUT_") ? "PE" : null;
            return type != null && _contracts.TryGetValue(Key(_strikes[row], type), out int t) ? t : 0;
        }

        private void PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || e.Row >= _strikes.Count) return;
            float strike = _strikes[e.Row];
            if (e.ID == "STRIKE")
            {
                e.CellValue = strike.ToString("0.##");
                e.TextBold = true;
                return;
            }
            int token = ContractOf(e.Row, e.ID);
            if (token == 0) return;
            string field = e.ID.Substring(e.ID.IndexOf('_') + 1);
            e.CellValue = Data.Symbol.Value(token, field);
            if (field == "SYMBOL_CHANGE" || field == "SYMBOL_CHANGEOI")
                e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
            float spot = Helper.GetUnderlyingTokenPrice(_underlying);
            bool call = e.ID.StartsWith("CALL_");
            if (spot > 0 && (call ? strike < spot : strike > spot))
                e.FillColor = Color.FromArgb(255, 250, 220);
        }

        private void OpenContract(int row)
        {
            int col = _tbl.CurrentCell?.ColumnIndex ?? -1;
            int token = col < 0 ? 0 : ContractOf(row, _tbl.GetColumnID(col));
            if (token > 0 && FeatureMaster.Accepted("DETAILEDQUOTE"))
                WorkSpace.Manager.Create("FrmCTXDetailedView", token, WindowsBound.Get("FrmCTXDetailedView"));
        }

        /// <summary>Opens the open interest (FrmOIChart) or OI change (FrmOptionChart) chart of the chosen expiry.</summary>
        private void ShowChart(string window)
        {
            string expiry = _expiry.SelectedItem as string;
            if (expiry == null) return;
            var contracts = _contracts.Values.ToList();
            WorkSpace.Manager.Create(window, new object[] { _underlying, 1, _name, contracts, expiry }, WindowsBound.Get(window));
        }

        private void ShowAlertManager()
        {
            if (frmOptionsAlertManager == null || frmOptionsAlertManager.IsDisposed)
            {
                frmOptionsAlertManager = new FrmOptionsAlertManager(this);
                frmOptionsAlertManager.Show();
            }
            else
                frmOptionsAlertManager.Activate();
        }

        /// <summary>Opens the combo alert editor on the selected row's strike and the chosen expiry.</summary>
        private void ShowComboAlert()
        {
            if (FrmOptionComboAlert != null && !FrmOptionComboAlert.IsDisposed)
            {
                FrmOptionComboAlert.Activate();
                return;
            }
            int row = _tbl.SelectedRowIndex;
            string strike = row >= 0 && row < _strikes.Count ? _strikes[row].ToString("0.##") : "";
            FrmOptionComboAlert = new FrmOptionComboAlert(this, Symbols.Symbols.Ticker(_underlying), strike,
                _expiry.SelectedItem as string ?? "", Symbols.Symbols.MarketName(_underlying));
            FrmOptionComboAlert.Show();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSymbol", SymbolsUpdated);
            Subscribe(new List<int>());
            base.OnHandleDestroyed(e);
        }
    }
}
