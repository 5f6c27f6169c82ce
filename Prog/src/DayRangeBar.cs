using System;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

namespace Prog
{
    /// <summary>
    /// Paints five fixed-colour segments across the width, min and max labels on the bar, MidValue
    /// over the middle segment, and a marker with the last price when it lies inside the range.
    /// </summary>
    public class DayRangeBar : Control
    {
        public float MinValue { set; get; }
        public float MaxValue { set; get; } = 100;
        /// <summary>
        /// Selects the price format through Symbols.PriceFormatString for the min, max and
        /// last-price labels.
        /// </summary>
        public int Token { set; get; }//Sym Token Required for Scalar Conversion
        public float LTP { set; get; } = 50;
        /// <summary>
        /// "+" draws the marker green, "-" red, and any other value black.
        /// </summary>
        public string Tick { set; get; } = "";
        /// <summary>
        /// Drawn exactly as given, with no price formatting applied.
        /// </summary>
        public string MidValue { set; get; } = "0";

        // Light green shades for 5 segments
        private Color[] SegmentColors = new Color[]
        {
            Color.FromArgb(226, 244, 232),
            Color.FromArgb(172, 220, 196),
            Color.FromArgb(149, 213, 178),
            Color.FromArgb(100, 190, 156),
            Color.FromArgb(82, 183, 136)
        };
        /// <summary>
        /// The proportions add up to 1.0 (4 × 0.18 + 0.28). The loop still recomputes the fifth
        /// width so that truncation leaves no gap.
        /// </summary>
        private float[] SegmentWidthProportions = new float[] { 0.18f, 0.18f, 0.28f, 0.18f, 0.18f };

        public DayRangeBar()
        {
            // Double buffering stops the bar flickering when it is repainted often.
            DoubleBuffered = true;
            Height = 80; // Fixed height for the entire control including labels and center value
            MinimumSize = new Size(150, 80); // Minimum reasonable size
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            int barHeight = 22; // Segment height
            int barY = 5; // Segment position
            int padding = 5;
            int barWidth = Width - 2 * padding;

            Rectangle barRect = new Rectangle(padding, barY, barWidth, barHeight);

            // Draw the 5 segments with precise positioning to avoid gaps
            int currentX = padding;
            for (int i = 0; i < 5; i++)
            {
                // Truncation loses up to a pixel per segment. With barWidth 190 the first four
                // come out as 34, 34, 53 and 34.
                int segmentWidth = (int)(barWidth * SegmentWidthProportions[i]);
                // Ensure last segment extends to the edge
                if (i == 4)
                {
                    // Continuing that example: 5 + 190 − 160 = 35, so the segments fill all 190
                    // pixels.
                    segmentWidth = padding + barWidth - currentX;
                }
                Rectangle segmentRect = new Rectangle(currentX, barY, segmentWidth, barHeight);

                // Fill segment with its color
                using (SolidBrush brush = new SolidBrush(SegmentColors[i]))
                {
                    g.FillRectangle(brush, segmentRect);
                }

                currentX += segmentWidth;
            }

            // Draw labels and center value
            using (Font font = new Font("Segoe UI", 8f, FontStyle.Bold))
            using (Brush textBrush = new SolidBrush(Color.Black))
            using (StringFormat sf = new StringFormat())
            using (StringFormat centeredSf = new StringFormat())
            using (StringFormat rightSf = new StringFormat())
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                SizeF textSize = g.MeasureString("0", font);
                float textY = barY + (barHeight - textSize.Height) / 2f + 1; // Center vertically with slight adjustment

                // Draw Min label - centered vertically on the bar
                string minText = MinValue.ToString(Symbols.Symbols.PriceFormatString(Token));
                g.DrawString(minText, font, textBrush, padding + 6, textY);

                // Draw Mid value - centered over the segment it represents
                int midSegmentStartX = padding + (int)(barWidth * (SegmentWidthProportions[0] + SegmentWidthProportions[1]));
                int midSegmentWidth = (int)(barWidth * SegmentWidthProportions[2]);
                RectangleF midSegmentRect = new RectangleF(midSegmentStartX, barY, midSegmentWidth, barHeight);
                centeredSf.Alignment = StringAlignment.Center;
                centeredSf.LineAlignment = StringAlignment.Center;
                g.DrawString(MidValue, font, textBrush, midSegmentRect, centeredSf);

                // Draw Max label - centered vertically on the bar
                string maxText = MaxValue.ToString(Symbols.Symbols.PriceFormatString(Token));
                SizeF maxTextSize = g.MeasureString(maxText, font);
                g.DrawString(maxText, font, textBrush, padding + barWidth - maxTextSize.Width - 6, textY);
            }

            // Draw LTP triangle and value
            if (MaxValue > MinValue && LTP >= MinValue && LTP <= MaxValue)
            {
                // Set triangle color based on tick direction
                Color triangleColor = Color.Black; // Default color

                if (Tick == "+")
                {
                    triangleColor = Color.Green; // Green for upward
                }
                else if (Tick == "-")
                {
                    triangleColor = Color.Red; // Red for downward
                }

                // Calculate LTP position proportionally based on actual value range
                float ltpPosition = (LTP - MinValue) / (MaxValue - MinValue);
                ltpPosition = Math.Max(0, Math.Min(1, ltpPosition)); // Clamp between 0 and 1

                // Example: Min 100, Max 110, LTP 105, barWidth 190 gives a position of 0.5, so
                // ltpX is 5 + 95 = 100.
                int ltpX = padding + (int)(ltpPosition * barWidth);

                // Draw triangle below the progress bar with precise spacing
                int triangleSize = 8;
                int barBottomEdge = barY + barHeight + 1; // Directly below progress bar with minimal 1px spacing
                Point[] triangle;

                if (Tick == "+")
                {
                    // Upward pointing triangle with base at bottom
                    triangle = new Point[]
                    {
                        new Point(ltpX - triangleSize / 2, barBottomEdge + 6), // Bottom left
                        new Point(ltpX + triangleSize / 2, barBottomEdge + 6), // Bottom right
                        new Point(ltpX, barBottomEdge) // Top point at bar bottom edge with 1px spacing
                    };
                }
                else
                {
                    triangle = new Point[]
                    {
                        new Point(ltpX, barBottomEdge), // Top point at bar bottom edge with 1px spacing
                        new Point(ltpX - triangleSize / 2, barBottomEdge + 6), // Bottom left
                        new Point(ltpX + triangleSize / 2, barBottomEdge + 6) // Bottom right
                    };
                }
                using (Brush triangleBrush = new SolidBrush(triangleColor))
                {
                    g.FillPolygon(triangleBrush, triangle);
                }

                // Draw LTP value centered below the triangle
                string ltpText;
                // If the format lookup or the formatting throws, the label falls back to two
                // decimals.
                try
                {
                    ltpText = LTP.ToString(Symbols.Symbols.PriceFormatString(Token));
                }
                catch
                {
                    ltpText = LTP.ToString("F2");
                }

                using (Font ltpFont = new Font("Segoe UI", 8f, FontStyle.Bold))
                {
                    SizeF ltpTextSize = g.MeasureString(ltpText, ltpFont);

                    // Center the LTP value below the triangle
                    float ltpTextX = ltpX - ltpTextSize.Width / 2;
                    // Uses triangleSize (8), not the triangle's drawn depth (6). With
                    // barBottomEdge 28 the triangle base sits at 34 and the text at 38.
                    float ltpTextY = barBottomEdge + triangleSize + 2; // Directly below triangle

                    // Make sure LTP text doesn't go outside the control
                    float minTextX = padding + 2;
                    float maxTextX = padding + barWidth - ltpTextSize.Width - 2;

                    // Keeps the label inside the bar when the last price sits near either end.
                    if (ltpTextX < minTextX)
                    {
                        ltpTextX = minTextX;
                    }
                    else if (ltpTextX > maxTextX)
                    {
                        ltpTextX = maxTextX;
                    }

                    // Draw LTP text in the same color as the triangle
                    using (Brush ltpTextBrush = new SolidBrush(triangleColor))
                    {
                        g.DrawString(ltpText, ltpFont, ltpTextBrush, ltpTextX, ltpTextY);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a closed path from four quarter arcs. The radius must not exceed half the width
        /// or height, or the arcs overlap. The caller owns and disposes the returned path.
        /// </summary>
        private GraphicsPath RoundedRect(Rectangle bounds, int radius)
        {
            int diameter = radius * 2;
            GraphicsPath path = new GraphicsPath();
            Rectangle arc = new Rectangle(bounds.Location, new Size(diameter, diameter));

            // If radius is 0, just return a rectangle
            if (radius == 0)
            {
                path.AddRectangle(bounds);
                return path;
            }

            // top left arc
            path.AddArc(arc, 180, 90);

            // top right arc
            arc.X = bounds.Right - diameter;
            path.AddArc(arc, 270, 90);

            // bottom right arc
            arc.Y = bounds.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // bottom left arc
            arc.X = bounds.Left;
            path.AddArc(arc, 90, 90);

            path.CloseFigure();
            return path;
        }
    }
}
