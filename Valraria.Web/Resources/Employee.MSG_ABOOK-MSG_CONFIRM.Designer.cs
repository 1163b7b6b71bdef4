namespace Resources {
    using System;
    
    
    public partial class Employee {
        
        /// <summary>
        ///   Looks up a localized string similar to Merge not performed.  {0} could not be located. 
        ///
        ///Ensure the file exists and is readable..
        /// </summary>
        public static string MSG_ABOOK_FILE_UPLOAD_NOT_FOUND {
            get {
                return ResourceManager.GetString("MSG_ABOOK_FILE_UPLOAD_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record cannot be imported.  Specify the Email or First/Last Name..
        /// </summary>
        public static string MSG_ABOOK_IDENTIFY_KEY {
            get {
                return ResourceManager.GetString("MSG_ABOOK_IDENTIFY_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address Book cannot be contacted.  The download format is  incompatible..
        /// </summary>
        public static string MSG_ABOOK_INCOMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_ABOOK_INCOMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record has been modified.  Confirm to update all occurrences..
        /// </summary>
        public static string MSG_ABOOK_MODIFY_ALL_OCCUR {
            get {
                return ResourceManager.GetString("MSG_ABOOK_MODIFY_ALL_OCCUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record has been modified.  Confirm to delete associated documents..
        /// </summary>
        public static string MSG_ABOOK_MODIFY_DOC_DEL {
            get {
                return ResourceManager.GetString("MSG_ABOOK_MODIFY_DOC_DEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record has been modified.  Confirm to delete associated notes..
        /// </summary>
        public static string MSG_ABOOK_MODIFY_NOTE_DEL {
            get {
                return ResourceManager.GetString("MSG_ABOOK_MODIFY_NOTE_DEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name exceeds the maximum length..
        /// </summary>
        public static string MSG_ABOOK_NAME_TOO_LONG {
            get {
                return ResourceManager.GetString("MSG_ABOOK_NAME_TOO_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge not performed.  Insufficient file content..
        /// </summary>
        public static string MSG_ABOOK_NO_COLUMN_FOUND {
            get {
                return ResourceManager.GetString("MSG_ABOOK_NO_COLUMN_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge not performed.  The file is either empty or the random string does not match..
        /// </summary>
        public static string MSG_ABOOK_NO_RECORD_FOUND {
            get {
                return ResourceManager.GetString("MSG_ABOOK_NO_RECORD_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record not found. The Email address may not be unique or the record may fall outside of your security settings..
        /// </summary>
        public static string MSG_ABOOK_NOT_FOUND {
            get {
                return ResourceManager.GetString("MSG_ABOOK_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note cannot be imported.  The content format is incompatible..
        /// </summary>
        public static string MSG_ABOOK_NOTE_INVALID_DATE_TIME {
            get {
                return ResourceManager.GetString("MSG_ABOOK_NOTE_INVALID_DATE_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content exceeds the maximum length..
        /// </summary>
        public static string MSG_ABOOK_NOTE_TOO_LONG {
            get {
                return ResourceManager.GetString("MSG_ABOOK_NOTE_TOO_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge not performed.  Name(s) match in {0} existing record(s) update required..
        /// </summary>
        public static string MSG_ABOOK_OLD {
            get {
                return ResourceManager.GetString("MSG_ABOOK_OLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge not performed.  Match based on partial {0}..
        /// </summary>
        public static string MSG_ABOOK_PARTIAL_MATCH {
            get {
                return ResourceManager.GetString("MSG_ABOOK_PARTIAL_MATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloaded address book record has been modified.  Confirm to delete the downloaded record..
        /// </summary>
        public static string MSG_ABOOK_READ_DOC_DEL {
            get {
                return ResourceManager.GetString("MSG_ABOOK_READ_DOC_DEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading the downloaded notes {0} of {1}.
        /// </summary>
        public static string MSG_ABOOK_READING_NOTE {
            get {
                return ResourceManager.GetString("MSG_ABOOK_READING_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloaded address book record has been modified.  Confirm to delete the downloaded notes..
        /// </summary>
        public static string MSG_ABOOK_READING_NOTE_DEL {
            get {
                return ResourceManager.GetString("MSG_ABOOK_READING_NOTE_DEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving the address book record {0} of {1}.
        /// </summary>
        public static string MSG_ABOOK_SAVING_DOC {
            get {
                return ResourceManager.GetString("MSG_ABOOK_SAVING_DOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving the address book record {0} of {1}.  Processing {2} of {3} records completed..
        /// </summary>
        public static string MSG_ABOOK_SAVING_DOC_MX {
            get {
                return ResourceManager.GetString("MSG_ABOOK_SAVING_DOC_MX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assess the option of deleting the downloaded documents..
        /// </summary>
        public static string MSG_ABOOK_SEL_OPPT_DEL {
            get {
                return ResourceManager.GetString("MSG_ABOOK_SEL_OPPT_DEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge not performed.  {0} is too old for the file format..
        /// </summary>
        public static string MSG_ABOOK_UPGRADED {
            get {
                return ResourceManager.GetString("MSG_ABOOK_UPGRADED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy of.
        /// </summary>
        public static string MSG_ACT_COPY_OF {
            get {
                return ResourceManager.GetString("MSG_ACT_COPY_OF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action plan is running, please wait for a few minutes.
        /// </summary>
        public static string MSG_ACTIONPLAN_SCHEDULING_PLEASEWAIT {
            get {
                return ResourceManager.GetString("MSG_ACTIONPLAN_SCHEDULING_PLEASEWAIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure want to delete this activity?.
        /// </summary>
        public static string MSG_ACTIONPLANLIBRARY_DELETE_ACTIVITY_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_ACTIONPLANLIBRARY_DELETE_ACTIVITY_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure want to delete this action plan?.
        /// </summary>
        public static string MSG_ACTIONPLANLIBRARY_DELETE_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_ACTIONPLANLIBRARY_DELETE_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A maximum of 5 request records can be added..
        /// </summary>
        public static string MSG_ADD_CS_CASE_SEL_ANOTHER {
            get {
                return ResourceManager.GetString("MSG_ADD_CS_CASE_SEL_ANOTHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A maximum of 5 opportunity records can be added..
        /// </summary>
        public static string MSG_ADD_OPP_SEL_ANOTHER {
            get {
                return ResourceManager.GetString("MSG_ADD_OPP_SEL_ANOTHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note that &apos;Describe in business terms&apos; is only to express what to do with target list..
        /// </summary>
        public static string MSG_ADDCAMP_DLG_DENOTES {
            get {
                return ResourceManager.GetString("MSG_ADDCAMP_DLG_DENOTES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty or duplicated campaign name.
        /// </summary>
        public static string MSG_ADDCAMP_DLG_DUP_NAME {
            get {
                return ResourceManager.GetString("MSG_ADDCAMP_DLG_DUP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to parse the search string: {0}. Please consult Online Help for the correct syntax..
        /// </summary>
        public static string MSG_ADV_SEARCH_UNABLE_PARSE {
            get {
                return ResourceManager.GetString("MSG_ADV_SEARCH_UNABLE_PARSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced find not performed.  Unable to set the search fields..
        /// </summary>
        public static string MSG_ADV_SEARCH_UNABLE_SET {
            get {
                return ResourceManager.GetString("MSG_ADV_SEARCH_UNABLE_SET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarming Off.
        /// </summary>
        public static string MSG_Alarm_AlarmingOff {
            get {
                return ResourceManager.GetString("MSG_Alarm_AlarmingOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completing....
        /// </summary>
        public static string MSG_Alarm_Completing {
            get {
                return ResourceManager.GetString("MSG_Alarm_Completing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading....
        /// </summary>
        public static string MSG_Alarm_Loading {
            get {
                return ResourceManager.GetString("MSG_Alarm_Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appointment.
        /// </summary>
        public static string MSG_ALARM_PersonalAppointment {
            get {
                return ResourceManager.GetString("MSG_ALARM_PersonalAppointment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task.
        /// </summary>
        public static string MSG_ALARM_PersonalHotlistTask {
            get {
                return ResourceManager.GetString("MSG_ALARM_PersonalHotlistTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snoozing....
        /// </summary>
        public static string MSG_Alarm_Snoozing {
            get {
                return ResourceManager.GetString("MSG_Alarm_Snoozing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upcoming Event.
        /// </summary>
        public static string MSG_ALARM_Timeless {
            get {
                return ResourceManager.GetString("MSG_ALARM_Timeless", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plan name is empty or blank definition is not allowed..
        /// </summary>
        public static string MSG_AP_EMPTY_PLANNAME {
            get {
                return ResourceManager.GetString("MSG_AP_EMPTY_PLANNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description exceeds maximum allowed length..
        /// </summary>
        public static string MSG_AP_LONGDESCNAME {
            get {
                return ResourceManager.GetString("MSG_AP_LONGDESCNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plan name exceeds maximum allowed length..
        /// </summary>
        public static string MSG_AP_LONGPLANNAME {
            get {
                return ResourceManager.GetString("MSG_AP_LONGPLANNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select action plan to assign..
        /// </summary>
        public static string MSG_AP_SELECTPLAN_TOASSIGN {
            get {
                return ResourceManager.GetString("MSG_AP_SELECTPLAN_TOASSIGN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action plan cannot be scheduled since action plan scheduling takes place outside normal business hours. Action plans will be scheduled starting tomorrow..
        /// </summary>
        public static string MSG_AP_UNABLE_SCHEDULE {
            get {
                return ResourceManager.GetString("MSG_AP_UNABLE_SCHEDULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action plan cannot be scheduled since action plan scheduling takes place outside normal business hours..
        /// </summary>
        public static string MSG_AP_UNABLE_SCHEDULE_WITHOUTSELECTED {
            get {
                return ResourceManager.GetString("MSG_AP_UNABLE_SCHEDULE_WITHOUTSELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The activity status cannot be canceled because unplanned activity is of reviewed recurring or has been completed..
        /// </summary>
        public static string MSG_APPOINTMENT_NOT_MODIFIABLE {
            get {
                return ResourceManager.GetString("MSG_APPOINTMENT_NOT_MODIFIABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ../../CampaignManagement/CampaignMgr/CampaignDetails.aspx?ACT={0}&amp;P={1}.
        /// </summary>
        public static string MSG_APPT_CAMP_REGARDING {
            get {
                return ResourceManager.GetString("MSG_APPT_CAMP_REGARDING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error!  Unable to parse date string from &quot;{0}&quot; at segment &quot;{1}&quot;.
        /// </summary>
        public static string MSG_APPT_CANNOT_PARSE_DATE_STRING {
            get {
                return ResourceManager.GetString("MSG_APPT_CANNOT_PARSE_DATE_STRING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ../../ServiceContract/CaseMgt/CaseDetails.aspx?ACT={0}&amp;P={1}.
        /// </summary>
        public static string MSG_APPT_CASE_REGARDING {
            get {
                return ResourceManager.GetString("MSG_APPT_CASE_REGARDING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appointment has conflict with others.
        /// </summary>
        public static string MSG_APPT_CONFLICT {
            get {
                return ResourceManager.GetString("MSG_APPT_CONFLICT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scheduling Conflict.  Do you still want to continue?.
        /// </summary>
        public static string MSG_APPT_CONFLICT_CONFIRM_QUESTION {
            get {
                return ResourceManager.GetString("MSG_APPT_CONFLICT_CONFIRM_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please specify a valid value for {0}.
        /// </summary>
        public static string MSG_APPT_CONFLICT_CREATE {
            get {
                return ResourceManager.GetString("MSG_APPT_CONFLICT_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following activity(s) have a scheduling conflict: {0}.
        /// </summary>
        public static string MSG_APPT_CONFLICT_DETAIL {
            get {
                return ResourceManager.GetString("MSG_APPT_CONFLICT_DETAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activities must be rescheduled: {0}.
        /// </summary>
        public static string MSG_APPT_CONFLICT_HOLIDAY {
            get {
                return ResourceManager.GetString("MSG_APPT_CONFLICT_HOLIDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is one or more scheduling conflicts. You will not be able to save changes until schedules conflicts are resolved. {0}
        ///
        ///Click &apos;Cancel&apos; to revert back to the original schedule, or click &apos;OK&apos; to continue modifying.
        ///.
        /// </summary>
        public static string MSG_APPT_CONFLICT_MODIFY {
            get {
                return ResourceManager.GetString("MSG_APPT_CONFLICT_MODIFY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple activities are available for conflicts checking.  Do you still want to continue?.
        /// </summary>
        public static string MSG_APPT_CONFLICT_MULTI {
            get {
                return ResourceManager.GetString("MSG_APPT_CONFLICT_MULTI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} cannot be empty..
        /// </summary>
        public static string MSG_APPT_EMPTY_ACTIVITY_TEXT {
            get {
                return ResourceManager.GetString("MSG_APPT_EMPTY_ACTIVITY_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} exceeds the maximum allowable length: Type 255 Character Max.  This edit opens up to 600 characters..
        /// </summary>
        public static string MSG_APPT_INVALID_ACTIVITY_TEXT_LENGTH {
            get {
                return ResourceManager.GetString("MSG_APPT_INVALID_ACTIVITY_TEXT_LENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter {0} a date in the format: mm/dd/yy..
        /// </summary>
        public static string MSG_APPT_INVALID_DATE_FORMAT {
            get {
                return ResourceManager.GetString("MSG_APPT_INVALID_DATE_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} must be later or equal to {1}.
        /// </summary>
        public static string MSG_APPT_INVALID_DATE_ORDER {
            get {
                return ResourceManager.GetString("MSG_APPT_INVALID_DATE_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid or missing duration..
        /// </summary>
        public static string MSG_APPT_INVALID_DURATION {
            get {
                return ResourceManager.GetString("MSG_APPT_INVALID_DURATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter {0} a time in the format: hh:mi am.
        /// </summary>
        public static string MSG_APPT_INVALID_TIME_FORMAT {
            get {
                return ResourceManager.GetString("MSG_APPT_INVALID_TIME_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ../../SalesTools/OpportunityMgt/OpportunityDetails.aspx?ACT={0}&amp;P={1}.
        /// </summary>
        public static string MSG_APPT_OPPT_OBJ {
            get {
                return ResourceManager.GetString("MSG_APPT_OPPT_OBJ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} cannot be found..
        /// </summary>
        public static string MSG_APPT_RECORD_CANNOT_FOUND {
            get {
                return ResourceManager.GetString("MSG_APPT_RECORD_CANNOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} cannot be found.  Your security setting or the status (closed/resolved) is preventing.
        /// </summary>
        public static string MSG_APPT_RECORD_CANNOT_FOUND_CAUSE {
            get {
                return ResourceManager.GetString("MSG_APPT_RECORD_CANNOT_FOUND_CAUSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ../../Direct_Marketing/CampaignMgr/CampaignDetails.aspx?ACT={0}&amp;P={1}.
        /// </summary>
        public static string MSG_APPT_TRAD_CAMPAIGN {
            get {
                return ResourceManager.GetString("MSG_APPT_TRAD_CAMPAIGN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown Location Type.
        /// </summary>
        public static string MSG_APPT_UNKNOW_LOC_TYPE {
            get {
                return ResourceManager.GetString("MSG_APPT_UNKNOW_LOC_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ../../../CommAddressMgt/SalesStaff/ConsProspDetails.aspx?ACT={0}&amp;P={1}.
        /// </summary>
        public static string MSG_APPT_WITH_ABENTRY {
            get {
                return ResourceManager.GetString("MSG_APPT_WITH_ABENTRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you to want to delete this activity template?\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_APTEMPLATE_DELCONFIRM {
            get {
                return ResourceManager.GetString("MSG_APTEMPLATE_DELCONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select one option..
        /// </summary>
        public static string MSG_ASSIGN_TASK_SEL_NONE {
            get {
                return ResourceManager.GetString("MSG_ASSIGN_TASK_SEL_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authentication failed.  Unable to login using the credentals you have specified..
        /// </summary>
        public static string MSG_AUTHENTICATION_FAILED {
            get {
                return ResourceManager.GetString("MSG_AUTHENTICATION_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please setup email and/or the fax gateway in file &quot;{0}&quot;..
        /// </summary>
        public static string MSG_CA_ACT_EMAIL_INFO {
            get {
                return ResourceManager.GetString("MSG_CA_ACT_EMAIL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start date hast to be later than {0}..
        /// </summary>
        public static string MSG_CA_ACT_INVALID_STARTDATE {
            get {
                return ResourceManager.GetString("MSG_CA_ACT_INVALID_STARTDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        public static string MSG_CA_ACT_NEED_EMAIL {
            get {
                return ResourceManager.GetString("MSG_CA_ACT_NEED_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer or fax printer not defined; N/A.
        /// </summary>
        public static string MSG_CA_ACT_PRNFAX_UNINIT {
            get {
                return ResourceManager.GetString("MSG_CA_ACT_PRNFAX_UNINIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Searched list cannot be removed from your favorite list..
        /// </summary>
        public static string MSG_CA_UNSUBSCRIBE_FAVLIST {
            get {
                return ResourceManager.GetString("MSG_CA_UNSUBSCRIBE_FAVLIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select a folder to remove it from your favorite list..
        /// </summary>
        public static string MSG_CA_UNSUBSCRIBE_SEL {
            get {
                return ResourceManager.GetString("MSG_CA_UNSUBSCRIBE_SEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you also want to delete the associated outbound activity?.
        /// </summary>
        public static string MSG_CAMP_DLG_DEL_ACT {
            get {
                return ResourceManager.GetString("MSG_CAMP_DLG_DEL_ACT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you also want to delete the {0} associated outbound activities?.
        /// </summary>
        public static string MSG_CAMP_DLG_DEL_ACTS {
            get {
                return ResourceManager.GetString("MSG_CAMP_DLG_DEL_ACTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This campaign is in Hold status because of a high value business component status of In Progress. No changes are applied..
        /// </summary>
        public static string MSG_CAMP_DLG_TEST_STATUS_INPROGRESS {
            get {
                return ResourceManager.GetString("MSG_CAMP_DLG_TEST_STATUS_INPROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The A/B testing results are available. Pair(s) that are more successful as per your success formula will apply their {0}: {1}.
        /// </summary>
        public static string MSG_CAMP_DLG_TEST_STATUS_RESULTS {
            get {
                return ResourceManager.GetString("MSG_CAMP_DLG_TEST_STATUS_RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading {0} of {1} expected {2} addresses..
        /// </summary>
        public static string MSG_CAMP_EXP_READING {
            get {
                return ResourceManager.GetString("MSG_CAMP_EXP_READING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export not performed.  Insufficient file content..
        /// </summary>
        public static string MSG_CAMPAIGN_NO_COLUMN_FOUND {
            get {
                return ResourceManager.GetString("MSG_CAMPAIGN_NO_COLUMN_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot find table. Please ensure that the page has properly setup drop zones..
        /// </summary>
        public static string MSG_CANNOT_FIND_TABLE {
            get {
                return ResourceManager.GetString("MSG_CANNOT_FIND_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select the drafts that you want to send..
        /// </summary>
        public static string MSG_CANNOT_SEND_NONE_CHECKED {
            get {
                return ResourceManager.GetString("MSG_CANNOT_SEND_NONE_CHECKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You cannot send the drafts because you have not setup your email account.  Please redirect to Send/Receive email [from the left panel] to set up the email account first..
        /// </summary>
        public static string MSG_CANNOT_SEND_NOT_SETUP_EMAIL {
            get {
                return ResourceManager.GetString("MSG_CANNOT_SEND_NOT_SETUP_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You cannot log request because you do not have the proper security role..
        /// </summary>
        public static string MSG_CC_CANNOT_CREATE_CASE {
            get {
                return ResourceManager.GetString("MSG_CC_CANNOT_CREATE_CASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A folder with the same name already exists..
        /// </summary>
        public static string MSG_CLIB_DUPFOLDER_EXIST {
            get {
                return ResourceManager.GetString("MSG_CLIB_DUPFOLDER_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully done. Folder cannot have a duplicate name.
        /// </summary>
        public static string MSG_CLIB_DUPNAME_EXIST {
            get {
                return ResourceManager.GetString("MSG_CLIB_DUPNAME_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete these documents?.
        /// </summary>
        public static string MSG_CLIB_MULTI_DEL_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_CLIB_MULTI_DEL_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email these documents?.
        /// </summary>
        public static string MSG_CLIB_MULTI_EMAIL_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_CLIB_MULTI_EMAIL_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Place these documents to &quot;{0}&quot;?.
        /// </summary>
        public static string MSG_CLIB_MULTI_MOVE_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_CLIB_MULTI_MOVE_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select the document(s) to delete using the checkbox to the left..
        /// </summary>
        public static string MSG_CLIB_NO_SEL_ITEM_DEL {
            get {
                return ResourceManager.GetString("MSG_CLIB_NO_SEL_ITEM_DEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select the document(s) to email using the checkbox to the left..
        /// </summary>
        public static string MSG_CLIB_NO_SEL_ITEM_EMAIL {
            get {
                return ResourceManager.GetString("MSG_CLIB_NO_SEL_ITEM_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select the document(s) to move using the checkbox to the left..
        /// </summary>
        public static string MSG_CLIB_NO_SEL_ITEM_MOVE {
            get {
                return ResourceManager.GetString("MSG_CLIB_NO_SEL_ITEM_MOVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select the document using the checkbox to the left..
        /// </summary>
        public static string MSG_CLIB_NO_SEL_ITEM_PROP {
            get {
                return ResourceManager.GetString("MSG_CLIB_NO_SEL_ITEM_PROP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this document?.
        /// </summary>
        public static string MSG_CLIB_SINGLE_DEL_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_CLIB_SINGLE_DEL_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have exceeded the allowed space.  Please free up space first..
        /// </summary>
        public static string MSG_CLIB_UploadSizeLimit {
            get {
                return ResourceManager.GetString("MSG_CLIB_UploadSizeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Format failed.  Both a Header and Footer file need to be stored in the Case management folder in the corresponding subfolder (Header or Footer).
        /// </summary>
        public static string MSG_CMGR_MESSAGE_FORMAT_BOTH {
            get {
                return ResourceManager.GetString("MSG_CMGR_MESSAGE_FORMAT_BOTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Format failed.  Please add the selected Header file to the Case management/Header document library..
        /// </summary>
        public static string MSG_CMGR_MESSAGE_FORMAT_HEADER {
            get {
                return ResourceManager.GetString("MSG_CMGR_MESSAGE_FORMAT_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select an e-mail template for the ticket auto-reply using HTML format..
        /// </summary>
        public static string MSG_CMGR_MESSAGE_FORMAT_HTML {
            get {
                return ResourceManager.GetString("MSG_CMGR_MESSAGE_FORMAT_HTML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To use an HTML header, footer and/or templates, the Format selections must match the document&apos;s extension..
        /// </summary>
        public static string MSG_CMGR_MESSAGE_FORMAT_PROMPT {
            get {
                return ResourceManager.GetString("MSG_CMGR_MESSAGE_FORMAT_PROMPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select an e-mail template for the ticket auto-reply to use a TEXT format..
        /// </summary>
        public static string MSG_CMGR_MESSAGE_FORMAT_TEXT {
            get {
                return ResourceManager.GetString("MSG_CMGR_MESSAGE_FORMAT_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select CSS.
        /// </summary>
        public static string MSG_CMGR_MESSAGE_STYLESHEET_BUTTON {
            get {
                return ResourceManager.GetString("MSG_CMGR_MESSAGE_STYLESHEET_BUTTON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select a default Header from the Document library..
        /// </summary>
        public static string MSG_CMGR_MESSAGE_STYLESHEET_HEADER {
            get {
                return ResourceManager.GetString("MSG_CMGR_MESSAGE_STYLESHEET_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder not found..
        /// </summary>
        public static string MSG_CMPLIB_FOLDER_NOTFOUND {
            get {
                return ResourceManager.GetString("MSG_CMPLIB_FOLDER_NOTFOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Library Document not found..
        /// </summary>
        public static string MSG_CMPLIB_ITEM_NOTFOUND {
            get {
                return ResourceManager.GetString("MSG_CMPLIB_ITEM_NOTFOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Library folder or Document NOT found..
        /// </summary>
        public static string MSG_CMPLIB_ITEM_NOTFOUND_1 {
            get {
                return ResourceManager.GetString("MSG_CMPLIB_ITEM_NOTFOUND_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parent folder not found..
        /// </summary>
        public static string MSG_CMPLIB_PARENT_FOLDER_NOTFOUND {
            get {
                return ResourceManager.GetString("MSG_CMPLIB_PARENT_FOLDER_NOTFOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot preview the layout, no columns has been added to the layout ..
        /// </summary>
        public static string MSG_COL_SETUP_VIEW_NONE_COL_ADDED {
            get {
                return ResourceManager.GetString("MSG_COL_SETUP_VIEW_NONE_COL_ADDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot preview the columns as the columns have not been saved..
        /// </summary>
        public static string MSG_COL_SETUP_VIEW_SAVE_BEFORE_PREVIEW {
            get {
                return ResourceManager.GetString("MSG_COL_SETUP_VIEW_SAVE_BEFORE_PREVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to save data successfully.  It looks like there can be a problem saving the visible column information..
        /// </summary>
        public static string MSG_COL_SETUP_VISIBLE_ISSUE {
            get {
                return ResourceManager.GetString("MSG_COL_SETUP_VISIBLE_ISSUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You cannot delete this coloring rule because it is the only coloring rule available..
        /// </summary>
        public static string MSG_COLORING_RULE_DATA_DELETE_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_COLORING_RULE_DATA_DELETE_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description exceeds maximum allowed length..
        /// </summary>
        public static string MSG_COLORING_RULE_DESCRIPTION_TOO_LONG {
            get {
                return ResourceManager.GetString("MSG_COLORING_RULE_DESCRIPTION_TOO_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name cannot be empty .  Please enter a valid name and try again..
        /// </summary>
        public static string MSG_COLORING_RULE_NAME_CANNOT_BE_EMPTY {
            get {
                return ResourceManager.GetString("MSG_COLORING_RULE_NAME_CANNOT_BE_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected field is currently used as a default search criterion. Changing the selection may result in a blank display listing. Please update your default search accordingly..
        /// </summary>
        public static string MSG_COLORING_RULE_PROPERTIES_FIELD_CHANGE {
            get {
                return ResourceManager.GetString("MSG_COLORING_RULE_PROPERTIES_FIELD_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete the selected coloring rule(s)? Note that the default selection may become inactive if the selected coloring rule is used in the default selection..
        /// </summary>
        public static string MSG_COLORING_RULES_DELETE_CONFIM {
            get {
                return ResourceManager.GetString("MSG_COLORING_RULES_DELETE_CONFIM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add:{0}.
        /// </summary>
        public static string MSG_ColumnSetupDialogCaptionAdd {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogCaptionAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties: {0}.
        /// </summary>
        public static string MSG_ColumnSetupDialogCaptionProperties {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogCaptionProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete the selected layout?.
        /// </summary>
        public static string MSG_ColumnSetupDialogConfirmDeleteColumnSetup {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogConfirmDeleteColumnSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You cannot delete this layout because it is currently used in a user-defined view..
        /// </summary>
        public static string MSG_ColumnSetupDialogErrorDeleteInUse {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogErrorDeleteInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note that the Note field content is limited to 250 characters. You will lose all text beyond 250 if using the note expansion option..
        /// </summary>
        public static string MSG_ColumnSetupDialogErrorDescriptionTooLong {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogErrorDescriptionTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can not add a column selection that is currently displayed or select a blank spot..
        /// </summary>
        public static string MSG_ColumnSetupDialogErrorMissing {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogErrorMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You cannot save the layout without specifying it a name..
        /// </summary>
        public static string MSG_ColumnSetupDialogErrorNameMandatory {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogErrorNameMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The layout can not have more than {0} columns.  Adjust which columns you do not want by removing some..
        /// </summary>
        public static string MSG_ColumnSetupDialogErrorTooManyColumns {
            get {
                return ResourceManager.GetString("MSG_ColumnSetupDialogErrorTooManyColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple records found.
        /// </summary>
        public static string MSG_COMM_MULTI_RECORD_FOUND {
            get {
                return ResourceManager.GetString("MSG_COMM_MULTI_RECORD_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No records found.
        /// </summary>
        public static string MSG_COMM_NO_RECORD_FOUND {
            get {
                return ResourceManager.GetString("MSG_COMM_NO_RECORD_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One record found matching your criteria..
        /// </summary>
        public static string MSG_COMM_ONE_RECORD_FOUND {
            get {
                return ResourceManager.GetString("MSG_COMM_ONE_RECORD_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a completion option..
        /// </summary>
        public static string MSG_COMP_TASK_SEL_NONE {
            get {
                return ResourceManager.GetString("MSG_COMP_TASK_SEL_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You do not have the required security privilege to access this record. This is due to the security settings defined by your administrator..
        /// </summary>
        public static string MSG_CompanyLibReadNotAllowed {
            get {
                return ResourceManager.GetString("MSG_CompanyLibReadNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overwrite the current address?.
        /// </summary>
        public static string MSG_CONFIRM_ADDR_UPDATE {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_ADDR_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete this knowledge base article?\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DEL_ART {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_ART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete these knowledge base articles? The checked articles in the current page will be deleted.\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DEL_ARTS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_ARTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete this campaign?\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DEL_CAMP {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_CAMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete these campaigns? The checked campaigns in the current page will be deleted.\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DEL_CAMPS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_CAMPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete this request?.
        /// </summary>
        public static string MSG_CONFIRM_DEL_CASE {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_CASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete these requests? The checked requests in the current page will be deleted..
        /// </summary>
        public static string MSG_CONFIRM_DEL_CASES {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_CASES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete this email template?\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DEL_EMAIL_TEMPLATE {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_EMAIL_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete these activities? The checked activities in the current page will be deleted.\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DEL_ENTRIES {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_ENTRIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete this activity?\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DEL_ENTRY {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_ENTRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete selected favorite?.
        /// </summary>
        public static string MSG_CONFIRM_DEL_FAV_LIST {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_FAV_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete these references? The checked references in the current page will be deleted.\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DEL_LINKS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_LINKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK to delete these email addresses ?\n\nAdditionally, any scheduled activity within this record will change its location to Unlisted..
        /// </summary>
        public static string MSG_CONFIRM_DEL_MAIL_ADDR {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_MAIL_ADDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the note?\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DEL_NOTE {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete this opportunity?.
        /// </summary>
        public static string MSG_CONFIRM_DEL_OPP {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_OPP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete these opportunities? The checked opportunities in the current page will be deleted..
        /// </summary>
        public static string MSG_CONFIRM_DEL_OPPS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_OPPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete this quote template?.
        /// </summary>
        public static string MSG_CONFIRM_DEL_QUOTA_TEMPLATE {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_QUOTA_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete these quotes? The checked quotes in the current page will be deleted.\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DEL_QUOTAS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_QUOTAS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the selected unplanned activity(s)?.
        /// </summary>
        public static string MSG_CONFIRM_DEL_SEL_APPT {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_SEL_APPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the selected campaign(s)?.
        /// </summary>
        public static string MSG_CONFIRM_DEL_SEL_CAMP {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_SEL_CAMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the selected request(s)?.
        /// </summary>
        public static string MSG_CONFIRM_DEL_SEL_CASE {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_SEL_CASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the selected document(s)?.
        /// </summary>
        public static string MSG_CONFIRM_DEL_SEL_DOC {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_SEL_DOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the selected opportunity(ies)?.
        /// </summary>
        public static string MSG_CONFIRM_DEL_SEL_OPPS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_SEL_OPPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the selected Advanced Find?.
        /// </summary>
        public static string MSG_CONFIRM_DEL_SEL_SAVED_SEARCH {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_SEL_SAVED_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete this task?\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DEL_TASK {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete these tasks? The checked tasks in the current page will be deleted.\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DEL_TASKS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DEL_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this employee from the monitor list?.
        /// </summary>
        public static string MSG_CONFIRM_DELETE_CASE_MONITOR_USER {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DELETE_CASE_MONITOR_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this record?\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DELETE_DOCUMENT {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DELETE_DOCUMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete these records? The checked documents in the current page will be deleted.\n\nPress &apos;OK&apos; to confirm delete, or &apos;Cancel&apos; to return..
        /// </summary>
        public static string MSG_CONFIRM_DELETE_DOCUMENTS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DELETE_DOCUMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete the email from the Deleted Items folder?.
        /// </summary>
        public static string MSG_CONFIRM_DELETE_EMAILS_FROM_DELETED_ITEMS {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_DELETE_EMAILS_FROM_DELETED_ITEMS", resourceCulture);
            }
        }
    }
}
