using System.Collections.Generic;
using System.Windows.Forms;
using Symbols;

namespace Prog
{
    public partial class SelectIndicesDialog
    {
        /// <summary>Lets the user pick one index; its name, or null when cancelled or none is picked.</summary>
        public static new string Show()
        {
            return Pick(SIMap.Indices());
        }

        /// <summary>Lets the user pick one of their custom indices; its name, or null.</summary>
        public static string ShowCustomIndex()
        {
            return Pick(SIMap.CustomIndex);
        }

        private static string Pick(IEnumerable<string> names)
        {
            using (var dlg = new SelectIndicesDialog(new int[0], false))
            {
                dlg.chkShowSparkLine.Visible = false;
                dlg.chklstIndices.Items.Clear();
                if (names != null)
                    foreach (var n in names)
                        dlg.chklstIndices.Items.Add(n);
                // One choice only: checking an item unchecks the others.
                dlg.chklstIndices.ItemCheck += (s, e) =>
                {
                    if (e.NewValue != CheckState.Checked) return;
                    foreach (int i in dlg.chklstIndices.CheckedIndices)
                        if (i != e.Index)
                            dlg.BeginInvoke(new MethodInvoker(() => dlg.chklstIndices.SetItemChecked(i, false)));
                };
                if (dlg.ShowDialog() != DialogResult.OK || dlg.chklstIndices.CheckedItems.Count == 0)
                    return null;
                return dlg.chklstIndices.CheckedItems[0].ToString();
            }
        }
    }
}
