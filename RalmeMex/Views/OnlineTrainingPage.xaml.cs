/*
 * Hosts a custom web view whose source and loading state come from the page's view model. Each
 * appearance binds the view's properties to that view model, then registers the page with it and
 * asks it to load the web view; each disappearance reloads the view and removes those bindings;
 * Dispose releases the references.
 */
using RalmeMex.Controls;
using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnlineTrainingPage : BaseContentPage
    {
        public OnlineTrainingPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // OnDisappearing clears the web view's bindings and context, so they are restored here
            // each time the page appears.
            if (customWebView != null)
            {
                customWebView.BindingContext = this.BindingContext;
                // Binding paths are plain strings, such as "Uritype", and must match the view
                // model's property names exactly, or that property simply gets no value.
                customWebView.SetBinding(CustomWebView.FileNameProperty, new Binding("FileName"));
                customWebView.SetBinding(CustomWebView.IsEmbeddedResourceProperty, new Binding("IsEmbeddedResource"));
                customWebView.SetBinding(CustomWebView.UriTypeProperty, new Binding("Uritype"));
                customWebView.SetBinding(CustomWebView.UriProperty, new Binding("Uri"));
                customWebView.SetBinding(CustomWebView.IsLoadingProperty, new Binding("IsWebViewLoading"));
            }

            // If the binding context does not implement this interface, the cast yields null and
            // neither view model call runs.
            IOnlineTrainingViewModel thisViewModel = this.BindingContext as IOnlineTrainingViewModel;

            if (thisViewModel != null)
            {
                thisViewModel.GetCurrentPageLaunched(this);
                // Loading runs after the bindings are set, so the values it assigns reach the web
                // view.
                thisViewModel.loadwebview();
            }
        }
        public override void Dispose()
        {
            if (customWebView != null)
            {
                customWebView.Reload();
                customWebView.BindingContext = null;
                // Because the field is cleared here, a second Dispose skips this block and only
                // calls the base.
                customWebView = null;
                this.BindingContext = null;
            }
            base.Dispose();
        }

        protected override void OnDisappearing()
        {
            if (customWebView != null)
            {
                customWebView.Reload();
                // All five bindings set in OnAppearing are removed here.
                customWebView.RemoveBinding(CustomWebView.FileNameProperty);
                customWebView.RemoveBinding(CustomWebView.IsEmbeddedResourceProperty);
                customWebView.RemoveBinding(CustomWebView.UriTypeProperty);
                customWebView.RemoveBinding(CustomWebView.UriProperty);
                customWebView.RemoveBinding(CustomWebView.IsLoadingProperty);
                customWebView.BindingContext = null;
            }

            base.OnDisappearing();
        }
    }
}
