/*
 * Shows a menu whose caption comes from `Strings.Strings.Get(id)`. The caption is refreshed when
 * the right-to-left setting changes. Each time the dropdown opens, the captions of nested
 * `CMenuItem` and `CMenu` entries are refreshed too. A menu named "ADDTOBASKETOrder" also rebuilds
 * its dropdown with one entry per pair from `TradeFactory.LoadBasketDeatils`. Clicking such an
 * entry sends a basket order for `LoginManager.LastTokenSelected`. Clicking the menu itself while
 * there are no baskets opens the basket manager window instead.
 */
using System;
using System.Windows.Forms;

namespace Core
{
	public class CMenu : ToolStripMenuItem
	{
		private string id;

		public CMenu(string ID)
		{
			id = ID;
			SetText();
		}

		#region Overridden methods
		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);

			SetText();
		}

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The basket list is loaded again here, separately from the load done when the
            // dropdown opens, so the check uses the current count.
            if (this.Name == "ADDTOBASKETOrder" && TradeFactory.LoadBasketDeatils().Count == 0)
                WorkSpace.Manager.Create("TradeNt", "FrmBasketManager", null, WindowsBound.Get("FrmBasketManager"));
        }
        protected override void OnDropDownShow(EventArgs e)
        {
            base.OnDropDownShow(e);
            if (this.Name == "ADDTOBASKETOrder")
            {
                // Clearing first keeps repeated openings from piling up duplicate basket entries.
                this.DropDownItems.Clear();

                foreach (var basketDeatils in TradeFactory.LoadBasketDeatils())
                {
                    // Each entry shows the pair's Key as its text and keeps its Value in `Tag`;
                    // `BasketClicked` reads both back.
                    ToolStripMenuItem cmi = new ToolStripMenuItem(basketDeatils.Key)
                    {
                        Tag = basketDeatils.Value
                    };
                    cmi.Click += BasketClicked;
                    this.DropDownItems.Add(cmi);
                }

            }
            // Basket entries are plain `ToolStripMenuItem`s and match neither cast, so their text
            // is left as the basket name.
            foreach (var toolStripItem in DropDownItems)
            {
                var item = toolStripItem as CMenuItem;
                if (item != null) item.SetText();
                else
                {
                    var m = toolStripItem as CMenu;
                    if (m != null) m.SetText();
                }
            }
           
        }
        
		private void SetText()
		{
			Text = Strings.Strings.Get(id);
		}

        private void BasketClicked(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item != null && item.Tag != null)
                {
                    // The tag holds the basket id; a tag that does not parse throws, and the catch
                    // reports that to the user.
                    var basketId = int.Parse(item.Tag.ToString());
                    var basketName = item.Text;
                    // The basket name sent here is the entry's visible text, which is the pair's
                    // Key.
                    TradeFactory.BasketOrder(LoginManager.LastTokenSelected, basketName, basketId);
                }
                
            }
            catch (Exception ex)
            {
                // Failures thrown from `BasketOrder` are also shown here rather than propagated.
                MessageBox.Show(ex.Message);
            }

        }
        
		#endregion
	}
}
