/*
 * Shows the derivatives risk disclosure as a borderless, centred dialog and ends the process
 * unless Agree is clicked. A three-minute timer starts once the dialog is shown. Every close path
 * other than Agree, the timer included, runs Environment.Exit(0).
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Core.Res;

namespace Prog
{
    public partial class RiskDisclosure : Form
    {
        private readonly Timer timer;
        /// <summary>
        /// Set by Agree, so a tick that still arrives only stops the timer.
        /// </summary>
        bool istimertop;

        public RiskDisclosure()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;

            //Call FormClosing event after 3mins. 180000 Milliseconds=3 minutes
            timer = new Timer { Interval = 180000 };
            timer.Tick += Timer_Tick;
            Shown += (sender, e) =>
            {
                timer.Start();
            };
            this.Icon= Core.Res.Images.AppIcon;

            lblRiskText.Text = Core.LoginManager.RiskDisclosure1;
            lblRiskDis2.Text = Core.LoginManager.RiskDisclosure2;
            lblRiskDis3.Text = Core.LoginManager.RiskDisclosure3;
            lblRiskDis4.Text = Core.LoginManager.RiskDisclosure4;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (istimertop)
                timer.Stop();
            else
            {
                // Close also raises FormClosing, whose handler exits too; Exit here covers the
                // case where that handler is detached.
                Close();
                Environment.Exit(0);
            }
        }

        private void lblClickHereLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Core.Res.Strings.Get("DISCLOSUREURL"));
        }

        private void btnAgree_Click(object sender, EventArgs e)
        {
            // Unhooked first: setting DialogResult closes the dialog, and with the handler still
            // attached that close would end the process.
            FormClosing -= RiskDisclosure_FormClosing;
            DialogResult = DialogResult.OK;
            istimertop = true;
            timer.Stop();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Environment.Exit(0);
        }

        private void RiskDisclosure_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Environment.Exit(0);
        }
    }
}
