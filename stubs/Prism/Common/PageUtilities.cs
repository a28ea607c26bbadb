// Stands in for Prism.Forms' PageUtilities: finds the page on screen.
using System.Linq;
using Xamarin.Forms;

namespace Prism.Common
{
    public static class PageUtilities
    {
        /// <summary>
        /// The top modal page (or the main page when none is shown), followed down through NavigationPages
        /// to the page they show.
        /// </summary>
        public static Page GetCurrentPage(Page mainPage)
        {
            return GetOnNavigatedToTargetFromChild(mainPage?.Navigation.ModalStack.LastOrDefault() ?? mainPage);
        }

        /// <summary>The page, followed down through NavigationPages to the page they show.</summary>
        public static Page GetOnNavigatedToTargetFromChild(Page page)
        {
            while (page is NavigationPage navigationPage && navigationPage.CurrentPage != null)
            {
                page = navigationPage.CurrentPage;
            }
            return page;
        }
    }
}
