/*
 * Scans live quotes for trend signals and keeps them in bullish, bearish, open-interest and
 * combined lists. The static constructor loads persisted settings. StartProcess then builds
 * per-token values for end-of-day equity tokens and for a filtered set of futures tokens on a
 * background thread, and only after that subscribes handlers to the open, quote and open-interest
 * events. SetFilterValue turns the settings into per-token price thresholds, and GetOpenGap,
 * ValidateCondition and OiValidateCondition compare each update against them, appending a
 * TrendData entry when a condition becomes true. Per-token flag objects make each condition fire
 * once per crossing, and the Get* methods let callers read the lists by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Prog
{
	public class TrendProcess
	{
		/// <summary>
		/// Threshold values per equity token, created in GetTokens from the values of GetPDayHigh
		/// and GetPDayLow and filled in further by SetFilterValue; ValidateCondition ignores any
		/// token missing here.
		/// </summary>
		private static readonly Dictionary<int, FilterValues> FilVal = new Dictionary<int, FilterValues>();
		/// <summary>
		/// Per-token flags for the bullish and bearish conditions. A flag is true while its
		/// condition holds and has already produced an entry, so later updates add no duplicate,
		/// and it is reset to false once the condition stops holding.
		/// </summary>
		private static readonly Dictionary<int, FilterFlags> BullFlags = new Dictionary<int, FilterFlags>();
		private static readonly Dictionary<int, FilterFlags> BearFlags = new Dictionary<int, FilterFlags>();
		/// <summary>
		/// OiFlags plays the same role for the open-interest conditions and gets entries only for
		/// tokens in _tokens; AllFlags receives an entry for every token of both sets.
		/// </summary>
		private static readonly Dictionary<int, FilterFlags> OiFlags = new Dictionary<int, FilterFlags>();
		private static readonly Dictionary<int, FilterFlags> AllFlags = new Dictionary<int, FilterFlags>();
		/// <summary>
		/// Open-interest change per cent per futures token, taken in GetFutureTokens;
		/// OiValidateCondition asks Oi again on each update instead.
		/// </summary>
		private static readonly Dictionary<int, double> OiVal = new Dictionary<int, double>();
		/// <summary>
		/// The public settings from here down to Tsindices are persisted by Saveinfo and reloaded
		/// by Getvalues, except TabAll; the initializers are the defaults kept when nothing usable
		/// is stored. The BU, BE and OT prefixes feed the bullish, bearish and open-interest
		/// checks.
		/// </summary>
		public static bool Hide = false;
		public static bool BUOPGAP;
		public static bool BURCPDAYHIGH;
		public static bool BURCPDAYCLOSE;
		public static bool BUMA = true;
		public static bool BURES = true;
		public static bool BUALOAVG;
		public static bool BEOPGAP;
		public static bool BERCPDAYLOW;
		public static bool BERCPDAYCLOSE;
		public static bool BEMA = true;
		public static bool BESUP = true;
		public static bool BEBLOAVG;
		public static bool tsfqty;
		public static bool tsfval = true;
		public static bool OTOIHigh = true;
		public static bool OTOILow = true;
		public static int BUSelWL = -1;
		public static int BESelWL = -1;
		public static int OTSelWL = -1;
		public static int BUSelInd = -1;
		public static int BESelInd = -1;
		public static int OTSelInd = -1;
		public static int BUMADay = 14;
		public static int BEMADay = 14;
		public static string BUSelIndname = "";
		public static string BESelIndName = "";
		public static string OTSelIndName = "";
		/// <summary>
		/// Must equal one of the strings matched in SetFilterValue ("Level 3", "Level 2", "Level
		/// 1", "Pivot Point"); any other text leaves the level at 0, which turns the support or
		/// resistance check off.
		/// </summary>
		public static string BURESLevel = "Level 2";
		public static string BESUPLevel = "Level 2";
		/// <summary>
		/// The letters 'D', 'W' and 'M' select index bases 10, 20 and 30 in SetFilterValue, and the
		/// letter itself is also passed to GetRSValues.
		/// </summary>
		public static char BURESPeriod = 'D';
		public static char BESUPPeriod = 'D';
		public static double BUGapUp = 0;
		public static double BEGapDown = 0;
		public static double BURCPClose = 3;
		public static double BERCPClose = 3;
		public static double BUMAPrice = 3;
		public static double BEMAPrice = 3;
		/// <summary>
		/// A change at or above OTOIUp, or strictly below OTOIDown, produces an Others entry.
		/// </summary>
		public static double OTOIUp = 10;
		public static double OTOIDown = -10;
		public static double Tsqty = 1000;
		public static double Tsval = 10000000;
		public static bool TabBullish = true;
		public static bool TabBearish;
		public static bool TabOthers;
		public static bool TabAll;
		public static int Tsexg = Core.LoginManager.SetDefaultExchangeID + 1;
		public static int Tsindices;
		/// <summary>
		/// Result lists read by index through the Get* methods. Every entry added to Bullish,
		/// Bearish or Others is also added as a separate TrendData to AllTrend, and MarketOpen
		/// clears the first three but not AllTrend.
		/// </summary>
		private static readonly List<TrendData> Bullish = new List<TrendData>();
		private static readonly List<TrendData> Bearish = new List<TrendData>();
		private static readonly List<TrendData> Others = new List<TrendData>();
		private static readonly List<TrendData> AllTrend = new List<TrendData>();
		/// <summary>
		/// Maps each token to a map from category code to the time text of its latest entry, one
		/// table per side; CreateUniList maintains them.
		/// </summary>
		public static readonly Dictionary<int, Dictionary<int, string>> UniToksBullish = new Dictionary<int, Dictionary<int, string>>();
		public static readonly Dictionary<int, Dictionary<int, string>> UniToksBearish = new Dictionary<int, Dictionary<int, string>>();
		public static readonly Dictionary<int, Dictionary<int, string>> UniToksOthers = new Dictionary<int, Dictionary<int, string>>();
		private static readonly object Lk1 = new object();
		private static readonly object Lk2 = new object();
		/// <summary>
		/// Source of the open-interest change per cent used by GetFutureTokens and
		/// OiValidateCondition.
		/// </summary>
		private static readonly CalOpenInterest Oi = new CalOpenInterest();
		/// <summary>
		/// Holds the thread created by StartProcess; that thread ends once Run has registered the
		/// event handlers.
		/// </summary>
		private static Thread _t;
		private static readonly object Lk3 = new object();
		/// <summary>
		/// Futures tokens chosen by GetFutureTokens; OiValidateCondition computes a change only for
		/// tokens in this list. It stays null until GetFutureTokens runs, which Run finishes before
		/// subscribing to events.
		/// </summary>
		private static List<int> _tokens;
		/// <summary>
		/// Static field initializers run before this body, so the values loaded by Getvalues
		/// replace the defaults above.
		/// </summary>
		static TrendProcess()
		{
			Getvalues();
		}

		public static void Getvalues()
		{
			// Reads the comma-joined string written by Saveinfo; an empty string keeps every
			// default.
			var result = Core.Store.Get("Trendprocess");

			if (result == "")
				return;

			var stval = result.Split(',');

			// Any part count other than 47, such as when one of the three saved names contains a
			// comma, leaves all fields unchanged. Adding a setting therefore means appending it in
			// Saveinfo and here and raising this count together.
			if (stval.Length != 47)
				return;

			// The indexes must match the order in Saveinfo. A part that fails to convert throws
			// and leaves the earlier fields already set; thrown from the static constructor, this
			// surfaces as a TypeInitializationException on first use of the class.
			Hide = Convert.ToBoolean(stval[0]);
			BUOPGAP = Convert.ToBoolean(stval[1]);
			BURCPDAYHIGH = Convert.ToBoolean(stval[2]);
			BURCPDAYCLOSE = Convert.ToBoolean(stval[3]);
			BUMA = Convert.ToBoolean(stval[4]);
			BURES = Convert.ToBoolean(stval[5]);
			BEOPGAP = Convert.ToBoolean(stval[6]);
			BERCPDAYLOW = Convert.ToBoolean(stval[7]);
			BERCPDAYCLOSE = Convert.ToBoolean(stval[8]);
			BEMA = Convert.ToBoolean(stval[9]);
			BESUP = Convert.ToBoolean(stval[10]);
			tsfqty = Convert.ToBoolean(stval[11]);
			tsfval = Convert.ToBoolean(stval[12]);
			BUSelWL = Convert.ToInt32(stval[13]);
			BESelWL = Convert.ToInt32(stval[14]);
			BUSelInd = Convert.ToInt32(stval[15]);
			BESelInd = Convert.ToInt32(stval[16]);
			BUMADay = Convert.ToInt32(stval[17]);
			BEMADay = Convert.ToInt32(stval[18]);

			BUGapUp = Convert.ToDouble(stval[19]);
			BEGapDown = Convert.ToDouble(stval[20]);
			BURCPClose = Convert.ToDouble(stval[21]);
			BERCPClose = Convert.ToDouble(stval[22]);
			BUMAPrice = Convert.ToDouble(stval[23]);
			BEMAPrice = Convert.ToDouble(stval[24]);

			Tsqty = Convert.ToDouble(stval[25]);
			Tsval = Convert.ToDouble(stval[26]);
			TabBullish = Convert.ToBoolean(stval[27]);
			TabBearish = Convert.ToBoolean(stval[28]);
			Tsexg = Convert.ToInt32(stval[29]);
			Tsindices = Convert.ToInt32(stval[30]);
			OTSelWL = Convert.ToInt32(stval[31]);
			OTSelInd = Convert.ToInt32(stval[32]);
			OTOIUp = Convert.ToDouble(stval[33]);
			OTOIDown = Convert.ToDouble(stval[34]);
			TabOthers = Convert.ToBoolean(stval[35]);
			OTOIHigh = Convert.ToBoolean(stval[36]);
			OTOILow = Convert.ToBoolean(stval[37]);
			BUALOAVG = Convert.ToBoolean(stval[38]);
			BEBLOAVG = Convert.ToBoolean(stval[39]);
			BURESLevel = Convert.ToString(stval[40]);
			BESUPLevel = Convert.ToString(stval[41]);
			// Convert.ToChar needs exactly one character, which Saveinfo produces by writing the
			// char value itself.
			BURESPeriod = Convert.ToChar(stval[42]);
			BESUPPeriod = Convert.ToChar(stval[43]);
			BUSelIndname = Convert.ToString(stval[44]);
			BESelIndName = Convert.ToString(stval[45]);
			OTSelIndName = Convert.ToString(stval[46]);

		}

		public static void StartProcess()
		{
			// IsBackground keeps this thread from holding the process open, and token loading runs
			// here so the caller is not blocked.
			_t = new Thread(Run) {IsBackground = true, Name = "Trend Scanner"};
			_t.Start();
		}

		private static void Run()
		{
			// Order matters: the dictionaries and _tokens must be filled before AddEvent, because
			// the handlers look tokens up in them and OiValidateCondition reads _tokens without a
			// null check.
			GetTokens();
			GetFutureTokens();
			AddEvent();
		}

		private static void AddEvent()
		{
            
			// Each event passes the token as an object whose ToString text the handler parses.
			Core.EventManager.Add("UpdateOpen", UpdateOpen);
			Core.EventManager.Add("UpdateSTS", UpdateSTS);
			Core.EventManager.Add("MarketOpen", MarketOpen);
			Core.EventManager.Add("UpdateOI", UpdateOi);
		}

		/// <summary>
		/// Unsubscribes the same four handlers under the same event names used by AddEvent.
		/// </summary>
		private static void RemoveEvent()
		{
           
			Core.EventManager.Remove("UpdateOpen", UpdateOpen);
			Core.EventManager.Remove("UpdateSTS", UpdateSTS);
			Core.EventManager.Remove("MarketOpen", MarketOpen);
			Core.EventManager.Remove("UpdateOI", UpdateOi);
		}

		private static void MarketOpen(object obj)
		{
			// Clearing Bullish and Bearish also lets GetOpenGap record a gap for a token again,
			// while the flag and UniToks dictionaries keep their state.
			Bullish.Clear();
			Bearish.Clear();
			Others.Clear();
			Core.EventManager.Invoke("MarketOpenclr", null);
		}

		//FilterValues Get Token
		private static void GetTokens()
		{
			try
			{
				var res = ExData.EODDatas.GetEODTokens();
				// A null token list leaves all dictionaries as they are.
				if (res == null)
					return;

				// Only FilVal is cleared. A token already present in BullFlags, BearFlags or
				// AllFlags makes Add throw, which ends the loop; the catch logs the exception and
				// keeps the tokens added so far.
				FilVal.Clear();

				foreach (var i in res)
				{
					var ph = ExData.EODDatas.GetPDayHigh(i);
					var pl = ExData.EODDatas.GetPDayLow(i);
					FilVal.Add(i, new FilterValues(ph, pl));
					// Every flag starts false, so the first update that meets a condition adds an
					// entry.
					BearFlags.Add(i,
						          new FilterFlags(false, false, false, false, false, false, false, false, false, false,
									  false, false, false, false, false, false));
					BullFlags.Add(i,
						          new FilterFlags(false, false, false, false, false, false, false, false, false, false,
									  false, false, false, false, false, false));
					AllFlags.Add(i,
									  new FilterFlags(false, false, false, false, false, false, false, false, false, false,
										  false, false, false, false, false, false));
				}
			}
			catch (Exception ex)
			{
				AppLogs.Logs.Write("GetTokens: " + ex);
			}
		}

		//OI GetToken
		private static void GetFutureTokens()
		{
			var dtokens = new List<int>();
			// Gathers derivative tokens across every active market reported by Core.UC.
			for (int i = 0; i < Core.UC.GetActiveMktCount(); i++)
			{
				var t = Symbols.Symbols.FODerivative(Core.UC.GetAciveMktID(i));
				dtokens.AddRange(t);
			}

			// Keeps tokens whose OPType is "XX" and whose FOMonth is 1; the anonymous objects only
			// carry each token alongside the value being tested.
			var tokens =
				from tok in dtokens
				select new {dtok = tok, opt = Symbols.Symbols.OPType(tok)}
					into a
					where a.opt == "XX"
					select new {a, con = Symbols.Symbols.FOMonth(a.dtok)}
						into a
						where a.con == 1
						select a.a.dtok;

			// The list is rebuilt on each call, while OiFlags and AllFlags only gain entries, so
			// tokens from an earlier call keep their flags.
			_tokens = new List<int>();
			_tokens.Clear();
			OiVal.Clear();

			foreach (var i in tokens)
			{
				_tokens.Add(i);
			}

			foreach (var t in _tokens)
			{
				var val = Oi.GetOIChgPer(t);
				// The ContainsKey branch also absorbs a token listed twice by different markets,
				// updating its value instead of throwing.
				if (OiVal.ContainsKey(t))
				{
					OiVal[t] = val;
				}
				else
				{
					OiVal.Add(t, val);
				}
				if (!OiFlags.ContainsKey(t))
				{
					OiFlags.Add(t,
						          new FilterFlags(false, false, false, false, false, false, false, false, false, false, false,
									  false, false, false, false, false));
				}
                if (!AllFlags.ContainsKey(t))
                {
                    AllFlags.Add(t,
                                      new FilterFlags(false, false, false, false, false, false, false, false, false, false, false,
                                          false, false, false, false, false));
                }
			}
		}

		/// <summary>
		/// Recomputes the thresholds of every token in FilVal from the current settings, then
		/// checks its open gap. A setting that is switched off leaves its old threshold, which
		/// ValidateCondition ignores because it tests the same switch.
		/// </summary>
		public static void SetFilterValue()
		{
			if (FilVal == null || FilVal.Count == 0)
				return;
			foreach (var i in FilVal.Keys)
			{
				var fil = FilVal[i];
				var lcp = ExData.EODDatas.GetPDayClose(i);
				if (BURCPDAYCLOSE)
				{
					// Example: a previous close of 200 and BURCPClose 3 give Per 6, so BuRcClose
					// is 206; on the bearish side, BERCPClose 3 gives BeRcClose 194.
					var Per = (lcp * BURCPClose) / 100;
					fil.BuRcClose = lcp + Per;
				}
				if (BERCPDAYCLOSE)
				{
					var Per = (lcp * BERCPClose) / 100;
					fil.BeRcClose = lcp - Per;
				}
				if (BUMA)
				{
					// Example: a 14-day average of 500 with BUMAPrice 3 gives MovAvgHigh 515; BEMA
					// with the same numbers gives MovAvgLow 485.
					var movavg = ExData.LiveScannerData.GetMovingAvg(i, BUMADay);
					var Per = (movavg * BUMAPrice) / 100;
					fil.MovAvgHigh = movavg + Per;
				}
				if (BEMA)
				{
					var movavg = ExData.LiveScannerData.GetMovingAvg(i, BEMADay);
					var Per = (movavg * BEMAPrice) / 100;
					fil.MovAvgLow = movavg - Per;
				}
				if (BURES)
				{
					var ticker = Symbols.Symbols.Ticker(i);
					var series = Symbols.Symbols.Series(i);
					float val = 0;
					int plevel = 0;
					// The period sets the tens digit of the level index and the level below sets
					// the units, so 'W' with "Level 1" gives 22. A period other than D, W or M
					// leaves a base of 0, giving an index that none of ValidateCondition's cases
					// match.
					switch (BURESPeriod)
					{
						case 'D':
							{
								plevel = 10;
								break;
							}
						case 'W':
							{
								plevel = 20;
								break;
							}
						case 'M':
							{
								plevel = 30;
								break;
							}
					}
					// An unmatched level string leaves val at 0 and keeps the previous index; a
					// zero level turns the resistance check off.
					switch (BURESLevel)
					{
						case "Level 3":
							{
								val = ExData.EODDatas.GetRSValues(Symbols.Symbols.MarketID(i), ticker+series, "RL3", BURESPeriod, i, false);
								fil.BuResLevelIndex = plevel+0;
								break;
							}
						case "Level 2":
							{
								val = ExData.EODDatas.GetRSValues(Symbols.Symbols.MarketID(i), ticker+series, "RL2", BURESPeriod, i, false);
								fil.BuResLevelIndex = plevel+1;
								break;
							}
						case "Level 1":
							{
								val = ExData.EODDatas.GetRSValues(Symbols.Symbols.MarketID(i), ticker+series, "RL1", BURESPeriod, i, false);
								fil.BuResLevelIndex = plevel+2;
								break;
							}
						case "Pivot Point":
							{
								val = ExData.EODDatas.GetRSValues(Symbols.Symbols.MarketID(i), ticker+series, "PP", BURESPeriod, i, false);
								fil.BuResLevelIndex = plevel+3;
								break;
							}
					}
					fil.BuReslevel = val;
				}
				// Mirrors the resistance block with support level keys and the BeSup fields, using
				// the same index scheme.
				if (BESUP)
				{
					var ticker = Symbols.Symbols.Ticker(i);
					var series = Symbols.Symbols.Series(i);
					float val = 0;
					int plevel = 0;
					switch (BESUPPeriod)
					{
						case 'D':
							{
								plevel = 10;
								break;
							}
						case 'W':
							{
								plevel = 20;
								break;
							}
						case 'M':
							{
								plevel = 30;
								break;
							}
					}
					switch (BESUPLevel)
					{
						case "Level 3":
							{
								val = ExData.EODDatas.GetRSValues(Symbols.Symbols.MarketID(i), ticker+series, "SL3", BESUPPeriod, i, false);
								fil.BeSupLevelIndex = plevel+0;
								break;
							}
						case "Level 2":
							{
								val = ExData.EODDatas.GetRSValues(Symbols.Symbols.MarketID(i), ticker+series, "SL2", BESUPPeriod, i, false);
								fil.BeSupLevelIndex = plevel+1;
								break;
							}
						case "Level 1":
							{
								val = ExData.EODDatas.GetRSValues(Symbols.Symbols.MarketID(i), ticker+series, "SL1", BESUPPeriod, i, false);
								fil.BeSupLevelIndex = plevel+2;
								break;
							}
						case "Pivot Point":
							{
								val = ExData.EODDatas.GetRSValues(Symbols.Symbols.MarketID(i), ticker+series, "PP", BESUPPeriod, i, false);
								fil.BeSupLevelIndex = plevel+3;
								break;
							}
					}
					fil.BeSuplevel = val;
				}
				// Runs the open-gap check for every token, not only on UpdateOpen events.
				GetOpenGap(i);
			}
		}

		private static void UpdateOpen(object obj)
		{
			lock (Lk1)
			{
				int t;
				// A failed parse leaves t at 0, which the guard rejects along with any series
				// other than "EQ".
				int.TryParse(obj.ToString(), out t);
				if (t <= 0 || Symbols.Symbols.Series(t) != "EQ")
					return;

				GetOpenGap(t);
			}
		}

		private static void GetOpenGap(int t)
		{
			try
			{
				if (!BUOPGAP && !BEOPGAP)
					return;
				// A token that already holds an At Open entry in Bullish (code 1) or Bearish (code
				// 2) is skipped, so each side records one gap per token until MarketOpen clears
				// the lists.
				if (Bullish.FindIndex(item => item.token == t && item.con == 1) >= 0)
					return;
				if (Bearish.FindIndex(item => item.token == t && item.con == 2) >= 0)
					return;
				// double.Parse throws on a non-numeric value, and the empty catch below then skips
				// the token without logging.
				var open = double.Parse(Data.Symbol.Value(t, "SYMBOL_OPEN"));
				if (open <= 0)
					return;
				var pdayclose = ExData.EODDatas.GetPDayClose(t);
				if (pdayclose <= 0)
					return;
				// Example: an open of 105 against a previous close of 100 gives per 5, which meets
				// the default BUGapUp of 0; an open of 98 gives -2, which meets per <= -BEGapDown
				// with BEGapDown 0. A per of exactly 0 passes both tests and goes bullish, because
				// that branch is tried first.
				var per = (open - pdayclose)/pdayclose*100;
				var op = open.ToString("N2");
				var vol = double.Parse(Data.Symbol.Value(t, "SYMBOL_TOTVOL"));
				// The Tab flags also gate recording. A gap seen while its tab is off stores no
				// entry, so it is tried again on the next call.
				if (per >= BUGapUp && TabBullish && BUOPGAP)
				{
					Bullish.Add(new TrendData(t, op, per.ToString("N2"), vol, "At Open", 1 , 0,per,"0"));
					AllTrend.Add(new TrendData(t, op, per.ToString("N2"), vol, "At Open", 1, 0, per, "0"));
					CreateUniList(t, 1, "At Open", 0);
				}
				else if (per <= -BEGapDown && TabBearish && BEOPGAP)
				{
					Bearish.Add(new TrendData(t, op, per.ToString("N2"), vol, "At Open", 2, 0,per,"0"));
					AllTrend.Add(new TrendData(t, op, per.ToString("N2"), vol, "At Open", 2, 0, per, "0"));
					CreateUniList(t, 2, "At Open", 1);

				}
			}
			catch
			{
			}
		}

		private static void UpdateSTS(object obj)
		{
			lock (Lk1)
			{
				int t;
				// Uses the same parsing and "EQ" filter as UpdateOpen, then runs every price
				// condition for the token.
				int.TryParse(obj.ToString(), out t);
				if (t <= 0 || Symbols.Symbols.Series(t) != "EQ")
					return;
				ValidateCondition(t);
            }
		}

		private static void UpdateOi(object obj)
		{
            // All handlers share one lock, so calls of every event are serialized with each
            // other.
            lock (Lk1)
			{
				int t;
				int.TryParse(obj.ToString(), out t);
				if (t <= 0)
					return;
				// Equity tokens are left to UpdateSTS; only other series reach the open-interest
				// check.
				if (Symbols.Symbols.Series(t) == "EQ")
                    return;

				OiValidateCondition(t);
			}
		}

		/// <summary>
		/// Type 0 writes to UniToksBullish, 1 to UniToksBearish and any other value to
		/// UniToksOthers. A new token gets the fresh map with one entry; for a known token the
		/// entry for val is added or overwritten, so if category 3 fires at 10:01 and again at
		/// 10:30, the map holds 10:30 for 3.
		/// </summary>
		private static void CreateUniList(int t, int val , string dt , int type)
		{
            Dictionary<int,string> fl = new Dictionary<int, string>(); 
            switch (type)
			{
				case 0 :
					if (!UniToksBullish.ContainsKey(t))
					{
						if (!fl.ContainsKey(val))
							fl.Add(val, dt);
						UniToksBullish.Add(t, fl);
						break;
					}
					fl = UniToksBullish[t];
					if (!fl.ContainsKey(val))
						fl.Add(val,dt);
					else
						fl[val] = dt;
					break;

				case 1:
					if (!UniToksBearish.ContainsKey(t))
					{
						if (!fl.ContainsKey(val))
							fl.Add(val, dt);
						UniToksBearish.Add(t, fl);
						break;
					}
					fl = UniToksBearish[t];
					if (!fl.ContainsKey(val))
						fl.Add(val, dt);
					else
						fl[val] = dt;
					break;
				default:

					if (!UniToksOthers.ContainsKey(t))
					{
						if (!fl.ContainsKey(val))
							fl.Add(val, dt);
						UniToksOthers.Add(t, fl);
						break;
					}
					fl = UniToksOthers[t];
					if (!fl.ContainsKey(val))
						fl.Add(val, dt);
					else
						fl[val] = dt;
					break;
			}
		}

		/// <summary>
		/// Compares the last traded price with each enabled threshold in FilVal and adds an entry
		/// the moment a condition turns true. The flags make this edge-triggered: with a high of
		/// 100, prices 101, 102, 99, 101 add entries only at the first and last tick, since 99
		/// resets the flag.
		/// </summary>
		private static void ValidateCondition(int t)
		{
			try
			{
				if ((FilVal == null) || !FilVal.ContainsKey(t))
					return;
				var fil = FilVal[t];
				// The assignments through the BullFlags and BearFlags indexers compile only for a
				// reference type, so bftr and beftr are the same objects and see those updates.
				var bftr = BullFlags[t];
				var beftr = BearFlags[t];
				var sLpr = Data.Symbol.Value(t, "SYMBOL_TPRICE");
				double lpr;
				double.TryParse(sLpr, out lpr);
				// A missing or unparsable price parses to 0 and stops all checks for this update;
				// volume, average and open fall back to 0 in the same way.
				if (Math.Abs(lpr - 0) < Double.Epsilon)
					return;
				var schg = Data.Symbol.Value(t, "SYMBOL_CHANGEPC");
				double vl;
				double.TryParse(Data.Symbol.Value(t, "SYMBOL_TOTVOL"), out vl);
				var sttm = Data.Symbol.Value(t, "SYMBOL_TIME");
				double vwap;
				double.TryParse(Data.Symbol.Value(t, "SYMBOL_AVG"), out vwap);
				double op;
				double.TryParse(Data.Symbol.Value(t, "SYMBOL_OPEN"), out op);
				if (fil.BuPDayHigh > 0 && lpr > fil.BuPDayHigh && BURCPDAYHIGH)
				{
					if (!bftr.TraAbovePdHigh)
					{
						Bullish.Add(new TrendData(t, sLpr, schg, vl, sttm, 3, 0,0,"_"));
						AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 3, 0, 0, "_"));
						BullFlags[t].TraAbovePdHigh = true;
						CreateUniList(t,3,sttm,0);
					}
				}
				else
					BullFlags[t].TraAbovePdHigh = false;
				if (fil.BePdayLow > 0 && lpr < fil.BePdayLow && BERCPDAYLOW)
				{
					if (!beftr.TraBelowPdHigh)
					{
						Bearish.Add(new TrendData(t, sLpr, schg, vl, sttm, 4, 0,0,"_"));
						AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 4, 0, 0, "_"));
						BearFlags[t].TraBelowPdHigh = true;
						CreateUniList(t, 4, sttm, 1);

					}
				}
				else
					BearFlags[t].TraBelowPdHigh = false;
				if (fil.BuRcClose > 0 && lpr > fil.BuRcClose && BURCPDAYCLOSE)
				{
					if (!bftr.BullAbovePdClose)
					{
						var pclose = ExData.EODDatas.GetPDayClose(t);
						// Example: a previous close of 200 and a price of 207 give per 3.5, which
						// is stored with the entry.
						var per = (((lpr - pclose) / pclose) * 100);
						Bullish.Add(new TrendData(t, sLpr, schg, vl, sttm, 5, 0,per,"_"));
						AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 5, 0, per, "_"));
						BullFlags[t].BullAbovePdClose = true;
						CreateUniList(t, 5, sttm, 0);
					}
				}
				else
					BullFlags[t].BullAbovePdClose = false;
				if (fil.BeRcClose > 0 && lpr < fil.BeRcClose && BERCPDAYCLOSE)
				{
					if (!beftr.BearBelowPdClose)
					{
						var pclose = ExData.EODDatas.GetPDayClose(t);
						var per = (((lpr - pclose) / pclose) * 100);
						Bearish.Add(new TrendData(t, sLpr, schg, vl, sttm, 6, 0,per,"_"));
						AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 6, 0, per, "_"));
						BearFlags[t].BearBelowPdClose = true;
						CreateUniList(t, 6, sttm, 1);
					}
				}
				else
					BearFlags[t].BearBelowPdClose = false;
				if (fil.MovAvgHigh > 0 && lpr > fil.MovAvgHigh && BUMA)
				{
					if (!bftr.TraAboveDma)
					{
						var movavg = ExData.LiveScannerData.GetMovingAvg(t, BUMADay);
						// The percentage is recomputed from a fresh average: an average of 500 and
						// a price of 520 give 4, which passes BUMAPrice 3. If the test fails, the
						// flag stays false and the next update tries again.
						var per = (((lpr - movavg)/movavg)*100);
						if (per > BUMAPrice)
						{
							Bullish.Add(new TrendData(t, sLpr, schg, vl, sttm, 7, BUMADay,per,"_"));
							AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 7, BUMADay,per,"_"));
							BullFlags[t].TraAboveDma = true;
							CreateUniList(t, 7, sttm, 0);
						}
					}
				}
				else
					BullFlags[t].TraAboveDma = false;
				if (fil.MovAvgLow > 0 && lpr < fil.MovAvgLow && BEMA)
				{
					if (!beftr.TraBelowDma)
					{
						var movavg = ExData.LiveScannerData.GetMovingAvg(t, BEMADay);
						// A price below MovAvgLow gives a negative per, for example 480 against an
						// average of 500 gives -4, which is below a BEMAPrice of 3.
						var per = (((lpr - movavg) / movavg) * 100);
						if (per < BEMAPrice)
						{
							Bearish.Add(new TrendData(t, sLpr, schg, vl, sttm, 8, BEMADay, per , "_"));
							AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 8, BEMADay, per, "_"));
							BearFlags[t].TraBelowDma = true;
							CreateUniList(t, 8, sttm, 1);
						}
						
					}
				}
				else
					BearFlags[t].TraBelowDma = false;
				if (fil.BuReslevel > 0 && lpr > fil.BuReslevel && BURES)
				{
					// The tens digit of the index picks the D, W or M flag and category code; all
					// four levels of one period share a flag.
					switch (fil.BuResLevelIndex)
					{
						case 10:
						case 11:
						case 12:
						case 13:
							{
								if (!bftr.BullBrl2D)
								{
									Bullish.Add(new TrendData(t, sLpr, schg, vl, sttm, 9, fil.BuResLevelIndex, 0,"_"));
									AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 9, fil.BuResLevelIndex, 0, "_"));
									BullFlags[t].BullBrl2D = true;
									CreateUniList(t, 9, sttm, 0);
								}
								break;
							}
						case 20:
						case 21:
						case 22:
						case 23:
							{
								if (!bftr.BullBrl2W)
								{
									Bullish.Add(new TrendData(t, sLpr, schg, vl, sttm, 15, fil.BuResLevelIndex, 0,"_"));
									AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 15, fil.BuResLevelIndex, 0, "_"));
									BullFlags[t].BullBrl2W = true;
									CreateUniList(t, 15, sttm, 0);
								}
								break;
							}
						case 30:
						case 31:
						case 32:
						case 33:
							{
								if (!bftr.BullBrl2M)
								{
									Bullish.Add(new TrendData(t, sLpr, schg, vl, sttm, 17, fil.BuResLevelIndex, 0,"_"));
									AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 17, fil.BuResLevelIndex, 0, "_"));
									BullFlags[t].BullBrl2M = true;
									CreateUniList(t, 17, sttm, 0);
								}
								break;
							}
					}
				}
				else
				{
					// Once the price is back at or below the level, all three period flags reset
					// together.
					BullFlags[t].BullBrl2D = false;
					BullFlags[t].BullBrl2W = false;
					BullFlags[t].BullBrl2M = false;
				}
				if (fil.BeSuplevel > 0 && lpr < fil.BeSuplevel && BESUP)
				{
					switch (fil.BeSupLevelIndex)
					{
						case 10:
						case 11:
						case 12:
						case 13:
							{
								if (!beftr.BearBsl2D)
								{
									Bearish.Add(new TrendData(t, sLpr, schg, vl, sttm, 10, fil.BeSupLevelIndex, 0,"_"));
									AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 10, fil.BeSupLevelIndex, 0, "_"));
									BearFlags[t].BearBsl2D = true;
									CreateUniList(t, 10, sttm, 1);
								}
								break;
							}
						case 20:
						case 21:
						case 22:
						case 23:
							{
								if (!beftr.BearBsl2W)
								{
									Bearish.Add(new TrendData(t, sLpr, schg, vl, sttm, 16, fil.BeSupLevelIndex, 0,"_"));
									AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 16, fil.BeSupLevelIndex, 0, "_"));
									BearFlags[t].BearBsl2W = true;
									CreateUniList(t, 16, sttm, 1);
								}
								break;
							}
						case 30:
						case 31:
						case 32:
						case 33:
							{
								if (!beftr.BearBsl2M)
								{
									Bearish.Add(new TrendData(t, sLpr, schg, vl, sttm, 18, fil.BeSupLevelIndex, 0,"_"));
									AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 18, fil.BeSupLevelIndex, 0, "_"));
									BearFlags[t].BearBsl2M = true;
									CreateUniList(t, 18, sttm, 1);
								}
								break;
							}
					}
				}
				else
				{
					BearFlags[t].BearBsl2D = false;
					BearFlags[t].BearBsl2W = false;
					BearFlags[t].BearBsl2M = false;
				}

				// This check uses no FilVal threshold: the price must exceed both the SYMBOL_AVG
				// value and the open, and a value left at 0 by a failed parse makes its half of
				// the test pass for any positive price.
				if (BUALOAVG && lpr > vwap && lpr > op)
				{
					if (!bftr.BULALOAVGP)
					{
						Bullish.Add(new TrendData(t, sLpr, schg, vl, sttm, 13, 0, 0,"_"));
						AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 13, 0, 0, "_"));
						BullFlags[t].BULALOAVGP = true;
						CreateUniList(t, 13, sttm, 0);
					}
				}
				else
					BullFlags[t].BULALOAVGP = false;
				if (BEBLOAVG && lpr < vwap && lpr < op)
				{
					if (!beftr.BERBLOANGP)
					{
						Bearish.Add(new TrendData(t, sLpr, schg, vl, sttm, 14, 0, 0,"_"));
						AllTrend.Add(new TrendData(t, sLpr, schg, vl, sttm, 14, 0, 0, "_"));
						BearFlags[t].BERBLOANGP = true;
						CreateUniList(t, 14, sttm, 1);
					}
				}
				else
					BearFlags[t].BERBLOANGP = false;

			}
			catch (Exception ex)
			{
				AppLogs.Logs.Write(ex);
			}
		}

		private static void OiValidateCondition(int t)
		{
			var sper = "-";
			double per =0;
			// per stays 0 for tokens outside _tokens, and a change of exactly 0 skips the whole
			// check, so such tokens never reach OiFlags, whose entries exist only for _tokens.
			if (_tokens.Contains(t))
			{
				per = Oi.GetOIChgPer(t);
				sper = per.ToString("N2");
			}
			if(Math.Abs(per - 0) > Double.Epsilon)
			{
				var i = t;
				var sLpr = Data.Symbol.Value(i, "SYMBOL_TPRICE");
				double lpr;
				double.TryParse(sLpr, out lpr);
				if (Math.Abs(lpr - 0) < Double.Epsilon)
					return;
				var schg = Data.Symbol.Value(i, "SYMBOL_CHANGEPC");
				double vl;
				double.TryParse(Data.Symbol.Value(i, "SYMBOL_TOTVOL"), out vl);
				var sttm = Data.Symbol.Value(i, "SYMBOL_TIME");
				var oiTk = OiFlags[i];
				// The upper test is inclusive and the lower one strict: with the defaults 10 and
				// -10, a change of 10 adds an entry but -10 does not. The text in sper, such as
				// "12.50", is stored on the entry.
				if (per >= OTOIUp)
				{
					if (!oiTk.OiAbove)
					{
						Others.Add(new TrendData(i, sLpr, schg, vl, sttm, 11, 0, 0, sper));
						AllTrend.Add(new TrendData(i, sLpr, schg, vl, sttm, 11, 0, 0, sper));
						OiFlags[i].OiAbove = true;
						CreateUniList(i, 11, sttm, 2);
					}
				}
				else
					OiFlags[i].OiAbove = false;
				if (per < OTOIDown)
				{
					if (!oiTk.OiBelow)
					{
						Others.Add(new TrendData(i, sLpr, schg, vl, sttm, 12, 0, 0, sper));
						AllTrend.Add(new TrendData(i, sLpr, schg, vl, sttm, 12, 0, 0, sper));
						OiFlags[i].OiBelow = true;
						CreateUniList(i, 12, sttm, 2);
					}
				}
				else
					OiFlags[i].OiBelow = false;
			}
		}

		/// <summary>
		/// An index outside 0..Count-1 returns null instead of throwing; the other Get*Data methods
		/// follow the same rule.
		/// </summary>
		public static TrendData GetOIData(int i)
		{
			if (i < 0 || i > (Others.Count - 1))
				return null;
			return Others[i];
		}

		public static int GetOICount()
		{
			return Others.Count;
		}

		public static TrendData GetBullishData(int i)
		{
			if (i < 0 || i > (Bullish.Count - 1))
				return null;
			return Bullish[i];
		}

		public static int GetBullishCount()
		{
			return Bullish.Count;
		}

		public static TrendData GetBearishData(int i)
		{
			if (i < 0 || i > (Bearish.Count - 1))
				return null;
			return Bearish[i];
		}

		public static TrendData GetAllTrendData(int i)
		{
			if (i < 0 || i > (AllTrend.Count - 1))
				return null;
			return AllTrend[i];

		}
		public static int GetBearishCount()
		{
			return Bearish.Count;
		}

		public static int GetAllTrendCount()
		{
			return AllTrend.Count;
		}

		public static void Saveinfo()
		{
			// Writes the 47 settings as one comma-joined string in exactly the order Getvalues
			// reads them. Bools are written as True or False, which Convert.ToBoolean reads back,
			// and TabAll is not included.
			Core.Store.Insert("Trendprocess", Hide + "," + BUOPGAP + "," + BURCPDAYHIGH + "," + BURCPDAYCLOSE + "," +
					  BUMA + "," + BURES + "," + BEOPGAP + "," + BERCPDAYLOW + "," + BERCPDAYCLOSE + "," + BEMA + "," + BESUP + "," +
					  tsfqty + "," + tsfval + "," + BUSelWL + "," + BESelWL + "," + BUSelInd + "," + 
					  BESelInd + "," + BUMADay + "," + BEMADay +","+ BUGapUp + "," + BEGapDown + "," + BURCPClose + "," +
					  BERCPClose + "," + BUMAPrice + "," +BEMAPrice+ "," +
					  Tsqty + "," + Tsval + "," + TabBullish + "," + TabBearish + "," +
					  Tsexg + "," + Tsindices + "," + OTSelWL + "," + OTSelInd + "," +
					  OTOIUp + "," + OTOIDown + "," + TabOthers + "," + OTOIHigh + "," + OTOILow + "," +
					  BUALOAVG+","+BEBLOAVG+","+BURESLevel+","+BESUPLevel+","+BURESPeriod+","+BESUPPeriod + "," +BUSelIndname+ "," 
					  + BESelIndName + "," + OTSelIndName);
		}
	}
}
