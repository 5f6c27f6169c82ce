using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Data;
using WL;

namespace Controls
{
    /// <summary>
    /// The dialog that adds symbols to a watch list: it lists the symbols a window offers (or, for
    /// an index token, the index's futures and options), all ticked, and Add puts the ticked ones
    /// not yet in the list at its end, as far as the list's limit (FeatureMaster.TotalSymbol)
    /// allows, then tells the list's open windows ("WLUpdated").
    /// </summary>
    public class SymbolsSelection : WSForm
    {
        private readonly string _wlName;
        private readonly List<int> _tokens;
        private ListView _lvSymbols;
        private CheckBox _chkAll;
        private Button _btnAdd;
        private Button _btnCancel;

        /// <summary>The tokens added by the last Add.</summary>
        public List<int> Added { get; private set; } = new List<int>();

        public SymbolsSelection(List<int> tokens, string wlName)
        {
            _wlName = wlName ?? "";
            _tokens = (tokens ?? new List<int>()).Where(t => t > 0).Distinct().ToList();
            InitializeComponent();
            Fill();
        }

        /// <summary>For an index: its futures, then its options.</summary>
        public SymbolsSelection(int idxtoken, string wlName)
            : this(Derivatives(idxtoken), wlName)
        {
        }

        public static List<int> Derivatives(int underlyingToken)
        {
            var list = new List<int>();
            list.AddRange(Symbols.Symbols.UnderlyingFutures(underlyingToken) ?? new List<int>());
            list.AddRange(Symbols.Symbols.UnderlyingOptions(underlyingToken) ?? new List<int>());
            return list;
        }

        /// <summary>
        /// Adds the tokens to the list; returns those added (the ones already there are skipped,
        /// and none after the list is full).
        /// </summary>
        public static List<int> AddToWatchList(string wlName, List<int> tokens)
        {
            var added = WList.AddWLItems(wlName, tokens, 0);
            if (added.Count > 0) _ = DataParseSnap.AddOnDemandFnOTokens(added);
            return added;
        }

        private void Fill()
        {
            Text = "Add to " + _wlName;
            _lvSymbols.BeginUpdate();
            foreach (var t in _tokens)
                _lvSymbols.Items.Add(new ListViewItem(new[] { Symbols.Symbols.Ticker(t), Symbols.Symbols.Name(t), Symbols.Symbols.MarketName(t) })
                { Tag = t, Checked = true });
            _lvSymbols.EndUpdate();
        }

        private void OnAll(object sender, EventArgs e)
        {
            foreach (ListViewItem i in _lvSymbols.Items) i.Checked = _chkAll.Checked;
        }

        private void OnAdd(object sender, EventArgs e)
        {
            var ticked = _lvSymbols.CheckedItems.Cast<ListViewItem>().Select(i => (int)i.Tag).ToList();
            if (ticked.Count == 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            var existing = WList.GetWLItems(_wlName) ?? new List<int>();
            var wanted = ticked.Where(t => !existing.Contains(t)).ToList();
            Added = AddToWatchList(_wlName, ticked);
            if (Added.Count < wanted.Count)
                ConfirmBox.Show("You can add at most " + FeatureMaster.TotalSymbol + " symbols to a watchlist; " +
                                (wanted.Count - Added.Count) + " were not added");
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            _lvSymbols = new ListView();
            _chkAll = new CheckBox();
            _btnAdd = new Button();
            _btnCancel = new Button();
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            SuspendLayout();
            _lvSymbols.Dock = DockStyle.Fill;
            _lvSymbols.View = View.Details;
            _lvSymbols.CheckBoxes = true;
            _lvSymbols.FullRowSelect = true;
            _lvSymbols.Columns.Add("Ticker", 120);
            _lvSymbols.Columns.Add("Name", 200);
            _lvSymbols.Columns.Add("Exchange", 70);
            _chkAll.Text = "All";
            _chkAll.Checked = true;
            _chkAll.AutoSize = true;
            _chkAll.CheckedChanged += OnAll;
            _btnAdd.Text = "Add";
            _btnAdd.Click += OnAdd;
            _btnCancel.Text = "Cancel";
            _btnCancel.DialogResult = DialogResult.Cancel;
            bottom.Controls.Add(_btnCancel);
            bottom.Controls.Add(_btnAdd);
            bottom.Controls.Add(_chkAll);
            Controls.Add(_lvSymbols);
            Controls.Add(bottom);
            CancelButton = _btnCancel;
            ClientSize = new Size(420, 360);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Name = "SymbolsSelection";
            ResumeLayout(false);
        }
    }
}
