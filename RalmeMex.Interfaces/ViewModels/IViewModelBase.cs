using RalmeMex.Common;
using RalmeMex.Models;
using Prism.Commands;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// View Model base abstraction
    /// </summary>
    public interface IViewModelBase
    {
        /// <summary>
        /// Flag is activity is in progress.  Conrols loader state.
        /// </summary>
        bool IsActivityInProgress { get; set; }

        /// <summary>
        /// Gets or sets the navigation service.
        /// </summary>
        /// <value>The navigation service.</value>
        INavigationServiceExtension NavigationService { get; set; }

        /// <summary>
        /// Members shared by every page view model for loading state, session expiry and sync
        /// badges.
        /// </summary>
        DelegateCommand LogoutCommand { get; }

        /// <summary>
        /// Shown when the device has been offline longer than the allowed period.
        /// </summary>
        void DisplayOfflineMoreThanTwelveHourPopup();

        void LaunchSessionTimeoutPage();

        /// <summary>
        /// The flag marks a refresh that came through Azure AD.
        /// </summary>
        void LaunchRefreshTimeoutPage(bool isfromAADByRefresh = false);

        /// <summary>
        /// Runs the navigation for the B2C just-in-time sign-in case.
        /// </summary>
        Task HandleB2C_JITNAVIGATION();

        bool IsB2CLoginForBRASAFEN();

        void LaunchBeareTokenTimeoutPage();

        /// <summary>
        /// Recomputes checklists not yet synced; HandleBadgeCount then shows the count.
        /// </summary>
        void GetUnsyncedChecklists();

        void HandleBadgeCount();

        /// <summary>
        /// A null page means the current page is looked up instead of passed in.
        /// </summary>
        void GetCurrentPageLaunched(Page aPage = null);
    }
}
