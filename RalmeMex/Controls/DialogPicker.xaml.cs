/*
 * A modal page lists any collection of items, showing each one through a label bound to a property
 * path the caller chooses, and closes when an item is tapped. The caller fills it with
 * SetCollectionData and listens to DialogPickerItemTapped, which gets the tapped item as its
 * sender and null event arguments. The tap handler is attached only while the page is shown.
 */
using System;
using System.Collections;
using RalmeMex.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DialogPicker : ContentPage
    {
        ListView lvItems = null;
        public event EventHandler DialogPickerItemTapped;
        public DialogPicker()
        {
            InitializeComponent();

            lblHeader.Style = (Style)Application.Current.Resources["ModalPickerHeaderTextStyle"];
            lblHeader.Text = AppConfig.Translate.GetValue("CHECKLIST_CHOICE_SELECT_HEADER");

            // Uneven rows let each cell take the height of its label's text.
            lvItems = new ListView() { HasUnevenRows = true };
            slRoot.Children.Add(lvItems);
        }

        public void SetCollectionData(IEnumerable items, string displayName)
        {
            // Clears the old highlight before the list is reused with new items.
            lvItems.SelectedItem = null;
            lvItems.ItemsSource = items;
            lvItems.ItemTemplate = getItemTemplate(displayName);
        }

        private DataTemplate getItemTemplate(string displayName)
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.RowDefinitions = new RowDefinitionCollection();
                var rdMain = new RowDefinition() { Height = GridLength.Star };
                grid.RowDefinitions.Add(rdMain);

                var label = new Label() { Margin = new Thickness(0, 5) };
                label.Style = (Style)Application.Current.Resources["ModalPickerItemTextStyle"];
                // displayName is a binding path on each item, so "Name" shows item.Name.
                label.SetBinding(Label.TextProperty, displayName);
                label.AutomationId = "pickerItemTextID";
                grid.Children.Add(label);

                return new ViewCell { View = grid };
            });
        }

        void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Navigation.PopModalAsync();
            DialogPickerItemTapped?.Invoke(e.Item, null);
        }

        protected override void OnAppearing()
        {
            // Paired with the removal in OnDisappearing, so showing the page again does not attach
            // the handler twice.
            lvItems.ItemTapped += ListView_ItemTapped;
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            lvItems.ItemTapped -= ListView_ItemTapped;
            base.OnDisappearing();
        }
    }
}
