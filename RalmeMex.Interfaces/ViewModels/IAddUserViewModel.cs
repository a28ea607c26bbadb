using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Defines the <see cref="IAddUserViewModel" />
    /// </summary>
    public interface IAddUserViewModel : IViewModelBase
    {
        /// <summary>
        /// Raised after a user is submitted.
        /// </summary>
        event EventHandler SubmittedSuccessfully;

        /// <summary>
        /// Raised after a user is saved.
        /// </summary>
        event EventHandler SavedSuccessfully;

        /// <summary>
        /// Gets or sets a value indicating whether IsUserExist
        /// </summary>
        bool IsUserExist { get; set; }

        /// <summary>
        /// Gets or sets the SelectedUser
        /// </summary>
        User SelectedUser { get; set; }

        /// <summary>
        /// Gets or sets the UserRoles
        /// </summary>
        List<UserRole> UserRoles { get; set; }

        /// <summary>
        /// Gets or sets the SelectedUserRole
        /// </summary>
        UserRole SelectedUserRole { get; set; }

        /// <summary>
        /// The OnLoadInitializations
        /// </summary>
        void OnLoadInitializations();

        /// <summary>
        /// Returns to the previous page once the submission has succeeded.
        /// </summary>
        void GoBackAfterSuccessfullSubmission();

        /// <summary>
        /// Checks the user name against the naming rules.
        /// </summary>
        bool validateNamingConvention(string UserName);

        /// <summary>
        /// Loads the selected user's details and returns whether that worked.
        /// </summary>
        Task<bool> GetUserDetails();
    }
}
