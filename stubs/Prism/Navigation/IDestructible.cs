// Stands in for Prism's IDestructible: told when its page leaves the navigation stack for good.
namespace Prism.Navigation
{
    public interface IDestructible
    {
        void Destroy();
    }
}
