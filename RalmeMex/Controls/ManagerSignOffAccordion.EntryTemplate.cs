/*
 * Builds in code the view for one accordion item: a three-row grid with a shadowed, tappable
 * header in row 0 and a list of checklists in row 2 that shows only while the item's IsSelected is
 * true. The header shows the item's Name and NonCompliant values, plus an arrow whose rotation
 * follows IsSelected through a converter. Tapping the header runs the AccordionHeaderTapped
 * command from accordionLayout's binding context and passes the item itself. Resources are looked
 * up on this control first, then application-wide, and OnIdiom and OnPlatform pick sizes by
 * device.
 */
using RalmeMex.Effects;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public partial class ManagerSignOffAccordion : ContentView
    {
        internal View LoadAccordionTemplate()
        {
            var mainGrid = new Grid
            {
                AutomationId = "ManagerSignOffAccordionMainGridLayout",
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.Start
            };
            // Three Auto rows, but nothing is placed in row 1, so with RowSpacing 0 it adds no
            // visible gap between header and list.
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var headerFrame = new Frame
            {
                AutomationId = "ManagerSignOffAccordionFrame",
                BorderColor = Color.White,
                BackgroundColor = Color.FromHex("#FEFEFE"),
                Padding = new Thickness(0),
                CornerRadius = 0,
                Margin = OnIdiom(new Thickness(32, 2, 32, 2), new Thickness(16, 2, 16, 2))
            };
            // The radius and both offsets all read the same ShadowGridValue resource, so the
            // shadow's blur and offset are equal; that resource must be a double or the casts
            // throw.
            headerFrame.SetValue(ShadowEffect.HasShadowProperty, true);
            headerFrame.SetValue(ShadowEffect.RadiusProperty, (double)FindResource("ShadowGridValue"));
            headerFrame.SetValue(ShadowEffect.DistanceXProperty, (double)FindResource("ShadowGridValue"));
            headerFrame.SetValue(ShadowEffect.DistanceYProperty, (double)FindResource("ShadowGridValue"));

            var headerTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            // The command is read from accordionLayout's BindingContext rather than this item's,
            // so one handler on the outer context serves every item.
            headerTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.AccordionHeaderTapped", source: accordionLayout));
            // Binding to "." passes the item bound to this template, so the handler can tell which
            // header was tapped.
            headerTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            headerFrame.GestureRecognizers.Add(headerTap);

            var headerLayout = new StackLayout
            {
                AutomationId = "ManagerSignOffAccordionNotificationLayout",
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(15),
                Padding = new Thickness(0)
            };

            var titleLabel = new Label
            {
                AutomationId = "NotificationTitleLabel",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(5, 0, 0, 0),
                FontFamily = (string)FindResource("RobotoLightFontFamily"),
                FontSize = OnIdiom((double)FindResource("Font_Medium_Tablet"), (double)FindResource("Font_Medium_Phone")),
                VerticalTextAlignment = TextAlignment.Center,
                Style = (Style)FindResource("NotificationTitleStyle")
            };
            titleLabel.SetBinding(Label.TextProperty, "Name");
            headerLayout.Children.Add(titleLabel);

            var nonCompliantLabel = new Label
            {
                AutomationId = "NonCompliantLabel",
                Margin = new Thickness(0, 0, 20, 0),
                FontSize = OnIdiom((double)FindResource("Font_Medium_Tablet"), (double)FindResource("Font_Medium_Phone")),
                Style = (Style)FindResource("NotificationTitleStyle"),
                FontFamily = (string)FindResource("RobotoLightFontFamily"),
                VerticalTextAlignment = TextAlignment.Center
            };
            nonCompliantLabel.SetBinding(Label.TextProperty, "NonCompliant");
            headerLayout.Children.Add(nonCompliantLabel);

            var arrowImage = new Image
            {
                AutomationId = "HelpMoreImage",
                Margin = OnPlatform(new Thickness(0, 0, -18, 0), new Thickness(0)),
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = OnIdiom(OnPlatform(50d, 20d), OnPlatform(50d, 10d)),
                WidthRequest = OnIdiom(OnPlatform(50d, 20d), OnPlatform(50d, 12d)),
                Source = "dropdown_arrow"
            };
            arrowImage.SetBinding(VisualElement.RotationProperty, new Binding("IsSelected", converter: (IValueConverter)FindResource("AccordianSelectionIndicator")));
            headerLayout.Children.Add(arrowImage);

            headerFrame.Content = headerLayout;
            mainGrid.Children.Add(headerFrame);

            var checklistLayout = new StackLayout
            {
                AutomationId = "ManagerSignOffAccordionStackLayout",
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Margin = OnIdiom(new Thickness(32, 2, 32, 2), new Thickness(16, 2, 16, 2))
            };
            Grid.SetRow(checklistLayout, 2);
            // Visibility and the height request are both driven by IsSelected, so collapsing hides
            // the list and the converter can also shrink its requested height.
            checklistLayout.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
            checklistLayout.SetBinding(VisualElement.HeightRequestProperty, new Binding("IsSelected", converter: (IValueConverter)FindResource("AccordionContentHeightConverter")));
            // BindableLayout creates one child per element of Checklists, each built from the
            // template that CreateItemTemplate returns.
            checklistLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Checklists");
            BindableLayout.SetItemTemplate(checklistLayout, CreateItemTemplate());
            mainGrid.Children.Add(checklistLayout);

            return mainGrid;
        }

        private object FindResource(string key)
        {
            // A key found in this control's own Resources wins over an application-level entry
            // with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            // Falls back to the application dictionary; a key missing there too makes the indexer
            // throw instead of returning null.
            return Application.Current.Resources[key];
        }

        private static T OnIdiom<T>(T tablet, T phone)
        {
            // Any idiom other than Tablet, such as Phone or Desktop, gets the phone value.
            return Device.Idiom == TargetIdiom.Tablet ? tablet : phone;
        }

        private static T OnPlatform<T>(T iOS, T android)
        {
            // Every platform other than iOS gets the second argument, not only Android.
            return Device.RuntimePlatform == Device.iOS ? iOS : android;
        }
    }
}
