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
    public class MainForm : Form
    {
        public MainForm()
        {
            Text = Application.ProductName + " - " + LoginManager.UserName;
            Icon = Core.Res.Images.AppIcon;
            Size = new System.Drawing.Size(1024, 600);
            var menu = new MenuStrip();
            // Commands are found by their type; each command's ID is its item's text.
            foreach (var type in typeof(Command).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Command)) && !t.IsAbstract))
            {
                var command = (Command)Activator.CreateInstance(type, true);
                menu.Items.Add(command.ID, null, (s, e) => command.Action(null));
            }
            menu.Items.Add("Change Password", null, (s, e) => new Login.Frmchangepassword().ShowDialog(this));
            menu.Items.Add("DMA CrossOver", null, (s, e) => WorkSpace.Manager.Create("DMACrossOver", null, WindowsBound.Get("DMACrossOver")));
            menu.Items.Add("Market Breadth", null, (s, e) => WorkSpace.Manager.Create("FrmMktBreadth", null, WindowsBound.Get("FrmMktBreadth")));
            menu.Items.Add("Flash Data", null, (s, e) => { var f = new WSForm { Text = "Flash Data", ClientSize = new System.Drawing.Size(900, 535) }; f.Controls.Add(new NewFlashData(true) { Dock = DockStyle.Fill }); f.Show(); });
            MainMenuStrip = menu;
            Controls.Add(menu);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            LoginManager.SaveAllUserInfo();
            WebProcess.Logout();
            base.OnFormClosed(e);
        }
    }
}
