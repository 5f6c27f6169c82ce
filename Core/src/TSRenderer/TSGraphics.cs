/*
 * Scoped helpers for using blocks: each constructor saves one setting of a Graphics object and
 * applies a new one, and Dispose writes the saved value back, so a block can change anti-aliasing,
 * text hinting or clipping and leave the Graphics as it found it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Core.TSRenderer
{
	public class UseAntiAlias : System.IDisposable
	{
		Graphics _g;
		SmoothingMode _old;

		public UseAntiAlias(Graphics g)
		{
			_g = g;
			_old = _g.SmoothingMode;
			_g.SmoothingMode = SmoothingMode.AntiAlias;
		}

		public void Dispose()
		{
			_g.SmoothingMode = _old;
		}
	}

	public class UseClearTypeGridFit : System.IDisposable
	{
		Graphics _g;
		TextRenderingHint _old;

		public UseClearTypeGridFit(Graphics g)
		{
			_g = g;
			_old = _g.TextRenderingHint;
			_g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
		}

		public void Dispose()
		{
			_g.TextRenderingHint = _old;
		}
	}

	public class UseClipping : System.IDisposable
	{
		Graphics _g;
		Region _old;

		public UseClipping(Graphics g, GraphicsPath path)
		{
			_g = g;
			_old = g.Clip;
			// The current clip is cloned before the intersection so the saved region stays
			// unchanged for Dispose; the new clip can only be equal to or smaller than the old
			// one.
			Region r = _old.Clone();
			r.Intersect(path);
			_g.Clip = r;
		}

		public UseClipping(Graphics g, Region region)
		{
			_g = g;
			_old = g.Clip;
			Region r = _old.Clone();
			r.Intersect(region);
			_g.Clip = r;
		}

		public void Dispose()
		{
			_g.Clip = _old;
		}
	}
}
