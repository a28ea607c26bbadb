/*
 * Shows a web view page with no navigation bar and asks its view model to load content whenever
 * the page appears. On disposal it clears the bindings and content, then calls base disposal.
 */
using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;

namespace RalmeMex.Views
{
    public partial class WebViewPage : BaseContentPage
    {
        public WebViewPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Loading happens only when the binding context implements IWebViewModel, so a null or
            // other context leaves the page unloaded.
            if (BindingContext is IWebViewModel webViewModel)
                webViewModel.LoadWebview();
        }

        public override void Dispose()
        {
            for (int i = 0; i < rootWebStack.Children.Count; i++)
            {
                rootWebStack.Children[i].BindingContext = null;
                rootWebStack.Children.Remove(rootWebStack.Children[i]);
            }
            rootWebStack.BindingContext = null;

            rootWebStack = null;
            BindingContext = null;
            Content = null;
            base.Dispose();
        }
    }
}
