/*
 * User control that checks a password change locally and then sends it to the server. The OK
 * handler validates in a fixed order: all fields filled, old password equal to the stored
 * temporary one, new and confirm equal, no comma or pipe, and new different from old. It then
 * sends "old|new" and parses a reply such as "STPS,5" into a status, a result code and a history
 * count. The result code picks the message and whether the hosting form closes; when a Login was
 * given, success clears its password instead of saving the new one.
 */
using System;
using System.Windows.Forms;
using Strings;

namespace Login
{
    public partial class chgpasswordUC: UserControl  
    {
        private Login lg;
        private Frmchangepassword fcp;
        public chgpasswordUC(Frmchangepassword f)
        {
            fcp = f;
            Init();
        }
        public chgpasswordUC(Frmchangepassword f,Login lo)
        {
            fcp = f;
            lg = lo;
            Init();
        }
        private void Init()
        {
            InitializeComponent();
            btnOKclick.Click += new EventHandler(btnOKclick_Click);

        }
        #region events
        private void btnOKclick_Click(object sender, EventArgs e)
        {
            bool closeForm = true;
            // Inputs are trimmed, so leading and trailing spaces are never part of a password.
            string oldpw = txtoldpw.Text.Trim();
            string newpw = txtNewpw.Text.Trim();
            string newconfpw = txtNewConfirmpw.Text.Trim();
            if (oldpw == "" || newpw == "" || newconfpw == "")
            {
                String message = "Please fill missing values";
                Core.ConfirmBox.Show(message, global::Core.ConfirmBox.Buttons.OK,global::Core.ConfirmBox.Icons.Warning);
                textclear();
                return;
            }
            // The old password is checked on the client against the stored temporary password
            // before any server call.
            if (oldpw != Core.LoginManager.TempNewPassword)
            {
                String message = "Re-enter correct old password";
                Core.ConfirmBox.Show(message, global::Core.ConfirmBox.Buttons.OK, global::Core.ConfirmBox.Icons.Warning);
                textclear();
                return;
            }
            if (newpw != newconfpw)
            {
                String message = "New password and confirm new password do not match";

                Core.ConfirmBox.Show(message, global::Core.ConfirmBox.Buttons.OK, global::Core.ConfirmBox.Icons.Warning);
                textclear();
                return;
            }
            // Comma and pipe are banned because the request joins the passwords with "|" and the
            // reply is split on ",".
            if (newconfpw.Contains(",") || newconfpw.Contains("|"))
            {
                String message = "  ,  and  |  characters are not permitted in password";
                Core.ConfirmBox.Show(message);
                textclear();
                return;
            }
            if (oldpw == newconfpw)
            {
                String message = "New password cannot be same as old password";
                Core.ConfirmBox.Show(message, global::Core.ConfirmBox.Buttons.OK, global::Core.ConfirmBox.Icons.Warning);
                textclear();
                return;
            }
            string resp =Core.WebProcess.Changepassword( oldpw + "|" + newconfpw);
            if (string.IsNullOrEmpty(resp))
            {
                String message = "There was problem while authenticating your credentials...";
                Core.ConfirmBox.Show(message);
                textclear();
                return;
            }
            string[] lResp = resp.Trim().Split(',');
            // A reply with no comma returns with no message and leaves the form open.
            if (lResp.Length < 2)
            {
                return;
            }
            string val = "";
            string auth = parseAuthline(lResp[0].Trim(), out val);
            string historyCount = lResp[1].Trim();
            // Only a status of exactly "ST" is handled; any other status, or an unknown code after
            // it, falls through and closes the form.
            if (auth.ToUpper().StartsWith("ST") && auth.ToUpper() == "ST")
            {
                if (val == "PS")
                {
                    // With a Login present the user must sign in again, so its password field is
                    // emptied instead of storing the new one.
                    if (lg != null)
                    {
                        String message = " Your password has changed suceessfully. Please Re-login";
                        Core.ConfirmBox.Show(message);
                        lg.Setpassword = "";
                    }
                    else
                    {
                        String message = "Your password has changed suceessfully\r\nUse the new password in your next login ";
                        Core.ConfirmBox.Show(message);
                        Core.LoginManager.TempNewPassword = newconfpw;
                        Core.LoginManager.Password = newconfpw;
                        Core.LoginManager.SaveAllUserInfo();
                    }
                }
                else if (val == "PI")
                {
                    String message = "Password does not match policy requirements \r\nPlease contact your administrator";
                    Core.ConfirmBox.Show(message);
                    closeForm = false;
                    textclear();
                }
                else if (val == "PR")
                {
                    String message = "New password cannot be same as last " + historyCount + " passwords\r\nPlease generate password again";
                    // OK keeps the form open for another try; Cancel lets it close.
                    DialogResult rs = Core.ConfirmBox.Show(message, Core.ConfirmBox.Buttons.OKCancel);
                    if (DialogResult.OK == rs)
                    {
                        closeForm = false;
                        textclear();
                    }
                }
                else if (val == "IV")
                {
                    String message = "Invalid user name or password...";
                    DialogResult rs = Core.ConfirmBox.Show(message);
                    if (DialogResult.OK == rs)
                    {
                        closeForm = false;
                        textclear();
                    }
                }
            }
            if (closeForm && fcp != null)
            {
                fcp.Close();
            }
        }
        #endregion
        #region methods
        private static string parseAuthline(string line, out string val)
        {
            val = "";
            // Needs at least two status letters plus one code letter, e.g. "STPS" gives "ST" and
            // "PS"; shorter input returns empty strings, which makes the caller close the form.
            if (line.Length < 3)
            {
                return "";
            }
            string Auth = line.Substring(0, 2);
            val = line.Substring(2);

            return Auth;
        }
        private void textclear()
        {
            txtoldpw.Clear();
            txtNewpw.Clear();
            txtNewConfirmpw.Clear();
            // Focus returns to the first box after every rejected attempt.
            txtoldpw.Focus();
        }
        #endregion
    }
}
