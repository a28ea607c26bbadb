/*
 * Builds the login page's layout in code. A nine-row, five-column star-sized grid, with
 * proportions that differ on phone and tablet, holds a logo, username and password entries, a
 * language picker chosen per platform, a login button and overlays for progress and offline state.
 * Data moves through bindings to Username, Password, SelectedLanguage and the commands.
 * GetResource reads the page dictionary before the application's, so the converters must be added
 * before anything asks for them.
 */
using System;
using RalmeMex.Common.Localization;
using RalmeMex.Controls;
using RalmeMex.Converters;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    public partial class LoginPage : ContentPage
    {
        private Grid Loginpagegrd;
        private Image LoginImage;
        private CustomEntry txtUserName;
        private CustomEntry txtPassword;
        /// <summary>
        /// Holds the Android picker even on iOS, where it is built but never placed in the grid.
        /// </summary>
        private CustomDroidPicker languageDialogPicker;
        private Label lblProgress;

        /// <summary>
        /// Replacing Resources discards any page-level resources set before this runs.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("AppLogoConverter", new AppLogoConverter());
            Resources.Add("AppLogoHeightConverter", new AppLogoHeightConverter());

            var versionLabelStyle = new Style(typeof(Label));
            versionLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#60626365") });
            versionLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = GetResource("SourceSansProFontFamily") });
            versionLabelStyle.Setters.Add(new Setter
            {
                Property = Label.FontSizeProperty,
                Value = new OnIdiom<double>
                {
                    Tablet = (double)GetResource("Font_Medium_Tablet"),
                    Phone = (double)GetResource("Font_Medium_Phone")
                }
            });
            Resources.Add("AppVersionLabelStyle", versionLabelStyle);

            BackgroundColor = Color.White;
            NavigationPage.SetHasNavigationBar(this, false);
            Title = Translate("LOGIN_PAGE_TITLE");

            var grid = new Grid
            {
                AutomationId = "LoginPageMainGrid",
                ColumnSpacing = 0d,
                RowSpacing = 0d
            };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new OnIdiom<GridLength> { Tablet = Star(1.8), Phone = Star(1.5) } });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new OnIdiom<GridLength> { Tablet = Star(0.9), Phone = Star(1.2) } });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new OnIdiom<GridLength> { Tablet = Star(4.6), Phone = Star(5) } });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new OnIdiom<GridLength> { Tablet = Star(0.9), Phone = Star(1.2) } });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new OnIdiom<GridLength> { Tablet = Star(1.8), Phone = Star(1.5) } });
            grid.RowDefinitions.Add(new RowDefinition { Height = Star(25) });
            grid.RowDefinitions.Add(new RowDefinition { Height = Star(5) });
            grid.RowDefinitions.Add(new RowDefinition { Height = Star(2) });
            grid.RowDefinitions.Add(new RowDefinition { Height = Star(5) });
            grid.RowDefinitions.Add(new RowDefinition { Height = Star(2) });
            grid.RowDefinitions.Add(new RowDefinition { Height = Star(5) });
            grid.RowDefinitions.Add(new RowDefinition { Height = Star(15) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new OnIdiom<GridLength> { Tablet = Star(11), Phone = Star(10) } });
            grid.RowDefinitions.Add(new RowDefinition { Height = Star(20) });
            grid.StyleId = "Loginpagegrd";

            // App logo
            var logoImage = new Image
            {
                AutomationId = "LoginPageAppIconImage",
                Aspect = Aspect.AspectFit,
                StyleId = "LoginImage"
            };
            logoImage.SetBinding(VisualElement.IsVisibleProperty, "IsB2CNotSupported");
            logoImage.SetBinding(Image.SourceProperty, new Binding("AppName", converter: (IValueConverter)GetResource("AppLogoConverter"), converterParameter: "Login"));
            Place(logoImage, 0, 1, 3);
            grid.Children.Add(logoImage);

            // User name
            var userFrame = CreateBorderFrame("userFrame");
            Place(userFrame, 1, 1, 3);
            grid.Children.Add(userFrame);

            var userIcon = new Image
            {
                Source = "username",
                Aspect = Aspect.AspectFit,
                AutomationId = "userIcon",
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var userIconFrame = CreateIconFrame("UserNameFrame", userIcon);
            Place(userIconFrame, 1, 1);
            grid.Children.Add(userIconFrame);

            var userNameEntry = new CustomEntry
            {
                AutomationId = "LoginPageUsernameEntry",
                Placeholder = Translate("LOGIN_TEXT_USERNAME"),
                VerticalOptions = LayoutOptions.Center,
                Keyboard = Keyboard.Email,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = PlatformMargin(new Thickness(18, 0, 0, 0), new Thickness(10, 0, 0, 0)),
                HeightRequest = new OnIdiom<double> { Tablet = 44d, Phone = 34d },
                StyleId = "txtUserName"
            };
            userNameEntry.SetBinding(VisualElement.IsVisibleProperty, "IsB2CNotSupported");
            userNameEntry.SetBinding(Entry.TextProperty, "Username");
            Place(userNameEntry, 1, 2, 2);
            grid.Children.Add(userNameEntry);

            // Password
            var passwordFrame = CreateBorderFrame("passwordFrame");
            Place(passwordFrame, 3, 1, 3);
            grid.Children.Add(passwordFrame);

            var passwordIcon = new Image
            {
                Source = "pswd",
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                AutomationId = "pswdIcon"
            };
            var passwordIconFrame = CreateIconFrame("PasswordFrame", passwordIcon);
            Place(passwordIconFrame, 3, 1);
            grid.Children.Add(passwordIconFrame);

            var passwordEntry = new CustomEntry
            {
                AutomationId = "LoginPagePasswordEntry",
                Placeholder = Translate("LOGIN_TXT_PASSWORD"),
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)GetResource("PasswordStyle"),
                Margin = PlatformMargin(new Thickness(18, 0, 0, 0), new Thickness(10, 0, 0, 0)),
                StyleId = "txtPassword"
            };
            passwordEntry.SetBinding(VisualElement.IsVisibleProperty, "IsB2CNotSupported");
            passwordEntry.SetBinding(Entry.TextProperty, "Password");
            Place(passwordEntry, 3, 2, 2);
            grid.Children.Add(passwordEntry);

            // Language
            var languageFrame = CreateBorderFrame("languageFrame");
            Place(languageFrame, 5, 1, 3);
            grid.Children.Add(languageFrame);

            var languageIcon = new Image
            {
                Source = "lang",
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                AutomationId = "langIcon"
            };
            var languageIconFrame = CreateIconFrame("LanguageFrame", languageIcon);
            Place(languageIconFrame, 5, 1);
            grid.Children.Add(languageIconFrame);

            var languageContent = new ContentView
            {
                AutomationId = "LoginPageContentView",
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            languageContent.SetBinding(VisualElement.IsVisibleProperty, "IsB2CNotSupported");
            Place(languageContent, 5, 2, 2);

            var iosLanguagePicker = new BindablePicker
            {
                AutomationId = "LoginPageLanguagePicker",
                Title = Translate("LOGIN_TEXT_SELECTLANGUAGE"),
                DisplayMember = "LanguageDisplayName",
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, 0, 5, 0),
                Arrow = 0,
                Style = (Style)GetResource("LanguaguePickerStyle")
            };
            iosLanguagePicker.SetBinding(BindablePicker.ItemsSourceProperty, "LanguageList");
            iosLanguagePicker.SetBinding(BindablePicker.SelectedItemProperty, "SelectedLanguage", BindingMode.TwoWay);
            iosLanguagePicker.SetValue(BindablePicker.TextAlignmentProperty, LayoutOptions.Start);
            iosLanguagePicker.SetValue(BindablePicker.ShowBorderProperty, false);
            iosLanguagePicker.SetBinding(VisualElement.IsEnabledProperty, "IsLanguagePickerEnabled");

            var androidLanguagePicker = new CustomDroidPicker
            {
                AutomationId = "LoginPageLanguagePicker",
                Title = Translate("LOGIN_TEXT_SELECTLANGUAGE"),
                HeightRequest = new OnIdiom<double> { Phone = 45d, Tablet = 60d },
                FontSize = new OnIdiom<double>
                {
                    Phone = (double)GetResource("Font_Medium_Phone"),
                    Tablet = (double)GetResource("Font_Medium_Tablet")
                },
                HorizontalTextAlignment = TextAlignment.Start,
                ItemDisplayBinding = new Binding("LanguageDisplayName"),
                ImageSource = "dropdown_arrow.png",
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(10, 0, 0, 0),
                StyleId = "languageDialogPicker"
            };
            androidLanguagePicker.SetValue(CustomDroidPicker.DownArrowHeightProperty, 12);
            androidLanguagePicker.SetValue(CustomDroidPicker.DownArrowWidthProperty, 12);
            androidLanguagePicker.SetBinding(Picker.ItemsSourceProperty, "LanguageList");
            androidLanguagePicker.SetBinding(Picker.SelectedItemProperty, "SelectedLanguage", BindingMode.TwoWay);
            androidLanguagePicker.SetValue(CustomDroidPicker.DownArrowPaddingProperty, 20);
            androidLanguagePicker.SetBinding(VisualElement.IsEnabledProperty, "IsLanguagePickerEnabled");

            if (Device.RuntimePlatform == Device.iOS)
            {
                languageContent.Content = iosLanguagePicker;
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                languageContent.Content = androidLanguagePicker;
            }
            grid.Children.Add(languageContent);

            // Login button
            var loginButton = new Button
            {
                AutomationId = "LoginPageLogInButton",
                Text = Translate("LOGIN_BTN_LOGIN"),
                VerticalOptions = LayoutOptions.End,
                Style = (Style)GetResource("LoginButtonStyle")
            };
            loginButton.SetBinding(VisualElement.IsVisibleProperty, "IsB2CNotSupported");
            loginButton.SetBinding(Button.CommandProperty, "LoginCommand");
            loginButton.SetBinding(VisualElement.IsEnabledProperty, "IsLoginButtonEnabled");
            Place(loginButton, 6, 1, 3);
            grid.Children.Add(loginButton);

            // Contact service
            var contactLabel = new Label
            {
                AutomationId = "LoginPageContactBrateroButton",
                Text = Translate("LOGIN_CONTACT_BRATERO_SERVICE"),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromHex("#007ACF"),
                FontFamily = (string)GetResource("SourceSansProFontFamily"),
                FontSize = new OnIdiom<double>
                {
                    Tablet = (double)GetResource("Font_Tablet_Medium"),
                    Phone = (double)GetResource("Font_Medium_Phone")
                }
            };
            contactLabel.SetBinding(VisualElement.IsVisibleProperty, "IsB2CNotSupported");
            var contactTap = new TapGestureRecognizer();
            contactTap.SetBinding(TapGestureRecognizer.CommandProperty, "ContactLabelCommand");
            contactLabel.GestureRecognizers.Add(contactTap);
            Grid.SetRow(contactLabel, 7);
            Grid.SetColumnSpan(contactLabel, 5);
            grid.Children.Add(contactLabel);

            // Device and version info
            var infoLayout = new StackLayout
            {
                AutomationId = "LoginDeviceAndVersionInfoLayout",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 0, 15),
                Spacing = 0d
            };
            infoLayout.SetBinding(VisualElement.IsVisibleProperty, "IsB2CNotSupported");
            Grid.SetRow(infoLayout, 8);
            Grid.SetColumnSpan(infoLayout, 5);

            var deviceInfoLayout = new StackLayout
            {
                AutomationId = "LoginDeviceInfoLayout",
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            deviceInfoLayout.Children.Add(new Label
            {
                AutomationId = "lblDeviceIDTxt",
                Text = Translate("DEVICE_ID"),
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = versionLabelStyle
            });
            deviceInfoLayout.Children.Add(new Label
            {
                AutomationId = "LoginDeviceSeperatorLabel",
                Text = ":",
                HorizontalOptions = LayoutOptions.Start,
                Style = versionLabelStyle
            });
            var deviceIdLabel = new Label
            {
                AutomationId = "LoginPageDeviceIdLabel",
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = versionLabelStyle
            };
            deviceIdLabel.SetBinding(Label.TextProperty, "DeviceId");
            deviceInfoLayout.Children.Add(deviceIdLabel);
            infoLayout.Children.Add(deviceInfoLayout);

            var versionInfoLayout = new StackLayout
            {
                AutomationId = "LoginVersionInfoLayout",
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            versionInfoLayout.Children.Add(new Label
            {
                AutomationId = "lblVersionNumber",
                Text = Translate("VERSION_NUMBER"),
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = versionLabelStyle
            });
            versionInfoLayout.Children.Add(new Label
            {
                AutomationId = "LoginVersionSeperatorLabel",
                Text = ":",
                HorizontalOptions = LayoutOptions.Start,
                Style = versionLabelStyle
            });
            var versionLabel = new Label
            {
                AutomationId = "LoginPageVersionLabel",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                Style = versionLabelStyle
            };
            versionLabel.SetBinding(Label.TextProperty, "AppVersion");
            versionInfoLayout.Children.Add(versionLabel);
            infoLayout.Children.Add(versionInfoLayout);
            grid.Children.Add(infoLayout);

            // Progress
            var progressLabel = new Label
            {
                AutomationId = "ProgressLabel",
                Style = versionLabelStyle,
                Margin = new Thickness(0, 0, 0, 50),
                Text = Translate("PLEASEWAITMSG"),
                IsVisible = false,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                StyleId = "lblProgress"
            };
            Grid.SetRowSpan(progressLabel, 8);
            Grid.SetColumnSpan(progressLabel, 5);
            grid.Children.Add(progressLabel);

            var activityIndicator = new ActivityIndicator
            {
                AutomationId = "activityIndicator",
                Style = (Style)GetResource("LoginProgressStyle"),
                BackgroundColor = Color.Transparent
            };
            activityIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsActivityInProgress");
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsActivityInProgress");
            Grid.SetRowSpan(activityIndicator, 9);
            Grid.SetColumnSpan(activityIndicator, 5);
            grid.Children.Add(activityIndicator);

            // Offline popup
            var offlineDialog = new PopupMessageDialog
            {
                AutomationId = "WifiDisconnectedDialog",
                DialogText = Translate("OFFLINE_ALERT_MESSAGE_POPUP")
            };
            offlineDialog.SetValue(PopupMessageDialog.DialogImageProperty, "wifinotconnected.png");
            offlineDialog.SetBinding(VisualElement.IsVisibleProperty, "IsOffLinePopupVisible");
            Grid.SetRowSpan(offlineDialog, 3);
            Grid.SetColumnSpan(offlineDialog, 5);
            grid.Children.Add(offlineDialog);

            var progressMaskGrid = new Grid
            {
                AutomationId = "ActivityProgressMaskGrid",
                Style = (Style)GetResource("ProgressMaskGridStyle")
            };
            progressMaskGrid.SetBinding(VisualElement.IsVisibleProperty, "IsActivityInProgress");
            Grid.SetRowSpan(progressMaskGrid, 9);
            Grid.SetColumnSpan(progressMaskGrid, 5);
            grid.Children.Add(progressMaskGrid);

            Content = grid;

            Loginpagegrd = grid;
            LoginImage = logoImage;
            txtUserName = userNameEntry;
            txtPassword = passwordEntry;
            languageDialogPicker = androidLanguagePicker;
            lblProgress = progressLabel;
        }

        private Frame CreateBorderFrame(string automationId)
        {
            var frame = new Frame
            {
                Padding = new Thickness(5),
                HasShadow = false,
                AutomationId = automationId,
                BorderColor = (Color)GetResource("MediumGrayColor")
            };
            frame.SetBinding(VisualElement.IsVisibleProperty, "IsB2CNotSupported");
            return frame;
        }

        private Frame CreateIconFrame(string automationId, View icon)
        {
            var frame = new Frame
            {
                AutomationId = automationId,
                HasShadow = false,
                Padding = new Thickness(0),
                BackgroundColor = (Color)GetResource("BrateroBlue"),
                Content = icon
            };
            frame.SetBinding(VisualElement.IsVisibleProperty, "IsB2CNotSupported");
            return frame;
        }

        /// <summary>
        /// A span is only set when above one, so single-column calls keep the grid's default span.
        /// </summary>
        private static void Place(View view, int row, int column, int columnSpan = 1)
        {
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            if (columnSpan > 1)
            {
                Grid.SetColumnSpan(view, columnSpan);
            }
        }

        private static GridLength Star(double value)
        {
            return new GridLength(value, GridUnitType.Star);
        }

        private static Thickness PlatformMargin(Thickness android, Thickness iOS)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                return android;
            }
            if (Device.RuntimePlatform == Device.iOS)
            {
                return iOS;
            }
            // Platforms other than Android and iOS get a zero margin.
            return default(Thickness);
        }

        /// <summary>
        /// For example, AppLogoConverter resolves from the page dictionary, while MediumGrayColor
        /// is not added here and comes from the application's.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // The extension is called with no service provider, and its result is cast to string.
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }
    }
}
