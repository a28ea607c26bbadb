/*
 * Builds, in code, the list cell that shows one checklist question, and hands it back as a
 * ViewCell from LoadDataTemplate. Bindings with no source resolve against the cell's own
 * BindingContext, the question item. Bindings whose source is the control found by FindReference
 * reach the page-level BindingContext through "BindingContext."-prefixed paths. Styles, converters
 * and colours come from FindResource, which searches the root control's resources and then the
 * application's. The root field must be set before LoadDataTemplate runs, because both lookups
 * read it through parentValues.
 */
using RalmeMex.Common.Localization;
using RalmeMex.Effects;
using RalmeMex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace RalmeMex.Controls
{
    public partial class ChecklistContent : ContentView
    {
        private sealed partial class QuestionRowTemplate
        {
            /// <summary>
            /// Owning control that supplies local resources and the name scope. If it is left null,
            /// parentValues holds only null: FindResource then goes straight to the application
            /// dictionary, and FindReference returns null.
            /// </summary>
            internal ChecklistContent root;
            /// <summary>
            /// Builds a new one-element array on each access. Both lookup loops therefore search
            /// only the root control.
            /// </summary>
            private object[] parentValues => new object[] { root };

            internal object LoadDataTemplate()
            {
                // Resolved once per built cell and reused as the binding source for every command
                // and page-level binding below.
                var checklistContentControl = FindReference("ChecklistContentControl");

                var grid = new Grid
                {
                    AutomationId = "undefinedTemplate",
                    Style = (Style)FindResource("QuestionRootGridStyle"),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The inverse converter turns IsReadOnly true into IsEnabled false. Disabling the
                // grid also disables the tap gestures on its children, so read-only questions
                // cannot be changed.
                grid.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsReadOnly", converter: (IValueConverter)FindResource("BooleanInverseConverter")));
                grid.SetValue(ShadowEffect.HasShadowProperty, true);
                // The same resource value feeds the shadow radius and both offsets, so the shadow
                // extends equally right and down.
                grid.SetValue(ShadowEffect.RadiusProperty, (double)FindResource("ShadowGridValue"));
                grid.SetValue(ShadowEffect.DistanceXProperty, (double)FindResource("ShadowGridValue"));
                grid.SetValue(ShadowEffect.DistanceYProperty, (double)FindResource("ShadowGridValue"));

                // Five auto-height rows size to their content. Row 1 has no children, so it
                // collapses to zero height.
                for (var row = 0; row < 5; row++)
                {
                    grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                }

                // Star widths split the row by proportion. On a phone the columns are 4:88:9,
                // about 4%, 87% and 9% of 101 parts. On a tablet they are 3:88:8, so the text
                // column gets about 89% of 99.
                grid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new OnIdiom<GridLength> { Phone = new GridLength(4, GridUnitType.Star), Tablet = new GridLength(3, GridUnitType.Star) }
                });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(88, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new OnIdiom<GridLength> { Phone = new GridLength(9, GridUnitType.Star), Tablet = new GridLength(8, GridUnitType.Star) }
                });

                // Row 0, column 0 by default. The trigger below recolours this strip when the
                // question has been answered.
                var answeredBox = new BoxView
                {
                    AutomationId = "ChecklistPageUndefinedIsAnsweredBoxview",
                    Style = (Style)FindResource("QuestionSeparatorStyle")
                };
                Grid.SetRow(answeredBox, 0);
                // The trigger compares the bound IsAnswered value with the string "True". The
                // setter applies only while they match, and otherwise the style's colour stays in
                // place.
                var answeredTrigger = new DataTrigger(typeof(BoxView))
                {
                    Binding = new Binding("IsAnswered"),
                    Value = "True"
                };
                answeredTrigger.Setters.Add(new Setter { Property = BoxView.ColorProperty, Value = FindResource("BrateroBlue") });
                answeredBox.Triggers.Add(answeredTrigger);
                grid.Children.Add(answeredBox);

                // No row or column is set, so this fixed-size spacer shares row 0, column 0 with
                // the answered strip and gives that cell its minimum size.
                var iconSpacer = new ContentView
                {
                    HeightRequest = new OnIdiom<double> { Phone = 20d, Tablet = 30d },
                    WidthRequest = new OnIdiom<double> { Phone = 20d, Tablet = 30d }
                };
                grid.Children.Add(iconSpacer);

                var questionLabel = new Label
                {
                    AutomationId = "ChecklistPageUndefinedQuestionLabel",
                    Style = (Style)FindResource("ChecklistQuestionTextStyle")
                };
                Grid.SetColumn(questionLabel, 1);
                questionLabel.SetBinding(Label.TextProperty, new Binding("Text"));
                // The enabled state follows the selected checklist's IsActive on the page view
                // model, not a property of the question item.
                questionLabel.SetBinding(VisualElement.IsEnabledProperty, new Binding("BindingContext.SelectedChecklist.IsActive", source: checklistContentControl));
                // Label text colour follows IsEnabled through the Disabled and Normal states,
                // greying the question for inactive checklists.
                VisualStateManager.GetVisualStateGroups(questionLabel).Add(CreateCommonStates());
                grid.Children.Add(questionLabel);

                // Starts hidden, and nothing in this template binds its IsVisible. It occupies
                // column 2 of row 0, the same cell as the clear-state layout.
                var complianceImage = new Image
                {
                    AutomationId = "ChecklistPageUndefinedIsCompliantImage",
                    Style = (Style)FindResource("BaseComplianceIndicatorStyle"),
                    IsVisible = false
                };
                Grid.SetColumn(complianceImage, 2);
                // The converter maps the item's IsCompliant value to an image source.
                complianceImage.SetBinding(Image.SourceProperty, new Binding("IsCompliant", converter: (IValueConverter)FindResource("ComplianceImageSourceConverter")));
                grid.Children.Add(complianceImage);

                // Placed in row 0, column 2, overlapping the compliance image. The top margin of
                // 15 pushes the clear-state icon down within that cell.
                var clearStateLayout = new StackLayout
                {
                    AutomationId = "ChecklistPageClearUnifiedQuestionStateLayout",
                    Margin = new Thickness(0, 15, 0, 0)
                };
                Grid.SetColumn(clearStateLayout, 2);
                var clearStateTap = new TapGestureRecognizer();
                // The command lives on the page view model. CommandParameter "." passes the
                // question item itself, so one command can serve every row.
                clearStateTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectUnselectQuestionCommand", source: checklistContentControl));
                clearStateTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                clearStateLayout.GestureRecognizers.Add(clearStateTap);
                var clearStateImage = new Image
                {
                    AutomationId = "ChecklistPageClearUnifiedQuestionStateImage",
                    Style = (Style)FindResource("BaseComplianceIndicatorStyle")
                };
                // Icon visibility is a page-wide switch. The icon picture is chosen per question
                // through the converter on ClearQuestionIconSelector.
                clearStateImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.IsSelectClearQuestionEnabled", source: checklistContentControl));
                clearStateImage.SetBinding(Image.SourceProperty, new Binding("ClearQuestionIconSelector", converter: (IValueConverter)FindResource("ChecklistQuestionClearStateImageSourceConverter")));
                clearStateLayout.Children.Add(clearStateImage);
                grid.Children.Add(clearStateLayout);

                var helpLabel = new Label
                {
                    AutomationId = "ChecklistPageUndefinedQuestionhelpLabel",
                    Text = (string)new TranslateExtension { Text = "QUESTION_HELP" }.ProvideValue(null),
                    Style = (Style)FindResource("HelpTextStyle")
                };
                // Row 3 sits below the row 2 checkbox. When IsHelpIconVisible is false the label
                // is hidden, and its auto row shrinks to zero.
                Grid.SetRow(helpLabel, 3);
                Grid.SetColumn(helpLabel, 1);
                helpLabel.SetBinding(VisualElement.IsEnabledProperty, new Binding("BindingContext.SelectedChecklist.IsActive", source: checklistContentControl));
                helpLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsHelpIconVisible"));
                var helpTap = new TapGestureRecognizer();
                // Tapping the help text sends the question item to the page's QuestionHelpCommand,
                // in the same way as the clear-state tap.
                helpTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.QuestionHelpCommand", source: checklistContentControl));
                helpTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                helpLabel.GestureRecognizers.Add(helpTap);
                grid.Children.Add(helpLabel);

                // Row 4, column 1: a vertical stack of the heading, the user's comment text and a
                // photo thumbnail. The whole stack is shown only when the item's
                // IsCommentSectionVisible is true.
                var commentLayout = new StackLayout
                {
                    AutomationId = "ChecklistPageUndefinedIsCommentSectionLayout",
                    Orientation = StackOrientation.Vertical
                };
                Grid.SetRow(commentLayout, 4);
                Grid.SetColumn(commentLayout, 1);
                commentLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCommentSectionVisible"));

                var commentLabel = new Label
                {
                    AutomationId = "ChecklistPageUndefinedCommentLabel",
                    Text = (string)new TranslateExtension { Text = "COMMENTS" }.ProvideValue(null),
                    Style = (Style)FindResource("ChecklistQuestionTextStyle")
                };
                commentLabel.SetBinding(VisualElement.IsEnabledProperty, new Binding("BindingContext.SelectedChecklist.IsActive", source: checklistContentControl));
                // CreateCommonStates returns a new group on each call, so this label gets its own
                // instance rather than sharing the question label's.
                VisualStateManager.GetVisualStateGroups(commentLabel).Add(CreateCommonStates());
                commentLayout.Children.Add(commentLabel);

                var userCommentLabel = new Label
                {
                    AutomationId = "ChecklistPageUndefinedUserCommentLabel",
                    Style = (Style)FindResource("ChecklistPageHistoryCommentStyle")
                };
                // Both this binding and the photo path below read through UserComments on the
                // question item.
                userCommentLabel.SetBinding(Label.TextProperty, new Binding("UserComments.CommentText"));
                commentLayout.Children.Add(userCommentLabel);

                var commentPhoto = new Image
                {
                    AutomationId = "ChecklistPageUndefinedLoadingImage",
                    Margin = new Thickness(5, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    HeightRequest = 50d
                };
                // The local file path is turned into an image source by the thumbnail converter.
                // The thumbnail is shown 50 units high and left-aligned.
                commentPhoto.SetBinding(Image.SourceProperty, new Binding("UserComments.PhotoLocalPath", converter: (IValueConverter)FindResource("ThumbNailPhotoPathConverter")));
                commentLayout.Children.Add(commentPhoto);
                grid.Children.Add(commentLayout);

                // A translucent tint laid across the question when it is marked not available.
                var notAvailableOverlay = new BoxView
                {
                    AutomationId = "ChecklistPageUndefinedIsQuestionNotAvailableBoxview",
                    Color = Color.FromHex("#77D3D3D3")
                };
                // Spans all three columns and every row from row 0. Because it is added after the
                // earlier children, it is drawn on top of them.
                Grid.SetRowSpan(notAvailableOverlay, 6);
                Grid.SetColumnSpan(notAvailableOverlay, 3);
                notAvailableOverlay.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsQuestionNotAvailable"));
                grid.Children.Add(notAvailableOverlay);

                // Added after the overlay, so the checkbox and its label are drawn above the tint
                // and stay visible when the question is marked not available.
                var notAvailableLayout = new StackLayout
                {
                    AutomationId = "ChecklistPageUndefinedIsQuestionNotAvailableLayout",
                    Margin = new Thickness(0, 0, 0, 10),
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Start,
                    HeightRequest = new OnIdiom<double> { Phone = 20d, Tablet = 30d }
                };
                Grid.SetRow(notAvailableLayout, 2);
                Grid.SetColumn(notAvailableLayout, 1);
                // The converter receives the item's IsQNAOptionAvailable value and, as its
                // parameter, the control found above. Its result decides whether the checkbox row
                // appears.
                notAvailableLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                    "IsQNAOptionAvailable",
                    converter: (IValueConverter)FindResource("IsQNACheckboxVisible"),
                    converterParameter: checklistContentControl));
                var notAvailableTap = new TapGestureRecognizer();
                // Tapping anywhere in the checkbox row invokes the page's
                // QuestionNotAvailableCommand with the question item.
                notAvailableTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.QuestionNotAvailableCommand", source: checklistContentControl));
                notAvailableTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                notAvailableLayout.GestureRecognizers.Add(notAvailableTap);

                var notAvailableImage = new Image
                {
                    AutomationId = "ChecklistPageUndefinedIsQuestionNotAvailableImage",
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Aspect = Aspect.AspectFit,
                    Source = ImageSource.FromFile("checkbox_checked.png")
                };
                // The check mark follows the same flag as the overlay. The frame below keeps
                // drawing the empty 18 by 18 box when the mark is hidden.
                notAvailableImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsQuestionNotAvailable"));

                var notAvailableFrame = new Frame
                {
                    AutomationId = "ChecklistPageUndefinedIsQuestionNotAvailableFrame",
                    Padding = new Thickness(0),
                    CornerRadius = 5f,
                    Margin = new Thickness(0),
                    HeightRequest = 18d,
                    WidthRequest = 18d,
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = Color.White,
                    BorderColor = Color.FromHex("#0079CF"),
                    HasShadow = false,
                    Content = notAvailableImage
                };
                notAvailableLayout.Children.Add(notAvailableFrame);

                var notAvailableLabel = new Label
                {
                    AutomationId = "ChecklistPageUndefinedIsQuestionNotAvailableLabel",
                    Text = (string)new TranslateExtension { Text = "QUESTION_CHECKBOX_TEXT" }.ProvideValue(null),
                    VerticalOptions = LayoutOptions.Center
                };
                notAvailableLayout.Children.Add(notAvailableLabel);
                grid.Children.Add(notAvailableLayout);

                // The grid becomes the view of a ViewCell, the cell type that list views host for
                // each item.
                return new ViewCell { View = grid };
            }

            /// <summary>
            /// Switches label text colour between the two colours when IsEnabled changes. It
            /// returns a fresh group with its own states and setters on each call.
            /// </summary>
            private VisualStateGroup CreateCommonStates()
            {
                var disabled = new VisualState { Name = "Disabled" };
                disabled.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("DarkGrayColor") });

                var enabled = new VisualState { Name = "Normal" };
                enabled.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("LightBlackColor") });

                // The states must be named "Disabled" and "Normal" inside "CommonStates", since
                // those are the names the framework switches between when IsEnabled changes.
                var group = new VisualStateGroup { Name = "CommonStates" };
                group.States.Add(disabled);
                group.States.Add(enabled);
                return group;
            }

            /// <summary>
            /// Checks the root's own Resources first, so a key defined there overrides the
            /// application-wide entry with the same name.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }

                // Fallback to the application dictionary. This step has no TryGetValue guard,
                // unlike the root lookup above.
                return Application.Current.Resources[key];
            }

            /// <summary>
            /// Searches the root's name scope for the named element, returning the first non-null
            /// match.
            /// </summary>
            private object FindReference(string name)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is BindableObject bindable && NameScope.GetNameScope(bindable) is INameScope scope)
                    {
                        var found = scope.FindByName(name);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }

                // Reached when the root has no name scope or the name is not registered in it.
                return null;
            }
        }
    }
}
