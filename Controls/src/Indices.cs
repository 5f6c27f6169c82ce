using System;
using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// The menu of the index views, the same entries as the drop-down on the indices bar: the
    /// indices map, the indices view, their support and resistance levels, the index performance
    /// history and the weightage and beta of their scrips; each entry only when its feature is
    /// accepted.
    /// </summary>
    public static class Indices
    {
        public static CMenu MakeMenu(string menuname)
        {
            var menu = new CMenu(menuname) { Image = Images.Images.Get(menuname) };
            Add(menu, "INDICESMAP", "MAP", (s, e) =>
                Views.Show("IndicesMap", Strings.Strings.Get("INDICESMAPIND"), WindowsBound.Get("FrmIndicesMap"), null));
            Add(menu, "INDICESVIEW", "VIEW", (s, e) =>
                WorkSpace.Manager.Create("FrmSectors", null, WindowsBound.Get("FrmSectors")));
            Add(menu, "SRSLEVELS", "INDICESSRSLEVELS", (s, e) =>
                WorkSpace.Manager.Create("SectorRSLevels", null, WindowsBound.Get("FrmSRSLevels")));
            Add(menu, "IDXPERF", "IDXPER", (s, e) =>
                WorkSpace.Manager.Create("Controls", "FrmIdxHis", null, WindowsBound.Get("FrmIdxHis")));
            Add(menu, "WEIGHTAGEBETA", "WEIGHTAGEBETA", (s, e) =>
                WorkSpace.Manager.Create("Controls", "FrmWeightageandbeta", null, WindowsBound.Get("FrmWeightageandbeta")));
            return menu;
        }

        private static void Add(CMenu menu, string feature, string textId, EventHandler click)
        {
            if (!FeatureMaster.AcceptedSilent(feature)) return;
            var item = new ToolStripMenuItem(Strings.Strings.Get(textId)) { Name = feature };
            item.Click += (s, e) =>
            {
                if (FeatureMaster.Accepted(feature)) click(s, e);
            };
            menu.DropDownItems.Add(item);
        }
    }
}
