// Stands in for Prism.DryIoc.Forms' PrismApplication: a PrismApplicationBase over a DryIoc container.
namespace Prism.DryIoc
{
    public abstract class PrismApplication : PrismApplicationBase
    {
        protected PrismApplication(IPlatformInitializer platformInitializer = null) : base(platformInitializer)
        {
        }

        protected override Ioc.IContainerRegistry CreateContainerExtension()
        {
            return new DryIocContainerExtension(new global::DryIoc.Container());
        }
    }
}
