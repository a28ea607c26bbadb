/*
 * Renders every Xamarin.Forms Switch with the standard Android renderer, but blanks the native on
 * and off labels.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using RalmeMex.Controls;
using SwitchRenderer = Xamarin.Forms.Platform.Android.SwitchRenderer;

[assembly: ExportRenderer(typeof(Switch), typeof(CustomSwitchRenderer))]
namespace RalmeMex.Controls
{
    public class CustomSwitchRenderer : SwitchRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Switch> e)
        {
            base.OnElementChanged(e);
            // Control is null until the base call has created the native switch, so the labels can
            // only be cleared after it.
            if (this.Control != null)
            {
                this.Control.TextOff = "";
                this.Control.TextOn = "";

             }
        }


    }
}
