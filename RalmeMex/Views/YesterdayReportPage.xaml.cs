/*
 * Sets the report header's top margin by device type, and while the page is visible re-sorts the
 * view model's checklists whenever the selected tab changes. Dispose detaches bindings and empties
 * the grid before the base cleanup.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

using RalmeMex.ViewModels;
using RalmeMex.Controls;
using System.Linq;

namespace RalmeMex.Views
{
    public partial class YesterdayReportPage : BaseContentPage
    {
        YesterdayReportViewModel _viewModel;
        public YesterdayReportPage()
        {
            InitializeComponent();

                    if (Device.Idiom == TargetIdiom.Tablet)
            {
                ReportHeader.Margin = new Thickness(0, 12, 0, 0);
            }
            else
            {
                ReportHeader.Margin = new Thickness(0, 5, 0, 0);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Read again on each appearance, so the tab handler works on the current binding
            // context.
            _viewModel = this.BindingContext as YesterdayReportViewModel;
            reportsTabControl.SelectedTabChanged += reportsTabControl_PropertyChanged;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Pairs with the subscription in OnAppearing, so repeated appearances don't stack
            // handlers that would each re-sort.
            reportsTabControl.SelectedTabChanged -= reportsTabControl_PropertyChanged;
        }

        void reportsTabControl_PropertyChanged(object sender, EventArgs e)
        {
            switch ((sender as CustomTabControl).SelectedTabIndex)
            {
                // Tab 2 lists newest submissions first; every other tab groups by list name
                // descending, so "B" comes before "A", then newest within a name.
                case 2:
                    // A null list stays null; otherwise a new sorted list is assigned back.
                    _viewModel.Checklists = _viewModel.Checklists?.OrderByDescending(c => c.SubmittedDeviceTime)
                                             .ToList();
                    break;
                default:
                    _viewModel.Checklists = _viewModel.Checklists?.OrderByDescending(c => c.ListName)
                                            .ThenByDescending(c => c.SubmittedDeviceTime)
                                            .ToList();
                    break;
            }
        }

        public override void Dispose()
        {
            reportListView.ItemsSource = null;
            reportListView.BindingContext = null;

            // Walks backwards because each removal shifts later children down a slot, which a
            // forward loop would skip.
            for (var i = this.mainGrid.Children.Count - 1; i >= 0; i--)
            {
                this.mainGrid.Children[i].BindingContext = null;
                this.mainGrid.Children.Remove(this.mainGrid.Children[i]);
            }

            this.mainGrid.BindingContext = null;
            this.mainGrid = null;

            this.BindingContext = null;
            this.Content = null;

            base.Dispose();
        }
    }
}
