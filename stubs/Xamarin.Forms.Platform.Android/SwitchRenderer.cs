// Stands in for Xamarin.Forms.Platform.Android.SwitchRenderer: a Switch shown as a native switch.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
    public class SwitchRenderer : ViewRenderer<Switch, global::Android.Widget.Switch>
    {
        public SwitchRenderer()
            : this(global::Android.App.Application.Context)
        {
        }

        public SwitchRenderer(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Switch> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null && Control == null)
            {
                // This stub never ties the native switch's Checked to the element's IsToggled,
                // while the Forms renderer keeps the two in step both ways.
                SetNativeControl(new global::Android.Widget.Switch(Context));
            }
        }
    }
}
