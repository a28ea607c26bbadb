using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    /// <summary>
    /// Shown when the device time zone differs from the store's; the view model fills in both
    /// times when the page appears.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeZoneMismatchPage : ContentPage
    {
        public TimeZoneMismatchPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            (BindingContext as ITimeZoneMismatchViewModel)?.OnAppearingCommand?.Execute();
            base.OnAppearing();
        }
    }
}
