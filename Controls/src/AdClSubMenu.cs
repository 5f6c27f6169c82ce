/*
 * Builds a menu whose items come from the AdClType names and which opens a FrmAdvisoryCal window
 * for the item picked. MakeMenu creates the menu and fills it at once. Each time the drop-down
 * opens, the items are rebuilt with their enum index in Tag. A click then passes that index
 * through Sector to DisplayMenu, which uses it as the window argument.
 */
using System;
using System.Windows.Forms;
using Core;
using Strings ;
using Images;

namespace Controls
{
	public static class AdClSubMenu   
	{
		public enum AdClType
		{
			FDPP,
			AP,
			WS,
            SPH,
		}

		/// <summary>
		/// Holds the menu from the latest MakeMenu call; the opening handler rebuilds this menu,
		/// not the sender.
		/// </summary>
		private static CMenu menu;
		private static ToolStripMenuItem mit;

		public static CMenu MakeMenu(string menuname)
		{
			menu = new CMenu(menuname);
			menu.Image = Images.Images.Get(menuname);
			menu.DropDownOpening += new EventHandler(menu_DropDownOpening);
			// Fills the items once so the menu has entries before its first opening.
			menu_DropDownOpening(menu, EventArgs.Empty);
			return menu;
		}

		private static void menu_DropDownOpening(object sender, EventArgs e)
		{
			menu.DropDownItems.Clear();
			for (int i = 0; i < Enum.GetNames(typeof(AdClType)).Length ; i++)
			{
				// Parsing the index string gives the enum member with that value (0 gives FDPP),
				// whose name is looked up through Strings.Strings.Get for the item text.
				string str = Strings.Strings.Get(Enum.Parse(typeof(AdClType), i.ToString()).ToString());
				mit = new ToolStripMenuItem(str);
				mit.Tag = i;
				mit.Click += new System.EventHandler(Sector);
				menu.DropDownItems.Add(mit);
			}
		}

		static void Sector(object src, EventArgs e)
		{
			var mit = src as ToolStripMenuItem;

			if (mit == null)
				return;

			// Tag holds the boxed index set when the item was built, e.g. 2 for WS.
			DisplayMenu(int.Parse(mit.Tag.ToString()));
		}

		static void DisplayMenu(int submenuId)
		{
			// Each case opens the same form type with the index as its argument; an index with no
			// case opens nothing.
			switch (submenuId)
			{
				case 0: Core.WorkSpace.Manager.Create("Controls", "FrmAdvisoryCal", 0, WindowsBound.Get("FrmAdvisoryCal"));
					break;
				case 1: Core.WorkSpace.Manager.Create("Controls", "FrmAdvisoryCal", 1, WindowsBound.Get("FrmAdvisoryCal"));
					break;
				case 2: Core.WorkSpace.Manager.Create("Controls", "FrmAdvisoryCal", 2, WindowsBound.Get("FrmAdvisoryCal"));
					break;
				case 3: Core.WorkSpace.Manager.Create("Controls", "FrmAdvisoryCal", 3, WindowsBound.Get("FrmAdvisoryCal"));
					break;
				case 4: Core.WorkSpace.Manager.Create("Controls", "FrmAdvisoryCal", 4, WindowsBound.Get("FrmAdvisoryCal"));
					break;
			}
		}

	}

}
