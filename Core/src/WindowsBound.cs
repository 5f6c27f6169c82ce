/*
 * Gives each named window a default size and a position centred on the primary screen. Wins lists
 * pairs of a window name and a "width,height" string. The static constructor parses every pair
 * once into Wrect, computing the centred rectangle from the screen size at that moment. Get looks
 * up a name and falls back to a fixed 300 by 400 rectangle at the origin for names not in the
 * table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    public class WindowsBound
    {
        /// <summary>
        /// Even indexes hold names and odd indexes hold their sizes. The array must have an even
        /// length and each name may appear only once; otherwise the static constructor throws and
        /// every use of the class fails with a type initialisation error.
        /// </summary>
        static readonly string[] Wins = {
                 "FrmCTXMBO","345,275","FrmCTXMBP","450,175","FrmCTXRSLevels","286,180","FrmCTXTimeSales","310,350",
                 "FrmCTXDetailedView","329,626","FrmCTXSnapQuote","550,640","FrmCTXOrderCalculator","498,210",
                 "FrmCTXTSSummary","370,400","FrmCTXTSFilter","350, 426","FrmCTXChart","510,330",
                 "FrmAlertManager","817, 286","FrmMarketDynamics", "963, 430", "FrmPortfolioManager", "970, 350","FrmMktBreadth", "410,230","FrmMBLowEnd", "306, 131","FrmRSLevels","1000,510",
                 "FrmSRSLevels","685,306","FrmSectors","710,326","FrmAllTimeSales","390,459",
                 "FrmAllMarket","1100,450","FrmAllMarketFUT","980,220","FrmTodaysTraded","980,450","FrmWatchList","980,450",
                 "FrmOppurtunityFinder","900,465","FrmMarketMeterNew","650,465","FrmSymbolMeter","1010,410","FrmOrders","790,420","FrmTradeAccountBalance","280,240",
                 "FrmDeleteWorkspace","300,200","FrmNewTrade","451, 453","OrderHistory", "997, 420","Portfolio", "932, 431","AccountSummary", "363, 263","FrmExceutionDetails", "660, 371","SearchUser", "781, 416", "frmexecutiondetails", "670, 376",
                 "FrmOrderList", "1010, 456", "FrmExecutionSummary", "985, 381", "FrmWithdrawNotice", "272, 292", "FrmDepositNotice", "314, 342", "CustomerProfile", "633, 374", "Arabic", "880, 345", "Global", "797, 331", "Currencies", 
                 "837, 420", "PreciousMetals", "627, 300", "OilAndEnergy", "500, 300", "ExecutionHistory", "822, 437", "FrmMainChart", "1005, 660","ChangePwd", "340, 260",
                 "FrmTopStocks", "1327, 450", "FrmTopStockLowEnd", "470, 287", "FrmSectorMeter", "545, 393", "FrmSymlMovement", "850, 260", "FrmLiveScanner", "750, 497", "FrmTopStockHistory", "620, 540",
                 "FrmWorldMarket", "445,450", "FrmAnnouncements", "775,230", "FrmAllTimeSaleFilter", "550,570", "FrmOptionsCalculator", "680,285", "FrmHistbyDateandSym", "382,125", "FrmResearchCall", "800,200",
                 "FrmMAContrats", "805,500", "FrmHighLow", "980, 500", "FrmTrendScan", "690, 450", "FrmArbitrage", "816,400", "FrmMyPortfolio", "900,300", "FrmDerivativeFOscaneer", "580, 500",
                 "FrmSCRSLevels", "810,515", "FrmNewUpdatedScrips",  "600,518", "FrmBoardMeeting", "770, 425", "FrmMarketTurnOver", "290,455", "FrmBulkBlockDeals", "680,440", "FrmFIIActivities", "562,503", "FrmSymNews", "740,300",
                 "FrmUnusualVol", "730,485", "FrmCircuitbreaker", "600,426", "Frmonlybuyersandsellers","830, 521", "FrmPutcallRatios", "387,577", "FrmOpeninterest", "480,575", "FrmMostBullBear", "460,573", "FrmTPFnews", "600,350", "FrmGrossDeliverydata", "830,475",
                 "FrmMovingAverage", "925,467", "FrmIpo", "750,440", "FrmConfigure", "265,195", "FrmAlarm", "275,156", "FrmNiftyPutCall", "550,325",
                 "FrmPFAlertManager", "967,300", "FrmPFDisplayAlert", "437, 170", "FrmFundamentalInfo", "500,450", "FrmIndexDQ", "318, 383", "FrmSymRS", "490,320", "FrmSetDefaultExchange", "269, 115",
                 "FrmAlert", "510,270", "FrmNewFlash", "850,700","Frmyrtap","540, 157",
                 "FrmAutoTrading", "607,270", "FrmStockSearch", "780,320", "FrmMktGalaxy", "750, 497", "FrmIdxHis", "590,322", "FrmSectorMap", "535,483", "FrmScripList", "690,640", "FrmHeatmapScripList", "690,320",
                 "FrmWeightageandbeta", "770,200", "FrmEodReports", "680,438", "FrmIndicesMap", "500,578", "Frmsymview", "1160,700", "Frmpeervw", "1160,700", "FrmGrosshistory", "615,475","FrmTsscharting", "780,277", "FrmHeatMap", "600,550", "Frmimport", "449,79",
                 "FrmIntradayHL", "675,540", "FrmStkinvest", "750,450", "FrmFIICharting", "480,370", "FrmMoneyMomentum", "1015,480", "FrmSectorView", "400,600",
                 "FrmMMMessage", "800,200", "FrmOptionVariance", "580,450",  "FrmFlashColors", "175,142", "FrmDeleteWatchList", "300,200", "DownloadTemplate", "210,210", "SetKeyword", "301,142", "Frmdwdupdatexl", "210,202", "FrmDwdReseachRpt", "295,202",
                 "Frmchangepassword", "315,190", "FrmMktTurnoverHistory", "400,350", "FrmRollOver", "698,455", "FrmcurrencyScanner", "590,500", "FrmAdvisoryCal", "790,348",
                 "FrmRBIRef", "321,521", "FrmTechCl", "965,328", "FrmActionInFutures", "860,510", "FrmOptionChart", "520,310","FrmOIChart", "520,310", "FrmNewssrc", "269,220", "FrmDMACrossOver", "580,370","FrmOptPremium","590,392", 
                 "FrmVolume", "1060,320", "FrmOhlWatch", "600,410", "FrmMktTurnHisChart", "810,420","FrmGDDHisChart", "810,420", "FrmPopupWSpace", "1160,700", "FrmGrowthValue", "880,410", "FrmSecViewGV", "400,600", "FrmFnOWSHis", "660,370",
                 "FrmPutCallHis", "580,370", "FrmDoubleClickEvent", "271,147", "FrmSigMenuItems", "375,98", "FrmScannersingleevent", "259,280", "FrmGlobalFontSettings", "370,150", "FrmHistoryRtn", "1070, 700", "FrmShortCutKeyMgr", "450, 370",
                 "FrmReturnHisChart", "750, 250", "FrmNiftyview", "850,650", "FrmExchangeMsg", "280,190", "FrmCTXDprval", "280,260", "FrmSpreadwatch", "1160,800", "FrmOptionPayOffCus", "850,610",
                 "FrmFundTransfer","205,165", "FrmOptionsAlertManager", "630,250", "FrmScripSymList","350,550", "FrmCustomIndexManager", "500,290", "FrmCustomIndexChart", "750,350",
                 "FrmMeanreversion","570,290", "FrmMarketPulse", "670,675", "BusinessUpdateForm", "875,645","EarningsReportForm","608,424","EarningsSummaryViewerForm","720,640","FrmBreakout","420,373","FrmGainersLosers52WK","815, 460",
                 "FrmSetLinkToXLMechanism", "386, 210", "FrmScreenerIndicator", "686, 455", "FrmBasketManager","790, 284", "FrmIndicatorsMA", "708, 602"
                  };
        /// <summary>
        /// Keyed by the exact window name with the default case-sensitive comparer. Names that
        /// differ only in case, such as frmexecutiondetails and FrmExceutionDetails, are separate
        /// entries.
        /// </summary>
        static readonly Dictionary<string, Rectangle> Wrect;

        static WindowsBound()
        {
            Wrect = new Dictionary<string, Rectangle>();

            // The screen size is read only once, so later resolution changes do not affect the
            // stored rectangles. Only the primary screen is considered.
            int scrW = Screen.PrimaryScreen.Bounds.Width;
            int scrH = Screen.PrimaryScreen.Bounds.Height;
            for (int i = 0; i < Wins.Length; i += 2)
            {
                // Trim allows a space after the comma, as in "350, 426". A size string without a
                // comma, or with a non-number, makes the static constructor throw.
                int width = int.Parse(Wins[i + 1].Split(new char[] { ',' })[0].Trim());
                int height = int.Parse(Wins[i + 1].Split(new char[] { ',' })[1].Trim());
                int left = scrW / 2 - width / 2;
                // The window is centred and then raised 100 pixels. For 345,275 on a 1920 by 1080
                // screen, integer division gives left = 960 - 172 = 788 and top = 540 - 137 - 100
                // = 303. A window close to the screen height gets a negative top.
                int top = scrH / 2 - height / 2 - 100;
                Wrect.Add(Wins[i], new Rectangle(left, top, width, height));
            }
        }

        /// <summary>
        /// Rectangle is a struct, so callers get a copy and cannot change the stored value.
        /// </summary>
        public static Rectangle Get(string wname)
        {
            // Unknown names get a rectangle 300 wide and 400 high at 0,0, with no centring
            // applied.
            if (!Wrect.ContainsKey(wname))
                return new Rectangle(0, 0, 300, 400);

            return Wrect[wname];
        }
    }
}
