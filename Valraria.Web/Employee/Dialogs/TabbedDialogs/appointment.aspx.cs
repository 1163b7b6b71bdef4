/*
 * Code-behind for the tabbed appointment dialog. OnInit builds the toolbar (spell check, options,
 * recurring, icon dropdown, completed and personal toggles) and loads the window tabs, or shows
 * the expired-session panel when base initialization throws SessionExpireException. Page_Load
 * reads the dialog parameters and resolves the calendar user. On first load it either builds a new
 * Appointment, optionally seeded from a parent record or an IMAP message, or sets the key of an
 * existing one for editing. The working appointment is kept in Session["CurrentAppointment"], and
 * each toolbar click handler reads it back, changes one field and stores it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.Integration.EmployeePortal;
using Valraria.Web.Integration.EmployeePortal.Content;
using Valraria.Web.Messaging;
using Valraria.Web.UI;
using Valraria.Web.UI.WindowTabs;
using Dart.PowerTCP.Mail;
using UltimateSpellerProvider;
using System.Configuration;
using Valraria.Employee.Dialogs.UDF;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    public partial class AppointmentDialog : MaxTabbedAppointmentDialog
    {
        private const string CurrentCalendarUserSessionVariable = "__CurrentCalendarUserSessionVariable__";
        protected HtmlTitle pageTitle;
        /// <summary>
        /// These start empty and are filled by SetInterfaceStrings in OnInit, before base
        /// initialization can fail, so the expired-session texts exist even when the rest of the
        /// page is skipped.
        /// </summary>
        protected string interfaceStringSessionTimeout = "";
        protected string interfaceStringAppointmentNotModifiable =  "";
        protected string interfaceStringSessionExpired = "";
        protected string interfaceStringExpireReason = "";

        #region Local Variables
        /// <summary>
        /// Session key read by CurrentDate.
        /// </summary>
        private const string CurrentDateSessionID = "CDA_CurrentDate";
        /// <summary>
        /// Taken from session at the start of OnInit; every lookup in this class passes -1 as its
        /// first argument.
        /// </summary>
        private StrResourceMgr m_StrResMgr;
        private MaxWindowTab mainTab;
        /// <summary>
        /// Set to true by ReadAlarmSetting on every load that gets past the expired-session check.
        /// </summary>
        public Boolean IsAlarmControlEnabled;
        /// <summary>
        /// Assigned only inside the first-load branch of Page_Load, from the object type of the
        /// entry key; on postbacks it keeps its default of false.
        /// </summary>
        private bool IsActivityTemplateAppoinment;
        /// <summary>
        /// Rebuilt from the request by ReadQueryString on each load; every method that reads dp
        /// must run after it.
        /// </summary>
        private DialogParameters dp;
        public string DescriptionDefault = "";
        /// <summary>
        /// The toolbar controls are created in OnInit and kept in these fields so Page_Load,
        /// EnableToolbarButtons and the click handlers can update them; they stay null when the
        /// session has expired.
        /// </summary>
        private MaxToolbarDropdown ddIcons;
        private MaxToolbarToggleButton btnCompleted;
        private MaxToolbarButton btnOptions;
        private MaxToolbarButton btnRecurring;
        private MaxToolbarToggleButton btnPersonalAppt;
 
        #endregion

        #region UI Methods
        /// <summary>
        /// Called from OnInit right after m_StrResMgr is read, so the title and session messages
        /// are available even if base.OnInit throws.
        /// </summary>
        private void SetInterfaceStrings()
        {
            pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_APPT_DIALOG_TITLE");
            this.interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
            this.interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
            this.interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
            this.interfaceStringAppointmentNotModifiable = this.m_StrResMgr.GetString(-1, "MSG_APPOINTMENT_NOT_MODIFIABLE");
        }
        #endregion
     
        #region Get and Set Functions
        /// <summary>
        /// Read-only; falls back to the current local time when the session has no stored date,
        /// otherwise unboxes the stored DateTime.
        /// </summary>
        private DateTime CurrentDate
        {
            get
            {
                if (Session[CurrentDateSessionID] == null)
                {
                    return DateTime.Now;
                }

                return (DateTime)Session[CurrentDateSessionID];

            }
        }
        #endregion

        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // On an expired session OnInit showed the expired panel and built no toolbar.
            if (panelExpiredSession.Visible)
            {
                // Everything below touches the toolbar fields, which are null on this path.
                return;
            }

            // The footer buttons get their localized texts but the footer itself is hidden.
            ActionsFooter.setOKBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_OK"));
            ActionsFooter.SetCloseBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE"));
            ActionsFooter.Visible = false;
            
            // ReadQueryString must come first, because SetCurrentCalendarUser reads
            // dp.CalendarUserID.
            ReadQueryString();
            SetCurrentCalendarUser();

            // Hands the cached sorted user list from session to ApptAccess before
            // TranslateKeyForUser is used below.
            ApptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

            string titleInfo = "";
            IsForActivities = dp.IsForActivities;

            // if this page is first loaded...
            if (!IsPostBack)
            {
                // add appointment
                if (dp.CurrentEntryKey == "")
                {
                    // Marks the dialog as creating a new entry; EnableToolbarButtons keeps the
                    // recurring button enabled in this mode unless the entry is a template.
                    this.AppointmentMode = (MaxTabbedAppointmentDialog.AppointmentDialogMode)AppointmentDialogMode.fromParameterList;
                    // Template appointments leave titleInfo empty, so no title script is
                    // registered for them.
                    if (!dp.IsActivityTemplateAppointment)
                    {
                        titleInfo = m_StrResMgr.GetString(-1, "GEN_ADD_APPOINTMENT_TITLE");
                    }
                    // appointment will not be associate with other entries.
                    if (dp.ParentKey == null || dp.ParentKey == "")
                    {
                        CurrentEntry = new Appointment();
                    }
                    else
                    {
                        // ConstructNewAppointment can return null when the parent key points at a
                        // follow-up source that has no matching record; the null check further
                        // down turns that into an exception with the not-found message.
                        CurrentEntry = ConstructNewAppointment(dp.ParentKey);
                       }

                    //Get Email to appointment
                    if (this.dp.CurrentEmailId.Length > 0)
                    {
                        // Any failure while fetching or reading the message is swallowed, so the
                        // dialog still opens without subject or description from the email.
                        try
                        {
                            string szpassword = "";
                            // The password is passed by reference and is not used again here.
                            Imap currentImap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref szpassword);
                            if (currentImap != null && currentImap.Connected && this.dp.CurrentEmailId.ToString().Length > 0)
                            {
                                // Looks the message up by id in the messages of the connection's
                                // current mailbox.
                                MessageStream actmes = ImapUtility.FindImapMessageInCollection(currentImap.CurrentMailbox.Messages,
                                                       this.dp.CurrentEmailId.ToString(), this).Get().Message;
                                // The email subject replaces the default text set by
                                // ConstructNewAppointment or the blank constructor.
                                CurrentEntry.Text.Value = actmes.Subject;

                                // HTML bodies are stripped of markup before becoming the default
                                // description; plain bodies are used as they are.
                                if (ImapUtility.IsMessageHtml(actmes))
                                {
                                    DescriptionDefault = ImapUtility.StripHtml(actmes.Text);
                                }
                                else
                                {
                                    DescriptionDefault = actmes.Text;
                                }
                                // Kept in session so the value outlasts this request.
                                Session["_appDescriptionDefault"] = DescriptionDefault;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // parent object missing
                    if (CurrentEntry == null)
                        throw new Exception(m_StrResMgr.GetString(-1, "MSG_APPT_RECORD_CANNOT_FOUND") +
                                          m_StrResMgr.GetString(-1, "MSG_APPT_RECORD_CANNOT_FOUND_CAUSE"));

                    // Session["CurrentAddressBookKey"] must be present, since ToString on a
                    // missing entry throws a NullReferenceException.
                    CurrentEntry.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
                    // Fills start time, duration, alarm, address-book links and the first attendee
                    // on the new entry.
                    PrepareNewAppointment();
                }

                    // edit appointment
                else
                {
                    // Edit mode; only the entry key is set here.
                    this.AppointmentMode = (MaxTabbedAppointmentDialog.AppointmentDialogMode)AppointmentDialogMode.fromObjectKey;
                    if (!dp.IsActivityTemplateAppointment)
                    {
                        titleInfo = m_StrResMgr.GetString(-1, "GEN_EDIT_APPOINTMENT_TITLE");
                        // Regular appointment keys are translated for the calendar user; template
                        // keys are used unchanged.
                        CurrentEntryKey = ApptAccess.TranslateKeyForUser(dp.CurrentEntryKey, dp.CalendarUserID);
                    }
                    else
                    {
                        CurrentEntryKey = dp.CurrentEntryKey;
                    }
                }

                if (titleInfo != string.Empty)
                {
                    // titleInfo is placed inside a single-quoted JavaScript string that sets the
                    // parent window title.
                    Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "settitle",
                        string.Format("window.parent.document.title = ('{0}');", titleInfo), true);
                }


                // For an entry that may not be changed, the content is swapped for the
                // not-modifiable panel and the method returns, skipping the alarm setting, hook
                // button and icon refresh below.
                if (CurrentEntry != null && !CurrentEntry.IsModifiable)
                {
                    this.panelNotModifiable.Visible = true;
                    this.Content.Visible = false;
                    return;
                }
                
                // Makes sure the calendar user is one of the entry's attendees, falling back to
                // the owner.
                ConfirmCalendarUser();

                IsActivityTemplateAppoinment = (ObjectType.GetObjectType(CurrentEntry.Key) == ObjectType.ActionPlanAppointment);
                // Stored in session so the toolbar click handlers on later postbacks modify this
                // same object.
                Session["CurrentAppointment"] = CurrentEntry;

                //for refreshing UDF web applet control use;
                Session["LastUpdatedAppointmentKey"] = CurrentEntryKey;
                
                // Completed is stored as 1 or 0; the completed toggle is shown for regular
                // appointments and the personal toggle only for templates.
                btnCompleted.Toggled = (CurrentEntry.Completed.Value == 1);
                btnCompleted.Visible = !IsActivityTemplateAppoinment;

                // Shows the icon the entry already has instead of the default icon 0 set in
                // OnInit.
                ddIcons.ImageUrl = BuildIconImageUrl();

                //make sure update dependent data needed for system UDF control
                Session.Remove(UDFSessionID.DefineSystemUDFSessionID(CurrentEntryKey));

                // PersonalActivity uses the same 1 or 0 convention as Completed.
                btnPersonalAppt.Toggled = (CurrentEntry.PersonalActivity.Value == 1);
                btnPersonalAppt.Visible = IsActivityTemplateAppoinment;
            }

            // The options button only runs client script; it is set on every load, postbacks
            // included.
            btnOptions.OnClickMethod = "return showOptionsDlg();";

            // Runs on every load, so IsAlarmControlEnabled is true whenever the page renders its
            // content.
            ReadAlarmSetting();

            // The setting is lower-cased before comparing, so "True" or "TRUE" also switch on the
            // extra footer button.
            if (System.Configuration.ConfigurationManager.AppSettings["HookAppointment"] != null &&
               (System.Configuration.ConfigurationManager.AppSettings["HookAppointment"].ToLower()).CompareTo("true") == 0)
            {
                // A missing or empty label setting falls back to "User Data".
                string btnText = System.Configuration.ConfigurationManager.AppSettings["HookAppointment_ButtonLabelText"];
                if (btnText == null || btnText == string.Empty)
                {
                    btnText = "User Data";
                }

                // The button's script closes the window when no AppointmentHookHandler function
                // exists on the client, otherwise calls it with the entry key.
                ActionsFooter.AddCustomButton(btnText, string.Format("if ( typeof (AppointmentHookHandler) == \"undefined\") window.close(); else AppointmentHookHandler(\"{0}\");", CurrentEntryKey));
            }

            // Runs on every load so the toggle images and texts match the toggled state restored
            // on postback.
            SetCompletedIcons();
            SetPersonalIcons();
            EnableToolbarButtons();
        }

        /// <summary>
        /// Scans the entry's attendees for the calendar user's key; when none matches,
        /// CurrentCalendarUser is replaced by the user found through the entry's OwnerId. This
        /// needs CurrentEntry set, so it runs only after the add or edit branch.
        /// </summary>
        private void ConfirmCalendarUser()
        {
            //user in employee list from client side, but that user could be deleted during the time.
            //in this case, we use current user.
            bool bFound = false;
            foreach (AppMember member in CurrentEntry.Users)
            {
                if (member.Key == CurrentCalendarUser.Key)
                {
                    bFound = true;
                    break;
                }
            }
            if (bFound == false)
            {
                CurrentCalendarUser = MaxData.GetUserByID(userAccess, CurrentEntry.OwnerId.Value);
            }
        }

        #region Public Methods (For Internal Use Only)

        // implement virtual functions defined in parent class

        public override void EnableToolbarButtons()
        {
            // With no entry loaded the appointment counts as recurring, which leaves the recurring
            // button usable.
            bool IsRecurring = true; //for new appointment. 

            if (CurrentEntry != null)
            {
                IsRecurring = (CurrentEntry.IsRecurring.Value == 1);
            }

            // The button is disabled when editing (any mode other than fromParameterList) an entry
            // that is not recurring, or for any template. Example: editing a recurring entry keeps
            // it enabled with createMode false; a new entry gets createMode true.
            if ((AppointmentMode != AppointmentDialogMode.fromParameterList && !IsRecurring) || IsActivityTemplateAppoinment)
            {
                btnRecurring.Disabled = true;
                btnRecurring.OnClickMethod = "return false;";
            }
            else
            {
                //for edit existing appointment
                bool createMode = (AppointmentMode == AppointmentDialogMode.fromObjectKey ? !IsRecurring : true);
                // The flag reaches showRecurringDlg as the string 'true' or 'false'; a false
                // return from the dialog cancels the click.
                btnRecurring.OnClickMethod = "if (!showRecurringDlg('" + createMode.ToString().ToLower() + "')) return false;";
            }

            // hide recurring button for action plan appt
            if (IsActivityTemplateAppoinment)
            { 
                // Templates get the button hidden as well as disabled.
                btnRecurring.Visible=false;
            }

            // The spell button is re-enabled on each call, whatever the recurring state.
            this.spell.SpellButton.Enabled = true;
        }

        #endregion

        #region Private Methods
        private void ReadQueryString()
        {
            // Builds the parameters from the current user's id, this page and the user data access
            // object.
            dp = new DialogParameters( CurrentUser.UserId.Value, this, userAccess);

            string calendarUserID = dp.CalendarUserID;
            // For activity dialogs a non-empty calendar user id is passed back through
            // SetCalendarUserID; otherwise dp is left as built.
            if ((dp.IsForActivities) && (calendarUserID != string.Empty))
                dp.SetCalendarUserID(calendarUserID);
        }

        /// <summary>
        /// Falls back to CurrentUser when no calendar user id was sent or when the lookup returns
        /// null.
        /// </summary>
        private void SetCurrentCalendarUser()
        {
            // calendar user id is set by client side java code.
            if (dp.CalendarUserID != string.Empty && dp.CalendarUserID != null)
            {
                CurrentCalendarUser = MaxData.GetUserByID(userAccess, dp.CalendarUserID);
                if (CurrentCalendarUser == null)
                {
                    //the user be may be deleted after the user open the login dialog.  
                    CurrentCalendarUser = CurrentUser;
                }
            }
            else
            {
                CurrentCalendarUser = CurrentUser;
            }
        }

        /// <summary>
        /// Returns the object's string form, or defaultValue when the object is null.
        /// </summary>
        private string EqualTo(object s, string defaultValue)
        {
            if (s != null)
            {
                return s.ToString();
            }
            return defaultValue;
        }

        /// <summary>
        /// Picks a constructor from the numeric object type of the parent key. Types 1, 10, 11 and
        /// 12 link the parent key itself, types 2 and 3 load the record and link its contact key,
        /// or its parent key when the contact key is empty, and type 4 links nothing. Types 18 and
        /// 21 pass the key to the string constructor without setting text, types 8 and 9 build a
        /// follow-up, and any other type gives a blank appointment. The default text is "Meeting",
        /// or empty for activity and template dialogs.
        /// </summary>
        private Appointment ConstructNewAppointment(string sParentKey)
        {
            Appointment newAppt;
            string apptText = "Meeting";
            
            if (dp.IsForActivities || dp.IsActivityTemplateAppointment)
            {
                apptText = "";
            }

            switch (ObjectType.GetObjectType(sParentKey))
            {
                case 1:
                case 10:
                case 11:
                case 12:
                    Appointment newAppt1 = new Appointment();
                    newAppt1.AbEntryKeys.Add(sParentKey);
                    newAppt1.Text.Value = apptText;
                    return newAppt1;
                case 2:
                    CSCase csc = MaxData.getCSCaseByKey ( this.CscAccess, sParentKey);
                    newAppt = new Appointment(csc);
                    if (csc.ContactKey.Value != string.Empty)
                        newAppt.AbEntryKeys.Add(csc.ContactKey.Value);
                    else
                        newAppt.AbEntryKeys.Add(csc.ParentKey);
                    newAppt.Text.Value = apptText;
                    return newAppt;
                case 3:
                    Valraria.Data.Opportunity opp = MaxData.getOppEntryByKey(this.OppAccess, sParentKey);
                    newAppt = new Appointment(opp);
                    if (opp.ContactKey.Value != string.Empty)
                        newAppt.AbEntryKeys.Add(opp.ContactKey.Value);
                    else
                        newAppt.AbEntryKeys.Add(opp.ParentKey);
                    newAppt.Text.Value = apptText;
                    return newAppt;
                case 4:
                    Valraria.Data.Campaign campaign = MaxData.getCampaignEntryByKey(this.CampAccess, sParentKey);
                    newAppt = new Appointment(campaign);
                    newAppt.Text.Value = apptText;
                    return newAppt;
                case 18:
                case 21:
                    // These two types return before apptText is applied, so the entry's text comes
                    // only from the string constructor.
                    return new Appointment(sParentKey);
                case 8:
                case 9:
                    newAppt = ConstructFollowUpAppointment(sParentKey);
                    // A follow-up can be null, so text is set only when one was built.
                    if (newAppt != null)
                        newAppt.Text.Value = apptText;
                    return newAppt;
                default:
                    return new Appointment();
            }
        }

        /// <summary>
        /// Returns null when the key is neither an appointment nor a task, or when no record is
        /// found. In both found cases the new entry reuses the source's ParentKey through the
        /// string constructor when it is non-empty.
        /// </summary>
        private Appointment ConstructFollowUpAppointment(string sCurrentActivityKey)
        {
            Appointment appt = null;
            AppointmentList apptList;
            TaskList tasks;

            if (ObjectType.GetObjectType(sCurrentActivityKey) == ObjectType.Appointment)
            {
                // Only the first record of the result list is used.
                apptList = ApptAccess.ReadListSpecial(sCurrentActivityKey, string.Empty, string.Empty, "", "", false, 0);
                if (apptList.Count > 0)
                {
                    if (apptList[0].ParentKey.Value.Length > 0)
                    {
                        appt = new Appointment(apptList[0].ParentKey.Value);
                    }
                    else
                    {
                        appt = new Appointment();
                    }
                    //retain the same resource as current appointment
                    foreach (string abentryKey in apptList[0].AbEntryKeys)
                    {
                        appt.AbEntryKeys.Add(abentryKey);
                    }
                    //copy all attendee except current user as new attendee for new appointment
                    foreach (AppMember appmember in apptList[0].Users)
                    {
                        // The logged-in user is left out here; PrepareNewAppointment later adds
                        // the calendar user (or the generic template user) as an attendee.
                        if (appmember.Key != ((User)Session["loggedInUser"]).Key)
                        {
                            appt.Users.Add(appmember);
                        }
                    }
                }
            }
            else if (ObjectType.GetObjectType(sCurrentActivityKey) == ObjectType.Task)
            {
                // For tasks only the parent contact key is carried over; attendees are not copied.
                tasks = taskAccess.ReadList(Search.KEY(sCurrentActivityKey));
                if (tasks.Count > 0)
                {
                    if (tasks[0].ParentKey.Value.Length > 0)
                    {
                        appt = new Appointment(tasks[0].ParentKey.Value);
                    }
                    else
                    {
                        appt = new Appointment();
                    }
                    if (tasks[0].ParentContactKey.Value.Length > 0)
                    {
                        appt.AbEntryKeys.Add(tasks[0].ParentContactKey.Value);
                    
                    }
                }
            }

            return appt;
        }

        /// <summary>
        /// Sets the defaults of a new entry; it needs CurrentEntry and CurrentCalendarUser to be
        /// set and dp already read.
        /// </summary>
        private void PrepareNewAppointment()
        {
            DateTime startTime;
            
            //set defualt begin and end time
            try
            {
                // Any parse failure, including a missing parameter, falls back to the next
                // interval start from the calendar user's interval length.
                startTime = DateTime.Parse(dp.VarParameter);
            }
            catch
            {
                startTime = DateTime.Parse( MaxData.Date2StringNextHour(CurrentCalendarUser.Calendar.IntervalMinutes.Value) );
            }

            // if the Time does not include Time, set default value
            if (startTime.Hour == 0 && startTime.Minute == 0 && startTime.Second == 0)
            {
                int year = startTime.Year;
                int month = startTime.Month;
                int day = startTime.Day;

                startTime = DateTime.Parse(MaxData.Date2StringNextHour(CurrentUser.Calendar.IntervalMinutes.Value));
                startTime = new DateTime(year, month, day, startTime.Hour, startTime.Minute, 0);
            }

            // if the Time equals 12:01AM, modify time diff cause its conversion issue
            if (startTime.Hour == 0 && startTime.Minute == 1)
            {
                // Example: a start of 00:01 becomes 00:00 on the same day.
                startTime = startTime.AddMinutes(-1);
            }

            // The start time is converted to the stored date-time format before assignment.
            CurrentEntry.DateTime.Value = MaxData.ParseDateTimeToMxDateTime(startTime);
            if (CurrentEntry.IsTemplated)
            {
                // Templated entries also get a zero date offset and the start as a short time
                // string.
                CurrentEntry.DateOffset.Value = 0;
                CurrentEntry.ScheduledStartTime.Value = startTime.ToShortTimeString();    
            }

            CurrentEntry.DurationMinutes.Value = 60; //minutes is  the base unit

            //alarm lead minutes
            int multiple = CurrentUser.Calendar.DefaultAlarmLeadUnits.Value;

            int multiple1 = 1;
            if (multiple == 1)
            {
                multiple1 = 60;
            }
            if (multiple == 2)
            { multiple1 = 60 * 24; }
            if (multiple == 3)
            { multiple1 = 60 * 24 * 7; }

            CurrentEntry.LeadMinutes.Value = CurrentUser.Calendar.DefaultAlarmLeadValue.Value * multiple1;
            CurrentEntry.Alarm.Value = CurrentUser.Calendar.DefaultAlarmOn.Value;
            CurrentEntry.Rsvp.Value = 1;
            // For copy/cut, only the first selected key's type is checked; if it is an
            // address-book, company, contact or individual key, every selected key is linked
            // through AddAbEntryKey, which skips duplicates.
            if (dp.Source == AppointmentDialogCallSource.CopyCut)
            {
                Valraria.Web.Integration.EmployeePortal.Content.ContentModule cModule = new ContentModule(this, "");
                ArrayList keys = cModule.GetSelectedKeysList();

                if (keys.Count > 0 && ObjectType.IsForAbEntryOrCompanyOrContactOrIndividual(keys[0] as string))
                {
                    foreach (String s in keys)
                    {
                        AddAbEntryKey(s);
                    }
                }
            }
            //add parent keys from dp.ParentKey
            else if (dp.Source == AppointmentDialogCallSource.AuditTrail)
            {
                string parentOrCurentObject = dp.ParentKey;

                // The parent key may already be linked by ConstructNewAppointment; AddAbEntryKey
                // keeps it from appearing twice.
                if (ObjectType.IsForAbEntryOrCompanyOrContactOrIndividual(parentOrCurentObject))
                {
                    AddAbEntryKey(parentOrCurentObject);
                }
    
            }

            // Copies the call source into the base class property.
            CallSource = (MaxTabbedAppointmentDialog.AppointmentDialogCallSource) dp.Source;

            // Templates get the generic current-user member; other entries get the calendar user,
            // appended after any attendees copied for a follow-up.
            if ( dp.IsActivityTemplateAppointment )
            {
                CurrentEntry.Users.Add(new AppMember(ActionPlan.ComposeGenericCurrentUserKey())); 
            }
            else
            {
                CurrentEntry.Users.Add(new AppMember(CurrentCalendarUser.Key));
            }


        }

        /// <summary>
        /// Adds the key only when the entry does not already contain it.
        /// </summary>
        private void AddAbEntryKey(string key)
        {
            if (!CurrentEntry.AbEntryKeys.Contains(key))
            {
                CurrentEntry.AbEntryKeys.Add(key);
            }
        }

        private void ReadAlarmSetting()
        {
            // The alarm control is enabled unconditionally.
            IsAlarmControlEnabled = true;
        }
        
        #endregion Private Methods

        #region Toolbar Button Events
        /// <summary>
        /// Build url of the icon that user selected
        /// </summary>
        string BuildIconImageUrl()
        {
            // A null entry uses icon 0. The "0" before the number is literal, so icon 3 gives
            // ".../images/TabbedDialogs/ahtype03.gif".
            int apptIconType = (CurrentEntry == null ? 0 : CurrentEntry.IconType.Value);
            
            string imgBasePath = Request.ApplicationPath + "/images/TabbedDialogs/";
            return string.Format("{0}ahtype0{1}.gif", imgBasePath, apptIconType);
        }

        #endregion

        #endregion


        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            // The resource manager must come from session before SetInterfaceStrings and every
            // text lookup below.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            SetInterfaceStrings();
            // On an expired session the expired panel is shown and the toolbar and tabs are never
            // built; Page_Load checks that panel and returns early.
            try
            {
                base.OnInit(e);
            }
            catch (SessionExpireException)
            {
                panelExpiredSession.Visible = true;
                return;
            }
            
            // Put user code to initialize the page here
            string contentPath = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
            string buttonImgPath = Request.ApplicationPath + "/images/TabbedDialogs/";
            // Tab definitions are read from config/DialogTabs.xml under the application's physical
            // path.
            string definationFile = Request.PhysicalApplicationPath + "/config/DialogTabs.xml";

            // Opens a wrapping div that the closing literal after the last button ends; every
            // toolbar control is added between the two.
            Toolbar.Controls.Add(new LiteralControl("<div class=\"toolbar_left_part\">"));

            // The spell button is stored in the base field that EnableToolbarButtons enables.
            spell = base.InitSpellButton(m_StrResMgr.GetString(-1, "MSG_SpellCheck_Tooltip"));
            Toolbar.Controls.Add(spell);

            //options...
            MaxToolbarButton btnOption = new MaxToolbarButton(buttonImgPath + "toolbar_options.png");
            // Kept in a field so Page_Load can attach its client script.
            this.btnOptions = btnOption;
            btnOption.Tooltip = m_StrResMgr.GetString(-1, "GEN_APPT_OPTIONS_TOOLTIP");
            btnOption.Text = m_StrResMgr.GetString(-1, "GEN_APPT_OPTIONS");
            Toolbar.Controls.Add(btnOption);

            //recurring
            MaxToolbarButton btnRecurring = new MaxToolbarButton(buttonImgPath + "toolbar_recurring.png");
            this.btnRecurring = btnRecurring;
            // The disabled image is shown when EnableToolbarButtons sets Disabled.
            btnRecurring.DisabledImageUrl = buttonImgPath + "toolbar_recurring_disable.png";
            btnRecurring.Tooltip = m_StrResMgr.GetString(-1, "GEN_APPT_RECUR_TOOLTIP");
            btnRecurring.Text = m_StrResMgr.GetString(-1, "GEN_APPT_RECUR");
            Toolbar.Controls.Add(btnRecurring);

            Toolbar.Controls.Add( new MaxToolbarSeparator() );

            // icons
            MaxToolbarDropdown btnIcons = new MaxToolbarDropdown();
            this.ddIcons = btnIcons;
            btnIcons.Text = m_StrResMgr.GetString(-1, "GEN_APPT_ICON");
            btnIcons.Tooltip = m_StrResMgr.GetString(-1, "GEN_APPT_ICON");
            btnIcons.CssClass = "ddmenuiconlist";
            btnIcons.ContainerCssClass = "ddmenuiconlist_container";
            // Starts on icon 0; the first load replaces it with the entry's own icon.
            btnIcons.ImageUrl = string.Format("{0}ahtype0{1}.gif", buttonImgPath, 0);
            btnIcons.DownArrowImageUrl = Request.ApplicationPath + "/images/ddm_downarrow.gif";

            // Builds ten commands for icons 0 to 9; each carries its index in an "iconid"
            // attribute and all share one click handler that reads it back.
            for (int i = 0; i < 10; i++)
            {
                string iconImageUrl = string.Format("{0}ahtype0{1}.gif", buttonImgPath, i);

                MaxToolbarDropdownCommand iconCommand = new MaxToolbarDropdownCommand();
                iconCommand.ImageUrl = iconImageUrl;
                // A non-breaking space leaves the command showing only its image.
                iconCommand.Text = "&nbsp;";
                iconCommand.CssClass = "iconcmd";
                iconCommand.Attributes.Add("iconid", i.ToString());

                iconCommand.Click += new EventHandler(iconCommand_Click);
                btnIcons.Controls.Add(iconCommand);
            }
            
            Toolbar.Controls.Add(btnIcons);
            Toolbar.Controls.Add( new MaxToolbarSeparator());

            //completed
            MaxToolbarToggleButton btnCompleted = new MaxToolbarToggleButton(buttonImgPath + "toolbar_appComplete.png");
            this.btnCompleted = btnCompleted;
            btnCompleted.Tooltip = m_StrResMgr.GetString(-1, "GEN_APPT_COMPLETED_TOOLTIP");
            btnCompleted.Text = m_StrResMgr.GetString(-1, "GEN_APPT_COMPLETED");
            btnCompleted.Click += new EventHandler(this.btnCompleted_Click);
            Toolbar.Controls.Add(btnCompleted);

            //personal appt
            MaxToolbarToggleButton btnPersonalAppt = new MaxToolbarToggleButton(buttonImgPath + "toolBar_appIncomplete.png");
            this.btnPersonalAppt = btnPersonalAppt;
            btnPersonalAppt.Tooltip = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PERSONALAPPT");
            btnPersonalAppt.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PERSONALAPPT");
            btnPersonalAppt.Click += new EventHandler(this.btnPersonalAppt_Click);
            Toolbar.Controls.Add(btnPersonalAppt);


            Toolbar.Controls.Add(new LiteralControl("</div>"));

            // The tabs come from the XML file for this dialog's id, with tab content loaded from
            // the Tabs folder.
            mainTab = WindowTabs.LoadFromXML(
                this.DialogId,
                definationFile,
                contentPath,
                null);

            // Set text of window tabs from String Resrouce file
            foreach (MaxWindowTab  tab in WindowTabs.Controls)
            {
                // The resource key is the prefix plus the uppercased tab ID, so a tab "notes"
                // looks up "GEN_DLG_TAB_APPT_NOTES"; a null result keeps the text from the XML.
                string tabText = m_StrResMgr.GetString(-1, "GEN_DLG_TAB_APPT_" + tab.ID.ToUpper());
                if (tabText != null)
                {
                    tab.Text = tabText;
                }
            }
        }

        /// <summary>
        /// Flips the toggle, refreshes its image, then reads the entry from session, writes
        /// PersonalActivity as 1 or 0 and stores it back; it relies on
        /// Session["CurrentAppointment"] set on first load.
        /// </summary>
        private void btnPersonalAppt_Click(object sender, System.EventArgs e)
        {
            btnPersonalAppt.Toggled  = btnPersonalAppt.Toggled ? false : true;
            SetPersonalIcons();

            CurrentEntry = (Appointment)Session["CurrentAppointment"];
            CurrentEntry.PersonalActivity.Value = btnPersonalAppt.Toggled ? 1 : 0;
            Session["CurrentAppointment"] = CurrentEntry;
        }

        /// <summary>
        /// handle the icon selection from menu
        /// </summary>
        private void iconCommand_Click(object sender, EventArgs e)
        {
            // The sender is the dropdown command that was clicked.
            MaxToolbarDropdownCommand ddlCommand = (MaxToolbarDropdownCommand)sender;

            CurrentEntry = (Appointment)Session["CurrentAppointment"];
            // The stored index is converted back, so an attribute of "7" sets IconType to 7.
            int iconid = Convert.ToInt32(ddlCommand.Attributes["iconid"]);

            CurrentEntry.IconType.Value = iconid;
            Session["CurrentAppointment"] = CurrentEntry;
            // Refreshes the dropdown image from the value just stored.
            ddIcons.ImageUrl = BuildIconImageUrl();
        }

        /// <summary>
        /// Flips the completed toggle, then SetCompleted updates both its look and the stored
        /// entry.
        /// </summary>
        private void btnCompleted_Click(object sender, System.EventArgs e)
        {
            btnCompleted.Toggled = btnCompleted.Toggled ? false : true;
            SetCompleted();
        }
        #endregion

        #region 
        /// <summary>
        /// Picks the complete or incomplete image with matching text and tooltip from the toggle
        /// state; called on every load and after each completed click.
        /// </summary>
        private void SetCompletedIcons()
        {
            string buttonImagePath = this.Request.ApplicationPath + "/images/TabbedDialogs/";
            string image;
            string text;
            string tip;
            if (btnCompleted.Toggled)
            {
                image = buttonImagePath + "toolBar_appComplete.gif";
                text = m_StrResMgr.GetString(-1, "GEN_APPT_COMPLETED");
                tip = m_StrResMgr.GetString(-1, "GEN_APPT_COMPLETED_TOOLTIP");
            }
            else
            {
                image = buttonImagePath + "toolBar_appIncomplete.gif";
                text = m_StrResMgr.GetString(-1, "GEN_APPT_UNCOMPLETED");
                tip = m_StrResMgr.GetString(-1, "GEN_APPT_UNCOMPLETED_TOOLTIP");

            }
            btnCompleted.Tooltip = tip;
            btnCompleted.ImageUrl = image;
            btnCompleted.Text = text;
        }
        /// <summary>
        /// Only the image follows the toggle state; text and tooltip use the same resource in both
        /// states.
        /// </summary>
        private void SetPersonalIcons()
        {
            string buttonImagePath = this.Request.ApplicationPath + "/images/TabbedDialogs/";
            string image;
            string text;
            string tip;
            if (btnPersonalAppt.Toggled)
            {
                image = buttonImagePath + "toolBar_appComplete.gif";
                text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PERSONALAPPT");
                tip = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PERSONALAPPT");
            }
            else
            {
                image = buttonImagePath + "toolBar_appIncomplete.gif";
                text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PERSONALAPPT");
                tip = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PERSONALAPPT");

            }
            btnPersonalAppt.Tooltip = tip;
            btnPersonalAppt.ImageUrl = image;
            btnPersonalAppt.Text = text;
        }
        #endregion

        /// <summary>
        /// Refreshes the button first, then writes Completed as 1 or 0 into the session appointment
        /// and stores it back.
        /// </summary>
        private void SetCompleted()
        {
            SetCompletedIcons();

            CurrentEntry = (Appointment)Session["CurrentAppointment"];
            CurrentEntry.Completed.Value = btnCompleted.Toggled ? 1 : 0;
             Session["CurrentAppointment"] = CurrentEntry;
       
        }
        
		
    }
}
