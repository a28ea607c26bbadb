/*
 * Builds, in code, the view shown for each checklist item of the manager sign-off accordion. Each
 * view is a shadowed grid holding the item name, three caption/value rows, a right-pointing arrow
 * and two grey status boxes, wrapped in a light-grey stack. CreateItemTemplate hands
 * CreateItemView to a DataTemplate, and small helpers each build one kind of label, row or frame
 * and place it with attached Grid properties. Styles, fonts, colours and converters all come
 * through GetResource. Bindings with no explicit source resolve against the item, while the tap
 * command binds to this control's own context.
 */
using RalmeMex.Common.Localization;
using RalmeMex.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManagerSignOffAccordion : ContentView
    {
        /// <summary>
        /// Grey fill shared by both status frames of every item.
        /// </summary>
        private static readonly Color StatusBackgroundColor = Color.FromRgb(173, 175, 175);

        private DataTemplate CreateItemTemplate()
        {
            // DataTemplate is given a factory delegate, so CreateItemView runs again for each item
            // and no view tree is shared between items.
            return new DataTemplate(CreateItemView);
        }

        private View CreateItemView()
        {
            var itemGrid = new Grid
            {
                AutomationId = "ManagerSignOffAccordionDataTemplateGridLayout",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = (Color)GetResource("AccordionColor"),
                Margin = new Thickness(0)
            };

            // One resource value drives the shadow radius and both offsets; the cast throws if the
            // resource is not a double.
            var shadowValue = (double)GetResource("ShadowGridValue");
            itemGrid.SetValue(ShadowEffect.HasShadowProperty, true);
            itemGrid.SetValue(ShadowEffect.RadiusProperty, shadowValue);
            itemGrid.SetValue(ShadowEffect.DistanceXProperty, shadowValue);
            itemGrid.SetValue(ShadowEffect.DistanceYProperty, shadowValue);

            var tapGesture = new TapGestureRecognizer();
            // Binding to this control makes the command come from the accordion's own
            // BindingContext rather than the item's, while the parameter "." passes the tapped
            // item itself.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ItemTappedCommand", source: this));
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            itemGrid.GestureRecognizers.Add(tapGesture);

            // Rows are used as 0 for the name, 1 to 3 for the detail rows and 4 for the status
            // boxes.
            for (int row = 0; row < 5; row++)
            {
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            // Once the auto columns are sized, column 0 and column 2 split the remaining width 10
            // to 1; the name and detail rows sit in column 0 and the arrow in column 2.
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // No row or column is set, so the name lands in row 0, column 0.
            var nameLabel = CreateDetailLabel("SignoffChecklistItemNameLabel");
            nameLabel.Margin = new Thickness(16, 18, 0, 0);
            nameLabel.SetBinding(Label.TextProperty, "Name");
            // NoWrap keeps a long name on a single line, so row 0 stays one line tall.
            nameLabel.LineBreakMode = LineBreakMode.NoWrap;
            nameLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
            itemGrid.Children.Add(nameLabel);

            itemGrid.Children.Add(CreateDetailRow("SignoffChecklistSubmittedLayout", 1,
                CreateCaptionLabel("SignoffChecklistItemSubmittedTextLabel", "SIGNOFF_SubmittedBy_Text"),
                CreateValueLabel("SignoffChecklistItemSubmittedByLabel", new Binding("SubmittedBy"))));

            itemGrid.Children.Add(CreateDetailRow("SignoffChecklistReviewedLayout", 2,
                CreateCaptionLabel("SignoffChecklistReviewedByLabel", "SIGNOFF_ReviewedBy_Text"),
                CreateValueLabel("SignoffChecklistReviewedByAndDateLayout", new Binding("ReviewedByAndDate"))));

            // The converter receives "ManagerSignOff" as its parameter when it formats the
            // submitted device time.
            itemGrid.Children.Add(CreateDetailRow("SignoffChecklistSubmittedAtLayout", 3,
                CreateCaptionLabel("SignoffChecklistSubmittedAtLabel", "SIGNOFF_SubmittedAt_Text"),
                CreateValueLabel("SubmittedDeviceTimeLabel", new Binding("SubmittedDeviceTime",
                    converter: (IValueConverter)GetResource("DeviceInfoDateTimeConverter"),
                    converterParameter: "ManagerSignOff"))));

            // Arrow size and margin depend on platform and idiom: an iOS tablet gets 50 by 50 with
            // a right margin of -10, an Android phone 12 wide by 20 high with a right margin of 5.
            bool isIos = Device.RuntimePlatform == Device.iOS;
            bool isTablet = Device.Idiom == TargetIdiom.Tablet;
            var arrowImage = new Image
            {
                AutomationId = "HelpMoreImage",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = isIos ? 50 : 20,
                WidthRequest = isIos ? 50 : (isTablet ? 20 : 12),
                Source = "dropdown_arrow",
                Rotation = 270,
                Margin = isTablet
                    ? (isIos ? new Thickness(0, 0, -10, 0) : new Thickness(0, 0, 4.5, 0))
                    : new Thickness(0, 0, 5, 0)
            };
            // Spanning rows 0 to 3 centres the arrow against the name and details but keeps it out
            // of the status row.
            Grid.SetRowSpan(arrowImage, 4);
            Grid.SetColumn(arrowImage, 2);
            itemGrid.Children.Add(arrowImage);

            // Its two equal star columns give each status frame half of the width across grid
            // columns 0 to 2.
            var statusGrid = new Grid
            {
                AutomationId = "CompletionStatusStackLayout",
                Margin = new Thickness(8, 8, 8, 20)
            };
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            Grid.SetRow(statusGrid, 4);
            Grid.SetColumn(statusGrid, 0);
            Grid.SetColumnSpan(statusGrid, 3);

            statusGrid.Children.Add(CreateStatusFrame("CompletionStatusLayout", 0,
                CreateStatusLabel("CompletionStatusStateLabel", new Binding("State",
                    converter: (IValueConverter)GetResource("CompletionStatusLanuguageConverter")))));
            statusGrid.Children.Add(CreateStatusFrame("SubmitStatusLayout", 1,
                CreateStatusLabel("SubmitStatusLabel", new Binding("SubmitStatus"))));
            itemGrid.Children.Add(statusGrid);

            // This stack, not the grid, is the template's root view.
            var itemLayout = new StackLayout
            {
                AutomationId = "ManagerSignOffAccordionDataTemplateLayout",
                BackgroundColor = Color.LightGray
            };
            itemLayout.Children.Add(itemGrid);
            return itemLayout;
        }

        /// <summary>
        /// Only the row is set, so every detail row sits in column 0; children are added in the
        /// order passed, caption before value.
        /// </summary>
        private StackLayout CreateDetailRow(string automationId, int row, params View[] children)
        {
            var rowLayout = new StackLayout
            {
                AutomationId = automationId,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(16, 0, 0, 0)
            };
            Grid.SetRow(rowLayout, row);
            foreach (var child in children)
            {
                rowLayout.Children.Add(child);
            }
            return rowLayout;
        }

        /// <summary>
        /// Common base for caption, value and name labels; the explicit font family is applied on
        /// top of the shared style.
        /// </summary>
        private Label CreateDetailLabel(string automationId)
        {
            return new Label
            {
                AutomationId = automationId,
                Style = (Style)GetResource("SignoffChecklistItemStyle"),
                FontFamily = (string)GetResource("RobotoLightFontFamily")
            };
        }

        private Label CreateCaptionLabel(string automationId, string textKey)
        {
            var label = CreateDetailLabel(automationId);
            // The caption text is resolved once, when the view is built, from the localisation
            // key.
            label.Text = Translate(textKey);
            return label;
        }

        private Label CreateValueLabel(string automationId, BindingBase textBinding)
        {
            var label = CreateDetailLabel(automationId);
            // The left margin of 5 separates the value from its caption on the same line.
            label.Margin = new Thickness(5, 0, 0, 0);
            label.SetBinding(Label.TextProperty, textBinding);
            return label;
        }

        private Frame CreateStatusFrame(string automationId, int column, Label content)
        {
            var frame = new Frame
            {
                AutomationId = automationId,
                BackgroundColor = StatusBackgroundColor,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0, 0, 10),
                HasShadow = false,
                CornerRadius = 0f,
                Padding = new Thickness(10),
                Content = content
            };
            // The frame's height follows the item's IsSelected through the converter, so the
            // status boxes resize with selection.
            frame.SetBinding(VisualElement.HeightRequestProperty, new Binding("IsSelected",
                converter: (IValueConverter)GetResource("AccordionContentHeightConverter")));
            Grid.SetColumn(frame, column);
            return frame;
        }

        /// <summary>
        /// Status text is bold, white and centred both ways inside its grey frame.
        /// </summary>
        private Label CreateStatusLabel(string automationId, BindingBase textBinding)
        {
            var label = new Label
            {
                AutomationId = automationId,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)GetResource("SignoffChecklistItemStyle"),
                HorizontalOptions = LayoutOptions.Center,
                FontFamily = (string)GetResource("RobotoBoldFontFamily"),
                TextColor = Color.White,
                Margin = new Thickness(0)
            };
            label.SetBinding(Label.TextProperty, textBinding);
            return label;
        }

        private static string Translate(string key)
        {
            // The extension is called with a null service provider and its result is cast to
            // string.
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        /// <summary>
        /// Walks up from this control through its parents and returns the first matching entry
        /// found in a VisualElement's resources, falling back to the application's resources, whose
        /// indexer throws if the key is absent there too.
        /// </summary>
        private object GetResource(string key)
        {
            Element element = this;
            while (element != null)
            {
                if (element is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }
                // Parents that are not VisualElements are still passed through, just not searched.
                element = element.Parent;
            }
            return Application.Current.Resources[key];
        }
    }
}
