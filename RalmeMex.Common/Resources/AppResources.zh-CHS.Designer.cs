namespace RalmeMex.Common.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppResources_zh_CHS {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources_zh_CHS() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RalmeMex.Common.Resources.AppResources.zh-CHS", typeof(AppResources_zh_CHS).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string A_LOWER_CASE_LETTER {
            get {
                return ResourceManager.GetString("A_LOWER_CASE_LETTER", resourceCulture);
            }
        }
        
        public static string A_NUMBER {
            get {
                return ResourceManager.GetString("A_NUMBER", resourceCulture);
            }
        }
        
        public static string A_SYMBOL {
            get {
                return ResourceManager.GetString("A_SYMBOL", resourceCulture);
            }
        }
        
        public static string ABOUT_BRATERO {
            get {
                return ResourceManager.GetString("ABOUT_BRATERO", resourceCulture);
            }
        }
        
        public static string ABOUT_MENU_ABOUT {
            get {
                return ResourceManager.GetString("ABOUT_MENU_ABOUT", resourceCulture);
            }
        }
        
        public static string ABOUT_MENU_LOGOUT {
            get {
                return ResourceManager.GetString("ABOUT_MENU_LOGOUT", resourceCulture);
            }
        }
        
        public static string ABOUT_MENU_SETTINGS {
            get {
                return ResourceManager.GetString("ABOUT_MENU_SETTINGS", resourceCulture);
            }
        }
        
        public static string ABOUT_MENU_USERMANAGEMENT {
            get {
                return ResourceManager.GetString("ABOUT_MENU_USERMANAGEMENT", resourceCulture);
            }
        }
        
        public static string ABOUT_PAGE_CHECKLISTS {
            get {
                return ResourceManager.GetString("ABOUT_PAGE_CHECKLISTS", resourceCulture);
            }
        }
        
        public static string ABOUT_PAGE_DEVICE {
            get {
                return ResourceManager.GetString("ABOUT_PAGE_DEVICE", resourceCulture);
            }
        }
        
        public static string ABOUT_PAGE_ID {
            get {
                return ResourceManager.GetString("ABOUT_PAGE_ID", resourceCulture);
            }
        }
        
        public static string ABOUT_PAGE_LASTRECEIVED {
            get {
                return ResourceManager.GetString("ABOUT_PAGE_LASTRECEIVED", resourceCulture);
            }
        }
        
        public static string ABOUT_PAGE_LASTSUBMITTED {
            get {
                return ResourceManager.GetString("ABOUT_PAGE_LASTSUBMITTED", resourceCulture);
            }
        }
        
        public static string ABOUT_PAGE_LASTUPLOADED {
            get {
                return ResourceManager.GetString("ABOUT_PAGE_LASTUPLOADED", resourceCulture);
            }
        }
        
        public static string ABOUT_PAGE_SERIALNUMBER {
            get {
                return ResourceManager.GetString("ABOUT_PAGE_SERIALNUMBER", resourceCulture);
            }
        }
        
        public static string ABOUT_PAGE_USER {
            get {
                return ResourceManager.GetString("ABOUT_PAGE_USER", resourceCulture);
            }
        }
        
        public static string ABOUT_PAGE_VERSION {
            get {
                return ResourceManager.GetString("ABOUT_PAGE_VERSION", resourceCulture);
            }
        }
        
        public static string ACTIVE {
            get {
                return ResourceManager.GetString("ACTIVE", resourceCulture);
            }
        }
        
        public static string Add_Comments_Optional {
            get {
                return ResourceManager.GetString("Add_Comments_Optional", resourceCulture);
            }
        }
        
        public static string ADD_LOCATION {
            get {
                return ResourceManager.GetString("ADD_LOCATION", resourceCulture);
            }
        }
        
        public static string ADD_LOCATION_ALERT {
            get {
                return ResourceManager.GetString("ADD_LOCATION_ALERT", resourceCulture);
            }
        }
        
        public static string Air {
            get {
                return ResourceManager.GetString("Air", resourceCulture);
            }
        }
        
        public static string ALERT {
            get {
                return ResourceManager.GetString("ALERT", resourceCulture);
            }
        }
        
        public static string AlertMessage {
            get {
                return ResourceManager.GetString("AlertMessage", resourceCulture);
            }
        }
        
        public static string ALWAYS {
            get {
                return ResourceManager.GetString("ALWAYS", resourceCulture);
            }
        }
        
        public static string AN_UPPER_CASE {
            get {
                return ResourceManager.GetString("AN_UPPER_CASE", resourceCulture);
            }
        }
        
        public static string ASSOCIATEHOME_PAGE_TITLE {
            get {
                return ResourceManager.GetString("ASSOCIATEHOME_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string ASSOCIATEHOME_TEXT_VIEWALLCHECKLIST {
            get {
                return ResourceManager.GetString("ASSOCIATEHOME_TEXT_VIEWALLCHECKLIST", resourceCulture);
            }
        }
        
        public static string AT_LEAT_EIGHT_CHARS {
            get {
                return ResourceManager.GetString("AT_LEAT_EIGHT_CHARS", resourceCulture);
            }
        }
        
        public static string AUTO_LOGOUT_ALERT {
            get {
                return ResourceManager.GetString("AUTO_LOGOUT_ALERT", resourceCulture);
            }
        }
        
        public static string AUTO_LOGOUT_MESSAGE {
            get {
                return ResourceManager.GetString("AUTO_LOGOUT_MESSAGE", resourceCulture);
            }
        }
        
        public static string AUTO_LOGOUT_MESSAGE_BACK_ONLINE {
            get {
                return ResourceManager.GetString("AUTO_LOGOUT_MESSAGE_BACK_ONLINE", resourceCulture);
            }
        }
        
        public static string AVAILABILITY_ADD_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("AVAILABILITY_ADD_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string AVAILABILITY_OUT_OF_COMPLIANCE {
            get {
                return ResourceManager.GetString("AVAILABILITY_OUT_OF_COMPLIANCE", resourceCulture);
            }
        }
        
        public static string AVAILABILITY_PAGE_HEADER {
            get {
                return ResourceManager.GetString("AVAILABILITY_PAGE_HEADER", resourceCulture);
            }
        }
        
        public static string AVAILABILITY_TITLE {
            get {
                return ResourceManager.GetString("AVAILABILITY_TITLE", resourceCulture);
            }
        }
        
        public static string B2C_USER_UPDATE_ERR {
            get {
                return ResourceManager.GetString("B2C_USER_UPDATE_ERR", resourceCulture);
            }
        }
        
        public static string BACK_ONLINE {
            get {
                return ResourceManager.GetString("BACK_ONLINE", resourceCulture);
            }
        }
        
        public static string BATCH_NAME {
            get {
                return ResourceManager.GetString("BATCH_NAME", resourceCulture);
            }
        }
        
        public static string BATCH_NAME_VALIDATION {
            get {
                return ResourceManager.GetString("BATCH_NAME_VALIDATION", resourceCulture);
            }
        }
        
        public static string BATCH_QUANTITY {
            get {
                return ResourceManager.GetString("BATCH_QUANTITY", resourceCulture);
            }
        }
        
        public static string BATCHTRACKING_BATCH {
            get {
                return ResourceManager.GetString("BATCHTRACKING_BATCH", resourceCulture);
            }
        }
        
        public static string BLUETOOTH_DISCONNECT {
            get {
                return ResourceManager.GetString("BLUETOOTH_DISCONNECT", resourceCulture);
            }
        }
        
        public static string BRAND_NAME {
            get {
                return ResourceManager.GetString("BRAND_NAME", resourceCulture);
            }
        }
        
        public static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }
        
        public static string CANNOT_FIND_COMPANY {
            get {
                return ResourceManager.GetString("CANNOT_FIND_COMPANY", resourceCulture);
            }
        }
        
        public static string CELSIUS {
            get {
                return ResourceManager.GetString("CELSIUS", resourceCulture);
            }
        }
        
        public static string CHANGE_COMPANIES {
            get {
                return ResourceManager.GetString("CHANGE_COMPANIES", resourceCulture);
            }
        }
        
        public static string CHANGE_DEVICE_TIME_ZONE {
            get {
                return ResourceManager.GetString("CHANGE_DEVICE_TIME_ZONE", resourceCulture);
            }
        }
        
        public static string CHANGE_ENV {
            get {
                return ResourceManager.GetString("CHANGE_ENV", resourceCulture);
            }
        }
        
        public static string CHANGE_LOCATION {
            get {
                return ResourceManager.GetString("CHANGE_LOCATION", resourceCulture);
            }
        }
        
        public static string changeenv_Text {
            get {
                return ResourceManager.GetString("changeenv_Text", resourceCulture);
            }
        }
        
        public static string changeenvnew_Text {
            get {
                return ResourceManager.GetString("changeenvnew_Text", resourceCulture);
            }
        }
        
        public static string CHECKING_INTERNET {
            get {
                return ResourceManager.GetString("CHECKING_INTERNET", resourceCulture);
            }
        }
        
        public static string CHECKLIST_ALERT_BODY {
            get {
                return ResourceManager.GetString("CHECKLIST_ALERT_BODY", resourceCulture);
            }
        }
        
        public static string CHECKLIST_ALERT_DISMISS {
            get {
                return ResourceManager.GetString("CHECKLIST_ALERT_DISMISS", resourceCulture);
            }
        }
        
        public static string CHECKLIST_ALERT_TITLE {
            get {
                return ResourceManager.GetString("CHECKLIST_ALERT_TITLE", resourceCulture);
            }
        }
        
        public static string CHECKLIST_BTN_CLEAR {
            get {
                return ResourceManager.GetString("CHECKLIST_BTN_CLEAR", resourceCulture);
            }
        }
        
        public static string CHECKLIST_BTN_COMMENTS {
            get {
                return ResourceManager.GetString("CHECKLIST_BTN_COMMENTS", resourceCulture);
            }
        }
        
        public static string CHECKLIST_BTN_NO {
            get {
                return ResourceManager.GetString("CHECKLIST_BTN_NO", resourceCulture);
            }
        }
        
        public static string CHECKLIST_BTN_SAVE {
            get {
                return ResourceManager.GetString("CHECKLIST_BTN_SAVE", resourceCulture);
            }
        }
        
        public static string CHECKLIST_BTN_SUBMIT {
            get {
                return ResourceManager.GetString("CHECKLIST_BTN_SUBMIT", resourceCulture);
            }
        }
        
        public static string CHECKLIST_BTN_TAKETEMPERATURE {
            get {
                return ResourceManager.GetString("CHECKLIST_BTN_TAKETEMPERATURE", resourceCulture);
            }
        }
        
        public static string CHECKLIST_BTN_TEST_OIL {
            get {
                return ResourceManager.GetString("CHECKLIST_BTN_TEST_OIL", resourceCulture);
            }
        }
        
        public static string CHECKLIST_CHOICE_SELECT_HEADER {
            get {
                return ResourceManager.GetString("CHECKLIST_CHOICE_SELECT_HEADER", resourceCulture);
            }
        }
        
        public static string CHECKLIST_CLEAR_BANNER_TEXT {
            get {
                return ResourceManager.GetString("CHECKLIST_CLEAR_BANNER_TEXT", resourceCulture);
            }
        }
        
        public static string CHECKLIST_CLEAR_CANCEL {
            get {
                return ResourceManager.GetString("CHECKLIST_CLEAR_CANCEL", resourceCulture);
            }
        }
        
        public static string CHECKLIST_CLEAR_CONFIRMPOPUP_MESSAGE {
            get {
                return ResourceManager.GetString("CHECKLIST_CLEAR_CONFIRMPOPUP_MESSAGE", resourceCulture);
            }
        }
        
        public static string CHECKLIST_CLEAR_CONFIRMPOPUP_NO {
            get {
                return ResourceManager.GetString("CHECKLIST_CLEAR_CONFIRMPOPUP_NO", resourceCulture);
            }
        }
        
        public static string CHECKLIST_CLEAR_CONFIRMPOPUP_TITLE {
            get {
                return ResourceManager.GetString("CHECKLIST_CLEAR_CONFIRMPOPUP_TITLE", resourceCulture);
            }
        }
        
        public static string CHECKLIST_CLEAR_CONFIRMPOPUP_YES {
            get {
                return ResourceManager.GetString("CHECKLIST_CLEAR_CONFIRMPOPUP_YES", resourceCulture);
            }
        }
        
        public static string CHECKLIST_CLEAR_DESELECT_ALL {
            get {
                return ResourceManager.GetString("CHECKLIST_CLEAR_DESELECT_ALL", resourceCulture);
            }
        }
        
        public static string CHECKLIST_CLEAR_SELECT_ALL {
            get {
                return ResourceManager.GetString("CHECKLIST_CLEAR_SELECT_ALL", resourceCulture);
            }
        }
        
        public static string CHECKLIST_GENERAL_ERROR {
            get {
                return ResourceManager.GetString("CHECKLIST_GENERAL_ERROR", resourceCulture);
            }
        }
        
        public static string CHECKLIST_INIT_ERROR {
            get {
                return ResourceManager.GetString("CHECKLIST_INIT_ERROR", resourceCulture);
            }
        }
        
        public static string CHECKLIST_IS_EXPIRED {
            get {
                return ResourceManager.GetString("CHECKLIST_IS_EXPIRED", resourceCulture);
            }
        }
        
        public static string CHECKLIST_PAGE_TITLE {
            get {
                return ResourceManager.GetString("CHECKLIST_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string CHECKLIST_SAVED_TOAST_MESSAGE {
            get {
                return ResourceManager.GetString("CHECKLIST_SAVED_TOAST_MESSAGE", resourceCulture);
            }
        }
        
        public static string CHECKLIST_SUMMARY_AUTOSUBMITTED_USER {
            get {
                return ResourceManager.GetString("CHECKLIST_SUMMARY_AUTOSUBMITTED_USER", resourceCulture);
            }
        }
        
        public static string CHECKLIST_SUMMARY_EXPIRED_USER {
            get {
                return ResourceManager.GetString("CHECKLIST_SUMMARY_EXPIRED_USER", resourceCulture);
            }
        }
        
        public static string CHECKLIST_SUMMARY_NOOFCORRECTIVEACTIONS {
            get {
                return ResourceManager.GetString("CHECKLIST_SUMMARY_NOOFCORRECTIVEACTIONS", resourceCulture);
            }
        }
        
        public static string CHECKLIST_SUMMARY_NOOFINCOMPLIANCE {
            get {
                return ResourceManager.GetString("CHECKLIST_SUMMARY_NOOFINCOMPLIANCE", resourceCulture);
            }
        }
        
        public static string CHECKLIST_SUMMARY_NOOFOUTOFCOMPLIANCE {
            get {
                return ResourceManager.GetString("CHECKLIST_SUMMARY_NOOFOUTOFCOMPLIANCE", resourceCulture);
            }
        }
        
        public static string CHECKLIST_SUMMARY_NOTAPPLICABLE {
            get {
                return ResourceManager.GetString("CHECKLIST_SUMMARY_NOTAPPLICABLE", resourceCulture);
            }
        }
        
        public static string CHECKLIST_SUMMARY_SUBMITTEDBY {
            get {
                return ResourceManager.GetString("CHECKLIST_SUMMARY_SUBMITTEDBY", resourceCulture);
            }
        }
        
        public static string CHECKLIST_SUMMARY_TOTALNOOFQUESTIONS {
            get {
                return ResourceManager.GetString("CHECKLIST_SUMMARY_TOTALNOOFQUESTIONS", resourceCulture);
            }
        }
        
        public static string CHECKLIST_SUMMARY_TOTALTIMETOCOMPLETE {
            get {
                return ResourceManager.GetString("CHECKLIST_SUMMARY_TOTALTIMETOCOMPLETE", resourceCulture);
            }
        }
        
        public static string CHECKLIST_TEXT {
            get {
                return ResourceManager.GetString("CHECKLIST_TEXT", resourceCulture);
            }
        }
        
        public static string CHECKLIST_TITLE_TXT_OF {
            get {
                return ResourceManager.GetString("CHECKLIST_TITLE_TXT_OF", resourceCulture);
            }
        }
        
        public static string CHECKLIST_TXT_COMPLETED {
            get {
                return ResourceManager.GetString("CHECKLIST_TXT_COMPLETED", resourceCulture);
            }
        }
        
        public static string CHECKLIST_TXT_INPROGRESS {
            get {
                return ResourceManager.GetString("CHECKLIST_TXT_INPROGRESS", resourceCulture);
            }
        }
        
        public static string Checklists_need_to_review {
            get {
                return ResourceManager.GetString("Checklists_need_to_review", resourceCulture);
            }
        }
        
        public static string Checklists_review_has_been_done {
            get {
                return ResourceManager.GetString("Checklists_review_has_been_done", resourceCulture);
            }
        }
        
        public static string CHECKLSIT_BTN_YES {
            get {
                return ResourceManager.GetString("CHECKLSIT_BTN_YES", resourceCulture);
            }
        }
        
        public static string CIDETAIL_BTN_RESOLVE {
            get {
                return ResourceManager.GetString("CIDETAIL_BTN_RESOLVE", resourceCulture);
            }
        }
        
        public static string CIDETAIL_TXT_COMMENTS {
            get {
                return ResourceManager.GetString("CIDETAIL_TXT_COMMENTS", resourceCulture);
            }
        }
        
        public static string CIDTAIL_TXT_COMPLETED_MSG {
            get {
                return ResourceManager.GetString("CIDTAIL_TXT_COMPLETED_MSG", resourceCulture);
            }
        }
        
        public static string Click_here_text {
            get {
                return ResourceManager.GetString("Click_here_text", resourceCulture);
            }
        }
        
        public static string CLOCKSTATUS_MESSAGE {
            get {
                return ResourceManager.GetString("CLOCKSTATUS_MESSAGE", resourceCulture);
            }
        }
        
        public static string COMMENTS {
            get {
                return ResourceManager.GetString("COMMENTS", resourceCulture);
            }
        }
        
        public static string COMMENTS_BTN_SAVECOMMENTS {
            get {
                return ResourceManager.GetString("COMMENTS_BTN_SAVECOMMENTS", resourceCulture);
            }
        }
        
        public static string COMMENTS_BTN_TAKEPHOTO {
            get {
                return ResourceManager.GetString("COMMENTS_BTN_TAKEPHOTO", resourceCulture);
            }
        }
        
        public static string COMMENTS_OPTION_SELECTANYQUESTION {
            get {
                return ResourceManager.GetString("COMMENTS_OPTION_SELECTANYQUESTION", resourceCulture);
            }
        }
        
        public static string COMMENTS_PAGE_DESCRIPTION {
            get {
                return ResourceManager.GetString("COMMENTS_PAGE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string COMMENTS_PAGE_TITLE {
            get {
                return ResourceManager.GetString("COMMENTS_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string Comments_saved_successfully {
            get {
                return ResourceManager.GetString("Comments_saved_successfully", resourceCulture);
            }
        }
        
        public static string COMMENTS_SELECT_THE_QUESTION {
            get {
                return ResourceManager.GetString("COMMENTS_SELECT_THE_QUESTION", resourceCulture);
            }
        }
        
        public static string COMMENTS_TAKE_PHOTO_OPTIONAL {
            get {
                return ResourceManager.GetString("COMMENTS_TAKE_PHOTO_OPTIONAL", resourceCulture);
            }
        }
        
        public static string COMMENTS_TXT_CHECKLISTQUESTION {
            get {
                return ResourceManager.GetString("COMMENTS_TXT_CHECKLISTQUESTION", resourceCulture);
            }
        }
        
        public static string COMMENTS_TXT_COMMENT {
            get {
                return ResourceManager.GetString("COMMENTS_TXT_COMMENT", resourceCulture);
            }
        }
        
        public static string COMPANY_CONFIRMATION_HELP_TEXT {
            get {
                return ResourceManager.GetString("COMPANY_CONFIRMATION_HELP_TEXT", resourceCulture);
            }
        }
        
        public static string COMPANY_CONFIRMATION_SELECTED_TEXT {
            get {
                return ResourceManager.GetString("COMPANY_CONFIRMATION_SELECTED_TEXT", resourceCulture);
            }
        }
        
        public static string COMPANY_HELP_CONTACT_TEXT {
            get {
                return ResourceManager.GetString("COMPANY_HELP_CONTACT_TEXT", resourceCulture);
            }
        }
        
        public static string COMPANY_HELP_EXAMPLE_TEXT {
            get {
                return ResourceManager.GetString("COMPANY_HELP_EXAMPLE_TEXT", resourceCulture);
            }
        }
        
        public static string COMPANY_HELP_PAGE_TEXT {
            get {
                return ResourceManager.GetString("COMPANY_HELP_PAGE_TEXT", resourceCulture);
            }
        }
        
        public static string COMPANY_HELP_TEXT {
            get {
                return ResourceManager.GetString("COMPANY_HELP_TEXT", resourceCulture);
            }
        }
        
        public static string COMPANY_NAME {
            get {
                return ResourceManager.GetString("COMPANY_NAME", resourceCulture);
            }
        }
        
        public static string COMPANY_SELECTION_HELP_PAGE_TITLE {
            get {
                return ResourceManager.GetString("COMPANY_SELECTION_HELP_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string COMPANY_SELECTION_PAGE_TITLE {
            get {
                return ResourceManager.GetString("COMPANY_SELECTION_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string COMPLETED {
            get {
                return ResourceManager.GetString("COMPLETED", resourceCulture);
            }
        }
        
        public static string COMPLIANT {
            get {
                return ResourceManager.GetString("COMPLIANT", resourceCulture);
            }
        }
        
        public static string Connected_successfully_text {
            get {
                return ResourceManager.GetString("Connected_successfully_text", resourceCulture);
            }
        }
        
        public static string Connecting_text {
            get {
                return ResourceManager.GetString("Connecting_text", resourceCulture);
            }
        }
        
        public static string CONNECTION_ERROR_TITLE {
            get {
                return ResourceManager.GetString("CONNECTION_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string CONTACT_PAGE_TITLE {
            get {
                return ResourceManager.GetString("CONTACT_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string CONTACT_TXT_COMING_SOON {
            get {
                return ResourceManager.GetString("CONTACT_TXT_COMING_SOON", resourceCulture);
            }
        }
        
        public static string CONTACT_TXT_CONTACTECOLAB {
            get {
                return ResourceManager.GetString("CONTACT_TXT_CONTACTECOLAB", resourceCulture);
            }
        }
        
        public static string CONTACT_TXT_EMAIL_ITEM {
            get {
                return ResourceManager.GetString("CONTACT_TXT_EMAIL_ITEM", resourceCulture);
            }
        }
        
        public static string CONTACT_TXT_EMAIL_TITLE {
            get {
                return ResourceManager.GetString("CONTACT_TXT_EMAIL_TITLE", resourceCulture);
            }
        }
        
        public static string CONTACT_TXT_MESSAGE_ITEM {
            get {
                return ResourceManager.GetString("CONTACT_TXT_MESSAGE_ITEM", resourceCulture);
            }
        }
        
        public static string CONTACT_TXT_MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("CONTACT_TXT_MESSAGE_TITLE", resourceCulture);
            }
        }
        
        public static string CONTACT_TXT_PHONE_ITEM {
            get {
                return ResourceManager.GetString("CONTACT_TXT_PHONE_ITEM", resourceCulture);
            }
        }
        
        public static string CONTACT_TXT_PHONE_TITLE {
            get {
                return ResourceManager.GetString("CONTACT_TXT_PHONE_TITLE", resourceCulture);
            }
        }
        
        public static string CONTACT_TXT_SERVICE_ITEM {
            get {
                return ResourceManager.GetString("CONTACT_TXT_SERVICE_ITEM", resourceCulture);
            }
        }
        
        public static string CONTACT_TXT_SERVICE_TITLE {
            get {
                return ResourceManager.GetString("CONTACT_TXT_SERVICE_TITLE", resourceCulture);
            }
        }
        
        public static string CONTINUE {
            get {
                return ResourceManager.GetString("CONTINUE", resourceCulture);
            }
        }
        
        public static string CONTINUE_WITHOUT_UPDATING {
            get {
                return ResourceManager.GetString("CONTINUE_WITHOUT_UPDATING", resourceCulture);
            }
        }
        
        public static string CORPORATE_MANAGER_BYOD_BUTTON {
            get {
                return ResourceManager.GetString("CORPORATE_MANAGER_BYOD_BUTTON", resourceCulture);
            }
        }
        
        public static string CORPORATE_MANAGER_SETUP_PAGE_TITLE {
            get {
                return ResourceManager.GetString("CORPORATE_MANAGER_SETUP_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string CORPORATE_MANAGER_STORE_BUTTON {
            get {
                return ResourceManager.GetString("CORPORATE_MANAGER_STORE_BUTTON", resourceCulture);
            }
        }
        
        public static string CORRECTIVE_ACTION_TAKE_PHOTO {
            get {
                return ResourceManager.GetString("CORRECTIVE_ACTION_TAKE_PHOTO", resourceCulture);
            }
        }
        
        public static string CORRECTIVEACTION_ALERT_HEADER {
            get {
                return ResourceManager.GetString("CORRECTIVEACTION_ALERT_HEADER", resourceCulture);
            }
        }
        
        public static string CORRECTIVEACTION_ALERT_MESSAGE {
            get {
                return ResourceManager.GetString("CORRECTIVEACTION_ALERT_MESSAGE", resourceCulture);
            }
        }
        
        public static string CORRECTIVEACTION_ALERT_OK {
            get {
                return ResourceManager.GetString("CORRECTIVEACTION_ALERT_OK", resourceCulture);
            }
        }
        
        public static string CORRECTIVEACTION_BTN_SAVE {
            get {
                return ResourceManager.GetString("CORRECTIVEACTION_BTN_SAVE", resourceCulture);
            }
        }
        
        public static string CORRECTIVEACTION_BTN_TAKEPHOTO {
            get {
                return ResourceManager.GetString("CORRECTIVEACTION_BTN_TAKEPHOTO", resourceCulture);
            }
        }
        
        public static string CORRECTIVEACTION_TEXT {
            get {
                return ResourceManager.GetString("CORRECTIVEACTION_TEXT", resourceCulture);
            }
        }
        
        public static string CORRECTIVEACTION_TXT_MESSAGE {
            get {
                return ResourceManager.GetString("CORRECTIVEACTION_TXT_MESSAGE", resourceCulture);
            }
        }
        
        public static string CRITICALITEM_PAGE_TITLE {
            get {
                return ResourceManager.GetString("CRITICALITEM_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string CRITICALITEM_TXT_DESCRIPTION {
            get {
                return ResourceManager.GetString("CRITICALITEM_TXT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string CRITICALITEM_TXT_DUEDATE {
            get {
                return ResourceManager.GetString("CRITICALITEM_TXT_DUEDATE", resourceCulture);
            }
        }
        
        public static string CRITICALITEM_TXT_ISSUEDATE {
            get {
                return ResourceManager.GetString("CRITICALITEM_TXT_ISSUEDATE", resourceCulture);
            }
        }
        
        public static string CRITICALITEM_TXT_OVERDUE {
            get {
                return ResourceManager.GetString("CRITICALITEM_TXT_OVERDUE", resourceCulture);
            }
        }
        
        public static string CRITICALITEM_TXT_RESOLUTION {
            get {
                return ResourceManager.GetString("CRITICALITEM_TXT_RESOLUTION", resourceCulture);
            }
        }
        
        public static string CRITICALITEM_TXT_RESOURCESANDTRAININGS {
            get {
                return ResourceManager.GetString("CRITICALITEM_TXT_RESOURCESANDTRAININGS", resourceCulture);
            }
        }
        
        public static string CRITICALITEM_TXT_STATUS {
            get {
                return ResourceManager.GetString("CRITICALITEM_TXT_STATUS", resourceCulture);
            }
        }
        
        public static string CURRENT_DEVICE_TIME {
            get {
                return ResourceManager.GetString("CURRENT_DEVICE_TIME", resourceCulture);
            }
        }
        
        public static string CURRENT_PASSWORD {
            get {
                return ResourceManager.GetString("CURRENT_PASSWORD", resourceCulture);
            }
        }
        
        public static string CURRENT_STORE_TIME {
            get {
                return ResourceManager.GetString("CURRENT_STORE_TIME", resourceCulture);
            }
        }
        
        public static string DAILY_FOOD_SAFETY_COMPLETION {
            get {
                return ResourceManager.GetString("DAILY_FOOD_SAFETY_COMPLETION", resourceCulture);
            }
        }
        
        public static string DAILY_PENDING_CHECKLIST {
            get {
                return ResourceManager.GetString("DAILY_PENDING_CHECKLIST", resourceCulture);
            }
        }
        
        public static string DAILY_PENDING_CHECKLIST_PAGE_TITLE {
            get {
                return ResourceManager.GetString("DAILY_PENDING_CHECKLIST_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string DAILY_PENDING_CHECKLISTS {
            get {
                return ResourceManager.GetString("DAILY_PENDING_CHECKLISTS", resourceCulture);
            }
        }
        
        public static string DATA_LOAD_PROGRESS {
            get {
                return ResourceManager.GetString("DATA_LOAD_PROGRESS", resourceCulture);
            }
        }
        
        public static string DATE_AND_TIME {
            get {
                return ResourceManager.GetString("DATE_AND_TIME", resourceCulture);
            }
        }
        
        public static string DAY_WEEK_TITLE {
            get {
                return ResourceManager.GetString("DAY_WEEK_TITLE", resourceCulture);
            }
        }
        
        public static string DAYS_WEEK_ABBRV {
            get {
                return ResourceManager.GetString("DAYS_WEEK_ABBRV", resourceCulture);
            }
        }
        
        public static string DAYS_WEEK_PLACEHOLDER {
            get {
                return ResourceManager.GetString("DAYS_WEEK_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string DELETE_USER {
            get {
                return ResourceManager.GetString("DELETE_USER", resourceCulture);
            }
        }
        
        public static string DELETE_USER_ALERT {
            get {
                return ResourceManager.GetString("DELETE_USER_ALERT", resourceCulture);
            }
        }
        
        public static string DEPARTMENT_COLUMN_EXPTIME {
            get {
                return ResourceManager.GetString("DEPARTMENT_COLUMN_EXPTIME", resourceCulture);
            }
        }
        
        public static string DEPARTMENT_COLUMN_STARTTIME {
            get {
                return ResourceManager.GetString("DEPARTMENT_COLUMN_STARTTIME", resourceCulture);
            }
        }
        
        public static string DEPARTMENT_COLUMN_STATUS {
            get {
                return ResourceManager.GetString("DEPARTMENT_COLUMN_STATUS", resourceCulture);
            }
        }
        
        public static string DEPARTMENT_PAGE_TITLE {
            get {
                return ResourceManager.GetString("DEPARTMENT_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string DEPARTMENT_TAB_UPCOMING {
            get {
                return ResourceManager.GetString("DEPARTMENT_TAB_UPCOMING", resourceCulture);
            }
        }
        
        public static string DEVICE_ID {
            get {
                return ResourceManager.GetString("DEVICE_ID", resourceCulture);
            }
        }
        
        public static string DO_YOU_WANT_DELETE_STORE {
            get {
                return ResourceManager.GetString("DO_YOU_WANT_DELETE_STORE", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_AREA_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_AREA_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_CHECKLISTS_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_CHECKLISTS_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_CLEAR_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_CLEAR_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_COMPLETED_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_COMPLETED_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_CSV_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_CSV_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_DOWNLOAD_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_DOWNLOAD_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_DOWNLOADING_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_DOWNLOADING_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_FORMAT_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_FORMAT_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_ISREQUIRED_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_ISREQUIRED_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_NAME {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_NAME", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_NO_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_NO_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_NOT_COMPLETED_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_NOT_COMPLETED_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_PAGE_TITLE {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_PARTIALLY_COMPLETED_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_PARTIALLY_COMPLETED_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_PDF_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_PDF_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_XLSX_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_XLSX_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CHECKLIST_REPORT_YES_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_CHECKLIST_REPORT_YES_TEXT", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_REPORT_DATE_RANGE {
            get {
                return ResourceManager.GetString("DOWNLOAD_REPORT_DATE_RANGE", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_REPORT_STATUS_TEXT {
            get {
                return ResourceManager.GetString("DOWNLOAD_REPORT_STATUS_TEXT", resourceCulture);
            }
        }
        
        public static string DYNAMIC_CHECKLIST_QUALITY {
            get {
                return ResourceManager.GetString("DYNAMIC_CHECKLIST_QUALITY", resourceCulture);
            }
        }
        
        public static string DYNAMIC_CHECKLIST_QUALITY_FAIL {
            get {
                return ResourceManager.GetString("DYNAMIC_CHECKLIST_QUALITY_FAIL", resourceCulture);
            }
        }
        
        public static string DYNAMIC_CHECKLIST_SAFETY {
            get {
                return ResourceManager.GetString("DYNAMIC_CHECKLIST_SAFETY", resourceCulture);
            }
        }
        
        public static string DYNAMIC_CHECKLIST_SAFETY_FAIL {
            get {
                return ResourceManager.GetString("DYNAMIC_CHECKLIST_SAFETY_FAIL", resourceCulture);
            }
        }
        
        public static string DYNAMIC_CHECKLIST_TEMP_DIFF {
            get {
                return ResourceManager.GetString("DYNAMIC_CHECKLIST_TEMP_DIFF", resourceCulture);
            }
        }
        
        public static string EMAILADDRESS_VALIDATION {
            get {
                return ResourceManager.GetString("EMAILADDRESS_VALIDATION", resourceCulture);
            }
        }
        
        public static string EMERSON {
            get {
                return ResourceManager.GetString("EMERSON", resourceCulture);
            }
        }
        
        public static string emerson_alarm_Inactive {
            get {
                return ResourceManager.GetString("emerson_alarm_Inactive", resourceCulture);
            }
        }
        
        public static string emerson_alarm_Inactivity {
            get {
                return ResourceManager.GetString("emerson_alarm_Inactivity", resourceCulture);
            }
        }
        
        public static string emerson_alarm_Low_Battery {
            get {
                return ResourceManager.GetString("emerson_alarm_Low_Battery", resourceCulture);
            }
        }
        
        public static string emerson_alarm_Temperature {
            get {
                return ResourceManager.GetString("emerson_alarm_Temperature", resourceCulture);
            }
        }
        
        public static string ENTER_MY_COMPANY {
            get {
                return ResourceManager.GetString("ENTER_MY_COMPANY", resourceCulture);
            }
        }
        
        public static string Enter_Temperature_Text {
            get {
                return ResourceManager.GetString("Enter_Temperature_Text", resourceCulture);
            }
        }
        
        public static string ENTER_TOTAL_POLAR_MATERIALS {
            get {
                return ResourceManager.GetString("ENTER_TOTAL_POLAR_MATERIALS", resourceCulture);
            }
        }
        
        public static string ENTER_VALUE_HERE {
            get {
                return ResourceManager.GetString("ENTER_VALUE_HERE", resourceCulture);
            }
        }
        
        public static string EVENTPLEASEWAITALMOSTDONE {
            get {
                return ResourceManager.GetString("EVENTPLEASEWAITALMOSTDONE", resourceCulture);
            }
        }
        
        public static string EVENTPLEASEWAITAUTHE {
            get {
                return ResourceManager.GetString("EVENTPLEASEWAITAUTHE", resourceCulture);
            }
        }
        
        public static string EVENTPLEASEWAITDOWNLOADCHECKLIST {
            get {
                return ResourceManager.GetString("EVENTPLEASEWAITDOWNLOADCHECKLIST", resourceCulture);
            }
        }
        
        public static string EVENTPLEASEWAITDOWNLOADSUBMITCHECKLIST {
            get {
                return ResourceManager.GetString("EVENTPLEASEWAITDOWNLOADSUBMITCHECKLIST", resourceCulture);
            }
        }
        
        public static string EVENTPLEASEWAITFETCHCLOCKSTATUS {
            get {
                return ResourceManager.GetString("EVENTPLEASEWAITFETCHCLOCKSTATUS", resourceCulture);
            }
        }
        
        public static string EVENTPLEASEWAITFETCHDEPART {
            get {
                return ResourceManager.GetString("EVENTPLEASEWAITFETCHDEPART", resourceCulture);
            }
        }
        
        public static string EVENTPLEASEWAITUSERINFO {
            get {
                return ResourceManager.GetString("EVENTPLEASEWAITUSERINFO", resourceCulture);
            }
        }
        
        public static string EXPIRES_AT_TEXT {
            get {
                return ResourceManager.GetString("EXPIRES_AT_TEXT", resourceCulture);
            }
        }
        
        public static string FAHRENHEIT {
            get {
                return ResourceManager.GetString("FAHRENHEIT", resourceCulture);
            }
        }
        
        public static string FAILED_TRY_AGAIN_ALERT {
            get {
                return ResourceManager.GetString("FAILED_TRY_AGAIN_ALERT", resourceCulture);
            }
        }
        
        public static string FOOD_SERVICE_INTEL_TEXT {
            get {
                return ResourceManager.GetString("FOOD_SERVICE_INTEL_TEXT", resourceCulture);
            }
        }
        
        public static string FSA_COUNT {
            get {
                return ResourceManager.GetString("FSA_COUNT", resourceCulture);
            }
        }
        
        public static string FSA_FAILEDDEPARTMENTS {
            get {
                return ResourceManager.GetString("FSA_FAILEDDEPARTMENTS", resourceCulture);
            }
        }
        
        public static string FSA_HEADER {
            get {
                return ResourceManager.GetString("FSA_HEADER", resourceCulture);
            }
        }
        
        public static string FSA_MISSEDQUESTIONS {
            get {
                return ResourceManager.GetString("FSA_MISSEDQUESTIONS", resourceCulture);
            }
        }
        
        public static string GENERIC_NO {
            get {
                return ResourceManager.GetString("GENERIC_NO", resourceCulture);
            }
        }
        
        public static string GENERIC_REMOVE {
            get {
                return ResourceManager.GetString("GENERIC_REMOVE", resourceCulture);
            }
        }
        
        public static string GENERIC_YES {
            get {
                return ResourceManager.GetString("GENERIC_YES", resourceCulture);
            }
        }
        
        public static string GO_BACK {
            get {
                return ResourceManager.GetString("GO_BACK", resourceCulture);
            }
        }
        
        public static string HACCP_COLD_COMPLIANCE {
            get {
                return ResourceManager.GetString("HACCP_COLD_COMPLIANCE", resourceCulture);
            }
        }
        
        public static string HACCP_COMPLETION {
            get {
                return ResourceManager.GetString("HACCP_COMPLETION", resourceCulture);
            }
        }
        
        public static string HACCP_HOT_COMPLIANCE {
            get {
                return ResourceManager.GetString("HACCP_HOT_COMPLIANCE", resourceCulture);
            }
        }
        
        public static string HACCP_REPORT_INCOMPLETE {
            get {
                return ResourceManager.GetString("HACCP_REPORT_INCOMPLETE", resourceCulture);
            }
        }
        
        public static string HACCP_REPORT_MISSEDLISTS {
            get {
                return ResourceManager.GetString("HACCP_REPORT_MISSEDLISTS", resourceCulture);
            }
        }
        
        public static string HACCP_REPORT_OUTOFCOMPLIANCE {
            get {
                return ResourceManager.GetString("HACCP_REPORT_OUTOFCOMPLIANCE", resourceCulture);
            }
        }
        
        public static string HACCP_REPORT_REQUIREDCA {
            get {
                return ResourceManager.GetString("HACCP_REPORT_REQUIREDCA", resourceCulture);
            }
        }
        
        public static string High {
            get {
                return ResourceManager.GetString("High", resourceCulture);
            }
        }
        
        public static string HISTORY {
            get {
                return ResourceManager.GetString("HISTORY", resourceCulture);
            }
        }
        
        public static string HOME_PAGE_DESCRIPTION {
            get {
                return ResourceManager.GetString("HOME_PAGE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string HOME_PAGE_TITLE {
            get {
                return ResourceManager.GetString("HOME_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string HOMEPAGE_ALERT_BTN_OK {
            get {
                return ResourceManager.GetString("HOMEPAGE_ALERT_BTN_OK", resourceCulture);
            }
        }
        
        public static string HOMEPAGE_ALERT_TITLE {
            get {
                return ResourceManager.GetString("HOMEPAGE_ALERT_TITLE", resourceCulture);
            }
        }
        
        public static string HOMEPAGE_BTN_SCAN_QRCODE {
            get {
                return ResourceManager.GetString("HOMEPAGE_BTN_SCAN_QRCODE", resourceCulture);
            }
        }
        
        public static string HOMEPAGE_BTN_SELECT_AREA {
            get {
                return ResourceManager.GetString("HOMEPAGE_BTN_SELECT_AREA", resourceCulture);
            }
        }
        
        public static string HOMEPAGE_BTN_SUBMIT_REQ {
            get {
                return ResourceManager.GetString("HOMEPAGE_BTN_SUBMIT_REQ", resourceCulture);
            }
        }
        
        public static string HOMEPAGE_TITLE {
            get {
                return ResourceManager.GetString("HOMEPAGE_TITLE", resourceCulture);
            }
        }
        
        public static string INVALID_QR_CODE {
            get {
                return ResourceManager.GetString("INVALID_QR_CODE", resourceCulture);
            }
        }
        
        public static string jri_technical_CommunicationProblem {
            get {
                return ResourceManager.GetString("jri_technical_CommunicationProblem", resourceCulture);
            }
        }
        
        public static string jri_technical_LoRaSpy_DefaultButton {
            get {
                return ResourceManager.GetString("jri_technical_LoRaSpy_DefaultButton", resourceCulture);
            }
        }
        
        public static string jri_technical_LoRaSpy_DefaultDataFlash {
            get {
                return ResourceManager.GetString("jri_technical_LoRaSpy_DefaultDataFlash", resourceCulture);
            }
        }
        
        public static string jri_technical_LoRaSpy_DefaultGaugingTableV1Empty {
            get {
                return ResourceManager.GetString("jri_technical_LoRaSpy_DefaultGaugingTableV1Empty", resourceCulture);
            }
        }
        
        public static string jri_technical_LoRaSpy_DefaultGaugingTableV2Empty {
            get {
                return ResourceManager.GetString("jri_technical_LoRaSpy_DefaultGaugingTableV2Empty", resourceCulture);
            }
        }
        
        public static string jri_technical_LoRaSpy_DefaultLowBat {
            get {
                return ResourceManager.GetString("jri_technical_LoRaSpy_DefaultLowBat", resourceCulture);
            }
        }
        
        public static string jri_technical_LoRaSpy_DefaultParameters {
            get {
                return ResourceManager.GetString("jri_technical_LoRaSpy_DefaultParameters", resourceCulture);
            }
        }
        
        public static string jri_technical_LoRaSpy_DefaultProbeReadingV1 {
            get {
                return ResourceManager.GetString("jri_technical_LoRaSpy_DefaultProbeReadingV1", resourceCulture);
            }
        }
        
        public static string jri_technical_LoRaSpy_DefaultProbeReadingV2 {
            get {
                return ResourceManager.GetString("jri_technical_LoRaSpy_DefaultProbeReadingV2", resourceCulture);
            }
        }
        
        public static string jri_technical_NanoSpy_DefaultButton {
            get {
                return ResourceManager.GetString("jri_technical_NanoSpy_DefaultButton", resourceCulture);
            }
        }
        
        public static string jri_technical_NanoSpy_DefaultDataFlash {
            get {
                return ResourceManager.GetString("jri_technical_NanoSpy_DefaultDataFlash", resourceCulture);
            }
        }
        
        public static string jri_technical_NanoSpy_DefaultGaugingTableV1Empty {
            get {
                return ResourceManager.GetString("jri_technical_NanoSpy_DefaultGaugingTableV1Empty", resourceCulture);
            }
        }
        
        public static string jri_technical_NanoSpy_DefaultGaugingTableV2Empty {
            get {
                return ResourceManager.GetString("jri_technical_NanoSpy_DefaultGaugingTableV2Empty", resourceCulture);
            }
        }
        
        public static string jri_technical_NanoSpy_DefaultLowBat {
            get {
                return ResourceManager.GetString("jri_technical_NanoSpy_DefaultLowBat", resourceCulture);
            }
        }
        
        public static string jri_technical_NanoSpy_DefaultProbeReading {
            get {
                return ResourceManager.GetString("jri_technical_NanoSpy_DefaultProbeReading", resourceCulture);
            }
        }
        
        public static string jri_technical_NoAlarm {
            get {
                return ResourceManager.GetString("jri_technical_NoAlarm", resourceCulture);
            }
        }
        
        public static string jri_technical_PowerFailure {
            get {
                return ResourceManager.GetString("jri_technical_PowerFailure", resourceCulture);
            }
        }
        
        public static string jri_technical_PowerFailure_END {
            get {
                return ResourceManager.GetString("jri_technical_PowerFailure_END", resourceCulture);
            }
        }
        
        public static string jri_technical_SpyRF_FullMemory {
            get {
                return ResourceManager.GetString("jri_technical_SpyRF_FullMemory", resourceCulture);
            }
        }
        
        public static string jri_technical_SpyRF_LowBat {
            get {
                return ResourceManager.GetString("jri_technical_SpyRF_LowBat", resourceCulture);
            }
        }
        
        public static string jri_technical_SpyRF_NoMeasure {
            get {
                return ResourceManager.GetString("jri_technical_SpyRF_NoMeasure", resourceCulture);
            }
        }
        
        public static string jri_technical_SpyRF_RadioProblem {
            get {
                return ResourceManager.GetString("jri_technical_SpyRF_RadioProblem", resourceCulture);
            }
        }
        
        public static string jri_technical_SpyRF_SensorProblem {
            get {
                return ResourceManager.GetString("jri_technical_SpyRF_SensorProblem", resourceCulture);
            }
        }
        
        public static string jri_technical_SpyRF_SensorProblemV1 {
            get {
                return ResourceManager.GetString("jri_technical_SpyRF_SensorProblemV1", resourceCulture);
            }
        }
        
        public static string jri_technical_SpyRF_SensorProblemV2 {
            get {
                return ResourceManager.GetString("jri_technical_SpyRF_SensorProblemV2", resourceCulture);
            }
        }
        
        public static string jri_technical_SpyRF_SensorProblemV3 {
            get {
                return ResourceManager.GetString("jri_technical_SpyRF_SensorProblemV3", resourceCulture);
            }
        }
        
        public static string jri_technical_SpyRF_SensorProblemV4 {
            get {
                return ResourceManager.GetString("jri_technical_SpyRF_SensorProblemV4", resourceCulture);
            }
        }
        
        public static string jri_technical_Unknown {
            get {
                return ResourceManager.GetString("jri_technical_Unknown", resourceCulture);
            }
        }
        
        public static string jri_threshold_Accumulate_High_Critical {
            get {
                return ResourceManager.GetString("jri_threshold_Accumulate_High_Critical", resourceCulture);
            }
        }
        
        public static string jri_threshold_Accumulate_High_NotCritical {
            get {
                return ResourceManager.GetString("jri_threshold_Accumulate_High_NotCritical", resourceCulture);
            }
        }
        
        public static string jri_threshold_Accumulate_Low_Critical {
            get {
                return ResourceManager.GetString("jri_threshold_Accumulate_Low_Critical", resourceCulture);
            }
        }
        
        public static string jri_threshold_Accumulate_Low_NotCritical {
            get {
                return ResourceManager.GetString("jri_threshold_Accumulate_Low_NotCritical", resourceCulture);
            }
        }
        
        public static string jri_threshold_Continuous_High_Critical {
            get {
                return ResourceManager.GetString("jri_threshold_Continuous_High_Critical", resourceCulture);
            }
        }
        
        public static string jri_threshold_Continuous_High_NotCritical {
            get {
                return ResourceManager.GetString("jri_threshold_Continuous_High_NotCritical", resourceCulture);
            }
        }
        
        public static string jri_threshold_Continuous_Low_Critical {
            get {
                return ResourceManager.GetString("jri_threshold_Continuous_Low_Critical", resourceCulture);
            }
        }
        
        public static string jri_threshold_Continuous_Low_NotCritical {
            get {
                return ResourceManager.GetString("jri_threshold_Continuous_Low_NotCritical", resourceCulture);
            }
        }
        
        public static string jri_threshold_MKT_Critical {
            get {
                return ResourceManager.GetString("jri_threshold_MKT_Critical", resourceCulture);
            }
        }
        
        public static string jri_threshold_MKT_NotCritical {
            get {
                return ResourceManager.GetString("jri_threshold_MKT_NotCritical", resourceCulture);
            }
        }
        
        public static string jri_threshold_NoAlarm {
            get {
                return ResourceManager.GetString("jri_threshold_NoAlarm", resourceCulture);
            }
        }
        
        public static string jri_threshold_Opening_Critical {
            get {
                return ResourceManager.GetString("jri_threshold_Opening_Critical", resourceCulture);
            }
        }
        
        public static string jri_threshold_Opening_NotCritical {
            get {
                return ResourceManager.GetString("jri_threshold_Opening_NotCritical", resourceCulture);
            }
        }
        
        public static string LANGUAGE {
            get {
                return ResourceManager.GetString("LANGUAGE", resourceCulture);
            }
        }
        
        public static string LANGUAGEANDREGIONSELECTIONPAGE_TITLE {
            get {
                return ResourceManager.GetString("LANGUAGEANDREGIONSELECTIONPAGE_TITLE", resourceCulture);
            }
        }
        
        public static string LANGUAGEREGIONPAGE_BTN_SUBMIT {
            get {
                return ResourceManager.GetString("LANGUAGEREGIONPAGE_BTN_SUBMIT", resourceCulture);
            }
        }
        
        public static string LANGUAGEREGIONPAGE_SELECT_LANGUAGE {
            get {
                return ResourceManager.GetString("LANGUAGEREGIONPAGE_SELECT_LANGUAGE", resourceCulture);
            }
        }
        
        public static string LANGUAGEREGIONPAGE_SELECT_REGION {
            get {
                return ResourceManager.GetString("LANGUAGEREGIONPAGE_SELECT_REGION", resourceCulture);
            }
        }
        
        public static string LBL_RESOURCES_AND_TRAINING_MATERIALS {
            get {
                return ResourceManager.GetString("LBL_RESOURCES_AND_TRAINING_MATERIALS", resourceCulture);
            }
        }
        
        public static string LBL_TOP_BAR_BACKNAVIGATION {
            get {
                return ResourceManager.GetString("LBL_TOP_BAR_BACKNAVIGATION", resourceCulture);
            }
        }
        
        public static string LOBSTER_INC_TEXT {
            get {
                return ResourceManager.GetString("LOBSTER_INC_TEXT", resourceCulture);
            }
        }
        
        public static string LOGIN_ALERT_BTN_OK {
            get {
                return ResourceManager.GetString("LOGIN_ALERT_BTN_OK", resourceCulture);
            }
        }
        
        public static string LOGIN_ALERT_ERROR {
            get {
                return ResourceManager.GetString("LOGIN_ALERT_ERROR", resourceCulture);
            }
        }
        
        public static string LOGIN_ALERT_PASSWORDREQUIRED {
            get {
                return ResourceManager.GetString("LOGIN_ALERT_PASSWORDREQUIRED", resourceCulture);
            }
        }
        
        public static string LOGIN_ALERT_TIMEOUT_ERROR {
            get {
                return ResourceManager.GetString("LOGIN_ALERT_TIMEOUT_ERROR", resourceCulture);
            }
        }
        
        public static string LOGIN_ALERT_TITLE {
            get {
                return ResourceManager.GetString("LOGIN_ALERT_TITLE", resourceCulture);
            }
        }
        
        public static string LOGIN_ALERT_UNAUTHORIZED_ERROR {
            get {
                return ResourceManager.GetString("LOGIN_ALERT_UNAUTHORIZED_ERROR", resourceCulture);
            }
        }
        
        public static string LOGIN_ALERT_UPGRADE_ERROR {
            get {
                return ResourceManager.GetString("LOGIN_ALERT_UPGRADE_ERROR", resourceCulture);
            }
        }
        
        public static string LOGIN_ALERT_USERNAMEREQUIRED {
            get {
                return ResourceManager.GetString("LOGIN_ALERT_USERNAMEREQUIRED", resourceCulture);
            }
        }
        
        public static string LOGIN_BTN_LOGIN {
            get {
                return ResourceManager.GetString("LOGIN_BTN_LOGIN", resourceCulture);
            }
        }
        
        public static string LOGIN_CONTACT_BRATERO_SERVICE {
            get {
                return ResourceManager.GetString("LOGIN_CONTACT_BRATERO_SERVICE", resourceCulture);
            }
        }
        
        public static string LOGIN_FORCE_ALERT_TITLE {
            get {
                return ResourceManager.GetString("LOGIN_FORCE_ALERT_TITLE", resourceCulture);
            }
        }
        
        public static string LOGIN_PAGE_TITLE {
            get {
                return ResourceManager.GetString("LOGIN_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string LOGIN_TEXT_SELECTENVIORNMENTS {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_SELECTENVIORNMENTS", resourceCulture);
            }
        }
        
        public static string LOGIN_TEXT_SELECTIDPENVIORNMENTS {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_SELECTIDPENVIORNMENTS", resourceCulture);
            }
        }
        
        public static string LOGIN_TEXT_SELECTLANGUAGE {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_SELECTLANGUAGE", resourceCulture);
            }
        }
        
        public static string LOGIN_TEXT_USERNAME {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_USERNAME", resourceCulture);
            }
        }
        
        public static string LOGIN_TXT_PASSWORD {
            get {
                return ResourceManager.GetString("LOGIN_TXT_PASSWORD", resourceCulture);
            }
        }
        
        public static string LOGINPAGE_CONTINUE_WITHOUT_LOGGING_IN {
            get {
                return ResourceManager.GetString("LOGINPAGE_CONTINUE_WITHOUT_LOGGING_IN", resourceCulture);
            }
        }
        
        public static string LOGINPAGE_ENTER_PASSWORD {
            get {
                return ResourceManager.GetString("LOGINPAGE_ENTER_PASSWORD", resourceCulture);
            }
        }
        
        public static string LOGINPAGE_ENTER_USERNAME {
            get {
                return ResourceManager.GetString("LOGINPAGE_ENTER_USERNAME", resourceCulture);
            }
        }
        
        public static string LOGINPAGE_LOG_IN {
            get {
                return ResourceManager.GetString("LOGINPAGE_LOG_IN", resourceCulture);
            }
        }
        
        public static string LOGINPAGE_PASSWORD {
            get {
                return ResourceManager.GetString("LOGINPAGE_PASSWORD", resourceCulture);
            }
        }
        
        public static string LOGINPAGE_TITLE {
            get {
                return ResourceManager.GetString("LOGINPAGE_TITLE", resourceCulture);
            }
        }
        
        public static string LOGINPAGE_USERNAME {
            get {
                return ResourceManager.GetString("LOGINPAGE_USERNAME", resourceCulture);
            }
        }
        
        public static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }
        
        public static string LOWERCASES_EMAIL_VALIDATION {
            get {
                return ResourceManager.GetString("LOWERCASES_EMAIL_VALIDATION", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_ACCORDIAN_TITLE_CRITICALITEM {
            get {
                return ResourceManager.GetString("MANAGERHOME_ACCORDIAN_TITLE_CRITICALITEM", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_ACCORDIAN_TITLE_MANAGERCHECKLIST {
            get {
                return ResourceManager.GetString("MANAGERHOME_ACCORDIAN_TITLE_MANAGERCHECKLIST", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_COLUMN_DUEDATE {
            get {
                return ResourceManager.GetString("MANAGERHOME_COLUMN_DUEDATE", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_COLUMN_TITLE {
            get {
                return ResourceManager.GetString("MANAGERHOME_COLUMN_TITLE", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_KPI_30DAY {
            get {
                return ResourceManager.GetString("MANAGERHOME_KPI_30DAY", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_KPI_7DAY {
            get {
                return ResourceManager.GetString("MANAGERHOME_KPI_7DAY", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_KPI_GOAL {
            get {
                return ResourceManager.GetString("MANAGERHOME_KPI_GOAL", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_KPI_NODATA {
            get {
                return ResourceManager.GetString("MANAGERHOME_KPI_NODATA", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_KPI_TITLE {
            get {
                return ResourceManager.GetString("MANAGERHOME_KPI_TITLE", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_PAGE_TITLE {
            get {
                return ResourceManager.GetString("MANAGERHOME_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_TAB_OPEN {
            get {
                return ResourceManager.GetString("MANAGERHOME_TAB_OPEN", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_TAB_OVERDUE {
            get {
                return ResourceManager.GetString("MANAGERHOME_TAB_OVERDUE", resourceCulture);
            }
        }
        
        public static string MANAGERHOME_TEXT_KPI {
            get {
                return ResourceManager.GetString("MANAGERHOME_TEXT_KPI", resourceCulture);
            }
        }
        
        public static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        
        public static string MESSAGE {
            get {
                return ResourceManager.GetString("MESSAGE", resourceCulture);
            }
        }
        
        public static string MG365_ONLINETRAINING_PAGE_TITLE {
            get {
                return ResourceManager.GetString("MG365_ONLINETRAINING_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string MISSING_TRANSLATION {
            get {
                return ResourceManager.GetString("MISSING_TRANSLATION", resourceCulture);
            }
        }
        
        public static string MODAL_DONE_BTN {
            get {
                return ResourceManager.GetString("MODAL_DONE_BTN", resourceCulture);
            }
        }
        
        public static string MOREPAGE_PAGE_TITLE {
            get {
                return ResourceManager.GetString("MOREPAGE_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string NAVBAR_BTM_ASSOCIATECHECKLIST {
            get {
                return ResourceManager.GetString("NAVBAR_BTM_ASSOCIATECHECKLIST", resourceCulture);
            }
        }
        
        public static string NAVBAR_BTM_CONTACTECOLAB {
            get {
                return ResourceManager.GetString("NAVBAR_BTM_CONTACTECOLAB", resourceCulture);
            }
        }
        
        public static string NAVBAR_BTM_HOME {
            get {
                return ResourceManager.GetString("NAVBAR_BTM_HOME", resourceCulture);
            }
        }
        
        public static string NAVBAR_BTM_REPORTS {
            get {
                return ResourceManager.GetString("NAVBAR_BTM_REPORTS", resourceCulture);
            }
        }
        
        public static string NAVBAR_BTM_SERVICEREQUEST {
            get {
                return ResourceManager.GetString("NAVBAR_BTM_SERVICEREQUEST", resourceCulture);
            }
        }
        
        public static string NAVBAR_BTM_TRAINING {
            get {
                return ResourceManager.GetString("NAVBAR_BTM_TRAINING", resourceCulture);
            }
        }
        
        public static string NAVBAR_TOP_BACK {
            get {
                return ResourceManager.GetString("NAVBAR_TOP_BACK", resourceCulture);
            }
        }
        
        public static string NEED_HELP {
            get {
                return ResourceManager.GetString("NEED_HELP", resourceCulture);
            }
        }
        
        public static string Need_help_with_question_text {
            get {
                return ResourceManager.GetString("Need_help_with_question_text", resourceCulture);
            }
        }
        
        public static string NEW_MESSAGE {
            get {
                return ResourceManager.GetString("NEW_MESSAGE", resourceCulture);
            }
        }
        
        public static string NEW_PASSWORD {
            get {
                return ResourceManager.GetString("NEW_PASSWORD", resourceCulture);
            }
        }
        
        public static string NEXT {
            get {
                return ResourceManager.GetString("NEXT", resourceCulture);
            }
        }
        
        public static string NO_BLUETOOTH_DEVICE {
            get {
                return ResourceManager.GetString("NO_BLUETOOTH_DEVICE", resourceCulture);
            }
        }
        
        public static string No_bluetooth_device_connected_text {
            get {
                return ResourceManager.GetString("No_bluetooth_device_connected_text", resourceCulture);
            }
        }
        
        public static string No_checklists_available_to_review {
            get {
                return ResourceManager.GetString("No_checklists_available_to_review", resourceCulture);
            }
        }
        
        public static string NO_NETWORK_AVALABLE_MESSAGE {
            get {
                return ResourceManager.GetString("NO_NETWORK_AVALABLE_MESSAGE", resourceCulture);
            }
        }
        
        public static string NO_PENDING_CHECKLISTS_TEXT {
            get {
                return ResourceManager.GetString("NO_PENDING_CHECKLISTS_TEXT", resourceCulture);
            }
        }
        
        public static string NO_PRODUCT_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_PRODUCT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NO_SUPPORT_OPTIONS {
            get {
                return ResourceManager.GetString("NO_SUPPORT_OPTIONS", resourceCulture);
            }
        }
        
        public static string NON_COMPLIANT {
            get {
                return ResourceManager.GetString("NON_COMPLIANT", resourceCulture);
            }
        }
        
        public static string NOSPACE_EMAIL_VALIDATION {
            get {
                return ResourceManager.GetString("NOSPACE_EMAIL_VALIDATION", resourceCulture);
            }
        }
        
        public static string NOSYMBOL_EMAIL_VALIDATION {
            get {
                return ResourceManager.GetString("NOSYMBOL_EMAIL_VALIDATION", resourceCulture);
            }
        }
        
        public static string NOT_AVAILABLE_TEXT {
            get {
                return ResourceManager.GetString("NOT_AVAILABLE_TEXT", resourceCulture);
            }
        }
        
        public static string NOT_COMPLETED {
            get {
                return ResourceManager.GetString("NOT_COMPLETED", resourceCulture);
            }
        }
        
        public static string NOT_COMPLIANT {
            get {
                return ResourceManager.GetString("NOT_COMPLIANT", resourceCulture);
            }
        }
        
        public static string NOT_SUPPORTED_BY_DEVICE {
            get {
                return ResourceManager.GetString("NOT_SUPPORTED_BY_DEVICE", resourceCulture);
            }
        }
        
        public static string Not_this_Device_text {
            get {
                return ResourceManager.GetString("Not_this_Device_text", resourceCulture);
            }
        }
        
        public static string NOT_TO_BE_IN_THE_FORM_USER {
            get {
                return ResourceManager.GetString("NOT_TO_BE_IN_THE_FORM_USER", resourceCulture);
            }
        }
        
        public static string NOTIFICATION {
            get {
                return ResourceManager.GetString("NOTIFICATION", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_ALERT_BTN_VIEW {
            get {
                return ResourceManager.GetString("NOTIFICATION_ALERT_BTN_VIEW", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_ALERT_HIGH_PRIORITY {
            get {
                return ResourceManager.GetString("NOTIFICATION_ALERT_HIGH_PRIORITY", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_BTN_DELETE {
            get {
                return ResourceManager.GetString("NOTIFICATION_BTN_DELETE", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_BTN_OK {
            get {
                return ResourceManager.GetString("NOTIFICATION_BTN_OK", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TXT_PRIORITY {
            get {
                return ResourceManager.GetString("NOTIFICATION_TXT_PRIORITY", resourceCulture);
            }
        }
        
        public static string NOTIFICATIONS_PAGE_TITLE {
            get {
                return ResourceManager.GetString("NOTIFICATIONS_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string OFFLINE_ALERT_MESSAGE_PAGE {
            get {
                return ResourceManager.GetString("OFFLINE_ALERT_MESSAGE_PAGE", resourceCulture);
            }
        }
        
        public static string OFFLINE_ALERT_MESSAGE_PAGE_TITLE {
            get {
                return ResourceManager.GetString("OFFLINE_ALERT_MESSAGE_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string OFFLINE_ALERT_MESSAGE_POPUP {
            get {
                return ResourceManager.GetString("OFFLINE_ALERT_MESSAGE_POPUP", resourceCulture);
            }
        }
        
        public static string OFFLINE_MODE_ENABLE_MESSAGE {
            get {
                return ResourceManager.GetString("OFFLINE_MODE_ENABLE_MESSAGE", resourceCulture);
            }
        }
        
        public static string OFFLINE_MODE_LOGOUT_ALERT {
            get {
                return ResourceManager.GetString("OFFLINE_MODE_LOGOUT_ALERT", resourceCulture);
            }
        }
        
        public static string OFFLINE_MODE_MESSAGE {
            get {
                return ResourceManager.GetString("OFFLINE_MODE_MESSAGE", resourceCulture);
            }
        }
        
        public static string OFFLINE_MODE_TITLE {
            get {
                return ResourceManager.GetString("OFFLINE_MODE_TITLE", resourceCulture);
            }
        }
        
        public static string OIL_MONITORING_PAGE_TITLE {
            get {
                return ResourceManager.GetString("OIL_MONITORING_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string ONCE {
            get {
                return ResourceManager.GetString("ONCE", resourceCulture);
            }
        }
        
        public static string ONLINETRAINING_PAGE_TITLE {
            get {
                return ResourceManager.GetString("ONLINETRAINING_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string ONLINETRAINING_PAGE_TITLE_MG365 {
            get {
                return ResourceManager.GetString("ONLINETRAINING_PAGE_TITLE_MG365", resourceCulture);
            }
        }
        
        public static string ONLINETRAINING_PAGE_TITLE_QSR {
            get {
                return ResourceManager.GetString("ONLINETRAINING_PAGE_TITLE_QSR", resourceCulture);
            }
        }
        
        public static string OOPS_SOMETHING_WENT_WRONG {
            get {
                return ResourceManager.GetString("OOPS_SOMETHING_WENT_WRONG", resourceCulture);
            }
        }
        
        public static string OR_KEYWORD {
            get {
                return ResourceManager.GetString("OR_KEYWORD", resourceCulture);
            }
        }
        
        public static string PARTIALLY_COMPLETED {
            get {
                return ResourceManager.GetString("PARTIALLY_COMPLETED", resourceCulture);
            }
        }
        
        public static string PASSWORD_CHANGE {
            get {
                return ResourceManager.GetString("PASSWORD_CHANGE", resourceCulture);
            }
        }
        
        public static string PASSWORD_CHANGE_ALERT {
            get {
                return ResourceManager.GetString("PASSWORD_CHANGE_ALERT", resourceCulture);
            }
        }
        
        public static string PENDING_CHECKLISTS {
            get {
                return ResourceManager.GetString("PENDING_CHECKLISTS", resourceCulture);
            }
        }
        
        public static string PERCENT_TPM {
            get {
                return ResourceManager.GetString("PERCENT_TPM", resourceCulture);
            }
        }
        
        public static string PHONEACCESSDENIEDMESSAGE {
            get {
                return ResourceManager.GetString("PHONEACCESSDENIEDMESSAGE", resourceCulture);
            }
        }
        
        public static string PLAYSTORE_NAVIGATION_ALERT_BODY {
            get {
                return ResourceManager.GetString("PLAYSTORE_NAVIGATION_ALERT_BODY", resourceCulture);
            }
        }
        
        public static string PLAYSTORE_NAVIGATION_ALERT_TITLE {
            get {
                return ResourceManager.GetString("PLAYSTORE_NAVIGATION_ALERT_TITLE", resourceCulture);
            }
        }
        
        public static string PLEASE_ENTER_YOUR_COMPANY {
            get {
                return ResourceManager.GetString("PLEASE_ENTER_YOUR_COMPANY", resourceCulture);
            }
        }
        
        public static string PLEASE_SELECT_YOUR_BRAND {
            get {
                return ResourceManager.GetString("PLEASE_SELECT_YOUR_BRAND", resourceCulture);
            }
        }
        
        public static string PLEASEWAITMSG {
            get {
                return ResourceManager.GetString("PLEASEWAITMSG", resourceCulture);
            }
        }
        
        public static string POOR_CONNECTIVTY_MESSAGE {
            get {
                return ResourceManager.GetString("POOR_CONNECTIVTY_MESSAGE", resourceCulture);
            }
        }
        
        public static string POPUP_CANCEL_TITLE {
            get {
                return ResourceManager.GetString("POPUP_CANCEL_TITLE", resourceCulture);
            }
        }
        
        public static string POPUP_MENU_TITLE {
            get {
                return ResourceManager.GetString("POPUP_MENU_TITLE", resourceCulture);
            }
        }
        
        public static string PRELOGINPAGE_GENERAL_ACCESS {
            get {
                return ResourceManager.GetString("PRELOGINPAGE_GENERAL_ACCESS", resourceCulture);
            }
        }
        
        public static string PRELOGINPAGE_SPECIFIC_USER {
            get {
                return ResourceManager.GetString("PRELOGINPAGE_SPECIFIC_USER", resourceCulture);
            }
        }
        
        public static string PRELOGINPAGE_TITLE {
            get {
                return ResourceManager.GetString("PRELOGINPAGE_TITLE", resourceCulture);
            }
        }
        
        public static string PREPNPRINT_TEXT {
            get {
                return ResourceManager.GetString("PREPNPRINT_TEXT", resourceCulture);
            }
        }
        
        public static string PRINT_FOOD_LABEL {
            get {
                return ResourceManager.GetString("PRINT_FOOD_LABEL", resourceCulture);
            }
        }
        
        public static string ProductSimulation {
            get {
                return ResourceManager.GetString("ProductSimulation", resourceCulture);
            }
        }
        
        public static string PW_MUST_CONTAIN {
            get {
                return ResourceManager.GetString("PW_MUST_CONTAIN", resourceCulture);
            }
        }
        
        public static string QR_BOTTOM_DESC_TEXT {
            get {
                return ResourceManager.GetString("QR_BOTTOM_DESC_TEXT", resourceCulture);
            }
        }
        
        public static string QR_TOP_DESC_TEXT {
            get {
                return ResourceManager.GetString("QR_TOP_DESC_TEXT", resourceCulture);
            }
        }
        
        public static string QUANTITY_ON_HAND {
            get {
                return ResourceManager.GetString("QUANTITY_ON_HAND", resourceCulture);
            }
        }
        
        public static string QUANTITY_ON_HAND_IN {
            get {
                return ResourceManager.GetString("QUANTITY_ON_HAND_IN", resourceCulture);
            }
        }
        
        public static string QUESTION_BTN_TAKEPHOTO {
            get {
                return ResourceManager.GetString("QUESTION_BTN_TAKEPHOTO", resourceCulture);
            }
        }
        
        public static string QUESTION_BTN_TAKEPHOTO_OPTIONAL {
            get {
                return ResourceManager.GetString("QUESTION_BTN_TAKEPHOTO_OPTIONAL", resourceCulture);
            }
        }
        
        public static string QUESTION_BTN_TAKEPHOTO_REQUIRED {
            get {
                return ResourceManager.GetString("QUESTION_BTN_TAKEPHOTO_REQUIRED", resourceCulture);
            }
        }
        
        public static string QUESTION_CHECKBOX_TEXT {
            get {
                return ResourceManager.GetString("QUESTION_CHECKBOX_TEXT", resourceCulture);
            }
        }
        
        public static string QUESTION_COMPLETED_TEXT {
            get {
                return ResourceManager.GetString("QUESTION-COMPLETED_TEXT", resourceCulture);
            }
        }
        
        public static string QUESTION_HELP {
            get {
                return ResourceManager.GetString("QUESTION_HELP", resourceCulture);
            }
        }
        
        public static string QUESTION_HELP_BTN_OK {
            get {
                return ResourceManager.GetString("QUESTION_HELP_BTN_OK", resourceCulture);
            }
        }
        
        public static string QUESTION_HELP_TITLE {
            get {
                return ResourceManager.GetString("QUESTION_HELP_TITLE", resourceCulture);
            }
        }
        
        public static string QUESTION_NOT_AVAILABLE_POPUP_MESSAGE {
            get {
                return ResourceManager.GetString("QUESTION_NOT_AVAILABLE_POPUP_MESSAGE", resourceCulture);
            }
        }
        
        public static string QUESTION_NOT_AVAILABLE_POPUP_TITLE {
            get {
                return ResourceManager.GetString("QUESTION_NOT_AVAILABLE_POPUP_TITLE", resourceCulture);
            }
        }
        
        public static string RECOMMENDED_ON_HAND {
            get {
                return ResourceManager.GetString("RECOMMENDED_ON_HAND", resourceCulture);
            }
        }
        
        public static string RECOMMENDED_ORDER {
            get {
                return ResourceManager.GetString("RECOMMENDED_ORDER", resourceCulture);
            }
        }
        
        public static string RECONNECT_ALERT_MESSAGE {
            get {
                return ResourceManager.GetString("RECONNECT_ALERT_MESSAGE", resourceCulture);
            }
        }
        
        public static string RECONNECT_ALERT_OK {
            get {
                return ResourceManager.GetString("RECONNECT_ALERT_OK", resourceCulture);
            }
        }
        
        public static string RECONNECT_ALERT_TITLE {
            get {
                return ResourceManager.GetString("RECONNECT_ALERT_TITLE", resourceCulture);
            }
        }
        
        public static string REENTER_NEWPW {
            get {
                return ResourceManager.GetString("REENTER_NEWPW", resourceCulture);
            }
        }
        
        public static string REFRESH_LOGOUT_MESSAGE {
            get {
                return ResourceManager.GetString("REFRESH_LOGOUT_MESSAGE", resourceCulture);
            }
        }
        
        public static string REMOTE_TEMPERATURE_MONITORING {
            get {
                return ResourceManager.GetString("REMOTE_TEMPERATURE_MONITORING", resourceCulture);
            }
        }
        
        public static string REMOVE_LOCATION {
            get {
                return ResourceManager.GetString("REMOVE_LOCATION", resourceCulture);
            }
        }
        
        public static string REMOVE_LOCATION_ALERT {
            get {
                return ResourceManager.GetString("REMOVE_LOCATION_ALERT", resourceCulture);
            }
        }
        
        public static string REPORT_CHECKLISTS_BYNAME {
            get {
                return ResourceManager.GetString("REPORT_CHECKLISTS_BYNAME", resourceCulture);
            }
        }
        
        public static string REPORT_CHECKLISTS_BYTIME {
            get {
                return ResourceManager.GetString("REPORT_CHECKLISTS_BYTIME", resourceCulture);
            }
        }
        
        public static string REPORT_CHECKLISTS_HEADER {
            get {
                return ResourceManager.GetString("REPORT_CHECKLISTS_HEADER", resourceCulture);
            }
        }
        
        public static string REPORT_CHECKLISTS_STATUS {
            get {
                return ResourceManager.GetString("REPORT_CHECKLISTS_STATUS", resourceCulture);
            }
        }
        
        public static string REPORT_CHECKLISTS_TIME {
            get {
                return ResourceManager.GetString("REPORT_CHECKLISTS_TIME", resourceCulture);
            }
        }
        
        public static string REPORT_DOWNLOAD_FAILED_MESSAGE {
            get {
                return ResourceManager.GetString("REPORT_DOWNLOAD_FAILED_MESSAGE", resourceCulture);
            }
        }
        
        public static string REPORT_DOWNLOAD_SUCCESSFUL_MESSAGE {
            get {
                return ResourceManager.GetString("REPORT_DOWNLOAD_SUCCESSFUL_MESSAGE", resourceCulture);
            }
        }
        
        public static string REPORT_FROM_DATE {
            get {
                return ResourceManager.GetString("REPORT_FROM_DATE", resourceCulture);
            }
        }
        
        public static string REPORT_NO_AREAS_SELECTED {
            get {
                return ResourceManager.GetString("REPORT_NO_AREAS_SELECTED", resourceCulture);
            }
        }
        
        public static string REPORT_NO_CHECKLISTS_SELECTED {
            get {
                return ResourceManager.GetString("REPORT_NO_CHECKLISTS_SELECTED", resourceCulture);
            }
        }
        
        public static string REPORT_PARAMAETER_SEARCH_PLACE_HOLDER {
            get {
                return ResourceManager.GetString("REPORT_PARAMAETER_SEARCH_PLACE_HOLDER", resourceCulture);
            }
        }
        
        public static string REPORT_PARAMETER_AREA_TITLE {
            get {
                return ResourceManager.GetString("REPORT_PARAMETER_AREA_TITLE", resourceCulture);
            }
        }
        
        public static string REPORT_PARAMETER_CHECKLIST_TITLE {
            get {
                return ResourceManager.GetString("REPORT_PARAMETER_CHECKLIST_TITLE", resourceCulture);
            }
        }
        
        public static string REPORT_PARAMETER_SELECT {
            get {
                return ResourceManager.GetString("REPORT_PARAMETER_SELECT", resourceCulture);
            }
        }
        
        public static string REPORT_QUESTION_COMPLIANCE {
            get {
                return ResourceManager.GetString("REPORT_QUESTION_COMPLIANCE", resourceCulture);
            }
        }
        
        public static string REPORT_SUBMISSION_COMPLIANCE {
            get {
                return ResourceManager.GetString("REPORT_SUBMISSION_COMPLIANCE", resourceCulture);
            }
        }
        
        public static string REPORT_TITLE_SEVENDAY {
            get {
                return ResourceManager.GetString("REPORT_TITLE_SEVENDAY", resourceCulture);
            }
        }
        
        public static string REPORT_TITLE_SIXTYDAY {
            get {
                return ResourceManager.GetString("REPORT_TITLE_SIXTYDAY", resourceCulture);
            }
        }
        
        public static string REPORT_TITLE_STOREREPORT {
            get {
                return ResourceManager.GetString("REPORT_TITLE_STOREREPORT", resourceCulture);
            }
        }
        
        public static string REPORT_TITLE_THIRTYDAY {
            get {
                return ResourceManager.GetString("REPORT_TITLE_THIRTYDAY", resourceCulture);
            }
        }
        
        public static string REPORT_TITLE_YESTERDAY {
            get {
                return ResourceManager.GetString("REPORT_TITLE_YESTERDAY", resourceCulture);
            }
        }
        
        public static string REPORT_TO_DATE {
            get {
                return ResourceManager.GetString("REPORT_TO_DATE", resourceCulture);
            }
        }
        
        public static string REPORT_TXT_QUESTION_COMPLIANCE {
            get {
                return ResourceManager.GetString("REPORT_TXT_QUESTION_COMPLIANCE", resourceCulture);
            }
        }
        
        public static string REPORT_TXT_SUBMISSION_COMPLIANCE {
            get {
                return ResourceManager.GetString("REPORT_TXT_SUBMISSION_COMPLIANCE", resourceCulture);
            }
        }
        
        public static string REPORTS_LBL_CLICK_FOR_DETAIL {
            get {
                return ResourceManager.GetString("REPORTS_LBL_CLICK_FOR_DETAIL", resourceCulture);
            }
        }
        
        public static string REPORTS_LBL_OVERALL {
            get {
                return ResourceManager.GetString("REPORTS_LBL_OVERALL", resourceCulture);
            }
        }
        
        public static string REPORTS_PAGE_NO_CONNECTION {
            get {
                return ResourceManager.GetString("REPORTS_PAGE_NO_CONNECTION", resourceCulture);
            }
        }
        
        public static string REPORTS_PAGE_NONETWORK {
            get {
                return ResourceManager.GetString("REPORTS_PAGE_NONETWORK", resourceCulture);
            }
        }
        
        public static string REPORTS_PAGE_TITLE {
            get {
                return ResourceManager.GetString("REPORTS_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string REPORTS_TITLE {
            get {
                return ResourceManager.GetString("REPORTS_TITLE", resourceCulture);
            }
        }
        
        public static string REPORTS_TXT_REPORTS {
            get {
                return ResourceManager.GetString("REPORTS_TXT_REPORTS", resourceCulture);
            }
        }
        
        public static string RESOURCE_UNVAILABLE_MESSAGE {
            get {
                return ResourceManager.GetString("RESOURCE_UNVAILABLE_MESSAGE", resourceCulture);
            }
        }
        
        public static string RESOURCES_AND_TRAINING_MATERIALS {
            get {
                return ResourceManager.GetString("RESOURCES_AND_TRAINING_MATERIALS", resourceCulture);
            }
        }
        
        public static string REST_OIL_LEVEL {
            get {
                return ResourceManager.GetString("REST_OIL_LEVEL", resourceCulture);
            }
        }
        
        public static string Retake_temperature {
            get {
                return ResourceManager.GetString("Retake_temperature", resourceCulture);
            }
        }
        
        public static string Review_Completed_Text {
            get {
                return ResourceManager.GetString("Review_Completed_Text", resourceCulture);
            }
        }
        
        public static string ROLE_CHANGE {
            get {
                return ResourceManager.GetString("ROLE_CHANGE", resourceCulture);
            }
        }
        
        public static string ROLE_CHANGE_ALERT {
            get {
                return ResourceManager.GetString("ROLE_CHANGE_ALERT", resourceCulture);
            }
        }
        
        public static string RTM_DoorContact_Alarm {
            get {
                return ResourceManager.GetString("RTM_DoorContact_Alarm", resourceCulture);
            }
        }
        
        public static string RTM_Error_Alarm {
            get {
                return ResourceManager.GetString("RTM_Error_Alarm", resourceCulture);
            }
        }
        
        public static string RTM_Inactivity_Alarm {
            get {
                return ResourceManager.GetString("RTM_Inactivity_Alarm", resourceCulture);
            }
        }
        
        public static string RTM_LowBattery_Alarm {
            get {
                return ResourceManager.GetString("RTM_LowBattery_Alarm", resourceCulture);
            }
        }
        
        public static string RTM_Threshold_Alarm {
            get {
                return ResourceManager.GetString("RTM_Threshold_Alarm", resourceCulture);
            }
        }
        
        public static string SCAN_QR_CODE {
            get {
                return ResourceManager.GetString("SCAN_QR_CODE", resourceCulture);
            }
        }
        
        public static string SCANNING_FOR_BLUETOOTH {
            get {
                return ResourceManager.GetString("SCANNING_FOR_BLUETOOTH", resourceCulture);
            }
        }
        
        public static string Scanning_text {
            get {
                return ResourceManager.GetString("Scanning_text", resourceCulture);
            }
        }
        
        public static string SELECT_A_DATE {
            get {
                return ResourceManager.GetString("SELECT_A_DATE", resourceCulture);
            }
        }
        
        public static string SELECT_EQUIPMENT_FOR_TEMP {
            get {
                return ResourceManager.GetString("SELECT_EQUIPMENT_FOR_TEMP", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE {
            get {
                return ResourceManager.GetString("SENSOR_TYPE", resourceCulture);
            }
        }
        
        public static string SERVER_ERR {
            get {
                return ResourceManager.GetString("SERVER_ERR", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_ADDRESS {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_ADDRESS", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_ALT_PHONE_NUMBER {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_ALT_PHONE_NUMBER", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_CAN_WAIT {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_CAN_WAIT", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_CITY {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_CITY", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_FIRST_NAME {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_FIRST_NAME", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_LAST_NAME {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_LAST_NAME", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_NO {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_NO", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_PHONE_NUMBER {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_PHONE_NUMBER", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_PURPOSE {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_PURPOSE", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_REQUEST_NATURE {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_REQUEST_NATURE", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_STATE {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_STATE", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_STORE_DEPARTMENT {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_STORE_DEPARTMENT", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_STORE_NAME {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_STORE_NAME", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_STORE_NUMBER {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_STORE_NUMBER", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_SUBMIT {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_SUBMIT", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_TITLE {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_TITLE", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_YES {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_YES", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_LBL_ZIP {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_LBL_ZIP", resourceCulture);
            }
        }
        
        public static string SERVICE_UNAVAILABLE_MESSAGE {
            get {
                return ResourceManager.GetString("SERVICE_UNAVAILABLE_MESSAGE", resourceCulture);
            }
        }
        
        public static string SERVICELOCATION_NULL_ERROR {
            get {
                return ResourceManager.GetString("SERVICELOCATION_NULL_ERROR", resourceCulture);
            }
        }
        
        public static string SERVICEREQUESTPAGE_TITLE {
            get {
                return ResourceManager.GetString("SERVICEREQUESTPAGE_TITLE", resourceCulture);
            }
        }
        
        public static string SET_TIMEZONE_ERROR {
            get {
                return ResourceManager.GetString("SET_TIMEZONE_ERROR", resourceCulture);
            }
        }
        
        public static string SETTINGS_BLUETOOTH_DEVICE_SECTION {
            get {
                return ResourceManager.GetString("SETTINGS_BLUETOOTH_DEVICE_SECTION", resourceCulture);
            }
        }
        
        public static string SETTINGS_CELSIUS {
            get {
                return ResourceManager.GetString("SETTINGS_CELSIUS", resourceCulture);
            }
        }
        
        public static string SETTINGS_CONFIRMPOPUP_CANCEL {
            get {
                return ResourceManager.GetString("SETTINGS_CONFIRMPOPUP_CANCEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_CONFIRMPOPUP_CONFIRM {
            get {
                return ResourceManager.GetString("SETTINGS_CONFIRMPOPUP_CONFIRM", resourceCulture);
            }
        }
        
        public static string SETTINGS_CONFIRMPOPUP_MESSAGE {
            get {
                return ResourceManager.GetString("SETTINGS_CONFIRMPOPUP_MESSAGE", resourceCulture);
            }
        }
        
        public static string SETTINGS_CONFIRMPOPUP_OK {
            get {
                return ResourceManager.GetString("SETTINGS_CONFIRMPOPUP_OK", resourceCulture);
            }
        }
        
        public static string SETTINGS_CONFIRMPOPUP_TITLE {
            get {
                return ResourceManager.GetString("SETTINGS_CONFIRMPOPUP_TITLE", resourceCulture);
            }
        }
        
        public static string SETTINGS_CORPORATE_DEFAULT {
            get {
                return ResourceManager.GetString("SETTINGS_CORPORATE_DEFAULT", resourceCulture);
            }
        }
        
        public static string SETTINGS_FAHRENHEIT {
            get {
                return ResourceManager.GetString("SETTINGS_FAHRENHEIT", resourceCulture);
            }
        }
        
        public static string SETTINGS_LANGUAGE_SELECTION_TITLE {
            get {
                return ResourceManager.GetString("SETTINGS_LANGUAGE_SELECTION_TITLE", resourceCulture);
            }
        }
        
        public static string SETTINGS_OFFLINE_MODE {
            get {
                return ResourceManager.GetString("SETTINGS_OFFLINE_MODE", resourceCulture);
            }
        }
        
        public static string SETTINGS_ONLINE_MODE {
            get {
                return ResourceManager.GetString("SETTINGS_ONLINE_MODE", resourceCulture);
            }
        }
        
        public static string SETTINGS_ONLINE_MODE_CURRENTLY_OFFLINE {
            get {
                return ResourceManager.GetString("SETTINGS_ONLINE_MODE_CURRENTLY_OFFLINE", resourceCulture);
            }
        }
        
        public static string SETTINGS_ONLINE_MODE_CURRENTLY_ONLINE {
            get {
                return ResourceManager.GetString("SETTINGS_ONLINE_MODE_CURRENTLY_ONLINE", resourceCulture);
            }
        }
        
        public static string SETTINGS_ONLINE_MODE_OFF {
            get {
                return ResourceManager.GetString("SETTINGS_ONLINE_MODE_OFF", resourceCulture);
            }
        }
        
        public static string SETTINGS_ONLINE_MODE_ON {
            get {
                return ResourceManager.GetString("SETTINGS_ONLINE_MODE_ON", resourceCulture);
            }
        }
        
        public static string SETTINGS_PAGE_TITLE {
            get {
                return ResourceManager.GetString("SETTINGS_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string SETTINGS_RESET_BYOD_SETTINGS {
            get {
                return ResourceManager.GetString("SETTINGS_RESET_BYOD_SETTINGS", resourceCulture);
            }
        }
        
        public static string SETTINGS_SELECT_BLUETOOTH_DEVICE {
            get {
                return ResourceManager.GetString("SETTINGS_SELECT_BLUETOOTH_DEVICE", resourceCulture);
            }
        }
        
        public static string SETTINGS_SELECT_TEMPERATURE_SCALE {
            get {
                return ResourceManager.GetString("SETTINGS_SELECT_TEMPERATURE_SCALE", resourceCulture);
            }
        }
        
        public static string SETUP_REQUIRED_ALERT {
            get {
                return ResourceManager.GetString("SETUP_REQUIRED_ALERT", resourceCulture);
            }
        }
        
        public static string SETUP_REQUIRED_TITLE {
            get {
                return ResourceManager.GetString("SETUP_REQUIRED_TITLE", resourceCulture);
            }
        }
        
        public static string SIGNOFF_COMMENTS {
            get {
                return ResourceManager.GetString("SIGNOFF_COMMENTS", resourceCulture);
            }
        }
        
        public static string SIGNOFF_COMPLETEDBY {
            get {
                return ResourceManager.GetString("SIGNOFF_COMPLETEDBY", resourceCulture);
            }
        }
        
        public static string SIGNOFF_FAILED_MSG {
            get {
                return ResourceManager.GetString("SIGNOFF_FAILED_MSG", resourceCulture);
            }
        }
        
        public static string SIGNOFF_REVIEWED {
            get {
                return ResourceManager.GetString("SIGNOFF_REVIEWED", resourceCulture);
            }
        }
        
        public static string SIGNOFF_REVIEWEDBY {
            get {
                return ResourceManager.GetString("SIGNOFF_REVIEWEDBY", resourceCulture);
            }
        }
        
        public static string SIGNOFF_ReviewedBy_Text {
            get {
                return ResourceManager.GetString("SIGNOFF_ReviewedBy_Text", resourceCulture);
            }
        }
        
        public static string SIGNOFF_STATUS {
            get {
                return ResourceManager.GetString("SIGNOFF_STATUS", resourceCulture);
            }
        }
        
        public static string SIGNOFF_SubmittedAt_Text {
            get {
                return ResourceManager.GetString("SIGNOFF_SubmittedAt_Text", resourceCulture);
            }
        }
        
        public static string SIGNOFF_SubmittedBy_Text {
            get {
                return ResourceManager.GetString("SIGNOFF_SubmittedBy_Text", resourceCulture);
            }
        }
        
        public static string SIGNOFF_SUCCESS_MSG {
            get {
                return ResourceManager.GetString("SIGNOFF_SUCCESS_MSG", resourceCulture);
            }
        }
        
        public static string SIGNOFF_TIME {
            get {
                return ResourceManager.GetString("SIGNOFF_TIME", resourceCulture);
            }
        }
        
        public static string SIGNOFF_TITLE {
            get {
                return ResourceManager.GetString("SIGNOFF_TITLE", resourceCulture);
            }
        }
        
        public static string SIGNOFF_TODAY_HEADER {
            get {
                return ResourceManager.GetString("SIGNOFF_TODAY_HEADER", resourceCulture);
            }
        }
        
        public static string SIGNOFF_YESTERDAY_HEADER {
            get {
                return ResourceManager.GetString("SIGNOFF_YESTERDAY_HEADER", resourceCulture);
            }
        }
        
        public static string SKU {
            get {
                return ResourceManager.GetString("SKU", resourceCulture);
            }
        }
        
        public static string SPARK_COMPLETION {
            get {
                return ResourceManager.GetString("SPARK_COMPLETION", resourceCulture);
            }
        }
        
        public static string SPARK_LANGUAGE_SELECTION_TEXT {
            get {
                return ResourceManager.GetString("SPARK_LANGUAGE_SELECTION_TEXT", resourceCulture);
            }
        }
        
        public static string SPARK_LANGUAGE_SELECTION_TITLE {
            get {
                return ResourceManager.GetString("SPARK_LANGUAGE_SELECTION_TITLE", resourceCulture);
            }
        }
        
        public static string SPARKS_LANGUAGE_CHANGED_MESSAGE {
            get {
                return ResourceManager.GetString("SPARKS_LANGUAGE_CHANGED_MESSAGE", resourceCulture);
            }
        }
        
        public static string START_END_TIME_TITLE {
            get {
                return ResourceManager.GetString("START_END_TIME_TITLE", resourceCulture);
            }
        }
        
        public static string STORE_ASSIGNMENT_PAGE_TITLE {
            get {
                return ResourceManager.GetString("STORE_ASSIGNMENT_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string STORE_DASHBOARD_PAGE_TITLE {
            get {
                return ResourceManager.GetString("STORE_DASHBOARD_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string STORE_NOT_ALIGNED_ERR {
            get {
                return ResourceManager.GetString("STORE_NOT_ALIGNED_ERR", resourceCulture);
            }
        }
        
        public static string STORE_PERMISSION_ALERT {
            get {
                return ResourceManager.GetString("STORE_PERMISSION_ALERT", resourceCulture);
            }
        }
        
        public static string STORE_REPORTS_LABEL {
            get {
                return ResourceManager.GetString("STORE_REPORTS_LABEL", resourceCulture);
            }
        }
        
        public static string STORE_SELECTION_ALERT {
            get {
                return ResourceManager.GetString("STORE_SELECTION_ALERT", resourceCulture);
            }
        }
        
        public static string STORE_SELECTION_INSTRUCTIONS_LOCATION {
            get {
                return ResourceManager.GetString("STORE_SELECTION_INSTRUCTIONS_LOCATION", resourceCulture);
            }
        }
        
        public static string STORE_SELECTION_INSTRUCTIONS_NO_LOCATION {
            get {
                return ResourceManager.GetString("STORE_SELECTION_INSTRUCTIONS_NO_LOCATION", resourceCulture);
            }
        }
        
        public static string STORE_SELECTION_INVALID_LOCATION_SEARCH {
            get {
                return ResourceManager.GetString("STORE_SELECTION_INVALID_LOCATION_SEARCH", resourceCulture);
            }
        }
        
        public static string STORE_SELECTION_LOADING {
            get {
                return ResourceManager.GetString("STORE_SELECTION_LOADING", resourceCulture);
            }
        }
        
        public static string STORE_SELECTION_LOGOUT {
            get {
                return ResourceManager.GetString("STORE_SELECTION_LOGOUT", resourceCulture);
            }
        }
        
        public static string STORE_SELECTION_NEARBY {
            get {
                return ResourceManager.GetString("STORE_SELECTION_NEARBY", resourceCulture);
            }
        }
        
        public static string STORE_SELECTION_NO_LOCATION {
            get {
                return ResourceManager.GetString("STORE_SELECTION_NO_LOCATION", resourceCulture);
            }
        }
        
        public static string STORE_SELECTION_PAGE_TITLE {
            get {
                return ResourceManager.GetString("STORE_SELECTION_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string STORE_SELECTION_STORE_NUMBER {
            get {
                return ResourceManager.GetString("STORE_SELECTION_STORE_NUMBER", resourceCulture);
            }
        }
        
        public static string STORE_SELECTION_USER_ADDRESS {
            get {
                return ResourceManager.GetString("STORE_SELECTION_USER_ADDRESS", resourceCulture);
            }
        }
        
        public static string STORE_SELECTION_USER_INPUT {
            get {
                return ResourceManager.GetString("STORE_SELECTION_USER_INPUT", resourceCulture);
            }
        }
        
        public static string SUCCESS_ALERT {
            get {
                return ResourceManager.GetString("SUCCESS_ALERT", resourceCulture);
            }
        }
        
        public static string SUCCESS_ALERT_GREET {
            get {
                return ResourceManager.GetString("SUCCESS_ALERT_GREET", resourceCulture);
            }
        }
        
        public static string SUCCESS_ALERT_MESSAGE {
            get {
                return ResourceManager.GetString("SUCCESS_ALERT_MESSAGE", resourceCulture);
            }
        }
        
        public static string SUCCESS_ALERT_MESSAGE_FOR_MSO {
            get {
                return ResourceManager.GetString("SUCCESS_ALERT_MESSAGE_FOR_MSO", resourceCulture);
            }
        }
        
        public static string SUCCESS_ALERT_OK {
            get {
                return ResourceManager.GetString("SUCCESS_ALERT_OK", resourceCulture);
            }
        }
        
        public static string SUCCESS_ALERT_SUCCESS {
            get {
                return ResourceManager.GetString("SUCCESS_ALERT_SUCCESS", resourceCulture);
            }
        }
        
        public static string Switch_Device_Setting_Button_TEXT {
            get {
                return ResourceManager.GetString("Switch_Device_Setting_Button_TEXT", resourceCulture);
            }
        }
        
        public static string SYNC_CONFIRMPOPUP_MESSAGE {
            get {
                return ResourceManager.GetString("SYNC_CONFIRMPOPUP_MESSAGE", resourceCulture);
            }
        }
        
        public static string SYNC_RESET_TEXT {
            get {
                return ResourceManager.GetString("SYNC_RESET_TEXT", resourceCulture);
            }
        }
        
        public static string SYNCCHECKLISTS_CONFIRMPOPUP_MESSAGE {
            get {
                return ResourceManager.GetString("SYNCCHECKLISTS_CONFIRMPOPUP_MESSAGE", resourceCulture);
            }
        }
        
        public static string SYNCDATA_TXT {
            get {
                return ResourceManager.GetString("SYNCDATA_TXT", resourceCulture);
            }
        }
        
        public static string TEMP_CELCIUS {
            get {
                return ResourceManager.GetString("TEMP_CELCIUS", resourceCulture);
            }
        }
        
        public static string TEMP_FAHRENHEIT {
            get {
                return ResourceManager.GetString("TEMP_FAHRENHEIT", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_BTN_MANUAL_REENTER {
            get {
                return ResourceManager.GetString("TEMPERATURE_BTN_MANUAL_REENTER", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_BTN_PAIRDEVICE {
            get {
                return ResourceManager.GetString("TEMPERATURE_BTN_PAIRDEVICE", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_BTN_REENTER {
            get {
                return ResourceManager.GetString("TEMPERATURE_BTN_REENTER", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_BTN_RESCAN {
            get {
                return ResourceManager.GetString("TEMPERATURE_BTN_RESCAN", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_BTN_SAVETEMPERATURE {
            get {
                return ResourceManager.GetString("TEMPERATURE_BTN_SAVETEMPERATURE", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_LEGEND_INCOMPLIANCE {
            get {
                return ResourceManager.GetString("TEMPERATURE_LEGEND_INCOMPLIANCE", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_LEGEND_OUTOFCOMPLIANCE {
            get {
                return ResourceManager.GetString("TEMPERATURE_LEGEND_OUTOFCOMPLIANCE", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_LEGEND_PREFERREDRANGE {
            get {
                return ResourceManager.GetString("TEMPERATURE_LEGEND_PREFERREDRANGE", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_OPTION_BTN_OK {
            get {
                return ResourceManager.GetString("TEMPERATURE_OPTION_BTN_OK", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_OPTION_SELECTFOODITEM {
            get {
                return ResourceManager.GetString("TEMPERATURE_OPTION_SELECTFOODITEM", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_PAGE_TITLE {
            get {
                return ResourceManager.GetString("TEMPERATURE_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string Temperature_submit {
            get {
                return ResourceManager.GetString("Temperature_submit", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_TXT_FOODITEM {
            get {
                return ResourceManager.GetString("TEMPERATURE_TXT_FOODITEM", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_TXT_PORTION {
            get {
                return ResourceManager.GetString("TEMPERATURE_TXT_PORTION", resourceCulture);
            }
        }
        
        public static string TEMPERATURE_TXT_TEMPERATURE {
            get {
                return ResourceManager.GetString("TEMPERATURE_TXT_TEMPERATURE", resourceCulture);
            }
        }
        
        public static string Terms_Of_Use_Accept {
            get {
                return ResourceManager.GetString("Terms_Of_Use_Accept", resourceCulture);
            }
        }
        
        public static string Terms_Of_Use_Decline {
            get {
                return ResourceManager.GetString("Terms_Of_Use_Decline", resourceCulture);
            }
        }
        
        public static string Terms_Of_Use_message {
            get {
                return ResourceManager.GetString("Terms_Of_Use_message", resourceCulture);
            }
        }
        
        public static string Terms_Of_Use_Title {
            get {
                return ResourceManager.GetString("Terms_Of_Use_Title", resourceCulture);
            }
        }
        
        public static string TESTO {
            get {
                return ResourceManager.GetString("TESTO", resourceCulture);
            }
        }
        
        public static string testo_alarm_DOORCONTACT_Upper_limit {
            get {
                return ResourceManager.GetString("testo_alarm_DOORCONTACT_Upper_limit", resourceCulture);
            }
        }
        
        public static string testo_alarm_DOORCONTACT_Upper_limit_NotCritical {
            get {
                return ResourceManager.GetString("testo_alarm_DOORCONTACT_Upper_limit_NotCritical", resourceCulture);
            }
        }
        
        public static string testo_alarm_ERROR_Lost_external_power_supply_for_device {
            get {
                return ResourceManager.GetString("testo_alarm_ERROR_Lost_external_power_supply_for_device", resourceCulture);
            }
        }
        
        public static string testo_alarm_ERROR_Lost_external_power_supply_for_device_NotCritical {
            get {
                return ResourceManager.GetString("testo_alarm_ERROR_Lost_external_power_supply_for_device_NotCritical", resourceCulture);
            }
        }
        
        public static string testo_alarm_ERROR_Sensor_is_broken {
            get {
                return ResourceManager.GetString("testo_alarm_ERROR_Sensor_is_broken", resourceCulture);
            }
        }
        
        public static string testo_alarm_ERROR_Sensor_is_broken_NotCritical {
            get {
                return ResourceManager.GetString("testo_alarm_ERROR_Sensor_is_broken_NotCritical", resourceCulture);
            }
        }
        
        public static string testo_alarm_INACTIVITY_Connection_timeout {
            get {
                return ResourceManager.GetString("testo_alarm_INACTIVITY_Connection_timeout", resourceCulture);
            }
        }
        
        public static string testo_alarm_INACTIVITY_Connection_timeout__device_did_not_communicated_in_expected_time {
            get {
                return ResourceManager.GetString("testo_alarm_INACTIVITY_Connection_timeout,_device_did_not_communicated_in_expected_t" +
                        "ime", resourceCulture);
            }
        }
        
        public static string testo_alarm_INACTIVITY_Connection_timeout__device_did_not_communicated_in_expected_time_NotCritical {
            get {
                return ResourceManager.GetString("testo_alarm_INACTIVITY_Connection_timeout,_device_did_not_communicated_in_expected_t" +
                        "ime_NotCritical", resourceCulture);
            }
        }
        
        public static string testo_alarm_INACTIVITY_Connection_timeout_NotCritical {
            get {
                return ResourceManager.GetString("testo_alarm_INACTIVITY_Connection_timeout_NotCritical", resourceCulture);
            }
        }
        
        public static string testo_alarm_INACTIVITY_Device_did_not_communicated_in_expected_time {
            get {
                return ResourceManager.GetString("testo_alarm_INACTIVITY_Device_did_not_communicated_in_expected_time", resourceCulture);
            }
        }
        
        public static string testo_alarm_INACTIVITY_Device_did_not_communicated_in_expected_time_NotCritical {
            get {
                return ResourceManager.GetString("testo_alarm_INACTIVITY_Device_did_not_communicated_in_expected_time_NotCritical", resourceCulture);
            }
        }
        
        public static string testo_alarm_LOWBATTERY_The_battery_of_the_device_is_nearly_empty {
            get {
                return ResourceManager.GetString("testo_alarm_LOWBATTERY_The_battery_of_the_device_is_nearly_empty", resourceCulture);
            }
        }
        
        public static string testo_alarm_LOWBATTERY_The_battery_of_the_device_is_nearly_empty_NotCritical {
            get {
                return ResourceManager.GetString("testo_alarm_LOWBATTERY_The_battery_of_the_device_is_nearly_empty_NotCritical", resourceCulture);
            }
        }
        
        public static string testo_alarm_THRESHOLD_Lower_limit {
            get {
                return ResourceManager.GetString("testo_alarm_THRESHOLD_Lower_limit", resourceCulture);
            }
        }
        
        public static string testo_alarm_THRESHOLD_Lower_limit_NotCritical {
            get {
                return ResourceManager.GetString("testo_alarm_THRESHOLD_Lower_limit_NotCritical", resourceCulture);
            }
        }
        
        public static string testo_alarm_THRESHOLD_Upper_limit {
            get {
                return ResourceManager.GetString("testo_alarm_THRESHOLD_Upper_limit", resourceCulture);
            }
        }
        
        public static string testo_alarm_THRESHOLD_Upper_limit_NotCritical {
            get {
                return ResourceManager.GetString("testo_alarm_THRESHOLD_Upper_limit_NotCritical", resourceCulture);
            }
        }
        
        public static string THERMOWORKS_BLUE {
            get {
                return ResourceManager.GetString("THERMOWORKS_BLUE", resourceCulture);
            }
        }
        
        public static string TIME_ZONE {
            get {
                return ResourceManager.GetString("TIME_ZONE", resourceCulture);
            }
        }
        
        public static string TIMEZONE_MISMATCH_MESSAGE1 {
            get {
                return ResourceManager.GetString("TIMEZONE_MISMATCH_MESSAGE1", resourceCulture);
            }
        }
        
        public static string TIMEZONE_MISMATCH_MESSAGE2 {
            get {
                return ResourceManager.GetString("TIMEZONE_MISMATCH_MESSAGE2", resourceCulture);
            }
        }
        
        public static string TIMEZONE_MISMATCH_TITLE {
            get {
                return ResourceManager.GetString("TIMEZONE_MISMATCH_TITLE", resourceCulture);
            }
        }
        
        public static string TIMEZONE_SELECTION_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("TIMEZONE_SELECTION_INSTRUCTIONS", resourceCulture);
            }
        }
        
        public static string TMD {
            get {
                return ResourceManager.GetString("TMD", resourceCulture);
            }
        }
        
        public static string TMD_VNEXT {
            get {
                return ResourceManager.GetString("TMD_VNEXT", resourceCulture);
            }
        }
        
        public static string to_connect_text {
            get {
                return ResourceManager.GetString("to_connect_text", resourceCulture);
            }
        }
        
        public static string TOTAL_POLAR_MATERIALS {
            get {
                return ResourceManager.GetString("TOTAL_POLAR_MATERIALS", resourceCulture);
            }
        }
        
        public static string TRAINING_ERROR_MODAL_ALERT_TITLE {
            get {
                return ResourceManager.GetString("TRAINING_ERROR_MODAL_ALERT_TITLE", resourceCulture);
            }
        }
        
        public static string TRAINING_ERROR_MODAL_OK {
            get {
                return ResourceManager.GetString("TRAINING_ERROR_MODAL_OK", resourceCulture);
            }
        }
        
        public static string TRAINING_OPEN_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("TRAINING_OPEN_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string TRAINING_PAGE_TITLE {
            get {
                return ResourceManager.GetString("TRAINING_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string TRAINING_TXT_CONTENT {
            get {
                return ResourceManager.GetString("TRAINING_TXT_CONTENT", resourceCulture);
            }
        }
        
        public static string TRAINING_TXT_HELPLINK {
            get {
                return ResourceManager.GetString("TRAINING_TXT_HELPLINK", resourceCulture);
            }
        }
        
        public static string TRAINING_TXT_TITLE {
            get {
                return ResourceManager.GetString("TRAINING_TXT_TITLE", resourceCulture);
            }
        }
        
        public static string TRAINING_TXT_TITLE_MG365 {
            get {
                return ResourceManager.GetString("TRAINING_TXT_TITLE_MG365", resourceCulture);
            }
        }
        
        public static string TRAINING_TXT_TITLE_QSR {
            get {
                return ResourceManager.GetString("TRAINING_TXT_TITLE_QSR", resourceCulture);
            }
        }
        
        public static string TRAINING_TXT_TITLE_SPARK {
            get {
                return ResourceManager.GetString("TRAINING_TXT_TITLE_SPARK", resourceCulture);
            }
        }
        
        public static string TRAINING_TXT_TRAINING {
            get {
                return ResourceManager.GetString("TRAINING_TXT_TRAINING", resourceCulture);
            }
        }
        
        public static string TRAININGLIST_PAGE_TITLE {
            get {
                return ResourceManager.GetString("TRAININGLIST_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string TRAININGPAGE_CONNECTTOINTERNET {
            get {
                return ResourceManager.GetString("TRAININGPAGE_CONNECTTOINTERNET", resourceCulture);
            }
        }
        
        public static string TRAININGPAGE_NONETWORK {
            get {
                return ResourceManager.GetString("TRAININGPAGE_NONETWORK", resourceCulture);
            }
        }
        
        public static string TRANSLATION_NOT_FOUND {
            get {
                return ResourceManager.GetString("TRANSLATION_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string TRANSLATIONS_NOT_DOWNLOADED {
            get {
                return ResourceManager.GetString("TRANSLATIONS_NOT_DOWNLOADED", resourceCulture);
            }
        }
        
        public static string TransmitterId {
            get {
                return ResourceManager.GetString("TransmitterId", resourceCulture);
            }
        }
        
        public static string TransmitterName {
            get {
                return ResourceManager.GetString("TransmitterName", resourceCulture);
            }
        }
        
        public static string UNABLE_TO_CREATE_USER {
            get {
                return ResourceManager.GetString("UNABLE_TO_CREATE_USER", resourceCulture);
            }
        }
        
        public static string UNABLE_TO_UPDATE_QNA_STATUS_DUE_TO_CONNECTIVITY {
            get {
                return ResourceManager.GetString("UNABLE_TO_UPDATE_QNA_STATUS_DUE_TO_CONNECTIVITY", resourceCulture);
            }
        }
        
        public static string UNABLE_UPDATE_USER_IN_OKTA {
            get {
                return ResourceManager.GetString("UNABLE_UPDATE_USER_IN_OKTA", resourceCulture);
            }
        }
        
        public static string UNAUTHORISED {
            get {
                return ResourceManager.GetString("UNAUTHORISED", resourceCulture);
            }
        }
        
        public static string USE_DEVICE_SCANNER_FOR_QR_QUESTION_TEXT {
            get {
                return ResourceManager.GetString("USE_DEVICE_SCANNER_FOR_QR_QUESTION_TEXT", resourceCulture);
            }
        }
        
        public static string USER_ADD_USER {
            get {
                return ResourceManager.GetString("USER_ADD_USER", resourceCulture);
            }
        }
        
        public static string USER_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("USER_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string USER_ASSOCIATE {
            get {
                return ResourceManager.GetString("USER_ASSOCIATE", resourceCulture);
            }
        }
        
        public static string USER_BANNER_INCOMPLETE {
            get {
                return ResourceManager.GetString("USER_BANNER_INCOMPLETE", resourceCulture);
            }
        }
        
        public static string USER_BTN_ADDNEW {
            get {
                return ResourceManager.GetString("USER_BTN_ADDNEW", resourceCulture);
            }
        }
        
        public static string USER_CONFIRM_PASSWORD {
            get {
                return ResourceManager.GetString("USER_CONFIRM_PASSWORD", resourceCulture);
            }
        }
        
        public static string USER_CONTAINS_RESTRICTED_DOMAIN_MSG {
            get {
                return ResourceManager.GetString("USER_CONTAINS_RESTRICTED_DOMAIN_MSG", resourceCulture);
            }
        }
        
        public static string USER_DOES_NOT_HAVE_STORE_PERMISSION {
            get {
                return ResourceManager.GetString("USER_DOES_NOT_HAVE_STORE_PERMISSION", resourceCulture);
            }
        }
        
        public static string USER_EMAIL {
            get {
                return ResourceManager.GetString("USER_EMAIL", resourceCulture);
            }
        }
        
        public static string USER_EMAIL_ERROR_MSG {
            get {
                return ResourceManager.GetString("USER_EMAIL_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string USER_EXISTS_WITH_SAME_ROLE_AND_STORE {
            get {
                return ResourceManager.GetString("USER_EXISTS_WITH_SAME_ROLE_AND_STORE", resourceCulture);
            }
        }
        
        public static string USER_FIRSTNAME {
            get {
                return ResourceManager.GetString("USER_FIRSTNAME", resourceCulture);
            }
        }
        
        public static string USER_LASTNAME {
            get {
                return ResourceManager.GetString("USER_LASTNAME", resourceCulture);
            }
        }
        
        public static string USER_MANAGER {
            get {
                return ResourceManager.GetString("USER_MANAGER", resourceCulture);
            }
        }
        
        public static string USER_MODIFY {
            get {
                return ResourceManager.GetString("USER_MODIFY", resourceCulture);
            }
        }
        
        public static string USER_MODIFY_USER {
            get {
                return ResourceManager.GetString("USER_MODIFY_USER", resourceCulture);
            }
        }
        
        public static string USER_PASSWORD {
            get {
                return ResourceManager.GetString("USER_PASSWORD", resourceCulture);
            }
        }
        
        public static string USER_PASSWORD_ALREADYEXIST {
            get {
                return ResourceManager.GetString("USER_PASSWORD_ALREADYEXIST", resourceCulture);
            }
        }
        
        public static string USER_PASSWORD_NEXT_TEXT {
            get {
                return ResourceManager.GetString("USER_PASSWORD_NEXT_TEXT", resourceCulture);
            }
        }
        
        public static string USER_PASSWORD_SUBHEADER_TEXT1 {
            get {
                return ResourceManager.GetString("USER_PASSWORD_SUBHEADER_TEXT1", resourceCulture);
            }
        }
        
        public static string USER_PASSWORD_SUBHEADER_TEXT2 {
            get {
                return ResourceManager.GetString("USER_PASSWORD_SUBHEADER_TEXT2", resourceCulture);
            }
        }
        
        public static string USER_RESET_PASSWORD {
            get {
                return ResourceManager.GetString("USER_RESET_PASSWORD", resourceCulture);
            }
        }
        
        public static string USER_RESETPASSWORD_ERROR_MSG {
            get {
                return ResourceManager.GetString("USER_RESETPASSWORD_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string USER_ROLE {
            get {
                return ResourceManager.GetString("USER_ROLE", resourceCulture);
            }
        }
        
        public static string USER_ROLE_ALERT {
            get {
                return ResourceManager.GetString("USER_ROLE_ALERT", resourceCulture);
            }
        }
        
        public static string USER_SEARCH {
            get {
                return ResourceManager.GetString("USER_SEARCH", resourceCulture);
            }
        }
        
        public static string USER_SET_PASSWORD {
            get {
                return ResourceManager.GetString("USER_SET_PASSWORD", resourceCulture);
            }
        }
        
        public static string USER_SHOW_PASSWORD {
            get {
                return ResourceManager.GetString("USER_SHOW_PASSWORD", resourceCulture);
            }
        }
        
        public static string USER_STAGED {
            get {
                return ResourceManager.GetString("USER_STAGED", resourceCulture);
            }
        }
        
        public static string USER_STATUS_INACTIVE {
            get {
                return ResourceManager.GetString("USER_STATUS_INACTIVE", resourceCulture);
            }
        }
        
        public static string USER_STATUS_INCOMPLETE {
            get {
                return ResourceManager.GetString("USER_STATUS_INCOMPLETE", resourceCulture);
            }
        }
        
        public static string USER_STORE {
            get {
                return ResourceManager.GetString("USER_STORE", resourceCulture);
            }
        }
        
        public static string USER_SUBMISSION_FAILED {
            get {
                return ResourceManager.GetString("USER_SUBMISSION_FAILED", resourceCulture);
            }
        }
        
        public static string USER_SUBMISSION_SUCCESS {
            get {
                return ResourceManager.GetString("USER_SUBMISSION_SUCCESS", resourceCulture);
            }
        }
        
        public static string USER_UPDATE_SUCCESS {
            get {
                return ResourceManager.GetString("USER_UPDATE_SUCCESS", resourceCulture);
            }
        }
        
        public static string USER_USERID {
            get {
                return ResourceManager.GetString("USER_USERID", resourceCulture);
            }
        }
        
        public static string USER_USERID_ERROR_MSG {
            get {
                return ResourceManager.GetString("USER_USERID_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string USER_USERID_PLACEHOLDER {
            get {
                return ResourceManager.GetString("USER_USERID_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string USERID_EMAIL_MUST_BE {
            get {
                return ResourceManager.GetString("USERID_EMAIL_MUST_BE", resourceCulture);
            }
        }
        
        public static string USERID_EMAIL_VALIDATION {
            get {
                return ResourceManager.GetString("USERID_EMAIL_VALIDATION", resourceCulture);
            }
        }
        
        public static string VERSION_NUMBER {
            get {
                return ResourceManager.GetString("VERSION_NUMBER", resourceCulture);
            }
        }
        
        public static string WARNING_MESSAGE_ON_UPCOMING {
            get {
                return ResourceManager.GetString("WARNING_MESSAGE_ON_UPCOMING", resourceCulture);
            }
        }
        
        public static string YESTERDAY_PAGE_TITLE {
            get {
                return ResourceManager.GetString("YESTERDAY_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string YESTERDAY_REPORT_UNAVAILABLE {
            get {
                return ResourceManager.GetString("YESTERDAY_REPORT_UNAVAILABLE", resourceCulture);
            }
        }
    }
}
