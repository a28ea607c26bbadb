using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Observable list of items a screen lets the user pick from, filled from an existing list.
    /// </summary>
    public class SelectableObservableCollection<T> : ObservableCollection<T>
    {
        public SelectableObservableCollection(IEnumerable<T> items) : base(items)
        {
        }
    }
}
