/*
 * Exercises the login form's forgotten-password link, the forced change at login for a user whose
 * password equals the name, and the change-password form's checks. Each test gathers message box
 * texts into _messages through Ui.Answer and asserts them by index in the order the steps ran. The
 * constructor and Dispose both delete state.json under UpdateTests.Run, so every test starts and
 * ends without that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Core;
using Xunit;

public class PasswordTests : IDisposable
{
    private readonly List<string> _messages = new List<string>();

    public PasswordTests()
    {
        // Running Dispose first removes any state file left behind before this test.
        Dispose();
    }

    public void Dispose()
    {
        // File.Delete does nothing when the file is absent, so calling this twice is harmless.
        File.Delete(Path.Combine(UpdateTests.Run, "state.json"));
    }

    /// <summary>
    /// Fills the change-password form, presses OK and answers the message it gives.
    /// </summary>
    private void Change(string old, string newPassword, string confirm)
    {
        // The form handler is registered before Ui.Answer, so the message raised by pressing OK is
        // captured; each call adds one entry to _messages.
        Ui.On<Login.Frmchangepassword>(f =>
        {
            Ui.Find<TextBox>(f, "txtoldpw").Text = old;
            Ui.Find<TextBox>(f, "txtNewpw").Text = newPassword;
            Ui.Find<TextBox>(f, "txtNewConfirmpw").Text = confirm;
            Ui.Click(f, "OK");
        });
        Ui.Answer(_messages);
    }

    [Fact]
    public void ForgotPasswordAsksTheServerForAKnownUser()
    {
        Ui.Run(() =>
        {
            Ui.On<Login.Login>(f =>
            {
                var link = Ui.Find<LinkLabel>(f, "linklblforgetpwd");
                // OnLinkClicked is protected, so it is invoked by reflection with the link's first
                // link to act as a click.
                var click = typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // The names give the three expected messages in order: a known user, an unknown
                // user and an empty name.
                foreach (var user in new[] { "demo", "nobody", "" })
                {
                    Ui.Find<TextBox>(f, "txtUserName").Text = user;
                    Ui.Answer(_messages);
                    click.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                }
                f.Close();
            });
            // Auth shows the login form that the handler above drives and closes.
            Login.Login.Auth();
        });
        Assert.Contains("Your password has been sent to d***@example.com", _messages[0]);
        Assert.Contains("Please contact your Administrator", _messages[1]);
        Assert.Contains("User Name should not be empty", _messages[2]);
    }

    [Fact]
    public void AUserWhosePasswordIsTheirNameMustChangeItAtLogin()
    {
        Ui.Run(() =>
        {
            // Signing in as trial with password trial yields the must-change message. After the
            // change and a new sign-in with trial123, Auth returns true.
            Ui.On<Login.Login>(f => LoginTests.SignIn(f, "trial", "trial"));
            Ui.Answer(_messages);
            Change("trial", "trial123", "trial123");
            Ui.On<Login.Login>(f => LoginTests.SignIn(f, "trial", "trial123"));
            Assert.True(Login.Login.Auth());
        });
        Assert.Contains("You are required to change your password", _messages[0]);
        Assert.Contains("Your password has changed suceessfully. Please Re-login", _messages[1]);
    }

    [Fact]
    public void ChangeFromTheMenuShowsEachAnswer()
    {
        // Logs in through WebProcess directly and seeds LoginManager, so the change form has a
        // user and current password without the login form.
        Assert.NotEqual("", WebProcess.Login("demo", "demo@123"));
        LoginManager.UserName = "demo";
        LoginManager.TempNewPassword = "demo@123";
        Ui.Run(() =>
        {
            // In order these hit a mismatch, a forbidden comma, a reuse of the old password, the
            // policy and finally success.
            Change("demo@123", "new@1234", "new@4321");
            Change("demo@123", "new,1234", "new,1234");
            Change("demo@123", "demo@123", "demo@123");
            Change("demo@123", "abcdefgh", "abcdefgh");
            Change("demo@123", "new@1234", "new@1234");
            // The Change handlers above are registered before this dialog is shown; ShowDialog
            // returns once the form closes.
            new Login.Frmchangepassword().ShowDialog();
            Change("new@1234", "demo@123", "demo@123");
            Ui.On<Login.Frmchangepassword>(f => f.Close());
            new Login.Frmchangepassword().ShowDialog();
            // A wrong stored current password makes the change fail with the invalid user name or
            // password message.
            LoginManager.TempNewPassword = "wrong@1";
            Change("wrong@1", "other@123", "other@123");
            Ui.On<Login.Frmchangepassword>(f => f.Close());
            new Login.Frmchangepassword().ShowDialog();
        });
        WebProcess.Logout();
        Assert.Contains("do not match", _messages[0]);
        Assert.Contains(",  and  |  characters are not permitted", _messages[1]);
        Assert.Contains("cannot be same as old password", _messages[2]);
        Assert.Contains("does not match policy requirements", _messages[3]);
        Assert.Contains("Use the new password in your next login", _messages[4]);
        Assert.Contains("cannot be same as last 3 passwords", _messages[5]);
        Assert.Contains("Invalid user name or password", _messages[6]);
        // The password is still new@1234, because changing back to demo@123 was refused as one of
        // the last three.
        Assert.NotEqual("", WebProcess.Login("demo", "new@1234"));
        WebProcess.Logout();
    }
}
