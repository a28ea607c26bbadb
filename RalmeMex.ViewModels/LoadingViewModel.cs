/*
 * Chooses the first screen after the loading screen. The SPARK application goes straight to the
 * web login page. Other applications read the stored login URL: if both that value and the brand's
 * login URL are present, they open either the native login page or the web login page. Otherwise
 * the stored login entries are cleared and the app goes to company selection. Each target is an
 * absolute "/NavigationPage/..." path, so Prism replaces the navigation stack instead of pushing
 * onto it.
 */
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class LoadingViewModel : BaseViewModel, ILoadingViewModel
    {
        public LoadingViewModel(INavigationServiceExtension navigationService)
        {
            NavigationService = navigationService;
        }

        /// <summary>
        /// Navigation To Login method
        /// </summary>
        public async Task NavigateToLoginAsync()
        {
            // The null-conditional comparison makes a missing platform settings object fall
            // through to the stored-login branch. The AppName getter below has no such guard.
            if (_platformSettings?.MobileApplication == MobileApplicationEnum.SPARK)
            {
                NavigationParameters navParam = new NavigationParameters() { { "LoginURL", "SPARK" } };                
                await NavigationService.NavigateAsync("/NavigationPage/LoginWebViewPage", navParam, false);
            }
            else
            {
                // When the app was opened through a deep link, it waits 800 ms before reading
                // secure storage.
                if (Settings.IsDeeplinking)
                   await Task.Delay(800);
                // The stored value is read by blocking on the asynchronous call, so this step
                // completes before any branching.
                string loginUrl =SecureStorage.GetAsync("LoginURL").Result;
                if (!string.IsNullOrEmpty(Settings.BrandSelectedLoginUrl) && !string.IsNullOrEmpty(loginUrl))
                {
                    NavigationParameters navParam = new NavigationParameters() { { "LoginURL", loginUrl },
                    { "LoginURL", "MSAL" } };
                    // Only the exact values "OktaCustomPage" and "MSAL" go to the native login
                    // page; any other non-empty value opens the web view.
                    if (loginUrl == "OktaCustomPage" || loginUrl == "MSAL")
                    {
                        await NavigationService.NavigateAsync("/NavigationPage/LoginPage", navParam, false);
                    }
                    else
                    {
                        await NavigationService.NavigateAsync("/NavigationPage/LoginWebViewPage", navParam, false);
                    }
                }
                else
                {
                    // Both stored entries are removed so that company selection starts with no
                    // leftover login URL or policy name.
                    SecureStorage.Remove("LoginURL");
                    SecureStorage.Remove("PolicyName");

                    await NavigationService.NavigateAsync("/NavigationPage/CompanySelectionPage", false);
                }
                              
            }
        }

        public MobileApplicationEnum AppName
        {
            get
            {
                return _platformSettings.MobileApplication;
               
            }
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("Navigated To -", "Loading Screen");
            base.OnNavigatedTo(parameters);
        }
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

    }
}
