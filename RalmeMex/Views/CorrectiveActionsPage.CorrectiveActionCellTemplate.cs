/*
 * Builds, in code, the row view for a list of corrective actions: a horizontal stack holding a
 * checkbox bound to IsSelected and a label bound to CorrectiveActionText, wrapped in a ViewCell
 * whose enabled state comes from CorrectiveActionTypes through a converter. Margins are picked per
 * platform and device idiom by SelectMargin. The converter and label style are found by
 * FindResource, which searches the page held in root first, then the application's resources.
 */
using System.Collections.Generic;
using Acr.UserDialogs;
using RalmeMex.Common;
using RalmeMex.Common.Localization;
using RalmeMex.Interfaces;
using RalmeMex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    public partial class CorrectiveActionsPage : ContentPage
    {
        private sealed partial class CorrectiveActionCellTemplate
        {
            /// <summary>
            /// If this page is null or lacks a key, FindResource falls through to the application's
            /// resources.
            /// </summary>
            internal CorrectiveActionsPage root;
            private object[] parentValues => new object[] { root };

            internal object LoadDataTemplate()
            {
                ViewCell viewCell = new ViewCell();

                // Throws KeyNotFoundException if neither the page nor the application defines this
                // key, so the cell cannot be built without it.
                IValueConverter typeConverter = (IValueConverter)FindResource("CorrectiveActionTypeConverter");

                // The converter turns the row's CorrectiveActionTypes value into the bool that
                // enables or disables the whole cell.
                viewCell.SetBinding(Cell.IsEnabledProperty, new Binding("CorrectiveActionTypes", BindingMode.Default, typeConverter));

                StackLayout stackLayout = new StackLayout
                {
                    AutomationId = "CorrectiveActionsPageDataTemplateGrid",
                    Padding = new Thickness(-2.0, 8.0),
                    Orientation = StackOrientation.Horizontal
                };

                CheckBox checkBox = new CheckBox
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    AutomationId = "selectedCheckboxId"
                };

                // TwoWay, so ticking the box writes back to the row item's IsSelected instead of
                // only displaying it.
                checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected", BindingMode.TwoWay));

                // Arguments are ordered iOS tablet, iOS phone, Android tablet, Android phone; for
                // example, on an Android phone the checkbox gets a uniform -3 margin.
                checkBox.Margin = SelectMargin(
                    new Thickness(-3, -10, -3, 0),
                    new Thickness(-3, -4, -3, 0),
                    new Thickness(-3),
                    new Thickness(-3));

                stackLayout.Children.Add(checkBox);

                Label label = new Label
                {
                    AutomationId = "CorrectiveActionTextLabel",
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };

                label.SetBinding(Label.TextProperty, new Binding("CorrectiveActionText"));

                label.Margin = SelectMargin(
                    new Thickness(-3, -10, 1, 0),
                    new Thickness(-3, -4, 1, 0),
                    new Thickness(10, -3, 2, -3),
                    new Thickness(10, -3, 2, -3));

                label.Style = (Style)FindResource("CorrectiveActionContentStyle");

                stackLayout.Children.Add(label);

                viewCell.View = stackLayout;

                return viewCell;
            }

            /// <summary>
            /// Any other idiom or platform gets default(Thickness), which is zero on every side.
            /// </summary>
            private static Thickness SelectMargin(Thickness iOSTablet, Thickness iOSPhone, Thickness androidTablet, Thickness androidPhone)
            {
                bool isTablet = Device.Idiom == TargetIdiom.Tablet;
                bool isPhone = Device.Idiom == TargetIdiom.Phone;

                switch (Device.RuntimePlatform)
                {
                    case Device.iOS:
                        return isTablet ? iOSTablet : isPhone ? iOSPhone : default(Thickness);
                    case Device.Android:
                        return isTablet ? androidTablet : isPhone ? androidPhone : default(Thickness);
                    default:
                        return default(Thickness);
                }
            }

            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (object parent in parentValues)
                    {
                        // The first element holding the key wins, so a page resource shadows an
                        // application resource of the same name.
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
                        {
                            return value;
                        }
                    }
                }

                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                {
                    return appValue;
                }

                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
