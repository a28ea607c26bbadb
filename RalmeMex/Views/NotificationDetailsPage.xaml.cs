/*
 * Each time the page appears, it hands the view model any notification stored in the application's
 * Properties under "LatestNotification", then clears that entry. Dispose strips the view model's
 * two commands and the binding context before base cleanup.
 */
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationDetailsPage : BaseContentPage
    {
        public NotificationDetailsPage() : base()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            var vm = (INotificationDetailsViewModel)BindingContext;
            if (vm != null)
            {
                // Clearing the entry after use means a later appearance reloads only if a new
                // notification was stored.
                if (Application.Current.Properties["LatestNotification"] != null)
                {
                    Notification latestNotification = Application.Current.Properties["LatestNotification"] as Notification;
                    vm.Reload(latestNotification);

                    //reset the config
                    Application.Current.Properties["LatestNotification"] = null;

                }
            }
        }

        public override void Dispose()
        {
            var v = (INotificationDetailsViewModel)BindingContext;
            if (v != null)
            {
                // This runs while BindingContext still reaches the view model, before it is
                // detached below.
                v.OkCommand = null;
                v.DeleteCommand = null;
            }
            this.BindingContext = null;
            base.Dispose();
        }
    }
}
