using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// A button with rounded corners of BorderRadius, drawn as the button it is (text, image,
    /// flat colours) and framed by a border of BorderWidth in BorderColor.
    /// </summary>
    public class RoundedBtn : Button
    {
        private Color _borderColor = Color.Transparent;
        private int _borderRadius;
        private int _borderWidth;

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        public int BorderRadius
        {
            get { return _borderRadius; }
            set { _borderRadius = Math.Max(0, value); Rounded.Clip(this, _borderRadius); Invalidate(); }
        }

        public int BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = Math.Max(0, value); Invalidate(); }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Rounded.Clip(this, _borderRadius);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Rounded.DrawBorder(pevent.Graphics, ClientRectangle, _borderRadius, _borderColor, _borderWidth);
        }
    }

    /// <summary>The rounded button under the name some windows give it.</summary>
    public class CRoundedButton : RoundedBtn
    {
    }
}
