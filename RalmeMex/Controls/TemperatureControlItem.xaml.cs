/*
 * A horizontal temperature gauge control. It stores the gauge, acceptable and desired temperature
 * bounds, converting them to Fahrenheit when the app setting asks for it, and draws them as
 * coloured bands scaled to the screen width. OnMaximumAcceptableTemperatureChanged sizes and
 * offsets the band labels, legends and limit labels from those bounds. OnTemperatureChanged grades
 * each new reading into an IsCompliant flag and a ComplianceEnum value, then slides both reader
 * markers to the reading's position. Both callbacks map degrees to pixels the same way: screen
 * width minus an idiom-dependent inset, divided by the gauge span. The bounds therefore need to be
 * in place before a reading arrives, or the grade and marker position are worked out against stale
 * values.
 */
using System;
using System.Collections.Generic;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using Core = RalmeMex.Common.Core;
using RalmeMex.DataServices;
using static RalmeMex.Common.AppConfig;

using Xamarin.Essentials;
using Xamarin.Forms;
using Prism;
using Prism.Ioc;

namespace RalmeMex.Controls
{
    public partial class TemperatureControlItem : ContentView
    {
        /// <summary>
        /// Inside OnMaximumAcceptableTemperatureChanged a local named padding hides this constant,
        /// so the layout there uses the local's 0, 58 or 67 instead.
        /// </summary>
        private const int padding = 2;

        /// <summary>
        /// Upper compliance limit of the selected food item. OnTemperatureChanged checks only
        /// whether this is null, together with SelectedFoodItemComplianceLowTemp, to spot items
        /// with a one-sided limit.
        /// </summary>
        public double? SelectedFoodItemComplianceHighTemp
        {
            get => (double?)GetValue(TemperatureControlItem.SelectedFoodItemComplianceHighTempProperty);
            set => SetValue(TemperatureControlItem.SelectedFoodItemComplianceHighTempProperty, value);
        }

        /// <summary>
        /// Lower compliance limit of the selected food item. When it is set and the high limit is
        /// null, readings above MinimumAcceptableRange are graded as compliant however high they
        /// go.
        /// </summary>
        public double? SelectedFoodItemComplianceLowTemp
        {
            get => (double?)GetValue(TemperatureControlItem.SelectedFoodItemComplianceLowTempProperty);
            set => SetValue(TemperatureControlItem.SelectedFoodItemComplianceLowTempProperty, value);
        }

        /// <summary>
        /// Written by OnTemperatureChanged on every non-null reading. It is false only when the
        /// reading falls outside the acceptable band and no one-sided-limit rule overrides that.
        /// </summary>
        public bool IsCompliant
        {
            get => (bool)GetValue(TemperatureControlItem.IsCompliantProperty);
            set => SetValue(TemperatureControlItem.IsCompliantProperty, value);
        }

        /// <summary>
        /// Colour grade written alongside IsCompliant. Blue means inside the desired band, or
        /// inside the acceptable band when no desired band exists. Yellow means below the desired
        /// band and green above it. Orange means below the acceptable band and red above it.
        /// </summary>
        public ComplianceEnum Compliance
        {
            get => (ComplianceEnum)GetValue(TemperatureControlItem.ComplianceProperty);
            set => SetValue(TemperatureControlItem.ComplianceProperty, value);
        }

        /// <summary>
        /// Value shown next to the lower acceptable bound. The layout callback assigns
        /// MinimumAcceptableRange here only when that bound differs from the gauge minimum.
        /// </summary>
        public double ComplianceTemperatureRange
        {
            get => (double)GetValue(TemperatureControlItem.ComplianceTemperatureRangeProperty);
            set => SetValue(TemperatureControlItem.ComplianceTemperatureRangeProperty, value);
        }

        /// <summary>
        /// Left end of the gauge. The setter takes a Celsius value and converts it to Fahrenheit
        /// when that scale is selected, otherwise rounding it to two decimals. The getter returns
        /// the stored, already converted value, so reading it and assigning it back would convert
        /// it a second time. A binding applies its value through SetValue directly and skips this
        /// conversion.
        /// </summary>
        public double MinimumTemperatureRange
        {
            get => (double)GetValue(TemperatureControlItem.MinimumTemperatureRangeProperty);
            set
            {
                // The Fahrenheit branch stores the helper's result without the two-decimal
                // rounding that the Celsius branch applies.
                double? currentRangeValue = value;
                if (Core.Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                {
                    currentRangeValue = TemperatureConversionHelper.CelsiusToFahrenheit(value);
                }
                else
                {
                    currentRangeValue = Math.Round(value, 2);
                }
                SetValue(TemperatureControlItem.MinimumTemperatureRangeProperty, currentRangeValue);
            }
        }

        /// <summary>
        /// Right end of the gauge, converted the same way as the minimum. Its span minus the
        /// minimum sets the pixels-per-degree ratio, and a span of zero or less falls back to a
        /// ratio of 1.
        /// </summary>
        public double MaximumTemperatureRange
        {
            get => (double)GetValue(TemperatureControlItem.MaximumTemperatureRangeProperty);
            set
            {
                double? currentRangeValue = value;
                if (Core.Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                {
                    currentRangeValue = TemperatureConversionHelper.CelsiusToFahrenheit(value);
                }
                else
                {
                    currentRangeValue = Math.Round(value, 2);
                }
                SetValue(TemperatureControlItem.MaximumTemperatureRangeProperty, currentRangeValue);
            }
        }


        /// <summary>
        /// Lower bound of the acceptable band, converted like the gauge bounds. Readings below it
        /// are graded orange unless a one-sided high limit applies. When it equals the gauge
        /// minimum, the compliance label is hidden and anchored at the upper acceptable bound
        /// instead.
        /// </summary>
        public double MinimumAcceptableRange
        {
            get => (double)GetValue(TemperatureControlItem.MinimumAcceptableRangeProperty);
            set
            {
                double? currentRangeValue;
                if (Core.Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                {
                    currentRangeValue = TemperatureConversionHelper.CelsiusToFahrenheit(value);
                }
                else
                {
                    currentRangeValue = Math.Round(value, 2);

                }

                SetValue(TemperatureControlItem.MinimumAcceptableRangeProperty, currentRangeValue);
            }
        }

        /// <summary>
        /// Upper bound of the acceptable band, converted like the gauge bounds. Readings above it
        /// are graded red unless a one-sided low limit applies.
        /// </summary>
        public double MaximumAcceptableRange
        {
            get => (double)GetValue(TemperatureControlItem.MaximumAcceptableRangeProperty);
            set
            {
                double? currentRangeValue;
                if (Core.Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                {
                    currentRangeValue = TemperatureConversionHelper.CelsiusToFahrenheit(value);

                }
                else
                {
                    currentRangeValue = Math.Round(value, 2);

                }
                SetValue(TemperatureControlItem.MaximumAcceptableRangeProperty, currentRangeValue);
            }
        }

        /// <summary>
        /// Optional lower bound of the desired band. Null is stored unchanged and means there is no
        /// desired band. The desired band is drawn and used for grading only when both desired
        /// bounds are non-null.
        /// </summary>
        public double? MinimumDesiredRange
        {
            get => (double?)GetValue(TemperatureControlItem.MinimumDesiredRangeProperty);
            set
            {
                double? currentRangeValue = value;
                // Only a non-null value is converted or rounded, so a cleared bound stays null.
                if (value.HasValue)
                {
                    if (Core.Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                    {
                        currentRangeValue = TemperatureConversionHelper.CelsiusToFahrenheit(value.GetValueOrDefault());
                    }
                    else
                    {
                        currentRangeValue = Math.Round(value.GetValueOrDefault(), 2);
                    }
                }

                SetValue(TemperatureControlItem.MinimumDesiredRangeProperty, currentRangeValue);
            }
        }

        /// <summary>
        /// Optional upper bound of the desired band. It follows the same null handling and scale
        /// conversion as MinimumDesiredRange.
        /// </summary>
        public double? MaximumDesiredRange
        {
            get => (double?)GetValue(TemperatureControlItem.MaximumDesiredRangeProperty);
            set
            {
                double? currentRangeValue = value;

                if (value.HasValue)
                {
                    if (Core.Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                    {
                        currentRangeValue = TemperatureConversionHelper.CelsiusToFahrenheit(value.GetValueOrDefault());
                    }
                    else
                    {
                        currentRangeValue = Math.Round(value.GetValueOrDefault(), 2);
                    }
                }

                SetValue(TemperatureControlItem.MaximumDesiredRangeProperty, currentRangeValue);
            }
        }

        /// <summary>
        /// Resolved once per instance from the shared helper while the object is being constructed,
        /// before the constructor body runs.
        /// </summary>
        private readonly IContainerProvider _container = PrismHelper.Instance.Container;

        public TemperatureControlItem()
        {
            // Loads the XAML that creates the named labels and reader markers. Both
            // property-changed callbacks dereference those elements, so they must not run before
            // this call.
            InitializeComponent();
        }

        /// <summary>
        /// Latest reading. It is a nullable decimal, and OnTemperatureChanged converts it to double
        /// before comparing it with the double bounds.
        /// </summary>
        public decimal? TemperatureValue
        {
            get => (decimal?)GetValue(TemperatureControlItem.TemperatureValueProperty);
            set => SetValue(TemperatureControlItem.TemperatureValueProperty, value);
        }

        /// <summary>
        /// Lays out the acceptable and desired bands and the compliance label across the screen. It
        /// also sets the static indexRatio (pixels per degree), which is shared by every instance.
        /// OnTemperatureChanged works out the same ratio from the control's own scale to place the
        /// reading marker.
        /// </summary>
        static void OnMaximumAcceptableTemperatureChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Horizontal inset reserved per idiom. The same 67 and 58 values are repeated in
            // OnTemperatureChanged, so the bands and the marker line up only while the two stay
            // equal.
            var padding = 0;
            if (Device.Idiom == TargetIdiom.Tablet) padding = 67;
            else if (Device.Idiom == TargetIdiom.Phone) padding = 58;

            var control = bindable as TemperatureControlItem;

            var totalRange = (control.MaximumTemperatureRange - control.MinimumTemperatureRange);
            // Example: a phone 400 wide with a gauge from -20 to 80 gives (400 - 58) / 100 = 3.42
            // pixels per degree.
            indexRatio = totalRange > 0 ? (App.ScreenWidth - padding) / totalRange : 1;
            double leftpadding;
            // A null MinimumDesiredRange makes this comparison false, so the acceptable band's
            // offset is used even without a desired band.
            if (control.MinimumDesiredRange <= control.MinimumTemperatureRange)
                leftpadding = 0;
            else
                leftpadding = (control.MinimumAcceptableRange - control.MinimumTemperatureRange) * indexRatio;

            // With a ratio of 3.42 and an acceptable band from 0 to 5, this is 17.1 pixels. A
            // negative width leaves the label untouched.
            var totalAcceptableMinMaxRange = (control.MaximumAcceptableRange - control.MinimumAcceptableRange) * indexRatio;

            if (totalAcceptableMinMaxRange >= 0 && leftpadding >= 0)
            {
                control.lblAcceptableTemperature.WidthRequest = totalAcceptableMinMaxRange;
                control.lblAcceptableTemperature.Margin = new Thickness(leftpadding, 0, 0, 0);
            }
            else if (totalAcceptableMinMaxRange >= 0 && leftpadding < 0)
            {
                control.lblAcceptableTemperature.Margin = 0;
                control.lblAcceptableTemperature.WidthRequest = totalAcceptableMinMaxRange + leftpadding;
            }

            if (control.MinimumDesiredRange.HasValue && control.MaximumDesiredRange.HasValue)
            {
                // With a desired band, the acceptable strip takes ComplianceColor and the desired
                // strip is drawn over it. Without one, the strip takes PreferredColor instead.
                control.lblAcceptableTemperature.BackgroundColor = (Color)Prism.PrismApplicationBase.Current.Resources["ComplianceColor"];
                control.ComplianceLegendWithDesiredTemp.IsVisible = true;
                control.ComplianceLegendWithoutDesiredTemp.IsVisible = false;
                double leftPaddingDT;
                if (control.MinimumDesiredRange <= control.MinimumTemperatureRange)
                    leftPaddingDT = 0;
                else
                    leftPaddingDT = Convert.ToInt32((control.MinimumDesiredRange - control.MinimumTemperatureRange) * indexRatio);
                var width = (control.MaximumDesiredRange - control.MinimumDesiredRange) * indexRatio;

                var acceptableRatio = Convert.ToInt32(width);
                var desiredRatio = Convert.ToInt32(leftPaddingDT);
                if (acceptableRatio >= 0 && desiredRatio >= 0)
                {
                    control.lblDesiredTemperature.WidthRequest = acceptableRatio;
                    control.lblDesiredTemperature.Margin = new Thickness(desiredRatio, 0, 0, 0);
                }
                else if (acceptableRatio >= 0 && desiredRatio < 0)
                {
                    control.lblAcceptableTemperature.Margin = 0;
                    control.lblAcceptableTemperature.WidthRequest = acceptableRatio + desiredRatio;
                }
            }
            else
            {
                // Collapses the desired strip to zero width so that nothing from an earlier
                // desired band stays on screen.
                control.lblDesiredTemperature.Margin = 0;
                control.lblDesiredTemperature.WidthRequest = 0;
                control.lblAcceptableTemperature.BackgroundColor = (Color)Prism.PrismApplicationBase.Current.Resources["PreferredColor"];
                control.ComplianceLegendWithoutDesiredTemp.IsVisible = true;
                control.ComplianceLegendWithDesiredTemp.IsVisible = false;
            }

            // Exact equality of the two converted doubles decides whether the lower acceptable
            // bound gets its own label.
            if (control.MinimumAcceptableRange != control.MinimumTemperatureRange)
            {
                control.ComplianceTemperatureRange = control.MinimumAcceptableRange;
            }
            else
            {
                control.lblComplianceTemp.IsVisible = false;
            }

            double compliancePadding = 0;

            // With null custom gauge settings, both comparisons are false and the wider left
            // margin of 7 is used.
            if (control.MaximumTemperatureRange == DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings?.ColdHoldingHighTemperature || control.MaximumTemperatureRange == DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings?.CoolingHighTemperature)
            {
                control.lblMinTemp.Margin = new Thickness(4, 0, 0, 0);
            }
            else
            {
                control.lblMinTemp.Margin = new Thickness(7, 0, 0, 0);
            }

            // When the acceptable band starts at the gauge's left edge, the compliance label is
            // placed at the upper acceptable bound instead. Example: with a ratio of 3.42, a gauge
            // minimum of -20 and an acceptable maximum of 5, the offset is 85.5 - 2 = 83.5 on a
            // non-cooling gauge.
            if (control.MinimumAcceptableRange == control.MinimumTemperatureRange)
            {
                // Gauges whose maximum matches the configured cold-holding or cooling high
                // temperature shift the label 2 pixels right. All other gauges shift it 2 pixels
                // left.
                if (control.MaximumTemperatureRange == DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings?.ColdHoldingHighTemperature || control.MaximumTemperatureRange == DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings?.CoolingHighTemperature)
                {
                    compliancePadding = ((control.MaximumAcceptableRange - control.MinimumTemperatureRange) * indexRatio) + 2;
                }
                else
                {
                    compliancePadding = ((control.MaximumAcceptableRange - control.MinimumTemperatureRange) * indexRatio) - 2;
                }
            }
            else
            {
                if (control.MaximumTemperatureRange == DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings?.ColdHoldingHighTemperature || control.MaximumTemperatureRange == DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings?.CoolingHighTemperature)
                {
                    compliancePadding = ((control.MinimumAcceptableRange - control.MinimumTemperatureRange) * indexRatio) + 2;
                }
                else
                {
                    compliancePadding = ((control.MinimumAcceptableRange - control.MinimumTemperatureRange) * indexRatio) - 2;
                }
            }
            control.lblComplianceTemp.Margin = new Thickness(compliancePadding, 0, 0, 0);

            // Leaves 20 pixels of the screen width free beside the maximum label.
            control.lblMaxTemp.WidthRequest = App.ScreenWidth - 20;
        }

        static void OnTemperatureChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A null reading is ignored, leaving the previous grade and marker position in place.
            if (newValue != null)
            {
                // Runs queued on the UI thread, so it reads the bounds as they are when the work
                // runs, not when the reading changed.
                Device.BeginInvokeOnMainThread(() =>
                {
                    var control = bindable as TemperatureControlItem;
                    double currentValue = Convert.ToDouble(newValue);

                    // Example with an acceptable band of 0 to 5 and a desired band of 1 to 4: a
                    // reading of 2 is blue, 0.5 is yellow, 4.5 is green, -1 is orange and 6 is
                    // red.
                    if (control.MinimumDesiredRange != null && control.MaximumDesiredRange != null)
                    {
                        if (currentValue >= control.MinimumDesiredRange && currentValue <= control.MaximumDesiredRange)
                        {
                            control.IsCompliant = true;
                            control.Compliance = ComplianceEnum.Colour_Blue;
                        }
                        else if (currentValue >= control.MinimumAcceptableRange && currentValue <= control.MaximumAcceptableRange)
                        {
                            control.IsCompliant = true;
                            control.Compliance = currentValue < control.MinimumDesiredRange ? ComplianceEnum.Preferred_Yellow : ComplianceEnum.Requirement_Green;
                        }
                        else
                        {
                            control.IsCompliant = false;
                            control.Compliance = currentValue < control.MinimumAcceptableRange ? ComplianceEnum.Critical_Orange : ComplianceEnum.CriticalControlPoint_Red;
                        }
                        // An item with only a low limit treats anything above the lower acceptable
                        // bound as compliant. In the example above, a reading of 6 becomes green
                        // and compliant instead of red.
                        if (control.SelectedFoodItemComplianceHighTemp == null && control.SelectedFoodItemComplianceLowTemp != null && currentValue > control.MinimumAcceptableRange)
                        {
                            if (currentValue >= control.MinimumDesiredRange && currentValue <= control.MaximumDesiredRange)
                            {
                                control.IsCompliant = true;
                                control.Compliance = ComplianceEnum.Colour_Blue;
                            }
                            else if (currentValue > control.MaximumDesiredRange)
                            {
                                control.IsCompliant = true;
                                control.Compliance = ComplianceEnum.Requirement_Green;
                            }
                            else if (currentValue < control.MinimumDesiredRange)
                            {
                                control.IsCompliant = true;
                                control.Compliance = ComplianceEnum.Preferred_Yellow;
                            }
                        }
                        else if (control.SelectedFoodItemComplianceLowTemp == null && control.SelectedFoodItemComplianceHighTemp != null && currentValue < control.MaximumAcceptableRange)
                        {
                            if (currentValue >= control.MinimumDesiredRange && currentValue <= control.MaximumDesiredRange)
                            {
                                control.IsCompliant = true;
                                control.Compliance = ComplianceEnum.Colour_Blue;
                            }
                            else if (currentValue > control.MaximumDesiredRange)
                            {
                                control.IsCompliant = true;
                                control.Compliance = ComplianceEnum.Requirement_Green;
                            }
                            else if (currentValue < control.MinimumDesiredRange)
                            {
                                control.IsCompliant = true;
                                control.Compliance = ComplianceEnum.Preferred_Yellow;
                            }
                        }
                    }
                    else
                    {
                        // Without a desired band, every reading inside the acceptable band is
                        // blue, with both ends included.
                        if (currentValue >= control.MinimumAcceptableRange && currentValue <= control.MaximumAcceptableRange)
                        {
                            control.IsCompliant = true;
                            control.Compliance = ComplianceEnum.Colour_Blue;
                        }
                        else
                        {
                            control.IsCompliant = false;

                            control.Compliance = currentValue < control.MinimumAcceptableRange ? ComplianceEnum.Critical_Orange : ComplianceEnum.CriticalControlPoint_Red;
                        }

                        // A one-sided low limit turns every reading above the lower acceptable
                        // bound blue and compliant.
                        if (control.SelectedFoodItemComplianceHighTemp == null && control.SelectedFoodItemComplianceLowTemp != null && currentValue > control.MinimumAcceptableRange)
                        {
                            if (currentValue > control.MinimumAcceptableRange)
                            {
                                control.IsCompliant = true;
                                control.Compliance = ComplianceEnum.Colour_Blue;
                            }
                            else
                            {
                                control.IsCompliant = false;
                                control.Compliance = ComplianceEnum.CriticalControlPoint_Red;
                            }
                        }
                        else if (control.SelectedFoodItemComplianceLowTemp == null && control.SelectedFoodItemComplianceHighTemp != null && currentValue < control.MaximumAcceptableRange)
                        {
                            if (currentValue < control.MaximumAcceptableRange)
                            {
                                control.IsCompliant = true;
                                control.Compliance = ComplianceEnum.Colour_Blue;
                            }
                            else
                            {
                                control.IsCompliant = false;
                                control.Compliance = ComplianceEnum.Critical_Orange;
                            }
                        }
                    }



                    // Repeats the pixels-per-degree calculation of the layout callback from this
                    // control's own bounds, so the marker does not depend on the ratio another
                    // instance last wrote.
                    var gaugePadding = Device.Idiom == TargetIdiom.Tablet ? 67 : Device.Idiom == TargetIdiom.Phone ? 58 : 0;
                    var gaugeRange = control.MaximumTemperatureRange - control.MinimumTemperatureRange;
                    var markerRatio = gaugeRange > 0 ? (App.ScreenWidth - gaugePadding) / gaugeRange : 1;
                    // The lower end is excluded, so a reading exactly at the gauge minimum is
                    // handled by the clamp branch below.
                    if (currentValue > control.MinimumTemperatureRange && currentValue <= control.MaximumTemperatureRange)
                    {
                        var leftPadding = 0d;

                        // The marker is pulled left by 6 pixels on tablets and 4 on phones.
                        // Example on a phone: a ratio of 3.42, a gauge minimum of -20 and a
                        // reading of 5 give 25 * 3.42 - 4 = 81.5. On any other idiom the margin is
                        // 0.
                        if (Device.Idiom == TargetIdiom.Tablet)
                            leftPadding = ((double)currentValue - control.MinimumTemperatureRange) * markerRatio - 6;
                        else if (Device.Idiom == TargetIdiom.Phone)
                            leftPadding = ((double)(currentValue - control.MinimumTemperatureRange)) * markerRatio - 4;

                        // Both reader markers always get the same margin, so they stay aligned.
                        control.slReader.Margin = new Thickness(leftPadding, 0, 0, 0);
                        control.slBTReader.Margin = new Thickness(leftPadding, 0, 0, 0);
                    }
                    else
                    {
                        // Readings at or below the gauge minimum pin the markers to the left edge,
                        // or 2 pixels past it on phones. Other idioms keep their previous margin.
                        if (currentValue <= control.MinimumTemperatureRange)
                        {
                            if (Device.Idiom == TargetIdiom.Tablet)
                            {
                                control.slReader.Margin = new Thickness(0, 0, 0, 0);
                                control.slBTReader.Margin = new Thickness(0, 0, 0, 0);
                            }
                            else if (Device.Idiom == TargetIdiom.Phone)
                            {
                                control.slReader.Margin = new Thickness(-2, 0, 0, 0);
                                control.slBTReader.Margin = new Thickness(-2, 0, 0, 0);
                            }
                        }
                        else if (currentValue > control.MaximumTemperatureRange)
                        {
                            var maxTempLeftPadding = 0d;

                            // Readings above the gauge maximum pin the markers to its right end.
                            // Android tablets are pulled back 1 pixel, while other tablets and
                            // phones are pushed 2 pixels right.
                            if (Device.Idiom == TargetIdiom.Tablet)
                                maxTempLeftPadding = Device.RuntimePlatform == DevicePlatform.Android.ToString() ? ((control.MaximumTemperatureRange - control.MinimumTemperatureRange) * markerRatio) - 1 : ((control.MaximumTemperatureRange - control.MinimumTemperatureRange) * markerRatio) + 2;
                            else if (Device.Idiom == TargetIdiom.Phone)
                                maxTempLeftPadding = ((control.MaximumTemperatureRange - control.MinimumTemperatureRange) * markerRatio) + 2;

                            control.slReader.Margin = new Thickness(maxTempLeftPadding, 0, 0, 0);
                            control.slBTReader.Margin = new Thickness(maxTempLeftPadding, 0, 0, 0);
                        }
                    }
                });
            }
        }
    }
}
