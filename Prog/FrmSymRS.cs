/*
 * Hosts an RSI control that fills a window showing one symbol or one named index, with the latest
 * price in the title. OnLoad picks the mode: the parameterless constructor leaves _isSector false
 * and uses token, which SetText parses from Args, while the string constructor sets _isSector and
 * uses the index name. A shared FeatureMaster.RSCount goes up on load and down on close, and
 * Accept checks it against FeatureMaster.TotalDetailQuote. Window bounds and the maximised or
 * minimised state are read from application settings on load and written back on closing. The
 * title is refreshed on each "UpdateSymbol" event until closing removes the handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controls;
using Core;
using Data;

namespace Prog
{
    //L: Symbol (RSL)
    public class FrmSymRS : WSForm
    {
        /// <summary>
        /// Windows message code for a released key; ProcessKeyPreview compares incoming messages
        /// with it so that Escape closes the form on key-up.
        /// </summary>
        private const int WM_KEYUP = 0x101;
        private RSI rs;
        /// <summary>
        /// Symbol id parsed from Args in SetText; it stays 0 when Args is null or not an integer,
        /// and it is read only when _isSector is false.
        /// </summary>
        private int token;

        /// <summary>
        /// Set only by the index-name constructor; it selects index mode in both OnLoad and
        /// SetFormText.
        /// </summary>
        private readonly bool _isSector;
        private string _indexName;
        private System.ComponentModel.IContainer components;
        
        #region Constructor

        public FrmSymRS()
        {
            InitializeComponent();
        }

        
        public FrmSymRS(string indexName)
        {
            InitializeComponent();
            _indexName = indexName;
            _isSector = true;
        }

        #endregion

        #region Base Method

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // FormClosing removes this same handler under the same event name, so the subscription
            // lasts only while the form is open.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            if (_isSector == false)
            {
                rs = new RSI(token);
            }
            else
            {
                rs = new RSI(_indexName, true);
            }
            
            rs.Dock = DockStyle.Fill;
            rs.ToolBarVisible=false;
            
            // Undone in OnClosed; Accept compares this shared count with the allowed total before
            // another window is accepted.
            FeatureMaster.RSCount++;
            
            MaximizeBox = false;
            SetFormText();

            Controls.Add(rs);
            
            // Each branch applies the same saved Location and Size; only the window state differs,
            // following the flags FormClosing saved last time.
            if (Properties.Settings.Default.SymRSMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.SymRSWinLocation;
                Size = Properties.Settings.Default.SymRSWinSize;
            }
            else if (Properties.Settings.Default.SymRSMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.SymRSWinLocation;
                Size = Properties.Settings.Default.SymRSWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.SymRSWinLocation;
                Size = Properties.Settings.Default.SymRSWinSize;
            }

            // If the saved location lies on no connected screen, such as a monitor no longer
            // attached, the loop reaches the last screen without a match and replaces Location
            // with the reset setting value. A match on any screen breaks out early and keeps the
            // saved position.
            var screens = Screen.AllScreens;

            for (var i = 0; i < screens.Length; i++)
            {
                var screen = screens[i];
                if (screen.Bounds.Contains(Properties.Settings.Default.SymRSWinLocation))
                    break;
                if (i == screens.Length - 1)
                {
                    Location = (Point)Properties.Settings.Default.Reset("SymRSWinLocation");
                }
            }
        }

        /// <summary>
        /// Event callback; any exception from SetFormText is discarded, so a failed lookup leaves
        /// the previous title in place.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            try
            {
                SetFormText();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Title is the localised RSL string, then market and name, then "@" and the price. In
        /// index mode the market comes from the index's market id; otherwise it comes from the
        /// symbol, using its Name when the series is XX in any case and its Ticker otherwise.
        /// </summary>
        public void SetFormText()
        {
            string ltp;
            if (_isSector == false)
                ltp = Data.Symbol.Value(token, "SYMBOL_TPRICE");
            else
            {
                ltp = Index.Value(Index.IndexPosition(_indexName), "INDEX_CURRENTVALUE");
            }

            if (_isSector)
            {
                Text = Strings.Strings.Get("RSL") + " - " + UC.GetMarketName(Symbols.SIMap.IndexMarketID(_indexName)) + "." + _indexName + " @ " + ltp;
                return;
            }

            if (Symbols.Symbols.Series(token).ToUpper() == "XX")
            {
                Text = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token) + " @ " + ltp;
            }
            else
            {
                Text = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Ticker(token) + " @ " + ltp;
            }
        }

        /// <summary>
        /// Saves RestoreBounds when the window is maximised or minimised, because Location and Size
        /// then describe that state rather than the normal window. The two flags saved here decide
        /// which branch OnLoad takes next time.
        /// </summary>
        private void FrmSymRS_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.SymRSWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.SymRSWinSize = RestoreBounds.Size;
                Properties.Settings.Default.SymRSMaximised = true;
                Properties.Settings.Default.SymRSMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.SymRSWinLocation = Location;
                Properties.Settings.Default.SymRSWinSize = Size;
                Properties.Settings.Default.SymRSMaximised = false;
                Properties.Settings.Default.SymRSMinimised = false;
            }
            else
            {
                Properties.Settings.Default.SymRSWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.SymRSWinSize = RestoreBounds.Size;
                Properties.Settings.Default.SymRSMaximised = false;
                Properties.Settings.Default.SymRSMinimised = true;
            }

            Properties.Settings.Default.Save();
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // Close runs inside the key preview, and the message is still passed on to the
                // base afterwards.
                if(m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnClosed(EventArgs e)
        {
            FeatureMaster.RSCount--;
            base.OnClosed(e);
        }

        #endregion

        #region Set Initial Values

        /// <summary>
        /// Reads the symbol id from Args; TryParse writes 0 to token when the text is not an
        /// integer.
        /// </summary>
        protected override void SetText()
        {
            var x = Args;
            if (x == null)
                return;
            int.TryParse(x.ToString(), out token);
        }

        #endregion

        #region Search Constraint

        /// <summary>
        /// Shows a message and returns true once RSCount has reached TotalDetailQuote, whatever
        /// args is. Otherwise it returns true only when args is an int equal to token; the unboxing
        /// cast throws for any other type.
        /// </summary>
        public override bool Accept(object args)
        {
            if (FeatureMaster.RSCount >= FeatureMaster.TotalDetailQuote)
            {
                ConfirmBox.Show("You have exceeded maximum number of Symbol R&S");
                return true;
            }

            if (args == null)
                return false;

            return token == (int)args;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "FrmSymRS";
            FormClosing += FrmSymRS_FormClosing;
        }

        #endregion
    }
}
