/*
 * Declares a view model with one parameterless web view load method.
 */
using RalmeMex.Models;
using Prism.Navigation;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IOnlineTrainingViewModel : IViewModelBase
    {
        void loadwebview();
    }
}
