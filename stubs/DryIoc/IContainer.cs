// Stands in for DryIoc's IContainer: registers services and builds them on request.
using System;

namespace DryIoc
{
    public interface IContainer
    {
        void Register(Type serviceType, Type implementationType, Reuse reuse = null, Setup setup = null);

        void UseInstance(Type serviceType, object instance);

        object Resolve(Type serviceType);

        bool IsRegistered(Type serviceType);

        void Unregister(Type serviceType);
    }
}
