/*
 * Xamarin.Forms page that, each time it appears, hands itself to its view model through the
 * interface before the base page's own appearing logic runs.
 */
using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DailyPendingChecklistsPage : BaseContentPage
    {
        public DailyPendingChecklistsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null BindingContext skips the call, but a context that does not implement the
        /// interface makes the cast throw InvalidCastException.
        /// </summary>
        protected override void OnAppearing()
        {
            ((IDailyPendingChecklistsViewModel)BindingContext)?.GetCurrentPageLaunched(this);

            base.OnAppearing();
        }

        /// <summary>
        /// Only forwards to the base page.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
