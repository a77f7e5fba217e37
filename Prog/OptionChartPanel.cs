/*
 * A small chart of the option screens, drawn with GDI+: one category a label along the bottom, and
 * for each series a bar (side by side within the category) or a point of a line. Mono's
 * DataVisualization charts are not implemented, so the option screens draw their own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Prog
{
    public class OptionChartPanel : Panel
    {
        public class Series
        {
            public string Name;
            public Color Color;
            public readonly List<double> Values = new List<double>();
        }

        public readonly List<string> Labels = new List<string>();
        public readonly List<Series> Items = new List<Series>();
        public bool Line;

        public OptionChartPanel()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            Dock = DockStyle.Fill;
        }

        public Series this[string name]
        {
            get { return Items.First(s => s.Name == name); }
        }

        /// <summary>
        /// The axis runs from the lowest value (or 0) to the highest (or 0); the legend is at the top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var all = Items.SelectMany(s => s.Values).ToList();
            if (Labels.Count == 0 || all.Count == 0) return;
            double max = Math.Max(0, all.Max()), min = Math.Min(0, all.Min());
            if (max == min) max = min + 1;
            var area = new Rectangle(70, 25, Width - 90, Height - 60);
            Func<double, float> y = v => (float)(area.Bottom - (v - min) / (max - min) * area.Height);
            var g = e.Graphics;
            g.DrawLine(Pens.Gray, area.Left, y(0), area.Right, y(0));
            for (var i = 0; i <= 4; i++)
            {
                var v = min + (max - min) * i / 4;
                g.DrawString(v.ToString("N2"), Font, Brushes.Black, 2, y(v) - 7);
            }
            var w = (float)area.Width / Labels.Count;
            for (var i = 0; i < Labels.Count; i++)
                g.DrawString(Labels[i], Font, Brushes.Black, area.Left + i * w, area.Bottom + 5);
            for (var s = 0; s < Items.Count; s++)
            {
                using (var brush = new SolidBrush(Items[s].Color))
                using (var pen = new Pen(Items[s].Color, 2))
                {
                    g.DrawString(Items[s].Name, Font, brush, area.Left + s * 80, 5);
                    var values = Items[s].Values;
                    for (var i = 0; i < values.Count && i < Labels.Count; i++)
                    {
                        if (Line)
                        {
                            if (i > 0) g.DrawLine(pen, area.Left + (i - 0.5f) * w, y(values[i - 1]), area.Left + (i + 0.5f) * w, y(values[i]));
                            continue;
                        }
                        var bw = w * 0.8f / Items.Count;
                        var top = Math.Min(y(values[i]), y(0));
                        g.FillRectangle(brush, area.Left + i * w + w * 0.1f + s * bw, top, bw, Math.Abs(y(values[i]) - y(0)));
                    }
                }
            }
        }
    }
}
