using Xamarin.Forms;

namespace RalmeMex.Controls
{
    /// <summary>
    /// A tab button of a segment control; the selected one is drawn in Bratero blue with white
    /// text, the others in white with blue text.
    /// </summary>
    public class SegmentControlButton : Button
    {
        public static readonly BindableProperty IsButtonSelectedProperty =
            BindableProperty.Create(nameof(IsButtonSelected), typeof(bool), typeof(SegmentControlButton), false, propertyChanged: OnIsButtonSelectedChanged);

        public SegmentControlButton()
        {
            ApplySelection(this, false);
        }

        public bool IsButtonSelected
        {
            get { return (bool)GetValue(IsButtonSelectedProperty); }
            set { SetValue(IsButtonSelectedProperty, value); }
        }

        private static void OnIsButtonSelectedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ApplySelection((SegmentControlButton)bindable, (bool)newValue);
        }

        private static void ApplySelection(SegmentControlButton button, bool isSelected)
        {
            var selectedColor = Color.FromHex("#0079CF");
            button.BackgroundColor = isSelected ? selectedColor : Color.White;
            button.TextColor = isSelected ? Color.White : selectedColor;
        }
    }
}
