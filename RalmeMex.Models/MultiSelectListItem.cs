/*
 * One selectable list row; only IsSelected notifies bindings, and it raises PropertyChanged on
 * every set, even when the value is unchanged.
 */
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class MultiSelectListItem : BindableBase
    {
        private bool _isSelected;

        public int Id { get; set; }
        public string DisplayItemName { get; set; }
        public bool IsSelected { get { return _isSelected; } set { _isSelected = value; RaisePropertyChanged("IsSelected"); } }
    }
}
