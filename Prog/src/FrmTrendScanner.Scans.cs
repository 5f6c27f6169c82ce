/*
 * Builds the bullish, bearish and open-interest ("others") result lists of the trend scanner form,
 * and handles the keys, clicks and tab changes that drive them. Each tab's apply routine checks
 * the market, copies checkbox states and thresholds into TrendProcess, and clears the tab's row
 * list, counter and single-event records. It then loads the tab's token list from a market, an
 * index mapping or a watchlist, seeds per-token records and runs the tab's filter. Each filter
 * walks TrendProcess rows from its saved counter onward. It keeps the row indexes whose token is
 * in the tab's list and whose condition code is enabled, then sets the table's row count. When
 * single-event mode is on, each token and condition pair is listed at most once.
 */
namespace Prog;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using AppLogs;
using Core;
using Strings;
using Symbols;
using WL;

public partial class FrmTrendScanner : WndFrame
{
/// <summary>
/// Picks the bullish token source and returns the result of LoadBullTokenList. With the exchange
/// combo enabled and _bullSelXch below the broker market count, tokens come from the market id in
/// _midBull: Symbols.CashTokens for "All Markets", Symbols.CashInFO for "Underlying FnO Scrips",
/// otherwise the SIMap tokens mapped to the index name. A higher exchange index, or a disabled
/// combo, loads the watchlist named by _bullSelIndName. Exceptions are logged and give false.
/// </summary>
private bool BullishData()
    {
        try
        {
            if (cboXch.Enabled)
            {
                if (_bullSelXch < UC.GetBrokerMktCount())
                {
                    // "All Markets" counts only at index 0; the same name at another index falls
                    // through to the SIMap lookup.
                    if (_bullSelInd == 0 && _bullSelIndName == "All Markets")
                    {
                        var list = Symbols.CashTokens(_midBull);
                        return LoadBullTokenList(list);
                    }

                    if (_bullSelIndName == "Underlying FnO Scrips")
                    {
                        var list = Symbols.CashInFO(_midBull);
                        return LoadBullTokenList(list);
                    }

                    var list1 = SIMap.MappedTokensList(_midBull, _bullSelIndName);
                    return LoadBullTokenList(list1);
                }

                if (_bullSelXch >= UC.GetBrokerMktCount())
                {
                    var clist = WList.GetWLItems(_bullSelIndName);
                    return LoadBullTokenList(clist);
                }
            }
            else
            {
                var list = WList.GetWLItems(_bullSelIndName);
                return LoadBullTokenList(list);
            }

            return true;
        }
        catch (Exception ex)
        {
            Logs.Write(ex);
            return false;
        }
    }

    /// <summary>
    /// Seeds one record per bullish token with every condition slot at -1, so CheckBullSingleevent
    /// finds no code recorded yet. It runs only in single-event mode. It must follow the clearing
    /// of _bullScanData and the loading of _wlBullToks, because Dictionary.Add throws when a token
    /// key is already present and nothing here catches it.
    /// </summary>
    private void CheckBullishsingleEvent()
    {
        if (!_firstsingleevent)
        {
            return;
        }

        _wlBullToks.ForEach(tok =>
        {
            var _bullData = new TrendScannerSingleEvent(-1, -1, -1, -1, -1, -1, -1, -1);
            _bullScanData.Add(tok, _bullData);
        });
    }
    /// <summary>
    /// Bearish counterpart of the seeding above, filling _bearScanData from _wlBearToks under the
    /// same ordering needs.
    /// </summary>
    private void CheckBearishsingleEvent()
    {
        if (!_firstsingleevent)
        {
            return;
        }

        _wlBearToks.ForEach(tok =>
        {
            var _bearData = new Trendscannerbearishsingle(-1, -1, -1, -1, -1, -1, -1, -1);
            _bearScanData.Add(tok, _bearData);
        });
    }
    /// <summary>
    /// Seeds other-tab records keyed by the listed tokens. OthersFilterData looks records up by
    /// underlying token, so a row whose underlying is not one of these keys gets no once-only
    /// tracking.
    /// </summary>
    private void CheckOthersingleEvent()
    {
        if (!_firstsingleevent)
        {
            return;
        }

        _wlOtToks.ForEach(tok =>
        {
            var _bearData = new TrendScannerSingleEvent(-1, -1);
            _otherScanData.Add(tok, _bearData);
        });
    }
    
    /// <summary>
    /// Each threshold box turns the apply button orange, marking an unapplied change that SelectTab
    /// turns white again, then passes the key to the shared numeric filter.
    /// </summary>
    private void txtOGUP_KeyPress(object sender, KeyPressEventArgs e)
    {
        btnApply.BackColor = Color.Orange;
        TextBoxplusMinuscontrol(sender, e);
    }

    private void txtRCAbovePDayClose_KeyPress(object sender, KeyPressEventArgs e)
    {
        btnApply.BackColor = Color.Orange;
        TextBoxplusMinuscontrol(sender, e);
    }

    private void txtBullPrice_KeyPress(object sender, KeyPressEventArgs e)
    {
        btnApply.BackColor = Color.Orange;
        TextBoxplusMinuscontrol(sender, e);
    }

    /// <summary>
    /// Lets through only control keys, digits, '.' and '-'; setting Handled keeps any other
    /// character out of the box. A second '.' is refused by searching the whole text, so "12.5"
    /// blocks another dot even while the existing dot is selected. A '-' is accepted only with the
    /// caret at position 0.
    /// </summary>
    private static void TextBoxplusMinuscontrol(object? sender, KeyPressEventArgs e)
    {
        if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
        {
            e.Handled = true;
        }

        if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
        {
            e.Handled = true;
        }

        if (e.KeyChar == '-' && (sender as TextBox).SelectionStart != 0)
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// The gap-up threshold box is editable only while its checkbox is selected.
    /// </summary>
    private void chkOpenHigh_Click(object sender, EventArgs e)
    {
        btnApply.BackColor = Color.Orange;
        txtOGUP.Enabled = chkOpenHigh.Selected;
    }

    private void chkRCPDHigh_Click(object sender, EventArgs e)
    {
        btnApply.BackColor = Color.Orange;
    }

    private void chkLtpAopavg_Click(object sender, EventArgs e)
    {
        btnApply.BackColor = Color.Orange;
    }

    /// <summary>
    /// Puts the exchange combo on its first entry and the index combo on "Underlying FnO Scrips".
    /// It then restores the current tab's default checkboxes: on the bullish and bearish tabs the
    /// level and moving-average checks go on and the rest off, and on the third tab both
    /// open-interest checks go on. Tab index 3 changes only the two combos.
    /// </summary>
    private void btnreset_Click(object sender, EventArgs e)
    {
        cboXch.SelectedIndex = 0;
        cboIndices.SelectedItem = "Underlying FnO Scrips";
        switch (tabCtrlTS.SelectedIndex)
        {
            case 0:
                chkOpenHigh.Selected = false;
                chkResLevel.Selected = true;
                chkPDayFPHigh.Selected = false;
                chkRCPDHigh.Selected = false;
                chkBullMA.Selected = true;
                chkLtpAopavg.Selected = false;
                break;
            case 1:
                chkOpenLow.Selected = false;
                chkSupLevel.Selected = true;
                chkPDayFPLow.Selected = false;
                chkRCPDLow.Selected = false;
                chkBearMA.Selected = true;
                chkLtpBopavg.Selected = false;
                break;
            case 2:
                chkGreaterper.Selected = true;
                chkLowper.Selected = true;
                break;
        }
    }

    private void cboSuplevel_SelectedIndexChanged(object sender, EventArgs e)
    {
        btnApply.BackColor = Color.Orange;
    }

    private void cboResLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
        btnApply.BackColor = Color.Orange;
    }

    private void chkRCPDLow_Click(object sender, EventArgs e)
    {
        btnApply.BackColor = Color.Orange;
    }

    private void chkLtpBopavg_Click(object sender, EventArgs e)
    {
        btnApply.BackColor = Color.Orange;
    }

    /// <summary>
    /// Seeds the All tab's records from the three lists in _wlAllTokDictionary. AllData must have
    /// filled keys 1 to 3 first, or the indexer throws KeyNotFoundException. A token present in
    /// several lists is overwritten rather than added again, ending with one fresh record whose 18
    /// slots are all -1.
    /// </summary>
    private void CheckAllsingleEvent()
    {
        if (!_firstsingleevent)
        {
            return;
        }

        for (int i = 1; i <= 3; i++)
        {
            _wlAllTokDictionary[i].ForEach(tok =>
            {
                var _allData = new TrendScannerSingleEvent(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1);
                if (!_allScanData.ContainsKey(tok))
                {
                    _allScanData.Add(tok, _allData);
                }
                else
                {
                    _allScanData[tok] = _allData;
                }
            });
        }
    }

    /// <summary>
    /// Replaces _wlBullToks with the given tokens. Null empties the list and the table and returns
    /// false. A list longer than FeatureMaster.TotalSymbol is rejected the same way. Example: with
    /// a limit of 50, a 120-token index is rejected; if the exchange equals the last accepted one,
    /// the index combo goes back to _oldBullSelInd and apply runs again.
    /// </summary>
    private bool LoadBullTokenList(List<int>? t)
    {
        if (t == null)
        {
            _wlBullToks.Clear();
            _tblBullish.RowCount = 0;
            _tblBullish.InvalidateTable();
            return false;
        }

        if (t.Count > FeatureMaster.TotalSymbol)
        {
            // The warning appears only once _isbullMsg is set, which this method does after a
            // successful load.
            if (_isbullMsg)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
            }

            _wlBullToks.Clear();
            _tblBullish.RowCount = 0;
            _tblBullish.InvalidateTable();
            if (_isbullMsg && _bullSelXch == _oldbullSelXch)
            {
                cboIndices.SelectedIndex = _oldBullSelInd;
                btnApply_Click(null, null);
            }
            return false;
        }

        // Filling the existing list keeps the reference that AllData stored in _wlAllTokDictionary
        // pointing at the current tokens.
        _wlBullToks.Clear();
        foreach (var token in t)
        {
            _wlBullToks.Add(token);
        }

        _isbullMsg = true;
        return true;
    }


    /// <summary>
    /// Maps keys 1, 2 and 3 to the bullish, bearish and other token lists. The dictionary holds
    /// references to these same list objects, so later reloads of them show through. Clearing first
    /// keeps Add from throwing on repeat calls. Logs and returns false if building fails.
    /// </summary>
    private bool AllData()
    {
        try
        {
            _wlAllTokDictionary.Clear();
            _wlAllTokDictionary.Add(1, _wlBullToks);
            _wlAllTokDictionary.Add(2, _wlBearToks);
            _wlAllTokDictionary.Add(3, _wlOtToks);
        }
        catch (Exception e)
        {
            Logs.Write(e);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Rebuilds the All tab: resets its counter, rows and single-event records and reads the
    /// single-event setting. It fills the list dictionary before seeding, since CheckAllsingleEvent
    /// reads it, and then runs AllFilterData.
    /// </summary>
    private void BtnAllTrend()
    {
        _allCount = 0;
        _allitems.Clear();
        _allScanData.Clear();
        _firstsingleevent = LoginManager.IsSingleTimeeventTSScanner;
        AllData();
        CheckAllsingleEvent();
        AllFilterData();
    }

    /// <summary>
    /// Incremental bullish filter. _bullCount is the index of the next unseen TrendProcess row, and
    /// the loop advances it together with i, so a later call examines only rows added since.
    /// Example: with _bullCount at 40 and 45 rows, rows 40 to 44 are checked and _bullCount ends at
    /// 45. Accepted rows accumulate in _bullish across calls.
    /// </summary>
    private void BullishFilterData()
    {
        if (_isDisposing || IsDisposed)
        {
            return;
        }

        try
        {
            if (_wlBullToks == null)
            {
                return;
            }

            var totalCount = TrendProcess.GetBullishCount();

            // An empty source empties the table; if _bullCount is also 0, the next check returns
            // straight away.
            if (totalCount == 0)
            {
                _tblBullish.RowCount = 0;
                _tblBullish.InvalidateTable();
            }

            // No new rows since the last pass, so the table keeps its current rows.
            if (totalCount == _bullCount)
            {
                return;
            }

            for (var i = _bullCount; i < totalCount; i++, _bullCount++)
            {
                var itrend = TrendProcess.GetBullishData(i);
                if (itrend == null)
                {
                    continue;
                }

                if (!_wlBullToks.Contains(itrend.token))
                {
                    continue;
                }

                // In single-event mode, a token whose record already holds this condition code has
                // been listed before, so the row is skipped.
                if (_firstsingleevent && CheckBullSingleevent(itrend.token, itrend.con))
                {
                    continue;
                }

                // Each condition field holds its code when its checkbox is on and -1 when off, so
                // a row survives only if its code matches an enabled condition.
                if (itrend.con != _oh && itrend.con != _rch && itrend.con != _fph && itrend.con != _maBull &&
                    itrend.con != _resBullD && itrend.con != _bualtpao && itrend.con != _resBullW &&
                    itrend.con != _resBullM)
                {
                    continue;
                }

                // Gap-up rows (code 1) must also reach the entered threshold. Example: with a
                // threshold of 1.5, a price of 1.2 is dropped and 1.8 is kept.
                if (itrend.con == 1 && TrendProcess.BUOPGAP && itrend.price < txtOGUP.Price)
                {
                    continue;
                }

                // The pair is recorded only after every test has passed, so a rejected row does
                // not block a later row with the same token and code.
                if (_firstsingleevent)
                {
                    AddBullSingleScandata(itrend.token, itrend.con);
                }

                // Stores the TrendProcess row index, which the table uses to find the row.
                _bullish.Add(i); 
            }

            _tblBullish.RowCount = _bullish.Count;
            _tblBullish.InvalidateTable();
        }

        catch (Exception ex)
        {
            // An exception leaves _bullCount at the failing row, so the next call starts there
            // again, and the table count is not refreshed for this pass.
            Logs.Write(ex);
        }
    }

    /// <summary>
    /// Returns true when the token's record already holds this condition code. A token with no
    /// record returns false. For a code outside the switch, _tcode stays -2, so the result is false
    /// for any code but -2. Example: BullAbovePDClose at -1 with code 5 gives false; once
    /// AddBullSingleScandata sets it to 5, the same pair gives true.
    /// </summary>
    private bool CheckBullSingleevent(int token, int code)
    {
        TrendScannerSingleEvent? _bullData;
        if (!_bullScanData.TryGetValue(token, out _bullData))
        {
            return false;
        }

        var _tcode = -2;
        switch (code)
        {
            case 1:
                _tcode = _bullData.BullOpenGapUp;
                break;
            case 3:
                _tcode = _bullData.BullPDHigh;
                break;
            case 5:
                _tcode = _bullData.BullAbovePDClose;
                break;
            case 7:
                _tcode = _bullData.BullTradeAboveDMA;
                break;
            case 9:
                _tcode = _bullData.BullResLevelDaily;
                break;
            case 15:
                _tcode = _bullData.BullResLevelweekly;
                break;
            case 17:
                _tcode = _bullData.BullResLevelMontly;
                break;
            case 13:
                _tcode = _bullData.BullAboveAverage;
                break;
        }

        return _tcode == code;
    }

    /// <summary>
    /// Writes the code itself into its condition slot, so CheckBullSingleevent's equality test
    /// matches it from then on. An unknown token or code changes nothing.
    /// </summary>
    private void AddBullSingleScandata(int token, int code)
    {
        TrendScannerSingleEvent? _bullData;
        if (!_bullScanData.TryGetValue(token, out _bullData))
        {
            return;
        }

        switch (code)
        {
            case 1:
                _bullData.BullOpenGapUp = 1;
                break;
            case 3:
                _bullData.BullPDHigh = 3;
                break;
            case 5:
                _bullData.BullAbovePDClose = 5;
                break;
            case 7:
                _bullData.BullTradeAboveDMA = 7;
                break;
            case 9:
                _bullData.BullResLevelDaily = 9;
                break;
            case 15:
                _bullData.BullResLevelweekly = 15;
                break;
            case 17:
                _bullData.BullResLevelMontly = 17;
                break;
            case 13:
                _bullData.BullAboveAverage = 13;
                break;
        }
    }

    /// <summary>
    /// Applies the bearish settings and rebuilds the bearish results. It checks the market, copies
    /// checkbox states and thresholds into TrendProcess, and resets the counter, rows and
    /// single-event records. It then loads tokens, seeds records and filters. A failed check
    /// returns early, leaving only the fields already set changed.
    /// </summary>
    private void BtnBear()
    {
        epBearish.Clear();
        // For entitled users picking a broker market, that market must be active. Otherwise the
        // table is emptied, a message naming the exchange appears, and the saved bearish selection
        // stays unchanged.
        if (LoginManager.Entitlement > FeatureMaster.UserDiamond && _selXch < UC.GetBrokerMktCount())
        {
            if (!UC.IsActiveMarket(UC.GetMarketID(_selXchName)))
            {
                _tblBearish.RowCount = 0;
                _isBearActiveMarket = false;
                ConfirmBox.Show(Strings.Get("XCHNOSUBSC") + " " + _selXchName + " " + Strings.Get("XCH"));
                return;
            }

            _midbear = UC.GetBrokerMktID(_selXch);
            _bearSelXch = _selXch;
            _bearSelInd = _selInd;
            _bearSelIndName = _selIndName;
            _isBearActiveMarket = true;
        }
        else if (LoginManager.Entitlement <= FeatureMaster.UserDiamond || _selXch >= UC.GetActiveMktCount())
        {
            _midbear = UC.GetBrokerMktID(_selXch);
            _bearSelXch = _selXch;
            _bearSelInd = _selInd;
            _bearSelIndName = _selIndName;
            _isBearActiveMarket = true;
        }
        else
        {
            _midbear = 0;
        }

        // Selected conditions store their codes (2, 4, 6, 8, 10/16/18, 14) and unselected ones
        // store -1; BearishFilterData compares row codes against these fields.
        if (chkOpenLow.Selected)
        {
            // The gap-down threshold accepts zero and refuses only negatives, while the two checks
            // below need a value above zero. An error stops the apply before any TrendProcess
            // filter flag is updated.
            if (txtOGDown.Text.Trim() == "" || txtOGDown.Price < 0)
            {
                epBearish.SetError(txtOGDown, Strings.Get("VALUEGREATERZERO"));
                return;
            }
            TrendProcess.BEGapDown = txtOGDown.Price;
            _ol = 2;
        }
        else
        {
            _ol = -1;
        }

        if (chkRCPDLow.Selected)
        {
            _rcl = 4;
        }
        else
        {
            _rcl = -1;
        }

        if (chkLtpBopavg.Selected)
        {
            _bebltpao = 14;
        }
        else
        {
            _bebltpao = -1;
        }

        if (chkPDayFPLow.Selected)
        {
            if (txtRCBelowPDClose.Text.Trim() == "" || txtRCBelowPDClose.Price <= 0)
            {
                epBearish.SetError(txtRCBelowPDClose, Strings.Get("VALUEGREATERZERO"));
                return;
            }
            TrendProcess.BERCPClose = txtRCBelowPDClose.Price;
            _fpl = 6;
        }
        else
        {
            _fpl = -1;
        }

        if (chkBearMA.Selected)
        {
            if (txtBearPrice.Text.Trim() == "" || txtBearPrice.Price <= 0)
            {
                epBearish.SetError(txtBearPrice, Strings.Get("VALUEGREATERZERO"));
                return;
            }
            TrendProcess.BEMAPrice = txtBearPrice.Price;
            // TryParse writes straight into TrendProcess.BEMADay; a non-numeric item sets it to 0.
            int.TryParse(cboBeardays.SelectedItem.ToString(), out TrendProcess.BEMADay);
            _maBear = 8;
        }
        else
        {
            _maBear = -1;
        }

        if (chkSupLevel.Selected)
        {
            // The chosen level text is saved before the combo items are cleared and refilled for
            // the period, then reselected by value. Daily uses _resSupRange, while weekly and
            // monthly share _WMresSupRange. The period also picks code 10, 16 or 18, all stored in
            // _supBearD.
            TrendProcess.BESUPLevel = cboSuplevel.SelectedItem.ToString();
            TrendProcess.BESUPPeriod = _selSupPrd;
            switch (_selSupPrd)
            {
                case 'D':
                    cboSuplevel.Items.Clear();
                    cboSuplevel.Items.AddRange(_resSupRange);
                    _supBearD = 10;
                    break;
                case 'W':
                    cboSuplevel.Items.Clear();
                    cboSuplevel.Items.AddRange(_WMresSupRange);
                    _supBearD = 16;
                    break;
                case 'M':
                    cboSuplevel.Items.Clear();
                    cboSuplevel.Items.AddRange(_WMresSupRange);
                    _supBearD = 18;
                    break;
            }
            cboSuplevel.SelectedItem = TrendProcess.BESUPLevel;
        }
        else
        {
            _supBearD = -1;
            _supBearW = -1;
            _supBearM = -1;
        }

        TrendProcess.BEOPGAP = chkOpenLow.Selected;
        TrendProcess.BERCPDAYLOW = chkRCPDLow.Selected;
        TrendProcess.BERCPDAYCLOSE = chkPDayFPLow.Selected;
        TrendProcess.BESUP = chkSupLevel.Selected;
        TrendProcess.BESelWL = _selXch;
        TrendProcess.BESelInd = _bearSelInd;
        TrendProcess.BESelIndName = _bearSelIndName;
        TrendProcess.BEMA = chkBearMA.Selected;
        TrendProcess.BEBLOAVG = chkLtpBopavg.Selected;
        TrendProcess.Hide = _ishide;
        // SetFilterValue runs only after every BE property above has been set.
        TrendProcess.SetFilterValue();
        _bearCount = 0;
        _bearish.Clear();
        _bearScanData.Clear();
        _firstsingleevent = LoginManager.IsSingleTimeeventTSScanner;
        // The exchange and index are remembered only after a successful load; LoadBearTokenList
        // compares against them before reverting an over-limit choice.
        if (BearishData())
        {
            _oldbearSelXch = _bearSelXch;
            _oldBearSelInd = _bearSelInd;
        }

        // Seeding must follow the clear and the token load and come before the filter, which reads
        // the seeded records.
        CheckBearishsingleEvent();
        BearishFilterData();
    }

    /// <summary>
    /// Same source selection as BullishData, driven by _bearSelXch, _bearSelInd, _bearSelIndName
    /// and the market id in _midbear.
    /// </summary>
    private bool BearishData()
    {
        try
        {
            if (cboXch.Enabled)
            {
                if (_bearSelXch < UC.GetBrokerMktCount())
                {
                    if (_bearSelInd == 0 && _bearSelIndName == "All Markets")
                    {
                        var list = Symbols.CashTokens(_midbear);
                        return LoadBearTokenList(list);
                    }

                    if (_bearSelIndName == "Underlying FnO Scrips")
                    {
                        var list = Symbols.CashInFO(_midbear);
                        return LoadBearTokenList(list);
                    }

                    var list1 = SIMap.MappedTokensList(_midbear, _bearSelIndName);
                    return LoadBearTokenList(list1);
                }

                if (_bearSelXch >= UC.GetBrokerMktCount())
                {
                    var clist = WList.GetWLItems(_bearSelIndName);
                    return LoadBearTokenList(clist);
                }
            }
            else
            {
                var list = WList.GetWLItems(_bearSelIndName);
                return LoadBearTokenList(list);
            }

            return true;
        }
        catch (Exception ex)
        {
            Logs.Write(ex);
            return false;
        }
    }

    /// <summary>
    /// Bearish counterpart of LoadBullTokenList. It warns once _isbearMsg is set, reverts to
    /// _oldBearSelInd and re-applies when the exchange matches _oldbearSelXch, and copies into the
    /// existing list that _wlAllTokDictionary also references.
    /// </summary>
    private bool LoadBearTokenList(List<int>? t)
    {
        if (t == null)
        {
            _wlBearToks.Clear();
            _tblBearish.RowCount = 0;
            _tblBearish.InvalidateTable();
            return false;
        }

        if (t.Count > FeatureMaster.TotalSymbol)
        {
            if (_isbearMsg)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
            }

            _wlBearToks.Clear();
            _tblBearish.RowCount = 0;
            _tblBearish.InvalidateTable();
            if (_isbearMsg && _bearSelXch == _oldbearSelXch)
            {
                cboIndices.SelectedIndex = _oldBearSelInd;
                btnApply_Click(null, null);
            }

            return false;
        }

        _wlBearToks.Clear();
        foreach (var token in t)
        {
            _wlBearToks.Add(token);
        }

        _isbearMsg = true;
        return true;
    }

    /// <summary>
    /// Incremental bearish filter using _bearCount as the next unseen row, with the same skip order
    /// as the bullish pass: missing row, token not listed, already listed once, code not enabled,
    /// then the gap-down threshold.
    /// </summary>
    private void BearishFilterData()
    {
        if (_isDisposing || IsDisposed)
        {
            return;
        }

        try
        {
            if (_wlBearToks == null)
            {
                return;
            }

            var totalCount = TrendProcess.GetBearishCount();

            if (totalCount == 0)
            {
                _tblBearish.RowCount = 0;
                _tblBearish.InvalidateTable();
            }

            if (totalCount == _bearCount)
            {
                return;
            }

            for (var i = _bearCount; i < totalCount; i++, _bearCount++)
            {
                var itrend = TrendProcess.GetBearishData(i);
                if (itrend == null)
                {
                    continue;
                }

                if (!_wlBearToks.Contains(itrend.token))
                {
                    continue;
                }

                if (_firstsingleevent && CheckBearSingleevent(itrend.token, itrend.con))
                {
                    continue;
                }

                if (itrend.con != _ol && itrend.con != _rcl && itrend.con != _fpl && itrend.con != _maBear &&
                    itrend.con != _supBearD && itrend.con != _bebltpao && itrend.con != _supBearW &&
                    itrend.con != _supBearM)
                {
                    continue;
                }

                // The threshold is compared negated, so a gap-down row is kept only at or below
                // minus the entered value. Example: a threshold of 1.5 gives -1.5; a price of -1.0
                // is dropped and -2.0 is kept.
                if (itrend.con == 2 && TrendProcess.BEOPGAP && itrend.price > -txtOGDown.Price)
                {
                    continue;
                }

                if (_firstsingleevent)
                {
                    AddBearSingleScandata(itrend.token, itrend.con);
                }
                _bearish.Add(i);
            }

            _tblBearish.RowCount = _bearish.Count;
            _tblBearish.InvalidateTable();
        }
        catch (Exception ex)
        {
            // An exception leaves _bearCount at the failing row for the next call, and the table
            // count is not refreshed.
            Logs.Write(ex);
        }
    }

    /// <summary>
    /// Bearish version of the once-only check over the even codes 2 to 18 and code 14. An unseeded
    /// token gives false, and an unknown code leaves _tcode at -2.
    /// </summary>
    private bool CheckBearSingleevent(int token, int code)
    {
        Trendscannerbearishsingle? _bearData;
        if (!_bearScanData.TryGetValue(token, out _bearData))
        {
            return false;
        }

        var _tcode = -2;
        switch (code)
        {
            case 2:
                _tcode = _bearData.BearOpenGapDown;
                break;
            case 4:
                _tcode = _bearData.BearPDLow;
                break;
            case 6:
                _tcode = _bearData.BearBelowPDClose;
                break;
            case 8:
                _tcode = _bearData.BearTradeBelowDMA;
                break;
            case 10:
                _tcode = _bearData.BearSupLevelDaily;
                break;
            case 16:
                _tcode = _bearData.BearSupLevelweekly;
                break;
            case 18:
                _tcode = _bearData.BearSupLevelMontly;
                break;
            case 14:
                _tcode = _bearData.BearBelowAverage;
                break;
        }

        return _tcode == code;
    }

    /// <summary>
    /// Records the bearish code in its slot so that CheckBearSingleevent matches this pair on later
    /// rows.
    /// </summary>
    private void AddBearSingleScandata(int token, int code)
    {
        Trendscannerbearishsingle? _bearData;
        if (!_bearScanData.TryGetValue(token, out _bearData))
        {
            return;
        }

        switch (code)
        {
            case 2:
                _bearData.BearOpenGapDown = 2;
                break;
            case 4:
                _bearData.BearPDLow = 4;
                break;
            case 6:
                _bearData.BearBelowPDClose = 6;
                break;
            case 8:
                _bearData.BearTradeBelowDMA = 8;
                break;
            case 10:
                _bearData.BearSupLevelDaily = 10;
                break;
            case 16:
                _bearData.BearSupLevelweekly = 16;
                break;
            case 18:
                _bearData.BearSupLevelMontly = 18;
                break;
            case 14:
                _bearData.BearBelowAverage = 14;
                break;
        }
    }

    /// <summary>
    /// Sets exactly one TrendProcess tab flag for tabs 0 to 3 and shows the selection controls on
    /// every tab except All. SelectTab then reloads the chosen tab.
    /// </summary>
    private void tabCtrlTS_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (_isDisposing || IsDisposed)
        {
            return;
        }

        switch (tabCtrlTS.SelectedIndex)
        {
            case 0:
                TrendProcess.TabBullish = true;
                TrendProcess.TabBearish = false;
                TrendProcess.TabOthers = false;
                TrendProcess.TabAll = false;
                ComboEnable(true);
                break;
            case 1:
                TrendProcess.TabBullish = false;
                TrendProcess.TabBearish = true;
                TrendProcess.TabOthers = false;
                TrendProcess.TabAll = false;
                ComboEnable(true);
                break;
            case 2:
                TrendProcess.TabBullish = false;
                TrendProcess.TabBearish = false;
                TrendProcess.TabOthers = true;
                TrendProcess.TabAll = false;
                ComboEnable(true);
                break;
            case 3:
                TrendProcess.TabBullish = false;
                TrendProcess.TabBearish = false;
                TrendProcess.TabOthers = false;
                TrendProcess.TabAll = true;
                // On the first visit to the All tab it runs BullApply, BtnBear and BtnOthers in
                // turn, each after pointing the combos at that tab's saved exchange and index.
                // _isallselfirst then stays false, so later visits skip this.
                if (_isallselfirst)
                {
                    if (cboXch.Items.Count > 0)
                    {
                        cboXch.SelectedIndex = _bullSelXch;
                    }

                    // The saved index is applied only when the combo holds more items than that
                    // index.
                    if (TrendProcess.BUSelInd >= 0 && cboIndices.Items.Count > _bullSelInd)
                    {
                        cboIndices.SelectedIndex = _bullSelInd;
                    }

                    BullApply();
                    if (cboXch.Items.Count > 0)
                    {
                        cboXch.SelectedIndex = _bearSelXch;
                    }

                    if (TrendProcess.BESelInd >= 0 && cboIndices.Items.Count > _bearSelInd)
                    {
                        cboIndices.SelectedIndex = _bearSelInd;
                    }

                    BtnBear();
                    if (cboXch.Items.Count > 0)
                    {
                        cboXch.SelectedIndex = _otSelXch;
                    }

                    if (TrendProcess.OTSelInd >= 0 && cboIndices.Items.Count > _otSelInd)
                    {
                        cboIndices.SelectedIndex = _otSelInd;
                    }

                    BtnOthers();
                    _isallselfirst = false;

                }

                ComboEnable(false);
                break;
            default:
                // Any other tab index copies the bearish flag into the bullish one and sets the
                // bearish flag to its inverse.
                TrendProcess.TabBullish = TrendProcess.TabBearish;
                TrendProcess.TabBearish = !TrendProcess.TabBullish;
                ComboEnable(true);
                break;
        }

        SelectTab();
      
    }

    /// <summary>
    /// Shows or hides the selection combos and the action buttons together.
    /// </summary>
    private void ComboEnable(bool isenable)
    {
        cboIndices.Visible = isenable;
        cboXch.Visible = isenable;
        btnApply.Visible = isenable;
        btnAddtoWatchlist.Visible = isenable;
        btnSymList.Visible = isenable;
        btnhide.Visible = isenable;
        btnreset.Visible = isenable;
    }

    /// <summary>
    /// Reapplies the current tab from its saved state. The index combo is found by the saved name
    /// through IndexOf, which returns -1 and clears the selection when the name is absent. The
    /// apply button then turns white, showing nothing is pending.
    /// </summary>
    private void SelectTab()
    {
        switch (tabCtrlTS.SelectedIndex)
        {
            case 0:

                if (cboXch.Items.Count > 0)
                {
                    cboXch.SelectedIndex = _bullSelXch;
                }

                if (TrendProcess.BUSelInd >= 0 && cboIndices.Items.Count > _bullSelInd)
                {
                    cboIndices.SelectedIndex = cboIndices.Items.IndexOf(TrendProcess.BUSelIndname);
                }

                BullApply();
                break;
            case 1:
                if (cboXch.Items.Count > 0)
                {
                    cboXch.SelectedIndex = _bearSelXch;
                }

                if (TrendProcess.BESelInd >= 0 && cboIndices.Items.Count > _bearSelInd)
                {
                    cboIndices.SelectedIndex = cboIndices.Items.IndexOf(TrendProcess.BESelIndName);
                }

                BtnBear();
                break;
            case 2:
                if (cboXch.Items.Count > 0)
                {
                    cboXch.SelectedIndex = _otSelXch;
                }

                if (TrendProcess.OTSelInd >= 0 && cboIndices.Items.Count > _otSelInd)
                {
                    cboIndices.SelectedIndex = cboIndices.Items.IndexOf(TrendProcess.OTSelIndName);
                }

                BtnOthers();
                break;
            case 3:

                BtnAllTrend();
                break;
        }

        btnApply.BackColor = Color.White;
    }

    /// <summary>
    /// Applies the open-interest settings and rebuilds the others results, with the same market
    /// check as BtnBear. Selected thresholds set codes 11 and 12, and unselected ones set -1.
    /// </summary>
    private void BtnOthers()
    {
        if (LoginManager.Entitlement > FeatureMaster.UserDiamond && _selXch < UC.GetBrokerMktCount())
        {
            if (!UC.IsActiveMarket(UC.GetMarketID(_selXchName)))
            {
                _isOtActiveMarket = false;
                _tblOthers.RowCount = 0;
                ConfirmBox.Show(Strings.Get("XCHNOSUBSC") + " " + _selXchName + " " + Strings.Get("XCH"));
                return;
            }

            _midOt = UC.GetBrokerMktID(_selXch);
            _otSelXch = _selXch;
            _otSelInd = _selInd;
            _otSelIndName = _selIndName;
            _isOtActiveMarket = true;
        }
        else if (LoginManager.Entitlement <= FeatureMaster.UserDiamond || _selXch >= UC.GetActiveMktCount())
        {
            _midOt = UC.GetBrokerMktID(_selXch);
            _otSelXch = _selXch;
            _otSelInd = _selInd;
            _otSelIndName = _selIndName;
            _isOtActiveMarket = true;
        }
        else
        {
            _midOt = 0;
        }

        // Empty or non-numeric input in either box returns before TrendProcess is updated.
        if (chkGreaterper.Selected)
        {
            if (!double.TryParse(txtOIHigh.Text.Trim(), out var oiUp))
            {
                return;
            }
            TrendProcess.OTOIUp = oiUp;
            _oih = 11;
        }
        else
        {

            _oih = -1;
        }

        if (chkLowper.Selected)
        {
            if (!double.TryParse(txtOILow.Text.Trim(), out var oiDown))
            {
                return;
            }
            TrendProcess.OTOIDown = oiDown;
            _oil = 12;
        }
        else
        {
            _oil = -1;
        }

        TrendProcess.OTOIHigh = chkGreaterper.Selected;
        TrendProcess.OTOILow = chkLowper.Selected;
        TrendProcess.OTSelWL = _selXch;
        TrendProcess.OTSelInd = _otSelInd;
        TrendProcess.OTSelIndName = _otSelIndName;
        TrendProcess.Hide = _ishide;
        _otcount = 0;
        _others.Clear();
        _otherScanData.Clear();
        _firstsingleevent = LoginManager.IsSingleTimeeventTSScanner;
        // _oldotSelInd is updated only after a successful load; LoadOtTokenList reverts to it on
        // an over-limit choice.
        if (OthersData())
        {
            _oldbullSelXch = _otSelXch;
            _oldotSelInd = _otSelInd;
        }

        CheckOthersingleEvent();
        OthersFilterData();
    }
    /// <summary>
    /// Incremental open-interest filter using _otcount as the next unseen TrendProcess row.
    /// </summary>
    private void OthersFilterData()
    {
        if (_isDisposing || IsDisposed)
        {
            return;
        }

        try
        {
            if (_wlOtToks == null)
            {
                return;
            }

            var totalCount = TrendProcess.GetOICount();

            if (totalCount == 0)
            {
                _tblOthers.RowCount = 0;
                _tblOthers.InvalidateTable();
            }


            if (totalCount == _otcount)
            {
                return;
            }

            for (var i = _otcount; i < totalCount; i++, _otcount++)
            {
                var itrend = TrendProcess.GetOIData(i);
                if (itrend == null)
                {
                    continue;
                }

                // The change percent arrives as text; a value that fails to parse throws into the
                // catch, ending the pass with _otcount at that row.
                var pct = double.Parse(itrend.oichgPer);
                // Rows inside the band are skipped. Example: with an up limit of 5 and a down
                // limit of -5, changes of 3 and -5 are dropped, while 7 and -6 go on to the next
                // tests.
                if (pct < TrendProcess.OTOIUp && pct >= TrendProcess.OTOIDown)
                {
                    continue;
                }

                var utok = int.Parse(Symbols.UnderLyingToken(itrend.token));
                var xch = Symbols.MarketName(itrend.token);
                var stype = Symbols.SType(itrend.token);
                // On the selected exchange, only type "S" rows must have their token or underlying
                // in the list, and other types pass this test. On any other exchange, membership
                // is always required.
                if (xch == _selXchName)
                {
                    if (stype == "S" && !_wlOtToks.Contains(utok) && !_wlOtToks.Contains(itrend.token))
                    {
                        continue;
                    }
                }
                else if (!_wlOtToks.Contains(utok) && !_wlOtToks.Contains(itrend.token))
                {
                    continue;
                }

                // Once-only tracking is keyed by the underlying token, so rows sharing an
                // underlying count as one for a given code.
                if (_firstsingleevent && CheckOthersSingleevent(utok, itrend.con))
                {
                    continue;
                }

                // _oih and _oil hold 11 and 12 when enabled and -1 when off, so only enabled
                // directions remain.
                if (itrend.con != _oih && itrend.con != _oil)
                {
                    continue;
                }

                if (_firstsingleevent)
                {
                    AddOthersSingleScandata(utok, itrend.con);
                }
                _others.Add(i);

            }

            _tblOthers.RowCount = _others.Count;
            _tblOthers.InvalidateTable();
        }
        catch (Exception ex)
        {
            Logs.Write(ex);
        }
    }

    /// <summary>
    /// Returns true when the record for this underlying token already holds code 11 or 12. A
    /// missing record gives false, and any other code leaves _tcode at -2.
    /// </summary>
    private bool CheckOthersSingleevent(int token, int code)
    {
        TrendScannerSingleEvent? _oiData;
        if (!_otherScanData.TryGetValue(token, out _oiData))
        {
            return false;
        }

        var _tcode = -2;
        switch (code)
        {
            case 11:
                _tcode = _oiData.OIAbove;
                break;
            case 12:
                _tcode = _oiData.OIBelow;
                break;
        }

        return _tcode == code;
    }

    /// <summary>
    /// Records code 11 or 12 so that CheckOthersSingleevent matches this pair on later rows.
    /// </summary>
    private void AddOthersSingleScandata(int token, int code)
    {
        TrendScannerSingleEvent? _oiData;
        if (!_otherScanData.TryGetValue(token, out _oiData))
        {
            return;
        }

        switch (code)
        {
            case 11:
                _oiData.OIAbove = 11;
                break;
            case 12:
                _oiData.OIBelow = 12;
                break;
        }
    }

    /// <summary>
    /// Same source selection as BullishData, driven by _otSelXch, _otSelInd, _otSelIndName and the
    /// market id in _midOt.
    /// </summary>
    private bool OthersData()
    {
        try
        {
            if (cboXch.Enabled)
            {
                if (_otSelXch < UC.GetBrokerMktCount())
                {
                    if (_otSelInd == 0 && _otSelIndName == "All Markets")
                    {
                        var list = Symbols.CashTokens(_midOt);
                        return LoadOtTokenList(list);
                    }

                    if (_otSelIndName == "Underlying FnO Scrips")
                    {
                        var list = Symbols.CashInFO(_midOt);
                        return LoadOtTokenList(list);
                    }

                    var list1 = SIMap.MappedTokensList(_midOt, _otSelIndName);
                    return LoadOtTokenList(list1);
                }

                if (_otSelXch >= UC.GetBrokerMktCount())
                {
                    var list = WList.GetWLItems(_otSelIndName);
                    return LoadOtTokenList(list);
                }
            }
            else
            {
                var list = WList.GetWLItems(_otSelIndName);
                return LoadOtTokenList(list);
            }

            return true;
        }
        catch (Exception ex)
        {
            Logs.Write(ex);
            return false;
        }
    }

    /// <summary>
    /// Like LoadBullTokenList, but it shows no warning and sets no message flag. On an over-limit
    /// list it reverts to _oldotSelInd and re-applies only when _otSelXch is 0.
    /// </summary>
    private bool LoadOtTokenList(List<int>? t)
    {
        if (t == null)
        {
            _wlOtToks.Clear();
            _tblOthers.RowCount = 0;
            _tblOthers.InvalidateTable();
            return false;
        }

        if (t.Count > FeatureMaster.TotalSymbol)
        {
            _wlOtToks.Clear();
            _tblOthers.RowCount = 0;
            _tblOthers.InvalidateTable();
            if (_otSelXch == 0)
            {
                cboIndices.SelectedIndex = _oldotSelInd;
                btnApply_Click(null, null);
            }

            return false;
        }

        // Filling the existing list keeps the reference held under key 3 of _wlAllTokDictionary
        // current.
        _wlOtToks.Clear();
        foreach (var token in t)
        {
            _wlOtToks.Add(token);
        }

        return true;
    }
}
