/*
 * A signed-in user record with session and profile data. Its derived flags allow editing only for
 * an inactive user without an Id. IsRoleModifiable also reads a stored login setting that can
 * grant role changes regardless.
 */
using System;
using Prism.Mvvm;
namespace RalmeMex.Models {
    using RalmeMex.Common;
    using Xamarin.Essentials;
    public class User : BindableBase {
        private string _id;
        private bool _isActive;

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Login { get; set; }
        public string Locale { get; set; }
        public string Id {
            get { return _id; }
            set {
                // IsModifiable depends on Id, so setting Id must announce it.
                _id = value;
                RaisePropertyChanged("IsModifiable");
            }
        }
        public string SessionToken { get; set; }
        public DateTimeOffset? SessionExpiresAt { get; set; }
        public string Role { get; set; }
        public OktaProfile Profile { get; set; }
        public AuthenticationStatus AuthenticationStatus { get; set; }
        public string Status { get; set; }
        public bool IsActive {
            get { return _isActive; }
            set {
                _isActive = value;
                RaisePropertyChanged("IsActive");
                RaisePropertyChanged("IsModifiable");
            }
        }
        /// <summary>
        /// Example: IsActive false and a null Id give true; making IsActive true or setting any
        /// non-empty Id makes it false.
        /// </summary>
        public bool IsModifiable {
            get {
                return !IsActive && string.IsNullOrEmpty(Id);
            }
        }
        public bool IsRoleModifiable {
            get {
                // Reads secure storage on every get and waits for the task through Result, so the
                // getter blocks until the value arrives.
                var loginUrl = SecureStorage.GetAsync("LoginURL").Result;
                // Any stored login URL other than the custom-page literal allows role changes
                // outright; an empty value or that literal falls back to the IsModifiable rule.
                if (!string.IsNullOrEmpty(loginUrl) && loginUrl != "OktaCustomPage") {
                    return true;
                }
                return !IsActive && string.IsNullOrEmpty(Id);
            }
        }
    }
}
