/*
 * Builds a menu of indicator alert settings and opens the chosen settings window. Each opening
 * rebuilds the items from the IndicatorType enum. Any member whose silent feature check fails is
 * left out. A click maps the item's enum index to a settings form, created through
 * WorkSpace.Manager with the last selected login token and saved window bounds.
 */
using System;
using Core;
using System.Windows.Forms;
using AppLogs;

namespace Controls
{
    public class IndicatorAlert
    {
        static CMenu _menu;
        static ToolStripMenuItem _mit;
        private enum IndicatorType { BBALERT, MACDALERT, RSIALERT, STOCHASTICALERT }
        public static CMenu MakeMenu(string menuname)
        {
            _menu = new CMenu(menuname);
            _menu.Image = Images.Images.Get(menuname);
            _menu.Name = menuname;
            _menu.DropDownOpening += new EventHandler(menu_DropDownOpening);
            menu_DropDownOpening(_menu, EventArgs.Empty);
            return _menu;
        }

        private static void menu_DropDownOpening(object sender, EventArgs e)
        {
           
            _menu.DropDownItems.Clear();

            for (int i = 0; i < Enum.GetNames(typeof(IndicatorType)).Length; i++)
            {
                // Both lines parse the same index: sz is the member name used as the caption key,
                // and typeval is the member itself for the switch.
                var sz = Enum.Parse(typeof(IndicatorType), i.ToString()).ToString();
                var typeval = (IndicatorType)Enum.Parse(typeof(IndicatorType), i.ToString());
                // A continue skips the rest of this pass, so a feature that is not accepted gets
                // no item at all; a break goes on to add the item.
                switch(typeval)
                {
                    case IndicatorType.BBALERT:
                        if(!FeatureMaster.AcceptedSilent("BBALERT"))
                            continue;
                        break;
                    case IndicatorType.MACDALERT:
                        if (!FeatureMaster.AcceptedSilent("MACDALERT"))
                            continue;
                        break;
                    case IndicatorType.RSIALERT:
                        if (!FeatureMaster.AcceptedSilent("RSIALERT"))
                            continue;
                        break;
                    case IndicatorType.STOCHASTICALERT:
                        if (!FeatureMaster.AcceptedSilent("STOCHASTICALERT"))
                            continue;
                        break;
                }
                
                _mit = new ToolStripMenuItem(Strings.Strings.Get(sz));
                // The Tag keeps the enum index, not the item's position. With BBALERT hidden, the
                // first shown item still carries 1 and opens the MACD settings.
                _mit.Tag = i;
                _mit.Click += new EventHandler(Indicator);
                _menu.DropDownItems.Add(_mit);
            }

        }

        private static void Indicator(object src, EventArgs e)
        {
            var mi = src as ToolStripMenuItem;
            if (mi == null) return;
            DisplayMenu(int.Parse(mi.Tag.ToString()));
        }


        /// <summary>
        /// Cases 0 and 1 check the feature again through Accepted, while cases 2 and 3 open their
        /// form with no check here and rely on the menu having filtered them.
        /// </summary>
        private static void DisplayMenu(int submenuId)
        {
            switch (submenuId)
            {
                case 0:
                    if (FeatureMaster.Accepted("BBALERT"))
                        WorkSpace.Manager.Create("FrmBBSettings", LoginManager.LastTokenSelected, WindowsBound.Get("FrmBBSettings"));
                    break;
                case 1:
                    if (FeatureMaster.Accepted("MACDALERT"))
                        WorkSpace.Manager.Create("FrmMacdSettings", LoginManager.LastTokenSelected, WindowsBound.Get("FrmMacdSettings"));
                    break;
                case 2:
                    WorkSpace.Manager.Create("FrmRsiSettings", LoginManager.LastTokenSelected, WindowsBound.Get("FrmBBSettings"));
                    break;
                case 3:
                    WorkSpace.Manager.Create("FrmStochasticSettings", LoginManager.LastTokenSelected, WindowsBound.Get("FrmBBSettings"));
                    break;
            }
        }


    }
}
