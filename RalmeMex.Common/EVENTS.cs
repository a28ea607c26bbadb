/*
 * Gathers fixed text labels, most worded as a user action or an app state, so every place that
 * raises or matches one of these occurrences uses exactly the same string.
 */
namespace RalmeMex.Common
{
    /// <summary>
    /// Every member is a const, so the compiler copies each value into every assembly that uses it;
    /// after changing a value, rebuild all dependents or they keep the old text. Values are matched
    /// exactly as written, so keep them distinct from one another and do not tidy their spelling,
    /// case or spacing.
    /// </summary>
    public static class EVENTS
    {
        /// <summary>
        /// Member names and texts often differ: SELECTED_DEPARTMENT carries "Department ItemTapped"
        /// and ON_LOGOUT_TAPPED carries "Logout Tapped in StoreSelection". When tracing where a
        /// label is raised or matched, search for the value as well as the member name.
        /// </summary>
        public const string SELECTED_DEPARTMENT = "Department ItemTapped"; 
        public const string CHECKLIST_QUESTIONS = "CheckList Questions"; 
        public const string CHECKLIST_SUBMISSION = "Checklist Submission Event"; 
        public const string TAKE_TEMPERATURE = "Take Temperature"; 
        public const string SAVE_CHECKLIST = "Save ChecklistResponse"; 
        public const string CHECKLIST_TAPPED = "Checklist Tapped"; 
        public const string LANGUAGE_SELECTION = "Language Selection";
        public const string ON_LOGIN_ERROR = "OnLogin Error";
        public const string LOGIN_TAPPED = "Login Tapped";
        public const string MANAGER_CHECKLIST_ITEM_TAPPED = "Manager Checklist Itemtapped";
        public const string MORE_PAGE_ITEM_TAPPED = "MorePage ItemTapped";
        public const string BLUETOOTHDEVICE_SELECTION = "BluetoothDevice Selection";
        public const string SELECTED_TEMPERATURE = "Selected Temperature";
        public const string SELECTED_FOODITEM = "Selected Fooditem";
        /// <summary>
        /// ACTIVE, UPCOMING and HISTORY hold "Active Tapped", "Upcoming Tapped" and "History
        /// Tapped"; the values carry an action word that the member names leave out.
        /// </summary>
        public const string ACTIVE = "Active Tapped";
        public const string UPCOMING = "Upcoming Tapped";
        public const string HISTORY = "History Tapped";
        public const string COMMENTS = "Comments Tapped";
        public const string HELP = "ClickHere For Help Tapped";
        public const string TAKE_PHOTO = "Take Photo";
        /// <summary>
        /// The value ends in a space, which is part of the string and must stay for exact matches
        /// to succeed. The two TimeZone labels end the same way, and the corrective-actions
        /// response label ends in two spaces.
        /// </summary>
        public const string CHECKLIST_QUESTION = "Comments SelectedQuestion ";
        public const string COMMENTS_TEXT = "Comments Entry";
        public const string SAVE_COMMENTS = "Save Comments";
        public const string STORE_SELECTION = "Selected Store";
        public const string STORE_SEARCH = "Store Search";
        public const string CHECKLISTALERT_POPUP = "CheclistAlert Tapped";
        public const string CLEAR_CHECKLIST = "Erase Tapped";
        public const string CHECKLIST_HELP = "Checklist HelpIcon Tapped";
        public const string ON_SYNC_TAPPED = "On SyncTapped";
        public const string ON_TEMPERATURESCALE_CHANGED = "On Temperature Scale Changed";
        public const string ON_REPORT_ITEM_TAPPED = "On ReportItem Selected";
        public const string AUTO_LOGOUT_POPUP = "Auto Logout Tapped";
        public const string ON_TRAINING_ITEM_TAPPED = "On TrainingItem Selected";
        public const string CONNECTIVITY = "Connectivity";
        public const string MINIMIZED = "Application Minimized";
        public const string ONRESUME = "Application Resumed";
        public const string TRAINING_ITEM = "Selected TrainingItem";
        public const string ON_LOGOUT_TAPPED = "Logout Tapped in StoreSelection";
        public const string APP_CONNECTIVITY = "App Connectivity";
        public const string NETWORK_REACHABILITY = "Network Reachability";
        public const string DOWNLOAD_SUBMITTED_CHECKLIST = "Download Submitted Chceklist";
        public const string CHECKLIST_TAPPEDERROR = "Checklist Tapped Error";
        /// <summary>
        /// Only the first two clock-status labels begin with "ClockStatus:" followed by a colon.
        /// The rest begin with other words or with "ClockStatus" and a space, so a filter on the
        /// colon prefix misses them.
        /// </summary>
        public const string JALVAVIA_GET_USER_API = "ClockStatus:Jalvavia GET User APi";
        public const string JALVAVIA_USER_IS_OFFLINE = "ClockStatus: Jalvavia User Is In Offline";
        public const string JALVAVIA_CLOCKSTATUS_TIMER_RE_REGISTRATION = "Jalvavia ClockStatus Timer Re-registration";
        public const string LOGOUT_JALVAVIA_USER = "Invalid ClockStatus Jalvavia User Loggedout";
        public const string JALVAVIA_CLOCK_STATUS_TIMER_STOPPED = "ClockStatus Timer Stopped";
        public const string JALVAVIA_CLOCK_STATUS_TIMER_REGISTARTION = "ClockStatus Timer OnRegistration";
        /// <summary>
        /// Both time-zone labels begin with "TimeZone: " and end with a trailing space.
        /// </summary>
        public const string TIMEZONE_PAGE_NAVGATION_EVENT = "TimeZone: Navigated To Time Zone Page ";
        public const string TIMEZONE_LOGOUT_EVENT = "TimeZone: Loggedout Due TimeZone Issue ";
        public const string ONLINE_TRAINING_TAPPED_EVENT = "Online Training Material Tapped";
        public const string MSO_SUBBIMMTED = "MSO Submitted";
        public const string CLEARED_CHECKLIST_QUESTIONS = "Cleared Checklist Questions";
        public const string BEST_BURGER_TEMP_DIFFERENCE = "Best burger temperature difference value";
        public const string BEST_BURGER_GET_CORRECTIVE_ACTIONS_API_RESPONSE = "Best burger GetFoodItemCorrectiveAction Api Response  ";
        public const string AUTO_SUBBMISSION = "Checklist Auto Submission";
        public const string MANUAL_SUBBMISSION = "Checklist Manual Submission";
        public const string CHECK_LIST_TAPPED_COMMAND_CHECKLIST_HOME_PROPERTIES_NULL_TRACKER = "Checklist Home Properties Is Null";
        public const string CHECK_LIST_TAPPED_COMMAND_CEHCKLIST_HEADER_NULL_TRACKER = "Checklist Header Is Null";
        public const string CHECK_LIST_NULL_TRACKER = "Checklist Is Null";
        public const string SAVE_TPM_MEASUREMENT = "Save Oil Monitoring Question";
        public const string NAVIGATE_TO_TPM_PAGE = "Navigate to TPM Page";
        /// <summary>
        /// The five submission lifecycle labels use underscores instead of spaces and all begin
        /// with "Checklist_Submission_", so they can be grouped by that prefix. The older
        /// CHECKLIST_SUBMISSION label above, "Checklist Submission Event", uses spaces and does not
        /// share the prefix.
        /// </summary>
        public const string CHECK_LIST_SUBMISSION_STARTTED = "Checklist_Submission_Started";
        public const string CHECK_LIST_SUBMISSION_CREATED = "Checklist_Submission_Created";
        public const string CHECK_LIST_SUBMISSION_OFFLINE = "Checklist_Submission_Offline";
        public const string CHECKLIST_SUBMISSION_API_EXCEPTION = "Checklist_Submission_Api_Exception";
        public const string CHECK_LIST_SUBMISSION_FAILED = "Checklist_Submission_Failed";
        public const string ON_ONLINEOFFLINE_TAPPED = "On OnlineOfflineTapped";
        public const string DELETD_INSTAANCE_CHECKLIST = "Deleted Instance Checklist";
        public const string DOWNLOAD_INSTAANCE_CHECKLIST = "Download Instance Checklist";
        public const string JALVAVIA_CLOCK_STATUS_API_RESPONSE = "ClockStatus API response";
        public const string JALVAVIA_CLOCK_STATUS_API_FAILURE = "ClockStatus API failure";
        /// <summary>
        /// The access-token and complete-response labels contain a double space before their last
        /// word; keep it, or exact matches fail.
        /// </summary>
        public const string JALVAVIA_CLOCK_STATUS_ACCESSTOKEN_API_RESPONSE = "ClockStatus access token API  response";
        public const string JALVAVIA_CLOCK_STATUS_ACCESSTOKEN_API_STATUSCODE = "ClockStatus access token API  status code";
        public const string JALVAVIA_CLOCK_STATUS_API_COMPLETE_RESPONSE = "ClockStatus complete API  response";
        public const string DOWNLOAD_MISSING_INSTAANCE_CHECKLIST = "Download Missing Instance Checklist";
        public const string DOWNLOAD_MISSING_INSTAANCE_CHECKLIST_START = "Download Missing Instance Checklist START";
        public const string CAMERA_TASK_FAULTED = "Camera task faulted";
        public const string CAMERA_TASK_CANCELLED = "Camera task cancelled";
        public const string COMPLAINCE_FOR_COLD_TEMP = "SetComplaince for cold temperature";
        public const string COMPLAINCE_FOR_NOT_COLD_TEMP = "SetComplaince for not cold temperature";
        /// <summary>
        /// The value has no underscore between REFRESHTOKEN and FAILED, unlike the member name; the
        /// popup label below starts with the same run-together text.
        /// </summary>
        public const string REFRESHTOKEN_FAILED = "REFRESHTOKENFAILED";
        public const string REFRESHTOKEN_FAILED_POPUP = "REFRESHTOKENFAILED_POPUP";
        public const string QUESTION_COMPLAINCE_ANSWERED = "Question complaince when answered";
        public const string QUESTION_COMPLAINCE_NOTANSWERED = "Question complaince when not answered";
        public const string QUESTION_COMPLAINCE_MANUALSUBMISSION = "Question complaince manual submission";
        public const string QUESTION_COMPLAINCE_WHILE_SAVING_FOODITEM = "Question complaince while saving food item";
        /// <summary>
        /// These four values read as identifiers, not phrases. The first three equal their member
        /// names, but EMBEDEDREPORT_SERVICELOCATIONID holds "EMBEDEDREPORT_LOCID".
        /// </summary>
        public const string SESSION_TIMEOUT_DURATION = "SESSION_TIMEOUT_DURATION";
        public const string SESSION_EXPIRED_TIME = "SESSION_EXPIRED_TIME";
        public const string EMBEDEDREPORT_REPORTID = "EMBEDEDREPORT_REPORTID";
        public const string EMBEDEDREPORT_SERVICELOCATIONID = "EMBEDEDREPORT_LOCID";
        /// <summary>
        /// The parent and child workflow labels form Started/Ended pairs in their values. For the
        /// parent, the ending member is named End_AssociatParentWorkFlow, not Ended_.
        /// </summary>
        public const string Started_AssociatParentWorkFlow = "Started AssociatParentWorkFlow";
        public const string End_AssociatParentWorkFlow = "Ended AssociatParentWorkFlow";
        public const string Started_AssociatChildWorkFlow = "Started AssociatChildWorkFlow";
        public const string Ended_AssociatChildWorkFlow = "Ended AssociatChildWorkFlow";
        public const string Change_Location = "Change Location";
        /// <summary>
        /// PRINT_LABEL_TAPPED has manager-page and associate-page variants below; their values
        /// extend this one with a hyphen and the page name.
        /// </summary>
        public const string PRINT_LABEL_TAPPED = "Print Label Tapped";
        /// <summary>
        /// ChecklistHome_Tabbed holds "Checklists Button Clicked" and PrepnPrint_Tapped holds "Prep
        /// nd Print Tabbed", so neither value repeats its member name.
        /// </summary>
        public const string ChecklistHome_Tabbed = "Checklists Button Clicked";
        public const string PrepnPrint_Tapped = "Prep nd Print Tabbed";
        public const string EnterpriseCorrectiveAction_Tapped = "EnterpriseCorrectiveAction Button Clicked";
        public const string LobsterInk_Tapped = "LobsterInk Button clicked";
        public const string FoodServiceIntel_Tapped = "FoodServiceIntel Button clicked";
        public const string PRINT_LABEL_TAPPED_MANAGER_PAGE = "Print Label Tapped-ManagerPage";
        public const string PRINT_LABEL_TAPPED_ASSOCIATE_PAGE = "Print Label Tapped-AssociatePage";
        public const string REPORT_ITEM_TAPPED = "ReportItem Tapped";
        public const string SAVE_TPM_OILMONITERING_VM = "Save TPM Oil monitoring viewmodel";
        public const string TPM_VALUE_JSON_SUBMIT = "TPM value json submit";
        public const string FOODITEM_TEMP_GUAGE_VALUES = "Food Item and Temperature guage values";
        public const string FOODITEM_COMPLAINCE_TEMP_CONTROL = "Food Item complaince in temp control";
        public const string FORCE_SYNC_CALLED = "Force Sync Called";
        /// <summary>
        /// The start and end labels form a pair whose values are "Deeplinking Started" and
        /// "Deeplinking Ended", although the member names differ in the case of their last word.
        /// </summary>
        public const string Deeplinking_started = "Deeplinking Started";
        public const string Deeplinking_Ended = "Deeplinking Ended";



    }
}
