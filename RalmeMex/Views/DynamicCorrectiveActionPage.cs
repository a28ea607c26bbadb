/*
 * Xamarin.Forms page that lists corrective actions and trainings. The user cannot go back from it.
 * Tapping an item toggles its selection. When the page appears, it drops a TemperaturePage sitting
 * directly beneath it in the navigation stack and binds the trainings list from the view model.
 * When a checkbox changes on an action that takes user input, the page scrolls so the last entry
 * stays visible.
 */
using System;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicCorrectiveActionPage : ContentPage
    {
        public DynamicCorrectiveActionPage()
        {
            InitializeComponent();
            // Hides the navigation bar's back button; together with OnBackButtonPressed this
            // blocks every way back.
            NavigationPage.SetHasBackButton(this, false);
        }

        public void OnCorrectiveActionItemSelected(object sender, EventArgs args)
        {
            if ((sender as StackLayout).BindingContext is CorrectiveAction action)
            {
                // Received actions never toggle, even when they are not read-only.
                if (action.CorrectiveActionTypes == SelectionStateTypes.Received.ToString()) return;
                if (!action.IsReadOnly)
                {
                    action.IsSelected = !action.IsSelected;
                }
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the hardware back press as handled, so the page stays.
            return true;
        }

        protected override void OnAppearing()
        {
            var navigations = Navigation.NavigationStack.ToList();
            if (navigations != null)
            {
                // The index points at the page directly under this one. For a stack of four pages
                // it is 2. Requiring index > 0 means the root page is never removed.
                var index = navigations.Count() - 2;
                if(index > 0 && navigations[index] is TemperaturePage)
                {
                    Navigation.RemovePage(navigations[index]);
                }
            }

            // Assumes the BindingContext was set to an IDynamicCorrectiveActionsViewModel before
            // the page appeared.
            lvTrainings.ItemsSource = (BindingContext as IDynamicCorrectiveActionsViewModel).CorrectiveActionTrainings;
            base.OnAppearing();
        }

        private void OnToggled(object sender, ToggledEventArgs e)
        {
            StackLayout parent = ((sender as CheckBox)?.Parent as StackLayout);
            var action = parent?.BindingContext as CorrectiveAction;
            if (action != null)
            {
                if(action.CorrectiveActionTypes.Equals(SelectionStateTypes.SelectionWithUserInput.ToString()))
                {
                    if (parent != null)
                    {
                        // Scrolls to the last child of listView, not the tapped row, so the entry
                        // for user input comes into view.
                        var lastChild = listView.Children.LastOrDefault();
                        if (lastChild != null) scrollView.ScrollToAsync(lastChild, ScrollToPosition.MakeVisible, true);
                    }
                }
            }
        }

        private void CorrectiveAction_Label_SizeChanged(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if(label?.Parent != null)
            {
                // Each time a label's size changes, its container is scrolled back into view.
                scrollView.ScrollToAsync(label.Parent, ScrollToPosition.MakeVisible, true);
            }
        }

        private void CheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            StackLayout parent = ((sender as CheckBox)?.Parent as StackLayout);

            var action = parent?.BindingContext as CorrectiveAction;
            if (action != null)
            {
                // Repeats OnToggled's check for CheckBox changes.
                if (action.CorrectiveActionTypes.Equals(SelectionStateTypes.SelectionWithUserInput.ToString()))
                {
                    if (parent != null)
                    {
                        var lastChild = listView.Children.LastOrDefault();
                        if (lastChild != null) scrollView.ScrollToAsync(lastChild, ScrollToPosition.MakeVisible, true);
                    }
                }
            }
        }
    }
}
