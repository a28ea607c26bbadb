using RalmeMex.Models;
using System;

namespace RalmeMex.Interfaces.ViewModels
{

    /// <summary>
    /// Defines the <see cref="IAssociateHomeViewModel" />
    /// </summary>
    public interface IAssociateHomeViewModel : IViewModelBase
    {
        /// <summary>
        /// Gets or sets the ScreenPadding
        /// </summary>
        double ScreenPadding { get; set; }

        /// <summary>
        /// Gets or sets the ScreenWidth
        /// </summary>
        double ScreenWidth { get; set; }

        /// <summary>
        /// The NavigateToDepartmentChecklistsPage
        /// </summary>
        /// <param name="_selectedDepartment">The _selectedDepartment<see cref="Department"/></param>
        void NavigateToDepartmentChecklistsPage(Department _selectedDepartment);

        /// <summary>
        /// The OnLoadInitialization
        /// </summary>
        void OnLoadInitialization();

        /// <summary>
        /// Event handlers that reload the lists and icons when those change.
        /// </summary>
        void ChecklistsRefreshed(Object sender, EventArgs e);
        /// <summary>
        /// Matches the EventHandler signature so it can be subscribed directly.
        /// </summary>
        void UpdateDepartmentIconsRefreshed(object sender, EventArgs e);
    }
}
