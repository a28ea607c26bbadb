/*
 * Code-behind for a compiled XAML page that clears its search box and has its view model load
 * store users each time the page appears.
 */
using RalmeMex.Interfaces.ViewModels;
using Prism.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserHomePage
    {
        public UserHomePage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            txtSearch.Text = string.Empty;
            // The cast throws if BindingContext is not an IUserHomeViewModel, and because the
            // method is async void, callers cannot await or catch errors from the load.
            await ((IUserHomeViewModel)BindingContext).GetStoreUsers();
        }
    }
}
