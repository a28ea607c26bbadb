// Stands in for Prism.Forms' PrismApplicationBase: builds the container, runs the registrations and
// the first navigation when the application is constructed.
using Prism.Ioc;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace Prism
{
    public abstract class PrismApplicationBase : Application
    {
        private readonly IPlatformInitializer _platformInitializer;
        private IContainerRegistry _containerRegistry;

        protected PrismApplicationBase(IPlatformInitializer platformInitializer)
        {
            _platformInitializer = platformInitializer;
            Initialize();
        }

        public static new PrismApplicationBase Current => Application.Current as PrismApplicationBase;

        public IContainerProvider Container { get; private set; }

        protected INavigationService NavigationService { get; set; }

        protected abstract IContainerRegistry CreateContainerExtension();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();

        private void Initialize()
        {
            _containerRegistry = CreateContainerExtension();
            Container = (IContainerProvider)_containerRegistry;
            var container = _containerRegistry.GetContainer();
            // Only the container provider, navigation and page dialog services are registered here
            // before the platform and app registrations; Prism.Forms also registers others, such
            // as its event aggregator and module manager.
            container.UseInstance(typeof(IContainerProvider), Container);
            container.Register(typeof(INavigationService), typeof(PageNavigationService));
            container.Register(typeof(IPageDialogService), typeof(PageDialogService));
            _platformInitializer?.RegisterTypes(_containerRegistry);
            RegisterTypes(_containerRegistry);
            NavigationService = (INavigationService)Container.Resolve(typeof(INavigationService));
            OnInitialized();
        }
    }
}
