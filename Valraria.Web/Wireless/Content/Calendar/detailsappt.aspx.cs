/*
 * Shows the details of one calendar appointment on a mobile page, or redirects to another page
 * when the request names an action. Page_Load checks access, resets and records back-link entries,
 * takes the string resource manager from session and builds the data-access objects before
 * anything is displayed. DisplayDetailsAppointment loads the appointment named by the "key"
 * request value and creates the AppointmentDetailsOutput writer. It then lets ManageActions decide
 * whether to redirect, and only writes the field rows through DisplayFields when ManageActions
 * returns false. DisplayFields, WriteLinkedContactInfo and GetParentName all read the shared
 * fields CurrentAppt, CurrentKey and apptDet and the access objects, so PrepareMaxData and
 * GetCurrentAppt must run before them.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;

using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Wireless.Content.Calendar
{
	public class DetailsAppt : System.Web.UI.MobileControls.MobilePage
	{

		// -------------------------------------------------------------------------
		// Data
		// -------------------------------------------------------------------------
		#region Data

		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		/// <summary>
		/// Controls declared in the page markup; of these, only detailsApptPanel is used by this
		/// code, as the container every detail row is written into.
		/// </summary>
		protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
		protected System.Web.UI.MobileControls.Panel detailsApptPanel;
		protected System.Web.UI.MobileControls.Image backLink;
		protected System.Web.UI.MobileControls.Image mainLink;
		protected System.Web.UI.MobileControls.Label lblABSpace;
		protected System.Web.UI.MobileControls.Image mainABLink;
		protected System.Web.UI.MobileControls.Label lblOppSpace;
		protected System.Web.UI.MobileControls.Image mainOppLink;
		protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
		protected System.Web.UI.MobileControls.Image mainCSCasesLink;
		protected System.Web.UI.MobileControls.Image mainCalendarLink;
		protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
		protected System.Web.UI.MobileControls.Image mainCLibraryLink;
		protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;
		protected System.Web.UI.MobileControls.Image mainDashboardsLink;

		protected System.Web.UI.MobileControls.Form Form1;

		/// <summary>
		/// Wraps the "key" request value; set in GetCurrentAppt and then reused for the UDF lookup,
		/// the edit and recurrence URLs.
		/// </summary>
		private Encodable CurrentKey;
		/// <summary>
		/// The six access objects are created in PrepareMaxData with the session login string and
		/// stay null until it runs.
		/// </summary>
		private AbEntryAccess abEntryAccess;
		private CSCaseAccess csCaseAccess;
		private OpportunityAccess oppAccess;
		private AppointmentAccess appAccess;
		private UdfAccess udfAccess;
		private DetailFieldAccess dfAccess;
		/// <summary>
		/// First appointment returned for CurrentKey; left null when none is found, in which case
		/// DisplayDetailsAppointment stops before anything reads it.
		/// </summary>
		private Appointment CurrentAppt;

		// Data
		private AppointmentDetailsOutput apptDet;
		/// <summary>
		/// Taken from session on each load; every caption comes from its GetString(-1, id) calls,
		/// so it must be in session before this page loads or the first GetString call throws.
		/// </summary>
		private StrResourceMgr m_StrMgr;
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent has an empty body, so only the base initialization does any work
		/// here.
		/// </summary>
		override protected void OnInit(EventArgs e)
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

		protected void Page_Load(object sender, EventArgs e)
		{
			// Access is checked before any back-link change or data read.
			SessionManagement.CheckAccess(this);
			// History is cleared under this page's name unless this page was the last one
			// recorded, so reloading the same page keeps its back-link history.
			if (BackLinkManagement.GetLastPage(this) != "blCalApptDetails")
			{
				BackLinkManagement.Clear(this, "blCalApptDetails");
			}

			// save last page
			BackLinkManagement.Set(this, "blCalApptDetails");

			// The same test is made for the recurrence-details page name, after this page has been
			// recorded.
			if (BackLinkManagement.GetLastPage(this) != "blCalApptRecDetails")
			{
				BackLinkManagement.Clear(this, "blCalApptRecDetails");
			}
						
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
			
			// Must come before DisplayDetailsAppointment, which reads through the access objects
			// built here.
			PrepareMaxData();
						
			DisplayDetailsAppointment();
		}

		/// <summary>
		/// Each access object comes from the same ABMaster with the current login string; only the
		/// detail-field access is also given the portal culture, which affects the product and
		/// category values shown later.
		/// </summary>
		private void PrepareMaxData() 
		{
			// Access Max Data
			appAccess = SessionManagement.ABMaster(this).CreateAppointmentAccess(SessionManagement.LoginString(this));
			abEntryAccess = SessionManagement.ABMaster(this).CreateAbEntryAccess(SessionManagement.LoginString(this));
			csCaseAccess = SessionManagement.ABMaster(this).CreateCSCaseAccess(SessionManagement.LoginString(this));
			oppAccess = SessionManagement.ABMaster(this).CreateOpportunityAccess(SessionManagement.LoginString(this));
			udfAccess = SessionManagement.ABMaster(this).CreateUdfAccess(SessionManagement.LoginString(this));
			dfAccess = SessionManagement.ABMaster(this).CreateDetailFieldAccess(SessionManagement.LoginString(this));
			dfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
		}

		/// <summary>
		/// Returns true when the request is handled here, so nothing else is rendered, and false
		/// when the default details view should be drawn. "-none-" and ViewABENTRY with a low index
		/// give false.
		/// </summary>
		private bool ManageActions()
		{
			string action = apptDet.GetAction(this);
			// -none- = don't handle actions (default behaviour)
			if (action == "-none-") return (false);

			// The UDF definitions are read only to get the product and category field keys,
			// URL-encoded for the two edit URLs; this happens for every action except "-none-".
			UdfDefinitionList udfDefList = dfAccess.ReadUdfDefinitionAndUdfList(CurrentKey.Value, true);
			UdfDefinition prodUdfDef = UdfManager.GetUdfDefByID(udfDefList, (int)MR2DataMapping.FieldCalendarProduct);
			UdfDefinition catUdfDef = UdfManager.GetUdfDefByID(udfDefList, (int)MR2DataMapping.FieldCalendarCategory);
			string prodKey = Server.UrlEncode(prodUdfDef.Key);
			string catKey = Server.UrlEncode(catUdfDef.Key);

			// -external backward -external forward -internal forward
			// actions
			switch(action) 
			{

				// Each redirecting case first clears the back-link history of its target page so
				// that page starts a fresh trail.
				case "EditProducts": 
					BackLinkManagement.Clear(this, "blUDFsModifyPage");
					RedirectToMobilePage(UrlManagement.EditProductsUrl(prodKey, CurrentKey.Value.ToString(), false));
					break;

				case "EditCategories": 
					BackLinkManagement.Clear(this, "blUDFsModifyPage");
					RedirectToMobilePage(UrlManagement.EditCategoriesUrl(catKey, CurrentKey.Value.ToString(), false));
					break;

				case "ViewABENTRY":
					BackLinkManagement.Clear(this, "blABDetailsPage");
					int idx = apptDet.GetActionIndex(this);
					// Indexes from 5 upward map onto the appointment's linked entries. For
					// example, index 6 becomes 1 and opens the second linked key; an index below 5
					// returns false and the details are shown instead.
					if (idx >= 5) // action 5 onwards: the people
					{
						idx -= 5;
						System.Collections.ArrayList linkedABKeys = CurrentAppt.AbEntryKeys;						
						RedirectToMobilePage(UrlManagement.OppViewAbEntryUrl(new Encodable(this, "key", true, linkedABKeys[idx].ToString())));
						break;
					}
					return (false);

				case "MODIFY":
					BackLinkManagement.Clear(this, "blCalApptEditDetails");
					RedirectToMobilePage(UrlManagement.EditAppointmentUrl(CurrentKey));
					break;
				// Uses the URL without a key, so the edit page opens for a new appointment rather
				// than this one.
				case "AddAPPT":
					BackLinkManagement.Clear(this, "blCalApptEditDetails");
					RedirectToMobilePage(UrlManagement.EditAppointmentUrl());
					break;
				// An unrecognised action still returns true, so the page renders neither the title
				// nor the fields.
				default:
					break;
			}
			return(true);
		}

		private void DisplayDetailsAppointment() 
		{
			// When no appointment is found, only the message is written; apptDet stays null and
			// ManageActions is never called.
			if (!GetCurrentAppt()) 
			{
				detailsApptPanel.Controls.Add(new LiteralControl(m_StrMgr.GetString(
										   -1, "MSG_CANNOT_GET_APPT")));
				return;
			}

			// Calc the contact and org counts for this attendee
			EntryStats entryStats = new EntryStats(SessionManagement.ABMaster(this),
												   SessionManagement.LoginString(this), SessionManagement.CurrentUser(this));
			// The counts are passed into the output writer's constructor, so they must be computed
			// first.
			entryStats.Count(CurrentAppt);

			apptDet = new AppointmentDetailsOutput(detailsApptPanel, abEntryAccess, CurrentAppt, entryStats.Counts, m_StrMgr);
			if (!ManageActions()) 
			{
				// default behaviour
				apptDet.DoNotShowEmptyRows = true;
				apptDet.DisplayActions();
				apptDet.DisplayTitle (m_StrMgr.GetString(-1, "GEN_TITLE_APPT_DETAILS"));
				DisplayFields();
				apptDet.DisplayEnd();
			}
		}
		
		/// <summary>
		/// The request key is translated for the current user's id before the list is read with
		/// empty filters. Only the first result is used; an empty list gives false.
		/// </summary>
		private bool GetCurrentAppt() 
		{
			CurrentKey = new Encodable(this, "key");
			AppointmentList apptList = appAccess.ReadListSpecial(appAccess.TranslateKeyForUser(CurrentKey.Value
				, SessionManagement.CurrentUser(this).UserId.Value), "", "", "", "", false, 0);
			if (apptList.Count > 0) 
			{
				CurrentAppt = apptList[0];
				return(true);
			}
			return(false);
		}

		/// <summary>
		/// Writes rows in a fixed order: date and times, reminder, recurrence link, location,
		/// resources, products, categories, subject, note, attendees, priority, privacy, linked
		/// entries, completion.
		/// </summary>
		private void DisplayFields() 
		{
			// Display the date and time together
			Label startDate = new Label();
			Label endTime = new Label();

			string strResource = "";
			string strResourceS = "";

			startDate.BreakAfter = false;			
			// Shows the weekday, abbreviated month and day in the current culture's names.
			startDate.Text = MaxData.ParseMxDateToDateOnly(CurrentAppt.DateTime).ToString("ddd, MMM d");
			startDate.Wrapping = Wrapping.NoWrap;

			endTime.BreakAfter = false;
			// Start and end times are joined with a hyphen, each in the culture's short time
			// format, for example "9:00 AM-10:00 AM".
			endTime.Text = String.Format("{0}-{1}", MaxData.ParseMxDateToTimeOnly(CurrentAppt.DateTime).ToShortTimeString(),
				MaxData.ParseMxDateToTimeOnly(CurrentAppt.EndDateTime).ToShortTimeString());

			// always nowrap the date
			apptDet.NoWrap1 = true;				
			// NoWrap1 is true only for this row and is reset right after, so the rows that follow
			// can wrap.
			apptDet.DisplayRow (startDate, endTime);
			apptDet.NoWrap1 = false;

			if (1 == CurrentAppt.Email.Value) // email reminder/follow up is on
			{
				apptDet.DisplayLeadTimeField (m_StrMgr.GetString(-1, "FLD_CAL_EMAIL_REMINDER"),
					CurrentAppt.LeadEmailMinutes.Value, "prior to appointment");
			}

			// Links to the recurrence details page using the same key rather than showing the
			// pattern inline.
			if (CurrentAppt.IsRecurring.Value == 1) 
			{ // this appointment recurs...
				apptDet.DisplayFieldAsLink(m_StrMgr.GetString(-1, "FLD_CAL_RECURRING"),
					UrlManagement.AppointmentRecurrinigDetailsUrl (CurrentKey));
			}

			// Only the first location is shown. Which of the two display paths is taken depends on
			// the runtime type name of that item.
			if (CurrentAppt.Locations.Count > 0) {
				// did the location get saved as an appointment location rather than textual description only
				if (CurrentAppt.Locations[0].GetType().ToString().CompareTo (@"Valraria.Data.AppMember") == 0) {
					// the location was saved as an AppMember Area i.e. in the core database
					// check it really existed in the core databases
					AppMemberList locationList = appAccess.GetAllLocations();
					AppMember location;
					// locations returned as appmember objects
					location = CurrentAppt.Locations[0];
					// test whether location exists (by key search on the retrieved locations list)
					try {
						// The return value is discarded; the call is used only as an existence
						// test, and the catch below skips the row when the key is missing.
						locationList.GetItem(location.Key.ToString());
						// no exception thrown so it must have been found
						// so display location description
						apptDet.DisplayField (m_StrMgr.GetString(-1, "FLD_CAL_LOCATION"), location.DisplayName);
					}
					catch {
						// exception thrown so key wasn't found
						// so don't display text description
					}
				}
				else
				{
					// the location was saved as a text field only 
					// which means where it has come from elsewhere e.g. CE or Desktop
					// (Mobile now saves as an appmember area like Desktop)
					apptDet.DisplayField (m_StrMgr.GetString(-1, "FLD_CAL_LOCATION"), (string)CurrentAppt.Locations[0]);
				}
			}


			// Add resources to Appt details scren
			if (CurrentAppt.Resources.Count > 0) {
						
				// Names are joined with ", ", and the caption gains an "s" once a second name is
				// added. For example, two resources A and B give "A, B" under the plural caption.
				foreach(AppMember apptMember in CurrentAppt.Resources)
				{
					if (strResource != "")
					{
						strResource += ", ";
						strResourceS = "s";
					}
					strResource += apptMember.DisplayName;
				}
				
				apptDet.DisplayField (m_StrMgr.GetString(-1, "FLD_CAL_RESOURCE") + strResourceS, strResource);
			}
						
			// Detail-field values for the appointment are joined with ", "; the categories below
			// are built the same way.
			string products = dfAccess.GetFieldValue((int)
				MR2DataMapping.FieldCalendarProduct, CurrentAppt.Key,
				", ");
			apptDet.DisplayField (m_StrMgr.GetString(-1, "FLD_CAL_PRODUCTS"), products);

			string categories = dfAccess.GetFieldValue((int)
				MR2DataMapping.FieldCalendarCategory, CurrentAppt.Key, ", ");
			apptDet.DisplayField (m_StrMgr.GetString(-1, "FLD_CAL_CATEGORIES"), categories);
			apptDet.DisplayField (m_StrMgr.GetString(-1, "FLD_CAL_SUBJ"), CurrentAppt.Text);
			// The note text is read with a separate call by key and is not taken from CurrentAppt.
			apptDet.DisplayLongTextField (m_StrMgr.GetString(-1, "FLD_CAL_NOTE"),
				appAccess.GetDescription(CurrentAppt.Key));
									
			// Attendees are listed only when there are at least two users, and only the first row
			// carries the caption. For example, three users give the caption, "", "".
			if (CurrentAppt.Users.Count > 1) 
			{
				string caption = m_StrMgr.GetString(-1, "FLD_CAL_ATTENDEES");
				int i = 0;
				foreach(AppMember apptMember in CurrentAppt.Users)
				{
					if (i++ > 0) 
					{
						caption = "";
					}
					apptDet.DisplayField(caption, apptMember.DisplayName);
				}
			}

			apptDet.DisplayField (CurrentAppt.Priority);
			apptDet.DisplayField ("", CurrentAppt.Private.Value == 1 ? m_StrMgr.GetString(-1, "GEN_TXT_PRIVATE_APPT") : m_StrMgr.GetString(-1, "GEN_APPT_NOT_PRIVATE"));
						
			ArrayList linkedABKeys = CurrentAppt.AbEntryKeys;
			if (linkedABKeys.Count > 0) 
			{
				// Fixed the issue of searched in businessperson when display relationship field (from Appointing).
				this.Session.Add("__ab_srchshph", true);

				// A non-empty ParentKey gives one combined text from GetParentName, which may
				// contain <br> markup; this is why it is written as a long text field.
				if (0 < CurrentAppt.ParentKey.Value.Length) 
				{
					// this is a recurring appt; we have a link to the parent record
					string parent = GetParentName(CurrentAppt.ParentKey.Value);

					apptDet.DisplayLongTextField(m_StrMgr.GetString(-1, "FLD_CAL_APPT_WITH"),
						parent);
				} 
				else // a specific contact is linked
				{
					apptDet.DisplayCaptionOnly (m_StrMgr.GetString(-1, "FLD_CAL_APPT_WITH"));
					for (int i = 0; i < linkedABKeys.Count; i++)
					{
						string parent = GetParentName (linkedABKeys[i].ToString());
						MxString tmp = new MxString("", "", 0, 100, true);
						// A null name is replaced by a placeholder and written as a plain field
						// without a link.
						tmp.Value = (parent != null) ? parent : "[Access denied]" ; 
						if (parent != null)
						{
							apptDet.DisplayFieldAsLink("Name", tmp,
								"../ABook/Details.aspx?key=" + Server.UrlEncode(linkedABKeys[i].ToString()));
						} 
						else 
						{
							apptDet.DisplayField("Name", Server.UrlEncode( tmp.Value ));
						}
						// Phone and e-mail rows follow directly under each linked name.
						WriteLinkedContactInfo(apptDet, linkedABKeys[i].ToString());
					}
				}
			} 
			else 
			{
				// An appointment with no linked entries is labelled as personal.
				apptDet.DisplayField("",m_StrMgr.GetString (-1, "GET_TXT_PERSONAL_APPT"));
			}

			apptDet.DisplayField (m_StrMgr.GetString(-1, "FLD_CAL_COMP"),
				CurrentAppt.Completed.Value == 1 ? m_StrMgr.GetString(-1, "GEN_APPT_COMP") : 
				m_StrMgr.GetString(-1, "GEN_APPT_INCOMP"));
		}

		/// <summary>
		/// Writes phone and e-mail rows for one linked entry; when no entry is found for the key,
		/// nothing is written.
		/// </summary>
		private void WriteLinkedContactInfo(AppointmentDetailsOutput apptDet, string contactKey) 
		{
			AbEntryList abList = abEntryAccess.ReadList(MxSearchString.MakeKEY(contactKey));
			UdfDefinitionList udfDefList = udfAccess.ReadUdfDefinitionAndUdfList(contactKey, false);
							
			if (abList.Count > 0) 
			{
				bool showAllEmail = false;
				try 
				{
					// A missing or unparsable setting leaves showAllEmail false, because the
					// exception from bool.Parse is swallowed.
					showAllEmail = bool.Parse(System.Configuration.ConfigurationSettings.AppSettings["ShowAllPhoneNumberAndEmail"]);
				} 
				catch{}
				if (!showAllEmail) 
				{
					// By default only the first phone and the first e-mail are shown; the setting
					// above switches to all four phones and three e-mails.
					apptDet.DisplayPhoneField (
						abList[0].Phone1, abList[0].Phone1Extension,
						abList[0].Phone1Description);
					// The e-mail text is the UDF string field found by the caption id, while its
					// description comes from the entry itself.
					MyUdf udfDef = UdfManager.GetMyUdfByID(udfDefList, (int)MR2DataMapping.CaptionEMail);
					apptDet.DisplayEMailField(udfDef.StringField,
						abList[0].EmailAddress1Description, abList[0].Key);
				} 
				else 
				{
					apptDet.DisplayPhoneField (
						abList[0].Phone1, abList[0].Phone1Extension,
						abList[0].Phone1Description);
					apptDet.DisplayPhoneField (
						abList[0].Phone2, abList[0].Phone2Extension,
						abList[0].Phone2Description);
					apptDet.DisplayPhoneField (
						abList[0].Phone3, abList[0].Phone3Extension,
						abList[0].Phone3Description);
					apptDet.DisplayPhoneField (
						abList[0].Phone4, abList[0].Phone4Extension,
						abList[0].Phone4Description);

					MyUdf udfDef1 = UdfManager.GetMyUdfByID(udfDefList, (int)MR2DataMapping.CaptionEMail);
					MyUdf udfDef2 = UdfManager.GetMyUdfByID(udfDefList, (int)MR2DataMapping.CaptionEMail2);
					MyUdf udfDef3 = UdfManager.GetMyUdfByID(udfDefList, (int)MR2DataMapping.CaptionEMail3);

					apptDet.DisplayEMailField(udfDef1.StringField,
						abList[0].EmailAddress1Description, abList[0].Key);
					apptDet.DisplayEMailField(udfDef2.StringField,
						abList[0].EmailAddress2Description, abList[0].Key);
					apptDet.DisplayEMailField(udfDef3.StringField,
						abList[0].EmailAddress3Description, abList[0].Key);
				}
			}
		}

	
		/// <summary>
		/// Builds display text for the record a key points to, chosen by the key's object type;
		/// types not listed return "".
		/// </summary>
		private string GetParentName(string parentKey) 
		{
			string tmpName = "";
			switch (ObjectType.GetObjectType(parentKey)) 
			{
				// An organisation is shown by the name of its entry, as a person or resource is.
				case ObjectType.ORG:
				case ObjectType.BUSPER:
				case ObjectType.RESOURCE:
					tmpName = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, parentKey));
					break;
				case ObjectType.CONTACT:
					// Stays as this placeholder when the key does not resolve to a contact.
					tmpName = "unidentified contact";
					Contact tmpCon = (Contact)MaxData.getEntryByKey(abEntryAccess, parentKey);
					if (tmpCon !=null) 
					{
						string name = MaxData.getEntryName(tmpCon);
						string busname = MaxData.findParentNameOfContact(abEntryAccess, tmpCon);					
						// apparently HtmlEncoding the value stops an error when saving the record
						tmpName = Server.HtmlEncode( String.Format("{0} - {1}", name, busname) ); 
					}
					break;
				case ObjectType.CASE:
					// Without the customer service read right, the personal-appointment text is
					// returned in place of any case details.
					if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceRead.Value)
					{
						tmpName = m_StrMgr.GetString(-1, "GET_TXT_PERSONAL_APPT");
						break;
					}

					CSCase cse = MaxData.getCSCaseByKey(csCaseAccess, parentKey);
					string orgname = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, cse.ParentKey));
					string contactname = "";
					// The contact line falls back in turn from the case's own contact, to the
					// appointment's first linked entry, to the organisation name, with each step
					// tried only when the previous one throws.
					if (cse.ContactKey.Value != string.Empty) 
					{
						try 
						{
							string fname = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, cse.ContactKey.Value));
							string pname = MaxData.findParentNameOfContact(abEntryAccess,
								(Contact)MaxData.getEntryByKey(abEntryAccess, cse.ContactKey.Value));
							contactname = fname + " - " + pname;
						} 
						catch 
						{
							try 
							{
								string fname = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, CurrentAppt.AbEntryKeys[0].ToString()));
								string pname = MaxData.findParentNameOfContact(abEntryAccess,
									(Contact)MaxData.getEntryByKey(abEntryAccess, CurrentAppt.AbEntryKeys[0].ToString()));
								contactname = fname + " - " + pname;
							} 
							catch 
							{
								contactname = orgname;
							}
						}
					} 
					else 
					{
						contactname = orgname;
					}
					// Each value is HTML-encoded but the <br> separators are not, so the result is
					// markup: a contact line, then "for", subject and deadline blocks.
					tmpName += Server.HtmlEncode(contactname) + @"<br>";
					
					tmpName += m_StrMgr.GetString(-1, "GEN_TXT_CASE_FOR") + @"<br>" +
						Server.HtmlEncode(cse.ParentName.Value) + @"<br>";		
			
					tmpName += m_StrMgr.GetString(-1, "GEN_TXT_CASE_SUBJECT") + @"<br>" +
						Server.HtmlEncode(cse.Subject.Value) + @"<br>";
					
					string datetime = "";
					// An empty or unparsable deadline leaves the text after the deadline caption
					// empty.
					if (cse.DeadlineDate.Value.Length > 0) 
					{
						try
						{
							DateTime deadlineDate = DateTime.Parse(cse.DeadlineDate.Value);
							datetime = deadlineDate.ToShortDateString() + " " +  deadlineDate.ToShortTimeString();
						}
						catch (Exception) 
						{
							datetime = "";
						}
					}
					tmpName += m_StrMgr.GetString(-1, "GEN_TXT_CASE_DEADLINE") + @"<br>" + datetime;

					break;

				case ObjectType.OPPORTUNITY:
					// Without the opportunity read right, only an unavailable message is returned.
					if (!SessionManagement.CurrentUser(this).Rights.OpportunityRead.Value)
					{
						tmpName = m_StrMgr.GetString(-1, "GET_TXT_OPPORTUNITY_UNAVAILABLE");
						break;
					}

					Opportunity opp = MaxData.getOppEntryByKey(oppAccess, parentKey);
					string orgname2 = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, opp.ParentKey));
					string contactname2 = "";
					// Uses the same contact fallback chain as the case branch.
					if (opp.ContactKey.Value != string.Empty) 
					{
						try 
						{
							string fname = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, opp.ContactKey.Value));
							string pname = MaxData.findParentNameOfContact(abEntryAccess,
								(Contact)MaxData.getEntryByKey(abEntryAccess, opp.ContactKey.Value));
							contactname2 = fname + " - " + pname;
						} 
						catch 
						{
							try 
							{
								string fname = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, CurrentAppt.AbEntryKeys[0].ToString()));
								string pname = MaxData.findParentNameOfContact(abEntryAccess,
									(Contact)MaxData.getEntryByKey(abEntryAccess, CurrentAppt.AbEntryKeys[0].ToString()));
								contactname2 = fname + " - " + pname;
							} 
							catch 
							{
								contactname2 = orgname2;
							}
						}
					} 
					else 
					{
						contactname2 = orgname2;
					}
					tmpName += Server.HtmlEncode(contactname2) + @"<br>";
					
					tmpName += m_StrMgr.GetString(-1, "GEN_TXT_OPP_FOR") + @"<br>" +
						Server.HtmlEncode(opp.ParentName.Value) + @"<br>";		
			
					// Opportunities end with their objective and have no deadline block.
					tmpName += m_StrMgr.GetString(-1, "GEN_TXT_OPP_OBJECTIVE") + @"<br>" +
						Server.HtmlEncode(opp.Objective.Value) + @"<br>";
					break;
			}
			return (tmpName);
		}
	}
}
