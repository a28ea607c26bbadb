// Stands in for Prism.DryIoc's container extension: Prism's registry and provider over a DryIoc container.
using System;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.DryIoc
{
    internal class DryIocContainerExtension : IContainerRegistry, IContainerProvider
    {
        private readonly global::DryIoc.IContainer _container;

        public DryIocContainerExtension(global::DryIoc.IContainer container)
        {
            _container = container;
        }

        public global::DryIoc.IContainer GetContainer()
        {
            return _container;
        }

        public object Resolve(Type type)
        {
            return _container.Resolve(type);
        }

        /// <summary>
        /// Prism also registers the page type with the container, but this stub only records the
        /// name in PageNavigationRegistry.
        /// </summary>
        public void RegisterForNavigation<TView>(string name = null) where TView : Page
        {
            PageNavigationRegistry.Register(name ?? typeof(TView).Name, typeof(TView), null);
        }

        public void RegisterForNavigation<TView, TViewModel>(string name = null) where TView : Page where TViewModel : class
        {
            PageNavigationRegistry.Register(name ?? typeof(TView).Name, typeof(TView), typeof(TViewModel));
        }
    }
}
