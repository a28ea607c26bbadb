/*
 * Holds the state of a multi-select list: the bindable input rows, the rows picked so far and
 * their joined display text.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RalmeMex.Models
{
    public class MultiSelectListItems
    {
        public ObservableCollection<MultiSelectListItem> MultiSelectInputListItems;
        public List<MultiSelectListItem> SelectedNames;
        public string ConcatenatedNames = "";

        /// <summary>
        /// Both collections are created here, so callers can add to them at once without null
        /// checks.
        /// </summary>
        public MultiSelectListItems()
        {
            MultiSelectInputListItems = new ObservableCollection<MultiSelectListItem>();
            SelectedNames = new List<MultiSelectListItem>();
        }
    }
}
