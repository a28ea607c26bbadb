/*
 * Builds a two- or three-tab view in code: a header grid with a label, an underline strip and a
 * transparent button per column, and content views stacked in the row below, of which only the
 * selected one is visible. The selected tab lives in the bindable SelectedTabIndex; setting it,
 * tapping a header or calling SelectDefaultTabIndex all lead to SelectFirstTab, SelectSecondTab or
 * SelectThirdTab. Each of these restyles every header and switches content visibility. The third
 * tab is only created when Tab3Content is first set, so code touching its parts either checks for
 * null or needs that setter to have run. Colours and text styles come from application resources
 * read once in the constructor.
 */
using System;
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public class CustomTabControl : ContentView
    {

        /// <summary>
        /// Header texts reach the labels only through their changed callbacks, and each defaults to
        /// null.
        /// </summary>
        public static readonly BindableProperty Tab1HeaderTextProperty = BindableProperty.Create("Tab1HeaderText", typeof(string), typeof(CustomTabControl), null, propertyChanged: OnTab1HeaderTextChanged, defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty Tab2HeaderTextProperty = BindableProperty.Create("Tab2HeaderText", typeof(string), typeof(CustomTabControl), null, propertyChanged: OnTab2HeaderTextChanged, defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty Tab3HeaderTextProperty = BindableProperty.Create("Tab3HeaderText", typeof(string), typeof(CustomTabControl), null, propertyChanged: OnTab3HeaderTextChanged, defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// The default is 0, which matches no tab, so the constructor's assignment of 1 is a real
        /// change and runs the callback that selects the first tab.
        /// </summary>
        public static readonly BindableProperty SelectedTabIndexProperty = BindableProperty.Create("SelectedTabIndex", typeof(int), typeof(CustomTabControl), 0, propertyChanged: OnSelectedTabIndexChanged, defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Read once in the constructor and applied to the headers on every selection.
        /// </summary>
        Color _selectedTabColor;
        Color _unSelectedTabColor;
        Style _selectedTabTextStyle;
        Style _unSelectedTabTextStyle;
        bool _pageIsVisible;
        Grid _grdRootTab;
        Grid _grdTabHeader;
        /// <summary>
        /// Parts for each tab; the tab 3 set stays null until Tab3Content is first assigned.
        /// </summary>
        Label _lblTab1, _lblTab2, _lblTab3;
        Grid _grdTabLine1, _grdTabLine2, _grdTabLine3;
        Button _btnTab1, _btnTab2, _btnTab3;
        ContentView _tabViewContent1, _tabViewContent2, _tabViewContent3;
        /// <summary>
        /// Raised once for every assignment to SelectedTabIndex, including the current value or a
        /// value that matches no tab, and once for every header tap.
        /// </summary>
        public event EventHandler SelectedTabChanged;
        int _selectedTabIndex;

        public CustomTabControl()
        {
            // Needs Application.Current set and all four resource keys present with Color and
            // Style values, otherwise construction throws.
            try
            {
                _selectedTabColor = (Color)Application.Current.Resources["SelctedColor"];
                _unSelectedTabColor = (Color)Application.Current.Resources["UnSelctedColor"];
                _selectedTabTextStyle = (Style)Application.Current.Resources["SelctedTabTextStyle"];
                _unSelectedTabTextStyle = (Style)Application.Current.Resources["UnSelctedTabTextStyle"];
                // Must run before the index is set, because selecting a tab restyles the labels
                // and toggles the content views created here.
                InitializeDefaultTabs();
                SelectedTabIndex = 1;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The third button exists only if Tab3Content was set, hence its null check.
        /// </summary>
        ~CustomTabControl()
        {
            _btnTab1.Clicked -= OnTab1Tapped;
            _btnTab2.Clicked -= OnTab2Tapped;
            if (_btnTab3 != null)
                _btnTab3.Clicked -= OnTab3Tapped;
        }

        /// <summary>
        /// Creates the root grid, with a header row sized to its content and a content row taking
        /// the rest, plus the first two tabs; tab 1 starts styled as selected and tab 2's content
        /// starts hidden.
        /// </summary>
        void InitializeDefaultTabs()
        {
            _grdRootTab = new Grid();
            _grdRootTab.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition{Height=GridLength.Auto},
                new RowDefinition{Height=GridLength.Star}
            };
            Content = _grdRootTab;

            // Configure Tabs
            _grdTabHeader = new Grid()
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto }
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition{ Width = GridLength.Star },
                    new ColumnDefinition{ Width = GridLength.Star }
                }
            };

            _grdRootTab.Children.Add(_grdTabHeader, 0, 0);

            _lblTab1 = new Label { HorizontalOptions = LayoutOptions.Center };
            // A strip 2 units high under the label, pulled up 2 units by its negative top margin;
            // its colour marks the selected tab.
            _grdTabLine1 = new Grid
            {
                HeightRequest = 2,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, -2, 0, 0)
            };
            // The row span set below lays this transparent button over both the label and the
            // strip, so a tap anywhere in the column selects the tab; its top margin of -16
            // extends it 16 units above its cell.
            _btnTab1 = new Button
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, -16, 0, 0)
            };
            _btnTab1.Clicked += OnTab1Tapped;

            _lblTab1.AutomationId = "ToDoTab";
            _lblTab1.Style = _selectedTabTextStyle;
            _grdTabLine1.BackgroundColor = _selectedTabColor;

            _grdTabHeader.Children.Add(_lblTab1, 0, 0);
            _grdTabHeader.Children.Add(_grdTabLine1, 0, 1);
            // Added after the label and strip, so it sits above them and receives the taps.
            _grdTabHeader.Children.Add(_btnTab1, 0, 0);
            Grid.SetRowSpan(_btnTab1, 2);

            _tabViewContent1 = new ContentView();
            // Every content view shares row 1 of the root grid, so IsVisible alone decides which
            // one shows.
            _grdRootTab.Children.Add(_tabViewContent1, 0, 1);

            _lblTab2 = new Label { HorizontalOptions = LayoutOptions.Center };
            _grdTabLine2 = new Grid
            {
                HeightRequest = 2,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, -2, 0, 0)
            };
            _btnTab2 = new Button
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, -16, 0, 0)
            };
            _btnTab2.Clicked += OnTab2Tapped;

            _lblTab2.AutomationId = "UpcomingTab";
            _lblTab2.Style = _unSelectedTabTextStyle;
            _grdTabLine2.BackgroundColor = _unSelectedTabColor;

            _grdTabHeader.Children.Add(_lblTab2, 1, 0);
            _grdTabHeader.Children.Add(_grdTabLine2, 1, 1);
            _grdTabHeader.Children.Add(_btnTab2, 1, 0);
            Grid.SetRowSpan(_btnTab2, 2);

            _tabViewContent2 = new ContentView();
            _grdRootTab.Children.Add(_tabViewContent2, 0, 1);
            _tabViewContent2.IsVisible = false;
        }

        /// <summary>
        /// Adds a third equal-width column plus the same label, strip, button and content parts as
        /// the other tabs, all unselected; the Tab3Content setter calls it only while
        /// _tabViewContent3 is null, so it runs at most once.
        /// </summary>
        void SetThirdTabDetails()
        {
            _grdTabHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            _lblTab3 = new Label { HorizontalOptions = LayoutOptions.Center };
            _grdTabLine3 = new Grid
            {
                HeightRequest = 2,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, -2, 0, 0)
            };
            _btnTab3 = new Button
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, -16, 0, 0)
            };
            _btnTab3.Clicked += OnTab3Tapped;

            _lblTab3.AutomationId = "CompletedTab";
            // Applies header text assigned before the tab existed, which OnTab3HeaderTextChanged
            // stored but could not show while _lblTab3 was null.
            _lblTab3.Text = Tab3HeaderText;
            _lblTab3.Style = _unSelectedTabTextStyle;
            _grdTabLine3.BackgroundColor = _unSelectedTabColor;

            _grdTabHeader.Children.Add(_lblTab3, 2, 0);
            _grdTabHeader.Children.Add(_grdTabLine3, 2, 1);
            _grdTabHeader.Children.Add(_btnTab3, 2, 0);
            Grid.SetRowSpan(_btnTab3, 2);

            _tabViewContent3 = new ContentView();
            _grdRootTab.Children.Add(_tabViewContent3, 0, 1);
            _tabViewContent3.IsVisible = false;
        }

        static void OnTab1HeaderTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ctc = bindable as CustomTabControl;
            if (ctc?._lblTab1 != null)
            {
                ctc._lblTab1.Text = (string)newValue;
            }
        }

        static void OnTab2HeaderTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ctc = bindable as CustomTabControl;
            if (ctc?._lblTab2 != null)
            {
                ctc._lblTab2.Text = (string)newValue;
            }
        }

        static void OnTab3HeaderTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ctc = bindable as CustomTabControl;
            // Until Tab3Content is set the label is null, so the text is only stored here.
            if (ctc?._lblTab3 != null)
            {
                ctc._lblTab3.Text = (string)newValue;
            }
        }

        /// <summary>
        /// Shows the tab for the new value; selecting it raises SelectedTabChanged once for each
        /// change, including bindings.
        /// </summary>
        static void OnSelectedTabIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ctc = bindable as CustomTabControl;
            if (ctc != null)
            {
                var index = (int)newValue;
                // Example: setting 2 while on tab 1 calls SelectSecondTab, whose nested assignment
                // of 2 finds the value unchanged and raises the event; the outer setter then sees
                // a change and raises nothing. Index 3 without a third tab, or any value outside 1
                // to 3, changes nothing on screen but raises the event and stays stored.
                if (index == 1)
                    ctc.SelectFirstTab();
                else if (index == 2)
                    ctc.SelectSecondTab();
                else if (index == 3 && ctc._tabViewContent3 != null)
                    ctc.SelectThirdTab();
                else
                    ctc.SelectedTabChanged?.Invoke(ctc, EventArgs.Empty);
            }
        }

        void OnTab1Tapped(object sender, EventArgs e)
        {
            SelectFirstTab();
        }

        /// <summary>
        /// Sets the index first; if it differed, the callback calls this method again, so the
        /// restyling runs twice and the nested call raises the event once.
        /// </summary>
        void SelectFirstTab()
        {
            SelectedTabIndex = 1;
            _lblTab1.Style = _selectedTabTextStyle;
            _grdTabLine1.BackgroundColor = _selectedTabColor;
            _tabViewContent1.IsVisible = true;

            _lblTab2.Style = _unSelectedTabTextStyle;
            _grdTabLine2.BackgroundColor = _unSelectedTabColor;
            _tabViewContent2.IsVisible = false;
            // The tab 3 parts exist only after Tab3Content has been set.
            if (_tabViewContent3 != null)
            {
                _lblTab3.Style = _unSelectedTabTextStyle;
                _grdTabLine3.BackgroundColor = _unSelectedTabColor;
                _tabViewContent3.IsVisible = false;
            }

        }

        void OnTab2Tapped(object sender, EventArgs e)
        {
            SelectSecondTab();
        }

        void SelectSecondTab()
        {
            SelectedTabIndex = 2;
            _lblTab2.Style = _selectedTabTextStyle;
            _grdTabLine2.BackgroundColor = _selectedTabColor;
            _tabViewContent2.IsVisible = true;

            _lblTab1.Style = _unSelectedTabTextStyle;
            _grdTabLine1.BackgroundColor = _unSelectedTabColor;
            _tabViewContent1.IsVisible = false;

            if (_tabViewContent3 != null)
            {
                _lblTab3.Style = _unSelectedTabTextStyle;
                _grdTabLine3.BackgroundColor = _unSelectedTabColor;
                _tabViewContent3.IsVisible = false;
            }

        }


        void OnTab3Tapped(object sender, EventArgs e)
        {
            SelectThirdTab();
        }

        /// <summary>
        /// Reads the tab 3 parts without a null check, so Tab3Content must be set first; the
        /// callback checks this, and the tab 3 button exists only once it holds.
        /// </summary>
        void SelectThirdTab()
        {
            SelectedTabIndex = 3;
            _lblTab3.Style = _selectedTabTextStyle;
            _grdTabLine3.BackgroundColor = _selectedTabColor;
            _tabViewContent3.IsVisible = true;

            _lblTab1.Style = _unSelectedTabTextStyle;
            _grdTabLine1.BackgroundColor = _unSelectedTabColor;
            _tabViewContent1.IsVisible = false;

            _lblTab2.Style = _unSelectedTabTextStyle;
            _grdTabLine2.BackgroundColor = _unSelectedTabColor;
            _tabViewContent2.IsVisible = false;
        }

        /// <summary>
        /// Maps 1 or less, including 0 and negatives, to tab 1, 2 to tab 2 and 3 to tab 3; values
        /// above 3 change nothing and raise no event. Passing 3 needs Tab3Content set first,
        /// because SelectThirdTab does not check for the tab.
        /// </summary>
        public void SelectDefaultTabIndex(int indexVal)
        {
            if (indexVal <= 1)
            {
                SelectFirstTab();
            }
            else if (indexVal == 2)
            {
                SelectSecondTab();
            }

            if (indexVal == 3)
            {
                SelectThirdTab();
            }
        }

        public string Tab1HeaderText
        {
            get
            {
                return (string)GetValue(Tab1HeaderTextProperty);
            }
            set
            {
                SetValue(Tab1HeaderTextProperty, value);
            }
        }

        public string Tab2HeaderText
        {
            get
            {
                return (string)GetValue(Tab2HeaderTextProperty);
            }
            set
            {
                SetValue(Tab2HeaderTextProperty, value);
            }
        }

        public string Tab3HeaderText
        {
            get
            {
                return (string)GetValue(Tab3HeaderTextProperty);
            }
            set
            {
                SetValue(Tab3HeaderTextProperty, value);
            }
        }

        /// <summary>
        /// Wraps a ContentView created in the constructor, so it can be read or set at any time.
        /// </summary>
        public View Tab1Content
        {
            get
            {
                return _tabViewContent1.Content;
            }
            set
            {
                _tabViewContent1.Content = value;
            }
        }

        public View Tab2Content
        {
            get
            {
                return _tabViewContent2.Content;
            }
            set
            {
                _tabViewContent2.Content = value;
            }
        }

        /// <summary>
        /// The getter needs Tab3Content to have been set at least once; the setter creates the
        /// third column and its parts on first use.
        /// </summary>
        public View Tab3Content
        {
            get
            {
                return _tabViewContent3.Content;
            }
            set
            {
                if (_tabViewContent3 == null)
                {
                    SetThirdTabDetails();
                }
                _tabViewContent3.Content = value;
            }
        }

        /// <summary>
        /// Every assignment raises SelectedTabChanged exactly once, either here or from the
        /// changed-value path.
        /// </summary>
        public int SelectedTabIndex
        {
            get
            {
                return (int)GetValue(SelectedTabIndexProperty);
            }
            set
            {
                // Read before SetValue, because afterwards the getter already returns the new
                // value.
                var previous = SelectedTabIndex;
                SetValue(SelectedTabIndexProperty, value);
                // A changed value raises the event from the property-changed callback instead.
                if (previous == value)
                    SelectedTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
