/*
 * Builds a drop-down of saved baskets and places a basket order when one is clicked. MakeMenu
 * creates the shared static menu, hooks its open event and fills it once right away. Each later
 * opening clears the items and reloads name/value pairs from TradeFactory. Each pair becomes an
 * item whose caption is the key and whose Tag is the value. A click parses that Tag to an integer
 * and sends it, with the caption and the last selected login token, to TradeFactory.BasketOrder.
 */
using System;
using System.Collections.Generic;
using Core;
using System.Windows.Forms;

namespace Controls
{
    public class BasketOrderMenu
    {

        static CMenu _menu;

        public static CMenu MakeMenu(string menuname, List<KeyValuePair<string, string>> BasketNameList)
        {
            BasketName = BasketNameList;

            _menu = new CMenu(menuname);
            _menu.Image = Images.Images.Get(menuname);
            _menu.Name = menuname;
            _menu.DropDownOpened += new EventHandler(menu_DropDownOpened);
            // Filling right away means the menu holds its basket items before the user first opens
            // it.
            menu_DropDownOpened(_menu, EventArgs.Empty);
            return _menu;
        }

        static List<KeyValuePair<string, string>> BasketName = new List<KeyValuePair<string, string>>();

        static void menu_DropDownOpened(object sender, EventArgs e)
        {
            try
            {
                //Load the Baskets in DropDown

                if (_menu.GetCurrentParent() != null && _menu.GetCurrentParent().InvokeRequired)
                {
                    // When the owning strip belongs to another thread, the same handler is re-run
                    // on that thread through Invoke and this call returns, so items are only
                    // changed on that thread; with no parent yet it runs on the caller's thread.
                    _menu.GetCurrentParent().Invoke(new Action(() =>
                    {
                        menu_DropDownOpened(sender, e);
                    }));
                    return;
                }

                _menu.DropDownItems.Clear();

                // The list loaded here replaces whatever MakeMenu stored, so the items always come
                // from the latest load.
                BasketName = Core.TradeFactory.LoadBasketDeatils();

                foreach (var item in BasketName)
                {
                    var searchmi = new ToolStripMenuItem(item.Key) { Tag = item.Value };
                    searchmi.Click += BasketClicked;
                    _menu.DropDownItems.Add(searchmi);
                }
                
            }

            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        static void BasketClicked(object sender, EventArgs e)
        {
            try
            {
                var mi = sender as ToolStripMenuItem;
                if (mi != null && mi.Tag != null)
                {
                    
                    // A Tag that is not an integer string makes Parse throw; the catch below logs
                    // it and no order is sent.
                    int Token = Int32.Parse(mi.Tag.ToString());
                    string BasketName = mi.Text;

                    Core.TradeFactory.BasketOrder(Core.LoginManager.LastTokenSelected, BasketName ,Token);
                    
                   
                }
            }

            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }


    }
}
