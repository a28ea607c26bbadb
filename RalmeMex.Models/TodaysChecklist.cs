/*
 * Groups checklists under a named, selectable entry. Name, IsSelected and NonCompliant go through
 * Prism's SetProperty, which stores a value and notifies only when it actually changes.
 */
using System.Collections.ObjectModel;
using Prism.Mvvm;
namespace RalmeMex.Models {
    public class TodaysChecklist : BindableBase {
        private string name;
        private bool _isSelected;
        private string _nonCompliant;
        public string Name {
            get { return name; }
            set => SetProperty(ref name, value);
        }
        /// <summary>
        /// Plain auto-property: replacing the collection raises no notification, though the
        /// ObservableCollection itself reports added and removed items.
        /// </summary>
        public ObservableCollection<Checklist> Checklists { get; set; }
        public bool IsSelected {
            get { return _isSelected; }
            set {
                SetProperty(ref _isSelected, value);
            }
        }
        public string NonCompliant {
            get { return _nonCompliant; }
            set {
                SetProperty(ref _nonCompliant, value);
            }
        }
    }
}
