/*
 * Provides a split container that paints a theme-coloured gradient over its whole client area. It
 * accepts any drag, and it forwards drops to "DragDrop" subscribers. A right-click in either panel
 * stores that panel's number (1 or 2) in `Tag`. It then raises "SplitPanelSelected" with the
 * container, so handlers can tell which side was clicked. The collapse helpers pair up: a hidden
 * "<" button created in Panel1 is shown when Panel2 collapses and restores Panel2 when clicked.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Core
{
	public class CSplitContainer : SplitContainer
	{
		private Button btnCollapse;
		private ToolTip toolTip = new ToolTip();

		public CSplitContainer()
		{
			SplitterWidth = 5;
			AllowDrop = true;
            
			Panel1.MouseClick += new MouseEventHandler(Panel1_MouseClick);
			Panel2.MouseClick += new MouseEventHandler(Panel2_MouseClick);
			// User painting with double buffering lets `OnPaint` draw the full gradient itself
			// without flicker.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		private void Panel2_MouseClick(object sender, MouseEventArgs e)
		{
			// `MouseButtons` is a flag set, so the right button is tested by masking.
			if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
			{
				Tag = 2;
				EventManager.Invoke("SplitPanelSelected", this);
			}
		}

		private void Panel1_MouseClick(object sender, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
			{
				Tag = 1;
				EventManager.Invoke("SplitPanelSelected", this);
			}
		}

		private void Panel1_ControlAdded(object sender, ControlEventArgs e)
		{
			// Adding `btnCollapse` raises this event again, and this return stops that from
			// creating yet another button.
			if (e.Control is Button) return;

			btnCollapse = new Button();
			btnCollapse.Text = "<";
			btnCollapse.FlatStyle = FlatStyle.Flat;
			btnCollapse.FlatAppearance.MouseOverBackColor = Color.DarkGray;
			btnCollapse.Click += new EventHandler(btnCollapse_Click);
			btnCollapse.Visible = false;
			btnCollapse.Height = 8;
			btnCollapse.Width = 8;
			// A vertical splitter places the panels side by side, so the button docks to the left
			// edge; otherwise it docks to the top.
			btnCollapse.Dock = Orientation == Orientation.Vertical ? DockStyle.Left : DockStyle.Top;
			toolTip.SetToolTip(btnCollapse, "Click to restore...");
			Panel1.Controls.Add(btnCollapse);
		}

		private void CSplitContainer_DoubleClick(object sender, EventArgs e)
		{
			// Nothing is collapsed until a restore button exists; otherwise Panel2 could not be
			// brought back.
			if (btnCollapse == null) return;

			Panel2Collapsed = true;
			btnCollapse.Visible = true;
		}

		private void btnCollapse_Click(object sender, EventArgs e)
		{
			btnCollapse.Visible = false;
			Panel2Collapsed = false;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = ClientRectangle;
			Color c1 = Core.Table.Themes.Color1;
			Color c2 = Core.Table.Themes.Color2;

			// A zero-sized rectangle would make `LinearGradientBrush` throw, for example while the
			// control is minimised.
			if (r.Width == 0 || r.Height == 0) return;


			// The gradient runs from `Color2` to `Color1`, vertical or horizontal to match the
			// splitter orientation.
			LinearGradientBrush br = new LinearGradientBrush(r, c2, c1, Orientation == Orientation.Vertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal);

			g.FillRectangle(br, r);

		    br.Dispose();
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			// Whatever effect the drag source allows is accepted, so any drag can be dropped.
			drgevent.Effect = drgevent.AllowedEffect;
			base.OnDragOver(drgevent);
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			// Subscribers receive the raw `DragEventArgs` before `base` raises the control's own
			// `DragDrop` event.
			EventManager.Invoke("DragDrop", drgevent);
			base.OnDragDrop(drgevent);
		}
	}
}
