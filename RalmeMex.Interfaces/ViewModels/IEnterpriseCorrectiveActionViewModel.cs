/*
 * Declares a view model that loads its web view from navigation parameters.
 */
using Prism.Navigation;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IEnterpriseCorrectiveActionViewModel : IViewModelBase
    {
        void LoadWebview(INavigationParameters parameters);
    }
}
