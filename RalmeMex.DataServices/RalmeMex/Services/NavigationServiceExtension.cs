/*
 * Each method forwards to the injected Prism service and fixes the modal and animation flags per
 * call: a null modal flag leaves the choice to Prism, true pushes modally and false does not.
 * Several methods differ only in these flags, and GoBackAsyncToCheckListPage goes back exactly as
 * GoBackAsync does.
 */
using System.Threading.Tasks;
using RalmeMex.Common;
using Prism.Navigation;
using Xamarin.Forms;

namespace RalmeMex.Services
{
    /// <summary>
    /// The app's navigation calls, passed on to Prism's navigation service.
    /// </summary>
    public class NavigationServiceExtension : INavigationServiceExtension
    {
        private readonly INavigationService _navigationService;

        public NavigationServiceExtension(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public Task NavigateAsync(string page, bool shouldAnimate = false)
        {
            // Animation is off unless asked for.
            return _navigationService.NavigateAsync(page, null, null, shouldAnimate);
        }

        public Task NavigateAsync(string page, INavigationParameters param, bool ModalNavigation = false)
        {
            // Always animated; by default the modal flag is false, not left to Prism.
            return _navigationService.NavigateAsync(page, param, ModalNavigation, true);
        }

        public Task GoBackAsync()
        {
            return _navigationService.GoBackAsync();
        }

        public Task GoBackAsync(INavigationParameters param)
        {
            return _navigationService.GoBackAsync(param);
        }

        public Task GoBackToRootAsync()
        {
            return _navigationService.GoBackToRootAsync();
        }

        public Task NavigateModalAsync(string page, INavigationParameters param)
        {
            // Modal and animated, matching the modal flags GoBackModalAsync passes.
            return _navigationService.NavigateAsync(page, param, true, true);
        }

        public string GetNavigationUriPath()
        {
            return _navigationService.GetNavigationUriPath();
        }

        /// <summary>
        /// Lets the page's view model (and the page) release what they hold. The page lets go of
        /// its view model first, so a view model whose Destroy destroys its own page ends there.
        /// </summary>
        public void DestroyPage(Page page)
        {
            // A null page is ignored.
            if (page == null)
            {
                return;
            }
            // The view model is read before BindingContext is cleared, because the page no longer
            // reaches it afterwards.
            var viewModel = page.BindingContext;
            page.BindingContext = null;
            (viewModel as IDestructible)?.Destroy();
            (page as IDestructible)?.Destroy();
        }

        public Task NavigateToMenuDetailPageAsync(string page, bool shouldAnimate = false)
        {
            // Explicitly non-modal, so the page is never pushed modally.
            return _navigationService.NavigateAsync(page, null, false, shouldAnimate);
        }

        public Task NavigateToTabAsync(string page)
        {
            // Uses Prism's defaults for parameters, modal choice and animation.
            return _navigationService.NavigateAsync(page);
        }

        public Task NavigateAsyncTempAndOilPage(string page, INavigationParameters param, bool shouldAnimate = false)
        {
            return _navigationService.NavigateAsync(page, param, null, shouldAnimate);
        }

        public Task GoBackAsyncToCheckListPage()
        {
            return _navigationService.GoBackAsync();
        }

        public Task GoBackModalAsync(INavigationParameters param)
        {
            // Modal back navigation, animated, carrying the parameters to the page below.
            return _navigationService.GoBackAsync(param, true, true);
        }

        public Task GoBackModalAsync()
        {
            return _navigationService.GoBackAsync(null, true, true);
        }
    }
}
