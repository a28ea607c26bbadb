// Stands in for Android.Widget.TextView.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context)
            : base(context)
        {
        }
    }
}
