using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using Core.Table;
using Core;

namespace Prog
{
	/// <summary>
	/// Holds 14 counts, one per 2% band. The indexer runs from cm14 at index 0 to c12 at index 13,
	/// matching the bars from left to right. Because this is a struct, ChartPanel.bv returns a
	/// copy: edit the copy and assign it back, which also repaints.
	/// </summary>
	public struct BarValues
	{
		public int this[int index]
		{
			get
			{
				switch (index)
				{
					case 0:
						return cm14;
					case 1:
						return cm12;
					case 2:
						return cm10;
					case 3:
						return cm8;
					case 4:
						return cm6;
					case 5:
						return cm4;
					case 6:
						return cm2;
					case 7:
						return c0;
					case 8:
						return c2;
					case 9:
						return c4;
					case 10:
						return c6;
					case 11:
						return c8;
					case 12:
						return c10;
					case 13:
						return c12;
					default:
						throw new ArgumentOutOfRangeException("index", 
							$"Index must be between 0 and 13. Value: {index}");
				}
			}
		}
		public int cm14, cm12, cm10, cm8, cm6, cm4, cm2, c0, c2, c4, c6, c8, c10, c12;

		public void reset()
		{
			cm14 = cm12 = cm10 = cm8 = cm6 = cm4 = cm2 = c0 = c2 = c4 = c6 = c8 = c10 = c12 = 0;
		}
		/// <summary>
		/// Returns 0 when every count is zero, and the chart then draws no bars.
		/// </summary>
		public int getMax()
		{
			int[] values = { cm14, cm12, cm10, cm8, cm6, cm4, cm2, c0, c2, c4, c6, c8, c10, c12 };
			if (values.Length == 0) return 0;
			return values.Max();
		}
	}

	/// <summary>
	/// Summary description for ChartPanel.
	/// </summary>
	public class ChartPanel : Panel
	{
		// Constants for chart dimensions and layout
		private const int BAR_COUNT = 14;
		private const int BOTTOM_MARGIN = 15;
		private const int TOP_MARGIN = 20;
		private const int HEIGHT_OFFSET = 50;
		private const int RANGE_INCREMENT = 2;
		/// <summary>
		/// Tied to BAR_COUNT: with 14 bars the bands start at -14, -12, ..., 12.
		/// </summary>
		private const int RANGE_START = -BAR_COUNT;
		private const float BAR_WIDTH_PERCENTAGE = 0.7f;
		private const int MIN_BAR_WIDTH = 10;
		private const int ARROW_PEN_WIDTH = 7;
		
		// Fields
		private BarValues _bv;
		private int _chgPCtoDisplay;
		private Font _labelFont;
		private Font _rangeFont;
		private Font _arrowLabelFont;


		public ChartPanel(BarValues b)
		{
			_bv = b;
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			InitializeFonts();
		}

		/// <summary>
		/// The default data fills only the 0 band, so a single full-height green bar is drawn.
		/// </summary>
		public ChartPanel() : this(new BarValues { c0 = 100 })
		{
		}

		/// <summary>
		/// Initializes font objects for reuse across paint operations.
		/// </summary>
		private void InitializeFonts()
		{

			_labelFont = new Font(TableDefaults.ItemsFont.Name, 8);
			_rangeFont = new Font(TableDefaults.ItemsFont.Name, 7);
			_arrowLabelFont = new Font("Arial", 7);
		}

		public BarValues bv
		{
			get { return _bv; }
			set
			{
				_bv = value; 
				Invalidate(); 
			}
		}

		/// <summary>
		/// The arrow appears only when this equals a band start from -14 to 12 in steps of 2.
		/// </summary>
		public int chgPCtoDisplay
		{
			get { return _chgPCtoDisplay; }
			set 
			{ 
				_chgPCtoDisplay=value; 
				Invalidate(); 
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			
			// Prevent division by zero
			if (Width < BAR_COUNT) return;
			
			// Example: Width 380 gives a 27 px segment, and a click at X = 200 gives i = 7, band
			// 0. Clicks in the 2 px remainder right of 378 give 14, which matches no bar.
			int i = e.X / (Width / BAR_COUNT);
			_chgPCtoDisplay = (i * RANGE_INCREMENT) + RANGE_START;
			Invalidate();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			// Guard against invalid dimensions
			if (Height == 0 || Width == 0) return;
			
			Graphics g = e.Graphics;

			// All drawing happens during background painting, so the bars are drawn over the
			// filled background.
			DrawBackground(g);
			DrawBarsAndLabels(g);
		}

		/// <summary>
		/// Draws the panel background with bottom margin.
		/// </summary>
		private void DrawBackground(Graphics g)
		{
			// Using the same start and end color makes this a solid fill. The bottom 15 px are
			// left unfilled for the range labels.
			using (Brush brush = new LinearGradientBrush(
				new Rectangle(new Point(0, 0), new Size(Width, Height)), 
				BackColor, BackColor, LinearGradientMode.Vertical))
			{
				Point[] rectPoints = new Point[] {
					new Point(0, 0),
					new Point(Width, 0),
					new Point(Width, Height - BOTTOM_MARGIN),
					new Point(0, Height - BOTTOM_MARGIN)
				};
				g.FillPolygon(brush, rectPoints);
			}
		}

		/// <summary>
		/// Draws all 14 bars with their labels and values.
		/// </summary>
		private void DrawBarsAndLabels(Graphics g)
		{
			int x = RANGE_START;
			int height = Height - HEIGHT_OFFSET;
			float bvMax = (float)bv.getMax();
			int barDistance = Width / BAR_COUNT;
			
			// Calculate bar width with minimum size enforcement
			int widthBar = (int)(barDistance * BAR_WIDTH_PERCENTAGE);
			// Below a 15 px segment the 10 px minimum makes neighbouring bars overlap.
			if (widthBar < MIN_BAR_WIDTH)
				widthBar = MIN_BAR_WIDTH;

			bool isLightTheme = LoginManager.ThemeId == 0;
			
			using (Brush textBrush = new SolidBrush(
				isLightTheme ? Color.White : Color.Black))
			using (Brush labelBrush = new SolidBrush(
				isLightTheme ? Color.White : TableDefaults.ItemsColor))
			{
				for (int i = 0; i < BAR_COUNT; i++)
				{
					int centerCurrPosSeg = (i * barDistance) + (barDistance / 2);
					int barPosX = centerCurrPosSeg - (widthBar / 2);

					// Draw bar if max value is non-zero
					if (bvMax != 0)
					{
						DrawBar(g, i, x, barPosX, widthBar, height, bvMax, textBrush);
					}

					// Draw range label at bottom
					DrawRangeLabel(g, x, i * barDistance, labelBrush);

					// Draw selection arrow if this is the highlighted bar
					if (x == _chgPCtoDisplay)
					{
						DrawSelectionArrow(g, i, centerCurrPosSeg, height, bvMax);
					}

					x += RANGE_INCREMENT;
				}
			}

			// Draw right arrow indicator at end
			g.DrawString(">>", _rangeFont, Brushes.Red, 
				Width - 12, Height - BOTTOM_MARGIN);
		}

		/// <summary>
		/// Draws a single bar and its value label.
		/// </summary>
		private void DrawBar(Graphics g, int barIndex, int range, int barX, 
			int barWidth, int height, float bvMax, Brush textBrush)
		{
			// Bands below 0 are red; band 0 and above are green.
			Brush barBrush = range < 0 ? Brushes.Red : Brushes.Green;
			
			try
			{
				// int / float gives a float ratio. Example: Height 210 gives height 160; a count
				// of 50 with max 100 gives top 115 and bar height 80. Every bar ends at height +
				// 35 = Height - 15, just above the labels.
				int barYPosition = (int)(height - bv[barIndex] / bvMax * height + 35);
				int barHeight = (int)(((float)bv[barIndex] / bvMax) * height);

				// Draw the bar
				g.FillRectangle(barBrush, new Rectangle(barX, barYPosition, barWidth, barHeight));

				// Draw value if non-zero
				if (bv[barIndex] != 0)
				{
					DrawBarValue(g, barIndex, barX + barWidth / 2, barYPosition, textBrush);
				}
			}
			catch (Exception)
			{
				// Silently ignore drawing errors (e.g., out of bounds)
			}
		}

		/// <summary>
		/// Draws the numeric value label centered above the bar.
		/// </summary>
		private void DrawBarValue(Graphics g, int barIndex, 
            int segmentCenter, int barY, Brush textBrush)
		{
			string valueString = bv[barIndex].ToString();
			
			// Approximates text width - 5 pixels per character
			int textWidth = valueString.Length * 5;
			int textX = segmentCenter - (textWidth / 2);
			
			// The value is drawn 15 px above the bar top.
			g.DrawString(valueString, _labelFont, textBrush,
				new PointF(textX, barY - BOTTOM_MARGIN));
		}

		/// <summary>
		/// Draws the range percentage label at the bottom of the panel.
		/// </summary>
		private void DrawRangeLabel(Graphics g, int range, int labelX, Brush labelBrush)
		{
			string rangeString = range.ToString();

			// Special case: very negative ranges use arrow notation
			if (range < -12)
			{
				rangeString = "<<";
				g.DrawString(rangeString, _arrowLabelFont, Brushes.Red,
					(float)labelX, Height - BOTTOM_MARGIN);
				return;
			}

			// Negative ranges need extra spacing for the minus sign
			if (range < 0)
			{
				g.DrawString(rangeString, _rangeFont, labelBrush,
					labelX - 9, Height - BOTTOM_MARGIN);
			}
			else
			{
				g.DrawString(rangeString, _rangeFont, labelBrush,
					labelX - 7, Height - BOTTOM_MARGIN);
			}
		}

		/// <summary>
		/// Draws the selection arrow above the highlighted bar.
		/// </summary>
		private void DrawSelectionArrow(Graphics g, int barIndex,
			int segmentCenter, int height, float bvMax)
		{
			using (Pen arrowPen = new Pen(Color.DodgerBlue, ARROW_PEN_WIDTH))
			{
				arrowPen.StartCap = LineCap.ArrowAnchor;

				// Handle zero-data case
				if (bvMax == 0)
				{
					// The start cap puts the arrowhead at the lower end, Height - 20.
					g.DrawLine(arrowPen, segmentCenter,
						Height - TOP_MARGIN, segmentCenter, Height - 35);
					return;
				}

				// Calculate arrow position based on bar height
				int arrowTopY = (int)(height - bv[barIndex] / bvMax * height + 20);
				int arrowBottomY = (int)(height - bv[barIndex] / bvMax * height + 5);

				g.DrawLine(arrowPen, segmentCenter, arrowTopY,
					segmentCenter, arrowBottomY);
			}
		}

		/// <summary>
		/// Properly disposes of resources.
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
}
