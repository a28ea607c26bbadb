/*
 * Creates and edits one store staff account, writing changes into SelectedUser.Profile and sending
 * it to the user management service. OnNavigatingTo receives the user and any new or old password
 * from navigation parameters, then OnLoadInitializations builds the two-role list and preselects
 * the user's role. SaveCommand runs SaveStoreUserDetails, which checks the inputs and then sends
 * accounts with an empty Id to SaveUserDetails and existing ones to UpdateB2CUserProfile or
 * CheckAndUpdateSelectedUserDetails, depending on login mode. Cloud-mode saves replace
 * Profile.Login with Settings.UserName and rely on RevertEmail to copy the saved Email back into
 * it when a save is cancelled or fails. selectedUserTempRole keeps the role seen at load or lookup
 * time so that role changes can be detected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Text;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Screen model for adding and editing one store staff account. It has two paths: a
    /// cloud-identity path when IsB2CLoginForBRASAFEN() is true, and a path driven by account
    /// status otherwise.
    /// </summary>
    public class AddUserViewModel : BaseViewModel, IAddUserViewModel
    {
        /// <summary>
        /// Each of the five input checks has an image source and an opacity. They all start as the
        /// passing icon at full opacity, so every check shows as passed until
        /// validateNamingConvention first overwrites them.
        /// </summary>
        private string _emailValidationImgSrc = "IconCompliantYesPreferredYes";
        private string _emailValidateOpacity = "1.0";
        private string _lowerCaseValidationImgSrc = "IconCompliantYesPreferredYes";
        private string _lowerCaseValidateOpacity = "1.0";
        private string _noSpaceValidationImageSrc = "IconCompliantYesPreferredYes";
        private string _noSpaceValidateOpacity = "1.0";
        private string _notUserIDValidationImageSrc = "IconCompliantYesPreferredYes";
        private string _noUserIDValidateOpacity = "1.0";
        private string _notsymbolsValidationImageSrc = "IconCompliantYesPreferredYes";
        private string _nosybmolsValidateOpacity = "1.0";
        private readonly IUserManagementService _userManagementService;
        private readonly IAuthorizationHelper _authorizationHelper;
        private ILoggingService _loggingService;
        private User _selectedUser;
        private UserRole _selectedUserRole;
        private List<UserRole> _userRoles;
        private IPageDialogService _pageDialog;
        /// <summary>
        /// Filled only from a non-empty "OldPassword" navigation parameter and later passed as
        /// OldPassword by ResetUserPassword; it stays null if no such parameter has arrived.
        /// </summary>
        private string _oldPW;
        /// <summary>
        /// Holds the EmailAddressValidator result from the latest validateNamingConvention call,
        /// which that method reuses in its combined return value.
        /// </summary>
        private bool isvalid;
        private string _storeName;
        private bool _isSaveEnabled;
        private bool _isStoreSelectedForDelete;
        /// <summary>
        /// Set by GetUserDetails. In cloud mode it decides whether SaveUserDetails creates a new
        /// account or updates an existing one, and it gates the role-change and nothing-to-do
        /// checks in UpdateB2CUserProfile.
        /// </summary>
        private bool _isUserExist;
        private bool _isDeleteStoreVisible;
        private bool _isDeleteUserButtonVisible;
        private DelegateCommand _saveCommand;
        private DelegateCommand _resetPasswordCommand;
        private DelegateCommand _deleteUserCommand;

        /// <summary>
        /// Set by GetUserDetails to the same value it writes into Profile.IsAddLocation.
        /// </summary>
        private bool isStoreUpdate { get; set; }

        /// <summary>
        /// Raised by SaveStoreUserDetails only after SaveUserDetails returns true for an account
        /// whose Id was empty.
        /// </summary>
        public event EventHandler SubmittedSuccessfully;

        /// <summary>
        /// Raised by CheckAndUpdateSelectedUserDetails only when at least one activation, password
        /// or deactivation call succeeded and none of them failed.
        /// </summary>
        public event EventHandler SavedSuccessfully;

        /// <summary>
        /// The account being edited. Most methods dereference SelectedUser.Profile directly, so a
        /// user must have arrived through OnNavigatingTo before any command runs.
        /// </summary>
        public User SelectedUser
        {
            get => _selectedUser;
            set
            {
                _selectedUser = value;
                RaisePropertyChanged(nameof(SelectedUser));
            }
        }

        public UserRole SelectedUserRole
        {
            get => _selectedUserRole;
            set
            {
                _selectedUserRole = value;
                RaisePropertyChanged(nameof(SelectedUserRole));
            }
        }

        public string StoreName
        {
            get => _storeName;
            set => SetProperty(ref _storeName, value);
        }

        public bool IsSaveEnabled
        {
            get => _isSaveEnabled;
            set
            {
                SetProperty(ref _isSaveEnabled, value);
                RaisePropertyChanged(nameof(IsSaveEnabled));
            }
        }

        /// <summary>
        /// Copied into Profile.IsRemoveLocation by UpdateB2CUserProfile on a non-delete update.
        /// </summary>
        public bool IsStoreSelectedForDelete
        {
            get => _isStoreSelectedForDelete;
            set
            {
                SetProperty(ref _isStoreSelectedForDelete, value);
                RaisePropertyChanged(nameof(_isStoreSelectedForDelete));
            }
        }

        public bool IsUserExist
        {
            get => _isUserExist;
            set
            {
                SetProperty(ref _isUserExist, value);
                RaisePropertyChanged(nameof(IsUserExist));
            }
        }

        /// <summary>
        /// Set from the "IsDeleteIconVisible" navigation parameter, and only in cloud mode.
        /// </summary>
        public bool IsDeleteStoreVisible
        {
            get => _isDeleteStoreVisible;
            set
            {
                SetProperty(ref _isDeleteStoreVisible, value);
                RaisePropertyChanged(nameof(IsDeleteStoreVisible));
            }
        }

        /// <summary>
        /// Set from the "IsDeleteUserVisible" navigation parameter, and only in cloud mode.
        /// </summary>
        public bool IsDeleteUserButtonVisible
        {
            get => _isDeleteUserButtonVisible;
            set
            {
                SetProperty(ref _isDeleteUserButtonVisible, value);
                RaisePropertyChanged(nameof(IsDeleteUserButtonVisible));
            }
        }

        #region ValidateProperties
        /// <summary>
        /// Each image source here is paired with an opacity property below, and
        /// validateNamingConvention sets both members of each pair together.
        /// </summary>
        public string emailValidationImageSrc
        {
            get => _emailValidationImgSrc;
            set
            {
                _emailValidationImgSrc = value;
                RaisePropertyChanged(nameof(emailValidationImageSrc));
            }
        }
        public string lowerCaseValidationImgSrc
        {
            get => _lowerCaseValidationImgSrc;
            set
            {
                _lowerCaseValidationImgSrc = value;
                RaisePropertyChanged(nameof(lowerCaseValidationImgSrc));
            }
        }
        public string lowerCaseValidateOpacity
        {
            get => _lowerCaseValidateOpacity;
            set
            {
                _lowerCaseValidateOpacity = value;
                RaisePropertyChanged(nameof(lowerCaseValidateOpacity));
            }
        }
        public string emailValidateOpacity
        {
            get => _emailValidateOpacity;
            set
            {
                _emailValidateOpacity = value;
                RaisePropertyChanged(nameof(emailValidateOpacity));
            }
        }
        public string notUserIDValidationImageSrc
        {
            get => _notUserIDValidationImageSrc;
            set
            {
                _notUserIDValidationImageSrc = value;
                RaisePropertyChanged(nameof(notUserIDValidationImageSrc));
            }
        }
        public string noUserIDValidateOpacity
        {
            get => _noUserIDValidateOpacity;
            set
            {
                _noUserIDValidateOpacity = value;
                RaisePropertyChanged(nameof(noUserIDValidateOpacity));
            }
        }
        public string noSpaceValidationImageSrc
        {
            get => _noSpaceValidationImageSrc;
            set
            {
                _noSpaceValidationImageSrc = value;
                RaisePropertyChanged(nameof(noSpaceValidationImageSrc));
            }
        }
        public string noSpaceValidateOpacity
        {
            get => _noSpaceValidateOpacity;
            set
            {
                _noSpaceValidateOpacity = value;
                RaisePropertyChanged(nameof(noSpaceValidateOpacity));
            }
        }
        public string notsymbolsValidationImageSrc
        {
            get => _notsymbolsValidationImageSrc;
            set
            {
                _notsymbolsValidationImageSrc = value;
                RaisePropertyChanged(nameof(notsymbolsValidationImageSrc));
            }
        }
        public string nosybmolsValidateOpacity
        {
            get => _nosybmolsValidateOpacity;
            set
            {
                _nosybmolsValidateOpacity = value;
                RaisePropertyChanged(nameof(nosybmolsValidateOpacity));
            }
        }
        #endregion

        /// <summary>
        /// Rebuilt each time OnLoadInitializations runs. GetUserDetails looks roles up in it by Id,
        /// so it must already be loaded before a lookup.
        /// </summary>
        public List<UserRole> UserRoles
        {
            get => _userRoles;
            set
            {
                _userRoles = value;
                RaisePropertyChanged(nameof(UserRoles));
            }
        }

        /// <summary>
        /// The last result of GetB2CUserDetailsAsync; it is null when the lookup found no account.
        /// </summary>
        public B2CUser b2CUser { get; set; }

        /// <summary>
        /// Mirrors the Profile.IsRoleChange value decided by the first comparison in
        /// UpdateB2CUserProfile.
        /// </summary>
        public bool isRoleChange { get; set; }

        /// <summary>
        /// The role at load or lookup time, compared by reference with SelectedUserRole. Both come
        /// from the same UserRoles list, so choosing the same entry again counts as no change. A
        /// null value means no prior role is known.
        /// </summary>
        public UserRole selectedUserTempRole { get; set; }

        public DelegateCommand SaveCommand
        {
            get => _saveCommand;
            set => _saveCommand = value;
        }

        public DelegateCommand ResetPasswordCommand
        {
            get => _resetPasswordCommand;
            set
            {
                _resetPasswordCommand = value;
                RaisePropertyChanged(nameof(ResetPasswordCommand));
            }
        }

        public DelegateCommand DeleteUserCommand
        {
            get => _deleteUserCommand;
            set => _deleteUserCommand = value;
        }

        /// <summary>
        /// A null navigation service throws ArgumentException, with the parameter name as the
        /// message. The other services are stored without checks. Each command wraps one of the
        /// async methods below.
        /// </summary>
        public AddUserViewModel(INavigationServiceExtension navigationService,
            IUserManagementService userManagementService, IPageDialogService pageDialog,
            IAuthorizationHelper authorizationHelper, ILoggingService loggingService)
        {
            NavigationService = navigationService ?? throw new ArgumentException(nameof(navigationService));
            _userManagementService = userManagementService;
            _pageDialog = pageDialog;
            _loggingService = loggingService;
            _authorizationHelper = authorizationHelper;
            ResetPasswordCommand = new DelegateCommand(async () => await ResetPassword());
            SaveCommand = new DelegateCommand(async () => await SaveStoreUserDetails());
            DeleteUserCommand = new DelegateCommand(async () => await DeleteB2CUser());
        }

        /// <summary>
        /// Builds the two roles with fixed Ids "1" (Associate) and "2" (Manager), translated Text
        /// and untranslated names, then preselects the user's role. For example, an active user
        /// with Role "Manager" gets the Id "2" entry. An active user whose Role matches neither
        /// name keeps the empty role created first. An inactive user with no Text match gets null
        /// from FirstOrDefault.
        /// </summary>
        public void OnLoadInitializations()
        {
            // This empty role is not null, so the null-role check in SaveStoreUserDetails does not
            // stop it. In cloud mode, the empty-UntranslatedRole check there catches it for new
            // accounts.
            SelectedUserRole = new UserRole();
            try
            {
                UserRoles = new List<UserRole>
                    {
                        new UserRole
                        {
                            Id = "1",
                            Text = AppConfig.Translate.GetValue("USER_ASSOCIATE"),
                            UntranslatedRole = "Associate"
                        },
                        new UserRole
                        {
                            Id = "2",
                            Text = AppConfig.Translate.GetValue("USER_MANAGER"),
                            UntranslatedRole = "Manager"
                        }
                    };
                // Without a user, only the role list is built and no role is preselected.
                if (SelectedUser != null)
                {
                    if (SelectedUser.IsActive)
                    {
                        if (SelectedUser.Role == "Associate")
                        {
                            SelectedUserRole = UserRoles.Where(x => x.Id == "1").FirstOrDefault();
                        }
                        if (SelectedUser.Role == "Manager")
                        {
                            SelectedUserRole = UserRoles.Where(x => x.Id == "2").FirstOrDefault();
                        }
                    }
                    // Not Active user details will have Role[Associate/Manager] with text[AppConstants.UserStatus] so changed roles condition check
                    else
                    {
                        SelectedUserRole = UserRoles.Where(x => x.Text == SelectedUser.Role).FirstOrDefault();
                    }
                    // Snapshot of the loaded role, which UpdateB2CUserProfile later compares
                    // against to detect a role change.
                    selectedUserTempRole = SelectedUserRole;
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }

        }

        /// <summary>
        /// NavigateAsync is not awaited, so the catch only sees exceptions thrown before the
        /// returned task starts running.
        /// </summary>
        public void GoBackAfterSuccessfullSubmission()
        {
            try
            {
                NavigationService.NavigateAsync("UserHomePage", false);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }

        /// <summary>
        /// Runs five independent checks on the login, updates each check's icon pair, and returns
        /// true only when all five pass. Null or empty input returns false before any icon is
        /// touched, so the icons keep their previous state. Opacity is set to "1" in both branches,
        /// so only the image changes between pass and fail.
        /// </summary>
        public bool validateNamingConvention(string UserName)
        {
            // A character class: any single one of these symbols anywhere in the string fails the
            // symbol check. '.', '@', '-' and '_' are not in the class, so they pass.
            const string IncorrectCharForUserName = "[!#$%^&*()+=:;><,?]";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(IncorrectCharForUserName);
            // An anchored local-part@domain pattern that only allows lowercase letters. No
            // IgnoreCase option is set, so an uppercase letter fails this check as well as the
            // lowercase check.
            System.Text.RegularExpressions.Regex isValidEmail = new System.Text.RegularExpressions.Regex(@"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z");
            var currentString = UserName;
            if (string.IsNullOrEmpty(currentString))
            {
                return false;
            }

            // AA-T842 Email Custom Validations
            if (currentString.ToLower().Equals(currentString))
            {
                lowerCaseValidationImgSrc = "IconCompliantYesPreferredYes";
                lowerCaseValidateOpacity = "1";
            }
            else
            {
                lowerCaseValidationImgSrc = "IconCompliantNo";
                lowerCaseValidateOpacity = "1";
            }

            // Only the space character is checked; tabs and other whitespace do not trip this
            // check.
            if (!currentString.Contains(" "))
            {
                noSpaceValidationImageSrc = "IconCompliantYesPreferredYes";
                noSpaceValidateOpacity = "1";

            }
            else
            {
                noSpaceValidationImageSrc = "IconCompliantNo";
                noSpaceValidateOpacity = "1";
            }

            if (!regex.IsMatch(currentString))
            {
                notsymbolsValidationImageSrc = "IconCompliantYesPreferredYes";
                nosybmolsValidateOpacity = "1";

            }
            else
            {
                notsymbolsValidationImageSrc = "IconCompliantNo";
                nosybmolsValidateOpacity = "1";
            }

            if (isValidEmail.IsMatch(currentString))
            {
                emailValidationImageSrc = "IconCompliantYesPreferredYes";
                emailValidateOpacity = "1";
            }
            else
            {
                emailValidationImageSrc = "IconCompliantNo";
                emailValidateOpacity = "1";
            }

            // A second, library-based address check; its result is also kept in isvalid.
            if (EmailAddressValidator.IsValidEmailAddress(currentString))
            {
                notUserIDValidationImageSrc = "IconCompliantYesPreferredYes";
                noUserIDValidateOpacity = "1";
                isvalid = true;
            }
            else
            {
                notUserIDValidationImageSrc = "IconCompliantNo";
                noUserIDValidateOpacity = "1";
                isvalid = false;
            }

            // Recomputes the first four checks rather than reading the icons, so the return value
            // matches the case where all five icons show a pass.
            if (currentString.ToLower().Equals(currentString) && !currentString.Contains(" ") && !regex.IsMatch(currentString) && isValidEmail.IsMatch(currentString) && isvalid)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Passes the login and a flag that is true when the account has no Id yet. OnNavigatingTo
        /// reads the "NewPassword" and "OldPassword" parameters whenever they are present.
        /// </summary>
        private void NavigateToSetPassword()
        {
            var parameter = new NavigationParameters
                            {
                                { "Login", SelectedUser.Profile.Login },
                                { "NewUser", string.IsNullOrEmpty(SelectedUser.Id) }
                            };
            NavigationService.NavigateAsync("UserPasswordSetPageKey", parameter, false);
        }

        #region Lifecycle Events
        /// <summary>
        /// Runs on every arrival, including a return from the password page. The user and role list
        /// are only reset when a "SelectedUser" parameter is present, so an edit in progress
        /// survives a round trip that does not carry one.
        /// </summary>
        public override async void OnNavigatingTo(INavigationParameters parameters)
        {
            var selectedUser = parameters["SelectedUser"] as User;
            if (IsB2CLoginForBRASAFEN())
            {
                // The as bool? cast gives null when the key is missing or not a bool, and in that
                // case the visibility keeps its current value.
                bool? isIconVisible = parameters["IsDeleteIconVisible"] as bool?;
                bool? isDeleteUserVisible = parameters["IsDeleteUserVisible"] as bool?;

                if (isIconVisible.HasValue)
                {
                    IsDeleteStoreVisible = isIconVisible.Value;
                }

                if (isDeleteUserVisible.HasValue)
                {
                    IsDeleteUserButtonVisible = isDeleteUserVisible.Value;
                }
            }

            if (selectedUser != null)
            {
                SelectedUser = selectedUser;
                StoreName = Settings.AssignedStoreName;
                OnLoadInitializations();
            }


            // Logs the arrival together with the parameters and the incoming user.
            Utility.APPDLOGSendEvent(GetType().Name, nameof(OnNavigatedTo), parameters, selectedUser);
            var newPW = parameters["NewPassword"] as string;
            if (!string.IsNullOrEmpty(newPW))
            {
                // Keeping the new password on the profile is what later marks it as set.
                // SaveStoreUserDetails requires it in some cases, and UpdateB2CUserProfile derives
                // IsPasswordChange from it.
                SelectedUser.Profile.Password = newPW;
            }

            var oldPW = parameters["OldPassword"] as string;
            if (!string.IsNullOrEmpty(oldPW))
            {
                // An empty or missing value leaves any earlier old password in place.
                _oldPW = oldPW;
            }
            base.OnNavigatingTo(parameters);
        }

        #endregion
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
        /// <summary>
        /// Checks run in order: a role must be chosen; outside cloud mode a PROVISIONED account or
        /// a missing password stops the save; then an empty Id means a new account and anything
        /// else means an update. The finally clears the busy flag on early returns as well.
        /// </summary>
        internal async Task SaveStoreUserDetails()
        {
            try
            {
                if (SelectedUserRole == null)
                {
                    await _pageDialog?.DisplayAlertAsync(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_ROLE_ALERT"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                    return;
                }
                if (!IsB2CLoginForBRASAFEN())
                {
                    // Outside cloud mode, this check means a PROVISIONED account never reaches
                    // CheckAndUpdateSelectedUserDetails through this method.
                    if (SelectedUser.Status == UserStatus.PROVISIONED.ToString() || string.IsNullOrEmpty(SelectedUser.Profile.Password))
                    {
                        await _pageDialog?.DisplayAlertAsync(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_SET_PASSWORD"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                        return;
                    }
                }

                IsActivityInProgress = true;
                if (string.IsNullOrEmpty(SelectedUser.Id))
                {
                    // Cloud-mode accounts with an empty Id need a role with an untranslated name,
                    // for example the empty role left by OnLoadInitializations.
                    if (IsB2CLoginForBRASAFEN() && string.IsNullOrEmpty(SelectedUserRole.UntranslatedRole))
                    {
                        await _pageDialog?.DisplayAlertAsync(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_ROLE_ALERT"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                        return;
                    }
                    // Both sides are lowercased, so the comparison ignores case. A new non-manager
                    // account needs a password, while a new manager may be created without one.
                    if (IsB2CLoginForBRASAFEN() && SelectedUserRole.UntranslatedRole.ToLower() != "Manager".ToLower() && string.IsNullOrEmpty(SelectedUser.Profile.Password))
                    {
                        await _pageDialog?.DisplayAlertAsync(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_SET_PASSWORD"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                        return;
                    }
                    // In cloud mode with IsUserExist true, SaveUserDetails goes through
                    // UpdateB2CUserProfile and returns false, so this event is not raised on that
                    // path.
                    if (await SaveUserDetails())
                    {
                        SubmittedSuccessfully.Invoke(this, null);
                    }
                }
                else
                {
                    // An existing account: cloud mode sends flag-based profile updates, and the
                    // other mode runs status-driven activation and password calls.
                    if (IsB2CLoginForBRASAFEN())
                    {
                        await UpdateB2CUserProfile();

                    }
                    else
                    {
                        await CheckAndUpdateSelectedUserDetails();
                    }

                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
            finally
            {
                IsActivityInProgress = false;
            }
        }

        /// <summary>
        /// Fills the profile from Settings and the chosen role, then saves. In cloud mode it
        /// creates the account only when GetUserDetails found none, and otherwise delegates to
        /// UpdateB2CUserProfile, which leaves the result false. Outside cloud mode it calls
        /// SaveUserDetails on the service. Any exception restores the login and returns false.
        /// </summary>
        internal async Task<bool> SaveUserDetails()
        {
            bool result = false;
            try
            {
                // Copying Login into Email first is what lets RevertEmail restore Login after it
                // is replaced below.
                SelectedUser.Profile.Email = SelectedUser.Profile.Login;
                SelectedUser.Profile.ECAA_CorporateCustomer = Settings.AssignedCorporateIdentifier;
                SelectedUser.Profile.EcoCountryCode = 840;
                SelectedUser.Profile.CountryCode = Settings.SelectedCulture;
                SelectedUser.Profile.ECAA_ServiceLocation = Settings.AssignedStoreIdentifier;
                // The untranslated role is stored here, as in UpdateB2CUserProfile.
                SelectedUser.Profile.ECAA_Role = SelectedUser.Role = SelectedUserRole.UntranslatedRole;
                if (IsB2CLoginForBRASAFEN())
                {
                    if (!IsUserExist)
                    {
                        SelectedUser.Profile.Login = Settings.UserName;
                        // Records the login being sent and the email before the create call.
                        _loggingService.SendEvent("CreateB2CUserLogin-" + SelectedUser.Profile.Login + "," + "Email-" + SelectedUser.Profile.Email, Settings.AssignedCorporateAccountId, Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreIdentifier);
                        result = await _userManagementService.CreateNewUser(SelectedUser.Profile);
                        if (result == false)
                        {
                            // A failed create puts the saved email back into Login so the screen
                            // shows what was typed.
                            RevertEmail();
                        }
                    }
                    else
                    {
                        await UpdateB2CUserProfile();
                    }
                }
                else
                {
                    result = await _userManagementService.SaveUserDetails(SelectedUser.Profile);
                }
            }
            catch (Exception ex)
            {
                RevertEmail();
                ex.Log(GetType().FullName);
            }
            return result;
        }

        /// <summary>
        /// Only used outside cloud mode. When a password is set, the status picks the order of
        /// calls: DEPROVISIONED sets the password then activates; PROVISIONED activates then sets
        /// the password; any other status only sets the password. Then an ACTIVE account flagged
        /// inactive is deactivated. Any failed call returns early with no event. For example, a
        /// user with no password and IsActive true triggers no calls and no event.
        /// </summary>
        internal async Task CheckAndUpdateSelectedUserDetails()
        {
            try
            {
                bool isUserDetailsUpdated = false;
                if (!string.IsNullOrEmpty(SelectedUser.Profile.Password))
                {
                    // Activation and deactivation requests carry only the login.
                    OktaProfile userDetails = new OktaProfile();
                    userDetails.Login = SelectedUser.Profile.Login;
                    if (SelectedUser.Status == UserStatus.DEPROVISIONED.ToString())
                    {
                        var resetResult = await ResetUserPassword();
                        if (resetResult)
                        {
                            var activateResult = await _userManagementService.ActivateUser(userDetails);
                            if (activateResult == false)
                            {
                                isUserDetailsUpdated = false;
                                return;
                            }
                            else
                            {
                                isUserDetailsUpdated = true;
                            }
                        }
                        else
                        {
                            isUserDetailsUpdated = false;
                            return;
                        }
                    }
                    else if (SelectedUser.Status == UserStatus.PROVISIONED.ToString())
                    {
                        var activateResult = await _userManagementService.ActivateUser(userDetails);
                        if (activateResult)
                        {
                            var resetResult = await ResetUserPassword();
                            if (resetResult == false)
                            {
                                isUserDetailsUpdated = false;
                                return;
                            }
                            else
                            {
                                isUserDetailsUpdated = true;
                            }
                        }
                        else
                        {
                            isUserDetailsUpdated = false;
                            return;
                        }
                    }
                    else
                    {
                        var resetResult = await ResetUserPassword();
                        if (resetResult == false)
                        {
                            isUserDetailsUpdated = false;
                            return;
                        }
                        else
                        {
                            isUserDetailsUpdated = true;
                        }
                    }
                }
                // Deactivation can follow a successful password step in the same save; both then
                // count as one update.
                if (SelectedUser.IsActive == false)
                {
                    if (SelectedUser.Status == UserStatus.ACTIVE.ToString())
                    {
                        OktaProfile userDetails = new OktaProfile();
                        userDetails.Login = SelectedUser.Profile.Login;
                        var deactivateResult = await _userManagementService.DeactivateUser(userDetails);
                        if (deactivateResult == false)
                        {
                            isUserDetailsUpdated = false;
                            return;
                        }
                        else
                        {
                            isUserDetailsUpdated = true;
                        }
                    }
                }

                if (isUserDetailsUpdated)
                {
                    SavedSuccessfully.Invoke(this, null);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }

        /// <summary>
        /// Builds the request from SelectedUser.Login, the stored old password, the new profile
        /// password and the store identifier. A service exception is logged and reported as false.
        /// </summary>
        internal async Task<bool> ResetUserPassword()
        {
            bool result = false;
            var brateroPasswordChange = new BrateroPasswordChange()
            {
                Login = SelectedUser.Login,
                OldPassword = _oldPW,
                NewPassword = SelectedUser.Profile.Password,
                SOLVELIA_ServiceLocation = Settings.AssignedStoreIdentifier
            };
            try
            {
                result = await _userManagementService.SetUserPassword(brateroPasswordChange);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
            return result;
        }
        /// <summary>
        /// Opens the password page only when a login has been entered, and otherwise shows the
        /// missing-user-id alert.
        /// </summary>
        internal async Task ResetPassword()
        {
            if (!string.IsNullOrEmpty(SelectedUser.Profile.Login))
            {
                NavigateToSetPassword();
            }
            else
            {
                await _pageDialog.DisplayAlertAsync(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"),
                     AppConfig.Translate.GetValue("USER_USERID_ERROR_MSG"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
            }
        }

        /// <summary>
        /// Sends a cloud-mode profile update, or a delete when ShouldDeleteUser is true. It fills
        /// the profile as SaveUserDetails does, swaps Login for Settings.UserName and sets the
        /// change flags. IsAddLocation is not set here, so it keeps the value from GetUserDetails.
        /// It then rejects updates with no change, asks for confirmation, sends the request and
        /// reports each result. Cancel, failure and exceptions restore the login through
        /// RevertEmail.
        /// </summary>
        private async Task UpdateB2CUserProfile(bool ShouldDeleteUser = false)
        {
            try
            {
                IsActivityInProgress = true;
                SelectedUser.Profile.Email = SelectedUser.Profile.Login;
                SelectedUser.Profile.ECAA_CorporateCustomer = Settings.AssignedCorporateIdentifier;
                SelectedUser.Profile.EcoCountryCode = 840;
                SelectedUser.Profile.CountryCode = Settings.SelectedCulture;
                SelectedUser.Profile.ECAA_ServiceLocation = Settings.AssignedStoreIdentifier;
                SelectedUser.Profile.ECAA_Role = SelectedUser.Role = SelectedUserRole.UntranslatedRole;
                SelectedUser.Profile.Login = Settings.UserName;
                if (ShouldDeleteUser)
                {
                    // A delete sets only DisableRoles, so the confirmation and request carry the
                    // delete alone.
                    SelectedUser.Profile.DisableRoles = true;
                    SelectedUser.Profile.IsRemoveLocation = SelectedUser.Profile.IsRoleChange = SelectedUser.Profile.IsAddLocation = SelectedUser.Profile.IsPasswordChange = false;
                }
                else
                {
                    SelectedUser.Profile.DisableRoles = false;
                    // A null snapshot is treated as no change here; the check further down can
                    // still mark a role change.
                    if (selectedUserTempRole == SelectedUserRole || selectedUserTempRole == null)
                    {
                        SelectedUser.Profile.IsRoleChange = isRoleChange = false;
                    }
                    else
                    {
                        SelectedUser.Profile.IsRoleChange = isRoleChange = true;
                    }

                    // Removing the current store follows the flag the screen sets through
                    // IsStoreSelectedForDelete.
                    SelectedUser.Profile.IsRemoveLocation = IsStoreSelectedForDelete;

                    if (!string.IsNullOrEmpty(SelectedUser.Profile.Password))
                    {
                        SelectedUser.Profile.IsPasswordChange = true;
                    }
                    else
                    {
                        SelectedUser.Profile.IsPasswordChange = false;
                    }

                    // An existing account that had no role when it was looked up gets its chosen
                    // role counted as a role change, since ECAA_Role was just set from the chosen
                    // role.
                    if (IsUserExist && selectedUserTempRole == null && !string.IsNullOrEmpty(SelectedUser.Profile.ECAA_Role))
                    {
                        SelectedUser.Profile.IsRoleChange = true;
                    }
                }

                //Revert the user details to previous login if user exists and message with role already existing with same store
                if (IsUserExist && !SelectedUser.Profile.IsRoleChange && !SelectedUser.Profile.IsAddLocation && !SelectedUser.Profile.IsRemoveLocation && !SelectedUser.Profile.IsPasswordChange && !SelectedUser.Profile.DisableRoles && selectedUserTempRole != null)
                {
                    // Reached when an existing account with a known role has no flag set. For
                    // example, the same role is picked, the store is already assigned, no password
                    // was set and no removal was chosen. New accounts, where IsUserExist is false,
                    // skip this.
                    await _pageDialog?.DisplayAlertAsync(AppConfig.Translate.GetValue("ALERT"), AppConfig.Translate.GetValue("USER_EXISTS_WITH_SAME_ROLE_AND_STORE"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                    RevertEmail();
                    return;
                }

                // The message is empty when no flag is set, and then no confirmation is asked.
                string ConfirmationMessage = ShowConfirmationAlert().ToString();
                if (!string.IsNullOrEmpty(ConfirmationMessage))
                {
                    var response = await _pageDialog?.DisplayAlertAsync(AppConfig.Translate.GetValue("ALERT"), ConfirmationMessage, AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"), AppConfig.Translate.GetValue("CANCEL"));
                    if (!response)
                    {
                        RevertEmail();
                        return;
                    }
                }

                // After the swap above, Login holds Settings.UserName and Email holds the edited
                // address. If they are equal, the update is refused with an alert.
                if (SelectedUser.Profile.Login == SelectedUser.Profile.Email)
                {
                    await _pageDialog?.DisplayAlertAsync(AppConfig.Translate.GetValue("ALERT"), AppConfig.Translate.GetValue("B2C_USER_UPDATE_ERR"), AppConfig.Translate.GetValue("OK"));
                    return;
                }

                // The event text packs the login, email and each change flag under short labels:
                // PC for password, RC for role, DU for disable, AL for add location and RL for
                // remove location.
                _loggingService.SendEvent("B2CUpdateProfile", $"L-{SelectedUser?.Profile?.Login}" + ",E-" + $"{SelectedUser?.Profile?.Email}" +
                ",PC-" + $"{SelectedUser?.Profile?.IsPasswordChange}" + ",RC-" + $"{SelectedUser?.Profile?.IsRoleChange}" + ",DU-" + $"{SelectedUser?.Profile?.DisableRoles}"
                + ",AL-" + $"{SelectedUser?.Profile?.IsAddLocation}" + ",RL-" + $"{SelectedUser?.Profile?.IsRemoveLocation}", Settings.AppVersion
                       , Settings.UserRole, Settings.AssignedStoreIdentifier);

                // Each entry reports one change. A single entry with a status other than 200 makes
                // the whole update count as failed.
                var apiResponse = await _userManagementService.UpdateB2CUserDetailsAsync(SelectedUser.Profile);
                if (apiResponse != null)
                {
                    var updateFailedResponses = apiResponse.Where(x => x.StatusCode != 200)?.ToList();
                    if (updateFailedResponses?.Count > 0)
                    {
                        // Restores the login before showing which changes failed and navigating
                        // back.
                        SelectedUser.Profile.Login = SelectedUser.Profile.Email;
                        await BuildAlert(updateFailedResponses, AppConfig.Translate.GetValue("FAILED_TRY_AGAIN_ALERT"));
                        await NavigationService.GoBackAsync();
                    }
                    else
                    {
                        // With no failures, the succeeded changes are listed under the success
                        // text and the screen moves to the home page. An empty response list only
                        // restores the login, with no alert.
                        var updateSuccessResponses = apiResponse.Where(x => x.StatusCode == 200)?.ToList();
                        if (updateSuccessResponses?.Count > 0)
                        {
                            await BuildAlert(updateSuccessResponses, AppConfig.Translate.GetValue("SUCCESS_ALERT"));
                            GoBackAfterSuccessfullSubmission();
                        }
                        else
                        {
                            RevertEmail();
                        }
                    }
                }
                else
                {
                    RevertEmail();
                }
            }
            catch (Exception ex)
            {
                RevertEmail();
                ex.Log(GetType().FullName);
            }
            finally
            {
                IsActivityInProgress = false;
            }
        }

        /// <summary>
        /// Email holds the address copied from Login when a save began, so copying it back undoes
        /// the Settings.UserName swap.
        /// </summary>
        private void RevertEmail()
        {
            SelectedUser.Profile.Login = SelectedUser.Profile.Email;
        }

        /// <summary>
        /// Adds one translated line per set flag, in a fixed order, each ending in "\n". For
        /// example, a role change plus a password change gives two lines. With no flag set the
        /// result is empty, which the caller reads as nothing to confirm.
        /// </summary>
        private StringBuilder ShowConfirmationAlert()
        {
            StringBuilder sb = new StringBuilder();
            if (SelectedUser.Profile.DisableRoles)
            {
                sb.Append(AppConfig.Translate.GetValue("DELETE_USER_ALERT") + "\n");
            }
            if (SelectedUser.Profile.IsRoleChange)
            {
                sb.Append(AppConfig.Translate.GetValue("ROLE_CHANGE_ALERT") + "\n");
            }
            if (SelectedUser.Profile.IsPasswordChange)
            {
                sb.Append(AppConfig.Translate.GetValue("PASSWORD_CHANGE_ALERT") + "\n");
            }
            if (SelectedUser.Profile.IsAddLocation)
            {
                sb.Append(AppConfig.Translate.GetValue("ADD_LOCATION_ALERT") + "\n");
            }
            if (SelectedUser.Profile.IsRemoveLocation)
            {
                sb.Append(AppConfig.Translate.GetValue("REMOVE_LOCATION_ALERT") + "\n");
            }

            return sb;

        }

        /// <summary>
        /// Maps each response's CodeId to a label: 1 password, 2 add location, 3 remove location, 4
        /// role, 5 delete. Other codes add nothing. The message is appended after the list, so
        /// codes 1 and 4 with the failure text show the password line, the role line and then that
        /// text.
        /// </summary>
        private async Task BuildAlert(List<B2CUpdateAPIResponse> responses, string msg)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var response in responses)
            {
                switch (response.CodeId)
                {
                    case 1:
                        sb.Append(AppConfig.Translate.GetValue("PASSWORD_CHANGE") + "\n");
                        break;
                    case 2:
                        sb.Append(AppConfig.Translate.GetValue("ADD_LOCATION") + "\n");
                        break;
                    case 3:
                        sb.Append(AppConfig.Translate.GetValue("REMOVE_LOCATION") + "\n");
                        break;
                    case 4:
                        sb.Append(AppConfig.Translate.GetValue("ROLE_CHANGE") + "\n");
                        break;
                    case 5:
                        sb.Append(AppConfig.Translate.GetValue("DELETE_USER") + "\n");
                        break;
                }
            }
            await _pageDialog?.DisplayAlertAsync(AppConfig.Translate.GetValue("ALERT"), sb?.ToString() + msg, AppConfig.Translate.GetValue("OK"));
        }
        /// <summary>
        /// Method to get the user details using email and checks if the user already has the assigned store
        /// </summary>
        /// <returns></returns>
        public async Task<bool> GetUserDetails()
        {
            // Outside cloud mode, no lookup happens and the current IsUserExist is returned
            // unchanged. In cloud mode, a found account copies its names and Id into the user. A
            // non-empty Id sends a later SaveStoreUserDetails down the existing-account path.
            // Exceptions are logged and the current IsUserExist is returned.
            try
            {
                IsActivityInProgress = true;
                if (IsB2CLoginForBRASAFEN())
                {
                    b2CUser = await _userManagementService.GetB2CUserDetailsAsync(SelectedUser.Profile.Login);
                    if (b2CUser != null)
                    {
                        IsUserExist = true;
                        SelectedUser.Profile.FirstName = b2CUser.FirstName;
                        SelectedUser.Profile.LastName = b2CUser.LastName;
                        SelectedUser.Id = b2CUser.Userid;

                        // A null role makes SaveStoreUserDetails ask for a role. The null snapshot
                        // lets UpdateB2CUserProfile count the chosen role as a role change.
                        if (string.IsNullOrEmpty(b2CUser.Role))
                        {
                            SelectedUserRole = null;
                            selectedUserTempRole = null;
                        }
                        // Role names are compared ignoring case. A name other than Associate or
                        // Manager leaves both roles unchanged.
                        if (b2CUser.Role != null && b2CUser.Role.Equals("Associate", StringComparison.OrdinalIgnoreCase))
                        {
                            SelectedUserRole = selectedUserTempRole = UserRoles.Where(x => x.Id == "1").FirstOrDefault();
                        }
                        if (b2CUser.Role != null && b2CUser.Role.Equals("Manager", StringComparison.OrdinalIgnoreCase))
                        {
                            SelectedUserRole = selectedUserTempRole = UserRoles.Where(x => x.Id == "2").FirstOrDefault();
                        }

                        // IsAddLocation is true only when the assigned store is not yet in the
                        // account's locations, which then adds the add-location line to the
                        // confirmation.
                        if (b2CUser.LocationIdentifier.Any(x => x == Settings.AssignedStoreIdentifier))
                        {
                            SelectedUser.Profile.IsAddLocation = isStoreUpdate = false;
                        }
                        else
                        {
                            SelectedUser.Profile.IsAddLocation = isStoreUpdate = true;
                        }

                        // Raised explicitly because the user's fields were changed in place rather
                        // than through the setter.
                        RaisePropertyChanged(nameof(SelectedUser));
                    }
                    else
                    {
                        IsUserExist = false;
                    }
                }
                return IsUserExist;

            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
                return IsUserExist;
            }
            finally
            {
                IsActivityInProgress = false;
            }
        }

        /// <summary>
        /// Runs the normal update with the delete flag, so it shares the same confirmation, login
        /// swap, logging and response handling.
        /// </summary>
        private async Task DeleteB2CUser()
        {

            await UpdateB2CUserProfile(true);

        }

    }
}
