/*
 * A label of the program's screens. A label of fixed size shows its line of text even where the
 * line is taller than the label (cut at its edges), as the screens' designs expect.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    public class CLabel : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            if (AutoSize || Image != null)
            {
                base.OnPaint(e);
                return;
            }
            var a = (int)TextAlign;
            using (var format = new StringFormat(StringFormatFlags.NoWrap))
            using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                // ContentAlignment: bits 0-2 top, 4-6 middle, 8-10 bottom; left, centre, right in each.
                format.Alignment = (a & 0x111) != 0 ? StringAlignment.Near : (a & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
                format.LineAlignment = a < 0x10 ? StringAlignment.Near : a < 0x100 ? StringAlignment.Center : StringAlignment.Far;
                e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
            }
        }
    }
}
