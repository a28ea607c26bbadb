/*
 * Draws a horizontal TPM gauge: a scale from MinimumTPMRange to MaximumTPMRange is mapped onto
 * screen pixels, with bands for the compliant range and an optional preferred range, and limit
 * labels along it. OnMaximumCompilantTPMChanged lays out the bands and labels, and stores the
 * pixels-per-unit ratio in indexRatio. OnTPMChanged reads that ratio to move the two reader
 * indicators to a value's position, and it also classifies the value into IsCompliant and
 * Compliance. Because indexRatio is written only by the layout method, the layout method must run
 * before a value is positioned, or the indicators are placed with a stale ratio.
 */
using System;
using RalmeMex.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    public partial class TPMControlItem : ContentView
    {
        // padding to create a space between compliance indicator bar and the limits
        private const int padding = 2;

        public TPMControlItem()
        {
            this.InitializeComponent();
        }
        #region Bindable Properties

        public double MinimumTPMRange
        {
            get { return (double)GetValue(MinimumTPMRangeProperty); }
            set { SetValue(MinimumTPMRangeProperty, value); }
        }
        public double MaximumTPMRange
        {
            get { return (double)GetValue(MaximumTPMRangeProperty); }
            set { SetValue(MaximumTPMRangeProperty, value); }
        }

        public double MinimumTPMCompilantRange
        {
            get { return (double)GetValue(MinimumTPMCompilantRangeProperty); }
            set { SetValue(MinimumTPMCompilantRangeProperty, value); }
        }

        public double MaximumTPMCompilantRange
        {
            get { return (double)GetValue(MaximumTPMCompilantRangeProperty); }
            set { SetValue(MaximumTPMCompilantRangeProperty, value); }
        }

        public double? MaximumTPMPreferredRange
        {
            get { return (double?)GetValue(MaximumTPMpreferredRangeProperty); }
            set { SetValue(MaximumTPMpreferredRangeProperty, value); }
        }

        public double? MinimumTPMPreferredRange
        {
            get { return (double?)GetValue(MinimumTPMpreferredRangeProperty); }
            set { SetValue(MinimumTPMpreferredRangeProperty, value); }
        }

        public bool IsCompliant
        {
            get { return (bool)GetValue(IsCompliantProperty); }
            set { SetValue(IsCompliantProperty, value); }
        }

        public ComplianceEnum Compliance
        {
            get { return (ComplianceEnum)GetValue(ComplianceProperty); }
            set { SetValue(ComplianceProperty, value); }
        }

        public decimal? TPMValue
        {
            get { return (decimal?)GetValue(TPMValueProperty); }
            set { SetValue(TPMValueProperty, value); }
        }

        /// <summary>
        /// Lays out the acceptable and preferred bands and the limit labels in pixels. It also sets
        /// the control's pixels-per-unit ratio that OnTPMChanged uses.
        /// </summary>
        private static void OnMaximumCompilantTPMChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The usable width is the screen width minus a per-idiom allowance: 84 on tablet and
            // 48 on phone. Any other idiom uses 0, so its bar spans the full screen width.
            int newlayoutwidth = 0;
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                newlayoutwidth = 84;
            }
            else
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    newlayoutwidth = 48;
                }
            }
            TPMControlItem maximumTemp = bindable as TPMControlItem;
            // If the range is empty or inverted (abc <= 0), the ratio falls back to 1 so that the
            // division below never divides by zero or goes negative. Example: ScreenWidth 400 on a
            // phone with a range of 0..100 gives (400 - 48) / 100 = 3.52 pixels per unit.
            double abc = maximumTemp.MaximumTPMRange - maximumTemp.MinimumTPMRange;
            maximumTemp.indexRatio = abc > 0 ? (App.ScreenWidth - newlayoutwidth) / (maximumTemp.MaximumTPMRange - maximumTemp.MinimumTPMRange) : 1;
            double margin = 0;
            // The left margin of the acceptable band is the distance from the scale's start to the
            // compliant minimum, in pixels. With a ratio of 3.52, a scale starting at 0 and a
            // compliant minimum of 20, the margin is 70.4. A compliant minimum at or below the
            // scale's start pins the band to the left edge.
            if (maximumTemp.MinimumTPMCompilantRange > maximumTemp.MinimumTPMRange)
            {
                margin = ((maximumTemp.MinimumTPMCompilantRange - maximumTemp.MinimumTPMRange) * maximumTemp.indexRatio);
            }
            else
            {
                margin = 0;
            }

            // desiredTPM is the pixel width of the compliant band. With a compliant range of
            // 20..60 and a ratio of 3.52, it is 140.8. If the compliant maximum is below the
            // minimum, the width is negative and the band's size and margin are left unchanged.
            var desiredTPM = ((maximumTemp.MaximumTPMCompilantRange - maximumTemp.MinimumTPMCompilantRange) * maximumTemp.indexRatio);
            if (desiredTPM >= 0 && margin >= 0)
            {
                maximumTemp.lblAcceptableTPM.WidthRequest = desiredTPM;
                maximumTemp.lblAcceptableTPM.Margin = new Thickness(margin, 0, 0, 0);
            }
            else if (desiredTPM >= 0 && margin < 0)
            {
                maximumTemp.lblAcceptableTPM.Margin = 0;
                maximumTemp.lblAcceptableTPM.WidthRequest = desiredTPM + margin;
            }
            // The preferred band is drawn only when both preferred limits are set and the
            // preferred maximum is not zero. Otherwise the else branch collapses the band and
            // switches to the legend without the preferred entry.
            if (maximumTemp.MinimumTPMPreferredRange != null && maximumTemp.MaximumTPMPreferredRange != null && maximumTemp.MaximumTPMPreferredRange != 0)
            {
                maximumTemp.ComplianceLegendWithDesiredTemp.IsVisible = true;
                maximumTemp.ComplianceLegendWithoutDesiredTemp.IsVisible = false;
                // Preferred positions are rounded to whole pixels by Convert.ToInt32. A preferred
                // minimum at or below the scale's start gives a margin of 0.
                var marginPreferred = maximumTemp.MinimumTPMPreferredRange <= maximumTemp.MinimumTPMRange ? 0 : Convert.ToInt32((maximumTemp.MinimumTPMPreferredRange - maximumTemp.MinimumTPMRange) * maximumTemp.indexRatio);
                var abcPreferred = Convert.ToInt32((maximumTemp.MaximumTPMPreferredRange - maximumTemp.MinimumTPMPreferredRange) * maximumTemp.indexRatio);
                if (abcPreferred >= 0 && marginPreferred >= 0)
                {
                    maximumTemp.lblDesiredTPM.WidthRequest = abcPreferred;
                    maximumTemp.lblDesiredTPM.Margin = new Thickness(marginPreferred, 0, 0, 0);
                }
                else if (abcPreferred >= 0 && marginPreferred < 0)
                {
                    maximumTemp.lblAcceptableTPM.Margin = 0;
                    maximumTemp.lblAcceptableTPM.WidthRequest = 0;
                    maximumTemp.lblDesiredTPM.WidthRequest = abcPreferred + marginPreferred;
                }
                // The preferred label sits after the compliant band width plus the preferred band
                // width, measured from the left edge.
                var preferredMinPosition = desiredTPM + abcPreferred;
                maximumTemp.lblpreferredTPM.Margin = new Thickness(preferredMinPosition, 0, 0, 0);
                // The preferred label's text is filled in only when neither preferred limit is
                // zero.
                if (maximumTemp.MaximumTPMPreferredRange != 0 && maximumTemp.MinimumTPMPreferredRange != 0)
                {
                    maximumTemp.lblpreferredTPM.Text = maximumTemp.MaximumTPMPreferredRange.ToString();
                }
            }
            else
            {
                maximumTemp.lblDesiredTPM.Margin = 0;
                maximumTemp.lblDesiredTPM.WidthRequest = 0;
                maximumTemp.ComplianceLegendWithoutDesiredTemp.IsVisible = true;
                maximumTemp.ComplianceLegendWithDesiredTemp.IsVisible = false;
            }
            // The minimum label uses a fixed 4-pixel inset. The compliance label is offset by the
            // compliant band's width, not by its end position.
            maximumTemp.lblMinTPM.Margin = new Thickness(4, 0, 0, 0);
            maximumTemp.lblMinTPM.Text = maximumTemp.MinimumTPMRange.ToString();
            maximumTemp.lblComplianceTPM.Margin = new Thickness(desiredTPM, 0, 0, 0);
            maximumTemp.lblComplianceTPM.Text = maximumTemp.MaximumTPMCompilantRange.ToString();
            maximumTemp.lblMaxTPM.WidthRequest = App.ScreenWidth - 20;
            maximumTemp.lblMaxTPM.Text = maximumTemp.MaximumTPMRange.ToString();
        }

        /// <summary>
        /// Sets the compliance state for a new value and moves both indicators (slReader and
        /// slBTReader) to the matching pixel offset. It relies on the indexRatio left by the last
        /// layout pass.
        /// </summary>
        private static void OnTPMChanged(BindableObject bindable, object oldValue, object newValue)
        {
            TPMControlItem temp = bindable as TPMControlItem;
            if (newValue != null)
            {
                // The decimal? value arrives boxed, and it is converted to double so it can be
                // compared with the double range properties.
                double temperature = Convert.ToDouble(newValue);
                // When both preferred limits are set, there are three outcomes. The compliant
                // range is tested first, so a value that lies in both the compliant range and the
                // preferred range is reported as Acceptable, not Preferred. Example: with
                // compliant 20..60 and preferred 10..80, a value of 30 is Acceptable, 70 is
                // Preferred and 90 is NonCompliant.
                if (temp.MinimumTPMPreferredRange != null && temp.MaximumTPMPreferredRange != null)
                {
                    if (temperature >= temp.MinimumTPMCompilantRange && temperature <= temp.MaximumTPMCompilantRange)
                    {
                        temp.IsCompliant = true;
                        temp.Compliance = ComplianceEnum.Acceptable;
                    }
                    else if (temperature >= temp.MinimumTPMPreferredRange && temperature <= temp.MaximumTPMPreferredRange)
                    {
                        temp.IsCompliant = true;
                        temp.Compliance = ComplianceEnum.Preferred;
                    }
                    else
                    {
                        temp.IsCompliant = false;
                        temp.Compliance = ComplianceEnum.NonCompliant;
                    }
                }
                else
                {
                    if (temperature >= temp.MinimumTPMCompilantRange && temperature <= temp.MaximumTPMCompilantRange)
                    {
                        temp.IsCompliant = true;
                        temp.Compliance = ComplianceEnum.Compliant;
                    }
                    else
                    {
                        temp.IsCompliant = false;
                        temp.Compliance = ComplianceEnum.NonCompliant;
                    }
                }
                // Inside the scale, the offset is (value - MinimumTPMRange) * indexRatio plus 5 on
                // tablet or 4 on phone. Example: a value of 50 with a scale starting at 0 and a
                // ratio of 3.52 gives 180 on a phone. On other idioms the offset stays 0.
                if (temperature >= temp.MinimumTPMRange && temperature <= temp.MaximumTPMRange)
                {
                    double indicatorMargin = 0;
                    if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        indicatorMargin = (((double)temperature - temp.MinimumTPMRange) * temp.indexRatio) + 5;
                    }
                    else if (Device.Idiom == TargetIdiom.Phone)
                    {
                        indicatorMargin = (((double)temperature - temp.MinimumTPMRange) * temp.indexRatio) + 4;
                    }

                    temp.slReader.Margin = new Thickness(indicatorMargin, 0, 0, 0);
                    temp.slBTReader.Margin = new Thickness(indicatorMargin, 0, 0, 0);
                }
                else if (temperature < temp.MinimumTPMRange)
                {
                    if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        temp.slReader.Margin = new Thickness((padding + 0), 0, 0, 0);
                        temp.slBTReader.Margin = new Thickness((padding + 0), 0, 0, 0);
                    }
                    else if (Device.Idiom == TargetIdiom.Phone)
                    {
                        temp.slReader.Margin = new Thickness((padding - 4), 0, 0, 0);
                        temp.slBTReader.Margin = new Thickness((padding - 4), 0, 0, 0);
                    }
                }
                else if (temperature > temp.MaximumTPMRange)
                {
                    double rangeMargin = 0;
                    if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        rangeMargin = ((temp.MaximumTPMRange - temp.MinimumTPMRange) * temp.indexRatio) + 12;
                    }
                    else if (Device.Idiom == TargetIdiom.Phone)
                    {
                        rangeMargin = ((temp.MaximumTPMRange - temp.MinimumTPMRange) * temp.indexRatio) + 10;
                    }
                    temp.slReader.Margin = new Thickness(rangeMargin, 0, 0, 0);
                    temp.slBTReader.Margin = new Thickness(rangeMargin, 0, 0, 0);
                }
            }
            else
            {
                temp.slReader.Margin = new Thickness((padding + 0), 0, 0, 0);
                temp.slBTReader.Margin = new Thickness((padding + 0), 0, 0, 0);
            }
        }
        #endregion
    }
}
