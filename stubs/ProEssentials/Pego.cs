// Stand-in for the ProEssentials charting library's graph control (Gigasoft.ProEssentials.Pego),
// which no package registry serves. It keeps the data, annotations and texts it is given and
// draws them as a plain chart: title, axes with values, each subset as points or a line, and the
// graph annotations (a begin-line point joined to the end-line point after it, dashed for a
// tolerance line; texts at their position).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials
{
    /// <summary>
    /// This control handles no mouse or keyboard input, so it offers no zooming, context menu or
    /// customize dialog, all of which ProEssentials' control provides.
    /// </summary>
    public class Pego : Control
    {
        // Annotation types as the callers number them.
        private const int AnnotationText = 15;
        private const int AnnotationBeginLine = 38;
        private const int AnnotationBeginToleranceLine = 41;
        private const int AnnotationEndLine = 45;

        private static readonly Color[] DefaultSubsetColors = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple };

        public Pego()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            PeFunction = new PeFunction(this);
        }

        public PeData PeData { get; } = new PeData();
        public PeAnnotation PeAnnotation { get; } = new PeAnnotation();
        public PeString PeString { get; } = new PeString();
        public PeColor PeColor { get; } = new PeColor();
        public PeGrid PeGrid { get; } = new PeGrid();
        public PePlot PePlot { get; } = new PePlot();
        public PeFont PeFont { get; } = new PeFont();
        public PeLegend PeLegend { get; } = new PeLegend();
        public PeConfigure PeConfigure { get; } = new PeConfigure();
        public PeUserInterface PeUserInterface { get; } = new PeUserInterface();
        public PeFunction PeFunction { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Render(e.Graphics, ClientRectangle);
        }

        internal void Render(Graphics g, Rectangle bounds)
        {
            Color fore = PeColor.GraphForeground;
            using (Brush back = new SolidBrush(PeColor.GraphBackground))
                g.FillRectangle(back, bounds);
            if (bounds.Width < 40 || bounds.Height < 40)
                return;

            Font font = Font;
            using (Font titleFont = new Font(font, PeFont.MainTitle.Bold ? FontStyle.Bold : FontStyle.Regular))
            using (Brush textBrush = new SolidBrush(PeColor.Text))
            using (Pen axisPen = new Pen(fore))
            {
                StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
                float top = bounds.Top + 4;
                foreach (string title in new[] { PeString.MainTitle, PeString.SubTitle })
                {
                    if (string.IsNullOrEmpty(title) || title.Trim().Length == 0) continue;
                    g.DrawString(title, titleFont, textBrush, new RectangleF(bounds.Left, top, bounds.Width, titleFont.Height), center);
                    top += titleFont.Height + 2;
                }

                int lineHeight = font.Height;
                Rectangle plot = Rectangle.FromLTRB(bounds.Left + 12 + lineHeight + 44, (int)top + 4,
                    bounds.Right - 12, bounds.Bottom - 8 - 2 * lineHeight);
                if (plot.Width < 10 || plot.Height < 10)
                    return;

                double minX, maxX, minY, maxY;
                GetRanges(out minX, out maxX, out minY, out maxY);
                Func<double, float> px = x => (float)(plot.Left + (x - minX) / (maxX - minX) * plot.Width);
                Func<double, float> py = y => (float)(plot.Bottom - (y - minY) / (maxY - minY) * plot.Height);

                // Axes with the Y and the X values.
                g.DrawRectangle(axisPen, plot);
                for (int i = 0; i <= 4; i++)
                {
                    double y = minY + (maxY - minY) * i / 4;
                    g.DrawLine(axisPen, plot.Left - 3, py(y), plot.Left, py(y));
                    string label = y.ToString("0.##");
                    SizeF size = g.MeasureString(label, font);
                    g.DrawString(label, font, textBrush, plot.Left - 4 - size.Width, py(y) - size.Height / 2);
                    double x = minX + (maxX - minX) * i / 4;
                    g.DrawLine(axisPen, px(x), plot.Bottom, px(x), plot.Bottom + 3);
                    g.DrawString(x.ToString("0.##"), font, textBrush, new RectangleF(px(x) - 30, plot.Bottom + 3, 60, lineHeight), center);
                }
                if (!string.IsNullOrEmpty(PeString.XAxisLabel))
                    g.DrawString(PeString.XAxisLabel, font, textBrush, new RectangleF(plot.Left, bounds.Bottom - 4 - lineHeight, plot.Width, lineHeight), center);
                if (!string.IsNullOrEmpty(PeString.YAxisLabel))
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(bounds.Left + 4, plot.Top + plot.Height / 2f);
                    g.RotateTransform(-90);
                    g.DrawString(PeString.YAxisLabel, font, textBrush, new RectangleF(-plot.Height / 2f, 0, plot.Height, lineHeight), center);
                    g.Restore(state);
                }

                GraphicsState clip = g.Save();
                g.SetClip(plot);
                // Each subset is drawn only as plain points or a polyline; ProEssentials' other
                // plotting styles, data shadows and data table have no counterpart here.
                DrawData(g, px, py);
                if (PeAnnotation.Show)
                    DrawAnnotations(g, px, py, font);
                g.Restore(clip);
            }
        }

        private bool HasValue(int subset, int point)
        {
            return PeData.Y.IsSet(subset, point) && PeData.Y[subset, point] != PeData.NullDataValue;
        }

        private double PointX(int subset, int point)
        {
            return PeData.X.IsSet(subset, point) ? PeData.X[subset, point] : point;
        }

        /// <summary>X spans 0 to the largest X given (to the points when no X is given); Y is the manual range or that of the values.</summary>
        private void GetRanges(out double minX, out double maxX, out double minY, out double maxY)
        {
            minX = 0; maxX = PeData.X.IsSet(0, 0) ? 0 : Math.Max(1, PeData.Points);
            minY = double.MaxValue; maxY = double.MinValue;
            for (int s = 0; s < PeData.Subsets; s++)
                for (int p = 0; p < PeData.Points; p++)
                {
                    if (!HasValue(s, p)) continue;
                    maxX = Math.Max(maxX, PointX(s, p));
                    minY = Math.Min(minY, PeData.Y[s, p]);
                    maxY = Math.Max(maxY, PeData.Y[s, p]);
                }
            if (PeAnnotation.Show)
                for (int i = 0; i < PeAnnotation.Graph.X.Length(); i++)
                {
                    maxX = Math.Max(maxX, PeAnnotation.Graph.X[i]);
                    minY = Math.Min(minY, PeAnnotation.Graph.Y[i]);
                    maxY = Math.Max(maxY, PeAnnotation.Graph.Y[i]);
                }
            if (PeGrid.Configure.ManualScaleControlY == ManualScaleControl.MinMax)
            {
                minY = PeGrid.Configure.ManualMinY;
                maxY = PeGrid.Configure.ManualMaxY;
            }
            if (maxX <= minX) maxX = minX + 1;
            if (minY > maxY) { minY = 0; maxY = 1; }
            if (maxY - minY < 1e-9) { minY -= 1; maxY += 1; }
        }

        private void DrawData(Graphics g, Func<double, float> px, Func<double, float> py)
        {
            for (int s = 0; s < PeData.Subsets; s++)
            {
                Color color = PeColor.SubsetColors[s];
                if (color.IsEmpty) color = DefaultSubsetColors[s % DefaultSubsetColors.Length];
                using (Pen pen = new Pen(color))
                using (Brush brush = new SolidBrush(color))
                {
                    List<PointF> line = new List<PointF>();
                    for (int p = 0; p <= PeData.Points; p++)
                    {
                        if (p < PeData.Points && HasValue(s, p))
                        {
                            PointF pt = new PointF(px(PointX(s, p)), py(PeData.Y[s, p]));
                            if (PePlot.Method == GraphPlottingMethod.Point)
                                g.FillRectangle(brush, pt.X - 2, pt.Y - 2, 4, 4);
                            else
                                line.Add(pt);
                            continue;
                        }
                        // A missing value breaks the line.
                        if (line.Count > 1) g.DrawLines(pen, line.ToArray());
                        line.Clear();
                    }
                }
            }
        }

        private void DrawAnnotations(Graphics g, Func<double, float> px, Func<double, float> py, Font font)
        {
            PeAnnotationGraph a = PeAnnotation.Graph;
            float size = Math.Max(4f, font.Size * PeFont.GraphAnnotationTextSize / 100f);
            using (Font textFont = new Font(font.FontFamily, size))
            {
                for (int i = 0; i < a.X.Length(); i++)
                {
                    int type = a.Type[i];
                    if ((type == AnnotationBeginLine || type == AnnotationBeginToleranceLine) && a.Type[i + 1] == AnnotationEndLine)
                    {
                        using (Pen pen = new Pen(a.Color[i]))
                        {
                            if (type == AnnotationBeginToleranceLine) pen.DashStyle = DashStyle.Dash;
                            g.DrawLine(pen, px(a.X[i]), py(a.Y[i]), px(a.X[i + 1]), py(a.Y[i + 1]));
                        }
                        i++;
                    }
                    else if (type == AnnotationText)
                    {
                        // A leading "|c " is a placement code, not part of the text.
                        string text = a.Text[i] ?? "";
                        // The placement code is dropped and the text is always centred on its
                        // point, whereas ProEssentials places the text as the code directs.
                        if (text.Length >= 3 && text[0] == '|' && text[2] == ' ') text = text.Substring(3);
                        using (Brush brush = new SolidBrush(a.Color[i]))
                        {
                            SizeF extent = g.MeasureString(text, textFont);
                            g.DrawString(text, textFont, brush, px(a.X[i]) - extent.Width / 2, py(a.Y[i]) - extent.Height / 2);
                        }
                    }
                }
            }
        }
    }
}
