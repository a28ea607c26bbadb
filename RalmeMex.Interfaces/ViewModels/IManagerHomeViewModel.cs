/*
 * Declares the manager home view model with an asynchronous load taking a boolean argument, a
 * settable IsInitialized flag, and read-only ChecklistsHomeProperties. It also exposes commands
 * for item taps, appearing, disappearing and setting the current tab.
 */
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.Model;
using Prism.Commands;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IManagerHomeViewModel : IViewModelBase
    {
        bool IsInitialized { get; set; }
        Task OnLoadInitialization(bool isLoadReq);
        IChecklistsHomeProperties ChecklistsHomeProperties { get; }
        DelegateCommand<ChecklistHeaderModel> ItemTappedCommand { get; }
        DelegateCommand OnAppearingCommand { get; set; }
        DelegateCommand OnDisappearingCommand { get; set; }
        DelegateCommand<object> SetCurrentTabIndexCommand { get; set; }
    }
}
