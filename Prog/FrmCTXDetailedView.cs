/*
 * The detailed quote window of one symbol: the token comes as Args, and the window hosts a
 * CTXDetailedQuoteFuture card of it, counted in FeatureMaster.DQCount (the card counts itself out
 * when it goes). Opening the same token again brings this window to front.
 */
using System;
using Core;

namespace Prog
{
    public class FrmCTXDetailedView : WSForm
    {
        private int _token;

        public FrmCTXDetailedView()
        {
            ClientSize = new System.Drawing.Size(500, 600);
            // The card's value labels take the window's text colour.
            BackColor = Core.Table.Themes.Color1;
            ForeColor = Core.Table.Themes.CurrentThemeId() == 1 ? System.Drawing.Color.Black : System.Drawing.Color.White;
        }

        public override bool Accept(object args)
        {
            return args is int t && t == _token;
        }

        protected override void SetText()
        {
            _token = Args is int t ? t : 0;
            Text = "Detailed Quote - " + Symbols.Symbols.Ticker(_token) + " " + Symbols.Symbols.MarketName(_token);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var card = new CTXDetailedQuoteFuture(_token, this);
            FeatureMaster.DQCount++;
            card.Dock = System.Windows.Forms.DockStyle.Fill;
            Controls.Add(card);
        }
    }
}
