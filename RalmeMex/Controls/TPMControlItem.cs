/*
 * Declares the bindable properties of a TPM gauge view: the overall range, the compliant and
 * preferred bounds, the compliance outputs and the measured value. The four compliant and
 * preferred bounds all call OnMaximumCompilantTPMChanged when set, and TPMValue calls
 * OnTPMChanged. The overall range bounds carry no handler, so changing them alone triggers no
 * recalculation.
 */
using Xamarin.Forms;
using RalmeMex.Common;

namespace RalmeMex.Controls
{
    public partial class TPMControlItem : ContentView
    {
        /// <summary>
        /// Pixels per unit of this gauge's full range.
        /// </summary>
        private double indexRatio = 0;

        public static readonly BindableProperty MinimumTPMRangeProperty =
            BindableProperty.Create("MinimumTPMRange", typeof(double), typeof(TPMControlItem), default(double), BindingMode.OneWay);

        public static readonly BindableProperty MaximumTPMRangeProperty =
            BindableProperty.Create("MaximumTPMRange", typeof(double), typeof(TPMControlItem), default(double), BindingMode.OneWay);

        public static readonly BindableProperty MinimumTPMCompilantRangeProperty =
          BindableProperty.Create("MinimumTPMCompilantRange", typeof(double), typeof(TPMControlItem), default(double), BindingMode.OneWay, propertyChanged: OnMaximumCompilantTPMChanged);

        public static readonly BindableProperty MaximumTPMCompilantRangeProperty =
          BindableProperty.Create("MaximumTPMCompilantRange", typeof(double), typeof(TPMControlItem), default(double), BindingMode.OneWay, propertyChanged: OnMaximumCompilantTPMChanged);

        /// <summary>
        /// Registered as "MaximumTPMPreferredRange" with a capital P, which is the name bindings
        /// use; it is typed double? but defaults to 0, not null.
        /// </summary>
        public static readonly BindableProperty MaximumTPMpreferredRangeProperty =
         BindableProperty.Create("MaximumTPMPreferredRange", typeof(double?), typeof(TPMControlItem), default(double), BindingMode.OneWay, propertyChanged: OnMaximumCompilantTPMChanged);

        public static readonly BindableProperty MinimumTPMpreferredRangeProperty =
         BindableProperty.Create("MinimumTPMPreferredRange", typeof(double?), typeof(TPMControlItem), default(double), BindingMode.OneWay, propertyChanged: OnMaximumCompilantTPMChanged);

        /// <summary>
        /// IsCompliant and Compliance are TwoWay, so values the control sets flow back to the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty IsCompliantProperty =
           BindableProperty.Create("IsCompliant", typeof(bool), typeof(TPMControlItem), default(bool), BindingMode.TwoWay);

        public static readonly BindableProperty ComplianceProperty =
         BindableProperty.Create("Compliance", typeof(ComplianceEnum), typeof(TPMControlItem), default(ComplianceEnum), BindingMode.TwoWay);
        /// <summary>
        /// Typed decimal and null by default, unlike the double ranges.
        /// </summary>
        public static readonly BindableProperty TPMValueProperty =
          BindableProperty.Create("TPMValue", typeof(decimal?), typeof(TPMControlItem), null, BindingMode.OneWay, propertyChanged: OnTPMChanged);
    }
}
