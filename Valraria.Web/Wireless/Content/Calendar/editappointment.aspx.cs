using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using Valraria.Wireless.PanelControls.Appointment;
using System.Web.Mobile;
using Valraria.Administrator;

namespace Valraria.Wireless.Content.Calendar
{
	/// <summary>
	/// Wireless webpage to Create and edit appointments
	/// </summary>
    public partial class EditAppointment : MobilePage
    {
		#region Private Fields
		private const string BackUrl = "EditApptBackUrl";
		/// <summary>
		/// This stays true unless the key passed in loads an existing appointment.
		/// </summary>
		private bool NewAppointmentMode = true;
		private OptionAccess optAccess;
		private AbEntryAccess abEntryAccess;
		private CSCaseAccess csCaseAccess;
		private OpportunityAccess oppAccess;
		private AppointmentAccess apptAccess;
		private AddressBookMaster abMaster;
		private string LoginString;
		private string blLastPage = "";
		private Wireless.PanelControls.Appointment.PanelControls pcs;
		private Appointment CurrentAppt;
		private User CurrentUser;
		private StrResourceMgr m_StrMgr;
		private Encodable CurrentKey;

		#endregion

		#region Protected Fields

		protected string interfaceStringNewAppt = "";
		protected string interfaceStringDate = "";
		protected string interfaceStringFrom = "";
		protected string interfaceStringUntil = "";
		protected string interfaceStringLocation = "";
		protected string interfaceStringResources = "";
		protected string interfaceStringPriorToAppt = "";
		protected string interfaceStringSubj = "";
		protected string interfaceStringNote = "";
		protected string interfaceStringPriority = "";
		protected string interfaceStringCompleted = "";
		protected string interfaceStringPrivate = "";
		protected string interfaceStringOk = "";
		protected string interfaceStringCancel = "";
        #endregion

		#region Page Functions

        /// <summary>
        /// Set global page strings
        /// </summary>
		private void SetInterfaceStrings()
		{
			// The string manager must already be in the session, and every label below comes from
			// it.
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
			//parent label string
			interfaceStringNewAppt = m_StrMgr.GetString(-1, "GEN_CAL_NEW_APPT");
			interfaceStringDate = m_StrMgr.GetString(-1, "GEN_CAL_DATE");
			interfaceStringFrom = m_StrMgr.GetString(-1, "GEN_CAL_FROM");
			interfaceStringUntil = m_StrMgr.GetString(-1, "GEN_CAL_UNTIL");
			interfaceStringLocation = m_StrMgr.GetString(-1, "GEN_CAL_LOCATION");
			interfaceStringResources = m_StrMgr.GetString(-1, "GEN_CAL_RESOURCES");
			interfaceStringPriorToAppt = m_StrMgr.GetString(-1, "GEN_CAL_PRIOR_TO_APPT");
			interfaceStringSubj = m_StrMgr.GetString(-1, "GEN_CAL_SUBJ");
			interfaceStringNote = m_StrMgr.GetString(-1, "GEN_CAL_NOTE");
			interfaceStringPriority = m_StrMgr.GetString(-1, "GEN_CAL_PRIORITY");
			interfaceStringCompleted = m_StrMgr.GetString(-1, "GEN_CAL_COMPLETED");
			interfaceStringPrivate = m_StrMgr.GetString(-1, "GEN_CAL_PRIVATE");
			interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
			interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
			// DataBind fills the page's binding expressions with these strings, so they must be
			// set first.
			DataBind();
		}

        /// <summary>
        /// Page load method
        /// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			//Creates the address book access
			abMaster = (AddressBookMaster)SessionManagement.CheckAccess(this);
			// The strings are loaded first because the rest of loading uses m_StrMgr.
			SetInterfaceStrings();
			blLastPage = BackLinkManagement.GetLastPage(this);
			BackLinkManagement.SetSubst(this);
			LoginString = SessionManagement.LoginString(this);
			optAccess = abMaster.CreateOptionAccess(LoginString);
			apptAccess = abMaster.CreateAppointmentAccess(LoginString);
			abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);
			csCaseAccess = abMaster.CreateCSCaseAccess(LoginString);
			oppAccess = abMaster.CreateOpportunityAccess(LoginString);
			CurrentUser = SessionManagement.CurrentUser(this);

            try
            {
                // Get Appointment From Key.
                CurrentKey = new Encodable(this, "key");
                // The appointment is looked up only when the key is an appointment key. Any other
                // key, a missing key or a lookup that fails when the page is first shown leaves the
                // page in new mode. After a failed lookup the key is dropped, so the page makes a
                // personal appointment; its postbacks keep the mode it was shown in, so an
                // appointment deleted while the page was open is not made again.
                if (ObjectType.GetObjectType(CurrentKey.Value) == SchemaTable.Appointment)
                {
                    CurrentAppt = GetAppointmentByKey(CurrentKey.Value);
                    if (!IsPostBack)
                        ViewState["KeyReadNoAppointment"] = CurrentAppt == null;
                    NewAppointmentMode = Equals(ViewState["KeyReadNoAppointment"], true);
                    if (NewAppointmentMode)
                    {
                        CurrentKey = null;
                    }
                }
            }
            catch
            {
            }
			//Stores the ab entry or tab in the history of viewd entries
			//on the compact object pane
            if (CurrentKey != null) // if there were keys passed in for the attendees
            {
				// Whatever key was passed in is recorded in the session's history of viewed
				// entries.
				MaxData.AddKeyToSessionHashTable(this, CurrentKey.Value);
            }
			pcs = new Wireless.PanelControls.Appointment.PanelControls(detailsApptPanel);
			if (NewAppointmentMode)
			{
				pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_APPT_EDIT_NEW_APPT");
			}
			else
			{
				pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_APPT_EDIT_MODIFY_APPT");
			}

			//Show plain text areas for scriptless browsers, the rich editors otherwise
            
            MobileCapabilities browserCap = (MobileCapabilities)Request.Browser;
            // A browser counts as scriptless when its name contains "UNKNOWN" or "BLACKBERRY". The
            // same test is repeated in PrefillForm, SaveInput and ValidateInput, and all four must
            // agree. Otherwise text is written to or read from the hidden editor.
            bool bScriptless = browserCap.Browser.ToUpper().Contains("UNKNOWN") || browserCap.Browser.ToUpper().Contains("BLACKBERRY");
            if (bScriptless)
			{
				pcs.Activity.Visible = false;
				pcs.Note.Visible = false;
			}
			else
			{
				((HtmlTextArea)detailsApptPanel.Content.FindControl("textareaActivity")).Visible = false;
				((HtmlTextArea)detailsApptPanel.Content.FindControl("textareaNote")).Visible = false;
			}

			//New Form to be displayed
			if (!IsPostBack) 
			{
				DisplayForm();
			}
			//Client has submitted an entry
			else
			{
				// On postback only the pressed button is handled. The lists are not prefilled
				// again.
				ManageActions();
			}
		}

		/// <summary>
		/// Displays and Prefills Appointment fields
		/// </summary>
		private void DisplayForm()
		{
			if (Request != null && Request.UrlReferrer != null)
			{
				// The referrer is stored only on first display, so a later Cancel returns to the
				// page the user came from, not to this page's own postback.
				Session.Add(BackUrl, Request.UrlReferrer.PathAndQuery);
			}

			pcs.PrefillLists(apptAccess, optAccess, CurrentUser.Calendar.IntervalMinutes.Value, m_StrMgr);

			if (!NewAppointmentMode)
			{
				PrefillForm();
				SetWarningLabel();
			}
			// This must run before SetParentLabel. In new mode it creates CurrentAppt, and
			// SetParentLabel reads CurrentAppt.AbEntryKeys and ParentKey.
			PrefillEmailReminder();
			SetParentLabel();
			// For these browsers an empty, unselected first entry is put in front of the resources
			// list.
			if (Convert.ToBoolean(Session["__IsSafari__"]) || Convert.ToBoolean(Session["__IsOpera__"]) || Convert.ToBoolean(Session["__IsAndroid__"]))
			{
				MobileListItem itemNone = new MobileListItem("");
				pcs.Resources.Items.Insert(0, itemNone);
				pcs.Resources.Items[0].Selected = false;
			}

		}

        /// <summary>
        /// Pre-fills Email reminder
        /// </summary>
		private void PrefillEmailReminder()
		{
            if (NewAppointmentMode)               
                CurrentAppt = new Appointment();


			if (0 < pcs.EmailReminder.Items.Count)
			{
				// The first item of the reminder list is the on/off switch, and it is checked when
				// Email is 1.
				pcs.EmailReminder.Items[0].Selected = 1 == CurrentAppt.Email.Value;
			}
			int iLeadTime = CurrentAppt.LeadEmailMinutes.Value;
			pcs.EmailReminderValue.Text = iLeadTime.ToString();
			MobileListItem mobileItem = null;
			foreach (MobileListItem mItem in pcs.EmailReminderUnit.Items)
			{
				if (mItem.Value == MaxData.GetUnitType(pcs.EmailReminderValue.Text))
				{
					mobileItem = mItem;
					break;
				}
			}
			if (mobileItem != null)
			{
				mobileItem.Selected = true;
				// The selected unit's value is the number of minutes in that unit, so the stored
				// lead time is shown in that unit. For example, with a unit value of 60, 120
				// minutes is shown as 2.
				pcs.EmailReminderValue.Text = (CurrentAppt.LeadEmailMinutes.Value / Convert.ToInt32(MaxData.GetUnitType(pcs.EmailReminderValue.Text))).ToString();
			}
		}

        /// <summary>
        /// Prefills the appointment date and time input fields
        /// </summary>
		private void PrefillForm()
		{
			DateTime appointmentStartDate = DateTime.Parse(CurrentAppt.DateTime.DateValue);
			DateTime appointmentStartTime = DateTime.Parse(CurrentAppt.DateTime.TimeValue);
			DateTime appointmentEndTime = DateTime.Parse(CurrentAppt.EndDateTime.TimeValue);
			// This converts the 24-hour time into 12-hour list positions. 13:30 becomes hour 1,
			// PM, so FromHour gets index 0. 00:15 becomes hour 0, AM, so it gets index 11, which
			// is the "12" item.
			int appointmentStartAmPm = (appointmentStartTime.Hour > 11) ? 1 : 0;
			int appointmentEndAmPm = (appointmentEndTime.Hour > 11) ? 1 : 0;
			int appointmentStartHour = (appointmentStartAmPm == 1) ? (appointmentStartTime.Hour - 12) : appointmentStartTime.Hour;
			int appointmentEndHour = (appointmentEndAmPm == 1) ? (appointmentEndTime.Hour - 12) : appointmentEndTime.Hour;

			// The year list starts at 2000, so the index is the year minus 2000. A year outside
			// 2000 to the current year has no list position, so it is appended instead (two
			// digits, as the list's own) and selected.
			if ((appointmentStartDate.Year < 2000) || (appointmentStartDate.Year - 2000 >= pcs.DateYear.Items.Count))
			{
				pcs.DateYear.Items.Add(appointmentStartDate.ToString("yy"));
				pcs.DateYear.SelectedIndex = pcs.DateYear.Items.Count - 1;
			}
			else
			{
				pcs.DateYear.SelectedIndex = (appointmentStartDate.Year - 2000);
			}
			pcs.DateMonth.SelectedIndex = (appointmentStartDate.Month - 1);
			pcs.DateDay.SelectedIndex = (appointmentStartDate.Day - 1);
			pcs.FromHour.SelectedIndex = (appointmentStartHour == 0) ? 11 : (appointmentStartHour - 1);
			pcs.UntilHour.SelectedIndex = (appointmentEndHour == 0) ? 11 : (appointmentEndHour - 1);
			// The index equals the minute, which relies on the minute list starting at 0 with one
			// item per index position.
			pcs.FromMinute.SelectedIndex = appointmentStartTime.Minute;
			pcs.UntilMinute.SelectedIndex = appointmentEndTime.Minute;
			pcs.FromAmPm.SelectedIndex = (appointmentStartAmPm == 1) ? 1 : 0;
			pcs.UntilAmPm.SelectedIndex = (appointmentEndAmPm == 1) ? 1 : 0;
			string theLocation = "";
			if (CurrentAppt.Locations.Count > 0)
			{
				// A location is either an AppMember, meaning an address book key, or a plain
				// string. The runtime type name tells them apart.
				if (CurrentAppt.Locations[0].GetType().ToString().CompareTo("Valraria.Data.AppMember") == 0)
				{
					theLocation = CurrentAppt.Locations[0].Key;
					foreach (MobileListItem item in pcs.Location.Items)
					{
						if (item.Value == theLocation)
						{
							item.Selected = true;
							break;
						}
					}

				}
				else //The location is not an abentry in the database, therefore the free-form string from MX6 will be displayed
				{
					string str = (string)CurrentAppt.Locations[0];
					// The free-form location goes in at index 1, after the first list item. Its
					// value equals its text, which is how SaveInput recognises it as free-form
					// again.
					pcs.Location.Items.Insert(1, new MobileListItem(str, str));
					pcs.Location.Items[1].Selected = true;
				}
			}
			if (CurrentAppt.Resources.Count > 0)
			{
				foreach (MobileListItem item in pcs.Resources.Items)
				{
					foreach (AppMember mem in CurrentAppt.Resources)
					{
						if (item.Value == mem.Key)
						{
							item.Selected = true;
							break;
						}
					}
				}
			}

			var browserCap = (MobileCapabilities)Request.Browser;
			bool bScriptless = browserCap.Browser.ToUpper().Contains("UNKNOWN") || browserCap.Browser.ToUpper().Contains("BLACKBERRY");
			if (bScriptless)
			{
				((HtmlTextArea)detailsApptPanel.Content.FindControl("textareaActivity")).Value = CurrentAppt.Text.Value;
				((HtmlTextArea)detailsApptPanel.Content.FindControl("textareaNote")).Value = apptAccess.GetDescription(CurrentAppt.Key);
			}
			else
			{
				pcs.Activity.TextValue = CurrentAppt.Text.Value;
				pcs.Note.TextValue = apptAccess.GetDescription(CurrentAppt.Key);
			}

			foreach (MobileListItem item in pcs.Priority.Items)
			{
				if (item.Value == CurrentAppt.Priority.Value)
				{
					item.Selected = true;
					break;
				}
			}
			// "Yes" is at index 0 in both lists, so a stored 1 selects index 0.
			pcs.Completion.SelectedIndex = (CurrentAppt.Completed.Value == 1) ? 0 : 1;
			pcs.Private.SelectedIndex = (CurrentAppt.Private.Value == 1) ? 0 : 1;
		}

        /// <summary>
        /// Sets the ab entry/case/opp label
        /// </summary>
		private void SetParentLabel()
		{
			// An appointment counts as personal when a new one has no key, or an edited one has no
			// attendees.
			if ((CurrentKey == null && NewAppointmentMode) || (!NewAppointmentMode && CurrentAppt.AbEntryKeys.Count == 0))
			{
				pcs.ParentLabel.Text = m_StrMgr.GetString(-1, "GEN_APPT_EDIT_PERSONAL_APPT");
				return;
			}

			string strWithEntry = m_StrMgr.GetString(-1, "GEN_APPT_EDIT_APPT_WITH");
			//Parent KEY not changed and update on an existing appointment
			//get contacts attendees
			ArrayList kKeysList = CurrentAppt.AbEntryKeys;
			ArrayList nameList = new ArrayList();

			if (CurrentKey != null && NewAppointmentMode) //New Appointment
			{
				// kKeysList is the appointment's own AbEntryKeys list, so adding here also adds
				// the key to CurrentAppt. The name list then shows the passed entry as an
				// attendee.
				kKeysList.Add(CurrentKey.Value);
			}

			// This is reached only when CurrentKey is set. New mode without a key returned above,
			// and edit mode always has the appointment key.
			string KeyForParentLabel = CurrentKey.Value;
			if (!NewAppointmentMode && !string.IsNullOrEmpty(CurrentAppt.ParentKey.Value)) //Edit existing Appt with a parent.
			{
				KeyForParentLabel = CurrentAppt.ParentKey.Value;
			}
			if (KeyForParentLabel != null)
			{
				// A case or opportunity parent shows its own detail block. Any other key lists the
				// attendees by name, with contacts followed by their parent's name.
				if (ObjectType.GetObjectType(KeyForParentLabel) == SchemaTable.CSCase) //Case as ParentKey
				{
					CSCaseAccess cseAccess = abMaster.CreateCSCaseAccess(LoginString);
					CSCase currCase = MaxData.getCSCaseByKey(cseAccess, KeyForParentLabel);
					pcs.CSCaseContact.Visible = true;	
					if (!string.IsNullOrEmpty(currCase.ContactKey.Value))
					{
						try
						{
							Contact nameContact = (Contact)MaxData.getEntryByKey(abEntryAccess, currCase.ContactKey.Value);
							AbEntry theCompany = MaxData.getEntryByKey(abEntryAccess, nameContact.ParentKey.Value);
							pcs.CSCaseContact.Text = nameContact.FullName + " - " + MaxData.getEntryName(theCompany);
						}
						catch //Case Key is for a MX6 case, or the user does not have the contact read access rights for this case
						{
							// This first falls back to the first attendee. If that also fails,
							// only the case's parent name is shown.
							try
							{
								Contact nameContact = (Contact)MaxData.getEntryByKey(abEntryAccess, CurrentAppt.AbEntryKeys[0].ToString());
								AbEntry theCompany = MaxData.getEntryByKey(abEntryAccess, nameContact.ParentKey.Value);
								pcs.CSCaseContact.Text = nameContact.FullName + " - " + MaxData.getEntryName(theCompany);
							}
							catch
							{
								//The user does not have the access rights to the contact and company for this case
								//Or case was created in MX6, AND the appointment attendee was deleted.
								pcs.CSCaseContact.Text = currCase.ParentName.Value;
							}
						}
					}
					else //The parent key is the only attendee
					{
						pcs.CSCaseContact.Text = currCase.ParentName.Value;
					}
					pcs.CSCaseLabel.Visible = true;
					pcs.CSCaseLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_CASE_FOR");
					pcs.CSCaseParent.Visible = true;
					pcs.CSCaseParent.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, currCase.ParentKey));
					pcs.CSCaseSubjectLabel.Visible = true;
					pcs.CSCaseSubjectLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_CASE_SUBJECT");
					pcs.CSCaseSubject.Visible = true;
					pcs.CSCaseSubject.Text = currCase.Subject.Value;
					if (currCase.DeadlineDate.Value.Length > 0)
					{
						pcs.CSCaseDeadlineLabel.Visible = true;
						pcs.CSCaseDeadlineLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_CASE_DEADLINE");
						pcs.CSCaseDeadline.Visible = true;
						pcs.CSCaseDeadline.Text = "";
						try
						{
							DateTime dDateTime = DateTime.Parse(currCase.DeadlineDate.Value);
							pcs.CSCaseDeadline.Text = dDateTime.ToShortDateString() + " " + dDateTime.ToShortTimeString();
						}
						catch (Exception)
						{
							pcs.CSCaseDeadline.Text = "";
						}
					}
				}
				else if (ObjectType.GetObjectType(KeyForParentLabel) == SchemaTable.Opportunity)//OPP as ParentKey
				{
					OpportunityAccess OppAccess = abMaster.CreateOpportunityAccess(LoginString);
					Opportunity currOpp = MaxData.getOppEntryByKey(OppAccess, KeyForParentLabel);
					pcs.OppContact.Visible = true;
					if (!string.IsNullOrEmpty(currOpp.ContactKey.Value))
					{
						try
						{
							Contact nameContact = (Contact)MaxData.getEntryByKey(abEntryAccess, currOpp.ContactKey.Value);
							AbEntry theCompany = MaxData.getEntryByKey(abEntryAccess, nameContact.ParentKey.Value);
							pcs.OppContact.Text = currOpp.ContactName + " - " + MaxData.getEntryName(theCompany);
						}
						catch //Opportunity Key is for a MX6 opportunity, or the user does not have the contact read access rights for this opportunity.
						{
							// This first falls back to the first attendee. If that also fails,
							// only the opportunity's parent name is shown.
							try
							{
								Contact nameContact = (Contact)MaxData.getEntryByKey(abEntryAccess, CurrentAppt.AbEntryKeys[0].ToString());
								AbEntry theCompany = MaxData.getEntryByKey(abEntryAccess, nameContact.ParentKey.Value);
								pcs.OppContact.Text = nameContact.FullName + " - " + MaxData.getEntryName(theCompany);
							}
							catch
							{
								//The user does not have the access rights to the contact and company for this opportunity
								//Or opportunity was created in MX6, AND the appointment attendee was deleted.
								pcs.OppContact.Text = currOpp.ParentName.Value;
							}
						}
					}
					else //The parent key is the only attendee
					{
						pcs.OppContact.Text = currOpp.ParentName.Value;
					}
					pcs.OppLabel.Visible = true;
					pcs.OppLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_FOR");
					pcs.OppParent.Visible = true;
					pcs.OppParent.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, currOpp.ParentKey));
					pcs.OppObjectiveLabel.Visible = true;
					pcs.OppObjectiveLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_OBJECTIVE");
					pcs.OppObjective.Visible = true;
					pcs.OppObjective.Text = currOpp.Objective.Value;
				}
				else
				{
					for(int i=0; i < kKeysList.Count; i++)
					{
						AbEntry aEntry = MaxData.getEntryByKey(abEntryAccess, kKeysList[i].ToString());
						string theName = aEntry.FullName.Value;
						if (MaxData.IsContact(aEntry))
						{
							theName = theName + ", " + ((Contact)aEntry).Parent.Value;
						}
						if (theName == null) //May be access denied
						{
							theName = "[Access Denied]";
						}
						nameList.Add(new MobileListItem(theName));
					}						
				}
			}			
			pcs.ContactsList.DataSource = nameList;
			pcs.ContactsList.DataBind();

			// "personal" is offered only when the parent is empty, or is neither a case, an
			// opportunity nor a calendar.
			if (IsValidPartnerToSwitchToPersonal(CurrentAppt.ParentKey.Value) || 
				CurrentAppt.ParentKey.Value == "")
			{
				pcs.ParentLink.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_APPT_EDIT_PERSONAL_APPT"), "personal"));
			}
			pcs.ParentLink.Items.Add(new MobileListItem(strWithEntry, "entry"));
			// When "personal" is offered, "entry" sits at index 1 and is preselected. Either way
			// the default is "entry".
			if (pcs.ParentLink.Items.Count > 1)
			{
				pcs.ParentLink.Items[1].Selected = true;
			}
			else
			{
				pcs.ParentLink.Items[0].Selected = true;
			}
		}

        /// <summary>
        /// Determine if parent key is not a case, opportunity or calendar key
        /// </summary>
        /// <param name="sParentKey">Active parent key</param>
        /// <returns>If active parent key is not a case, opportunity or calendar type key</returns>
		private bool IsValidPartnerToSwitchToPersonal(string sParentKey)
		{
			// This returns false for a case, opportunity or calendar key.
			return ObjectType.GetObjectType(sParentKey) != SchemaTable.CSCase &&
				ObjectType.GetObjectType(sParentKey) != SchemaTable.Opportunity &&
				ObjectType.GetObjectType(sParentKey) != SchemaTable.AppCalendar;
		}

        /// <summary>
        /// Prefills Group and/or Recurring warning messages
        /// </summary>
		private void SetWarningLabel()
		{
			string theMessage = "";
			// The warning depends on attendee count and recurrence. More than one user means a
			// group appointment, and nothing is shown for a single, non-recurring one.
			if (CurrentAppt.Users.Count > 1 && CurrentAppt.IsRecurring.Value == 0)
			{
				theMessage = m_StrMgr.GetString(-1, "MSG_APPT_EDIT_GROUP_MODIFY_WARNING");
			}
			else if (CurrentAppt.Users.Count < 2 && CurrentAppt.IsRecurring.Value == 1)
			{
				theMessage = m_StrMgr.GetString(-1, "MSG_APPT_EDIT_REC_APPT_MODIFY_WARNING");
			}
			else if (CurrentAppt.Users.Count > 1 && CurrentAppt.IsRecurring.Value == 1)
			{
				theMessage = m_StrMgr.GetString(-1, "MSG_APPT_EDIT_GROUP_AND_REC_MODIFY_WARNING");
			}
			else
			{
				return;
			}

			pcs.WarningLabel.Text = theMessage;
		}

        /// <summary>
        /// Manage buttons actions
        /// </summary>
		private void ManageActions()
		{
			foreach (string key in Request.Form.AllKeys)
			{
				// Posted form keys separate naming containers with ':', while ClientID uses '_'.
				// Replacing the colons lets the button's key match. Only a pressed submit button
				// appears in Request.Form.
				if (key.Replace(":", "_").EndsWith(pcs.Ok.ClientID) && Request.Form[key] != null)
				{
					SaveInput();
				}
				if (key.Replace(":", "_").EndsWith(pcs.Cancel.ClientID) && Request.Form[key] != null)
				{
					BackLinkManagement.ClearSubst(this);
					string redirectUrl = BackLinkManagement.ProcessURL(this, Session[BackUrl] as string);
					RedirectToMobilePage(redirectUrl);
				}
			}
		}

        /// <summary>
        /// Combines date and time inputs to data base valid string
        /// </summary>
        /// <param name="iYear">Year in the format: 2000 and later</param>
        /// <param name="iMonth">Month in the format: 1 to 12</param>
        /// <param name="iDay">Day in the format: 1 to 31</param>
        /// <param name="iHour">Hour in the format: 1 to 12</param>
        /// <param name="iMinute">Minute in the format: 0 to 55</param>
        /// <param name="sAMPM">AM or PM</param>
        /// <returns>String: yyyy-MM-dd HH:mm:ss.000</returns>
		private string GetMxDateTimeString(int iYear, int iMonth, int iDay, int iHour, int iMinute, string sAMPM)
		{
			int actualIHour = iHour;
			// 12 AM maps to hour 0, and 1 to 11 PM add 12. For example, 3 PM becomes 15, and 12 PM
			// stays 12.
			if ((sAMPM.CompareTo("AM") == 0) && (iHour == 12))
			{
				actualIHour = 0;
			}
			else if ((sAMPM.CompareTo("PM") == 0) && (iHour != 12))
			{
				actualIHour = iHour + 12;
			}
			DateTime dateInput = new DateTime(iYear, iMonth, iDay, actualIHour, iMinute, 0);
			return dateInput.ToString("yyyy-MM-dd HH:mm:ss.000");
		}

        /// <summary>
        /// Saves input information
        /// </summary>
		private void SaveInput()
		{
			try
			{
				ValidateInput();
				//Date
				string appointmentStartDate = this.GetMxDateTimeString(Int32.Parse("20" + pcs.DateYear.Selection.Value), (pcs.DateMonth.SelectedIndex + 1), Int32.Parse(pcs.DateDay.Selection.Value), Int32.Parse(pcs.FromHour.Selection.Value), Int32.Parse(pcs.FromMinute.Selection.Value), ((pcs.FromAmPm.SelectedIndex == 0) ? m_StrMgr.GetString(-1, "GEN_TXT_AM") : m_StrMgr.GetString(-1, "GEN_TXT_PM")));
				string appointmentEndTime = this.GetMxDateTimeString(Int32.Parse("20" + pcs.DateYear.Selection.Value), (pcs.DateMonth.SelectedIndex + 1), Int32.Parse(pcs.DateDay.Selection.Value), Int32.Parse(pcs.UntilHour.Selection.Value), Int32.Parse(pcs.UntilMinute.Selection.Value), ((pcs.UntilAmPm.SelectedIndex == 0) ? m_StrMgr.GetString(-1, "GEN_TXT_AM") : m_StrMgr.GetString(-1, "GEN_TXT_PM")));

				CurrentAppt.DateTime.Value = appointmentStartDate;
				DateTime tmpDateTime = DateTime.Parse(appointmentStartDate);
				DateTime tmpEndTime = DateTime.Parse(appointmentEndTime);
				TimeSpan span = (tmpEndTime - tmpDateTime);
				// The duration is taken from two times on the same date. For example, 9:00 AM to
				// 10:30 AM gives 90 minutes.
				CurrentAppt.DurationMinutes.Value = Convert.ToInt32(span.TotalMinutes);

				//Email
				CurrentAppt.Email.Value = (0 < pcs.EmailReminder.Items.Count) ? (pcs.EmailReminder.Items[0].Selected ? 1 : 0) : 0;
				// If the text box does not hold an integer, the previous lead time is kept and
				// saving continues.
				try //To get prefill-material for TextBox
				{
					int currentLeadTime = Int32.Parse(pcs.EmailReminderValue.Text);
					// The unit list positions are fixed: 0 is minutes, 1 is hours, 2 is days and 3
					// is weeks. Reordering the list changes what is saved. For example, 2 with
					// index 1 gives 2 × MINUTES_IN_HOUR.
					if (pcs.EmailReminderUnit.SelectedIndex == 3) //Week
					{
						CurrentAppt.LeadEmailMinutes.Value = (currentLeadTime * GlobalVar.MINUTES_IN_WEEK);
					}
					else if (pcs.EmailReminderUnit.SelectedIndex == 2) //Day
					{
						CurrentAppt.LeadEmailMinutes.Value = (currentLeadTime * GlobalVar.MINUTES_IN_DAY);
					}
					else if (pcs.EmailReminderUnit.SelectedIndex == 1) //Hours
					{
						CurrentAppt.LeadEmailMinutes.Value = (currentLeadTime * GlobalVar.MINUTES_IN_HOUR);
					}
					else
					{
						CurrentAppt.LeadEmailMinutes.Value = currentLeadTime;
					}
				}
				catch (Exception)
				{
				}

				//Flags
				CurrentAppt.Completed.Value = (pcs.Completion.Selection.Value == "Yes") ? 1 : 0;
				CurrentAppt.Private.Value = (pcs.Private.Selection.Value == "Yes") ? 1 : 0;

				//Location
				CurrentAppt.Locations.Clear();
				if (pcs.Location.Selection != null)
				{
					// Items built from address book entries carry a key as value and a name as
					// text. A free-form location has a value equal to its text.
					if (pcs.Location.Selection.Value != pcs.Location.Selection.Text) //This is an abentry key type
					{
						//Set the location for the appointment by adding the abentry key as an AppMember type.
						CurrentAppt.Locations.Add(new AppMember(pcs.Location.Selection.Value));
					}
					else
					{
						//Set the location for the appointment by adding the "value" which is in free format, i.e from MX6.
						CurrentAppt.Locations.Add(pcs.Location.Selection.Value);
					}
				}

				//Resources
				CurrentAppt.Resources.Clear();
				foreach (MobileListItem item in pcs.Resources.Items)
				{
					if (item.Selected == true)
					{
						CurrentAppt.Resources.Add(new AppMember(item.Value));
					}
				}
				//Priority
				if (pcs.Priority.Selection != null)
				{
					CurrentAppt.Priority.Value = pcs.Priority.Selection.Value;
				}

                string activity = "";
                string note = "";
                var browserCap = (MobileCapabilities)Request.Browser;
                bool bScriptless = browserCap.Browser.ToUpper().Contains("UNKNOWN") || browserCap.Browser.ToUpper().Contains("BLACKBERRY");
				if (bScriptless)
				{
					activity = ((HtmlTextArea)detailsApptPanel.Content.FindControl("textareaActivity")).Value;
					note = ((HtmlTextArea)detailsApptPanel.Content.FindControl("textareaNote")).Value;
				}
				else
				{
					activity = pcs.Activity.TextValue;
					note = pcs.Note.TextValue;
				}
				//Text
				CurrentAppt.Text.Value = activity;
				
				//Attendees
				//add the parent entry unless the appointment was switched to personal
				if (pcs.ParentLink.Items.Count > 0)
					if (pcs.ParentLink.Selection.Value != "personal")
					{
						//1. For new (PP and Mobile) appointment with key.
						if (NewAppointmentMode && CurrentKey.Value != null)
						{
							MxKey ckey = new MxKey(CurrentKey.Value);
							//1.1. Current key is case
							if (ckey.IsForObject("CSCase"))
							{
								// Get related contact key from selected case.
								CSCaseAccess cseAccess = abMaster.CreateCSCaseAccess(LoginString);
								CSCase currCase = MaxData.getCSCaseByKey(cseAccess, CurrentKey.Value);
								if (!string.IsNullOrEmpty(currCase.ContactKey.Value))
								{
									CurrentAppt.AbEntryKeys.Add(currCase.ContactKey.Value);
								}
								else
								{
									// Case with no related contact.
									CurrentAppt.AbEntryKeys.Add(currCase.ParentKey);
								}
							}
							else // Normal Address Book EntityType.
							{
								CurrentAppt.AbEntryKeys.Add(CurrentKey.Value);
							}
						}
					}
					else
					{
						//Clears entry keys because parent doesn't allow entry keys list
						CurrentAppt.AbEntryKeys.Clear();
					}
				
				//Update Create
				//new appointment creation
				if (NewAppointmentMode)
				{
					// Only a newly created appointment gets the current user added as its member.
					CurrentAppt.Users.Add(new AppMember(CurrentUser.Key));
					apptAccess.Insert(CurrentAppt);
				}
				//modify existing appointment
				else
				{
					//Rule: Set Appointment to All User Affected or only one.
					bool bAllOccurances = false;
					// The update is made with bAllOccurances set to false.
					apptAccess.Update(CurrentAppt, true, bAllOccurances);
				}
				//Update Description/Note
				apptAccess.SetDescription(CurrentAppt.Key, note, false);
				
				//Refresh to view appt detail
				if (blLastPage == "blCalApptDetails")
				{
					BackLinkManagement.ClearSubst(this);
				}
				// After a successful save the user always goes to the details page of the saved
				// appointment.
				RedirectToMobilePage(UrlManagement.AppointmentDetailsUrl(CurrentAppt.Key));
			}
			catch (Exception e)
			{
				// Validation failures and storage errors both end here. The page stays open and
				// shows the exception text after the general error prefix.
				pcs.ErrorMessage.Text = m_StrMgr.GetString(-1, "GEN_ERROR_MSG") + ": " + e.Message;
			}
		}

        /// <summary>
        /// Validates input data before saving it
        /// </summary>
		private void ValidateInput()
		{
			//Create new appointment if connected to a case, opp, so that to save, regardless of edit mode
			if (NewAppointmentMode)
			{
				// In new mode this replaces CurrentAppt. SaveInput calls validation before
				// assigning any field, so the fields always land on this fresh object. A case or
				// opportunity key passed to the constructor makes it the parent unless the user
				// chose "personal".
				if (CurrentKey != null && pcs.ParentLink.Selection.Value != "personal")
				{
					//set parent opportunity's or case's keys as appointment entry key
					CurrentAppt = new Appointment(CurrentKey.Value);
				}
				else
				{
					CurrentAppt = new Appointment();
				}
			}

			//date
			string fromAmPm, untilAmPm;
			fromAmPm = ((pcs.FromAmPm.SelectedIndex == 0) ? m_StrMgr.GetString(-1, "GEN_TXT_AM") : m_StrMgr.GetString(-1, "GEN_TXT_PM"));
			untilAmPm = ((pcs.UntilAmPm.SelectedIndex == 0) ? m_StrMgr.GetString(-1, "GEN_TXT_AM") : m_StrMgr.GetString(-1, "GEN_TXT_PM"));
			int month = pcs.DateMonth.SelectedIndex + 1;
			DateTime start = DateTime.Parse(pcs.FromHour.Selection.Value + ":" + pcs.FromMinute.Selection.Value + " " + fromAmPm);
			DateTime end = DateTime.Parse(pcs.UntilHour.Selection.Value + ":" + pcs.UntilMinute.Selection.Value + " " + untilAmPm);
			try
			{
				// The date is built only so that an impossible day, such as 30 February, throws
				// here and is turned into the invalid-date message. The year list holds two-digit
				// values, so "20" is prefixed, and "25" becomes 2025.
				new DateTime(int.Parse("20" + pcs.DateYear.Selection.Value), month, int.Parse(pcs.DateDay.Selection.Value)).ToShortDateString();
			}
			catch
			{
				throw new Exception(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_INVALID_DATE"));
			}
			if (end.Ticks < start.Ticks)
			{
				throw new Exception(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_END_TIME_EARLIER_THAN_START_TIME"));
			}

			string activity = "";
			string note = "";
            MobileCapabilities browserCap = (MobileCapabilities)Request.Browser;
            bool bScriptless = browserCap.Browser.ToUpper().Contains("UNKNOWN")
                                || browserCap.Browser.ToUpper().Contains("BLACKBERRY");
			if (bScriptless)
			{
				activity = ((HtmlTextArea)detailsApptPanel.Content.FindControl("textareaActivity")).Value;
				note = ((HtmlTextArea)detailsApptPanel.Content.FindControl("textareaNote")).Value;
			}
			else
			{
				activity = pcs.Activity.TextValue;
				note = pcs.Note.TextValue;
			}
            //Subject/Text - MANDATORY
            if (String.IsNullOrEmpty(activity) && CurrentAppt.Text.Mandatory)
			{
				throw new Exception(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_EMPTY_SUBJECT_TEXT"));
			}
			if (activity.Length > CurrentAppt.Text.MaximumCharacters)
			{
                throw new Exception(String.Format(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_SUBJECT_TEXT_TOO_LONG"), CurrentAppt.Text.MaximumCharacters));
			}
            if (activity.Length < CurrentAppt.Text.MinimumCharacters)
			{
                throw new Exception(String.Format(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_SUBJECT_TEXT_TOO_SHORT"), CurrentAppt.Text.MinimumCharacters));
			}
			//Note/Description
			if (note.Length > 9214)
			{
                throw new Exception(String.Format(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_NOTE_TEXT_TOO_LONG"), 9214));
			}
			if (note.Length < 0)
			{
                throw new Exception(string.Format(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_NOTE_TEXT_TOO_SHORT"), 0));
			}
		}
        #endregion

        #region General Get Methods

        /// <summary>
        /// Get appointment by using a key
        /// </summary>
        /// <param name="inpKey">Appointment key</param>
        /// <returns>Appointment object data</returns>
		private Appointment GetAppointmentByKey(string inpKey)
		{
			Appointment appt = null;
			// An empty key returns null without a lookup.
			if (inpKey.CompareTo("") == 0)
			{
				return null;
			}

			try
			{
				// No need to try recurring appointment first because
				// when an appointment is created, the related RecurrenceMaster is also created.
				// So when we query master table, both ordinary and recurring appointments will be found.
				appt = GetAppointment(inpKey, CurrentUser.UserId.Value);
				return appt;
			}
			catch { } // No need to throw exception. When the appointment is queried from Friends Calendar, no need to translate key with user ID as filter.

			return null;
		}

        /// <summary>
        /// Gets appointment
        /// </summary>
        /// <param name="inpKey">Appointment key to match</param>
        /// <param name="userID">Selected user ID</param>
        /// <returns>Appointment object data</returns>
		private Appointment GetAppointment(string inpKey, string userID)
		{
			string key = inpKey;
			if (userID != "" && inpKey != "")
			{
				// The key is translated for the given user before reading.
				key = apptAccess.TranslateKeyForUser(inpKey, userID);
			}
			if (key != "")
			{
				// Only the first match is used.
				AppointmentList appointments = apptAccess.ReadListSpecial(key, "", "", "", "", false, 0);
				if (appointments.Count > 0)
				{
					return appointments[0];
				}
			}

			// Both a failed translation and a failed read end here, and the caller turns this into
			// a null result.
			throw new Exception(m_StrMgr.GetString(-1, "MSG_CANNOT_GET_APPT_QUOTA") + key + "'");
		}

		#endregion

		#region Web Form Designer generated code

        /// <summary>
        /// Overrides on initialization event
        /// </summary>
        protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

        }
		#endregion



    }
}
