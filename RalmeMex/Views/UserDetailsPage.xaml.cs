/*
 * Fills the user details labels each time the page appears, from the view model's selected user: a
 * translated user-id/email caption, an inactive-status row shown only for inactive users, and a
 * default associate role.
 */
using RalmeMex.Common;
using RalmeMex.Common.Localization;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserDetailsPage : BaseContentPage
    {
        private EBXUser _selectedUser;

        public UserDetailsPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // The binding context must be an IUserDetailsViewModel with a selected user, because
            // the lines below read its members.
            _selectedUser = (BindingContext as IUserDetailsViewModel)?.SelectedUser;
            lblUserId.Text = AppConfig.Translate.GetValue("USER_USERID") + " / " + AppConfig.Translate.GetValue("USER_EMAIL");
            // Status is a string, so it is compared with the enum member's name.
            if (_selectedUser.Status == UserStatus.Inactive.ToString())
            {
                grdUserStatus.IsVisible = true;
                lblUserStatus.Text = AppConfig.Translate.GetValue("USER_STATUS_INACTIVE");
            }
            else
            {
                grdUserStatus.IsVisible = false;
            }

            // A user with a role keeps the role label's existing text.
            if (string.IsNullOrEmpty(_selectedUser.Role))
            {
                lblRole.Text = AppConfig.Translate.GetValue("USER_ASSOCIATE");
            }

            base.OnAppearing();
        }
    }
}
