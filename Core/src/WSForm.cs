/*
 * A base form that keeps the shared WorkSpace list in step with what the user sees: activation
 * moves the form to the front of that list, and closing removes it and picks the next active form.
 * Child forms get keyboard shortcuts for closing, minimizing and maximizing, and other key-ups are
 * passed on as the "AppKeyUp" event. Each form takes its background from the current theme on load
 * and again on every "ThemeChanged" event until it starts closing. Setting EventSource or Args
 * calls the SetText hook, and the Accept hooks answer false unless a subclass overrides them.
 */
using System.Windows.Forms;
using Core.Res;
using Timer = System.Windows.Forms.Timer;
using SystemColors = System.Drawing.SystemColors;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using Core.TSRenderer;
using System;
using X.Pack;

namespace Core
{
	public class WSForm : Form
	{
		private object _args;
		private IEventSource _eventSrc;

		public bool IsParentForm;
		private bool _isClosing = false;

		/// <summary>
		/// Parent-form constructor: it opens maximized and stores its handle as the main window
		/// handle that WindowActivate later brings to the front.
		/// </summary>
		public WSForm(bool isParent)
		{
			IsParentForm = isParent;
			if (isParent) WindowState = FormWindowState.Maximized;
			WindowActivate.MainWindowHandle = this.Handle;
			KeyEvent();
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>
		/// Child-form constructor: the form is owned by the application's main form and centred on
		/// screen; outside design mode it also wires the key handling.
		/// </summary>
		public WSForm()
		{
			if (!DesignMode)
			{
				StartPosition = FormStartPosition.CenterScreen;
				ShowInTaskbar = true;
				Owner = AppFrame.AppForm;
				KeyPreview = true;

				_eventSrc = null;
				SetText();
				KeyEvent();
			}

			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		private void KeyEvent()
		{
			KeyPreview = true;
			KeyUp += WSForm_KeyUp;
		}

		/// <summary>
		/// ModifierKeys is compared for equality, so Shift+Z and Ctrl+Z only match when that
		/// modifier alone is held. Escape closes the form but still falls through and raises
		/// "AppKeyUp", while the two Z shortcuts return without raising it. Parent forms skip all
		/// shortcuts and only forward the key.
		/// </summary>
		private void WSForm_KeyUp(object sender, KeyEventArgs e)
		{
			if (!IsParentForm)
			{
				if (e.KeyCode == Keys.Escape)
					Close();

				if (ModifierKeys == Keys.Shift && e.KeyCode == Keys.Z)
				{
					if ((this.WindowState == FormWindowState.Maximized) || (this.WindowState == FormWindowState.Normal))
						this.WindowState = FormWindowState.Minimized;
					return;
				}
				if (this.MaximizeBox && (ModifierKeys == Keys.Control) && e.KeyCode == Keys.Z)
				{
					this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
					return;
				}
			}
			EventManager.Invoke("AppKeyUp", e);
		}

		public IEventSource EventSource
		{
			get { return _eventSrc; }
			set
			{
				_eventSrc = value;
				SetText();
			}
		}

		public object Args
		{
			get { return _args; }
			set
			{
				_args = value;
				SetText();
			}
		}

		protected override void OnLoad(System.EventArgs e)
		{
			if(!DesignMode)
				Icon = Res.Images.AppIcon;
			EventManager.Add("ThemeChanged", ThemeChanged);
			ApplyTheme();

			base.OnLoad(e);
		}

		private void ThemeChanged(object obj)
		{
			ApplyTheme();
		}

		private void ApplyTheme()
		{
			try
			{
				if (this == null) return;

				BackColor = Table.Themes.Color1;
				Invalidate();
			}
			catch (Exception)
			{
			}

		}

		/// <summary>
		/// The closing flag stops activations during closing from putting the form back into
		/// WorkSpace.
		/// </summary>
		protected override void OnActivated(System.EventArgs e)
		{
			if (_isClosing) return;
			WorkSpace.Add(this);
			WorkSpace.ActiveForm = this;

			if (Text.Contains(Res.Strings.Get("APPTITLE")))
			{
				EventManager.Invoke("RowSelection", null);
			}

			base.OnActivated(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			_isClosing = true;
			// A maximized child form is set back to Normal before it closes.
			if (!IsParentForm && WindowState == FormWindowState.Maximized)
			{
				WindowState = FormWindowState.Normal;
			}
			if (WorkSpace.Wsforms() == null) return;
			// When this is the only form left in the list, the main window is brought to the
			// front.
			if (WorkSpace.Wsforms().Count == 1) WindowActivate.BringMainWindowToFront();
			EventManager.Remove("ThemeChanged", ThemeChanged);
			base.OnFormClosing(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// First the base: it raises FormClosed and, under Mono, enables again the windows
			// that this form's ShowDialog disabled.
			base.OnFormClosed(e);
			// A close that the user did not start and that set no DialogResult leaves the form in
			// the WorkSpace list.
			if (e.CloseReason != CloseReason.UserClosing && DialogResult == DialogResult.None)
			{
				return;
			}
			WorkSpace.Remove(this);

			// Because WorkSpace.Add inserts at index 0, the first entry is the most recently
			// activated form left.
			if (WorkSpace.Wsforms() != null)
				WorkSpace.ActiveForm = WorkSpace.Wsforms().FirstOrDefault();
			if (WorkSpace.Wsforms()?.Count == 1) WindowActivate.BringMainWindowToFront();
		}

		protected virtual void SetText() { }

		public virtual bool Accept(IEventSource eventSrc)
		{
			return false;
		}

		public virtual bool Accept(object args)
		{
			return false;
		}

		protected void SetTitleBarColor(bool isBuyTransaction)
		{
			Color titleBarColor = isBuyTransaction
				? Color.CornflowerBlue    // Blue for Buy
				: Color.LightCoral;       // Red for Sell
			// Packs the colour as 0x00BBGGRR; for CornflowerBlue (R 100, G 149, B 237) this gives
			// 0x00ED9564.
			uint colorRef = (uint)((titleBarColor.B << 16) | (titleBarColor.G << 8) | titleBarColor.R);
			NativeMethods.DwmSetWindowAttribute(this.Handle, 35,  // Caption color
				ref colorRef, sizeof(uint));
		}
	}

	/// <summary>
	/// Holds the main window handle, set by the parent-form constructor, and raises that window or
	/// any other window by its handle.
	/// </summary>
	internal static class WindowActivate
	{
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern int SetForegroundWindow(IntPtr hwnd);
		public static IntPtr MainWindowHandle { get; set; }

		public static void BringMainWindowToFront()
		{
			BringWindowToFront(MainWindowHandle);
		}

		public static void BringWindowToFront(IntPtr windowHandle)
		{
			try
			{
				SetForegroundWindow(windowHandle);
			}
			catch (EntryPointNotFoundException)
			{
				// Under Mono user32 has no SetForegroundWindow: the form is activated instead.
				(Control.FromHandle(windowHandle) as Form)?.Activate();
			}
		}
	}
}
