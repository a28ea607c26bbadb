/*
 * Declares a view model with a single asynchronous load step.
 */
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IMorePageViewModel
    {
        Task OnLoadInitialization();
    }
}
