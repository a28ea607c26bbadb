// Stands in for Prism.Forms' PageNavigationService: creates the registered pages, sets their view models
// from the container, pushes or pops them and calls the navigation hooks of pages and view models.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Common;
using Prism.Ioc;
using Xamarin.Forms;

namespace Prism.Navigation
{
    internal class PageNavigationService : INavigationService
    {
        private readonly IContainerProvider _container;

        /// <summary>True while this service pops pages itself, so the system back handler stays out.</summary>
        private static bool _poppingItself;

        public PageNavigationService(IContainerProvider container)
        {
            _container = container;
        }

        /// <summary>
        /// Unlike Prism, no page or view model is asked through IConfirmNavigation or
        /// IConfirmNavigationAsync whether it may be left, here or when going back.
        /// </summary>
        public async Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            try
            {
                // Prism adds the navigation mode, new or back, to the parameters, but this stub
                // passes the caller's parameters on with nothing added.
                parameters = parameters ?? new NavigationParameters();
                var application = Application.Current;
                var oldMainPage = application.MainPage;
                var fromPage = PageUtilities.GetCurrentPage(oldMainPage);
                var absolute = name.StartsWith("/") || oldMainPage == null;
                var oldPages = absolute && oldMainPage != null ? AllPages(oldMainPage) : new List<Page>();
                var pages = new List<Page>();
                var current = absolute ? null : fromPage;
                foreach (var segment in name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var page = CreatePage(segment);
                    foreach (var target in Targets(page).OfType<INavigatingAware>())
                    {
                        target.OnNavigatingTo(parameters);
                    }
                    if (current == null)
                    {
                        while (oldMainPage != null && oldMainPage.Navigation.ModalStack.Count > 0)
                        {
                            await oldMainPage.Navigation.PopModalAsync(false);
                        }
                        application.MainPage = page;
                    }
                    else if (current is NavigationPage navigationPage && navigationPage.CurrentPage == null)
                    {
                        await navigationPage.PushAsync(page, false);
                    }
                    else if (page is NavigationPage || (useModalNavigation ?? !(current.Parent is NavigationPage)))
                    {
                        await current.Navigation.PushModalAsync(page, animated);
                    }
                    else if (current.Parent is NavigationPage)
                    {
                        await current.Navigation.PushAsync(page, animated);
                    }
                    else
                    {
                        throw new InvalidOperationException("PushAsync is not supported outside a NavigationPage; use modal navigation.");
                    }
                    pages.Add(page);
                    current = page;
                }
                if (fromPage != null)
                {
                    NavigatedFrom(fromPage, parameters);
                }
                oldPages.ForEach(Destroy);
                foreach (var page in pages)
                {
                    await NavigatedTo(page, parameters);
                }
                return new NavigationResult(null);
            }
            catch (Exception ex)
            {
                // The failure goes back in the result, as Prism's does; the log shows it too.
                Console.Error.WriteLine($"[prism] navigation to {name} failed: {ex}");
                return new NavigationResult(ex);
            }
        }

        public async Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            try
            {
                parameters = parameters ?? new NavigationParameters();
                var mainPage = Application.Current.MainPage;
                var page = PageUtilities.GetCurrentPage(mainPage);
                var navigationPage = page?.Parent as NavigationPage;
                List<Page> removed;
                Page previous;
                if (useModalNavigation ?? !(navigationPage != null && navigationPage.Navigation.NavigationStack.Count > 1))
                {
                    if (mainPage.Navigation.ModalStack.Count == 0)
                    {
                        throw new InvalidOperationException("There is no page to go back to.");
                    }
                    removed = StackOf(mainPage.Navigation.ModalStack.Last());
                    previous = PageUtilities.GetOnNavigatedToTargetFromChild(mainPage.Navigation.ModalStack.Reverse().Skip(1).FirstOrDefault() ?? mainPage);
                    _poppingItself = true;
                    await mainPage.Navigation.PopModalAsync(animated);
                }
                else
                {
                    removed = new List<Page> { page };
                    previous = navigationPage.Navigation.NavigationStack.Reverse().Skip(1).First();
                    _poppingItself = true;
                    await navigationPage.PopAsync(animated);
                }
                _poppingItself = false;
                // As Prism 7 does on going back, the page beneath, found before the pop (not a page pushed
                // while the pop ran), is the one shown again and hears OnNavigatingTo with the parameters.
                foreach (var target in Targets(previous).OfType<INavigatingAware>())
                {
                    target.OnNavigatingTo(parameters);
                }
                NavigatedFrom(page, parameters);
                await NavigatedTo(previous, parameters);
                removed.ForEach(Destroy);
                return new NavigationResult(null);
            }
            catch (Exception ex)
            {
                _poppingItself = false;
                return new NavigationResult(ex);
            }
        }

        public async Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters = null)
        {
            try
            {
                parameters = parameters ?? new NavigationParameters();
                var page = PageUtilities.GetCurrentPage(Application.Current.MainPage);
                if (!(page?.Parent is NavigationPage navigationPage))
                {
                    throw new InvalidOperationException("The current page is not in a NavigationPage.");
                }
                var removed = navigationPage.Navigation.NavigationStack.Skip(1).ToList();
                _poppingItself = true;
                await navigationPage.PopToRootAsync(false);
                _poppingItself = false;
                NavigatedFrom(page, parameters);
                await NavigatedTo(navigationPage.RootPage, parameters);
                removed.ForEach(Destroy);
                return new NavigationResult(null);
            }
            catch (Exception ex)
            {
                _poppingItself = false;
                return new NavigationResult(ex);
            }
        }

        public string GetNavigationUriPath()
        {
            var mainPage = Application.Current.MainPage;
            if (mainPage == null)
            {
                return "/";
            }
            var pages = AllPages(mainPage);
            return "/" + string.Join("/", pages.Select(p => PageNavigationRegistry.GetName(p.GetType())));
        }

        private Page CreatePage(string segment)
        {
            var (viewType, viewModelType) = PageNavigationRegistry.Get(segment);
            var page = (Page)_container.Resolve(viewType);
            if (viewModelType != null)
            {
                page.BindingContext = _container.Resolve(viewModelType);
            }
            if (page is NavigationPage navigationPage)
            {
                navigationPage.Popped += OnSystemBack;
            }
            return page;
        }

        /// <summary>The main page and the pages its NavigationPage holds, then each modal page with its own.</summary>
        private static List<Page> AllPages(Page mainPage)
        {
            return new[] { mainPage }.Concat(mainPage.Navigation.ModalStack).SelectMany(StackOf).ToList();
        }

        /// <summary>The page, then the pages it holds when it is a NavigationPage.</summary>
        private static List<Page> StackOf(Page page)
        {
            var pages = new List<Page> { page };
            if (page is NavigationPage navigationPage)
            {
                pages.AddRange(navigationPage.Navigation.NavigationStack);
            }
            return pages;
        }

        /// <summary>
        /// A page popped by the device's back button, not by this service: the hooks run as for
        /// GoBackAsync.
        /// </summary>
        private static async void OnSystemBack(object sender, NavigationEventArgs e)
        {
            if (_poppingItself)
            {
                return;
            }
            var parameters = new NavigationParameters();
            NavigatedFrom(e.Page, parameters);
            await NavigatedTo(((NavigationPage)sender).CurrentPage, parameters);
            Destroy(e.Page);
        }

        private static IEnumerable<object> Targets(Page page)
        {
            yield return page;
            if (page.BindingContext != null && !ReferenceEquals(page.BindingContext, page))
            {
                yield return page.BindingContext;
            }
        }

        private static void NavigatedFrom(Page page, INavigationParameters parameters)
        {
            foreach (var target in Targets(page).OfType<INavigatedAware>())
            {
                target.OnNavigatedFrom(parameters);
            }
        }

        private static async Task NavigatedTo(Page page, INavigationParameters parameters)
        {
            foreach (var target in Targets(page).ToList())
            {
                (target as INavigatedAware)?.OnNavigatedTo(parameters);
                if (target is INavigatedAwareAsync asyncTarget)
                {
                    // A view model that has nothing to wait for may hand back no task at all.
                    var navigatedTo = asyncTarget.OnNavigatedToAsync(parameters);
                    if (navigatedTo != null)
                    {
                        await navigatedTo;
                    }
                }
            }
        }

        private static void Destroy(Page page)
        {
            foreach (var target in Targets(page).OfType<IDestructible>())
            {
                target.Destroy();
            }
            page.BindingContext = null;
        }

        private sealed class NavigationResult : INavigationResult
        {
            public NavigationResult(Exception exception)
            {
                Exception = exception;
            }

            public bool Success => Exception == null;

            public Exception Exception { get; }
        }
    }
}
