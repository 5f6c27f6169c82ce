using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Core;
using Core.Table;
using X.Pack;

namespace Controls
{
    /// <summary>The RBI rates card's "•••" button of the news flash.</summary>
    public class FrmRBIRef : HostForm
    {
        public FrmRBIRef() : base("FrmRBIRef")
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Host(new RBIRef(), "RBI Rates");
        }
    }

    /// <summary>
    /// Every RBI rate of the flash data the news flash keeps in the data folder (FlashData.txt,
    /// read as the news flash reads it: its fourth "||" section, a name and a rate a line,
    /// tab-separated), in the file's order.
    /// </summary>
    public class RBIRef : UserControl
    {
        private static readonly TableColumn[] Columns =
        {
            new TableColumn("RATE_NAME", 190, 0, true, false) { HeaderText = "Rate" },
            new TableColumn("RATE_VALUE", 90, 1, true, true) { HeaderText = "Value" },
        };

        private readonly Table _tbl;

        public RBIRef()
        {
            _tbl = new Table(TableManagers.Get(GetType().Name), Columns);
            _tbl.PaintCell += e =>
            {
                if (e.Row < 0 || e.Row >= Rows.Count) return;
                e.CellValue = e.ID == "RATE_NAME" ? Rows[e.Row].Key : Rows[e.Row].Value;
            };
            _tbl.Grid.Dock = DockStyle.Fill;
            Controls.Add(_tbl.Grid);
        }

        public List<KeyValuePair<string, string>> Rows { get; private set; } = new List<KeyValuePair<string, string>>();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Rows = Rates(LoginManager.AllUsersPath + "\\Data\\FlashData.txt");
            _tbl.RowCount = Rows.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>The rates of the flash file's RBI section; none when the file or section is missing.</summary>
        public static List<KeyValuePair<string, string>> Rates(string file)
        {
            var rates = new List<KeyValuePair<string, string>>();
            try
            {
                if (!File.Exists(file)) return rates;
                var words = Compression.Decompress(File.ReadAllBytes(file)).Split(new[] { "||\r\n" }, StringSplitOptions.None);
                if (words.Length < 4) return rates;
                rates = RatesIn(words[3]);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
            return rates;
        }

        /// <summary>The rates of an RBI section's text, a name and a rate a line, tab-separated.</summary>
        public static List<KeyValuePair<string, string>> RatesIn(string section)
        {
            var rates = new List<KeyValuePair<string, string>>();
            foreach (var line in section.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var f = line.Split('\t');
                if (f.Length >= 2 && f[0].Trim() != "")
                    rates.Add(new KeyValuePair<string, string>(f[0].Trim(), f[1].Trim()));
            }
            return rates;
        }
    }
}
