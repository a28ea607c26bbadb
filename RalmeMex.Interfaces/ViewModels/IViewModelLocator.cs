/*
 * Declares a locator that registers view models and also extends IViewModelBase.
 */
using Xamarin.Forms;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IViewModelLocator : IViewModelBase
    {
        void RegisterViewModels();
    }
}
