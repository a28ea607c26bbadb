/*
 * Lists store users, filters them by name, and routes a tapped user to the matching page.
 * GetStoreUsers loads the full list from the user management service into Users and copies it into
 * FilteredUsers. Each SearchTextChangedCommand call rebuilds FilteredUsers from Users. Assigning
 * SelectedUser runs OnUserItemSelected: a PROVISIONED user is turned into a User by UpdateOktaUser
 * and passed to NavigateToSelectedOktaUser, while any other user goes to "UserDetailsPage".
 * AddUserCommand opens "AddUserPage" with an empty User and the current filtered list.
 * OnNavigatedTo shows an offline message and hides user management whenever connectivity is not
 * Online.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Navigation;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.ViewModels
{
    public class UserHomeViewModel : BaseViewModel, IUserHomeViewModel
    {
        /// <summary>
        /// Holds the full, unfiltered list. Searches always filter from this list and never from
        /// FilteredUsers, so clearing the query restores every user.
        /// </summary>
        private List<EBXUser> _users;
        private ObservableCollection<EBXUser> _filteredUsers;
        private EBXUser _selectedUser;
        private readonly IUserManagementService _userManagementService;
        private string _queryText;
        private bool _invalidUserSearchMesaage;
        /// <summary>
        /// Starts as true. Only the offline branch of OnNavigatedTo changes it, setting it to
        /// false, and nothing in this class sets it back.
        /// </summary>
        private bool _userManagmentVisible = true;
        private bool _isOfflineMessageVisible = false;
        private User _selectedOktaUser;
        #region ------------- Commands ----------------
        public DelegateCommand AddUserCommand { get; set; }
        #endregion
        #region ------------- Properties ----------------

        public bool IsOfflineMessageVisible
        {
            get { return _isOfflineMessageVisible; }
            set
            {
                SetProperty(ref _isOfflineMessageVisible, value);
            }
        }
        public bool UserManagmentVisible
        {
            get { return _userManagmentVisible; }
            set
            {
                SetProperty(ref _userManagmentVisible, value);
            }
        }

        public List<EBXUser> Users
        {
            get { return _users; }
            set
            {
                _users = value;


                RaisePropertyChanged(nameof(Users));
            }
        }
        public ObservableCollection<EBXUser> FilteredUsers
        {
            get { return _filteredUsers; }
            set
            {
                _filteredUsers = value;

                RaisePropertyChanged(nameof(FilteredUsers));
            }
        }


        /// <summary>
        /// The setter has a side effect: every assignment, including re-selecting the same user,
        /// runs OnUserItemSelected. Assigning null only raises the notification.
        /// </summary>
        public EBXUser SelectedUser
        {
            get { return _selectedUser; }
            set
            {
                _selectedUser = value;
                RaisePropertyChanged(nameof(SelectedUser));
                OnUserItemSelected(SelectedUser);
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
                // A null assignment is ignored, keeping the last built user.
                if (value != null)
                {
                    _selectedOktaUser = value;
                    RaisePropertyChanged(nameof(SelectedOktaUser));
                }
            }
        }

        public string QueryText
        {
            get { return _queryText; }
            set
            {
                _queryText = value;
                RaisePropertyChanged(nameof(QueryText));
            }
        }

        public bool InvalidUserSearchMesaage
        {
            get { return _invalidUserSearchMesaage; }
            set
            {
                _invalidUserSearchMesaage = value;
                RaisePropertyChanged(nameof(InvalidUserSearchMesaage));
            }
        }
        #endregion
        #region ------------- Constructor ---------------
        public UserHomeViewModel(INavigationServiceExtension navigationService,
                                        IUserManagementService userManagementService)
        {
            // Only navigationService is checked here; a null userManagementService is accepted.
            if (navigationService == null)
            {
                throw new ArgumentException("navigationSerivce");
            }

            NavigationService = navigationService;
            _userManagementService = userManagementService;

            AddUserCommand = new DelegateCommand(() =>
            {
                NavigateToAddUserPage();
            }).ObservesCanExecute(() => CanNavigate);
        }
        #endregion
        #region ---------- Overridden Methods -----------
        /// <summary>
        /// Users and FilteredUsers are cleared first so bound lists empty while loading. If the
        /// call fails, or returns null so that the ObservableCollection constructor throws, the
        /// error is logged and both stay null, and FindUser then does nothing.
        /// </summary>
        public async Task GetStoreUsers()
        {
            IsActivityInProgress = true;
            try
            {
                Users = null;
                FilteredUsers = null;
                Users = await _userManagementService.GetEBXUsers();
                FilteredUsers = new ObservableCollection<EBXUser>(Users);

            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, nameof(GetStoreUsers));
            }
            finally
            {
                IsActivityInProgress = false;
            }
        }

        /// <summary>
        /// Unlike the details page's copy, this one sets neither Id nor IsActive, and it does
        /// nothing when no user is selected.
        /// </summary>
        public void UpdateOktaUser()
        {
            if (SelectedUser != null)
            {
                SelectedOktaUser = new User()
                {
                    FirstName = SelectedUser.FirstName,
                    LastName = SelectedUser.LastName,
                    Status = SelectedUser.Status,
                    Login = SelectedUser.Login,
                    Role = SelectedUser.Role,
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
            }
        }

        public void NavigateToSelectedOktaUser()
        {
        }
        /// <summary>
        /// Passes the EBXUser itself under "SelectedUser", which is the key and type that
        /// UserDetailsViewModel.OnNavigatingTo looks for.
        /// </summary>
        public async void NavigateToSelectedUser()
        {
            var parameters = new NavigationParameters();
            parameters.Add("SelectedUser", SelectedUser);
            parameters.Add("IsDeleteIconVisible", false);

            await NavigationService.NavigateAsync("UserDetailsPage", parameters, false);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent(nameof(UserHomeViewModel), nameof(OnNavigatedTo), parameters);
            base.OnNavigatedTo(parameters);
            // Any connectivity state other than Online counts as offline here.
            if (AppConfig.AppConnectivityState == Bratero.CustomerAuditApplication.Enum.NetworkStates.Online)
            {
                IsOfflineMessageVisible = false;
            }
            else
            {
                IsOfflineMessageVisible = true;
                UserManagmentVisible = false;
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }


        #endregion

        #region ------------- Helper Methods -----------

        /// <summary>
        /// The "UserList" parameter carries the current filtered list, not the full Users list.
        /// CanNavigate is false during the await, which disables AddUserCommand.
        /// </summary>
        internal async void NavigateToAddUserPage()
        {
            var parameters = new NavigationParameters();
            parameters.Add("SelectedUser", new User() { Profile = new OktaProfile() });
            parameters.Add("UserList", FilteredUsers);
            CanNavigate = false;
            await NavigationService.NavigateAsync("AddUserPage", parameters, false);
            CanNavigate = true;
        }
        /// <summary>
        /// The check reads SelectedUser rather than the argument; both are the same object when the
        /// SelectedUser setter calls this. Status is compared with the enum member's name as a
        /// string.
        /// </summary>
        private void OnUserItemSelected(EBXUser report)
        {
            if (report != null)
            {
                if (SelectedUser.Status == Common.UserStatus.PROVISIONED.ToString())
                {
                    UpdateOktaUser();
                    NavigateToSelectedOktaUser();
                }
                else
                {
                    NavigateToSelectedUser();
                }
            }
        }

        private DelegateCommand _searchTextChangedCommand;

        public DelegateCommand SearchTextChangedCommand
        {
            get
            {
                // The command is created on first read, and any later value assigned through the
                // setter replaces it.
                if (_searchTextChangedCommand == null)
                    _searchTextChangedCommand = new DelegateCommand(FindUser);
                return _searchTextChangedCommand;
            }
            set { _searchTextChangedCommand = value; }
        }

        /// <summary>
        /// Does nothing until Users has been loaded.
        /// </summary>
        private void FindUser()
        {
            if (Users != null)
            {
                if (!string.IsNullOrWhiteSpace(QueryText))
                {
                    // Example: the query " Jo " becomes "jo", which matches "John Smith" by first
                    // name and "Ann Jones" by last name, but not "Ann Majors".
                    string searchText = QueryText.Trim().ToLower();

                    // A user matches when a non-null FirstName, LastName or FullName begins with
                    // the search text. A null field never matches, because the EndsWith branches
                    // are only reached when the field is null.
                    FilteredUsers = new ObservableCollection<EBXUser>(Users.Where(u =>
                       ((u.FirstName != null ? u.FirstName.ToLower().StartsWith(searchText) : u.FirstName != null ? u.FirstName.ToLower().EndsWith(searchText) : false) ||
                        (u.LastName != null ? u.LastName.ToLower().StartsWith(searchText) : u.LastName != null ? u.LastName.ToLower().EndsWith(searchText) : false) ||
                        (u.FullName != null ? u.FullName.ToLower().StartsWith(searchText)
                                            : u.FullName != null ? u.FullName.ToLower().EndsWith(searchText) : false))));

                    // An empty result sets InvalidUserSearchMesaage to true so the view can show a
                    // no-match message.
                    if (FilteredUsers.Count > 0)
                    {
                        InvalidUserSearchMesaage = false;
                    }
                    else
                    {
                        InvalidUserSearchMesaage = true;
                    }
                }
                else
                {
                    // A blank or whitespace-only query restores the full list and clears the
                    // no-match flag.
                    FilteredUsers = new ObservableCollection<EBXUser>(Users);
                    InvalidUserSearchMesaage = false;
                }
            }
        }
        #endregion
    }
}
