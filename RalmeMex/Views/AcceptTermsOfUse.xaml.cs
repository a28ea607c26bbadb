/*
 * While the page is shown, passes the URL of each navigation in the terms-of-use web view to the
 * binding context, if it implements IAcceptTermsOfUseViewModel, both when navigation starts and
 * when it finishes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RalmeMex.Interfaces.ViewModels;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcceptTermsOfUse : ContentPage
    {
        public AcceptTermsOfUse()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Handlers are attached on every appearance and removed in OnDisappearing, so they
            // never stack up across repeated appearances.
            customWebViewTerms.Navigating += CustomWebView_Navigating;
            customWebViewTerms.Navigated += CustomWebView_Navigated;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            customWebViewTerms.Navigating -= CustomWebView_Navigating;
            customWebViewTerms.Navigated -= CustomWebView_Navigated;
        }

        void CustomWebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // The cast yields null when the binding context is unset or of another type, and the
            // URL is then ignored.
            var baseModel = BindingContext as IAcceptTermsOfUseViewModel;
            if (baseModel != null)
            {
                baseModel.OnPageNavigating(e.Url);
            }
        }

        void CustomWebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            var baseModel = BindingContext as IAcceptTermsOfUseViewModel;
            if (baseModel != null)
            {
                baseModel.OnPageNavigated(e.Url);
            }
        }
    }
}
