/*
 * Holds what a web page view needs to show a URL, a title and optional report data, all passed in
 * through navigation parameters. OnNavigatingTo buffers the URL in Sourcedata and sets the title
 * and report flags straight away. LoadWebview later publishes that buffered URL to the bound
 * SourceUrl and sets the top toolbar flags, so it must run after OnNavigatingTo or nothing
 * changes. GetCurrentPageLaunched records the page that Destroy later strips of bindings and
 * children, so Destroy does nothing until a page has been recorded.
 */
using RalmeMex.Common;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.ViewModels;
using Prism.Common;
using Prism.Navigation;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace RalmeMex.ViewModels
{
    public class WebViewModel : BaseViewModel, IWebViewModel
    {
        /// <summary>
        /// The data
        /// </summary>
        private string Sourcedata = string.Empty;

        /// <summary>
        /// The _source URL
        /// </summary>
        private string _sourceUrl;

        /// <summary>
        /// The title
        /// </summary>
        private string _title;

        /// <summary>
        /// The use power bi java script
        /// </summary>
        private bool _UsePowerBiJavaScript;

        /// <summary>
        /// Set only by the first GetCurrentPageLaunched call and read by Destroy; later pages
        /// passed in are ignored.
        /// </summary>
        private Page currentpage;

        /// <summary>
        /// Starts true, so the back icon shows unless a binding or caller sets it false.
        /// </summary>
        private bool _BackIconVisible = true;
        /// <summary>
        /// The _power bi data
        /// </summary>
        private string _PowerBiData = string.Empty;

        public WebViewModel(INavigationServiceExtension navigationService)
        {
            NavigationService = navigationService;
            // The web page hides the inherited tab view from the moment the view model is created.
            ShowTabView = false;
        }

        /// <summary>
        /// Gets or sets the source URL.
        /// </summary>
        /// <value>
        /// The source URL.
        /// </value>
        public string SourceUrl
        {
            get { return _sourceUrl; }
            set { SetProperty(ref _sourceUrl, value); }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // Unlike the SetProperty-based properties, this setter raises a change
                // notification on every assignment, even when the value is the same.
                _title = value;
                RaisePropertyChanged("Title");
            }
        }
        public bool BackIconVisible
        {
            get
            {
                return _BackIconVisible;
            }
            set
            {
                _BackIconVisible = value;
                RaisePropertyChanged("BackIconVisible");

            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether [use power bi java script] is true, this will use custom JS for power bi report; else will use normal report js.
        /// </summary>
        /// <value>
        /// <c>true</c> if [use power bi java script] is true; otherwise, <c>false</c>.
        /// </value>
        public bool UsePowerBiJavaScript
        {
            get { return _UsePowerBiJavaScript; }
            set { SetProperty(ref _UsePowerBiJavaScript, value); }
        }

        public string PowerBiData
        {
            get { return _PowerBiData; }
            set { SetProperty(ref _PowerBiData, value); }
        }


        #region Overridden Methods

        /// <summary>
        /// Called when [navigating to].
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // Each key is optional and an absent key keeps the earlier value. Convert.ToString
            // turns a null value into an empty string, which LoadWebview treats as no URL.
            if (parameters.ContainsKey("SourceUrl"))
            {
                Sourcedata = Convert.ToString(parameters["SourceUrl"]);

            }
            if (parameters.ContainsKey("UsePowerBiJavaScript"))
            {
                // Convert.ToBoolean accepts a bool or a string such as "true" or "False", returns
                // false for null and throws on other text such as "yes".
                UsePowerBiJavaScript = Convert.ToBoolean(parameters["UsePowerBiJavaScript"]);
            }
            if (parameters.ContainsKey("PowerBiData"))
            {
                PowerBiData = Convert.ToString(parameters["PowerBiData"]);
            }

            if (parameters.ContainsKey("Title"))
            {
                // This title can be replaced, because LoadWebview sets Title again from the
                // visible page.
                Title = Convert.ToString(parameters["Title"]);
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("Navigated To -", "Web View");
            base.OnNavigatedTo(parameters);
        }
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        public void LoadWebview()
        {
            // With no buffered URL, the source, title and toolbar stay as they were.
            if (!string.IsNullOrEmpty(Sourcedata))
            {
                SourceUrl = Sourcedata;
                // Prism's PageUtilities walks down from the main page to the page currently on
                // screen, and that page's title becomes the view model title.
                var CurrentPage = PageUtilities.GetCurrentPage(Xamarin.Forms.Application.Current.MainPage);
                Title = CurrentPage.Title;
                // On the login page, only the toolbar is shown and the back icon setting is left
                // alone; on any other page, the back icon is hidden as well.
                if (CurrentPage.Title == AppConfig.Translate.GetValue("LOGIN_PAGE_TITLE"))
                {
                    IsTopCustomToolBarVisible = true;
                }
                else
                {
                    TopbarBackIconVisible = false;
                    IsTopCustomToolBarVisible = true;
                }
            }
        }

        public void GetCurrentPageLaunched(Page aPage)
        {
            if (currentpage == null)
            {
                currentpage = aPage;
            }
        }

        /// <summary>
        /// Destroy Method.
        /// </summary>
        public override void Destroy()
        {
            // Looks for controls by their XAML names "customWebView" and "rootWebStack"; each
            // block runs only when the name exists with the expected type.
            if (currentpage != null)
            {
                object resource = currentpage;
                if (resource != null)
                {
                    if (resource is ContentPage contentPage)
                    {
                        // Root Page UI Binding Removal
                        if (contentPage.FindByName("customWebView") is WebView customWebView)
                        {
                            customWebView.RemoveBinding(WebView.SourceProperty);
                            customWebView.RemoveBinding(VisualElement.StyleProperty);
                            customWebView.RemoveBinding(BindableObject.BindingContextProperty);
                            customWebView.RemoveBinding(WebView.CookiesProperty);
                            customWebView.RemoveBinding(VisualElement.BackgroundProperty);
                            customWebView.BindingContext = null;
                        }
                        if (contentPage.FindByName("rootWebStack") is StackLayout rootStack)
                        {
                            rootStack.RemoveBinding(BindableObject.BindingContextProperty);
                            rootStack.RemoveBinding(VisualElement.BackgroundProperty);
                            rootStack.RemoveBinding(VisualElement.StyleProperty);
                            // Counting down from the end keeps the index valid after each removal.
                            // With three children, it removes index 2, then 1, then 0.
                            for (int i = rootStack.Children.Count - 1; i >= 0; i--)
                            {
                                var bindingRoot = rootStack.Children[i];
                                bindingRoot.BindingContext = null;
                                rootStack.Children.Remove(rootStack.Children[i]);
                            }
                            rootStack.BindingContext = null;
                        }

                        // The page's own binding context binding is removed last, after its
                        // children have been detached.
                        contentPage.RemoveBinding(BindableObject.BindingContextProperty);
                    }
                }
            }
        }

        #endregion Overridden Methods
    }
}
