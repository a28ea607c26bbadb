/*
 * Builds in code the view tree for one checklist question card: a shadowed Grid holding a
 * separator, the question text, a compliance icon, a clear-state icon, a help link, a comments
 * section, a translucent "not available" overlay and a not-available checkbox. Most bindings
 * resolve against the question item that becomes the card's binding context. Commands and
 * checklist-wide flags come from the element named "ChecklistContentControl", found through the
 * name scope of root. Styles, colours and converters are looked up first in root's resources and
 * then in the application's, and a missing key throws. root must therefore be assigned before
 * LoadDataTemplate runs.
 */
namespace RalmeMex.Controls
{
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;
    using System.Collections.Generic;
    using RalmeMex.Common.Localization;
    using Xamarin.Forms.Internals;

    public partial class IosCheckListContent : global::Xamarin.Forms.ContentView
    {
        private sealed partial class QuestionCardTemplate
        {
            /// <summary>
            /// Owning control that anchors every resource and name lookup; internal so the
            /// surrounding class can assign it before the template is built.
            /// </summary>
            internal IosCheckListContent root;
            /// <summary>
            /// Builds a new one-element array on every read; a null root makes both lookups skip
            /// it, so FindResource falls back to application resources and FindReference throws.
            /// </summary>
            private object[] parentValues => new object[] { root };

            /// <summary>
            /// Returns a fresh Grid on each call, so every card gets its own elements, triggers and
            /// visual state groups; the result is typed object for use as a template factory.
            /// </summary>
            internal object LoadDataTemplate()
            {
                Grid undefinedTemplate = new Grid { AutomationId = "undefinedTemplate" };
                undefinedTemplate.Style = (Style)FindResource("QuestionRootGridStyle");
                // The inverse converter makes a read-only question give the Grid IsEnabled false,
                // which also affects the card's children.
                undefinedTemplate.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsReadOnly", converter: (IValueConverter)FindResource("BooleanInverseConverter")));
                undefinedTemplate.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                undefinedTemplate.SetValue(RalmeMex.Effects.ShadowEffect.HasShadowProperty, true);
                // The same resource feeds the radius and both offsets; each cast to double throws
                // InvalidCastException if the resource is not a boxed double.
                undefinedTemplate.SetValue(RalmeMex.Effects.ShadowEffect.RadiusProperty, (double)FindResource("ShadowGridValue"));
                undefinedTemplate.SetValue(RalmeMex.Effects.ShadowEffect.DistanceXProperty, (double)FindResource("ShadowGridValue"));
                undefinedTemplate.SetValue(RalmeMex.Effects.ShadowEffect.DistanceYProperty, (double)FindResource("ShadowGridValue"));

                // Five Auto rows size to their content. Children given no Row value sit in row 0,
                // which holds the separator, the question label, the compliance icon and the clear
                // icon; rows 2, 3 and 4 hold the not-available checkbox, the help link and the
                // comments.
                undefinedTemplate.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                undefinedTemplate.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                undefinedTemplate.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                undefinedTemplate.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                undefinedTemplate.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // Star widths split the card proportionally: on a phone 4 + 88 + 9 = 101 stars,
                // giving about 4%, 87% and 9%; on a tablet 3 + 88 + 8 = 99 stars, giving about 3%,
                // 89% and 8%.
                undefinedTemplate.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = (GridLength)new OnIdiom<GridLength> { Phone = new GridLength(4, GridUnitType.Star), Tablet = new GridLength(3, GridUnitType.Star) }
                });
                undefinedTemplate.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(88, GridUnitType.Star) });
                undefinedTemplate.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = (GridLength)new OnIdiom<GridLength> { Phone = new GridLength(9, GridUnitType.Star), Tablet = new GridLength(8, GridUnitType.Star) }
                });

                BoxView undefinedIsAnsweredBoxview = new BoxView { AutomationId = "ChecklistPageUndefinedIsAnsweredBoxview", Style = (Style)FindResource("QuestionSeparatorStyle") };
                undefinedIsAnsweredBoxview.SetValue(Grid.RowProperty, 0);
                // The trigger applies only while the bound IsAnswered matches "True"; the
                // separator's colour then comes from BrateroBlue, and otherwise it keeps the
                // colour from QuestionSeparatorStyle.
                undefinedIsAnsweredBoxview.Triggers.Add(new DataTrigger(typeof(BoxView))
                {
                    Binding = new Binding("IsAnswered"),
                    Value = "True",
                    Setters = { new Setter { Property = BoxView.ColorProperty, Value = FindResource("BrateroBlue") } }
                });
                undefinedTemplate.Children.Add(undefinedIsAnsweredBoxview);

                // With no Grid settings this spacer sits in row 0, column 0, and requests 20 units
                // on a phone or 30 on a tablet; each OnIdiom value converts to double for the
                // current idiom.
                undefinedTemplate.Children.Add(new ContentView
                {
                    HeightRequest = new OnIdiom<double> { Tablet = 30, Phone = 20 },
                    WidthRequest = new OnIdiom<double> { Tablet = 30, Phone = 20 }
                });

                Label undefinedQuestionLabel = new Label { AutomationId = "ChecklistPageUndefinedQuestionLabel" };
                undefinedQuestionLabel.SetValue(Grid.ColumnProperty, 1);
                undefinedQuestionLabel.SetBinding(Label.TextProperty, new Binding("Text"));
                undefinedQuestionLabel.Style = (Style)FindResource("ChecklistQuestionTextStyle");
                // Binds against the named content control rather than the question item, so the
                // label is enabled only while that control's selected checklist is active.
                undefinedQuestionLabel.SetBinding(VisualElement.IsEnabledProperty, new Binding("BindingContext.SelectedChecklist.IsActive", source: FindReference("ChecklistContentControl")));
                // The Disabled and Normal states both set the text colour, so one of them always
                // applies. Without them the label would keep whatever colour the style gives in
                // both states.
                VisualStateGroup commonStates = new VisualStateGroup { Name = "CommonStates" };
                VisualState disabled = new VisualState { Name = "Disabled" };
                disabled.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("DarkGrayColor") });
                commonStates.States.Add(disabled);
                VisualState enabled = new VisualState { Name = "Normal" };
                enabled.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("LightBlackColor") });
                commonStates.States.Add(enabled);
                VisualStateManager.GetVisualStateGroups(undefinedQuestionLabel).Add(commonStates);
                undefinedTemplate.Children.Add(undefinedQuestionLabel);

                Image undefinedIsCompliantImage = new Image { AutomationId = "ChecklistPageUndefinedIsCompliantImage" };
                undefinedIsCompliantImage.SetValue(Grid.ColumnProperty, 2);
                undefinedIsCompliantImage.Style = (Style)FindResource("BaseComplianceIndicatorStyle");
                undefinedIsCompliantImage.SetValue(VisualElement.IsVisibleProperty, false);
                // The converter maps the item's IsCompliant value to the image source shown in
                // column 2.
                undefinedIsCompliantImage.SetBinding(Image.SourceProperty, new Binding("IsCompliant", converter: (IValueConverter)FindResource("ComplianceImageSourceConverter")));
                undefinedTemplate.Children.Add(undefinedIsCompliantImage);

                // Shares row 0, column 2 with the compliance image; the 15-unit top margin moves
                // the clear icon down within that cell.
                StackLayout undefinedClearUnifiedQuestionStateLayout = new StackLayout { AutomationId = "ChecklistPageClearUnifiedQuestionStateLayout" };
                undefinedClearUnifiedQuestionStateLayout.SetValue(Grid.ColumnProperty, 2);
                undefinedClearUnifiedQuestionStateLayout.SetValue(View.MarginProperty, new Thickness(0, 15, 0, 0));
                TapGestureRecognizer clearQuestionTap = new TapGestureRecognizer();
                // The command comes from the content control's binding context, and the "."
                // parameter on the next line passes the tapped question item itself; the help and
                // not-available taps follow the same pattern.
                clearQuestionTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectUnselectQuestionCommand", source: FindReference("ChecklistContentControl")));
                clearQuestionTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                undefinedClearUnifiedQuestionStateLayout.GestureRecognizers.Add(clearQuestionTap);
                Image undefinedClearUnifiedQuestionStateImage = new Image { AutomationId = "ChecklistPageClearUnifiedQuestionStateImage", Style = (Style)FindResource("BaseComplianceIndicatorStyle") };
                // Visibility follows a flag on the content control, so the clear icon appears or
                // hides for all cards together, while the icon shown comes from each item's
                // ClearQuestionIconSelector.
                undefinedClearUnifiedQuestionStateImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.IsSelectClearQuestionEnabled", source: FindReference("ChecklistContentControl")));
                undefinedClearUnifiedQuestionStateImage.SetBinding(Image.SourceProperty, new Binding("ClearQuestionIconSelector", converter: (IValueConverter)FindResource("ChecklistQuestionClearStateImageSourceConverter")));
                undefinedClearUnifiedQuestionStateLayout.Children.Add(undefinedClearUnifiedQuestionStateImage);
                undefinedTemplate.Children.Add(undefinedClearUnifiedQuestionStateLayout);

                Label undefinedQuestionhelpLabel = new Label { AutomationId = "ChecklistPageUndefinedQuestionhelpLabel" };
                undefinedQuestionhelpLabel.SetValue(Grid.RowProperty, 3);
                // The translated text is assigned once as a plain string when the card is built,
                // not bound, so it keeps that value after creation.
                undefinedQuestionhelpLabel.Text = Translate("QUESTION_HELP");
                undefinedQuestionhelpLabel.SetValue(Grid.ColumnProperty, 1);
                undefinedQuestionhelpLabel.SetBinding(VisualElement.IsEnabledProperty, new Binding("BindingContext.SelectedChecklist.IsActive", source: FindReference("ChecklistContentControl")));
                // Shown only when the item's IsHelpIconVisible is true; while shown, a tap sends
                // the question to QuestionHelpCommand.
                undefinedQuestionhelpLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsHelpIconVisible"));
                undefinedQuestionhelpLabel.Style = (Style)FindResource("HelpTextStyle");
                TapGestureRecognizer questionHelpTap = new TapGestureRecognizer();
                questionHelpTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.QuestionHelpCommand", source: FindReference("ChecklistContentControl")));
                questionHelpTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                undefinedQuestionhelpLabel.GestureRecognizers.Add(questionHelpTap);
                undefinedTemplate.Children.Add(undefinedQuestionhelpLabel);

                StackLayout undefinedIsCommentSectionLayout = new StackLayout { AutomationId = "ChecklistPageUndefinedIsCommentSectionLayout" };
                undefinedIsCommentSectionLayout.SetValue(Grid.RowProperty, 4);
                undefinedIsCommentSectionLayout.SetValue(Grid.ColumnProperty, 1);
                undefinedIsCommentSectionLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Vertical);
                // The whole comment block (heading, comment text and photo thumbnail) is hidden or
                // shown through the item's IsCommentSectionVisible.
                undefinedIsCommentSectionLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCommentSectionVisible"));

                Label undefinedCommentLabel = new Label { AutomationId = "ChecklistPageUndefinedCommentLabel" };
                undefinedCommentLabel.Text = Translate("COMMENTS");
                undefinedCommentLabel.Style = (Style)FindResource("ChecklistQuestionTextStyle");
                undefinedCommentLabel.SetBinding(VisualElement.IsEnabledProperty, new Binding("BindingContext.SelectedChecklist.IsActive", source: FindReference("ChecklistContentControl")));
                // A separate VisualStateGroup with new states is created for the comment heading;
                // this label gets its own group instead of reusing the question label's.
                VisualStateGroup commonStates_Copy = new VisualStateGroup { Name = "CommonStates" };
                VisualState disabled_Copy = new VisualState { Name = "Disabled" };
                disabled_Copy.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("DarkGrayColor") });
                commonStates_Copy.States.Add(disabled_Copy);
                VisualState enabled_Copy = new VisualState { Name = "Normal" };
                enabled_Copy.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("LightBlackColor") });
                commonStates_Copy.States.Add(enabled_Copy);
                VisualStateManager.GetVisualStateGroups(undefinedCommentLabel).Add(commonStates_Copy);
                undefinedIsCommentSectionLayout.Children.Add(undefinedCommentLabel);

                Label undefinedUserCommentLabel = new Label { AutomationId = "ChecklistPageUndefinedUserCommentLabel" };
                undefinedUserCommentLabel.SetBinding(Label.TextProperty, new Binding("UserComments.CommentText"));
                undefinedUserCommentLabel.Style = (Style)FindResource("ChecklistPageHistoryCommentStyle");
                undefinedIsCommentSectionLayout.Children.Add(undefinedUserCommentLabel);

                Image undefinedLoadingImage = new Image { AutomationId = "ChecklistPageUndefinedLoadingImage" };
                // The converter turns the stored local photo path into the thumbnail source; the
                // 50-unit height request and Start alignment keep the thumbnail small and
                // left-aligned.
                undefinedLoadingImage.SetBinding(Image.SourceProperty, new Binding("UserComments.PhotoLocalPath", converter: (IValueConverter)FindResource("ThumbNailPhotoPathConverter")));
                undefinedLoadingImage.Margin = new Thickness(5, 0, 0, 0);
                undefinedLoadingImage.HorizontalOptions = LayoutOptions.Start;
                undefinedLoadingImage.HeightRequest = 50;
                undefinedIsCommentSectionLayout.Children.Add(undefinedLoadingImage);
                undefinedTemplate.Children.Add(undefinedIsCommentSectionLayout);

                // Added after the content so it is drawn above it; visible only when
                // IsQuestionNotAvailable is true, greying out the card.
                BoxView undefinedIsQuestionNotAvailableBoxview = new BoxView
                {
                    AutomationId = "ChecklistPageUndefinedIsQuestionNotAvailableBoxview",
                    Color = new Color(0.8274509906768799, 0.8274509906768799, 0.8274509906768799, 0.46666666865348816)
                };
                // A span of 6 rows with 3 columns reaches past the five defined rows, covering the
                // whole card.
                undefinedIsQuestionNotAvailableBoxview.SetValue(Grid.RowSpanProperty, 6);
                undefinedIsQuestionNotAvailableBoxview.SetValue(Grid.ColumnSpanProperty, 3);
                undefinedIsQuestionNotAvailableBoxview.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsQuestionNotAvailable"));
                undefinedTemplate.Children.Add(undefinedIsQuestionNotAvailableBoxview);

                // Added after the overlay, so the not-available checkbox is drawn on top of the
                // grey layer and stays visible when the question is marked not available.
                StackLayout undefinedIsQuestionNotAvailableLayout = new StackLayout { AutomationId = "ChecklistPageUndefinedIsQuestionNotAvailableLayout" };
                undefinedIsQuestionNotAvailableLayout.SetValue(Grid.RowProperty, 2);
                undefinedIsQuestionNotAvailableLayout.SetValue(Grid.ColumnProperty, 1);
                // Visibility comes from the item's IsQNAOptionAvailable passed through the
                // IsQNACheckboxVisible converter, which receives the content control as its
                // converter parameter.
                undefinedIsQuestionNotAvailableLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsQNAOptionAvailable", converter: (IValueConverter)FindResource("IsQNACheckboxVisible"), converterParameter: FindReference("ChecklistContentControl")));
                undefinedIsQuestionNotAvailableLayout.SetValue(View.MarginProperty, new Thickness(0, 0, 0, 10));
                undefinedIsQuestionNotAvailableLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
                undefinedIsQuestionNotAvailableLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                // The OnIdiom value converts to 20 on a phone or 30 on a tablet.
                undefinedIsQuestionNotAvailableLayout.HeightRequest = new OnIdiom<double> { Phone = 20, Tablet = 30 };
                TapGestureRecognizer questionNotAvailableTap = new TapGestureRecognizer();
                questionNotAvailableTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.QuestionNotAvailableCommand", source: FindReference("ChecklistContentControl")));
                questionNotAvailableTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                undefinedIsQuestionNotAvailableLayout.GestureRecognizers.Add(questionNotAvailableTap);

                // The fixed 18 by 18 rounded white frame with a border forms the checkbox outline;
                // it stays visible while the check image inside comes and goes.
                Frame undefinedIsQuestionNotAvailableFrame = new Frame { AutomationId = "ChecklistPageUndefinedIsQuestionNotAvailableFrame", Padding = new Thickness(0), CornerRadius = 5, Margin = new Thickness(0), HeightRequest = 18, WidthRequest = 18, VerticalOptions = LayoutOptions.Center, BackgroundColor = Color.White, BorderColor = new global::Xamarin.Forms.Color(0, 0.4745098054409027, 0.8117647171020508, 1), HasShadow = false };
                Image undefinedIsQuestionNotAvailableImage = new Image { AutomationId = "ChecklistPageUndefinedIsQuestionNotAvailableImage", HorizontalOptions = LayoutOptions.Center };
                // The check mark shows only while IsQuestionNotAvailable is true; otherwise the
                // frame appears as an empty box.
                undefinedIsQuestionNotAvailableImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsQuestionNotAvailable"));
                undefinedIsQuestionNotAvailableImage.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                undefinedIsQuestionNotAvailableImage.SetValue(Image.AspectProperty, Aspect.AspectFit);
                // Loads the check glyph by file name from the platform's bundled images.
                undefinedIsQuestionNotAvailableImage.SetValue(Image.SourceProperty, ImageSource.FromFile("checkbox_checked.png"));
                undefinedIsQuestionNotAvailableFrame.SetValue(ContentView.ContentProperty, undefinedIsQuestionNotAvailableImage);
                undefinedIsQuestionNotAvailableLayout.Children.Add(undefinedIsQuestionNotAvailableFrame);

                Label undefinedQuestionNotAvailableLabel = new Label { AutomationId = "ChecklistPageUndefinedIsQuestionNotAvailableLabel", Text = Translate("QUESTION_CHECKBOX_TEXT") };
                undefinedQuestionNotAvailableLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                undefinedIsQuestionNotAvailableLayout.Children.Add(undefinedQuestionNotAvailableLabel);
                undefinedTemplate.Children.Add(undefinedIsQuestionNotAvailableLayout);
                // The fully built Grid is the template root.
                return undefinedTemplate;
            }

            /// <summary>
            /// Returns the first match in search order: root's own Resources first, then
            /// Application.Current.Resources, so a key defined on the control overrides one with
            /// the same name at application level.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (object parent in parentValues)
                {
                    // Skips a parent that is not a VisualElement or has no resource dictionary
                    // instead of failing on it.
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
                    {
                        return value;
                    }
                }

                // Null checks let the lookup fall through to the exception when no application
                // exists yet.
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out object applicationValue))
                {
                    return applicationValue;
                }

                // A missing key fails at template build time with the key in the message, rather
                // than leaving a null style or converter in place.
                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }

            /// <summary>
            /// Looks up a named element in each parent's name scope and returns the first non-null
            /// hit; a parent with no name scope yields null and is skipped.
            /// </summary>
            private object FindReference(string name)
            {
                foreach (object parent in parentValues)
                {
                    INameScope scope = parent is BindableObject bindable ? NameScope.GetNameScope(bindable) : null;
                    object value = scope?.FindByName(name);
                    if (value != null)
                    {
                        return value;
                    }
                }

                // Reached when root is null, has no name scope, or its scope has no element with
                // that name.
                throw new KeyNotFoundException("Can not find the object referenced by " + name);
            }

            /// <summary>
            /// Passes the key as Text to TranslateExtension and casts the result to string; a
            /// non-string result would throw InvalidCastException.
            /// </summary>
            private static string Translate(string key)
            {
                return (string)new TranslateExtension { Text = key }.ProvideValue(null);
            }
        }
    }
}
