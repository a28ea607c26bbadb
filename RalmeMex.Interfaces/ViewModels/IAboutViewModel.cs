/*
 * About-page view model exposing a load-time initialization hook.
 */
namespace RalmeMex.Interfaces.ViewModels
{
    public interface IAboutViewModel:IViewModelBase
    {
        void OnLoadInitializations();
    }
}
