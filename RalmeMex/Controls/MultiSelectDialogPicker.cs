/*
 * A modal page that lets the user switch items on and off and then hands the list back. Call
 * SetCollectionData before showing the page: it keeps the list and builds rows bound to each
 * item's IsSelected and BaseItem properties. Taps flip IsSelected on the item object itself, so
 * the caller's objects change in place. Done pops the page and then raises
 * MultiSelectDoneBtnClicked with that same list as the sender.
 */
using System;
using System.Collections;
using RalmeMex.Common;
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    /// <summary>
    /// Modal page listing selectable items (each with IsSelected and BaseItem); tapping a row
    /// toggles it, and Done closes the page and hands the whole list to MultiSelectDoneBtnClicked.
    /// </summary>
    public class MultiSelectDialogPicker : ContentPage
    {
        private readonly ListView _lvItems;
        /// <summary>
        /// Holds the list passed to SetCollectionData. It is sent back unchanged as the sender of
        /// MultiSelectDoneBtnClicked, not as a copy.
        /// </summary>
        private IEnumerable _items;

        public event EventHandler MultiSelectDoneBtnClicked;

        public MultiSelectDialogPicker()
        {
            _lvItems = new ListView { HasUnevenRows = true, AutomationId = "multiSelectPickerListID" };
            _lvItems.ItemTapped += ListView_ItemTapped;

            var doneButton = new Button { Text = AppConfig.Translate.GetValue("MODAL_DONE_BTN"), AutomationId = "multiSelectPickerDoneID" };
            doneButton.Clicked += DoneButton_Clicked;

            var root = new StackLayout();
            root.Children.Add(_lvItems);
            root.Children.Add(doneButton);
            Content = root;
        }

        /// <summary>
        /// Shows the items; displayMember names the property of each item's BaseItem to show.
        /// </summary>
        public void SetCollectionData(IEnumerable items, string displayMember)
        {
            _items = items;
            _lvItems.SelectedItem = null;
            _lvItems.ItemsSource = items;
            _lvItems.ItemTemplate = new DataTemplate(() =>
            {
                // The switch ignores touches so that a tap reaches the list's ItemTapped handler.
                // The switch only mirrors IsSelected.
                var selectedSwitch = new Switch { InputTransparent = true };
                selectedSwitch.SetBinding(Switch.IsToggledProperty, "IsSelected");
                var label = new Label { VerticalOptions = LayoutOptions.Center, AutomationId = "multiSelectPickerItemTextID" };
                // The path is built from the display member, so "Name" binds to BaseItem.Name.
                label.SetBinding(Label.TextProperty, "BaseItem." + displayMember);
                var row = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 5) };
                row.Children.Add(selectedSwitch);
                row.Children.Add(label);
                return new ViewCell { View = row };
            });
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The property is found by reflection, so items without a writable IsSelected are left
            // alone. The cast assumes the property is a bool.
            var isSelected = e.Item?.GetType().GetProperty("IsSelected");
            if (isSelected != null && isSelected.CanWrite)
            {
                isSelected.SetValue(e.Item, !(bool)isSelected.GetValue(e.Item));
            }
            // Clears the row highlight after each tap, so the switch alone shows the state.
            _lvItems.SelectedItem = null;
        }

        private async void DoneButton_Clicked(object sender, EventArgs e)
        {
            // The page is closed before handlers run, so they see the dialog already gone.
            await Navigation.PopModalAsync();
            MultiSelectDoneBtnClicked?.Invoke(_items, EventArgs.Empty);
        }
    }
}
