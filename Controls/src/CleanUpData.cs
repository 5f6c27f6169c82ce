/*
 * Builds a menu of three cleanup actions and runs the chosen one. Each opening rebuilds the items
 * from the CleanUpType enum, captions them through Strings and tags them with the enum index. A
 * click maps that index to a chart or user-persistence cleanup call.
 */
using System;
using System.Windows.Forms;
using Core;
using Strings;
using Images;

namespace Controls
{
    public class CleanUpData
    {
        private enum CleanUpType { CLEANUPCHARTINTRA, CLEANUPCHARTEOD, PERSISTANCE };
        static CMenu _menu;
        static ToolStripMenuItem _mit;

        public static CMenu MakeMenu(string menuname)
        {
            _menu = new CMenu(menuname);
            _menu.Image = Images.Images.Get(menuname);
            _menu.DropDownOpening += new EventHandler(menu_DropDownOpening);
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        private static void menu_DropDownOpening(object sender, EventArgs e)
        {
            _menu.DropDownItems.Clear();

            // Enum.Parse on a numeric string gives the member with that value, so i = 1 becomes
            // CLEANUPCHARTEOD and that name is the caption key; this depends on the members
            // keeping their default values 0, 1 and 2.
            for (int i = 0; i < Enum.GetNames(typeof(CleanUpType)).Length; i++)
            {
                _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(CleanUpType), i.ToString()).ToString()));
                _mit.Tag = i;
                _mit.Click += new EventHandler(Cleanups);
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void Cleanups(object src, EventArgs e)
        {
            var mi = src as ToolStripMenuItem;
            if (mi == null) return;
            DisplayMenu(int.Parse(mi.Tag.ToString()));
        }

        private static void DisplayMenu(int submenuId)
        {
            // The case numbers follow the enum order, so reordering the enum changes which cleanup
            // an item runs.
            switch (submenuId)
            {
                case 0:
                    CleanChartIntraData.CleanUp();
                    break;
                case 1:
                    CleanChartIntraData.CleanUpEodData();
                    break;
                case 2:
                    // The flag is set before CleanUp runs, so it is already true while user
                    // persistence is being cleared.
                    LoginManager.IsClearPersistance = true;
                    CleanUserPersistance.CleanUp();
                    break;

            }
        }


    }
}
