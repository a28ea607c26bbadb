/*
 * Code-behind for a password-change page that enables saving only when the entered passwords
 * satisfy the rules. The three TextChanged handlers each rerun SetComplianceStatus. It has the
 * bound view model validate the new password and checks both new entries against ValidatePassword
 * and against each other. It hands the repeated password to the view model only when it passes.
 * The old password is required only while its entry and every ancestor are visible.
 */
using RalmeMex.Common.Helpers;
using RalmeMex.Controls;
using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserPasswordSetPage : BaseContentPage
    {
        public UserPasswordSetPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            btnSave.IsEnabled = false;
            rePassEntry.Text = passEntry.Text = string.Empty;
            base.OnAppearing();
        }

        void switchShowPassword_Toggled(object sender, ToggledEventArgs e)
        {
            // The switch means "show text", so masking is its inverse, applied to all three
            // entries.
            oldPassEntry.IsPassword = (passEntry.IsPassword = rePassEntry.IsPassword = !e.Value);
        }

        void SetComplianceStatus()
        {
            IUserPasswordSetViewModel vm = (IUserPasswordSetViewModel)BindingContext;
            string userName = vm?.Login;

            vm?.ValidatePassword(userName, passEntry.Text);

            bool isPassEntryMeetRequirement = ValidatePassword.IsPasswordMetRequirement(userName, passEntry.Text);
            bool isRePassEntryMeetRequirement = ValidatePassword.IsPasswordMetRequirement(userName, rePassEntry.Text);
            bool isPassEntryEqualRePassEntry = passEntry.Text == rePassEntry.Text;

            // Since the entries must be equal, checking the repeated entry's rules is enough here.
            bool newPassMatchRequirement = isRePassEntryMeetRequirement && isPassEntryEqualRePassEntry;
            bool oldPassHasValue = !string.IsNullOrEmpty(oldPassEntry.Text);

            if (vm != null)
            {
                // The view model keeps an empty string until the repeated password passes and
                // matches.
                vm.NewPassword = newPassMatchRequirement ? rePassEntry.Text : string.Empty;
            }

            if (IsShown(oldPassEntry))
            {
                btnSave.IsEnabled = oldPassHasValue && isPassEntryMeetRequirement && isRePassEntryMeetRequirement && isPassEntryEqualRePassEntry;
            }
            else
            {
                btnSave.IsEnabled = isPassEntryMeetRequirement && isRePassEntryMeetRequirement && isPassEntryEqualRePassEntry;
            }
        }

        /// <summary>
        /// Walks up the parent chain, so an entry inside a hidden layout counts as not shown even
        /// if its own IsVisible is true.
        /// </summary>
        static bool IsShown(Element element)
        {
            for (Element current = element; current != null; current = current.Parent)
            {
                if (current is VisualElement visual && !visual.IsVisible)
                    return false;
            }
            return true;
        }

        void passEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            SetComplianceStatus();
        }

        void rePassEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            SetComplianceStatus();
        }

        void oldPassEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            SetComplianceStatus();
        }

        public override void Dispose()
        {
            // Clears the binding context before base disposal so the page drops its view model
            // reference.
            BindingContext = null;
            base.Dispose();
        }

    }
}
