namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Terms of use shown in a web view.
    /// </summary>
    public interface IAcceptTermsOfUseViewModel : IViewModelBase
    {
        /// <summary>
        /// Sets up the page when it loads.
        /// </summary>
        void OnLoadInitializations();

        /// <summary>
        /// When a page is being navigated to.
        /// </summary>
        /// <param name="url">The URL being navigated to.</param>
        void OnPageNavigating(string url);

        /// <summary>
        /// When a page has finished loading.
        /// </summary>
        /// <param name="url">The URL that was loaded.</param>
        void OnPageNavigated(string url);
    }
}
