// Stands in for Prism's INavigatedAwareAsync: awaited when its page is shown.
using System.Threading.Tasks;

namespace Prism.Navigation
{
    public interface INavigatedAwareAsync
    {
        Task OnNavigatedToAsync(INavigationParameters parameters);
    }
}
