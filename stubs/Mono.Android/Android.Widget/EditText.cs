// Stands in for Android.Widget.EditText: a native text field.
using Android.Content;

namespace Android.Widget
{
    public class EditText : TextView
    {
        public EditText(Context context)
            : base(context)
        {
        }
    }
}
