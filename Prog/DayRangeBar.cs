/*
 * The day's range of a symbol: a bar from the low (left) to the high (right) with a marker at the
 * last traded price, the low and high under its ends and the range text (MidValue) above its middle.
 * The marker is green after a rise (Tick "+"), red after a fall ("-"), else grey.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
    public class DayRangeBar : Control
    {
        public float MinValue { get; set; }
        public float MaxValue { get; set; }
        public float LTP { get; set; }
        public string MidValue { get; set; } = "";
        public int Token { get; set; }
        public string Tick { get; set; } = "";

        public DayRangeBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Where the price sits on the bar, 0 at the low and 1 at the high; 0.5 while there is no range.
        /// </summary>
        public float Position
        {
            get { return MaxValue > MinValue ? Math.Max(0, Math.Min(1, (LTP - MinValue) / (MaxValue - MinValue))) : 0.5f; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            var format = Symbols.Symbols.PriceFormatString(Token);
            int left = 10, right = Width - 10, y = 24;
            using (var font = new Font("Segoe UI", 8F))
            using (var text = new SolidBrush(Color.Gray))
            using (var bar = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(left, y, Math.Max(1, right - left), 6), Color.FromArgb(220, 53, 69), Color.FromArgb(0, 150, 136), 0f))
            using (var marker = new SolidBrush(Tick == "+" ? Color.Green : Tick == "-" ? Color.Red : Color.Gray))
            {
                var mid = g.MeasureString(MidValue ?? "", font);
                g.DrawString(MidValue ?? "", font, text, (Width - mid.Width) / 2, y - mid.Height - 4);
                g.FillRectangle(bar, left, y, right - left, 6);
                var x = left + Position * (right - left);
                g.FillPolygon(marker, new[] { new PointF(x, y + 7), new PointF(x - 6, y + 15), new PointF(x + 6, y + 15) });
                var low = "L " + MinValue.ToString(format);
                var high = "H " + MaxValue.ToString(format);
                g.DrawString(low, font, text, left, y + 14);
                g.DrawString(high, font, text, right - g.MeasureString(high, font).Width, y + 14);
            }
        }
    }
}
