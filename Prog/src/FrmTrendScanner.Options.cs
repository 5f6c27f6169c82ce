/*
 * Handles teardown, symbol export and the filter-option controls of the trend scanner form. The
 * selected tab picks which TrendProcess list LoadUniqueSymbolList reads: 0 is bullish, 1 is
 * bearish and 2 is OI. Both the watch-list button and the symbol-list window get their tokens from
 * that method. Option checkboxes and combos turn the Apply button orange to flag changes that are
 * not yet applied, and enable only the inputs that belong to a selected filter. When the handle is
 * destroyed, the form unhooks its EventManager handlers, stores its table managers in
 * TableManagers and saves TrendProcess state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Table;
using Controls;
using Strings;

namespace Prog
{
    public partial class FrmTrendScanner : WndFrame
    {
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Set first so that MarketOpen, which checks this flag, does nothing if its event is
            // raised while teardown is under way.
            _isDisposing = true;
            // Each table is removed only when it was created; a null table is skipped.
            if (_tblAll != null) _tblAll.RemoveTableList(_tblAll);
            if (_tblBearish != null) _tblBearish.RemoveTableList(_tblBearish);
            if (_tblBullish != null) _tblBullish.RemoveTableList(_tblBullish);
            if (_tblOthers != null) _tblOthers.RemoveTableList(_tblOthers);

            // Each removal uses an event name and the handler delegate for it. The three
            // symbol-list events all point at ShowSymList, so each one has to be removed on its
            // own.
            EventManager.Remove("UpdateLTDateTime", UpdateLtDateTime);
            EventManager.Remove("MarketOpenclr", MarketOpen);
            EventManager.Remove("UpdateOI", UpdateOi);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            EventManager.Remove("UpdateTSBUScrips", ShowSymList);
            EventManager.Remove("UpdateTSBEScrips", ShowSymList);
            EventManager.Remove("UpdateTSOIScrips", ShowSymList);
            // Stores the form's current table managers under fixed keys in TableManagers.
            TableManagers.Set("TrendBear", _tmBear);
            TableManagers.Set("TrendBull", _tmBull);
            TableManagers.Set("TrendOther", _tmOther);
            TableManagers.Set("TrendAll", _tmAll);
            if (toolTip1 != null) { toolTip1.Dispose(); toolTip1 = null; }
            // The form's hide flag is written to TrendProcess.Hide just before Saveinfo is called.
            TrendProcess.Hide = _ishide;
            TrendProcess.Saveinfo();
            // The base handler runs last, after all cleanup.
            base.OnHandleDestroyed(e);
        }
        private void MarketOpen(object obj)
        {
            if (_isDisposing || IsDisposed) return;
            // Calls the tab-change handler with null sender and args to refresh the current tab,
            // so that handler must accept nulls.
            tabCtrlTS_SelectedIndexChanged(null, null);
        }

        private void btnAddtoWatchlist_Click(object sender, EventArgs e)
        {
            // Tokens are collected before the dialog opens. If the current tab has no symbols, the
            // message box shows and an empty list is still passed on.
            List<int> tokens = LoadUniqueSymbolList();
            SelectWatchListDialog selectWatchListDialog = new SelectWatchListDialog(true);
            if (selectWatchListDialog.ShowDialog() == DialogResult.OK)
            {
                string WLName = selectWatchListDialog.SelectedWLName;
                // An empty watch-list name ends the action without opening the symbol selection.
                if (WLName == "")
                    return;
                SymbolsSelection selection = new SymbolsSelection(tokens, WLName);
                selection.ShowDialog();
                return;
            }
        }
        public List<int> LoadUniqueSymbolList()
        {
            // UniToks is a shared field that is cleared and refilled on each call. The returned
            // list is that same instance, so a caller that holds an earlier result sees it change
            // on the next call.
            UniToks.Clear();
            if ((tabCtrlTS != null) && (tabCtrlTS.SelectedIndex == 0))
            {
                int bullishCount = TrendProcess.GetBullishCount();
                // The count comes from TrendProcess. If it is zero or negative, a message shows
                // and the cleared, empty list is returned.
                if (bullishCount <= 0)
                {
                    ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                    return UniToks;
                }
                for (int i = 0; i < bullishCount; i++)
                {
                    // The loop runs up to the TrendProcess count, but this check limits it to the
                    // entries in _bullish, which it walks from last to first. For example, with 3
                    // keys and a count of 5, i=0..2 read _bullish[2], [1] and [0], and i=3 and i=4
                    // are skipped.
                    if ((_bullish.Count > 0) && (i < _bullish.Count))
                    {
                        TrendData bullishData = TrendProcess.GetBullishData(_bullish[_bullish.Count - 1 - i]);
                        if (bullishData != null)
                        {
                            // Contains keeps each token only once, in first-seen order. It is a
                            // linear search, so the cost grows with the square of the list size.
                            if (!UniToks.Contains(bullishData.token))
                            {
                                UniToks.Add(bullishData.token);
                            }
                        }
                    }
                }
            }
            else if ((tabCtrlTS != null) && (tabCtrlTS.SelectedIndex == 1))
            {
                int bearishCount = TrendProcess.GetBearishCount();
                if (bearishCount <= 0)
                {
                    ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                    return UniToks;
                }
                for (int i = 0; i < bearishCount; i++)
                {
                    // Same reverse walk as the bullish branch, bounded by the size of _bearish.
                    if ((_bearish.Count > 0) && (i < _bearish.Count))
                    {
                        TrendData bearishData = TrendProcess.GetBearishData(_bearish[_bearish.Count - 1 - i]);
                        if (bearishData != null)
                        {
                            if (!UniToks.Contains(bearishData.token))
                            {
                                UniToks.Add(bearishData.token);
                            }
                        }
                    }
                }
            }
            else if ((tabCtrlTS != null) && (tabCtrlTS.SelectedIndex == 2))
            {
                int oICount = TrendProcess.GetOICount();
                if (oICount <= 0)
                {
                    ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                    return UniToks;
                }
                for (int i = 0; i < oICount; i++)
                {
                    // Same reverse walk, reading OI data through the keys held in _others.
                    if ((_others.Count > 0) && (i < _others.Count))
                    {
                        TrendData oIData = TrendProcess.GetOIData(_others[_others.Count - 1 - i]);
                        if (oIData != null)
                        {
                            if (!UniToks.Contains(oIData.token))
                            {
                                UniToks.Add(oIData.token);
                            }
                        }
                    }
                }
            }

            return UniToks;
        }

        /// <summary>The symbol-list window shows the selected tab's symbols (SList.ScripList).</summary>
        private void ShowSymList(object obj)
        {
            // The event argument is ignored. The list shown always comes from whichever tab is
            // selected when the event fires.
            SList.DisplayScripList(LoadUniqueSymbolList());
        }

        private void btnSymList_Click(object sender, EventArgs e)
        {
             // Any tab index other than 0, 1 or 2 does nothing.
             if (tabCtrlTS == null) return;
                switch (tabCtrlTS.SelectedIndex)

                {
                    case 0:
                        // The event fires before the window is created, so ShowSymList refreshes
                        // SList with this tab's tokens first.
                        EventManager.Invoke("UpdateTSBUScrips", null);
                        WorkSpace.Manager.Create("FrmTrendScanBullSymList", null, WindowsBound.Get("FrmScripSymList"));
                        break;
                    case 1:
                        EventManager.Invoke("UpdateTSBEScrips", null);
                        WorkSpace.Manager.Create("FrmTrendScanBearSymList", null, WindowsBound.Get("FrmScripSymList"));
                         break;
                    case 2:
                         EventManager.Invoke("UpdateTSOIScrips", null);
                         WorkSpace.Manager.Create("FrmTrendScanOISymList", null, WindowsBound.Get("FrmScripSymList"));
                         break;
                }
        }

        private void chkOpenHigh_CheckedChanged(object sender, EventArgs e)
        {
            // Orange marks that options have changed since they were last applied.
            btnApply.BackColor = Color.Orange;
            // txtOGDown is shared by chkOpenHigh and chkOpenLow, so whichever checkbox changed
            // last decides whether it is enabled.
            txtOGDown.Enabled = chkOpenHigh.Selected;
        }

        private void chkPDayFPHigh_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
            txtRCAbovePDayClose.Enabled = chkPDayFPHigh.Selected;
        }

        private void chkGreaterper_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
            txtOIHigh.Enabled = chkGreaterper.Selected;
        }

        private void chkLowper_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
            txtOILow.Enabled = chkLowper.Selected;
        }

        private void chkBullMA_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
            // The price box and the days combo are enabled or disabled together.
            if (chkBullMA.Selected)
            {
                txtBullPrice.Enabled = true;
                cboBullDays.Enabled = true;
            }
            else
            {
                txtBullPrice.Enabled = false;
                cboBullDays.Enabled = false;
            }
        }

        private void chkOpenLow_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
            txtOGDown.Enabled = chkOpenLow.Selected;
        }
        private void chkPDayFPLow_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
            txtRCBelowPDClose.Enabled = chkPDayFPLow.Selected;
        }
        private void chkBearMA_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
            if (chkBearMA.Selected)
            {
                txtBearPrice.Enabled = true;
                cboBeardays.Enabled = true;
            }
            else
            {
                txtBearPrice.Enabled = false;
                cboBeardays.Enabled = false;
            }
        }

        private void txtOIHigh_KeyDown(object sender, KeyEventArgs e)
        {
            // The flag is reset on every key down. It is set only for keys that are not a digit on
            // the main row or keypad, not Backspace, and not one of four allowed key values.
            _nonNumber = false;
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))

                if (e.KeyCode != Keys.Back)
                    if (e.KeyValue != 190 && e.KeyValue != 189 && e.KeyValue != 110 && e.KeyValue != 109)
                        _nonNumber = true;
            // Forwards the event to the form's own KeyDown handling.
            OnKeyDown(e);
        }
        private void txtOIHigh_KeyPress(object sender, KeyPressEventArgs e)
        {
            btnApply.BackColor = Color.Orange;
            // This character is always suppressed, whatever the flag says.
            if (e.KeyChar == 95)
                e.Handled = true;
            // KeyDown fires before KeyPress for the same key, so the flag set there decides
            // whether this character is dropped.
            if (_nonNumber) e.Handled = true;
            if (e.KeyChar == '.' && e.KeyChar == '-')
            {
                if (Text.Contains(".") && Text.Contains("-"))
                    e.Handled = true;
            }
            // Forwards the event to the form's own KeyPress handling.
            OnKeyPress(e);
        }

        private void chkResLevel_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
            // The chained assignment gives the level combo and the period combo the same enabled
            // state.
            cboResLevel.Enabled = cboResPrd.Enabled = chkResLevel.Selected;
        }

        private void chkSupLevel_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
            cboSuplevel.Enabled = cboSupPrd.Enabled = chkSupLevel.Selected;
        }

        private void cboResPrd_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;

            int sel = cboResPrd.SelectedIndex;
            // Period index 0, 1 and 2 map to 'D', 'W' and 'M'. Daily uses _resSupRange, while
            // weekly and monthly share _WMresSupRange. The level items are replaced on each
            // change.
            switch (sel)
            {
                case 0:
                    _selResprd = 'D';
                    cboResLevel.Items.Clear();
                    cboResLevel.Items.AddRange(_resSupRange);
                    break;
                case 1:
                    _selResprd = 'W';
                    cboResLevel.Items.Clear();
                    cboResLevel.Items.AddRange(_WMresSupRange);
                    break;
                case 2:
                    _selResprd = 'M';
                    cboResLevel.Items.Clear();
                    cboResLevel.Items.AddRange(_WMresSupRange);
                    break;
            }
            // The level resets to the first entry after the list is rebuilt. For an index outside
            // 0 to 2, the old items stay and index 0 is still selected.
            cboResLevel.SelectedIndex = 0;
        }

        private void cboSupPrd_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;

            int sel = cboSupPrd.SelectedIndex;
            // Mirrors the resistance handler, with _selSupPrd and cboSuplevel in place of the
            // resistance fields.
            switch (sel)
            {
                case 0:
                    _selSupPrd = 'D';
                    cboSuplevel.Items.Clear();
                    cboSuplevel.Items.AddRange(_resSupRange);
                    break;
                case 1:
                    _selSupPrd = 'W';
                    cboSuplevel.Items.Clear();
                    cboSuplevel.Items.AddRange(_WMresSupRange);
                    break;
                case 2:
                    _selSupPrd = 'M';
                    cboSuplevel.Items.Clear();
                    cboSuplevel.Items.AddRange(_WMresSupRange);
                    break;
            }
            // The support level resets to the first entry of the rebuilt list.
            cboSuplevel.SelectedIndex = 0;
        }

        #region Designer code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal and only when it exists. The
            // base class then finishes the cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
