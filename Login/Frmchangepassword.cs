/*
 * Window that hosts the change-password control, docked at the bottom with a localized title. The
 * constructor taking a Login hands it on to the control, which changes what happens after success.
 * Accept answers true for any event source.
 */
using System.Windows.Forms;
using Core;
using Strings;

namespace Login
{
    public partial class Frmchangepassword : WSForm
    {
        #region Members
        
        private static Frmchangepassword changePassword;
       
        #endregion
        #region Constructors

        public Frmchangepassword()
        {
            // Builds its contents only if no live instance is in the static field; otherwise it
            // focuses that one.
            if (changePassword == null || changePassword.IsDisposed)
            {
                Inittext();
                chgpasswordUC ucchgpw = new chgpasswordUC(this);
                this.Controls.Add(ucchgpw);
            }
            else
            {
                changePassword.Focus();
            }
        }


        public Frmchangepassword(Login lg)
        {
            if (changePassword == null || changePassword.IsDisposed)
            {
                Inittext();
                chgpasswordUC ucchgpw = new chgpasswordUC(this, lg);
                this.Controls.Add(ucchgpw);
            }
            else
            {
                changePassword.Focus();
            }
        }
        private void Inittext()
        {
            InitializeComponent();
            this.Dock = DockStyle.Bottom;
            this.Icon = Core.Res.Images.AppIcon;
            this.Text = Strings.Strings.Get("CHANGEPASSWORD");
        }
        #endregion
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
	  
    }
}
