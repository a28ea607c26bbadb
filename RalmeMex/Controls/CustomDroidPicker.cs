/*
 * Extends the Xamarin.Forms Picker with bindable properties for an image string, down-arrow
 * height, width and padding, a line-break flag, and an optional minimum width. Each value is a
 * plain bindable property with a default and one-way binding. This class only stores the values
 * and never reads them itself.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public class CustomDroidPicker : Picker
    {
        /// <summary>
        /// Holds the image as a string, defaulting to empty; one-way binding means a bound source
        /// updates the control, but changes made on the control are not written back.
        /// </summary>
        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create("Image", typeof(string), typeof(CustomDroidPicker), string.Empty, BindingMode.OneWay);

        public string ImageSource
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        /// <summary>
        /// Defaults to 30, the same as the arrow width below; no unit or range is enforced, so any
        /// int is stored as given.
        /// </summary>
        public static readonly BindableProperty DownArrowHeightProperty =
            BindableProperty.Create("DownArrowHeight", typeof(int), typeof(CustomDroidPicker), 30, BindingMode.OneWay);

        public int DownArrowHeight
        {
            get { return (int)GetValue(DownArrowHeightProperty); }
            set { SetValue(DownArrowHeightProperty, value); }
        }

        public static readonly BindableProperty DownArrowWidthProperty =
            BindableProperty.Create("DownArrowWidth", typeof(int), typeof(CustomDroidPicker), 30, BindingMode.OneWay);

        public int DownArrowWidth
        {
            get { return (int)GetValue(DownArrowWidthProperty); }
            set { SetValue(DownArrowWidthProperty, value); }
        }

        /// <summary>
        /// Defaults to 10 and, like the other int properties, is not validated, so zero or negative
        /// values are kept as set.
        /// </summary>
        public static readonly BindableProperty DownArrowPaddingProperty =
            BindableProperty.Create("DownArrowPadding", typeof(int), typeof(CustomDroidPicker), 10, BindingMode.OneWay);

        public int DownArrowPadding
        {
            get { return (int)GetValue(DownArrowPaddingProperty); }
            set { SetValue(DownArrowPaddingProperty, value); }
        }

        public static readonly BindableProperty LineBreakModeEnabledProperty =
            BindableProperty.Create("LineBreakModeEnabled", typeof(bool), typeof(CustomDroidPicker), false, BindingMode.OneWay);

        public bool LineBreakModeEnabled
        {
            get { return (bool)GetValue(LineBreakModeEnabledProperty); }
            set { SetValue(LineBreakModeEnabledProperty, value); }
        }

        /// <summary>
        /// Defaults to false; this class does not tie it to MinimumWidth, so MinimumWidth keeps its
        /// value of 200 whether this flag is on or off.
        /// </summary>
        public static readonly BindableProperty SetMinimumWidthProperty =
            BindableProperty.Create("SetMinimumWidth", typeof(bool), typeof(CustomDroidPicker), false, BindingMode.OneWay);

        public bool SetMinimumWidth
        {
            get { return (bool)GetValue(SetMinimumWidthProperty); }
            set { SetValue(SetMinimumWidthProperty, value); }
        }

        public static readonly BindableProperty MinimumWidthProperty =
            BindableProperty.Create("MinimumWidth", typeof(int), typeof(CustomDroidPicker), 200, BindingMode.OneWay);

        public int MinimumWidth
        {
            get { return (int)GetValue(MinimumWidthProperty); }
            set { SetValue(MinimumWidthProperty, value); }
        }
    }
}
