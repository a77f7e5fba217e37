/*
 * The main window: a menu whose items run the program's commands and open its screens. Closing it
 * keeps the remembered sign-in and signs out.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// Program.Main runs it after sign-in and the risk disclosure; Application.Run returns when it
    /// closes.
    /// </summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            Text = Application.ProductName + " - " + LoginManager.UserName;
            Icon = Core.Res.Images.AppIcon;
            Size = new System.Drawing.Size(1024, 600);
            var menu = new MenuStrip { LayoutStyle = ToolStripLayoutStyle.Flow }; // items wrap rather than hide past the window's width
            // Commands are found by their type; each command's ID is its item's text.
            foreach (var type in typeof(Command).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Command)) && !t.IsAbstract))
            {
                // The second argument lets non-public parameterless constructors be used; a
                // concrete Command type without a parameterless constructor makes this throw while
                // the window is built.
                var command = (Command)Activator.CreateInstance(type, true);
                // command is declared inside the loop, so each item's handler calls its own
                // instance's Action, with null as argument.
                menu.Items.Add(command.ID, null, (s, e) => command.Action(null));
            }
            menu.Items.Add("Change Password", null, (s, e) => new Login.Frmchangepassword().ShowDialog(this));
            // WorkSpace.Manager.Create gets the window's name, no arguments and that name's saved
            // bounds from WindowsBound.
            menu.Items.Add("DMA CrossOver", null, (s, e) => WorkSpace.Manager.Create("DMACrossOver", null, WindowsBound.Get("DMACrossOver")));
            menu.Items.Add("Indices", null, (s, e) => WorkSpace.Manager.Create("FrmSectors", null, WindowsBound.Get("FrmSectors")));
            // In menu text "&&" shows a single ampersand instead of marking an access key.
            menu.Items.Add("Support && Resistance", null, (s, e) => WorkSpace.Manager.Create("RSI", null, WindowsBound.Get("RSI")));
            // An empty name from the dialog means nothing was picked; otherwise the new FrmSymRS
            // is disposed unshown when Accept(null) returns true and shown when it returns false.
            menu.Items.Add("Index R&&S", null, (s, e) => { var index = SDlg.SelectIndicesDialog.Show(); if (index == "") return; var rs = new FrmSymRS(index); if (rs.Accept((object)null)) rs.Dispose(); else rs.Show(); });
            menu.Items.Add("Add Symbols to Watchlist", null, (s, e) => SDlg.SymbolsSelectionDialog.AddToWatchList());
            // Option Chain and Flash Data are built as new WSForm hosts on each click, without
            // saved bounds.
            menu.Items.Add("Option Chain", null, (s, e) => { var f = new WSForm { Text = "Option Chain", Icon = Icon, Size = new System.Drawing.Size(1080, 420) }; f.Controls.Add(new Option { Dock = DockStyle.Fill }); f.Show(); });
            menu.Items.Add("Indicator Alerts", null, (s, e) => WorkSpace.Manager.Create("FrmIndicatorAlertManager", null, WindowsBound.Get("FrmIndicatorAlertManager")));
            // Without the "ANN" feature accepted, the click does nothing.
            menu.Items.Add("Announcements", null, (s, e) => { if (FeatureMaster.Accepted("ANN")) WorkSpace.Manager.Create("FrmAnnouncements", null, WindowsBound.Get("FrmAnnouncements")); });
            menu.Items.Add("Market Breadth", null, (s, e) => WorkSpace.Manager.Create("FrmMktBreadth", null, WindowsBound.Get("FrmMktBreadth")));
            menu.Items.Add("Flash Data", null, (s, e) => { var f = new WSForm { Text = "Flash Data", ClientSize = new System.Drawing.Size(900, 535) }; f.Controls.Add(new NewFlashData(true) { Dock = DockStyle.Fill }); f.Show(); });
            // Registers the strip as the form's main menu, which WinForms uses for Alt-key
            // activation.
            MainMenuStrip = menu;
            Controls.Add(menu);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The user info is saved first, then the sign-out runs, both before the base raises
            // FormClosed.
            LoginManager.SaveAllUserInfo();
            WebProcess.Logout();
            base.OnFormClosed(e);
        }
    }
}
