/*
 * Two texts in one line, "main | sub", each in its own font, inside an optional rounded border.
 */
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public class CCompositeLabelPanel : CPanel
    {
        /// <summary>
        /// Each text setter turns null into "" and calls Invalidate, so the next paint picks up the
        /// change.
        /// </summary>
        private string _main = "", _sub = "", _separator = "|";
        private Font _mainFont = new Font("Segoe UI", 9F, FontStyle.Bold), _subFont = new Font("Segoe UI", 9F);
        private Color _background = Color.Transparent;

        public CCompositeLabelPanel()
        {
            DoubleBuffered = true;
        }

        public string MainText { get { return _main; } set { _main = value ?? ""; Invalidate(); } }
        public string SubText { get { return _sub; } set { _sub = value ?? ""; Invalidate(); } }
        public string Separator { get { return _separator; } set { _separator = value ?? ""; Invalidate(); } }
        public Font MainTextFont { get { return _mainFont; } set { _mainFont = value; Invalidate(); } }
        public Font SubTextFont { get { return _subFont; } set { _subFont = value; Invalidate(); } }
        public Color BackgroundColor { get { return _background; } set { _background = value; Invalidate(); } }
        /// <summary>
        /// Pixels between the texts and the separator.
        /// </summary>
        public int TextSpacing { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The background is filled only when its alpha is above zero. The rounded path uses
            // the inherited BorderRadius and a rectangle one pixel smaller than the control, so it
            // fits inside the client area.
            if (_background.A > 0)
                using (var b = new SolidBrush(_background))
                using (var path = RoundedBtn.Path(new Rectangle(0, 0, Width - 1, Height - 1), BorderRadius))
                    e.Graphics.FillPath(b, path);
            var flags = TextFormatFlags.NoPadding | TextFormatFlags.VerticalCenter;
            int x = 0;
            // The three parts are drawn left to right. The separator is padded with spaces and
            // drawn in the sub font. x advances by each measured width plus TextSpacing: a 50 px
            // main text with spacing 4 puts the separator at x = 54.
            foreach (var part in new[] { new { T = _main, F = _mainFont }, new { T = " " + _separator + " ", F = _subFont }, new { T = _sub, F = _subFont } })
            {
                // NoPadding is passed to both MeasureText and DrawText, so the measured width
                // matches the drawn text.
                var size = TextRenderer.MeasureText(e.Graphics, part.T, part.F, Size.Empty, flags);
                TextRenderer.DrawText(e.Graphics, part.T, part.F, new Rectangle(x, 0, size.Width, Height), ForeColor, flags);
                x += size.Width + TextSpacing;
            }
            // Whatever CPanel paints is drawn after the texts, on top of them.
            base.OnPaint(e);
        }
    }
}
