/*
 * Declares a pending-checklists view model with a load step and an EventHandler-shaped refresh
 * callback.
 */
using System;
using RalmeMex.Models;
using Prism.Commands;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IDailyPendingChecklistsViewModel:IViewModelBase
    {
        void OnLoadInitializations();
        void ChecklistsRefreshed(Object sender, EventArgs e);
    }
}
