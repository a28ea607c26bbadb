/*
 * Code-behind for a page listing checklist headers. Tapping a tab scrolls the list back to its
 * first entry. Tapping an item passes it to the view model's tap command unless it is still
 * loading. Leaving the page runs the view model's disappearing command, and Dispose unbinds and
 * removes the main grid's children.
 */
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Interfaces.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace RalmeMex.Views
{
    public partial class DepartmentChecklistsPage : BaseContentPage
    {
        private IDepartmentChecklistsViewModel viewModel;

        public DepartmentChecklistsPage() => InitializeComponent();

        protected override void OnDisappearing()
        {
            // The view model is taken from BindingContext on the first disappearance and cached,
            // so later calls reuse it.
            viewModel = viewModel ?? (IDepartmentChecklistsViewModel)BindingContext;
            viewModel?.OnDisappearingCommand.Execute();
            base.OnDisappearing();
        }

        async void OnTabClick(object sender, EventArgs e)
        {
            var checklistInfoCollection = departmentCheckList.ItemsSource as IEnumerable<ChecklistHeaderModel>;
            // Nothing scrolls when ItemsSource is empty or is not a sequence of checklist headers.
            var defaultChecklistItem = checklistInfoCollection?.FirstOrDefault();
            if (defaultChecklistItem != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    departmentCheckList.ScrollTo(defaultChecklistItem, ScrollToPosition.Center, true);
                });
            }
        }

        private void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var info = (ChecklistHeaderModel)((ListView)sender).SelectedItem;
            var listView = sender as ListView;

            if (listView != null)
            {
                // The selection must be read before it is cleared here, since SelectedItem is null
                // afterwards.
                listView.SelectedItem = null;
            }
            if (info != null && info.ListState != ChecklistSummaryState.Loading)
            {
                ((IDepartmentChecklistsViewModel)BindingContext).ItemTappedCommand.Execute(info);
            }
        }

        public override void Dispose()
        {
            if(contentMainGrid !=null)
            {
                // Walking backwards keeps the indices of the remaining children stable as each
                // removal shrinks the collection.
                for (int i = contentMainGrid.Children.Count - 1; i >= 0; i--)
                {
                    contentMainGrid.Children[i].BindingContext = null;
                    contentMainGrid.Children.Remove(contentMainGrid.Children[i]);
                }
                contentMainGrid.BindingContext = null;
                // Nulling the grid makes a repeated Dispose skip straight to the base call.
                contentMainGrid = null;
                this.BindingContext = null;
                this.Content = null;
            }
           base.Dispose();
        }
    }
}
