// Stands in for Prism's IContainerRegistry (with Prism.DryIoc's GetContainer and Prism.Forms'
// RegisterForNavigation): registrations made at start.
using Xamarin.Forms;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        /// <summary>The DryIoc container under the registry.</summary>
        global::DryIoc.IContainer GetContainer();

        /// <summary>Registers the page for navigation under the name (its type name if none).</summary>
        void RegisterForNavigation<TView>(string name = null) where TView : Page;

        /// <summary>
        /// Registers the page for navigation under the name; navigation resolves TViewModel from the container
        /// and makes it the page's binding context.
        /// </summary>
        void RegisterForNavigation<TView, TViewModel>(string name = null) where TView : Page where TViewModel : class;
    }
}
