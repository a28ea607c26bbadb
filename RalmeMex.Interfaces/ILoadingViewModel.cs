/*
 * Loading view model that names its mobile application and navigates to login asynchronously.
 */
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Interfaces.ViewModels;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces
{
    public interface ILoadingViewModel : IViewModelBase
    {
        MobileApplicationEnum AppName { get; }
        Task NavigateToLoginAsync();
    }
}
