/*
 * A Xamarin.Forms view that opens a modal multi-select picker page and shows the chosen entries as
 * one semicolon-joined string. Tapping the view loads the picker with ItemsSource and
 * DisplayMember and pushes it. When the picker reports done, the handler reads each item's
 * IsSelected flag by reflection, stores the selected objects in SelectedItems, rebuilds
 * SelectedText and raises ItemsSelected. Any assignment to SelectedItems runs the reverse path:
 * every item in ItemsSource is cleared, then re-flagged when its display text matches an item in
 * the new collection. Renderer property changes create the picker and alternately hook and unhook
 * its done event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModalDialogMultiPickerControlItem : ContentView
    {
        public static readonly BindableProperty IsPickerEnabledProperty =
            BindableProperty.Create("IsPickerEnabled", typeof(bool), typeof(ModalDialogMultiPickerControlItem), true, BindingMode.TwoWay, null);

        public static readonly BindableProperty PlaceHolderTextProperty =
            BindableProperty.Create("PlaceHolderText", typeof(string), typeof(ModalDialogMultiPickerControlItem), string.Empty, BindingMode.TwoWay, null);

        public static readonly BindableProperty SelectedTextProperty =
            BindableProperty.Create("SelectedText", typeof(string), typeof(ModalDialogMultiPickerControlItem), string.Empty, BindingMode.TwoWay, null);

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(ModalDialogMultiPickerControlItem), null, BindingMode.TwoWay, null);

        public static readonly BindableProperty DisplayMemberProperty =
            BindableProperty.Create("DisplayMember", typeof(string), typeof(ModalDialogMultiPickerControlItem), string.Empty, BindingMode.TwoWay, null);

        /// <summary>
        /// Registered under the name SelectedItem. OneWayToSource pushes values set here out to the
        /// bound source, and every change runs OnItemsSelectedChanged.
        /// </summary>
        public static readonly BindableProperty SelectedItemsProperty = BindableProperty.Create("SelectedItem",
            typeof(IEnumerable), typeof(ModalDialogMultiPickerControlItem), null, BindingMode.OneWayToSource, propertyChanged: OnItemsSelectedChanged);

        /// <summary>
        /// Flips on each Renderer change and records whether the done handler is currently
        /// subscribed.
        /// </summary>
        private bool _pageIsVisible = false;

        /// <summary>
        /// Created on the first Renderer change and reused after that.
        /// </summary>
        private MultiSelectDialogPicker multiSelectDialogPicker;

        public bool IsPickerEnabled
        {
            get => (bool)GetValue(IsPickerEnabledProperty);
            set => SetValue(IsPickerEnabledProperty, value);
        }

        public string PlaceHolderText
        {
            get => (string)GetValue(PlaceHolderTextProperty);
            set => SetValue(PlaceHolderTextProperty, value);
        }

        public string SelectedText
        {
            get => (string)GetValue(SelectedTextProperty);
            set => SetValue(SelectedTextProperty, value);
        }
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string DisplayMember
        {
            get => (string)GetValue(DisplayMemberProperty);
            set => SetValue(DisplayMemberProperty, value);
        }

        public IEnumerable SelectedItems
        {
            get => (IEnumerable)GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        public event EventHandler<SelectedItemChangedEventArgs> ItemsSelected;

        /// <summary>
        /// Set to true when the picker is pushed. While it is true, further taps do nothing.
        /// </summary>
        public bool IsPickerOpened { get; set; } = false;

        public ModalDialogMultiPickerControlItem()
        {
            InitializeComponent();
        }

        private void OnOptionClicked(object sender, EventArgs e)
        {
            // Opening requires an enabled control and no picker already open, so repeated taps
            // cannot stack several modal pages.
            if (IsPickerEnabled && !IsPickerOpened)
            {
                IsPickerOpened = true;
                Common.Core.Settings.IsChecklistPickerOpened = true;
                // Loaded before the push so the page shows the current ItemsSource.
                multiSelectDialogPicker.SetCollectionData(ItemsSource, DisplayMember);
                // The push is not awaited, so this method returns before the page appears.
                Application.Current.MainPage.Navigation.PushModalAsync(multiSelectDialogPicker);
            }
        }

        /// <summary>
        /// The sender is the picker's item collection, not the page. Each item is read through an
        /// IsSelected flag and a BaseItem object whose DisplayMember property supplies the text.
        /// </summary>
        private void MultiSelectDialogPicker_MultiSelectDoneBtnClicked(object received, EventArgs e)
        {
            var items = received as IEnumerable;
            List<string> selectedTextList = new List<string>();
            List<object> selectedItemObject = new List<object>();
            if (items != null)
            {
                foreach (var item in items)
                {
                    var baseItem = item.GetType().GetRuntimeProperty("IsSelected");
                    // An item type without an IsSelected property counts as unselected.
                    if (baseItem != null ? (bool)baseItem.GetValue(item) : false)
                    {
                        selectedItemObject.Add(item);

                        // Display text comes from the wrapped BaseItem. A null or non-string value
                        // adds no text, but the item is still kept in selectedItemObject.
                        var propertyItem = item.GetType().GetRuntimeProperties()?.Where(p => p.Name == "BaseItem").First();
                        var custProp = propertyItem != null ? propertyItem.GetValue(item) : null;

                        string selectedItem = (custProp != null ? custProp.GetType().GetRuntimeProperty(DisplayMember)?.GetValue(custProp) : null) as string;
                        if (!string.IsNullOrEmpty(selectedItem))
                        {
                            selectedTextList.Add(selectedItem);
                        }
                    }
                }
            }
            // The picker's collection becomes ItemsSource, so the change callback triggered next
            // walks the same objects.
            ItemsSource = items;
            // This assignment fires OnItemsSelectedChanged, which re-flags ItemsSource and
            // recomputes SelectedText. The lines below then rebuild SelectedText from this
            // handler's own list.
            SelectedItems = selectedItemObject ?? SelectedItems;
            // For example, selecting texts Red, Blue and Green gives "Red; Blue; Green". No
            // selection gives an empty string.
            SelectedText = selectedTextList != null && selectedTextList.Count > 0 ? selectedTextList[0] : string.Empty;
            for (int i = 1; i < selectedTextList.Count; i++)
            {
                SelectedText = SelectedText + "; " + selectedTextList[i];
            }
            // The event args carry the whole selected collection, not a single item.
            ItemsSelected?.Invoke(this, new SelectedItemChangedEventArgs(SelectedItems));
        }

        /// <summary>
        /// Matching is by display text, not by reference. If ItemsSource holds A, B and C and the
        /// new collection holds an item whose BaseItem text is B, only B ends up selected and
        /// SelectedText becomes "B". Items sharing the same text are all selected together.
        /// </summary>
        private static void OnItemsSelectedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ddl = (ModalDialogMultiPickerControlItem)bindable;
            var items = newValue as IEnumerable;
            List<string> selectedTextList = new List<string>();

            if (ddl.ItemsSource != null)
            {
                foreach (var item in ddl.ItemsSource)
                {
                    var baseItem = item.GetType().GetRuntimeProperty("IsSelected");
                    // Every item starts cleared, so selections absent from the new value are
                    // dropped.
                    baseItem.SetValue(item, false);

                    var propertyItem = item.GetType().GetRuntimeProperties()?.Where(p => p.Name == "BaseItem").First();
                    var custProp = propertyItem != null ? propertyItem.GetValue(item) : null;

                    string selectedItem = (custProp != null ? custProp.GetType().GetRuntimeProperty(ddl.DisplayMember)?.GetValue(custProp) : null) as string;
                    // A null new value leaves all items cleared and SelectedText empty.
                    if (items != null)
                    {
                        foreach (var item2 in items)
                        {
                            var propertyItem2 = item2.GetType().GetRuntimeProperties()?.Where(p => p.Name == "BaseItem").First();
                            var custProp2 = propertyItem2 != null ? propertyItem2.GetValue(item2) : null;

                            string selectedItem2 = (custProp2 != null ? custProp2.GetType().GetRuntimeProperty(ddl.DisplayMember)?.GetValue(custProp2) : null) as string;
                            // Items whose display text is null on both sides also compare equal
                            // here.
                            if (selectedItem == selectedItem2)
                                baseItem.SetValue(item, true);
                        }
                    }
                    // The flag is read back after matching, so text is collected only for items
                    // that ended up selected.
                    var itemSelected = baseItem != null ? (bool)baseItem.GetValue(item) : false;
                    if (!string.IsNullOrEmpty(selectedItem) && itemSelected)
                    {
                        selectedTextList.Add(selectedItem);
                    }
                }
            }
            // Uses the same "; " joining as the done handler, keeping the text consistent
            // whichever path set it.
            ddl.SelectedText = selectedTextList != null && selectedTextList.Count > 0 ? selectedTextList[0] : string.Empty;
            for (int i = 1; i < selectedTextList.Count; i++)
            {
                ddl.SelectedText = ddl.SelectedText + "; " + selectedTextList[i];
            }
        }

        /// <summary>
        /// Each Renderer change flips _pageIsVisible. Odd-numbered changes subscribe the done
        /// handler, creating the picker on first use. Even-numbered changes unsubscribe it, so the
        /// handler is never attached twice in a row.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "Renderer")
            {
                if (!_pageIsVisible)
                {
                    if (multiSelectDialogPicker == null)
                    {
                        multiSelectDialogPicker = new MultiSelectDialogPicker();
                    }
                    this.multiSelectDialogPicker.MultiSelectDoneBtnClicked += MultiSelectDialogPicker_MultiSelectDoneBtnClicked;
                    _pageIsVisible = true;
                }
                else
                {
                    multiSelectDialogPicker.MultiSelectDoneBtnClicked -= MultiSelectDialogPicker_MultiSelectDoneBtnClicked;
                    _pageIsVisible = false;
                }
            }
        }
    }
}
