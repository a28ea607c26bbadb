/*
 * Declares a navigation abstraction over Prism's parameter type: pages are named by string, most
 * operations return tasks to await, and only DestroyPage takes a Xamarin.Forms Page object.
 */
using Prism.Navigation;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RalmeMex.Common
{
    public interface INavigationServiceExtension
    {
        /// <summary>
        /// Optional-parameter defaults are taken from the type the call goes through, so calls made
        /// through this interface pass false unless the caller supplies a value, whatever default
        /// an implementation declares.
        /// </summary>
        Task NavigateAsync(string page, bool shouldAnimate = false);
       
        Task NavigateAsync(string page, INavigationParameters param, bool useModalNavigation = false);

        Task GoBackAsync();
        Task GoBackAsync(INavigationParameters param);

        Task GoBackToRootAsync();

        Task NavigateModalAsync(string page, INavigationParameters param);

        string GetNavigationUriPath();

        void DestroyPage(Page page);

        Task NavigateToMenuDetailPageAsync(string page, bool animated = false);

        Task NavigateToTabAsync(string page);

        Task NavigateAsyncTempAndOilPage(string page, INavigationParameters param, bool shouldAnimate = false);
        Task GoBackAsyncToCheckListPage();

        Task GoBackModalAsync(INavigationParameters param);
        Task GoBackModalAsync();
    }
}
