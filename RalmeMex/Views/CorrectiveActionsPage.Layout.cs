/*
 * Builds the corrective actions page in code as an eight-row grid holding a title, a message, the
 * bound action list, a photo area shown per photo requirement, trainings, save, and a busy
 * overlay.
 */
using RalmeMex.Common.Localization;
using RalmeMex.Controls;
using RalmeMex.Converters;
using RalmeMex.Effects;
using RalmeMex.Interfaces;
using RalmeMex.Models;
using RalmeMex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    /// <summary>
    /// Corrective Actions page.
    /// </summary>
    public partial class CorrectiveActionsPage : ContentPage
    {
        private Grid rootGrid;
        private ListViewWithNoItemSelection listView;
        private Frame lframe;
        private Image imgCaptured;
        private ListViewWithNoItemSelection lvTrainings;
        /// <summary>
        /// Added to the grid last and spanning all rows, so it covers the page while
        /// IsActivityInProgress is true.
        /// </summary>
        private Grid MaskGrid;

        private void InitializeComponent()
        {
            var appResources = Application.Current.Resources;
            bool isTablet = Device.Idiom == TargetIdiom.Tablet;

            var booleanInverseConverter = new BooleanInverseConverter();
            var photoRequirementConverter = new PhotoRequirementConverter();

            Resources = new ResourceDictionary
            {
                { "BooleanInverseConverter", booleanInverseConverter },
                { "ThumbNailPhotoPathConverter", new ThumbNailPhotoPathConverter() },
                { "CriticalItemStatusColorConverter", new CriticalItemStatusColorConverter() },
                { "CITrainingsImageSourceConverter", new CITrainingsImageSourceConverter() },
                { "PhotoRequirementConverter", photoRequirementConverter },
                { "CorrectiveActionTypeConverter", new CorrectiveActionTypeConverter() }
            };

            BackgroundColor = (Color)appResources["WhiteColor"];
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            NavigationPage.SetHasNavigationBar(this, false);

            rootGrid = new Grid
            {
                AutomationId = "CorrectiveActionsPageTopGrid",
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = (Color)appResources["WhiteSmoke"],
                Margin = new Thickness(0)
            };
            for (int i = 0; i < 8; i++)
            {
                rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            // Title
            var titleLabel = new Label
            {
                AutomationId = "CorrectiveActionTitleLabel",
                Margin = isTablet ? new Thickness(32, 16) : new Thickness(16),
                Text = (string)new TranslateExtension { Text = "MANAGERHOME_ACCORDIAN_TITLE_CRITICALITEM" }.ProvideValue(null),
                Style = (Style)appResources["ManagerHomePageChecklistsTitleStyle"],
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = (string)appResources["RobotoLightFontFamily"],
                FontSize = (double)appResources[isTablet ? "Font_Large_Tablet" : "Font_Large_Phone"]
            };
            var titleStackLayout = new StackLayout
            {
                BackgroundColor = (Color)appResources["WhiteColor"],
                AutomationId = "CorrectiveActionTitleStackLayout"
            };
            titleStackLayout.Children.Add(titleLabel);
            Grid.SetRow(titleStackLayout, 0);
            rootGrid.Children.Add(titleStackLayout);

            // Image
            var correctiveActionImage = new Image
            {
                AutomationId = "CorrectiveActionImage",
                Margin = new Thickness(0, 10, 0, 0),
                Style = (Style)appResources["CorrectiveActionImageStyle"]
            };
            Grid.SetRow(correctiveActionImage, 1);
            rootGrid.Children.Add(correctiveActionImage);

            // Message
            var messageLabel = new Label
            {
                AutomationId = "CorrectiveMessageLabel",
                Margin = isTablet ? new Thickness(32, 16) : new Thickness(16),
                Text = (string)new TranslateExtension { Text = "CORRECTIVEACTION_TXT_MESSAGE" }.ProvideValue(null),
                LineBreakMode = LineBreakMode.WordWrap,
                Style = (Style)appResources["CorrectiveActionContentStyle"],
                FontSize = (double)appResources[isTablet ? "Font_Medium_Tablet" : "Font_Medium_Phone"]
            };
            Grid.SetRow(messageLabel, 2);
            rootGrid.Children.Add(messageLabel);

            // Corrective actions
            listView = new ListViewWithNoItemSelection
            {
                AutomationId = "QuestionAreaListView",
                VerticalOptions = LayoutOptions.FillAndExpand,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                Margin = isTablet ? new Thickness(32, 0) : new Thickness(16, 0),
                BackgroundColor = (Color)appResources["WhiteSmoke"]
            };
            listView.SetBinding(ListView.ItemsSourceProperty, "CorrectiveActions");
            listView.ItemSelected += OnCorrectiveActionItemSelected;
            listView.ItemTemplate = new DataTemplate(new CorrectiveActionCellTemplate { root = this }.LoadDataTemplate);
            Grid.SetRow(listView, 3);
            rootGrid.Children.Add(listView);

            // Take photo
            var takePhotoStackLayout = new StackLayout
            {
                AutomationId = "CorrectiveActiveTakePhotoStackLayout"
            };
            takePhotoStackLayout.SetBinding(IsVisibleProperty, new Binding("CAPhotoRequirement", converter: photoRequirementConverter));
            Grid.SetRow(takePhotoStackLayout, 4);

            var photoRequirementLayout = new StackLayout
            {
                AutomationId = "CAPhotoRequirementLayout",
                Margin = isTablet ? new Thickness(32, 8) : new Thickness(16, 8),
                Orientation = StackOrientation.Horizontal
            };
            photoRequirementLayout.SetBinding(IsVisibleProperty, new Binding("CAPhotoRequirement", converter: photoRequirementConverter));

            var takePhotoLabel = new Label
            {
                AutomationId = "CATakePhotoLabel",
                Text = (string)new TranslateExtension { Text = "CORRECTIVE_ACTION_TAKE_PHOTO" }.ProvideValue(null),
                Style = (Style)appResources["CriticalItemSubHeaderStyle"],
                HorizontalOptions = LayoutOptions.Start,
                TextColor = (Color)appResources["GrayColor"]
            };
            photoRequirementLayout.Children.Add(takePhotoLabel);

            var starLabel = new Label
            {
                AutomationId = "CAStarLabel",
                Text = "*",
                Style = (Style)appResources["CriticalItemSubHeaderStyle"],
                HorizontalOptions = LayoutOptions.Start,
                TextColor = (Color)appResources["GrayColor"]
            };
            starLabel.SetBinding(IsVisibleProperty, new Binding("CAPhotoRequirement", converter: photoRequirementConverter));
            photoRequirementLayout.Children.Add(starLabel);

            takePhotoStackLayout.Children.Add(photoRequirementLayout);

            lframe = new Frame
            {
                AutomationId = "CorrectiveActionsPageFrame",
                BorderColor = (Color)appResources["BrateroBlue"],
                Padding = new Thickness(0),
                Margin = isTablet ? new Thickness(32, 8) : new Thickness(16, 8),
                CornerRadius = 0f
            };
            lframe.SetBinding(IsVisibleProperty, new Binding("CAPhotoRequirement", converter: photoRequirementConverter));
            lframe.SetValue(ShadowEffect.HasShadowProperty, true);
            lframe.SetValue(ShadowEffect.DistanceXProperty, (double)appResources["ShadowGridValue"]);
            lframe.SetValue(ShadowEffect.DistanceYProperty, (double)appResources["ShadowGridValue"]);
            lframe.SetValue(ShadowEffect.RadiusProperty, (double)appResources["ShadowGridValue"]);

            var takePhotoAreaGrid = new Grid
            {
                AutomationId = "CorrectiveActionsTakePhotoAreaGrid",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 400
            };
            takePhotoAreaGrid.SetBinding(IsVisibleProperty, new Binding("CAPhotoRequirement", converter: photoRequirementConverter));
            for (int i = 0; i < 3; i++)
            {
                takePhotoAreaGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            }
            for (int i = 0; i < 3; i++)
            {
                takePhotoAreaGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            }

            var photoLayout = new AbsoluteLayout
            {
                AutomationId = "CorrectiveActionsPhotoRequirementLayout",
                HeightRequest = 400,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumnSpan(photoLayout, 3);
            Grid.SetRowSpan(photoLayout, 3);
            photoLayout.SetBinding(IsVisibleProperty, new Binding("CAPhotoRequirement", converter: photoRequirementConverter));

            imgCaptured = new Image
            {
                AutomationId = "CorrectiveActionsCapturedImage",
                Aspect = Aspect.AspectFit,
                Opacity = 0.5
            };
            AbsoluteLayout.SetLayoutBounds(imgCaptured, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(imgCaptured, AbsoluteLayoutFlags.SizeProportional);
            imgCaptured.SetBinding(Image.SourceProperty, "CorrectiveActionPhotoPath");
            photoLayout.Children.Add(imgCaptured);
            takePhotoAreaGrid.Children.Add(photoLayout);

            var takePhotoButton = new ImageButton
            {
                Source = "CameraIcon",
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 50,
                BackgroundColor = (Color)appResources["WhiteColor"],
                AutomationId = "takePhotoButtonId"
            };
            takePhotoButton.SetBinding(ImageButton.CommandProperty, "OnTakePhotoButtonCommand");
            Grid.SetColumn(takePhotoButton, 1);
            Grid.SetRow(takePhotoButton, 1);
            takePhotoButton.SetBinding(IsEnabledProperty, new Binding("IsReadOnly", converter: booleanInverseConverter));
            takePhotoAreaGrid.Children.Add(takePhotoButton);

            lframe.Content = takePhotoAreaGrid;
            takePhotoStackLayout.Children.Add(lframe);
            rootGrid.Children.Add(takePhotoStackLayout);

            // Trainings
            lvTrainings = new ListViewWithNoItemSelection
            {
                AutomationId = "CorrectiveActionsPageTrainingsListView",
                BackgroundColor = (Color)appResources["WhiteSmoke"],
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None
            };
            Grid.SetRow(lvTrainings, 5);
            lvTrainings.SetBinding(IsVisibleProperty, "IsTrainingsAvailable");
            lvTrainings.SetBinding(ListView.ItemsSourceProperty, "CorrectiveActionTrainings");
            lvTrainings.ItemTemplate = new DataTemplate(new TrainingItemTemplate { root = this }.LoadDataTemplate);
            rootGrid.Children.Add(lvTrainings);

            // Save
            var saveStackLayout = new StackLayout
            {
                BackgroundColor = (Color)appResources["WhiteColor"],
                Margin = new Thickness(0, 0, 0, -5),
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(saveStackLayout, 6);

            var saveButton = new Button
            {
                Text = (string)new TranslateExtension { Text = "CORRECTIVEACTION_BTN_SAVE" }.ProvideValue(null),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                CornerRadius = 0,
                HeightRequest = 60,
                AutomationId = "saveButtonId",
                FontFamily = (string)appResources["RobotoBoldFontFamily"],
                FontSize = (double)appResources["Font_Medium_Tablet"],
                Style = (Style)appResources["BrateroButtonStyle"],
                Margin = isTablet ? new Thickness(32, 20, 32, 20) : new Thickness(16)
            };
            saveButton.SetBinding(Button.CommandProperty, "SaveCommand");
            saveButton.SetBinding(IsEnabledProperty, "IsSaveEnabled");
            saveStackLayout.Children.Add(saveButton);
            rootGrid.Children.Add(saveStackLayout);

            // Busy indicator
            var activityIndicator = new ActivityIndicator
            {
                AutomationId = "CorrectiveActionsActivityIndicator",
                Style = (Style)appResources["ProgressActivityIndicatorStyle"],
                BackgroundColor = Color.Transparent
            };
            activityIndicator.SetBinding(IsVisibleProperty, "IsActivityInProgress");
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsActivityInProgress");
            Grid.SetRowSpan(activityIndicator, 8);
            rootGrid.Children.Add(activityIndicator);

            MaskGrid = new Grid
            {
                AutomationId = "CorrectiveActionsMaskGrid",
                Style = (Style)appResources["ProgressMaskGridStyle"]
            };
            MaskGrid.SetBinding(IsVisibleProperty, "IsActivityInProgress");
            Grid.SetRowSpan(MaskGrid, 8);
            rootGrid.Children.Add(MaskGrid);

            Content = rootGrid;
        }
    }
}
