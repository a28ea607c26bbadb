/*
 * Code-behind for a page without a back button that, each time it appears, hands its own binding
 * context to a held report control when one is set.
 */
using RalmeMex.Controls;
using Xamarin.Forms;

namespace RalmeMex.Views
{
    public partial class ReportsHomePage : BaseContentPage
    {
        private ReportControl control;

        public ReportsHomePage()
        {
            InitializeComponent();

            // Empties the back-button text shown on pages pushed on top of this one, then hides
            // this page's own back button.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (control != null)
            {
                control.BindingContext = BindingContext;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
