/*
 * Drives the first sign-in screen: the user picks a UI language, types a company name and, when
 * that company has several brands, picks one before Next opens a login page. When the company
 * entry loses focus, a lookup runs through the company selection service. The number of returned
 * records decides whether the brand picker appears, whether the login URL is filled at once, or
 * whether a not-found message shows. A brand choice reaches LoginURL through
 * BrandSelectedEventHandler, and a language choice reaches the stored culture through
 * LanguageChange, which may rebuild this page. NavigateToLoginPage passes company, brand, policy
 * and URL as navigation parameters, but first calls Destroy, which detaches the view registered by
 * GetCurrentPageLaunched and drops both event subscriptions.
 */
using Acr.UserDialogs;
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Plugin.BLE.Abstractions;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Bindable state behind the company selection page. Most setters store the value and raise
    /// PropertyChanged. The setters for IsBrateroCustomer, IsNextButtonEnabled, SelectedLanguage,
    /// SelectedBrand and TextFocused also drive other properties, so assigning them has effects
    /// beyond their own field.
    /// </summary>
    public class CompanySelectionViewModel : BaseViewModel, ICompanySelectionViewModel
    {
        #region -----Private fields--------

        private readonly ICompanySelectionService _companySelectionService;
        private readonly ILanguageService _languageService;
        private readonly ILoginService _loginService;
        private bool _companyDoesNotExist;
        private bool _isBrandPickerVisible;
        private bool _isBrandPickerEnabled;
        private bool _isClearButtonVisible;
        private bool _isCompanyEntryEnabled;
        private bool _isBrateroCustomer;
        private bool _isLoginButtonVisible;
        private bool _isNextButtonEnabled;
        private string _loginURL;
        /// <summary>
        /// Maps brand name to login URL. It is filled only when a lookup returns more than one
        /// record, and it is set to null on the zero-result, null-result and
        /// single-record-with-separate-brand paths. While it holds fewer than two entries,
        /// SelectedBrand raises no BrandSelectedEventHandler.
        /// </summary>
        private Dictionary<string, string> _brandLoginURLs;
        private List<LocalizedAppConstantLanguage> _languageList;
        private LocalizedAppConstantLanguage _selectedLanguage;
        private List<CompanyBrandLoginModel> _companyBrandLoginList;
        private string _selectedCompany;
        private string _selectedpolicyName;
        private List<string> _brandList;
        private string _selectedBrand;
        /// <summary>
        /// Company text recorded at the last focus loss. TextFocused compares the entry against it,
        /// so leaving the entry without editing does not query the service again;
        /// ClearCompanyAndBrand resets it to empty.
        /// </summary>
        private string _lastCompany;
        private bool _textFocused;
        private readonly IStoreSelectionService _storeSelectionService;

        /// <summary>
        /// First page handed to GetCurrentPageLaunched, from which Destroy looks up named view
        /// elements; it stays null until that method is called.
        /// </summary>
        private Page currentpage;
        #endregion

        #region -----Public property--------

        public bool CompanyDoesNotExist
        {
            get => _companyDoesNotExist;

            set
            {
                _companyDoesNotExist = value;
                RaisePropertyChanged(nameof(CompanyDoesNotExist));
            }
        }

        public bool IsBrandPickerVisible
        {
            get => _isBrandPickerVisible;

            set
            {
                _isBrandPickerVisible = value;
                RaisePropertyChanged(nameof(IsBrandPickerVisible));
            }
        }

        public bool IsBrandPickerEnabled
        {
            get => _isBrandPickerEnabled;

            set
            {
                _isBrandPickerEnabled = value;
                RaisePropertyChanged(nameof(IsBrandPickerEnabled));
            }
        }

        public bool IsClearButtonVisible
        {
            get => _isClearButtonVisible;

            set
            {
                _isClearButtonVisible = value;
                RaisePropertyChanged(nameof(IsClearButtonVisible));
            }
        }

        public bool IsCompanyEntryEnabled
        {
            get => _isCompanyEntryEnabled;

            set
            {
                _isCompanyEntryEnabled = value;
                RaisePropertyChanged(nameof(IsCompanyEntryEnabled));
            }
        }

        public bool IsBrateroCustomer
        {
            get => _isBrateroCustomer;

            set
            {
                _isBrateroCustomer = value;
                RaisePropertyChanged(nameof(IsBrateroCustomer));
                // Becoming a Bratero customer shows the login button. Clearing the flag does not
                // hide it again; only ClearCompanyAndBrand does that.
                if (IsBrateroCustomer) { IsLoginButtonVisible = true; }
            }
        }

        public bool IsLoginButtonVisible
        {
            get => _isLoginButtonVisible;

            set
            {
                _isLoginButtonVisible = value;
                RaisePropertyChanged(nameof(IsLoginButtonVisible));
            }
        }

        public bool IsNextButtonEnabled
        {
            get => _isNextButtonEnabled;

            set
            {
                _isNextButtonEnabled = value;
                RaisePropertyChanged(nameof(IsNextButtonEnabled));
                // The Next command's CanExecute reads this flag, so the command must re-query on
                // every change. This also means the command must already exist on the first
                // assignment.
                OnNextButtonTapped.RaiseCanExecuteChanged();
            }
        }

        public string LoginURL
        {
            get => _loginURL;

            set
            {
                _loginURL = value;
                RaisePropertyChanged(nameof(LoginURL));
            }
        }

        /// <summary>
        /// Private, yet it raises PropertyChanged like the public properties; the multi-brand
        /// lookup assigns the field directly, then adds entries through this getter.
        /// </summary>
        private Dictionary<string, string> BrandLoginURLs
        {
            get => _brandLoginURLs;

            set
            {
                _brandLoginURLs = value;
                RaisePropertyChanged(nameof(BrandLoginURLs));
            }
        }

        public List<LocalizedAppConstantLanguage> LanguageList
        {
            get => _languageList;

            set
            {
                _languageList = value;
                RaisePropertyChanged(nameof(LanguageList));
            }
        }

        public LocalizedAppConstantLanguage SelectedLanguage
        {
            get => _selectedLanguage;

            set
            {
                // Assigning the current instance again does nothing. A new value always clears the
                // menu items, but it is recorded only when the login service accepts its language
                // code. Then a metric is sent, LastSelectedDateTime is stamped for
                // UpdateLanguagePicker's fallback ordering, and LanguageChange is raised with the
                // code string itself as sender. A null value clears the menu items and raises
                // PropertyChanged only.
                if (_selectedLanguage != value)
                {
                    _selectedLanguage = value;
                    menuItems.Clear();
                    if (_selectedLanguage != null && _loginService.AssignSelectedLanguageConfig(_selectedLanguage.LanguageCode))
                    {
                        _navigationPerformanceMetricsService.SendEvent("Language Selection", _selectedLanguage.LanguageDisplayName);
                        _selectedLanguage.LastSelectedDateTime = DateTime.Now;
                        LanguageChange?.Invoke(_selectedLanguage.LanguageCode, EventArgs.Empty);
                    }
                    RaisePropertyChanged(nameof(SelectedLanguage));
                }
            }
        }

        public List<CompanyBrandLoginModel> CompanyBrandLoginList
        {
            get => _companyBrandLoginList;

            set
            {
                _companyBrandLoginList = value;
                RaisePropertyChanged(nameof(CompanyBrandLoginList));
            }
        }

        public string SelectedCompany
        {
            get => _selectedCompany;

            set
            {
                _selectedCompany = value;
                RaisePropertyChanged(nameof(SelectedCompany));
            }
        }

        public string SelectedPolicyName
        {
            get => _selectedpolicyName;

            set
            {
                _selectedpolicyName = value;
                RaisePropertyChanged(nameof(SelectedPolicyName));
            }
        }

        public List<string> BrandList
        {
            get => _brandList;

            set
            {
                _brandList = value;
                RaisePropertyChanged(nameof(BrandList));
            }
        }

        public string SelectedBrand
        {
            get => _selectedBrand;

            set
            {
                _selectedBrand = value;
                RaisePropertyChanged(nameof(SelectedBrand));
                // A null or empty brand leaves Next and the company entry as they were; only a
                // non-empty brand enables Next and locks the entry. Example: with brands A and B
                // mapped to urlA and urlB, choosing B raises the event with urlB as sender, and
                // the constructor's handler copies it into LoginURL. A brand missing from the map
                // makes the indexer throw KeyNotFoundException.
                if (!string.IsNullOrEmpty(_selectedBrand))
                {
                    IsNextButtonEnabled = true;
                    IsCompanyEntryEnabled = false;
                    if (_brandLoginURLs != null && _brandLoginURLs.Count > 1)
                    {
                        BrandSelectedEventHandler?.Invoke(_brandLoginURLs[SelectedBrand], EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Read-only pass-through of the platform settings' mobile application value, exposed for
        /// binding.
        /// </summary>
        public Bratero.CustomerAuditApplication.Enum.MobileApplicationEnum AppName { get => _platformSettings.MobileApplication; }

        public bool TextFocused
        {
            get => _textFocused;

            set
            {

                _textFocused = value;
                // Gaining focus only hides the not-found message. Losing focus starts the lookup
                // path only when the text differs from _lastCompany; unchanged text leaves all
                // current state as it is.
                if (value)
                {
                    CompanyDoesNotExist = false;
                }
                else if (_lastCompany != SelectedCompany)
                {
                    IsNextButtonEnabled = false;
                    // Empty text just disables Next without a service call. Non-empty text queues
                    // the lookup on the main thread, and BeginInvokeOnMainThread returns at once,
                    // so the analytics event and the _lastCompany update below run before the
                    // lookup finishes.
                    if (!string.IsNullOrEmpty(SelectedCompany))
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            IsActivityInProgress = true;
                            // The record count picks the branch: one record fills the login data
                            // directly, several show the brand picker, and zero or null show the
                            // not-found message.
                            CompanyBrandLoginList = await _companySelectionService.GetPoliciesWithCompanyName(SelectedCompany);
                            if (CompanyBrandLoginList != null)
                            {
                                if (CompanyBrandLoginList.Count == 1)
                                {
                                    // A single record yields a one-item brand list. When its brand
                                    // and company names match, the picker stays hidden, and Next
                                    // is enabled with that record's URL and policy.
                                    _brandList = new List<string> { CompanyBrandLoginList.FirstOrDefault().BrandName };
                                    RaisePropertyChanged(nameof(BrandList));
                                    if (CompanyBrandLoginList.FirstOrDefault().BrandName == CompanyBrandLoginList.FirstOrDefault().CompanyName)
                                    {
                                        // The entry text is replaced by the returned company name
                                        // unless that name is the literal "Default"; in that case
                                        // the typed text stays in the entry.
                                        if (CompanyBrandLoginList.FirstOrDefault().CompanyName != "Default") { SelectedCompany = CompanyBrandLoginList.FirstOrDefault().CompanyName; }
                                        LoginURL = CompanyBrandLoginList.FirstOrDefault().LoginURL;
                                        SelectedPolicyName = CompanyBrandLoginList.FirstOrDefault().policyName;
                                        IsBrandPickerVisible = false;
                                        IsNextButtonEnabled = true;
                                    }
                                    else
                                    {
                                        SelectedCompany = CompanyBrandLoginList.FirstOrDefault().CompanyName;
                                        // Setting SelectedBrand here enables Next and locks the
                                        // company entry. It does not raise
                                        // BrandSelectedEventHandler because _brandLoginURLs is
                                        // cleared on this path, so LoginURL is set explicitly on
                                        // the next lines.
                                        _brandLoginURLs = null;
                                        SelectedBrand = CompanyBrandLoginList.FirstOrDefault().BrandName;
                                        SelectedPolicyName = CompanyBrandLoginList.FirstOrDefault().policyName;
                                        LoginURL = CompanyBrandLoginList.FirstOrDefault().LoginURL;
                                        // On this path the picker is shown with its only brand
                                        // already selected, so the user need not pick anything
                                        // before Next.
                                        IsBrandPickerVisible = true;
                                        IsNextButtonEnabled = true;
                                        IsBrandPickerEnabled = true;
                                    }
                                }
                                else if (CompanyBrandLoginList.Count > 1)
                                {
                                    // Both collections are rebuilt for each multi-record result,
                                    // and the company shown is taken from the first record.
                                    // LoginURL and SelectedBrand are not set here, so Next stays
                                    // disabled (it was cleared at focus loss) until the user picks
                                    // a brand, which fills LoginURL through
                                    // BrandSelectedEventHandler.
                                    _brandList = new List<string>();
                                    _brandLoginURLs = new Dictionary<string, string>();
                                    SelectedCompany = CompanyBrandLoginList.FirstOrDefault().CompanyName;
                                    foreach (CompanyBrandLoginModel item in CompanyBrandLoginList)
                                    {
                                        BrandList.Add(item.BrandName);
                                        // Dictionary.Add throws ArgumentException if two records
                                        // share a brand name.
                                        BrandLoginURLs.Add(item.BrandName, item.LoginURL);
                                    }
                                    // List<string> raises no change events of its own, so after
                                    // the loop the binding is told once to re-read the filled
                                    // list.
                                    RaisePropertyChanged(nameof(BrandList));
                                    IsBrandPickerVisible = true;
                                    IsBrandPickerEnabled = true;
                                }
                                else
                                {
                                    // Empty and null results both show the not-found message and
                                    // drop the brand data; only the empty case also hides the
                                    // picker.
                                    CompanyDoesNotExist = true;
                                    IsNextButtonEnabled = false;
                                    IsBrandPickerVisible = false;
                                    _brandList = null;
                                    _brandLoginURLs = null;
                                }
                            }
                            else
                            {
                                CompanyDoesNotExist = true;
                                IsNextButtonEnabled = false;
                                _brandList = null;
                                _brandLoginURLs = null;
                            }
                            // Runs after every outcome, so the clear button appears once any
                            // lookup completes, and the activity indicator turns off.
                            IsClearButtonVisible = true;
                            IsActivityInProgress = false;
                        });
                    }
                    else
                    {
                        IsNextButtonEnabled = false;
                    }
                    // Sent whenever the text changed since the last focus loss, including when it
                    // is now empty.
                    Utility.APPDLOGSendEvent("CompanySelectionViewModelTextFocused", SelectedCompany);
                    // The typed text is recorded before the queued lookup can rewrite
                    // SelectedCompany. If the service returns a name that differs from what was
                    // typed, the next focus loss therefore queries again.
                    _lastCompany = SelectedCompany;
                }
                RaisePropertyChanged(nameof(TextFocused));
            }
        }

        public DelegateCommand OnClearButtonTapped { get; set; }
        public DelegateCommand OnHelpButtonTapped { get; set; }
        public DelegateCommand OnNextButtonTapped { get; set; }
        public DelegateCommand OnFacebookTapped { get; set; }
        public DelegateCommand OnInstagramTapped { get; set; }
        public DelegateCommand OnLinkedinTapped { get; set; }
        public DelegateCommand OnTwitterTapped { get; set; }
        public DelegateCommand OnYoutubeTapped { get; set; }
        public DelegateCommand OnBrateroLinkTapped { get; set; }
        public event EventHandler LanguageChange;
        public event EventHandler BrandSelectedEventHandler;

        /// <summary>
        /// Stores the services, wires each command to its private handler, sets the initial entry,
        /// picker and Next state, and subscribes both events to handlers in this class. Only the
        /// Next command has a CanExecute, which follows IsNextButtonEnabled.
        /// </summary>
        public CompanySelectionViewModel(ICompanySelectionService companySelectionService,
            ILanguageService languageService, ILoginService loginService, INavigationServiceExtension navigationService, IStoreSelectionService storeSelectionService)
        {
            _companySelectionService = companySelectionService;
            _languageService = languageService;
            _loginService = loginService;
            NavigationService = navigationService;
            _storeSelectionService = storeSelectionService;

            OnClearButtonTapped = new DelegateCommand(() => { ClearCompanyAndBrand(); });
            OnHelpButtonTapped = new DelegateCommand(async () => { await NavigateToHelpPage(); });
            OnNextButtonTapped = new DelegateCommand(async () => { await NavigateToLoginPage(); }, () => IsNextButtonEnabled);
            OnFacebookTapped = new DelegateCommand(async () => { await OpenFacebook(); });
            OnInstagramTapped = new DelegateCommand(async () => { await OpenInstagram(); });
            OnLinkedinTapped = new DelegateCommand(async () => { await OpenLinkedin(); });
            OnTwitterTapped = new DelegateCommand(async () => { await OpenTwitter(); });
            OnYoutubeTapped = new DelegateCommand(async () => { await OpenYoutube(); });
            OnBrateroLinkTapped = new DelegateCommand(async () => { await NavigateToBrateroLink(); });

            IsCompanyEntryEnabled = true;
            IsBrandPickerVisible = false;
            // Must come after the commands are created, because this setter calls
            // OnNextButtonTapped.RaiseCanExecuteChanged.
            IsNextButtonEnabled = false;

            // Copies the service configuration's environment into the shared settings each time
            // this view model is built.
            Settings.SelectedEnv = ServiceConfig.Environment;
            // This class both raises and handles these two events; Destroy removes the
            // subscriptions.
            LanguageChange += OnLanguageCultureChanged;
            BrandSelectedEventHandler += CompanySelectionViewModel_BrandSelectedEventHandler;

        }

        /// <summary>
        /// Keeps only the first page passed in; later calls leave the stored page unchanged.
        /// </summary>
        public void GetCurrentPageLaunched(Page aPage)
        {
            if (currentpage == null) { currentpage = aPage; }
        }

        /// <summary>
        /// Breaks the links between the registered page and this view model. Named images lose
        /// their bindings and sources, the top grid is emptied, and the page's BindingContext
        /// binding is removed. Only a ContentPage gets this treatment; other page types go straight
        /// to the unsubscriptions. With no page registered nothing happens, including the
        /// unsubscriptions.
        /// </summary>
        public override void Destroy()
        {
            if (currentpage != null)
            {
                switch (currentpage)
                {
                    case ContentPage contentpage:

                        // Each lookup goes by the element's x:Name; a name the page does not
                        // define yields null, and that element is skipped.
                        Image image = contentpage.FindByName("CompanySelectionImage") as Image;
                        if (image != null)
                        {
                            image.RemoveBinding(BindableObject.BindingContextProperty);
                            image.RemoveBinding(VisualElement.StyleProperty);
                            image.RemoveBinding(VisualElement.BackgroundProperty);
                            image.RemoveBinding(Image.SourceProperty);
                            image.Source = null;
                            image.BindingContext = null;
                        }
                        Image fbIcon = contentpage.FindByName("fb") as Image;
                        if (fbIcon != null)
                        {
                            fbIcon.RemoveBinding(BindableObject.BindingContextProperty);
                            fbIcon.RemoveBinding(VisualElement.StyleProperty);
                            fbIcon.RemoveBinding(VisualElement.BackgroundProperty);
                            fbIcon.RemoveBinding(Image.SourceProperty);
                            fbIcon.Source = null;
                            fbIcon.BindingContext = null;
                        }
                        Image instaIcon = contentpage.FindByName("insta") as Image;
                        if (instaIcon != null)
                        {
                            instaIcon.RemoveBinding(BindableObject.BindingContextProperty);
                            instaIcon.RemoveBinding(VisualElement.StyleProperty);
                            instaIcon.RemoveBinding(VisualElement.BackgroundProperty);
                            instaIcon.RemoveBinding(Image.SourceProperty);
                            instaIcon.Source = null;
                            instaIcon.BindingContext = null;
                        }
                        Image linkedinIcon = contentpage.FindByName("linkedin") as Image;
                        if (linkedinIcon != null)
                        {
                            linkedinIcon.RemoveBinding(BindableObject.BindingContextProperty);
                            linkedinIcon.RemoveBinding(VisualElement.StyleProperty);
                            linkedinIcon.RemoveBinding(VisualElement.BackgroundProperty);
                            linkedinIcon.RemoveBinding(Image.SourceProperty);
                            linkedinIcon.Source = null;
                            linkedinIcon.BindingContext = null;
                        }
                        Image tweeterIcon = contentpage.FindByName("twitter") as Image;
                        if (tweeterIcon != null)
                        {
                            tweeterIcon.RemoveBinding(BindableObject.BindingContextProperty);
                            tweeterIcon.RemoveBinding(VisualElement.StyleProperty);
                            tweeterIcon.RemoveBinding(VisualElement.BackgroundProperty);
                            tweeterIcon.RemoveBinding(Image.SourceProperty);
                            tweeterIcon.Source = null;
                            tweeterIcon.BindingContext = null;
                        }
                        Image youtubeIcon = contentpage.FindByName("youtube") as Image;
                        if (youtubeIcon != null)
                        {
                            youtubeIcon.RemoveBinding(BindableObject.BindingContextProperty);
                            youtubeIcon.RemoveBinding(VisualElement.StyleProperty);
                            youtubeIcon.RemoveBinding(VisualElement.BackgroundProperty);
                            youtubeIcon.RemoveBinding(Image.SourceProperty);
                            youtubeIcon.Source = null;
                            youtubeIcon.BindingContext = null;
                        }
                        Grid grid = contentpage.FindByName("CompanySelectionPageTopGrid") as Grid;
                        if (grid != null)
                        {
                            // Walks backwards so that removing child i never shifts the index of a
                            // child still to be visited.
                            for (int i = grid.Children.Count - 1; i >= 0; i--)
                            {
                                grid.Children[i].BindingContext = null;
                                grid.Children.Remove(grid.Children[i]);
                            }
                            grid.RemoveBinding(BindableObject.BindingContextProperty);
                            grid.RemoveBinding(VisualElement.BackgroundProperty);
                            grid.RemoveBinding(VisualElement.BehaviorsProperty);
                            grid.RemoveBinding(VisualElement.NavigationProperty);
                            grid.BindingContext = null;
                        }
                        contentpage.RemoveBinding(BindableObject.BindingContextProperty);
                        break;
                }
                LanguageChange -= OnLanguageCultureChanged;
                BrandSelectedEventHandler -= CompanySelectionViewModel_BrandSelectedEventHandler;
            }
        }
        #endregion
        #region -----Private Methods------

        /// <summary>
        /// These five handlers open fixed social pages in the system's preferred browser;
        /// NavigateToBrateroLink instead uses Launcher, which hands the address to whichever app
        /// the OS assigns.
        /// </summary>
        private async Task OpenTwitter()
        {
            await Browser.OpenAsync($"https://twitter.com/examplecompany", BrowserLaunchMode.SystemPreferred);
        }
        private async Task OpenLinkedin()
        {
            await Browser.OpenAsync($"https://www.linkedin.com/company/examplecompany", BrowserLaunchMode.SystemPreferred);
        }
        private async Task OpenInstagram()
        {
            await Browser.OpenAsync($"https://www.instagram.com/examplecompany/", BrowserLaunchMode.SystemPreferred);
        }
        private async Task OpenFacebook()
        {
            await Browser.OpenAsync($"https://www.facebook.com/examplecompany", BrowserLaunchMode.SystemPreferred);
        }
        private async Task OpenYoutube()
        {
            await Browser.OpenAsync($"https://www.youtube.com/user/examplecompany", BrowserLaunchMode.SystemPreferred);
        }
        private async Task NavigateToBrateroLink()
        {
            await Launcher.OpenAsync($"https://www.company.example");
        }

        /// <summary>
        /// Loads the default languages and selects one: the language whose code equals the stored
        /// culture, else the one with the latest LastSelectedDateTime, else the first in the list.
        /// A null or empty list leaves the selection unchanged. Each selection goes through the
        /// SelectedLanguage setter, so it may raise LanguageChange.
        /// </summary>
        private async Task UpdateLanguagePicker()
        {
            var languages = await _languageService.DefaultLanguages();
            var currentLanguage = (from x in languages where x.LanguageCode == Settings.SelectedCulture select x).FirstOrDefault();
            LanguageList = languages;
            if (LanguageList != null && LanguageList.Count > 0)
            {
                if (currentLanguage != null)
                {
                    SelectedLanguage = currentLanguage;
                }
                else
                {
                    // Example: the stored culture matches no language, and two languages carry
                    // timestamps, so the later one wins. Its code differs from the stored culture,
                    // so when that culture is not empty, OnLanguageCultureChanged saves the new
                    // code and renavigates to this page.
                    var mostRecentlyUsedLanguage = (from t in LanguageList where t.LastSelectedDateTime != null orderby t.LastSelectedDateTime descending select t).FirstOrDefault();
                    if (mostRecentlyUsedLanguage == null)
                    {
                        mostRecentlyUsedLanguage = LanguageList.FirstOrDefault();
                    }

                    if (mostRecentlyUsedLanguage != null)
                    {
                        SelectedLanguage = mostRecentlyUsedLanguage;
                    }
                }
            }
        }
        /// <summary>
        /// Runs the base handling first, then loads and selects the language; the navigation call
        /// that invokes this async void method does not wait for that work.
        /// </summary>
        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            await UpdateLanguagePicker();
        }
        /// <summary>
        /// SelectedBrand raises this with the chosen brand's URL string as sender, so ToString
        /// yields that URL.
        /// </summary>
        private void CompanySelectionViewModel_BrandSelectedEventHandler(object sender, EventArgs e)
        {
            LoginURL = sender.ToString();
        }
        /// <summary>
        /// Builds the login parameters: SelectedCompany and LoginURL always, SelectedBrand only
        /// when a brand is chosen, PolicyName only when non-empty. Destroy runs before either
        /// navigation, so this view model is detached from its page and stops handling its events
        /// whichever target follows.
        /// </summary>
        private async Task NavigateToLoginPage()
        {
            NavigationParameters param = new NavigationParameters();
            if (string.IsNullOrEmpty(SelectedBrand))
            {
                param = new NavigationParameters { { "SelectedCompany", SelectedCompany }, { "LoginURL", LoginURL } };
                if (!string.IsNullOrEmpty(SelectedPolicyName)) { param.Add("PolicyName", SelectedPolicyName); }
            }
            else
            {
                param = new NavigationParameters { { "SelectedBrand", SelectedBrand }, { "SelectedCompany", SelectedCompany }, { "LoginURL", LoginURL } };
                if (!string.IsNullOrEmpty(SelectedPolicyName)) { param.Add("PolicyName", SelectedPolicyName); }
            }
            Destroy();
            // Two literal LoginURL values select the native LoginPage; any other value, null
            // included, goes to LoginWebViewPage.
            if (LoginURL == "OktaCustomPage" || LoginURL == "MSAL")
            {
                // The leading slash makes the path absolute, which in Prism replaces the
                // navigation stack with NavigationPage and LoginPage.
                await NavigationService.NavigateAsync("/NavigationPage/LoginPage", param, false);
            }
            else
            {
                await NavigationService.NavigateAsync("/NavigationPage/LoginWebViewPage", param, false);
            }
        }

        private async Task NavigateToHelpPage()
        {
            // Absolute path as with the login pages, but Destroy is not called before leaving.
            await NavigationService.NavigateAsync("/NavigationPage/CompanySelectionHelpPage", false);
        }

        private void ClearCompanyAndBrand()
        {
            // Returns the page to its starting state. Only non-empty values are reassigned, so
            // empty ones raise no further PropertyChanged, and setting SelectedBrand to empty runs
            // its setter without enabling Next. Resetting _lastCompany lets the same company typed
            // again trigger a fresh lookup. BrandList, the URL map, LoginURL, SelectedPolicyName
            // and IsBrateroCustomer keep their values.
            if (!string.IsNullOrEmpty(SelectedCompany))
            {
                SelectedCompany = string.Empty;
            }

            if (!string.IsNullOrEmpty(SelectedBrand))
            {
                SelectedBrand = string.Empty;
            }

            _lastCompany = string.Empty;
            IsCompanyEntryEnabled = true;
            IsClearButtonVisible = false;
            CompanyDoesNotExist = false;
            IsBrandPickerVisible = false;
            IsLoginButtonVisible = false;
            IsNextButtonEnabled = false;
        }

        /// <summary>
        /// Handles LanguageChange, where sender is the new language code. Only on Android and iOS
        /// does it act. If a culture is already stored and differs from the new code, it saves the
        /// code, rebuilds login-page resources, waits one second and renavigates to this page by
        /// absolute path. Otherwise it only records the code; both branches mark the culture as
        /// changed. Every exception is swallowed, and the finally block hides the loading dialog in
        /// all cases.
        /// </summary>
        private async void OnLanguageCultureChanged(object sender, EventArgs e)
        {
            try
            {
                UserDialogs.Instance.ShowLoading();

                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    if (Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS)
                    {
                        if (Settings.SelectedCulture != string.Empty && !Settings.SelectedCulture.Equals(sender.ToString()))
                        {
                            Settings.SelectedCultureChanged = true;
                            Settings.SelectedCulture = sender as string;
                            await _languageService.UpdateStaticResourcesForLoginPage(Settings.SelectedCulture);
                            await Task.Delay(1000);
                            await NavigationService.NavigateAsync("/NavigationPage/CompanySelectionPage", false);
                        }
                        else
                        {
                            Settings.SelectedCultureChanged = true;
                            Settings.SelectedCulture = sender as string;
                        }
                    }
                });

            }
            catch (Exception)
            {
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }

        }
    }
    #endregion
}
