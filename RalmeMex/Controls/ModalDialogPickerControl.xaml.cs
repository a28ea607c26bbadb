/*
 * Wraps a modal DialogPicker page behind a bindable content view. Tapping the option calls
 * OpenPicker, which hands ItemsSource and DisplayMember to the page and pushes it onto the
 * application's modal stack. When an item is tapped on that page, the handler stores it in
 * SelectedItem, reads its DisplayMember property by reflection into SelectedText, and raises
 * ItemSelected. IsPickerOpened is the state shared between these steps: OpenPicker sets it and the
 * page's Disappearing event clears it. The tap handler is attached only after the push completes,
 * and it detaches itself after one selection.
 */
using RalmeMex.Common.Core;
using System;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public partial class ModalDialogPickerControlItem : ContentView
    {
        /// <summary>
        /// Created once per control and reused for every opening; OpenPicker refills its data each
        /// time instead of building a new page.
        /// </summary>
        public DialogPicker DialogPicker;

        public ModalDialogPickerControlItem()
        {
            DialogPicker = new DialogPicker();
            // Attached once, here, so the flag is reset whenever the page disappears, whether or
            // not an item was tapped.
            DialogPicker.Disappearing += DialogPicker_Disappearing;
            InitializeComponent();

        }

        private void DialogPicker_Disappearing(object sender, EventArgs e)
        {
            // Clearing the flag lets OpenPicker run again; while it stays true, the guard in
            // OpenPicker blocks every later opening.
            IsPickerOpened = false;
        }

        #region BindableProperties

        public static readonly BindableProperty IsPickerEnabledProperty =
            BindableProperty.Create(
                propertyName: "IsPickerEnabled",
                returnType: typeof(bool),
                declaringType: typeof(ModalDialogPickerControlItem),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay);

        public bool IsPickerEnabled
        {
            get { return (bool)GetValue(IsPickerEnabledProperty); }
            set { SetValue(IsPickerEnabledProperty, value); }
        }

        /// <summary>
        /// The default gives 20 units of left padding and none on the other sides.
        /// </summary>
        public static readonly BindableProperty PickerPaddingProperty =
            BindableProperty.Create(
                propertyName: "PickerPadding",
                returnType: typeof(Thickness),
                declaringType: typeof(ModalDialogPickerControlItem),
                defaultValue: new Thickness(20, 0, 0, 0),
                defaultBindingMode: BindingMode.OneWay);

        public Thickness PickerPadding
        {
            get { return (Thickness)GetValue(PickerPaddingProperty); }
            set { SetValue(PickerPaddingProperty, value); }
        }

        public static readonly BindableProperty ImageVisibleProperty =
            BindableProperty.Create(
                propertyName: "ImageVisible",
                returnType: typeof(bool),
                declaringType: typeof(ModalDialogPickerControlItem),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay);

        public bool ImageVisible
        {
            get { return (bool)GetValue(ImageVisibleProperty); }
            set { SetValue(ImageVisibleProperty, value); }
        }

        public static readonly BindableProperty PickerTextAlignmentProperty =
            BindableProperty.Create(
                propertyName: "PickerTextAlignment",
                returnType: typeof(LayoutOptions),
                declaringType: typeof(ModalDialogPickerControlItem),
                defaultValue: LayoutOptions.CenterAndExpand,
                defaultBindingMode: BindingMode.OneWay);

        public LayoutOptions PickerTextAlignment
        {
            get { return (LayoutOptions)GetValue(PickerTextAlignmentProperty); }
            set { SetValue(PickerTextAlignmentProperty, value); }
        }

        public static readonly BindableProperty PlaceHolderTextProperty =
            BindableProperty.Create(
                propertyName: "PlaceHolderText",
                returnType: typeof(string),
                declaringType: typeof(ModalDialogPickerControlItem),
                defaultValue: "Select",
                defaultBindingMode: BindingMode.OneWay);

        public string PlaceHolderText
        {
            get { return (string)GetValue(PlaceHolderTextProperty); }
            set { SetValue(PlaceHolderTextProperty, value); }
        }

        /// <summary>
        /// TwoWay, so a selection made through the dialog flows back to the bound source.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(
                propertyName: "SelectedItem",
                returnType: typeof(object),
                declaringType: typeof(ModalDialogPickerControlItem),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnSelectedItemChanged);

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ModalDialogPickerControlItem differentModalDialogPickerItem = bindable as ModalDialogPickerControlItem;
            // Assigning the value it already holds does not re-enter this callback, because a
            // bindable property ignores a set equal to its current value.
            differentModalDialogPickerItem.SelectedItem = newValue;
            //if value is null then clear and show default text 
            if (differentModalDialogPickerItem != null && differentModalDialogPickerItem.ClassId == null && differentModalDialogPickerItem.ClassId != "AndroidFoodDialogPicker")
            {
                // Only a null selection clears SelectedText, and only for a control whose ClassId
                // is null. A non-null selection leaves the text to be set by
                // DialogPickerControl_ItemTapped.
                if (newValue == null)
                {
                    differentModalDialogPickerItem.SelectedText = null;
                }
            }
        }

        public static readonly BindableProperty SelectedTextProperty =
            BindableProperty.Create(
                propertyName: "SelectedText",
                returnType: typeof(string),
                declaringType: typeof(ModalDialogPickerControlItem),
                defaultValue: string.Empty,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: OnSelectedTextChanged);

        private static void OnSelectedTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ModalDialogPickerControlItem differentModalDialogPickerItem = bindable as ModalDialogPickerControlItem;
            // The property is typed string, so the cast keeps the value, and a null value stays
            // null.
            string newSelectedText = newValue as string; ;
            differentModalDialogPickerItem.SelectedText = newSelectedText;
        }

        public string SelectedText
        {
            get { return (string)GetValue(SelectedTextProperty); }
            set { SetValue(SelectedTextProperty, value); }
        }

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(
                propertyName: "ItemsSource",
                returnType: typeof(IEnumerable),
                declaringType: typeof(ModalDialogPickerControlItem),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly BindableProperty DisplayMemberProperty =
           BindableProperty.Create(
               propertyName: "DisplayMember",
               returnType: typeof(string),
               declaringType: typeof(ModalDialogPickerControlItem),
               defaultValue: string.Empty,
               defaultBindingMode: BindingMode.OneWay);

        public string DisplayMember
        {
            get { return (string)GetValue(DisplayMemberProperty); }
            set { SetValue(DisplayMemberProperty, value); }
        }

        /// <summary>
        /// TwoWay, so a bound view model can see whether the dialog is showing.
        /// </summary>
        public static readonly BindableProperty IsPickerOpenedProperty =
            BindableProperty.Create(
                propertyName: "IsPickerOpened",
                returnType: typeof(bool),
                declaringType: typeof(ModalDialogPickerControlItem),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay);

        public bool IsPickerOpened
        {
            get { return (bool)GetValue(IsPickerOpenedProperty); }
            set { SetValue(IsPickerOpenedProperty, value); }
        }
        #endregion


        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;

        /// <summary>
        /// Does nothing when the picker is disabled or already open. Because the method is async
        /// void, callers cannot await the push. A second call made during the push is therefore
        /// stopped only by IsPickerOpened, which is set before the first await.
        /// </summary>
        public async void OpenPicker()
        {
            if (IsPickerEnabled && !IsPickerOpened)
            {
                IsPickerOpened = true;
                // Also raises a setting that lives outside this control; nothing in this class
                // sets it back to false.
                Settings.IsChecklistPickerOpened = true;
                // Data is passed on every opening, so the page picks up any change to ItemsSource
                // or DisplayMember made since the last opening.
                DialogPicker.SetCollectionData(ItemsSource, DisplayMember);
                // If the page is already on the modal stack, it is not pushed again and the tap
                // handler is not re-attached.
                if (!Application.Current.MainPage.Navigation.ModalStack.Contains(DialogPicker))
                {
                    await Application.Current.MainPage.Navigation.PushModalAsync(DialogPicker);
                    // Removing before adding keeps exactly one subscription, even when an earlier
                    // opening closed without a tap. Without it, one tap could run the handler
                    // twice.
                    DialogPicker.DialogPickerItemTapped -= DialogPickerControl_ItemTapped;
                    DialogPicker.DialogPickerItemTapped += DialogPickerControl_ItemTapped;
                }

            }
        }

        private void OnOptionClicked(object sender, EventArgs e)
        {
            OpenPicker();
        }

        /// <summary>
        /// DisplayMember must name a public property on the tapped item's runtime type. If that
        /// property's value is not a string, the cast gives null text. Example: with DisplayMember
        /// "Name" and an item whose Name is "Rice", SelectedItem becomes the item, SelectedText
        /// becomes "Rice", and ItemSelected carries the item.
        /// </summary>
        public void DialogPickerControl_ItemTapped(object received, EventArgs e)
        {
            SelectedItem = received;
            var dine = received.GetType().GetRuntimeProperty(DisplayMember).GetValue(received, null) as string;
            SelectedText = dine;
            ItemSelected?.Invoke(this, new SelectedItemChangedEventArgs(SelectedItem));
            // After this, further taps are ignored until OpenPicker attaches the handler again.
            DialogPicker.DialogPickerItemTapped -= DialogPickerControl_ItemTapped;
        }

        /// <summary>
        /// Returns, for example, Picker: 'Rice'; with the default empty SelectedText it returns
        /// Picker: ''.
        /// </summary>
        public override string ToString()
        {
            return $"Picker: '{SelectedText}'";
        }

    }
}
