/*
 * Help screen with buttons that open the company's social media pages and website outside the app,
 * plus a button to return to company selection. Each DelegateCommand wraps an async helper. The
 * social links use Browser.OpenAsync in external mode, the website uses Launcher.OpenAsync, and
 * the back command navigates to the company selection page inside a new navigation page.
 */
using System;
using System.Threading.Tasks;
using Prism.Commands;
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Common;
using Xamarin.Essentials;


namespace RalmeMex.ViewModels
{
public class CompanySelectionHelpViewModel : BaseViewModel,ICompanySelectionHelpViewModel
    {
        public MobileApplicationEnum AppName
        {
            // Read from the platform settings on each access, with no change notification.
            get { return _platformSettings.MobileApplication; }
        }

        public DelegateCommand OnFacebookTapped
        {
            get;
            set;
        }
    
        public DelegateCommand OnInstagramTapped
        {
            get;
            set;
        }
     
        public DelegateCommand OnLinkedinTapped
        {
            get;
            set;
        }
     
        public DelegateCommand OnTwitterTapped
        {
            get;
            set;
        }
     
        public DelegateCommand OnYoutubeTapped
        {
            get;
            set;
        }
        public DelegateCommand OnBrateroLinkTapped
        {
            get;
            set;
        }
        public DelegateCommand GoBackToCompanySelection
        {
            get;
            set;
        }

        public CompanySelectionHelpViewModel(INavigationServiceExtension navigationServiceExtension):base()
        {
            NavigationService = navigationServiceExtension;
            OnFacebookTapped = new DelegateCommand(async () =>
            {
                await OpenFacebook();
            });
            OnInstagramTapped = new DelegateCommand(async () =>
            {
                await OpenInstagram();
            });
            OnLinkedinTapped = new DelegateCommand(async () =>
            {
                await OpenLinkedin();
            });
            OnTwitterTapped = new DelegateCommand(async () =>
            {
                await OpenTwitter();
            });
            OnYoutubeTapped = new DelegateCommand(async () =>
            {
                await OpenYoutube();
            });
            OnBrateroLinkTapped = new DelegateCommand(async () =>
            {
                await NavigateToBrateroLink();
            });
            GoBackToCompanySelection = new DelegateCommand(async () =>
            {
                await GoBack();
            });
        }

        private async Task GoBack()
        {
            // The absolute path starting with "/" makes Prism rebuild the navigation stack instead
            // of popping the current page.
            await NavigationService.NavigateAsync("/NavigationPage/CompanySelectionPage", false);
        }

        private async Task OpenTwitter()
        {
            // External mode gives the link to the system browser or app rather than an in-app
            // browser.
            await Browser.OpenAsync("https://twitter.com/ExampleCompany", BrowserLaunchMode.External);
        }

        private async Task OpenLinkedin()
        {
            await Browser.OpenAsync("https://www.linkedin.com/company/examplecompany",BrowserLaunchMode.External);
        }

        private async Task OpenInstagram()
        {
            await Browser.OpenAsync("https://www.instagram.com/examplecompany/", BrowserLaunchMode.External);
        }

        private async Task OpenFacebook()
        {
            await Browser.OpenAsync("https://www.facebook.com/examplecompany", BrowserLaunchMode.External);
        }

        private async Task OpenYoutube()
        {
            await Browser.OpenAsync("https://www.youtube.com/user/examplecompany", BrowserLaunchMode.External);
        }

        private async Task NavigateToBrateroLink()
        {
            // Launcher lets the operating system choose which app handles the link.
            await Launcher.OpenAsync("https://www.company.example");
        }
    }
}
