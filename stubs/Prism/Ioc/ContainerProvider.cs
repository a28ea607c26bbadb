// Stands in for Prism.Forms' ContainerProvider<T>: a XAML markup extension that resolves T from the
// application's container.
using System;
using Xamarin.Forms.Xaml;

namespace Prism.Ioc
{
    public class ContainerProvider<T> : IMarkupExtension
    {
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return PrismApplicationBase.Current.Container.Resolve(typeof(T));
        }
    }
}
