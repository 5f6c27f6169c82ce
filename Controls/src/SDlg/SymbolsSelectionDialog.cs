using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Core;
using Symbols;

namespace SDlg
{
    /// <summary>
    /// The dialog that picks symbols from the scrip master: type part of a ticker or name, narrow
    /// by exchange, pick from the list. Picking one (Instance(true)) gives Token, Ticker,
    /// TickerName (the master's name) and ExType after OK. Picking several (Instance(false, true),
    /// or Instance(watch list name) to add to that list) ticks them: Tokens holds the ticked ones
    /// (the selected one when none is ticked) and OnScripSelectionDone, when set, runs on Add
    /// while the dialog stays open, so the caller may refuse or Close it.
    /// </summary>
    public class SymbolsSelectionDialog : WSForm
    {
        /// <summary>At most this many matches are listed; a longer text narrows them.</summary>
        public const int MaxShown = 500;

        private readonly bool _multi;
        private TextBox _txtSearch;
        private ComboBox _cboExchange;
        private ListView _lvSymbols;
        private Button _btnOk;
        private Button _btnCancel;

        public int Token { get; private set; }
        public string Ticker { get; private set; } = "";
        public string TickerName { get; private set; } = "";
        public string ExType { get; private set; } = "";
        public List<int> Tokens { get; private set; } = new List<int>();
        /// <summary>The watch list the symbols are for, when opened for one.</summary>
        public string WatchListName { get; private set; } = "";
        public Func<Task> OnScripSelectionDone { get; set; }

        protected SymbolsSelectionDialog(bool multi, string title)
        {
            _multi = multi;
            InitializeComponent();
            Text = title;
            LoadExchanges();
        }

        /// <summary>A dialog that picks one symbol (single), or ticks several.</summary>
        public static SymbolsSelectionDialog Instance(bool single)
        {
            return Instance(single, !single);
        }

        public static SymbolsSelectionDialog Instance(bool single, bool multi)
        {
            bool many = multi && !single;
            return new SymbolsSelectionDialog(many, many ? "Select Symbols" : "Select Symbol");
        }

        /// <summary>A dialog that ticks symbols to add to the watch list of that name.</summary>
        public static SymbolsSelectionDialog Instance(string watchListName)
        {
            return new SymbolsSelectionDialog(true, "Add Symbols to " + watchListName) { WatchListName = watchListName ?? "" };
        }

        /// <summary>
        /// The symbols of the master whose ticker or name holds the text (case ignored), on the
        /// exchange when one is given ("" or "All" for every one), tickers that begin with the text
        /// first, then by ticker; at most MaxShown.
        /// </summary>
        public static List<MasterSymbol> Find(IEnumerable<MasterSymbol> master, string text, string exchange)
        {
            text = (text ?? "").Trim().ToUpperInvariant();
            if (master == null || text.Length == 0) return new List<MasterSymbol>();
            bool anyExchange = string.IsNullOrEmpty(exchange) || exchange == "All";
            return master
                .Where(m => anyExchange || string.Equals(m.Exchange, exchange, StringComparison.OrdinalIgnoreCase))
                .Where(m => (m.Ticker ?? "").ToUpperInvariant().Contains(text) || (m.Name ?? "").ToUpperInvariant().Contains(text))
                .OrderBy(m => (m.Ticker ?? "").ToUpperInvariant().StartsWith(text) ? 0 : 1)
                .ThenBy(m => m.Ticker, StringComparer.OrdinalIgnoreCase)
                .Take(MaxShown)
                .ToList();
        }

        private void LoadExchanges()
        {
            _cboExchange.Items.Add("All");
            foreach (var ex in (Symbols.Symbols.AllScripsMasterTokenList ?? new List<MasterSymbol>())
                     .Select(m => m.Exchange).Where(e => !string.IsNullOrEmpty(e)).Distinct().OrderBy(e => e))
                _cboExchange.Items.Add(ex);
            _cboExchange.SelectedIndex = 0;
        }

        private void Search(object sender, EventArgs e)
        {
            _lvSymbols.BeginUpdate();
            _lvSymbols.Items.Clear();
            foreach (var m in Find(Symbols.Symbols.AllScripsMasterTokenList, _txtSearch.Text, _cboExchange.SelectedItem?.ToString()))
                _lvSymbols.Items.Add(new ListViewItem(new[] { m.Ticker, m.Name, m.Exchange }) { Tag = m.Token });
            _lvSymbols.EndUpdate();
            if (_lvSymbols.Items.Count > 0 && !_multi)
                _lvSymbols.Items[0].Selected = true;
        }

        private List<int> Picked()
        {
            var items = _multi && _lvSymbols.CheckedItems.Count > 0
                ? _lvSymbols.CheckedItems.Cast<ListViewItem>()
                : _lvSymbols.SelectedItems.Cast<ListViewItem>();
            return items.Select(i => (int)i.Tag).ToList();
        }

        private void OnOk(object sender, EventArgs e)
        {
            var picked = Picked();
            if (picked.Count == 0) return;
            Tokens = picked;
            Token = picked[0];
            Ticker = Symbols.Symbols.Ticker(Token);
            TickerName = Symbols.Symbols.Name(Token);
            ExType = Symbols.Symbols.ExType(Token);
            OnPicked();
        }

        /// <summary>What a pick does: ends the dialog with OK, or hands the ticked ones on.</summary>
        protected virtual async void OnPicked()
        {
            if (_multi && OnScripSelectionDone != null)
            {
                await OnScripSelectionDone();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnSearchKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down && _lvSymbols.Items.Count > 0)
            {
                _lvSymbols.Focus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                OnOk(sender, e);
                e.Handled = true;
            }
        }

        private void InitializeComponent()
        {
            _txtSearch = new TextBox();
            _cboExchange = new ComboBox();
            _lvSymbols = new ListView();
            _btnOk = new Button();
            _btnCancel = new Button();
            var top = new CTableLayoutPanel { ColumnCount = 2, RowCount = 1, Dock = DockStyle.Top, Height = 30 };
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            SuspendLayout();
            top.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            top.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            _txtSearch.Dock = DockStyle.Fill;
            _txtSearch.CharacterCasing = CharacterCasing.Upper;
            _txtSearch.TextChanged += Search;
            _txtSearch.KeyDown += OnSearchKeyDown;
            _cboExchange.Dock = DockStyle.Fill;
            _cboExchange.DropDownStyle = ComboBoxStyle.DropDownList;
            _cboExchange.SelectedIndexChanged += Search;
            top.Controls.Add(_txtSearch, 0, 0);
            top.Controls.Add(_cboExchange, 1, 0);
            _lvSymbols.Dock = DockStyle.Fill;
            _lvSymbols.View = View.Details;
            _lvSymbols.FullRowSelect = true;
            _lvSymbols.HideSelection = false;
            _lvSymbols.MultiSelect = false;
            _lvSymbols.CheckBoxes = _multi;
            _lvSymbols.Columns.Add("Ticker", 110);
            _lvSymbols.Columns.Add("Name", 220);
            _lvSymbols.Columns.Add("Exchange", 70);
            _lvSymbols.DoubleClick += OnOk;
            _btnOk.Text = _multi ? "Add" : "OK";
            _btnOk.Click += OnOk;
            _btnCancel.Text = "Cancel";
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.Click += (s, e) =>
            {
                if (!Modal) Close();
            };
            bottom.Controls.Add(_btnCancel);
            bottom.Controls.Add(_btnOk);
            Controls.Add(_lvSymbols);
            Controls.Add(top);
            Controls.Add(bottom);
            AcceptButton = null;
            CancelButton = _btnCancel;
            ClientSize = new Size(440, 360);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "SymbolsSelectionDialog";
            ResumeLayout(false);
        }
    }
}
