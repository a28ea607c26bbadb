/*
 * Defines a fixed set of string keys as compile-time constants on one static class, with no state,
 * no methods and no call order to respect. Nearly every value repeats its own identifier, so
 * ResourceKey.LOGIN_BTN_LOGIN evaluates to "LOGIN_BTN_LOGIN". TransmitterName, TransmitterId and
 * QUESTION_COMPLETED_TEXT are the members whose values differ from their identifiers. The //
 * headings are labels only; a key's identity is its value alone. Each member is a public const, so
 * its string is copied into every consuming assembly when that assembly is compiled.
 */
namespace RalmeMex.Common
{
    /// <summary>
    /// Being static, the class cannot be instantiated or subclassed, and members are read as
    /// ResourceKey.NAME. Because they are const rather than static readonly, they can serve as
    /// switch case labels, attribute arguments and optional-parameter defaults. The trade-off is
    /// that a value edited here reaches another assembly only after that assembly is rebuilt, since
    /// each one holds its own copy of the literal.
    /// </summary>
    public static class ResourceKey
    {
        //menu
        public const string ABOUT_MENU_ABOUT = "ABOUT_MENU_ABOUT";
        /// <summary>
        /// Five members start with ABOUT_MENU_, from the line above through
        /// ABOUT_MENU_CORRECTIVEACTION, and no other value does. A StartsWith("ABOUT_MENU_") filter
        /// over these values would therefore return exactly those five and none of the ABOUT_PAGE_
        /// keys.
        /// </summary>
        public const string ABOUT_MENU_LOGOUT = "ABOUT_MENU_LOGOUT";
        public const string ABOUT_MENU_SETTINGS = "ABOUT_MENU_SETTINGS";
        public const string ABOUT_MENU_USERMANAGEMENT = "ABOUT_MENU_USERMANAGEMENT";
        public const string ABOUT_MENU_CORRECTIVEACTION = "ABOUT_MENU_CORRECTIVEACTION";

        //about
        public const string ABOUT_PAGE_CHECKLISTS = "ABOUT_PAGE_CHECKLISTS";
        /// <summary>
        /// The nine ABOUT_PAGE_ keys are distinct from their look-alikes elsewhere: ABOUT_PAGE_ID
        /// and ABOUT_PAGE_DEVICE are not DEVICE_ID, and ABOUT_PAGE_VERSION is not VERSION_NUMBER.
        /// Ordinal string equality compares every character, so a shared word never makes two keys
        /// equal.
        /// </summary>
        public const string ABOUT_PAGE_DEVICE = "ABOUT_PAGE_DEVICE";
        public const string ABOUT_PAGE_ID = "ABOUT_PAGE_ID";
        public const string ABOUT_PAGE_LASTRECEIVED = "ABOUT_PAGE_LASTRECEIVED";
        public const string ABOUT_PAGE_LASTSUBMITTED = "ABOUT_PAGE_LASTSUBMITTED";
        public const string ABOUT_PAGE_LASTUPLOADED = "ABOUT_PAGE_LASTUPLOADED";
        public const string ABOUT_PAGE_SERIALNUMBER = "ABOUT_PAGE_SERIALNUMBER";
        public const string ABOUT_PAGE_USER = "ABOUT_PAGE_USER";
        public const string ABOUT_PAGE_VERSION = "ABOUT_PAGE_VERSION";
        /// <summary>
        /// Single-word keys such as ACTIVE, ALWAYS, ONCE, OK and CANCEL hold the identifier in
        /// capitals. For example, string.Equals(ResourceKey.ACTIVE, "Active") is false under the
        /// default ordinal comparison.
        /// </summary>
        public const string ACTIVE = "ACTIVE";
        /// <summary>
        /// Mixed-case identifiers keep their case in the value, so this one is
        /// "Add_Comments_Optional", and nothing in the class upper-cases keys.
        /// "ADD_COMMENTS_OPTIONAL" is therefore a different string, and the same holds for
        /// Checklists_need_to_review, Connecting_text, Temperature_submit and the other mixed-case
        /// members.
        /// </summary>
        public const string Add_Comments_Optional = "Add_Comments_Optional";
        public const string ALWAYS = "ALWAYS";

        //associatehome
        public const string ASSOCIATEHOME_PAGE_TITLE = "ASSOCIATEHOME_PAGE_TITLE";
        public const string ASSOCIATEHOME_TEXT_VIEWALLCHECKLIST = "ASSOCIATEHOME_TEXT_VIEWALLCHECKLIST";


        //Checklist auto logout
        public const string AUTO_LOGOUT_ALERT = "AUTO_LOGOUT_ALERT";
        public const string AUTO_LOGOUT_MESSAGE = "AUTO_LOGOUT_MESSAGE";
        /// <summary>
        /// AUTO_LOGOUT_MESSAGE is a prefix of this value:
        /// "AUTO_LOGOUT_MESSAGE_BACK_ONLINE".StartsWith("AUTO_LOGOUT_MESSAGE") is true. Only
        /// whole-string equality tells the two apart. This key is also separate from BACK_ONLINE a
        /// few lines down, even though it ends in the same text.
        /// </summary>
        public const string AUTO_LOGOUT_MESSAGE_BACK_ONLINE = "AUTO_LOGOUT_MESSAGE_BACK_ONLINE";


        //Availability
        public const string AVAILABILITY_ADD_BUTTON_TEXT = "AVAILABILITY_ADD_BUTTON_TEXT";
        public const string AVAILABILITY_OUT_OF_COMPLIANCE = "AVAILABILITY_OUT_OF_COMPLIANCE";
        public const string AVAILABILITY_PAGE_HEADER = "AVAILABILITY_PAGE_HEADER";
        public const string AVAILABILITY_TITLE = "AVAILABILITY_TITLE";
        public const string BACK_ONLINE = "BACK_ONLINE";

        //batchTracking
        public const string BATCH_NAME = "BATCH_NAME";
        /// <summary>
        /// BATCH_NAME is a prefix of BATCH_NAME_VALIDATION, yet the two are independent keys. Each
        /// literal is written out in full rather than built from the other, so renaming one leaves
        /// the other's value untouched.
        /// </summary>
        public const string BATCH_NAME_VALIDATION = "BATCH_NAME_VALIDATION";
        public const string BATCH_QUANTITY = "BATCH_QUANTITY";
        public const string BATCHTRACKING_BATCH = "BATCHTRACKING_BATCH";
        public const string BLUETOOTH_DISCONNECT = "BLUETOOTH_DISCONNECT";

        //global
        public const string CELSIUS = "CELSIUS";
        /// <summary>
        /// CHANGE_ENV, changeenv_Text and changeenvnew_Text are three separate keys. The last two
        /// differ from the first in case and underscores, and from each other by the inserted
        /// "new", so no case-sensitive comparison treats any two of them as equal.
        /// </summary>
        public const string CHANGE_ENV = "CHANGE_ENV";
        public const string changeenv_Text = "changeenv_Text";
        public const string changeenvnew_Text = "changeenvnew_Text";

        //checklist
        public const string CHECKLIST_ALERT_BODY = "CHECKLIST_ALERT_BODY";
        /// <summary>
        /// The three CHECKLIST_ALERT_ keys (BODY, DISMISS, TITLE) share that prefix with no other
        /// member. CHECKLIST_CLEAR_CONFIRMPOPUP_TITLE further down belongs to a different prefix
        /// even though it also ends in _TITLE.
        /// </summary>
        public const string CHECKLIST_ALERT_DISMISS = "CHECKLIST_ALERT_DISMISS";
        public const string CHECKLIST_ALERT_TITLE = "CHECKLIST_ALERT_TITLE";
        /// <summary>
        /// StartsWith("CHECKLIST_BTN_") matches seven values: the six from here through
        /// CHECKLIST_BTN_TAKETEMPERATURE, plus CHECKLIST_BTN_TEST_OIL further down. The
        /// CHECKLIST_CLEAR_ keys near the end of the class fall outside that prefix.
        /// </summary>
        public const string CHECKLIST_BTN_CLEAR = "CHECKLIST_BTN_CLEAR";
        public const string CHECKLIST_BTN_COMMENTS = "CHECKLIST_BTN_COMMENTS";
        public const string CHECKLIST_BTN_NO = "CHECKLIST_BTN_NO";
        public const string CHECKLIST_BTN_SAVE = "CHECKLIST_BTN_SAVE";
        public const string CHECKLIST_BTN_SUBMIT = "CHECKLIST_BTN_SUBMIT";
        public const string CHECKLIST_BTN_TAKETEMPERATURE = "CHECKLIST_BTN_TAKETEMPERATURE";
        public const string CHECKING_INTERNET = "CHECKING_INTERNET";
        public const string CHECKLIST_CHOICE_SELECT_HEADER = "CHECKLIST_CHOICE_SELECT_HEADER";
        public const string CHECKLIST_GENERAL_ERROR = "CHECKLIST_GENERAL_ERROR";
        public const string CHECKLIST_PAGE_TITLE = "CHECKLIST_PAGE_TITLE";
        public const string CHECKLIST_SAVED_TOAST_MESSAGE = "CHECKLIST_SAVED_TOAST_MESSAGE";
        /// <summary>
        /// Nine members begin with CHECKLIST_SUMMARY_. The two ending in _USER (AUTOSUBMITTED_USER
        /// and EXPIRED_USER) are distinct from CHECKLIST_IS_EXPIRED on the next line, which has no
        /// SUMMARY segment.
        /// </summary>
        public const string CHECKLIST_SUMMARY_AUTOSUBMITTED_USER = "CHECKLIST_SUMMARY_AUTOSUBMITTED_USER";
        public const string CHECKLIST_SUMMARY_EXPIRED_USER = "CHECKLIST_SUMMARY_EXPIRED_USER";
        public const string CHECKLIST_IS_EXPIRED = "CHECKLIST_IS_EXPIRED";
        public const string CHECKLIST_SUMMARY_NOOFCORRECTIVEACTIONS = "CHECKLIST_SUMMARY_NOOFCORRECTIVEACTIONS";
        /// <summary>
        /// NOOFINCOMPLIANCE and NOOFOUTOFCOMPLIANCE on the next line share both their prefix and
        /// their ending and differ only by the inner "OUTOF". An EndsWith("COMPLIANCE") test
        /// therefore matches both, and only exact equality picks one of them.
        /// </summary>
        public const string CHECKLIST_SUMMARY_NOOFINCOMPLIANCE = "CHECKLIST_SUMMARY_NOOFINCOMPLIANCE";
        public const string CHECKLIST_SUMMARY_NOOFOUTOFCOMPLIANCE = "CHECKLIST_SUMMARY_NOOFOUTOFCOMPLIANCE";
        public const string CHECKLIST_SUMMARY_NOTAPPLICABLE = "CHECKLIST_SUMMARY_NOTAPPLICABLE";
        public const string CHECKLIST_SUMMARY_SUBMITTEDBY = "CHECKLIST_SUMMARY_SUBMITTEDBY";
        public const string CHECKLIST_SUMMARY_TOTALNOOFQUESTIONS = "CHECKLIST_SUMMARY_TOTALNOOFQUESTIONS";
        public const string CHECKLIST_SUMMARY_TOTALTIMETOCOMPLETE = "CHECKLIST_SUMMARY_TOTALTIMETOCOMPLETE";
        public const string CHECKLIST_TITLE_TXT_OF = "CHECKLIST_TITLE_TXT_OF";
        /// <summary>
        /// CHECKLIST_TXT_COMPLETED and CHECKLIST_TXT_INPROGRESS are separate from the bare
        /// COMPLETED, NOT_COMPLETED and PARTIALLY_COMPLETED keys near the end. The values share the
        /// word COMPLETED but not the whole string.
        /// </summary>
        public const string CHECKLIST_TXT_COMPLETED = "CHECKLIST_TXT_COMPLETED";
        public const string CHECKLIST_TXT_INPROGRESS = "CHECKLIST_TXT_INPROGRESS";
        /// <summary>
        /// This key and Checklists_review_has_been_done keep lower-case letters after the first,
        /// exactly as their identifiers do. No_checklists_available_to_review and
        /// Review_Completed_Text are further separate keys written in the same style.
        /// </summary>
        public const string Checklists_need_to_review = "Checklists_need_to_review";
        public const string Checklists_review_has_been_done = "Checklists_review_has_been_done";
        public const string CHECKLSIT_BTN_YES = "CHECKLSIT_BTN_YES";

        //criticalItem
        public const string CIDETAIL_BTN_RESOLVE = "CIDETAIL_BTN_RESOLVE";
        /// <summary>
        /// CIDETAIL_TXT_COMMENTS is distinct from COMMENTS, COMMENTS_TXT_COMMENT,
        /// CHECKLIST_BTN_COMMENTS and SIGNOFF_COMMENTS. All of them contain COMMENT, and only exact
        /// equality distinguishes one from another.
        /// </summary>
        public const string CIDETAIL_TXT_COMMENTS = "CIDETAIL_TXT_COMMENTS";
        public const string CIDTAIL_TXT_COMPLETED_MSG = "CIDTAIL_TXT_COMPLETED_MSG";

        //comments
        public const string COMMENTS = "COMMENTS";
        /// <summary>
        /// COMMENTS, on the line above, is a prefix of every upper-case COMMENTS_ key.
        /// Comments_saved_successfully begins with "Comments" in mixed case, so under ordinal rules
        /// it matches StartsWith("COMMENTS") only when the comparison ignores case.
        /// </summary>
        public const string COMMENTS_BTN_SAVECOMMENTS = "COMMENTS_BTN_SAVECOMMENTS";
        /// <summary>
        /// Photo keys are spelled two ways across the class, TAKEPHOTO and TAKE_PHOTO.
        /// Contains("TAKEPHOTO") finds this key but misses COMMENTS_TAKE_PHOTO_OPTIONAL and
        /// CORRECTIVE_ACTION_TAKE_PHOTO.
        /// </summary>
        public const string COMMENTS_BTN_TAKEPHOTO = "COMMENTS_BTN_TAKEPHOTO";
        public const string COMMENTS_OPTION_SELECTANYQUESTION = "COMMENTS_OPTION_SELECTANYQUESTION";
        public const string COMMENTS_PAGE_DESCRIPTION = "COMMENTS_PAGE_DESCRIPTION";
        public const string COMMENTS_PAGE_TITLE = "COMMENTS_PAGE_TITLE";
        public const string Comments_saved_successfully = "Comments_saved_successfully";
        public const string COMMENTS_SELECT_THE_QUESTION = "COMMENTS_SELECT_THE_QUESTION";
        public const string COMMENTS_TAKE_PHOTO_OPTIONAL = "COMMENTS_TAKE_PHOTO_OPTIONAL";
        public const string COMMENTS_TXT_CHECKLISTQUESTION = "COMMENTS_TXT_CHECKLISTQUESTION";
        public const string COMMENTS_TXT_COMMENT = "COMMENTS_TXT_COMMENT";
        public const string Connecting_text = "Connecting_text";
        public const string CONNECTION_ERROR_TITLE = "CONNECTION_ERROR_TITLE";

        //contact
        public const string CONTACT_PAGE_TITLE = "CONTACT_PAGE_TITLE";
        public const string CONTACT_TXT_COMING_SOON = "CONTACT_TXT_COMING_SOON";
        public const string CONTACT_TXT_CONTACTECOLAB = "CONTACT_TXT_CONTACTECOLAB";
        /// <summary>
        /// The CONTACT_TXT_ members come in _TITLE and _ITEM pairs for EMAIL, MESSAGE, PHONE and
        /// SERVICE. Joining "CONTACT_TXT_", one of those four words and "_TITLE" or "_ITEM"
        /// reproduces each of those eight values exactly. For example, "CONTACT_TXT_" + "PHONE" +
        /// "_ITEM" equals CONTACT_TXT_PHONE_ITEM.
        /// </summary>
        public const string CONTACT_TXT_EMAIL_ITEM = "CONTACT_TXT_EMAIL_ITEM";
        public const string CONTACT_TXT_EMAIL_TITLE = "CONTACT_TXT_EMAIL_TITLE";
        public const string CONTACT_TXT_MESSAGE_ITEM = "CONTACT_TXT_MESSAGE_ITEM";
        public const string CONTACT_TXT_MESSAGE_TITLE = "CONTACT_TXT_MESSAGE_TITLE";
        public const string CONTACT_TXT_PHONE_ITEM = "CONTACT_TXT_PHONE_ITEM";
        public const string CONTACT_TXT_PHONE_TITLE = "CONTACT_TXT_PHONE_TITLE";
        public const string CONTACT_TXT_SERVICE_ITEM = "CONTACT_TXT_SERVICE_ITEM";
        public const string CONTACT_TXT_SERVICE_TITLE = "CONTACT_TXT_SERVICE_TITLE";
        public const string CONTINUE = "CONTINUE";
        public const string CORPORATE_MANAGER_BYOD_BUTTON = "CORPORATE_MANAGER_BYOD_BUTTON";
        public const string CORPORATE_MANAGER_SETUP_PAGE_TITLE = "CORPORATE_MANAGER_SETUP_PAGE_TITLE";
        public const string CORPORATE_MANAGER_STORE_BUTTON = "CORPORATE_MANAGER_STORE_BUTTON";
        /// <summary>
        /// CORRECTIVE_ACTION_TAKE_PHOTO has an underscore inside CORRECTIVE_ACTION, unlike the
        /// CORRECTIVEACTION_ keys that follow, so it does not start with "CORRECTIVEACTION_".
        /// ENTERPRISE_CORRECTIVE_ACTION and CORRECTIVEACTION_TEXT near the end fall outside that
        /// prefix as well.
        /// </summary>
        public const string CORRECTIVE_ACTION_TAKE_PHOTO = "CORRECTIVE_ACTION_TAKE_PHOTO";
        public const string CORRECTIVEACTION_ALERT_HEADER = "CORRECTIVEACTION_ALERT_HEADER";
        /// <summary>
        /// CORRECTIVEACTION_ALERT_HEADER, _MESSAGE and _OK form a trio. CORRECTIVEACTION_ALERT_OK
        /// is its own string, separate from the global OK key and from the other _OK keys.
        /// </summary>
        public const string CORRECTIVEACTION_ALERT_MESSAGE = "CORRECTIVEACTION_ALERT_MESSAGE";
        public const string CORRECTIVEACTION_ALERT_OK = "CORRECTIVEACTION_ALERT_OK";
        public const string CORRECTIVEACTION_BTN_SAVE = "CORRECTIVEACTION_BTN_SAVE";
        public const string CORRECTIVEACTION_BTN_TAKEPHOTO = "CORRECTIVEACTION_BTN_TAKEPHOTO";
        public const string CORRECTIVEACTION_TXT_MESSAGE = "CORRECTIVEACTION_TXT_MESSAGE";

        //criticalItem
        public const string CRITICALITEM_PAGE_TITLE = "CRITICALITEM_PAGE_TITLE";
        public const string CRITICALITEM_TXT_DESCRIPTION = "CRITICALITEM_TXT_DESCRIPTION";
        /// <summary>
        /// CRITICALITEM_TXT_DUEDATE and MANAGERHOME_COLUMN_DUEDATE share only their DUEDATE ending.
        /// Likewise, CRITICALITEM_TXT_OVERDUE and MANAGERHOME_TAB_OVERDUE are unrelated values.
        /// </summary>
        public const string CRITICALITEM_TXT_DUEDATE = "CRITICALITEM_TXT_DUEDATE";
        public const string CRITICALITEM_TXT_ISSUEDATE = "CRITICALITEM_TXT_ISSUEDATE";
        public const string CRITICALITEM_TXT_OVERDUE = "CRITICALITEM_TXT_OVERDUE";
        public const string CRITICALITEM_TXT_RESOLUTION = "CRITICALITEM_TXT_RESOLUTION";
        /// <summary>
        /// This key is separate from LBL_RESOURCES_AND_TRAINING_MATERIALS. The word order and
        /// underscores differ, so no substring test on one value finds the other.
        /// </summary>
        public const string CRITICALITEM_TXT_RESOURCESANDTRAININGS = "CRITICALITEM_TXT_RESOURCESANDTRAININGS";
        public const string CRITICALITEM_TXT_STATUS = "CRITICALITEM_TXT_STATUS";

        //changePassword
        public const string CURRENT_PASSWORD = "CURRENT_PASSWORD";

        //dailyCompletion
        public const string DAILY_FOOD_SAFETY_COMPLETION = "DAILY_FOOD_SAFETY_COMPLETION";
        /// <summary>
        /// This value is a prefix of DAILY_PENDING_CHECKLISTS on the next line:
        /// "DAILY_PENDING_CHECKLISTS".StartsWith("DAILY_PENDING_CHECKLIST") is true. The singular
        /// and plural keys are therefore told apart only by exact equality.
        /// </summary>
        public const string DAILY_PENDING_CHECKLIST = "DAILY_PENDING_CHECKLIST";
        public const string DAILY_PENDING_CHECKLISTS = "DAILY_PENDING_CHECKLISTS";

        //dataLoading
        public const string DATA_LOAD_PROGRESS = "DATA_LOAD_PROGRESS";

        //day_week_page
        public const string DAY_WEEK_TITLE = "DAY_WEEK_TITLE";
        /// <summary>
        /// DAYS_WEEK_ABBRV and DAYS_WEEK_PLACEHOLDER use DAYS_, while DAY_WEEK_TITLE above uses
        /// DAY_. StartsWith("DAY_WEEK_") matches only the title key, and StartsWith("DAYS_WEEK_")
        /// matches only these two.
        /// </summary>
        public const string DAYS_WEEK_ABBRV = "DAYS_WEEK_ABBRV";
        public const string DAYS_WEEK_PLACEHOLDER = "DAYS_WEEK_PLACEHOLDER";

        //Department
        public const string DEPARTMENT_COLUMN_EXPTIME = "DEPARTMENT_COLUMN_EXPTIME";
        /// <summary>
        /// DEPARTMENT_COLUMN_ has three members (EXPTIME, STARTTIME, STATUS), and DEPARTMENT_TAB_
        /// has one. DEPARTMENT_COLUMN_STATUS is distinct from REPORT_CHECKLISTS_STATUS,
        /// SIGNOFF_STATUS and CRITICALITEM_TXT_STATUS.
        /// </summary>
        public const string DEPARTMENT_COLUMN_STARTTIME = "DEPARTMENT_COLUMN_STARTTIME";
        public const string DEPARTMENT_COLUMN_STATUS = "DEPARTMENT_COLUMN_STATUS";
        public const string DEPARTMENT_PAGE_TITLE = "DEPARTMENT_PAGE_TITLE";
        public const string DEPARTMENT_TAB_UPCOMING = "DEPARTMENT_TAB_UPCOMING";
        public const string DEVICE_ID = "DEVICE_ID";

        //dynamicChecklist
        public const string DYNAMIC_CHECKLIST_QUALITY = "DYNAMIC_CHECKLIST_QUALITY";
        /// <summary>
        /// DYNAMIC_CHECKLIST_QUALITY is a prefix of this key, and DYNAMIC_CHECKLIST_SAFETY is a
        /// prefix of DYNAMIC_CHECKLIST_SAFETY_FAIL. Each _FAIL key is its own literal, so changing
        /// a base value does not carry over to its _FAIL partner.
        /// </summary>
        public const string DYNAMIC_CHECKLIST_QUALITY_FAIL = "DYNAMIC_CHECKLIST_QUALITY_FAIL";
        public const string DYNAMIC_CHECKLIST_SAFETY = "DYNAMIC_CHECKLIST_SAFETY";
        public const string DYNAMIC_CHECKLIST_SAFETY_FAIL = "DYNAMIC_CHECKLIST_SAFETY_FAIL";
        public const string DYNAMIC_CHECKLIST_TEMP_DIFF = "DYNAMIC_CHECKLIST_TEMP_DIFF";

        //Temperature
        public const string Enter_Temperature_Text = "Enter_Temperature_Text";
        /// <summary>
        /// StartsWith("ENTER_") matches this key, ENTER_TOTAL_POLAR_MATERIALS and ENTER_MY_COMPANY.
        /// It does not match Enter_Temperature_Text above, which begins with "Enter_" in mixed
        /// case, or ENTERPRISE_CORRECTIVE_ACTION, which has P after ENTER.
        /// </summary>
        public const string ENTER_VALUE_HERE = "ENTER_VALUE_HERE";
        public const string EXPIRES_AT_TEXT = "EXPIRES_AT_TEXT";

        /// <summary>
        /// This key pairs with CELSIUS near the top. TEMP_FAHRENHEIT with TEMP_CELCIUS, and
        /// SETTINGS_FAHRENHEIT with SETTINGS_CELSIUS, are two more independent pairs, six keys in
        /// all. Editing one pair's values leaves the others unchanged.
        /// </summary>
        public const string FAHRENHEIT = "FAHRENHEIT";

        //FoodSafety
        public const string FSA_COUNT = "FSA_COUNT";
        public const string FSA_FAILEDDEPARTMENTS = "FSA_FAILEDDEPARTMENTS";
        public const string FSA_HEADER = "FSA_HEADER";
        public const string FSA_MISSEDQUESTIONS = "FSA_MISSEDQUESTIONS";

        //Generic
        public const string GENERIC_NO = "GENERIC_NO";
        public const string GENERIC_REMOVE = "GENERIC_REMOVE";
        /// <summary>
        /// GENERIC_YES and GENERIC_NO are separate from CHECKLIST_BTN_NO, SERVICE_REQUEST_LBL_YES
        /// and _NO, and the DOWNLOAD_CHECKLIST_REPORT_YES_TEXT and _NO_TEXT pair. Swapping one for
        /// another changes the key passed on, even where the words match.
        /// </summary>
        public const string GENERIC_YES = "GENERIC_YES";
        public const string GO_BACK = "GO_BACK";

        //haccp
        public const string HACCP_COLD_COMPLIANCE = "HACCP_COLD_COMPLIANCE";
        /// <summary>
        /// Two HACCP_ keys end in _COMPLIANCE (COLD and HOT) and one is HACCP_COMPLETION. The four
        /// HACCP_REPORT_ keys follow, and a StartsWith("HACCP_REPORT_") filter picks out exactly
        /// those four.
        /// </summary>
        public const string HACCP_COMPLETION = "HACCP_COMPLETION";
        public const string HACCP_HOT_COMPLIANCE = "HACCP_HOT_COMPLIANCE";
        public const string HACCP_REPORT_INCOMPLETE = "HACCP_REPORT_INCOMPLETE";
        public const string HACCP_REPORT_MISSEDLISTS = "HACCP_REPORT_MISSEDLISTS";
        public const string HACCP_REPORT_OUTOFCOMPLIANCE = "HACCP_REPORT_OUTOFCOMPLIANCE";
        public const string HACCP_REPORT_REQUIREDCA = "HACCP_REPORT_REQUIREDCA";

        //history
        public const string HISTORY = "HISTORY";

        //hoemPage
        public const string HOME_PAGE_DESCRIPTION = "HOME_PAGE_DESCRIPTION";

        //resourceAndTrainingMaterial
        public const string LBL_RESOURCES_AND_TRAINING_MATERIALS = "LBL_RESOURCES_AND_TRAINING_MATERIALS";
        /// <summary>
        /// This key, NAVBAR_TOP_BACK and GO_BACK all contain BACK but are three unrelated values.
        /// Choosing among them is a matter of passing the exact constant.
        /// </summary>
        public const string LBL_TOP_BAR_BACKNAVIGATION = "LBL_TOP_BAR_BACKNAVIGATION";

        //login
        public const string LOGIN_ALERT_BTN_OK = "LOGIN_ALERT_BTN_OK";
        /// <summary>
        /// Eight keys start with LOGIN_ALERT_. EndsWith("_ERROR") matches four of them:
        /// LOGIN_ALERT_ERROR, TIMEOUT_ERROR, UNAUTHORIZED_ERROR and UPGRADE_ERROR.
        /// </summary>
        public const string LOGIN_ALERT_ERROR = "LOGIN_ALERT_ERROR";
        public const string LOGIN_ALERT_PASSWORDREQUIRED = "LOGIN_ALERT_PASSWORDREQUIRED";
        public const string LOGIN_ALERT_TIMEOUT_ERROR = "LOGIN_ALERT_TIMEOUT_ERROR";
        public const string LOGIN_ALERT_TITLE = "LOGIN_ALERT_TITLE";
        public const string LOGIN_ALERT_UNAUTHORIZED_ERROR = "LOGIN_ALERT_UNAUTHORIZED_ERROR";
        public const string LOGIN_ALERT_UPGRADE_ERROR = "LOGIN_ALERT_UPGRADE_ERROR";
        public const string LOGIN_ALERT_USERNAMEREQUIRED = "LOGIN_ALERT_USERNAMEREQUIRED";
        public const string LOGIN_BTN_LOGIN = "LOGIN_BTN_LOGIN";
        public const string LOGIN_CONTACT_BRATERO_SERVICE = "LOGIN_CONTACT_BRATERO_SERVICE";
        /// <summary>
        /// LOGIN_FORCE_ALERT_TITLE ends in ALERT_TITLE but does not start with LOGIN_ALERT_, so a
        /// filter on that prefix leaves it out.
        /// </summary>
        public const string LOGIN_FORCE_ALERT_TITLE = "LOGIN_FORCE_ALERT_TITLE";
        public const string LOGIN_PAGE_TITLE = "LOGIN_PAGE_TITLE";
        public const string LOGIN_TEXT_SELECTENVIORNMENTS = "LOGIN_TEXT_SELECTENVIORNMENTS";
        public const string LOGIN_TEXT_SELECTIDPENVIORNMENTS = "LOGIN_TEXT_SELECTIDPENVIORNMENTS";
        public const string LOGIN_TEXT_SELECTLANGUAGE = "LOGIN_TEXT_SELECTLANGUAGE";
        public const string LOGIN_TEXT_USERNAME = "LOGIN_TEXT_USERNAME";
        /// <summary>
        /// LOGIN_TXT_PASSWORD uses TXT where its neighbours use TEXT. StartsWith("LOGIN_TEXT_")
        /// matches four keys, from SELECTENVIORNMENTS through USERNAME, but not this one.
        /// </summary>
        public const string LOGIN_TXT_PASSWORD = "LOGIN_TXT_PASSWORD";

        //managerHome
        public const string MANAGERHOME_ACCORDIAN_TITLE_CRITICALITEM = "MANAGERHOME_ACCORDIAN_TITLE_CRITICALITEM";
        public const string MANAGERHOME_ACCORDIAN_TITLE_MANAGERCHECKLIST = "MANAGERHOME_ACCORDIAN_TITLE_MANAGERCHECKLIST";
        public const string MANAGERHOME_COLUMN_DUEDATE = "MANAGERHOME_COLUMN_DUEDATE";
        public const string MANAGERHOME_COLUMN_TITLE = "MANAGERHOME_COLUMN_TITLE";
        /// <summary>
        /// Under ordinal ordering, MANAGERHOME_KPI_30DAY sorts before MANAGERHOME_KPI_7DAY because
        /// '3' precedes '7', so an alphabetical list of keys does not follow the numbers.
        /// MANAGERHOME_KPI_TITLE and MANAGERHOME_TEXT_KPI are separate keys, even though both
        /// contain KPI.
        /// </summary>
        public const string MANAGERHOME_KPI_30DAY = "MANAGERHOME_KPI_30DAY";
        public const string MANAGERHOME_KPI_7DAY = "MANAGERHOME_KPI_7DAY";
        public const string MANAGERHOME_KPI_GOAL = "MANAGERHOME_KPI_GOAL";
        public const string MANAGERHOME_KPI_NODATA = "MANAGERHOME_KPI_NODATA";
        public const string MANAGERHOME_KPI_TITLE = "MANAGERHOME_KPI_TITLE";
        public const string MANAGERHOME_PAGE_TITLE = "MANAGERHOME_PAGE_TITLE";
        public const string MANAGERHOME_TAB_OPEN = "MANAGERHOME_TAB_OPEN";
        public const string MANAGERHOME_TAB_OVERDUE = "MANAGERHOME_TAB_OVERDUE";
        public const string MANAGERHOME_TEXT_KPI = "MANAGERHOME_TEXT_KPI";

        //onlineTraining
        public const string MG365_ONLINETRAINING_PAGE_TITLE = "MG365_ONLINETRAINING_PAGE_TITLE";
        /// <summary>
        /// MISSING_TRANSLATION and TRANSLATIONS_NOT_DOWNLOADED are ordinary constants. Nothing in
        /// this class treats them differently from any other member.
        /// </summary>
        public const string MISSING_TRANSLATION = "MISSING_TRANSLATION";

        //global
        public const string MODAL_DONE_BTN = "MODAL_DONE_BTN";

        //morePage
        public const string MOREPAGE_PAGE_TITLE = "MOREPAGE_PAGE_TITLE";

        //navBar
        public const string NAVBAR_BTM_ASSOCIATECHECKLIST = "NAVBAR_BTM_ASSOCIATECHECKLIST";
        public const string NAVBAR_BTM_CONTACTECOLAB = "NAVBAR_BTM_CONTACTECOLAB";
        /// <summary>
        /// Six keys start with NAVBAR_: five NAVBAR_BTM_ keys and NAVBAR_TOP_BACK. A filter on
        /// "NAVBAR_BTM_" returns exactly those five.
        /// </summary>
        public const string NAVBAR_BTM_HOME = "NAVBAR_BTM_HOME";
        public const string NAVBAR_BTM_REPORTS = "NAVBAR_BTM_REPORTS";
        public const string NAVBAR_BTM_TRAINING = "NAVBAR_BTM_TRAINING";
        public const string NAVBAR_TOP_BACK = "NAVBAR_TOP_BACK";
        public const string Need_help_with_question_text = "Need_help_with_question_text";

        //changePassword
        public const string NEW_PASSWORD = "NEW_PASSWORD";

        //global
        public const string NO_BLUETOOTH_DEVICE = "NO_BLUETOOTH_DEVICE";
        public const string No_checklists_available_to_review = "No_checklists_available_to_review";
        public const string NO_NETWORK_AVALABLE_MESSAGE = "NO_NETWORK_AVALABLE_MESSAGE";
        /// <summary>
        /// Contains("PENDING_CHECKLISTS") matches three values: this one, DAILY_PENDING_CHECKLISTS
        /// and PENDING_CHECKLISTS. DAILY_PENDING_CHECKLIST, the singular form, is not among them.
        /// </summary>
        public const string NO_PENDING_CHECKLISTS_TEXT = "NO_PENDING_CHECKLISTS_TEXT";
        public const string NO_PRODUCT_AVAILABLE = "NO_PRODUCT_AVAILABLE";
        public const string NOT_AVAILABLE_TEXT = "NOT_AVAILABLE_TEXT";

        //notification
        public const string NOTIFICATION_ALERT_BTN_VIEW = "NOTIFICATION_ALERT_BTN_VIEW";
        /// <summary>
        /// StartsWith("NOTIFICATION_") matches the five NOTIFICATION_ keys here, but not
        /// NOTIFICATIONS_PAGE_TITLE, which has S where they have an underscore. The bare
        /// NOTIFICATION key further down is a prefix of all six values but does not itself start
        /// with "NOTIFICATION_".
        /// </summary>
        public const string NOTIFICATION_ALERT_HIGH_PRIORITY = "NOTIFICATION_ALERT_HIGH_PRIORITY";
        public const string NOTIFICATION_BTN_DELETE = "NOTIFICATION_BTN_DELETE";
        public const string NOTIFICATION_BTN_OK = "NOTIFICATION_BTN_OK";
        public const string NOTIFICATION_TXT_PRIORITY = "NOTIFICATION_TXT_PRIORITY";
        public const string NOTIFICATIONS_PAGE_TITLE = "NOTIFICATIONS_PAGE_TITLE";
        /// <summary>
        /// This value is a prefix of OFFLINE_ALERT_MESSAGE_PAGE_TITLE on the next line.
        /// StartsWith("OFFLINE_MODE_") matches four keys: the three just below, plus
        /// OFFLINE_MODE_LOGOUT_ALERT near the end.
        /// </summary>
        public const string OFFLINE_ALERT_MESSAGE_PAGE = "OFFLINE_ALERT_MESSAGE_PAGE";
        public const string OFFLINE_ALERT_MESSAGE_PAGE_TITLE = "OFFLINE_ALERT_MESSAGE_PAGE_TITLE";
        public const string OFFLINE_ALERT_MESSAGE_POPUP = "OFFLINE_ALERT_MESSAGE_POPUP";
        public const string OFFLINE_MODE_ENABLE_MESSAGE = "OFFLINE_MODE_ENABLE_MESSAGE";
        public const string OFFLINE_MODE_MESSAGE = "OFFLINE_MODE_MESSAGE";
        public const string OFFLINE_MODE_TITLE = "OFFLINE_MODE_TITLE";

        //global
        public const string ONCE = "ONCE";

        //training
        public const string ONLINETRAINING_PAGE_TITLE = "ONLINETRAINING_PAGE_TITLE";
        public const string ONLINETRAINING_PAGE_TITLE_MG365 = "ONLINETRAINING_PAGE_TITLE_MG365";
        public const string ONLINETRAINING_PAGE_TITLE_QSR = "ONLINETRAINING_PAGE_TITLE_QSR";
        public const string OR_KEYWORD = "OR_KEYWORD";

        //pendingChecklists
        public const string PENDING_CHECKLISTS = "PENDING_CHECKLISTS";

        //global
        public const string POOR_CONNECTIVTY_MESSAGE = "POOR_CONNECTIVTY_MESSAGE";
        public const string POPUP_CANCEL_TITLE = "POPUP_CANCEL_TITLE";
        /// <summary>
        /// POPUP_CANCEL_TITLE and POPUP_MENU_TITLE are distinct from CANCEL,
        /// SETTINGS_CONFIRMPOPUP_CANCEL and CHECKLIST_CLEAR_CANCEL. Each of those cancel values is
        /// its own string.
        /// </summary>
        public const string POPUP_MENU_TITLE = "POPUP_MENU_TITLE";

        //qrcodeScanning
        public const string QR_BOTTOM_DESC_TEXT = "QR_BOTTOM_DESC_TEXT";
        public const string QR_TOP_DESC_TEXT = "QR_TOP_DESC_TEXT";

        //question
        public const string QUESTION_BTN_TAKEPHOTO = "QUESTION_BTN_TAKEPHOTO";
        /// <summary>
        /// QUESTION_BTN_TAKEPHOTO, on the line above, is a prefix of both this key and
        /// QUESTION_BTN_TAKEPHOTO_REQUIRED. All three match StartsWith("QUESTION_BTN_TAKEPHOTO"),
        /// and only equality separates the plain key from the two with suffixes.
        /// </summary>
        public const string QUESTION_BTN_TAKEPHOTO_OPTIONAL = "QUESTION_BTN_TAKEPHOTO_OPTIONAL";
        public const string QUESTION_BTN_TAKEPHOTO_REQUIRED = "QUESTION_BTN_TAKEPHOTO_REQUIRED";
        public const string QUESTION_CHECKBOX_TEXT = "QUESTION_CHECKBOX_TEXT";
        public const string QUESTION_HELP = "QUESTION_HELP";
        /// <summary>
        /// QUESTION_HELP is a prefix of QUESTION_HELP_BTN_OK and QUESTION_HELP_TITLE.
        /// Need_help_with_question_text is a separate mixed-case key that none of these prefixes
        /// match.
        /// </summary>
        public const string QUESTION_HELP_BTN_OK = "QUESTION_HELP_BTN_OK";
        public const string QUESTION_HELP_TITLE = "QUESTION_HELP_TITLE";
        public const string QUESTION_NOT_AVAILABLE_POPUP_MESSAGE = "QUESTION_NOT_AVAILABLE_POPUP_MESSAGE";
        public const string QUESTION_NOT_AVAILABLE_POPUP_TITLE = "QUESTION_NOT_AVAILABLE_POPUP_TITLE";
        /// <summary>
        /// The value is "QUESTION-COMPLETED_TEXT", with a hyphen after QUESTION where the
        /// identifier has an underscore. StartsWith("QUESTION_") is false for it, and
        /// nameof(ResourceKey.QUESTION_COMPLETED_TEXT) yields a string different from the value.
        /// </summary>
        public const string QUESTION_COMPLETED_TEXT = "QUESTION-COMPLETED_TEXT";

        //reconnectPopup
        public const string RECONNECT_ALERT_MESSAGE = "RECONNECT_ALERT_MESSAGE";
        /// <summary>
        /// RECONNECT_ALERT_OK is its own key, separate from the global OK,
        /// CORRECTIVEACTION_ALERT_OK and SUCCESS_ALERT_OK.
        /// </summary>
        public const string RECONNECT_ALERT_OK = "RECONNECT_ALERT_OK";
        public const string RECONNECT_ALERT_TITLE = "RECONNECT_ALERT_TITLE";

        //reports_checklists
        public const string REPORT_CHECKLISTS_BYNAME = "REPORT_CHECKLISTS_BYNAME";
        /// <summary>
        /// REPORT_CHECKLISTS_BYTIME and REPORT_CHECKLISTS_TIME both end in TIME. EndsWith("_TIME")
        /// matches only the latter, because the former has BY directly before TIME.
        /// </summary>
        public const string REPORT_CHECKLISTS_BYTIME = "REPORT_CHECKLISTS_BYTIME";
        public const string REPORT_CHECKLISTS_HEADER = "REPORT_CHECKLISTS_HEADER";
        public const string REPORT_CHECKLISTS_STATUS = "REPORT_CHECKLISTS_STATUS";
        public const string REPORT_CHECKLISTS_TIME = "REPORT_CHECKLISTS_TIME";

        //reports_Performance
        public const string REPORT_QUESTION_COMPLIANCE = "REPORT_QUESTION_COMPLIANCE";
        public const string REPORT_SUBMISSION_COMPLIANCE = "REPORT_SUBMISSION_COMPLIANCE";

        //reports_store
        public const string REPORT_TITLE_SEVENDAY = "REPORT_TITLE_SEVENDAY";
        /// <summary>
        /// Periods in the REPORT_TITLE_ keys are spelled as words, whereas MANAGERHOME_KPI_7DAY and
        /// _30DAY use digits. Sorted ordinally, these five keys fall in the order SEVENDAY,
        /// SIXTYDAY, STOREREPORT, THIRTYDAY, YESTERDAY.
        /// </summary>
        public const string REPORT_TITLE_SIXTYDAY = "REPORT_TITLE_SIXTYDAY";
        public const string REPORT_TITLE_STOREREPORT = "REPORT_TITLE_STOREREPORT";
        public const string REPORT_TITLE_THIRTYDAY = "REPORT_TITLE_THIRTYDAY";
        public const string REPORT_TITLE_YESTERDAY = "REPORT_TITLE_YESTERDAY";
        public const string REPORT_TXT_QUESTION_COMPLIANCE = "REPORT_TXT_QUESTION_COMPLIANCE";
        public const string REPORT_TXT_SUBMISSION_COMPLIANCE = "REPORT_TXT_SUBMISSION_COMPLIANCE";
        public const string REPORTS_LBL_CLICK_FOR_DETAIL = "REPORTS_LBL_CLICK_FOR_DETAIL";
        public const string REPORTS_LBL_OVERALL = "REPORTS_LBL_OVERALL";
        public const string REPORTS_PAGE_NO_CONNECTION = "REPORTS_PAGE_NO_CONNECTION";
        public const string REPORTS_PAGE_NONETWORK = "REPORTS_PAGE_NONETWORK";
        /// <summary>
        /// StartsWith("REPORT_") is false for REPORTS_ values such as this one, because the
        /// character after REPORT is S. REPORTS_PAGE_NONETWORK above and TRAININGPAGE_NONETWORK
        /// further down both match EndsWith("NONETWORK").
        /// </summary>
        public const string REPORTS_PAGE_TITLE = "REPORTS_PAGE_TITLE";
        public const string REPORTS_TITLE = "REPORTS_TITLE";
        public const string REPORTS_TXT_REPORTS = "REPORTS_TXT_REPORTS";

        //global
        public const string RESOURCE_UNVAILABLE_MESSAGE = "RESOURCE_UNVAILABLE_MESSAGE";
        public const string Retake_temperature = "Retake_temperature";
        public const string Review_Completed_Text = "Review_Completed_Text";

        //pairPage
        public const string SCAN_QR_CODE = "SCAN_QR_CODE";

        //Temperature
        public const string SCANNING_FOR_BLUETOOTH = "SCANNING_FOR_BLUETOOTH";
        public const string SELECT_EQUIPMENT_FOR_TEMP = "SELECT_EQUIPMENT_FOR_TEMP";

        //serviceRequest
        public const string SERVICE_REQUEST_LBL_ADDRESS = "SERVICE_REQUEST_LBL_ADDRESS";
        /// <summary>
        /// Eighteen keys start with SERVICE_REQUEST_LBL_, from ADDRESS on the line above through
        /// ZIP. SERVICE_UNAVAILABLE_MESSAGE starts with SERVICE_ but not SERVICE_REQUEST_, and
        /// SERVICELOCATION_NULL_ERROR has no underscore after SERVICE.
        /// </summary>
        public const string SERVICE_REQUEST_LBL_ALT_PHONE_NUMBER = "SERVICE_REQUEST_LBL_ALT_PHONE_NUMBER";
        public const string SERVICE_REQUEST_LBL_CAN_WAIT = "SERVICE_REQUEST_LBL_CAN_WAIT";
        public const string SERVICE_REQUEST_LBL_CITY = "SERVICE_REQUEST_LBL_CITY";
        public const string SERVICE_REQUEST_LBL_FIRST_NAME = "SERVICE_REQUEST_LBL_FIRST_NAME";
        public const string SERVICE_REQUEST_LBL_LAST_NAME = "SERVICE_REQUEST_LBL_LAST_NAME";
        public const string SERVICE_REQUEST_LBL_NO = "SERVICE_REQUEST_LBL_NO";
        /// <summary>
        /// SERVICE_REQUEST_LBL_PHONE_NUMBER and SERVICE_REQUEST_LBL_ALT_PHONE_NUMBER both match
        /// EndsWith("PHONE_NUMBER"). Only equality separates the main number from the alternate
        /// one.
        /// </summary>
        public const string SERVICE_REQUEST_LBL_PHONE_NUMBER = "SERVICE_REQUEST_LBL_PHONE_NUMBER";
        public const string SERVICE_REQUEST_LBL_PURPOSE = "SERVICE_REQUEST_LBL_PURPOSE";
        public const string SERVICE_REQUEST_LBL_REQUEST_NATURE = "SERVICE_REQUEST_LBL_REQUEST_NATURE";
        public const string SERVICE_REQUEST_LBL_STATE = "SERVICE_REQUEST_LBL_STATE";
        public const string SERVICE_REQUEST_LBL_STORE_DEPARTMENT = "SERVICE_REQUEST_LBL_STORE_DEPARTMENT";
        public const string SERVICE_REQUEST_LBL_STORE_NAME = "SERVICE_REQUEST_LBL_STORE_NAME";
        public const string SERVICE_REQUEST_LBL_STORE_NUMBER = "SERVICE_REQUEST_LBL_STORE_NUMBER";
        public const string SERVICE_REQUEST_LBL_SUBMIT = "SERVICE_REQUEST_LBL_SUBMIT";
        public const string SERVICE_REQUEST_LBL_TITLE = "SERVICE_REQUEST_LBL_TITLE";
        public const string SERVICE_REQUEST_LBL_YES = "SERVICE_REQUEST_LBL_YES";
        public const string SERVICE_REQUEST_LBL_ZIP = "SERVICE_REQUEST_LBL_ZIP";

        //global
        public const string SERVICE_UNAVAILABLE_MESSAGE = "SERVICE_UNAVAILABLE_MESSAGE";

        //services
        public const string SET_TIMEZONE_ERROR = "SET_TIMEZONE_ERROR";

        //settings
        public const string SETTINGS_BLUETOOTH_DEVICE_SECTION = "SETTINGS_BLUETOOTH_DEVICE_SECTION";
        public const string SETTINGS_CELSIUS = "SETTINGS_CELSIUS";
        public const string SETTINGS_CONFIRMPOPUP_CANCEL = "SETTINGS_CONFIRMPOPUP_CANCEL";
        /// <summary>
        /// Contains("CONFIRMPOPUP_MESSAGE") matches four values: SETTINGS_CONFIRMPOPUP_MESSAGE,
        /// SYNC_CONFIRMPOPUP_MESSAGE, SYNCCHECKLISTS_CONFIRMPOPUP_MESSAGE and
        /// CHECKLIST_CLEAR_CONFIRMPOPUP_MESSAGE. The five SETTINGS_CONFIRMPOPUP_ keys are separate
        /// from the global OK and CANCEL.
        /// </summary>
        public const string SETTINGS_CONFIRMPOPUP_CONFIRM = "SETTINGS_CONFIRMPOPUP_CONFIRM";
        public const string SETTINGS_CONFIRMPOPUP_MESSAGE = "SETTINGS_CONFIRMPOPUP_MESSAGE";
        public const string SETTINGS_CONFIRMPOPUP_OK = "SETTINGS_CONFIRMPOPUP_OK";
        public const string SETTINGS_CONFIRMPOPUP_TITLE = "SETTINGS_CONFIRMPOPUP_TITLE";
        public const string SETTINGS_CORPORATE_DEFAULT = "SETTINGS_CORPORATE_DEFAULT";
        public const string SETTINGS_FAHRENHEIT = "SETTINGS_FAHRENHEIT";
        public const string SETTINGS_LANGUAGE_SELECTION_TITLE = "SETTINGS_LANGUAGE_SELECTION_TITLE";
        /// <summary>
        /// SETTINGS_ONLINE_MODE on the next line is a prefix of the four keys after it, so
        /// StartsWith("SETTINGS_ONLINE_MODE") matches five values. This key, SETTINGS_OFFLINE_MODE,
        /// matches none of them.
        /// </summary>
        public const string SETTINGS_OFFLINE_MODE = "SETTINGS_OFFLINE_MODE";
        public const string SETTINGS_ONLINE_MODE = "SETTINGS_ONLINE_MODE";
        public const string SETTINGS_ONLINE_MODE_CURRENTLY_OFFLINE = "SETTINGS_ONLINE_MODE_CURRENTLY_OFFLINE";
        public const string SETTINGS_ONLINE_MODE_CURRENTLY_ONLINE = "SETTINGS_ONLINE_MODE_CURRENTLY_ONLINE";
        public const string SETTINGS_ONLINE_MODE_OFF = "SETTINGS_ONLINE_MODE_OFF";
        public const string SETTINGS_ONLINE_MODE_ON = "SETTINGS_ONLINE_MODE_ON";
        public const string SETTINGS_PAGE_TITLE = "SETTINGS_PAGE_TITLE";
        public const string SETTINGS_RESET_BYOD_SETTINGS = "SETTINGS_RESET_BYOD_SETTINGS";
        public const string SETTINGS_SELECT_BLUETOOTH_DEVICE = "SETTINGS_SELECT_BLUETOOTH_DEVICE";
        public const string SETTINGS_SELECT_TEMPERATURE_SCALE = "SETTINGS_SELECT_TEMPERATURE_SCALE";

        //global
        public const string SETUP_REQUIRED_ALERT = "SETUP_REQUIRED_ALERT";
        public const string SETUP_REQUIRED_TITLE = "SETUP_REQUIRED_TITLE";

        //signOff
        public const string SIGNOFF_COMMENTS = "SIGNOFF_COMMENTS";
        public const string SIGNOFF_COMPLETEDBY = "SIGNOFF_COMPLETEDBY";
        public const string SIGNOFF_FAILED_MSG = "SIGNOFF_FAILED_MSG";
        public const string SIGNOFF_REVIEWED = "SIGNOFF_REVIEWED";
        /// <summary>
        /// SIGNOFF_REVIEWED is a prefix of this key. SIGNOFF_ReviewedBy_Text matches neither of
        /// them under ordinal comparison because of its lower-case letters. Even when case is
        /// ignored, it still differs from SIGNOFF_REVIEWEDBY by the trailing _Text.
        /// </summary>
        public const string SIGNOFF_REVIEWEDBY = "SIGNOFF_REVIEWEDBY";
        public const string SIGNOFF_ReviewedBy_Text = "SIGNOFF_ReviewedBy_Text";
        public const string SIGNOFF_STATUS = "SIGNOFF_STATUS";
        /// <summary>
        /// SIGNOFF_SubmittedAt_Text and SIGNOFF_SubmittedBy_Text differ only in At versus By. A
        /// typo in those two letters selects the other key rather than producing an unknown one.
        /// </summary>
        public const string SIGNOFF_SubmittedAt_Text = "SIGNOFF_SubmittedAt_Text";
        public const string SIGNOFF_SubmittedBy_Text = "SIGNOFF_SubmittedBy_Text";
        public const string SIGNOFF_SUCCESS_MSG = "SIGNOFF_SUCCESS_MSG";
        public const string SIGNOFF_TIME = "SIGNOFF_TIME";
        public const string SIGNOFF_TITLE = "SIGNOFF_TITLE";
        public const string SIGNOFF_TODAY_HEADER = "SIGNOFF_TODAY_HEADER";
        /// <summary>
        /// SIGNOFF_TODAY_HEADER and this key are separate from YESTERDAY_PAGE_TITLE and
        /// REPORT_TITLE_YESTERDAY, although all of them contain YESTERDAY.
        /// </summary>
        public const string SIGNOFF_YESTERDAY_HEADER = "SIGNOFF_YESTERDAY_HEADER";

        //sparkCompletion
        public const string SPARK_COMPLETION = "SPARK_COMPLETION";
        public const string SPARK_LANGUAGE_SELECTION_TEXT = "SPARK_LANGUAGE_SELECTION_TEXT";
        public const string SPARK_LANGUAGE_SELECTION_TITLE = "SPARK_LANGUAGE_SELECTION_TITLE";
        public const string SPARKS_LANGUAGE_CHANGED_MESSAGE = "SPARKS_LANGUAGE_CHANGED_MESSAGE";

        //editStore
        public const string START_END_TIME_TITLE = "START_END_TIME_TITLE";
        public const string STORE_ASSIGNMENT_PAGE_TITLE = "STORE_ASSIGNMENT_PAGE_TITLE";
        public const string STORE_DASHBOARD_PAGE_TITLE = "STORE_DASHBOARD_PAGE_TITLE";
        public const string STORE_REPORTS_LABEL = "STORE_REPORTS_LABEL";
        /// <summary>
        /// Twelve keys start with STORE_SELECTION_, from this one through
        /// STORE_SELECTION_USER_INPUT. STORE_SELECTION_STORE_NUMBER and
        /// SERVICE_REQUEST_LBL_STORE_NUMBER share only their STORE_NUMBER ending.
        /// </summary>
        public const string STORE_SELECTION_ALERT = "STORE_SELECTION_ALERT";
        public const string STORE_SELECTION_INSTRUCTIONS_LOCATION = "STORE_SELECTION_INSTRUCTIONS_LOCATION";
        public const string STORE_SELECTION_INSTRUCTIONS_NO_LOCATION = "STORE_SELECTION_INSTRUCTIONS_NO_LOCATION";
        public const string STORE_SELECTION_INVALID_LOCATION_SEARCH = "STORE_SELECTION_INVALID_LOCATION_SEARCH";
        public const string STORE_SELECTION_LOADING = "STORE_SELECTION_LOADING";
        public const string STORE_SELECTION_LOGOUT = "STORE_SELECTION_LOGOUT";
        public const string STORE_SELECTION_NEARBY = "STORE_SELECTION_NEARBY";
        public const string STORE_SELECTION_NO_LOCATION = "STORE_SELECTION_NO_LOCATION";
        public const string STORE_SELECTION_PAGE_TITLE = "STORE_SELECTION_PAGE_TITLE";
        public const string STORE_SELECTION_STORE_NUMBER = "STORE_SELECTION_STORE_NUMBER";
        public const string STORE_SELECTION_USER_ADDRESS = "STORE_SELECTION_USER_ADDRESS";
        public const string STORE_SELECTION_USER_INPUT = "STORE_SELECTION_USER_INPUT";

        //successAlert
        public const string SUCCESS_ALERT_GREET = "SUCCESS_ALERT_GREET";
        /// <summary>
        /// This value is a prefix of SUCCESS_ALERT_MESSAGE_FOR_MSO on the next line, so
        /// StartsWith("SUCCESS_ALERT_MESSAGE") returns both of them.
        /// </summary>
        public const string SUCCESS_ALERT_MESSAGE = "SUCCESS_ALERT_MESSAGE";
        public const string SUCCESS_ALERT_MESSAGE_FOR_MSO = "SUCCESS_ALERT_MESSAGE_FOR_MSO";
        public const string SUCCESS_ALERT_OK = "SUCCESS_ALERT_OK";
        public const string SUCCESS_ALERT_SUCCESS = "SUCCESS_ALERT_SUCCESS";
        /// <summary>
        /// The value mixes cases within one key and ends in upper-case TEXT. It must be reproduced
        /// exactly; for example, "Switch_Device_Setting_Button_Text" is a different string.
        /// </summary>
        public const string Switch_Device_Setting_Button_TEXT = "Switch_Device_Setting_Button_TEXT";

        //settings
        public const string SYNC_CONFIRMPOPUP_MESSAGE = "SYNC_CONFIRMPOPUP_MESSAGE";
        /// <summary>
        /// StartsWith("SYNC_") matches SYNC_CONFIRMPOPUP_MESSAGE and this key. It does not match
        /// SYNCDATA_TXT or SYNCCHECKLISTS_CONFIRMPOPUP_MESSAGE, which have no underscore after
        /// SYNC.
        /// </summary>
        public const string SYNC_RESET_TEXT = "SYNC_RESET_TEXT";

        //global
        public const string SYNCDATA_TXT = "SYNCDATA_TXT";
        public const string TEMP_CELCIUS = "TEMP_CELCIUS";
        public const string TEMP_FAHRENHEIT = "TEMP_FAHRENHEIT";
        public const string TEMPERATURE_BTN_MANUAL_REENTER = "TEMPERATURE_BTN_MANUAL_REENTER";
        public const string TEMPERATURE_BTN_PAIRDEVICE = "TEMPERATURE_BTN_PAIRDEVICE";
        /// <summary>
        /// TEMPERATURE_BTN_REENTER and TEMPERATURE_BTN_MANUAL_REENTER both match
        /// EndsWith("_REENTER"). REENTER_NEWPW, near the end, starts with REENTER and matches
        /// neither test.
        /// </summary>
        public const string TEMPERATURE_BTN_REENTER = "TEMPERATURE_BTN_REENTER";
        public const string TEMPERATURE_BTN_RESCAN = "TEMPERATURE_BTN_RESCAN";
        public const string TEMPERATURE_BTN_SAVETEMPERATURE = "TEMPERATURE_BTN_SAVETEMPERATURE";
        public const string TEMPERATURE_LEGEND_INCOMPLIANCE = "TEMPERATURE_LEGEND_INCOMPLIANCE";
        /// <summary>
        /// Contains("INCOMPLIANCE") matches TEMPERATURE_LEGEND_INCOMPLIANCE and
        /// CHECKLIST_SUMMARY_NOOFINCOMPLIANCE only, because the OUTOF keys have F, not IN, directly
        /// before COMPLIANCE.
        /// </summary>
        public const string TEMPERATURE_LEGEND_OUTOFCOMPLIANCE = "TEMPERATURE_LEGEND_OUTOFCOMPLIANCE";
        public const string TEMPERATURE_LEGEND_PREFERREDRANGE = "TEMPERATURE_LEGEND_PREFERREDRANGE";
        public const string TEMPERATURE_OPTION_BTN_OK = "TEMPERATURE_OPTION_BTN_OK";
        public const string TEMPERATURE_OPTION_SELECTFOODITEM = "TEMPERATURE_OPTION_SELECTFOODITEM";
        public const string TEMPERATURE_PAGE_TITLE = "TEMPERATURE_PAGE_TITLE";
        /// <summary>
        /// Temperature_submit does not start with "TEMPERATURE_" under ordinal comparison. A filter
        /// on that prefix skips it while catching the upper-case TEMPERATURE_ keys around it.
        /// </summary>
        public const string Temperature_submit = "Temperature_submit";
        public const string TEMPERATURE_TXT_FOODITEM = "TEMPERATURE_TXT_FOODITEM";
        public const string TEMPERATURE_TXT_PORTION = "TEMPERATURE_TXT_PORTION";
        public const string TEMPERATURE_TXT_TEMPERATURE = "TEMPERATURE_TXT_TEMPERATURE";
        public const string TESTO = "TESTO";
        /// <summary>
        /// StartsWith("TIMEZONE_") matches this key and the three TIMEZONE_MISMATCH_ keys.
        /// TIME_ZONE further down splits the word with an underscore and matches none of them.
        /// </summary>
        public const string TIMEZONE_SELECTION_INSTRUCTIONS = "TIMEZONE_SELECTION_INSTRUCTIONS";
        public const string TMD = "TMD";
        public const string TMD_VNEXT = "TMD_VNEXT";
        public const string TRAINING_ERROR_MODAL_ALERT_TITLE = "TRAINING_ERROR_MODAL_ALERT_TITLE";
        /// <summary>
        /// Eleven keys start with TRAINING_. TRAINING_TXT_TITLE is a prefix of the three
        /// TRAINING_TXT_TITLE_ keys that follow it, so StartsWith("TRAINING_TXT_TITLE") returns
        /// four values.
        /// </summary>
        public const string TRAINING_ERROR_MODAL_OK = "TRAINING_ERROR_MODAL_OK";
        public const string TRAINING_OPEN_ERROR_MESSAGE = "TRAINING_OPEN_ERROR_MESSAGE";
        public const string TRAINING_PAGE_TITLE = "TRAINING_PAGE_TITLE";
        public const string TRAINING_TXT_CONTENT = "TRAINING_TXT_CONTENT";
        public const string TRAINING_TXT_HELPLINK = "TRAINING_TXT_HELPLINK";
        public const string TRAINING_TXT_TITLE = "TRAINING_TXT_TITLE";
        public const string TRAINING_TXT_TITLE_MG365 = "TRAINING_TXT_TITLE_MG365";
        public const string TRAINING_TXT_TITLE_QSR = "TRAINING_TXT_TITLE_QSR";
        public const string TRAINING_TXT_TITLE_SPARK = "TRAINING_TXT_TITLE_SPARK";
        public const string TRAINING_TXT_TRAINING = "TRAINING_TXT_TRAINING";
        /// <summary>
        /// The TRAININGPAGE_ keys have no underscore after TRAINING, so StartsWith("TRAINING_")
        /// skips both of them. TRAINING_PAGE_TITLE differs from them by that one underscore.
        /// </summary>
        public const string TRAININGPAGE_CONNECTTOINTERNET = "TRAININGPAGE_CONNECTTOINTERNET";
        public const string TRAININGPAGE_NONETWORK = "TRAININGPAGE_NONETWORK";
        public const string TRANSLATIONS_NOT_DOWNLOADED = "TRANSLATIONS_NOT_DOWNLOADED";
        public const string UNABLE_UPDATE_USER_IN_OKTA = "UNABLE_UPDATE_USER_IN_OKTA";
        public const string USE_DEVICE_SCANNER_FOR_QR_QUESTION_TEXT = "USE_DEVICE_SCANNER_FOR_QR_QUESTION_TEXT";


        //Manage Users
        public const string USER_ADD_USER = "USER_ADD_USER";
        public const string USER_ALREADY_EXISTS = "USER_ALREADY_EXISTS";
        public const string USER_ASSOCIATE = "USER_ASSOCIATE";
        public const string USER_BANNER_INCOMPLETE = "USER_BANNER_INCOMPLETE";
        public const string USER_BTN_ADDNEW = "USER_BTN_ADDNEW";
        public const string USER_CONFIRM_PASSWORD = "USER_CONFIRM_PASSWORD";
        public const string USER_CONTAINS_RESTRICTED_DOMAIN_MSG = "USER_CONTAINS_RESTRICTED_DOMAIN_MSG";
        public const string USER_EMAIL = "USER_EMAIL";
        public const string USER_EMAIL_ERROR_MSG = "USER_EMAIL_ERROR_MSG";
        public const string USER_FIRSTNAME = "USER_FIRSTNAME";
        public const string USER_LASTNAME = "USER_LASTNAME";
        public const string USER_MANAGER = "USER_MANAGER";
        public const string USER_MODIFY = "USER_MODIFY";
        public const string USER_MODIFY_USER = "USER_MODIFY_USER";
        /// <summary>
        /// StartsWith("USER_PASSWORD") matches five values: this one, USER_PASSWORD_NEXT_TEXT, both
        /// USER_PASSWORD_SUBHEADER_TEXT keys and USER_PASSWORD_ALREADYEXIST. USER_SET_PASSWORD,
        /// USER_RESET_PASSWORD and USER_CONFIRM_PASSWORD end in PASSWORD instead.
        /// </summary>
        public const string USER_PASSWORD = "USER_PASSWORD";
        public const string USER_PASSWORD_NEXT_TEXT = "USER_PASSWORD_NEXT_TEXT";
        public const string USER_PASSWORD_SUBHEADER_TEXT1 = "USER_PASSWORD_SUBHEADER_TEXT1";
        /// <summary>
        /// Only the final digit separates this key from USER_PASSWORD_SUBHEADER_TEXT1.
        /// "USER_PASSWORD_SUBHEADER_TEXT" + 1 and + 2 reproduce the two values, and no member ends
        /// in TEXT0 or TEXT3.
        /// </summary>
        public const string USER_PASSWORD_SUBHEADER_TEXT2 = "USER_PASSWORD_SUBHEADER_TEXT2";
        public const string USER_RESET_PASSWORD = "USER_RESET_PASSWORD";
        /// <summary>
        /// USER_RESETPASSWORD_ERROR_MSG joins RESET and PASSWORD without an underscore, so it does
        /// not start with "USER_RESET_PASSWORD".
        /// </summary>
        public const string USER_RESETPASSWORD_ERROR_MSG = "USER_RESETPASSWORD_ERROR_MSG";
        public const string USER_ROLE = "USER_ROLE";
        public const string USER_SEARCH = "USER_SEARCH";
        public const string USER_SET_PASSWORD = "USER_SET_PASSWORD";
        /// <summary>
        /// USER_ROLE is a prefix of USER_ROLE_ALERT, and appending "_ALERT" to USER_ROLE reproduces
        /// this value exactly. Both are still separate literals.
        /// </summary>
        public const string USER_ROLE_ALERT = "USER_ROLE_ALERT";
        public const string USER_SHOW_PASSWORD = "USER_SHOW_PASSWORD";
        public const string USER_STAGED = "USER_STAGED";
        public const string USER_STATUS_INACTIVE = "USER_STATUS_INACTIVE";
        /// <summary>
        /// Contains("INCOMPLETE") matches three values: USER_BANNER_INCOMPLETE,
        /// USER_STATUS_INCOMPLETE and HACCP_REPORT_INCOMPLETE.
        /// </summary>
        public const string USER_STATUS_INCOMPLETE = "USER_STATUS_INCOMPLETE";
        public const string USER_STORE = "USER_STORE";
        public const string USER_SUBMISSION_FAILED = "USER_SUBMISSION_FAILED";
        public const string USER_PASSWORD_ALREADYEXIST = "USER_PASSWORD_ALREADYEXIST";
        public const string USER_SUBMISSION_SUCCESS = "USER_SUBMISSION_SUCCESS";
        public const string USER_UPDATE_SUCCESS = "USER_UPDATE_SUCCESS";
        public const string USER_USERID = "USER_USERID";
        /// <summary>
        /// USER_USERID is a prefix of USER_USERID_ERROR_MSG and USER_USERID_PLACEHOLDER.
        /// USERID_EMAIL_VALIDATION and USERID_EMAIL_MUST_BE start with USERID, not USER_, so
        /// StartsWith("USER_") skips them.
        /// </summary>
        public const string USER_USERID_ERROR_MSG = "USER_USERID_ERROR_MSG";
        public const string USER_USERID_PLACEHOLDER = "USER_USERID_PLACEHOLDER";
        /// <summary>
        /// Of the six keys from here through USERID_EMAIL_MUST_BE, EndsWith("_EMAIL_VALIDATION")
        /// matches four: LOWERCASES_, NOSPACE_, USERID_ and NOSYMBOL_. EMAILADDRESS_VALIDATION has
        /// no _EMAIL_ segment, and USERID_EMAIL_MUST_BE ends differently.
        /// </summary>
        public const string LOWERCASES_EMAIL_VALIDATION = "LOWERCASES_EMAIL_VALIDATION";
        public const string EMAILADDRESS_VALIDATION = "EMAILADDRESS_VALIDATION";
        public const string NOSPACE_EMAIL_VALIDATION = "NOSPACE_EMAIL_VALIDATION";
        public const string USERID_EMAIL_VALIDATION = "USERID_EMAIL_VALIDATION";
        public const string NOSYMBOL_EMAIL_VALIDATION = "NOSYMBOL_EMAIL_VALIDATION";
        public const string USERID_EMAIL_MUST_BE = "USERID_EMAIL_MUST_BE";


        //version
        public const string VERSION_NUMBER = "VERSION_NUMBER";
        public const string WARNING_MESSAGE_ON_UPCOMING = "WARNING_MESSAGE_ON_UPCOMING";

        //yesterdayPage
        public const string YESTERDAY_PAGE_TITLE = "YESTERDAY_PAGE_TITLE";
        /// <summary>
        /// YESTERDAY_PAGE_TITLE and this key share the YESTERDAY_ prefix. REPORT_TITLE_YESTERDAY
        /// and SIGNOFF_YESTERDAY_HEADER contain the word but do not start with it.
        /// </summary>
        public const string YESTERDAY_REPORT_UNAVAILABLE = "YESTERDAY_REPORT_UNAVAILABLE";

        //global
        public const string OOPS_SOMETHING_WENT_WRONG = "OOPS_SOMETHING_WENT_WRONG";
        public const string CHECKLIST_INIT_ERROR = "CHECKLIST_INIT_ERROR";
        /// <summary>
        /// This key, Not_this_Device_text, Click_here_text and Scanning_text end in lower-case
        /// _text. Other keys end in _Text or _TEXT, so EndsWith("_text") under ordinal comparison
        /// finds only the lower-case endings, such as these four and Connecting_text.
        /// </summary>
        public const string Connected_successfully_text = "Connected_successfully_text";
        public const string Not_this_Device_text = "Not_this_Device_text";
        public const string Click_here_text = "Click_here_text";
        public const string Scanning_text = "Scanning_text";

        public const string THERMOWORKS_BLUE = "THERMOWORKS_BLUE";

        //termsOfUsePage
        public const string Terms_Of_Use_Decline = "Terms_Of_Use_Decline";
        public const string Terms_Of_Use_Title= "Terms_Of_Use_Title";
        /// <summary>
        /// Four keys begin with Terms_Of_Use_ in mixed case. StartsWith("TERMS_OF_USE_") under the
        /// default ordinal comparison matches none of them.
        /// </summary>
        public const string Terms_Of_Use_Accept= "Terms_Of_Use_Accept";
        public const string Terms_Of_Use_message = "Terms_Of_Use_message";

        //sync
        public const string SERVICELOCATION_NULL_ERROR = "SERVICELOCATION_NULL_ERROR";

        //clocking
        public const string CLOCKSTATUS_MESSAGE = "CLOCKSTATUS_MESSAGE";

        /// <summary>
        /// Here the value is not the identifier: it is "Transmitter Name", with a space.
        /// nameof(ResourceKey.TransmitterName) gives "TransmitterName", which does not equal this
        /// value.
        /// </summary>
        public const string TransmitterName = "Transmitter Name";
        /// <summary>
        /// Like TransmitterName, the value contains a space, "Transmitter Id", and so differs from
        /// the identifier spelled without one.
        /// </summary>
        public const string TransmitterId = "Transmitter Id";
        /// <summary>
        /// AlertMessage keeps its mixed case and is unrelated to the global ALERT key.
        /// "ALERTMESSAGE" would be a different string.
        /// </summary>
        public const string AlertMessage = "AlertMessage";

        //Checklist Item Clear resource keys
        public const string CHECKLIST_CLEAR_CONFIRMPOPUP_TITLE = "CHECKLIST_CLEAR_CONFIRMPOPUP_TITLE";
        public const string CHECKLIST_CLEAR_CONFIRMPOPUP_MESSAGE = "CHECKLIST_CLEAR_CONFIRMPOPUP_MESSAGE";
        public const string CHECKLIST_CLEAR_CONFIRMPOPUP_NO = "CHECKLIST_CLEAR_CONFIRMPOPUP_NO";
        public const string CHECKLIST_CLEAR_CONFIRMPOPUP_YES = "CHECKLIST_CLEAR_CONFIRMPOPUP_YES";
        public const string CHECKLIST_CLEAR_BANNER_TEXT = "CHECKLIST_CLEAR_BANNER_TEXT";
        public const string CHECKLIST_CLEAR_SELECT_ALL = "CHECKLIST_CLEAR_SELECT_ALL";
        /// <summary>
        /// CHECKLIST_CLEAR_SELECT_ALL and CHECKLIST_CLEAR_DESELECT_ALL both match
        /// EndsWith("SELECT_ALL"), so only equality tells select from deselect. Four
        /// CHECKLIST_CLEAR_CONFIRMPOPUP_ keys sit above them, eight CHECKLIST_CLEAR_ keys in all.
        /// </summary>
        public const string CHECKLIST_CLEAR_DESELECT_ALL = "CHECKLIST_CLEAR_DESELECT_ALL";
        public const string CHECKLIST_CLEAR_CANCEL = "CHECKLIST_CLEAR_CANCEL";

        //New Temperature 
        public const string REMOTE_TEMPERATURE_MONITORING = "REMOTE_TEMPERATURE_MONITORING";
        public const string NOTIFICATION = "NOTIFICATION";
        public const string NEW_MESSAGE = "NEW_MESSAGE";
        public const string EMERSON = "EMERSON";
        /// <summary>
        /// COMPLIANT, on the next line, is a suffix of both NON_COMPLIANT and NOT_COMPLIANT, so
        /// EndsWith("COMPLIANT") matches all three. NON_COMPLIANT and NOT_COMPLIANT differ in one
        /// letter and are separate keys.
        /// </summary>
        public const string NON_COMPLIANT = "NON_COMPLIANT";
        public const string COMPLIANT = "COMPLIANT";
        public const string NOT_COMPLIANT = "NOT_COMPLIANT";

        //Oil Monitoring
        public const string CHECKLIST_BTN_TEST_OIL = "CHECKLIST_BTN_TEST_OIL";
        public const string TOTAL_POLAR_MATERIALS = "TOTAL_POLAR_MATERIALS";
        /// <summary>
        /// This value ends with TOTAL_POLAR_MATERIALS, the key on the line above.
        /// EndsWith("TOTAL_POLAR_MATERIALS") therefore matches both, and only equality separates
        /// them.
        /// </summary>
        public const string ENTER_TOTAL_POLAR_MATERIALS = "ENTER_TOTAL_POLAR_MATERIALS";
        public const string OIL_MONITORING_PAGE_TITLE = "OIL_MONITORING_PAGE_TITLE";
        public const string NOT_SUPPORTED_BY_DEVICE = "NOT_SUPPORTED_BY_DEVICE";

        //Reports
        public const string DOWNLOAD_CHECKLIST_REPORT_NAME = "DOWNLOAD_CHECKLIST_REPORT_NAME";
        /// <summary>
        /// Fifteen keys start with DOWNLOAD_CHECKLIST_REPORT_. DOWNLOAD_REPORT_DATE_RANGE and
        /// DOWNLOAD_REPORT_STATUS_TEXT lack the CHECKLIST_ segment and match only the shorter
        /// prefix DOWNLOAD_. Here, DOWNLOAD_TEXT and DOWNLOADING_TEXT differ by ING.
        /// </summary>
        public const string DOWNLOAD_CHECKLIST_REPORT_DOWNLOAD_TEXT = "DOWNLOAD_CHECKLIST_REPORT_DOWNLOAD_TEXT";
        public const string DOWNLOAD_CHECKLIST_REPORT_DOWNLOADING_TEXT = "DOWNLOAD_CHECKLIST_REPORT_DOWNLOADING_TEXT";
        public const string REPORT_PARAMAETER_SEARCH_PLACE_HOLDER = "REPORT_PARAMAETER_SEARCH_PLACE_HOLDER";
        /// <summary>
        /// StartsWith("REPORT_PARAMETER_") matches three keys: REPORT_PARAMETER_AREA_TITLE,
        /// REPORT_PARAMETER_CHECKLIST_TITLE and REPORT_PARAMETER_SELECT further down.
        /// </summary>
        public const string REPORT_PARAMETER_AREA_TITLE = "REPORT_PARAMETER_AREA_TITLE";
        public const string REPORT_PARAMETER_CHECKLIST_TITLE = "REPORT_PARAMETER_CHECKLIST_TITLE";
        public const string REPORT_FROM_DATE = "REPORT_FROM_DATE";
        public const string REPORT_TO_DATE = "REPORT_TO_DATE";
        public const string DOWNLOAD_CHECKLIST_REPORT_AREA_TEXT = "DOWNLOAD_CHECKLIST_REPORT_AREA_TEXT";
        public const string DOWNLOAD_REPORT_DATE_RANGE = "DOWNLOAD_REPORT_DATE_RANGE";
        public const string REPORT_NO_AREAS_SELECTED = "REPORT_NO_AREAS_SELECTED";
        public const string REPORT_NO_CHECKLISTS_SELECTED = "REPORT_NO_CHECKLISTS_SELECTED";
        public const string DOWNLOAD_CHECKLIST_REPORT_CHECKLISTS_TEXT = "DOWNLOAD_CHECKLIST_REPORT_CHECKLISTS_TEXT";
        public const string DOWNLOAD_REPORT_STATUS_TEXT = "DOWNLOAD_REPORT_STATUS_TEXT";
        public const string DOWNLOAD_CHECKLIST_REPORT_COMPLETED_TEXT = "DOWNLOAD_CHECKLIST_REPORT_COMPLETED_TEXT";
        /// <summary>
        /// EndsWith("COMPLETED_TEXT") matches all three of these keys, since NOT_ and PARTIALLY_
        /// come before the shared ending. Only equality separates completed, not completed and
        /// partially completed.
        /// </summary>
        public const string DOWNLOAD_CHECKLIST_REPORT_NOT_COMPLETED_TEXT = "DOWNLOAD_CHECKLIST_REPORT_NOT_COMPLETED_TEXT";
        public const string DOWNLOAD_CHECKLIST_REPORT_PARTIALLY_COMPLETED_TEXT= "DOWNLOAD_CHECKLIST_REPORT_PARTIALLY_COMPLETED_TEXT";
        public const string DOWNLOAD_CHECKLIST_REPORT_ISREQUIRED_TEXT = "DOWNLOAD_CHECKLIST_REPORT_ISREQUIRED_TEXT";
        public const string DOWNLOAD_CHECKLIST_REPORT_YES_TEXT = "DOWNLOAD_CHECKLIST_REPORT_YES_TEXT";
        public const string DOWNLOAD_CHECKLIST_REPORT_NO_TEXT = "DOWNLOAD_CHECKLIST_REPORT_NO_TEXT";
        public const string DOWNLOAD_CHECKLIST_REPORT_FORMAT_TEXT = "DOWNLOAD_CHECKLIST_REPORT_FORMAT_TEXT";
        public const string DOWNLOAD_CHECKLIST_REPORT_PDF_TEXT = "DOWNLOAD_CHECKLIST_REPORT_PDF_TEXT";
        public const string DOWNLOAD_CHECKLIST_REPORT_CSV_TEXT = "DOWNLOAD_CHECKLIST_REPORT_CSV_TEXT";
        public const string DOWNLOAD_CHECKLIST_REPORT_CLEAR_TEXT = "DOWNLOAD_CHECKLIST_REPORT_CLEAR_TEXT";
        public const string REPORT_PARAMETER_SELECT = "REPORT_PARAMETER_SELECT";
        public const string REPORT_DOWNLOAD_SUCCESSFUL_MESSAGE="REPORT_DOWNLOAD_SUCCESSFUL_MESSAGE";
        /// <summary>
        /// StartsWith("REPORT_DOWNLOAD_") matches this key and REPORT_DOWNLOAD_SUCCESSFUL_MESSAGE.
        /// The DOWNLOAD_-prefixed keys above put the words in the other order and match neither.
        /// </summary>
        public const string REPORT_DOWNLOAD_FAILED_MESSAGE="REPORT_DOWNLOAD_FAILED_MESSAGE";


        /// <summary>
        /// COMPLETED is a suffix of NOT_COMPLETED and PARTIALLY_COMPLETED, so EndsWith("COMPLETED")
        /// matches all three, and CHECKLIST_TXT_COMPLETED as well. The DOWNLOAD_CHECKLIST_REPORT_
        /// completion keys end in _TEXT and do not match.
        /// </summary>
        public const string COMPLETED = "COMPLETED";
        public const string NOT_COMPLETED = "NOT_COMPLETED";
        public const string PARTIALLY_COMPLETED = "PARTIALLY_COMPLETED";
        public const string REPORTS_ARE_AVAIALABLE_ONLY_IN_ENGLISH = "REPORTS_ARE_AVAIALABLE_ONLY_IN_ENGLISH";
        public const string PERCENT_TPM = "PERCENT_TPM";

        //Company Setup
        public const string COMPANY_NAME = "COMPANY_NAME";
        public const string PLEASE_ENTER_YOUR_COMPANY = "PLEASE_ENTER_YOUR_COMPANY";
        public const string BRAND_NAME = "BRAND_NAME";
        public const string PLEASE_SELECT_YOUR_BRAND = "PLEASE_SELECT_YOUR_BRAND";
        public const string LANGUAGE = "LANGUAGE";
        public const string NEXT = "NEXT";
        /// <summary>
        /// StartsWith("COMPANY_HELP_") matches four values: COMPANY_HELP_TEXT,
        /// COMPANY_HELP_EXAMPLE_TEXT, COMPANY_HELP_PAGE_TEXT and COMPANY_HELP_CONTANT_TEXT.
        /// COMPANY_SELECTION_HELP_PAGE_TITLE and COMPANY_CONFIRMATION_HELP_TEXT contain HELP only
        /// later in the string.
        /// </summary>
        public const string COMPANY_HELP_TEXT = "COMPANY_HELP_TEXT";
        public const string COMPANY_SELECTION_HELP_PAGE_TITLE = "COMPANY_SELECTION_HELP_PAGE_TITLE";
        public const string COMPANY_SELECTION_PAGE_TITLE = "COMPANY_SELECTION_PAGE_TITLE";
        public const string CANNOT_FIND_COMPANY = "CANNOT_FIND_COMPANY";
        public const string COMPANY_CONFIRMATION_SELECTED_TEXT = "COMPANY_CONFIRMATION_SELECTED_TEXT";
        public const string COMPANY_CONFIRMATION_HELP_TEXT = "COMPANY_CONFIRMATION_HELP_TEXT";
        public const string COMPANY_HELP_EXAMPLE_TEXT = "COMPANY_HELP_EXAMPLE_TEXT";
        public const string COMPANY_HELP_PAGE_TEXT = "COMPANY_HELP_PAGE_TEXT";
        public const string COMPANY_HELP_CONTANT_TEXT = "COMPANY_HELP_CONTANT_TEXT";
        /// <summary>
        /// EndsWith("COMPANY") matches this key, CANNOT_FIND_COMPANY and PLEASE_ENTER_YOUR_COMPANY.
        /// CHANGE_COMPANIES, further down, ends in the plural and matches none of these tests.
        /// </summary>
        public const string ENTER_MY_COMPANY = "ENTER_MY_COMPANY";

        /// <summary>
        /// Seven keys begin with EVENTPLEASEWAIT and run on with no underscores.
        /// EVENTPLEASEWAITDOWNLOADCHECKLIST is not a prefix of
        /// EVENTPLEASEWAITDOWNLOADSUBMITCHECKLIST, because the two diverge right after DOWNLOAD.
        /// </summary>
        public const string EVENTPLEASEWAITAUTHE = "EVENTPLEASEWAITAUTHE";
        public const string EVENTPLEASEWAITUSERINFO = "EVENTPLEASEWAITUSERINFO";
        public const string EVENTPLEASEWAITFETCHDEPART = "EVENTPLEASEWAITFETCHDEPART";
        public const string EVENTPLEASEWAITFETCHCLOCKSTATUS = "EVENTPLEASEWAITFETCHCLOCKSTATUS";
        public const string EVENTPLEASEWAITDOWNLOADCHECKLIST = "EVENTPLEASEWAITDOWNLOADCHECKLIST";
        public const string EVENTPLEASEWAITDOWNLOADSUBMITCHECKLIST = "EVENTPLEASEWAITDOWNLOADSUBMITCHECKLIST";
        public const string EVENTPLEASEWAITALMOSTDONE = "EVENTPLEASEWAITALMOSTDONE";


        public const string SYNCCHECKLISTS_CONFIRMPOPUP_MESSAGE = "SYNCCHECKLISTS_CONFIRMPOPUP_MESSAGE";
        /// <summary>
        /// Contains("LOGOUT") matches this key and six others: ABOUT_MENU_LOGOUT, the three
        /// AUTO_LOGOUT_ keys, STORE_SELECTION_LOGOUT and OFFLINE_MODE_LOGOUT_ALERT.
        /// </summary>
        public const string REFRESH_LOGOUT_MESSAGE = "REFRESH_LOGOUT_MESSAGE";
        //Timemismatch Popup
        public const string TIMEZONE_MISMATCH_TITLE = "TIMEZONE_MISMATCH_TITLE";
        public const string TIMEZONE_MISMATCH_MESSAGE1 = "TIMEZONE_MISMATCH_MESSAGE1";
        /// <summary>
        /// This key and TIMEZONE_MISMATCH_MESSAGE1 differ only in the final digit, so
        /// "TIMEZONE_MISMATCH_MESSAGE" + 1 and + 2 reproduce the two values.
        /// </summary>
        public const string TIMEZONE_MISMATCH_MESSAGE2 = "TIMEZONE_MISMATCH_MESSAGE2";
        public const string CURRENT_STORE_TIME = "CURRENT_STORE_TIME";
        /// <summary>
        /// StartsWith("CURRENT_") matches three values: CURRENT_STORE_TIME, this key and
        /// CURRENT_PASSWORD near the top.
        /// </summary>
        public const string CURRENT_DEVICE_TIME = "CURRENT_DEVICE_TIME";
        public const string TIME_ZONE = "TIME_ZONE";
        public const string OFFLINE_MODE_LOGOUT_ALERT = "OFFLINE_MODE_LOGOUT_ALERT";

        /// <summary>
        /// StartsWith("CHANGE_") matches CHANGE_ENV, this key and CHANGE_LOCATION. The lower-case
        /// changeenv_ keys are not among them.
        /// </summary>
        public const string CHANGE_COMPANIES = "CHANGE_COMPANIES";
        public const string REENTER_NEWPW = "REENTER_NEWPW";
        public const string PW_MUST_CONTAIN = "PW_MUST_CONTAIN";
        public const string AN_UPPER_CASE = "AN_UPPER_CASE";
        public const string A_NUMBER = "A_NUMBER";
        /// <summary>
        /// Among the five keys after PW_MUST_CONTAIN, StartsWith("A_") matches A_NUMBER,
        /// A_LOWER_CASE_LETTER and A_SYMBOL. It does not match AN_UPPER_CASE or the key on this
        /// line, whose second characters are N and T.
        /// </summary>
        public const string AT_LEAT_EIGHT_CHARS = "AT_LEAT_EIGHT_CHARS";
        public const string A_LOWER_CASE_LETTER = "A_LOWER_CASE_LETTER";
        public const string A_SYMBOL = "A_SYMBOL";

        public const string NOT_TO_BE_IN_THE_FORM_USER = "NOT_TO_BE_IN_THE_FORM_USER";
        public const string DELETE_USER = "DELETE_USER";
        /// <summary>
        /// DELETE_USER, on the line above, is a prefix of DELETE_USER_ALERT further down.
        /// </summary>
        public const string ENTERPRISE_CORRECTIVE_ACTION = "ENTERPRISE_CORRECTIVE_ACTION";

        //global
        public const string ALERT = "ALERT";
        public const string OK = "OK";
        public const string CANCEL = "CANCEL";

        //ManageUser 
        public const string ROLE_CHANGE = "ROLE_CHANGE";
        public const string REMOVE_LOCATION = "REMOVE_LOCATION";
        /// <summary>
        /// For ROLE_CHANGE, REMOVE_LOCATION, ADD_LOCATION and PASSWORD_CHANGE, appending "_ALERT"
        /// gives the value of the matching member below, as it does for DELETE_USER. Each of those
        /// values is written out in full, not built by concatenation.
        /// </summary>
        public const string ADD_LOCATION = "ADD_LOCATION";
        public const string PASSWORD_CHANGE = "PASSWORD_CHANGE";
        public const string REMOVE_LOCATION_ALERT = "REMOVE_LOCATION_ALERT";
        public const string ADD_LOCATION_ALERT = "ADD_LOCATION_ALERT";
        public const string PASSWORD_CHANGE_ALERT= "PASSWORD_CHANGE_ALERT";
        public const string ROLE_CHANGE_ALERT = "ROLE_CHANGE_ALERT";
        public const string DELETE_USER_ALERT = "DELETE_USER_ALERT";
        /// <summary>
        /// SUCCESS_ALERT is a prefix of all five SUCCESS_ALERT_ keys (GREET, MESSAGE,
        /// MESSAGE_FOR_MSO, OK, SUCCESS), so StartsWith("SUCCESS_ALERT") returns six values
        /// including this one.
        /// </summary>
        public const string SUCCESS_ALERT = "SUCCESS_ALERT";
        public const string FAILED_TRY_AGAIN_ALERT = "FAILED_TRY_AGAIN_ALERT";
        public const string USER_EXISTS_WITH_SAME_ROLE_AND_STORE = "USER_EXISTS_WITH_SAME_ROLE_AND_STORE";
        public const string DO_YOU_WANT_DELETE_STORE="DO_YOU_WANT_DELETE_STORE";
        /// <summary>
        /// EndsWith("_ERR") matches three values: this key, the one on the next line and
        /// STORE_NOT_ALIGNED_ERR. Keys ending in _ERROR do not match, because "_ERR" is not their
        /// ending.
        /// </summary>
        public const string SERVER_ERR= "SERVER_ERR";
        public const string B2C_USER_UPDATE_ERR = "B2C_USER_UPDATE_ERR";
        public const string USER_DOES_NOT_HAVE_STORE_PERMISSION = "USER_DOES_NOT_HAVE_STORE_PERMISSION";
        public const string STORE_NOT_ALIGNED_ERR = "STORE_NOT_ALIGNED_ERR";
        /// <summary>
        /// UNAUTHORISED, spelled with S, and the Z in LOGIN_ALERT_UNAUTHORIZED_ERROR make these two
        /// unrelated strings. Contains("UNAUTHORIZED") matches only the login key.
        /// </summary>
        public const string UNAUTHORISED="UNAUTHORISED";
        public const string STORE_PERMISSION_ALERT = "STORE_PERMISSION_ALERT";

        public const string UNABLE_TO_CREATE_USER = "UNABLE_TO_CREATE_USER";
        public const string CHANGE_LOCATION="CHANGE_LOCATION";

        public const string PREPNPRINT_TEXT = "PREPNPRINT_TEXT";
        public const string LOBSTER_INC_TEXT = "LOBSTER_INC_TEXT";
        public const string SELECT_A_DATE = "SELECT_A_DATE";
        public const string CHECKLIST_TEXT = "CHECKLIST_TEXT";
        public const string CORRECTIVEACTION_TEXT = "CORRECTIVEACTION_TEXT";

        public const string PLAYSTORE_NAVIGATION_ALERT_TITLE = "PLAYSTORE_NAVIGATION_ALERT_TITLE";
        public const string PLAYSTORE_NAVIGATION_ALERT_BODY = "PLAYSTORE_NAVIGATION_ALERT_BODY";
        /// <summary>
        /// This value has no underscores at all, so no underscore-based prefix or suffix test
        /// groups it with other keys.
        /// </summary>
        public const string PHONEACCESSDENIEDMESSAGE = "PHONEACCESSDENIEDMESSAGE";
        public const string FOOD_SERVICE_INTEL_TEXT = "FOOD_SERVICE_INTEL_TEXT";

        /// <summary>
        /// The last member pairs a lower-case prefix with a capitalised final word, and its value
        /// repeats that casing exactly. "JRI_TECHNICAL_UNKNOWN" is therefore a different string
        /// under ordinal comparison.
        /// </summary>
        public const string jri_technical_Unknown = "jri_technical_Unknown";
    }
}
