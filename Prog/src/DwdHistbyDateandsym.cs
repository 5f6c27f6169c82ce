/*
 * Provides a menu that records the chosen mode and opens the history download window, plus the
 * control that downloads history in either mode. By symbol hands a token, or an index name, to
 * Controls.DwdHistbySymbol. By date asks for a save path on the UI thread, then runs WriteDay on a
 * worker thread. WriteDay queries the history service once for each cash token, picks the day's
 * line with DayLine and writes the CSV only if at least one row was found. _busy and the disabled
 * button stop a second by-date run from starting while one is going.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>How the history download window starts: by date or by symbol.</summary>
    public enum DwdHistType
    {
        BYDATE,
        BYSYMBOL
    }

    /// <summary>
    /// The "download history" menu: By Date and By Symbol both open the history download window
    /// (FrmHistbyDateandSym), which starts on the way chosen (DType).
    /// </summary>
    public static class DwdHistbacklog
    {
        /// <summary>
        /// This static value is set by the menu just before the window is created, so it holds the
        /// last choice. It starts as BYSYMBOL.
        /// </summary>
        public static DwdHistType DType = DwdHistType.BYSYMBOL;

        public static ToolStripMenuItem MakeMenu(string id)
        {
            var menu = new CMenu(id) { Name = id };
            menu.DropDownItems.Add(Item("By Date", DwdHistType.BYDATE));
            menu.DropDownItems.Add(Item("By Symbol", DwdHistType.BYSYMBOL));
            return menu;
        }

        private static ToolStripMenuItem Item(string text, DwdHistType type)
        {
            var item = new ToolStripMenuItem(text);
            item.Click += (s, e) =>
            {
                DType = type;
                // The window is created through WorkSpace.Manager by assembly and type name, with
                // no event source, at the bounds saved under the same name.
                WorkSpace.Manager.Create("Prog", "FrmHistbyDateandSym", (IEventSource)null, WindowsBound.Get("FrmHistbyDateandSym"));
            };
            return item;
        }
    }

    /// <summary>
    /// Downloads daily history. By symbol: the history of the symbol or index typed (cboCompare
    /// says which), kept for the charts (Controls.DwdHistbySymbol). By date: the chosen day's bar
    /// of every cash symbol of the chosen market, saved as a CSV file (ticker, series, date,
    /// open, high, low, close, volume).
    /// </summary>
    public class DwdHistbyDateandsym : UserControl
    {
        public readonly RadioButton rbtnbydate = new RadioButton { Text = "By Date", AutoSize = true };
        /// <summary>
        /// By Symbol starts checked, which matches the starting enabled state of the fields: date
        /// and exchange off, symbol and compare on.
        /// </summary>
        public readonly RadioButton rbtnbysymbol = new RadioButton { Text = "By Symbol", AutoSize = true, Checked = true };
        public readonly DateTimePicker dtpcalender = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 100, Enabled = false };
        public readonly ComboBox cboExchange = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80, Enabled = false };
        public readonly TextBox txtsymbol = new TextBox { Width = 120, CharacterCasing = CharacterCasing.Upper };
        public readonly ComboBox cboCompare = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
        private readonly Button _download = new Button { Text = "Download", AutoSize = true };
        private bool _busy;

        public DwdHistbyDateandsym()
        {
            cboCompare.Items.AddRange(new object[] { "Symbol", "Index" });
            cboCompare.SelectedIndex = 0;
            // The active markets are listed by name, and the by-date download turns the chosen
            // name back into an ID with UC.GetMarketID.
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
                cboExchange.Items.Add(UC.GetMarketName(UC.GetAciveMktID(i)));
            if (cboExchange.Items.Count > 0) cboExchange.SelectedIndex = 0;

            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 3 };
            grid.Controls.Add(rbtnbydate, 0, 0);
            grid.Controls.Add(dtpcalender, 1, 0);
            grid.Controls.Add(cboExchange, 2, 0);
            grid.Controls.Add(rbtnbysymbol, 0, 1);
            grid.Controls.Add(txtsymbol, 1, 1);
            grid.Controls.Add(cboCompare, 2, 1);
            grid.Controls.Add(_download, 1, 2);
            Controls.Add(grid);

            // Only rbtnbydate is watched. Both radio buttons share a parent, so checking either
            // one unchecks the other, which also fires this event.
            rbtnbydate.CheckedChanged += (s, e) => SetMode();
            _download.Click += (s, e) => Download();
        }

        private void SetMode()
        {
            bool byDate = rbtnbydate.Checked;
            dtpcalender.Enabled = cboExchange.Enabled = byDate;
            txtsymbol.Enabled = cboCompare.Enabled = !byDate;
        }

        private void Download()
        {
            if (rbtnbydate.Checked)
                DownloadByDate();
            else
                DownloadBySymbol();
        }

        private void DownloadBySymbol()
        {
            string name = txtsymbol.Text.Trim();
            if (name == "")
            {
                ConfirmBox.Show("Please Enter Symbol/Indics");
                return;
            }
            // Index 1 is "Index": the typed text is passed as a name, together with the market ID
            // that SIMap gives for it.
            if (cboCompare.SelectedIndex == 1)
            {
                global::Controls.DwdHistbySymbol.ProcessSymbol(Symbols.SIMap.IndexMarketID(name), name);
                return;
            }
            // The ticker list is keyed by ticker, series and exchange; a plain ticker or name is
            // found through the master's names.
            int token = Symbols.Symbols.TickerTokenList.TryGetValue(name, out int t) ? t : Symbols.Symbols.scriptoken(name);
            // A token of 0 or less goes on with market ID 0 instead of a market lookup.
            global::Controls.DwdHistbySymbol.ProcessSymbol(token > 0 ? Symbols.Symbols.MarketID(token) : 0, token);
        }

        private async void DownloadByDate()
        {
            // A click while a run is going, or with no market selected, does nothing.
            if (_busy || cboExchange.SelectedItem == null) return;
            int mid = UC.GetMarketID(cboExchange.SelectedItem.ToString());
            // The date goes to the service, and into the suggested file name, in yyyyMMdd form, so
            // the suggested name is the market name, an underscore, the date and .csv.
            string date = dtpcalender.Value.ToString("yyyyMMdd");
            string path;
            using (var dlg = new SaveFileDialog { Filter = "CSV files (*.csv)|*.csv", FileName = cboExchange.SelectedItem + "_" + date + ".csv" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                path = dlg.FileName;
            }
            _busy = true;
            _download.Enabled = false;
            try
            {
                // A null list from CashTokens is treated as empty, which writes no file and
                // reports that nothing was found.
                var tokens = Symbols.Symbols.CashTokens(mid) ?? new List<int>();
                // WriteDay runs off the UI thread. The message boxes and button state stay on the
                // UI thread, because the await resumes here.
                int rows = await Task.Run(() => WriteDay(path, tokens, date));
                ConfirmBox.Show(rows > 0 ? "History saved to " + path : "Historical data not found");
            }
            catch (Exception ex)
            {
                // The exception is logged as well as shown, and the finally block still restores
                // the button.
                AppLogs.Logs.Write(ex);
                ConfirmBox.Show("History not saved: " + ex.Message);
            }
            finally
            {
                _busy = false;
                _download.Enabled = true;
                // HideStatus clears the progress text that WriteDay posted through ShowStatus,
                // whether the run succeeded or failed.
                EventManager.Invoke("HideStatus", null);
            }
        }

        /// <summary>Asks the history service for each symbol's bar of the day; returns the rows written.</summary>
        private static int WriteDay(string path, List<int> tokens, string date)
        {
            // The header matches the order of each row: ticker and series first, then the date,
            // the open, high, low and close prices, and the volume that DayLine returns.
            var sb = new StringBuilder("Ticker,Series,Date,Open,High,Low,Close,Volume\r\n");
            int rows = 0;
            for (int i = 0; i < tokens.Count; i++)
            {
                int token = tokens[i];
                // Progress is posted every 50 symbols, at 0, 50, 100 and so on. With 120 tokens,
                // the last message shows 100/120.
                if (i % 50 == 0)
                    EventManager.Invoke("ShowStatus", "Downloading history for " + date + ": " + i + "/" + tokens.Count);
                // {0} is the data server and {1} the token. {2} fills both the start and the end
                // date, so a single day's bar is asked for.
                string data = EndPointService.GetHandlerData(
                    "https://{0}/IdDataService/diDataService.aspx?cmd=hdly&bar=d&t={1}&sd={2}&ed={2}&r=1",
                    new object[] { LoginManager.DataserverIp, token, date });
                string line = DayLine(data, date);
                // A symbol with no bar that day, or an empty answer, gets no row.
                if (line == null) continue;
                sb.Append(Symbols.Symbols.Ticker(token)).Append(',').Append(Symbols.Symbols.Series(token)).Append(',')
                  .Append(line).Append("\r\n");
                rows++;
            }
            // The whole file is written at once at the end, and only when at least one row was
            // found. With no rows, no file is created and the caller reports not found.
            if (rows > 0) File.WriteAllText(path, sb.ToString());
            return rows;
        }

        /// <summary>
        /// The day's "date,open,high,low,close,volume" from the service's lines (date first,
        /// yyyyMMdd); null when the day is not among them.
        /// </summary>
        internal static string DayLine(string data, string date)
        {
            // Null or empty data returns null, the same as a day that is not present.
            if (string.IsNullOrEmpty(data)) return null;
            foreach (var l in data.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var f = l.Split(',');
                // A line needs six fields and an exact match on the trimmed date. For a line "D,
                // 10,12,9,11,500,7", where D is the date, the result is "D,10,12,9,11,500": spaces
                // are trimmed and the seventh field is dropped.
                if (f.Length >= 6 && f[0].Trim() == date)
                    return string.Join(",", f[0].Trim(), f[1].Trim(), f[2].Trim(), f[3].Trim(), f[4].Trim(), f[5].Trim());
            }
            return null;
        }
    }
}
