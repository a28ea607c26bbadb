/*
 * An overlay view that shows an image above a centred line of black text. Both sit in a white
 * frame on a half-transparent grey grid that covers the area where the view is placed. DialogText
 * and DialogImage are bindable, and their change callbacks write straight into the label and image
 * built in the constructor.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    /// <summary>
    /// A message shown over the page: an image above a line of text, on a dimmed background.
    /// </summary>
    public class PopupMessageDialog : ContentView
    {
        /// <summary>
        /// The callback writes to _messageLabel, which the constructor creates before any value can
        /// be assigned on the instance.
        /// </summary>
        public static readonly BindableProperty DialogTextProperty =
            BindableProperty.Create(nameof(DialogText), typeof(string), typeof(PopupMessageDialog), default(string),
                propertyChanged: (bindable, oldValue, newValue) => ((PopupMessageDialog)bindable)._messageLabel.Text = (string)newValue);

        /// <summary>
        /// The string is turned into a file image source by ImageSource's implicit conversion from
        /// string.
        /// </summary>
        public static readonly BindableProperty DialogImageProperty =
            BindableProperty.Create(nameof(DialogImage), typeof(string), typeof(PopupMessageDialog), default(string),
                propertyChanged: (bindable, oldValue, newValue) => ((PopupMessageDialog)bindable)._image.Source = (string)newValue);

        private readonly Label _messageLabel;
        private readonly Image _image;

        public PopupMessageDialog()
        {
            _image = new Image { AutomationId = "PopupMessageDialogImage", HeightRequest = 60, HorizontalOptions = LayoutOptions.Center };
            _messageLabel = new Label { AutomationId = "PopupMessageDialogLabel", HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.Black };
            var frame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                Margin = new Thickness(10),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Content = new StackLayout { Children = { _image, _messageLabel } }
            };
            // The colour is in ARGB form: alpha C0 over grey 808080. This dims what lies behind
            // while still letting it show through.
            Content = new Grid { BackgroundColor = Color.FromHex("#C0808080"), Children = { frame } };
        }

        public string DialogText
        {
            get { return (string)GetValue(DialogTextProperty); }
            set { SetValue(DialogTextProperty, value); }
        }

        public string DialogImage
        {
            get { return (string)GetValue(DialogImageProperty); }
            set { SetValue(DialogImageProperty, value); }
        }
    }
}
