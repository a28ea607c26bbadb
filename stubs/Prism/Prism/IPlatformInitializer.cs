// Stands in for Prism's IPlatformInitializer: lets the platform head register its own services.
using Prism.Ioc;

namespace Prism
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }
}
