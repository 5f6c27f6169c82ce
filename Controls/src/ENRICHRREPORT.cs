/*
 * Builds a menu of report entries from the ReportType enum and opens the chosen report's address
 * through the shell. Each opening rebuilds the items with localized captions and an integer Tag. A
 * click turns that Tag back into the enum name, which keys the EnrichURL lookup.
 */
using System;
using System.Windows.Forms;
using Core;
using Strings;
using Images;

namespace Controls
{
    public class ENRICHRREPORT
    {
        private enum ReportType { TAMIL, ENGLISH, EQUITY }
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

            for (int i = 0; i < Enum.GetNames(typeof(ReportType)).Length; i++)
            {
                // Parsing i as a string maps 0, 1 and 2 to the members in order, and each member
                // name also serves as the caption key for Strings.
                _mit = new ToolStripMenuItem(Strings.Strings.Get(Enum.Parse(typeof(ReportType), i.ToString()).ToString()));
                _mit.Tag = i;
                _mit.Click += new EventHandler(EnrichReport);
                _menu.DropDownItems.Add(_mit);
            }
        }

        private static void EnrichReport(object src, EventArgs e)
        {
            var mi = src as ToolStripMenuItem;
            if (mi == null) return;
            // The item's Tag, not its shown caption, picks the address, so the report type's name
            // in upper case must match a key in EnrichURL or the lookup throws.
            DisplayMenu(((ReportType)(int)mi.Tag).ToString());
        }

        private static void DisplayMenu(string submenu)
        {
            // ToUpper leaves the upper-case enum names unchanged, so the key is the member name
            // itself, such as TAMIL for index 0, and the shell opens the address with its
            // registered handler.
            System.Diagnostics.Process.Start(FeatureMaster.EnrichURL[submenu.ToUpper()]);
        }

    }
}
