/*
 * Declares a manager sign-off view model that holds the detailed checklist and comments, with an
 * asynchronous load, a back step and a submit command.
 */
using RalmeMex.Models;
using Prism.Commands;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IManagerSignoffViewModel : IViewModelBase
    {
        Checklist ManagerSignoffChecklistWithDetails { get; set; }
        string Comments { get; set; }
        Task OnLoadInitializations();
        void GoBack();
        DelegateCommand SubmitReviewCommand { get; set; }
    }
}
