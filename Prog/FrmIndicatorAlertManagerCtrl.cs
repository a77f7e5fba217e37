/*
 * Hosts FrmIndicatorAlertMgr filling the whole window and keeps the window's state, position and
 * size in user settings between sessions. OnLoad builds the content, applies the saved state and
 * checks the saved position against the screens. OnFormClosed writes the values back and saves
 * them. Escape closes the window.
 */
using System;
using System.Windows.Forms;
using Core;
using Prog.Alertmanager;
using Props = Prog.Properties.Settings;

namespace Prog
{
    public partial class FrmIndicatorAlertManager : WSForm
    {
        private FrmIndicatorAlertMgr mainCrtl;
        /// <summary>
        /// Windows message posted when a key is released.
        /// </summary>
        const int WM_KEYUP = 0x0101;

        public FrmIndicatorAlertManager()
        {
            InitializeComponent();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            BuildControls();
            // OnFormClosed sets at most one of the two flags; when neither is set, the window
            // opens normal at the saved bounds.
            if (Props.Default.IndicatorAlertManagerMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Props.Default.IndicatorAlertManagerWinLocation;
                Size = Props.Default.IndicatorAlertManagerWinSize;
            }
            else if (Props.Default.IndicatorAlertManagerMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Props.Default.IndicatorAlertManagerWinLocation;
                Size = Props.Default.IndicatorAlertManagerWinSize;
            }
            else
            {
                Location = Props.Default.IndicatorAlertManagerWinLocation;
                Size = Props.Default.IndicatorAlertManagerWinSize;
            }

            // check that the window is on a visble screen. If not, reset to default
            uint nbrScreens = (uint)Screen.AllScreens.Length;
            // If no screen's bounds contain the saved top-left point, the window and its saved
            // location go back to the default location; the other settings stay.
            for (int i = 0; i < nbrScreens; i++)
            {
                if (Screen.AllScreens[i].Bounds.Contains(Prog.Properties.Settings.Default.IndicatorAlertManagerWinLocation))
                    break;
                else
                    if (i == nbrScreens - 1)
                {
                    // if we tried all screens then reset to default
                    Location = (System.Drawing.Point)Prog.Properties.Settings.Default.Reset("IndicatorAlertManagerWinLocation");
                }
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            // if the form is maximised then record those values as we want to restore them when opened again.
            if (WindowState == FormWindowState.Maximized)
            {
                // While maximized or minimized, Location and Size describe that state, so
                // RestoreBounds is stored to reopen at the normal-window bounds.
                Prog.Properties.Settings.Default.IndicatorAlertManagerWinLocation = RestoreBounds.Location;
                Prog.Properties.Settings.Default.IndicatorAlertManagerWinSize = RestoreBounds.Size;
                Prog.Properties.Settings.Default.IndicatorAlertManagerMaximised = true;
                Prog.Properties.Settings.Default.IndicatorAlertManagerMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.IndicatorAlertManagerWinLocation = Location;
                Prog.Properties.Settings.Default.IndicatorAlertManagerWinSize = Size;
                Prog.Properties.Settings.Default.IndicatorAlertManagerMaximised = false;
                Prog.Properties.Settings.Default.IndicatorAlertManagerMinimised = false;
            }
            else // or if minimized
            {
                Prog.Properties.Settings.Default.IndicatorAlertManagerWinLocation = RestoreBounds.Location;
                Prog.Properties.Settings.Default.IndicatorAlertManagerWinSize = RestoreBounds.Size;
                Prog.Properties.Settings.Default.IndicatorAlertManagerMaximised = false;
                Prog.Properties.Settings.Default.IndicatorAlertManagerMinimised = true;
            }
            // save the settings
            Prog.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Returns true for any argument.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // The window closes on Escape's release in any focused
            // child, and the message is still passed on to base.
            if (m.Msg == FrmIndicatorAlertManager.WM_KEYUP)
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    this.Close();

            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Called from OnLoad after base.OnLoad, so the alert manager control exists before the
        /// saved bounds are applied.
        /// </summary>
        private void BuildControls()
        {
            mainCrtl = new FrmIndicatorAlertMgr();
            mainCrtl.Dock = DockStyle.Fill;
            Controls.Add(mainCrtl);
        }

        protected override void SetText()
        {
            base.SetText();
            // The localized title replaces whatever base.SetText assigned, so the string under
            // "INDICATORALERTMGR" sets the caption.
            Text = Strings.Strings.Get("INDICATORALERTMGR");
        }

        /// <summary>
        /// Like the other overload, accepts every event source without checking it.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
    }
}
