/*
 * A reusable page shell: derived pages place their view in BaseContent, which sits in a
 * placeholder inside a root grid that also shows the title, notification options and
 * online/offline icons. The constructor shrinks the title on small devices, hides the navigation
 * bar and gives tablets a taller third grid row. Each appearance rebinds notifications, copies
 * Title, re-subscribes to connectivity changes and refreshes the icons, while disappearing
 * unsubscribes. Dispose detaches binding contexts and drops references to the named elements.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.ViewModels;
using Prism.Ioc;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseContentPage : IPageLifetime
    {
        /// <summary>
        /// Taken from BindingContext on first appearance and kept afterwards, so later
        /// BindingContext changes do not replace it; used for the offline popup.
        /// </summary>
        IViewModelBase _viewModel;

        public BaseContentPage()
        {
            InitializeComponent();


            if (App.IsASmallDevice())
                PageTitle.FontSize = 20;


            NavigationPage.SetHasNavigationBar(this, false);

            ApplyNavigationControl();
        }

        /// <summary>
        /// Adds Tablet Specific Layout to the Base Page Based on Device Type 
        /// </summary>
        private void ApplyNavigationControl()
        {
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // Index 2 is the third row of RootGrid, so the XAML grid must define at least
                // three rows.
                RootGrid.RowDefinitions[2].Height = 93;
            }

        }

        public View BaseContent
        {
            get { return ContentPlaceHolder.Content; }
            set { ContentPlaceHolder.Content = value; }
        }
        protected override void OnAppearing()
        {
            try
            {
                INotificationsViewModel notifications = Settings.Container?.Resolve<INotificationsViewModel>();
                if (notifications != null)
                {
                    OptionsStack.BindingContext = notifications;
                    NotificationDot.BindingContext = notifications;
                }
                Settings.IsChecklistPickerOpened = false;
                _viewModel = _viewModel ?? BindingContext as IViewModelBase;
                // A WebView as content collapses the third row to 0, overriding the tablet height
                // of 93 set in the constructor.
                if (BaseContent is WebView)
                {
                    RootGrid.RowDefinitions[2].Height = 0;
                }
                PageTitle.Text = this.Title;
                // Removing before adding keeps exactly one handler, since OnAppearing runs again
                // every time the page reappears.
                AppConfig.ConnectivityChanged -= SetNetworkConnectivityIndicator;
                AppConfig.ConnectivityChanged += SetNetworkConnectivityIndicator;
                // Passing true means this initial refresh never shows the twelve-hour popup; only
                // later connectivity events can.
                this.UpdateConnetvityIndicator(true);
                // Reads from the root page of the main NavigationPage, not from this page; if
                // MainPage is not a NavigationPage or its root is not a BaseContentPage, the
                // update is skipped.
                INotificationsViewModel notificationsViewModel = (((Prism.PrismApplicationBase.Current.MainPage as NavigationPage)?.RootPage as BaseContentPage)?.OptionsStack.BindingContext as INotificationsViewModel);
                BaseViewModel baseViewModel = (((Prism.PrismApplicationBase.Current.MainPage as NavigationPage)?.RootPage as BaseContentPage)?.BindingContext as BaseViewModel);
                if (notificationsViewModel != null && baseViewModel != null)
                    notificationsViewModel.UpdateNavigationService(baseViewModel?.NavigationService);
                base.OnAppearing();
            }
            catch(Exception e)
            {
                // Any failure is logged, and base.OnAppearing is then not reached.
                e.Log();
            }
        }

        private void SetNetworkConnectivityIndicator(object sender, System.EventArgs e) => UpdateConnetvityIndicator();

        private async void UpdateConnetvityIndicator(bool isFirstCall = false)
        {

            // Icon changes run on the main thread whichever thread raises the connectivity event.
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // Online needs both conditions: connected with manual mode Offline still shows
                    // the offline icon.
                    onlineIcon.IsVisible = AppConfig.AppConnectivityState == NetworkStates.Connected && AppConfig.ManualNetworkModes == NetworkModes.Online;
                    offlineIcon.IsVisible = !onlineIcon.IsVisible;
                    if (onlineIcon.IsVisible && AppConfig.WasAppOfflineMoreThanTweleveHours && !isFirstCall)
                    {
                        // Shown only when returning online after a long offline period and not on
                        // the first refresh.
                        _viewModel.DisplayOfflineMoreThanTwelveHourPopup();
                    }
                }
                catch(Exception exception)
                {
                    exception.CrashTrace("BaseContentPagen", "UpdateConnetvityIndicator");
                }
            });


        }

        protected override void OnDisappearing()
        {
            // Pairs with the subscription in OnAppearing so a hidden page stops receiving
            // connectivity events.
            AppConfig.ConnectivityChanged -= SetNetworkConnectivityIndicator;
            base.OnDisappearing();
        }
        #region IPageLifetime

        public void CleanupPage()
        {
        }

        /// <summary>
        /// Each element is null-checked, so a second call does nothing harmful; page Content is
        /// cleared before the page BindingContext.
        /// </summary>
        public virtual void Dispose()
        {
            if (RootGrid != null)
            {
                RootGrid.BindingContext = null;
                RootGrid = null;
            }
            if (TopCustomToolBar != null)
            {
                TopCustomToolBar.BindingContext = null;
                TopCustomToolBar = null;
            }
            if (TopBar != null)
            {
                TopBar.BindingContext = null;
                TopBar = null;
            }
            if (OptionsStack != null)
            {
                OptionsStack.BindingContext = null;
                OptionsStack = null;
            }
            if (Content != null)
            {
                Content?.Resources?.Clear();
                Content = null;
            }
            BindingContext = null;
            if (ContentPlaceHolder != null)
            {
                // Only direct children of the placeholder have their binding contexts cleared.
                for (int i = 0; i < ContentPlaceHolder.Children.Count; i++)
                {
                    ContentPlaceHolder.Children[i].BindingContext = null;
                }
                ContentPlaceHolder.BindingContext = null;
                ContentPlaceHolder = null;
            }
        }

        /// <summary>
        /// The setter only replaces the MainGrid reference; it does not change the visual tree.
        /// </summary>
        public Grid BaseGrid
        {
            get => MainGrid;
            set
            {
                MainGrid = value;
            }
        }

        #endregion

    }
}
