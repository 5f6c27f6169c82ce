/*
 * Tests the program's end-of-day readers by writing packed text files into the data folder under
 * LoginManager.AllUsersPath, calling a loader such as EODDatas.LoadData, LoadASMGSMData.LoadData
 * or Data.Index's update calls, and then checking the values the getters give back. Each test
 * writes its files before the load call, because the loaders read them from disk only at that
 * point. The class shares MasterFixture and sits in the "Master" collection, so xUnit does not run
 * it in parallel with the other tests in that collection that change the same static state.
 */
using System.Collections.Generic;
using System.IO;
using Core;
using ExData;
using WL;
using Xunit;

namespace Tests
{
    [Collection("Master")]
    public class ExDataTests : IClassFixture<MasterFixture>
    {
        /// <summary>A data file as the program keeps it after download: packed text in the data folder.</summary>
        private static void WriteDataFile(string name, string text)
        {
            // CreateDirectory does nothing when the folder already exists, so every test can call
            // this helper again.
            string folder = Path.Combine(LoginManager.AllUsersPath, "Data");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, name), X.Pack.Compression.Compress(text));
        }

        [Fact]
        public void EodFileGivesPreviousDayAndPivotLevels()
        {
            // The first line is the trading day. Going by the asserts, the row columns are symbol,
            // series, open, high, low and close; the futures row after the "||" line is looked up
            // by its name alone.
            WriteDataFile("1.EOD.txt",
                "20260105\r\n" +
                "RELIANCE,EQ,2410,2460,2400,2430,5000,10,0.41,0,0,0,2440\r\n" +
                "||\r\n" +
                "RELIANCEFUT,XX,2420,2470,2410,2440,700,0,0,0,0,0,2441\r\n");
            // Level rows: key, pp, rl1, rl2, sl1, sl2, rl3, sl3.
            WriteDataFile("1.WkRSLevel.txt", "RELIANCE,2430,2470,2500,2390,2360,2530,2330\r\n");
            WriteDataFile("1.WkFiboRSLevel.txt", "RELIANCE,2430,2455,2470,2405,2390,2500,2360\r\n");
            WriteDataFile("1.MnRSLevel.txt", "RELIANCE,2400,2500,2600,2300,2200,2700,2100\r\n");
            WriteDataFile("1.MnFiboRSLevel.txt", "RELIANCE,2400,2476,2524,2324,2276,2600,2200\r\n");

            EODDatas.LoadData();

            Assert.Equal(2430, EODDatas.GetPDayClose(1001));
            Assert.Equal(2410, EODDatas.GetPDayOpen(1001));
            Assert.Equal(2440, EODDatas.GetPDayClose("RELIANCEFUT"));
            // H=2460, L=2400, C=2430: PP=2430, RL1=2460, RL2=2490, SL3=2340.
            Assert.Equal(2430f, EODDatas.GetRSValues(1, "RELIANCEEQ", "PP", 'D', 1001));
            Assert.Equal(2460f, EODDatas.GetRSValues(1, "RELIANCEEQ", "RL1", 'D', 1001));
            Assert.Equal(2490f, EODDatas.GetRSValues(1, "RELIANCEEQ", "RL2", 'D', 1001));
            Assert.Equal(2340f, EODDatas.GetRSValues(1, "RELIANCEEQ", "SL3", 'D', 1001));
            // Fibonacci levels when asked for: the day's RL1 = PP + 0.382 (H - L); the week's and
            // month's from their Fibonacci files.
            Assert.Equal(2452.92f, EODDatas.GetRSValues(1, "RELIANCEEQ", "RL1", 'D', 1001, true));
            // Weekly and monthly levels take the plain symbol as their key and read the value
            // straight from the level file's rl1 column.
            Assert.Equal(2470f, EODDatas.GetRSValues(1, "RELIANCE", "RL1", 'W', 1001));
            Assert.Equal(2455f, EODDatas.GetRSValues(1, "RELIANCE", "RL1", 'W', 1001, true));
            Assert.Equal(2476f, EODDatas.GetRSValues(1, "RELIANCE", "RL1", 'M', 1001, true));
        }

        [Fact]
        public void UserPivotFormulaReplacesClassicLevels()
        {
            // The EOD file holds only its date line, so the option row comes from
            // 1.EODOptions.txt, whose columns give open 95, high 110 and low 90.
            WriteDataFile("1.EOD.txt", "20260105\r\n");
            WriteDataFile("1.EODOptions.txt", "0,XYZCE,-,100,5000,10,95,110,90\r\n");
            // "HL+2/" is read in postfix order: H and L, added, then divided by 2.
            WList.DynFrmlPFData = new Dictionary<string, string> { { "PP", "HL+2/" } };
            try
            {
                EODDatas.LoadData();
            }
            finally
            {
                // Resetting the formula table in finally means the tests that run after this one
                // see the classic levels again, even when the load fails.
                WList.DynFrmlPFData = new Dictionary<string, string>();
            }

            // PP = (H + L) / 2 = 100 by the user's formula; RL1 has no formula, so it stays 0.
            Assert.Equal(100f, EODDatas.GetRSValues(1, "XYZCE", "PP", 'D', 0));
            Assert.Equal(0f, EODDatas.GetRSValues(1, "XYZCE", "RL1", 'D', 0));
            Assert.Equal(95, EODDatas.GetOptPDayOpen("XYZCE"));
        }

        [Fact]
        public void InvestmentCalculatorClosesComeFromThePerformanceFile()
        {
            // Going by the asserts, the columns after the series are the last close, the week's
            // close and so on back to the year's close (1800).
            WriteDataFile("1.STKPERF.txt", "RELIANCE,EQ,2430,2400,2300,2200,2000,1800\r\n");
            // Deleting the index performance file leaves the index with no past closes.
            File.Delete(Path.Combine(LoginManager.AllUsersPath, "Data", "IDXPERF.txt"));
            // The index's values are set between BeginUpdate and EndUpdate, the same way the feed
            // sets them.
            Data.Index.BeginUpdate();
            Data.Index.IndexVal("NIFTY 50", 2250000, 1026000);
            Data.Index.IndexClose("NIFTY 50", 2245000);
            Data.Index.EndUpdate();
            int nifty = Data.Index.IndexPosition("NIFTY 50");

            Assert.Equal(2430f, Stockperfrce.Getclose(1001));
            Assert.Equal(2400f, Stockperfrce.Getwkclose(1001));
            Assert.Equal(1800f, Stockperfrce.Get1yrclose(1001));
            // No index file: no past closes, and the last close is the feed's once asked for.
            Assert.Equal(0f, Stockperfrce.Getcloseidx(nifty));
            Stockperfrce.alterval("NIFTY 50");
            // The close fed in as 2245000 reads back as 22450, scaled down by 100.
            Assert.Equal(22450f, Stockperfrce.Getcloseidx(nifty));
            Assert.Equal(0f, Stockperfrce.Getwkcloseidx(nifty));
        }

        [Fact]
        public void SurveillanceRowWithABlankColumnLeavesTheOtherRowsAndMarketsLoaded()
        {
            // Row 1001 has an empty stage column. The test checks that this row does not stop the
            // later row, or the second market's file, from loading.
            WriteDataFile("1.sm.txt",
                "# token,symbol,ISIN,stage,type,second stage\r\n" +
                "1001,RELIANCE,INE002A01018,,STASM,NA\r\n" +
                "1002,NOLOT,INE000X01010,Stage II,LTASM,Stage I\r\n");
            WriteDataFile("2.sm.txt", "4000001,RELIND,INE002A01018,Stage I,STASM,NA\r\n");

            LoadASMGSMData.LoadData();

            Assert.Equal("Stage II", LoadASMGSMData.GetSMData(1002).SMStage);
            // Token 4000001 comes from 2.sm.txt, so both markets' files were read.
            Assert.Equal("STASM", LoadASMGSMData.GetSMData(4000001).SMType);
        }
    }
}
