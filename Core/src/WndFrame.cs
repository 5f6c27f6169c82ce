/*
 * A user control made of two panels: a top toolbar panel holding a tool strip, and a fill panel
 * that holds one content control at a time. The tool strip draws a caption string itself, in the
 * space to the left of its last item, and repaints whenever CaptionText changes. The background
 * follows the theme through a "ThemeChanged" subscription taken in the constructor and dropped
 * when the handle is destroyed; the first colour is set once the handle exists. Subclasses supply
 * the content and toolbar items through the protected Add methods.
 */
using System.Drawing;
using System.Windows.Forms;
using Core.Table;

namespace Core
{
	public class WndFrame : UserControl
	{
		protected readonly CPanel ToolBarContainer;

		protected CPanel TableContainer;
		protected CToolStrip ToolStrip;

		private string _captionText = "";

		public WndFrame()
		{
			EventManager.Add("ThemeChanged", ThemeChanged);

			ToolBarContainer = new CPanel
			{
				Dock = DockStyle.Top,
				Height = SystemInformation.CaptionHeight + 2
			};

			TableContainer = new CPanel
			{
				Dock = DockStyle.Fill,
				Padding = new Padding(2)
			};

			ToolStrip = new CToolStrip
			{
				GripStyle = ToolStripGripStyle.Hidden,
				Dock = DockStyle.Fill,
				Padding = new Padding(0)
			};

			ToolStrip.Paint += toolStrip_Paint;
			ToolStrip.Renderer = new ToolStripOverride();
			ToolBarContainer.Controls.Add(ToolStrip);

			// The fill panel is added before the top panel, so the top panel is docked first and
			// the fill panel takes only the space left below it.
			Controls.Add(TableContainer);
			Controls.Add(ToolBarContainer);

			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}


		private void ThemeChanged(object obj)
		{
			BackColor = Themes.Color1;
		}

		/// <summary>
		/// The theme colour is applied once the handle exists, and never in design mode.
		/// </summary>
		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated(e);
			if (!DesignMode)
			{
				ThemeChanged(null);
			}
		}

		private static readonly Font CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold);

		private void toolStrip_Paint(object sender, PaintEventArgs e)
		{
			var ts = (CToolStrip)sender;
			var Rect = ts.ClientRectangle;
			var rectWidth = Rect.Width;
			// With two or more items the caption stops at the left edge of the last item: a
			// 400-pixel strip whose last item starts at 320 gives a 320-pixel text area. With one
			// item or none, the full width is used.
			if (ts.Items.Count > 1)
			{
				rectWidth = ts.Items[ts.Items.Count - 1].Bounds.Left;
			}
			var g = e.Graphics;
			var rectToDraw = new Rectangle(Rect.X, Rect.Y, rectWidth, Rect.Height);
			var stringformat = new StringFormat();
			stringformat.Alignment = StringAlignment.Near;
			stringformat.LineAlignment = StringAlignment.Center;
			stringformat.FormatFlags = StringFormatFlags.NoWrap;
			// NoWrap with ellipsis trimming keeps a long caption on one line and cuts it with "…"
			// at the area's edge.
			stringformat.Trimming = StringTrimming.EllipsisCharacter;
			// Set only once: Mono raises FontChanged (a new layout and paint) on every set, so
			// setting it on each paint never lets the strip stop painting.
			if (ts.Font != CaptionFont)
				ts.Font = CaptionFont;
			// The brush colour comes from TableDefaults, not from the strip's ForeColor.
			g.DrawString(_captionText, ts.Font, new SolidBrush(Core.Table.TableDefaults.WatchlistControlTextcolor), rectToDraw, stringformat);
		}


		public bool ToolBarVisible
		{
			get { return ToolBarContainer.Visible; }
			set { ToolBarContainer.Visible = value; }
		}

		public Color ToolBarBackcolor
		{
			get { return ToolBarContainer.BackColor; }
			set { ToolBarContainer.BackColor = value; }
		}

		protected string CaptionText
		{
			get { return _captionText; }
			set
			{
				_captionText = value;
				ToolStrip.Invalidate();
			}
		}

		/// <summary>
		/// Replaces whatever the fill panel held with the given control; null leaves the current
		/// content in place.
		/// </summary>
		protected void AddSymbolLayoutControl(Control symbolLayout)
		{
			if (symbolLayout == null) return;
			TableContainer.Controls.Clear();
			TableContainer.Controls.Add(symbolLayout);
		}

		protected void AddTableControl(Control tableControl)
		{
			if (tableControl == null) return;
			TableContainer.Controls.Clear();
			TableContainer.Controls.Add(tableControl);
		}

		/// <summary>
		/// Aligns every item to the right and adds them all in one call. A null element ends the
		/// method before anything is added, though earlier items have already had their alignment
		/// changed.
		/// </summary>
		protected void AddToolBarItems(ToolStripItem[] items)
		{
			for (int i = 0; i < items.Length; i++)
			{
				if (items[i] == null)
					return;
				items[i].Alignment = ToolStripItemAlignment.Right;
			}
			ToolStrip.Items.AddRange(items);
		}

		/// <summary>
		/// Same as the overload above, with the caller choosing the alignment.
		/// </summary>
		protected void AddToolBarItems(ToolStripItem[] items, ToolStripItemAlignment direction)
		{
			for (int i = 0; i < items.Length; i++)
			{
				if (items[i] == null)
				{
					return;
				}
				items[i].Alignment = direction;
			}
			ToolStrip.Items.AddRange(items);
		}

		protected override void OnHandleDestroyed(System.EventArgs e)
		{
			// Drops the theme subscription so a destroyed control is no longer called on theme
			// changes.
			EventManager.Remove("ThemeChanged", ThemeChanged);
			base.OnHandleDestroyed(e);
		}
	}
}
