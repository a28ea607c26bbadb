/*
 * Collects a new password, plus the current one when resetting, and hands it back to the previous
 * page. OnNavigatingTo reads the "Login" and "NewUser" parameters and picks a translated title; in
 * B2C mode it then forces NewUser to true. ShowPasswordCommand toggles three entries, each a
 * boolean paired with an icon name. SaveCommand goes back with "NewPassword" and, only when
 * NewUser is false, "OldPassword". ValidatePassword sets one icon-name property per rule to
 * "IconCompliantNo" or "IconCompliantYesPreferredYes" and returns true only if every rule passes.
 */
using System;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Helpers;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.ViewModels;
using Prism.Commands;
using Prism.Navigation;

namespace RalmeMex.ViewModels
{
    public class UserPasswordSetViewModel : BaseViewModel, IUserPasswordSetViewModel
    {
        #region -------------- Members --------------
        private bool _newUser;
        private string _newPW;
        string _oldPw;
        string _title;
        /// <summary>
        /// These six properties hold icon names, not flags; ValidatePassword writes one of two
        /// fixed names into each, and they stay null until it runs.
        /// </summary>
        private string _hasUppercaseLetter;
        private string _containsANumber;
        private string _hasEightChars;
        private string _hasLowercaseLetter;
        private string _hasSymbol;
        private string _notInTheFormOfUserId;

        /// <summary>
        /// Each boolean starts true and its icon starts as "ic_notshowpswd". ShowPassword flips
        /// both halves of a pair together, so they stay in step unless something else sets them.
        /// </summary>
        private bool _showPwForNewPwEntry = true;
        private string _showPwImgForNewPwEntry = "ic_notshowpswd";
        private bool _showPwForConfirmPwEntry = true;
        private string _showPwImgForConfirmPwEntry = "ic_notshowpswd";
        private bool _showPwForCurrentPwEntry = true;
        private string _showPwImgForCurrentPwEntry = "ic_notshowpswd";
        #endregion
        #region -------------- Properties --------------

        /// <summary>
        /// Set from the "Login" navigation parameter.
        /// </summary>
        public string Login { get; set; }

        public bool NewUser
        {
            get { return _newUser; }
            set
            {
                _newUser = value;
                RaisePropertyChanged(nameof(NewUser));
            }
        }

        public string NewPassword
        {
            get { return _newPW; }
            set
            {
                _newPW = value;
                RaisePropertyChanged(nameof(NewPassword));
            }
        }

        public string OldPassword
        {
            get { return _oldPw; }
            set
            {
                _oldPw = value;
                RaisePropertyChanged(nameof(OldPassword));
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        public string HasUppercaseLetter
        {
            get { return _hasUppercaseLetter; }
            set
            {
                _hasUppercaseLetter = value;
                RaisePropertyChanged(nameof(HasUppercaseLetter));
            }
        }

        public string ContainsANumber
        {
            get { return _containsANumber; }
            set
            {
                _containsANumber = value;
                RaisePropertyChanged(nameof(ContainsANumber));
            }
        }

        public string HasEightChars
        {
            get { return _hasEightChars; }
            set
            {
                _hasEightChars = value;
                RaisePropertyChanged(nameof(HasEightChars));
            }
        }
        public string HasLowercaseLetter
        {
            get { return _hasLowercaseLetter; }
            set
            {
                _hasLowercaseLetter = value;
                RaisePropertyChanged(nameof(HasLowercaseLetter));
            }
        }
        public string HasSymbol
        {
            get { return _hasSymbol; }
            set
            {
                _hasSymbol = value;
                RaisePropertyChanged(nameof(HasSymbol));
            }
        }

        public string NotInTheFormOfUserId
        {
            get { return _notInTheFormOfUserId; }
            set
            {
                _notInTheFormOfUserId = value;
                RaisePropertyChanged(nameof(NotInTheFormOfUserId));
            }
        }

        public bool ShowPwForNewPwEntry
        {
            get { return _showPwForNewPwEntry; }
            set
            {
                _showPwForNewPwEntry = value;
                RaisePropertyChanged(nameof(ShowPwForNewPwEntry));
            }
        }

        public string ShowPwImgForNewPwEntry
        {
            get { return _showPwImgForNewPwEntry; }
            set
            {
                _showPwImgForNewPwEntry = value;
                RaisePropertyChanged(nameof(ShowPwImgForNewPwEntry));
            }
        }

        public bool ShowPwForConfirmPwEntry
        {
            get { return _showPwForConfirmPwEntry; }
            set
            {
                _showPwForConfirmPwEntry = value;
                RaisePropertyChanged(nameof(ShowPwForConfirmPwEntry));
            }
        }

        public string ShowPwImgForConfirmPwEntry
        {
            get { return _showPwImgForConfirmPwEntry; }
            set
            {
                _showPwImgForConfirmPwEntry = value;
                RaisePropertyChanged(nameof(ShowPwImgForConfirmPwEntry));
            }
        }

        public bool ShowPwForCurrentPwEntry
        {
            get { return _showPwForCurrentPwEntry; }
            set
            {
                _showPwForCurrentPwEntry = value;
                RaisePropertyChanged(nameof(ShowPwForCurrentPwEntry));
            }
        }

        public string ShowPwImgForCurrentPwEntry
        {
            get { return _showPwImgForCurrentPwEntry; }
            set
            {
                _showPwImgForCurrentPwEntry = value;
                RaisePropertyChanged(nameof(ShowPwImgForCurrentPwEntry));
            }
        }

        #endregion
        #region --------------- Commands ----------------
        public DelegateCommand SaveCommand { get; set; }

        public DelegateCommand<string> ShowPasswordCommand { get; set; }
        #endregion
        #region -------------- Constructor --------------
        public UserPasswordSetViewModel(INavigationServiceExtension navigationService)
        {
            if (navigationService == null)
            {
                throw new ArgumentException("navigationSerivce");
            }

            NavigationService = navigationService;

            // The command only forwards the entered values; it does not run ValidatePassword.
            SaveCommand = new DelegateCommand(() =>
            {
                SavePassword();
            });

            ShowPasswordCommand = new DelegateCommand<string>(ShowPassword);
        }

        /// <summary>
        /// "1" selects the new-password entry and "2" the confirm entry. Any other non-empty value
        /// selects the current-password entry, and a null or empty value does nothing.
        /// </summary>
        private void ShowPassword(string Cmdparam)
        {
            if (!string.IsNullOrEmpty(Cmdparam))
            {
                if (Cmdparam == "1")
                {
                    ShowPwForNewPwEntry = !ShowPwForNewPwEntry;
                    // The icon toggles by comparing strings, separately from the boolean, so any
                    // unexpected icon value resets to "ic_notshowpswd".
                    if (ShowPwImgForNewPwEntry == "ic_notshowpswd")
                    {
                        ShowPwImgForNewPwEntry = "ic_showpswd";
                    }
                    else
                    {
                        ShowPwImgForNewPwEntry = "ic_notshowpswd";
                    }
                }
                else if (Cmdparam == "2")
                {
                    ShowPwForConfirmPwEntry = !ShowPwForConfirmPwEntry;
                    if (ShowPwImgForConfirmPwEntry == "ic_notshowpswd")
                    {
                        ShowPwImgForConfirmPwEntry = "ic_showpswd";
                    }
                    else
                    {
                        ShowPwImgForConfirmPwEntry = "ic_notshowpswd";
                    }
                }
                else
                {
                    ShowPwForCurrentPwEntry = !ShowPwForCurrentPwEntry;
                    if (ShowPwImgForCurrentPwEntry == "ic_notshowpswd")
                    {
                        ShowPwImgForCurrentPwEntry = "ic_showpswd";
                    }
                    else
                    {
                        ShowPwImgForCurrentPwEntry = "ic_notshowpswd";
                    }
                }
            }
        }
        #endregion
        #region ------------ Overridden Methods --------------
        /// <summary>
        /// This is async void, so failures are logged here. The old password is sent back only for
        /// a reset (NewUser false).
        /// </summary>
        public async void SavePassword()
        {
            try
            {
                var parameters = new NavigationParameters();
                parameters.Add("NewPassword", NewPassword);
                if (!NewUser)
                {
                    parameters.Add("OldPassword", OldPassword);
                }

                await NavigationService.GoBackAsync(parameters);
            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, nameof(SavePassword));
            }

        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // A missing or wrongly typed parameter leaves the earlier value in place.
            if (parameters["Login"] is string login)
            {
                Login = login;
            }

            if (parameters["NewUser"] is bool newUser)
            {
                NewUser = newUser;
                // The title is only chosen when a boolean "NewUser" was passed.
                Title = !NewUser ? AppConfig.Translate.GetValue("USER_RESET_PASSWORD") : AppConfig.Translate.GetValue("USER_SET_PASSWORD");
            }
            // This runs after the title is chosen, so in B2C mode the title still follows the
            // passed flag while NewUser becomes true and SavePassword omits OldPassword.
            if (IsB2CLoginForBRASAFEN())
            {
                NewUser = true;
            }

            base.OnNavigatingTo(parameters);
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent(nameof(UserPasswordSetViewModel), nameof(OnNavigatedTo), parameters);
            base.OnNavigatedTo(parameters);
        }
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
        #endregion
        #region ----------- helper Methods -----------
        /// <summary>
        /// Every rule is checked and its icon set, even after an earlier rule fails, so the view
        /// shows all results at once. A null or empty password marks all six rules failed and
        /// returns false.
        /// </summary>
        public bool ValidatePassword(string userName, string password)
        {
            bool isSucceedValidation = true;

            if (string.IsNullOrEmpty(password))
            {
                ContainsANumber = HasSymbol = HasUppercaseLetter = HasLowercaseLetter = NotInTheFormOfUserId = HasEightChars = "IconCompliantNo";
                return false;
            }

            string Test = password;
            var hasNumber = new System.Text.RegularExpressions.Regex(@"[0-9]+");
            var hasUpperChar = new System.Text.RegularExpressions.Regex(@"[A-Z]+");
            // Matches any run of 8 characters other than a newline, so length 8 or more passes.
            // For example, "Passw0rd!" has 9 characters, lowercase, uppercase, a digit and "!", so
            // only the user-id rule can still fail it.
            var hasEightCharacters = new System.Text.RegularExpressions.Regex(@".{8}");
            var hasLowerChar = new System.Text.RegularExpressions.Regex(@"[a-z]+");
            // Any non-word character or an underscore counts as a symbol, including a space.
            var hasSymbols = new System.Text.RegularExpressions.Regex(@"\W|_");

            var eightCharResult = hasEightCharacters.IsMatch(Test);
            if (!eightCharResult)
            {
                isSucceedValidation = false;
                HasEightChars = "IconCompliantNo";
            }
            else
            {
                HasEightChars = "IconCompliantYesPreferredYes";
            }

            var lowerCharResult = hasLowerChar.IsMatch(Test);
            if (!lowerCharResult)
            {
                isSucceedValidation = false;
                HasLowercaseLetter = "IconCompliantNo";
            }
            else
            {
                HasLowercaseLetter = "IconCompliantYesPreferredYes";
            }

            var upperCharResult = hasUpperChar.IsMatch(Test);
            if (!upperCharResult)
            {
                HasUppercaseLetter = "IconCompliantNo";
                isSucceedValidation = false;
            }
            else
            {
                HasUppercaseLetter = "IconCompliantYesPreferredYes";
            }

            var numberResult = hasNumber.IsMatch(Test);

            if (!numberResult)
            {
                isSucceedValidation = false;
                ContainsANumber = "IconCompliantNo";
            }
            else
            {
                ContainsANumber = "IconCompliantYesPreferredYes";
            }

            var symbolResult = hasSymbols.IsMatch(Test);
            if (!symbolResult)
            {
                isSucceedValidation = false;
                HasSymbol = "IconCompliantNo";
            }
            else
            {
                HasSymbol = "IconCompliantYesPreferredYes";
            }

            // A space fails the whole check, but no icon property reflects it, so every displayed
            // rule can pass while the method returns false.
            if (Test.Contains(" "))
            {
                isSucceedValidation = false;
            }

            bool passworduserId = false;
            // Each part that AllPartsOfLength(3) returns from userName is searched for in the
            // password using the current culture and ignoring case; one hit fails the user-id rule
            // and stops the loop.
            var parts = userName.AllPartsOfLength(3);
            foreach (string part in parts)
            {
                if (System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(Test, part, System.Globalization.CompareOptions.IgnoreCase) >= 0)
                {
                    passworduserId = true;
                    break;
                }
            }
            if (passworduserId)
            {
                isSucceedValidation = false;
                NotInTheFormOfUserId = "IconCompliantNo";
            }
            else
            {
                NotInTheFormOfUserId = "IconCompliantYesPreferredYes";
            }

            return isSucceedValidation;
        }
        #endregion
    }
}
