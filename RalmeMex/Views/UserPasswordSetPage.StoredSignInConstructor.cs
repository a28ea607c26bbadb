using RalmeMex.Common;
using RalmeMex.Helpers;
using Xamarin.Forms;

namespace RalmeMex.Views
{
    public partial class UserPasswordSetPage : BaseContentPage
    {
        #region Constructors
        #region UserPasswordSetPage
        /// <summary>
        /// Page for setting a password. The current-password fields are shown only when a previous
        /// sign-in is stored.
        /// </summary>
        public UserPasswordSetPage()
        {
            InitializeComponent();
            this.UpdateNavigationBarVisibility(isBusy: false);
            //Enable Visibility of CurrentPassword Text and StackLayout if the user is not Using the App for the first time.
            if (DataProtectionService.GetLastSignedInUserSync() != null)
            {
                // Someone has signed in before, so ask for the current password.
                this.currentPwLbl.IsVisible = true;
                this.currentPwstack.IsVisible = true;
            }
        }
        #endregion
        #endregion
    }
}
