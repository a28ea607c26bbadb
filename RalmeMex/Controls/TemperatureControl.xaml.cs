using RalmeMex.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Constants = RalmeMex.Common.Constants;

namespace RalmeMex.Controls
{
    /// <summary>
    /// Temperature control item.
    /// </summary>
    public partial class TemperatureControlItem : ContentView
    {
        /// <summary>
        /// Selected fooditem's compliance high temp property.
        /// </summary>
        public static readonly BindableProperty SelectedFoodItemComplianceHighTempProperty = BindableProperty.Create(
            nameof(SelectedFoodItemComplianceHighTemp), typeof(double?), typeof(TemperatureControlItem), null, BindingMode.OneWay);

        /// <summary>
        /// Selected fooditem's compliance low property
        /// </summary>
        public static readonly BindableProperty SelectedFoodItemComplianceLowTempProperty = BindableProperty.Create(
            nameof(SelectedFoodItemComplianceLowTemp), typeof(double?), typeof(TemperatureControlItem), null, BindingMode.OneWay);

        /// <summary>
        /// Is compliant property
        /// </summary>
        public static readonly BindableProperty IsCompliantProperty = BindableProperty.Create(
            nameof(IsCompliant), typeof(bool), typeof(TemperatureControlItem), false, BindingMode.OneWay);

        /// <summary>
        /// Compliance property
        /// </summary>
        public static readonly BindableProperty ComplianceProperty = BindableProperty.Create(
            nameof(Compliance), typeof(ComplianceEnum), typeof(TemperatureControlItem), ComplianceEnum.FirstEntry, BindingMode.OneWay);

        /// <summary>
        /// Compliance temperature property
        /// </summary>
        public static readonly BindableProperty ComplianceTemperatureRangeProperty = BindableProperty.Create(
            nameof(ComplianceTemperatureRange), typeof(double), typeof(TemperatureControlItem), 0.0, BindingMode.TwoWay);

        /// <summary>
        /// Minimum temperature property
        /// </summary>
        public static readonly BindableProperty MinimumTemperatureRangeProperty = BindableProperty.Create(
            nameof(MinimumTemperatureRange), typeof(double), typeof(TemperatureControlItem), 0.0, BindingMode.TwoWay);

        /// <summary>
        /// Maximum temperature property
        /// </summary>
        public static readonly BindableProperty MaximumTemperatureRangeProperty = BindableProperty.Create(
            nameof(MaximumTemperatureRange), typeof(double), typeof(TemperatureControlItem), 0.0, BindingMode.TwoWay);

        /// <summary>
        /// Minimum acceptable temperature property
        /// </summary>
        public static readonly BindableProperty MinimumAcceptableRangeProperty = BindableProperty.Create(
            nameof(MinimumAcceptableRange), typeof(double), typeof(TemperatureControlItem), 0.0, BindingMode.TwoWay, propertyChanged: OnMaximumAcceptableTemperatureChanged);

        /// <summary>
        /// Maximum acceptable temperature property
        /// </summary>
        public static readonly BindableProperty MaximumAcceptableRangeProperty = BindableProperty.Create(
            nameof(MaximumAcceptableRange), typeof(double), typeof(TemperatureControlItem), double.NaN, BindingMode.TwoWay, propertyChanged: OnMaximumAcceptableTemperatureChanged);

        /// <summary>
        /// Minimum desired temperature property
        /// </summary>
        public static readonly BindableProperty MinimumDesiredRangeProperty = BindableProperty.Create(
            nameof(MinimumDesiredRange), typeof(double?), typeof(TemperatureControlItem), null, BindingMode.TwoWay, propertyChanged: OnMaximumAcceptableTemperatureChanged);

        /// <summary>
        /// Maximum desired temperature property
        /// </summary>
        public static readonly BindableProperty MaximumDesiredRangeProperty = BindableProperty.Create(
            nameof(MaximumDesiredRange), typeof(double?), typeof(TemperatureControlItem), null, BindingMode.TwoWay, propertyChanged: OnMaximumAcceptableTemperatureChanged);

        /// <summary>
        /// Temperature value property
        /// </summary>
        public static readonly BindableProperty TemperatureValueProperty = BindableProperty.Create(
            nameof(TemperatureValue), typeof(decimal?), typeof(TemperatureControlItem), null, BindingMode.TwoWay, propertyChanged: OnTemperatureChanged);

        /// <summary>
        /// Temperature indicator
        /// </summary>
        static double indexRatio = 0;
    }
}
