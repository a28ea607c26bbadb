/*
 * Builds the yesterday-report page in code. It registers converters and the checklist template as
 * page resources, then fills a four-row grid. The summary header, tab header and the two checklist
 * tabs show only while IsReportAvailable is true. An "unavailable" message spanning rows 1–3 shows
 * when it is false.
 */
using System;

using Xamarin.Essentials;
using RalmeMex.Interfaces;
using RalmeMex.Entities;
using RalmeMex.ViewModels;
using RalmeMex.Common.Localization;
using RalmeMex.Controls;
using RalmeMex.Converters;
using Prism.Ioc;
using Xamarin.Forms;

namespace RalmeMex.Views
{
    public partial class YesterdayReportPage : BaseContentPage
    {
        private Grid mainGrid;
        private Grid ReportHeader;
        private CustomTabControl reportsTabControl;
        private ListViewWithNoItemSelection reportListView;
        private Label lblSubmissionCount;
        private Label lblSubmissionPercent;
        private BoxView DaySeperator;
        private Label lblQuestion;
        private Label lblQuestionPercent;
        private StackLayout TabControlHeader;
        private Label lblTabControlHeader;

        /// <summary>
        /// Resources is assigned before any GetResource call, so page-level converters and the
        /// template resolve locally.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.Add("DeviceInfoDateTimeConverter", ((Xamarin.Forms.Xaml.IMarkupExtension)new ContainerProvider<DeviceInfoDateTimeConverter>()).ProvideValue(null));
            resources.Add("ChecklistTypeToImageSourceConverter", new ChecklistTypeToImageSourceConverter());
            resources.Add("ReportChecklistStatusToImageSourceConverter", new ReportChecklistStatusToImageSourceConverter());
            resources.Add("ReportComplianceImageSourceConverter", new ReportComplianceImageSourceConverter());
            resources.Add("ReportComplianceImageVisibleConverter", new ReportComplianceImageVisibleConverter());
            resources.Add("CultureInfoNumberFormatConverter", new CultureInfoNumberFormatConverter());
            resources.Add("CultureInfoDateTimeConverter", new CultureInfoDateTimeConverter());
            resources.Add("BooleanInverseConverter", new BooleanInverseConverter());
            resources.Add("ReportChecklistTemplate", LoadDataTemplate());
            Resources = resources;

            Title = Translate("YESTERDAY_PAGE_TITLE");

            mainGrid = new Grid
            {
                AutomationId = "MainGrid",
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition
            {
                Height = (GridLength)new OnIdiom<GridLength>
                {
                    Tablet = new GridLength(.18, GridUnitType.Star),
                    Phone = new GridLength(.22, GridUnitType.Star)
                }
            });
            mainGrid.RowDefinitions.Add(new RowDefinition
            {
                Height = (GridLength)new OnIdiom<GridLength>
                {
                    Tablet = new GridLength(.04, GridUnitType.Star),
                    Phone = new GridLength(.08, GridUnitType.Star)
                }
            });
            mainGrid.RowDefinitions.Add(new RowDefinition
            {
                Height = (GridLength)new OnIdiom<GridLength>
                {
                    Tablet = new GridLength(.78, GridUnitType.Star),
                    Phone = new GridLength(.70, GridUnitType.Star)
                }
            });

            // Compliance summary header
            ReportHeader = new Grid();
            Grid.SetRow(ReportHeader, 1);
            ReportHeader.SetBinding(IsVisibleProperty, "IsReportAvailable");
            ReportHeader.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ReportHeader.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ReportHeader.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ReportHeader.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ReportHeader.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ReportHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            ReportHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ReportHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var submissionComplianceLabel = new Label
            {
                AutomationId = "ReportSubmissionComplianceLabel",
                Text = Translate("REPORT_SUBMISSION_COMPLIANCE"),
                Style = (Style)GetResource("ReportHeaderContentStyle")
            };
            Grid.SetRow(submissionComplianceLabel, 1);
            ReportHeader.Children.Add(submissionComplianceLabel);

            lblSubmissionCount = new Label
            {
                AutomationId = "SubmissionCountLabel",
                Style = (Style)GetResource("ReportCountTextStyle")
            };
            lblSubmissionCount.SetBinding(Label.TextProperty, "CompliantListCount");
            Grid.SetRow(lblSubmissionCount, 2);
            ReportHeader.Children.Add(lblSubmissionCount);

            lblSubmissionPercent = new Label
            {
                AutomationId = "SubmissionPercentLabel",
                Style = (Style)GetResource("ReportHeaderContentStyle")
            };
            lblSubmissionPercent.SetBinding(Label.TextProperty, new Binding("CompliantListPercentage", converter: (IValueConverter)GetResource("CultureInfoNumberFormatConverter")));
            Grid.SetRow(lblSubmissionPercent, 3);
            ReportHeader.Children.Add(lblSubmissionPercent);

            DaySeperator = new BoxView
            {
                AutomationId = "DaySeperatorBoxview",
                Color = (Color)GetResource("LightGrayColor"),
                WidthRequest = 3d
            };
            Grid.SetRowSpan(DaySeperator, 3);
            Grid.SetRow(DaySeperator, 1);
            Grid.SetColumn(DaySeperator, 1);
            ReportHeader.Children.Add(DaySeperator);

            var questionComplianceLabel = new Label
            {
                AutomationId = "ReportQuestionComplianceLabel",
                Text = Translate("REPORT_QUESTION_COMPLIANCE"),
                Style = (Style)GetResource("ReportHeaderContentStyle")
            };
            Grid.SetRow(questionComplianceLabel, 1);
            Grid.SetColumn(questionComplianceLabel, 2);
            ReportHeader.Children.Add(questionComplianceLabel);

            lblQuestion = new Label
            {
                AutomationId = "ReportQuestionComplianceCountLabel",
                Style = (Style)GetResource("ReportCountTextStyle")
            };
            lblQuestion.SetBinding(Label.TextProperty, "CompliantQuestionsCount");
            Grid.SetRow(lblQuestion, 2);
            Grid.SetColumn(lblQuestion, 2);
            ReportHeader.Children.Add(lblQuestion);

            lblQuestionPercent = new Label
            {
                AutomationId = "ReportQuestionCompliancePercentLabel",
                Style = (Style)GetResource("ReportHeaderContentStyle")
            };
            lblQuestionPercent.SetBinding(Label.TextProperty, new Binding("CompliantQuestionsPercentage", converter: (IValueConverter)GetResource("CultureInfoNumberFormatConverter")));
            Grid.SetRow(lblQuestionPercent, 3);
            Grid.SetColumn(lblQuestionPercent, 2);
            ReportHeader.Children.Add(lblQuestionPercent);

            mainGrid.Children.Add(ReportHeader);

            // Tab control header
            TabControlHeader = new StackLayout
            {
                AutomationId = "TabControlHeaderLayout",
                Style = (Style)GetResource("ReportTabControlHeader"),
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(TabControlHeader, 2);
            TabControlHeader.SetBinding(IsVisibleProperty, "IsReportAvailable");

            lblTabControlHeader = new Label
            {
                AutomationId = "TabControlHeaderLabel",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = Translate("REPORT_CHECKLISTS_HEADER"),
                Style = (Style)GetResource("ReportTabControlHeaderText")
            };
            TabControlHeader.Children.Add(lblTabControlHeader);

            mainGrid.Children.Add(TabControlHeader);

            // Checklists by name / by time
            reportsTabControl = new CustomTabControl
            {
                AutomationId = "ReportsTabControl",
                Tab1HeaderText = Translate("REPORT_CHECKLISTS_BYNAME"),
                Tab2HeaderText = Translate("REPORT_CHECKLISTS_BYTIME")
            };
            Grid.SetRow(reportsTabControl, 3);
            reportsTabControl.SetBinding(IsVisibleProperty, "IsReportAvailable");
            reportsTabControl.SelectedTabChanged += reportsTabControl_PropertyChanged;
            reportsTabControl.Margin = (Thickness)new OnIdiom<Thickness>
            {
                Tablet = new Thickness(20d, 15d, 20d, 10d),
                Phone = new Thickness(10d, 5d, 10d, 5d)
            };

            var byNameLayout = new StackLayout
            {
                AutomationId = "ReportTabControlLayout",
                Margin = new Thickness(0d, 4d, 0d, 0d)
            };

            var byNameHeaderLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            var byNameStatusLabel = new Label
            {
                AutomationId = "ReportCheckListStatusLabel",
                Style = (Style)GetResource("BaseTabStatusHeaderStyle"),
                Text = Translate("REPORT_CHECKLISTS_STATUS"),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = (Thickness)new OnIdiom<Thickness>
                {
                    Tablet = new Thickness(0d, 0d, 4d, 0d),
                    Phone = new Thickness(0d, 0d, 2d, 0d)
                },
                WidthRequest = (double)new OnIdiom<double> { Tablet = 80d, Phone = 60d }
            };
            byNameHeaderLayout.Children.Add(byNameStatusLabel);

            var byNameTimeLabel = new Label
            {
                AutomationId = "ReportCheckListTimeLabel",
                Style = (Style)GetResource("BaseTabStatusHeaderStyle"),
                Text = Translate("REPORT_CHECKLISTS_TIME"),
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = (Thickness)new OnIdiom<Thickness>
                {
                    Tablet = new Thickness(0d, 0d, 4d, 0d),
                    Phone = new Thickness(0d, 0d, 2d, 0d)
                },
                WidthRequest = (double)new OnIdiom<double> { Tablet = 100d, Phone = 60d }
            };
            byNameHeaderLayout.Children.Add(byNameTimeLabel);

            byNameLayout.Children.Add(byNameHeaderLayout);

            reportListView = new ListViewWithNoItemSelection
            {
                AutomationId = "ReportListViewControl",
                Margin = new Thickness(0d),
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None,
                ItemTemplate = (DataTemplate)GetResource("ReportChecklistTemplate")
            };
            reportListView.SetBinding(ListView.ItemsSourceProperty, "Checklists");
            byNameLayout.Children.Add(reportListView);

            reportsTabControl.Tab1Content = byNameLayout;

            var byTimeLayout = new StackLayout
            {
                AutomationId = "ReportTabControlLayout",
                Margin = new Thickness(0d, 4d, 0d, 0d)
            };

            var byTimeHeaderLayout = new StackLayout
            {
                AutomationId = "ReportChildTabCotrolLayout",
                Orientation = StackOrientation.Horizontal
            };

            var byTimeStatusLabel = new Label
            {
                AutomationId = "ChildReportChecklistStatusLabel",
                Style = (Style)GetResource("BaseTabStatusHeaderStyle"),
                Text = Translate("REPORT_CHECKLISTS_STATUS"),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = (Thickness)new OnIdiom<Thickness>
                {
                    Tablet = new Thickness(0d, 0d, 4d, 0d),
                    Phone = new Thickness(0d, 0d, 2d, 0d)
                },
                WidthRequest = (double)new OnIdiom<double> { Tablet = 80d, Phone = 60d }
            };
            byTimeHeaderLayout.Children.Add(byTimeStatusLabel);

            var byTimeTimeLabel = new Label
            {
                AutomationId = "ChildReportChecklistTimeLabel",
                Style = (Style)GetResource("BaseTabStatusHeaderStyle"),
                Text = Translate("REPORT_CHECKLISTS_TIME"),
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = (Thickness)new OnIdiom<Thickness>
                {
                    Tablet = new Thickness(0d, 0d, 4d, 0d),
                    Phone = new Thickness(0d, 0d, 2d, 0d)
                },
                WidthRequest = (double)new OnIdiom<double> { Tablet = 100d, Phone = 60d }
            };
            byTimeHeaderLayout.Children.Add(byTimeTimeLabel);

            byTimeLayout.Children.Add(byTimeHeaderLayout);

            var childReportListView = new ListViewWithNoItemSelection
            {
                AutomationId = "ChildReportCheckList",
                Margin = new Thickness(0d),
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None,
                ItemTemplate = (DataTemplate)GetResource("ReportChecklistTemplate")
            };
            childReportListView.SetBinding(ListView.ItemsSourceProperty, "Checklists");
            byTimeLayout.Children.Add(childReportListView);

            reportsTabControl.Tab2Content = byTimeLayout;

            mainGrid.Children.Add(reportsTabControl);

            // Shown when no report is available
            var reportUnavailableLayout = new StackLayout
            {
                AutomationId = "ReportAvailableLayout",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Opacity = 1d,
                BackgroundColor = Color.White
            };
            Grid.SetRow(reportUnavailableLayout, 1);
            Grid.SetRowSpan(reportUnavailableLayout, 3);
            reportUnavailableLayout.SetBinding(IsVisibleProperty, new Binding("IsReportAvailable", converter: (IValueConverter)GetResource("BooleanInverseConverter")));

            var reportUnavailableLabel = new Label
            {
                AutomationId = "YesterdayReportUnableLabel",
                Text = Translate("YESTERDAY_REPORT_UNAVAILABLE"),
                FontAttributes = FontAttributes.Bold
            };
            reportUnavailableLayout.Children.Add(reportUnavailableLabel);

            mainGrid.Children.Add(reportUnavailableLayout);

            BaseContent = mainGrid;
        }

        private static string Translate(string key)
        {
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        /// <summary>
        /// Checks the page dictionary first and falls back to the application dictionary, whose
        /// indexer throws for an unknown key.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
