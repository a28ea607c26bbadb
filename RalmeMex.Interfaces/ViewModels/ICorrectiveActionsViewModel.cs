/*
 * Declares the contract for a corrective-actions view model built on IViewModelBase. It holds an
 * actions list, a read-only current checklist with a settable non-compliant question, image
 * updates by file name and physical path, training-item navigation, and paired event subscribe and
 * unsubscribe calls.
 */
using System.Collections.Generic;
using RalmeMex.Models;
using Prism.Commands;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface ICorrectiveActionsViewModel : IViewModelBase
    {
        List<CorrectiveAction> CorrectiveActions { get; set; }
        void OnLoadInitializations();
        Checklist CurrentChecklist { get; }
        ChecklistQuestion CurrentNonCompliantQuestion { get; set; }
        void UpdateImageForCorrectiveAction(string fileName, string physicalPath);
        void NavigateTo(DepartmentTrainingItem departmentTrainingItem);

        void UnsubscribeEvents();

        void SubscribeEvents();
    }
}
