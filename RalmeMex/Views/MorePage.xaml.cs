/*
 * Code-behind for a Xamarin.Forms page. Each time the page appears and its binding context
 * implements IMorePageViewModel, it rebinds BaseGrid to an INotificationsViewModel resolved from
 * the Prism container.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Prism.Ioc;

using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Entities;
using RalmeMex.Interfaces;

using RalmeMex.Common.Core;

using Bratero.CustomerAuditApplication;

namespace RalmeMex.Views
{
    /// <summary>
    /// More page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MorePage : ContentPage
    {
        public MorePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ons the appearing.
        /// </summary>
        protected async override void OnAppearing()
        {
            try
            {
                if (!(BindingContext is IMorePageViewModel))
                {
                    return;
                }

                // BaseGrid gets its own context, so its bindings read notification data while the
                // rest of the page keeps its own view model.
                BaseGrid.BindingContext = Settings.Container.Resolve<INotificationsViewModel>();
            }
            catch (Exception ex)
            {
                // Resolution or binding errors are logged under the page's full type name instead
                // of propagating.
                ex.Log(GetType().FullName);
            }

            base.OnAppearing();
        }
    }
}
