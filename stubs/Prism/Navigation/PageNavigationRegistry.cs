// Stands in for Prism's page registry and view model location: page names to page and view model types.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Navigation
{
    public static class PageNavigationRegistry
    {
        private static readonly Dictionary<string, (Type View, Type ViewModel)> _pages = new Dictionary<string, (Type View, Type ViewModel)>();

        public static void Register(string name, Type viewType, Type viewModelType)
        {
            lock (_pages)
            {
                _pages[name] = (viewType, viewModelType);
            }
        }

        public static (Type View, Type ViewModel) Get(string name)
        {
            lock (_pages)
            {
                if (!_pages.TryGetValue(name, out var entry))
                {
                    throw new InvalidOperationException($"No page is registered for navigation under the name '{name}'.");
                }
                return entry;
            }
        }

        public static string GetName(Type viewType)
        {
            lock (_pages)
            {
                return _pages.FirstOrDefault(p => p.Value.View == viewType).Key ?? viewType.Name;
            }
        }
    }
}
