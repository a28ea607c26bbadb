/*
 * Holds a spinner row's layout, text and icon views, as a Java.Lang.Object.
 */
using Android.Widget;

using Java.Lang;

namespace RalmeMex.Droid
{
    public class SpinnerHolder : Object
    {
        public LinearLayout Layout { get; set; }
        public TextView Text { get; set; }
        public ImageView Icon { get; set; }

    }
}
