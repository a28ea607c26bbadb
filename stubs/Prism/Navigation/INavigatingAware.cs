// Stands in for Prism's INavigatingAware: told before its page is pushed.
namespace Prism.Navigation
{
    public interface INavigatingAware
    {
        void OnNavigatingTo(INavigationParameters parameters);
    }
}
