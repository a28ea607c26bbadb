// Stands in for DryIoc's generic registration and resolution helpers.
namespace DryIoc
{
    public static class Registrator
    {
        public static void Register<TService, TImplementation>(this IContainer container, Reuse reuse = null, Setup setup = null)
            where TImplementation : TService
        {
            container.Register(typeof(TService), typeof(TImplementation), reuse, setup);
        }

        public static void UseInstance<TService>(this IContainer container, TService instance)
        {
            container.UseInstance(typeof(TService), instance);
        }

        public static TService Resolve<TService>(this IContainer container)
        {
            return (TService)container.Resolve(typeof(TService));
        }

        public static bool IsRegistered<TService>(this IContainer container)
        {
            return container.IsRegistered(typeof(TService));
        }

        public static void Unregister<TService>(this IContainer container)
        {
            container.Unregister(typeof(TService));
        }
    }
}
