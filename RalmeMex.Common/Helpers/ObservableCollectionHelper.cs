/*
 * Copies any sequence into a new ObservableCollection, returning null instead of throwing when the
 * source is null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RalmeMex.Common.Helpers
{
    public static class ObservableCollectionHelper
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> enumerableList)
        {
            if (enumerableList == null) return null;
            return new ObservableCollection<T>(enumerableList);
        }
    }
}
