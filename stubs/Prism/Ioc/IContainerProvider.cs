// Stands in for Prism's IContainerProvider: resolves services from the application's container.
using System;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);
    }
}
