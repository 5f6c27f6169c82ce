/*
 * User control that draws Elements as a pie with a legend and a centered title on every Paint. The
 * handler totals the values and fits a square for the pie on the left. For each element it then
 * draws the slice and a legend row in the right half, using a cycling palette of 15 gradient
 * colors. Elements and ChartName are read at paint time, so changes appear on the next repaint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Controls
{
    public class PieChart : UserControl
    {
        public Rectangle rectPie;
        private IContainer components;
        public List<PieChartElement> Elements = new List<PieChartElement>();
        public string ChartName = "Pie Chart";
        Color[] colors = new Color[] {Color.RoyalBlue,  Color.Peru,
                                   Color.PaleVioletRed, Color.DarkSeaGreen,Color.Blue,   Color.Indigo,
                                   Color.PaleTurquoise, Color.DarkRed,   Color.DarkOrange,
                                   Color.DarkSalmon, Color.DarkGreen,Color.DarkBlue, Color.Lavender,
                                   Color.LightBlue,Color.Coral};

        public PieChart()
        {
            InitializeComponent();
        }

        private void PieChart_Paint(object sender, PaintEventArgs e)
        {
            float total = 0;
            foreach (PieChartElement elt in Elements)
            {
                // A negative value throws from inside the Paint handler.
                if (elt.Value < 0)
                    throw new ArgumentException("All elements must have positive values");
                total += elt.Value;
            }

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            // Wide controls size the pie to the height: 400x150 gives a 135 square at (5,10).
            // Otherwise the pie takes half the width, centered vertically: the default 251x231
            // gives a 125 square at (5,53).
            if (Height < Width / 1.7)
                rectPie = new Rectangle(5, 10, Height - 15, Height - 15);
            else
                rectPie = new Rectangle(5, Height / 2 - Width / 4, Width / 2, Width / 2);

            Pen pen = new Pen(Color.Black, 0.1f);
            float startAngle = 0;
            int i = 0;
            int curH = 30;
            foreach (var element in Elements)
            {
                // The brush runs from the palette color to white at 45 degrees across the pie's
                // bounds, and it is reused for the legend swatch.
                Brush fill = new LinearGradientBrush(rectPie, colors[i++], Color.White, 45);
                // Wraps the index so the 16th element reuses the first color.
                i %= colors.Length;
                // Each slice's angle is its share of the total: values 1 and 3 give 90 and 270
                // degrees.
                float sweepAngle = element.Value / total * 360;
                e.Graphics.FillPie(fill, rectPie, startAngle, sweepAngle);
                e.Graphics.DrawPie(pen, rectPie, startAngle, sweepAngle);
                startAngle += sweepAngle;

                e.Graphics.DrawRectangle(pen, Width / 2 + 15, curH, 8, 5);
                e.Graphics.FillRectangle(fill,Width / 2 + 15, curH, 8, 5);
                e.Graphics.DrawString(element.Name + " - " + element.Value, new Font("Microsoft Sans Serif", 8), Brushes.Black,
                    new Point(Width / 2 + 25, curH - 5));
                // Legend rows start 30 pixels down and step 14 pixels per element.
                curH += 14;
            }

            if (ChartName.Length > 0) {
                float ptx = Width / 2 - e.Graphics.MeasureString(ChartName,
                        new Font("Arial", 10, FontStyle.Bold)).Width / 2;
                // A title wider than the control is pinned to the left edge instead of starting
                // off-screen.
                if (ptx < 0) ptx = 0;
                e.Graphics.DrawString(ChartName, new Font("Arial", 10, FontStyle.Bold), Brushes.Black, new PointF(ptx, 1));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "PieChart";
            Size = new Size(251, 231);
            Paint += new PaintEventHandler(PieChart_Paint);
            ResumeLayout(false);
        }
    }
}
