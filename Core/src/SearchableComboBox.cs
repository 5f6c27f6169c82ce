using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// A combo box of names that completes what is typed from its list. ItemSelected gives the
    /// name each time an item becomes the selected one, by the user or by SelectValue/SelectFirst.
    /// </summary>
    public class SearchableComboBox : ComboBox
    {
        public event EventHandler<string> ItemSelected;

        public SearchableComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        /// <summary>Puts the names in the list; nothing is selected afterwards.</summary>
        public void SetItems(IEnumerable<string> items)
        {
            BeginUpdate();
            try
            {
                Items.Clear();
                Items.AddRange((items ?? Enumerable.Empty<string>()).Cast<object>().ToArray());
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>Selects the name when it is in the list; otherwise the selection stays.</summary>
        public void SelectValue(string value)
        {
            int index = value == null ? -1 : Items.IndexOf(value);
            if (index >= 0) SelectedIndex = index;
        }

        public void SelectFirst()
        {
            if (Items.Count > 0) SelectedIndex = 0;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndex >= 0) ItemSelected?.Invoke(this, SelectedItem?.ToString());
        }
    }
}
