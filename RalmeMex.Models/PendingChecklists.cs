/*
 * Groups checklist headers under a heading for display.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Common;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    /// <summary>
    /// The type is itself the list: Checklists returns this, so binding to it shows the same items
    /// without a copy.
    /// </summary>
    public class PendingChecklistList : List<ChecklistHeaderModel>
    {
        public string Heading { get; set; }

        public List<ChecklistHeaderModel> Checklists { get { return this; } }
    }

    /// <summary>
    /// Heading and IsSelected use SetProperty, which notifies only when the value changes.
    /// Replacing Checklists raises no notification.
    /// </summary>
    public class PendingChecklists : BindableBase
    {
        private string _heading;
        private bool _isSelected;

        public string Heading { get { return _heading; }
            set { SetProperty(ref _heading, value); } }

        public ObservableCollection<ChecklistHeaderModel> Checklists { get; set; }

        public bool IsSelected { get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); } }

    }
}
