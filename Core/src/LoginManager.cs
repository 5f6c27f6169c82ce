/*
 * Holds the program's login, connection and display state as static members of one class, so every
 * caller shares a single copy. When the type is first used, the static constructor reads the
 * version files and finds the shared data folder. It then loads the shared credentials file, the
 * per-market history-date table and the proxy settings, and finally probes the authentication host
 * to choose http or https. After sign-in, callers set UserName and Entitlement and call
 * LoadAppData to read per-user preferences; SaveAllInformation writes proxy, per-user and shared
 * files back. Both text files store one Encode'd record per line: a one-character key followed by
 * its value.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using X.Pack;
using Core.Res;
using Core.Table;
using System.Text;

namespace Core
{
    /// <summary>
    /// Sealed and made only of static members, so its state lives for the whole process and all
    /// windows and threads see the same values without locking.
    /// </summary>
    public sealed class LoginManager
    {
        #region Fields

        // System constants.

        private static string _allUserPath;
        /// <summary>
        /// Full path of the shared credentials file, fixed once in the static constructor as the
        /// shared folder plus the APPTITLE resource string and "_App.dat"; LoadAllUserInfo reads it
        /// and SaveAllUserInfo rewrites it.
        /// </summary>
        private static readonly string Fname;
        private const string Sysproduct = "G";
        private const string _dataserverBkup = "www.dataserverbackup.example";

        #endregion

        // User application data.
        #region "Fields"
        private static string _userPath;
        public static string _userPathOnly;
        private static string _ufname;
        private static int _setdefaultmid;
        private static bool _isOmsValid = false;
        public static string HstartDtFromFM = null;
        public static string HdSDtForCA = null;
        private static bool _isMcXonly = false;
        public static bool IsProxyUsed = false;
        /// <summary>
        /// Marked volatile so a write from one thread is seen by reads on other threads through
        /// DisConnect without extra locking.
        /// </summary>
        private static volatile bool _disconnet = false;
        private static IWebProxy _proxy;
        private static bool _isentitlement;
        static bool _iscashbalance = false;
        public static string[] prarr;
        public static string[] orarr;
        public static Dictionary<int, List<string>> TradingDates { get; set; }
        public static bool IsOnDemandSubscribe { get; set; }
        private static string _usertypeid = "";
        private static string _version = "0768";
        private static string _defWorkspace = "";
        #endregion

        // Application login specific details td retrieve from server.
        private static string _sAuthIPs = "";
        /// <summary>
        /// Readonly, yet the static constructor replaces this empty initializer with the Charts
        /// folder under the shared path; SaveHistoryDate and LoadLastHistoryDate both build their
        /// file path from it, and it ends in a backslash so a file name can be appended directly.
        /// </summary>
        private static readonly string HdatePath = "";
        /// <summary>
        /// Default TQDate in yyyyMMdd form, kept until a 'T' record in the shared file overrides
        /// it.
        /// </summary>
        private static string _tqDate = "20100101";
        /// <summary>
        /// Static field initializers like this run in text order before the static constructor
        /// body, so this resource value is in place first and LoadAllUserInfo may then overwrite it
        /// with a non-empty 'D' record.
        /// </summary>
        public static string DataserverIp = Res.Strings.Get("DATASERVERIP");//28-sep-2016
        private static string DataserverIp1 = "www.dataserver.example";     //MCX Script Download
        // Application level data.
        private static int _entitlement = 1;
        private static string _pubIp = "";
        private static int _themeId = 6;
        private static string _chgPerHigh = "4";
        private static string _chgPerLow = "-2";
        private static string _chgPerHigh2 = "2";
        private static string _chgPerLow2 = "-4";
        /// <summary>
        /// Also set before the static constructor runs; an 'A' record in the shared file replaces
        /// it, and CheckSSL pings whatever value is here at the end of construction.
        /// </summary>
        private static string _authIPs = Res.Strings.Get("AUTHENTICATIONIP");
        private static string[] _hversTable = new string[10];
        private static bool _isChartdragdrop = false;
        // Server side parameters.
        private static DateTime _currentDate = DateTime.Now;
        /// <summary>
        /// Ten slots, all filled with the current time by LoadAppData before the per-user file is
        /// read.
        /// </summary>
        private static DateTime[] _serverDateTime = new DateTime[10];
        // for storing LTD month-wise
        private static Dictionary<int, DateTime> _ltdFromServer = new Dictionary<int, DateTime>(); //Proto file
        /// <summary>
        /// Per-market dates filled from EodHisdate.dat by LoadLastHistoryDate and written back by
        /// SaveHistoryDate; GetLTDateFromLocal checks it before the server map.
        /// </summary>
        private static Dictionary<int, DateTime> _ltdFromLocal = new Dictionary<int, DateTime>(); //Local file
        private static Color _chghighColor = Color.FromArgb(35, 143, 35);
        private static Color _chglowColor = Color.FromArgb(255, 99, 71);
        private static Color _chghighcolor2 = Color.FromArgb(50, 205, 50);
        private static Color _chglowcolor2 = Color.FromArgb(255, 38, 0);
        private static string _pxyUser = "";
        private static string _pxyPwd = "";
        /// <summary>
        /// Three flags, all false by default, exposed through IsReturnHisDwld.
        /// </summary>
        private static bool[] _isRtnHisDwld = new bool[3];//{false,false,false}
        public static bool isPortfolioAnalysisOpen = false;
        /// <summary>
        /// Maps a string key to an int token; it starts empty, and callers add and read entries.
        /// </summary>
        public static Dictionary<string, int> FormLastToken = new Dictionary<string, int>();
        public static int TradingQty = 0;
        public static string TradingProduct = "";
        public static string ActiveForm = "";
        /// <summary>
        /// Default returned by SubscriptionValue until a caller sets another value.
        /// </summary>
        private static string _subscriptionValue="N500B500ALLFUT";

        public static bool IsTradingWorkspaceOpen = false;
        public static bool IsTradingWindowOpen = false;
        private static bool _isSelnetraWrapper = false;
        public static string HttpProtocal = "http://";
        public static string ISTCPFeedIp = "";
        public static string MxdsAuth = "OAUTH";
        public static string RestApiAuth = "NAUTH";
        public static bool IsReadBrokerVersion = true;
        public static bool ShowIndexSparkline = true;
        public static bool IsLinkXlRtd = true;
        public static string RiskDisclosure1 = "●  9 out of 10 individual traders in equity Futures and Options Segment, incurred net losses.";
        public static string RiskDisclosure2 = "●  On an average, loss makers registered net trading loss close to ₹50,000.";
        public static string RiskDisclosure3 = "●  Over and above the net trading losses incurred, loss makers expended an additional 28% of net trading losses as transaction costs.";
        public static string RiskDisclosure4 = "●  Those making net trading profits, incurred between 15% to 50% of such profits as transaction cost.";

        public static Dictionary<int, Tuple<float, float, float>> _coverorder = new Dictionary<int, Tuple<float, float, float>>();

        #region "Data initialization"
        /// <summary>
        /// Runs once, before first use of any member. Any exception in the steps below shows a
        /// message box and ends the process, so a failure here stops the program from starting at
        /// all.
        /// </summary>
        static LoginManager()
        {
            // Set here rather than by an initializer; WorkStationTimeoutTime reads this value
            // until a caller changes it.
            _workStationTimeoutTime = 3600000;
            try
            {
                LoadVers();
                // IsReadBrokerVersion's initializer has already run and set it true, so this
                // branch is taken during static construction unless that initializer is changed.
                if (IsOMSValid || IsReadBrokerVersion)
                {
                    LoadOrderVersion();
                }

                // Load data
                var path = Application.UserAppDataPath;
                // Application.UserAppDataPath ends in several nested folders; the two
                // GetDirectoryName calls drop the last two levels, so all users of the program on
                // this machine share the resulting folder.
                path = Path.GetDirectoryName(path);
                path = Path.GetDirectoryName(path);
                _allUserPath = path;
                // HdatePath and Fname depend on _allUserPath, so they must be assigned after it
                // and before the loaders below that read them.
                HdatePath = _allUserPath + "\\Data\\Charts\\";
                Fname = _allUserPath + "\\" + (Res.Strings.Get("APPTITLE")) + "_App.dat";
                // LoadAllUserInfo must come before LoadProxy, because it fills _pxyUser and
                // _pxyPwd from the 'u' and 'p' records that LoadProxy turns into credentials.
                LoadAllUserInfo();
                LoadLastHistoryDate();
                LoadProxy();
                // Blocks startup for up to five seconds while it pings the authentication host; it
                // also sets HttpProtocal.
                CheckSSL();

                TradingDates = new Dictionary<int, List<string>>();


            }
            catch (Exception)
            {
                MessageBox.Show("There is an issue while initialzing login module, Please contact administrator...");
                Environment.Exit(0);
            }
        }
        /// <summary>
        /// Builds AuthKey with TokenGenerator from the user id and fixed arguments. An empty or
        /// null id returns at once, and any exception is swallowed; in both cases AuthKey keeps its
        /// previous value, so callers should not assume a fresh key after a call.
        /// </summary>
        public static void CreateAuthKey(string userid)
        {
            if (string.IsNullOrEmpty(userid))
            {
                return;
            }
            try
            {
                var tok = new TokenGenerator();
                AuthKey = tok.CreateAuthenticationToken("127.0.0.1", userid, new string[] { "1", "1", "1", "-1", "-1" });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks JWDTokGeneration for a token and stores it in Jwdtoken. The reply is deserialized
        /// as a JSON string, so the quoted literal the service returns becomes a plain string. Any
        /// failure is swallowed and leaves Jwdtoken unchanged.
        /// </summary>
        public static async Task CreateJwdtoken(string userid)
        {

            try
            {
                var tok = new JWDTokGeneration();
                Jwdtoken = JsonConvert.DeserializeObject<string>(await tok.JwdToken());
            }
            catch (Exception)
            {

            }
        }

       
        public static bool ChartLoading { get; set; }

        public static bool AllowRowSelect { get; set; }

        /// <summary>
        /// Wraps _subscriptionValue, whose initializer supplies the default.
        /// </summary>
        public static string SubscriptionValue
        {
            get { return _subscriptionValue; }
            set { _subscriptionValue = value; }
        }

        public static bool IsNetPosOpen { get; set; }

        public static bool IsClearPersistance { get; set; }

        public static bool Ischartdateshowhidesepreator
        {
            // Backed by the public field just below, so code can change the value either through
            // the property or directly through the field.
            get { return _Ischartdateshowhidesepreator; }
            set { _Ischartdateshowhidesepreator = value; }
        }

        public static bool _Ischartdateshowhidesepreator = true;

        public static bool IsMenuOrderform = false;

        public static Dictionary<string, List<CorporateActionData>> NSEFutureCA = new Dictionary<string, List<CorporateActionData>>();

        public static Dictionary<string, List<CorporateActionData>> BSEFutureCA = new Dictionary<string, List<CorporateActionData>>();

        public static bool IsTCPPortAuth = false;

        public static bool IsTCPStreamonSSL = false;

        /// <summary>
        /// Another name for the private Payout field, which starts as "TR".
        /// </summary>
        public static string BROKERPAYOUT
        {
            get { return Payout; }
            set { Payout = value; }
        }
        #endregion

        public static string ChartDataPath
        {
            // Returns the Charts folder fixed by the static constructor; it has no setter because
            // HdatePath is readonly.
            get { return HdatePath; }
        }


        #region Server side parameters

        public static bool IsOMSValid
        {
            get { return _isOmsValid; }
            set { _isOmsValid = value; }
        }

        #region OMS Miscellaneous
      
        /// <summary>
        /// These three algo-id properties wrap fields that start as the literal text "NULL", not as
        /// a null reference.
        /// </summary>
        public static string NSECM_BO_ALGOID
        {
            get { return nsecm_bo_algoid; }
            set
            {
                nsecm_bo_algoid = value;
            }
        }

        public static string NSEFO_BO_ALGOID
        {
            get { return nsefo_bo_algoid; }
            set
            {
                nsefo_bo_algoid = value;
            }
        }
        public static string NSECD_BO_ALGOID
        {
            get { return nsecd_bo_algoid; }
            set
            {
                nsecd_bo_algoid = value;
            }
        }
    
        #endregion
        private static string nsecm_bo_algoid = "NULL";
        private static string nsefo_bo_algoid = "NULL";
        private static string nsecd_bo_algoid = "NULL";
        private static string Payout = "TR";

        #endregion

        #region Login Information

        public static NetworkCredential ProxyCredential
        {
            get;
            set;
        }

        #endregion

        #region Properties
       

        /// <summary>
        /// Panel size initial value.
        /// </summary>
        public static Size WorkPanelSize
        {
            get
            {
                // Reads AppFrame.WorkPanel on every call, so AppFrame must have created its panel
                // before this property is used.
                return AppFrame.WorkPanel.Size;
            }
        }

        /// <summary>
        /// User data path
        /// </summary>
        public static string UserPath
        {
            // Creates the per-user folder on first access, so callers can write into it at once.
            // Any failure is swallowed and the path is still returned. Before LoadAppData runs,
            // _userPath is null and the caller receives null.
            get
            {
                try
                {

                    if (!Directory.Exists(_userPath))
                    {
                        Directory.CreateDirectory(_userPath);
                    }
                }
                catch
                {
                }

                return _userPath;
            }
        }
        public static string UserPathOnly
        {
            // Same lazy creation as UserPath, but for the folder one level up that sits directly
            // under the user name.
            get
            {
                try
                {

                    if (!Directory.Exists(_userPathOnly))
                    {
                        Directory.CreateDirectory(_userPathOnly);
                    }
                }
                catch
                {

                }

                return _userPathOnly;
            }
        }

        /// <summary>
        /// UI Theme id
        /// </summary>
        public static int ThemeId
        {
            get { return _themeId; }
            set { _themeId = value; }
        }

        /// <summary>
        /// Default workspace name.
        /// </summary>
        public static string DefaultWorkSpace
        {
            get { return _defWorkspace; }
            set { _defWorkspace = value; }
        }

        /// <summary>
        /// EOD data.
        /// </summary>
        public static String[] EODData
        {
            get { return _eod; }
            set { _eod = value; }
        }

        /// <summary>
        /// History version table to hold filename and version.
        /// </summary>
        public static string[] HistoryVersionTable
        {
            // Ten empty slots by default; a caller may replace the whole array through the setter.
            get { return _hversTable; }
            set { _hversTable = value; }
        }

        /// <summary>
        /// Authentilsion key for http service. Use below API to create key everytime.
        /// CreateAuthKey
        /// eg. LoginManager.CreateAuthKey(LoginManager.UserName)
        /// </summary>
        public static string AuthKey
        {
            get;
            set;
        }

        public static string DartsToken
        {
            get;
            set;
        }
        public static string AccessToken
        {
            get;
            set;

        }

        public static string Jwdtoken
        {
            get;
            set;
        }

        public static float EQCOPer { get; set; }
        public static float FOCOPer { get; set; }
        public static float CURCOPer { get; set; }
        public static float COMCOPer { get; set; }

        public static string PANNO { get; set; }

        public static string Status { get; set; }

        public static string UserName { get; set; }
        public static string TempNewPassword { get; set; }

        public static string PANDOBNumber
        {
            get;
            set;
        }

        public static string ClientEntityID { get; set; }

        public static string ClientEntityName { get; set; }

        public static string ClientName { get; set; }

        public static bool IsSafeMode { get; set; }

        public static bool IsOrderbookRefresh { get; set; }
        public static bool IsTradebookRefresh { get; set; }
        public static bool IsNetpositionRefresh { get; set; }

        public static bool IsSingleTimeeventLSScanner { get; set; }
        public static bool IsSingleTimeeventTSScanner { get; set; }

        public static bool[] IsReturnHisDwld
        {
            // Returns the array itself, so a caller can set a single flag through an element
            // without using the setter.
            get { return _isRtnHisDwld; }
            set { _isRtnHisDwld = value; }
        }

        // Product enttilemnt gaurd.
        public static bool IsEntitlement
        {
            get { return _isentitlement; }
            set { _isentitlement = value; }
        }

		//15-may-2017
        public static bool IsEdisEnabled
        {
            get { return _isedisenabled; }
            set { _isedisenabled = value; }
        }

        public static bool Iscashbalance
        {
            get { return _iscashbalance; }
            set { _iscashbalance = value; }
        }

        public static double CashBalance
        {
            get;
            set;
        }

        public static string UserTypeID
        {
            get { return _usertypeid; }
            set { _usertypeid = value; }
        }

        #region "Chart Setting"
        public static bool ChartDragDrop
        {
            get { return _isChartdragdrop; }
            set { _isChartdragdrop = value; }
        }
        #endregion

        /// <summary>
        /// System or Application product name.
        /// </summary>
        public static string SystemProduct
        {
            get { return Sysproduct; }
        }

        /// <summary>
        /// Client application's product suffix.
        /// </summary>
        public static string UserProduct
        {
            get;
            set;
        }

        /// <summary>
        /// Application entitlement.
        /// </summary>
        public static int Entitlement
        {
            get { return _entitlement; }
            set { _entitlement = value; }
        }

        /// <summary>
        /// Expiry date of application.
        /// </summary>
        public static DateTime ExpiryDate
        {
            get;
            set;
        }

        /// <summary>
        /// Version of tick mesage
        /// </summary>
        public static string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public static string OrderVersion
        {
            get;
            set;
        }

        public static string RROrderVersion { get; set; }

        /// <summary>
        /// Data Access Layer IP collection
        /// </summary>
        public static string[] DADIPs { get; set; }

        /// <summary>
        /// Centralised Feed Server  IP collection
        /// </summary>
        public static string[] CFSIPs { get; set; }

        /// <summary>
        /// Selected market id of client.
        /// </summary>
        public static int MessageId
        {
            get;
            set;
        }

        /// <summary>
        /// List of exchanges from exchange enum.
        /// </summary>
        public static string[] Exchanges
        {
            get;
            set;
        }

        public static Dictionary<string, string[]> ExchSeg
        { get; set; }

        /// <summary>
        /// Array of date time from exchange segement.
        /// </summary>
        public static DateTime[] ServerDateTime
        {
            // Returns the shared array, so changes to elements through it are seen by every
            // reader.
            get { return LoginManager._serverDateTime; }
            set { LoginManager._serverDateTime = value; }
        }

        /// <summary>
        /// Last trading date of ssystem.
        /// </summary>
        public static String LastTradeDate
        {
            // The backing _ltdate text is read by GetTime, which uses only its first eight
            // characters as yyyyMMdd, and by LTDatePart and LTTimePart, which split it at spaces.
            get { return LoginManager._ltdate; }
            set { LoginManager._ltdate = value; }
        }

        public static string LTDatePart
        {
            // Returns the text before the first space only when _ltdate holds at least two
            // space-separated parts; otherwise it falls back to today's date in yyyyMMdd form. For
            // example, a value of "yyyyMMdd HH:mm:ss" shape yields its date half.
            get
            {
                var arr = _ltdate.Split(' ');
                if (arr.Length > 1)
                {
                    return arr[0];
                }

                return DateTime.Today.ToString("yyyyMMdd");
            }
        }

        /// <summary>
        /// Restores the two scanner single-time flags from SSEvent.dat in the user folder. The file
        /// holds compressed text of at least four '|' separated fields, with empty fields dropped,
        /// and fields 0 and 2 are parsed as bools. "True|a|False|b" sets the LS flag true and the
        /// TS flag false. A missing file, empty text or fewer than four fields leaves both flags
        /// unchanged.
        /// </summary>
        public static void ScannerEvent()
        {
            try
            {
                // Rebuilt on every call because UserPath depends on the signed-in user, which is
                // known only after LoadAppData.
                _filepath = UserPath + "\\SSEvent.dat";

                if (!File.Exists(_filepath))
                    return;

                var text = Compression.Decompress(File.ReadAllBytes(_filepath));

                if (string.IsNullOrEmpty(text))
                {
                    return;
                }

                var arr = text.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                if (arr.Length < 4)
                {
                    return;
                }

                // bool.Parse throws on text other than true or false (case ignored); the catch
                // below swallows it. If field 2 is the one that fails, the LS flag has already
                // been set and the TS flag stays as it was.
                IsSingleTimeeventLSScanner = bool.Parse(arr[0]);
                IsSingleTimeeventTSScanner = bool.Parse(arr[2]);
            }
            catch (Exception)
            {
            }
        }

        public static string LTTimePart
        {
            // Counterpart of LTDatePart: it returns the second space-separated part, or an empty
            // string when _ltdate has no space.
            get
            {
                var arr = _ltdate.Split(' ');
                if (arr.Length > 1)
                {
                    return arr[1];
                }

                return "";
            }
        }

        /// <summary>
        /// Application password.
        /// </summary>
        public static string Password
        {
            get;
            set;
        }

        /// <summary>
        /// application login name.
        /// </summary>
        public static string LoginName
        {
            get;
            set;
        }

        /// <summary>
        /// Language setting
        /// </summary>
        public static string Language
        {
            get;
            set;
        }

        /// <summary>
        /// Internal rate.
        /// </summary>
        public static double InterestRate
        {
            get;
            set;
        }
        public static string SAuthenticationIP
        {
            get { return _sAuthIPs; }
            set { _sAuthIPs = value; }
        }


        /// <summary>
        /// Authentication server IP(comma seperated).
        /// </summary>
        public static string AuthenticationIP
        {
            get { return _authIPs; }
            set { _authIPs = value; }
        }

        /// <summary>
        /// Folder path where all user data is stored.
        /// </summary>
        public static string AllUsersPath
        {
            get { return _allUserPath; }
            set { _allUserPath = value; }
        }

        /// <summary>
        /// Trading quote date
        /// </summary>
        public static string TQDate
        {
            get { return _tqDate; }
            set { _tqDate = value; }
        }

        public static string CurrentPubIP
        {
            get;
            set;
        }

        /// <summary>
        /// Initialized from the ANALYTICSIP resource string when the type is first used; a caller
        /// can replace it afterwards.
        /// </summary>
        public static string AnalyticsIP
        {
            get;
            set;
        } = Res.Strings.Get("ANALYTICSIP");

        private static int _tcpPort = 22110;

        /// <summary>
        /// Port number for tcp or tick data retrieval.
        /// </summary>
        public static int TcpPort
        {
            get { return _tcpPort; }
            set { _tcpPort = value; }
        }

        #region TCP SSL
        public static int TCPReceiveTimeout
        {
            // Default values for TCPReceiveTimeout, TCPBufferSize and ProfileStatusCode come from
            // these auto-property initializers; the code here never changes them.
            get;set;
        } = 15;
        public static int TCPBufferSize
        {
            get;set;
        } = 32;
        public static int ProfileStatusCode
        {
            get;set;
        } = 200;
        #endregion
        /// <summary>
        /// Positive change color percent trigger
        /// </summary>
        public static string ChgPerHigh
        {
            // The four change-percent triggers are kept as strings and are read from, and written
            // to, the per-user file by LoadAppData and SaveAppData under the keys H, O, h and o.
            get { return _chgPerHigh; }
            set { _chgPerHigh = value; }
        }

        /// <summary>
        /// Negative change color percent  trigger
        /// </summary>
        public static string ChgPerLow
        {
            get { return _chgPerLow; }
            set { _chgPerLow = value; }
        }

        /// <summary>
        /// Positive change color percent trigger
        /// </summary>
        public static string ChgPerHigh2
        {
            get { return _chgPerHigh2; }
            set { _chgPerHigh2 = value; }
        }

        /// <summary>
        /// Negative change color percent  trigger
        /// </summary>
        public static string ChgPerLow2
        {
            get { return _chgPerLow2; }
            set { _chgPerLow2 = value; }
        }

        /// <summary>
        /// Color for positive change.
        /// </summary>
        public static Color ChgHighColor
        {
            // These four change colors are stored in the per-user file as "R,G,B" under the keys
            // C, V, c and v; the alpha channel is never saved.
            get { return _chghighColor; }
            set { _chghighColor = value; }
        }

        /// <summary>
        /// Color for negative change.
        /// </summary>
        public static Color ChgLowColor
        {
            get { return _chglowColor; }
            set { _chglowColor = value; }
        }

        /// <summary>
        /// Color for positive change.
        /// </summary>
        public static Color ChgHighColor2
        {
            get { return _chghighcolor2; }
            set { _chghighcolor2 = value; }
        }

        /// <summary>
        /// Color for negative change.
        /// </summary>
        public static Color ChgLowColor2
        {
            get { return _chglowcolor2; }
            set { _chglowcolor2 = value; }
        }

        /// <summary>
        /// Publisher IP storeed in user data.
        /// </summary>
        public static string PublisherIP
        {
            get { return _pubIp; }
            set { _pubIp = value; }
        }

        public static bool DisConnect
        {
            get { return _disconnet; }
            set { _disconnet = value; }
        }

        /// <summary>
        /// Dataserver whose data is used.
        /// </summary>
        public static string DataServerIP
        {
            get { return LoginManager.DataserverIp; }
            set { LoginManager.DataserverIp = value; }
        }

        //MCX Subscribe
        /// <summary>
        /// Dataserver whose data is used.
        /// </summary>
        public static string DataServerIP1
        {
            get { return LoginManager.DataserverIp1; }
            set { LoginManager.DataserverIp1 = value; }
        }

        /// <summary>
        /// Backup dat server ip.
        /// </summary>
        public static string DataserverBkup
        {
            // Read-only because it returns a const; it cannot be changed at run time.
            get { return _dataserverBkup; }
        }

        /// <summary>
        /// Current system running date for database.
        /// </summary>
        public static DateTime CurrentDate
        {
            get { return _currentDate; }
            set { _currentDate = value; }
        }


        /// <summary>
        /// Destination id or default(previoulsy exchage id).
        /// </summary>
        public static int SetDefaultExchangeID
        {
            // Filled from the 'E' record in the per-user file. If that record does not parse as an
            // int, TryParse leaves 0 here.
            get { return _setdefaultmid; }
            set { _setdefaultmid = value; }
        }

        #region "Proxy Server"

        /// <summary>
        /// Proxy server.
        /// </summary>
        public static IWebProxy ProxyServer
        {
            // The stored proxy is what SaveProxy later writes to wpx.dat, but only when it is a
            // WebProxy.
            get
            {
                return _proxy;
            }
            set
            {
                _proxy = value;
                // Setting null clears IsProxyUsed, but setting a proxy does not raise it;
                // SaveProxy sets IsProxyUsed to true when it finds a proxy.
                if (_proxy == null)
                {
                    IsProxyUsed = false;
                }
            }
        }

        #endregion

        private static int _updatefreq = 1500;
        /// <summary>
        /// Frequency of tick data refreshes after these much milliseconds(Default 1500).
        /// </summary>
        public static int UpdateFrequency
        {
            get { return _updatefreq; }
            set { _updatefreq = value; }
        }

        /// <summary>
        /// Subscribe only MCX script market ticks.
        /// </summary>
        public static bool MCXonlySubscribe
        {
            get { return _isMcXonly; }
            set { _isMcXonly = value; }
        }

        public static string DefaultExchange
        {
            get;
            set;
        }

        public static string DefaultSegment
        {
            get;
            set;
        }

        public static string DefaultCursor
        {
            get;
            set;
        }

        public static string DefaultOrderQty
        {
            get;
            set;
        }

        public static string DefaultCmProduct
        {
            get;
            set;
        }

        public static string DefaultFoProduct
        {
            get;
            set;
        }

        public static string DefaultOrderType
        {
            get;
            set;
        }


        public static bool OrderConfirmation
        {
            get;
            set;
        }

        #region ltd
        public static Dictionary<int, DateTime> LTDateFromServer
        {
            get { return _ltdFromServer; }
            set { _ltdFromServer = value; }
        }

        #endregion
        /// <summary>
        /// Set to its starting value in the static constructor, not here.
        /// </summary>
        private static int _workStationTimeoutTime;
        public static int WorkStationTimeoutTime
        {
            get { return _workStationTimeoutTime; }
            set { _workStationTimeoutTime = value; }
        }

        public static int LastTokenSelected { get; set; }
        private static int _minTailingTicks = 0;
        public static int MinimumTralingTicks
        {
            get
            {
                return _minTailingTicks;
            }
            set
            {
                _minTailingTicks = value;
            }
        }
        #endregion

        #region Public Methods

        #region History Date
        /// <summary>
        /// Writes _ltdFromLocal to EodHisdate.dat as an Int32 count followed by, for each entry, an
        /// Int32 market id and an Int64 from DateTime.ToBinary. LoadLastHistoryDate reads this
        /// exact layout back, so the two must change together. FileMode.Create empties the file
        /// before writing, so a failure partway through leaves a short file; the loader then throws
        /// on it and keeps its current map.
        /// </summary>
        public static void SaveHistoryDate()
        {
            if (!Directory.Exists(HdatePath))
            {
                Directory.CreateDirectory(HdatePath);
            }
            using (var fsStream = new FileStream(HdatePath + "EodHisdate.dat", FileMode.Create, FileAccess.Write))
            {
                try
                {
                    var writer = new BinaryWriter(fsStream);
                    writer.Write(_ltdFromLocal.Count);
                    foreach (var item in _ltdFromLocal)
                    {
                        writer.Write(item.Key);
                        writer.Write(item.Value.ToBinary());
                    }
                    writer.Flush();
                }
                catch (Exception /*exception*/)
                {
                }
            }

        }

        /// <summary>
        /// Resolves a market's last trade date in three steps: the server map entry if there is
        /// one; otherwise, when _ltdate is empty, the fixed fallback date in the code; otherwise
        /// the date parsed from _ltdate minus 15 days. For example, with no server entry and an
        /// _ltdate whose first eight characters are 20100116, the result is the parsed day moved
        /// back 15 days.
        /// </summary>
        public static DateTime GetLTDateFromServer(int mid)
        {
            if (_ltdFromServer.ContainsKey(mid))
                return _ltdFromServer[mid];
            else if (string.IsNullOrEmpty(_ltdate))
                return new DateTime(2015, 12, 31);
            else
                return GetTime(_ltdate).AddDays(-15);
        }

        /// <summary>
        /// Adds or replaces the entry for one market; the change stays in memory until
        /// SaveHistoryDate writes it out.
        /// </summary>
        public static void SetLTDateFromLocal(int mid, DateTime dt)
        {
            _ltdFromLocal[mid] = dt;
        }


        /// <summary>
        /// Looks first in the local map, then in the server map, and finally returns
        /// DateTime.MinValue, which callers can test as "no date known".
        /// </summary>
        public static DateTime GetLTDateFromLocal(int mid)
        {
            if (_ltdFromLocal.ContainsKey(mid))
                return _ltdFromLocal[mid];
            else if (_ltdFromServer.ContainsKey(mid))
                return _ltdFromServer[mid];
            else
                return new DateTime(1, 1, 1);
        }

        /// <summary>
        /// Sets HstartDtFromFM in yyyyMMdd form. With a server date, the result is that date minus
        /// FeatureMaster.TotalHDataYr years and then minus 15 days; with TotalHDataYr 2, it lands
        /// two years and 15 days before the server date. Without a server date, only 15 days are
        /// taken off the parsed _ltdate and no years are removed. If neither date is known, the
        /// field keeps its previous value. GetLTDateForCA then runs in every case.
        /// </summary>
        public static void GetLTDateFromFM(int mid)
        {
            int totalYear = FeatureMaster.TotalHDataYr;
            if (_ltdFromServer.ContainsKey(mid))
            {
                var tDate = _ltdFromServer[mid];
                var cDate = tDate.AddYears(-totalYear);
                var reqdate = cDate.AddDays(-15);
                HstartDtFromFM = reqdate.ToString("yyyyMMdd");
            }
            else if (!string.IsNullOrEmpty(_ltdate))
            {
                var reqdate = GetTime(_ltdate);
                reqdate = reqdate.AddDays(-15);
                HstartDtFromFM = reqdate.ToString("yyyyMMdd");
            }

            GetLTDateForCA(mid);
        }

        /// <summary>
        /// Works the same way as GetLTDateFromFM but always goes back one year plus 15 days, and
        /// writes HdSDtForCA; the _ltdate fallback again subtracts only the 15 days.
        /// </summary>
        private static void GetLTDateForCA(int mid)
        {
            if (_ltdFromServer.ContainsKey(mid))
            {
                var tDate = _ltdFromServer[mid];
                var cDate = tDate.AddYears(-1);
                var reqdate = cDate.AddDays(-15);
                HdSDtForCA = reqdate.ToString("yyyyMMdd");
            }
            else if (!string.IsNullOrEmpty(_ltdate))
            {
                var reqdate = GetTime(_ltdate);
                reqdate = reqdate.AddDays(-15);
                HdSDtForCA = reqdate.ToString("yyyyMMdd");
            }
        }

        /// <summary>
        /// Reads the layout written by SaveHistoryDate into a new dictionary and only then swaps it
        /// into _ltdFromLocal. As a result, a short or damaged file throws inside the try and
        /// leaves the current map, empty at startup, in place rather than half filled.
        /// </summary>
        private static void LoadLastHistoryDate()
        {
            var path = HdatePath + "EodHisdate.dat";
            if (File.Exists(path))
            {
                using (var fsStream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        var reader = new BinaryReader(fsStream);
                        var count = reader.ReadInt32();
                        var dates = new Dictionary<int, DateTime>();
                        for (var i = 0; i < count; i++)
                        {
                            var mid = reader.ReadInt32();
                            dates[mid] = DateTime.FromBinary(reader.ReadInt64());
                        }
                        _ltdFromLocal = dates;
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion

        private static string[] _eod = new string[10];

        /// <summary>
        /// This initializer runs during type setup, when _userPath is still null; ScannerEvent
        /// recomputes the path before it uses it.
        /// </summary>
        private static string _filepath = UserPath + "\\SSEvent.dat";

        /// <summary>
        /// Empty means no last trade date is known. The expected content starts with eight yyyyMMdd
        /// digits, optionally followed by a space and a time part.
        /// </summary>
        private static string _ltdate = "";

        public static bool _isedisenabled = false;

        /// <summary>
        /// Reads avs.dll from the working directory as plain text. Version takes the raw text only
        /// when it parses as an int greater than zero, so leading zeros are kept: "0768" parses to
        /// 768 and Version becomes "0768". A missing file, empty text, zero, a negative number or
        /// non-numeric text leaves the default. SaveVers writes the same file.
        /// </summary>
        private static void LoadVers()
        {
            if (!File.Exists("avs.dll"))
            {
                return;
            }

            var txt = File.ReadAllText("avs.dll");
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }

            int cnt;

            int.TryParse(txt, out cnt);
            if (cnt > 0)
            {
                Version = txt;
            }
        }

        /// <summary>
        /// Same rules as LoadVers, but for Oavs.dll and OrderVersion; SaveOrdervers writes this
        /// file.
        /// </summary>
        public static void LoadOrderVersion()
        {
            if (!File.Exists("Oavs.dll"))
            {
                return;
            }

            var txt = File.ReadAllText("Oavs.dll");
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }

            int cnt;

            int.TryParse(txt, out cnt);
            if (cnt > 0)
            {
                OrderVersion = txt;
            }
        }

        public static void LoadProxy()
        {
            NetworkCredential cred = null;
            // The proxy user and password come from the 'u' and 'p' records that LoadAllUserInfo
            // read just before; both must be non-empty before a credential is built.
            if (_pxyUser != "" && _pxyPwd != "")
            {
                if (_pxyUser.Contains("\\"))
                {
                    var arr = _pxyUser.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    if (arr.Length > 1)
                    {
                        cred = new NetworkCredential(arr[1], _pxyPwd, arr[0]);
                    }
                }
                else
                {
                    cred = new NetworkCredential(_pxyUser, _pxyPwd);
                }

                if (cred != null)
                {
                    // ProxyCredential is set even when wpx.dat is missing, so a credential can
                    // exist without a proxy.
                    ProxyCredential = cred;
                }
            }

            // wpx.dat stores the address string (empty means none), the local-bypass flag, the
            // bypass list joined by ';' and the default-credentials flag, in the order SaveProxy
            // writes them.
            var path = _allUserPath + "\\wpx.dat";
            if (!File.Exists(path))
                return;
            using (var fsStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                WebProxy wproxy = null;
                try
                {
                    var reader = new BinaryReader(fsStream);
                    var address = reader.ReadString();
                    var bypassOnLocal = reader.ReadBoolean();
                    var bypassList = reader.ReadString().Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    // An empty stored address is passed as null, which gives a WebProxy with no
                    // address.
                    var proxy = new WebProxy(address == "" ? null : address, bypassOnLocal, bypassList);
                    proxy.UseDefaultCredentials = reader.ReadBoolean();
                    wproxy = proxy;
                }
                catch
                {
                }

                // A read failure or a short file leaves wproxy null, so ProxyServer and
                // IsProxyUsed are not touched.
                if (wproxy == null)
                {
                    return;
                }

                if (cred != null)
                {
                    wproxy.Credentials = cred;
                }
                // Going through the property, rather than setting _proxy directly, keeps the null
                // check in the setter in one place.
                ProxyServer = wproxy;
            }
        }

        /// <summary>
        /// Reads the shared file one line at a time. Blank lines, lines of odd length and lines
        /// that decode to an empty string are skipped. The first character of the decoded text
        /// chooses the field and the rest of the text is its value. Unknown keys are ignored, and a
        /// later line with the same key overwrites an earlier one.
        /// </summary>
        public static void LoadAllUserInfo()
        {
            if (!File.Exists(Fname))
            {
                return;
            }

            using (var strRead = new StreamReader(Fname))
            {
                string line;

                while ((line = strRead.ReadLine()) != null)
                {
                    if (line.Trim() == "")
                    {
                        continue;
                    }
                    var txt = Decode(line.Trim());
                    if (string.IsNullOrEmpty(txt))
                    {
                        continue;
                    }

                    switch (txt.Trim()[0])
                    {
                        case 'N':
                            LoginName = txt.Substring(1);
                            break;
                        case 'W':
                            Password = txt.Substring(1);
                            break;
                        case 'O':
                            PANDOBNumber = txt.Substring(1);
                            break;
                        case 'A':
                            {
                                // A stored loopback address is replaced by the AUTHENTICATIONIP
                                // resource, so AuthenticationIP ends up holding the resource value
                                // in that case.
                                SAuthenticationIP = txt.Substring(1);
                                if (SAuthenticationIP == "127.0.0.1")
                                {
                                    SAuthenticationIP = Res.Strings.Get("AUTHENTICATIONIP");
                                }
                                AuthenticationIP = SAuthenticationIP.Trim();
                                break;
                            }
                        case 'T':
                            TQDate = txt.Substring(1);
                            break;
                        case 'I':
                            PublisherIP = txt.Substring(1);
                            break;
                        case 'D':
                            // An empty 'D' value leaves the resource-based DataServerIP as it is.
                            if (txt.Substring(1) != "")
                            {
                                DataServerIP = txt.Substring(1);
                            }
                            break;
                        case 'P':
                            // TryParse writes false into IsProxyUsed when the text is not a valid
                            // bool.
                            bool.TryParse(txt.Substring(1), out IsProxyUsed);
                            break;
                        // Keys are case sensitive: lowercase 'u' and 'p' are the proxy user and
                        // password, while uppercase 'P' is the proxy-used flag.
                        case 'u':
                            _pxyUser = txt.Substring(1);
                            break;
                        case 'p':
                            _pxyPwd = txt.Substring(1);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Must run after UserName and Entitlement are set, because both are part of the folder
        /// path. It builds the per-user paths, creates the user-name folder, resets the ten server
        /// times to now, then applies the records in App.dat. A missing file leaves every
        /// preference at its current value. The record format and skip rules are the same as in
        /// LoadAllUserInfo, but the keys have their own meanings here.
        /// </summary>
        public static void LoadAppData()
        {
            // Added user data on 02-08-2014
            _userPath = _allUserPath + "\\" + UserName + "\\" + Entitlement.ToString();
            // App.dat sits in the folder made from the user name and entitlement, so each
            // entitlement keeps its own preferences; SaveAppData writes to this same path.
            _ufname = _userPath + "/App.dat";

            _userPathOnly = _allUserPath + "\\" + UserName;
            if (!Directory.Exists(_userPathOnly))
            {
                Directory.CreateDirectory(_userPathOnly);
            }

            for (var i = 0; i < 10; i++)
            {
                _serverDateTime[i] = DateTime.Now;
            }

            if (!File.Exists(_ufname))
            {
                return;
            }

            using (var strRead = new StreamReader(_ufname))
            {
                string line;

                while ((line = strRead.ReadLine()) != null)
                {
                    if (line.Trim() == "")
                    {
                        continue;
                    }
                    var txt = Decode(line.Trim());
                    if (string.IsNullOrEmpty(txt))
                    {
                        continue;
                    }

                    switch (txt.Trim()[0])
                    {

                        case 'D':
                            DefaultWorkSpace = txt.Substring(1);
                            break;
                        case 'L':
                            Language = txt.Substring(1);
                            break;
                        case 'T':
                            // TryParse sets _themeId to 0 when the text is not an int, so a bad
                            // record changes the theme rather than keeping the old one.
                            int.TryParse(txt.Substring(1), out _themeId);
                            ThemeId = _themeId;
                            break;
                        case 'H':
                            ChgPerHigh = txt.Substring(1);
                            break;
                        case 'O':
                            ChgPerLow = txt.Substring(1);
                            break;
                        case 'h':
                            ChgPerHigh2 = txt.Substring(1);
                            break;
                        case 'o':
                            ChgPerLow2 = txt.Substring(1);
                            break;

                        case 'E':
                            // Like the theme record, a value that is not an int sets the default
                            // exchange id to 0.
                            int.TryParse(txt.Substring(1), out _setdefaultmid);
                            break;

                        case 'u':
                            {
                                try
                                {
                                    // Here 'u' and 'd' are tick colors in "R,G,B" form. int.Parse
                                    // or Color.FromArgb throw on bad text or a value outside 0 to
                                    // 255, and the catch then keeps the old color. Parts beyond
                                    // the third are ignored.
                                    var vals = txt.Substring(1).Split(',');
                                    if (vals != null && vals.Length >= 3)
                                    {
                                        TableDefaults.TickUp = Color.FromArgb(int.Parse(vals[0]), int.Parse(vals[1]), int.Parse(vals[2]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }

                        case 'd':
                            {
                                try
                                {
                                    var vals = txt.Substring(1).Split(',');
                                    if (vals != null && vals.Length >= 3)
                                    {
                                        TableDefaults.TickDown = Color.FromArgb(int.Parse(vals[0]), int.Parse(vals[1]), int.Parse(vals[2]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }

                        case 'C':
                            {
                                try
                                {
                                    var vals = txt.Substring(1).Split(',');
                                    if (vals != null && vals.Length >= 3)
                                    {
                                        ChgHighColor = Color.FromArgb(int.Parse(vals[0]), int.Parse(vals[1]), int.Parse(vals[2]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }

                        case 'V':
                            {
                                try
                                {
                                    var vals = txt.Substring(1).Split(',');
                                    if (vals != null && vals.Length >= 3)
                                    {
                                        ChgLowColor = Color.FromArgb(int.Parse(vals[0]), int.Parse(vals[1]), int.Parse(vals[2]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case 'c':
                            {
                                try
                                {
                                    var vals = txt.Substring(1).Split(',');
                                    if (vals != null && vals.Length >= 3)
                                    {
                                        ChgHighColor2 = Color.FromArgb(int.Parse(vals[0]), int.Parse(vals[1]), int.Parse(vals[2]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }

                        case 'v':
                            {
                                try
                                {
                                    var vals = txt.Substring(1).Split(',');
                                    if (vals != null && vals.Length >= 3)
                                    {
                                        ChgLowColor2 = Color.FromArgb(int.Parse(vals[0]), int.Parse(vals[1]), int.Parse(vals[2]));
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case 'e':
                            {
                                try
                                {
                                    // bool.Parse accepts only true or false, ignoring case; any
                                    // other text is caught and the current setting stays.
                                    ChartDragDrop = bool.Parse(txt.Substring(1).ToString());
                                }
                                catch
                                {
                                }
                                break;
                            }
                            case 'X':
                            {
                                try
                                {
                                    IsLinkXlRtd = bool.Parse(txt.Substring(1).ToString());
                                }
                                catch
                                {
                                }
                                break;
                            }
                    }
                }
            }
        }

        #endregion

        #region Save methods

        /// <summary>
        /// Order matters: SaveProxy sets IsProxyUsed from the current proxy, and SaveAllUserInfo
        /// then writes that flag as the 'P' record. Per-user preferences are skipped when
        /// IsClearPersistance is set, but the shared file is always rewritten.
        /// </summary>
        public static void SaveAllInformation()
        {
            // Save procedure.
            SaveProxy();
            if (!IsClearPersistance)
            {
                SaveAppData();
            }
            SaveAllUserInfo();
        }

        /// <summary>
        /// Writes Version as plain text to the file LoadVers reads at startup; any failure is
        /// swallowed.
        /// </summary>
        public static void SaveVers()
        {
            try
            {
                File.WriteAllText("avs.dll", Version);
            }
            catch
            {
            }
        }
        public static void SaveOrdervers()
        {
            try
            {
                File.WriteAllText("Oavs.dll", OrderVersion);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only a WebProxy is written to wpx.dat. Any other IWebProxy still sets IsProxyUsed, but
        /// nothing is saved for it, so LoadProxy will not restore it.
        /// </summary>
        private static void SaveProxy()
        {
            if (_proxy == null)
            {
                IsProxyUsed = false;
                return;
            }

            IsProxyUsed = true;
            if (_proxy is WebProxy)
            {
                using (var fsStream = new FileStream(_allUserPath + "\\wpx.dat", FileMode.Create, FileAccess.Write))
                {
                    try
                    {
                        var wproxy = _proxy as WebProxy;
                        var writer = new BinaryWriter(fsStream);
                        writer.Write(wproxy.Address == null ? "" : wproxy.Address.ToString());
                        writer.Write(wproxy.BypassProxyOnLocal);
                        // Joined with ';' so that LoadProxy can split the list back on the same
                        // separator.
                        writer.Write(string.Join(";", wproxy.BypassList));
                        writer.Write(wproxy.UseDefaultCredentials);
                        writer.Flush();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns without writing when LoadAppData has not run, because _userPath is still null.
        /// Otherwise it creates the folder and rewrites App.dat in full with the keys that
        /// LoadAppData reads. The tick and change colors go out as decimal "R,G,B" and the bools as
        /// True or False.
        /// </summary>
        public static void SaveAppData()
        {
            if (_userPath == null)
            {
                return;
            }

            if (!Directory.Exists(_userPath))
            {
                Directory.CreateDirectory(_userPath);
            }

            using (var strWrite = new StreamWriter(_ufname))
            {
                strWrite.WriteLine(Encode("D" + DefaultWorkSpace));
                strWrite.WriteLine(Encode("L" + Language));
                strWrite.WriteLine(Encode("T" + ThemeId));
                strWrite.WriteLine(Encode("H" + ChgPerHigh));//Dt 26-09-2017 save change percentage trigger in App file
                strWrite.WriteLine(Encode("O" + ChgPerLow));
                strWrite.WriteLine(Encode("h" + ChgPerHigh2));
                strWrite.WriteLine(Encode("o" + ChgPerLow2));
                strWrite.WriteLine(Encode("E" + SetDefaultExchangeID));
                strWrite.WriteLine(Encode("u" + TableDefaults.TickUp.R + "," + TableDefaults.TickUp.G + "," + TableDefaults.TickUp.B));
                strWrite.WriteLine(Encode("d" + TableDefaults.TickDown.R + "," + TableDefaults.TickDown.G + "," + TableDefaults.TickDown.B));
                strWrite.WriteLine(Encode("C" + ChgHighColor.R + "," + ChgHighColor.G + "," + ChgHighColor.B));
                strWrite.WriteLine(Encode("V" + ChgLowColor.R + "," + ChgLowColor.G + "," + ChgLowColor.B));
                strWrite.WriteLine(Encode("c" + ChgHighColor2.R + "," + ChgHighColor2.G + "," + ChgHighColor2.B));
                strWrite.WriteLine(Encode("v" + ChgLowColor2.R + "," + ChgLowColor2.G + "," + ChgLowColor2.B));
                strWrite.WriteLine(Encode("e" + ChartDragDrop));
                strWrite.WriteLine(Encode("X" + IsLinkXlRtd)); //Dt 2-08-2016 Link XL_RTD Enable Disable
            }
        }
        /// <summary>
        /// Rewrites the shared file with the keys that LoadAllUserInfo reads. The 'D' record always
        /// takes the DATASERVERIP resource, not the current DataServerIP. Proxy user and password
        /// records appear only when a credential exists; otherwise the file no longer holds them
        /// after this save.
        /// </summary>
        public static void SaveAllUserInfo()
        {
            if (!Directory.Exists(_allUserPath))
            {
                Directory.CreateDirectory(_allUserPath);
            }

            using (var strWrite = new StreamWriter(Fname))
            {
                strWrite.WriteLine(Encode("N" + LoginName));
                strWrite.WriteLine(Encode("W" + Password));
                strWrite.WriteLine(Encode("O" + PANDOBNumber));
                strWrite.WriteLine(Encode("A" + AuthenticationIP));
                strWrite.WriteLine(Encode("T" + TQDate));
                strWrite.WriteLine(Encode("D" + Res.Strings.Get("DATASERVERIP")));
                strWrite.WriteLine(Encode("P" + IsProxyUsed));
                if (ProxyCredential != null)
                {
                    var cred = ProxyCredential;
                    string username = cred.Domain == "" ? cred.UserName : cred.Domain + "\\" + cred.UserName;
                    strWrite.WriteLine(Encode("u" + username));
                    strWrite.WriteLine(Encode("p" + cred.Password));
                }
            }
        }

        #endregion

        #region Encode decode

        /// <summary>
        /// Turns each character into two capital letters: its high four bits and low four bits,
        /// each added to 65 ('A'), so every output letter lies between 'A' and 'P'. For example,
        /// 'T' (0x54) becomes "FE" and '6' (0x36) becomes "DG", so "T6" encodes as "FEDG". Only the
        /// low eight bits of each char are kept. An exception, such as a null input, returns an
        /// empty string.
        /// </summary>
        private static string Encode(string stringToEncode)
        {
            try
            {
                String returnString = "";

                for (Int32 i = 0; i < stringToEncode.Length; i++)
                {
                    byte val = (byte)stringToEncode[i];

                    int X = ((val >> 4) & 0xF);
                    int Y = (val & 0xF);

                    returnString += ((char)(X + 65)).ToString();
                    returnString += ((char)(Y + 65)).ToString();
                }

                return (returnString);
            }
            catch (Exception /*exception*/)
            {
                return ("");
            }
        }

        /// <summary>
        /// Reverses Encode: each pair of letters is turned back into one character as (first - 65)
        /// * 16 + (second - 65), so "FE" gives 0x54, which is 'T'. An odd-length input returns an
        /// empty string, and the loaders then skip that line.
        /// </summary>
        private static string Decode(string strDecrypt)
        {
            try
            {
                StringBuilder returnValue = new StringBuilder();

                if (0 != (strDecrypt.Length % 2))
                {
                    return returnValue.ToString();
                }

                for (Int32 i = 0; i < strDecrypt.Length; i += 2)
                {
                    Int32 val = (Int32)(strDecrypt[i] - 65) << 4;
                    val += (strDecrypt[i + 1] - 65);
                    returnValue.Append((char)val);
                }

                return returnValue.ToString();
            }
            catch (Exception /*exception*/)
            {
                return ("");
            }
        }

        #endregion

        #region Time conversions

        /// <summary>
        /// Parses the first eight characters as yyyyMMdd, so "20100101" gives the first day of that
        /// year, and any text after them, such as a time part, is ignored. Null or anything shorter
        /// than eight characters returns default(DateTime). Digits that fail to parse become 0, and
        /// the DateTime constructor then throws for a zero year, month or day; the same happens for
        /// out-of-range values.
        /// </summary>
        public static DateTime GetTime(string sdate)
        {
            if (string.IsNullOrEmpty(sdate) || sdate.Length < 8)
            {
                return default(DateTime);
            }
            sdate = sdate.Trim();
            int year;

            int.TryParse(sdate.Substring(0, 4), out year);

            int month;

            int.TryParse(sdate.Substring(4, 2), out month);

            int day;

            int.TryParse(sdate.Substring(6, 2), out day);

            return new DateTime(year, month, day);
        }

        #endregion

        #region Getters and Seters

        public static int JDTime
        {
            get;
            set;
        }

        public static DateTime LastTradeDateTime
        {
            get
            {
                // JDTime is a count of seconds added to the fixed base date in the code, so a
                // JDTime of 86400 gives the day after that base.
                return new DateTime(1980, 1, 1).AddSeconds(JDTime);
            }
        }

        public static bool IsTransactionPasswordChecked
        {
            get;
            set;
        }

        public static bool Firstorderopen
        {
            get;
            set;
        }
        public static bool IsResetRequested
        {
            get; set;
        }

        #endregion

        #region "EXCHANGE DELAY TIME"

        private static int _tickRequestInterval = 1000;

        public static int TickRequestInterval
        {
            get
            {
                return _tickRequestInterval;
            }
            set
            {
                _tickRequestInterval = value;
            }
        }

        #endregion
		
		private static bool _isNortavioEvnorix = false;
        public static bool IsFyersevnorix
        {
            get { return _isNortavioEvnorix; }
            set { _isNortavioEvnorix = value; }
        }

        /// <summary>True once the user signed in through the broker's web sign-in.</summary>
        public static bool IsFyerskambala { get; set; }

        public static bool IsDalvaliaWrapper
        {
            get { return _isSelnetraWrapper; }
            set { _isSelnetraWrapper = value; }
        }
		
		public static bool IsTcpClientConnect = false;

        public static bool IsTranscationPassword = false;

        #region NEW AAS CHANGE

        private static string _vnsToken;

        public static string VnsToken
        {
            get { return _vnsToken; }
            set { _vnsToken = value; }
        }

        #region Async Await

        private static string _authtoken;

        public static string AuthToken
        {
            get { return _authtoken; }
            set { _authtoken = value; }
        }

        public static bool PingResponse(string ip, int timeout)
        {
            // This assignment replaces the process-wide protocol setting, so every later
            // ServicePointManager-based connection in the process uses TLS 1.2 only.
            ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;//28-sep-2016 Tls12
            using (var client = new System.Net.Http.HttpClient())
            {

                try
                {
                    // The timeout argument is in seconds.
                    client.Timeout = TimeSpan.FromSeconds(timeout);

                    if (string.IsNullOrEmpty(ip))
                    {
                        ip = Res.Strings.Get("AUTHENTICATIONIP");
                    }
                    var url = "https://" + ip.Trim();
                    // Blocks on .Result, so a failed request surfaces as an AggregateException;
                    // the general catch below turns it into false. Any response that is not a
                    // success status also returns false. The host is always tried over https.
                    var isconnected = client.GetAsync(url).Result.IsSuccessStatusCode;

                    return isconnected;
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
                catch (System.Net.Http.HttpRequestException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Sets HttpProtocal to https when the authentication host answers over https within five
        /// seconds, and to http otherwise; the static constructor ignores the return value.
        /// </summary>
        private static bool CheckSSL()
        {
            var response = PingResponse(AuthenticationIP,5);
            HttpProtocal = response ? "https://" : "http://";
            return response;
        }

        #endregion
        #endregion
    }
}
