/*
 * Draws a horizontal data-range bar of colored segments, each showing a count, with a bold header
 * and boundary value labels below it; a separate comparer sorts ListView rows by the numeric value
 * of one column. SetData stores the boundary values and counts and builds the segments. It colors
 * each segment by where its value sits among the negative or positive inputs, then Invalidate
 * triggers OnPaint, which lays everything out from the current Width. The "ThemeChanged" event
 * re-picks black or white background and text colors. A parent Resize stretches the control to the
 * parent's width, keeping equal left and right margins.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using System.ComponentModel;
using System.Collections.Generic;
using AppLogs;

namespace Prog
{
    /// <summary>
    /// Orders ListView rows by the float value of one sub-item's text, for use as a ListView
    /// sorter.
    /// </summary>
    internal class ListViewItemComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Index into SubItems whose text is compared; 0 is the item's own text.
        /// </summary>
        private readonly int col;

        public ListViewItemComparer()
        {
            this.col = 0;
        }

        public ListViewItemComparer(int column)
        {
            this.col = column;
        }

        /// <summary>
        /// Returns 0 (equal) when either object is not a ListViewItem or either text fails
        /// float.TryParse, so rows with non-numeric text keep no defined order relative to others.
        /// </summary>
        public int Compare(object x, object y)
        {
            try
            {
                if (x is ListViewItem item1 && y is ListViewItem item2)
                {
                    // Convert percentage strings to float for sorting
                    if (float.TryParse(item1.SubItems[col].Text, out float val1) &&
                        float.TryParse(item2.SubItems[col].Text, out float val2))
                    {
                        return val1 < val2 ? -1 : val1 > val2 ? 1 : 0;
                    }
                }
                return 0;
            }
            catch (Exception error)
            {
                // Reached when col is beyond a row's SubItems count; the row is logged and treated
                // as equal.
                Logs.Error("Mkt dynamics: Comparer error: " + error.Message);
                return 0;
            }
        }
    }

    public class DataRangeControl : Control
    {
        private string subtitle = "";
        private string format = "0.##";
        private Color pureBg;
        private Color pureFg;
        private Font _titleFont;
        private Font _countFont;
        private Font _scaleFont;
        private class DataSegment
        {
            public float Value { get; set; }
            public int Count { get; set; }
            public Color Color { get; set; }
        }

        private List<DataSegment> segments = new List<DataSegment>();
        private float minValue = -12f;
        private float maxValue = 12f;
        /// <summary>
        /// Every input value, not just the seven labels, split by sign in input order;
        /// GetColorForValue shades a value by its position in the matching list.
        /// </summary>
        private List<float> _negativeValues = new List<float>();
        private List<float> _positiveValues = new List<float>();

        /// <summary>
        /// Index 0 is the lightest shade; a later list position maps to a higher index.
        /// </summary>
        private readonly Color[] greenShades = new Color[]
        {
        Color.FromArgb(200, 230, 201), // Lightest green
        Color.FromArgb(165, 214, 167),
        Color.FromArgb(129, 199, 132),
        Color.FromArgb(102, 187, 106),
        Color.FromArgb(76, 175, 80),
        Color.FromArgb(56, 142, 60)   // Darkest green
        };

        private readonly Color[] redShades = new Color[]
        {
        Color.FromArgb(255, 205, 210), // Lightest red
        Color.FromArgb(239, 154, 154),
        Color.FromArgb(229, 115, 115),
        Color.FromArgb(239, 83, 80),
        Color.FromArgb(244, 67, 54),
        Color.FromArgb(211, 47, 47)    // Darkest red
        };

        /// <summary>
        /// Fonts are created once here and disposed in Dispose; the theme handler is registered
        /// before ApplyTheme so later theme switches also repaint.
        /// </summary>
        public DataRangeControl()
        {
            Height = 40;
            DoubleBuffered = true;

            _titleFont = new Font("Segoe UI", 9f, FontStyle.Bold);
            _countFont = new Font("Segoe UI", 10f, FontStyle.Bold);
            _scaleFont = new Font("Segoe UI", 8f, FontStyle.Bold);

            EventManager.Add("ThemeChanged", new EventManager.CommandEventHandler(ThemeChanged));

            ApplyTheme();
        }

        private void ThemeChanged(object obj)
        {
            ApplyTheme();
        }

        private void ApplyTheme()
        {
            // Theme id 0 is treated as dark: black background with white text.
            var dark = Core.Table.Themes.CurrentThemeId() == 0;
            pureBg = dark ? Color.Black : Color.White;
            pureFg = dark ? Color.White : Color.Black;

            ForeColor = pureFg;
            BackColor = pureBg;
            Invalidate();
        }

        [Browsable(true)]
        [Description("Minimum value for the data range")]
        public float MinValue
        {
            get { return minValue; }
            set
            {
                minValue = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [Description("Maximum value for the data range")]
        public float MaxValue
        {
            get { return maxValue; }
            set
            {
                maxValue = value;
                Invalidate();
            }
        }

        private List<float> labelValues = new List<float>();
        private string suffix = " %";

        /// <summary>
        /// Expects at least 7 values as boundary labels and 6 counts as segment counts. Example:
        /// values {-10,-5,-2,0,2,5,10} give six segments whose values are -5,-2,0,2,5,10, each
        /// segment taking the value of its right boundary.
        /// </summary>
        public void SetData(List<float> values, int[] count, string suffixStr = "%", string subtitleText = "", string format = "0.##")
        {
            segments.Clear();
            labelValues.Clear();
            _negativeValues.Clear();
            _positiveValues.Clear();
            suffix = suffixStr;
            subtitle = subtitleText;
            this.format = format; // Store the provided format

            // Validate input
            if (values.Count < 7 || count.Length < 6)
                return;

            // Extract labels
            labelValues = values.Take(7).ToList();

            // Separate negative and positive values
            foreach (float val in values)
            {
                // Zero counts as positive and gets a green shade.
                if (val < 0)
                    _negativeValues.Add(val);
                else
                    _positiveValues.Add(val);
            }

            // Create segments with colors based on their values
            for (int i = 0; i < count.Length && i < 6; i++)
            {
                segments.Add(new DataSegment
                {
                    Value = values[i + 1], // +1 because first value is the starting point
                    Count = count[i],
                    Color = GetColorForValue(values[i + 1])
                });
            }

            Invalidate();
        }

        /// <summary>
        /// Shade index is floor(position / list size × 6). With negatives {-10,-5,-2}, -5 (position
        /// 1) gives floor(1/3×6)=2 and -2 gives 4, so values nearer zero get darker reds. With
        /// positives {0,2,5,10}, 0→0, 2→1, 5→3, 10→4.
        /// </summary>
        private Color GetColorForValue(float value)
        {
            if (value < 0 && _negativeValues.Count > 0)
            {
                // For negative values, shade by position among the negatives
                int index = _negativeValues.IndexOf(value);
                if (index < 0) return Color.Gray;

                // Map to the 6 red shades (evenly distributed)
                int shadeIndex = (int)Math.Floor((double)index / _negativeValues.Count * redShades.Length);
                // Keeps the computed index inside the array bounds.
                shadeIndex = Math.Min(shadeIndex, redShades.Length - 1);
                return redShades[shadeIndex];
            }
            else if (value >= 0 && _positiveValues.Count > 0)
            {
                // For positive values, shade from lightest to darkest
                int index = _positiveValues.IndexOf(value);
                if (index < 0) return Color.Gray;

                // Map to the 6 green shades (evenly distributed)
                int shadeIndex = (int)Math.Floor((double)index / _positiveValues.Count * greenShades.Length);
                shadeIndex = Math.Min(shadeIndex, greenShades.Length - 1);
                return greenShades[shadeIndex];
            }

            // Reached for NaN, which is neither below zero nor at least zero.
            return Color.Gray; // Fallback
        }

        /// <summary>
        /// Layout runs top to bottom: header text at y 0, the segment band from y 25 for 30 pixels,
        /// then boundary labels 5 pixels below the band.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (segments.Count == 0)
                return;

            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // Define layout
            int labelHeight = 25;
            int leftPadding = 10;
            int rightPadding = 10;
            int segmentHeight = 30;
            int segmentY = labelHeight;

            // Calculate segment widths
            int availableWidth = Width - leftPadding - rightPadding;
            float segmentWidth;

            // Draw title and subtitle (single line)
            using (Brush textBrush = new SolidBrush(pureFg))
            {
                string headerText = "DATA RANGE";
                SizeF headerSize = g.MeasureString(headerText, _titleFont);
                g.DrawString(headerText, _titleFont, textBrush, leftPadding, 0);

                if (!string.IsNullOrEmpty(subtitle))
                {
                    float parsetXpos = leftPadding + headerSize.Width + 4;
                    g.DrawString(subtitle, _titleFont, textBrush, parsetXpos, 0);
                }
            }

            // Draw segments
            segmentWidth = (float)availableWidth / segments.Count;
            float xPos = leftPadding;

            for (int i = 0; i < segments.Count; i++)
            {
                DataSegment segment = segments[i];

                // Draw segment background
                using (SolidBrush brush = new SolidBrush(segment.Color))
                {
                    Rectangle segmentRect = new Rectangle(
                        (int)xPos,
                        segmentY,
                        (int)Math.Ceiling(segmentWidth),
                        segmentHeight
                    );

                    g.FillRectangle(brush, segmentRect);
                }

                // Draw centered count
                using (Brush textBrush = new SolidBrush(Color.White))
                {
                    string countText = segment.Count.ToString();
                    SizeF textSize = g.MeasureString(countText, _countFont);
                    float textX = xPos + (segmentWidth - textSize.Width) / 2;
                    float textY = segmentY + (segmentHeight - textSize.Height) / 2;
                    g.DrawString(countText, _countFont, textBrush, textX, textY);
                }

                xPos += segmentWidth;
            }

            // Draw step labels (bottom chart)
            using (Brush labelBrush = new SolidBrush(pureFg))
            {
                int labelY = segmentY + segmentHeight + 5;

                // Draws up to one more label than there are segments, so each label sits on a
                // boundary at leftPadding + i × segmentWidth.
                for (int i = 0; i < labelValues.Count && i <= segments.Count; i++)
                {
                    float x = leftPadding + i * segmentWidth;
                    double value = labelValues[i];
                    // With the default "0.##" format, -2.5 prints as "-2.5" followed by the
                    // suffix.
                    string labelText = value.ToString(format) + suffix;
                    SizeF labelSize = g.MeasureString(labelText, _scaleFont);

                    // Adjust X position to fit within bounds
                    float labelX;
                    // The first label is left-anchored and the last is right-aligned so neither
                    // overflows the padded edges; inner labels are centered, e.g. i=3 at Width 620
                    // centers on x=310.
                    if (i == 0) // First label, anchor to left edge
                        labelX = x;
                    else if (i == labelValues.Count - 1)
                        labelX = x - labelSize.Width; // Right-align last label
                    else
                        labelX = x - labelSize.Width / 2;

                    g.DrawString(labelText, _scaleFont, labelBrush, labelX, labelY);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Segment widths and label positions are derived from Width, so any resize needs a
            // full repaint.
            Invalidate();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (Parent != null)
            {
                // Subscribe to parent's Resize event
                Parent.Resize += Parent_Resize;
            }
        }

        private void Parent_Resize(object sender, EventArgs e)
        {
            if (Parent != null)
            {
                // Mirrors the left offset as a right margin: Left 12 inside a 500-pixel client
                // area gives Width 476.
                Width = Parent.ClientSize.Width - Left * 2;
                Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Parent != null)
                {
                    Parent.Resize -= Parent_Resize; // Unsubscribe
                }

                _titleFont?.Dispose();
                _countFont?.Dispose();
                _scaleFont?.Dispose();
                // A new delegate over the same method and instance compares equal to the one
                // passed to Add.
                EventManager.Remove("ThemeChanged", new EventManager.CommandEventHandler(ThemeChanged));
            }

            base.Dispose(disposing);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // Automatically unregister events when control is destroyed
            EventManager.Remove("ThemeChanged", new EventManager.CommandEventHandler(ThemeChanged));
        }
    }
}
