/*
 * Shows one user received through navigation and opens the add/edit page for that user.
 * OnNavigatingTo takes an EBXUser from the "SelectedUser" parameter and replaces its StoreNumber
 * with the assigned store. It sets CanModifyUser to false only when IsB2CLoginForBRASAFEN holds
 * and that user's login matches the signed-in user name. ModifyCommand is enabled while
 * CanNavigate is true and runs NavigateToModifyUserPage. That method copies the EBXUser into a new
 * User with an OktaProfile, and in B2C mode asks the user management service for the user's
 * location identifiers. It then navigates to "AddUserPage" with the user and two delete-visibility
 * flags, keeping IsActivityInProgress true for the whole operation.
 */
using System;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.ViewModels
{
    public class UserDetailsViewModel : BaseViewModel, IUserDetailsViewModel
    {
        #region -------------- Members --------------
        private EBXUser _selectedUser;
        private readonly IUserManagementService _userManagementService;
        private string _title;
        /// <summary>
        /// Built from _selectedUser just before navigating; because its setter drops nulls, it
        /// never goes back to null once it has been assigned.
        /// </summary>
        private User _selectedOktaUser;
        bool _canModifyUser;
        #endregion

        #region -------------- Properties ---------------

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Must not be assigned null, because the setter reads value.FullName to update Title
        /// before it raises the change notification.
        /// </summary>
        public EBXUser SelectedUser
        {
            get { return _selectedUser; }
            set
            {
                _selectedUser = value;
                Title = value.FullName;
                RaisePropertyChanged(nameof(SelectedUser));
            }
        }

        public User SelectedOktaUser
        {
            get
            {
                return _selectedOktaUser;
            }
            set
            {
                // A null assignment is ignored, so the previously built user is kept.
                if (value != null)
                {
                    _selectedOktaUser = value;
                    RaisePropertyChanged(nameof(SelectedOktaUser));
                }
            }
        }

        public bool CanModifyUser
        {
            get { return _canModifyUser; }
            set
            {
                _canModifyUser = value;
                RaisePropertyChanged(nameof(CanModifyUser));
            }
        }

        #endregion
        #region ------------- Commands ----------------
        public DelegateCommand ModifyCommand { get; set; }
        #endregion
        #region -------------- Constructor ---------------
        public UserDetailsViewModel(INavigationServiceExtension navigationService,
                                      IUserManagementService userManagementService)
        {
            _userManagementService = userManagementService;
            NavigationService = navigationService;

            // ObservesCanExecute ties the command's enabled state to CanNavigate, which
            // NavigateToModifyUserPage clears for the length of the navigation, so the command
            // cannot start a second navigation.
            ModifyCommand = new DelegateCommand(() =>
            {
                NavigateToModifyUserPage();
            }).ObservesCanExecute(() => CanNavigate);
        }
        #endregion
        #region ------------ Overridden Methods --------------
        /// <summary>
        /// This is async void and nothing awaits it, so exceptions are caught and logged here. With
        /// no SelectedUser it only toggles the activity flag.
        /// </summary>
        private async void NavigateToModifyUserPage()
        {
            try
            {
                IsActivityInProgress = true;
                bool IsDeleteStoreVisible = false;
                if (SelectedUser != null)
                {
                    // Id, Login and every login-like profile field all take SelectedUser.Login,
                    // and IsActive is always true.
                    SelectedOktaUser = new User()
                    {
                        Id = SelectedUser.Login,
                        FirstName = SelectedUser.FirstName,
                        LastName = SelectedUser.LastName,
                        Status = SelectedUser.Status,
                        Login = SelectedUser.Login,
                        Role = SelectedUser.Role,
                        IsActive = true,
                        Profile = new OktaProfile()
                        {
                            FirstName = SelectedUser.FirstName,
                            LastName = SelectedUser.LastName,
                            StoreNumber = SelectedUser.StoreNumber,
                            Email = SelectedUser.Login,
                            Login = SelectedUser.Login,
                            UserLogin = SelectedUser.Login,
                            ECAA_Role = SelectedUser.Role
                        }
                    };

                    // The delete-store icon is only decided in B2C mode; in every other case it
                    // stays false.
                    if (IsB2CLoginForBRASAFEN())
                    {
                        if (SelectedOktaUser?.Profile?.Login != null)
                        {
                        B2CUser currentB2cUser = await _userManagementService.GetB2CUserDetailsAsync(SelectedOktaUser?.Profile?.Login);
                            if (currentB2cUser != null)
                            {
                            // Example: 1 location gives false and 3 give true. A null
                            // LocationIdentifier makes the lifted comparison false, so it takes
                            // the else branch and gives true.
                            if (currentB2cUser.LocationIdentifier?.Count < 2)
                                {
                                    IsDeleteStoreVisible = false;
                                }
                                else
                                {
                                    IsDeleteStoreVisible = true;
                                }
                            }
                        }
                    }

                    var parameters = new NavigationParameters();
                    parameters.Add("SelectedUser", SelectedOktaUser);
                    parameters.Add("IsDeleteIconVisible", IsDeleteStoreVisible);
                    // The delete-user option is sent as visible for every user opened from this
                    // page.
                    parameters.Add("IsDeleteUserVisible", true );

                    // Clearing CanNavigate disables ModifyCommand while the await is pending.
                    CanNavigate = false;
                    await NavigationService.NavigateAsync("AddUserPage", parameters, false);
                    CanNavigate = true;
                }
            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, nameof(NavigateToModifyUserPage));
            }
            finally
            {
                IsActivityInProgress = false;
            }
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // Any other value, or no value, under "SelectedUser" leaves the earlier state
            // untouched; base handling still runs.
            if (parameters["SelectedUser"] is EBXUser User)
            {
                SelectedUser = User;
                // The received user's StoreNumber is overwritten with the assigned store name, and
                // this value later goes into OktaProfile.StoreNumber.
                SelectedUser.StoreNumber = Settings.AssignedStoreName;

                // The login comparison ignores case, so in B2C mode the signed-in user cannot
                // modify their own record.
                if (IsB2CLoginForBRASAFEN() && User.Login.Equals(Settings.UserName, StringComparison.OrdinalIgnoreCase))
                {
                    CanModifyUser = false;
                }
                else
                {
                    CanModifyUser = true;
                }
            }
            base.OnNavigatingTo(parameters);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Sends a log event that names this view model and includes the navigation parameters.
            Utility.APPDLOGSendEvent(nameof(UserDetailsViewModel), nameof(OnNavigatedTo), parameters);
            base.OnNavigatedTo(parameters);
        }



        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
        #endregion
    }
}
