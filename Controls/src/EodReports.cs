/*
 * Shows end-of-day report tables for one exchange at a time inside a WinForms user control.
 * Choosing an exchange loads that market's local report file, or starts a background download of
 * it, and Dataprocess splits the file into a display-name-to-code map (_eodref) and a code-to-rows
 * map (_eoddatadic) that fill the report combo. Pressing GO (btngo_Click) picks a column set by
 * report code, narrows the rows by sub-option and by the chosen index, sorts them and gives their
 * count to a Core.Table grid. The grid's PaintCell handler then formats each cell on demand from
 * that row's tab-separated fields and from live symbol values. The "Weekly Return" report takes
 * its own path, in which a second worker and a compressed per-market date file decide whether the
 * weekly file is fetched again. Combo selections are stored under "EODRPT" when the handle is
 * destroyed and restored on load.
 */
using ExData;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Controls {
	public class EodReports : UserControl {
		/// <summary>
		/// Table manager taken from Core.Table.TableManagers in TableCreation1; OnCopyExcel reads
		/// its ColumnsList for both the header row and the order of exported fields, so it must
		/// belong to the grid now shown.
		/// </summary>
		private Core.Table.TableManager _tmEod;
		/// <summary>
		/// The grid currently in panel1. Each GO that reaches a known report code replaces it with
		/// a new instance, and most handlers return early while it is still null.
		/// </summary>
		private Core.Table.Table _eod;
		/// <summary>
		/// Column ID of the last sort request, set by TEod_SortColumn and switched on by
		/// SortNumber.
		/// </summary>
		private string _sc = "";
		/// <summary>
		/// Second "||" segment of the report file. It is comma-separated, and items 0 and 5 are
		/// shown through GetDate as L.Date and P.Date, so it needs at least six items when a label
		/// is built.
		/// </summary>
		private string _date = "";
		/// <summary>
		/// Serialized weekly download dates, one "marketId,date" entry per market, as written by
		/// Savedate.
		/// </summary>
		private string _info = "";

		private readonly Core.CWC _webClient;
		/// <summary>
		/// Sort order reported by the grid. A value of 0 or more makes SortNumber compare y against
		/// x, and a negative value compares x against y.
		/// </summary>
		private int _so;
		/// <summary>
		/// Last weekly download date recorded for _mid, filled in Datecompare. The field keeps its
		/// value between calls, which is why Datecompare also checks that _mid is present in the
		/// dictionary.
		/// </summary>
		private DateTime _dt;
		private int _xcgid;
		/// <summary>
		/// Label text for the weekly report's dates, built in ReadWklyRptData from the first line
		/// of the weekly file.
		/// </summary>
		private string _lWklybltxt = "";
		/// <summary>
		/// Status item currently shown in the img strip; Imageload and Imageloadfut each replace it
		/// with a new label.
		/// </summary>
		private ToolStripStatusLabel _tslblProgress;
		/// <summary>
		/// Last price painted for each token. The next paint of the same token compares against it
		/// to choose the tick-up or tick-down fill.
		/// </summary>
		private readonly Dictionary<int, float> _flashDataLtp = new Dictionary<int, float>();
		private string[] _xcg;
		/// <summary>
		/// Market id mapped to the date returned by GetLTDateFromServer when the weekly file for
		/// that market was last fetched. It is rebuilt in Datecompare and saved to _rptDatepath by
		/// Wklydownload.
		/// </summary>
		private Dictionary<int, DateTime> _dwldcheck = new Dictionary<int, DateTime>();
		/// <summary>
		/// Compressed file holding the _dwldcheck entries, shared across markets.
		/// </summary>
		private readonly string _rptDatepath = Core.LoginManager.AllUsersPath + @"\Data\" + "WklyRptDate.dat";
		/// <summary>
		/// Report code mapped to its rows joined with CRLF. Each row is tab-separated with the
		/// symbol name in field 0. The key "WKRN" is added separately by ReadWklyRptData.
		/// </summary>
		private readonly Dictionary<string, string> _eoddatadic;
		/// <summary>
		/// Display name from the report file mapped to its report code; the extra entry "Weekly
		/// Return" maps to "WKRN".
		/// </summary>
		private readonly Dictionary<string, string> _eodref;
		/// <summary>
		/// Report display names in file order, used to fill cbocategory after the "Select Reports"
		/// placeholder.
		/// </summary>
		private readonly List<string> _comboitems;
		/// <summary>
		/// Local folder for "&lt;market id&gt;.EodReports.txt" and "&lt;market id&gt;.WklyRtn.txt".
		/// </summary>
		private readonly string _path = Core.LoginManager.AllUsersPath + @"\Data\";
		/// <summary>
		/// Base URL for downloads, to which Latestdownload and Wklydownload append "/&lt;market
		/// id&gt;/eodreports/".
		/// </summary>
		private readonly string _downpath = @"https://" + Core.LoginManager.DataServerIP;
		/// <summary>
		/// Tokens of the chosen index, from cboindices_SelectedIndexChanged or from the index
		/// filter in btngo_Click.
		/// </summary>
		private List<int> _idxTokens;
		/// <summary>
		/// Tokens of the rows that survive the index filter in btngo_Click; used to look up futures
		/// contracts.
		/// </summary>
		private List<int> _tradeTokens;
		/// <summary>
		/// Futures tokens handed to WL.TList.AddToken by btngo_Click and given back through
		/// RemoveToken when the selection changes or the control is destroyed.
		/// </summary>
		private List<int> _futOitoks;
		/// <summary>
		/// Worker for the main report download. It is created once in the constructor, and
		/// Latestdown skips starting it while it is busy.
		/// </summary>
		private readonly BackgroundWorker _bw;
		/// <summary>
		/// Worker for the weekly download, created anew each time "Weekly Return" is chosen, before
		/// Datecompare can start it.
		/// </summary>
		private BackgroundWorker _bc;
		/// <summary>
		/// Counter that limits repainting in UpdateSymbol to one in every four events.
		/// </summary>
		private int _count;
		/// <summary>
		/// Selected index in cboexg. Both _mid and _mid1 come from it through GetBrokerMktID.
		/// </summary>
		private int _slexg;
		/// <summary>
		/// Market id used for downloads, for symbol-name-to-token lookups in Gettoken and by
		/// btngo_Click. It is reset from _slexg at the start of each of those paths.
		/// </summary>
		private int _mid;
		/// <summary>
		/// Market id whose file is loaded when the exchange selection changes.
		/// </summary>
		private int _mid1;
		/// <summary>
		/// Fields of the row being painted. The field is overwritten for every cell, so its
		/// contents hold only within one TMEod_PaintCell call.
		/// </summary>
		private string[] _foramated;
		/// <summary>
		/// Selected index in cbocategory. Once Dataprocess has filled the combo, index 0 is the
		/// "Select Reports" placeholder.
		/// </summary>
		private int _cbocateg;
		private string _cbocategname;
		/// <summary>
		/// Rows currently backing the grid, where grid row i paints _selcboval[i]. Filtering and
		/// sorting replace or reorder this array, so RowCount has to follow it.
		/// </summary>
		private string[] _selcboval;
		/// <summary>
		/// Code of the selected report, looked up in _eodref. When the selected name is not in the
		/// map, such as the placeholder, the code keeps its earlier value.
		/// </summary>
		private string _crict;
		/// <summary>
		/// Snapshot of _cbocateg2 taken at the end of btngo_Click. PaintCell uses it to pick which
		/// column group gets the strong fill.
		/// </summary>
		private int _crit3;
		/// <summary>
		/// Selected index in cbocategory2. It chooses the comparison field in the high/low filters
		/// and the comma block for the block-structured reports.
		/// </summary>
		private int _cbocateg2;
		/// <summary>
		/// Sub-options for SPH. Their positions 0 to 3 become _cbocateg2, so the order must match
		/// the fields 2 to 5 that the btngo_Click filter compares against field 1.
		/// </summary>
		private readonly object[] _subcboitems1 = {"Prev.Day High", "Prev.Week High", "Prev.Month High", "Prev.Quater High"
												  };
		/// <summary>
		/// Sub-options shared by PBR and NBR, using the same positional rule as the SPH list.
		/// </summary>
		private readonly object[] _subcboitems2 = {"30 Day SMA", "50 Day SMA", "150 Day SMA", "200 Day SMA"
												  };
		/// <summary>
		/// Sub-options for WKH. Loadsubcbo selects index 3 by default, and the index picks one
		/// comma-separated block of the report content.
		/// </summary>
		private readonly object[] _subcboitems3 = {"Within 5%", "Within 5 to 10%", "Within 10 to 15%", "New 52 Wk High"
												  };
		/// <summary>
		/// Sub-options for WKL, with the same default and block rule as WKH.
		/// </summary>
		private readonly object[] _subcboitems4 = {"From 5%", "From 5 to 10%", "From 10 to 15%", "New 52 Wk Low"
												  };
		/// <summary>
		/// Sub-options for SBP. The index chooses which of fields 2 to 5 field 1 must be below.
		/// </summary>
		private readonly object[] _subcboitems5 = {"Prev.Day Low", "Prev.Week Low", "Prev.Month Low", "Prev.Quater Low"
												  };
		/// <summary>
		/// Sub-options for UV. Index 0 keeps rows whose field 3 is under 3, and index 1 keeps rows
		/// whose field 3 is 3 or more; Loadsubcbo selects index 1 by default.
		/// </summary>
		private readonly object[] _subcboitems6 = {"< 3 Times", "> 3 times"
												  };
		/// <summary>
		/// Sub-options for POIC. Each index selects one comma-separated block of the report
		/// content.
		/// </summary>
		private readonly object[] _subcboitems7 = {"Price Up & OI Up", "Price Dn & OI Up", "Price Up & OI Dn",
													  "Price Dn & OI Dn"};
		/// <summary>
		/// Sub-options shared by MACU and MACD. The index both selects a content block and chooses
		/// the header texts written into MAUD in btngo_Click.
		/// </summary>
		private readonly object[] _subcboitems8 = {"14 - 50", "50 - 200",
													  "4 - 40"};
		/// <summary>
		/// Columns for report YSR. Every column ID must have a case in TMEod_PaintCell, or its cell
		/// is painted with an empty string; SortNumber and OnCopyExcel switch on the same IDs.
		/// </summary>
		private readonly Core.Table.TableColumn[] YS = {new Core.Table.TableColumn("Ticker", 170, 0, true, false),
														new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														new Core.Table.TableColumn("SYMBOL_CHANGE", 78, 2, true, true),
														new Core.Table.TableColumn("SYMBOL_CHANGEPC", 78, 3, true, true),
														new Core.Table.TableColumn("YSCLOSE", 78, 4, true, true),
														new Core.Table.TableColumn("1YRCLOSE", 78, 5, true, true),
														new Core.Table.TableColumn("GAINPER", 65, 6, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200))
													   };

		/// <summary>
		/// Columns for report BRG.
		/// </summary>
		private readonly Core.Table.TableColumn[] BB = {new Core.Table.TableColumn("Ticker", 170, 0, true, false),
														new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														new Core.Table.TableColumn("SYMBOL_CHANGE", 78, 2, true, true),
														new Core.Table.TableColumn("SYMBOL_CHANGEPC", 78, 3, true, true),
														new Core.Table.TableColumn("BBCLOSE", 90, 4, true, true),
														new Core.Table.TableColumn("3YRHIGH", 90, 5, true, true),
														new Core.Table.TableColumn("DISCOUNT%", 68, 6, true, true, Color.FromArgb(255, 70, 70), Color.FromArgb(255, 100, 100))
													   };

		/// <summary>
		/// Columns for report SMV.
		/// </summary>
		private readonly Core.Table.TableColumn[] SM = {new Core.Table.TableColumn("Ticker", 180, 0, true, false),
														new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														new Core.Table.TableColumn("SMMCLOSE", 60, 4, true, true),
														new Core.Table.TableColumn("7DAYGAP", 90, 5, true, true),
														new Core.Table.TableColumn("7DAYGAPPER", 68, 6, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200))
													   };

		/// <summary>
		/// Columns for report MMV.
		/// </summary>
		private readonly Core.Table.TableColumn[] SMM = {new Core.Table.TableColumn("Ticker", 170, 0, true, false),
														 new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														 new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														 new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														 new Core.Table.TableColumn("SMMCLOSE", 60, 4, true, true),
														 new Core.Table.TableColumn("14DAYGAP", 68, 5, true, true),
														 new Core.Table.TableColumn("14DAYGAPPER", 68, 6, true, true)
														};

		/// <summary>
		/// Columns for report BLB. The IDs draw on fields 1 to 5 of each row, so rows need six
		/// fields for the last column to show.
		/// </summary>
		private readonly Core.Table.TableColumn[] BLBR = {new Core.Table.TableColumn("Ticker", 120, 0, true, false),
														  new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														  new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														  new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														  new Core.Table.TableColumn("BLBRTODAYLOW", 90, 4, true, true),
														  new Core.Table.TableColumn("BLBRPLOW", 90, 5, true, true),
														  new Core.Table.TableColumn("BLBRCLOSE", 90, 6, true, true),
														  new Core.Table.TableColumn("BLBRPCLOSE", 90, 7, true, true),
														  new Core.Table.TableColumn("BLBRCHGPER", 90, 8, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200))
														 };

		/// <summary>
		/// Columns for report SBL.
		/// </summary>
		private readonly Core.Table.TableColumn[] SBLBR = {new Core.Table.TableColumn("Ticker", 120, 0, true, false),
														   new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														   new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														   new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														   new Core.Table.TableColumn("SBLBRTODAYLOW", 90, 4, true, true),
														   new Core.Table.TableColumn("SBLBRPLOW", 90, 5, true, true),
														   new Core.Table.TableColumn("SBLBRCLOSE", 90, 6, true, true),
														   new Core.Table.TableColumn("SBLBRPHIGH", 90, 7, true, true),
														   new Core.Table.TableColumn("SBLBRCHGPER", 90, 8, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200))
														  };

		/// <summary>
		/// Columns for report BRB.
		/// </summary>
		private readonly Core.Table.TableColumn[] BRBR = {new Core.Table.TableColumn("Ticker", 120, 0, true, false),
														  new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														  new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														  new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														  new Core.Table.TableColumn("BRBRHIGH", 90, 4, true, true),
														  new Core.Table.TableColumn("BRBRPHIGH", 90, 5, true, true),
														  new Core.Table.TableColumn("BRBRCLOSE", 90, 6, true, true),
														  new Core.Table.TableColumn("BRBRPCLOSE", 90, 7, true, true),
														  new Core.Table.TableColumn("BRBRCHGPER", 90, 8, true, true, Color.FromArgb(255, 70, 70), Color.FromArgb(255, 100, 100))
														 };

		/// <summary>
		/// Columns for report SBR.
		/// </summary>
		private readonly Core.Table.TableColumn[] SBRBR = {new Core.Table.TableColumn("Ticker", 120, 0, true, false),
														   new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														   new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														   new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														   new Core.Table.TableColumn("SBRBRHIGH", 90, 4, true, true),
														   new Core.Table.TableColumn("SBRBRPHIGH", 90, 5, true, true),
														   new Core.Table.TableColumn("SBRBRCLOSE", 90, 6, true, true),
														   new Core.Table.TableColumn("SBRBRPLOW", 90, 7, true, true),
														   new Core.Table.TableColumn("SBRBRCHGPER", 68, 8, true, true, Color.FromArgb(255, 70, 70), Color.FromArgb(255, 100, 100))
														  };

		/// <summary>
		/// Columns for report BLE.
		/// </summary>
		private readonly Core.Table.TableColumn[] BLE = {new Core.Table.TableColumn("Ticker", 150, 0, true, false),
														 new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														 new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														 new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														 new Core.Table.TableColumn("BLELTOPEN", 65, 4, true, true),
														 new Core.Table.TableColumn("BLEPCLOSE", 65, 5, true, true),
														 new Core.Table.TableColumn("BLELTCLOSE", 65, 6, true, true),
														 new Core.Table.TableColumn("BLEPOPEN", 68, 7, true, true)
														};

		/// <summary>
		/// Columns for report BRE.
		/// </summary>
		private readonly Core.Table.TableColumn[] BRE = {new Core.Table.TableColumn("Ticker", 150, 0, true, false),
														 new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														 new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														 new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														 new Core.Table.TableColumn("BREPCLOSE", 90, 4, true, true),
														 new Core.Table.TableColumn("BREPOPEN", 90, 5, true, true),
														 new Core.Table.TableColumn("BRELTOPEN", 90, 6, true, true),
														 new Core.Table.TableColumn("BREPDCLOSE", 90, 7, true, true)
														};

		/// <summary>
		/// Columns for report RSL. In PaintCell, a level column is filled tick-up when field 1 is
		/// at or above that level.
		/// </summary>
		private readonly Core.Table.TableColumn[] RL = {new Core.Table.TableColumn("Ticker", 180, 0, true, false),
														new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														new Core.Table.TableColumn("SYMBOL_CHANGE", 70, 2, true, true),
														new Core.Table.TableColumn("SYMBOL_CHANGEPC", 70, 3, true, true),
														new Core.Table.TableColumn("RLPCLOSE", 90, 4, true, true),
														new Core.Table.TableColumn("RLRESLEVEL1", 85, 5, true, true),
														new Core.Table.TableColumn("RLRESLEVEL2", 85, 6, true, true)
													   };

		/// <summary>
		/// Columns for report SPL. In PaintCell, a level column is filled tick-down when field 1 is
		/// at or below that level.
		/// </summary>
		private readonly Core.Table.TableColumn[] SL = {new Core.Table.TableColumn("Ticker", 180, 0, true, false),
														new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														new Core.Table.TableColumn("SYMBOL_CHANGE", 70, 2, true, true),
														new Core.Table.TableColumn("SYMBOL_CHANGEPC", 70, 3, true, true),
														new Core.Table.TableColumn("SLPCLOSE", 90, 4, true, true),
														new Core.Table.TableColumn("SLSUPLEVEL1", 85, 5, true, true),
														new Core.Table.TableColumn("SLSUBLEVEL2", 85, 6, true, true)
													   };

		/// <summary>
		/// Columns for report SPH. Fields 2 to 5 line up with the four sub-options, and PaintCell
		/// fills the column that matches _crit3.
		/// </summary>
		private readonly Core.Table.TableColumn[] SAPH = {new Core.Table.TableColumn("Ticker", 120, 0, true, false),
														  new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														  new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														  new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														  new Core.Table.TableColumn("SAPHPCLOSE", 75, 4, true, true),
														  new Core.Table.TableColumn("SAPHPDHIGH", 75, 5, true, true),
														  new Core.Table.TableColumn("SAPHPWHIGH", 75, 6, true, true),
														  new Core.Table.TableColumn("SAPHPMHIGH", 75, 7, true, true),
														  new Core.Table.TableColumn("SAPHPQHIGH", 75, 8, true, true)
														 };

		/// <summary>
		/// Columns for report PBR.
		/// </summary>
		private readonly Core.Table.TableColumn[] PB = {new Core.Table.TableColumn("Ticker", 120, 0, true, false),
														new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														new Core.Table.TableColumn("PBPCLOSE", 65, 4, true, true),
														new Core.Table.TableColumn("PB30SMA", 65, 5, true, true),
														new Core.Table.TableColumn("PB50SMA", 65, 6, true, true),
														new Core.Table.TableColumn("PB150SMA", 65, 7, true, true),
														new Core.Table.TableColumn("PB200SMA", 65, 8, true, true)
													   };

		/// <summary>
		/// Columns for report SBP.
		/// </summary>
		private readonly Core.Table.TableColumn[] SBP = {new Core.Table.TableColumn("Ticker", 120, 0, true, false),
														 new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														 new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														 new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														 new Core.Table.TableColumn("SBPLCLOSE", 65, 4, true, true),
														 new Core.Table.TableColumn("SBPLOW", 65, 5, true, true),
														 new Core.Table.TableColumn("SBPWKLOW", 65, 6, true, true),
														 new Core.Table.TableColumn("SBPMONLW", 65, 7, true, true),
														 new Core.Table.TableColumn("SBPQTRLOW", 65, 8, true, true)
														};

		/// <summary>
		/// Columns for report NBR. It uses the same column IDs as PB, so paint and sort behave
		/// alike, apart from the red fills that _crit2 "NBR" selects.
		/// </summary>
		private readonly Core.Table.TableColumn[] NBO = {new Core.Table.TableColumn("Ticker", 120, 0, true, false),
														 new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														 new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														 new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														 new Core.Table.TableColumn("PBPCLOSE", 65, 4, true, true),
														 new Core.Table.TableColumn("PB30SMA", 65, 5, true, true),
														 new Core.Table.TableColumn("PB50SMA", 65, 6, true, true),
														 new Core.Table.TableColumn("PB150SMA", 65, 7, true, true),
														 new Core.Table.TableColumn("PB200SMA", 65, 8, true, true)
														};

		/// <summary>
		/// Columns for report WKH. WITHINYRHIGH is computed in PaintCell rather than read as it
		/// stands, and WKHLOW comes from live scanner data.
		/// </summary>
		private readonly Core.Table.TableColumn[] WKH = {new Core.Table.TableColumn("Ticker", 170, 0, true, false),
														 new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														 new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														 new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														 new Core.Table.TableColumn("WKHLCLOSE", 75, 4, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200)),
														 new Core.Table.TableColumn("WKHHIGH", 75, 5, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200)),
														 new Core.Table.TableColumn("WITHINYRHIGH", 75, 6, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200)),
														 new Core.Table.TableColumn("WKHLOW", 75, 7, true, true)
														};

		/// <summary>
		/// Columns for report WKL. WITHINYRLOW is computed in PaintCell, and WKLHIGH comes from
		/// live scanner data.
		/// </summary>
		private readonly Core.Table.TableColumn[] WKL = {new Core.Table.TableColumn("Ticker", 150, 0, true, false),
														 new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														 new Core.Table.TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
														 new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
														 new Core.Table.TableColumn("WKLLCLOSE", 75, 4, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200)),
														 new Core.Table.TableColumn("WKLLOW", 75, 5, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200)),
														 new Core.Table.TableColumn("WITHINYRLOW", 75, 6, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200)),
														 new Core.Table.TableColumn("WKLHIGH", 75, 7, true, true)
														};

		/// <summary>
		/// Columns for report UV.
		/// </summary>
		private readonly Core.Table.TableColumn[] UV = {new Core.Table.TableColumn("Ticker", 170, 0, true, false),
														new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														new Core.Table.TableColumn("SYMBOL_CHANGE", 75, 2, true, true),
														new Core.Table.TableColumn("SYMBOL_CHANGEPC", 70, 3, true, true),
														new Core.Table.TableColumn("AVGVOL", 90, 4, true, true),
														new Core.Table.TableColumn("L_VOL", 90, 5, true, true),
														new Core.Table.TableColumn("UVFACT", 60, 6, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200))
													   };

		/// <summary>
		/// Columns shared by reports PUVU and PDVU.
		/// </summary>
		private readonly Core.Table.TableColumn[] PV = {new Core.Table.TableColumn("Ticker", 160, 0, true, false),
														new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														new Core.Table.TableColumn("SYMBOL_CHANGE", 55, 2, true, true),
														new Core.Table.TableColumn("SYMBOL_CHANGEPC", 55, 3, true, true),
														new Core.Table.TableColumn("SMMCLOSE", 65, 4, true, true),
														new Core.Table.TableColumn("3DGAPPER", 80, 5, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200)),
														new Core.Table.TableColumn("LVOL", 85, 6, true, true),
														new Core.Table.TableColumn("3DVOLPER", 65, 7, true, true, Core.Table.TableDefaults.VolumeLight, Core.Table.TableDefaults.VolumeDark)
													   };

		/// <summary>
		/// Columns for report POIC. Its price columns show the futures contract, since PaintCell
		/// swaps tokens when _crict is "POIC".
		/// </summary>
		private readonly Core.Table.TableColumn[] POIC = {new Core.Table.TableColumn("Ticker", 105, 0, true, false),
														  new Core.Table.TableColumn("NEARPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														  new Core.Table.TableColumn("SYMBOL_CHANGE", 50, 2, true, true),
														  new Core.Table.TableColumn("SYMBOL_CHANGEPC", 50, 3, true, true),
														  new Core.Table.TableColumn("SMMCLOSE", 60, 4, true, true),
														  new Core.Table.TableColumn("2DGAPCL", 60, 5, true, true),
														  new Core.Table.TableColumn("2DGAPPER", 60, 6, true, true, Color.FromArgb(225, 255, 225), Color.FromArgb(200, 255, 200)),
														  new Core.Table.TableColumn("LFUTOI", 90, 7, true, true),
														  new Core.Table.TableColumn("2DFOI", 75, 8, true, true),
														  new Core.Table.TableColumn("2DFOIPER", 60, 9, true, true, Core.Table.TableDefaults.VolumeLight, Core.Table.TableDefaults.VolumeDark)
														 };

		/// <summary>
		/// Columns for MACU and MACD. btngo_Click overwrites the header texts of entries 2, 3, 5
		/// and 6 on each GO, and because the array is an instance field the last headers stay until
		/// the next GO.
		/// </summary>
		private readonly Core.Table.TableColumn[] MAUD = {new Core.Table.TableColumn("Ticker", 140, 0, true, false),
														  new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														  new Core.Table.TableColumn("1DMAPCLS", 90, 2, true, true),
														  new Core.Table.TableColumn("2DMAPCLS", 90, 3, true, true),
														  new Core.Table.TableColumn("SMMCLOSE", 70, 4, true, true),
														  new Core.Table.TableColumn("1DMALCLS", 90, 5, true, true),
														  new Core.Table.TableColumn("2DMALCLS", 90, 6, true, true)
														 };

		/// <summary>
		/// Columns for report VOLC.
		/// </summary>
		private readonly Core.Table.TableColumn[] VOLC = {new Core.Table.TableColumn("Ticker", 135, 0, true, false),
														  new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														  new Core.Table.TableColumn("SYMBOL_CHANGE", 65, 2, true, true),
														  new Core.Table.TableColumn("SYMBOL_CHANGEPC", 65, 3, true, true),
														  new Core.Table.TableColumn("(T)VOL", 90, 4, true, true),
														  new Core.Table.TableColumn("(T-1)VOL", 90, 5, true, true),
														  new Core.Table.TableColumn("(T-2)VOL", 90, 6, true, true),
														  new Core.Table.TableColumn("3MNAVGVOL", 90, 7, true, true)
														 };

		/// <summary>
		/// Columns for the weekly report WKRN, read from the weekly file instead of the main report
		/// file.
		/// </summary>
		private readonly Core.Table.TableColumn[] WKRN = {new Core.Table.TableColumn("Ticker", 140, 0, true, false),
														  new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 1, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
														  new Core.Table.TableColumn("SYMBOL_CHANGE", 80, 2, true, true),
														  new Core.Table.TableColumn("SYMBOL_CHANGEPC", 80, 3, true, true),
														  new Core.Table.TableColumn("L.Close", 90, 4, true, true),
														  new Core.Table.TableColumn("P.Close", 90, 5, true, true),
														  new Core.Table.TableColumn("1WKRET", 90, 6, true, true)
														 };

		/// <summary>
		/// Symbol context menu for grid rows. Row selection stores the chosen token in it before
		/// SymbolChanged is raised.
		/// </summary>
		private readonly SymCMenu _cMenuSym = new SymCMenu();
		/// <summary>
		/// Last row chosen by the user, restored by tbl_gotfocus; -1 means none, and row 0 is then
		/// selected.
		/// </summary>
		private int RowIndex = -1;
		/// <summary>
		/// Lock held around Latestdownload on the worker thread.
		/// </summary>
		private readonly object _lk = new object();
		/// <summary>
		/// Decoded text of the last main download.
		/// </summary>
		private string _content = "";
		/// <summary>
		/// Lock held around Wklydownload on the weekly worker thread.
		/// </summary>
		private readonly object _ls = new object();
		/// <summary>
		/// Report code captured at the end of btngo_Click. PaintCell colors by this snapshot, so
		/// changing the combos before pressing GO again does not recolor the grid.
		/// </summary>
		private string _crit2 = "";
		/// <summary>
		/// Name selected in cboindices; "All Markets" turns off index filtering in btngo_Click.
		/// </summary>
		private string _idxname = "";

		/// <summary>
		/// InitializeComponent runs first because Imageload, Loadcombo and the toolbar setup all
		/// use designer controls. The exchange combo is filled here, but nothing is selected until
		/// OnLoad.
		/// </summary>
		public EodReports() {
			InitializeComponent();
			_webClient = new Core.CWC();
			_eoddatadic = new Dictionary<string, string>();
			_eodref = new Dictionary<string, string>();
			_comboitems = new List<string>();
			_oldTokens = new List<int>();
			_bw = new BackgroundWorker();
			this._bw.DoWork += new System.ComponentModel.DoWorkEventHandler(bw_DoWork);
			this._bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			Imageload();
			Loadcombo();
			// The copy-to-spreadsheet button is added only when Entitlement is at least 8;
			// OnCopyExcel also checks the feature flag.
			if (Core.LoginManager.Entitlement >= 8) {
				LoadXl();
			}
			Core.CToolStrip ts = new Core.CToolStrip();
			var stsbtnHelp = new ToolStripButton(Images.Images.Get("HELP"));
			stsbtnHelp.ToolTipText = Strings.Strings.Get("HELP");
			ts.Items.Add(stsbtnHelp);
			ts.BackColor = Color.Transparent;
			ts.GripStyle = ToolStripGripStyle.Hidden;
			ts.Cursor = System.Windows.Forms.Cursors.Hand;
			pnlhelp.Controls.Add(ts);
			stsbtnHelp.Click += new System.EventHandler(this.tb_Click);
		}

		/// <summary>
		/// Puts a "Downloading..." label into the img strip. Callers set img.Visible themselves,
		/// because this method only replaces the strip's item.
		/// </summary>
		private void Imageload() {
			Image img1 = Images.Images.Get("DOWNLOADING");
			_tslblProgress = new ToolStripStatusLabel("Downloading...", img1) {
				ImageScaling = ToolStripItemImageScaling.SizeToFit,
				Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold),
				ForeColor = System.Drawing.Color.Blue,
				TextImageRelation = TextImageRelation.ImageBeforeText,
				Alignment = ToolStripItemAlignment.Left,
				Width = 70
			};
			img.Items.Clear();
			img.Items.Add(_tslblProgress);
		}

		/// <summary>
		/// Puts the futures-price notice into the img strip; btngo_Click calls it for market 3 or
		/// the POIC report and then makes the strip visible.
		/// </summary>
		private void Imageloadfut() {
			Image img2 = Images.Images.Get("*");
			_tslblProgress = new ToolStripStatusLabel("Prices shown are for near future", img2) {
				ImageScaling = ToolStripItemImageScaling.SizeToFit,
				Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold),
				ForeColor = System.Drawing.Color.Blue,
				TextImageRelation = TextImageRelation.ImageBeforeText,
				Alignment = ToolStripItemAlignment.Left,
				Width = 70
			};
			img.Items.Clear();
			img.Items.Add(_tslblProgress);
		}

		/// <summary>
		/// Adds the copy button that calls OnCopyExcel to pnlImage.
		/// </summary>
		private void LoadXl() {
			ToolStrip ts = new ToolStrip();
			var stsbtnXl = new ToolStripButton(Images.Images.Get("COPYTOEXCEL")) { ToolTipText = Strings.Strings.Get("COPYTOEXCEL") };
			stsbtnXl.Click += OnCopyExcel;
			ts.Items.Add(stsbtnXl);
			ts.BackColor = Color.Transparent;
			ts.GripStyle = ToolStripGripStyle.Hidden;
			ts.Cursor = System.Windows.Forms.Cursors.Hand;
			pnlImage.Controls.Add(ts);
		}

		/// <summary>
		/// Runs on the UI thread after bw_DoWork. If the file still does not exist, for example
		/// after a failed download, it stops here, so Loaddata never starts another download from
		/// this path; otherwise it reloads the file and rebuilds the grid through btngo_Click.
		/// </summary>
		private void bw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
			img.Visible = false;
			lbllatest.Text = "";
			if (!File.Exists(_path + _mid + ".EodReports.txt")) {
				return;
			}
			Loaddata(_mid);
			btngo_Click(null, null);
		}

		/// <summary>
		/// Fills the exchange combo with one name per broker market, in GetBrokerMktID order, so a
		/// combo index can be turned back into a market id.
		/// </summary>
		private void Loadcombo() {
			for (int i = 0; i < Core.UC.GetBrokerMktCount(); i++) {
				cboexg.Items.Add(Core.UC.GetMarketName(Core.UC.GetBrokerMktID(i)));
			}
			cbocategory2.Enabled = false;
			img.Visible = false;
		}

		/// <summary>
		/// Setting SelectedIndex fires cboexg_SelectedIndexChanged at once, which loads the default
		/// market before SetControls applies any saved choices.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			if (cboexg.Items.Count > Core.LoginManager.SetDefaultExchangeID) {
				cboexg.SelectedIndex = Core.LoginManager.SetDefaultExchangeID;
			}
			Core.EventManager.Add("UpdateSymbol", UpdateSymbol);
			SetControls();
			AppLogs.Logs.WriteFeatureCount("EODREPORT");
		}

		/// <summary>
		/// Restores the combos from the "EODRPT" entry written by SaveControls, whose four
		/// comma-separated items are exchange, category, index and sub-category.
		/// </summary>
		private void SetControls() {
			var sel = Core.Store.Get("EODRPT");
			if(string.IsNullOrEmpty(sel))
			{
				return;
			}
			// RemoveEmptyEntries drops empty items, so a value saved while one combo had no
			// selection (for example "A,B,C,") splits into three parts and nothing is restored.
			var t = sel.Split(new [] {","},StringSplitOptions.RemoveEmptyEntries);
			if(t.Length < 4)
			{
				return;
			}
			// The exchange is set first because its change handler rebuilds the category and index
			// lists; the category comes before the sub-category because the category handler
			// refills cbocategory2.
			cboexg.SelectedItem = t[0];
			if (cboindices.Items.Contains(t[2])) {
				cboindices.SelectedItem = t[2];
			}
			cbocategory.SelectedItem = t[1];
			cbocategory2.SelectedItem = t[3];
		}

		/// <summary>
		/// Releases grid and token registrations and saves the combo state before the base handler
		/// runs.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e) {
			if (_eod != null) {
				_eod.RemoveTableList(_eod);
			}
			Core.LoginManager.LastTokenSelected = 0;
			WL.BList.RemoveTradeFnOToken(_idxTokens);
			
			Core.EventManager.Remove("UpdateSymbol", UpdateSymbol);
			// Futures tokens are registered only for category index 21 when PEFO is 'R', so they
			// are given back only under the same test.
			if (_cbocateg == 21 && Core.FeatureMaster.PEFO == 'R') {
				WL.TList.RemoveToken(_futOitoks);
			}
			SaveControls();
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// A null SelectedItem concatenates as an empty string, which SetControls then rejects
		/// because of its four-part check.
		/// </summary>
		private  void SaveControls() {
			if (cboexg != null && cbocategory != null && cboindices != null && cbocategory2 != null) {
				Core.Store.Insert("EODRPT", cboexg.SelectedItem + "," + cbocategory.SelectedItem + "," + cboindices.SelectedItem + "," + cbocategory2.SelectedItem);
			}
		}

		/// <summary>
		/// Handler for the "UpdateSymbol" event, which may arrive on another thread. Invoke runs
		/// the counter on the UI thread and blocks the caller until it finishes.
		/// </summary>
		private void UpdateSymbol(object obj) {
			if (_eod == null) {
				return;
			}
			Invoke((System.Windows.Forms.MethodInvoker)(() => {
				// Counting 0, 1, 2, 3 over four calls means the fourth call finds 3, resets the
				// counter and repaints, so the table is invalidated once for every four events.
				if (_count == 3) {
					_count = 0;
					_eod.InvalidateTable();
				}
				else {
					_count++;
				}
			}));
		}

		/// <summary>
		/// Switching exchange resets the report code and sub-options, reloads that market's file,
		/// rebuilds the index list, and then checks whether the file's date is behind the server.
		/// </summary>
		private void cboexg_SelectedIndexChanged(object sender, EventArgs e) {
			Imageload();
			img.Visible = false;
			btngo.Enabled = true;
			// Futures tokens from a previous category-21 report are given back before the market
			// changes.
			if (_cbocateg == 21 && Core.FeatureMaster.PEFO == 'R') {
				WL.TList.RemoveToken(_futOitoks);
			}
			_crict = "";
			cbocategory2.Enabled = false;
			_slexg = cboexg.SelectedIndex;
			lbldate.Text = " L.Date:  | P.Date: ";
			_mid1 = Core.UC.GetBrokerMktID(_slexg);
			cbocategory2.Items.Clear();
			cbocategory.Items.Clear();
			// When no file exists, Loaddata starts a download, and bw_RunWorkerCompleted reloads
			// the data once it is done.
			Loaddata(_mid1);
			PopulateSectors(_mid1);
			DateTime dt = new DateTime();
			// With no date parsed from a file there is nothing to compare, so no freshness check
			// is made.
			if (_date == "") {
				return;
			}
			string[] strsp = _date.Split(',');
			if (strsp.Length >= 1) {
				// The first item of the date segment is the file's latest date. If it is older
				// than the date GetLTDateFromServer returns for the market, the file is fetched
				// again.
				dt = Core.LoginManager.GetTime(strsp[0].Trim());
			}
			if (dt < Core.LoginManager.GetLTDateFromServer(_mid1)) {
				Latestdown();
			}
			tbl_gotfocus(null, null);
		}

		/// <summary>
		/// Builds the index choices for a market, keeping only groups whose token count is at most
		/// FeatureMaster.TotalSymbol.
		/// </summary>
		private void PopulateSectors(int mid1) {
			cboindices.Items.Clear();
			string[] custIndices = Symbols.SIMap.Indices(false, mid1, "M");
			string[] srIndices = Symbols.SIMap.Indices(mid1, "SR");
			// "All Markets" and "Underlying FnO Scrips" are added only when the market has custom
			// indices and their own token lists are within the limit.
			if (custIndices != null && custIndices.Length > 0) {
				List<int> tokens = Symbols.Symbols.CashTokens(mid1);
				if (tokens != null && tokens.Count <= Core.FeatureMaster.TotalSymbol) {
					cboindices.Items.Add("All Markets");
				}
				foreach (var indx in custIndices.Select(t => new {t, idxTokens = Symbols.SIMap.MappedTokensList(mid1, t)}).Where(a => a.idxTokens != null && a.idxTokens.Count <= Core.FeatureMaster.TotalSymbol).Select(a => a.t)) {
					cboindices.Items.Add(indx);
				}
				tokens = Symbols.Symbols.CashInFO(mid1);
				if (tokens != null && tokens.Count <= Core.FeatureMaster.TotalSymbol) {
					cboindices.Items.Add("Underlying FnO Scrips");
				}
			}
			if (mid1 == 3) {
				Symbols.Symbols.CashTokens(mid1);
			}
			// SR indices are sorted by name and shown after a separator line. The separator is
			// added only when at least two items are already present, and
			// cboindices_SelectedIndexChanged steps off it if it gets selected.
			if (srIndices != null && srIndices.Length > 0) {
				Array.Sort(srIndices);
				if (cboindices.Items.Count > 1) {
					cboindices.Items.Add("__________________________");
				}
				foreach (var indx in srIndices.Select(t => new {t, idxTokens = Symbols.SIMap.MappedTokensList(mid1, t)}).Where(a => a.idxTokens != null && a.idxTokens.Count <= Core.FeatureMaster.TotalSymbol).Select(a => a.t)) {
					cboindices.Items.Add(indx);
				}
			}
			if (cboindices.Items.Count <= 0) {
				return;
			}
			// Picks a default per market. For markets 1 and 2 the default is a fixed name, and if
			// that name is absent IndexOf gives -1, which leaves the combo with no selection.
			switch (mid1) {
				case 1:
					if (cboindices.Items.Contains("Underlying FnO Scrips")) {
						cboindices.SelectedIndex = cboindices.Items.IndexOf("Underlying FnO Scrips");
					}
					else {
						cboindices.SelectedIndex = cboindices.Items.IndexOf("NIFTY 50");
					}
					break;
				case 2:
					cboindices.SelectedIndex = cboindices.Items.IndexOf("SENSEX");
					break;
				default:
					cboindices.SelectedIndex = 0;
					break;
			}
		}

		/// <summary>
		/// With no local file, the grid is emptied and a download starts. Its completion handler
		/// calls back here once the file exists.
		/// </summary>
		private void Loaddata(int mid) {
			string path = _path + mid + ".EodReports.txt";
			if (!File.Exists(path)) {
				if (_eod != null) {
					_eod.RowCount = 0;
				}
				Latestdown();
				return;
			}
			// The file holds the raw downloaded bytes, so it is decoded here on every load instead
			// of at download time.
			string data = X.Pack.Compression.Decompress(File.ReadAllBytes(path));
			Dataprocess(mid, data);
		}

		/// <summary>
		/// Rebuilds _eodref, _eoddatadic and the category combo from one decoded report file.
		/// Segments are split on "||": segment 0 lists the reports, segment 1 holds the dates, and
		/// each later segment holds one report.
		/// </summary>
		private void Dataprocess(int mid, string fileContent) {
			_eoddatadic.Clear();
			_eodref.Clear();
			_comboitems.Clear();
			cbocategory2.Items.Clear();
			cbocategory.Items.Clear();
			var lines = fileContent.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
			// A file with fewer than 15 segments leaves both maps and the combo empty, and
			// btngo_Click then clears the grid because _eoddatadic is empty.
			if (lines.Length < 15) {
				return;
			}
			_date = lines[1];
			var splitlines = lines[0].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			var splitedlines = splitlines.Select(t => t.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries));
			// Each line of segment 0 is "code\tname". A name already in the map is skipped, so the
			// first code given for a name wins.
			foreach (var reference in splitedlines.Where(reference => !_eodref.ContainsKey(reference[1]))) {
				_eodref.Add(reference[1], reference[0]);
				_comboitems.Add(reference[1]);
			}
			// The weekly report is not in the file; it is added here by hand, and its rows come
			// from ReadWklyRptData under the "WKRN" key.
			_eodref.Add("Weekly Return", "WKRN");
			_comboitems.Add("Weekly Return");
			for (int i = 2; i < lines.Length; i++) {
				var lines1 = lines[i].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				string contents = "";
				for (int j = 2; j < lines1.Length; j++) {
					contents = contents + lines1[j] + "\r\n";
				}
				if (!_eoddatadic.ContainsKey(lines1[0])) {
					_eoddatadic.Add(lines1[0], contents);
				}
			}
			var date = _date.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			if (_comboitems.Count > 0) {
				cbocategory.Items.Add("Select Reports");
				foreach (var t in _comboitems) {
					cbocategory.Items.Add(t);
				}
			}
			if (cbocategory.Items.Count > 0) {
				// Selecting index 0 fires cbocategory_SelectedIndexChanged with the placeholder,
				// which leaves _crict as it was.
				cbocategory.SelectedIndex = 0;
			}
			if (cbocategory.SelectedItem.ToString() == "Weekly Return") {
				return;
			}
			lbldate.Text = " L.Date: " + GetDate(date[0]) + " | P.Date: " + GetDate(date[5]);
		}

		/// <summary>
		/// Makes a new grid for the given columns and wires its paint, click, sort and focus
		/// events. The old grid is not detached here; btngo_Click clears panel1 before calling
		/// this.
		/// </summary>
		private void TableCreation1(Core.Table.TableColumn[] col) {
			_tmEod = Core.Table.TableManagers.Get();
			_eod = new Core.Table.Table(_tmEod, col) {IsDragDropEnable = true};
			_eod.PaintCell += TMEod_PaintCell;
			_eod.DoubleClick += TEod_DoubleClick;
			_eod.RowSelectionChanged += TEod_RowSelectionChanged;
			_eod.Grid.GotFocus += tbl_gotfocus;
			_eod.AllowRowSelect = true;
			_eod.ContextMenuStripRow = _cMenuSym.MkMenu(true);
			_eod.SortColumn += TEod_SortColumn;
			panel1.Controls.Add(_eod.Grid);
		}

		/// <summary>
		/// Re-selects the remembered row, or row 0, when the grid gains focus or a combo changes.
		/// On an empty grid it clears the selected token both locally and in LoginManager.
		/// </summary>
		private void tbl_gotfocus(object sender, EventArgs e) {
			if (_eod == null) {
				return;
			}
			_eod.ClearSelection(_eod);
			if (_eod.Grid.Rows.Count > 0) {
				if (RowIndex >= 0 && RowIndex < _eod.Grid.Rows.Count) {
					_eod.Grid.Rows[RowIndex].Selected = true;
				}
				else {
					_eod.Grid.Rows[0].Selected = true;
				}
			}
			else {
				_eod.selectedToken = 0;
				Core.LoginManager.LastTokenSelected = 0;
			}
		}

		/// <summary>
		/// Opens the help link for key "ERP" when FeatureMaster has one; an empty link does
		/// nothing.
		/// </summary>
		private void tb_Click(object sender, EventArgs e) {
			if (Core.FeatureMaster.MenuLinks.ContainsKey("ERP")) {
				var link = Core.FeatureMaster.MenuLinks["ERP"];
				if (link == "") {
					return;
				}
				System.Diagnostics.Process.Start(link);
			}
		}

		/// <summary>
		/// Turns the selected row into a token and publishes it as "SymbolChanged". The row index
		/// is checked against _selcboval because the grid's row count and the array can differ
		/// while a rebuild is under way.
		/// </summary>
		private void TEod_RowSelectionChanged(int rowIndex) {
			if (rowIndex < 0 || _selcboval == null || _selcboval.Length == 0 || rowIndex >= _selcboval.Length) {
				return;
			}
			var data = _selcboval[rowIndex].Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
			int token = Gettoken(data[0]);
			var mktid = Symbols.Symbols.MarketID(token);
			int token2 = token;
			// For market 3 the loop keeps the last contract with FOMonth 1, so the published token
			// is a futures contract, or the equity token when none matches.
			if (mktid == 3) {
				var contracts =
					Symbols.Symbols.UnderlyingFutures(token).Where(tk => Symbols.Symbols.FOMonth(tk) == 1);
				foreach (var tk in contracts) {
					token2 = tk;
				}
			}
			// RowIndex is stored before the token check, so a row with no token is still
			// remembered for tbl_gotfocus even though nothing is published.
			RowIndex = rowIndex;
			if (token2 <= 0) {
				return;
			}
			_cMenuSym.selectedToken = token2;
			_eod.selectedToken = token2;
			if (rowIndex >= 0) {
				_eod.ClearSelection(_eod);
			}
			Core.LoginManager.LastTokenSelected = token2;
			Core.EventManager.Invoke("SymbolChanged", _cMenuSym.selectedToken);
		}

		/// <summary>
		/// Passes the equity token of the double-clicked row to the context menu's double-click
		/// action, with no futures substitution.
		/// </summary>
		private void TEod_DoubleClick(int rowIndex) {
			if (rowIndex < 0 || _selcboval == null || _selcboval.Length == 0 || rowIndex >= _selcboval.Length) {
				return;
			}
			var data = _selcboval[rowIndex].Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
			int token = Gettoken(data[0]);
			_cMenuSym.DoubleClickEvent(token);
		}

		/// <summary>
		/// Opens the detailed-quote window for token t only when the DETAILEDQUOTE feature is
		/// accepted.
		/// </summary>
		private void ShowDetailQuote(int t) {
			if (!Core.FeatureMaster.Accepted("DETAILEDQUOTE")) {
				return;
			}
			Core.WorkSpace.Manager.Create("FrmCTXDetailedView", t, Core.WindowsBound.Get("FrmCTXDetailedView"));
		}

		/// <summary>
		/// Sorts _selcboval in place with SortNumber. A null sort column means no sort was asked
		/// for, and _sc is still updated before that check.
		/// </summary>
		private void TEod_SortColumn() {
			Core.Sorter sorter = new Core.Sorter();
			_sc = _eod.SortColumnId;
			if (_sc == null) {
				return;
			}
			_so = _eod.SortOrderColumn;
			sorter.InsertionSort(_selcboval, SortNumber);
		}

		/// <summary>
		/// Comparer for user column sorts. It picks which row field or live value to compare from
		/// the column ID in _sc; unparsable text counts as 0, and a trailing '%' is trimmed before
		/// parsing.
		/// </summary>
		private int SortNumber(string x, string y) {
			var xdata = x.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
			var ydata = y.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
			double valx = 0;
			double valy = 0;
			int tokenx = Gettoken(xdata[0]);
			int tokeny = Gettoken(ydata[0]);
			switch (_sc) {
				case "Ticker":
					var symbolx = Symbols.Symbols.Name(tokenx);
					var symboly = Symbols.Symbols.Name(tokeny);
					// Ticker compares symbol names ordinally; with _so at 0 or above the arguments
					// are swapped, giving the reverse of the plain order.
					return _so >= 0 ? string.Compare(symboly, symbolx, StringComparison.Ordinal) : string.Compare(symbolx, symboly, StringComparison.Ordinal);
				case "SYMBOL_TPRICE":
				case "SYMBOL_CHANGE":
				case "SYMBOL_CHANGEPC":
				// Live columns read the current value from Data.Symbol, so their order can change
				// between two sorts without the rows changing.
				case "NEARPRICE":
					double.TryParse(Data.Symbol.Value(tokenx, _sc), out valx);
					double.TryParse(Data.Symbol.Value(tokeny, _sc), out valy);
					break;
				case "YSCLOSE":
				case "BBCLOSE":
				case "SMMCLOSE":
				case "BLBRTODAYLOW":
				case "SBLBRTODAYLOW":
				case "BRBRHIGH":
				case "SBRBRHIGH":
				case "BLELTOPEN":
				case "BREPCLOSE":
				case "RLPCLOSE":
				case "SLPCLOSE":
				case "SAPHPCLOSE":
				case "PBPCLOSE":
				case "SBPLCLOSE":
				case "AVGVOL":
				case "(T)VOL":
				case "WKLLOW":
				case "WKHHIGH":
					// These IDs are the first data field of the row, the same field PaintCell
					// shows for them.
					double.TryParse(xdata[1], out valx);
					double.TryParse(ydata[1], out valy);
					break;
				case "(T-1)VOL":
				case "2DGAPCL":
				case "L_VOL":
					double.TryParse(xdata[2], out valx);
					double.TryParse(ydata[2], out valy);
					break;
				case "(T-2)VOL":
				case "UVFACT":
					double.TryParse(xdata[3], out valx);
					double.TryParse(ydata[3], out valy);
					break;
				case "SBPLOW":
				case "PB30SMA":
				case "SAPHPDHIGH":
				case "SLSUPLEVEL1":
				case "RLRESLEVEL1":
				case "BREPOPEN":
				case "BLEPCLOSE":
				case "SBRBRPHIGH":
				case "BRBRPHIGH":
				case "SBLBRPLOW":
				case "3YRHIGH":
				case "1YRCLOSE":
				case "7DAYGAP":
				case "WKLLCLOSE":
				case "WKHLCLOSE":
				case "BLBRPLOW":
				case "14DAYGAP":
					double.TryParse(xdata[2].TrimEnd('%'), out valx);
					double.TryParse(ydata[2].TrimEnd('%'), out valy);
					break;
				case "2DGAPPER":
				case "3DGAPPER":
				case "SBPWKLOW":
				case "PB50SMA":
				case "SAPHPWHIGH":
				case "SLSUBLEVEL2":
				case "RLRESLEVEL2":
				case "BRELTOPEN":
				case "BLELTCLOSE":
				case "SBRBRCLOSE":
				case "BRBRCLOSE":
				case "SBLBRCLOSE":
				case "DISCOUNT%":
				case "GAINPER":
				case "BLBRCLOSE":
				case "7DAYGAPPER":
				case "14DAYGAPPER":
					double.TryParse(xdata[3].TrimEnd('%'), out valx);
					double.TryParse(ydata[3].TrimEnd('%'), out valy);
					break;
				case "3MNAVGVOL":
				case "LFUTOI":
				case "LVOL":
				case "SBPMONLW":
				case "PB150SMA":
				case "SAPHPMHIGH":
				case "BREPDCLOSE":
				case "BLEPOPEN":
				case "SBRBRPLOW":
				case "BRBRPCLOSE":
				case "SBLBRPHIGH":
				case "BLBRPCLOSE":
					double.TryParse(xdata[4], out valx);
					double.TryParse(ydata[4], out valy);
					break;
				case "SBPQTRLOW":
				case "PB200SMA":
				case "SAPHPQHIGH":
				case "SBRBRCHGPER":
				case "BRBRCHGPER":
				case "SBLBRCHGPER":
				case "BLBRCHGPER":
					double.TryParse(xdata[5].TrimEnd('%'), out valx);
					double.TryParse(ydata[5].TrimEnd('%'), out valy);
					break;
				case "2DFOI":
					double.TryParse(xdata[5], out valx);
					double.TryParse(ydata[5], out valy);
					break;
				case "2DFOIPER":
				case "3DVOLPER":
					double.TryParse(xdata[6].TrimEnd('%'), out valx);
					double.TryParse(ydata[6].TrimEnd('%'), out valy);
					break;
				// Distance from the high, computed from fields 1 and 2: fields 200 and 190 give
				// (200 - 190) / 200 * 100 = 5. A zero field 1 leaves the value at 0.
				case "WITHINYRHIGH":
					double xcls;
					double.TryParse(xdata[1], out xcls);
					double ycls;
					double.TryParse(ydata[1], out ycls);
					double xhigh;
					double.TryParse(xdata[2], out xhigh);
					double yhigh;
					double.TryParse(ydata[2], out yhigh);
					if (xcls != 0) {
						valx = ((xcls - xhigh) / xcls) * 100;
					}
					if (ycls != 0) {
						valy = ((ycls - yhigh) / ycls) * 100;
					}
					break;
				// Distance from the low, computed the same way: fields 100 and 104 give (104 -
				// 100) / 100 * 100 = 4.
				case "WITHINYRLOW":
					double xcls1;
					double.TryParse(xdata[1], out xcls1);
					double ycls1;
					double.TryParse(ydata[1], out ycls1);
					double xlow;
					double.TryParse(xdata[2], out xlow);
					double ylow;
					double.TryParse(ydata[2], out ylow);
					if (xcls1 != 0) {
						valx = ((xlow - xcls1) / xcls1) * 100;
					}
					if (ycls1 != 0) {
						valy = ((ylow - ycls1) / ycls1) * 100;
					}
					break;
				// These two columns are not in the row text and come from live scanner data for
				// each token.
				case "WKHLOW":
					double.TryParse(LiveScannerData.GetW52Low(tokenx), out valx);
					double.TryParse(LiveScannerData.GetW52Low(tokeny), out valy);
					break;
				case "WKLHIGH":
					double.TryParse(LiveScannerData.GetW52High(tokenx), out valx);
					double.TryParse(LiveScannerData.GetW52High(tokeny), out valy);
					break;
			}
			// The same _so rule as Ticker: at 0 or above y is compared with x, otherwise x with y.
			return _so >= 0 ? valy.CompareTo(valx) : valx.CompareTo(valy);
		}

		/// <summary>
		/// Produces the text and colors for one cell. It reads row e.Row of _selcboval, turns field
		/// 0 into a token and chooses the value source from the column ID, so the field positions
		/// here must match SortNumber and OnCopyExcel.
		/// </summary>
		private void TMEod_PaintCell(Core.Table.PaintCellArgs e) {
			if ((_selcboval == null))
			{
				return;
			}
			if ((e.Row >= _selcboval.Length))
			{
				return;
			}
			string cellvalue = "";
			_foramated = _selcboval[e.Row].Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
			if (_foramated.Length == 0) {
				return;
			}
			int token = Gettoken(_foramated[0]);
			// For POIC or market 3, live values come from the first contract with FOMonth 1; if
			// the underlying has none, the equity token stays.
			if (_crict == "POIC" || _mid == 3) {
				var contracts = Symbols.Symbols.UnderlyingFutures(token);
				if (contracts != null && contracts.Count > 0) {
					var f = contracts.Where(tk => Symbols.Symbols.FOMonth(tk) == 1);
					foreach (var fn in f) {
						token = fn;
						break;
					}
				}
			}
			switch (e.ID) {
				case "Ticker":
					cellvalue = Data.Symbol.Value(token, "Ticker");
					break;
				case "NEARPRICE":
				case "SYMBOL_TPRICE":
					cellvalue = Data.Symbol.Value(token, "SYMBOL_TPRICE");
					float ltp;
					float.TryParse(cellvalue, out ltp);
					// On the first paint of a token its price is stored and compared with itself,
					// so the cell gets the neutral color. After that, painting 100 and then 101
					// fills tick-up, and 101 then 100 fills tick-down.
					if (!_flashDataLtp.ContainsKey(token)) {
						_flashDataLtp.Add(token, ltp);
					}
					float prev = 0;
					if (_flashDataLtp.ContainsKey(token)) {
						prev = _flashDataLtp[token];
						_flashDataLtp[token] = ltp;
					}
					if (prev > 0 && ltp > prev) {
						e.FillColor = Core.Table.TableDefaults.TickUp;
						e.TextColor = Color.Black;
					}
					else if (prev > 0 && ltp < prev) {
						e.FillColor = Core.Table.TableDefaults.TickDown;
						e.TextColor = Color.Black;
					}
					else {
						e.TextColor = Core.Table.TableDefaults.ItemsColor;
					}
					break;
				case "SYMBOL_CHANGE":
					cellvalue = Data.Symbol.Value(token, "SYMBOL_CHANGE");
					break;
				case "SYMBOL_CHANGEPC":
					cellvalue = Data.Symbol.Value(token, "SYMBOL_CHANGEPC");
					break;
				// Field 1 group. Every cell of it is lightly filled for SPH and PBR and red for
				// NBR and SBP, whatever the sub-option.
				case "YSCLOSE":
				case "BBCLOSE":
				case "SMMCLOSE":
				case "BLBRTODAYLOW":
				case "SBLBRTODAYLOW":
				case "BRBRHIGH":
				case "SBRBRHIGH":
				case "BLELTOPEN":
				case "BREPCLOSE":
				case "RLPCLOSE":
				case "SLPCLOSE":
				case "SAPHPCLOSE":
				case "PBPCLOSE":
				case "SBPLCLOSE":
				case "AVGVOL":
				case "(T)VOL":
				case "WKLLOW":
				case "WKHHIGH":
				case "L.Close":
					double close;
					double.TryParse(_foramated[1], out close);
					cellvalue = close.ToString("F2");
					if (_crit2 == "SPH" || _crit2 == "PBR") {
						e.FillColor = Color.FromArgb(225, 255, 225);
						e.TextColor = Color.Black;
					}
					if (_crit2 == "NBR" || _crit2 == "SBP") {
						e.FillColor = Color.FromArgb(255, 170, 170);
						e.TextColor = Color.Black;
					}
					// Volume columns are shown with group separators and no decimals rather than
					// with two decimals.
					if (e.ID == "AVGVOL" || e.ID == "(T)VOL") {
						cellvalue = close.ToString("#,##0");
					}
					break;
				case "2DGAPCL":
				case "1DMALCLS":
				case "L_VOL":
				case "(T-1)VOL":
				case "P.Close":
				case "7DAYGAP":
				case "14DAYGAP":
				case "SAPHPDHIGH":
				case "PB30SMA":
				case "SBPLOW":
				case "BLEPCLOSE":
				case "BREPOPEN":
				case "SLSUPLEVEL1":
				case "RLRESLEVEL1":
				case "BRBRPHIGH":
				case "SBRBRPHIGH":
				case "SBLBRPLOW":
				case "3YRHIGH":
				case "1YRCLOSE":
				case "WKLLCLOSE":
				case "WKHLCLOSE":
				case "BLBRPLOW":
					// Field 2 group. The stronger fill is applied only when _crit3 is 0, the
					// sub-option whose filter compared field 1 with field 2, so the highlighted
					// column is the one the rows were filtered against.
					double price;
					double.TryParse(_foramated[2], out price);
					if (_crit3 == 0 && _crit2 == "SPH") {
						e.FillColor = Color.FromArgb(200, 255, 200);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 0 && _crit2 == "PBR") {
						e.FillColor = Color.FromArgb(200, 255, 200);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 0 && _crit2 == "NBR") {
						e.FillColor = Color.FromArgb(255, 127, 127);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 0 && _crit2 == "SBP") {
						e.FillColor = Color.FromArgb(255, 127, 127);
						e.TextColor = Color.Black;
					}
					// Resistance level one is filled tick-up when field 1 is at or above it, for
					// example 105 against a level of 100.
					if (e.ID == "RLRESLEVEL1" && _foramated[1] != null) {
						double prci1;
						double.TryParse(_foramated[1], out prci1);
						if (prci1 >= price) {
							e.FillColor = Core.Table.TableDefaults.TickUp;
							e.TextColor = Color.Black;
						}
					}
					// Support level one is filled tick-down when field 1 is at or below it.
					if (e.ID == "SLSUPLEVEL1" && _foramated[1] != null) {
						double prci1;
						double.TryParse(_foramated[1], out prci1);
						if (prci1 <= price) {
							e.FillColor = Core.Table.TableDefaults.TickDown;
							e.TextColor = Color.Black;
						}
					}
					cellvalue = price.ToString("F2");
					if (e.ID == "L_VOL") {
						cellvalue = price.ToString("#,##0.##");
					}
					if (e.ID == "(T-1)VOL") {
						cellvalue = price.ToString("#,##0");
					}
					break;
				case "(T-2)VOL":
				case "1WKRET":
				case "2DMALCLS":
				case "2DGAPPER":
				case "3DGAPPER":
				case "UVFACT":
				case "SBPWKLOW":
				case "PB50SMA":
				case "SAPHPWHIGH":
				case "SLSUBLEVEL2":
				case "RLRESLEVEL2":
				case "BRELTOPEN":
				case "BLELTCLOSE":
				case "SBRBRCLOSE":
				case "BRBRCLOSE":
				case "SBLBRCLOSE":
				case "DISCOUNT%":
				case "GAINPER":
				case "BLBRCLOSE":
				case "14DAYGAPPER":
				case "7DAYGAPPER":
					// Field 3 group, highlighted when _crit3 is 1. Apart from the two IDs
					// formatted below, the raw field text is shown as it stands.
					double yearclose;
					double.TryParse(_foramated[3], out yearclose);
					if (_crit3 == 1 && _crit2 == "SPH") {
						e.FillColor = Color.FromArgb(200, 255, 200);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 1 && _crit2 == "PBR") {
						e.FillColor = Color.FromArgb(200, 255, 200);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 1 && _crit2 == "NBR") {
						e.FillColor = Color.FromArgb(255, 127, 127);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 1 && _crit2 == "SBP") {
						e.FillColor = Color.FromArgb(255, 127, 127);
						e.TextColor = Color.Black;
					}
					if (e.ID == "RLRESLEVEL2" && _foramated[1] != null) {
						double prci2;
						double.TryParse(_foramated[1], out prci2);
						if (prci2 >= yearclose) {
							e.FillColor = Core.Table.TableDefaults.TickUp;
							e.TextColor = Color.Black;
						}
					}
					if (e.ID == "SLSUBLEVEL2" && _foramated[1] != null) {
						double prci2;
						double.TryParse(_foramated[1], out prci2);
						if (prci2 <= yearclose) {
							e.FillColor = Core.Table.TableDefaults.TickDown;
							e.TextColor = Color.Black;
						}
					}
					if (e.ID == "(T-2)VOL") {
						cellvalue = yearclose.ToString("#,##0");
					}
					else {
						cellvalue = e.ID == "1WKRET" ? yearclose.ToString("F2") : _foramated[3];
					}
					break;
				case "3MNAVGVOL":
				case "1DMAPCLS":
				case "LFUTOI":
				case "LVOL":
				case "SBPMONLW":
				case "PB150SMA":
				case "SAPHPMHIGH":
				case "BREPDCLOSE":
				case "BLEPOPEN":
				case "SBRBRPLOW":
				case "BRBRPCLOSE":
				case "SBLBRPHIGH":
				case "BLBRPCLOSE":
					// Field 4 group, highlighted when _crit3 is 2. Rows with five fields or fewer
					// fall back to field 3 for these columns.
					double pclose;
					if (_foramated.Length > 5) {
						double.TryParse(_foramated[4], out pclose);
					}
					else {
						double.TryParse(_foramated[3], out pclose);
					}
					if (_crit3 == 2 && _crit2 == "SPH") {
						e.FillColor = Color.FromArgb(200, 255, 200);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 2 && _crit2 == "PBR") {
						e.FillColor = Color.FromArgb(200, 255, 200);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 2 && _crit2 == "NBR") {
						e.FillColor = Color.FromArgb(255, 127, 127);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 2 && _crit2 == "SBP") {
						e.FillColor = Color.FromArgb(255, 127, 127);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 2 && _crit2 == "UV") {
						e.FillColor = Color.FromArgb(255, 127, 127);
						e.TextColor = Color.Black;
					}
					cellvalue = pclose.ToString("F2");
					switch (e.ID) {
						case "LVOL":
							cellvalue = pclose.ToString("#,##0.##");
							break;
						case "LFUTOI":
							cellvalue = pclose.ToString("#,##0");
							break;
						case "3MNAVGVOL":
							cellvalue = pclose.ToString("#,###");
							break;
					}
					break;
				case "2DMAPCLS":
				case "2DFOI":
				case "SBPQTRLOW":
				case "PB200SMA":
				case "SAPHPQHIGH":
				case "SBRBRCHGPER":
				case "BRBRCHGPER":
				case "SBLBRCHGPER":
				case "BLBRCHGPER":
					// Rows with fewer than six fields return before CellValue is set for these
					// columns.
					if (_foramated.Length < 6) {
						return;
					}
					double p200dclose;
					double.TryParse(_foramated[5], out p200dclose);
					if (_crit3 == 3 && _crit2 == "SPH") {
						e.FillColor = Color.FromArgb(200, 255, 200);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 3 && _crit2 == "PBR") {
						e.FillColor = Color.FromArgb(200, 255, 200);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 3 && _crit2 == "NBR") {
						e.FillColor = Color.FromArgb(255, 127, 127);
						e.TextColor = Color.Black;
					}
					else if (_crit3 == 3 && _crit2 == "SBP") {
						e.FillColor = Color.FromArgb(255, 127, 127);
						e.TextColor = Color.Black;
					}
					// Field 5 group, highlighted when _crit3 is 3. Only 2DFOI is shown as a whole
					// number with separators.
					cellvalue = p200dclose.ToString(e.ID == "2DFOI" ? "#,##0" : "F2");
					break;
				case "2DFOIPER":
				case "3DVOLPER":
					if (_foramated.Length < 7) {
						return;
					}
					cellvalue = _foramated[6];
					break;
				// Percentage from field 1 down to field 2: 200 and 190 give 5.00, and a zero field
				// 1 gives 0.00.
				case "WITHINYRHIGH":
					float pcent = 0;
					float wk52High;
					float.TryParse(_foramated[1], out wk52High);
					float wk52Low;
					float.TryParse(_foramated[2], out wk52Low);
					if (wk52High != 0) {
						pcent = ((wk52High - wk52Low) / wk52High) * 100;
					}
					cellvalue = pcent.ToString("F2");
					break;
				// Percentage from field 1 up to field 2: 100 and 104 give 4.00.
				case "WITHINYRLOW":
					float pcent1 = 0;
					float wk52Low1;
					float.TryParse(_foramated[1], out wk52Low1);
					float wk52High1;
					float.TryParse(_foramated[2], out wk52High1);
					if (wk52Low1 != 0) {
						pcent1 = ((wk52High1 - wk52Low1) / wk52Low1) * 100;
					}
					cellvalue = pcent1.ToString("F2");
					break;
				case "WKHLOW":
					float wk52low;
					float.TryParse(LiveScannerData.GetW52Low(token), out wk52low);
					cellvalue = wk52low.ToString("F2");
					break;
				case "WKLHIGH":
					float wk52high;
					float.TryParse(LiveScannerData.GetW52High(token), out wk52high);
					cellvalue = wk52high.ToString("F2");
					break;
			}
			// Text starting with "-" is colored as a fall. Text starting with "0.00" or "NA" keeps
			// its color, and anything else is colored as a rise.
			if (e.ID.StartsWith("SYMBOL_CHANGE") || e.ID == "3DGAPPER" || e.ID == "2DGAPPER" || e.ID == "2DFOIPER" || e.ID == "1WKRET") {
				if (cellvalue.StartsWith("-")) {
					e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
				}
				else if (!cellvalue.StartsWith("0.00") && !cellvalue.StartsWith("NA")) {
					e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
				}
			}
			// These IDs get a "%" added after any formatting, so their numbers are kept bare up to
			// this point.
			if (e.ID == "SYMBOL_CHANGEPC" || e.ID == "14DAYGAPPER" || e.ID == "BLBRCHGPER" || e.ID == "SBLBRCHGPER" || e.ID == "BRBRCHGPER" || e.ID == "SBRBRCHGPER" || e.ID == "7DAYGAPPER" || e.ID == "3DGAPPER" || e.ID == "3DVOLPER" || e.ID == "2DGAPPER" || e.ID == "2DFOIPER" || e.ID == "1WKRET") {
				cellvalue += "%";
			}
			e.CellValue = cellvalue;
		}

		/// <summary>
		/// Resolves a symbol name to its "EQ" token in market _mid, so the result depends on _mid
		/// matching the exchange the rows came from. An empty name gives 0.
		/// </summary>
		private int Gettoken(string p) {
			return string.IsNullOrEmpty(p) ? 0 : Symbols.Symbols.Token(_mid, p, "EQ");
		}

		/// <summary>
		/// Returns the last contract with FOMonth 1 for the name's "EQ" token, or 0 when there is
		/// none.
		/// </summary>
		private int GetNeartoken(string p) {
			int tt = 0;
			var contracts = Symbols.Symbols.UnderlyingFutures(Symbols.Symbols.Token(_mid, p, "EQ"));
			var near = contracts.Where(tk => Symbols.Symbols.FOMonth(tk) == 1);
			foreach (var n in near) {
				tt = n;
			}
			return tt;
		}

		/// <summary>
		/// Starts the main report download for the selected exchange. An inactive market shows a
		/// warning but does not stop the download, and a request made while the worker is busy is
		/// dropped.
		/// </summary>
		private void Latestdown() {
			_mid = Core.UC.GetBrokerMktID(_slexg);
			if (!Core.UC.IsActiveMarket(_mid)) {
				var mktName = Core.UC.GetMarketName(_mid);
				Core.ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + mktName + " " + Strings.Strings.Get("XCH"));
			}
			img.Visible = true;
			if (!_bw.IsBusy) {
				_bw.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Runs on a worker thread. The lock keeps two Latestdownload calls from writing the same
		/// file at once.
		/// </summary>
		private void bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
			lock (_lk) {
				Latestdownload();
			}
		}

		/// <summary>
		/// Downloads "&lt;market id&gt;.eodrptxc.txt" for _mid and saves the bytes unchanged as
		/// "&lt;market id&gt;.EodReports.txt". On failure nothing is written, and the completion
		/// handler finds the old file or none.
		/// </summary>
		private void Latestdownload() {
			string path = _downpath + @"/" + _mid + @"/eodreports/" + _mid + ".eodrptxc.txt";
			byte[] name = Downloaddata(path);
			if (name == null) {
				return;
			}
			WriteBytes(name, _mid + ".EodReports.txt");
			_content = X.Pack.Compression.Decompress(name);
		}

		/// <summary>
		/// Runs on the weekly worker thread. It fetches "&lt;market id&gt;.WklyRtnXc.txt", saves it
		/// as "&lt;market id&gt;.WklyRtn.txt", loads it into _eoddatadic, then records and saves
		/// the server date for _mid.
		/// </summary>
		private void Wklydownload() {
			string path = _downpath + @"/" + _mid + @"/eodreports/" + _mid + ".WklyRtnXc.txt";
			byte[] name = Downloaddata(path);
			if (name != null) {
				WriteBytes(name, _mid + ".WklyRtn.txt");
				ReadWklyRptData();
			}
			if (File.Exists(_rptDatepath)) {
				if (_dwldcheck.ContainsKey(_mid)) {
					_dwldcheck[_mid] = Core.LoginManager.GetLTDateFromServer(_mid);
				}
				else if (!_dwldcheck.ContainsKey(_mid)) {
					_dwldcheck.Add(_mid, Core.LoginManager.GetLTDateFromServer(_mid));
				}
			}
			else {
				_dwldcheck.Add(_mid, Core.LoginManager.GetLTDateFromServer(_mid));
			}
			// Entries are joined with "\r\n " so the saved text reads "1,d1\r\n 2,d2". Readdata
			// splits on "\r\n", and the leading space left before the id is accepted by
			// Convert.ToInt16.
			_info = string.Join("\r\n ", _dwldcheck.Select(x => string.Format("{0},{1}", x.Key, x.Value)).ToArray());

			Savedate(_info);
		}

		/// <summary>
		/// FileMode.Create truncates the file before the write. Errors from encoding or writing are
		/// swallowed, which leaves the file empty or partial.
		/// </summary>
		private void Savedate(string dInfo) {
			using (var fs = new FileStream(_rptDatepath, FileMode.Create, FileAccess.Write)) {
				try {
					var bytes = X.Pack.Compression.Compress(dInfo);
					fs.Write(bytes, 0, bytes.Length);
				}
				catch (Exception) {
				}
			}
		}

		/// <summary>
		/// Decides whether the weekly file must be fetched. It does so when no date file exists,
		/// when _mid has no entry, or when the stored date is before GetLTDateFromServer for _mid;
		/// otherwise it loads the local weekly file.
		/// </summary>
		private void Datecompare() {
			_dwldcheck = new Dictionary<int, DateTime>();
			if (!File.Exists(_rptDatepath)) {
				Latwklydown();
				return;
			}
			Readdata();
			foreach (string li in _xcg) {
				var ln = li.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
				// Each line is "marketId,date". The date is parsed by Convert.ToDateTime with the
				// current culture, so it must be read back under the same culture it was written
				// with.
				DateTime dtn = Convert.ToDateTime(ln[1]);
				_xcgid = Convert.ToInt16(ln[0]);
				if (!_dwldcheck.ContainsKey(_xcgid)) {
					_dwldcheck.Add(_xcgid, dtn);
				}
				if (_dwldcheck.ContainsKey(_mid)) {
					_dt = Convert.ToDateTime(_dwldcheck[_mid]);
				}
			}
			if (_dt < Core.LoginManager.GetLTDateFromServer(_mid) || !_dwldcheck.ContainsKey(_mid)) {
				Latwklydown();
				return;
			}
			ReadWklyRptData();
		}

		/// <summary>
		/// Loads the weekly rows into _eoddatadic under "WKRN". It is called from the weekly worker
		/// thread or from the UI thread, which is why the label update goes through Invoke.
		/// </summary>
		private void ReadWklyRptData() {
			string path = _path + _mid + ".WklyRtn.txt";
			string content = "";
			// Once "WKRN" is present the file is not read again; Dataprocess clears the map, so it
			// is reread after the next main report load.
			if (_eoddatadic.ContainsKey("WKRN")) {
				return;
			}
			if (File.Exists(path)) {
				var data = X.Pack.Compression.Decompress(File.ReadAllBytes(path));
				string[] lines = data.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				for (int j = 1; j < lines.Length; j++) {
					content = content + lines[j] + "\r\n";
				}
				var history = lines[0].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
				if (history != null || history.Length != 0) {
					_lWklybltxt = " L.Date: " + GetDate(history[0]) + " | -1Wk.Date: " + GetDate(history[1]);
				}
			}
			// Even when the weekly file is missing an empty entry is stored, so GO then shows zero
			// rows until the map is cleared.
			_eoddatadic.Add("WKRN", content);
			Invoke((System.Windows.Forms.MethodInvoker)(() => {
				lbldate.Text = _lWklybltxt;
			}));
		}

		/// <summary>
		/// Reads the date file into _xcg line by line; any failure while reading or decoding leaves
		/// _xcg as an empty array, so Datecompare finds no entries.
		/// </summary>
		private void Readdata() {
			if (!File.Exists(_rptDatepath)) {
				return;
			}
			using (var binaryFile = new FileStream(_rptDatepath, FileMode.Open, FileAccess.Read)) {
				try {
					string binaryObject;
					using (var ms = new MemoryStream()) {
						binaryFile.CopyTo(ms);
						binaryObject = X.Pack.Compression.Decompress(ms.ToArray());
					}
					_xcg = binaryObject.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				}
				catch (Exception) {
					_xcg = new string[0];
				}
			}
		}

		/// <summary>
		/// Runs on the weekly worker thread; the lock keeps weekly downloads from overlapping.
		/// </summary>
		private void bc_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
			lock (_ls) {
				Wklydownload();
			}
		}

		/// <summary>
		/// Needs _bc to exist. cbocategory_SelectedIndexChanged creates it before it calls
		/// Datecompare, the only caller.
		/// </summary>
		private void Latwklydown() {
			_mid = Core.UC.GetBrokerMktID(_slexg);
			img.Visible = true;
			if (!_bc.IsBusy) {
				_bc.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Hides the indicator only; unlike the main worker's handler it does not rebuild the grid,
		/// so GO must be pressed to show new weekly data.
		/// </summary>
		private void bc_RunWorkCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
			img.Visible = false;
			lbllatest.Text = "";
		}

		/// <summary>
		/// Overwrites the named file in _path with the given bytes.
		/// </summary>
		private void WriteBytes(byte[] data, string fname) {
			var path = _path + fname;
			File.WriteAllBytes(path, data);
		}

		/// <summary>
		/// Returns the downloaded bytes, or null after logging any exception; callers treat null as
		/// no new data.
		/// </summary>
		private byte[] Downloaddata(string path) {
			byte[] data = null;
			try {
				data = _webClient.DownloadData(path);
				_webClient.Dispose();
			}
			catch (Exception ex) {
				AppLogs.Logs.Write(ex);
			}
			return data;
		}

		/// <summary>
		/// Handles a report choice. It clears the grid panel, maps the display name to a report
		/// code, fills the sub-option combo for codes that have one, and for "Weekly Return" starts
		/// the weekly freshness check.
		/// </summary>
		private void cbocategory_SelectedIndexChanged(object sender, EventArgs e) {
			cbocategory2.Enabled = false;
			btngo.Enabled = true;
			cbocategory2.Items.Clear();
			_cbocateg = cbocategory.SelectedIndex;
			panel1.Controls.Clear();
			if (_cbocateg < 0) {
				return;
			}
			// Futures tokens are given back here whenever PEFO is 'R', not only for category 21.
			if (Core.FeatureMaster.PEFO == 'R') {
				WL.TList.RemoveToken(_futOitoks);
			}
			_cbocategname = cbocategory.SelectedItem.ToString();
			if (_eodref.ContainsKey(_cbocategname)) {
				_crict = _eodref[_cbocategname];
			}
			// Only these codes have sub-options; for others cbocategory2 stays disabled and empty,
			// and _cbocateg2 keeps its last value.
			if (_crict == "SPH" || _crict == "PBR" || _crict == "WKH" || _crict == "WKL" || _crict == "NBR" ||
				_crict == "SBP" || _crict == "UV" || _crict == "POIC" || _crict == "MACU" || _crict == "MACD") {
				cbocategory2.Enabled = true;
				Loadsubcbo();
			}
			if (_cbocategname == "Weekly Return") {
				lbldate.Text = _lWklybltxt;
				_mid = Core.UC.GetBrokerMktID(_slexg);
				// A new worker is made for each weekly selection, with handlers attached before
				// Datecompare can start it.
				_bc = new BackgroundWorker();
				this._bc.DoWork += new System.ComponentModel.DoWorkEventHandler(bc_DoWork);
				this._bc.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bc_RunWorkCompleted);
				Imageload();
				Datecompare();
			}
			else {
				// The date label needs at least six comma-separated items in _date.
				string[] date = _date.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
				if (date == null) {
					return;
				}
				lbldate.Text = " L.Date: " + GetDate(date[0]) + " | P.Date: " + GetDate(date[5]);
			}
			tbl_gotfocus(null, null);
		}

		/// <summary>
		/// Fills cbocategory2 for the current code and selects a default. Setting SelectedIndex
		/// fires cbocategory2_SelectedIndexChanged, which copies the index into _cbocateg2.
		/// </summary>
		private void Loadsubcbo() {
			switch (_crict) {
				case "SPH":
					cbocategory2.Items.AddRange(_subcboitems1);
					break;
				case "NBR":
				case "PBR":
					cbocategory2.Items.AddRange(_subcboitems2);
					break;
				case "WKH":
					cbocategory2.Items.AddRange(_subcboitems3);
					break;
				case "WKL":
					cbocategory2.Items.AddRange(_subcboitems4);
					break;
				case "SBP":
					cbocategory2.Items.AddRange(_subcboitems5);
					break;
				case "UV":
					cbocategory2.Items.AddRange(_subcboitems6);
					break;
				case "POIC":
					cbocategory2.Items.AddRange(_subcboitems7);
					break;
				case "MACD":
				case "MACU":
					cbocategory2.Items.AddRange(_subcboitems8);
					break;
			}
			switch (_crict) {
				case "WKL":
				case "WKH":
					// WKL and WKH start on their fourth item and UV on its second; every other
					// code starts on its first item.
					cbocategory2.SelectedIndex = 3;
					break;
				case "UV":
					cbocategory2.SelectedIndex = 1;
					break;
				default:
					cbocategory2.SelectedIndex = 0;
					break;
			}
		}

		/// <summary>
		/// Writes the shown rows to a chosen file as tab-separated text, with headers taken from
		/// the grid's columns in their current order.
		/// </summary>
		private void OnCopyExcel(object sender, EventArgs e) {
			if (!Core.FeatureMaster.Accepted("COPYTOEXCEL")) {
				return;
			}
			if (_tmEod == null || _selcboval == null) {
				return;
			}
			var save1 = new SaveFileDialog {AddExtension = true, Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"};
			if (save1.ShowDialog() != DialogResult.OK) {
				return;
			}
			string path;
			if ((path = save1.FileName).Trim() == "") {
				return;
			}
			string contents = "";
			// Header texts come from the column list, so the MACU/MACD headers set by the last GO
			// are the ones exported.
			string headers = _tmEod.ColumnsList.Aggregate("",
				(current, t) => current + (t.HeaderText + "\t"));
			foreach (string ti in _selcboval) {
				if (_selcboval == null)
				{
					return;
				}
				var foramated = ti.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
				if (foramated.Length == 0) {
					return;
				}
				int token = Gettoken(foramated[0]);
				foreach (var id in _tmEod.ColumnsList.Select(t2 => t2.ID)) {
					// For POIC or market 3 the first contract with FOMonth 1 supplies live values.
					// A symbol with no contracts ends the export without writing a file.
					if (_crict ==
						"POIC" || _mid == 3) {
						var contracts = Symbols.Symbols.UnderlyingFutures(Gettoken(foramated[0]));
						if (contracts == null || contracts.Count == 0) {
							return;
						}
						var f = contracts.Where(tk => Symbols.Symbols.FOMonth(tk) == 1);
						foreach (var fn in f) {
							token = fn;
							break;
						}
					}
					switch (id) {
						case "Ticker":
							// The ticker is exported as the raw name from field 0, not the
							// formatted Ticker value that PaintCell shows.
							contents = contents + foramated[0] + "\t";
							break;
						case "NEARPRICE":
						case "SYMBOL_TPRICE":
							contents = contents + Data.Symbol.Value(token, "SYMBOL_TPRICE") + "\t";
							break;
						case "SYMBOL_CHANGE":
							contents = contents + Data.Symbol.Value(token, "SYMBOL_CHANGE") + "\t";
							break;
						case "SYMBOL_CHANGEPC":
							contents = contents + Data.Symbol.Value(token, "SYMBOL_CHANGEPC") + "\t";
							break;
						case "YSCLOSE":
						case "BBCLOSE":
						case "SMMCLOSE":
						case "BLBRTODAYLOW":
						case "SBLBRTODAYLOW":
						case "BRBRHIGH":
						case "SBRBRHIGH":
						case "BLELTOPEN":
						case "BREPCLOSE":
						case "RLPCLOSE":
						case "SLPCLOSE":
						case "SAPHPCLOSE":
						case "PBPCLOSE":
						case "SBPLCLOSE":
						case "AVGVOL":
						case "(T)VOL":
						case "WKLLOW":
						case "WKHHIGH":
						case "L.Close":
							// Unlike PaintCell, most columns export the raw field text without
							// number formatting or a "%" suffix.
							contents = contents + foramated[1] + "\t";
							break;
						case "2DGAPCL":
						case "1DMALCLS":
						case "L_VOL":
						case "(T-1)VOL":
						case "P.Close":
						case "SAPHPDHIGH":
						case "PB30SMA":
						case "SBPLOW":
						case "BLEPCLOSE":
						case "BREPOPEN":
						case "7DAYGAP":
						case "SLSUPLEVEL1":
						case "RLRESLEVEL1":
						case "BRBRPHIGH":
						case "SBRBRPHIGH":
						case "SBLBRPLOW":
						case "3YRHIGH":
						case "1YRCLOSE":
						case "WKLLCLOSE":
						case "WKHLCLOSE":
						case "BLBRPLOW":
						case "14DAYGAP":
							contents = contents + foramated[2] + "\t";
							break;
						case "(T-2)VOL":
						case "1WKRET":
						case "2DMALCLS":
						case "2DGAPPER":
						case "3DGAPPER":
						case "UVFACT":
						case "SBPWKLOW":
						case "PB50SMA":
						case "SAPHPWHIGH":
						case "SLSUBLEVEL2":
						case "RLRESLEVEL2":
						case "BRELTOPEN":
						case "BLELTCLOSE":
						case "SBRBRCLOSE":
						case "BRBRCLOSE":
						case "SBLBRCLOSE":
						case "DISCOUNT%":
						case "GAINPER":
						case "BLBRCLOSE":
						case "14DAYGAPPER":
						case "7DAYGAPPER":
							contents = contents + foramated[3] + "\t";
							break;
						case "3MNAVGVOL":
						case "1DMAPCLS":
						case "LFUTOI":
						case "LVOL":
						case "SBPMONLW":
						case "PB150SMA":
						case "SAPHPMHIGH":
						case "BREPDCLOSE":
						case "BLEPOPEN":
						case "SBRBRPLOW":
						case "BRBRPCLOSE":
						case "SBLBRPHIGH":
						case "BLBRPCLOSE":
							contents = contents + foramated[4] + "\t";
							break;
						case "2DMAPCLS":
						case "2DFOI":
						case "SBPQTRLOW":
						case "PB200SMA":
						case "SAPHPQHIGH":
						case "SBRBRCHGPER":
						case "BRBRCHGPER":
						case "SBLBRCHGPER":
						case "BLBRCHGPER":
							// A row too short for these columns ends the whole export without
							// writing a file.
							if (foramated.Length < 6) {
								return;
							}
							contents = contents + foramated[5] + "\t";
							break;
						case "2DFOIPER":
						case "3DVOLPER":
							if (foramated.Length < 7) {
								return;
							}
							contents = contents + foramated[6] + "\t";
							break;
						// The export takes the high from live scanner data and the low from field
						// 2, while PaintCell uses fields 1 and 2.
						case "WITHINYRHIGH":
							float pcent = 0;
							float wk52High;
							float.TryParse(LiveScannerData.GetW52High(token), out wk52High);
							float wk52Low;
							float.TryParse(foramated[2], out wk52Low);
							if (wk52High != 0) {
								pcent = ((wk52High - wk52Low) / wk52High) * 100;
							}
							contents = contents + pcent.ToString("F2") + "\t";
							break;
						case "WITHINYRLOW":
							float pcent1 = 0;
							float wk52Low1;
							float.TryParse(LiveScannerData.GetW52Low(token), out wk52Low1);
							float wk52High1;
							float.TryParse(foramated[2], out wk52High1);
							if (wk52Low1 != 0) {
								pcent1 = ((wk52High1 - wk52Low1) / wk52Low1) * 100;
							}
							contents = contents + pcent1.ToString("F2") + "\t";
							break;
						case "WKHLOW":
							contents = contents + LiveScannerData.GetW52Low(token) + "\t";
							break;
						case "WKLHIGH":
							contents = contents + LiveScannerData.GetW52High(token) + "\t";
							break;
					}
				}
				contents += "\r\n";
			}
			string str = headers + "\r\n" + contents;
			// The file is written as UTF-16 text; any write error is swallowed with no message.
			try {
				using (var w =
					new StreamWriter(
						new FileStream(path, FileMode.Create, FileAccess.ReadWrite),
						System.Text.Encoding.Unicode)) {
					w.Write(str);
				}
			}
			catch {
			}
		}

		/// <summary>
		/// Default order applied after the build in btngo_Click. Each report code picks its field;
		/// cases that return val2.CompareTo(val1) order the rows opposite to those returning
		/// val1.CompareTo(val2).
		/// </summary>
		private int SortleaderDesc(string x, string y) {
			var xdata = x.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
			var ydata = y.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
			double val1 = 0;
			double val2 = 0;
			switch (_crict) {
				case "SBR":
				case "BRB":
					double.TryParse(xdata[5].TrimEnd('%'), out val1);
					double.TryParse(ydata[5].TrimEnd('%'), out val2);
					return (val1.CompareTo(val2));
				// WKH ranks by distance below the live 52-week high: a high of 200 with field 2 at
				// 190 gives 5.
				case "WKH":
					int xtoken1 = Gettoken(xdata[0]);
					int ytoken1 = Gettoken(ydata[0]);
					double xval;
					double.TryParse(LiveScannerData.GetW52High(xtoken1), out xval);
					double yval;
					double.TryParse(LiveScannerData.GetW52High(ytoken1), out yval);
					double xtval;
					double.TryParse(xdata[2], out xtval);
					double ytval;
					double.TryParse(ydata[2], out ytval);
					if (xval != 0) {
						val1 = ((xval - xtval) / xval) * 100;
					}
					if (yval != 0) {
						val2 = ((yval - ytval) / yval) * 100;
					}
					return (val1.CompareTo(val2));
				// WKL ranks by distance above the live 52-week low: a low of 100 with field 2 at
				// 104 gives 4.
				case "WKL":
					int xtoken2 = Gettoken(xdata[0]);
					int ytoken2 = Gettoken(ydata[0]);
					double xval1;
					double.TryParse(LiveScannerData.GetW52Low(xtoken2), out xval1);
					double yval1;
					double.TryParse(LiveScannerData.GetW52Low(ytoken2), out yval1);
					double xtval1;
					double.TryParse(xdata[2], out xtval1);
					double ytval1;
					double.TryParse(ydata[2], out ytval1);
					if (xval1 != 0) {
						val1 = ((xtval1 - xval1) / xval1) * 100;
					}
					if (yval1 != 0) {
						val2 = ((ytval1 - yval1) / yval1) * 100;
					}
					return (val1.CompareTo(val2));
				// BLE and BRE rank by the live percent change, in opposite directions.
				case "BLE":
					int xtoken3 = Gettoken(xdata[0]);
					int ytoken3 = Gettoken(ydata[0]);
					double.TryParse(Data.Symbol.Value(xtoken3, "SYMBOL_CHANGEPC"), out val1);
					double.TryParse(Data.Symbol.Value(ytoken3, "SYMBOL_CHANGEPC"), out val2);
					return (val2.CompareTo(val1));
				case "BRE":
					int xtoken4 = Gettoken(xdata[0]);
					int ytoken4 = Gettoken(ydata[0]);
					double.TryParse(Data.Symbol.Value(xtoken4, "SYMBOL_CHANGEPC"), out val1);
					double.TryParse(Data.Symbol.Value(ytoken4, "SYMBOL_CHANGEPC"), out val2);
					return (val1.CompareTo(val2));
				case "SBL":
				case "BLB":
					double.TryParse(xdata[5].TrimEnd('%'), out val1);
					double.TryParse(ydata[5].TrimEnd('%'), out val2);
					return (val2.CompareTo(val1));
				case "BRG":
					double.TryParse(xdata[3].TrimEnd('%'), out val1);
					double.TryParse(ydata[3].TrimEnd('%'), out val2);
					return (val1.CompareTo(val2));
				case "WKRN":
				case "PDVU":
					double.TryParse(xdata[3].TrimEnd('%'), out val1);
					double.TryParse(ydata[3].TrimEnd('%'), out val2);
					return (val2.CompareTo(val1));
				// Reports without their own case, including YSR, SMV, MMV, UV, PUVU, POIC and
				// VOLC, rank by field 3 with val2.CompareTo(val1), like WKRN and PDVU.
				default:
					double.TryParse(xdata[3].TrimEnd('%'), out val1);
					double.TryParse(ydata[3].TrimEnd('%'), out val2);
					return (val2.CompareTo(val1));
			}
		}

		/// <summary>
		/// Builds the grid for the current exchange, report, sub-option and index. Steps in order:
		/// check files and market, pick columns, take the report's rows, filter by sub-option,
		/// filter by index, sort, register futures tokens, then set RowCount.
		/// </summary>
		private void btngo_Click(object sender, EventArgs e) {
			_mid = Core.UC.GetBrokerMktID(_slexg);
			string path = "";
			// The weekly report reads its own file, so a missing weekly file empties the grid even
			// when the main file exists.
			if (cbocategory.SelectedItem.ToString() == "Weekly Return") {
				path = _path + _mid + ".WklyRtn.txt";
				if (!File.Exists(path)) {
					if (_eod == null) {
						return;
					}
					_eod.RowCount = 0;
					_eod.InvalidateTable();
					return;
				}
			}
			else {
				path = _path + _mid + ".EodReports.txt";
			}
			// Token lists are replaced on every GO. _futOitoks now points to a new list, so the
			// handlers' RemoveToken calls give back only what this GO registers.
			_idxTokens = new List<int>();
			_tradeTokens = new List<int>();
			_futOitoks = new List<int>();
			if (!File.Exists(path)) {
				if (_eod == null) {
					return;
				}
				_eod.RowCount = 0;
				_eod.InvalidateTable();
				return;
			}
			// An inactive market shows a warning and empties the grid instead of building it.
			if (!Core.UC.IsActiveMarket(_mid)) {
				var mktName = Core.UC.GetMarketName(_mid);
				Core.ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + mktName + " " + Strings.Strings.Get("XCH"));
				if (_eod == null) {
					return;
				}
				_eod.RowCount = 0;
				_eod.InvalidateTable();
				return;
			}
			// No category chosen, or no parsed data, empties the grid.
			if (_cbocateg < 0 || _eoddatadic.Count == 0) {
				if (_eod == null) {
					return;
				}
				_eod.RowCount = 0;
				_eod.InvalidateTable();
				return;
			}
			if (string.IsNullOrEmpty(_crict)) {
				return;
			}
			panel1.Controls.Clear();
			// For market 3 or POIC the strip shows the futures-price notice, matching the token
			// swap in PaintCell.
			if (_mid == 3 || _crict == "POIC")
			{
				Imageloadfut();
				img.Visible = true;
			}
			else
			{
				img.Visible = false;
			}
				
			// Maps the report code to its column set. An unknown code returns after panel1 has
			// been cleared, leaving an empty panel.
			switch (_crict) {
				case "YSR":
					TableCreation1(YS);
					break;
				case "BRG":
					TableCreation1(BB);
					break;
				case "SMV":
					TableCreation1(SM);
					break;
				case "BLB":
					TableCreation1(BLBR);
					break;
				case "SBL":
					TableCreation1(SBLBR);
					break;
				case "BRB":
					TableCreation1(BRBR);
					break;
				case "SBR":
					TableCreation1(SBRBR);
					break;
				case "BLE":
					TableCreation1(BLE);
					break;
				case "BRE":
					TableCreation1(BRE);
					break;
				case "RSL":
					TableCreation1(RL);
					break;
				case "SPL":
					TableCreation1(SL);
					break;
				case "SPH":
					TableCreation1(SAPH);
					break;
				case "PBR":
					TableCreation1(PB);
					break;
				case "MMV":
					TableCreation1(SMM);
					break;
				case "WKH":
					TableCreation1(WKH);
					break;
				case "WKL":
					TableCreation1(WKL);
					break;
				case "NBR":
					TableCreation1(NBO);
					break;
				case "SBP":
					TableCreation1(SBP);
					break;
				case "UV":
					TableCreation1(UV);
					break;
				case "PUVU":
					TableCreation1(PV);
					break;
				case "PDVU":
					TableCreation1(PV);
					break;
				case "POIC":
					TableCreation1(POIC);
					break;
				case "MACU":
				case "MACD":
					int ind = cbocategory2.SelectedIndex;
					switch (ind) {
						case 0:
							// Each sub-option rewrites four MAUD header texts before the grid is
							// made from the array.
							MAUD[2].HeaderText = @"14DMA_PC";
							MAUD[3].HeaderText = @"50DMA_PC";
							MAUD[5].HeaderText = @"14DMA_LC";
							MAUD[6].HeaderText = @"50DMA_LC";

							break;
						case 1:
							MAUD[2].HeaderText = @"50DMA_PC";
							MAUD[3].HeaderText = @"200DMA P.Cls";
							MAUD[5].HeaderText = @"50DMA_LC";
							MAUD[6].HeaderText = @"200DMA L.Cls";
							break;
						case 2:
							MAUD[2].HeaderText = @"4DMA P.Cls";
							MAUD[3].HeaderText = @"40DMA P.Cls";
							MAUD[5].HeaderText = @"4DMA L.Cls";
							MAUD[6].HeaderText = @"40DMA L.Cls";
							break;
					}
					TableCreation1(MAUD);
					break;
				case "VOLC":
					TableCreation1(VOLC);
					break;
				case "WKRN":
					TableCreation1(WKRN);
					break;
				default:
					return;
			}
			// A display name missing from _eodref, such as the placeholder, returns after the grid
			// is created, leaving it with no rows.
			if (_eoddatadic == null || !_eodref.ContainsKey(_cbocategname) || _eod == null) {
				return;
			}
			string content;
			if (!_eoddatadic.TryGetValue(_eodref[_cbocategname], out content)) {
				return;
			}
			_selcboval = content.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			// For these codes the content holds one comma-separated block per sub-option, and
			// _cbocateg2 picks the block. For example, content "a,b,c,d" with sub-option 2 keeps
			// block "c".
			if (_crict == "WKH" || _crict == "WKL" || _crict == "POIC" || _crict == "MACU" || _crict == "MACD") {
				var split =
					content.Split(new[] { "," }, StringSplitOptions.None);
				_selcboval = split[_cbocateg2].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			}

			#region Previous Day High
			// Keeps a row when field 1 is above the field chosen by the sub-option: field 2 for
			// index 0, 3 for 1, 4 for 2 and 5 for 3. Rows with fewer than six fields are dropped.
			// For example, "X\t105\t100\t..." with index 0 is kept because 105 > 100.
			if (_crict == "SPH" || _crict == "PBR") {
				string selvals = "";
				foreach (var arr in _selcboval) {
					var val = arr.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
					if (val.Length >= 6) {
						float prevday;
						float.TryParse(val[1], out prevday);
						float prevwk;
						float.TryParse(val[2], out prevwk);
						float prevmon;
						float.TryParse(val[3], out prevmon);
						float prevqtr;
						float.TryParse(val[4], out prevqtr);
						float fiftytwk;
						float.TryParse(val[5], out fiftytwk);
						if (_cbocateg2 == 0) {
							if (prevday > prevwk) {
								selvals = selvals + arr + "\r\n";
							}
						}
						if (_cbocateg2 == 1) {
							if (prevday > prevmon) {
								selvals = selvals + arr + "\r\n";
							}
						}
						if (_cbocateg2 == 2) {
							if (prevday > prevqtr) {
								selvals = selvals + arr + "\r\n";
							}
						}
						if (_cbocateg2 == 3) {
							if (prevday > fiftytwk) {
								selvals = selvals + arr + "\r\n";
							}
						}
					}
				}
				_selcboval = selvals.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			}
			#endregion

			#region Previous Day Low
			// The same field choice as above, keeping rows whose field 1 is below the chosen
			// field, so "X\t95\t100\t..." with index 0 is kept.
			if (_crict == "SBP" || _crict == "NBR") {
				string selvals = "";
				foreach (var arr in _selcboval) {
					var val = arr.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
					if (val.Length >= 6) {
						float prevday;
						float.TryParse(val[1], out prevday);
						float prevwk;
						float.TryParse(val[2], out prevwk);
						float prevmon;
						float.TryParse(val[3], out prevmon);
						float prevqtr;
						float.TryParse(val[4], out prevqtr);
						float fiftytwk;
						float.TryParse(val[5], out fiftytwk);
						if (_cbocateg2 == 0) {
							if (prevday < prevwk) {
								selvals = selvals + arr + "\r\n";
							}
						}
						if (_cbocateg2 == 1) {
							if (prevday < prevmon) {
								selvals = selvals + arr + "\r\n";
							}
						}
						if (_cbocateg2 == 2) {
							if (prevday < prevqtr) {
								selvals = selvals + arr + "\r\n";
							}
						}
						if (_cbocateg2 == 3) {
							if (prevday < fiftytwk) {
								selvals = selvals + arr + "\r\n";
							}
						}
					}
				}
				_selcboval = selvals.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			}
			#endregion

			#region Underlying volume Factor
			// Keeps rows by field 3 against 3: below 3 for index 0, and 3 or more for index 1.
			if (_crict == "UV") {
				string selvals = "";
				foreach (var arr in _selcboval) {
					var val = arr.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
					if (val.Length >= 3) {
						float fact;
						float.TryParse(val[3], out fact);
						if (_cbocateg2 == 0) {
							if (fact < 3) {
								selvals = selvals + arr + "\r\n";
							}
						}
						if (_cbocateg2 == 1) {
							if (fact >= 3) {
								selvals = selvals + arr + "\r\n";
							}
						}
					}
				}
				_selcboval = selvals.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			}
			#endregion

			string filteredval = "";
			// Keeps only rows whose token is in the chosen index, taken from the FnO cash list,
			// from the "Cash" mapping for market 3, or from the plain mapping. A null list returns
			// with the grid left empty.
			if (_idxname != "All Markets") {
				_idxTokens = _idxname == "Underlying FnO Scrips" ? Symbols.Symbols.CashInFO(_mid) : _mid == 3 ? Symbols.SIMap.MappedTokensList(_mid, _idxname, "Cash") : Symbols.SIMap.MappedTokensList(_mid, _idxname);
				if (_idxTokens == null) {
					return;
				}
				foreach (string d in _selcboval) {
					var vals = d.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
					if (vals.Length >= 1) {
						int tok = Gettoken(vals[0]);
						// Rows whose name gives no token are dropped, and the tokens that pass are
						// kept in _tradeTokens for the futures step.
						if (tok != 0 && _idxTokens.Contains(tok)) {
							filteredval = filteredval + d + "\r\n";
							_tradeTokens.Add(tok);
						}
					}
				}
				_selcboval = filteredval.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			}
			else {
				// "All Markets" still drops rows whose name gives no token.
				foreach (string d in _selcboval) {
					var vals = d.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
					if (vals.Length >= 1) {
						int tok = Gettoken(vals[0]);
						if (tok != 0) {
							filteredval = filteredval + d + "\r\n";
							_tradeTokens.Add(tok);
						}
					}
				}
				_selcboval = filteredval.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			}
			
			if (_crict == "YSR" || _crict == "BRG" || _crict == "SMV" || _crict == "MMV" || _crict == "BRB" ||
				_crict == "BLB" || _crict == "SBR" || _crict == "SBL" || _crict == "BLE" || _crict == "BRE" ||
				_crict == "WKH" || _crict == "WKL" || _crict == "UV" || _crict == "PUVU" || _crict == "PDVU" ||
				_crict == "POIC" || _crict == "WKRN" || _crict == "VOLC") {
				Core.Sorter sorter = new Core.Sorter();
				// Only the listed codes get the default order; the rest keep file order. An array
				// of one row is left alone.
				if (_selcboval.Length > 1) {
					sorter.InsertionSort(_selcboval, SortleaderDesc);
				}
			}
			// Paint coloring follows this snapshot, not the live _crict.
			_crit2 = _crict;
			if (Core.FeatureMaster.PEFO == 'R') {
				// For category index 21 or market 3, each kept token's contracts with FOMonth 1
				// are collected and passed to WL.TList.AddToken.
				if (_cbocateg == 21 || _mid == 3) {
					foreach (var nt in _tradeTokens) {
						var f = from t1 in Symbols.Symbols.UnderlyingFutures(nt)
								select new { t1, con = Symbols.Symbols.FOMonth(t1) }
								into tcon
								where tcon.con == 1
								select tcon.t1;
						foreach (var ntoken in f) {
							_futOitoks.Add(ntoken);
						}
					}
					WL.TList.AddToken(_futOitoks);
					_eod.Grid.Invalidate();
				}
			}
			// The sub-option is captured last. RowCount then tells the grid how many rows of
			// _selcboval to paint, and GO stays disabled until a combo changes.
			_crit3 = _cbocateg2;
			_eod.RowCount = _selcboval.Length;
			_eod.InvalidateTable();
			btngo.Enabled = false;
		}

		/// <summary>
		/// Turns the first eight characters from year-month-day order into day-month-year:
		/// "12345678" becomes "78-56-1234". Shorter strings come back unchanged.
		/// </summary>
		private static string GetDate(string d) {
			if (d == "" || d.Length < 8) {
				return d;
			}
			var yr = d.Substring(0, 4);
			var mth = d.Substring(4, 2);
			var dt = d.Substring(6, 2);
			return dt + "-" + mth + "-" + yr;
		}

		/// <summary>
		/// Stores the sub-option and enables GO; a category-21 report gives back its futures tokens
		/// first, since the next GO will register a new set.
		/// </summary>
		private void cbocategory2_SelectedIndexChanged(object sender, EventArgs e) {
			_cbocateg2 = cbocategory2.SelectedIndex;
			btngo.Enabled = true;
			if (_cbocateg == 21 && Core.FeatureMaster.PEFO == 'R') {
				WL.TList.RemoveToken(_futOitoks);
			}
			tbl_gotfocus(null, null);
		}
		private int _idxselno;
		/// <summary>
		/// Handles an index choice. It enables GO, gives back old futures tokens and, under
		/// on-demand subscription, registers the new index's tokens.
		/// </summary>
		private void cboindices_SelectedIndexChanged(object sender, EventArgs e) {
			_idxname = cboindices.SelectedItem.ToString();
			_idxselno = cboindices.SelectedIndex;
			btngo.Enabled = true;
			if (_cbocateg == 21 && Core.FeatureMaster.PEFO == 'R') {
				WL.TList.RemoveToken(_futOitoks);
			}
			// When the separator line is picked, the selection moves to the item above it, which
			// runs this handler again with a real index.
			if(_idxname.StartsWith("____"))
			{
				cboindices.SelectedIndex = _idxselno - 1;
			}
			if (_idxname != "All Markets")
			{
				// Uses the same token source as the index filter in btngo_Click. _mid here is the
				// market of the last download or GO, not necessarily the newly chosen exchange.
				_idxTokens = _idxname == "Underlying FnO Scrips" ? Symbols.Symbols.CashInFO(_mid) : _mid == 3 ? Symbols.SIMap.MappedTokensList(_mid, _idxname, "Cash") : Symbols.SIMap.MappedTokensList(_mid, _idxname);
				if (_idxTokens == null)
				{
					return;
				}
				if (Core.LoginManager.IsOnDemandSubscribe)
				{
					Data.DataParseSnap.AddOnDemandFnOTokens(_idxTokens);
					// Previous tokens are removed only when there were some and the count differs
					// from the new set.
					if (_oldTokens.Count > 0 && _oldTokens.Count != _idxTokens.Count())
					{
						WL.BList.RemoveTradeFnOToken(_oldTokens);
					}
					_oldTokens = _idxTokens.ToList();
				}
			}
			tbl_gotfocus(null, null);
		}

		/// <summary>
		/// Offers the shown rows to a watch list chosen in a dialog. An empty grid shows a message,
		/// and rows without tokens are left out.
		/// </summary>
		private void Btnwatch_Click(object sender, EventArgs e) {
			if (_selcboval == null) {
				return;
			}
			if (_selcboval.Length == 0) {
				Core.ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
				return;
			}
			var tokens = new List<int>();
			// For the one exchange name checked here, near-month contracts from GetNeartoken are
			// added instead of "EQ" tokens.
			if (cboexg.SelectedItem.ToString().ToUpper() == "MCX") {
				tokens = (from t in _selcboval
						  select t.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries)
							  into t1
							  select GetNeartoken(t1[0])
								  into token1
								  where token1 > 0
								  select token1).ToList();

			}
			else {
				tokens = (from t in _selcboval
						  select t.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries)
							  into t1
							  select Gettoken(t1[0])
								  into token1
								  where token1 > 0
								  select token1).ToList();
			}
			if (tokens.Count == 0) {
				return;
			}
			var s = new SelectWatchListDialog(true);
			if (s.ShowDialog() != DialogResult.OK) {
				return;
			}
			string wl;
			if ((wl = s.SelectedWLName) == "") {
				return;
			}
			var v = new SymbolsSelection(tokens, wl);
			v.ShowDialog();

		}

		/// <summary>
		/// Disposes the designer container along with the control.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Designer layout: a seven-column, three-row table with the combos and GO along the top,
		/// the grid panel across the middle row and the status strip, date label and watch-list
		/// button along the bottom.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new Core.CTableLayoutPanel(components);
			this.cboexg = new System.Windows.Forms.ComboBox();
			this.cbocategory = new System.Windows.Forms.ComboBox();
			this.panel1 = new Core.CPanel();
			this.img = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.Btnwatch = new System.Windows.Forms.Button();
			this.lbldate = new Core.CLabel();
			this.cboindices = new System.Windows.Forms.ComboBox();
			this.cbocategory2 = new System.Windows.Forms.ComboBox();
			this.btngo = new System.Windows.Forms.Button();
			this.pnlImage = new Core.CPanel();
			this.pnlhelp = new Core.CPanel();
			this.lbllatest = new Core.CLabel();
			this.tableLayoutPanel1.SuspendLayout();
			this.img.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.tableLayoutPanel1.ColumnCount = 7;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 194F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
			this.tableLayoutPanel1.Controls.Add(this.cboexg, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cbocategory, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.img, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.Btnwatch, 5, 2);
			this.tableLayoutPanel1.Controls.Add(this.lbldate, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.cboindices, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.cbocategory2, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.btngo, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.pnlImage, 5, 0);
			this.tableLayoutPanel1.Controls.Add(this.pnlhelp, 6, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(625, 261);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// cboexg
			// 
			this.cboexg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboexg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboexg.FormattingEnabled = true;
			this.cboexg.Location = new System.Drawing.Point(3, 1);
			this.cboexg.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
			this.cboexg.Name = "cboexg";
			this.cboexg.Size = new System.Drawing.Size(50, 22);
			this.cboexg.TabIndex = 0;
			this.cboexg.SelectedIndexChanged += new System.EventHandler(this.cboexg_SelectedIndexChanged);
			// 
			// cbocategory
			// 
			this.cbocategory.AccessibleName = "";
			this.cbocategory.Dock = System.Windows.Forms.DockStyle.Left;
			this.cbocategory.DropDownHeight = 370;
			this.cbocategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbocategory.DropDownWidth = 184;
			this.cbocategory.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbocategory.FormattingEnabled = true;
			this.cbocategory.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cbocategory.IntegralHeight = false;
			this.cbocategory.Items.AddRange(new object[] {
            "Select Category"});
			this.cbocategory.Location = new System.Drawing.Point(61, 1);
			this.cbocategory.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
			this.cbocategory.Name = "cbocategory";
			this.cbocategory.Size = new System.Drawing.Size(188, 22);
			this.cbocategory.TabIndex = 1;
			this.cbocategory.SelectedIndexChanged += new System.EventHandler(this.cbocategory_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.panel1.BorderColor = System.Drawing.Color.Transparent;
			this.panel1.BorderRadius = 0;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.BorderWidth = 1;
			this.tableLayoutPanel1.SetColumnSpan(this.panel1, 7);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panel1.Location = new System.Drawing.Point(3, 28);
			this.panel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(619, 209);
			this.panel1.TabIndex = 3;
			// 
			// img
			// 
			this.img.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.tableLayoutPanel1.SetColumnSpan(this.img, 2);
			this.img.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.img.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.img.Location = new System.Drawing.Point(0, 239);
			this.img.Name = "img";
			this.img.Size = new System.Drawing.Size(252, 22);
			this.img.TabIndex = 8;
			this.img.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
			this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
			// 
			// Btnwatch
			// 
			this.Btnwatch.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.tableLayoutPanel1.SetColumnSpan(this.Btnwatch, 2);
			this.Btnwatch.FlatAppearance.BorderColor = System.Drawing.Color.Green;
			this.Btnwatch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
			this.Btnwatch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.Btnwatch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Btnwatch.Location = new System.Drawing.Point(526, 238);
			this.Btnwatch.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
			this.Btnwatch.Name = "Btnwatch";
			this.Btnwatch.Size = new System.Drawing.Size(96, 22);
			this.Btnwatch.TabIndex = 10;
			this.Btnwatch.Text = "Add to Watchlist";
			this.Btnwatch.UseVisualStyleBackColor = true;
			this.Btnwatch.Click += new System.EventHandler(this.Btnwatch_Click);
			// 
			// lbldate
			// 
			this.lbldate.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lbldate.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.lbldate, 3);
			this.lbldate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbldate.ForeColor = System.Drawing.Color.Black;
			this.lbldate.Location = new System.Drawing.Point(523, 242);
			this.lbldate.Name = "lbldate";
			this.lbldate.Size = new System.Drawing.Size(0, 14);
			this.lbldate.TabIndex = 11;
			// 
			// cboindices
			// 
			this.cboindices.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.cboindices.DropDownHeight = 360;
			this.cboindices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboindices.DropDownWidth = 185;
			this.cboindices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboindices.FormattingEnabled = true;
			this.cboindices.IntegralHeight = false;
			this.cboindices.Location = new System.Drawing.Point(257, 1);
			this.cboindices.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
			this.cboindices.Name = "cboindices";
			this.cboindices.Size = new System.Drawing.Size(112, 22);
			this.cboindices.TabIndex = 7;
			this.cboindices.SelectedIndexChanged += new System.EventHandler(this.cboindices_SelectedIndexChanged);
			// 
			// cbocategory2
			// 
			this.cbocategory2.Dock = System.Windows.Forms.DockStyle.Left;
			this.cbocategory2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbocategory2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbocategory2.FormattingEnabled = true;
			this.cbocategory2.Location = new System.Drawing.Point(373, 1);
			this.cbocategory2.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
			this.cbocategory2.Name = "cbocategory2";
			this.cbocategory2.Size = new System.Drawing.Size(114, 22);
			this.cbocategory2.TabIndex = 4;
			this.cbocategory2.SelectedIndexChanged += new System.EventHandler(this.cbocategory2_SelectedIndexChanged);
			// 
			// btngo
			// 
			this.btngo.Dock = System.Windows.Forms.DockStyle.Left;
			this.btngo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btngo.Location = new System.Drawing.Point(491, 2);
			this.btngo.Margin = new System.Windows.Forms.Padding(3, 2, 2, 0);
			this.btngo.Name = "btngo";
			this.btngo.Size = new System.Drawing.Size(33, 23);
			this.btngo.TabIndex = 5;
			this.btngo.Text = "GO";
			this.btngo.UseVisualStyleBackColor = true;
			this.btngo.Click += new System.EventHandler(this.btngo_Click);
			// 
			// pnlImage
			// 
			this.pnlImage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.pnlImage.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.pnlImage.BorderColor = System.Drawing.Color.Transparent;
			this.pnlImage.BorderRadius = 0;
			this.pnlImage.BorderWidth = 1;
			this.pnlImage.Location = new System.Drawing.Point(556, 0);
			this.pnlImage.Margin = new System.Windows.Forms.Padding(0);
			this.pnlImage.Name = "pnlImage";
			this.pnlImage.Size = new System.Drawing.Size(28, 22);
			this.pnlImage.TabIndex = 12;
			// 
			// pnlhelp
			// 
			this.pnlhelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.pnlhelp.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.pnlhelp.BorderColor = System.Drawing.Color.Transparent;
			this.pnlhelp.BorderRadius = 0;
			this.pnlhelp.BorderWidth = 1;
			this.pnlhelp.Location = new System.Drawing.Point(587, 3);
			this.pnlhelp.Name = "pnlhelp";
			this.pnlhelp.Size = new System.Drawing.Size(35, 19);
			this.pnlhelp.TabIndex = 13;
			// 
			// lbllatest
			// 
			this.lbllatest.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbllatest.AutoSize = true;
			this.lbllatest.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbllatest.ForeColor = System.Drawing.Color.Black;
			this.lbllatest.Location = new System.Drawing.Point(61, 243);
			this.lbllatest.Name = "lbllatest";
			this.lbllatest.Size = new System.Drawing.Size(0, 14);
			this.lbllatest.TabIndex = 6;
			this.lbllatest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// EodReports
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "EodReports";
			this.Size = new System.Drawing.Size(625, 261);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.img.ResumeLayout(false);
			this.img.PerformLayout();
			this.ResumeLayout(false);

		}

		#region Fields
		private Core.CTableLayoutPanel tableLayoutPanel1;
		private ComboBox cboexg;
		private Core.CPanel panel1;
		private Button btngo;
		private Core.CLabel lbllatest;
		private ComboBox cboindices;
		private Core.CLabel lbldate;
		private Button Btnwatch;
		private ComboBox cbocategory;
		/// <summary>
		/// Status strip used as the download and futures indicator; workers and btngo_Click show or
		/// hide it, and its single item is replaced by Imageload and Imageloadfut.
		/// </summary>
		private StatusStrip img;
		private ComboBox cbocategory2;
		private Core.CPanel pnlImage;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private Core.CPanel pnlhelp;
        /// <summary>
        /// Static, so every instance shares one list of previously subscribed index tokens, and
        /// each new instance's constructor replaces it with an empty list.
        /// </summary>
        private static List<int> _oldTokens = new List<int>();
		#endregion
	}
}
