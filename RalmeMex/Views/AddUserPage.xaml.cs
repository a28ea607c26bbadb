/*
 * Code-behind for a page that adds a new user or modifies an existing one, driving labels,
 * banners, password controls and the save button around an IAddUserViewModel bound as
 * BindingContext. OnAppearing subscribes to the view model's SubmittedSuccessfully and
 * SavedSuccessfully events and sets add or modify labels; OnDisappearing unsubscribes, except when
 * the role picker has focus, where the next appearance is treated as a return from the picker. The
 * save button's IsEnabled is written by several methods (CheckAllMandatoryFieldsAreEntered,
 * setVisibilityForRolePicker, EnableDisableSave, the unfocus handlers), so whichever runs last
 * decides its state. After a success event, iOS pops pages back to UserHomePage, while Android
 * hands navigation to the view model once per appearance.
 */
using System;
using System.Linq;
using RalmeMex.Controls;
using RalmeMex.Models;
using RalmeMex.ViewModels;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.ViewModels;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Acr.UserDialogs;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddUserPage : BaseContentPage
    {
        /// <summary>
        /// Snapshot of the view model's selected user, taken on each appearance; the
        /// first-appearance branch uses its Id to choose add or modify mode.
        /// </summary>
        User _selectedUser;
        /// <summary>
        /// Set once the Android success path has navigated, so further success events do not
        /// navigate again; reset on each appearance.
        /// </summary>
        private bool _isSuccessPopUpShownDroid = false;
        /// <summary>
        /// True from construction until the first disappearance that is not caused by the role
        /// picker; chooses full label setup over the lighter password-label refresh.
        /// </summary>
        private bool _pageInitialized = false;
        /// <summary>
        /// Set when the page disappears while the role picker has focus, so the next OnAppearing
        /// neither re-subscribes the success handlers nor redoes setup.
        /// </summary>
        private bool _isUserSelectingRole = false;
        /// <summary>
        /// Holds the result of the last existence lookup made in UserId_Unfocused.
        /// </summary>
        private bool isUserExist = false;

        public AddUserPage()
        {
            InitializeComponent();
            _pageInitialized = true;
        }

        protected override void OnAppearing()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // The picker handler is attached only on Android; Dispose detaches it.
                rolePicker.SelectedIndexChanged += RolePicker_SelectedIndexChanged;
            }
            // BindingContext must already be an IAddUserViewModel here, since the "as" cast yields
            // null for any other type and the member access would then throw.
            _selectedUser = (BindingContext as IAddUserViewModel).SelectedUser;


            _isSuccessPopUpShownDroid = false;
            // Returning from the role picker consumes the flag and leaves subscriptions and labels
            // as they were.
            if (_isUserSelectingRole)
            {
                _isUserSelectingRole = false;
            }
            else
            {
                var viewModel = BindingContext as IAddUserViewModel;
                // These subscriptions are paired with the removals in OnDisappearing.
                viewModel.SubmittedSuccessfully += _viewModel_SubmittedSuccessfully;
                viewModel.SavedSuccessfully += _viewModel_SavedSuccessfully;

                // Runs before the labels are set, so the save button starts in the state the
                // mandatory-field check gives.
                CheckAllMandatoryFieldsAreEntered();

                if (_pageInitialized)
                {

                    lblUserId.Text = AppConfig.Translate.GetValue("USER_USERID") + " / " + AppConfig.Translate.GetValue("USER_EMAIL");
                    // An empty or missing Id means a new user, which gets the add title, the
                    // set-password label and the submit label; any other Id takes modify mode.
                    if (string.IsNullOrEmpty(_selectedUser?.Id))
                    {       
                        Title = AppConfig.Translate.GetValue("USER_ADD_USER");
                        setPasswordBtn.Text = AppConfig.Translate.GetValue("USER_SET_PASSWORD");
                        btnSave.Text = AppConfig.Translate.GetValue("CHECKLIST_BTN_SUBMIT");
                    }
                    else
                    {
                        Title = AppConfig.Translate.GetValue("USER_MODIFY_USER");
                        btnSave.Text = AppConfig.Translate.GetValue("CHECKLIST_BTN_SAVE");
                       

                        // Incomplete users get a banner laid out in code, and inactive users get
                        // the resource style with IsActive set false so the switch shows them as
                        // off.
                        if (viewModel.SelectedUser.Status == UserStatus.Incomplete.ToString())
                        {
                            grdUserStatus.BackgroundColor = Color.FromHex("#EEAF00");
                            grdUserStatus.HeightRequest = 35;
                            grdUserStatus.Margin = new Thickness(0, -7, 0, 0);
                            grdUserStatus.VerticalOptions = LayoutOptions.Start;
                            lblBanner.Text = AppConfig.Translate.GetValue("USER_BANNER_INCOMPLETE");
                            setPasswordBtn.Text = AppConfig.Translate.GetValue("USER_SET_PASSWORD");
                        }
                        else if (viewModel.SelectedUser.Status == UserStatus.Inactive.ToString())
                        {
                            grdUserStatus.IsVisible = true;
                            viewModel.SelectedUser.IsActive = false;
                            viewModel.SelectedUser.IsActive = false;
                            grdUserStatus.Style = (Style)Application.Current.Resources["UserInactiveBackgroundStyle"];
                            lblBanner.Text = AppConfig.Translate.GetValue("USER_STATUS_INACTIVE");
                        }
                        // Runs after the status branches, so it replaces the incomplete branch's
                        // set-password label and every existing user ends with the reset label.
                        setPasswordBtn.Text = AppConfig.Translate.GetValue("USER_RESET_PASSWORD");
                        
                        // Hides the password frame for the Manager role when IsB2CLoginForBRASAFEN
                        // returns true.
                        if ( viewModel?.SelectedUserRole.Text == ChecklistRole.Manager.ToString() && viewModel.IsB2CLoginForBRASAFEN())
                        {
                            setPswdFrame.IsVisible = false;
                        }
                    }
                }
                else
                {
                    // On later appearances the label switches to reset once the profile holds a
                    // password, both for new users and for incomplete ones; incomplete users also
                    // get the incomplete banner text.
                    if (string.IsNullOrEmpty(viewModel.SelectedUser.Id) && !string.IsNullOrEmpty(viewModel.SelectedUser.Profile.Password))
                    {
                        setPasswordBtn.Text = AppConfig.Translate.GetValue("USER_RESET_PASSWORD");
                    }
                    if(viewModel.SelectedUser.Status == UserStatus.Incomplete.ToString() && !string.IsNullOrEmpty(viewModel.SelectedUser.Profile.Password))
                    {
                        setPasswordBtn.Text = AppConfig.Translate.GetValue("USER_RESET_PASSWORD");
                        lblBanner.Text= AppConfig.Translate.GetValue("USER_STATUS_INCOMPLETE");
                    }
                }
            }
            // Runs after mode setup and may override the save button state set above.
            EnableDisableSave();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Focus on the picker at this point marks the transition as role selection, keeping
            // subscriptions and _pageInitialized as they are.
            if (rolePicker.IsFocused)
            {
                _isUserSelectingRole = true;
            }
            else
            {
                var viewModel = BindingContext as IAddUserViewModel;
                if (viewModel != null)
                {
                    viewModel.SubmittedSuccessfully -= _viewModel_SubmittedSuccessfully;
                    viewModel.SavedSuccessfully -= _viewModel_SavedSuccessfully;
                }
                // Cleared so the next appearance takes the lighter refresh branch instead of full
                // setup.
                _pageInitialized = false;
            }
            base.OnDisappearing();
        }

        private void _viewModel_SubmittedSuccessfully(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                // Reverse() lists pages from the top of the stack, and ToList() copies them, so
                // pages can be removed while looping; removal stops at UserHomePage, which stays
                // on screen.
                foreach (var page in Navigation.NavigationStack.Reverse().ToList())
                {
                    if (page.GetType() == typeof(UserHomePage))
                    {
                        break;
                    }
                    Navigation.RemovePage(page);
                }
            }
            else
            {
                // Android leaves navigation to the view model, guarded so it happens once per
                // appearance.
                if (!_isSuccessPopUpShownDroid)
                {
                    (BindingContext as IAddUserViewModel).GoBackAfterSuccessfullSubmission();
                    _isSuccessPopUpShownDroid = true;
                }
            }
        }

        /// <summary>
        /// The success alert is awaited before any navigation, so the confirmation shows on the
        /// current page first.
        /// </summary>
        private async void _viewModel_SavedSuccessfully(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                await DisplayAlert(AppConfig.Translate.GetValue("SUCCESS_ALERT_SUCCESS"), AppConfig.Translate.GetValue("USER_UPDATE_SUCCESS"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                foreach (var page in Navigation.NavigationStack.Reverse().ToList())
                {
                    if (page.GetType() == typeof(UserHomePage))
                    {
                        break;
                    }
                    Navigation.RemovePage(page);
                }
            }
            else
            {
                if (!_isSuccessPopUpShownDroid)
                {
                    await DisplayAlert(AppConfig.Translate.GetValue("SUCCESS_ALERT_SUCCESS"), AppConfig.Translate.GetValue("USER_UPDATE_SUCCESS"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                    (BindingContext as IAddUserViewModel).GoBackAfterSuccessfullSubmission();
                    _isSuccessPopUpShownDroid = true;
                }
            }
        }
        private void switchActive_Toggled(object sender, ToggledEventArgs e)
        {
            // Returns quietly once the page is let go (its view model cleared, which resets the switch).
            if (!(BindingContext is IAddUserViewModel viewModel))
            {
                return;
            }

            // Switching on hides the inactive banner and switching off shows it again; the banner
            // is untouched for users with any other status.
            if (e.Value)
            {
                if (viewModel.SelectedUser.Status == UserStatus.Inactive.ToString())
                {
                    grdUserStatus.IsVisible = false;
                }
            }
            else
            {
                if (viewModel.SelectedUser.Status == UserStatus.Inactive.ToString())
                {
                    grdUserStatus.IsVisible = true;
                }
            }
        }

        private void FirstName_Unfocused(object sender, FocusEventArgs e)
        {
            CheckAllMandatoryFieldsAreEntered();
        }

        private void LastName_Unfocused(object sender, FocusEventArgs e)
        {
            CheckAllMandatoryFieldsAreEntered();
        }

        private async void UserId_Unfocused(object sender, FocusEventArgs e)
        {
            // Empty text, an invalid email format or a failed naming-convention check disables
            // save; otherwise the mandatory check runs, existence is looked up, and password
            // controls are hidden for an existing user.
            if (!string.IsNullOrEmpty(userId.Text))
            {
                var checkValidNamingConvention = (BindingContext as IAddUserViewModel).validateNamingConvention(userId.Text);
                if (ValidateEmail(userId.Text) && checkValidNamingConvention)
                {
                    CheckAllMandatoryFieldsAreEntered();
                    var viewModel = BindingContext as IAddUserViewModel;
                    var isUserExist = await viewModel.GetUserDetails();
                    this.isUserExist = isUserExist;
                    if (this.isUserExist)
                    {
                        setPasswordlbl.IsVisible = lblSetPasswordText.IsVisible = setPasswordBtn.IsVisible = setPswdFrame.IsVisible= false;
                    }
                    // Runs the check again after the await, so the button reflects the state once
                    // the lookup has completed.
                    CheckAllMandatoryFieldsAreEntered();

                    // When the entered login equals the signed-in user name, role changes are
                    // blocked on both picker references.
                    if(Settings.UserName == viewModel.SelectedUser.Profile.Login)
                    {
                        RolePicker.IsEnabled = false;
                        rolePicker.IsEnabled = false;
                    }
                }
                else
                {
                    btnSave.IsEnabled = false;
                }
            }
            else
            {
                btnSave.IsEnabled = false;
            }
        }

        private Boolean CheckIfRestrictedDomain()
        {
            // Lowercases the text first, so the match ignores case, and matches the domain
            // anywhere in it; callers check userId.Text for empty before reaching here.
            return userId.Text.ToLower().Contains("@restricted.example");
        }
        private void CheckAllMandatoryFieldsAreEntered()
        {
            btnSave.IsEnabled = false;


            if (string.IsNullOrEmpty(firstName.Text))
            {
                btnSave.IsEnabled = false;
                return;
            }
            if (string.IsNullOrEmpty(lastName.Text))
            {
                btnSave.IsEnabled = false;
                return;
            }

            if (string.IsNullOrEmpty(userId.Text))
                return;

            if (ValidateEmail(userId.Text))
            {
                var viewModel = BindingContext as IAddUserViewModel;
                // An incomplete user with no password keeps save disabled until a password is set.
                if (viewModel.SelectedUser.Status == UserStatus.Incomplete.ToString() && string.IsNullOrEmpty(viewModel.SelectedUser.Profile.Password))
                {
                    return;
                }
                else
                {
#pragma warning disable CS0618 // Type or member is obsolete
                   if (CheckIfRestrictedDomain())
                   {
                        // The alert is not awaited, so the method returns at once with save still
                        // disabled; it shows again each time this check runs, such as on every
                        // name unfocus.
                        DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_CONTAINS_RESTRICTED_DOMAIN_MSG"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                   }
                   else
                   {
                       btnSave.IsEnabled = true;

                       // For the Associate role when IsB2CLoginForBRASAFEN returns true, the
                       // set-password hint text is shown.
                       if (viewModel?.SelectedUserRole?.Text?.ToString() == ChecklistRole.Associate.ToString() && viewModel != null && viewModel.IsB2CLoginForBRASAFEN())
                       {
                           lblSetPasswordText.IsVisible = true;
                       }
                   }
#pragma warning restore CS0618 // Type or member is obsolete
                }
            }
        }

        private bool ValidateEmail(string email)
        {
            return (EmailAddressValidator.IsValidEmailAddress(email));
        }

        /// <summary>
        /// Clears the picker's and the page's binding contexts and detaches the picker handler
        /// before base disposal.
        /// </summary>
        public override void Dispose()
        {
            if (rolePicker != null)
            {
                rolePicker.BindingContext = null;
                RolePicker.BindingContext = null;
            }
            this.BindingContext = null;
            rolePicker.SelectedIndexChanged -= RolePicker_SelectedIndexChanged;
            base.Dispose();
        }

        private void RolePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Returns quietly once BindingContext has been cleared, as Dispose does.
                if (!(BindingContext is IAddUserViewModel viewModel))
                {
                    return;
                }

                if (viewModel.IsB2CLoginForBRASAFEN())
                {
                    // The picker index is used directly on viewModel.UserRoles, so the picker
                    // items must be in the same order; -1 (no selection) is skipped.
                    int selectedIndex = (sender as Picker).SelectedIndex;

                    if (selectedIndex >= 0)
                    {
                        UserRole selectedRole = viewModel.UserRoles[selectedIndex];

                        setVisibilityForRolePicker(selectedRole.UntranslatedRole, viewModel.SelectedUser, viewModel.IsUserExist);
                    }
                }

                CheckAllMandatoryFieldsAreEntered();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failure in this handler does not
                // escape the picker event.
                ex.Log(GetType().FullName, "RolePicker_SelectedIndexChanged");
            }
        }

        /// <summary>
        /// Manager hides all four password controls and other roles show them. If the chosen role
        /// equals the user's current role (ignoring case), save ends enabled only when isUserExist
        /// is true and isRoleChange is reset; a different role enables save.
        /// </summary>
        private void setVisibilityForRolePicker(string role, User user, bool isUserExist = false)
        {

            // The direct cast throws for any BindingContext other than AddUserViewModel; a null
            // context passes and is checked further down.
            AddUserViewModel viewModel = (AddUserViewModel)BindingContext;
            if (role != null && role.ToLower() == ChecklistRole.Manager.ToString().ToLower())
            {
                setPasswordlbl.IsVisible = lblSetPasswordText.IsVisible = setPasswordBtn.IsVisible = setPswdFrame.IsVisible = false;
            }
            else
            {
                setPasswordlbl.IsVisible = lblSetPasswordText.IsVisible =setPasswordBtn.IsVisible = setPswdFrame.IsVisible = true;
            }

            if (user != null)
            {
                if (user.Role?.ToLower() == role?.ToLower())
                {
                    if (viewModel == null) return;
                    if (viewModel.IsStoreSelectedForDelete)
                    {
                        btnSave.IsEnabled = true;
                    }
                    if (isUserExist)
                    {
                        btnSave.IsEnabled = true;
                    }
                    else
                    {
                        btnSave.IsEnabled = false;
                    }
                    viewModel.isRoleChange = false;
                }
                else if (user.Role?.ToLower() != role?.ToLower())
                {
                    btnSave.IsEnabled = true;

                }
            }
            if (isUserExist)
            {
                // Inside this branch the conditional always yields false, hiding the label, button
                // and text while leaving the frame as set above.
                lblSetPasswordText.IsVisible = setPasswordBtn.IsVisible = setPasswordlbl.IsVisible = isUserExist ? false : true;
            }

        }
        private void EnableDisableSave()
        {
            // Reads the stored login URL synchronously by blocking on the async call.
            string result = SecureStorage.GetAsync("LoginURL").Result;

            if (!string.IsNullOrEmpty(result))
            {
                if (result != "OktaCustomPage")
                {
                    // Reads the title of the page just below this one, so the stack must hold at
                    // least two pages here.
                    var count = Application.Current.MainPage.Navigation.NavigationStack.Count;
                    var previousNav = Application.Current.MainPage.Navigation.NavigationStack[count - 2]?.Title;
                    if (previousNav == AppConfig.Translate.GetValue("USER_RESET_PASSWORD")
                        || previousNav == AppConfig.Translate.GetValue("USER_SET_PASSWORD")
                        || previousNav == AppConfig.Translate.GetValue("ABOUT_MENU_USERMANAGEMENT")
                        )
                    {
                        AddUserViewModel viewModel = (AddUserViewModel)BindingContext;
                        // After returning from a password page or user management, save is enabled
                        // only for a non-manager role whose profile has a password.
                        if (viewModel!=null && viewModel.SelectedUserRole.Text.ToLower() != ChecklistRole.Manager.ToString().ToLower() && !string.IsNullOrEmpty(viewModel.SelectedUser.Profile.Password))
                        {
                            btnSave.IsEnabled = true;
                        }
                        else
                        {
                            btnSave.IsEnabled = false;
                        }
                    }
                }
            }

            // On Android the mandatory-field check runs last and decides the final save state.
            if (Device.RuntimePlatform == Device.Android)
            {
                CheckAllMandatoryFieldsAreEntered();
            }
        }
        private async void ImageButton_Clicked(object sender, EventArgs e)
        {
            var viewModel = (AddUserViewModel)BindingContext;
            // Only on confirmation is the store flagged for deletion on the view model and save
            // enabled; cancelling changes nothing.
            if (await UserDialogs.Instance.ConfirmAsync(AppConfig.Translate.GetValue("DO_YOU_WANT_DELETE_STORE"), AppConfig.Translate.GetValue("ALERT"), AppConfig.Translate.GetValue("OK"), AppConfig.Translate.GetValue("CANCEL")))
            {
                if (viewModel != null)
                {
                    viewModel.IsStoreSelectedForDelete = true;
                    btnSave.IsEnabled = true;
                }
            }
        }

        private void RolePicker_Unfocused(object sender, FocusEventArgs e)
        {
            if (!e.IsFocused)
            {
                AddUserViewModel viewModel = (AddUserViewModel)BindingContext;
                // Applies only to existing users with a temporary role recorded on the view model.
                if (!string.IsNullOrEmpty(viewModel.SelectedUser.Id) && viewModel.selectedUserTempRole != null)
                {
                    if(viewModel.SelectedUserRole != null)
                    {
                        // Roles are compared by reference to the UserRoles entries with Id "1" and
                        // "2"; that exact pair re-shows all password controls.
                        if(viewModel.SelectedUserRole == viewModel.UserRoles.Where(x => x.Id == "1").FirstOrDefault() && viewModel.selectedUserTempRole == viewModel.UserRoles.Where(x => x.Id == "2").FirstOrDefault())
                        {
                            setPswdFrame.IsVisible = setPasswordlbl.IsVisible = lblSetPasswordText.IsVisible = setPasswordBtn.IsVisible = true;
                        }
                    }
                    
                }
            }
        }
    }
}
