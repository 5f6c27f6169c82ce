using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// A filter shown as a card with corners of CornerRadius, which a click on the card or on one
    /// of its labels turns on or off (Selected) before the card's Click handlers run. A selected
    /// card is framed in the highlight colour.
    /// </summary>
    public class FilterCardPanel : CPanel
    {
        private int _cornerRadius;
        private bool _selected;

        public int CornerRadius
        {
            get { return _cornerRadius; }
            set { _cornerRadius = Math.Max(0, value); Rounded.Clip(this, _cornerRadius); Invalidate(); }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; Invalidate(); }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Rounded.Clip(this, Math.Max(_cornerRadius, BorderRadius));
        }

        protected override void OnClick(EventArgs e)
        {
            Selected = !Selected;
            base.OnClick(e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is Label) e.Control.Click += Child_Click;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            e.Control.Click -= Child_Click;
            base.OnControlRemoved(e);
        }

        private void Child_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int radius = Math.Max(_cornerRadius, BorderRadius);
            if (_selected)
                Rounded.DrawBorder(e.Graphics, ClientRectangle, radius, SystemColors.Highlight, 2);
            else if (BorderRadius == 0)
                Rounded.DrawBorder(e.Graphics, ClientRectangle, radius, BorderColor, BorderWidth);
        }
    }
}
