/*
 * Registers a renderer for every Xamarin.Forms DatePicker that adds nothing to the base renderer
 * beyond passing the Android context through.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using MelviVik.Droid.CustomRenderers;

[assembly: ExportRenderer(typeof(DatePicker), typeof(CustomDatePickerRenderer))]
namespace MelviVik.Droid.CustomRenderers
{
    public class CustomDatePickerRenderer : DatePickerRenderer
    {
        public CustomDatePickerRenderer(Context context) : base(context) { }
    }
}
