/*
 * Code-behind for a manager's home page that passes its events to the IManagerHomeViewModel set as
 * BindingContext. On appearing it hands the page to the view model. On disappearing it runs the
 * view model's disappearing command and unsubscribes from "NewChecklist". Tapped checklists go to
 * the view model's item-tapped command.
 */
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.ViewModels;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Linq;
using Bratero.CustomerAuditApplication.Model;

namespace RalmeMex.Views
{
    public partial class ManagerHomePage : BaseContentPage, IPageCache
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ManagerHomePage()
        {
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            InitializeComponent();
            // Hiding the back button, together with OnBackButtonPressed returning true, leaves the
            // user no back navigation from this page.
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override void OnAppearing()
        {
            var vm = BindingContext as IManagerHomeViewModel;
            vm?.GetCurrentPageLaunched(this);
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            var vm = BindingContext as IManagerHomeViewModel;
            // Without that view model it returns before unsubscribing and before the base call.
            if (vm == null)
            {
                return;
            }
            vm.OnDisappearingCommand.Execute();
            MessagingCenter.Unsubscribe<string>("NewChecklist", "NewChecklist");
            base.OnDisappearing();
        }

        private async void OnTabClick(object sender, System.EventArgs e)
        {
            // If ItemsSource is not a ChecklistHeaderModel sequence, or is empty, the tab click
            // scrolls nothing.
            var currentList = managerCheckList.ItemsSource as IEnumerable<ChecklistHeaderModel>;
            var defaultChecklistItem = currentList?.FirstOrDefault();

            if (defaultChecklistItem != null)
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    managerCheckList.ScrollTo(defaultChecklistItem, ScrollToPosition.Center, true);
                });
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the hardware back press handled, so the page is not popped.
            return true;
        }
        void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            var listView = (ListView)sender;
            // The selection is read here, before it is cleared below.
            var checklistItem = (ChecklistHeaderModel)listView.SelectedItem;

            var clickSender = sender as ListView;
            if (clickSender != null)
            {
                clickSender.SelectedItem = null;
            }

            // Checklists in the StartedByCorporateUser state are ignored on tap.
            if (checklistItem != null && checklistItem.ListState != Bratero.CustomerAuditApplication.Enum.ChecklistSummaryState.StartedByCorporateUser)
            {
                var vm = BindingContext as IManagerHomeViewModel;
                vm.ItemTappedCommand.Execute(checklistItem);
            }
        }

    }
}
