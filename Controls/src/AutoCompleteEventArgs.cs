/*
 * Carries the selected index, a cancel flag and the candidate string list for an autocomplete
 * event; the properties only store values and check nothing.
 */
namespace Controls
{
    using System;
    using System.Collections.Generic;

    public class AutoCompleteEventArgs : EventArgs
    {
        private bool _myCancel;
        private int _mySelectedIndex;

        public int SelectedIndex
        {
            get => _mySelectedIndex;
            set => _mySelectedIndex = value;
        }

        public bool Cancel
        {
            get => _myCancel;
            set => _myCancel = value;
        }

        public List<string> AutoCompleteList { get; set; }
    }
}
