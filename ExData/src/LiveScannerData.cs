/*
 * Reads each active market's compressed scanner file and EPS list from the shared data folder into
 * static tables, then serves per-symbol statistics through static getters. LoadData must run
 * first, and until it does every getter returns its fallback. For each market it checks the file's
 * first line against the server's last trade date. It then parses comma-separated rows into
 * records keyed by token, or by name for indices, computes circuit limits for token rows, and
 * merges EPS values into the token table. Rows are added only for keys not yet present, so the
 * first row for a key wins, while EPS values overwrite.
 */
using Core;
using AppLogs;
using Symbols;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using X.Pack;

using Data;


namespace ExData
{
	/// <summary>
	/// Holds one symbol's scanner record. Most statistics are kept as the trimmed text read from
	/// the file, the moving averages and volumes are parsed numbers, and the circuit limits and EPS
	/// are filled in after construction.
	/// </summary>
	public class LSDataStructute
	{
		public string fdhigh = "";
		public string fdlow = "";
		public string omhigh = "";
		public string omlow = "";
		public string tmhigh = "";
		public string tmlow = "";
		public string twhigh = "";
		public string twlow = "";
		public string oyhigh = "";
		public string oylow = "";
		public string oyhdate = "";
		public string oyldate = "";
		public string annualret = "";
		public string yeartoret = "";
		public string priceband = "";
		public string weekchange = "";
		public string volatility = "";
		public string peratio = "";
		public string athigh = "";
		public string atlow = "";
		public string athighdate = "";
		public string atlowdate = "";

		public double movAvg14 = 0.0;
		public double movAvg50 = 0.0;
		public double movAvg100 = 0.0;
		public double movAvg200 = 0.0;
		public double epsVal = 0.0;
		public string epsyrQtr = "";
		public double upcval = 0.0;
		public double lpcval = 0.0;

		public int avgdailyvol5 = 0;
		public int avgdailyvol21 = 0;
		public string day5ret = "";
		public string mon1ret = "";

		public string newlow = "";
		public string newhigh = "";

		/// <summary>
		/// The parameter order differs from the file's column order: LoadData passes columns 29 and
		/// 30 as tmh and tml, and always passes empty strings for nlow and nhigh. The avg30
		/// argument is stored in avgdailyvol21.
		/// </summary>
		public LSDataStructute(string fdh, string fdl, string twh, string twl, string omh, string oml, string tmh, string tml, string oyh, string oyl, string oyhd, string oyld, string annret, string yetoret, string pb, string wc, string vol, string per, string ath, string atl, string athdate, string atldate, double ma14, double ma50, double ma100, double ma200,int avg5,int avg30,string d5ret,string m1ret, string nlow, string nhigh)
		{
			fdhigh = fdh;
			fdlow = fdl;
			twhigh = twh;
			twlow = twl;
			omhigh = omh;
			omlow = oml;
			tmhigh = tmh;
			tmlow = tml;
			oyhigh = oyh;
			oylow = oyl;
			oyhdate = oyhd;
			oyldate = oyld;
			annualret = annret;
			yeartoret = yetoret;
			priceband = pb;
			weekchange = wc;
			volatility = vol;
			peratio = per;
			athigh = ath;
			atlow = atl;
			athighdate = athdate;
			atlowdate = atldate;

			movAvg14 = ma14;
			movAvg50 = ma50;
			movAvg100 = ma100;
			movAvg200 = ma200;

			avgdailyvol5 = avg5;
			avgdailyvol21 = avg30;

			day5ret = d5ret;
			mon1ret = m1ret;
			
			newlow = nlow;
			newhigh = nhigh;
		}


		/// <summary>
		/// Builds an EPS-only record for a token that appears in the EPS list but not in the
		/// scanner rows. Its string fields stay empty and its numbers stay 0, so token getters
		/// return "" for it rather than their "-" or "0.00" fallbacks.
		/// </summary>
		public LSDataStructute(double eps,string epsQ)
		{
			epsVal = eps;
			epsyrQtr = epsQ;

		}

		/// <summary>
		/// Builds a record that carries only the upper and lower circuit values, with every other
		/// field at its default.
		/// </summary>
		public LSDataStructute(double upc,double lpc)
		{
			upcval = upc;
			lpcval = lpc;
		}
	}
	public class LiveScannerData
	{
		/// <summary>
		/// The path ends with a backslash, so file names are formed by appending the market id
		/// directly.
		/// </summary>
		static readonly string Path;
		/// <summary>
		/// Non-index rows and EPS entries are keyed here by instrument token. LSdataind is keyed by
		/// index name, and ULCircuit gets its own record holding each token's two circuit limits.
		/// </summary>
		private static readonly Dictionary<int, LSDataStructute> LSdata = new Dictionary<int, LSDataStructute>();
		private static readonly Dictionary<string, LSDataStructute> LSdataind = new Dictionary<string, LSDataStructute>();
		private static readonly Dictionary<int, LSDataStructute> ULCircuit = new Dictionary<int, LSDataStructute>();

		static LiveScannerData()
		{
			// Runs once, before the first use of the class, so LoginManager.AllUsersPath must
			// already be set at that point.
			Path = LoginManager.AllUsersPath + "\\Data\\";

		}

		public static void LoadData()
		{

			try
			{

                
                List<string> Idxlist = new List<string>();
                // A null index list stops the whole load unless the session is MCX-only. In that
                // case loading goes on with an empty list, so no row is treated as an index.
                string[] mdxs = SIMap.Indices();
                if (mdxs == null)
                {
                    if (LoginManager.MCXonlySubscribe == true) { }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    Idxlist = mdxs.ToList();
                }

				// The active market count is read again on each pass of the loop.
				for (int i = 0; i < UC.GetActiveMktCount(); i++)
				{
					int midID = UC.GetAciveMktID(i);
					string name = UC.GetMarketName(midID);

					// For market 1, for example, this reads Path followed by "1.LSData.txt".
					string lsFile = Path + midID + ".LSData.txt";

					if (File.Exists(lsFile))
					{
						// The whole file is decompressed into one string before parsing. A missing
						// or empty file skips the market, including its EPS list.
						string l = Compression.Decompress(File.ReadAllBytes(lsFile));
						if (!string.IsNullOrEmpty(l))
						{
							using (StringReader sr = new StringReader(l))
							{

								//this is to check the date of Live Scanner with date of VT file

								Dictionary<int, DateTime> LTDateFromServer = LoginManager.LTDateFromServer;
								// A market is skipped entirely, EPS included, unless the server's
								// last trade date for it is known.
								if (LTDateFromServer ==null || !LTDateFromServer.ContainsKey(midID))
								{
									Logs.Write(new Exception(), "Either LTD of Mid(" + midID + ") not in VT file");
									continue;
								}
								
								string expStr = (LTDateFromServer[midID]).ToString("yyyyMMdd");
								// The first line of the scanner file must equal the server last
								// trade date as yyyyMMdd; otherwise the whole market is skipped.
								// An empty file body (null first line) falls through to the
								// parsing step.
								string actstr = sr.ReadLine();
								if (actstr != null)
								{
									string actticksDate = (actstr).Trim();
									// The server date formatted as yyyyMMdd is never empty, so in
									// practice this branch catches a first line that is blank or
									// only whitespace. Such a market is skipped.
									if (string.IsNullOrEmpty(expStr) || string.IsNullOrEmpty(actticksDate))
									{

										try
										{
											Logs.Write(name + " : Date Mismatch for LTD:" + expStr + " , Live Scanner Date:" + actticksDate);
										}
										catch
										{
											Logs.Write("Either LTD not in VT file of LTD not in Live Scanner file");
										}
										
										continue;
									}
									else
									{
										if(expStr != actticksDate)
										{
											Logs.Write(name + "  : Date Mismatch for LTD:" + expStr + " , Live Scanner Date:" + actticksDate);
											continue;
										}
									}
								}
							



								// The reader is already past the date line, so only data rows are
								// split here. Splitting on '\n' alone leaves a trailing '\r' on
								// each row's last column, which Trim removes. A trailing empty
								// line yields one column and is dropped by the length check.
								foreach (string s in sr.ReadToEnd().Split('\n'))
								{
									string[] sarr = s.Split(',');
									// Rows need at least 31 columns. Columns 29 and 30 feed the
									// three-month high and low, and columns 21 to 26 hold the
									// moving averages and volumes.
									if (sarr.Length >= 31)
									{
										string Symbol = sarr[0].Trim();
										// GetToken returns 0 for an unknown symbol. Such a row is
										// still stored if it names an index, but it is dropped
										// otherwise.
										int token = GetToken(midID, Symbol);
										// For futures symbols, the token comes from the script
										// lookup rather than the equity series lookup.
										if (Symbol.EndsWith("FUT"))
										{
											// A symbol ending in FUT takes its token from this
											// lookup even when the equity lookup above found one.
											token = Symbols.Symbols.scriptoken(Symbol);
											
										}

										double movAvg14 = 0.0;
										double movAvg50 = 0.0;
										double movAvg100 = 0.0;
										double movAvg200 = 0.0;

										// A failed TryParse sets its output to 0, so a blank or
										// non-numeric average or volume is stored as 0.
										double.TryParse(sarr[21].Trim(), out movAvg14);
										double.TryParse(sarr[22].Trim(), out movAvg50);
										double.TryParse(sarr[23].Trim(), out movAvg100);
										double.TryParse(sarr[24].Trim(), out movAvg200);

										int avgdailyvol5 = 0;
										int avgdailyvol21 = 0;
										
										int.TryParse(sarr[25].Trim(), out avgdailyvol5);
										int.TryParse(sarr[26].Trim(), out avgdailyvol21);

										// Index rows are keyed by name, and the price-band circuit
										// is not computed for them.
										if (Idxlist.Contains(Symbol))
										{
											// A repeated index name keeps the values from its
											// first row.
											if (!LSdataind.ContainsKey(Symbol))
												LSdataind.Add(Symbol, new LSDataStructute(sarr[1].Trim(), sarr[2].Trim(), sarr[3].Trim(), sarr[4].Trim(), sarr[5].Trim(), sarr[6].Trim(), sarr[29].Trim(), sarr[30].Trim(), sarr[7].Trim(), sarr[8].Trim(), sarr[9].Trim(), sarr[10].Trim(), sarr[11].Trim(), sarr[12].Trim(), sarr[13].Trim(), sarr[14].Trim(), sarr[15].Trim(),sarr[16].Trim(),sarr[17].Trim(),sarr[18].Trim(),sarr[19].Trim(),sarr[20].Trim(), movAvg14,movAvg50,movAvg100,movAvg200,avgdailyvol5,avgdailyvol21,sarr[27].Trim(),sarr[28].Trim(),"",""));
										}
										else if (token > 0 && !LSdata.ContainsKey(token))
										{
											// Unlike the index branch, columns 11 to 20 are stored
											// here without trimming.
											LSdata.Add(token, new LSDataStructute(sarr[1].Trim(), sarr[2].Trim(), sarr[3].Trim(), sarr[4].Trim(), sarr[5].Trim(), sarr[6].Trim(), sarr[29].Trim(), sarr[30].Trim(), sarr[7].Trim(), sarr[8].Trim(), sarr[9].Trim(), sarr[10].Trim(), sarr[11], sarr[12], sarr[13], sarr[14], sarr[15], sarr[16],sarr[17], sarr[18],sarr[19],sarr[20], movAvg14, movAvg50, movAvg100, movAvg200,avgdailyvol5,avgdailyvol21,sarr[27].Trim(),sarr[28].Trim(),"",""));


											// Circuit limits come from the previous day's close
											// and the price-band percentage in column 13.
											double UppCircuit = UppLowCircuit(token,sarr[13],true);
											// The untrimmed band column still parses, because
											// int.TryParse accepts surrounding whitespace. A
											// fractional band such as "2.5" fails to parse,
											// though, and gives both limits as 0.
											double LowCircuit = UppLowCircuit(token,sarr[13],false);

											if (LSdata.ContainsKey(token))
											{
												LSdata[token].upcval = UppCircuit;
												LSdata[token].lpcval = LowCircuit;
											}
											else
											{
												// This branch is never reached, because the token
												// was added just above.
												LSdata.Add(token, new LSDataStructute(UppCircuit, UppCircuit));
											}
											
											// Add throws on a duplicate token; the LSdata check
											// above keeps this from happening within a single
											// load.
											ULCircuit.Add(token, new LSDataStructute(UppCircuit, LowCircuit));
										}

									}
								}

								// A missing EPS file throws and aborts loading for all remaining
								// markets. This is also reached with the file name built from Path
								// rather than the reader's stream.
								string epsString = Compression.Decompress(File.ReadAllBytes(Path + midID + ".EPSList.txt"));
								// An EPS file that decompresses to blank text ends the work for
								// this market, since the EPS step is the last step in the loop.
								if (epsString.Trim() == "") continue;
								using (StringReader srEps = new StringReader(epsString))
								{
									string line;
									while ((line = srEps.ReadLine()) != null)
									{
										// ReadLine has already removed the line break, so no '\r'
										// reaches the fields. The symbol in field 0 is looked up
										// as written, without trimming.
										string[] sarr = line.Split('\t');
										// EPS lines are "symbol<TAB>eps<TAB>period". Tokens that
										// are unknown, and lines with fewer than three fields, are
										// ignored.
										int token = GetToken(midID, sarr[0]);

										// GetToken returns 0 for an unknown or empty symbol.
										if (token == 0) continue;

										if (sarr.Length >= 3)
										{
											double eps = 0.0;
											// An EPS that cannot be parsed is stored as 0, which
											// GetPERatio and GetEPSValue then show as "-" and
											// "0.00".
											double.TryParse(sarr[1], out eps);
											string epsQuatr = sarr[2];

											if (LSdata.ContainsKey(token))
											{
												LSdata[token].epsVal = eps;
												LSdata[token].epsyrQtr = epsQuatr;
											}
											else
											{
												// The token is not in the scanner data, so the EPS
												// value gets a record of its own.
												LSdata.Add(token, new LSDataStructute(eps, epsQuatr));
											}
										}
									
									
									}
								}

							}
						}

					}
				}
			}
			catch (Exception ex)
			{
				// Any exception ends the whole load. Markets already processed keep their data,
				// and the remaining markets get none.
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// The band is pb percent of the previous close, truncated to paise and moved onto a 0.05
		/// tick: downward for the upper limit and upward for the lower limit. Example: close 101,
		/// pb 5 gives upper 106.05 and lower 95.95. A missing or zero band gives 0.
		/// </summary>
		private static double UppLowCircuit(int painttok, string priceband,bool isUpperCircuit )
		{
			// A band that fails to parse leaves pb at 0, which gives 0 for both limits.
			int pb;
			int.TryParse(priceband, out pb);
			double val = 0.0;
			if (pb == 0)
			{
				val = 0.0;
			}
			else
			{
				// A previous close of 0 gives 0 for both limits. Zero formats as ".00", which
				// counts as already on the tick.
				double close = EODDatas.GetPDayClose(painttok);
				if(isUpperCircuit)
				{
					// Example: close 111 with pb 2 adds 2.22, giving 113.22. After truncation the
					// last digit is 2, so roughly 0.02 is taken off, leaving about 113.20.
					val =close +  close* pb/100;
					val = Math.Truncate(val * 100) / 100;
					// The "###.00" format always shows two decimals, and a value is left as it is
					// only when its final digit is 0 or 5.
					if(val.ToString("###.00").EndsWith("5") || val.ToString("###.00").EndsWith("0"))
					{
						val = val;
					}
					else
					{
						// 0.05f is a float, so the remainder carries float rounding error and the
						// result may be off by a tiny fraction.
						double addValue = val % 0.05f;
						val = val - addValue;
					}
				}
				else
				{
					// Example: close 111 with pb 2 gives 108.78. The remainder of about 0.03 is
					// replaced by a full 0.05 step, giving about 108.80, so the lower limit moves
					// up to the next tick.
					val = close - close * pb / 100;
					val = Math.Truncate(val * 100) / 100;
					if (val.ToString("###.00").EndsWith("5") || val.ToString("###.00").EndsWith("0"))
					{
						val = val;
					}
					else
					{
						double addValue = val % 0.05f;
						val = 0.05f - addValue + val;
					}
				}

			}
			
			return val;

		}

		/// <summary>
		/// Equity series are tried in order and the first positive token wins; markets 2 and 3 only
		/// try EQ.
		/// </summary>
		private static int GetToken(int mid, string p)
		{

			// The equity series are tried in this order for most markets.
			string[] arr = new string[] { "EQ", "BE", "BZ", "SO", "SM", "ST" };
			if (mid == 2 || mid == 3) arr = new string[] { "EQ" };

			int tok = 0;
			foreach (string st in arr)
			{
				// The lookup runs even for an empty symbol, but the check below discards that
				// result.
				tok = Symbols.Symbols.Token(mid, p, st);
				if (tok > 0) break;
			}

			// When no series gives a positive token, the value from the last lookup is returned as
			// it is.
			if (!string.IsNullOrEmpty(p))
				return tok;

			return 0;
		}

		/// <summary>
		/// Returns 0 both for an unknown token and for a token whose band was missing or zero.
		/// </summary>
		public static double GetUpperBand(int t)
		{
			if (LSdata.ContainsKey(t)) return LSdata[t].upcval;
			return 0.0;
		}

		public static double GetLowerBand(int t)
		{
			if (LSdata.ContainsKey(t)) return LSdata[t].lpcval;
			return 0.0;
		}

		/// <summary>
		/// Returns the band text exactly as read from column 13.
		/// </summary>
		public static string GetPriceBand(int t)
		{
			if (LSdata.ContainsKey(t)) return LSdata[t].priceband;
			return "";
		}

		public static string GetVolatility(int t)
		{
			if (LSdata.ContainsKey(t)) return LSdata[t].volatility;
			return "";
		}

		public static string GetVolatility(string t)
		{
			if (LSdataind.ContainsKey(t)) return LSdataind[t].volatility;
			return "";
		}


		/// <summary>
		/// Token lookups of period highs and lows fall back to "-". Index lookups of the same
		/// fields use the index table and the same "-" fallback.
		/// </summary>
		public static string Get5DaysHigh(int t)
		{
			if (LSdata.ContainsKey(t)) return LSdata[t].fdhigh;
			return "-";
		}

		public static string Getidx5DaysHigh(string idxname)
		{
			if (LSdataind.ContainsKey(idxname)) return LSdataind[idxname].fdhigh;
			return "-";
		}
		public static string Getidx5DaysLow(string idxname)
		{
			if (LSdataind.ContainsKey(idxname)) return LSdataind[idxname].fdlow;
			return "-";
		}

		public static string Get5DaysLow(int t)
		{
			if (LSdata.ContainsKey(t)) return LSdata[t].fdlow;
			return "-";
		}


		public static string Get1MonthHigh(int t)
		{
			if (LSdata.ContainsKey(t)) return LSdata[t].omhigh;
			return "-";
		}

		public static string Getidx1MonthHigh(string idxname)
		{
			if (LSdataind.ContainsKey(idxname)) return LSdataind[idxname].omhigh;
			return "-";
		}
		public static string Getidx1MonthLow(string idxname)
		{
			if (LSdataind.ContainsKey(idxname)) return LSdataind[idxname].omlow;
			return "-";
		}

		public static string Get1MonthLow(int t)
		{
			if (LSdata.ContainsKey(t)) return LSdata[t].omlow;
			return "-";
		}

		public static string GetW52High(int t)
		{
			if (LSdata.ContainsKey(t)) return LSdata[t].oyhigh;
			return "-";
		}

		/// <summary>
		/// Index lookups fall back to "0.0", while token lookups fall back to "-".
		/// </summary>
		public static string GetW52High(string t)
		{
			if (LSdataind.ContainsKey(t)) return LSdataind[t].oyhigh;
			return "0.0";
		}

		public static string GetW52Low(int t)
		{
			if (LSdata.ContainsKey(t)) return LSdata[t].oylow;
			return "-";
		}

		public static string GetW52Low(string t)
		{
			if (LSdataind.ContainsKey(t)) return LSdataind[t].oylow;
			return "0.0";
		}

		/// <summary>
		/// Returns the stored instance itself, so any change a caller makes to it is seen by every
		/// later getter call for that token.
		/// </summary>
		public static LSDataStructute GetLSItems(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t];
			else
				return null;
		}

		public static LSDataStructute GetLSindItems(string idx)
		{
			if (LSdataind.ContainsKey(idx))
				return LSdataind[idx];
			else
				return null;
		}

		public static string GetW52HighDate(int t)
		{
			if (LSdata.ContainsKey(t)) return LSdata[t].oyhdate;
			return "-";
		}

		public static string GetW52HighDate(string t)
		{
			if (LSdataind.ContainsKey(t)) return LSdataind[t].oyhdate;
			return "0.0";
		}

		public static string GetW52LowDate(int t)
		{
			if (LSdata.ContainsKey(t)) return LSdata[t].oyldate;
			return "-";
		}

		public static string GetW52LowDate(string t)
		{
			
			if (LSdataind.ContainsKey(t))
			{
				return LSdataind[t].oyldate;
			}

			return "0.0";
		}

		/// <summary>
		/// Return getters fall back to "0.00" for both token and index keys. Date getters differ:
		/// token lookups fall back to "-" and index lookups to "0.0".
		/// </summary>
		public static string GetOYReturn(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t].annualret;
			else
				return "0.00";
		}

		public static string GetD5Return(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t].day5ret;
			else
				return "0.00";
		}

		public static string GetMonth1Return(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t].mon1ret;
			else
				return "0.00";
		}

		public static string GetOYReturn(string t)
		{
			if (LSdataind.ContainsKey(t))
				return LSdataind[t].annualret;
			else
				return "0.00";
		}
		public static string GetD5Return(string t)
		{
			if (LSdataind.ContainsKey(t))
				return LSdataind[t].day5ret;
			else
				return "0.00";
		}

		public static string GetMonth1Return(string t)
		{
			if (LSdataind.ContainsKey(t))
				return LSdataind[t].mon1ret;
			else
				return "0.00";
		}

		public static string GetYTDReturn(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t].yeartoret;
			else
				return "0.00";
		}

		public static string GetYTDReturn(string t)
		{
			if (LSdataind.ContainsKey(t))
				return LSdataind[t].yeartoret;
			else
				return "0.00";
		}



		public static string GetAllTimeHigh(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t].athigh;
			else
				return "0.00";
		}

		public static string GetAllTimeHigh(string t)
		{
			if (LSdataind.ContainsKey(t))
				return LSdataind[t].athigh;
			else
				return "0.00";
		}

		public static string GetAllTimeLow(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t].atlow;
			else
				return "0.00";
		}

		public static string GetAllTimeLow(string t)
		{
			if (LSdataind.ContainsKey(t))
				return LSdataind[t].atlow;
			else
				return "0.00";
		}

		public static string GetAllTimeHighDate(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t].athighdate;
			else
				return "-";
		}

		public static string GetAllTimeHighDate(string t)
		{
			if (LSdataind.ContainsKey(t))
				return LSdataind[t].athighdate;
			else
				return "0.0";
		}

		public static string GetAllTimeLowDate(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t].atlowdate;
			else
				return "-";
		}

		public static string GetAllTimeLowDate(string t)
		{
			if (LSdataind.ContainsKey(t))
				return LSdataind[t].atlowdate;
			else
				return "0.0";
		}

		/// <summary>
		/// N2 formats with the current culture's separators. For example, 1234.5 becomes "1,234.50"
		/// under an English culture.
		/// </summary>
		public static string GetEPSValue(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t].epsVal.ToString("N2");
			else
				return "-";
		}

		/// <summary>
		/// P/E is the last traded price divided by EPS. Zero or missing EPS gives "-", and an
		/// unparsable price gives 0.00.
		/// </summary>
		public static string GetPERatio(int t)
		{
			if (!LSdata.ContainsKey(t)) return "-";

			double eps = LSdata[t].epsVal;
			if (eps == 0) return "-";

			double LTP;
			// A price that is missing or cannot be parsed leaves LTP at 0, so the ratio becomes
			// "0.00".
			double.TryParse(Data.Symbol.Value(t,"SYMBOL_TPRICE"), out LTP);


			// Example: an LTP of 250 with an EPS of 12.5 gives "20.00".
			return (LTP/eps).ToString("N2");
		}

		public static string GetEPSQtr(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t].epsyrQtr;
			else
				return "-";
		}

		public static int GetAvgDailyVol5(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t].avgdailyvol5;
			else
				return 0;
		}

		/// <summary>
		/// Returns the 21-day average held in avgdailyvol21, despite the 30 in the name.
		/// </summary>
		public static int GetAvgDailyVol30(int t)
		{
			if (LSdata.ContainsKey(t))
				return LSdata[t].avgdailyvol21;
			else
				return 0;
		}

		/// <summary>
		/// Also returns true for tokens that have only an EPS record, since EPS-only entries live
		/// in the same table.
		/// </summary>
		public static bool IsTokenAvailable(int tok)
		{
			if ((tok > 0) && LSdata.ContainsKey(tok))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only 14, 50, 100 and 200 are supported; any other period returns 0.
		/// </summary>
		public static double GetMovingAvg(int t, int day)
		{
			// An unknown token gives 0. So does any period other than 14, 50, 100 or 200, because
			// avg keeps its initial value.
			double avg =0.0;
			if (!LSdata.ContainsKey(t)) return avg;

			switch(day)
			{
			case 14:
				avg = LSdata[t].movAvg14;
				break;

			case 50:
				avg = LSdata[t].movAvg50;
				break;

			case 100:
				avg = LSdata[t].movAvg100;
				break;

			case 200:
				avg = LSdata[t].movAvg200;
				break;
			}

			return avg;
		}

		public static double GetMovingAvg(string t, int day)
		{
			double avg = 0.0;
			if (!LSdataind.ContainsKey(t)) return avg;

			switch (day)
			{
				case 14:
					avg = LSdataind[t].movAvg14;
					break;

				case 50:
					avg = LSdataind[t].movAvg50;
					break;

				case 100:
					avg = LSdataind[t].movAvg100;
					break;

				case 200:
					avg = LSdataind[t].movAvg200;
					break;
			}

			return avg;
		}

		public static string LSData(int t, string field)
		{
			// Returns "0" for a non-positive token, a blank field, an unknown token or an unknown
			// field name.
			if ((t <= 0) || field.Trim() == "") return "0";

			if (LSdata == null || !LSdata.ContainsKey(t)) return "0";

			// Field names are matched exactly and case-sensitively against the untrimmed argument,
			// so a name with surrounding spaces falls to the default "0". The P/E entry is
			// computed live from the current price instead of being read from the file.
			switch (field)
			{
				case "SYMBOL_52HIGH":
					return LSdata[t].oyhigh;
				case "SYMBOL_52LOW":
					return LSdata[t].oylow;
				case "ONE_YER_RET":
					return LSdata[t].annualret;
				case "YER_TODATE_RET":
					return LSdata[t].yeartoret;
				case "SYM_PERATIO":
					return GetPERatio(t);

				case "DAY_FIVE_RET":
					return LSdata[t].day5ret;

				case "MON_ONE_RET":
					return LSdata[t].mon1ret;

				default:
					return "0"; 
			}
		}


	}
}
