/*
 * Builds a bottom tab bar inside a single Grid and marks the tab that belongs to the page it sits
 * on. On each binding context change it reads the stored user role and rebuilds the grid with two
 * to four equal columns: Home and Training always, Associate for managers, and Reports when
 * reports are available. It then picks a page key, either from the view model type or from the
 * static last-tapped key, and swaps that tab's icon for its On image. Each tab is three stacked
 * views in one column: a hidden marker image, the icon, and a transparent button on top. The
 * button's Command binds to the view model's BottomMenuTapped, with the page key as parameter.
 * Click handlers only record the last tapped key and report moves between the two home pages to a
 * metrics service.
 */
using System;

using Xamarin.Forms;
using RalmeMex.Common.Services;
using RalmeMex.ViewModels;
using Prism;
using Prism.Ioc;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Enum.Extensions;
using RalmeMex.Common.Core;
using Newtonsoft.Json;
using RalmeMex.Interfaces.ViewModels;
using Bratero.CustomerAuditApplication;

namespace RalmeMex.Controls
{

    /// <summary>
    /// Tab views are held in fields because a rebuild replaces them. Every tab field may be null
    /// until its CreateTabItem call runs.
    /// </summary>
    public class NavigationTabControl : ContentView
    {
        /// <summary>
        /// Height requested for both the icon and the marker images, chosen by device idiom in
        /// CreateSelectedTabImage and CreateUnselectedTabImage.
        /// </summary>
        private const int IconSize = 45; // iPad  
        private const int IconSizePhone = 24; // iPhone
        /// <summary>
        /// Names of the Off and On icon images. Each is passed through GetFullIconPath unchanged
        /// and then assigned to Image.Source.
        /// </summary>
        private const string AssociateHomeOffSource = "AssociateOff";
        private const string AssociateHomeOnSource = "AssociateOn";
        private const string HomeOffSource = "HomeOff";
        private const string HomeOnSource = "HomeOn";
        private const string ReportsOffSource = "ReportsOff";
        private const string ReportsOnSource = "ReportsOn";
        private const string TrainingOffSource = "TrainingOff";
        private const string TrainingOnSource = "TrainingOn";

        /// <summary>
        /// Set once in the constructor. It selects the icon size, the tab row height (55 or 35) and
        /// the margin of the selected icon.
        /// </summary>
        bool isDeviceTablet = false;
        
        Grid NavigationGrid;

        private readonly INotificationsViewModel _iNotificationsViewModel;

        Image imgHomeSelected;
        Image imgHome;
        Button ManagerHomePageTab;

        Image imgAsscChecklistSelected;
        Image imgAsscChecklist;
        Button AssociateHomePageTab;

        Image imgReportsSelected;
        Image imgReports;
        Button ReportsHomePageTab;

        Image imgTrainingSelected;
        Image imgTraining;
        Button TrainingPageTab;

        Color GlobalNavigationTopBarColor => (Color)Application.Current.Resources["GlobalNavigationTopBarColor"];
        /// <summary>
        /// Read from the application resources each time it is used; the constructor applies it as
        /// the grid background.
        /// </summary>
        Color GlobalNavigationBackgroundColor => (Color)Application.Current.Resources["GlobalNavigationBackgroundColor"];
        /// <summary>
        /// Margins given to the icon of the selected tab: a 10-unit top margin, plus 2 units on
        /// each side on phones.
        /// </summary>
        readonly Thickness TabButtonSelectedMargin = new Thickness(0, 10, 0, 0);
        readonly Thickness MobileButtonSelectedMargin = new Thickness(2, 10, 2, 0);

        /// <summary>
        /// Page key derived from the view model type. It is not reset when the binding context
        /// changes to an unmatched type, so for such a type the earlier value still takes
        /// precedence over LastSelectedMenu.
        /// </summary>
        string currentPage = string.Empty;
        /// <summary>
        /// Static, so the key of the last tapped tab is shared by every instance, and a control
        /// created for the next page reads what an earlier page recorded. It holds one of the four
        /// page keys, or empty after the web view case below.
        /// </summary>
        static string LastSelectedMenu { get; set; }

        /// <summary>
        /// Stays empty until SetUserRole finds a recognised role. While it is empty,
        /// SetGlobalNavigationDefaultAppearance rebuilds nothing, and the role-specific cases in
        /// SetGlobalNavigationAppearance mark nothing.
        /// </summary>
        string _userRole = string.Empty;
        private ImageSource svgImageSource { get; set; }

        /// <summary>
        /// Creates only the empty grid. Rows, columns and tabs are added later by SetUserRole, once
        /// a binding context arrives.
        /// </summary>
        public NavigationTabControl()
        {
            isDeviceTablet = Device.Idiom == TargetIdiom.Tablet;

            NavigationGrid = new Grid()
            {
                BackgroundColor = GlobalNavigationBackgroundColor
            };

            NavigationGrid.Margin = new Thickness(0, 2, 0, 0);

            _iNotificationsViewModel = Settings.Container.Resolve<INotificationsViewModel>();

            Content = NavigationGrid;
        }

        /// <summary>
        /// Managers and associates share the Home button, so the key it records depends on the
        /// role. Managers record ManagerHomePage; associates record AssociateHomePage, which
        /// SetGlobalNavigationAppearance maps back to the Home icon for them.
        /// </summary>
        void ManagerHomePageTab_Clicked(object sender, EventArgs e)
        {
            if (_userRole == ChecklistRole.Manager.GetDescription())
            {
                // A page switch is reported only when a manager moves from the Associate tab to
                // Home, passing the previous key and then the new one.
                if (LastSelectedMenu == "AssociateHomePage")
                {
                   Settings.Container.Resolve<INavigationPerformanceMetricsService>().PageInitStarted("AssociateHomePage", "ManagerHomePage");
                }
                LastSelectedMenu = "ManagerHomePage";
            }
            else if (_userRole == ChecklistRole.Associate.GetDescription())
            {
                LastSelectedMenu = "AssociateHomePage";
            }
        }

        /// <summary>
        /// The Associate tab appears only in manager layouts. A switch is reported when no tab was
        /// recorded yet or the last one was manager home: a null LastSelectedMenu gives a report,
        /// TrainingPage gives none.
        /// </summary>
        void AssociateHomePageTab_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(LastSelectedMenu) || LastSelectedMenu == "ManagerHomePage")
            {
                Settings.Container.Resolve<INavigationPerformanceMetricsService>().PageInitStarted("ManagerHomePage", "AssociateHomePage");
            }
            LastSelectedMenu = "AssociateHomePage";
        }

        /// <summary>
        /// Reports and Training only record their key; navigation itself happens through the
        /// button's bound command.
        /// </summary>
        void ReportsHomePageTab_Clicked(object sender, EventArgs e)
        {
            LastSelectedMenu = "ReportsHomePage";
        }

        void TrainingPageTab_Clicked(object sender, EventArgs e)
        {
            LastSelectedMenu = "TrainingPage";
        }

        /// <summary>
        /// SetUserRole must run first because it builds the tab views that
        /// SetGlobalNavigationAppearance then changes. A key from the view model type takes
        /// precedence; otherwise the last tapped key is marked. When both keys are empty, the
        /// freshly built bar keeps every tab Off.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            SetUserRole();

            if (BindingContext is ManagerHomeViewModel)
            {
                currentPage = "ManagerHomePage";
            }
            else if (BindingContext is AssociateHomeViewModel)
            {
                currentPage = "AssociateHomePage";
            }
            else if (BindingContext is ReportsHomeViewModel)
            {
                currentPage = "ReportsHomePage";
            }
            else if (BindingContext is TrainingViewModel)
            {
                currentPage = "TrainingPage";
            }
            else if ((BindingContext is WebViewModel) && string.IsNullOrEmpty(Settings.UserLogin))
            {
                // A web view shown with no logged-in user clears both keys, so no tab is marked
                // and the next control starts with no remembered tab.
                currentPage = string.Empty;
                LastSelectedMenu = string.Empty;
            }
            else if (BindingContext is ChecklistViewModel && (string.IsNullOrEmpty(LastSelectedMenu) || LastSelectedMenu == "MorePage"))
            {
                // A checklist opened with no remembered tab, or from MorePage, marks Home. With
                // any other remembered tab, currentPage keeps its previous value, and if that is
                // empty the remembered tab is marked.
                currentPage = "ManagerHomePage";
            }
            else if (BindingContext is ManagerSignoffViewModel)
            {
                // Manager sign-off marks the Home tab.
                currentPage = "ManagerHomePage";
            }

            // Set the global navigation page appearance
            if (!string.IsNullOrEmpty(currentPage))
            {
                SetGlobalNavigationAppearance(currentPage);
            }
            else if (!string.IsNullOrEmpty(LastSelectedMenu))
            {
                SetGlobalNavigationAppearance(LastSelectedMenu);
            }

            base.OnBindingContextChanged();
        }

        /// <summary>
        /// Resets every tab to Off, then marks one tab: its icon gets the On image and the selected
        /// margin, and its hidden marker image is shown. Keys with no case, such as MorePage, leave
        /// all tabs Off.
        /// </summary>
        void SetGlobalNavigationAppearance(string selectedNavigationPageKey)
        {
            // Set global navigation to its default state
            SetGlobalNavigationDefaultAppearance();

            switch (selectedNavigationPageKey)
            {
                case "ManagerHomePage":
                    imgHome.Margin = isDeviceTablet ? TabButtonSelectedMargin : MobileButtonSelectedMargin;
                    imgHome.Source = GetFullIconPath(HomeOnSource);
                    imgHomeSelected.IsVisible = true;
                    break;
                // For associates, the AssociateHomePage key marks the Home column, because their
                // layout has no Associate tab.
                case "AssociateHomePage":
                    if (_userRole == ChecklistRole.Manager.GetDescription())
                    {
                        imgAsscChecklist.Margin = isDeviceTablet ? TabButtonSelectedMargin : MobileButtonSelectedMargin;
                        imgAsscChecklist.Source = GetFullIconPath(AssociateHomeOnSource);
                        imgAsscChecklistSelected.IsVisible = true;
                    }
                    else if (_userRole == ChecklistRole.Associate.GetDescription())
                    {
                        imgHome.Margin = isDeviceTablet ? TabButtonSelectedMargin : MobileButtonSelectedMargin;
                        imgHome.Source = GetFullIconPath(HomeOnSource);
                        imgHomeSelected.IsVisible = true;
                    }
                    break;
                // Reports is marked only when report availability is on, which matches the layouts
                // that include a Reports column.
                case "ReportsHomePage":
                    if (Settings.IsReportAvailable)
                    {
                        imgReports.Margin = isDeviceTablet ? TabButtonSelectedMargin : MobileButtonSelectedMargin;
                        imgReports.Source = GetFullIconPath(ReportsOnSource);
                        imgReportsSelected.IsVisible = true;
                    }
                    break;
                case "TrainingPage":
                    imgTraining.Margin = isDeviceTablet ? TabButtonSelectedMargin : MobileButtonSelectedMargin;
                    imgTraining.Source = GetFullIconPath(TrainingOnSource);
                    imgTrainingSelected.IsVisible = true;
                    break;
            }
        }

        /// <summary>
        /// Besides setting the Off sources, this rebuilds the grid for the role and report setting,
        /// which recreates the tab images with Off icons and hidden markers. A role that is neither
        /// manager nor associate leaves the grid as it was.
        /// </summary>
        void SetGlobalNavigationDefaultAppearance()
        {
            // Default all elements
            imgHome.Source = GetFullIconPath(HomeOffSource);
            imgTraining.Source = GetFullIconPath(TrainingOffSource);

            imgHomeSelected.IsVisible = imgTrainingSelected.IsVisible = false;

            if (_userRole == ChecklistRole.Manager.GetDescription())
            {
                imgAsscChecklist.Source = GetFullIconPath(AssociateHomeOffSource);

                if (Settings.IsReportAvailable)
                {
                    SetupManagerTabs();
                    // Set after SetupManagerTabs so that it applies to the newly created Reports
                    // image.
                    imgReports.Source = GetFullIconPath(ReportsOffSource);

                    imgAsscChecklistSelected.IsVisible = imgReportsSelected.IsVisible = false;
                }
                else
                {
                    SetupManagerTabswithoutReports();
                }

            }
            else if (_userRole == ChecklistRole.Associate.GetDescription())
            {
                if (Settings.IsReportAvailable)
                {
                    SetupAssociateTabsWithReports();
                }
                else
                {
                    SetupAssociateTabs();
                }
            }
        }

        /// <summary>
        /// Copies the stored role into _userRole and builds the matching layout. An empty stored
        /// role returns without building anything or changing _userRole. Any other value it does
        /// not recognise throws ArgumentException.
        /// </summary>
        void SetUserRole()
        {
            if (string.IsNullOrEmpty(Settings.UserRole))
            {
                return;
            }

            if (string.Equals(Settings.UserRole, ChecklistRole.Associate.GetDescription()))
            {
                _userRole = ChecklistRole.Associate.GetDescription();
                if (Settings.IsReportAvailable)
                {
                    SetupAssociateTabsWithReports();
                }
                else
                {
                    SetupAssociateTabs();
                }
            }
            else if (string.Equals(Settings.UserRole, ChecklistRole.Manager.GetDescription()))
            {
                _userRole = ChecklistRole.Manager.GetDescription();
                if (Settings.IsReportAvailable)
                {

                    SetupManagerTabs();
                }
                else
                {
                    SetupManagerTabswithoutReports();
                }
            }
            else
            {
                throw new ArgumentException("Invalid User Role: " + Settings.UserRole, nameof(Settings.UserRole));
            }
        }

        /// <summary>
        /// Adds two rows: a 1-unit top row and the tab row, 55 units high on tablets and 35 on
        /// phones. Callers clear the row list first, so rows do not pile up across rebuilds.
        /// </summary>
        void SetUpTabGridRows(Grid grid)
        {
            grid.RowDefinitions.Add(new RowDefinition()
            {
                Height = new GridLength(1, GridUnitType.Absolute)
            });

            if (isDeviceTablet)
            {
                grid.RowDefinitions.Add(new RowDefinition()
                {
                    Height = new GridLength(55, GridUnitType.Absolute)
                });
            }
            else
            {
                grid.RowDefinitions.Add(new RowDefinition()
                {
                    Height = new GridLength(35, GridUnitType.Absolute)
                });
            }
        }

        /// <summary>
        /// Manager layout with reports: four equal star columns, holding Home, Associate, Reports
        /// and Training in columns 0 to 3. The grid is cleared and the tab fields nulled first, so
        /// each CreateTabItem call builds new views.
        /// </summary>
        void SetupManagerTabs()
        {
            ClearRootGrid();
            ClearNavigationTabs();

            Grid grid = NavigationGrid;

            SetUpTabGridRows(grid);

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            // In each column the marker image is added first, then the icon, then the button. The
            // transparent button is therefore the topmost child and receives taps over both
            // images.
            CreateTabItemHome();

            GridAddImageSelected(grid, imgHomeSelected, 0);
            GridAddImage(grid, imgHome, 0);
            GridAddButton(grid, ManagerHomePageTab, 0);

            CreateTabItemAssociate();

            GridAddImageSelected(grid, imgAsscChecklistSelected, 1);
            GridAddImage(grid, imgAsscChecklist, 1);
            GridAddButton(grid, AssociateHomePageTab, 1);


            CreateTabItemReport();
            GridAddImageSelected(grid, imgReportsSelected, 2);
            GridAddImage(grid, imgReports, 2);
            GridAddButton(grid, ReportsHomePageTab, 2);

            CreateTabItemTraining();

            GridAddImageSelected(grid, imgTrainingSelected, 3);
            GridAddImage(grid, imgTraining, 3);
            GridAddButton(grid, TrainingPageTab, 3);
        }

        /// <summary>
        /// The button starts in row 1 with a span of 2 and is the last child added to its column.
        /// </summary>
        void GridAddButton(Grid grid, Button button, int column)
        {
            // Add to grid
            grid.Children.Add(button);

            Grid.SetColumn(button, column);

            Grid.SetRow(button, 1);
            Grid.SetRowSpan(button, 2);
        }

        /// <summary>
        /// The icon sits only in the tab row, below the 1-unit top row.
        /// </summary>
        void GridAddImage(Grid grid, Image image, int column)
        {
            grid.Children.Add(image);

            Grid.SetColumn(image, column);

            Grid.SetRow(image, 1);
        }

        /// <summary>
        /// The marker keeps the default row 0 and spans both rows, covering the whole tab column
        /// behind the icon.
        /// </summary>
        void GridAddImageSelected(Grid grid, Image imageSelected, int column)
        {
            grid.Children.Add(imageSelected);

            Grid.SetColumn(imageSelected, column);

            Grid.SetRowSpan(imageSelected, 2);
        }

        /// <summary>
        /// Removes every child, row and column, so the next layout starts from an empty grid.
        /// </summary>
        void ClearRootGrid()
        {
            NavigationGrid.Children.Clear();
            NavigationGrid.RowDefinitions.Clear();
            NavigationGrid.ColumnDefinitions.Clear();
        }

        /// <summary>
        /// Associate layout without reports: two columns, with Home at 0 and Training at 1.
        /// </summary>
        void SetupAssociateTabs()
        {
            ClearRootGrid();
            ClearNavigationTabs();

            Grid grid = NavigationGrid;

            SetUpTabGridRows(grid);

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            CreateTabItemHome();

            GridAddImageSelected(grid, imgHomeSelected, 0);
            GridAddImage(grid, imgHome, 0);
            GridAddButton(grid, ManagerHomePageTab, 0);

            CreateTabItemTraining();

            GridAddImageSelected(grid, imgTrainingSelected, 1);
            GridAddImage(grid, imgTraining, 1);
            GridAddButton(grid, TrainingPageTab, 1);

        }

        /// <summary>
        /// Associate layout with reports: three columns, with Home, Reports and Training at 0 to 2.
        /// </summary>
        void SetupAssociateTabsWithReports()
        {
            ClearRootGrid();
            ClearNavigationTabs();

            Grid grid = NavigationGrid;

            SetUpTabGridRows(grid);

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            CreateTabItemHome();

            GridAddImageSelected(grid, imgHomeSelected, 0);
            GridAddImage(grid, imgHome, 0);
            GridAddButton(grid, ManagerHomePageTab, 0);

            CreateTabItemReport();

            GridAddImageSelected(grid, imgReportsSelected, 1);
            GridAddImage(grid, imgReports, 1);
            GridAddButton(grid, ReportsHomePageTab, 1);

            CreateTabItemTraining();

            GridAddImageSelected(grid, imgTrainingSelected, 2);
            GridAddImage(grid, imgTraining, 2);
            GridAddButton(grid, TrainingPageTab, 2);

        }

        /// <summary>
        /// Manager layout without reports: three columns, with Home, Associate and Training at 0 to
        /// 2. The Reports fields stay null after ClearNavigationTabs.
        /// </summary>
        void SetupManagerTabswithoutReports()
        {
            ClearRootGrid();
            ClearNavigationTabs();

            Grid grid = NavigationGrid;

            SetUpTabGridRows(grid);

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            CreateTabItemHome();

            GridAddImageSelected(grid, imgHomeSelected, 0);
            GridAddImage(grid, imgHome, 0);
            GridAddButton(grid, ManagerHomePageTab, 0);

            CreateTabItemAssociate();

            GridAddImageSelected(grid, imgAsscChecklistSelected, 1);
            GridAddImage(grid, imgAsscChecklist, 1);
            GridAddButton(grid, AssociateHomePageTab, 1);

            CreateTabItemTraining();

            GridAddImageSelected(grid, imgTrainingSelected, 2);
            GridAddImage(grid, imgTraining, 2);
            GridAddButton(grid, TrainingPageTab, 2);

        }

        /// <summary>
        /// Clears the caller's references through ref and unhooks the click handler from the
        /// button, so a later CreateTabItem sees null and creates new views. The handler passed in
        /// must be the same one CreateTabItem attached.
        /// </summary>
        void CleanupTabItem(ref Image image, ref Image imageSelected, ref Button button, EventHandler clickedEvent)
        {
            image = null;
            imageSelected = null;

            if (button != null)
            {
                button.Clicked -= clickedEvent;
                button = null;
            }
        }

        /// <summary>
        /// Creates only the views whose field is null and writes them back through ref. The icon's
        /// AutomationId wraps the label, so TrainingPageTab gives imgTrainingPageTabID; the
        /// button's AutomationId is the label itself. The notifications parameter is not read here.
        /// </summary>
        void CreateTabItem(ref Image imageSelected, ref Image image, string imageSource, string labelText, ref Button button, EventHandler clickedEvent, string commandParemeter, INotificationsViewModel notificationsViewModel = null)
        {
            if (imageSelected == null)
            {
                imageSelected = CreateSelectedTabImage();
            }

            if (image == null)
            {
                image = CreateUnselectedTabImage();
                image.Source = imageSource;
                image.AutomationId = string.Format("img{0}ID", labelText);
            }

            if (button == null)
            {
                button = CreateTabButton();

                button.Clicked += clickedEvent;
                button.AutomationId = string.Format(labelText);

                // The command is bound only when a binding context exists, with the current view
                // model object as its source. When the context changes and the role is recognised,
                // SetUserRole rebuilds the buttons, and they bind to the new view model.
                if (BindingContext != null)
                {
                    var bindButtonCommand = new Binding("BottomMenuTapped", source: BindingContext);
                    button.SetBinding(Button.CommandProperty, bindButtonCommand);
                    // The parameter is the page key, for example TrainingPage, which
                    // BottomMenuTapped receives on a tap.
                    button.CommandParameter = commandParemeter;
                }
            }
        }

        void CreateTabItemTraining()
        {
            var imgPath = GetFullIconPath(TrainingOffSource);

            CreateTabItem(ref imgTrainingSelected, ref imgTraining, imgPath, "TrainingPageTab", ref TrainingPageTab, TrainingPageTab_Clicked, "TrainingPage");
        }

        void CreateTabItemReport()
        {
            var imgPath = GetFullIconPath(ReportsOffSource);
            CreateTabItem(ref imgReportsSelected, ref imgReports, imgPath, "ReportsHomePageTab", ref ReportsHomePageTab, ReportsHomePageTab_Clicked, "ReportsHomePage");
        }

        void CreateTabItemAssociate()
        {
            var imgPath = GetFullIconPath(AssociateHomeOffSource);
            CreateTabItem(ref imgAsscChecklistSelected, ref imgAsscChecklist, imgPath, "AssociateHomePageTab", ref AssociateHomePageTab, AssociateHomePageTab_Clicked, "AssociateHomePage");
        }

        void CreateTabItemHome()
        {
            // Reads the stored role directly rather than _userRole. The Home tab sends
            // AssociateHomePage for associates and ManagerHomePage for any other role.
            var page = string.Equals(Settings.UserRole, ChecklistRole.Associate.GetDescription()) ? "AssociateHomePage" : "ManagerHomePage";
            var imgPath = GetFullIconPath(HomeOffSource);
            CreateTabItem(ref imgHomeSelected, ref imgHome, imgPath, "ManagerHomePageTab", ref ManagerHomePageTab, ManagerHomePageTab_Clicked, page);
        }

        /// <summary>
        /// Marker image for the selected state, hidden until SetGlobalNavigationAppearance shows
        /// it. No Source is set here.
        /// </summary>
        Image CreateSelectedTabImage()
        {
            return new Image()
            {
                IsVisible = false,
                HeightRequest = isDeviceTablet ? IconSize : IconSizePhone,
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 15, 0, 0)
            };
        }

        /// <summary>
        /// Same size and placement as the marker but visible; CreateTabItem sets its Off icon.
        /// </summary>
        Image CreateUnselectedTabImage()
        {
            return new Image()
            {
                HeightRequest = isDeviceTablet ? IconSize : IconSizePhone,
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 15, 0, 0)
            };
        }

        /// <summary>
        /// Transparent, so the icon images beneath it stay visible.
        /// </summary>
        Button CreateTabButton()
        {
            var defaultPadding = new Thickness(0, 0, 0, 0);

            return new Button()
            {
                BackgroundColor = Color.Transparent,
                Margin = defaultPadding,
            };
        }

        /// <summary>
        /// Runs before each rebuild so that all four tabs are recreated. Tabs that are not in the
        /// new layout stay null.
        /// </summary>
        void ClearNavigationTabs()
        {
            CleanupTabItem(ref imgHome, ref imgHomeSelected, ref ManagerHomePageTab, ManagerHomePageTab_Clicked);
            CleanupTabItem(ref imgAsscChecklist, ref imgAsscChecklistSelected, ref AssociateHomePageTab, AssociateHomePageTab_Clicked);
            CleanupTabItem(ref imgReports, ref imgReportsSelected, ref ReportsHomePageTab, ReportsHomePageTab_Clicked);
            CleanupTabItem(ref imgTraining, ref imgTrainingSelected, ref TrainingPageTab, TrainingPageTab_Clicked);
        }

        /// <summary>
        /// Returns the name unchanged. Image.Source accepts it through the implicit
        /// string-to-ImageSource conversion.
        /// </summary>
        string GetFullIconPath(string imagePath)
        {
            return imagePath;
        }

        /// <summary>
        /// Repeats the ClearNavigationTabs cleanup when the object is finalized.
        /// </summary>
        ~NavigationTabControl()
        {
            CleanupTabItem(ref imgHome, ref imgHomeSelected, ref ManagerHomePageTab, ManagerHomePageTab_Clicked);
            CleanupTabItem(ref imgAsscChecklist, ref imgAsscChecklistSelected, ref AssociateHomePageTab, AssociateHomePageTab_Clicked);
            CleanupTabItem(ref imgReports, ref imgReportsSelected, ref ReportsHomePageTab, ReportsHomePageTab_Clicked);
            CleanupTabItem(ref imgTraining, ref imgTrainingSelected, ref TrainingPageTab, TrainingPageTab_Clicked);
        }
    }
}
