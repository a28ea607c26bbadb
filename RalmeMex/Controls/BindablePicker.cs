/*
 * A Xamarin.Forms picker with four bindable options. Setting DisplayMember rebuilds the inherited
 * ItemDisplayBinding, so each item is shown by the named property. Arrow, TextAlignment and
 * ShowBorder are only stored here, and drawing them is left to whatever platform code reads them.
 * All four go through the bindable-property system, so XAML or bindings can set them in any order.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    /// <summary>
    /// A picker that shows the DisplayMember property of each item, with the options the platform
    /// part reads: arrow size, text alignment and whether a border is drawn.
    /// </summary>
    public class BindablePicker : Picker
    {
        /// <summary>
        /// The change callback fires only when the value really changes, so assigning the same name
        /// again does not rebuild the binding.
        /// </summary>
        public static readonly BindableProperty DisplayMemberProperty =
            BindableProperty.Create(nameof(DisplayMember), typeof(string), typeof(BindablePicker), default(string), propertyChanged: OnDisplayMemberChanged);

        public static readonly BindableProperty ArrowProperty =
            BindableProperty.Create(nameof(Arrow), typeof(int), typeof(BindablePicker), 0);

        public static readonly BindableProperty TextAlignmentProperty =
            BindableProperty.Create(nameof(TextAlignment), typeof(LayoutOptions), typeof(BindablePicker), LayoutOptions.Start);

        public static readonly BindableProperty ShowBorderProperty =
            BindableProperty.Create(nameof(ShowBorder), typeof(bool), typeof(BindablePicker), true);

        public string DisplayMember
        {
            get { return (string)GetValue(DisplayMemberProperty); }
            set { SetValue(DisplayMemberProperty, value); }
        }

        public int Arrow
        {
            get { return (int)GetValue(ArrowProperty); }
            set { SetValue(ArrowProperty, value); }
        }

        public LayoutOptions TextAlignment
        {
            get { return (LayoutOptions)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }

        public bool ShowBorder
        {
            get { return (bool)GetValue(ShowBorderProperty); }
            set { SetValue(ShowBorderProperty, value); }
        }

        private static void OnDisplayMemberChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var picker = (BindablePicker)bindable;
            // A null or empty name sets ItemDisplayBinding to null, and the picker goes back to
            // showing each item's ToString. A name such as "Name" becomes a binding to that
            // property on every item.
            picker.ItemDisplayBinding = string.IsNullOrEmpty(newValue as string) ? null : new Binding((string)newValue);
        }
    }
}
