/*
 * Loads the page's compiled XAML layout, then hides the navigation bar that a hosting
 * NavigationPage would otherwise show.
 */
using RalmeMex.Controls;
using RalmeMex.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompanySelectionHelpPage: ContentPage
    {
        #region - Constructor -
        public CompanySelectionHelpPage()
        {
            InitializeComponent();

            // The setting only takes effect when this page is shown inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        #endregion
    }
}
