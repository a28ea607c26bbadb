/*
 * Declares a corrective-actions view model that also exposes a CITraining list. Like
 * ICorrectiveActionsViewModel it has a read-only checklist, but it offers only an unsubscribe
 * method and no subscribe method.
 */
using RalmeMex.Models;
using System.Collections.Generic;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IDynamicCorrectiveActionsViewModel : IViewModelBase
    {
        List<CorrectiveAction> CorrectiveActions { get; set; }
        void OnLoadInitializations();
        List<CITraining> CorrectiveActionTrainings { get; set; }
        Checklist CurrentChecklist { get; }
        ChecklistQuestion CurrentNonCompliantQuestion { get; set; }
        void UpdateImageForCorrectiveAction(string fileName, string physicalPath);
        void UnsubscribeEvents();
    }
}
