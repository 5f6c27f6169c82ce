/*
 * Computes live screening figures for each symbol token into a shared DataTable and drives the
 * criteria panel of the opportunity finder. UpdateDataTable reads quote fields, scanner figures
 * and key metrics for one token, derives percentages, crore and lakh values and ratios, then loads
 * one row into _dtSymbolData under Locker. The exchange and sector handlers set the shared _mid
 * market id and fill cboSectors and cboidxperf from SIMap index lists, capped by
 * FeatureMaster.TotalSymbol. Up to three conditions, each a checkbox, a field combo and From/To
 * boxes, map their combo index to a column key in _scanExp1.._scanExp3. btnScan_Click validates
 * the boxes, builds a readable condition line, calls PerformScan and restarts a 30-second refresh
 * countdown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Core;
using Data;
using ExData;
using Strings;
using Symbols;
using Task = System.Threading.Tasks.Task;
using AppLogs;

using System.Linq;
using WL;

namespace Prog
{
    public partial class OppurtunityFinder : WndFrame
    {
        #region DataTable Updates

        /// <summary>
        /// Builds one row for token tk, with i written as text into the first column. Any
        /// exception, such as int.Parse or float.Parse meeting an empty or non-numeric value, ends
        /// the method in the catch, so no row is loaded for that token on that pass.
        /// </summary>
        private void UpdateDataTable(int i, int tk)
        {
            try
            {
                // Every figure starts at zero, and TryParse also writes zero on failure, so a
                // missing or unreadable source value shows as 0 in the row rather than stopping
                // the build.
                float LTP = 0, Change = 0, ChangePercentage = 0, High = 0, Low = 0, Open = 0, Close = 0;
                float Weekhigh = 0, WeekLow = 0;
                float oneYYearReturn = 0, YearToDateReturn = 0;
                float WithinOneYearHigh = 0, WithinOneYearLow = 0;
                double PE_ratio = 0;
                double dma14 = 0, dma50 = 0, dma100 = 0, dma200 = 0;
                double fourteen_dma_percentage = 0, fifty_dma_percentage = 0, hundered_dma_percentage = 0, two_hundered_dma_percentage = 0;
                double mtBeta = 0, mtAlpha = 0, mtMaxDdn = 0, annualizedReturn3Yr = 0, annualizedReturn5Yr = 0;
                double mtSharpeRatio = 0, mtSortinoRatio = 0, mtInformationRatio = 0;
                // The display name is the ticker, except for series "XX", where the full name is
                // used. tName is also the key for the total-shares lookup in the market-cap step
                // below.
                string MarketName = Symbols.Symbols.MarketName(tk);
                string tName = Symbols.Symbols.Ticker(tk);
                if (Symbols.Symbols.Series(tk).ToUpper() == "XX") tName = Symbols.Symbols.Name(tk);

                // Quote fields arrive as strings from Data.Symbol.Value and are parsed one by one,
                // so one bad field zeroes only that column.
                float.TryParse(Data.Symbol.Value(tk, "SYMBOL_TPRICE"), out LTP);
                float.TryParse(Data.Symbol.Value(tk, "SYMBOL_CHANGE"), out Change);
                float.TryParse(Data.Symbol.Value(tk, "SYMBOL_CHANGEPC"), out ChangePercentage);
                float.TryParse(Data.Symbol.Value(tk, "SYMBOL_HIGH"), out High);
                float.TryParse(Data.Symbol.Value(tk, "SYMBOL_LOW"), out Low);
                float.TryParse(Data.Symbol.Value(tk, "SYMBOL_OPEN"), out Open);
                float.TryParse(Data.Symbol.Value(tk, "SYMBOL_CLOSE"), out Close);
                double VOLUME1;
                double.TryParse(Data.Symbol.Value(tk, "SYMBOL_TOTVOL"), out VOLUME1);
                float AverageTradedPrice;
                float.TryParse(Data.Symbol.Value(tk, "SYMBOL_AVG"), out AverageTradedPrice);
                float BidPrice;
                float.TryParse(Data.Symbol.Value(tk, "SYMBOL_BID"), out BidPrice);
                float AskPrice;
                float.TryParse(Data.Symbol.Value(tk, "SYMBOL_ASK"), out AskPrice);

                // Returns and the PE ratio come from LiveScannerData as strings and get the same
                // zero-on-failure parsing.
                float.TryParse(LiveScannerData.GetOYReturn(tk), out oneYYearReturn);
                float.TryParse(LiveScannerData.GetYTDReturn(tk), out YearToDateReturn);
                double.TryParse(LiveScannerData.GetPERatio(tk), out PE_ratio);

                // Only tokens present in dctKeyMetricsData get the eight risk and return metrics.
                // All other tokens keep 0 in those columns.
                if (dctKeyMetricsData.ContainsKey(tk))
                {
                    KeyMetricsData data = dctKeyMetricsData[tk];

                    double.TryParse(data.MtBeta, out mtBeta);
                    double.TryParse(data.mtAlpha, out mtAlpha);
                    double.TryParse(data.MtMaxDdn, out mtMaxDdn);
                    double.TryParse(data.AnnualizedReturn3Yr, out annualizedReturn3Yr);
                    double.TryParse(data.AnnualizedReturn5Yr, out annualizedReturn5Yr);
                    double.TryParse(data.mtSharpeRatio, out mtSharpeRatio);
                    double.TryParse(data.mtSortinoRatio, out mtSortinoRatio);
                    double.TryParse(data.mtInformationRatio, out mtInformationRatio);
                }

                // Moving average parsing
                double.TryParse(LiveScannerData.GetMovingAvg(tk, 14).ToString(), out dma14);
                double.TryParse(LiveScannerData.GetMovingAvg(tk, 50).ToString(), out dma50);
                double.TryParse(LiveScannerData.GetMovingAvg(tk, 100).ToString(), out dma100);
                double.TryParse(LiveScannerData.GetMovingAvg(tk, 200).ToString(), out dma200);

                // Fourteen DMA percentage change calculation
                if (Math.Abs(dma14) > 0)
                {
                    // Percent distance of LTP from the 14-day average, for example LTP 110 and
                    // dma14 100 give 10, LTP 90 gives -10. The Math.Abs guard skips a zero
                    // average, which would divide by zero, and the column stays 0. The next three
                    // blocks use the same formula for 50, 100 and 200 days.
                    fourteen_dma_percentage = ((LTP - dma14) / dma14) * 100; // Calculate percentage change
                }

                // Fifty DMA percentage change calculation
                if (Math.Abs(dma50) > 0)
                {
                    fifty_dma_percentage = ((LTP - dma50) / dma50) * 100; // Calculate percentage change
                }

                // Hundered DMA percentage change calculation
                if (Math.Abs(dma100) > 0)
                {
                    hundered_dma_percentage = ((LTP - dma100) / dma100) * 100; // Calculate percentage change
                }

                // Two Hundered DMA percentage change calculation
                if (Math.Abs(dma200) > 0)
                {
                    two_hundered_dma_percentage = ((LTP - dma200) / dma200) * 100; // Calculate percentage change
                }
                double Perchange = 0d;
                // Day range as a percent of the low, rounded to two places. For example High 105
                // and Low 100 give 5. If either value is 0 the result stays 0.
                if (High != 0 && Low != 0) Perchange = Math.Round(((High - Low) / Low) * 100, 2);

                float.TryParse(LiveScannerData.GetW52High(tk), out Weekhigh);
                float.TryParse(LiveScannerData.GetW52Low(tk), out WeekLow);
                // WithinOneYearHigh is how far LTP sits below the 52-week high, for example high
                // 200 and LTP 180 give 10. WithinOneYearLow is how far it sits above the 52-week
                // low, for example low 150 and LTP 180 give 20. A zero high or low leaves its
                // value at 0.
                if (Weekhigh != 0)
                    WithinOneYearHigh = ((Weekhigh - LTP) / Weekhigh) * 100;
                if (WeekLow != 0)
                    WithinOneYearLow = ((LTP - WeekLow) / WeekLow) * 100;
                double.TryParse(Data.Symbol.Value(tk, "SYMBOL_TOTVAL"), out double VALUE);

                double Spreadper = 0d;
                if (AskPrice != 0 && BidPrice != 0)
                {
                    // Spread as a percent of the ask, rounded to two places. For example ask 100.5
                    // and bid 100 give 0.4975, which rounds to 0.5. If either side is 0, the value
                    // stays 0.
                    Spreadper = Math.Round(((AskPrice - BidPrice) / AskPrice) * 100, 2);
                }

                // Dividing by 10,000,000 gives crores. Formatting with N2 and parsing back rounds
                // to two decimals; the default double.TryParse accepts the group separators N2
                // adds. For example 123,456,789 becomes 12.35 crore, and volume 2,500,000 divided
                // by 100,000 becomes 25.00 lakh.
                double.TryParse((VALUE / 10000000).ToString("N2"), out double VALUE_C);  // converting to Crores
                double.TryParse((VOLUME1 / 100000).ToString("N2"), out var Volume_L); // converting to Lakhs

                // These quantities go into class fields, not locals, so the last token processed
                // leaves its values there. int.Parse throws on empty or non-numeric text, which
                // sends control to the catch and skips the row.
                _totalBidQty = int.Parse(Data.Symbol.Value(tk, "SYMBOL_TOTBID"));
                _totalAskQty = int.Parse(Data.Symbol.Value(tk, "SYMBOL_TOTASK"));

                double Avg_Vol_5 = 0;

                // Total volume is read a second time as a float so it matches the float average
                // from GetAvgDailyVolume in the comparison below.
                float.TryParse(Data.Symbol.Value(tk, "SYMBOL_TOTVOL"), out float totalvolume);

                var avgdailyvolume = GetAvgDailyVolume(tk);

                if (totalvolume != 0 && avgdailyvolume != 0)
                {
                    // Percent by which today's volume exceeds the 5-day average. For example
                    // 150,000 against 100,000 gives 50, and 80,000 gives -20. If either value is
                    // 0, the result stays 0.
                    Avg_Vol_5 = ((totalvolume - avgdailyvolume) / avgdailyvolume) * 100;
                }
                double BidAskRatio = 0;
                if (_totalAskQty != 0 && _totalBidQty != 0)
                {
                    // Bid quantity divided by ask quantity, for example 3,000 over 2,000 gives
                    // 1.5. The result stays 0 when either side is 0.
                    BidAskRatio = (Convert.ToDouble(_totalBidQty) / Convert.ToDouble(_totalAskQty));
                }
                // Overwrites the shared _mid with this token's market. PopulateSectors and
                // PopulateSectors1 read the same field.
                _mid = Symbols.Symbols.MarketID(tk);



                // Market cap in crores is total shares times LTP divided by 10,000,000, rounded to
                // two places. For example 50,000,000 shares at 200 give 1,000. Unlike the earlier
                // reads, float.Parse here throws on unreadable price text and the row is skipped.
                double MarketCap = Math.Round(((double)Symbols.Groups.GetTotalShares(_mid, tName) * (double)float.Parse(Data.Symbol.Value(tk, "SYMBOL_TPRICE")) / 10000000), 2);
                if (MarketCap == 0) MarketCap = 0;

                // Locker makes writes to _dtSymbolData happen one at a time. With fAcceptChanges
                // true, LoadDataRow updates a row whose primary-key value matches, if the table
                // defines a key. Otherwise it adds a new row, and the change is accepted at once.
                lock (Locker)
                {
                    // The values are matched to columns by position, so this order must follow the
                    // table's column order exactly. tName fills two adjacent columns and the token
                    // goes in as text.
                    _dtSymbolData.LoadDataRow(
                        new object[]
                        {
                            i.ToString() ?? "", MarketName, tName, tName, LTP, Change, ChangePercentage, High, Low, Open, Close, Volume_L, BidAskRatio,
                            Perchange, Spreadper, oneYYearReturn, YearToDateReturn,
                            PE_ratio, MarketCap,VALUE_C, tk.ToString(), WithinOneYearHigh, Weekhigh,
                            WithinOneYearLow, WeekLow, Avg_Vol_5, dma14, dma50, dma100, dma200, fourteen_dma_percentage, fifty_dma_percentage, hundered_dma_percentage, two_hundered_dma_percentage, mtBeta, mtAlpha, mtMaxDdn, annualizedReturn3Yr, annualizedReturn5Yr, mtSharpeRatio, mtSortinoRatio, mtInformationRatio
                        }, true);

                }
            }
            catch (Exception ex)
            {
                // The full exception text goes to the trace log. The row is dropped silently, with
                // no message to the user.
                Logs.Instance.Trace("Opportunity finder load datatable process error:" + ex.ToString());
            }
        }
        
        /// <summary>
        /// Returns the 5-day average daily volume as a float. If the value does not parse, it
        /// returns 0, which turns off the volume-change percentage in UpdateDataTable.
        /// </summary>
        private float GetAvgDailyVolume(int tok)
        {
          
            float.TryParse(LiveScannerData.GetAvgDailyVol5(tok).ToString(), out var avgDailyVol5);
            return avgDailyVol5;
        }
        /// <summary>
        /// Returns true only when every checked condition has non-blank From and To text after
        /// trimming. The text is not checked for being numeric. The branches run from all three
        /// conditions, to the pairs, to the single ones, so each checked combination lands in
        /// exactly one branch. With no condition checked, returnvalue stays false.
        /// </summary>
        private bool ValidateText()
        {
            var returnvalue = false;
            if (chkR1.Checked && chkR2.Checked && chkR3.Checked)
            {
                if (txtFrom1.Text.Trim() != "" && txtTo1.Text.Trim() != "" && txtFrom2.Text.Trim() != "" &&
                    txtTo2.Text.Trim() != "" && txtFrom3.Text.Trim() != "" && txtTo3.Text.Trim() != "")
                {
                    returnvalue = true;
                }
                else
                {
                    returnvalue = false;
                }

            }
            else if (chkR1.Checked && chkR2.Checked)
            {
                if (txtFrom1.Text.Trim() != "" && txtTo1.Text.Trim() != "" && txtFrom2.Text.Trim() != "" &&
                    txtTo2.Text.Trim() != "")
                {
                    returnvalue = true;
                }
                else
                {
                    returnvalue = false;
                }
            }
            else if (chkR2.Checked && chkR3.Checked)
            {
                if (txtFrom2.Text.Trim() != "" && txtTo2.Text.Trim() != "" && txtFrom3.Text.Trim() != "" &&
                    txtTo3.Text.Trim() != "")
                {
                    returnvalue = true;
                }
                else
                {
                    returnvalue = false;
                }
            }
            else if (chkR1.Checked && chkR3.Checked)
            {
                if (txtFrom1.Text.Trim() != "" && txtTo1.Text.Trim() != "" && txtFrom3.Text.Trim() != "" &&
                    txtTo3.Text.Trim() != "")
                {
                    returnvalue = true;
                }
                else
                {
                    returnvalue = false;
                }
            }
            else if (chkR1.Checked)
            {
                if (txtFrom1.Text.Trim() != "" && txtTo1.Text.Trim() != "")
                {
                    returnvalue = true;
                }
                else
                {
                    returnvalue = false;
                }
            }
            else if (chkR2.Checked)
            {
                if (txtFrom2.Text.Trim() != "" && txtTo2.Text.Trim() != "")
                {
                    returnvalue = true;
                }
                else
                {
                    returnvalue = false;
                }
            }
            else if (chkR3.Checked)
            {
                if (txtFrom3.Text.Trim() != "" && txtTo3.Text.Trim() != "")
                {
                    returnvalue = true;
                }
                else
                {
                    returnvalue = false;
                }
            }

            // The prompt appears on every false result, including when no condition is checked at
            // all.
            if (returnvalue == false)
            {
                ConfirmBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"));
            }


            return returnvalue;
        }

        #endregion

        #region Combo Population

        /// <summary>
        /// Rebuilds cboSectors for the market in _mid. The "M" indices come first, framed by "All
        /// Markets" and "Underlying FnO Scrips". The sorted "SR" indices follow after a separator
        /// line. Each entry, including the special ones, is added only if its token list exists and
        /// has no more than FeatureMaster.TotalSymbol tokens.
        /// </summary>
        private void PopulateSectors()
        {
            cboSectors.Items.Clear();
            var List = SIMap.Indices(_mid, "M");
            var reList = SIMap.Indices(_mid, "SR");

            // The "All Markets" and "Underlying FnO Scrips" entries depend on a non-empty "M"
            // list. With no "M" indices, only the MCX and "SR" parts below can add items.
            if (List != null && List.Length > 0)
            {
                var mktTokens = Symbols.Symbols.CashTokens(_mid);

                if (mktTokens != null && mktTokens.Count <= FeatureMaster.TotalSymbol)
                { 
                    cboSectors.Items.Add( "All Markets");
                }
                

                foreach (var index in List)
                {
                    var tokens = SIMap.MappedTokensList(_mid, index);

                    if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol)
                    {
                        cboSectors.Items.Add(index);
                    }
                }
                
                var cashInFoTokens = Symbols.Symbols.CashInFO(_mid);
                if (cashInFoTokens != null && cashInFoTokens.Count <= FeatureMaster.TotalSymbol)
                {
                    cboSectors.Items.Add("Underlying FnO Scrips");
                }
            }

            // For market 3 with MCX selected, an "All Markets" entry is gated on the derivative
            // token count instead of cash tokens. cboExchange.SelectedItem must be non-null here,
            // or ToString throws.
            if (_mid == 3 && cboExchange.SelectedItem.ToString().ToUpper() == "MCX")
            {
                var fnoTokens = Symbols.Symbols.FODerivative(_mid);
                if (fnoTokens != null && fnoTokens.Count <= FeatureMaster.TotalSymbol)
                {
                    cboSectors.Items.Add( "All Markets");
                }
            }

            if (reList != null && reList.Length > 0)
            {
                // Array.Sort orders reList in place before it is used.
                Array.Sort(reList);


                // The separator goes in only when more than one item is already listed. It is an
                // ordinary item, so the user can select it.
                if (cboSectors.Items.Count > 1) cboSectors.Items.Add("__________________________");

                // The query is lazy: MappedTokensList runs for each index while the foreach below
                // walks the results, and sorted order is kept.
                var validReIndices = reList
                    .Select(index => new
                    {
                        index,
                        idxTokens = SIMap.MappedTokensList(_mid, index)
                    })
                    .Where(a => a.idxTokens != null && a.idxTokens.Count <= FeatureMaster.TotalSymbol)
                    .Select(a => a.index);

                foreach (var index in validReIndices)
                {
                    cboSectors.Items.Add(index);
                }

                
            }

            // Sets the default selection. Market 1 picks "Underlying FnO Scrips" if listed,
            // otherwise the first item. Market 2 picks "SENSEX"; IndexOf returns -1 if it is
            // absent, which leaves nothing selected. Other markets take the first item. Setting
            // SelectedIndex raises the combo's SelectedIndexChanged event.
            if (cboSectors.Items.Count > 0)
                switch (_mid)
                {
                    case 1:
                        cboSectors.SelectedIndex =
                            cboSectors.Items.Contains("Underlying FnO Scrips") ? cboSectors.Items.IndexOf("Underlying FnO Scrips"):0;
                        break;
                    case 2:
                        cboSectors.SelectedIndex = cboSectors.Items.IndexOf("SENSEX");
                        break;
                    default:
                        cboSectors.SelectedIndex = 0;
                        break;
                }
            
        }


        /// <summary>
        /// Fills cboidxperf with all "M" then "SR" indices as returned. There is no sorting,
        /// separator, special entries or TotalSymbol cap. The default selection follows the same
        /// rules as PopulateSectors, so "Underlying FnO Scrips" is chosen only if an index list
        /// holds that exact string.
        /// </summary>
        private void PopulateSectors1()
        {
            cboidxperf.Items.Clear();
            var List = SIMap.Indices(_mid, "M");
            var reList = SIMap.Indices(_mid, "SR");
            if (List != null && List.Length > 0) cboidxperf.Items.AddRange(List);
            if (reList != null && reList.Length > 0) cboidxperf.Items.AddRange(reList);
            if (cboidxperf.Items.Count > 0)
                switch (_mid)
                {
                    case 1:
                        cboidxperf.SelectedIndex =
                            cboidxperf.Items.Contains("Underlying FnO Scrips") ? cboidxperf.Items.IndexOf("Underlying FnO Scrips") : 0;
                        break;
                    case 2:
                        cboidxperf.SelectedIndex = cboidxperf.Items.IndexOf("SENSEX");
                        break;
                    default:
                        cboidxperf.SelectedIndex = 0;
                        break;
                }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Selected indexes below marketcount are markets: the index maps to a broker market id in
        /// _mid, and sectors are filled if that market is active. Indexes at or above marketcount,
        /// or any change while the combo is disabled, load watchlists from WList.GetWL instead.
        /// Scan is then enabled and tbl_gotfocus is called.
        /// </summary>
        private void cboExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            _lastNoResultsCriteria = "";
            _si = cboExchange.SelectedIndex;
            cboSectors.Enabled = true;

            if (cboExchange.Enabled)
            {
                if (_si < marketcount)
                {
                    _mid = UC.GetBrokerMktID(cboExchange.SelectedIndex);
                    var name = UC.GetMarketName(_mid);
                    // An inactive market shows a not-subscribed message, then clears and disables
                    // the sector list. The separate check below fills the lists only for active
                    // markets.
                    if (!UC.IsActiveMarket(_mid))
                    {
                        ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + name + " " +
                                        Strings.Strings.Get("XCH"));
                        cboSectors.Items.Clear();
                        cboSectors.Enabled = false;
                    }

                    if (UC.IsActiveMarket(_mid))
                    {
                        PopulateSectors();
                        // The index-performance list is refreshed only while it is enabled, that
                        // is, while some condition uses an index-type field.
                        if (cboidxperf.Enabled) PopulateSectors1();
                    }
                }

                if (_si >= marketcount)
                {
                    cboSectors.Items.Clear();
                    cboSectors.Enabled = true;
                    // If GetWL returns no names, setting SelectedIndex to 0 on the empty combo
                    // throws ArgumentOutOfRangeException.
                    cboSectors.Items.AddRange(WList.GetWL());
                    cboSectors.SelectedIndex = 0;
                }
            }
            else
            {
                cboSectors.Items.Clear();
                cboSectors.Enabled = true;
                cboSectors.Items.AddRange(WList.GetWL());
                cboSectors.SelectedIndex = 0;
            }

            btnScan.Enabled = true;
            tbl_gotfocus(null, null);
        }
        /// <summary>
        /// Checking the box enables condition 1's field combo and range boxes. Unchecking clears
        /// and disables the range boxes, and disables Scan only when neither other condition is
        /// checked, so Scan stays usable while any condition remains. Conditions 2 and 3 follow the
        /// same pattern.
        /// </summary>
        private void chkR1_CheckedChanged(object sender, EventArgs e)
        {
            if (chkR1.Checked)
            {
                cboR1.Enabled = true;
                txtFrom1.Enabled = true;
                txtTo1.Enabled = true;
              
                btnScan.Enabled = true;
            }
            else
            {
                cboR1.Enabled = false;
                txtFrom1.Text = "";
                txtFrom1.Enabled = false;
                txtTo1.Text = "";
               
                txtTo1.Enabled = false;
            
                if (!chkR2.Checked && !chkR3.Checked) btnScan.Enabled = false;
            }

            tbl_gotfocus(null, null);
        }

        private void chkR2_CheckedChanged(object sender, EventArgs e)
        {
            if (chkR2.Checked)
            {
                cboR2.Enabled = true;
                txtFrom2.Enabled = true;
                txtTo2.Enabled = true;
 
                btnScan.Enabled = true;
            }
            else
            {
                cboR2.Enabled = false;
                txtFrom2.Text = "";
                txtFrom2.Enabled = false;
                txtTo2.Text = "";
        
                txtTo2.Enabled = false;
              
                if (!chkR1.Checked && !chkR3.Checked) btnScan.Enabled = false;
            }

            tbl_gotfocus(null, null);
        }

        private void chkR3_CheckedChanged(object sender, EventArgs e)
        {
            if (chkR3.Checked)
            {
                cboR3.Enabled = true;
                txtFrom3.Enabled = true;
                txtTo3.Enabled = true;
               
                // Sets the connector that btnScan_Click places before the third condition in the
                // displayed condition text.
                _boolCnt1 = " AND ";
                btnScan.Enabled = true;
            }
            else
            {
                cboR3.Enabled = false;
                txtFrom3.Text = "";
                txtFrom3.Enabled = false;
                txtTo3.Text = "";
                txtTo3.Enabled = false;
             
                if (!chkR1.Checked && !chkR2.Checked) btnScan.Enabled = false;
            }

            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Maps condition 1's combo index 0–29 to a column key in _scanExp1. Indexes 14–17 and
        /// 18–21 give the same four DMA-percentage keys. Indexes 12 and 13 both give
        /// SYMBOL_CHANGEPC, set _isIdx and refill cboidxperf. An index outside 0–29, such as -1,
        /// leaves _scanExp1 unchanged. cboidxperf is disabled first and re-enabled only if any of
        /// the three index flags is still set.
        /// </summary>
        private void cboR1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _lastNoResultsCriteria = "";
            btnScan.Enabled = true;
            cboidxperf.Enabled = false;
            var selectedIndex = cboR1.SelectedIndex;
            cboR1.SelectedIndex = selectedIndex;
            _isIdx = false;
            cboidxperf.Enabled = false;

            switch (cboR1.SelectedIndex)
            {
                case 0:
                    _scanExp1 = "SYMBOL_TPRICE";
                    break;
                case 1:
                    _scanExp1 = "SYMBOL_CHANGEPC";
                    break;
                case 2:
                    _scanExp1 = "SYM_PERATIO";
                    break;
                case 3:
                    _scanExp1 = "SYM_MARKETCAPCr";
                    break;
                case 4:
                    _scanExp1 = "ONE_YER_RET";
                    break;
                case 5:
                    _scanExp1 = "YER_TODATE_RET";
                    break;
                case 6:
                    _scanExp1 = "SYM_RANGEPERC";
                    break;
                case 7:
                    _scanExp1 = "SYMBOL_TOTVOLLK";
                    break;
                case 8:
                    _scanExp1 = "SYMBOL_TOTVALCR";
                    break;
                case 9:
                    _scanExp1 = "WITHINYRHIGHOPP";
                    break;
                case 10:
                    _scanExp1 = "WITHINYRLOWOPP";
                    break;
                case 11:
                    _scanExp1 = "VOLCHGPC";
                    break;
                case 12:
                    _scanExp1 = "SYMBOL_CHANGEPC";
                    _isIdx = true;
                    PopulateSectors1();
                    break;
                case 13:
                    _scanExp1 = "SYMBOL_CHANGEPC";
                    _isIdx = true;
                    PopulateSectors1();
                    break;
                case 14:
                    _scanExp1 = "FOURTEENDMAVGFrmper";
                    break;
                case 15:
                    _scanExp1 = "FIFTYDMVGFrmper";
                    break;
                case 16:
                    _scanExp1 = "HUNDREDDMVGFrmper";
                    break;
                case 17:
                    _scanExp1 = "TWOHUNDREDDMVGFrmper";
                    break;
                case 18:
                    _scanExp1 = "FOURTEENDMAVGFrmper";
                    break;
                case 19:
                    _scanExp1 = "FIFTYDMVGFrmper";
                    break;
                case 20:
                    _scanExp1 = "HUNDREDDMVGFrmper";
                    break;
                case 21:
                    _scanExp1 = "TWOHUNDREDDMVGFrmper";
                    break;
                case 22:
                    _scanExp1 = "MTBETA";
                    break;
                case 23:
                    _scanExp1 = "MTALPHA";
                    break;
                case 24:
                    _scanExp1 = "MTMAXDDN";
                    break;
                case 25:
                    _scanExp1 = "ANNUALIZEDRETURN3YR";
                    break;
                case 26:
                    _scanExp1 = "ANNUALIZEDRETURN5YR";
                    break;
                case 27:
                    _scanExp1 = "MTSHARPERATIO";
                    break;
                case 28:
                    _scanExp1 = "MTSORTINORATIO";
                    break;
                case 29:
                    _scanExp1 = "MTINFORMATIONRATIO";
                    break;
            }

            if (_isIdx || _isIdx2 || _isIdx3) cboidxperf.Enabled = true;
            tbl_gotfocus(null, null);
            
        }

        /// <summary>
        /// Same mapping into _scanExp2, with one difference: index 12 sets _isIdx2, while index 13
        /// sets _isIdx, the flag condition 1 uses. As a result, _isIdx2 stays false for index 13.
        /// </summary>
        private void cboR2_SelectedIndexChanged(object sender, EventArgs e)
        {
            _lastNoResultsCriteria = "";
            btnScan.Enabled = true;
            var selectedIndex = cboR2.SelectedIndex;
            cboR2.SelectedIndex = selectedIndex;
            _isIdx2 = false;
            cboidxperf.Enabled = false;

            switch (cboR2.SelectedIndex)
            {
                case 0:
                    _scanExp2 = "SYMBOL_TPRICE";
                    break;
                case 1:
                    _scanExp2 = "SYMBOL_CHANGEPC";
                    break;
                case 2:
                    _scanExp2 = "SYM_PERATIO";
                    break;
                case 3:
                    _scanExp2 = "SYM_MARKETCAPCr";
                    break;
                case 4:
                    _scanExp2 = "ONE_YER_RET";
                    break;
                case 5:
                    _scanExp2 = "YER_TODATE_RET";
                    break;
                case 6:
                    _scanExp2 = "SYM_RANGEPERC";
                    break;
                case 7:
                    _scanExp2 = "SYMBOL_TOTVOLLK";
                    break;
                case 8:
                    _scanExp2 = "SYMBOL_TOTVALCR";
                    break;
                case 9:
                    _scanExp2 = "WITHINYRHIGHOPP";
                    break;
                case 10:
                    _scanExp2 = "WITHINYRLOWOPP";
                    break;
                case 11:
                    _scanExp2 = "VOLCHGPC";
                    break;
                case 12:
                    _scanExp2 = "SYMBOL_CHANGEPC";
                    _isIdx2 = true;
                    PopulateSectors1();
                    break;
                case 13:
                    _scanExp2 = "SYMBOL_CHANGEPC";
                    _isIdx = true;
                    PopulateSectors1();
                    break;
                case 14:
                    _scanExp2 = "FOURTEENDMAVGFrmper";
                    break;
                case 15:
                    _scanExp2 = "FIFTYDMVGFrmper";
                    break;
                case 16:
                    _scanExp2 = "HUNDREDDMVGFrmper";
                    break;
                case 17:
                    _scanExp2 = "TWOHUNDREDDMVGFrmper";
                    break;
                case 18:
                    _scanExp2 = "FOURTEENDMAVGFrmper";
                    break;
                case 19:
                    _scanExp2 = "FIFTYDMVGFrmper";
                    break;
                case 20:
                    _scanExp2 = "HUNDREDDMVGFrmper";
                    break;
                case 21:
                    _scanExp2 = "TWOHUNDREDDMVGFrmper";
                    break;
                case 22:
                    _scanExp2 = "MTBETA";
                    break;
                case 23:
                    _scanExp2 = "MTALPHA";
                    break;
                case 24:
                    _scanExp2 = "MTMAXDDN";
                    break;
                case 25:
                    _scanExp2 = "ANNUALIZEDRETURN3YR";
                    break;
                case 26:
                    _scanExp2 = "ANNUALIZEDRETURN5YR";
                    break;
                case 27:
                    _scanExp2 = "MTSHARPERATIO";
                    break;
                case 28:
                    _scanExp2 = "MTSORTINORATIO";
                    break;
                case 29:
                    _scanExp2 = "MTINFORMATIONRATIO";
                    break;

            }
            if (_isIdx || _isIdx2 || _isIdx3) cboidxperf.Enabled = true;
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Same mapping into _scanExp3. Index 12 sets _isIdx3 and index 13 sets _isIdx. Because
        /// _isIdx3 is cleared first, choosing a different field turns the index list off unless
        /// another flag remains set.
        /// </summary>
        private void cboR3_SelectedIndexChanged(object sender, EventArgs e)
        {
            _lastNoResultsCriteria = "";
            var selectedIndex = cboR3.SelectedIndex;
            btnScan.Enabled = true;
            cboidxperf.Enabled = false;
            cboR3.SelectedIndex = selectedIndex;
            _isIdx3 = false;

            switch (cboR3.SelectedIndex)
            {
                case 0:
                    _scanExp3 = "SYMBOL_TPRICE";
                    break;
                case 1:
                    _scanExp3 = "SYMBOL_CHANGEPC";
                    break;
                case 2:
                    _scanExp3 = "SYM_PERATIO";
                    break;
                case 3:
                    _scanExp3 = "SYM_MARKETCAPCr";
                    break;
                case 4:
                    _scanExp3 = "ONE_YER_RET";
                    break;
                case 5:
                    _scanExp3 = "YER_TODATE_RET";
                    break;
                case 6:
                    _scanExp3 = "SYM_RANGEPERC";
                    break;
                case 7:
                    _scanExp3 = "SYMBOL_TOTVOLLK";
                    break;
                case 8:
                    _scanExp3 = "SYMBOL_TOTVALCR";
                    break;
                case 9:
                    _scanExp3 = "WITHINYRHIGHOPP";
                    break;
                case 10:
                    _scanExp3 = "WITHINYRLOWOPP";
                    break;
                case 11:
                    _scanExp3 = "VOLCHGPC";
                    break;
                case 12:
                    _scanExp3 = "SYMBOL_CHANGEPC";
                    _isIdx3 = true;
                    PopulateSectors1();
                    break;
                case 13:
                    _scanExp3 = "SYMBOL_CHANGEPC";
                    _isIdx = true;
                    PopulateSectors1();
                    break;
                case 14:
                    _scanExp3 = "FOURTEENDMAVGFrmper";
                    break;
                case 15:
                    _scanExp3 = "FIFTYDMVGFrmper";
                    break;
                case 16:
                    _scanExp3 = "HUNDREDDMVGFrmper";
                    break;
                case 17:
                    _scanExp3 = "TWOHUNDREDDMVGFrmper";
                    break;
                case 18:
                    _scanExp3 = "FOURTEENDMAVGFrmper";
                    break;
                case 19:
                    _scanExp3 = "FIFTYDMVGFrmper";
                    break;
                case 20:
                    _scanExp3 = "HUNDREDDMVGFrmper";
                    break;
                case 21:
                    _scanExp3 = "TWOHUNDREDDMVGFrmper";
                    break;
                case 22:
                    _scanExp3 = "MTBETA";
                    break;
                case 23:
                    _scanExp3 = "MTALPHA";
                    break;
                case 24:
                    _scanExp3 = "MTMAXDDN";
                    break;
                case 25:
                    _scanExp3 = "ANNUALIZEDRETURN3YR";
                    break;
                case 26:
                    _scanExp3 = "ANNUALIZEDRETURN5YR";
                    break;
                case 27:
                    _scanExp3 = "MTSHARPERATIO";
                    break;
                case 28:
                    _scanExp3 = "MTSORTINORATIO";
                    break;
                case 29:
                    _scanExp3 = "MTINFORMATIONRATIO";
                    break;

            }
            if (_isIdx || _isIdx2 || _isIdx3) cboidxperf.Enabled = true;
            tbl_gotfocus(null, null);
            
        }

        /// <summary>
        /// The And/Or choices only re-enable Scan after a scan has disabled it. The four radio
        /// handlers are identical.
        /// </summary>
        private void rboAnd_CheckedChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }

        private void rboOr_CheckedChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }

        private void rboAnd1_CheckedChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }

        private void rboOr1_CheckedChanged(object sender, EventArgs e)
        {
            btnScan.Enabled = true;
        }

        /// <summary>
        /// Gives a button a flat, borderless, bold style, lightened by 20% under the mouse and
        /// restored when the mouse leaves. Each call attaches new hover handlers, so styling the
        /// same button twice stacks them.
        /// </summary>
        private void StyleButton(Button btn, Color bgColor, Color fgColor)
        {
            btn.FlatStyle = FlatStyle.Flat;
            btn.FlatAppearance.BorderSize = 0;
            btn.BackColor = bgColor;
            btn.ForeColor = fgColor;
            btn.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            btn.Cursor = Cursors.Hand;
            btn.MouseEnter += (s, e) => btn.BackColor = ControlPaint.Light(bgColor, 0.2f);
            btn.MouseLeave += (s, e) => btn.BackColor = bgColor;
        }
        /// <summary>
        /// Resets the countdown to 30 seconds. Turning timer1 off and on again restarts its
        /// interval from zero, so the first tick comes a full interval after the scan.
        /// </summary>
        private void StartScanTimer()
        {
            _remainingSeconds = 30;
            timer1.Enabled = false;
            timer1.Enabled = true;
            lblRemainingTime.Text = $"Refreshes in {_remainingSeconds} sec(s)";
        }

        /// <summary>
        /// Stops if ValidateText fails, and otherwise disables Scan until a criteria control
        /// re-enables it. It builds a line of "field From-To" parts from the combo item text, for
        /// example "Stocks with LTP 100-200  AND Change % 1-5", runs PerformScan, and then restarts
        /// the refresh countdown.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            if (!ValidateText())
                return;
            btnScan.Enabled = false;
            var strbuildcondition = "";

            // Handle first condition
            if (chkR1.Checked)
            {
                // SelectedItem is null when no field has been chosen, and ToString would then
                // throw.
                var selector = cboR1.SelectedItem.ToString();
                strbuildcondition += $"{selector} {txtFrom1.Text}-{txtTo1.Text} ";
            }

            // Handle second condition
            if (chkR2.Checked)
            {
                // The connector is added only after an earlier condition, so a scan on condition 2
                // alone has no leading connector.
                if (strbuildcondition.Length > 0) strbuildcondition += " " + _boolCnt + " ";
                var selector = cboR2.SelectedItem.ToString();
                strbuildcondition += $"{selector} {txtFrom2.Text}-{txtTo2.Text} ";
            }

            // Handle third condition
            if (chkR3.Checked)
            {
                if (strbuildcondition.Length > 0) strbuildcondition += " " + _boolCnt1 + " ";
                var selector = cboR3.SelectedItem.ToString();
                strbuildcondition += $"{selector} {txtFrom3.Text}-{txtTo3.Text} ";
            }

            lblexecutedtext.Text = $"Stocks with {strbuildcondition}";
            PerformScan();
            // Switches to the results tab only when the scan leaves at least one row in _allrow.
            // Otherwise the criteria tab stays in view.
            if (_allrow != null && _allrow.Length > 0)
                tabControl1.SelectedTab = tabResults;

            _remainingSeconds = 30;
            StartScanTimer();
        }
 

        #endregion
    }
}
