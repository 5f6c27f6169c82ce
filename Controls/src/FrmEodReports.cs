/*
 * Hosts an end-of-day reports view in a window that remembers its size, position and maximised or
 * minimised state between runs. It also provides static helpers that export chosen rows and
 * columns of a symbol or index table. The form restores its bounds from user settings when it
 * loads and writes them back as it closes. LinkToExcel puts tab-separated live-link formulas (DDE
 * or RTD, chosen by a login setting) on the clipboard, while CopyToExcel writes computed cell
 * values to a file the user names. Both first ask ItemsChooser for row and column selections and
 * stop when either comes back null; GetStaticValues computes one such value for a single token,
 * and the open-interest helpers sum futures open interest and compare it with the end-of-day
 * figure.
 */
using Core;
using ExData;
using Core.Table;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Symbols;
using Data;
using Controls.Properties;

namespace Controls
{
    /// <summary>
    /// Window that fills its client area with an EodReports control, closes on Escape and persists
    /// its bounds through Settings.Default.
    /// </summary>
    public class FrmEodReports : WSForm
    {
        /// <summary>
        /// Created once in the constructor and docked to fill the form.
        /// </summary>
        EodReports EOD;

        /// <summary>
        /// Win32 key-up message id; ProcessKeyPreview reacts to the release of a key, not to its
        /// press.
        /// </summary>
        const int WM_KEYUP = 0x0101;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Accepts every event source unconditionally, returning true without inspecting eventSrc.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
       }

        public FrmEodReports()
        {
            // InitializeComponent must run first: it sets a placeholder caption that the localized
            // string then replaces, and it attaches the FormClosing handler that saves the window
            // bounds.
            InitializeComponent();
            this.Text = Strings.Strings.Get("EODREPORT");
            EOD = new EodReports();
            EOD.Dock = DockStyle.Fill;
            this.Controls.Add(EOD);
        }

        /// <summary>
        /// Key preview sees keystrokes before the hosted control does, so Escape closes the form
        /// whichever child has focus; the message is still passed to the base so children keep
        /// normal key handling.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // For key messages WParam carries the virtual key code, so it compares directly
                // with the Keys enum value.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Restores the saved window state, location and size; the three branches differ only
            // in the window state they set.
            if (Settings.Default.EodReportsMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Settings.Default.EodReportsWinLocation;
                this.Size = Settings.Default.EodReportsWinSize;
            }
            else if (Settings.Default.EodReportsMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Settings.Default.EodReportsWinLocation;
                this.Size = Settings.Default.EodReportsWinSize;
            }
            else
            {
                this.Location = Settings.Default.EodReportsWinLocation;
                this.Size = Settings.Default.EodReportsWinSize;
            }

            //this location may occur in lost screen if previous setting is disconnected
            var screens = System.Windows.Forms.Screen.AllScreens;
            // Only the saved top-left point is tested against each screen's bounds. If no
            // connected screen contains it, the last pass resets the persisted settings to their
            // defaults so the next load starts from default bounds; the Location and Size already
            // assigned in this load are left unchanged. With no screens the loop body never runs.
            for (int iScreen = 0; iScreen < screens.Length; iScreen++)
            {
                if (screens[iScreen].Bounds.Contains(Settings.Default.EodReportsWinLocation))
                {
                    break;
                }
                else if (iScreen == screens.Length - 1)
                {
                    Settings.Default.Reset();
                    break;
                }
            }
        }

        /// <summary>
        /// Saves bounds for OnLoad to restore. When maximised or minimised, Location and Size
        /// describe that state, so RestoreBounds is stored instead to keep the normal-window
        /// rectangle; the two flags record which state to reapply, and at most one of them is true.
        /// </summary>
        private void FrmEodReports_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                Settings.Default.EodReportsWinLocation = this.RestoreBounds.Location;
                Settings.Default.EodReportsWinSize = this.RestoreBounds.Size;
                Settings.Default.EodReportsMaximised = true;
                Settings.Default.EodReportsMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Settings.Default.EodReportsWinLocation = this.Location;
                Settings.Default.EodReportsWinSize = this.Size;
                Settings.Default.EodReportsMaximised = false;
                Settings.Default.EodReportsMinimised = false;
            }
            else
            {
                Settings.Default.EodReportsWinLocation = this.RestoreBounds.Location;
                Settings.Default.EodReportsWinSize = this.RestoreBounds.Size;
                Settings.Default.EodReportsMaximised = false;
                Settings.Default.EodReportsMinimised = true;
            }

            // Save persists the values; without it the assignments above would last only for this
            // process.
            Settings.Default.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The FormClosing subscription made here is what triggers saving the window bounds; the
        /// caption set here is replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "FrmEodReports";
            this.Text = "FrmEodReports";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEodReports_FormClosing);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Static export helpers for table rows: clipboard link formulas, file export, and per-token
    /// computed column values.
    /// </summary>
    public class ExcelProcess
    {
        /// <summary>
        /// isSector selects index rows instead of symbol rows: a row number then maps to an index
        /// through Index.Name(row - 1), and the Exchange column is dropped. The out flag result
        /// picks between the two DDE formula styles when RTD is off.
        /// </summary>
        public static void LinkToExcel(Table tbl, RowVector rowVector, bool isSector)
        {
            int[] selRows, selCols;

            bool result = true;

            ItemsChooser.Show("LINKTOEXCEL", rowVector, tbl, isSector, out selRows, out selCols, out result);

            // A null selection means the chooser was dismissed, so nothing is copied and no
            // feature count is logged.
            if (selRows == null || selCols == null)
            {
                return;
            }

            bool isRTD = LoginManager.IsLinkXlRtd;

            string cellHeading = "";
            StringBuilder cell = new StringBuilder();
            // The heading omits tick, flag and alert columns and any feature-gated column whose
            // feature is not enabled; Exchange is also dropped for sectors. Headings are localized
            // through the string table and joined with tabs.
            foreach (int colIdx in selCols.Where(t => tbl.ColumnsList[t].ID != SymCols.SYMBOL_TICK 
                                                     && tbl.ColumnsList[t].ID != SymCols.FLAG
                                                     && tbl.ColumnsList[t].ID != SymCols.SYMBOL_ALERT))
            {
                if (isSector && tbl.ColumnsList[colIdx].ID == SymCols.Exchange)
                    continue;

                if (tbl.ColumnsList[colIdx].ID==SymCols.CombinedFutOIChg && !(FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOI")))
                    continue;

                if ((tbl.ColumnsList[colIdx].ID == SymCols.CombinedFutOIChgPer || tbl.ColumnsList[colIdx].ID == "COMBINEDFUTOICHGPER") && !(FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOIPER")))
                    continue;
                if (tbl.ColumnsList[colIdx].ID == SymCols.PerAvgVol && !(FeatureMaster.AcceptedSilent("PERAVGVOL")))
                    continue;

                cellHeading += Strings.Strings.Get(tbl.ColumnsList[colIdx].ID) + "\t";
            }

            string tmp;

            // Formula templates hold three placeholders: IsSec, ROW and COL. IsSec is replaced
            // once here by 1 for sector rows or 0 otherwise, ROW per row and COL per column. For
            // example, with RTD off, result true and symbol row 42, a column id C1 gives
            // =DARTSCRDE|C1!'42_0'.
            string rtdFormat = result ? @"=DARTSCRDE|COL!'ROW_IsSec'" : @"=DDE(""DARTSCRDE"";""COL"";""ROW_IsSec"")";
            string valFormat = "", formFormat = "";
            if (isRTD)
            {
                // With RTD on, rtdFormat goes unused; valFormat wraps the RTD call in VALUE so the
                // sheet receives a number, while formFormat keeps the raw result for text columns.
                valFormat = @"=VALUE(RTD(""DARTSCRDE.RTDServer"",,""COL"",""ROW_IsSec""))";
                formFormat = @"=RTD(""DARTSCRDE.RTDServer"",,""COL"",""ROW_IsSec"")";
                valFormat = valFormat.Replace("IsSec", isSector ? "1" : "0");
                formFormat = formFormat.Replace("IsSec", isSector ? "1" : "0");
            }
            else
            {
                rtdFormat = rtdFormat.Replace("IsSec", isSector ? "1" : "0");
            }

            // Columns whose RTD result stays text instead of being passed through VALUE. Of these,
            // only Exchange, OPTIONTYPE and SYMBOL_ISINNUM can reach the lookup, since the switch
            // below handles the others before its default branch.
            HashSet<string> valuesExclude = new HashSet<string>() { SymCols.FLAG, SymCols.Ticker, SymCols.Token, SymCols.Name, SymCols.Series, SymCols.Exchange
                                                                    ,SymCols.OPTIONTYPE,SymCols.SYMBOL_ISINNUM};
            for (int rowCount = 0; rowCount < selRows.Length; rowCount++)
            {
                string xlCellDDe, xlCellDDeForm, xlCellDDeVal;
                // Only one kind of per-row template is filled and the others stay empty. Sector
                // rows use the index name at position selRows - 1 as the ROW value, for example
                // row 5 takes the name at position 4; symbol rows use the row number itself.
                if (isRTD)
                {
                    xlCellDDe = "";
                    xlCellDDeVal = isSector ? valFormat.Replace("ROW", Index.Name(selRows[rowCount] - 1)) : valFormat.Replace("ROW", selRows[rowCount].ToString());
                    xlCellDDeForm = isSector ? formFormat.Replace("ROW", Index.Name(selRows[rowCount] - 1)) : formFormat.Replace("ROW", selRows[rowCount].ToString());
                }
                else
                {
                    xlCellDDe = isSector ? rtdFormat.Replace("ROW", Index.Name(selRows[rowCount] - 1)) : rtdFormat.Replace("ROW", selRows[rowCount].ToString());
                    xlCellDDeVal = "";
                    xlCellDDeForm = "";
                }

                string symName;
                // EOD lookup key: ticker plus series for exchange type C, otherwise name plus
                // series, scoped by the symbol's market id.
                if (Symbols.Symbols.ExType(selRows[rowCount]) == "C")
                {
                    symName = Symbols.Symbols.Ticker(selRows[rowCount]) + " " + Symbols.Symbols.Series(selRows[rowCount]);
                }
                else
                {
                    symName = Symbols.Symbols.Name(selRows[rowCount]) + " " + Symbols.Symbols.Series(selRows[rowCount]);
                }

                ExData.rsdata ret = ExData.EODDatas.Get(Symbols.Symbols.MarketID(selRows[rowCount]), symName);

                
                // Unlike the heading loop, this walks every selected column; each case that writes
                // a cell appends a tab, and continue skips the column with no tab at all.
                foreach (int colIdx in selCols)
                {
                    string columnName = tbl.ColumnsList[colIdx].ID;
                    switch (columnName)
                    {
                        case SymCols.FLAG:
                        case SymCols.SYMBOL_TICK:
                        case SymCols.SYMBOL_ALERT: continue;

                        case SymCols.Ticker:
                        case SymCols.Token:
                        case SymCols.Name:
                        case SymCols.Series:
                        {
                            // Identifier columns are written as plain current values, not live
                            // formulas; sector rows read them from the index found by name at
                            // position row.
                            int row = selRows[rowCount] - 1;
                            string cellValue = isSector ? Index.Value(Index.IndexPosition(Index.Name(row)), columnName) : Symbol.Value(selRows[rowCount], columnName);
                            cell.Append(cellValue);
                            cell.Append("\t");
                        }
                        break;
                        default:
                            string xlCell;
                            // Exchange is skipped for sectors to match the heading.
                            if (isSector && columnName == SymCols.Exchange)
                                continue;

                            if (isRTD)
                            {
                                xlCell = valuesExclude.Contains(columnName) ? xlCellDDeForm.Replace("COL", columnName) : xlCellDDeVal.Replace("COL", columnName);
                            }
                            else
                            {
                                xlCell = xlCellDDe.Replace("COL", columnName);
                            }

                            cell.Append(xlCell);
                            cell.Append("\t");
                            break;
                    }
                }
                // Each row line keeps its trailing tab before CRLF; only the heading is trimmed,
                // which removes its final tab.
                cell.Append("\r\n");
            }

            tmp = cellHeading.Trim() + "\r\n" + cell;

            // Clipboard failures are logged and swallowed; the feature use is counted even when
            // copying failed.
            try
            {
                Clipboard.Clear();
                Clipboard.SetText(tmp);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
            AppLogs.Logs.WriteFeatureCount("LINKTOEXCEL");
        }

        /// <summary>
        /// Implied volatility for option token t, priced from its underlying: the index current
        /// value when the underlying token is a listed index, a stored spot price for currency
        /// underlyings with the traded price as fallback, or the traded price otherwise. Returns 0
        /// when the underlying token is blank or any step throws, such as int.Parse on a
        /// non-numeric token.
        /// </summary>
        static double GetIv(int t)
        {
            try
            {
                string s;
                string token = Symbols.Symbols.UnderLyingToken(t);
                if (string.IsNullOrWhiteSpace(token))
                {
                    return 0;
                }

                int _undtok = int.Parse(token);
                if (ExData.IndexTokenList.IsIndexAvailable(_undtok))
                {
                    s = Index.Value(ExData.IndexTokenList.GetIndexPosition(_undtok), SymCols.INDEX_CURRENTVALUE);
                }
                else if (Symbols.Symbols.AssetClass(_undtok) == "CUR")
                {
                    s = RBIRate.CurSpotPrice.ContainsKey(_undtok) ? RBIRate.CurSpotPrice[_undtok] : Symbol.Value(_undtok, SymCols.SYMBOL_TPRICE);
                }
                else
                {
                    s = Symbol.Value(_undtok, SymCols.SYMBOL_TPRICE);
                }

                return OptionVolatility.GetOptionVolatity(t, s);
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Same selection flow as LinkToExcel, but computes each cell's value now and writes the
        /// tab-separated text to a file chosen in a save dialog; contents are tab-separated
        /// whichever extension is chosen.
        /// </summary>
        public static void CopyToExcel(Table tbl, RowVector rowVector, bool isSector)
        {
            int[] selRows, selCols;

            ItemsChooser.Show("COPYTOEXCEL", rowVector, tbl, isSector, out selRows, out selCols);

            if (selRows == null || selCols == null)
            {
                return;
            }

            SaveFileDialog saveAsCsv = new SaveFileDialog();
            // RestoreDirectory keeps the process working directory unchanged after the dialog;
            // AddExtension appends the selected filter's extension when the name has none.
            saveAsCsv.RestoreDirectory = true;
            saveAsCsv.AddExtension = true;
            saveAsCsv.Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";
            // Cancel or a blank file name ends the export without writing or logging.
            if (saveAsCsv.ShowDialog() != DialogResult.OK)
                return;
            string path = saveAsCsv.FileName;
            if (path.Trim() == "")
                return;


            string cellHeading = "";
            StringBuilder cell = new StringBuilder();
            // Shared by all cells: every switch case that reaches the common append below assigns
            // it first, so no earlier cell's value is written.
            string value = "";

            // Heading filter: skips tick and flag columns and feature-gated columns whose feature
            // is off.
            for (int selCol = 0; selCol < selCols.Length; selCol++)
            {
                if (tbl.ColumnsList[selCols[selCol]].ID == SymCols.SYMBOL_TICK || tbl.ColumnsList[selCols[selCol]].ID == SymCols.FLAG)
                    continue;

                if (tbl.ColumnsList[selCols[selCol]].ID == SymCols.CombinedFutOIChg && !(FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOI")))
                    continue;

                if ((tbl.ColumnsList[selCols[selCol]].ID == SymCols.CombinedFutOIChgPer
                    || tbl.ColumnsList[selCols[selCol]].ID == SymCols.COMBINEDFUTOICHGPER)
                    && !(FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOIPER")))
                    continue;
                if (tbl.ColumnsList[selCols[selCol]].ID == SymCols.PerAvgVol && !(FeatureMaster.AcceptedSilent("PERAVGVOL")))
                    continue;

                cellHeading += Strings.Strings.Get(tbl.ColumnsList[selCols[selCol]].ID) + "\t";
            }

            for (int rowCount = 0; rowCount < selRows.Length; rowCount++)
            {
                string symbol;

                if (Symbols.Symbols.ExType(selRows[rowCount]) == "C")
                {
                    symbol = Symbols.Symbols.Ticker(selRows[rowCount]) + " " + Symbols.Symbols.Series(selRows[rowCount]);
                }
                else
                {
                    symbol = Symbols.Symbols.Name(selRows[rowCount]) + " " + Symbols.Symbols.Series(selRows[rowCount]);
                }

                ExData.rsdata ret = ExData.EODDatas.Get(Symbols.Symbols.MarketID (selRows[rowCount]), symbol);
                for (int colCount = 0; colCount < selCols.Length; colCount++)
                {
                    string columnName = tbl.ColumnsList[selCols[colCount]].ID;
                    // Cases that set value fall through to the shared append after the switch; the
                    // default case appends its own lookup and continues to the next column, and
                    // the first group of cases skips the column without a tab.
                    switch (columnName)
                    {
                        case SymCols.FLAG:
                        case SymCols.SYMBOL_TICK:
                        case SymCols.SYMBOL_ALERT: continue;

                        case SymCols.ONE_YER_RET:
                            value = ExData.LiveScannerData.GetOYReturn(selRows[rowCount]);
                            break;

                        // For sectors the market comes from the index's market id mapped by
                        // getmarketname; for symbols it is the symbol's own market name.
                        case SymCols.Exchange:
                            int row = selRows[rowCount] - 1;
                            if (isSector)
                                value = getmarketname(Symbols.SIMap.IndexMarketID(Index.Name(row).ToUpper().Trim()));
                            else
                                value = Symbols.Symbols.MarketName(selRows[rowCount]);
                            break;

                        case SymCols.DAY_FIVE_RET:
                            value = ExData.LiveScannerData.GetD5Return(selRows[rowCount]);
                            break;

                        case SymCols.MON_ONE_RET:
                            value = ExData.LiveScannerData.GetMonth1Return(selRows[rowCount]);
                            break;

                        case SymCols.YER_TODATE_RET:
                            value = ExData.LiveScannerData.GetYTDReturn(selRows[rowCount]);
                            break;

                        // Low and high come from the EOD record found by the symbol key above,
                        // formatted with the symbol's price format.
                        case SymCols.BLBRPLOW:
                            value = ret.low.ToString(Symbols.Symbols.PriceFormatString(selRows[rowCount]));
                            break;

                        case SymCols.SBLBRPHIGH:
                            value = ret.high.ToString(Symbols.Symbols.PriceFormatString(selRows[rowCount]));
                            break;

                        case SymCols.SYMBOL_ISINNUM:
                            int mkId = Symbols.Symbols.MarketID(selRows[rowCount]);
                            string ticker = Symbols.Symbols.Ticker(selRows[rowCount]);
                            value = Symbols.Groups.GetIsinNumber(mkId, ticker);
                            break;

                        case SymCols.OPTIONTYPE:
                            value = Symbols.Symbols.OPType(selRows[rowCount]);
                            break;

                        // Computed only for option types starting with C or P and only when the
                        // IMPVOL feature is enabled, otherwise NA. A zero result from GetIv, which
                        // also signals failure, is shown as a dash.
                        case SymCols.IMPVOL:
                        case SymCols.IV:
                            if (Symbols.Symbols.OPType(selRows[rowCount]).StartsWith("C") || Symbols.Symbols.OPType(selRows[rowCount]).StartsWith("P"))
                            {
                                if (FeatureMaster.AcceptedSilent("IMPVOL"))
                                {
                                    double iv = GetIv(selRows[rowCount]);
                                    value = iv > 0 ? iv.ToString("N2") : "-";
                                }
                                else
                                {
                                    value = "NA";
                                }
                            }
                            else
                            {
                                value = "NA";
                            }
                            
                            break;

                        // Previous-day open starts from the token's own record, then is replaced
                        // by a name lookup for rows whose option type and series are both XX, or
                        // by the option lookup for CE and PE.
                        case SymCols.SYMBOL_POPEN:
                            {
                                double op = ExData.EODDatas.GetPDayOpen(selRows[rowCount]);
                                string OpType = Symbols.Symbols.OPType(selRows[rowCount]);
                                string proseries = Symbols.Symbols.Series(selRows[rowCount]);
                                int mid = Symbols.Symbols.MarketID(selRows[rowCount]);
                                if (OpType == "XX" && proseries == "XX")
                                { op = ExData.EODDatas.GetPDayOpen(Symbols.Symbols.Name(selRows[rowCount])); }
                                else if (OpType.ToUpper() == "CE" || OpType.ToUpper() == "PE")
                                {
                                    op = ExData.EODDatas.GetOptPDayOpen(Symbols.Symbols.Name(selRows[rowCount]));
                                }
                                value = op.ToString(Symbols.Symbols.PriceFormatString(selRows[rowCount]));
                                break;
                            }

                        case "5Days_Avg_Vol":
                            value = ExData.LiveScannerData.GetAvgDailyVol5(selRows[rowCount]).ToString("N0"); ;
                            break;

                        // Sector rows are mapped to the index's token so the futures on that index
                        // are summed; NA when the token has no underlying futures.
                        case SymCols.CombinedFutOI:
                            int currentUnderlyingScipUt = selRows[rowCount];
                            if (isSector)
                                currentUnderlyingScipUt = ExData.IndexTokenList.GetIdxToken(Index.Name(selRows[rowCount] - 1).ToUpper().Trim());

                            if (Symbols.Symbols.IsUnderlyingFutures(currentUnderlyingScipUt))
                            {
                                double totalOi = GetTotalTradeOI(currentUnderlyingScipUt);
                                value = totalOi.ToString("N2");
                            }
                            else
                            {
                                value = "NA";
                            }
                            break;
                        case SymCols.CombinedFutOIChg:
                            {
                                // With the feature off the column is skipped entirely, matching
                                // the heading filter.
                                if (!(FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOI")))
                                    continue;
                                int utok = selRows[rowCount];
                                if (isSector)
                                    utok = ExData.IndexTokenList.GetIdxToken(Index.Name(selRows[rowCount] - 1).ToUpper().Trim());

                                double outchange = GetCombinedOiChg(utok);
                                value = outchange.ToString("N2");
                                break;
                            }
                        case SymCols.CombinedFutOIChgPer:
                        case SymCols.COMBINEDFUTOICHGPER:
                            {
                                int utok = selRows[rowCount];
                                if (isSector)
                                    utok = ExData.IndexTokenList.GetIdxToken(Index.Name(selRows[rowCount] - 1).ToUpper().Trim());

                                double outperchange = GetCombinedOiChgPer(utok);
                                value = outperchange.ToString("N2");
                                break;
                            }
                        // Current volume as a percentage of the 5-day average daily volume. For
                        // option types CA, CE, PA and PE the current figure is (SYMBOL_AVG +
                        // strike) * SYMBOL_TOTVOL, with unparsable inputs counted as 0; other
                        // symbols use SYMBOL_TOTVOL directly. Example: a volume of 1500 against an
                        // average of 1000 gives 150.
                        case SymCols.PerAvgVol:
                            if (FeatureMaster.AcceptedSilent("PERAVGVOL"))
                            {
                                int avg = ExData.LiveScannerData.GetAvgDailyVol5(selRows[rowCount]);
                                double cur = 0;
                                string currentOp = Symbols.Symbols.OPType(selRows[rowCount]);
                                if (currentOp == "CA" || currentOp == "CE" || currentOp == "PA" || currentOp == "PE")
                                {
                                    double avval;
                                    double.TryParse(Symbol.Value(selRows[rowCount], SymCols.SYMBOL_AVG), out avval);
                                    float lotsval, toval;
                                    float.TryParse(Symbol.Value(selRows[rowCount], SymCols.SYMBOL_TOTVOL), out toval);
                                    float.TryParse(Symbols.Symbols.StrikePrice(selRows[rowCount]), out lotsval);
                                    double val = (avval + lotsval) * toval;
                                    cur = double.Parse(val.ToString());
                                }
                                else
                                {
                                    // A non-numeric volume here makes double.Parse throw, and
                                    // nothing in the loop catches it, so the export stops.
                                    cur = double.Parse(Symbol.Value(selRows[rowCount], SymCols.SYMBOL_TOTVOL).ToString());
                                }
                                // The division runs before the zero check; with avg 0 it yields
                                // infinity or NaN, which the NA assignment below then replaces.
                                double sum = (cur / avg) * 100;
                                value = sum.ToString(Symbols.Symbols.PriceFormatString(selRows[rowCount]));
                                if (avg == 0)
                                {
                                    value = "NA";
                                }
                            }
                            else
                                continue;
                            break;
                        default:
                            
                                // Any other column is read as its current display value, from the
                                // index table for sectors or from the symbol table otherwise.
                                string clmValue = isSector ? Index.Value(selRows[rowCount], columnName): Symbol.Value(selRows[rowCount], columnName);
                                cell.Append(clmValue);
                            
                            cell.Append("\t");
                            continue;
                    }
                    cell.Append(value);
                    cell.Append("\t");
                }
                cell.Append("\r\n");
            }

            string cnt = cellHeading.Trim() + "\r\n" + cell;

            try
            {
                // FileMode.Create overwrites an existing file, and Encoding.Unicode writes UTF-16
                // little-endian with a byte-order mark. Write failures are logged and the feature
                // use is still counted.
                StreamWriter sr = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode);
                using (sr)
                {
                    sr.Write(cnt);
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
            AppLogs.Logs.WriteFeatureCount("COPYTOEXCEL");
        }

        /// <summary>
        /// Maps market ids 1, 2 and 3 to their exchange codes; any other id falls back to the code
        /// for 1.
        /// </summary>
        private static string getmarketname(int idxmkid)
        {
            string idxmk = "NSE";
            switch (idxmkid)
            {
                case 1:
                    idxmk = "NSE";
                    break;
                case 2:
                    idxmk = "BSE";
                    break;
                case 3:
                    idxmk = "MCX";
                    break;
                default:
                    idxmk = "NSE";
                    break;

            }
            return idxmk;
        }

        /// <summary>
        /// Sums open interest over every futures contract on underlying tok; a null futures list
        /// gives 0. Example: two contracts with OI 100 and 250 give 350. A non-numeric OI value
        /// makes double.Parse throw to the caller.
        /// </summary>
        public static double GetTotalTradeOI(int tok)
        {
            double val = 0;
            List<int> toks = Symbols.Symbols.UnderlyingFutures(tok);

            if (toks != null)
            {
                foreach (int ele in toks)
                {
                    val += double.Parse(Symbol.Value(ele, SymCols.SYMBOL_OI));
                }
            }
            return val;
        }

        /// <summary>
        /// Change of combined futures OI from the EOD open interest for tok; both terms are 0 when
        /// tok has no underlying futures, so the result is then 0. Example: 350 now against 300
        /// gives 50.
        /// </summary>
        public static double GetCombinedOiChg(int tok)
        {
            double val = Symbols.Symbols.IsUnderlyingFutures(tok) ? GetTotalTradeOI(tok) : 0;
            double prval = Symbols.Symbols.IsUnderlyingFutures(tok) ? ExData.EODDatas.GetOpenint(tok) : 0;

            return val - prval;
        }

        /// <summary>
        /// Percentage form of GetCombinedOiChg: 50 over 300 gives about 16.67. Returns 0 when the
        /// EOD figure is not positive, so there is no division by zero.
        /// </summary>
        public static double GetCombinedOiChgPer(int tok)
        {
            double prval = Symbols.Symbols.IsUnderlyingFutures(tok) ? ExData.EODDatas.GetOpenint(tok) : 0;
            double outchange = GetCombinedOiChg(tok);

            if (prval > 0)
                return outchange / prval * 100;
            return 0;
        }

        /// <summary>
        /// Computes one derived column value for a token, following the same rules as CopyToExcel
        /// for the columns it handles; any other column id, or PerAvgVol with its feature off,
        /// returns an empty string.
        /// </summary>
        public static string GetStaticValues(string colId, int token)
        {
            string value = "";
            string symbol;

            if (Symbols.Symbols.ExType(token) == "C")
            {
                symbol = Symbols.Symbols.Ticker(token) + " " + Symbols.Symbols.Series(token);
            }
            else
            {
                symbol = Symbols.Symbols.Name(token) + " " + Symbols.Symbols.Series(token);
            }

            ExData.rsdata ret = ExData.EODDatas.Get(Symbols.Symbols.MarketID(token), symbol);
            switch (colId)
            {
                case SymCols.ONE_YER_RET:
                    value = ExData.LiveScannerData.GetOYReturn(token);
                    break;
                case SymCols.DAY_FIVE_RET:
                    value = ExData.LiveScannerData.GetD5Return(token);
                    break;

                case SymCols.MON_ONE_RET:
                    value = ExData.LiveScannerData.GetMonth1Return(token);
                    break;

                case SymCols.YER_TODATE_RET:
                    value = ExData.LiveScannerData.GetYTDReturn(token);
                    break;

                case SymCols.BLBRPLOW:
                    value = ret.low.ToString(Symbols.Symbols.PriceFormatString(token));
                    break;

                case SymCols.SBLBRPHIGH:
                    value = ret.high.ToString(Symbols.Symbols.PriceFormatString(token));
                    break;

                case SymCols.SYMBOL_ISINNUM:
                    int mkId = Symbols.Symbols.MarketID(token);
                    string ticker = Symbols.Symbols.Ticker(token);
                    value = Symbols.Groups.GetIsinNumber(mkId, ticker);
                    break;

                case SymCols.OPTIONTYPE:
                    value = Symbols.Symbols.OPType(token);
                    break;

                // Previous-day open: a name lookup when option type and series are both XX, the
                // option lookup for CE and PE, and otherwise the token's own record.
                case SymCols.SYMBOL_POPEN:
                    double op;
                    string OpType = Symbols.Symbols.OPType(token);
                    string series = Symbols.Symbols.Series(token);
                    if (OpType == "XX" && series == "XX")
                    { op = ExData.EODDatas.GetPDayOpen(Symbols.Symbols.Name(token)); }
                    else if (OpType.ToUpper() == "CE" || OpType.ToUpper() == "PE")
                    {
                        op = ExData.EODDatas.GetOptPDayOpen(Symbols.Symbols.Name(token));
                    }
                    else
                    {
                        op = ExData.EODDatas.GetPDayOpen(token);
                    }
                    value = op.ToString(Symbols.Symbols.PriceFormatString(token));
                    break;

                case "5Days_Avg_Vol":
                    value = ExData.LiveScannerData.GetAvgDailyVol5(token).ToString("N0"); ;
                    break;

                case SymCols.PerAvgVol:
                    if (FeatureMaster.AcceptedSilent("PERAVGVOL"))
                    {
                        int avg = ExData.LiveScannerData.GetAvgDailyVol5(token);
                        double cur = 0;
                        string currentOp = Symbols.Symbols.OPType(token);
                        if (currentOp == "CA" || currentOp == "CE" || currentOp == "PA" || currentOp == "PE")
                        {
                            double avval;
                            double.TryParse(Symbol.Value(token, SymCols.SYMBOL_AVG), out avval);
                            float lotsval, toval;
                            float.TryParse(Symbol.Value(token, SymCols.SYMBOL_TOTVOL), out toval);
                            float.TryParse(Symbols.Symbols.StrikePrice(token), out lotsval);
                            double val = (avval + lotsval) * toval;
                            cur = double.Parse(val.ToString());
                        }
                        else
                        {
                            cur = double.Parse(Symbol.Value(token, SymCols.SYMBOL_TOTVOL).ToString());
                        }
                        // As in CopyToExcel, a zero average yields NA after the division.
                        double sum = (cur / avg) * 100;
                        value = sum.ToString(Symbols.Symbols.PriceFormatString(token));
                        if (avg == 0)
                        {
                            value = "NA";
                        }
                    }
                    break;

            }
            return value;
        }
    }
}
