using RalmeMex.ViewModels;
using System.Collections.Generic;
using Prism.Navigation;
using Xamarin.Forms;

namespace RalmeMex.Views
{
    public partial class EnterpriseCorrectiveActionPage : BaseContentPage
    {
        INavigationParameters parameters;

        /// <summary>
        /// Builds a page that shows one embedded report in a web view, with an offline notice laid
        /// over it in the same grid cell.
        /// </summary>
        public EnterpriseCorrectiveActionPage()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so it overrides the XAML
            // HasNavigationBar="True" and the bar stays hidden.
            NavigationPage.SetHasNavigationBar(this, false);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            EnterpriseCorrectiveActionViewModel viewModel = BindingContext as EnterpriseCorrectiveActionViewModel;
        }

        // The Android and IOS platforms call Dispose on the ContentPage when the
        // Page reaches memory threshold. Override base implementation to unbind objects
        // in order to avoid exceptions thrown by Controls/Layouts that are 
        // loaded back into the Page in the case Dispose is called.
        public override void Dispose()
        {
            for (int i = 0; i < EnterpriseCorrectiveAction.Children.Count; i++)
            {
                EnterpriseCorrectiveAction.Children[i].BindingContext = null;
                EnterpriseCorrectiveAction.Children.Remove(EnterpriseCorrectiveAction.Children[i]);
            }

            // Unbind the layout itself once its children are handled, before the page-level
            // binding and content are cleared.
            EnterpriseCorrectiveAction.BindingContext = null;
            EnterpriseCorrectiveAction = null;

            BindingContext = null;
            Content = null;
            base.Dispose();
        }
    }
}
