/*
 * Draws a 14-band histogram of BarValues counts, from the -14 band up to +12 in steps of 2. Bars
 * are red for negative bands and green from 0 upward, with the selected band marked by a blue
 * arrow. All drawing happens in OnPaintBackground, which fills the background, then walks the
 * bands left to right, pairing each bar index with its range value. Bar heights are scaled so the
 * largest count fills the usable height. A mouse click maps its X position to a band value and
 * repaints. BarValues' indexer fixes the order of the struct's fields so that index 0 is the
 * leftmost band.
 */
using System;
using System.Windows.Forms;
using Core;
using System.Drawing;
using Core.Table;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;

namespace Prog
{
    public class NewChartPanel : CPanel
    {
        // Chart layout constants
        private const int BAR_COUNT = 14;
        /// <summary>
        /// Strip at the bottom reserved for the range labels; the background stops above it and the
        /// labels are drawn at Height - 15.
        /// </summary>
        private const int BOTTOM_MARGIN = 15;
        private const int TOP_MARGIN = 20;
        /// <summary>
        /// Usable bar height is Height - 50. Bars are shifted down 35 px, so every bar ends at
        /// Height - 15. For Height 210 the usable height is 160, a full bar spans y 35 to 195, and
        /// the value label sits 15 px above it.
        /// </summary>
        private const int HEIGHT_OFFSET = 50;
        /// <summary>
        /// Band i has range value RANGE_START + 2*i, so index 0 is -14 and index 13 is +12.
        /// </summary>
        private const int RANGE_INCREMENT = 2;
        private const int RANGE_START = -14;

        // Bar dimension constants
        private const float BAR_WIDTH_PERCENTAGE = 0.7f; // 70% of segment width
        private const int MIN_BAR_WIDTH = 10;

        private const int ARROW_PEN_WIDTH = 7;

        private BarValues _bv;
        /// <summary>
        /// Holds a band's range value, not its index. The default 0 selects the band at index 7.
        /// </summary>
        private int _chgPCtoDisplay;


        // Cached fonts
        private System.Drawing.Font _labelFont;
        private System.Drawing.Font _rangeFont;
        private System.Drawing.Font _arrowLabelFont;

        /// <summary>
        /// BarValues is a struct, so the panel keeps its own copy of the counts.
        /// </summary>
        public NewChartPanel(BarValues b)
        {
            _bv = b;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            InitializeFonts();
        }

        /// <summary>
        /// A single count of 100 in the 0 band gives a one-bar chart when no data is passed.
        /// </summary>
        public NewChartPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            _bv = new BarValues();
            _bv.c0 = 100;
            InitializeFonts();
        }

        /// <summary>
        /// Initializes the fonts used for painting
        /// Fonts are created once and reused for all paint operations
        /// </summary>
        private void InitializeFonts()
        {
            // Fonts are created once here and disposed in Dispose.
            _labelFont = new System.Drawing.Font(TableDefaults.ItemsFont.Name, 8f);    // Bar value labels
            _rangeFont = new System.Drawing.Font(TableDefaults.ItemsFont.Name, 7F);    // Range labels
            _arrowLabelFont = new System.Drawing.Font("Arial", 7f);                   // Arrow labels for << 
        }

        /// <summary>
        /// Because BarValues is a struct, the getter returns a copy. To change the chart and
        /// trigger a repaint, a whole new value must be assigned.
        /// </summary>
        public BarValues bv
        {
            get { return _bv; }
            set
            {
                _bv = value;
                Invalidate();
            }
        }

        public int chgPCtoDisplay
        {
            get { return _chgPCtoDisplay; }
            set
            {
                _chgPCtoDisplay = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Example: Width 380 gives a segment width of 27, and a click at X=100 falls in segment 3,
        /// giving value 3*2-14 = -8. Clicks in the leftover pixels past 14*27 = 378 give segment
        /// 14, value +14, which matches no band, so no arrow is drawn.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Guard against division by zero
            if (Width < BAR_COUNT)
                return;

            int barWidth = Width / BAR_COUNT;
            int selectedSegment = e.X / barWidth;

            // Calculate the selected range value based on segment
            _chgPCtoDisplay = selectedSegment * RANGE_INCREMENT + RANGE_START;
            Invalidate();
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if (Height == 0 || Width == 0)
                return;

            Graphics g = e.Graphics;
            DrawBackground(g);
            DrawBarsAndLabels(g);
        }

        /// <summary>
        /// Draws the background gradient
        /// </summary>
        private void DrawBackground(Graphics g)
        {
            // Start and end colours are both BackColor, so the fill is uniform. It covers
            // everything above the label strip.
            using (Brush backgroundBrush = new LinearGradientBrush(
                new Rectangle(new Point(0, 0), new Size(Width, Height)),
                BackColor,
                BackColor,
                LinearGradientMode.Vertical))
            {
                Point[] backgroundPoints = new Point[]
                {
                    new Point(0, 0),
                    new Point(Width, 0),
                    new Point(Width, Height - BOTTOM_MARGIN),
                    new Point(0, Height - BOTTOM_MARGIN)
                };
                g.FillPolygon(backgroundBrush, backgroundPoints);
            }
        }

        /// <summary>
        /// Draws all chart bars and their labels
        /// </summary>
        private void DrawBarsAndLabels(Graphics g)
        {
            int currentRange = RANGE_START;
            int usableHeight = Height - HEIGHT_OFFSET;
            // Bars are scaled against the largest count. When it is 0, bars are skipped, which
            // avoids dividing by zero in DrawBar.
            float maxValue = bv.getMax();

            // Calculate bar dimensions
            int segmentWidth = Width / BAR_COUNT;
            // Example: a segment width of 27 gives a bar width of 18. Below 15 px segments the 10
            // px minimum makes bars wider than 70% of the segment.
            int barWidth = (int)(segmentWidth * BAR_WIDTH_PERCENTAGE);
            if (barWidth < MIN_BAR_WIDTH)
                barWidth = MIN_BAR_WIDTH; // Minimum bar width for visibility

            // Get theme brushes
            bool isLightTheme = LoginManager.ThemeId == Core.Colors.ThemeId.Original;
            // On the Original theme both value text and range labels are white. Otherwise values
            // are black and labels use the table item colour.
            using (Brush textBrush = new SolidBrush(isLightTheme ? Color.White : Color.Black))
            using (Brush labelBrush = new SolidBrush(isLightTheme ? Color.White : TableDefaults.ItemsColor))
            {
                // Draw bars for each segment
                for (int barIndex = 0; barIndex < BAR_COUNT; barIndex++)
                {
                    // Example: with barIndex 3 and a segment width of 27, the centre is 81 + 13 =
                    // 94 and the bar starts at x 85.
                    int segmentCenter = barIndex * segmentWidth + segmentWidth / 2;
                    int barX = segmentCenter - barWidth / 2;

                    // Draw bar if max value is valid
                    if (maxValue != 0)
                    {
                        DrawBar(g, barIndex, currentRange, barX, barWidth, usableHeight, maxValue, textBrush);
                    }

                    // Draw range label
                    DrawRangeLabel(g, currentRange, barIndex * segmentWidth, labelBrush);

                    // Draw selection indicator if this is the selected range
                    if (currentRange == _chgPCtoDisplay)
                    {
                        // The arrow is drawn even when maxValue is 0; DrawSelectionArrow then uses
                        // a fixed position near the bottom.
                        DrawSelectionArrow(g, barIndex, segmentCenter, usableHeight, maxValue);
                    }

                    currentRange += RANGE_INCREMENT;
                }
            }

            // Draw the "greater than +12%" label (>>)
            g.DrawString(">>", _rangeFont, Brushes.Red,
                Width - 12, Height - BOTTOM_MARGIN);
        }

        /// <summary>
        /// Draws a single bar
        /// </summary>
        private void DrawBar(Graphics g, int barIndex, int range, int barX, int barWidth,
            int height, float bvMax, Brush textBrush)
        {
            // Bands from 0 upward are green, so the 0 band counts as a gain.
            Brush barBrush = range < 0 ? Brushes.Red : Brushes.Green;

            try
            {
                // Dividing an int by a float gives a fractional ratio. Example: height 160, count
                // 50 and max 200 give barY = 160 - 40 + 35 = 155 and barHeight 40, so the bar ends
                // at 195.
                int barY = (int)(height - bv[barIndex] / bvMax * height + 35);
                int barHeight = (int)((bv[barIndex] / bvMax) * height);

                g.FillRectangle(barBrush, new Rectangle(barX, barY, barWidth, barHeight));

                // Draw the value next to the bar (if value is not zero)
                if (bv[barIndex] != 0)
                {
                    DrawBarValue(g, barIndex, barX + barWidth / 2, barY, textBrush);
                }
            }
            catch (Exception)
            {
                // Ignore indexing errors
            }
        }

        /// <summary>
        /// Draws the value above the bar
        /// </summary>
        private void DrawBarValue(Graphics g, int barIndex, int segmentCenter, int barY, Brush textBrush)
        {
            // The label is centred on the bar by estimating 5 px per character, so "123" is
            // shifted left 7 px. It is drawn 15 px above the bar top.
            string valueText = bv[barIndex].ToString();

            // Calculate centered position for the value label
            int labelWidth = valueText.Length * 5; // Character width estimate
            int labelX = segmentCenter - labelWidth / 2;

            g.DrawString(valueText, _labelFont, textBrush, new PointF(labelX, barY - 15));
        }

        /// <summary>
        /// Draws the range label below the chart, collapsing the lowest range to an arrow
        /// </summary>
        private void DrawRangeLabel(Graphics g, int range, int labelX, Brush labelBrush)
        {
            string rangeText = range.ToString();

            // Only the first band, -14, satisfies this test. Negative labels move 9 px left and
            // the others 7 px, so each label starts slightly before its segment's left edge.
            if (range < RANGE_START + RANGE_INCREMENT) // RANGE_START + RANGE_INCREMENT = -12, so this catches values < -12
            {
                // Extreme declines collapse to "<<"
                rangeText = "<<";
                g.DrawString(rangeText, _arrowLabelFont, Brushes.Red, labelX, Height - BOTTOM_MARGIN);
            }
            else if (range < 0)
            {
                // Percentage decline: "-12", "-10", etc.
                g.DrawString(rangeText, _rangeFont, labelBrush, labelX - 9, Height - BOTTOM_MARGIN);
            }
            else
            {
                // Percentage gain: "0", "2", "4", etc.
                g.DrawString(rangeText, _rangeFont, labelBrush, labelX - 7, Height - BOTTOM_MARGIN);
            }
        }

        /// <summary>
        /// Draws the selection indicator arrow
        /// </summary>
        private void DrawSelectionArrow(Graphics g, int barIndex, int segmentCenter, int height, float bvMax)
        {
            // ArrowAnchor is on the start point, the lower end of the line, so the head points
            // down towards the bar.
            using (Pen arrowPen = new Pen(Color.DodgerBlue, ARROW_PEN_WIDTH))
            {
                arrowPen.StartCap = LineCap.ArrowAnchor;

                if (bvMax == 0)
                {
                    // Default arrow position when no valid data
                    g.DrawLine(arrowPen, segmentCenter, Height - TOP_MARGIN, segmentCenter, Height - 35);
                    return;
                }

                // The head sits 15 px above the bar top and the tail 30 px above it. For a bar top
                // at 155, the line runs from 140 up to 125.
                int arrowY = (int)(height - (bv[barIndex] / bvMax) * height + 20);
                int arrowEndY = (int)(height - (bv[barIndex] / bvMax) * height + 5);

                g.DrawLine(arrowPen, segmentCenter, arrowY, segmentCenter, arrowEndY);
            }
        }

        /// <summary>
        /// Only the three cached fonts are released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _labelFont?.Dispose();
                _rangeFont?.Dispose();
                _arrowLabelFont?.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Holds the 14 band counts. The indexer orders the fields cm14 through cm2, then c0 through
    /// c12, as indices 0 to 13, matching the panel's bands left to right.
    /// </summary>
    public struct BarValues
    {
        public int c0, c10, c12, c2, c4, c6, c8, cm10, cm12, cm14, cm2, cm4, cm6, cm8;

        /// <summary>
        /// Any index outside 0 to 13 throws ArgumentOutOfRangeException.
        /// </summary>
        public int this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return cm14;
                    case 1: return cm12;
                    case 2: return cm10;
                    case 3: return cm8;
                    case 4: return cm6;
                    case 5: return cm4;
                    case 6: return cm2;
                    case 7: return c0;
                    case 8: return c2;
                    case 9: return c4;
                    case 10: return c6;
                    case 11: return c8;
                    case 12: return c10;
                    case 13: return c12;
                    default:
                        throw new ArgumentOutOfRangeException("index", string.Format("Index must be between 0 and 13. Value: {0}", index));
                }
            }
        }

        /// <summary>
        /// As this is a struct method, calling it through the panel's bv property only clears a
        /// temporary copy.
        /// </summary>
        public void reset()
        {
            cm14 = cm12 = cm10 = cm8 = cm6 = cm4 = cm2 = c0 = c2 = c4 = c6 = c8 = c10 = c12 = 0;
        }

        /// <summary>
        /// Collects the 14 counts in band order and returns the largest. When all counts are 0 it
        /// returns 0, which the panel uses to skip drawing bars.
        /// </summary>
        public int getMax()
        {
            var values = new[] { cm14, cm12, cm10, cm8, cm6, cm4, cm2, c0, c2, c4, c6, c8, c10, c12 };
            return values.Length == 0 ? 0 : values.Max();
        }
    }
}
