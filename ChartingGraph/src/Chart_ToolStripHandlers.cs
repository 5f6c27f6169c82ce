#region using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;

using Core;
using STOCKCHARTXLib;
using ExData;

using Symbols;
using Charting.ChartData;

using Strings;


using TQData;
using AppLogs;
using SDlg;
using Data;

#endregion

namespace Charting.Graph
{
    public partial class Chart : UserControl
    {
        #region LoadSettings

        /// <summary>
        /// The saved settings line is a positional array. RSI reads fields 7 to 9 as its three
        /// integer parameters and field 10 as its selection flag, so se must hold at least 11
        /// entries whenever an RSI signal exists.
        /// </summary>
        private void GetRsiSettings(string[] se)
        {
            if (_chart.SignalDict.ContainsKey("RSI"))
            {
                // A parameter that fails to parse becomes 0 and is still passed to SetParams.
                int.TryParse(se[7], out int rP1);
                int.TryParse(se[8], out int rP2);
                int.TryParse(se[9], out int rP3);

                object[] obj = new object[] { rP1, rP2, rP3 };

                _chart.SignalDict["RSI"].SetParams(obj);
                // The default selection and the current selection are both set from the same saved
                // flag; only the text "1" counts as selected.
                _chart.SignalDict["RSI"].IsDefaultSel = _chart.SignalDict["RSI"].IsSelect = se[10] == "1";
            }
        }


        /// <summary>
        /// Stochastic uses fields 11 to 13 as its parameters and field 14 as its flag.
        /// </summary>
        private void GetStochasticSettings(string[] se)
        {
            if (_chart.SignalDict.ContainsKey("STOCHASTIC"))
            {
                int.TryParse(se[11], out int rP1);
                int.TryParse(se[12], out int rP2);
                int.TryParse(se[13], out int rP3);

                object[] obj = new object[] { rP1, rP2, rP3 };

                _chart.SignalDict["STOCHASTIC"].SetParams(obj);
                _chart.SignalDict["STOCHASTIC"].IsDefaultSel = _chart.SignalDict["STOCHASTIC"].IsSelect = se[14] == "1";
            }
        }


        /// <summary>
        /// SuperTrend uses an integer in field 15, a float in field 16 and its flag in field 17.
        /// float.TryParse follows the current culture, so a saved "2.5" may parse differently under
        /// a comma-decimal locale.
        /// </summary>
        private void GetSuperTrendEmaSettings(string[] se)
        {
            if (_chart.SignalDict.ContainsKey("SUPTREND"))
            {
                int.TryParse(se[15], out int rP1);
                float.TryParse(se[16], out float rP2);


                object[] obj = new object[] { rP1, rP2 };

                _chart.SignalDict["SUPTREND"].SetParams(obj);
                _chart.SignalDict["SUPTREND"].IsDefaultSel = _chart.SignalDict["SUPTREND"].IsSelect = se[17] == "1";
            }
        }

        /// <summary>
        /// EMA uses fields 18 and 19 as its parameters and field 20 as its flag, which makes 21 the
        /// minimum length of se.
        /// </summary>
        private void GetEmaSettings(string[] se)
        {
            if (_chart.SignalDict.ContainsKey("EMA"))
            {
                int.TryParse(se[18], out int rP1);
                int.TryParse(se[19], out int rP2);

                object[] obj = new object[] { rP1, rP2 };

                _chart.SignalDict["EMA"].SetParams(obj);
                _chart.SignalDict["EMA"].IsDefaultSel = _chart.SignalDict["EMA"].IsSelect = se[20] == "1";
            }
        }

        /// <summary>
        /// Retracement and expansion levels are read in separate try blocks, so a bad retracement
        /// entry does not stop the expansion levels from loading. Within one block, however, the
        /// first bad row abandons that row and every row after it.
        /// </summary>
        private void LoadFibonacciRetracement()
        {
            try
            {
                string fibLine = Store.Get("FibonacciRetracement");
                if (!string.IsNullOrEmpty(fibLine))
                {
                    // Rows are separated by CRLF and the fields within a row by commas. Field 0 is
                    // the enabled flag, field 2 the level value and field 3 the colour as an
                    // integer; field 1 is not read.
                    string[] rows = fibLine.Split(new string[] { "\r\n" }, StringSplitOptions.None);

                    int id = 0;
                    foreach (string s in rows)
                    {
                        string[] vals = s.Split(new string[] { "," }, StringSplitOptions.None);

                        // Rows with fewer than four fields, including the empty last row left by a
                        // trailing CRLF, are skipped.
                        if (vals.Length >= 4)
                        {
                            // Convert.ToBoolean throws on anything other than "True" or "False",
                            // ignoring case, which ends the loading of the remaining rows in this
                            // block.
                            if (Convert.ToBoolean(vals[0].Trim()))
                            {
                                double val = Convert.ToDouble(vals[2].Trim());
                                int clr = Convert.ToInt32(vals[3].Trim());

                                _fibonaccilines.Add(new FibonacciRetacementData(id, val, clr));
                                // Ids are assigned only to enabled rows, so they run from 0 upward
                                // with no gaps even when some rows are disabled.
                                id = id + 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write("FibonacciRetracement: " + ex);
            }

            try
            {
                string fibLine1 = Store.Get("FibonacciExpansion");
                if (!string.IsNullOrEmpty(fibLine1))
                {
                    string[] rows = fibLine1.Split(new string[] { "\r\n" }, StringSplitOptions.None);

                    int id = 0;
                    foreach (string s in rows)
                    {
                        string[] vals = s.Split(new string[] { "," }, StringSplitOptions.None);

                        if (vals.Length >= 4)
                        {
                            if (Convert.ToBoolean(vals[0].Trim()))
                            {
                                double val = Convert.ToDouble(vals[2].Trim());
                                int clr = Convert.ToInt32(vals[3].Trim());

                                _fibonacciexpansionlines.Add(new FibonacciRetacementData(id, val, clr));
                                id = id + 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write("FibonacciExpansion: " + ex);
            }
        }

        private void LoadChartPreferences()
        {
            try
            {
                string cprefix = Store.Get("ChartPreferences");

                if (!string.IsNullOrEmpty(cprefix))
                {
                    //Intra 1 mins, Intra 5 mins, Intra 10 mins, Intra 15 mins, Intra 30 mins, Intra 60 mins, EOD, Weekly, Monthly, IncSeriesWeight

                    string[] cp = cprefix.Split(new string[] { ",", "\t" }, StringSplitOptions.None);
                    // The interval buttons are cleared first so that only the intervals flagged in
                    // the saved preferences end up checked; without it the designer default (or the
                    // interval chosen before) would stay checked alongside the loaded one.
                    tsbtn1Min.Checked = tsbtn5Min.Checked = tsbtn10Min.Checked = tsbtn15Min.Checked = tsbtn30Min.Checked = false;
                    tsbtn60Min.Checked = tsbtnDayChart.Checked = tsbtnWeekChart.Checked = tsbtnMonthChart.Checked = false;
                    // Each position in the split list maps to a ChartPreferences value, so the
                    // order of the saved fields is significant. When several interval flags are
                    // true, the last one wins for the chart settings, but every matching button
                    // stays checked.
                    for (int i = 0; i < cp.Length; i++)
                    {
                        // A field that fails to parse leaves _selected false, so malformed or
                        // empty entries are skipped rather than raising.
                        bool.TryParse(cp[i], out bool _selected);
                        if (_selected)
                        {
                            switch (i)
                            {
                                case (int)ChartPreferences.TYPE_1_MIN:
                                    {
                                        // Intraday history depth grows with the bar size: 2 days
                                        // for 1 and 5 minutes, 10 days for 10 and 15 minutes, 20
                                        // days for 30 and 60 minutes. TimeFactor is the bar length
                                        // in seconds, so 60 here and 3600 for the hourly chart.
                                        _chart.IntraHistoryDays = 2;
                                        _chart.TimeFactor = 60;
                                        _chart.ChartType = ChartingType.Intra;
                                        tsbtn1Min.Checked = true;
                                        _selInterval = "1";

                                        break;
                                    }

                                case (int)ChartPreferences.TYPE_5_MIN:
                                    {
                                        _chart.IntraHistoryDays = 2;
                                        _chart.TimeFactor = 300;
                                        _chart.ChartType = ChartingType.Intra;
                                        tsbtn5Min.Checked = true;
                                        _selInterval = "5";

                                        break;
                                    }
                                case (int)ChartPreferences.TYPE_10_MIN:
                                    {
                                        _chart.IntraHistoryDays = 10;
                                        _chart.TimeFactor = 600;
                                        _chart.ChartType = ChartingType.Intra;
                                        tsbtn10Min.Checked = true;
                                        _selInterval = "10";
                                        break;
                                    }
                                case (int)ChartPreferences.TYPE_15_MIN:
                                    {
                                        _chart.IntraHistoryDays = 10;
                                        _chart.TimeFactor = 900;
                                        _chart.ChartType = ChartingType.Intra;
                                        _selInterval = "15";
                                        tsbtn15Min.Checked = true;
                                        break;
                                    }
                                case (int)ChartPreferences.TYPE_30_MIN:
                                    {
                                        _chart.IntraHistoryDays = 20;
                                        _chart.TimeFactor = 1800;
                                        _chart.ChartType = ChartingType.Intra;
                                        _selInterval = "30";
                                        tsbtn30Min.Checked = true;
                                        break;
                                    }
                                case (int)ChartPreferences.TYPE_60_MIN:
                                    {
                                        _chart.IntraHistoryDays = 20;
                                        _chart.TimeFactor = 3600;
                                        _chart.ChartType = ChartingType.Intra;
                                        _selInterval = "60";
                                        tsbtn60Min.Checked = true;

                                        break;
                                    }
                                case (int)ChartPreferences.TYPE_EOD:
                                    {
                                        _chart.HistoryPeriod = 0;
                                        // TimeFactorEod is the bar length in days: 1 for daily, 7
                                        // for weekly and 30 for monthly.
                                        _chart.TimeFactorEod = 1;
                                        _chart.IsHistory = true;
                                        _chart.ChartType = ChartingType.History;
                                        _selInterval = "D";
                                        tsbtnDayChart.Checked = true;
                                        break;
                                    }
                                case (int)ChartPreferences.TYPE_WEEKLY:
                                    {
                                        _chart.HistoryPeriod = 0;
                                        _chart.TimeFactorEod = 7;
                                        _chart.IsHistory = true;
                                        _chart.ChartType = ChartingType.History;
                                        _selInterval = "W";
                                        tsbtnWeekChart.Checked = true;
                                        break;
                                    }
                                case (int)ChartPreferences.TYPE_MONTHLY:
                                    {
                                        _chart.HistoryPeriod = 0;
                                        _chart.TimeFactorEod = 30;
                                        _chart.IsHistory = true;
                                        _chart.ChartType = ChartingType.History;
                                        _selInterval = "M";
                                        tsbtnMonthChart.Checked = true;
                                        break;
                                    }
                                case (int)ChartPreferences.INC_SERIES_WEIGHT_FROM_START:
                                    {
                                        // The flag is set to the opposite of what the preference
                                        // name suggests: FROM_START yields false and FROM_LAST
                                        // yields true. Keep this mapping unless every reader of
                                        // IsAggreagteFromStart is changed along with it.
                                        IsAggreagteFromStart = false;
                                        break;
                                    }
                                case (int)ChartPreferences.INC_SERIES_WEIGHT_FROM_LAST:
                                    {
                                        IsAggreagteFromStart = true;
                                        break;
                                    }
                            }
                        }
                    }

                    // The chart type that results from the loaded preferences is remembered as the
                    // previous type, so a later type change can be compared against it.
                    _oldtype = _chart.ChartType;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// An interval button: its Tag (a ChartPreferences position) becomes the only interval
        /// flagged in the saved preferences line, the other fields kept (none saved: the chart's
        /// defaults, 5 minutes and FROM_START, which keeps history bars grouped back from the last
        /// day), then the line is applied and the symbol or index loaded again. New charts open on
        /// the saved line too.
        /// </summary>
        private void OnInterval_Click(object sender, EventArgs e)
        {
            int chosen = (int)(ChartPreferences)((ToolStripItem)sender).Tag;
            string line = Store.Get("ChartPreferences");
            string[] cp = (line == "" ? "False,True,False,False,False,False,False,False,False,True,False" : line).Split(new string[] { ",", "\t" }, StringSplitOptions.None);
            for (int i = 0; i <= (int)ChartPreferences.TYPE_MONTHLY; i++)
                cp[i] = (i == chosen).ToString();
            Store.Insert("ChartPreferences", string.Join(",", cp));
            LoadChartPreferences();
            SetMarketSymbol(IsSector, _scripType, _name, Token);
        }

        private void InitChart()
        {
            _chart.Control.ThreeDStyle = false;
            _chart.Control.UpColor = System.Drawing.Color.LimeGreen;
            _chart.Control.DownColor = System.Drawing.Color.FromArgb(255, 80, 80);
            _chart.Control.CandleDownOutlineColor = System.Drawing.Color.FromArgb(255, 80, 80);
            _chart.Control.CandleUpOutlineColor = System.Drawing.Color.LimeGreen;
            _chart.Control.DisplayTitles = true;
            _chart.Control.DisplayTitleBorder = false;

            _chart.Control.HorizontalSeparators = true;
            _chart.Control.XGrid = true;
            _chart.Control.YGrid = true;
            _chart.Control.RightDrawingSpacePixels = 60;
            // The record counters are reset to an empty state before any data is loaded. The
            // 130-record display limit is also the fallback used when a symbol is changed.
            _chart.Control.VisibleRecordCount = 0;
            _chart.Control.RecordCount = 0;
            _chart.Control.FirstVisibleRecord = 1;
            _chart.Control.LastVisibleRecord = 0;

            _chart.Control.MaxDisplayRecords = 130;

            // This gives panel 1 a margin of 20.
            _chart.Control.PanelMargin((short)1, 20d);

            // ThemeChanged is called with null, so it must accept a missing sender.
            ThemeChanged(null);

            SetPriceStyleLableName(0);

            lblRemainSecs.Text = "";
        }

        private void LoadIndicators()
        {
            try
            {
                // The list is reset first, so callers see an empty list rather than stale entries
                // if the combo box is missing or loading fails.
                _indicatorList = new List<IndItem>();

                List<IndItem> iList = _chart.GetIndicatorsList();

                var objComboBox = tscIndicators.ComboBox;
                if (objComboBox == null)
                {
                    return;
                }

                // The combo box is bound to the unsorted list, while the stored _indicatorList is
                // a separately sorted copy. Item order in the combo box can therefore differ from
                // what GetIndicatorsList returns.
                objComboBox.DataSource = iList;

                _indicatorList = iList;

                _indicatorList = _indicatorList.OrderBy(o => o.IndName).ToList();

                objComboBox.DisplayMember = "IndName";
                // Setting SelectedIndex to 0 throws on an empty list; the empty catch below
                // swallows that exception.
                objComboBox.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        internal List<IndItem> GetIndicatorsList()
        {
            return _indicatorList;
        }

        private void AutoFillSymbols()
        {
            HashSet<string> ValidInstrumentNames = new HashSet<string>
              {
                    "FUTSTK",
                    "FUTIDX",
                    "FUTCUR",
                    "FUTCOM"
              };

            // A ticker is added when its series is a searchable one or its instrument is one of
            // the four future types, and its key is not already present. The key check stops Add
            // from throwing on duplicates across repeated calls.
            var tickerTokenList = Symbols.Symbols.TickerTokenList
                                    .Where(kvp =>
                                        (
                                           Symbols.Symbols.IsValidSearchSeries(Symbols.Symbols.Series(kvp.Value))
                                            || ValidInstrumentNames.Contains(Symbols.Symbols.GetInstrumentName(kvp.Value))
                                        )
                                        && _allSymList.ContainsKey(kvp.Key) == false)
                                    .ToList();

            tickerTokenList.ForEach(kvp =>
            {
                _allSymList.Add(kvp.Key, kvp.Value);
            });

            // With no new tickers and no existing symbols, there is nothing to offer for
            // autocomplete.
            if (tickerTokenList.Any() == false)
            {
                if ((_allSymList?.Count ?? 0) == 0)
                {
                    return;
                }
            }

            // Index names are merged in and the list is sorted for the autocomplete source. Each
            // call appends to that source again, so repeated calls add repeated entries.
            var strArr1 = _allSymList.Keys.Concat(SIMap.Indices())
                                            .OrderBy(s => s)
                                            .ToArray();

            txtBaseSymbol.AutoCompleteCustomSource.AddRange(strArr1);
        }

        private void txtBaseSymbol_GotFocus(object sender, EventArgs e)
        {
            // The whole text is selected on focus so that typing replaces the current symbol.
            txtBaseSymbol.SelectAll();
        }

        private void SetSymText()
        {
            try
            {
                txtBaseSymbol.Text = "-";
            }
            catch (Exception)
            {
            }
        }

        private void tscIndicators_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.tsbtnInd_Click(null, null);
            }
        }

        private void tsbtnInd_Click(object sender, EventArgs e)
        {
            var tsc = tscIndicators.ComboBox;
            if (tsc != null)
            {
                // Nothing happens if nothing is selected or the item is not an IndItem.
                if (tsc.SelectedItem is not IndItem result)
                    return;

                var iname = result.IndName;
                var ino = result.IndIndex;

                AddIndicator(iname, ino);
            }
        }

        internal void AddIndicator(string indname, int indidx)
        {
            // An empty _name means no symbol is loaded yet, and indicators need price data.
            if (string.IsNullOrEmpty(_name))
            {
                ConfirmBox.Show("Please load the symbol to apply the indicators...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }

            // Volume-based indicators are ignored for sector charts.
            if (indname.StartsWith("Volume"))
            {
                if (IsSector)
                {
                    return;
                }
            }

            _chart.IsIndApplyClick = true;

            _chart.AddIndicator(indname, indidx);
            // Adding an indicator by hand clears the active template name.
            _defaultTemplate = "";

            // Saved series widths are reapplied. When more than one stored key contains the
            // indicator name, every key that starts with it is updated, which covers indicators
            // that produce several series.
            if (_seriesWidth.Count > 0 && _seriesWidth.ContainsKey(indname))
            {
                if (_seriesWidth.Where(kv => kv.Key.Contains(indname)).Count() > 1)
                {
                    foreach (KeyValuePair<string, int> kv in _seriesWidth)
                    {
                        if (kv.Key.StartsWith(indname))
                        {
                            this._chart.Control.set_SeriesWeight(kv.Key, kv.Value);
                        }
                    }
                }
                else
                {
                    this._chart.Control.set_SeriesWeight(indname, _seriesWidth[indname]);
                }
            }
        }

        #endregion

        #region Customize Chart Options For DrawTrendLines, ExtendTrendLine and Gann Angles

        private void OnTrendLine_Click(object sender, EventArgs e)
        {
            DrawTrendLine();
        }

        internal void DrawTrendLine()
        {
            // Crosshairs are switched off while drawing so that mouse clicks go to the new
            // drawing.
            _chart.Control.CrossHairs = false;

            _chart.IsUserDrawing = true;
            timer1.Enabled = true;

            // The current time string serves as the name of the trend line object.
            _chart.Control.AddUserTrendLine(DateTime.Now.ToString());
            _chart.Control.LineColor = Core.Table.TableDefaults.ItemsColor;
        }

        private void OnExtendTrendLineFwd_Click(object sender, EventArgs e)
        {
            // The extend commands are disabled when the selected object name is one of these study
            // numbers, which are names StudiesDraw gives to studies. "2" is not in the list, so
            // that study can still be extended.
            if (new string[] { "1", "3", "4", "5", "6", "7", "8", "9", "10" }.Contains(_objectName) == false)
            {
                ExtendTrendLineRight();
            }
        }

        private void ExtendTrendLineRight()
        {
            _chart.Control.set_ExtendTrendLineRight(_objectName, true);
            _chart.UpdateChart();
        }

        private void OnExtendTrendLineBwd_Click(object sender, EventArgs e)
        {
            if (new string[] { "1", "3", "4", "5", "6", "7", "8", "9", "10" }.Contains(_objectName) == false)
            {
                ExtendTrendLineLeft();
            }
        }

        private void ExtendTrendLineLeft()
        {
            _chart.Control.set_ExtendTrendLineLeft(_objectName, true);
            _chart.UpdateChart();
        }
        #endregion

        #region OnStudy_Click
        private void OnStudy_Click(object sender, EventArgs e)
        {
            ToolStripItem miFibonacci = sender as ToolStripItem;
            if (miFibonacci == null)
            {
                return;
            }

            // The menu item Tag holds the StudyType number. A missing or non-numeric Tag makes
            // int.Parse throw.
            int studyType = int.Parse(miFibonacci.Tag?.ToString() ?? "");

            StudiesDraw(studyType);
        }

        internal void StudiesDraw(int stype)
        {
            _chart.Control.CrossHairs = false;

            _chart.IsUserDrawing = true;
            timer1.Enabled = true;

            // The study type number doubles as the object name, so a second study of the same type
            // reuses that name.
            _objectName = stype.ToString() ?? "";
            _chart.Control.DrawLineStudy((StudyType)stype, _objectName);
            _chart.Control.LineColor = Core.Table.TableDefaults.ItemsColor;
        }

        #endregion

        #region ChartingStyle, PriceStyle, OnChartStyles
        private void OnChartingStyle_Click(object sender, EventArgs e)
        {
            ToolStripItem tsBarCandle = sender as ToolStripItem;
            if (tsBarCandle == null)
            {
                return;
            }

            // The Tag holds the ChartingStyle number; a missing Tag throws here.
            _cstyle = int.Parse(tsBarCandle.Tag?.ToString() ?? "");

            ChartStyleChange(_cstyle);
        }

        private void OnPricePointFig_Click(object sender, EventArgs e)
        {
            SetPriceStyle(1);
        }

        private void OnRenko_Click(object sender, EventArgs e)
        {
            SetPriceStyle(2);
        }

        private void OnStandard_Click(object sender, EventArgs e)
        {
            SetPriceStyle(0);
        }

        internal void ChartStyleChange(int cstyle)
        {
            _selStyle = (ChartingStyle)cstyle;

            _chart.ChangeStyle(_selStyle);
        }

        #endregion

        #region SymbolSearch and Compare

        private void OnSelectSymbol_Click(object sender, EventArgs e)
        {
            // A CompareCount greater than 1 means other symbols are overlaid on the chart, and the
            // base symbol cannot be swapped then.
            if (_chart.CompareCount > 1)
            {
                ConfirmBox.Show("Cannot change the base symbol while in compare mode...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }

            var dlg = SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var tok = dlg.Token;
            // A token of 0 or less means no symbol was picked.
            if (tok > 0)
            {
                _scripType = UpdateSymType(tok, dlg.ExType);

                DoInitIntra(tok, dlg.Ticker, dlg.TickerName);
            }
        }

        public void DoInitIntra(int tk, string tkr, string name)
        {
            _isDefaultTemplateLoaded = false;

            // Changing the symbol during a load is refused, because the load would overwrite the
            // new symbol.
            if (_chartLoading || _chart.DataLoading)
            {
                ConfirmBox.Show(string.Format("Cannot change the symbol in chart to {0} while loading {1} data...\r\n\r\nPlease Drag Drop the desired symbol to chart if required...", tkr, _name), ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }

            // The outgoing symbol is removed using the same key it was added under: the token for
            // ordinary symbols, or the name for indices.
            if (this._idxNo == 0)
                this._chart.RemoveSymbolCompare(this.Token);
            else
                this._chart.RemoveSymbolCompare(this._name);

            // Sector charts keep the ticker as given. Symbols whose series is "XX" use the display
            // name instead of the ticker.
            this._name = this.IsSector ? tkr : (Symbols.Symbols.Series(tk) != "XX") ? tkr : Symbols.Symbols.DisplayName(tk);
            this.Token = tk;

            // Only entitlements above UserGold resolve index positions. For other users, _idxNo
            // and IsSector keep their previous values.
            if (LoginManager.Entitlement > FeatureMaster.UserGold)
            {
                this._idxNo = Data.Index.IndexPosition(this._name);
                this.IsSector = this._idxNo != 0;
            }

            SetSymText();

            if (!this.IsSector)
            {
                // An option type other than "XX" marks the symbol as an option.
                if (Symbols.Symbols.OPType(tk) != "XX")
                {
                    this._scripType = "OP";
                }
                else
                {
                    string exType = Symbols.Symbols.ExType(tk);

                    this._scripType = UpdateSymType(tk, exType);
                }
            }
            else
            {
                this._scripType = "CM";
            }

            this.tsbtnSnapQuote.Enabled = !this.IsSector;

            // The current zoom is kept only when more than 25 records are visible; otherwise the
            // limit falls back to 130.
            this._chart.Control.MaxDisplayRecords = this._chart.Control.VisibleRecordCount > 25 ? this._chart.Control.VisibleRecordCount : 130;

            // Intraday intervals are captioned with an "M" suffix, for example "5M". History
            // charts use "D", "W" or "M" as they are.
            if (this._chart.ChartType == ChartingType.Intra)
                this.SetText(this._selInterval + "M");
            else
                this.SetText(this._selInterval);

            this._chart.SetSymbolCompare(this.IsSector, this.Token, this._name, this._scripType, this._selStyle);
        }
        #endregion

        public void DoInitIntraIndex(int tk, string tkr, string name)
        {
            _isDefaultTemplateLoaded = false;

            if (_chartLoading || _chart.DataLoading)
            {
                ConfirmBox.Show(string.Format("Cannot change the symbol in chart to {0} while loading {1} data...\r\n\r\nPlease Drag Drop the desired symbol to chart if required...", tkr, _name), ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }

            // The outgoing index is unsubscribed and removed from the chart only for entitlements
            // above UserGold.
            if (LoginManager.Entitlement > FeatureMaster.UserGold)
            {
                TQData.Trades.RemoveToken(this._name);
                this._chart.RemoveSymbolCompare(this._name);
            }

            this._name = tkr;
            this.Token = tk;

            this._scripType = "CM";

            if (LoginManager.Entitlement > FeatureMaster.UserGold)
            {
                this._idxNo = Data.Index.IndexPosition(this._name);
                this.IsSector = this._idxNo != 0;
            }

            this.tsbtnSnapQuote.Enabled = !this.IsSector;

            SetSymText();

            // Unlike DoInitIntra, this keeps any visible count above 0 rather than above 25.
            this._chart.Control.MaxDisplayRecords = this._chart.Control.VisibleRecordCount > 0 ? this._chart.Control.VisibleRecordCount : 130;

            if (this._chart.ChartType == ChartingType.Intra)
                this.SetText(this._selInterval + "M");
            else
                this.SetText(this._selInterval);

            this._chart.SetSymbolCompare(this.IsSector, this.Token, this._name, this._scripType, this._selStyle);
        }

        private static string UpdateSymType(int tok, string exType)
        {
            // Cash symbols ("C") map to "CM". Futures map to "F" plus the month, capped at 12; for
            // example, month 3 gives "F3" and month 14 gives "F12".
            var type = (exType == "C") ? "CM" : (Symbols.Symbols.FOMonth(tok) >= 12) ? "F12" : "F" + Symbols.Symbols.FOMonth(tok);

            return type;
        }

        #region InitText

        private void InitText()
        {
            tsmiFile.Text = Strings.Strings.Get("FILE");
            tsmiChartType.Text = Strings.Strings.Get("TYPE");
            tsmiView.Text = Strings.Strings.Get("VIEW");
            tsmiStudiesMain.Text = Strings.Strings.Get("LineStudies");
            tsmiToolsMain.Text = Strings.Strings.Get("er_options");
            tsmiPrint.Text = Strings.Strings.Get("er_print");
            tsmiExit.Text = Strings.Strings.Get("er_exit");

            tsmiBarMain.Text = Strings.Strings.Get("er_stockbarcharts");
            tsmiCandleMain.Text = Strings.Strings.Get("er_candlestickcharts");
            tsmiLineChartMain.Text = Strings.Strings.Get("er_linechart");
            tsmiHLCMain.Text = Strings.Strings.Get("er_hlcchart");
            tsmiOHLCChartMain.Text = Strings.Strings.Get("er_ohlcchart");

            tsmiTrendLineMain.Text = Strings.Strings.Get("er_trendline");
            tsmiEllipseMain.Text = Strings.Strings.Get("er_ellipse");
            tsmiRectangleMain.Text = Strings.Strings.Get("er_rectangle");

            tsmiSpeedLineMain.Text = Strings.Strings.Get("er_speedlines");
            tsmiGannFan.Text = Strings.Strings.Get("er_gannfan");

            tsmiFibArcs.Text = Strings.Strings.Get("er_fibarcs");
            tsmiFibRetr.Text = Strings.Strings.Get("er_fibretr");
            tsmiFibTimeZones.Text = Strings.Strings.Get("er_fibtimezones");

            tsmiTironeLevelsMain.Text = Strings.Strings.Get("er_tironelevels");

            tsmiRaffRegr.Text = Strings.Strings.Get("er_raffregr");
            tsmiQuadLinesMain.Text = Strings.Strings.Get("er_quadlines");
            tsmiErrorChanelMain.Text = Strings.Strings.Get("er_errorchanel");

            tsmiIncSeriesWeightMain.Text = Strings.Strings.Get("er_increaseserieswidth");
            tsmiDecSeriesWeightMain.Text = Strings.Strings.Get("er_decreaseserieswidth");
            tsmiZoomOutMain.Text = Strings.Strings.Get("er_zoomout");
            tsmiZoomInMain.Text = Strings.Strings.Get("er_zoomin");
            // The selective-zoom caption is written directly in English rather than looked up, and
            // the same text is set as its tooltip.
            tsmiSelectiveZoomMain.Text = "Selective Zoom: Click inside the chart area and drag mouse and release \nDo not click outside chart panel";
            tsmidragandzoomyaxis.Text = Strings.Strings.Get("DRAGZOOMYAXIS");
            tsmiResetZoomMain.Text = Strings.Strings.Get("er_resetzoom");

            tsmiCrossHairMain.Text = Strings.Strings.Get("er_crosshair");
            tsmiDisplayTitleMain.Text = Strings.Strings.Get("er_disp_titles");
            tsmiAddAnnotionMain.Text = Strings.Strings.Get("er_addtext");

            tsbtnTrendLine.Text = Strings.Strings.Get("er_trendline");
            tsbtnDrawEllipse.Text = Strings.Strings.Get("er_ellipse");
            tsbtnDrawRectangle.Text = Strings.Strings.Get("er_rectangle");

            tsbtnSpeedLine.Text = Strings.Strings.Get("er_speedlines");
            tsbtnGannFan.Text = Strings.Strings.Get("er_gannfan");

            tsbtnFibArcs.Text = Strings.Strings.Get("er_fibarcs");
            tsbtnFibRetr.Text = Strings.Strings.Get("er_fibretr");
            tsbtnFibTimeZones.Text = Strings.Strings.Get("er_fibtimezones");

            tsbtnTironeLevels.Text = Strings.Strings.Get("er_tironelevels");

            tsbtnRaffRegr.Text = Strings.Strings.Get("er_raffregr");
            tsbtnQuadLines.Text = Strings.Strings.Get("er_quadlines");
            tsbtnErrorChanel.Text = Strings.Strings.Get("er_errorchanel");

            tsbBar.Text = Strings.Strings.Get("er_stockbarcharts");
            tsbCandle.Text = Strings.Strings.Get("er_candlestickcharts");
            tsbpp.Text = Strings.Strings.Get("POINTFIG");
            tsbrenko.Text = Strings.Strings.Get("RENKO");
            tsbStandard.Text = Strings.Strings.Get("STANDARD");
            tsbLine.Text = Strings.Strings.Get("er_linechart");
            tsbHLC.Text = Strings.Strings.Get("er_hlcchart");
            tsbOHLC.Text = Strings.Strings.Get("er_ohlcchart");
            tsbIncSeriesWeight.Text = Strings.Strings.Get("er_increaseserieswidth");
            tsbDecSeriesWeight.Text = Strings.Strings.Get("er_decreaseserieswidth");
            tsbZoomOut.Text = Strings.Strings.Get("er_zoomout");
            tsbZoomIn.Text = Strings.Strings.Get("er_zoomin");
            tsbtnZoomIn.Text = Strings.Strings.Get("er_zoomin");
            tsbtnZoomOut.Text = Strings.Strings.Get("er_zoomout");
            tsbtndragandzoomyaxis.Text = Strings.Strings.Get("DRAGZOOMYAXIS");
            tsbtnCrossHair.Text = Strings.Strings.Get("er_crosshair");

            tsbtnDisplayTitles.Text = Strings.Strings.Get("er_disp_titles");
            tsbtnAddText.Text = Strings.Strings.Get("er_addtext");
            tsbtnLastClose.Text = Strings.Strings.Get("er_lastcloseline");
            tsbtnReloadData.Text = Strings.Strings.Get("Reload_Data");
            tsbtnDelete.Text = Strings.Strings.Get("er_delete");
            tsbtnDataView.Text = Strings.Strings.Get("DATAVIEW");
            tsbtnShowRSILevels.Text = Strings.Strings.Get("SHOWRSILEVELS");
            tsbtnBaseSymbol.Text = "Select Symbol...";
            tsbtnCompareSymbol.Text = Strings.Strings.Get("er_comparedsymbol");
            tsbtnAlerts.Text = Strings.Strings.Get("SETALERT");

            tsmiGrid.Text = Strings.Strings.Get("er_grid");
            tsmiGridHorizontal.Text = tsbtnHGrid.Text = Strings.Strings.Get("er_horizontal");
            tsmiGridVertical.Text = tsbtnVGrid.Text = Strings.Strings.Get("er_vertical");

            tsmiScale.Text = Strings.Strings.Get("er_scale");

            tsmiScaleAlign.Text = Strings.Strings.Get("er_scalealignment");
            tsmiScaleLeftAlign.Text = tsbtnScaleLeftAlign.Text = Strings.Strings.Get("er_scalealignleft");
            tsmiScaleRightAlign.Text = tsbtnScaleRightAlign.Text = Strings.Strings.Get("er_scalealignright");

            tsmiScaleType.Text = Strings.Strings.Get("er_scaletype");
            tsmiSemilogScale.Text = tsbtnSemilogScale.Text = Strings.Strings.Get("er_scaletypesemilog");
            tsmiLinearScale.Text = tsbtnLinearScale.Text = Strings.Strings.Get("er_scaletypelinear");

            tsmiScalePrecision.Text = Strings.Strings.Get("er_precision");

            tsmiDisplayTitleMain.Text = tsbtnDisplayTitles.Text = Strings.Strings.Get("er_disp_titles");
            tsmiTitleBorders.Text = tsbtnTitleBorders.Text = Strings.Strings.Get("er_titleborder");
            tsmiPanelSeparators.Text = tsbtnPanelSeparator.Text = Strings.Strings.Get("er_panelseparator");

            tsmiDarvaBoxes.Text = tsbtnDarvaBoxes.Text = Strings.Strings.Get("er_darvaboxes");
            tsmiVolumePanel.Text = tsbtnVolPanel.Text = Strings.Strings.Get("er_showvolume");

            tsmiCustomizeColors.Text = tsbtnCustomizeColors.Text = Strings.Strings.Get("er_colors");

            tsbtnHL.Text = "Horizontal Line";
            tsbtnVL.Text = "Vertical Line";
            tsbtnSignals.Text = "Signals";
            tsbtnClearAll.Text = "Clear All Drawings";
            tsbtnDwldHis.Text = "Download History";

            lblTemplate.Text = "";
            lblPriceStyle.Text = "";
            SetToolTipText();
        }

        private void SetToolTipText()
        {
            // A separate ToolTip instance is created for each label; calling this again adds
            // further instances.
            var toolTip3 = new ToolTip();
            toolTip3.SetToolTip(this.lblTemplate, "Template");

            var toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.lblPriceStyle, "Price Style");

            var toolTip2 = new ToolTip();
            toolTip2.SetToolTip(this.lblRemainSecs, "Remaining Tick time");

            tsmiSelectiveZoomMain.ToolTipText = "Selective Zoom: Click inside the chart area and drag mouse and release \nDo not click outside chart panel";
        }

        #endregion
    }
}
