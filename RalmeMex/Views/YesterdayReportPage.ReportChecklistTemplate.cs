/*
 * Builds the row template for a report checklist list. Each row is a two-row grid: the first row
 * holds an icon, the list name, a compliance indicator, a status indicator and the submission
 * time, and the second row holds a full-width separator. Every visual value comes from bindings on
 * the row's item, passed through converters and styles looked up in Application.Current.Resources,
 * so those keys must be present when a row is created. A tap anywhere on a row sends the row item
 * to a command held by the BindingContext of ReportHeader.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace RalmeMex.Views
{
    public partial class YesterdayReportPage : BaseContentPage
    {
        /// <summary>
        /// The lambda runs each time the list needs a new cell, so every row gets its own controls.
        /// ReportHeader is read when a row is created, not when the template is built.
        /// </summary>
        public DataTemplate LoadDataTemplate() => new DataTemplate(() =>
        {
            // Only column 1 is star-sized, so the name label takes all leftover width and the
            // icons and time stay at their content size on the right. Both rows size to their
            // content.
            var grid =
                new Grid
                {
                    AutomationId = "yesterdayReportPageCheclistGrid",
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(0, GridUnitType.Auto)},
                        new RowDefinition { Height = new GridLength(0, GridUnitType.Auto)}
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width= new GridLength(0, GridUnitType.Auto)},
                        new ColumnDefinition { Width= new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition { Width= new GridLength(0, GridUnitType.Auto)},
                        new ColumnDefinition { Width= new GridLength(0, GridUnitType.Auto)},
                        new ColumnDefinition { Width= new GridLength(0, GridUnitType.Auto)}
                    },
                    HorizontalOptions = LayoutOptions.Fill
                };

            var TapReportItemClickedGesture =
                new TapGestureRecognizer
                {
                    AutomationId = "yesterdayReportPageCheclistGridTap",
                    NumberOfTapsRequired = 1
                };
            // The row's own BindingContext is the item, so the command is reached through
            // ReportHeader instead. Because the path goes through BindingContext, the binding
            // follows ReportHeader if its context is replaced later.
            TapReportItemClickedGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ReportItemTappedCommand", source: ReportHeader));
            // The "." path passes the whole row item as the command parameter, not one of its
            // properties.
            TapReportItemClickedGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            // The recognizer sits on the grid itself, so taps on any child or on empty space in
            // the row trigger it.
            grid.GestureRecognizers.Add(TapReportItemClickedGesture);

            var checkListItemIcon =
                new CachedImage
                {
                    AutomationId = "YesterdayReportPageImage",
                    HeightRequest = 40,
                    WidthRequest = 40,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
            checkListItemIcon.SetBinding(CachedImage.SourceProperty, new Binding("ListType", converter: (IValueConverter)Application.Current.Resources["ChecklistTypeToImageSourceConverter"]));
            // This overload places the icon at column 0, row 0. The controls below set their
            // column through attached properties and fall into row 0 by default.
            grid.Children.Add(checkListItemIcon, 0, 0);

            var checkListName =
                new Label
                {
                    AutomationId = "DepartmentCheckListNameLabel",
                    Margin = new Thickness(10, 0, 0, 0),
                    Style = (Style)Application.Current.Resources["DepartmentChecklistItemStyle"],
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
            checkListName.SetBinding(Label.TextProperty, new Binding("ListName"));
            checkListName.SetValue(Grid.ColumnProperty, 1);
            grid.Children.Add(checkListName);

            var complianceQuestionImage =
                new Image
                {
                    AutomationId = "YesterdayReportPageCompliantQuestionImage",
                    Style = (Style)Application.Current.Resources["BaseComplianceIndicatorStyle"]
                };
            complianceQuestionImage.SetBinding(Image.SourceProperty, new Binding("QuestionCompliant", converter: (IValueConverter)Application.Current.Resources["ReportComplianceImageSourceConverter"]));
            // The image source follows QuestionCompliant, but its visibility follows
            // ListExpirationStatus. A change to either property updates only its own binding.
            complianceQuestionImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("ListExpirationStatus", converter: (IValueConverter)Application.Current.Resources["ReportComplianceImageVisibleConverter"]));
            complianceQuestionImage.SetValue(Grid.ColumnProperty, 2);
            complianceQuestionImage.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
            complianceQuestionImage.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            grid.Children.Add(complianceQuestionImage);

            var checkListExpirationStatusIcon =
                new Image
                {
                    AutomationId = "ListExpirationStatusImage",
                    Style = (Style)Application.Current.Resources["SubmissionIndicatorStyle"],
                };
            checkListExpirationStatusIcon.SetBinding(Image.SourceProperty, new Binding("ListExpirationStatus", converter: (IValueConverter)Application.Current.Resources["ReportChecklistStatusToImageSourceConverter"]));
            checkListExpirationStatusIcon.SetValue(Grid.ColumnProperty, 3);
            checkListExpirationStatusIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            checkListExpirationStatusIcon.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
            // The 6-unit right margin keeps the status icon apart from the time label in column 4.
            checkListExpirationStatusIcon.SetValue(View.MarginProperty, new Thickness(0, 0, 6, 0));
            grid.Children.Add(checkListExpirationStatusIcon);

            // Column 4 is auto-sized, so a fixed width (60 on phone, 100 on tablet) gives every
            // row the same time column width whatever the text length. This keeps the columns
            // lined up from row to row.
            var submittedDeviceTimeLabel =
                new Label
                {
                    AutomationId = "SubmittedDeviceTimeLabel",
                    Style = (Style)Application.Current.Resources["DepartmentChecklistItemStyle"],
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End,
                    HorizontalTextAlignment = TextAlignment.Center,
                    WidthRequest = new OnIdiom<double> { Phone = 60, Tablet = 100 }

                };
            // The displayed time is the converted SubmittedDeviceTimeString, not the raw string.
            submittedDeviceTimeLabel.SetBinding(Label.TextProperty, new Binding("SubmittedDeviceTimeString", converter: (IValueConverter)Application.Current.Resources["DeviceInfoDateTimeConverter"]));
            submittedDeviceTimeLabel.SetValue(Grid.ColumnProperty, 4);
            grid.Children.Add(submittedDeviceTimeLabel);

            var seperatorBoxview =
                new BoxView
                {
                    AutomationId = "SeperatorBoxview",
                    Style = (Style)Application.Current.Resources["SeparatorBoxViewStyle"]
                };
            seperatorBoxview.SetValue(Grid.RowProperty, 1);
            // Row 1 with a span of 5 stretches the separator under all five columns.
            seperatorBoxview.SetValue(Grid.ColumnSpanProperty, 5);
            grid.Children.Add(seperatorBoxview);

            // Wrapping the grid in a ViewCell makes the template produce a Cell, which cell-based
            // lists such as ListView require.
            var checklistCell = new ViewCell { View = grid };

            return checklistCell;
        });
    }
}
