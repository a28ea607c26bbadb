/*
 * Builds the view for one row of the dynamic corrective action list, plus helpers that pick
 * resources and values by device. LoadCorrectiveActionItemTemplate lays out a horizontal row with
 * a check box and a text label. These are bound to the item's IsSelected, CorrectiveActionText and
 * CorrectiveActionTypes values. Taps, check changes and label resizes go to the page's handlers.
 * FindResource, PlatformValue and IdiomValue supply styles, the converter and margins chosen by
 * platform and by phone or tablet.
 */
using RalmeMex.Models;
using RalmeMex.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    public partial class DynamicCorrectiveActionPage : ContentPage
    {
        private View LoadCorrectiveActionItemTemplate()
        {
            var itemLayout = new StackLayout
            {
                AutomationId = "DynamicCorrectiveActionListMainGrid",
                BackgroundColor = (Color)FindResource("WhiteSmoke"),
                Orientation = StackOrientation.Horizontal,
                Margin = IdiomValue(
                    PlatformValue(new Thickness(16, 0, 16, 10), new Thickness(16, 0)),
                    PlatformValue(new Thickness(32, 0, 32, 10), new Thickness(32, 0))),
                Padding = new Thickness(-2, 0)
            };
            // The row's enabled state is the item's CorrectiveActionTypes value passed through the
            // converter found in page or app resources.
            itemLayout.SetBinding(IsEnabledProperty, new Binding("CorrectiveActionTypes",
                converter: (IValueConverter)FindResource("CorrectiveActionTypeConverter")));

            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += OnCorrectiveActionItemSelected;
            itemLayout.GestureRecognizers.Add(tapGesture);

            var checkBox = new CheckBox
            {
                AutomationId = "DynamicCorrectiveActionSwitchControl",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Margin = PlatformValue(
                    IdiomValue(new Thickness(-3, -4, -3, 0), new Thickness(-3, -10, -3, 0)),
                    IdiomValue(new Thickness(-3), new Thickness(-3)))
            };
            Grid.SetColumn(checkBox, 0);
            // Two-way binding writes each tick back to IsSelected, and CheckedChanged runs on
            // every change, including ones pushed by the binding.
            checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected", BindingMode.TwoWay));
            checkBox.CheckedChanged += CheckBox_CheckedChanged;
            itemLayout.Children.Add(checkBox);

            var textLabel = new Label
            {
                AutomationId = "DynamicCorrectiveActionTextLabel",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = PlatformValue(
                    IdiomValue(new Thickness(-3, 10, -3, 0), new Thickness(-3, 5, -3, 0)),
                    IdiomValue(new Thickness(10, 15, 2, 0), new Thickness(10, 15, 2, 0))),
                Style = (Style)FindResource("CorrectiveActionContentStyle")
            };
            textLabel.SetBinding(Label.TextProperty, new Binding("CorrectiveActionText"));
            textLabel.SizeChanged += CorrectiveAction_Label_SizeChanged;

            // The label's formatted string repeats the bound action text and adds a trailing line
            // break span after it.
            var textSpan = new Span();
            textSpan.SetBinding(Span.TextProperty, new Binding("CorrectiveActionText"));
            var formattedText = new FormattedString();
            formattedText.Spans.Add(textSpan);
            formattedText.Spans.Add(new Span { Text = Environment.NewLine });
            textLabel.FormattedText = formattedText;
            itemLayout.Children.Add(textLabel);

            return itemLayout;
        }

        /// <summary>
        /// Page resources are searched before application resources, so a page entry overrides an
        /// app entry with the same key; returns null when neither holds it.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        private static T PlatformValue<T>(T iOS, T android)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return iOS;
                case Device.Android:
                    return android;
                // Any other platform gets default(T), which for Thickness is zero on every side.
                default:
                    return default(T);
            }
        }

        private static T IdiomValue<T>(T phone, T tablet)
        {
            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    return phone;
                case TargetIdiom.Tablet:
                    return tablet;
                // Desktop, TV, watch or unsupported idioms also fall back to default(T).
                default:
                    return default(T);
            }
        }
    }
}
