/*
 * Hosts the market-breadth chart form inside a window that shows it with its toolbar hidden,
 * closes on an Escape key-up, and keeps its bounds and state across sessions. OnLoad restores
 * location, size and maximised or minimised state from application settings, and the FormClosing
 * handler wired in InitializeComponent writes them back and saves. When maximised or minimised,
 * RestoreBounds is stored instead of the current bounds, so the next session restores the
 * normal-state rectangle. If the saved location is on no attached screen, the window and its saved
 * location go back to the default location.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Core;

namespace Prog
{
    public class FrmMktBreadth : WSForm
    {
        private const int WM_KEYUP = 0x0101;


        private System.ComponentModel.IContainer components = null;
        public FrmMktBreadth()
        {
            this.InitializeComponent();
            this.Text = Strings.Strings.Get("MARKETBREADTH");
        }

        /// <summary>
        /// The argument is not used; the window is put in the bottom-right corner of its screen's
        /// working area, 50 px above the bottom. For a 1920x1040 working area that gives (1540,
        /// 780). OnLoad later overwrites Location and Size from settings.
        /// </summary>
        public FrmMktBreadth(string navigationbar)
        {
            this.InitializeComponent();
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Width = 380;
            this.Height = 210;
            Rectangle workingArea = Screen.GetWorkingArea(this);
            this.Location = new Point(workingArea.Right - this.Size.Width,
                                      workingArea.Bottom - this.Size.Height - 50);
            
            this.Text = Strings.Strings.Get("MARKETBREADTH");
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            // Only the key-up message is handled, and the message is still passed to the base
            // class after Close is called.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)System.Windows.Forms.Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        private void FrmMktBreadth_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The chart form is embedded as a child control that fills this window.
            FrmMarketBreadth frmMrktBr = new FrmMarketBreadth();
            frmMrktBr.ToolBarVisible = false;
            frmMrktBr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(frmMrktBr);

            // Maximised is checked first, so if both flags were somehow set the window opens
            // maximised.
            if (Prog.Properties.Settings.Default.MktBreadthMaximised)
            {

                WindowState = FormWindowState.Maximized;
                Location = Prog.Properties.Settings.Default.MktBreadthWinLocation;
                Size = Prog.Properties.Settings.Default.MktBreadthWinSize;
            }
            else if (Prog.Properties.Settings.Default.MktBreadthMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Prog.Properties.Settings.Default.MktBreadthWinLocation;
                Size = Prog.Properties.Settings.Default.MktBreadthWinSize;

            }
            else
            {
                Location = Prog.Properties.Settings.Default.MktBreadthWinLocation;
                Size = Prog.Properties.Settings.Default.MktBreadthWinSize;

            }
            // If no screen's bounds contain the saved location, the loop reaches the last screen
            // and puts the window and its saved location back to the default location; the other
            // settings stay.
            Screen[] screens = Screen.AllScreens;
            foreach (var item in screens)
            {
                if (item.Bounds.Contains(Prog.Properties.Settings.Default.MktBreadthWinLocation))
                {
                    break;
                }
                else if (item == screens[screens.Length - 1])
                {
                    Location = (Point)Prog.Properties.Settings.Default.Reset("MktBreadthWinLocation");
                }
            }
        }

        private void FrmMktBreadth_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            // In maximised or minimised state Location and Size describe that state, so
            // RestoreBounds holds the normal bounds to remember.
            if (WindowState == FormWindowState.Maximized)
            {
                Prog.Properties.Settings.Default.MktBreadthWinLocation = RestoreBounds.Location;
                Prog.Properties.Settings.Default.MktBreadthWinSize = RestoreBounds.Size;
                Prog.Properties.Settings.Default.MktBreadthMaximised = true;
                Prog.Properties.Settings.Default.MktBreadthMinimised = false;

            }
            else if (WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.MktBreadthWinLocation = Location;
                Prog.Properties.Settings.Default.MktBreadthWinSize = Size;
                Prog.Properties.Settings.Default.MktBreadthMaximised = false;
                Prog.Properties.Settings.Default.MktBreadthMinimised = false;
            }
            else
            {
                Prog.Properties.Settings.Default.MktBreadthWinLocation = RestoreBounds.Location;
                Prog.Properties.Settings.Default.MktBreadthWinSize = RestoreBounds.Size;
                Prog.Properties.Settings.Default.MktBreadthMaximised = false;
                Prog.Properties.Settings.Default.MktBreadthMinimised = true;
            }
            // Without Save the values stay in memory only and are lost when the process exits.
            Prog.Properties.Settings.Default.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmMktBreadth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.MaximizeBox = false;
            this.Name = "FrmMktBreadth";
            this.Text = "FrmMktBreadth";
            this.FormClosing += new FormClosingEventHandler(this.FrmMktBreadth_FormClosing_1);
            this.ResumeLayout(false);

        }
    }
}
