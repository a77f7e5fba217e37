/*
 * Checks sign-in, remember-me, connection settings and the reading of the server's sign-in reply.
 * Ui.On sets an action for the next Login form to open, so each Auth call or run meets the
 * prepared clicks in order. SettingsTests changes the saved authentication address and restores it
 * in finally, so later tests sign in to the earlier address again.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Core;
using Xunit;

public class LoginTests
{
    /// <summary>
    /// Fills both boxes and presses Login on an open Login form.
    /// </summary>
    internal static void SignIn(Login.Login f, string user, string password)
    {
        Ui.Find<TextBox>(f, "txtUserName").Text = user;
        Ui.Find<TextBox>(f, "txtPassword").Text = password;
        Ui.Find<Button>(f, "btnLogin").PerformClick();
    }

    [Fact]
    public void EmptyOrWrongCredentialsAreRefused()
    {
        var messages = new List<string>();
        Ui.Run(() =>
        {
            // Three Login forms open in turn: an empty password, a wrong password, then a close,
            // after which Auth reports failure.
            Ui.On<Login.Login>(f => SignIn(f, "demo", ""));
            Ui.Answer(messages);
            Ui.On<Login.Login>(f => SignIn(f, "demo", "wrong"));
            Ui.Answer(messages);
            Ui.On<Login.Login>(f => f.Close());
            Assert.False(Login.Login.Auth());
        });
        // The empty password gets the short message; the wrong one gets both the general message
        // and the reason for refusal.
        Assert.Contains("Invalid Credentials...", messages[0]);
        Assert.Contains("There was problem while authenticating your credentials...", messages[1]);
        Assert.Contains("Invalid user name or password", messages[1]);
    }
}

public class RememberTests
{
    [Fact]
    public void RememberMeFillsTheNextLoginAndShowRevealsThePassword()
    {
        // The start values differ from the expected ones, so a result that is never set fails.
        char shown = '*', hidden = '\0';
        string[] saved = null;
        string nextName = null;
        Ui.Run(() =>
        {
            Ui.On<Login.Login>(f =>
            {
                Ui.Find<CheckBox>(f, "chkRemember").Checked = true;
                LoginTests.SignIn(f, "demo", "demo@123");
            });
            Assert.True(Login.Login.Auth());
            var main = new Prog.MainForm();
            main.Show();
            main.Close();
            // Remember me writes a .usr file named after the Windows user, holding the name then
            // the password.
            saved = File.ReadAllLines(LoginManager.AllUsersPath + Environment.UserName + ".usr");
            Ui.On<Login.Login>(f =>
            {
                // The next form must open already filled from that file.
                nextName = Ui.Find<TextBox>(f, "txtUserName").Text + "/" + Ui.Find<TextBox>(f, "txtPassword").Text;
                var show = Ui.Find<CheckBox>(f, "chkshowpwd");
                // Show sets PasswordChar to '\0' so the text is visible; unchecking it restores
                // '*'.
                show.Checked = true;
                shown = Ui.Find<TextBox>(f, "txtPassword").PasswordChar;
                show.Checked = false;
                hidden = Ui.Find<TextBox>(f, "txtPassword").PasswordChar;
                // Unchecking remember and closing the form leaves no login name once the user info
                // is saved.
                Ui.Find<CheckBox>(f, "chkRemember").Checked = false;
                f.Close();
            });
            Login.Login.Auth();
            LoginManager.SaveAllUserInfo();
        });
        Assert.Equal(new[] { "demo", "demo@123" }, saved);
        Assert.Equal("demo/demo@123", nextName);
        Assert.Equal('\0', shown);
        Assert.Equal('*', hidden);
        Assert.Equal("", LoginManager.LoginName);
    }
}

public class SettingsTests
{
    [Fact]
    public void SavedConnectionSettingsAreWhatTheNextSignInUses()
    {
        var old = LoginManager.AuthenticationIP;
        string shown = null;
        try
        {
            Ui.Run(() =>
            {
                Ui.On<Login.FrmConSetting>(f =>
                {
                    shown = Ui.Text(f);
                    // The second text box holds the authentication address.
                    Ui.All(f).OfType<TextBox>().ElementAt(1).Text = "localhost:1";
                    Ui.Click(f, "Save");
                });
                new Login.FrmConSetting().ShowDialog();
            });
            // Reads the app config file from disk to confirm that Save wrote the new address.
            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            Assert.Equal("localhost:1", ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings["AuthenticationIP"].Value);
            // With the new address, login returns an empty string and WebProcess.Errors holds a
            // WebException.
            Assert.Equal("", WebProcess.Login("demo", "demo@123"));
            Assert.IsType<System.Net.WebException>(WebProcess.Errors);
        }
        finally
        {
            // Runs even if an assert fails, so later tests are not left with localhost:1.
            LoginManager.AuthenticationIP = old;
            LoginManager.SaveServers();
        }
        Assert.Contains("localhost:8443", shown);
        // The restored address signs in again; if it fails, the error text is shown.
        Assert.True(WebProcess.Login("demo", "demo@123") != "", WebProcess.Errors.ToString());
        WebProcess.Logout();
    }

    [Fact]
    public void SignInReplyIsReadIntoTheSessionAndABadOneIsRefused()
    {
        var messages = new List<string>();
        // Reply lines are pipe-split. PROFILE adds a name/value pair, and RISKn sets the nth risk
        // disclosure.
        Assert.True(Login.UsersControl.GetAuthentication("OK|s1\nPROFILE|Name|A B\nMKT|1|NSE|1\nFEATURES|ANN\nRISK1|r1\nRISK2|r2\nRISK3|r3\nRISK4|r4", null));
        Assert.Equal(new[] { "Name", "A B" }, UC.Profile.Single());
        Assert.Equal("r3", LoginManager.RiskDisclosure3);
        Ui.Run(() =>
        {
            Ui.Answer(messages);
            // A reply with x where the first reply's MKT line has 1 is refused with one message
            // box.
            Assert.False(Login.UsersControl.GetAuthentication("OK|s2\nMKT|x|NSE|1", null));
        });
        Assert.Contains("The sign-in could not be completed", messages.Single());
    }
}
