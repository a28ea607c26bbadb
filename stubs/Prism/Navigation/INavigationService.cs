// Stands in for Prism.Forms' INavigationService: navigation by page names registered for navigation.
using System.Threading.Tasks;

namespace Prism.Navigation
{
    public interface INavigationService
    {
        /// <summary>
        /// Navigates along the '/'-separated names. A leading '/' replaces the main page; otherwise the pages
        /// are pushed from the current one, modally when asked or when it is outside a NavigationPage.
        /// A NavigationPage segment takes the page after it as its root.
        /// </summary>
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        /// <summary>Pops the current page (modally when asked or when it is the root of its stack).</summary>
        Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        /// <summary>Pops the current NavigationPage down to its root page.</summary>
        Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters = null);

        /// <summary>The registered names of the pages on screen, e.g. "/NavigationPage/ManagerHomePage/ChecklistPage".</summary>
        string GetNavigationUriPath();
    }
}
