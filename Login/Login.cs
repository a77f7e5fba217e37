/*
 * Shows a modal login dialog that checks for updates before it signs the user in. Pressing Login
 * first requires .NET Framework 4.5, then runs the update check, then authenticates. The update
 * check asks the server for two versions: the application version and an order component version.
 * When a version is newer, the form grows to show a progress panel, downloads files with
 * Downloader, checks them against Amendment.txt and saves the new version. After a completed
 * update the process usually exits so a restart picks it up. Most flags are static and shared
 * between these steps, so the order of calls decides the outcome, and Auth reads the result after
 * the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using Core;
using Core.Res;
using Microsoft.Win32;
using File = System.IO.File;

namespace Login
{
    /// <summary>
    /// Login form whose static update and login flags are set by the version check and read by the
    /// update, failure and save steps later in the same click.
    /// </summary>
    public class Login : Form
    {
        /// <summary>
        /// Set from the second field of the order version reply; while true, and the user is not
        /// special, the server order version is never read.
        /// </summary>
        private static bool _isOrderUpdateSwitch = true;
        /// <summary>
        /// Set from the second field of the application version reply; while true, and the user is
        /// not special, _nver stays unread, so no application update is offered.
        /// </summary>
        private static bool _isCommonUpdateSwitch = true;
        /// <summary>
        /// Read from the SpecialUser app setting; when true, server versions are read even if the
        /// update switches are on.
        /// </summary>
        private static bool _isSpecialUserFlag = false;
        /// <summary>
        /// Starts as the data server address and is replaced by the third reply field only when
        /// that host answers a ping.
        /// </summary>
        public static string AutoupdateIP = LoginManager.DataServerIP;
        /// <summary>
        /// Gap at which the client is refused: with _cver 100 and _nver 108, 108 - 100 = 8 &gt;= 8,
        /// so the app exits. The fourth field of the server reply can override it.
        /// </summary>
        private static int Maxblockversion = 8;
        /// <summary>
        /// Mirrors the Remember checkbox through its Click handler.
        /// </summary>
        private static bool _doRemember = false;

        #region private variables

        /// <summary>
        /// True only when the server version tag starts with "C" and is newer than _cver.
        /// </summary>
        private bool _isCompulsaryUpdate;
        /// <summary>
        /// Static so that Auth can read the result after the form has closed.
        /// </summary>
        private static bool _loginState;
        /// <summary>
        /// True while the server order version is newer than the local one. SaveOrderversion clears
        /// it, and it decides which failure message shows and whether SaveAllDatas exits.
        /// </summary>
        private static bool _isOrderUpdate;
        /// <summary>
        /// Records that the form has already been enlarged for the update panel by an application
        /// update.
        /// </summary>
        private static bool _isHeightSet;
        /// <summary>
        /// Set when an application update fails; it stops the order update in the same check.
        /// </summary>
        private static bool _isDsUpdateFailure;
        private static bool _isNoupdate;
        /// <summary>
        /// Current application version parsed from LoginManager.Version; it stays 0 if that text is
        /// not a number.
        /// </summary>
        private readonly int _cver;
        private int _nver;
        private int _ordercurver;
        private int _orderSerVer;
        /// <summary>
        /// Backing value for Setpassword.
        /// </summary>
        private string _textpw;

        #endregion

        private IContainer components;
        private Panel pnlUpdates;
        private Label lblCompleted;
        private Label lblUpdate;
        private Label lblFileStatus;
        private ProgressBar prgUpdates;
        private Label lblPStatus;
        private TableLayoutPanel tblControls;
        private Label lblUserName;
        private TextBox txtPassword;
        private PictureBox picInitImage;
        private FlowLayoutPanel flCmd;
        private Button btnQuit;
        private Button btnLogin;
        private TextBox txtUserName;
        private CheckBox chkRemember;
        private LinkLabel llblConSet;
        private PictureBox picTitle;
        private LinkLabel linklblforgetpwd;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel1;
        private CheckBox chkshowpwd;
        private Label lblPassword;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Login()
        {
            // btnLogin.Click is attached here rather than in InitializeComponent, so Login has
            // exactly one handler.
            InitializeComponent();
            Icon = Core.Res.Images.AppIcon;
            picTitle.Image = Core.Res.Images.Get("LOGINTITLE");
            picInitImage.Image = Core.Res.Images.Get("LOGIN");
            int.TryParse(LoginManager.Version, out _cver);
            // A missing or non-boolean setting leaves the flag false.
            bool.TryParse(ConfigurationManager.AppSettings["SpecialUser"], out _isSpecialUserFlag);
            btnLogin.Click += btnLogin_Click;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The process ends at once if the framework check fails, before any network call.
            if (!CheckNetFx45())
            {
                ConfirmBox.Show("You are using an older version of .Net framework.\r\nYou should upgrade your .Net framework to version 4.5 or above.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                Environment.Exit(0);
            }
            // Inputs stay disabled during the update check and authentication; they are enabled
            // again only after a failed login.
            tblControls.Enabled = false;
            // The local order version must be loaded before CheckUpdateVersion compares it with
            // the server's.
            LoginManager.LoadOrderVersion();
            int.TryParse(LoginManager.OrderVersion, out _ordercurver);
            // Runs before authentication and may end the process, either for a too-old client or
            // after a completed update.
            CheckUpdateVersion();
            _loginState = DoAuthentication();
            if (_loginState)
            {
                // On success the authentication address is copied, and setting DialogResult closes
                // the modal dialog.
                LoginManager.SAuthenticationIP = LoginManager.AuthenticationIP;
                DialogResult = DialogResult.OK;
                return;
            }
            tblControls.Enabled = true;
            txtUserName.Focus();
        }

        private void CheckUpdateVersion()
        {
            // The application query runs first because it sets _isCompulsaryUpdate and _nver,
            // which the checks below read. If a switch made GetVersion return early, that version
            // keeps its earlier value, initially 0.
            GetVersion(false);
            GetVersion(true);
            _isOrderUpdate = _orderSerVer > _ordercurver;
            if (_nver - _cver >= Maxblockversion)
            {
                var s = "You are using very old version of our application";
                s = s + " \r\n Please uninstall the existing and install the new version ";
                s = s + " \r\n Contact your administrator";
                ConfirmBox.Show(s);
                Environment.Exit(0);
                return;
            }
            // _isHeightSet is reset so the application update enlarges the form itself.
            if (_nver > _cver)
            {
                _isHeightSet = false;
                GetUpdates(false);
            }
            // The order update is skipped when the application update failed or a compulsory
            // update was refused.
            if (_isOrderUpdate && !_isDsUpdateFailure && !_isNoupdate)
            {
                GetUpdates(true);
            }
        }

        private bool CheckNetFx45()
        {
            // Reads the Release value of the .NET 4 Full setup key. A missing key or value gives
            // false, and 378389 or higher counts as 4.5 or later.
            using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            {
                if (ndpKey != null)
                {
                    var gv = ndpKey.GetValue("Release");
                    if (gv != null)
                    {
                        var regval = gv != null ? gv.ToString() : null;
                        if (regval == null)
                        {
                            regval = "";
                        }
                        return int.Parse(regval) >= 378389;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Builds a new form, shows it modally and returns the static login result once the dialog
        /// closes.
        /// </summary>
        public static bool Auth()
        {
            var f = new Login();
            f.ShowDialog();
            return _loginState;
        }

        /// <summary>
        /// The setter fills both the backing field and the text box. The getter returns only the
        /// last value set, not text typed in afterwards.
        /// </summary>
        public string Setpassword
        {
            set { _textpw = value; txtPassword.Text = value; }
            get { return _textpw; }
        }

        private bool DoAuthentication()
        {
            // Both inputs are trimmed, so surrounding spaces never reach the server.
            var nm = txtUserName.Text.Trim();
            var pw = txtPassword.Text.Trim();

            if (string.IsNullOrEmpty(nm) || string.IsNullOrEmpty(pw))
            {
                ConfirmBox.Show("Invalid Credentials...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                txtUserName.Text = "";
                txtPassword.Text = "";
                return false;
            }

            // Name and password are stored in LoginManager before the password check, so the
            // change-password form opened below can see them.
            LoginManager.TempNewPassword = pw;
            LoginManager.UserName = nm;

            // A password equal to the user name ignoring case (for example "abc" and "ABC") forces
            // a change. The method returns false whichever button is pressed.
            if (nm.ToLower() == pw.ToLower())
            {
                if (ConfirmBox.Show("You are required to change your password ", ConfirmBox.Buttons.OKCancel) ==
                    DialogResult.OK)
                {
                    var frmch = new Frmchangepassword(this);
                    frmch.ShowDialog();
                }
                return false;
            }

            // An empty returned ID means the server rejected the login, and
            // WebProcess.Errors.Message holds the reason.
            var errorUsrID = WebProcess.Login(nm, pw);

            if (errorUsrID == "")
            {
                ConfirmBox.Show("There was problem while authenticating your credentials...\r\n" + WebProcess.Errors.Message);
                return false;
            }

            // The final decision comes from UsersControl.GetAuthentication, which receives this
            // form.
            return UsersControl.GetAuthentication(errorUsrID, this);
        }

        private void chkRemember_CheckedChanged(object sender, EventArgs e)
        {
            _doRemember = chkRemember.Checked;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A saved login name prefills both fields. Setpassword is used so the backing field
            // matches the box.
            if (!string.IsNullOrEmpty(LoginManager.LoginName))
            {
                chkRemember.Checked = true;
                txtUserName.Text = LoginManager.LoginName;
                Setpassword = LoginManager.Password;

            }
            else
            {
                chkRemember.Checked = false;
                txtUserName.Text = "";
                Setpassword = "";
            }
            // The form starts shorter by the update panel's height; CheckUpdates adds it back when
            // a download begins.
            Height -= pnlUpdates.Height;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Runs on every close, including Quit, a successful login and a normal close.
            DoClosingProcess();
            base.OnClosing(e);
        }

        private void DoClosingProcess()
        {
            // With Remember checked the trimmed entries are saved; otherwise any saved name and
            // password are erased.
            if (chkRemember.Checked)
            {
                LoginManager.LoginName = txtUserName.Text.Trim();
                LoginManager.Password = txtPassword.Text.Trim();
            }
            else
            {
                LoginManager.LoginName = "";
                LoginManager.Password = "";
            }
        }

        /// <summary>
        /// get version from Server
        /// </summary>
        private void GetVersion(bool isOrderupdate)
        {
            var mywebclient = new CWC();
            string url;
            // The default single empty element fails the length test below, so a failed download
            // changes nothing.
            var res = new[] { "" };
            if (!isOrderupdate)
            {
                // The current version is sent in the query string.
                url = "https://" + LoginManager.DataServerIP + "/AutoUpdateIM//AUVersionFlag.aspx?x=" + _cver;
                try
                {
                    res = mywebclient.DownloadString(new Uri(url)).Split(new[] { "," }, StringSplitOptions.None);
                }
                catch (Exception ex1)
                {
                    AppLogs.Logs.Write(ex1);
                }
            }
            else
            {
                // The order version request is tried up to five times. It stops at the first
                // reply, and after five failures res keeps its default.
                int tries = 0;
                while (tries < 5)
                {
                    url = LoginManager.HttpProtocal + LoginManager.AuthenticationIP + "/AUIMNonTradeTcp/AUVersionFlag.aspx?cmd=ver";
                    try
                    {
                        res = mywebclient.DownloadString(new Uri(url)).Split(new[] { "," }, StringSplitOptions.None);
                        break;
                    }
                    catch (Exception ex1)
                    {
                        tries++;
                        AppLogs.Logs.Write(ex1);
                    }
                }
            }
            // Reply fields, separated by commas: [0] version, [1] update switch, [2] alternate
            // host, [3] block gap; the last two apply only to the application reply.
            if (res.Length >= 2)
            {

                if (res[0] == "") return;
                if (!isOrderupdate)
                {
                    // An empty or non-boolean switch counts as true, which by itself stops the
                    // version from being read.
                    if (res[1] == "")
                    {
                        _isCommonUpdateSwitch = true;
                    }
                    else
                    {
                        try
                        {
                            _isCommonUpdateSwitch = bool.Parse(res[1]);
                        }
                        catch (Exception)
                        {
                            _isCommonUpdateSwitch = true;
                        }
                    }
                    if (res.Length > 2 && PingResponse(res[2].Trim()))
                    {
                        AutoupdateIP = res[2].Trim();
                    }
                    if (res.Length > 3)
                    {
                        // Any fourth field replaces the block gap used by CheckUpdateVersion.
                        Maxblockversion = int.Parse(res[3].Trim());
                    }
                    if (!_isSpecialUserFlag && _isCommonUpdateSwitch) return;
                    // The first character of the tag is always skipped: "C120" gives 120 and marks
                    // it compulsory if it is above _cver, while any other first letter gives 120
                    // without compulsion.
                    int.TryParse(res[0].Substring(1), out _nver);
                    if (res[0].StartsWith("C"))
                    {
                        _isCompulsaryUpdate = _nver > _cver;
                    }
                }
                else
                {
                    if (res[1] == "")
                    {
                        _isOrderUpdateSwitch = true;
                    }
                    else
                    {
                        try
                        {
                            _isOrderUpdateSwitch = bool.Parse(res[1]);
                        }
                        catch (Exception)
                        {

                            _isOrderUpdateSwitch = true;
                        }
                    }
                    if (!_isSpecialUserFlag && _isOrderUpdateSwitch) return;
                    // The order version has no prefix, so the whole field is parsed.
                    int.TryParse(res[0], out _orderSerVer);
                }
            }
        }

        /// <summary>
        /// Any exception, such as an unknown host, counts as no reply.
        /// </summary>
        private static bool PingResponse(string IP)
        {
            try
            {
                var pingSender = new Ping();
                var reply = pingSender.Send(IP);
                return reply != null && reply.Status == IPStatus.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void GetUpdates(bool IsBrokerUpdate)
        {
            try
            {
                // Application path: a compulsory update offers only OK, otherwise the user gets
                // Yes or No.
                if (!IsBrokerUpdate)
                {
                    var s = "Your version has been updated. Do you wish to download the changes now?";
                    DialogResult dogoforUpdate;

                    if (_isCompulsaryUpdate)
                    {
                        dogoforUpdate = ConfirmBox.Show("You have compulsory update", ConfirmBox.Buttons.OK,
                            ConfirmBox.Icons.Information);
                    }
                    else
                    {
                        dogoforUpdate = ConfirmBox.Show(s, ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question);
                    }
                    if (_isCompulsaryUpdate ? dogoforUpdate == DialogResult.OK : dogoforUpdate == DialogResult.Yes)
                    {
                        CheckUpdates(IsBrokerUpdate);
                    }
                    else if (_isCompulsaryUpdate)
                    {
                        _isNoupdate = true;
                        WebProcess.Logout();
                        Thread.Sleep(1000);
                        Environment.Exit(0);
                    }
                    else FailedAutoUpdate(false);
                }
                else if (IsBrokerUpdate && !(_isHeightSet))
                {
                    const string s1 = "Your local version has been updated. Do you wish to download the changes now?";
                    var dogoforUpdate = ConfirmBox.Show(s1, ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question);
                    if (dogoforUpdate == DialogResult.Yes)
                    {
                        CheckUpdates(IsBrokerUpdate);
                    }
                    else
                    {
                        FailedAutoUpdate(false);
                    }
                }
                else
                {
                    CheckUpdates(IsBrokerUpdate);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and login continues with the current versions.
                AppLogs.Logs.Write(ex);
            }
        }

        //checking the Application update 
        private void CheckUpdates(bool isOrderUpDate)
        {
            // Only the application path records the enlargement, so the order path cannot grow the
            // form a second time after it.
            if (!isOrderUpDate && !(_isHeightSet))
            {
                Height += pnlUpdates.Height;
                _isHeightSet = true;
            }
            else if (isOrderUpDate && !(_isHeightSet))
            {
                Height += pnlUpdates.Height;
            }
            tblControls.Enabled = false;
            if (!isOrderUpDate)
            {
                GetDartstockUpdates();
            }
            if (isOrderUpDate)
            {
                GetOrderUpdate(true);
            }
        }

        private void GetDartstockUpdates()
        {
            // Success needs both the download and the check of the Updates folder; either failure
            // removes that folder through FailedAutoUpdate(true).
            var dn = new Downloader(false);
            dn.OnProgressChanged += dn_OnProgressChanged;
            pnlUpdates.Visible = true;
            if (dn.DownloadFiles(_cver + "", _nver + "", false))
            {
                if (VerifyAutoUpdate(_cver, _nver, true))
                {
                    SaveVersions(false);
                }
                else
                {
                    FailedAutoUpdate(true);
                }
            }
            else
            {
                FailedAutoUpdate(true);
            }
        }

        private void GetOrderUpdate(bool isorder)
        {
            var dn = new Downloader(true);
            dn.OnProgressChanged += dn_OnProgressChanged;
            pnlUpdates.Visible = true;
            // A failed order download or check goes through FailedAutoUpdate(false), which warns
            // only while an order update is pending.
            if (dn.DownloadFiles(_ordercurver + "", _orderSerVer + "", true))
            {
                if (VerifyAutoUpdate(_ordercurver, _orderSerVer, false))
                {
                    SaveVersions(true);
                }
                else
                {
                    FailedAutoUpdate(false);
                }
            }
            else
            {
                FailedAutoUpdate(false);
            }
        }

        private bool VerifyAutoUpdate(int cver, int nver, bool commonUpdate)
        {
            // The folder and its Amendment.txt must both exist before the files are counted.
            var autoupdateFolder = Application.StartupPath + "\\Updates";
            if (!Directory.Exists(autoupdateFolder))
            {
                return false;
            }
            try
            {
                var path = autoupdateFolder + "\\Amendment.txt";
                if (!File.Exists(path))
                {
                    return false;
                }
                var fileDetails = GetFileDetails(cver, path, commonUpdate);
                if (fileDetails == null || fileDetails.Count <= 0) return false;
                var di = new DirectoryInfo(autoupdateFolder);
                var files = di.GetFiles();
                if (files.Length == 0) return false;
                // The folder must hold more files than the names listed. For example, 3 names plus
                // Amendment.txt and 3 downloads gives 4 > 3, which is true. Any exception, such as
                // a non-numeric version in the list, gives false.
                return files.Length > fileDetails.Count;
            }
            catch
            {
                return false;
            }
        }

        private List<string> GetFileDetails(int cver, string fpath, bool commonUpdate)
        {
            var fileLink = new List<string>();
            using (var sr = new StreamReader(fpath))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // Only lines of exactly four tab-separated fields are used: field 0 is a
                    // version and field 2 a file name. "121\ta\tCore.dll\tb" with cver 120 adds
                    // "Core.dll".
                    var spval = line.Split('\t');
                    // Repeated names are added once, and for the application update login.dll is
                    // left out of the list.
                    if (spval.Length == 4 && (Convert.ToInt32(spval[0].Trim()) > cver) && !(spval[2].ToLower() == "login.dll" && commonUpdate) && !(fileLink.Contains(spval[2].Trim())))
                    {
                        fileLink.Add(spval[2].Trim());
                    }
                }
            }
            return fileLink;
        }

        #region events
        private void chkshowpwd_CheckedChanged(object sender, EventArgs e)
        {
            if (chkshowpwd.Checked)
            {
                // A null character shows plain text; unchecking restores the '*' mask.
                txtPassword.PasswordChar = '\0';
            }
            else
            {
                txtPassword.UseSystemPasswordChar = false;
                txtPassword.PasswordChar = '*';
            }
        }
        #endregion

        private static void FailedAutoUpdate(bool isMsg)
        {
            // An application failure warns, and blocks the order update, only when no order update
            // is pending. An order-path failure warns only while one is pending, and other cases
            // stay silent.
            if (!_isOrderUpdate & isMsg)
            {
                _isDsUpdateFailure = true;
                var s = "New version update did not succeeded. You are running the old version.";
                ConfirmBox.Show(s, ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);

            }
            else if (_isOrderUpdate && !isMsg)
            {
                var s = "New version update did not succeeded. You are running the old version.";
                ConfirmBox.Show(s, ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
            }
            // The Updates folder is always removed, and any errors during removal are ignored.
            var updatesFolder = Path.Combine(Application.StartupPath, "Updates");
            try
            {
                if (Directory.Exists(updatesFolder))
                {
                    Directory.Delete(updatesFolder, true);
                }
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
            }
        }

        private void SaveVersions(bool Isorder)
        {
            if (!Isorder)
            {
                SaveDartstockVersion();
            }
            else if (Isorder)
            {
                SaveOrderversion();
            }
            // Runs after either save; it exits only if no order update is still pending.
            SaveAllDatas();
        }

        private void SaveDartstockVersion()
        {
            var version = _nver.ToString();
            // One zero is added to a short version: 120 becomes "0120", and 5 becomes "05".
            if (version.Length < 4)
            {
                version = "0" + version;
            }
            LoginManager.Version = version;
            LoginManager.SaveVers();
        }

        private static void SaveAllDatas()
        {
            // After an application update with an order update pending, this does nothing, so the
            // order download can follow. Once SaveOrderversion clears the flag, the next call
            // exits.
            if (!_isOrderUpdate)
            {
                LoginManager.SaveAllInformation();
                Thread.Sleep(1000);
                WebProcess.Logout();
                ConfirmBox.Show("Your application has been updated successfully.\r\nPlease re-start the application for the updates to take effect");
                Environment.Exit(0);
            }
        }

        private void SaveOrderversion()
        {
            var version = _orderSerVer.ToString();
            if (version.Length < 4)
            {
                version = "0" + version;
            }
            LoginManager.OrderVersion = version;
            LoginManager.SaveOrdervers();
            // Clearing the flag here lets the SaveAllDatas call that follows save, log out and end
            // the process.
            _isOrderUpdate = false;
        }

        /// <summary>
        /// Sets the download progress information
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dn_OnProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // UserState is expected to be a string array: [1] is a zero-based file index and [2]
            // the file count, so "0" and "3" display as "1/3".
            var s = (string[])e.UserState;
            lblFileStatus.Text = (Convert.ToInt16(s[1]) + 1) + "/" + s[2];
            lblUpdate.Text = "Update(s)";
            lblPStatus.Text = e.ProgressPercentage + "%";
            lblCompleted.Text = "Completed";
            prgUpdates.Value = e.ProgressPercentage;
        }

        private void llblConSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the connection settings modally; any changes apply to the next server call.
            var f = new FrmConSetting();
            f.ShowDialog();
        }

        private void linklblforgetpwd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (txtUserName.Text != "")
            {
                // The user name is URL-escaped. An empty reply, "!" or "!!" counts as no answer,
                // and any other reply is shown unchanged.
                var url = LoginManager.HttpProtocal + LoginManager.AuthenticationIP + "/dataservice/bmservicemx.aspx?cmd=Getpwd&id=" + Uri.EscapeDataString(txtUserName.Text);
                try
                {
                    var mywebclient = new CWC();
                    var res = mywebclient.DownloadString(new Uri(url));
                    if (res != "!" && res != "" && res != "!!")
                    {
                        ConfirmBox.Show(res);
                    }
                    else
                    {
                        ConfirmBox.Show("Please contact your Administrator");
                    }
                }
                catch (Exception ex)
                {
                    ConfirmBox.Show("Please contact your Administrator");
                    AppLogs.Logs.Write(ex);
                }
            }
            else
            {
                ConfirmBox.Show("User Name should not be empty");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only when called from Dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: Enter presses Login and Escape presses Quit, which closes with Cancel.
        /// The update panel is docked at the bottom and hidden, and the Remember box's Click, not
        /// CheckedChanged, updates _doRemember.
        /// </summary>
        private void InitializeComponent()
        {
	        var resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
	        this.pnlUpdates = new System.Windows.Forms.Panel();
	        this.prgUpdates = new System.Windows.Forms.ProgressBar();
	        this.lblCompleted = new System.Windows.Forms.Label();
	        this.lblUpdate = new System.Windows.Forms.Label();
	        this.lblFileStatus = new System.Windows.Forms.Label();
	        this.lblPStatus = new System.Windows.Forms.Label();
	        this.tblControls = new System.Windows.Forms.TableLayoutPanel();
	        this.txtPassword = new System.Windows.Forms.TextBox();
	        this.picInitImage = new System.Windows.Forms.PictureBox();
	        this.flCmd = new System.Windows.Forms.FlowLayoutPanel();
	        this.btnQuit = new System.Windows.Forms.Button();
	        this.btnLogin = new System.Windows.Forms.Button();
	        this.txtUserName = new System.Windows.Forms.TextBox();
	        this.chkRemember = new System.Windows.Forms.CheckBox();
	        this.picTitle = new System.Windows.Forms.PictureBox();
	        this.lblUserName = new System.Windows.Forms.Label();
	        this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
	        this.llblConSet = new System.Windows.Forms.LinkLabel();
	        this.linklblforgetpwd = new System.Windows.Forms.LinkLabel();
	        this.panel1 = new System.Windows.Forms.Panel();
	        this.chkshowpwd = new System.Windows.Forms.CheckBox();
	        this.lblPassword = new System.Windows.Forms.Label();
	        this.pnlUpdates.SuspendLayout();
	        this.tblControls.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.picInitImage)).BeginInit();
	        this.flCmd.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
	        this.flowLayoutPanel1.SuspendLayout();
	        this.panel1.SuspendLayout();
	        this.SuspendLayout();
	        // 
	        // pnlUpdates
	        // 
	        this.pnlUpdates.AutoSize = true;
	        this.pnlUpdates.Controls.Add(this.prgUpdates);
	        this.pnlUpdates.Controls.Add(this.lblCompleted);
	        this.pnlUpdates.Controls.Add(this.lblUpdate);
	        this.pnlUpdates.Controls.Add(this.lblFileStatus);
	        this.pnlUpdates.Controls.Add(this.lblPStatus);
	        this.pnlUpdates.Dock = System.Windows.Forms.DockStyle.Bottom;
	        this.pnlUpdates.Location = new System.Drawing.Point(4, 290);
	        this.pnlUpdates.Name = "pnlUpdates";
	        this.pnlUpdates.Size = new System.Drawing.Size(450, 66);
	        this.pnlUpdates.TabIndex = 16;
	        this.pnlUpdates.Visible = false;
	        // 
	        // prgUpdates
	        // 
	        this.prgUpdates.ForeColor = System.Drawing.SystemColors.ControlText;
	        this.prgUpdates.Location = new System.Drawing.Point(6, 44);
	        this.prgUpdates.Name = "prgUpdates";
	        this.prgUpdates.Size = new System.Drawing.Size(441, 19);
	        this.prgUpdates.Step = 20;
	        this.prgUpdates.TabIndex = 34;
	        // 
	        // lblCompleted
	        // 
	        this.lblCompleted.AutoSize = true;
	        this.lblCompleted.BackColor = System.Drawing.Color.Transparent;
	        this.lblCompleted.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.lblCompleted.ForeColor = System.Drawing.Color.Black;
	        this.lblCompleted.Location = new System.Drawing.Point(62, 26);
	        this.lblCompleted.Name = "lblCompleted";
	        this.lblCompleted.Size = new System.Drawing.Size(0, 13);
	        this.lblCompleted.TabIndex = 37;
	        // 
	        // lblUpdate
	        // 
	        this.lblUpdate.AutoSize = true;
	        this.lblUpdate.BackColor = System.Drawing.Color.Transparent;
	        this.lblUpdate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.lblUpdate.ForeColor = System.Drawing.Color.Black;
	        this.lblUpdate.Location = new System.Drawing.Point(62, 8);
	        this.lblUpdate.Name = "lblUpdate";
	        this.lblUpdate.Size = new System.Drawing.Size(0, 13);
	        this.lblUpdate.TabIndex = 36;
	        // 
	        // lblFileStatus
	        // 
	        this.lblFileStatus.AutoSize = true;
	        this.lblFileStatus.BackColor = System.Drawing.Color.Transparent;
	        this.lblFileStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.lblFileStatus.ForeColor = System.Drawing.Color.Black;
	        this.lblFileStatus.Location = new System.Drawing.Point(14, 8);
	        this.lblFileStatus.Name = "lblFileStatus";
	        this.lblFileStatus.Size = new System.Drawing.Size(0, 13);
	        this.lblFileStatus.TabIndex = 35;
	        // 
	        // lblPStatus
	        // 
	        this.lblPStatus.AutoSize = true;
	        this.lblPStatus.BackColor = System.Drawing.Color.Transparent;
	        this.lblPStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.lblPStatus.ForeColor = System.Drawing.Color.Black;
	        this.lblPStatus.Location = new System.Drawing.Point(14, 26);
	        this.lblPStatus.Name = "lblPStatus";
	        this.lblPStatus.Size = new System.Drawing.Size(0, 13);
	        this.lblPStatus.TabIndex = 33;
	        // 
	        // tblControls
	        // 
	        this.tblControls.ColumnCount = 3;
	        this.tblControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40.54605F));
	        this.tblControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.62031F));
	        this.tblControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.98234F));
	        this.tblControls.Controls.Add(this.txtPassword, 2, 2);
	        this.tblControls.Controls.Add(this.picInitImage, 0, 0);
	        this.tblControls.Controls.Add(this.flCmd, 1, 5);
	        this.tblControls.Controls.Add(this.txtUserName, 2, 1);
	        this.tblControls.Controls.Add(this.chkRemember, 2, 3);
	        this.tblControls.Controls.Add(this.picTitle, 1, 0);
	        this.tblControls.Controls.Add(this.lblUserName, 1, 1);
	        this.tblControls.Controls.Add(this.flowLayoutPanel1, 1, 6);
	        this.tblControls.Controls.Add(this.panel1, 1, 2);
	        this.tblControls.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.tblControls.Location = new System.Drawing.Point(4, 4);
	        this.tblControls.Name = "tblControls";
	        this.tblControls.RowCount = 7;
	        this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35.12851F));
	        this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 13.84874F));
	        this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.84906F));
	        this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.924528F));
	        this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.22391F));
	        this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.81686F));
	        this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
	        this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
	        this.tblControls.Size = new System.Drawing.Size(453, 286);
	        this.tblControls.TabIndex = 17;
	        // 
	        // txtPassword
	        // 
	        this.txtPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
	        this.txtPassword.Location = new System.Drawing.Point(292, 141);
	        this.txtPassword.Name = "txtPassword";
	        this.txtPassword.PasswordChar = '*';
	        this.txtPassword.Size = new System.Drawing.Size(148, 22);
	        this.txtPassword.TabIndex = 1;
	        // 
	        // picInitImage
	        // 
	        this.picInitImage.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.picInitImage.InitialImage = ((System.Drawing.Image)(resources.GetObject("picInitImage.InitialImage")));
	        this.picInitImage.Location = new System.Drawing.Point(3, 3);
	        this.picInitImage.Name = "picInitImage";
	        this.tblControls.SetRowSpan(this.picInitImage, 7);
	        this.picInitImage.Size = new System.Drawing.Size(177, 280);
	        this.picInitImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
	        this.picInitImage.TabIndex = 2;
	        this.picInitImage.TabStop = false;
	        // 
	        // flCmd
	        // 
	        this.tblControls.SetColumnSpan(this.flCmd, 2);
	        this.flCmd.Controls.Add(this.btnQuit);
	        this.flCmd.Controls.Add(this.btnLogin);
	        this.flCmd.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
	        this.flCmd.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.flCmd.Location = new System.Drawing.Point(186, 229);
	        this.flCmd.Name = "flCmd";
	        this.flCmd.Padding = new System.Windows.Forms.Padding(3);
	        this.flCmd.Size = new System.Drawing.Size(264, 31);
	        this.flCmd.TabIndex = 0;
	        // 
	        // btnQuit
	        // 
	        this.btnQuit.Anchor = System.Windows.Forms.AnchorStyles.Left;
	        this.btnQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	        this.btnQuit.Location = new System.Drawing.Point(180, 6);
	        this.btnQuit.Name = "btnQuit";
	        this.btnQuit.Size = new System.Drawing.Size(75, 23);
	        this.btnQuit.TabIndex = 1;
	        this.btnQuit.Text = "Quit";
	        this.btnQuit.UseVisualStyleBackColor = true;
	        // 
	        // btnLogin
	        // 
	        this.btnLogin.Anchor = System.Windows.Forms.AnchorStyles.Left;
	        this.btnLogin.Location = new System.Drawing.Point(99, 6);
	        this.btnLogin.Name = "btnLogin";
	        this.btnLogin.Size = new System.Drawing.Size(75, 23);
	        this.btnLogin.TabIndex = 0;
	        this.btnLogin.Text = "Login";
	        this.btnLogin.UseVisualStyleBackColor = true;
	        // 
	        // txtUserName
	        // 
	        this.txtUserName.Anchor = System.Windows.Forms.AnchorStyles.Left;
	        this.txtUserName.Location = new System.Drawing.Point(292, 101);
	        this.txtUserName.Name = "txtUserName";
	        this.txtUserName.Size = new System.Drawing.Size(148, 22);
	        this.txtUserName.TabIndex = 0;
	        // 
	        // chkRemember
	        // 
	        this.chkRemember.Anchor = System.Windows.Forms.AnchorStyles.Left;
	        this.chkRemember.AutoSize = true;
	        this.chkRemember.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.chkRemember.Location = new System.Drawing.Point(292, 176);
	        this.chkRemember.Name = "chkRemember";
	        this.chkRemember.Size = new System.Drawing.Size(94, 15);
	        this.chkRemember.TabIndex = 2;
	        this.chkRemember.Text = "Remember me";
	        this.chkRemember.UseVisualStyleBackColor = true;
	        this.chkRemember.Click += new System.EventHandler(this.chkRemember_CheckedChanged);
	        // 
	        // picTitle
	        // 
	        this.tblControls.SetColumnSpan(this.picTitle, 2);
	        this.picTitle.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.picTitle.Location = new System.Drawing.Point(186, 3);
	        this.picTitle.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
	        this.picTitle.Name = "picTitle";
	        this.picTitle.Size = new System.Drawing.Size(259, 88);
	        this.picTitle.TabIndex = 3;
	        this.picTitle.TabStop = false;
	        // 
	        // lblUserName
	        // 
	        this.lblUserName.Anchor = System.Windows.Forms.AnchorStyles.Right;
	        this.lblUserName.Location = new System.Drawing.Point(195, 98);
	        this.lblUserName.Name = "lblUserName";
	        this.lblUserName.Size = new System.Drawing.Size(91, 28);
	        this.lblUserName.TabIndex = 0;
	        this.lblUserName.Text = "User Name";
	        this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
	        // 
	        // flowLayoutPanel1
	        // 
	        this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	        this.tblControls.SetColumnSpan(this.flowLayoutPanel1, 2);
	        this.flowLayoutPanel1.Controls.Add(this.llblConSet);
	        this.flowLayoutPanel1.Controls.Add(this.linklblforgetpwd);
	        this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
	        this.flowLayoutPanel1.Location = new System.Drawing.Point(186, 268);
	        this.flowLayoutPanel1.Name = "flowLayoutPanel1";
	        this.flowLayoutPanel1.Size = new System.Drawing.Size(264, 15);
	        this.flowLayoutPanel1.TabIndex = 5;
	        // 
	        // llblConSet
	        // 
	        this.llblConSet.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.llblConSet.LinkArea = new System.Windows.Forms.LinkArea(0, 19);
	        this.llblConSet.LinkColor = System.Drawing.Color.Blue;
	        this.llblConSet.Location = new System.Drawing.Point(149, 0);
	        this.llblConSet.Name = "llblConSet";
	        this.llblConSet.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
	        this.llblConSet.Size = new System.Drawing.Size(112, 13);
	        this.llblConSet.TabIndex = 2;
	        this.llblConSet.TabStop = true;
	        this.llblConSet.Text = "Connection Settings";
	        this.llblConSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
	        this.llblConSet.VisitedLinkColor = System.Drawing.Color.Blue;
	        this.llblConSet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblConSet_LinkClicked);
	        // 
	        // linklblforgetpwd
	        // 
	        this.linklblforgetpwd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
	        this.linklblforgetpwd.AutoSize = true;
	        this.linklblforgetpwd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.linklblforgetpwd.Location = new System.Drawing.Point(55, 0);
	        this.linklblforgetpwd.Name = "linklblforgetpwd";
	        this.linklblforgetpwd.Size = new System.Drawing.Size(88, 13);
	        this.linklblforgetpwd.TabIndex = 4;
	        this.linklblforgetpwd.TabStop = true;
	        this.linklblforgetpwd.Text = "Forgot Password";
	        this.linklblforgetpwd.TextAlign = System.Drawing.ContentAlignment.TopRight;
	        this.linklblforgetpwd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklblforgetpwd_LinkClicked);
	        // 
	        // panel1
	        // 
	        this.panel1.Controls.Add(this.chkshowpwd);
	        this.panel1.Controls.Add(this.lblPassword);
	        this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.panel1.Location = new System.Drawing.Point(186, 134);
	        this.panel1.Name = "panel1";
	        this.panel1.Size = new System.Drawing.Size(100, 36);
	        this.panel1.TabIndex = 6;
	        // 
	        // chkshowpwd
	        // 
	        this.chkshowpwd.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
	        this.chkshowpwd.Location = new System.Drawing.Point(25, 17);
	        this.chkshowpwd.Name = "chkshowpwd";
	        this.chkshowpwd.Size = new System.Drawing.Size(57, 16);
	        this.chkshowpwd.TabIndex = 10;
	        this.chkshowpwd.Text = "Show";
	        this.chkshowpwd.UseVisualStyleBackColor = true;
	        this.chkshowpwd.CheckedChanged += new System.EventHandler(this.chkshowpwd_CheckedChanged);
	        // 
	        // lblPassword
	        // 
	        this.lblPassword.Location = new System.Drawing.Point(-3, 0);
	        this.lblPassword.Name = "lblPassword";
	        this.lblPassword.Size = new System.Drawing.Size(108, 22);
	        this.lblPassword.TabIndex = 1;
	        this.lblPassword.Text = "Password";
	        this.lblPassword.TextAlign = System.Drawing.ContentAlignment.TopCenter;
	        // 
	        // Login
	        // 
	        this.AcceptButton = this.btnLogin;
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.BackColor = System.Drawing.Color.White;
	        this.CancelButton = this.btnQuit;
	        this.ClientSize = new System.Drawing.Size(458, 360);
	        this.Controls.Add(this.tblControls);
	        this.Controls.Add(this.pnlUpdates);
	        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
	        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
	        this.MaximizeBox = false;
	        this.MinimizeBox = false;
	        this.Name = "Login";
	        this.Padding = new System.Windows.Forms.Padding(4);
	        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
	        this.Text = "Login";
	        this.pnlUpdates.ResumeLayout(false);
	        this.pnlUpdates.PerformLayout();
	        this.tblControls.ResumeLayout(false);
	        this.tblControls.PerformLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.picInitImage)).EndInit();
	        this.flCmd.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
	        this.flowLayoutPanel1.ResumeLayout(false);
	        this.flowLayoutPanel1.PerformLayout();
	        this.panel1.ResumeLayout(false);
	        this.ResumeLayout(false);
	        this.PerformLayout();

        }
    }
}
