/*
 * Backs a service request form. Each property keeps its value in a private field, raises a change
 * notification so bound views update, and uses its name as the JSON key. IsSubmitEnabled is
 * derived from FirstName and LastName, so those two setters raise a second notification for it.
 * Setters assign and notify even when the new value equals the old one.
 */
using Newtonsoft.Json;
using Prism.Mvvm;
namespace RalmeMex.Models {
    public class ServiceRequestModel : BindableBase {
        /// <summary>
        /// Write these backing fields only through their properties; otherwise views bound to them,
        /// including any bound to IsSubmitEnabled, are not told of the change.
        /// </summary>
        private bool _isEmergency;
        private bool _waitUntilNextBusinessDay;
        private string _firstName;
        private string _lastName;
        private string _phone;
        private string _alternatePhone;
        private string _storeName;
        private string _storeNumber;
        private string _storeDepartment;
        private string _address;
        private string _city;
        private string _state;
        private string _zip;
        private string _natureOfRequest;



        /// <summary>
        /// IsEmergency and WaitUntilNextBusinessDay are independent flags; nothing in this class
        /// stops both from being true at once.
        /// </summary>
        [JsonProperty("IsEmergency")]
        public bool IsEmergency {
            get {
                return _isEmergency;
            }
            set {
                _isEmergency = value;
                RaisePropertyChanged("IsEmergency");
            }
        }

        [JsonProperty("WaitUntilNextBusinessDay")]
        public bool WaitUntilNextBusinessDay {
            get {
                return _waitUntilNextBusinessDay;
            }
            set {
                _waitUntilNextBusinessDay = value;
                RaisePropertyChanged("WaitUntilNextBusinessDay");
            }
        }

        [JsonProperty("FirstName")]
        public string FirstName {
            get {
                return _firstName;
            }
            // IsSubmitEnabled has no setter of its own, so this extra notification is what makes a
            // view bound to it re-read its value after a name edit.
            set {
                _firstName = value;
                RaisePropertyChanged("FirstName");
                RaisePropertyChanged("IsSubmitEnabled");
            }
        }

        [JsonProperty("LastName")]
        public string LastName {
            get {
                return _lastName;
            }
            set {
                _lastName = value;
                RaisePropertyChanged("LastName");
                RaisePropertyChanged("IsSubmitEnabled");
            }
        }

        /// <summary>
        /// Phone and the fields that follow do not affect IsSubmitEnabled, so each setter raises
        /// only its own notification.
        /// </summary>
        [JsonProperty("Phone")]
        public string Phone {
            get {
                return _phone;
            }
            set {
                _phone = value;
                RaisePropertyChanged("Phone");
            }
        }

        [JsonProperty("AlternatePhone")]
        public string AlternatePhone {
            get {
                return _alternatePhone;
            }
            set {
                _alternatePhone = value;
                RaisePropertyChanged("AlternatePhone");
            }
        }

        [JsonProperty("StoreName")]
        public string StoreName {
            get {
                return _storeName;
            }
            set {
                _storeName = value;
                RaisePropertyChanged("StoreName");
            }
        }

        [JsonProperty("StoreNumber")]
        public string StoreNumber {
            get {
                return _storeNumber;
            }
            set {
                _storeNumber = value;
                RaisePropertyChanged("StoreNumber");
            }
        }

        [JsonProperty("StoreDepartment")]
        public string StoreDepartment {
            get {
                return _storeDepartment;
            }
            set {
                _storeDepartment = value;
                RaisePropertyChanged("StoreDepartment");
            }
        }

        [JsonProperty("Address")]
        public string Address {
            get {
                return _address;
            }
            set {
                _address = value;
                RaisePropertyChanged("Address");
            }
        }

        [JsonProperty("City")]
        public string City {
            get {
                return _city;
            }
            set {
                _city = value;
                RaisePropertyChanged("City");
            }
        }

        [JsonProperty("State")]
        public string State {
            get {
                return _state;
            }
            set {
                _state = value;
                RaisePropertyChanged("State");
            }
        }

        /// <summary>
        /// Serialized under the upper-case key ZIP.
        /// </summary>
        [JsonProperty("ZIP")]
        public string ZIP {
            get {
                return _zip;
            }
            set {
                _zip = value;
                RaisePropertyChanged("ZIP");
            }
        }


        [JsonProperty("NatureOfRequest")]
        public string NatureOfRequest {
            get {
                return _natureOfRequest;
            }
            set {
                _natureOfRequest = value;
                RaisePropertyChanged("NatureOfRequest");
            }
        }


        /// <summary>
        /// True only when both names are non-null and non-empty; a name made only of spaces counts
        /// as filled. For example, FirstName "A" with LastName "" gives false until a last name is
        /// set. JsonIgnore keeps this value out of the request body.
        /// </summary>
        [JsonIgnore]
        public bool IsSubmitEnabled {
            get {
                return !string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(LastName);
            }
        }
    }
}
