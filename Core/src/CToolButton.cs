/*
 * Implements a toolbar button that raises its id through `EventManager` on click. The event source
 * is set at construction or later through `EventSource`. Its tooltip text is the supplied tooltip
 * or the string-table entry for the id. The constructor taking a tooltip string differs when that
 * string is null or empty. It builds a hidden preview panel on `AppFrame.AppForm`, holding a title
 * strip and the image named id + "PREV". The panel follows the cursor on mouse move and is hidden
 * on mouse leave.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Core
{
	public class CToolButton : ToolStripButton
	{
		private string _id, _toolTip;
		private IEventSource _eventSrc;
		private CPanel _pnlToolTip;
		private CToolStrip _tsSnap;
		private ToolStripLabel _tslblSnapTitle;
		private Point _spTt;
		/// <summary>
		/// These remember the last pointer position, so the preview is moved only when the pointer
		/// has actually moved. `_spTt` is reused for the screen position.
		/// </summary>
		int _mx, _my;

		public CToolButton(string id, string icon, IEventSource es, bool istemp)
		{
			_id = id;
			// Only this constructor sets a visible caption, drawn before the image.
			Text = Strings.Strings.Get(_id);
			TextImageRelation = TextImageRelation.TextBeforeImage;
			_eventSrc = es;
			SetText();
			Image = Images.Images.Get(icon);
		}

		/// <summary>A button that fires its id with no event source.</summary>
		public CToolButton(string id, string icon) : this(id, icon, (IEventSource)null)
		{
		}

		public CToolButton(string id, string icon, IEventSource es)
		{
			_id = id;
			_eventSrc = es;
			SetText();
			Image = Images.Images.Get(icon);
		}
		public CToolButton(string id, string icon, IEventSource es, string tooltip)
		{
			_id = id;
			_eventSrc = es;
			Image = Images.Images.Get(icon);
			_toolTip = tooltip;
			// Only an empty tooltip gets the image preview. The mouse handlers are attached in the
			// same branch, so they never run with `_pnlToolTip` null.
			if (string.IsNullOrEmpty(tooltip))
			{
				InitToolTipImage();
				MouseMove += CToolButton_MouseMove;
				MouseLeave += CToolButton_MouseLeave;
			}
		}

		private void InitToolTipImage()
		{
			_pnlToolTip = new CPanel();
			_pnlToolTip.BorderStyle = BorderStyle.FixedSingle;
			// The preview has a fixed 323x164 size. The placement code below uses its height to
			// keep it on screen.
			_pnlToolTip.Size = new Size(323, 164);
			_tsSnap = new CToolStrip();

			_tsSnap.GripStyle = ToolStripGripStyle.Hidden;
			_tsSnap.Dock = DockStyle.Top;
			_tslblSnapTitle = new ToolStripLabel();
			_tsSnap.Items.Add(_tslblSnapTitle);

			PictureBox picSnap = new PictureBox();
			picSnap.Image = Images.Images.Get(_id + "PREV");
			picSnap.Dock = DockStyle.Fill;
			picSnap.SizeMode = PictureBoxSizeMode.StretchImage;

			_pnlToolTip.Controls.Add(picSnap);
			_pnlToolTip.Controls.Add(_tsSnap);
			_pnlToolTip.Visible = false;
			// The panel is a child of the main form, not of the tool strip, so it can overlap
			// other controls.
			AppFrame.AppForm.Controls.Add(_pnlToolTip);
		}

		void CToolButton_MouseMove(object sender, MouseEventArgs e)
		{
			_spTt = e.Location;
			if (_mx != _spTt.X || _my != _spTt.Y)
			{
				_mx = _spTt.X;
				_my = _spTt.Y;

				_tslblSnapTitle.Text = Strings.Strings.Get(_id) + " Workspace";

				// This takes the screen position of the cursor.
				_spTt = Cursor.Position;
				// move it up if it's below the visible screen
				if (_spTt.Y + _pnlToolTip.Height > Screen.PrimaryScreen.WorkingArea.Height - 22)
					_spTt.Y = _spTt.Y - (_pnlToolTip.Height + 25);
				// The 15-pixel shift to the right keeps the preview out from under the cursor.
				_spTt.X = _spTt.X + 15;
				// The screen point is converted into form client coordinates because the panel
				// lives on the form.
				_pnlToolTip.Location = AppFrame.AppForm.PointToClient(_spTt);
				_pnlToolTip.Visible = true;
				_pnlToolTip.BringToFront();
			}
		}

		void CToolButton_MouseLeave(object sender, EventArgs e)
		{
			_pnlToolTip.Visible = false;
		}

		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			SetText();
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);

			// `Click` subscribers run before the id's `EventManager` handlers, the reverse of
			// `CMenuItem`.
			EventManager.Invoke(_id, _eventSrc);
		}
		public IEventSource EventSource
		{
			get { return _eventSrc; }
			set { _eventSrc = value; }
		}


		private void SetText()
		{
			// An explicit tooltip takes precedence over the string-table text.
			ToolTipText = !string.IsNullOrEmpty(_toolTip) ? _toolTip : Strings.Strings.Get(_id);
		}
	}
}
