/*
 * Page that, on appearing, hands itself to the ILoadingViewModel set as its BindingContext, raises
 * the activity flag and awaits navigation to login; on disappearing it clears the flag.
 */
using Bratero.CustomerAuditApplication;
using RalmeMex.Interfaces;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPage : ContentPage
    {
        public LoadingPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Being async void, exceptions cannot reach the caller, so the catch below is where they
        /// end.
        /// </summary>
        protected override async void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                var context = BindingContext as ILoadingViewModel;
                context?.GetCurrentPageLaunched(this);
                context.IsActivityInProgress = true;
                await context.NavigateToLoginAsync();
            }
            catch (Exception ex)
            {
                // Failures are reported under the page's full type name, not rethrown.
                ex.CrashTrace(this.GetType().FullName, "LoadingOnAppearing");
                ex.Log(this.GetType().FullName);
            }
        }

        protected override void OnDisappearing()
        {
            var context = BindingContext as ILoadingViewModel;
            // A missing or other BindingContext is skipped.
            if (context != null)
            {
                context.IsActivityInProgress = false;
            }
            base.OnDisappearing();
        }
    }
}
