/*
 * Builds a corrective-action screen in code: InitializeComponent registers converters in the page
 * resources, then fills an eight-row grid with a title, fail icon, message, a bindable list of
 * corrective actions, an optional photo area, a trainings list and a save button, with a progress
 * indicator and mask spanning every row. All dynamic parts bind by property name to the view model
 * set as BindingContext. GetResource, OnIdiomValue and Translate supply styles, phone or tablet
 * values and localized text while the layout is built.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RalmeMex.ViewModels;
using RalmeMex.Entities;
using RalmeMex.Common.Localization;
using RalmeMex.Controls;
using RalmeMex.Converters;
using RalmeMex.Effects;


namespace RalmeMex.Views
{
    public partial class DynamicCorrectiveActionPage : ContentPage
    {
        private DynamicCorrectiveActionPage dynamicChecklistCApage;
        private ScrollView scrollView;
        private FlexLayout listView;
        private Image imgCaptured;
        private ListViewWithNoItemSelection lvTrainings;
        private Grid MaskGrid;
        private bool syncCAFlag;

        #region Constructors
        
        public DynamicCorrectiveActionPage(DynamicCorrectiveActionsViewModel emailViewModel)
        {
            InitializeComponent();
            // Bindings made in InitializeComponent hold only property names and resolve once this
            // view model is assigned.
            BindingContext = emailViewModel;
            syncCAFlag = false;
        }
        #endregion

        private void InitializeComponent()
        {
            var booleanInverseConverter = new BooleanInverseConverter();
            var photoRequirementConverter = new PhotoRequirementConverter();
            var safetyOrQualityFailIconConverter = new SafetyOrQualityFailIconConverter();

            Resources = new ResourceDictionary
            {
                { "BooleanInverseConverter", booleanInverseConverter },
                { "ThumbNailPhotoPathConverter", new ThumbNailPhotoPathConverter() },
                { "CriticalItemStatusColorConverter", new CriticalItemStatusColorConverter() },
                { "CITrainingsImageSourceConverter", new CITrainingsImageSourceConverter() },
                { "PhotoRequirementConverter", photoRequirementConverter },
                { "SafetyOrQualityFailIconConverter", safetyOrQualityFailIconConverter },
                { "CorrectiveActionTypeConverter", new CorrectiveActionTypeConverter() }
            };

            dynamicChecklistCApage = this;
            BackgroundColor = GetResource<Color>("WhiteColor");
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            NavigationPage.SetHasNavigationBar(this, false);

            var topGrid = new Grid
            {
                AutomationId = "DynamicCorrectiveActionPageTopGrid",
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = GetResource<Color>("WhiteSmoke")
            };
            for (int row = 0; row < 8; row++)
            {
                topGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            // Title
            var titleLayout = new StackLayout
            {
                BackgroundColor = GetResource<Color>("WhiteColor"),
                AutomationId = "DynamicCorrectiveActionTitleStackLayout"
            };
            Grid.SetRow(titleLayout, 0);
            var titleLabel = new Label
            {
                AutomationId = "DynamicCorrectiveActionTitleLabel",
                Text = Translate("MANAGERHOME_ACCORDIAN_TITLE_CRITICALITEM"),
                Margin = OnIdiomValue(new Thickness(16), new Thickness(32, 16)),
                Style = GetResource<Style>("ManagerHomePageChecklistsTitleStyle"),
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = GetResource<string>("RobotoLightFontFamily"),
                FontSize = OnIdiomValue(GetResource<double>("Font_Large_Phone"), GetResource<double>("Font_Large_Tablet"))
            };
            titleLayout.Children.Add(titleLabel);
            topGrid.Children.Add(titleLayout);

            // Failed item icon
            var failIcon = new Image
            {
                AutomationId = "DynamicCorrectiveActionImage",
                Margin = new Thickness(0, 10, 0, 0),
                Style = GetResource<Style>("CorrectiveActionImageStyle")
            };
            Grid.SetRow(failIcon, 1);
            failIcon.SetBinding(Image.SourceProperty, new Binding("CurrentNonCompliantQuestion", converter: safetyOrQualityFailIconConverter));
            topGrid.Children.Add(failIcon);

            // Message
            var messageLabel = new Label
            {
                AutomationId = "DynamicCorrectiveActionMessageLabel",
                Margin = OnIdiomValue(new Thickness(16), new Thickness(32, 16)),
                Text = Translate("CORRECTIVEACTION_TXT_MESSAGE"),
                LineBreakMode = LineBreakMode.WordWrap,
                Style = GetResource<Style>("CorrectiveActionContentStyle"),
                FontSize = OnIdiomValue(GetResource<double>("Font_Medium_Phone"), GetResource<double>("Font_Medium_Tablet"))
            };
            Grid.SetRow(messageLabel, 2);
            topGrid.Children.Add(messageLabel);

            // Corrective actions
            scrollView = new ScrollView
            {
                AutomationId = "DynamicCorrectiveActionPageScrollView",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(scrollView, 3);
            listView = new FlexLayout
            {
                AutomationId = "DynamicCorrectiveActionFlexLayout",
                Direction = FlexDirection.Column
            };
            listView.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("CorrectiveActions"));
            BindableLayout.SetItemTemplate(listView, new DataTemplate(LoadCorrectiveActionItemTemplate));
            scrollView.Content = listView;
            topGrid.Children.Add(scrollView);

            // Photo
            var takePhotoLayout = new StackLayout
            {
                AutomationId = "DynamicCorrectiveActiveTakePhotoStackLayout",
                Spacing = 0
            };
            Grid.SetRow(takePhotoLayout, 4);

            var takePhotoAreaLayout = new StackLayout
            {
                AutomationId = "DynamicCorrectiveActionTakePhotoAreaLayout",
                Margin = OnIdiomValue(new Thickness(16, 8), new Thickness(32, 8)),
                Orientation = StackOrientation.Horizontal
            };
            takePhotoAreaLayout.SetBinding(IsVisibleProperty, new Binding("CAPhotoRequirement", converter: photoRequirementConverter));

            var takePhotoLabel = new Label
            {
                AutomationId = "DynamicCorrectiveActionTakePhotoLabel",
                Text = Translate("CORRECTIVE_ACTION_TAKE_PHOTO"),
                Style = GetResource<Style>("CriticalItemSubHeaderStyle"),
                HorizontalOptions = LayoutOptions.Start
            };
            takePhotoAreaLayout.Children.Add(takePhotoLabel);

            var requiredLabel = new Label
            {
                AutomationId = "DynamicCorrectiveActionStarLabel",
                Text = "*",
                Style = GetResource<Style>("CriticalItemSubHeaderStyle"),
                HorizontalOptions = LayoutOptions.Start,
                TextColor = GetResource<Color>("GrayColor")
            };
            requiredLabel.SetBinding(IsVisibleProperty, new Binding("CAPhotoRequirement", converter: photoRequirementConverter));
            takePhotoAreaLayout.Children.Add(requiredLabel);
            takePhotoLayout.Children.Add(takePhotoAreaLayout);

            var takePhotoFrame = new Frame
            {
                AutomationId = "DynamicCorrectiveActionTakePhotoFrame",
                BorderColor = GetResource<Color>("BrateroBlue"),
                Margin = OnIdiomValue(new Thickness(16, 8), new Thickness(32, 8)),
                CornerRadius = 0f,
                Padding = new Thickness(0)
            };
            takePhotoFrame.SetBinding(IsVisibleProperty, new Binding("CAPhotoRequirement", converter: photoRequirementConverter));
            takePhotoFrame.SetValue(ShadowEffect.HasShadowProperty, true);
            takePhotoFrame.SetValue(ShadowEffect.DistanceXProperty, GetResource<double>("ShadowGridValue"));
            takePhotoFrame.SetValue(ShadowEffect.DistanceYProperty, GetResource<double>("ShadowGridValue"));
            takePhotoFrame.SetValue(ShadowEffect.RadiusProperty, GetResource<double>("ShadowGridValue"));

            var photoGrid = new Grid
            {
                AutomationId = "DynamicCorrectiveActionPhotoRequirementGrid",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 400
            };
            Grid.SetRow(photoGrid, 5);
            photoGrid.SetBinding(IsVisibleProperty, new Binding("CAPhotoRequirement", converter: photoRequirementConverter));
            for (int column = 0; column < 3; column++)
            {
                photoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            }
            for (int row = 0; row < 3; row++)
            {
                photoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            }

            var photoLayout = new AbsoluteLayout
            {
                AutomationId = "DynamicCorrectiveActionPhotoRequirementAbsLayout",
                HeightRequest = 400,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumnSpan(photoLayout, 3);
            Grid.SetRowSpan(photoLayout, 3);
            photoLayout.SetBinding(IsVisibleProperty, new Binding("CAPhotoRequirement", converter: photoRequirementConverter));

            imgCaptured = new Image
            {
                AutomationId = "DynamicCorrectiveActionCapturedImage",
                Aspect = Aspect.AspectFit,
                Opacity = 0.5
            };
            AbsoluteLayout.SetLayoutBounds(imgCaptured, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(imgCaptured, AbsoluteLayoutFlags.All);
            imgCaptured.SetBinding(Image.SourceProperty, new Binding("CorrectiveActionPhotoPath"));
            photoLayout.Children.Add(imgCaptured);
            photoGrid.Children.Add(photoLayout);

            var takePhotoButton = new ImageButton
            {
                Source = "CameraIcon.png",
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 50,
                BackgroundColor = GetResource<Color>("WhiteColor"),
                AutomationId = "takePhotoButtonId"
            };
            takePhotoButton.SetBinding(ImageButton.CommandProperty, new Binding("OnTakePhotoButtonCommand"));
            Grid.SetColumn(takePhotoButton, 1);
            Grid.SetRow(takePhotoButton, 1);
            takePhotoButton.SetBinding(IsEnabledProperty, new Binding("IsReadOnly", converter: booleanInverseConverter));
            photoGrid.Children.Add(takePhotoButton);

            takePhotoFrame.Content = photoGrid;
            takePhotoLayout.Children.Add(takePhotoFrame);
            topGrid.Children.Add(takePhotoLayout);

            // Trainings
            var trainingsLayout = new StackLayout();
            Grid.SetRow(trainingsLayout, 5);
            trainingsLayout.SetBinding(IsVisibleProperty, new Binding("IsTrainingsAvailable"));

            var trainingsLabel = new Label
            {
                AutomationId = "DynamicCorrectiveActionResourceTrainingLabel",
                HeightRequest = 80,
                Margin = OnIdiomValue(new Thickness(16, 0), new Thickness(32, 0)),
                TextColor = GetResource<Color>("GrayColor"),
                Text = Translate("CRITICALITEM_TXT_RESOURCESANDTRAININGS"),
                Style = GetResource<Style>("CriticalItemSubHeaderStyle")
            };
            Grid.SetRow(trainingsLabel, 6);
            trainingsLabel.SetBinding(IsVisibleProperty, new Binding("IsTrainingsAvailable"));
            trainingsLayout.Children.Add(trainingsLabel);

            lvTrainings = new ListViewWithNoItemSelection
            {
                AutomationId = "DynamicCorrectiveActionAvailableTraininglistView",
                BackgroundColor = GetResource<Color>("WhiteSmoke"),
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None
            };
            Grid.SetRow(lvTrainings, 7);
            lvTrainings.SetBinding(IsVisibleProperty, new Binding("IsTrainingsAvailable"));
            lvTrainings.SetBinding(ListView.ItemsSourceProperty, new Binding("CorrectiveActionTrainings"));
            lvTrainings.ItemTemplate = new DataTemplate(new TrainingItemTemplate { root = this }.LoadDataTemplate);
            trainingsLayout.Children.Add(lvTrainings);
            topGrid.Children.Add(trainingsLayout);

            // Save
            var saveLayout = new StackLayout
            {
                BackgroundColor = GetResource<Color>("WhiteColor"),
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(saveLayout, 6);

            var saveButton = new Button
            {
                Text = Translate("CORRECTIVEACTION_BTN_SAVE"),
                AutomationId = "saveButtonId",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = OnIdiomValue(40d, 60d),
                FontSize = OnIdiomValue(GetResource<double>("Font_Medium_Tablet"), GetResource<double>("Font_Medium_Tablet"))
            };
            saveButton.SetBinding(Button.CommandProperty, new Binding("SaveCommand"));
            saveButton.SetBinding(IsEnabledProperty, new Binding("IsSaveEnabled"));
            saveButton.Style = GetResource<Style>("BrateroButtonStyle");
            saveButton.Margin = OnIdiomValue(new Thickness(16, 16, 16, 10), new Thickness(32, 20, 32, 10));
            saveLayout.Children.Add(saveButton);
            topGrid.Children.Add(saveLayout);

            // Progress
            var activityIndicator = new ActivityIndicator
            {
                AutomationId = "DynamicCorrectiveActivityIndicator"
            };
            activityIndicator.SetBinding(IsVisibleProperty, new Binding("IsActivityInProgress"));
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsActivityInProgress"));
            activityIndicator.Style = GetResource<Style>("ProgressActivityIndicatorStyle");
            Grid.SetRowSpan(activityIndicator, 8);
            activityIndicator.BackgroundColor = Color.Transparent;
            topGrid.Children.Add(activityIndicator);

            MaskGrid = new Grid
            {
                AutomationId = "DynamicCorrectiveActionMaskGrid"
            };
            MaskGrid.SetBinding(IsVisibleProperty, new Binding("IsActivityInProgress"));
            MaskGrid.Style = GetResource<Style>("ProgressMaskGridStyle");
            Grid.SetRowSpan(MaskGrid, 8);
            topGrid.Children.Add(MaskGrid);

            Content = topGrid;
        }

        private T GetResource<T>(string key)
        {
            object value;
            // Page-level resources are checked first; the application dictionary is only a
            // fallback when the key is missing here and an application exists.
            if (!Resources.TryGetValue(key, out value) && Application.Current != null)
            {
                Application.Current.Resources.TryGetValue(key, out value);
            }
            // A resource stored as OnPlatform<T> is returned through its implicit conversion to T,
            // so platform-specific values resolve for the running platform instead of failing the
            // cast.
            if (value is OnPlatform<T> onPlatform)
            {
                return onPlatform;
            }
            // A key found in neither dictionary leaves value null, so a value type T throws here.
            return (T)value;
        }

        private static T OnIdiomValue<T>(T phone, T tablet)
        {
            // Only tablets get the second value; phones, desktop and any other idiom get the phone
            // value.
            return Device.Idiom == TargetIdiom.Tablet ? tablet : phone;
        }

        private static string Translate(string key)
        {
            // Passing null as the service provider relies on TranslateExtension not reading it.
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }
    }
    
}
