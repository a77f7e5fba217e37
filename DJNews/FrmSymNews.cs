/*
 * Hosts the per-symbol news list in its own window. The symbol token arrives as the form's Args
 * and is parsed in SetText. OnLoad then uses it to build a SymNews control that fills the window,
 * and to set the caption from the market and symbol names. If the token is missing or not
 * positive, OnLoad adds nothing and the window stays empty. Releasing Escape closes the window.
 */
using System;
using System.Windows.Forms;
using Core;
namespace DJNews
{
    public class FrmSymNews:WSForm
    {
        SymNews sn;
        /// <summary>
        /// Symbol token parsed from Args in SetText; it stays zero when Args is null or not an
        /// integer.
        /// </summary>
        int tok;
        const int WM_KEYUP = 0x0101;
        private System.ComponentModel.IContainer components = null;

        public FrmSymNews()
            : base()
        {

            InitializeComponent();
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {

            if (m.Msg == WM_KEYUP)
            {
                // Virtual-key code 27 is Escape; the window closes on key release, and the message
                // is still passed to the base.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A token of zero or below means SetText found no usable symbol, so no news control is
            // created.
            if (tok <= 0)
                return;
            sn = new SymNews(tok);
            string Title = Strings.Strings.Get("DowJonesNews") + " For ";

            Title = Title + Symbols.Symbols.MarketName(tok) + ":";
            Title += Symbols.Symbols.Name(tok);

            this.Text = Title;

            sn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(sn);
        }

        public override bool Accept(object args)
        {
            return args != null && args.ToString() == tok.ToString();
        }

        protected override void SetText()
        {
            if (Args != null)
            {
                // A failed parse leaves tok at zero, which OnLoad treats as no symbol.
                Int32.TryParse(Args.ToString(), out tok);
            }
            base.SetText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmSymNews";
        }
    }
}
