// Stands in for Xamarin.Forms.Platform.Android.DatePickerRenderer: a DatePicker shown as a native text field.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
    public class DatePickerRenderer : ViewRenderer<DatePicker, global::Android.Widget.EditText>
    {
        public DatePickerRenderer(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null && Control == null)
            {
                SetNativeControl(new global::Android.Widget.EditText(Context));
            }
        }
    }
}
