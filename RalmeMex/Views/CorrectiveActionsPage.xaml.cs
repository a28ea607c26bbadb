/*
 * Code-behind for a Xamarin.Forms page of corrective actions: tapping an editable item toggles its
 * selection, back navigation is suppressed, and the view model's event subscriptions follow the
 * page's appearing and disappearing. A null BindingContext skips those calls.
 */
using RalmeMex.Models;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RalmeMex.Interfaces.ViewModels;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CorrectiveActionsPage : ContentPage
    {
        public CorrectiveActionsPage()
        {
            InitializeComponent();
            // Together with OnBackButtonPressed, this keeps the user from leaving by the back
            // arrow or hardware key.
            NavigationPage.SetHasBackButton(this, false);
        }

      
        public void OnCorrectiveActionItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var ListView = sender as ListView;
            CorrectiveAction item = ListView.SelectedItem as CorrectiveAction;
            // Read-only items stay unchanged; tapping an editable item twice returns IsSelected to
            // its first value.
            if (item != null && !item.IsReadOnly)
            {
                item.IsSelected = !item.IsSelected;
            }
        }
      
        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the hardware back press as handled, so no back navigation
            // happens.
            return true;
        }      

        protected override void OnAppearing()
        {
            ((ICorrectiveActionsViewModel)BindingContext)?.SubscribeEvents();
            ((ICorrectiveActionsViewModel)BindingContext)?.GetCurrentPageLaunched(this);
            base.OnAppearing();
        }

      
        protected override void OnDisappearing()
        {
            ((ICorrectiveActionsViewModel)BindingContext)?.UnsubscribeEvents();

            // The null check lets a repeated disappearing skip the grid once the field has been
            // cleared.
            if (rootGrid != null)
            {
                this.rootGrid.BindingContext = null;
                this.rootGrid = null;
            }

            base.OnDisappearing();
        }

    }
}
