using System.Collections.Generic;
using System.Windows.Forms;

namespace Controls
{
    /// <summary>
    /// A text box that suggests from a list of words: AutoCompleteList, which Load fills with the
    /// names of the scrip master.
    /// </summary>
    public class CustomAutoCompleteTextbox : TextBox
    {
        private List<string> _autoCompleteList = new List<string>();

        public List<string> AutoCompleteList
        {
            get => _autoCompleteList;
            set
            {
                _autoCompleteList = value ?? new List<string>();
                Suggest();
            }
        }

        public void Load()
        {
            AutoCompleteList = new List<string>(Symbols.Symbols.MasterSymbolList() ?? new List<string>());
        }

        private void Suggest()
        {
            var source = new AutoCompleteStringCollection();
            source.AddRange(_autoCompleteList.ToArray());
            AutoCompleteCustomSource = source;
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.CustomSource;
        }
    }
}
