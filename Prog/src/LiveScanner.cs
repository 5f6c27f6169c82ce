using System;
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// The live scanner: one tab each for equity derivatives, commodities and currencies (each
    /// tab's scanner is made when first shown). When fireIndexChange is set, a symbol picked in
    /// any scanner is also sent to the linked chart ("ScanAndChart1").
    /// </summary>
    public class LiveScanner : UserControl
    {
        public static bool fireIndexChange;

        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly bool _fill;

        public LiveScanner(bool fireIndexChange) : this(fireIndexChange, 0)
        {
        }

        /// <summary>Opens on the scanner of this tab.</summary>
        public LiveScanner(bool fireIndexChange, int tab)
        {
            LiveScanner.fireIndexChange = fireIndexChange;
            _fill = fireIndexChange;
            _tabs.TabPages.Add(new TabPage("Derivatives") { Tag = 0 });
            _tabs.TabPages.Add(new TabPage("Commodity") { Tag = 1 });
            _tabs.TabPages.Add(new TabPage("Currency") { Tag = 2 });
            _tabs.SelectedIndexChanged += (s, e) => Fill(_tabs.SelectedTab);
            Controls.Add(_tabs);
            _tabs.SelectedIndex = tab;
            Fill(_tabs.SelectedTab);
        }

        private void Fill(TabPage page)
        {
            if (page == null || page.Controls.Count > 0) return;
            Control scanner;
            switch ((int)page.Tag)
            {
                case 0: scanner = new DerivativeScannerUC(_fill); break;
                case 1: scanner = new CommScannerUC(_fill); break;
                default: scanner = new CurrencyScannerUC(_fill); break;
            }
            scanner.Dock = DockStyle.Fill;
            page.Controls.Add(scanner);
        }
    }

    /// <summary>The live scanner window (menu F&amp;O Analysis, Live Scanner).</summary>
    public class FrmLiveScanner : WSForm
    {
        private const int WM_KEYUP = 0x101;

        public FrmLiveScanner()
        {
            Text = "Live Scanner";
        }

        /// <summary>The F&amp;O menu hands the tab to open on ({ 1 }).</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Controls.Add(new LiveScanner(false, Args is object[] a && a.Length > 0 && a[0] is int tab ? tab : 0) { Dock = DockStyle.Fill });
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
                Close();
            return base.ProcessKeyPreview(ref m);
        }
    }

    /// <summary>The trend scanner window (menu F&amp;O Analysis, Trend Scanner).</summary>
    public class FrmTrendScan : WSForm
    {
        private const int WM_KEYUP = 0x101;

        public FrmTrendScan()
        {
            Text = "Trend Scanner";
        }

        /// <summary>The F&amp;O menu hands the tab to open on ({ 2 }).</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var scanner = Args is object[] a && a.Length > 0 && a[0] is int tab ? new FrmTrendScanner(false, tab.ToString()) : new FrmTrendScanner();
            scanner.Dock = DockStyle.Fill;
            Controls.Add(scanner);
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
                Close();
            return base.ProcessKeyPreview(ref m);
        }
    }

    /// <summary>Asks for the name under which to save the current search.</summary>
    public class SaveSearchDialog : Form
    {
        private readonly TextBox _name = new TextBox { Dock = DockStyle.Top };

        public SaveSearchDialog()
        {
            Text = "Save Search";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(300, 80);
            var ok = new Button { Text = "Save", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_name);
            Controls.Add(new Label { Text = "Search name:", Dock = DockStyle.Top });
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string SearchName => _name.Text.Trim();

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && SearchName == "")
            {
                e.Cancel = true;
                _name.Focus();
            }
            base.OnFormClosing(e);
        }
    }
}
