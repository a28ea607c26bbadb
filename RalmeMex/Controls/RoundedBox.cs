/*
 * A BoxView with two bindable outline settings: width defaults to 0 and colour to Color.Default.
 * This class only stores them, and the outline is drawn by whatever renderer reads them.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    /// <summary>
    /// A box with rounded corners and an outline of the given width and colour.
    /// </summary>
    public class RoundedBox : BoxView
    {
        /// <summary>
        /// At the default width of 0 no outline shows unless one is set.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(RoundedBox), 0d);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(RoundedBox), Color.Default);

        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
    }
}
