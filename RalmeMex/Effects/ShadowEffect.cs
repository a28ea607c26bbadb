/*
 * Declares attached bindable properties that any view can carry to describe a shadow, read and
 * written through the static Get and Set pairs. The properties only store values on the view;
 * nothing in this class reacts to a change or draws anything.
 */
using Xamarin.Forms;

namespace RalmeMex.Effects
{
    /// <summary>
    /// Attached properties that ask the platform to draw a shadow under a view: whether it has one,
    /// how far it is cast and how soft it is.
    /// </summary>
    public static class ShadowEffect
    {
        public static readonly BindableProperty HasShadowProperty =
            BindableProperty.CreateAttached("HasShadow", typeof(bool), typeof(ShadowEffect), false);

        /// <summary>
        /// Radius and both distances default to 0d; the default must be a double, as an int 0 would
        /// not match the declared type and Create would throw.
        /// </summary>
        public static readonly BindableProperty RadiusProperty =
            BindableProperty.CreateAttached("Radius", typeof(double), typeof(ShadowEffect), 0d);

        /// <summary>
        /// No validation is given, so any double, negative or NaN included, is stored as set.
        /// </summary>
        public static readonly BindableProperty DistanceXProperty =
            BindableProperty.CreateAttached("DistanceX", typeof(double), typeof(ShadowEffect), 0d);

        public static readonly BindableProperty DistanceYProperty =
            BindableProperty.CreateAttached("DistanceY", typeof(double), typeof(ShadowEffect), 0d);

        /// <summary>
        /// A view never given a value returns the property's default, e.g. false here or 0 for the
        /// doubles.
        /// </summary>
        public static bool GetHasShadow(BindableObject view) => (bool)view.GetValue(HasShadowProperty);

        public static void SetHasShadow(BindableObject view, bool value) => view.SetValue(HasShadowProperty, value);

        public static double GetRadius(BindableObject view) => (double)view.GetValue(RadiusProperty);

        public static void SetRadius(BindableObject view, double value) => view.SetValue(RadiusProperty, value);

        public static double GetDistanceX(BindableObject view) => (double)view.GetValue(DistanceXProperty);

        public static void SetDistanceX(BindableObject view, double value) => view.SetValue(DistanceXProperty, value);

        public static double GetDistanceY(BindableObject view) => (double)view.GetValue(DistanceYProperty);

        public static void SetDistanceY(BindableObject view, double value) => view.SetValue(DistanceYProperty, value);
    }
}
