/*
 * Handles the events of a trend-scanner form with four result tables (bullish, bearish, others,
 * all), each backed by a list of indices into TrendProcess data. Selection, double-click and paint
 * handlers all map a table row to a list entry in reverse, so row 0 shows the last index added,
 * then look up the TrendData for that entry. UpdateLtDateTime and UpdateOi are refresh callbacks
 * that share _uCount and run the filter methods on the UI thread. The Apply button passes the
 * current tab's filter settings to TrendProcess, and AllFilterData adds new matching entries to
 * the combined list in steps, keeping its place in _allCount. CommonPaint builds the text and
 * color of every cell from the column id and the entry's condition code.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using Core;
using SDlg;
using ExData;
using Strings;
using Core.Table;
using Charting.Graph;
using Charting.ChartData;
using AppLogs;
using TQData;

namespace Prog
{
    public partial class FrmTrendScanner : WndFrame
    {
           
        /// <summary>
        /// Stores the chosen index and its name for the next Apply, without applying them.
        /// </summary>
        private void cboIndices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Orange marks that the settings have changed and are not yet applied; btnApply_Click
            // sets the button back to white.
            btnApply.BackColor = Color.Orange;
            _selInd = cboIndices.SelectedIndex;
            _selIndName = cboIndices.SelectedItem.ToString();

            // Entries whose text starts with four underscores can't be chosen, so the selection
            // moves back one item. Changing SelectedIndex raises this handler again for that item.
            if (_selIndName.StartsWith("____"))
            {
                cboIndices.SelectedIndex = _selInd - 1;
            }
        }

        /// <summary>
        /// Turns a clicked bullish row into a token and tells the rest of the application about it.
        /// </summary>
        private void tblBullish_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _bullish == null || _bullish.Count <= 0 || rowIndex >= _bullish.Count) return;
            // Rows are shown newest first, so the row is mirrored into the list: with 5 entries,
            // row 0 maps to index 4 and row 4 to index 0. The list index is kept, not the row,
            // because tblBullish_PaintCell compares with it.
            _rowselectionbull = _bullish.Count - 1 - rowIndex;
            TrendData td = TrendProcess.GetBullishData(_bullish[_rowselectionbull]);
            if (td == null) return;

            var token = td.token;

            // The symbol context menu and the table both keep the token, so later menu actions
            // work on the row that was clicked.
            _cMenuSym.selectedToken = token;
            _tblBullish.selectedToken = token;

            if (rowIndex >= 0)
            {
                // The table's own selection is cleared; the highlight comes from
                // tblBullish_PaintCell setting e.Selected from _rowselectionbull.
                _tblBullish.ClearSelection(_tblBullish);
            }

            // The token is stored as the last one selected and sent out as "SymbolChanged" before
            // anything else is raised.
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);

            // "ScanAndChart" is raised only while _fireIndexChange is set, so the other listeners
            // can be told without charting.
            if (_fireIndexChange)
            {
                EventManager.Invoke("ScanAndChart", token);
            }

        }

        /// <summary>
        /// Works like the bullish handler but uses _bearish, _rowselectionbear and the bearish
        /// lookup in TrendProcess.
        /// </summary>
        private void tblBearish_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _bearish == null || _bearish.Count <= 0 || rowIndex >= _bearish.Count) return;
            _rowselectionbear = _bearish.Count - 1 - rowIndex;
            TrendData td = TrendProcess.GetBearishData(_bearish[_rowselectionbear]);
            if (td == null) return;

            var token = td.token;

            _cMenuSym.selectedToken = token;
            _tblBearish.selectedToken = token;

            if (rowIndex >= 0)
            {
                _tblBearish.ClearSelection(_tblBearish);
            }
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);

            if (_fireIndexChange)
            {
                EventManager.Invoke("ScanAndChart", token);
            }

        }

        /// <summary>
        /// Works like the bullish handler for the others list, whose entries are read with
        /// TrendProcess.GetOIData.
        /// </summary>
        private void tblOthers_RowSelectionChanged(int rowIndex)
        {
            // Does nothing unless the tab at index 2 is showing, so selection changes in a hidden
            // table raise no events.
            if (tabCtrlTS.SelectedIndex != 2)
                return;

            if (rowIndex < 0 || _others == null || _others.Count <= 0 || rowIndex >= _others.Count) return;
            // Same reverse mapping: with 8 entries, row 2 maps to index 5.
            _rowselectionOi = _others.Count - 1 - rowIndex;
            TrendData td = TrendProcess.GetOIData(_others[_rowselectionOi]);
            if (td == null) return;

            var token = td.token;

            _cMenuSym.selectedToken = token;
            _tblOthers.selectedToken = token;

            if (rowIndex >= 0)
            {
                _tblOthers.ClearSelection(_tblOthers);
            }

            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);

            if (_fireIndexChange)
            {
                EventManager.Invoke("ScanAndChart", token);
            }
        }

        /// <summary>
        /// Works like the bullish handler for the combined list, whose entries are read with
        /// TrendProcess.GetAllTrendData.
        /// </summary>
        private void tblAll_RowSelectionChanged(int rowIndex)
        {
            // Acts only while the tab at index 3 is showing.
            if (tabCtrlTS.SelectedIndex != 3)
                return;

            if (rowIndex < 0 || _allitems == null || _allitems.Count <= 0 || rowIndex >= _allitems.Count) return;
            _rowselectionall = _allitems.Count - 1 - rowIndex;
            TrendData td = TrendProcess.GetAllTrendData(_allitems[_rowselectionall]);
            if (td == null) return;

            var token = td.token;

            _cMenuSym.selectedToken = token;
            _tblAll.selectedToken = token;

            if (rowIndex >= 0)
            {
                _tblAll.ClearSelection(_tblAll);
            }

            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);

            if (_fireIndexChange)
            {
                EventManager.Invoke("ScanAndChart", token);
            }
        }
 
        /// <summary>
        /// Finds the token of a double-clicked bullish row through the same reverse mapping and
        /// passes it to the symbol menu's double-click action. The stored selection is not changed.
        /// </summary>
        private void tblBullish_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _bullish == null || _bullish.Count <= 0 || rowIndex >= _bullish.Count) return;
            TrendData td = TrendProcess.GetBullishData(_bullish[_bullish.Count - 1 - rowIndex]);
            if (td == null) return;

            var token = td.token;
   
            _cMenuSym.DoubleClickEvent(token);
        }

        /// <summary>
        /// Bearish version of the double-click handler.
        /// </summary>
        private void tblBearish_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _bearish == null || _bearish.Count <= 0 || rowIndex >= _bearish.Count) return;
            TrendData td = TrendProcess.GetBearishData(_bearish[_bearish.Count - 1 - rowIndex]);
            if (td == null) return;

            var token = td.token;

            _cMenuSym.DoubleClickEvent(token);
        }

        /// <summary>
        /// Others version of the double-click handler; it runs whichever tab is showing.
        /// </summary>
        private void tblOthers_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _others == null || _others.Count <= 0 || rowIndex >= _others.Count) return;
            TrendData td = TrendProcess.GetOIData(_others[_others.Count - 1 - rowIndex]);
            if (td == null) return;

            var token = td.token;

            _cMenuSym.DoubleClickEvent(token);
        }

        /// <summary>
        /// Combined-list version of the double-click handler.
        /// </summary>
        private void tblAll_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _allitems == null || _allitems.Count <= 0 || rowIndex >= _allitems.Count) return;
            TrendData td = TrendProcess.GetAllTrendData(_allitems[_allitems.Count - 1 - rowIndex]);
            if (td == null) return;

            var token = td.token;

            _cMenuSym.DoubleClickEvent(token);
        }

        /// <summary>
        /// Refresh callback that reruns the bullish, bearish and combined filters for lists whose
        /// market was found active. The argument is not read.
        /// </summary>
        private void UpdateLtDateTime(Object obj)
        {
            if (_isDisposing || this.IsDisposed)
                return;
            // Only every second call goes on: with _uCount at 0 it becomes 1 and returns, and at 1
            // it is reset to 0 and the refresh runs. UpdateOi shares this counter, so calls to
            // both methods move it.
            if (_uCount != 1)
            {
                _uCount++;
                return;
            }
            else
            {
                _uCount = 0;
            }

            if (this.IsDisposed)
                return;
            // A call from another thread is sent to the UI thread with the blocking Invoke,
            // because the filter methods change table rows.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    // Checked again inside the delegate because the form may have started closing
                    // while the call waited for the UI thread.
                    if (_isDisposing || this.IsDisposed)
                        return;

                    if (_isBullActiveMarket)
                        BullishFilterData();


                    if (_isBearActiveMarket)
                        BearishFilterData();


                    if (_isAllActiveMarket)
                        AllFilterData();
                }
                ));
            }
            else
            {
                // On the UI thread already, the same three filters run directly.
                if (_isBullActiveMarket)
                    BullishFilterData();


                if (_isBearActiveMarket)
                    BearishFilterData();


                if (_isAllActiveMarket)
                    AllFilterData();
            }
        }

        /// <summary>
        /// Refresh callback for the others list and the combined list. It counts calls the same way
        /// as UpdateLtDateTime.
        /// </summary>
        private void UpdateOi(Object obj)
        {
            if (_isDisposing || this.IsDisposed)
                return;
            // Same every-second-call gate as UpdateLtDateTime, on the shared _uCount.
            if (_uCount != 1)
            {
                _uCount++;
                return;
            }
            else
            {
                _uCount = 0;
            }

            if (this.IsDisposed)
                return;
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    if (_isDisposing || this.IsDisposed)
                        return;

                    // The others list is refreshed only after its market was marked active; the
                    // combined list uses its own flag.
                    if (_isOtActiveMarket)
                        OthersFilterData();

                    if (_isAllActiveMarket)
                        AllFilterData();
                }
                ));
            }
            else
            {

                if (_isOtActiveMarket)
                    OthersFilterData();

                if (_isAllActiveMarket)
                    AllFilterData();
            }
        }

        /// <summary>
        /// Fills one cell of the bullish table from the entry that the mirrored row points to.
        /// </summary>
        private void tblBullish_PaintCell(Core.Table.PaintCellArgs e)
        {
            if (e.Row < 0 || _bullish == null || _bullish.Count <= 0 || e.Row >= _bullish.Count) return;
            int index = _bullish.Count - 1 - e.Row;

            // When TrendProcess reports fewer bullish entries than _bullish holds, the stored
            // indices can point past its data. The local list is cleared, a repaint is requested
            // and no text is written for this cell.
            if (TrendProcess.GetBullishCount() < _bullish.Count)
            {
                _bullish.Clear();
                tbBullish.Invalidate();
                return;
            }
            TrendData td = TrendProcess.GetBullishData(_bullish[index]);
            if (td == null) return;

            // This row is highlighted only when its list index equals the stored selection, so the
            // highlight stays on the same entry while newer rows are added at the top.
            e.Selected = (_rowselectionbull == index);
            CommonPaint(e, td);
        }

        /// <summary>
        /// Bearish cell painter: reverse mapping, selection from _rowselectionbear, then
        /// CommonPaint.
        /// </summary>
        private void tblBearish_PaintCell(Core.Table.PaintCellArgs e)
        {
            if (e.Row < 0 || _bearish == null || _bearish.Count <= 0 || e.Row >= _bearish.Count) return;

            int index = _bearish.Count - 1 - e.Row;
            TrendData td = TrendProcess.GetBearishData(_bearish[index]);
            if (td == null) return;

            e.Selected = (_rowselectionbear == index);
            CommonPaint(e, td);
        }

        /// <summary>
        /// Others cell painter, using GetOIData and _rowselectionOi.
        /// </summary>
        private void tblOthers_PaintCell(Core.Table.PaintCellArgs e)
        {
            if (e.Row < 0 || _others == null || _others.Count <= 0 || e.Row >= _others.Count) return;

            int index = _others.Count - 1 - e.Row;

            TrendData td = TrendProcess.GetOIData(_others[index]);
            if (td == null) return;

            e.Selected = (_rowselectionOi == index);
            CommonPaint(e, td);
        }

        /// <summary>
        /// Combined-list cell painter, using GetAllTrendData and _rowselectionall.
        /// </summary>
        private void tblAll_PaintCell(Core.Table.PaintCellArgs e)
        {
            if (e.Row < 0 || _allitems == null || _allitems.Count <= 0 || e.Row >= _allitems.Count) return;

            int index = _allitems.Count - 1 - e.Row;
            TrendData td = TrendProcess.GetAllTrendData(_allitems[index]);
            if (td == null) return;

            e.Selected = (_rowselectionall == index);
            CommonPaint(e, td);
        }

        /// <summary>
        /// Builds the text and sometimes the text color for one cell, chosen by the column id in
        /// e.ID, from the entry's token and fields. Text is gathered in str and written once at the
        /// end.
        /// </summary>
        private void CommonPaint(Core.Table.PaintCellArgs e, TrendData obj)
        {
            // A column id that matches no case, or a branch that sets no text, leaves the cell
            // empty.
            string str = "";
            switch (e.ID)
            {
                case "Exchange":
                    str = Symbols.Symbols.MarketName(obj.token);
                    break;

                case "SYMBOLNAME":
                    str = Symbols.Symbols.Name(obj.token);
                    // Symbols whose SType is "I" are shown in blue in the name column, and in the
                    // ticker column below.
                    if (Symbols.Symbols.SType(obj.token) == "I")
                    {
                        e.TextColor = System.Drawing.Color.Blue;
                    }
                    break;

                case "Ticker":
                    // For series "XX" the ticker column shows the symbol name in place of the
                    // ticker.
                    if (Symbols.Symbols.Series(obj.token) == "XX")
                    {
                        str = Symbols.Symbols.Name(obj.token);
                    }
                    else
                    {
                        str = Symbols.Symbols.Ticker(obj.token);
                    }
                    if (Symbols.Symbols.SType(obj.token) == "I")
                    {
                        e.TextColor = System.Drawing.Color.Blue;
                    }
                    break;

                // The PRICE and FUTUREPRICE columns both show ltPrice.
                case "PRICE":
                    str = obj.ltPrice;
                    break;
                case "FUTUREPRICE":
                    str = obj.ltPrice;
                    break;

                // A leading minus gives the down color and exactly "0.00%" keeps the default
                // color. Any other text, such as "1.25%", gets the up color.
                case "SYMBOL_CHANGEPC":
                    str = obj.chgPer + "%";
                    if (str.StartsWith("-"))
                    {
                        e.TextColor = TableDefaults.ChangeDownColor;
                    }
                    else if (str != "0.00%")
                    {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }
                    break;

                // Same coloring rule as the price change, applied to the OI change percentage.
                case "SYMBOL_CHANGEPCOI":
                    str = obj.oichgPer + "%";
                    if (str.StartsWith("-"))
                    {
                        e.TextColor = TableDefaults.ChangeDownColor;
                    }
                    else if (str != "0.00%")
                    {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }
                    break;

                // When _cMenuInd.isunusual returns true for the token, the value is colored, with
                // a different shade when the theme id is 1.
                case "SYMBOL_TOTVOL":
                    str = obj.totalvalue.ToString();
                    if (_cMenuInd.isunusual(obj.token) == true)
                    {
                        if (Themes.CurrentThemeId() == 1)
                        {
                            e.TextColor = System.Drawing.Color.Blue;
                        }
                        else
                        {
                            e.TextColor = System.Drawing.Color.FromArgb(0, 175, 240);
                        }
                    }
                    // Values other than "NA" are parsed and regrouped, so "1234567" shows as
                    // "1,234,567" in a culture that groups by commas. A value that doesn't parse
                    // as a long shows as "0".
                    if (str != "NA")
                    {
                        long vol = 0;
                        long.TryParse(str, out vol);
                        str = vol.ToString("N0");
                    }
                    break;
                // The trend text comes from obj.con. Several codes also use obj.price, obj.day or
                // obj.oichgPer, and many set a color that depends on the theme.
                case "TREND":

                    switch (obj.con)
                    {
                        // Codes 1 and 2 take their label from _trend and add the price, giving for
                        // example " <label> 2.50 %".
                        case 1:
                        case 2:
                            str = " " + _trend[obj.con] + " " + obj.price.ToString("N2") + " %";
                            break;
                        // With price 1.5 and day 20, this shows " Crossing 1.50 % above 20 day's
                        // MA".
                        case 7:
                            str = " Crossing " + obj.price.ToString("N2") + " % above " + obj.day.ToString() + " day's MA";
                            if (Core.Table.Themes.CurrentThemeId() == 1)
                            {
                                e.TextColor = System.Drawing.Color.FromArgb(0, 0, 160);
                            }
                            else
                            {
                                e.TextColor = System.Drawing.Color.FromArgb(118, 118, 247);
                            }
                            break;
                        case 8:
                            str = " Crossing " + obj.price.ToString("N2") + " % below " + obj.day.ToString() + " day's MA";
                            e.TextColor = System.Drawing.Color.FromArgb(255, 0, 128);
                            break;
                        // Codes 5 and 6 compare with the previous day's close; only code 5 has
                        // colors that depend on the theme.
                        case 5:
                            str = " Crossing " + obj.price.ToString("N2") + " % above P.Day’s close";
                            if (Core.Table.Themes.CurrentThemeId() == 1)
                            {
                                e.TextColor = System.Drawing.Color.FromArgb(0, 0, 255);
                            }
                            else
                            {
                                e.TextColor = System.Drawing.Color.FromArgb(84, 84, 249);
                            }
                            break;
                        case 6:
                            str = " Crossing " + obj.price.ToString("N2") + " % below P.Day’s close";
                            e.TextColor = System.Drawing.Color.FromArgb(255, 128, 0);
                            break;
                        // Codes 11 and 12 show the OI change percentage; the inner switch sets the
                        // final text and color.
                        case 11:
                        case 12:
                            if (e.ID == "SYMBOLNAME" || e.ID == "Ticker")
                            {
                                str = Symbols.Symbols.Name(int.Parse(Symbols.Symbols.UnderLyingToken(obj.token)));
                            }
                            switch (obj.con)
                            {
                                case 11:
                                    str = " Change in OI above " + obj.oichgPer + " %";
                                    if (Core.Table.Themes.CurrentThemeId() == 1)
                                    {
                                        e.TextColor = System.Drawing.Color.Blue;
                                    }
                                    else
                                    {
                                        e.TextColor = System.Drawing.Color.FromArgb(84, 84, 249);
                                    }
                                    break;
                                case 12:
                                    str = " Change in OI below " + obj.oichgPer + " %";
                                    e.TextColor = System.Drawing.Color.FromArgb(153, 76, 0);
                                    break;
                            }
                            break;
                        // Codes 13 and 14 have fixed text and use green for code 13 and red for
                        // code 14.
                        case 13:
                            str = " Crossing above open and Avg. price";
                            e.TextColor = System.Drawing.Color.Green;
                            break;
                        case 14:
                            str = " Crossing below open and Avg. price";
                            e.TextColor = System.Drawing.Color.Red;
                            break;
                        // Codes not handled above arrive here. Codes 9, 15 and 17 are resistance
                        // codes and 10, 16 and 18 are support codes, each for daily, weekly or
                        // monthly pivots, with the level taken from obj.day.
                        default:
                            // Daily resistance uses day codes 10 to 13. Any other day value leaves
                            // the text empty but still sets the up color.
                            if (obj.con == 9)
                            {
                                switch (obj.day)
                                {
                                    case 10:
                                        str = "Breached Resistance level 3 - Daily";
                                        break;
                                    case 11:
                                        str = "Breached Resistance level 2 - Daily";
                                        break;
                                    case 12:
                                        str = "Breached Resistance level 1 - Daily";
                                        break;
                                    case 13:
                                        str = "Breached Pivot Point - Daily";
                                        break;
                                }
                                e.TextColor = TableDefaults.ChangeUpColor;
                            }
                            else if (obj.con == 15)
                            {
                                // Weekly levels use day codes 20 to 22 and monthly levels, below,
                                // use 30 to 32.
                                switch (obj.day)
                                {
                                    case 20:
                                        str = "Breached Resistance level 2 - Weekly";
                                        break;
                                    case 21:
                                        str = "Breached Resistance level 1 - Weekly";
                                        break;
                                    case 22:
                                        str = "Breached Pivot Point - Weekly";
                                        break;
                                }
                                e.TextColor = TableDefaults.ChangeUpColor;
                            }
                            else if (obj.con == 17)
                            {
                                switch (obj.day)
                                {
                                    case 30:
                                        str = "Breached Resistance level 2 - Monthly";
                                        break;
                                    case 31:
                                        str = "Breached Resistance level 1 - Monthly";
                                        break;
                                    case 32:
                                        str = "Breached Pivot Point - Monthly";
                                        break;
                                }
                                e.TextColor = TableDefaults.ChangeUpColor;
                            }
                            else if (obj.con == 10)
                            {
                                // Daily support uses the same day codes 10 to 13 as daily
                                // resistance; only the wording and the color differ.
                                switch (obj.day)
                                {
                                    case 10:
                                        str = "Breached Support level 3 - Daily";
                                        break;
                                    case 11:
                                        str = "Breached Support level 2 - Daily";
                                        break;
                                    case 12:
                                        str = "Breached Support level 1 - Daily";
                                        break;
                                    case 13:
                                        str = "Breached Pivot Point - Daily";
                                        break;
                                }
                                if (Core.Table.Themes.CurrentThemeId() == 1)
                                {
                                    e.TextColor = System.Drawing.Color.FromArgb(192, 21, 133);
                                }
                                else
                                {
                                    e.TextColor = System.Drawing.Color.FromArgb(246, 0, 255);
                                }
                            }
                            else if (obj.con == 16)
                            {
                                switch (obj.day)
                                {
                                    case 20:
                                        str = "Breached Support level 2 - Weekly";
                                        break;
                                    case 21:
                                        str = "Breached Support level 1 - Weekly";
                                        break;
                                    case 22:
                                        str = "Breached Pivot Point - Weekly";
                                        break;
                                }
                                if (Core.Table.Themes.CurrentThemeId() == 1)
                                {
                                    e.TextColor = System.Drawing.Color.FromArgb(192, 21, 133);
                                }
                                else
                                {
                                    e.TextColor = System.Drawing.Color.FromArgb(246, 0, 255);
                                }
                            }
                            else if (obj.con == 18)
                            {
                                switch (obj.day)
                                {
                                    case 30:
                                        str = "Breached Support level 2 - Monthly";
                                        break;
                                    case 31:
                                        str = "Breached Support level 1 - Monthly";
                                        break;
                                    case 32:
                                        str = "Breached Pivot Point - Monthly";
                                        break;
                                }
                                if (Core.Table.Themes.CurrentThemeId() == 1)
                                {
                                    e.TextColor = System.Drawing.Color.FromArgb(192, 21, 133);
                                }
                                else
                                {
                                    e.TextColor = System.Drawing.Color.FromArgb(246, 0, 255);
                                }
                            }
                            else if (obj.con == 3)
                            {
                                // Codes 3 and 4 show only the _trend label, each with its own
                                // fixed color.
                                str = " " + _trend[obj.con];
                                e.TextColor = System.Drawing.Color.FromArgb(0, 128, 192);
                            }
                            else if (obj.con == 4)
                            {
                                str = " " + _trend[obj.con];
                                e.TextColor = System.Drawing.Color.FromArgb(200, 128, 128);
                            }
                            else
                            {
                                // Any other code shows the _trend label for that code without a
                                // color, so _trend must have an entry at every code that reaches
                                // here.
                                str = " " + _trend[obj.con];
                            }
                            break;
                    }
                    break;
                
                case "SYMBOL_TIME":
                    str = obj.time;
                    break;
            }

            // The cell is written even when str stayed empty, which clears any earlier text.
            e.CellValue = str;
        }

        /// <summary>
        /// Creates the form's tooltip component and attaches help text to the filter buttons.
        /// </summary>
        void InitializeToolTips()
        {
            toolTip1 = new ToolTip();
            // A tip appears after half a second and stays for five seconds.
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 500;

            toolTip1.SetToolTip(this.btnApply, "Apply filter criteria to scan symbols");
            toolTip1.SetToolTip(this.btnreset, "Reset all filters to default values");
            toolTip1.SetToolTip(this.btnhide, "Hide/Show the filter panel");
            toolTip1.SetToolTip(this.btnSymList, "Show symbol list");
            toolTip1.SetToolTip(this.btnAddtoWatchlist, "Add filtered results to watchlist");
        }

        /// <summary>
        /// Switches the hidden state and applies it. BullApply later copies the state to
        /// TrendProcess.Hide.
        /// </summary>
        private void btnhide_Click(object sender, EventArgs e)
        {
            _ishide = !_ishide;
            ApplyHideState(_ishide);
        }

        /// <summary>
        /// A height of 0 folds away the three condition panels. Showing them again restores fixed
        /// heights: 150 for bullish and bearish, 70 for others.
        /// </summary>
        private void ApplyHideState(bool hide)
        {
            if (hide)
            {
                tblLayPnlBullCond.Height = 0;
                tblLayPnlBearCond.Height = 0;
                tblLayPnlOTcond.Height = 0;

                btnhide.Text = "UNHIDE";
            }
            else
            {
                tblLayPnlBullCond.Height = 150;
                tblLayPnlBearCond.Height = 150;
                tblLayPnlOTcond.Height = 70;

                btnhide.Text = "HIDE";
            }
        }

        /// <summary>
        /// Applies the filters of the tab that is showing and tells listeners that the result lists
        /// have changed.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (_isDisposing || this.IsDisposed)
                return;
            if (tabCtrlTS == null)
                return;
            // Tab indices are 0 bullish, 1 bearish, 2 others and 3 all; any other index applies
            // nothing but still resets the button color.
            switch (tabCtrlTS.SelectedIndex)
            {
                case 0:
                    BullApply();
                    EventManager.Invoke("UpdateTSBUScrips", null);
                    break;

                case 1:
                    BtnBear();
                    EventManager.Invoke("UpdateTSBEScrips", null);
                    break;

                case 2:
                    BtnOthers();
                    EventManager.Invoke("UpdateTSOIScrips", null);
                    break;

                // The combined tab only reruns AllFilterData, but it raises all three update
                // events because it draws on every category.
                case 3:
                    AllFilterData();
                    EventManager.Invoke("UpdateTSBUScrips", null);
                    EventManager.Invoke("UpdateTSBEScrips", null);
                    EventManager.Invoke("UpdateTSOIScrips", null);
                    break;
            }
            // White marks that the settings shown are now applied.
            btnApply.BackColor = Color.White;
        }

        /// <summary>
        /// Adds to _allitems the indices of the new TrendProcess entries that pass the watchlist,
        /// single-event and enabled-condition checks, then resizes the combined table. It works in
        /// steps: _allCount marks how far the source has been read, so each call reads only what
        /// was added since.
        /// </summary>
        private void AllFilterData()
        {
            if (_isDisposing || this.IsDisposed) return;
            try
            {
                // Without the watchlist token sets nothing can be filtered, so the list is left as
                // it is.
                if (_wlAllTokDictionary == null)
                {
                    return;
                }
                int totalcount = TrendProcess.GetAllTrendCount();
                // An empty source resets the list, the read position and the table. The equality
                // check below then returns, because both counts are 0.
                if (totalcount == 0)
                {
                    _allitems.Clear();
                    _allCount = 0;
                    _tblAll.RowCount = 0;
                    _tblAll.InvalidateTable();
                }
                // No new entries since the last call, so there is no work to do.
                if (totalcount == _allCount)
                {
                    return;
                }
                // _allCount moves in the loop's own iterator, so entries skipped by continue are
                // counted as read and not looked at again. If an exception is thrown, the position
                // stays on the failing entry.
                for (int i = _allCount; i < totalcount; i++, _allCount++)
                {
                    TrendData obj1 = TrendProcess.GetAllTrendData(i);
                    if (obj1 != null && obj1.token > 0)
                    {
                        string stype = Symbols.Symbols.SType(obj1.token);
                        string mktname = Symbols.Symbols.MarketName(obj1.token);
                        // OI-condition entries of series "XX" are checked against watchlist set 3,
                        // matching either their own token or their underlying token.
                        if (Symbols.Symbols.Series(obj1.token) == "XX" && (obj1.con == _oih || obj1.con == _oil))
                        {
                            int UndToken = int.Parse(Symbols.Symbols.UnderLyingToken(obj1.token));
                            if (_wlAllTokDictionary.ContainsKey(3))
                            {
                                // For the selected exchange only stype "S" entries are checked;
                                // entries of other types pass. For other exchanges every such
                                // entry is checked.
                                if (mktname == _selXchName)
                                {
                                    if (stype == "S" && !_wlAllTokDictionary[3].Contains(UndToken) && !_wlAllTokDictionary[3].Contains(obj1.token))
                                        continue;
                                }
                                else
                                {
                                    if (!_wlAllTokDictionary[3].Contains(UndToken) && !_wlAllTokDictionary[3].Contains(obj1.token))
                                        continue;
                                }
                            }
                        }

                        else

                            if (_wlAllTokDictionary.ContainsKey(obj1.con % 2 == 0 ? 2 : 1))
                            {
                                // All other entries are checked against set 2 for even condition
                                // codes and set 1 for odd ones. A missing set means no watchlist
                                // check applies.
                                if (!_wlAllTokDictionary[obj1.con % 2 == 0 ? 2 : 1].Contains(obj1.token))
                                    continue;
                            }

                        // With the single-event option on, a token and condition pair already
                        // shown once is skipped.
                        if (_firstsingleevent)
                        {
                            if (CheckAllSingleEvent(obj1.token, obj1.con))
                                continue;
                        }
                        // Only condition codes held by one of these fields are added. BullApply
                        // sets a bullish field to -1 when its checkbox is clear, which keeps that
                        // code out.
                        if (obj1.con == _oh || obj1.con == _rch || obj1.con == _fph || obj1.con == _maBull || obj1.con == _resBullD || obj1.con == _bualtpao || obj1.con == _resBullW || obj1.con == _resBullM || obj1.con == _ol || obj1.con == _rcl || obj1.con == _fpl || obj1.con == _maBear || obj1.con == _supBearD || obj1.con == _bebltpao || obj1.con == _supBearW || obj1.con == _supBearM || obj1.con == _oih || obj1.con == _oil)
                        {
                            // The pair is recorded only at the point it is added, so an entry
                            // rejected by the code check stays free to appear later.
                            if (_firstsingleevent)
                                AddAllSingleEvent(obj1.token, obj1.con);
                            _allitems.Add(i);
                        }
                    }

                }
                // The row count follows the list, and the table is redrawn so the new rows appear
                // at the top.
                _tblAll.RowCount = _allitems.Count;
                _tblAll.InvalidateTable();
            }
            catch (Exception ex)
            {
                // Any failure is logged and the rows already added stay in the list.
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Tells whether a condition code was already recorded for a token in _allScanData. Each
        /// code has a field, and the answer is true when that field already holds the code.
        /// </summary>
        private bool CheckAllSingleEvent(int token, int code)
        {
            TrendScannerSingleEvent obj;
            // A token with no record in _allScanData has never been recorded, so nothing is
            // skipped for it.
            if (!_allScanData.TryGetValue(token, out obj))
                return false;
            // -1 stays for codes with no field, so those codes never count as recorded. For
            // example, token 500 with code 7 is true only after AddAllSingleEvent has stored 7 in
            // its field.
            int singlecode = -1;
            switch (code)
            {
                case 1:
                    singlecode = obj.BullOpenGapUp;
                    break;
                case 3:
                    singlecode = obj.BullPDHigh;
                    break;
                case 5:
                    singlecode = obj.BullAbovePDClose;
                    break;
                case 7:
                    singlecode = obj.BullTradeAboveDMA;
                    break;
                case 9:
                    singlecode = obj.BullResLevelDaily;
                    break;
                case 15:
                    singlecode = obj.BullResLevelweekly;
                    break;
                case 17:
                    singlecode = obj.BullResLevelMontly;
                    break;
                case 13:
                    singlecode = obj.BullAboveAverage;
                    break;
                case 2:
                    singlecode = obj.BearOpenGapDown;
                    break;
                case 4:
                    singlecode = obj.BearPDLow;
                    break;
                case 6:
                    singlecode = obj.BearBelowPDClose;
                    break;
                case 8:
                    singlecode = obj.BearTradeBelowDMA;
                    break;
                case 10:
                    singlecode = obj.BearSupLevelDaily;
                    break;
                case 16:
                    singlecode = obj.BearSupLevelweekly;
                    break;
                case 18:
                    singlecode = obj.BearSupLevelMontly;
                    break;
                case 14:
                    singlecode = obj.BearBelowAverage;
                    break;
                case 11:
                    singlecode = obj.OIAbove; 
                    break;
                case 12:
                    singlecode = obj.OIBelow;
                    break;
            }

            if (singlecode == code)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the condition code into the matching field of the token's record, which
        /// CheckAllSingleEvent reads. Tokens without a record and codes without a field are
        /// ignored.
        /// </summary>
        private void AddAllSingleEvent(int token, int code)
        {
            TrendScannerSingleEvent obj;
            if (!_allScanData.TryGetValue(token, out obj))
                return;
            switch (code)
            {
                case 1:
                    obj.BullOpenGapUp = 1;
                    break;
                case 3:
                    obj.BullPDHigh = 3;
                    break;
                case 5:
                    obj.BullAbovePDClose = 5;
                    break;
                case 7:
                    obj.BullTradeAboveDMA = 7;
                    break;
                case 9:
                    obj.BullResLevelDaily = 9;
                    break;
                case 15:
                    obj.BullResLevelweekly = 15;
                    break;
                case 17:
                    obj.BullResLevelMontly = 17;
                    break;
                case 13:
                    obj.BullAboveAverage = 13;
                    break;
                case 2:
                    obj.BearOpenGapDown = 2;
                    break;
                case 4:
                    obj.BearPDLow = 4;
                    break;
                case 6:
                    obj.BearBelowPDClose = 6;
                    break;
                case 8:
                    obj.BearTradeBelowDMA = 8;
                    break;
                case 10:
                    obj.BearSupLevelDaily = 10;
                    break;
                case 16:
                    obj.BearSupLevelweekly = 16;
                    break;
                case 18:
                    obj.BearSupLevelMontly = 18;
                    break;
                case 14:
                    obj.BearBelowAverage = 14;
                    break;
                case 11:
                    obj.OIAbove = 11;
                    break;
                case 12:
                    obj.OIBelow = 12;
                    break;
            }

        }
        /// <summary>
        /// Reads the bullish filter controls, checks their values and passes them to TrendProcess,
        /// then rebuilds the bullish list from the start. Each enabled condition sets its code
        /// field, and each disabled one sets it to -1, for use by the filter methods.
        /// </summary>
        private void BullApply()
        {
            // Errors from the last attempt are cleared so only the current problems are shown.
            epBullish.Clear();
            // Above the UserDiamond entitlement, a broker market must be active. Otherwise the
            // list is emptied, a message is shown and nothing more is applied.
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond && _selXch < UC.GetBrokerMktCount())
            {
                if (!UC.IsActiveMarket(UC.GetMarketID(_selXchName)))
                {
                    _isBullActiveMarket = false;
                    _tblBullish.RowCount = 0;
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _selXchName + " " + Strings.Strings.Get("XCH"));
                    return;
                }
                _midBull = UC.GetBrokerMktID(_selXch);
                _bullSelXch = _selXch;
                _bullSelInd = _selInd;
                _bullSelIndName = _selIndName;
                _isBullActiveMarket = true;
            }
            else if (LoginManager.Entitlement <= FeatureMaster.UserDiamond || _selXch >= UC.GetActiveMktCount())
            {
                _midBull = UC.GetBrokerMktID(_selXch);
                _bullSelXch = _selXch;
                _bullSelInd = _selInd;
                _bullSelIndName = _selIndName;
                _isBullActiveMarket = true;
            }
            else
            {
                // When neither branch matches, the market id is 0 and the stored selection and
                // active flag are left as they were.
                _midBull = 0;
            }

              
            if (chkOpenHigh.Selected)
            {
                // Each price box must be non-empty and at least 0. On the first failure the error
                // is shown and the method returns, and settings already written to TrendProcess
                // stay in place.
                if (txtOGUP.Text.Trim() == "" || txtOGUP.Price < 0)
                {
                    epBullish.SetError(this.txtOGUP, Strings.Strings.Get("VALUEGREATEREQUALZERO"));
                    return;
                }
                TrendProcess.BUGapUp = txtOGUP.Price;
                _oh = 1;

            }
            else
            {
                _oh = -1;
            }

            // Conditions without an input only switch their code between the fixed value and -1.
            if (chkRCPDHigh.Selected)
            {
                _rch = 3;
            }
            else
            {
                _rch = -1;
            }

            if (chkLtpAopavg.Selected)
            {
                _bualtpao = 13;
            }
            else
            {
                _bualtpao = -1;
            }

            if (chkPDayFPHigh.Selected)
            {
                if (txtRCAbovePDayClose.Text.Trim() == "" || txtRCAbovePDayClose.Price < 0)
                {
                    epBullish.SetError(this.txtRCAbovePDayClose, Strings.Strings.Get("VALUEGREATEREQUALZERO"));
                    return;
                }
                TrendProcess.BURCPClose = txtRCAbovePDayClose.Price;
                _fph = 5;
            }
            else
            {
                _fph = -1;
            }

            if (chkBullMA.Selected)
            {

                if (txtBullPrice.Text.Trim() == "" || txtBullPrice.Price < 0)
                {
                    epBullish.SetError(this.txtBullPrice, Strings.Strings.Get("VALUEGREATEREQUALZERO"));
                    return;
                }
                TrendProcess.BUMAPrice = txtBullPrice.Price;

                // If the selected day text doesn't parse, BUMADay gets 0.
                int day;
                int.TryParse(cboBullDays.SelectedItem.ToString(), out day);
                TrendProcess.BUMADay = day;

                _maBull = 7;
            }
            else
            {
                _maBull = -1;
            }

            // The level is read before the item list is replaced, so it can be selected again
            // after Clear.
            if (chkResLevel.Selected)
            {
                TrendProcess.BURESLevel = cboResLevel.SelectedItem.ToString();
                TrendProcess.BURESPeriod = _selResprd;
                _resBullD = _resBullW = _resBullM = -1;
                // The period character chooses the daily or weekly/monthly range of levels and
                // turns on exactly one of the three resistance codes. Any other character leaves
                // all three at -1.
                switch (_selResprd)
                {
                    case 'D':
                        cboResLevel.Items.Clear();
                        cboResLevel.Items.AddRange(_resSupRange);
                        _resBullD = 9;
                        break;

                    case 'W':
                        cboResLevel.Items.Clear();
                        cboResLevel.Items.AddRange(_WMresSupRange);
                        _resBullW = 15;
                        break;

                    case 'M':
                        cboResLevel.Items.Clear();
                        cboResLevel.Items.AddRange(_WMresSupRange);
                        _resBullM = 17;
                        break;
                }
                cboResLevel.SelectedItem = TrendProcess.BURESLevel;
            }
            else
            {
                _resBullD = _resBullW = _resBullM = -1;
            }

            // The checkbox states and chosen market and index are copied to TrendProcess before
            // SetFilterValue, which runs after all of them are set.
            TrendProcess.BUOPGAP = chkOpenHigh.Selected;
            TrendProcess.BURCPDAYHIGH = chkRCPDHigh.Selected;
            TrendProcess.BURCPDAYCLOSE = chkPDayFPHigh.Selected;
            TrendProcess.BURES = chkResLevel.Selected;
            TrendProcess.BUSelWL = _selXch;
            TrendProcess.BUSelInd = _bullSelInd;
            TrendProcess.BUSelIndname = _bullSelIndName;
            TrendProcess.BUMA = chkBullMA.Selected;
            TrendProcess.BUALOAVG = chkLtpAopavg.Selected;
            TrendProcess.Hide = _ishide;
            TrendProcess.SetFilterValue();
            // The read position, the list and the single-event data are reset so the next filter
            // pass starts from the first entry.
            _bullCount = 0;
            _bullish.Clear();
            _bullScanData.Clear();
            // The single-event option is read again from the login settings on each apply.
            _firstsingleevent = LoginManager.IsSingleTimeeventTSScanner;
            
            

            // The market and index are stored as the previous selection only when BullishData
            // returns true.
            if (BullishData())
            {
                _oldbullSelXch = _bullSelXch;
                _oldBullSelInd = _bullSelInd;
            }
            CheckBullishsingleEvent();

            // The bullish table is refilled from the emptied list using the new settings.
            BullishFilterData();
        }
    }
}
