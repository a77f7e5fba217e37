/*
 * Sign-in, sign-out and change of password against the authentication server. The replies are
 * plain text: a sign-in answers "OK|<session>" followed by the lines UsersControl reads, or
 * "ERR|<reason>"; a change of password answers "ST<code>,<n>".
 */
using System;
using System.Collections.Specialized;
using System.Text;

namespace Core
{
    public static class WebProcess
    {
        private static string _session = "";

        /// <summary>
        /// Why the last sign-in failed.
        /// </summary>
        public static Exception Errors = new Exception("");

        private static string Url(string cmd)
        {
            return LoginManager.HttpProtocal + LoginManager.AuthenticationIP + "/dataservice/login.aspx?cmd=" + cmd;
        }

        private static string Post(string cmd, NameValueCollection values)
        {
            using (var wc = new CWC())
                return Encoding.UTF8.GetString(wc.UploadValues(Url(cmd), values));
        }

        /// <summary>
        /// Returns the whole sign-in reply, or "" with Errors set.
        /// </summary>
        public static string Login(string user, string password)
        {
            try
            {
                var reply = Post("login", new NameValueCollection { { "id", user }, { "pw", password }, { "v", LoginManager.Version } });
                if (reply.StartsWith("OK|"))
                {
                    _session = reply.Split('\n')[0].Substring(3).Trim();
                    return reply;
                }
                Errors = new Exception(reply.StartsWith("ERR|") ? reply.Substring(4).Trim() : reply);
            }
            catch (Exception ex)
            {
                Errors = ex;
                AppLogs.Logs.Write(ex);
            }
            return "";
        }

        public static void Logout()
        {
            if (_session == "") return;
            try
            {
                using (var wc = new CWC())
                    wc.DownloadString(Url("logout") + "&s=" + Uri.EscapeDataString(_session));
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
            _session = "";
        }

        /// <summary>
        /// Takes "old|new" for the user now signing in or signed in; returns the server's answer, or ""
        /// when it could not be reached.
        /// </summary>
        public static string Changepassword(string oldNew)
        {
            try
            {
                return Post("chgpwd", new NameValueCollection { { "id", LoginManager.UserName }, { "d", oldNew } });
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
                return "";
            }
        }
    }
}
