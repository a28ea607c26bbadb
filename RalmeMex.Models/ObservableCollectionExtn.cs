/*
 * Extends ObservableCollection with bulk loading. AddRange writes into the inner Items list, which
 * raises no per-item events, then sends one Count change, one indexer change and one Reset. Adding
 * 50 items therefore raises three events instead of 50 Add events, and bound views refresh once.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;

namespace RalmeMex.Models
{
    public class ObservableCollectionExtn<T> : ObservableCollection<T>
    {
        public ObservableCollectionExtn() :
            base()
        {
        }

        public ObservableCollectionExtn(IEnumerable<T> collection) :
            base(collection)
        {
        }

        public ObservableCollectionExtn(List<T> list) :
            base(list)
        {
        }

        public void AddRange(IEnumerable<T> range)
        {
            foreach (var item in range)
            {
                Items.Add(item);
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Clearing Items directly raises nothing. The Reset that AddRange raises afterwards covers
        /// the removal, even when range is empty.
        /// </summary>
        public void Reset(IEnumerable<T> range)
        {
            this.Items.Clear();
            AddRange(range);
        }
    }
}
