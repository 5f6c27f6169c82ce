/*
 * Reads each active market's compressed, comma-separated file of per-token records into one static
 * dictionary, which GetSMData then queries by token. LoadData must run before lookups return
 * anything.
 */
using AppLogs;
using Core;
using Data;
using System;
using System.IO;
using System.Collections.Generic;
using X.Pack;

namespace ExData
{
	public class LoadASMGSMDataStructute
	{
		public string Symbol = "";
		public string ISIN = "";
		public string SMStage = "";
		public string SMType = "";
		public string MSMStage = "";


		public LoadASMGSMDataStructute(string symbol, string ISINnum, string smStage, string smType, string stageSM)
		{
			Symbol = symbol;
			ISIN = ISINnum;
			SMStage = smStage;
			SMType = smType;
			MSMStage = stageSM;
		}
	}

	public class LoadASMGSMData
	{
		static readonly string Path;
		private static readonly Dictionary<int, LoadASMGSMDataStructute> ASMGSMData = new Dictionary<int, LoadASMGSMDataStructute>();

		static LoadASMGSMData()
		{
			Path = LoginManager.AllUsersPath + "\\Data\\";

		}

		public static void LoadData()
		{

			try
			{
				string path = LoginManager.AllUsersPath + "\\Data\\";

				for (int i = 0; i < UC.GetActiveMktCount(); i++)
				{
					int midID = UC.GetAciveMktID(i);
					string name = UC.GetMarketName(midID);

					string aseFile = path + midID + ".sm.txt";

					if (File.Exists(aseFile))
					{
						// The file is decompressed to text and split on CRLF, and lines starting
						// with # are skipped.
						string l = Compression.Decompress(File.ReadAllBytes(aseFile));
						if (!string.IsNullOrEmpty(l))
						{
							string[] split = new string[] { "\r\n" };
							foreach (string str in l.Split(split, StringSplitOptions.RemoveEmptyEntries))
							{
								string rec = str.ToString();
								if (!rec.ToString().StartsWith("#"))
								{
									// Empty fields are dropped before counting, so a row needs six
									// non-empty values, and only the first six are used.
									string[] fields = (rec.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
									// A row with a bad token or fewer than six fields is skipped.
									int token;
									if (fields.Length < 6 || !int.TryParse(fields[0].ToString(), out token))
										continue;
									string Symbol = fields[1].ToString();
									string ISIN = fields[2].ToString();
									string SMStage = fields[3].ToString();
									string SMType = fields[4].ToString();
									string MSMStage = fields[5].ToString();

									// When a token appears again, in the same or a later market,
									// the first record is kept.
									if (!ASMGSMData.ContainsKey(token))
										ASMGSMData.Add(token, new LoadASMGSMDataStructute(Symbol, ISIN, SMStage, SMType, MSMStage));
								}
							}

						}

					}

				}
			}
			catch (Exception ex)
			{

				// An exception ends loading for the remaining markets, and records already added
				// stay available.
				Logs.Write("Exception in ASMGSM File processing:\t" + ex.ToString());

			}
		}

		/// <summary>
		/// Returns the record for the token, or null when LoadData has not added it.
		/// </summary>
		public static LoadASMGSMDataStructute GetSMData(int t)
		{
			LoadASMGSMDataStructute ASMGSMDataStruct = null;

			if (ASMGSMData != null)
			{
				if (ASMGSMData.ContainsKey(t))
				{
					return ASMGSMData[t];
				}
				else
					return ASMGSMDataStruct;
			}

			return ASMGSMDataStruct;
		}


	}
}
