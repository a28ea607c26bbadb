/*
 * Declares a single parameterless web view load method.
 */
using Prism.Navigation;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IWebViewModel
    {
        void LoadWebview();
    }
}
