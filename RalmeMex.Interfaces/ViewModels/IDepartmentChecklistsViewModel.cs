/*
 * Declares a department checklists view model with appearing and disappearing commands, a title,
 * the selected Department, settable ChecklistsHomeProperties, and a tap command typed to
 * ChecklistHeaderModel. ChecklistsRefreshed has the EventHandler signature, so it can be attached
 * directly to an event; IsChecklistDataInitialized is a settable flag beside it.
 */
using System;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Models;
using Prism.Commands;

namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Department Checklists viewmodel abstraction
    /// </summary>
    public interface IDepartmentChecklistsViewModel : IViewModelBase
    {
        DelegateCommand OnAppearingCommand { get; set; }
        DelegateCommand OnDisappearingCommand { get; set; }
        string Title { get; set; }
        void OnLoadInitializations();
        IChecklistsHomeProperties ChecklistsHomeProperties { get; set; }

        void ChecklistsRefreshed(Object sender, EventArgs e);

        DelegateCommand<ChecklistHeaderModel> ItemTappedCommand { get; }
        bool IsChecklistDataInitialized { get; set; }
        Department SelectedDepartment { get; set; }
    }
}
