/*
 * Provides a tool strip that paints a vertical theme gradient behind its items and draws them
 * through `ToolStripOverride`. It subscribes to "ThemeChanged" when constructed and unsubscribes
 * when its handle is destroyed. Each theme change resets the fore and back colours.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System;

namespace Core
{
	public class CToolStrip : ToolStrip
	{
		/// <summary>
		/// A level of 1 turns the background solid black; any other value uses the theme colours.
		/// </summary>
		private readonly int _level;

		public CToolStrip()
		{
			EventManager.Add("ThemeChanged", ThemeChanged);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			Renderer = new ToolStripOverride();
		}

		public CToolStrip(int i)
		{
			EventManager.Add("ThemeChanged", ThemeChanged);
			_level = i;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			Renderer = new ToolStripOverride();
		}

		#region Overrided Methods
		protected override void OnPaint(PaintEventArgs e)
		{
			// Any painting exception is swallowed, so the strip just skips drawing for that pass.
			// One example is the gradient brush's exception for a zero-size client area.
			try
			{
				Graphics g = e.Graphics;
				Rectangle r = ClientRectangle;
				Color c1 = _level == 1 ? Color.Black : Core.Table.Themes.Color1;
				Color c2 = _level == 1 ? Color.Black : Core.Table.Themes.Color2;

				LinearGradientBrush br = new LinearGradientBrush(r, c2, c1, LinearGradientMode.Vertical);

				g.FillRectangle(br, r);

			    br.Dispose();
				// The base paint runs after the fill, so the renderer draws items on top of the
				// gradient.
				base.OnPaint(e);
			}
			catch (Exception)
			{
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// The designer skips theme lookup.
			if (DesignMode) return;

			// At runtime the current theme is applied as soon as the handle exists, instead of
			// waiting for the next change event.
			ThemeChanged(null);
		}
		#endregion

		private void ThemeChanged(object obj)
		{
			ForeColor = Core.Table.TableDefaults.ItemsColor;
			BackColor = Core.Table.Themes.Color1;
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			EventManager.Remove("ThemeChanged", ThemeChanged);
			base.OnHandleDestroyed(e);
		}
	}
}
