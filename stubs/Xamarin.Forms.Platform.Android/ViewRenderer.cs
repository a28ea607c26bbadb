// Stands in for Xamarin.Forms.Platform.Android.ViewRenderer<TView, TNativeView>: pairs a Xamarin.Forms
// view with its native view. Nothing draws off a device; SetElement hands the element over.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
    public abstract class ViewRenderer<TView, TNativeView> : global::Android.Views.ViewGroup
        where TView : View
        where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context)
            : base(context)
        {
        }

        public TView Element { get; private set; }

        public TNativeView Control { get; private set; }

        public void SetElement(TView element)
        {
            var oldElement = Element;
            Element = element;
            OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null)
            {
                RemoveView(Control);
            }

            Control = control;
            AddView(control);
        }
    }
}
