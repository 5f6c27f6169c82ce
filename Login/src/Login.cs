/*
 * Runs the login dialog. On the Login click it first asks the servers for the current main
 * application version and the order component version, and offers to download whichever is newer.
 * It then opens a web-view sign-in. On success, the access token's fy_id claim becomes the user
 * name, a text block is passed to UC.GetAuthentication, and the dialog closes with OK, so Auth
 * returns true. Update progress is kept in static flags shared by the steps: a failed main update
 * stops the order update, and a finished update saves the versions and exits the process so the
 * user restarts. Download progress appears in pnlUpdates, which OnLoad hides by shrinking the form
 * and CheckUpdates shows again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using static System.String;

using Core;

namespace Login
{
  public class Login : Form
  {
    /// <summary>
    /// Result read by Auth once ShowDialog returns; written only by LoginCallbackThreadSafe, first
    /// with the web-view outcome and then with UC.GetAuthentication's answer.
    /// </summary>
    private static bool _loginState = false;
    /// <summary>
    /// True while the server's order version is ahead of the local one; SaveAllDatas exits the
    /// process only once this is false.
    /// </summary>
    private static bool _isOrderUpdate = false;
    private static bool _isHeightSet = false;
    /// <summary>
    /// Both switches default to true; for a user without the SpecialUser setting, a true switch
    /// makes GetVersion return before it reads any version number, so no update is offered.
    /// </summary>
    private static bool _isOrderUpdateSwitch = true;
    private static bool _isCommonUpdateSwitch = true;
    private static bool _isSpecialUserFlag = false;
    /// <summary>
    /// Set by a failed main update; CheckUpdateVersion then skips the order update.
    /// </summary>
    private static bool _isDsUpdateFailure = false;
    private static bool _isNoupdate = false;

    /// <summary>
    /// Local main version parsed in the constructor; stays 0 when LoginManager.Version is not
    /// numeric.
    /// </summary>
    private readonly int _cver;
    private int _nver;
    private int _ordercurver;
    private int _orderSerVer;
    /// <summary>
    /// Replaced by the third field of the version reply, but only when that host answers a ping.
    /// </summary>
    public static string AutoupdateIP = LoginManager.DataServerIP;
    private bool _isCompulsaryUpdate;
    private LoginWebView webView;
    private int _rep;

    /// <summary>
    /// Largest version gap still allowed to update in place; a fourth reply field can override it.
    /// Example: local 1200, server 1208 gives a gap of 8, so the process exits; at server 1207 the
    /// update is offered.
    /// </summary>
    private static int Maxblockversion = 8;

    private Panel pnlUpdates;
    private Label lblCompleted;
    private Label lblUpdate;
    private Label lblFileStatus;
    private ProgressBar prgUpdates;
    private Label lblPStatus;
    private TableLayoutPanel tblControls;
    private PictureBox picInitImage;
    private Button btnQuit;
    private Button btnLogin;
    private PictureBox picTitle;
    private LinkLabel llblConSet;
    private Panel panel1;
    private IContainer components = null;


    public Login()
    {
      // User info is loaded before the version is parsed, so _cver reflects the stored version.
      InitializeComponent();
      Icon = Res.Images.AppIcon;
      LoginManager.LoadAllUserInfo();
      LoginManager.AuthenticationIP = Res.Strings.Get("AUTHENTICATIONIP");
      picTitle.Image = Res.Images.Get("LOGINTITLE");
      picInitImage.Image = Res.Images.Get("LOGIN");
      int.TryParse(LoginManager.Version, out _cver);
      btnLogin.Click += new EventHandler(btnLogin_Click);
    }

    protected override void OnShown(EventArgs e)
    {
      btnLogin.Enabled = true;

      // A missing or non-boolean SpecialUser value leaves the flag false, because TryParse writes
      // false when it fails.
      string value = System.Configuration.ConfigurationManager.AppSettings["SpecialUser"];
      bool.TryParse(value, out _isSpecialUserFlag);

      if (!CheckNetFx45())
      {
        ConfirmBox.Show("You are running an older version of .Net framework.\r\nYou are required to upgrade your .Net framework to version 4.5 or above.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Info);
        Environment.Exit(0);
      }
    }

    private void btnLogin_Click(object sender, EventArgs e)
    {
      // The order version must be loaded before CheckUpdateVersion compares it; that check may
      // exit the process before authentication starts.
      LoginManager.LoadOrderVersion();
      LoginManager.IsReadBrokerVersion = true;
      int.TryParse(LoginManager.OrderVersion, out _ordercurver);
      CheckUpdateVersion();

      // Controls stay disabled while sign-in runs; the error and failure paths re-enable them so
      // the user can retry.
      tblControls.Enabled = false;
      DoAuthentication();
    }

    private bool CheckNetFx45()
    {
      // Reads the Release value under the v4 Full setup key; returns false when the key or the
      // value is missing, and true only when Release is at least 378389, the threshold OnShown's
      // message ties to version 4.5.
      using (var ndpKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full"))
      {
        if (ndpKey != null)
        {
          Object releaseKey = ndpKey.GetValue("Release");
          if (releaseKey != null)
          {
            int releaseKeyValue = int.Parse(releaseKey?.ToString() ?? "");
            return releaseKeyValue >= 378389;
          }
        }

        return false;
      }
    }

    private void CheckUpdateVersion()
    {
      // The main version is fetched before the order version. Both results are needed before the
      // block-gap check and the two update decisions below.
      GetVersion(false);

      GetVersion(true);

      // When the main switch suppressed the version read, _nver stays 0, so the gap is negative or
      // zero and no main update runs.
      var i1 = _nver - _cver;

      _isOrderUpdate = _orderSerVer > _ordercurver;
      if (i1 >= Maxblockversion)
      {
        ConfirmBox.Show("You are using very old version of our application \r\n Please uninstall the existing and install the new version \r\n Contact your administrator");
        Environment.Exit(0);
      }
      else
      {
        if (_nver > _cver)
        {
          _isHeightSet = false;
          GetUpdates(false);
        }

        // An order update runs only when the main update did not fail and was not declined.
        if (_isOrderUpdate && !_isDsUpdateFailure && !_isNoupdate)
          GetUpdates(true);
      }
    }

    public static bool Auth()
    {
      // ShowDialog blocks until the form closes; Quit maps to DialogResult.Cancel and leaves
      // _loginState as last set.
      var loginForm = new Login();
      loginForm.ShowDialog();
      return _loginState;
    }

    /// <summary>
    /// Do the authentication process
    /// </summary>
    private void DoAuthentication()
    {
      // The web view is shown non-modally, so the outcome arrives later through the success and
      // error events rather than as a return value.
      try
      {
        webView = new LoginWebView(
          new AuthorizeRequest()
        );

        webView.OnLoginSuccess += WebView_OnLoginSuccess;
        webView.OnLoginError += WebView_OnLoginError;
        webView.FormClosed += WebView_FormClosed;

        webView.Show();
      }
      catch (System.Reflection.TargetInvocationException ex)
      {
        // Only a TargetInvocationException from creating or showing the view is handled; it is
        // logged and the controls are re-enabled.
        var exceptionr = "";
        AppLogs.Logs.Write(ex);
        tblControls.Enabled = true;
      }
    }

    private void WebView_FormClosed(object sender, FormClosedEventArgs e)
    {
    }

    private void WebView_OnLoginError(string obj)
    {
      AppLogs.Logs.Trace("Nortavio kambala Login error:\t" + obj.ToString());
      // Reports failure through the thread-marshalling callback, which re-enables the controls.
      LoginCallback(false);
    }

    private void WebView_OnLoginSuccess(TokenResponse obj)
    {
      // The web view is closed before the token is read. The token is parsed from its string form,
      // and First throws when no claim has type fy_id.
      webView.Close();
      var tokenHandler = new JwtSecurityToken(obj.AccessToken.ToString());

      LoginManager.UserName = tokenHandler.Claims.First(claim => claim.Type == "fy_id").Value;
      LoginManager.IsFyerskambala = true;
      LoginCallback(true);
    }

    /// <summary>
    /// UI thread safe login processing method
    /// </summary>
    /// <param name="isSuccess"></param>
    public void LoginCallback(bool isSuccess)
    {
      // The web-view events may fire off the UI thread; Invoke runs the handler synchronously on
      // the form's thread.
      if (InvokeRequired) Invoke(new Action<bool>(LoginCallbackThreadSafe), isSuccess);
      else LoginCallbackThreadSafe(isSuccess);
    }

    /// <summary>
    /// Method which set the Login Result and dialog result to OK
    /// </summary>
    /// <param name="isSuccess"></param>
    private void LoginCallbackThreadSafe(bool isSuccess)
    {
      _loginState = isSuccess;
      if (!_loginState)
      {
        tblControls.Enabled = true;
      }
      else
      {
        // Text handed to UC.GetAuthentication; it embeds the signed-in user name, today's date as
        // yyyyMMdd and the AUTHENTICATIONIP resource string several times.
        string LoginString = "\r\n" +
          "              STOK\r\n" +
          "              UN" + LoginManager.UserName + Environment.NewLine +
          "PRG \r\n" +
          "              PK8\r\n" +
          "              ED29990101\r\n" +
          "              CD" + DateTime.Today.ToString("yyyyMMdd") + Environment.NewLine +
          "VR0100\r\n" +
          "              MI0             \r\n" +
          "              XC1,2,3\r\n" +
          "              MK1,NSE,29990101,A,1,1,1\r\n" +
          "              MK2,BSE,29990101,A,1,1,0\r\n" +
          "              MK3,MCX,29990101,A,1,1,0\r\n" +
          "              DS" + Res.Strings.Get("AUTHENTICATIONIP") + "," + Res.Strings.Get("AUTHENTICATIONIP") + Environment.NewLine +
          "CF" + Res.Strings.Get("AUTHENTICATIONIP") + "," + Res.Strings.Get("AUTHENTICATIONIP") + Environment.NewLine +
          "CF" + Res.Strings.Get("AUTHENTICATIONIP") + "," + Res.Strings.Get("AUTHENTICATIONIP");

        _loginState = UC.GetAuthentication(LoginString, this);

        // Probes the first DADIPs entry over HTTPS; on success later requests built from
        // HttpProtocal use https, otherwise the protocol is left unchanged.
        string AuthIp = LoginManager.DADIPs[0];
        bool sslChk = CheckSSL(AuthIp);
        if (sslChk)
        {
          LoginManager.HttpProtocal = "https://";
        }

        if (_loginState)
        {
          // Downloads start before DialogResult is set, because setting it to OK closes the dialog
          // and lets Auth return.
          TradeFactory.GetDownloads();
          LoginManager.SAuthenticationIP = LoginManager.AuthenticationIP;
          DialogResult = DialogResult.OK;
        }
        else
        {
          tblControls.Enabled = true;
        }
      }
    }


    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Hides the update panel's height (66 at design size); CheckUpdates adds it back when a
      // download starts.
      Height -= pnlUpdates.Height;
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      DoClosingProcess();
      base.OnClosing(e);
    }

    private static bool CheckSSL(string domain)
    {
      // Any failure returns false: timeout after 2 seconds, a non-success status, or an exception,
      // which arrives wrapped when read through Result.
      using (var client = new HttpClient())
      {
        using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(2)))
        {
          try
          {
            var response = client.GetAsync("https://" + domain, cts.Token);
            return response.Result.IsSuccessStatusCode;
          }
          catch (OperationCanceledException)
          {
            return false;
          }
          catch (HttpRequestException)
          {
            return false;
          }
          catch (Exception)
          {
            return false;
          }
        }
      }
    }

    private void DoClosingProcess()
    {
    }

    private void GetVersion(bool isOrderupdate)
    {
      // The main check is a single https request carrying _cver. The order check makes up to 5
      // attempts against AuthenticationIP using the current HttpProtocal. Each reply is split on
      // commas. Example: "C1210,false,host,8" sets the switch to false, tries host, sets the gap
      // to 8, and gives _nver 1210, marked compulsory when it is above _cver.
      CWC wc = new CWC();
      string url;
      string[] arrUpdate = new string[] { "" };
      if (isOrderupdate == false)
      {
        url = "https://" + LoginManager.DataServerIP + "/AutoUpdateIM//AUVersionFlag.aspx?x=" + _cver;

        try
        {

          var yourString = wc.DownloadString(new Uri(url));
          arrUpdate = yourString.Split(',');
        }
        catch (Exception ex)
        {
          AppLogs.Logs.Write(ex);
        }
      }
      else
      {
        int count = 0;
        while (count < 5)
        {

          url = LoginManager.HttpProtocal + LoginManager.AuthenticationIP + "/AutoUpdateIMTcpOrder/AUVersionFlag.aspx?cmd=ver";

          try
          {

            var yourString = wc.DownloadString(new Uri(url));
            arrUpdate = yourString.Split(',');
          }
          catch (Exception ex)
          {
            count++;
            AppLogs.Logs.Write(ex);
            continue;
          }

          break;
        }
      }
      // With fewer than two fields or an empty first field, every version and switch keeps its
      // current value.
      if (arrUpdate.Length < 2 || String.IsNullOrEmpty(arrUpdate[0]))
        return;

      if (isOrderupdate == false)
      {
        // An empty or non-boolean switch field counts as true, which suppresses the update for
        // ordinary users.
        if (String.IsNullOrEmpty(arrUpdate[1]))
        {
          _isCommonUpdateSwitch = true;
        }
        else
        {
          try
          {
            _isCommonUpdateSwitch = Boolean.Parse(arrUpdate[1]);
          }
          catch (Exception)
          {
            _isCommonUpdateSwitch = true;
          }
        }

        if (arrUpdate.Length > 2)
        {
          var frmwait = PingResponse(arrUpdate[2].Trim());
          if (frmwait)
          {
            AutoupdateIP = arrUpdate[2].Trim();
          }
        }
        if (arrUpdate.Length > 3)
        {
          Maxblockversion = Int32.Parse(arrUpdate[3].Trim());
        }
        if (!_isSpecialUserFlag && _isCommonUpdateSwitch)
          return;
        // Substring(1) drops the leading letter before parsing; a failed parse leaves _nver at 0.
        int.TryParse(arrUpdate[0].Substring(1), out _nver);
        if (arrUpdate[0].StartsWith("C"))
          _isCompulsaryUpdate = _nver > _cver;
      }
      else
      {
        if (String.IsNullOrEmpty(arrUpdate[1]))
        {
          _isOrderUpdateSwitch = true;
        }
        else
        {
          try
          {
            _isOrderUpdateSwitch = Boolean.Parse(arrUpdate[1]);
          }
          catch (Exception)
          {
            _isOrderUpdateSwitch = true;
          }
        }
        if (!_isSpecialUserFlag && _isOrderUpdateSwitch)
          return;

        // The order reply's first field is parsed whole, with no prefix letter.
        int.TryParse(arrUpdate[0], out _orderSerVer);
      }
    }

    private static bool PingResponse(String IP)
    {
      try
      {
        Ping sender = new Ping();
        bool sendingtimeout;
        // Uses Ping's default timeout; any exception is reported as unreachable.
        PingReply reply = sender.Send(IP);
        if (reply != null && reply.Status == IPStatus.Success)
        {
          sendingtimeout = true;
        }
        else
          sendingtimeout = false;
        return sendingtimeout;
      }
      catch (Exception)
      {
        return false;
      }

    }

    private void GetUpdates(bool isOrderUpDate)
    {
      try
      {
        if (isOrderUpDate == false)
        {
          // Declining the main update exits the process; declining the order update logs out
          // first, then exits.
          if (ConfirmBox.Show("Your version has been updated. Do you wish to download the changes now?", ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Confirm) == DialogResult.Yes)
            CheckUpdates(isOrderUpDate);
          else
          {
            _isNoupdate = true;
            Environment.Exit(0);
          }
        }
        else if (isOrderUpDate && !_isHeightSet)
        {
          if (ConfirmBox.Show("Your Order version has been updated. Do you wish to download the changes now?", ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Confirm) == DialogResult.Yes)
            CheckUpdates(isOrderUpDate);
          else
          {
            TradeFactory.Logout();
            Environment.Exit(0);
          }
        }
        else
          CheckUpdates(isOrderUpDate);
      }
      catch (Exception ex)
      {
        AppLogs.Logs.Write(ex);
      }

    }

    /// <summary>
    /// Check for updates
    /// </summary>
    private void CheckUpdates(bool isOrderUpDate)
    {

      // The panel height is added only while _isHeightSet is false; the main path also sets the
      // flag.
      if (isOrderUpDate == false && !_isHeightSet)
      {
        Height += pnlUpdates.Height;
        _isHeightSet = true;
      }
      else if (isOrderUpDate && !_isHeightSet)
        Height += pnlUpdates.Height;
      tblControls.Enabled = false;
      if (isOrderUpDate == false)
        GetDartstockUpdates();
      if (isOrderUpDate == true)
        GetOrderUpdate(true);
    }

    private void GetDartstockUpdates()
    {
      var downloader = new Downloader(false);
      downloader.OnProgressChanged += dn_OnProgressChanged;
      pnlUpdates.Visible = true;
      // Downloads from _cver to _nver. Only a successful download that also passes
      // VerifyAutoUpdate saves the version; any other outcome reports failure and deletes the
      // Updates folder.
      if (downloader.DownloadFiles(_cver.ToString(), _nver.ToString(), false))
      {
        if (VerifyAutoUpdate(_cver, _nver, true))
          SaveVersions(false);
        else
          FailedAutoUpdate(true);
      }
      else
        FailedAutoUpdate(true);
    }

    private void GetOrderUpdate(bool isorder)
    {
      var downloader = new Downloader(true);
      downloader.OnProgressChanged += dn_OnProgressChanged;
      pnlUpdates.Visible = true;
      // Same flow for the order component, using the local and server order versions.
      if (downloader.DownloadFiles(_ordercurver.ToString(), _orderSerVer.ToString(), true))
      {
        if (VerifyAutoUpdate(_ordercurver, _orderSerVer, false))
          SaveVersions(true);
        else
          FailedAutoUpdate(false);
      }
      else
        FailedAutoUpdate(false);
    }

    private void SaveVersions(bool Isorder)
    {
      // After a main update, SaveAllDatas does not exit while an order update is pending, so the
      // order download still runs. SaveOrderversion clears that flag first, so the order save ends
      // in exit.
      if (!Isorder)
      {
        SaveDartstockVersion();
        SaveAllDatas();
      }
      else if (Isorder)
      {
        SaveOrderversion();
        SaveAllDatas();
      }
    }

    private void SaveDartstockVersion()
    {
      var strVersion = _nver.ToString();
      // Adds at most one leading zero: 123 becomes "0123", but 12 becomes "012".
      if (strVersion.Length < 4)
        strVersion = "0" + strVersion;
      LoginManager.Version = strVersion;
      LoginManager.SaveVers();
    }

    private static void SaveAllDatas()
    {
      if (!_isOrderUpdate)
      {
        LoginManager.SaveAllInformation();
        Logout();
        // Waits one second after logout before telling the user to restart, then ends the process.
        Thread.Sleep(1000);
        ConfirmBox.Show("Your application has been updated successfully.\r\nPlease re-start the application for the updates to take effect");
        Environment.Exit(0);
      }
    }

    private void SaveOrderversion()
    {
      var strOrderVersion = _orderSerVer.ToString();
      if (strOrderVersion.Length < 4)
        strOrderVersion = "0" + strOrderVersion;
      LoginManager.OrderVersion = strOrderVersion;
      LoginManager.SaveOrdervers();
      // Must be cleared before SaveAllDatas runs so that it exits.
      _isOrderUpdate = false;
    }

    private static void Logout()
    {
      TradeFactory.Logout();
    }

    private bool VerifyAutoUpdate(int cver, int nver, bool commonUpdate)
    {
      // Passes only when Updates holds Amendment.txt, the list of newer files is non-empty, and
      // the folder holds more files than that list. Example: 3 listed names and 4 files,
      // Amendment.txt included, passes; 3 files fails. Any exception counts as failure.
      var dir = Application.StartupPath + @"\Updates";
      if (!Directory.Exists(dir))
        return false;
      try
      {
        var path = dir + "\\Amendment.txt";
        if (!File.Exists(path))
          return false;
        var files = GetFileDetails(cver, path, commonUpdate);
        if (files == null || !(files.Count > 0))
          return false;
        var info = new DirectoryInfo(dir);
        var fileInfo = info.GetFiles();
        if (fileInfo.Length == 0)
          return false;
        return fileInfo.Length > files.Count;
      }
      catch
      {
        return false;
      }
    }

    private List<string> GetFileDetails(int cver, string fpath, bool commonupdate)
    {
      // Each line needs exactly four tab-separated fields: field 0 is a version, field 2 a file
      // name. Lines at or below cver are skipped, as is login.dll during a main update. Names are
      // trimmed and kept once. A non-numeric version throws, and VerifyAutoUpdate treats that as
      // failure.
      var tradedll = new List<string>();
      using (var sw = new StreamReader(fpath))
      {
        string s;
        while ((s = sw.ReadLine()) != null)
        {
          var sarr = s.Split('\t');
          if (sarr.Length != 4)
          {
            continue;
          }
          var chk = Convert.ToInt32(sarr[0].Trim());
          if (chk <= cver)
          {
            continue;
          }
          if (sarr[2].ToLower() == "login.dll" && commonupdate)
          {
            continue;
          }
          if (!tradedll.Contains(sarr[2].Trim()))
            tradedll.Add(sarr[2].Trim());
        }
      }
      return tradedll;
    }

    private static void FailedAutoUpdate(bool isMsg)
    {
      // A main failure always shows the message and blocks the order update; an order failure
      // shows it only while _isOrderUpdate is set. Either way, partial downloads are removed and
      // delete errors are ignored.
      if (isMsg)
      {
        _isDsUpdateFailure = true;
        ConfirmBox.Show("New version update did not succeeded. You are running the old version.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Info);
      }
      else if (_isOrderUpdate && !isMsg)
      {
        ConfirmBox.Show("New version update did not succeeded. You are running the old version.",
          ConfirmBox.Buttons.OK, ConfirmBox.Icons.Info);
      }
      var dir = Application.StartupPath + @"\Updates";
      try
      {
        if (Directory.Exists(dir))
          Directory.Delete(dir, true);
      }
      catch
      {
      }
    }

    private void dn_OnProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
      // UserState holds the file name, a zero-based index and a total. Example: {"a.dll","1","5"}
      // shows "2/5".
      var argsUserState = (string[])e.UserState;
      var argsFilename = argsUserState[0];
      lblFileStatus.Text = (Convert.ToInt16(argsUserState[1]) + 1)
        + "/" + (argsUserState[2]);
      lblUpdate.Text = "Update(s)";
      lblPStatus.Text = e.ProgressPercentage + "%";
      lblCompleted.Text = "Completed";
      prgUpdates.Value = e.ProgressPercentage;
    }

    private void llblConSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      FrmConSetting FrmSetting = new FrmConSetting();
      // Opens the connection settings modally; its result is ignored.
      _ = FrmSetting.ShowDialog();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// pnlUpdates starts hidden and docked at the bottom. Enter triggers Login, whose click handler
    /// is wired in the constructor, and Esc triggers Quit, which returns Cancel.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(Login));
      pnlUpdates = new Panel();
      prgUpdates = new ProgressBar();
      lblCompleted = new Label();
      lblUpdate = new Label();
      lblFileStatus = new Label();
      lblPStatus = new Label();
      tblControls = new TableLayoutPanel();
      picInitImage = new PictureBox();
      picTitle = new PictureBox();
      panel1 = new Panel();
      btnLogin = new Button();
      btnQuit = new Button();
      llblConSet = new LinkLabel();
      pnlUpdates.SuspendLayout();
      tblControls.SuspendLayout();
      ((ISupportInitialize)picInitImage).BeginInit();
      ((ISupportInitialize)picTitle).BeginInit();
      panel1.SuspendLayout();
      SuspendLayout();
      // 
      // pnlUpdates
      // 
      pnlUpdates.AutoSize = true;
      pnlUpdates.Controls.Add(prgUpdates);
      pnlUpdates.Controls.Add(lblCompleted);
      pnlUpdates.Controls.Add(lblUpdate);
      pnlUpdates.Controls.Add(lblFileStatus);
      pnlUpdates.Controls.Add(lblPStatus);
      pnlUpdates.Dock = DockStyle.Bottom;
      pnlUpdates.Location = new Point(4, 281);
      pnlUpdates.Name = "pnlUpdates";
      pnlUpdates.Size = new Size(362, 66);
      pnlUpdates.TabIndex = 16;
      pnlUpdates.Visible = false;
      // 
      // prgUpdates
      // 
      prgUpdates.ForeColor = SystemColors.ControlText;
      prgUpdates.Location = new Point(6, 44);
      prgUpdates.Name = "prgUpdates";
      prgUpdates.Size = new Size(353, 19);
      prgUpdates.Step = 20;
      prgUpdates.TabIndex = 34;
      // 
      // lblCompleted
      // 
      lblCompleted.AutoSize = true;
      lblCompleted.BackColor = Color.Transparent;
      lblCompleted.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
      lblCompleted.ForeColor = Color.Black;
      lblCompleted.Location = new Point(62, 26);
      lblCompleted.Name = "lblCompleted";
      lblCompleted.Size = new Size(0, 13);
      lblCompleted.TabIndex = 37;
      // 
      // lblUpdate
      // 
      lblUpdate.AutoSize = true;
      lblUpdate.BackColor = Color.Transparent;
      lblUpdate.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
      lblUpdate.ForeColor = Color.Black;
      lblUpdate.Location = new Point(62, 8);
      lblUpdate.Name = "lblUpdate";
      lblUpdate.Size = new Size(0, 13);
      lblUpdate.TabIndex = 36;
      // 
      // lblFileStatus
      // 
      lblFileStatus.AutoSize = true;
      lblFileStatus.BackColor = Color.Transparent;
      lblFileStatus.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
      lblFileStatus.ForeColor = Color.Black;
      lblFileStatus.Location = new Point(14, 8);
      lblFileStatus.Name = "lblFileStatus";
      lblFileStatus.Size = new Size(0, 13);
      lblFileStatus.TabIndex = 35;
      // 
      // lblPStatus
      // 
      lblPStatus.AutoSize = true;
      lblPStatus.BackColor = Color.Transparent;
      lblPStatus.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
      lblPStatus.ForeColor = Color.Black;
      lblPStatus.Location = new Point(14, 26);
      lblPStatus.Name = "lblPStatus";
      lblPStatus.Size = new Size(0, 13);
      lblPStatus.TabIndex = 33;
      // 
      // tblControls
      // 
      tblControls.ColumnCount = 3;
      tblControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 27f));
      tblControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 61f));
      tblControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12f));
      tblControls.Controls.Add(picInitImage, 0, 0);
      tblControls.Controls.Add(picTitle, 1, 0);
      tblControls.Controls.Add(panel1, 1, 1);
      tblControls.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      tblControls.Location = new Point(4, 4);
      tblControls.Name = "tblControls";
      tblControls.RowCount = 3;
      tblControls.RowStyles.Add(new RowStyle(SizeType.Percent, 43.63636f));
      tblControls.RowStyles.Add(new RowStyle(SizeType.Percent, 30.18182f));
      tblControls.RowStyles.Add(new RowStyle(SizeType.Percent, 26.18182f));
      tblControls.Size = new Size(362, 274);
      tblControls.TabIndex = 17;
      // 
      // picInitImage
      // 
      picInitImage.Dock = DockStyle.Fill;
      picInitImage.InitialImage = (Image)resources.GetObject("picInitImage.InitialImage");
      picInitImage.Location = new Point(3, 3);
      picInitImage.Name = "picInitImage";
      tblControls.SetRowSpan(picInitImage, 3);
      picInitImage.Size = new Size(91, 268);
      picInitImage.SizeMode = PictureBoxSizeMode.StretchImage;
      picInitImage.TabIndex = 2;
      picInitImage.TabStop = false;
      picInitImage.Visible = false;
      // 
      // picTitle
      // 
      picTitle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      tblControls.SetColumnSpan(picTitle, 2);
      picTitle.Location = new Point(104, 28);
      picTitle.Margin = new Padding(7, 3, 2, 3);
      picTitle.Name = "picTitle";
      picTitle.Size = new Size(222, 88);
      picTitle.SizeMode = PictureBoxSizeMode.AutoSize;
      picTitle.TabIndex = 3;
      picTitle.TabStop = false;
      // 
      // panel1
      // 
      tblControls.SetColumnSpan(panel1, 2);
      panel1.Controls.Add(btnLogin);
      panel1.Controls.Add(btnQuit);
      panel1.Controls.Add(llblConSet);
      panel1.Location = new Point(100, 122);
      panel1.Name = "panel1";
      tblControls.SetRowSpan(panel1, 2);
      panel1.Size = new Size(222, 149);
      panel1.TabIndex = 5;
      // 
      // btnLogin
      // 
      btnLogin.Anchor = AnchorStyles.Right;
      btnLogin.Location = new Point(16, 35);
      btnLogin.Name = "btnLogin";
      btnLogin.Size = new Size(61, 23);
      btnLogin.TabIndex = 3;
      btnLogin.Text = "Login";
      btnLogin.UseVisualStyleBackColor = true;
      // 
      // btnQuit
      // 
      btnQuit.Anchor = AnchorStyles.Right;
      btnQuit.DialogResult = DialogResult.Cancel;
      btnQuit.Location = new Point(100, 35);
      btnQuit.Name = "btnQuit";
      btnQuit.Size = new Size(65, 23);
      btnQuit.TabIndex = 4;
      btnQuit.Text = "Quit";
      btnQuit.UseVisualStyleBackColor = true;
      // 
      // llblConSet
      // 
      llblConSet.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      llblConSet.AutoSize = true;
      llblConSet.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
      llblConSet.ImageAlign = ContentAlignment.MiddleLeft;
      llblConSet.Location = new Point(37, 79);
      llblConSet.Margin = new Padding(3, 5, 3, 0);
      llblConSet.Name = "llblConSet";
      llblConSet.Size = new Size(103, 13);
      llblConSet.TabIndex = 12;
      llblConSet.TabStop = true;
      llblConSet.Text = "Connection Settings";
      llblConSet.TextAlign = ContentAlignment.MiddleLeft;
      llblConSet.LinkClicked += new LinkLabelLinkClickedEventHandler(llblConSet_LinkClicked);
      // 
      // Login
      // 
      AcceptButton = btnLogin;
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = Color.White;
      CancelButton = btnQuit;
      ClientSize = new Size(370, 351);
      Controls.Add(tblControls);
      Controls.Add(pnlUpdates);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      Icon = (Icon)resources.GetObject("$this.Icon");
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "Login";
      Padding = new Padding(4);
      StartPosition = FormStartPosition.CenterScreen;
      Text = "Login";
      pnlUpdates.ResumeLayout(false);
      pnlUpdates.PerformLayout();
      tblControls.ResumeLayout(false);
      tblControls.PerformLayout();
      ((ISupportInitialize)picInitImage).EndInit();
      ((ISupportInitialize)picTitle).EndInit();
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
