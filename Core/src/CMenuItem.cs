/*
 * Shows a menu item whose text is looked up by id in the string table. Clicking the item raises
 * that id through `EventManager`, passing the optional event source.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core
{
	public class CMenuItem : ToolStripMenuItem
	{
		private readonly string id;
		private readonly IEventSource eventSrc;

		public CMenuItem(string ID)
		{
			id = ID;
			SetText();
		}

		public CMenuItem(string ID, bool fm)
		{
			id = ID;
			SetText();
		}

		public CMenuItem(string ID, Shortcut key)
		{
			// `Shortcut` values are `Keys` combinations, so the cast carries the key chord over
			// unchanged.
			ShortcutKeys = (Keys)key;
			id = ID;
			SetText();
		}

		public CMenuItem(string ID, IEventSource es) : this(ID)
		{
			eventSrc = es;
		}

		public CMenuItem(string ID, string icon, IEventSource es) : this(ID, es)
		{
			Image = Images.Images.Get(icon);
		}

		#region Overridden methods
		protected override void OnClick(EventArgs e)
		{
			// Handlers registered for the id run before `Click` subscribers, because
			// `base.OnClick` raises `Click` afterwards.
			EventManager.Invoke(id, eventSrc);

			base.OnClick(e);
		}
		#endregion

		public void SetText()
		{
			Text = Strings.Strings.Get(id);
		}

	    /// <summary>
	    /// Text set here stays only until `SetText` runs again, for example when a parent `CMenu`
	    /// opens its dropdown.
	    /// </summary>
	    public void settext(string name)
	    {
	        this.Text = name;
	    }
	}
}
