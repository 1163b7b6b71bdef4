/*
 * Shows one grid of the logged-in user's appointments and tasks for a chosen day, and flips the
 * completed state of one task or appointment when a hidden field posts its key back. OnInit loads
 * the interface strings and attaches the grid's ItemDataBound handler. Page_Load then reads the
 * session user and the day to show, applies any pending completion, and rebuilds the list so it
 * shows the new state. CreateDataView puts both lists into a three-column table with header,
 * message and separator rows, which the bound handler redraws as full-width cells. It also sends
 * client-side arrays describing each appointment.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Text;
using Valraria.Data;
using Valraria.Web;
using Valraria.Portal.Shared;
using Valraria.Administrator;



namespace Valraria.Employee.Content.MyWorkDay
{
	/// <summary>
	/// mwdTasks - My WorkDay Portlet, responsible for displaying day tasks & appointments
	/// </summary>
	public class mwdTasks : System.Web.UI.Page
	{
		/// <summary>
		/// Session key for a carry-forward override. When set, it replaces the user's
		/// ForwardUnfinished calendar setting for both the task read and the appointment read in
		/// LoadTasks.
		/// </summary>
		private const string CarryForwardSessionID = "HotlistCarryForward";
		
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		/// <summary>
		/// Holds the URL-encoded key of a task whose completed state should flip on this postback;
		/// CompleteTask empties it after use.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden taskToComplete;
		protected System.Web.UI.HtmlControls.HtmlInputHidden appToComplete;
		protected System.Web.UI.HtmlControls.HtmlInputHidden forAllUsers;
		/// <summary>
		/// Read by CompleteAppt through Convert.ToBoolean to choose whether a recurring appointment
		/// is marked for all occurrences.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden forAllOccurences;
		/// <summary>
		/// Filled in LoadSettings with the user's SuppressFollowUp calendar value in upper case,
		/// for client script to read.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSuppressFollowup;
		protected System.Web.UI.WebControls.Label activityHeader;
		protected System.Web.UI.WebControls.ImageButton btnPrint;
		protected System.Web.UI.WebControls.Label dateLabel;
		protected System.Web.UI.WebControls.ImageButton btnGoToDate;
		protected System.Web.UI.WebControls.Table headerTable;
		protected System.Web.UI.WebControls.DataGrid tasksGrid;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tasksGridContainer;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
		private AddressBookMaster m_maxAb;
		private DateTime CurDate;
		private String LoginString;
		private User CurrentUser;
		/// <summary>
		/// Per-request cache of address book names by key, created lazily by GetParentName.
		/// </summary>
		private Hashtable htAbNames;
		/// <summary>
		/// Set in SetInterfaceStrings from the session; stays null when the session has no resource
		/// manager.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Runs from OnInit before Page_Load. If the session has no resource manager it returns at
		/// once, leaving the title and the client prompt variable unset.
		/// </summary>
		private void SetInterfaceStrings() {
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			if (m_StrResMgr == null)
				return;

			pageTitle.InnerText = Resources.Internal.GEN_PORTAL_TITLE + ": " +
				m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_TASK_MODE_TITLE");

			// Exposes the attendee-notification prompt text as a global JavaScript variable for
			// the page's client script.
			String jss = "\nvar JSS_Ask_Notify_Appointment_Attendees=\"" +
				m_StrResMgr.GetString(-1, "GEN_APPT_ASK_NOTIFY") + "\";";
			Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "jss", jss, true);
		}
		
		protected void Page_Load (object sender, System.EventArgs e)
		{
			try {
				// m_StrResMgr was already loaded in OnInit, so this guard only skips the tooltip
				// and header text when the session lacks it.
				if (m_StrResMgr != null) {
                btnGoToDate.ToolTip = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ACTIVITY_GOTODATE_TOOLTIP");
                activityHeader.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ACTIVITY_HEADER");
				}

				// Must come first: it sets LoginString, m_maxAb, CurrentUser and CurDate, which
				// every later step reads.
				LoadSettings ();
				
				
				dateLabel.Text = CurDate.ToLongDateString ();
				// The print button opens the activities page for the same date in a modal dialog;
				// the trailing return false stops the ImageButton from posting back.
				btnPrint.Attributes.Add ("onclick", "window.showModalDialog(\"mwdActivities.aspx?curDate=" + CurDate.ToShortDateString () + "\", window, \"edge: Raised;help:1;resizable:1; status:1; scroll:1; dialogWidth:550px; dialogHeight:550px; \"); return false;");
				
				// Completions run before LoadTasks so the grid bound afterwards already shows the
				// flipped state.
				CompleteTask ();
				CompleteAppt ();
				LoadTasks ();
			}
			catch (Exception ex) {
				Response.Write ("Page_Load exception: " + ex.Message);
				// A failed completion toggle still shows the day's list.
				LoadTasks ();
			}
		}
		
		/// <summary>
		/// Resolves the session login, address book and user, then picks the date to show. If any
		/// session read fails, it swaps the page for a script that reloads the top window and
		/// returns without choosing a date.
		/// </summary>
		private void LoadSettings ()
		{
			try {
				LoginString = UserAccess.CheckLogin (this);
				m_maxAb = (AddressBookMaster)this.Session["maxAb"];
				CurrentUser = (User)this.Session["loggedInUser"];
				hidSuppressFollowup.Value = CurrentUser.Calendar.SuppressFollowUp.Value.ToString().ToUpper();
			} catch {
				this.Controls.Clear ();
				this.Controls.Add (new LiteralControl (SessionVars.ScriptEnclose ("top.window.location.reload(true);")));
				return;
			}
			Images.SetPortalFolderName (Session["PortalRootName"].ToString ());
			
			object CurDateParam;
			CurDateParam = Request.QueryString["curDate"];
			
			// this takes care of the 'date picker' thingie.
			if (Session["lastMyWorkDayPickerDate"] != null) {
				CurDate = DateTime.Parse (Session["lastMyWorkDayPickerDate"].ToString ());
			}
			else {
				if (Session["lastMyWorkDay"] == null) {
					// First visit in a session: today is computed in the user's time zone and
					// saved as the picker date, so the next request takes the first branch.
					TimeZoneHelper timeZoneHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
					CurDate = timeZoneHelper.ConvertServerTimeToUserTime(DateTime.Now).Date;
					Session["lastMyWorkDayPickerDate"] = CurDate.ToShortDateString ();
				}
				else
					CurDate = (DateTime)Session["lastMyWorkDay"];
			}
			
			try {
				// A curDate query value overrides the session choice and is remembered as
				// lastMyWorkDay. An unparsable value is ignored and the earlier choice stays.
				if (CurDateParam != null) {
					CurDate = DateTime.Parse (CurDateParam.ToString ());
					Session["lastMyWorkDay"] = CurDate;
				}
			}
			catch (Exception) {}

			// Tell the client what today's date is
			Controls.Add (new LiteralControl (SessionVars.ScriptEnclose ("try {parent.document.getElementById('curDate').value='" + CurDate.ToShortDateString () + "'; }catch(e){}")));

		}
		
		/// <summary>
		/// Looks the task up by the posted key and flips Completed with Math.Abs(value - 1): 0
		/// becomes 1 and 1 becomes 0. An unknown key changes nothing. The field is emptied either
		/// way, so it renders blank again.
		/// </summary>
		private void CompleteTask ()
		{
			if (taskToComplete.Value != "") {
				String key = taskToComplete.Value;

				Valraria.Data.TaskAccess tAccess = m_maxAb.CreateTaskAccess (LoginString);
				Valraria.Data.TaskList list = tAccess.ReadList (Valraria.Employee.Search.KEY (Server.UrlDecode (key)));
				
				if (list.Count > 0) {
					Task completeTask = list[0];
					completeTask.Completed.Value = Math.Abs (completeTask.Completed.Value - 1);
					tAccess.Update (completeTask);
				}
			}
			taskToComplete.Value = "";
		}
		
		/// <summary>
		/// Reads the user's tasks for CurDate, reads appointments either for that day or carried
		/// forward, and binds both to the grid through CreateDataView. An exception is written into
		/// the response and the grid is left unbound.
		/// </summary>
		private void LoadTasks ()
		{
			try {
				Valraria.Data.TaskAccess tAccess = m_maxAb.CreateTaskAccess (LoginString);
				TimeZoneHelper timeZoneHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
				String curDateMx = MaxData.ParseDateTimeToMxDate (CurDate);

				// Tasks owned by the current user whose DateTime falls in the range that starts
				// and ends at the same day value, i.e. the single shown day.
				String sSearch = Search.AND (Search.EQ ("Owner", CurrentUser.Key),	
												Search.RANGE ("DateTime", curDateMx, curDateMx));
				
				tAccess.CarryForward = CurrentUser.Calendar.ForwardUnfinished.Value == 1;
				if (Session[CarryForwardSessionID] != null) {
					tAccess.CarryForward = Convert.ToBoolean (Session[CarryForwardSessionID]);
				}
				
				int MaxAppointmentRetrieveLimit = MaxData.GetLimitForAppsAndTasks ();
				TaskList taskList = tAccess.ReadList (sSearch, MaxAppointmentRetrieveLimit);
				taskList = SortTasksByStartDate(taskList);

				// Tracing is switched off before these writes, so they produce no trace output.
				Trace.IsEnabled = false;
				Trace.TraceMode = TraceMode.SortByTime;
				Trace.Write ("LoadAppointments started.");
				
				OptionAccess oAccess;
				// The sorted user list is built once per session and reused from the session on
				// later loads, then handed to the appointment reader below.
				if (Session["__optionAccessUserCache"] == null)
				{
					oAccess = m_maxAb.CreateOptionAccess (Session["loginString"] as string);
					Session["__optionAccessUserCache"] = oAccess.GetSortedUserList();
				}

				AppointmentAccess apptAccess = m_maxAb.CreateAppointmentAccess (LoginString);
				apptAccess.SetSortedUserList (Session["__optionAccessUserCache"]);
				AppointmentList startDateApptList = null;
				AppointmentList apptList;

				bool bShouldMoveUnfinishedAppointments = CurrentUser.Calendar.ForwardUnfinished.Value == 1;

				if (Session[CarryForwardSessionID] != null) {
					bShouldMoveUnfinishedAppointments = Convert.ToBoolean (Session[CarryForwardSessionID]);
				}

				Trace.Write("Before 1st Readlist");
				// The day-only read happens when CurDate equals the server's today or
				// carry-forward is off. With carry-forward on, the branch below runs and replaces
				// that result.
				if (CurDate == System.DateTime.Today || !bShouldMoveUnfinishedAppointments)
				{
					startDateApptList = apptAccess.ReadListForMyWorkDay(CurrentUser.Key,curDateMx,curDateMx, false, MaxAppointmentRetrieveLimit);
				}

				if (bShouldMoveUnfinishedAppointments) {
					Trace.Write("Before 2nd Readlist");
					String mxDateFrom = MaxData.ParseDateTimeToMxDate (new DateTime (1900, 1, 1));
					// With carry-forward on, appointments from 1900 through the shown day are read
					// with the flag set to true. The results are copied into a fresh list.
					startDateApptList = apptAccess.ReadListForMyWorkDay(CurrentUser.Key, mxDateFrom, curDateMx, true, MaxAppointmentRetrieveLimit);
					apptList = new AppointmentList();
					foreach (Appointment appt in startDateApptList)
					{
						apptList.Add((Appointment) appt);
					}
				}
				else
				{
					apptList = startDateApptList;
				}

                DataView dv = CreateDataView(taskList, apptList);

				tasksGrid.DataSource = dv;
				tasksGrid.DataBind ();
			}
			catch (Exception ex) {
				Response.Write ("LoadTasks exception: " + ex.Message);
			}
		}
		
		/// <summary>
		/// Builds a section title row. The -999 in the icon column is the marker
		/// tasksGrid_ItemDataBound looks for. The title is HTML-encoded before the bold tags are
		/// added.
		/// </summary>
		private object[] ConstructHeaderRow (String title)
		{
			object[] row = new object[3];
			row[0] = -999;
			row[1] = "<b>" + Server.HtmlEncode(title) + "</b>";
			row[2] = "";
			
			return row;
		}
		
		/// <summary>
		/// Builds a full-width text row, marked by -444, used when a section has no entries.
		/// </summary>
		private object[] ConstructMessageRow (String message)
		{
			object[] row = new object[3];
			row[0] = -444;
			row[1] = Server.HtmlEncode(message);
			row[2] = "";
			
			return row;
		}
		
		/// <summary>
		/// Builds a horizontal-rule row, marked by -666. One is placed after every appointment and
		/// task row.
		/// </summary>
		private object[] ConstructSeparator ()
		{
			object[] row = new object[3];
			row[0] = -666;
			row[1] = "";
			row[2] = "";

			return row;
		}
		
		/// <summary>
		/// Row order is: appointment header, appointments or a none message, task header, tasks or
		/// a none message. Appointments are sorted here; tasks were already sorted in LoadTasks.
		/// </summary>
		private System.Data.DataView CreateDataView (Valraria.Data.TaskList taskList, Valraria.Data.AppointmentList apptList) {
			DataTable taskTable = new DataTable ("Tasks");
			DataColumn[] taskColumns = new DataColumn[]{	new DataColumn ("Icon"),
															new DataColumn ("Activities"),
															new DataColumn (" ")	};
			
			taskTable.Columns.AddRange (taskColumns);
			
			apptList = SortAppointmentsByStartDate(apptList);

			// The startupScriptBlock registration has empty content and serves only as a flag, so
			// the array declarations are written once per request before the pushes registered
			// later.
			if (!IsClientScriptBlockRegistered ("startupScriptBlock")) {
				Response.Write (SessionVars.ScriptEnclose ("\r\n\t\t\t\t\t\tvar GroupApps = []; \r\n\t\t\t\t\t\tvar RecApps = [];\r\n\t\t\t\t\t\tvar ApptInfo = [];\r\n\t\t\t\t\t\tvar GroupAppKeys = []; \r\n\t\t\t\t\t\tvar RecAppKeys = [];\r\n\t\t\t\t\t\tvar RecAppDates = [];"));
				RegisterClientScriptBlock ("startupScriptBlock", "");
			}
			StringBuilder apptInfoBlockScript = new StringBuilder();

			// Fill the datagrid with the events (based on their icons and text (eh), etc...
			taskTable.Rows.Add (ConstructHeaderRow (m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ACTIVITY_APPOINTMENT_HEADER")));

			if (0 < apptList.Count) {
				foreach (Appointment appt in apptList) {
					object[] row = new object[] {	appt.IconType.Value,
													AppointmentLink (appt),
													CompleteCheck (apptInfoBlockScript, appt) };
					taskTable.Rows.Add (row);
					taskTable.Rows.Add (ConstructSeparator ());
				}
			}
			else {
				taskTable.Rows.Add (ConstructMessageRow (m_StrResMgr.GetString (-1, "GEN_MYWORKDAY_ACTIVITY_APPOINTMENT_NONE")));
			}
			
			taskTable.Rows.Add (ConstructHeaderRow (m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ACTIVITY_TASK_HEADER")));

			if (0 < taskList.Count) {
				foreach (Task task in taskList) {
					object[] row = new object[] {	task.IconType.Value,
													TaskLink (task),
													CompleteCheck (task) };
					taskTable.Rows.Add (row);
					taskTable.Rows.Add (ConstructSeparator ());
				}
			}
			else {
				taskTable.Rows.Add (ConstructMessageRow (m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ACTIVITY_TASK_NONE")));
			}
			

			RegisterClientScriptBlock ("apptInfoBlock", SessionVars.ScriptEnclose (apptInfoBlockScript.ToString ()));

			return new System.Data.DataView (taskTable);
		}
		
		/// <summary>
		/// Builds the clickable task entry. The header shows the date in short or long form per the
		/// user's setting, the start time unless the task is timeless, and the priority without
		/// newlines. The task text and an optional With line follow.
		/// </summary>
		private string TaskLink(Task task)
		{
			// URL-encoding keeps the key free of quotes and spaces inside the openTask("...")
			// script string.
			var keyLink = Server.UrlEncode(task.Key);
			var objHeaderDiv = "<div id=mwd_objHeader>";
			if (CurrentUser.Calendar.UseShortDateFormat.Value)
			{
				objHeaderDiv += MaxData.ParseMxDateToDate(task.DateTime);
			}
			else
			{
				objHeaderDiv += MaxData.ParseMxDateToLongDate(task.DateTime);
			}

			DateTime start = DateTime.Parse(task.DateTime.Value, System.Globalization.CultureInfo.InvariantCulture);
			string startTime = start.ToShortTimeString();

			if (!task.Timeless.Value)
			{
				objHeaderDiv += ", " + startTime;
			}
			if (task.Priority.Value.Trim() != string.Empty)
			{
				objHeaderDiv += ", Priority: " + Server.HtmlEncode (task.Priority.Value.Replace("\n", ""));
			}
			objHeaderDiv += "</div> ";
			string parent = "";
			if (task.ParentContactKey.Value.Length > 0)
			{
				String contactName = GetParentName(task.ParentContactKey.Value);
				if (contactName.Length > 0) 
					parent = "<div>With: " + Server.HtmlEncode (contactName) + "</div>";
			}

			var linkTag = new HtmlTag("a");
			linkTag.AddAttribute("href", "#");
			// The anchor id combines mwd_link with the task's RecordId. Appointment links get no
			// id.
			linkTag.AddAttribute("id", "mwd_link" + task.RecordId.Value) ;
			linkTag.AddAttribute("class", "mwd_link");
			linkTag.AddAttribute("onclick", String.Format("openTask(\"{0}\");return false; ", keyLink));
			linkTag.SetText(objHeaderDiv + Server.HtmlEncode (task.Text.Value) + parent);
			
			return linkTag.Code;
		}
		
		/// <summary>
		/// Resolves a display name for an address book key and caches it in htAbNames. Only found
		/// entries are cached, so an unknown key returns an empty string and is looked up again on
		/// each call.
		/// </summary>
		private String GetParentName (String key)
		{
			String parentName = "";
			if (htAbNames == null){
				htAbNames = new Hashtable();
			}
			if (htAbNames.ContainsKey(key))
			{
				parentName = htAbNames[key].ToString();
			}
			else
			{
				AbEntryAccess absBook = m_maxAb.CreateAbEntryAccess (LoginString);
				AbEntry ab = MaxData.getEntryByKey(absBook, key);
				if (ab != null)
				{
					// The exact runtime type is compared, so a subclass of Contact or Individual
					// falls through to the FullName branch.
					if (ab.GetType().Equals(typeof(Contact)))
					{
						Contact contact = (Contact)ab;
						// For a contact, the name comes out as "full name - company".
						parentName = AbEntry.ConstructFullName(contact.FirstName.ToString(), contact.MiddleName.ToString(), contact.LastName.ToString(), true) + " - " + ((Contact)ab).CompanyName.ToString();
					}
					else if (ab.GetType().Equals(typeof(Individual)))
					{
						Individual individual = (Individual)ab;
						parentName = AbEntry.ConstructFullName(individual.FirstName.ToString(), individual.MiddleName.ToString(), individual.LastName.ToString(), true);
					}
					else
						parentName = ab.FullName.ToString();

					htAbNames[key]= parentName;
				}
			}
			return parentName;
		}
		
		/// <summary>
		/// Builds the appointment entry. The start time is omitted when it is exactly midnight. The
		/// end is shown as a time alone on the same day, or as a date and time when the end falls
		/// on another day.
		/// </summary>
		private String AppointmentLink (Appointment appt)
		{
			var keyLink = Server.UrlEncode(appt.Key);
			var objHeaderDiv = "<div id=mwd_objHeader>";
			
			String endStrDate;
			
			if (CurrentUser.Calendar.UseShortDateFormat.Value)
			{
				objHeaderDiv += MaxData.ParseMxDateToDate(appt.DateTime);
				endStrDate = MaxData.ParseMxDateToDate(appt.EndDateTime);
			}
			else
			{
				objHeaderDiv += MaxData.ParseMxDateToLongDate(appt.DateTime);
				endStrDate = MaxData.ParseMxDateToLongDate(appt.EndDateTime);
			}
			
			DateTime start = DateTime.Parse(appt.DateTime.Value, System.Globalization.CultureInfo.InvariantCulture);
			if (start.Hour != 0 || start.Minute != 0)
			{
				objHeaderDiv += ", " + start.ToShortTimeString();
			}
			DateTime end = DateTime.Parse(appt.EndDateTime.Value, System.Globalization.CultureInfo.InvariantCulture);
			
			// Only the day of the month is compared. An end at exactly midnight on another day
			// shows just the time: a 22:00 start ending at 00:00 reads " - 12:00 AM". A 01:30 end
			// the next day adds the end date as well.
			if (end.Day != start.Day) {
				if (end.Hour == 0 && end.Minute == 0 && end.Second == 0)
				{
					objHeaderDiv += " - " + end.ToShortTimeString();
				}
				else
				{
					objHeaderDiv += 
						" - " + endStrDate + 
						", " + end.ToShortTimeString();
				}
			}
			else
			{
				objHeaderDiv += " - " + end.ToShortTimeString();
			}
			if (appt.Priority.Value.Trim() != string.Empty)
			{
				objHeaderDiv += ", Priority: " + Server.HtmlEncode (appt.Priority.Value.Replace("\n", ""));
			}
			
			objHeaderDiv += "</div> ";

			string parent = "";
			if (appt.AbEntryKeys.Count > 0) {
				String contactName = "";

				// One linked entry shows its name. Two or more show the resource string for
				// multiple entries instead of any name.
				if (1 == appt.AbEntryKeys.Count)
				{
					contactName = GetParentName(appt.AbEntryKeys[0].ToString());
				}
				else
				{
					contactName = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ACTIVITY_APPOINTMENT_MULTIPLEABENTRY");
				}

				if (contactName.Length > 0)
					parent = "<div>With: " + Server.HtmlEncode (contactName) + "</div>";
			}

			var linkTag = new HtmlTag("a");
			linkTag.AddAttribute("href", "#");
			linkTag.AddAttribute("class", "mwd_link");
			linkTag.AddAttribute("onclick", String.Format("openApp(\"{0}\");return false; ", keyLink));
			linkTag.SetText(objHeaderDiv + Server.HtmlEncode(appt.Text.Value) + parent);

			return linkTag.Code;
		}
		
		/// <summary>
		/// The icon reflects the current state, and the alt text names the state a click would set.
		/// The bool is formatted into the script as True or False. The returned true lets the click
		/// proceed.
		/// </summary>
		private string CompleteCheck (Task task)
		{
			string keylink = Server.UrlEncode(task.Key);
			string imgSrc = task.Completed.Value == 0 ? Images.Hotlist.UncheckedIcon : Images.Hotlist.CheckedIcon;
			string altText = task.Completed.Value == 0 ? "completed" : "uncompleted";
			string clickScript = String.Format("completeTask (\"{0}\", \"{1}\"); return true;", keylink, (task.Completed.Value == 1));

			ImageTag imgTag = new ImageTag(imgSrc, clickScript);
			imgTag.AddAttribute("style", "cursor:hand");
			imgTag.AddAttribute("alt", "Click checkbox to mark the task " + altText);
			
			return imgTag.Code;
		}
		
		/// <summary>
		/// Same checkbox as for tasks, but it also passes the appointment's RecordId and records
		/// its details for the client-side completion dialog.
		/// </summary>
		private string CompleteCheck (StringBuilder apptInfoBlockScript, Appointment appt)
		{
			// store all appointment infos on an array
			string keylink = Server.UrlEncode(appt.Key);
			PrepareCompleteInfo (apptInfoBlockScript, appt);

			string imgSrc = appt.Completed.Value == 0 ? Images.Hotlist.UncheckedIcon : Images.Hotlist.CheckedIcon;
			string altText = appt.Completed.Value == 0 ? "completed" : "uncompleted";
			string clickScript = String.Format("completeAppt (\"{0}\", \"{1}\", \"{2}\"); return true;",
				keylink, appt.RecordId.Value, (appt.Completed.Value == 1));

			ImageTag imgTag = new ImageTag(imgSrc, clickScript);
			imgTag.AddAttribute("style", "cursor:hand");
			imgTag.AddAttribute("alt", "Click checkbox to mark the appointment " + altText);

			return imgTag.Code;
		}
		
		/// <summary>
		/// Appends script that pushes "id|description" onto ApptInfo. The same id goes onto the
		/// group arrays when more than one user shares the appointment, and onto the recurring
		/// arrays with its date when it recurs.
		/// </summary>
		private void PrepareCompleteInfo (StringBuilder apptInfoBlockScript, Appointment appt)
		{
			bool isGroupApp = appt.Users.Count > 1;
			bool isRecurringApp = appt.IsRecurring.Value == 1;
			
			//the applyScript is storage of appointmentinfo for each appointment
			String applyScript = "" ; 
			// The backslash-quote pairs become escaped quotes inside the double-quoted JavaScript
			// literal, so the title shows in quotes in the dialog text.
			applyScript = "\\\"" + Server.HtmlEncode(appt.Text.Value) + "\\\" on ";
			DateTime dt  = DateTime.Parse(appt.DateTime.DateValue, System.Globalization.CultureInfo.InvariantCulture);
			applyScript = applyScript + dt.ToLongDateString() + " at ";
			DateTime tm  = DateTime.Parse(appt.DateTime.TimeValue, System.Globalization.CultureInfo.InvariantCulture);
			applyScript = applyScript + tm.ToShortTimeString() + " ";
			// CRLF is turned into a \n escape so the pushed string literal stays on one script
			// line.
			applyScript = applyScript.Replace("\r\n", "\\n");

			int apptId = appt.RecordId.Value;
			
			apptInfoBlockScript.AppendFormat ("ApptInfo.push(\"{0}|{1}\");", apptId, applyScript);
			if (isGroupApp){
				apptInfoBlockScript.AppendFormat ("GroupApps.push('{0}');GroupAppKeys.push('{0}');", apptId);
			}
			if (isRecurringApp){
				apptInfoBlockScript.AppendFormat ("RecApps.push('{0}');RecAppKeys.push('{0}');RecAppDates.push('{1}');", apptId, appt.DateTime.DateValue);
			}
		}
		
		/// <summary>
		/// Translates the posted key to the current user's copy of the appointment, reads it, and
		/// asks MarkCompleteFull for the opposite of its current Completed state. forAllOccurences
		/// must hold text Convert.ToBoolean accepts, or the exception reaches Page_Load's handler.
		/// </summary>
		private void CompleteAppt ()
		{
			if (appToComplete.Value != "") {
				String key = Server.UrlDecode (appToComplete.Value);
				
				AppointmentAccess apptAccess = m_maxAb.CreateAppointmentAccess (LoginString);
				// find the appointment to update
				String translatedKey = apptAccess.TranslateKeyForUser (key, CurrentUser.UserId.Value);
				AppointmentList apptList = apptAccess.ReadListSpecial (translatedKey, "", "", "", "", false, MaxData.GetLimitForAppsAndTasks ());
				
				if (apptList.Count > 0) {
					Appointment completeAppt = apptList[0];
					apptAccess.MarkCompleteFull (translatedKey, Convert.ToBoolean (forAllOccurences.Value), (completeAppt.Completed.Value == 0 ? true : false));
				}
			}
			appToComplete.Value = "";
		}

		/// <summary>
		/// Redraws rows by the marker in the first cell: -999, -444 and -666 become a single cell
		/// spanning three columns. Any other non-zero value is parsed as an icon number and shown
		/// as an image, and 0 leaves the cell blank.
		/// </summary>
		private void tasksGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			var itemType = e.Item.ItemType;
			if (itemType == ListItemType.Separator || itemType == ListItemType.Footer || itemType == ListItemType.Header) {
				return;
			}

			TableCell iconCell = (TableCell)e.Item.Controls[0];
			string iconValue = iconCell.Text.Trim();
			
			if (iconValue == "-999") { // Header row
				// The header cell text already contains the bold markup built in
				// ConstructHeaderRow, so it is copied as is.
				string title = ((TableCell)e.Item.Controls[1]).Text.ToString ();
				e.Item.Controls.Clear();
				TableCell currCell = new TableCell ();
				currCell.ColumnSpan = 3;
				currCell.BackColor = Color.FromArgb (215, 231, 245);
				currCell.ForeColor = Color.FromArgb (75, 75, 75);
				currCell.Text = title;
				e.Item.Controls.Add (currCell);
			}
			else if (iconValue == "-444") { // Message row
				string message = ((TableCell)e.Item.Controls[1]).Text.ToString ();
				e.Item.Controls.Clear();
				TableCell currCell = new TableCell ();
				currCell.ColumnSpan = 3;
				currCell.BackColor = Color.White;
				currCell.Text = message;
				e.Item.Controls.Add (currCell);
			}
			else if (iconValue == "-666") { // Separator row
				e.Item.Controls.Clear();
				TableCell currCell = new TableCell ();
				currCell.ColumnSpan = 3;
				currCell.BackColor = Color.White;
				currCell.Text = "<hr style=\"color:#BBBBBB;background:#BBBBBB;height:1px;width:100%;border:none;margin-top:0px;margin-bottom:0px;\" />";
				e.Item.Controls.Add (currCell);
			}
			else if (iconValue != "0") {	// Appointment/task (not blank) row
				System.Web.UI.WebControls.Image image = new System.Web.UI.WebControls.Image();
				image.ImageUrl = Images.ImageUrlOfTaskIcon (Int32.Parse(iconValue));
				iconCell.Controls.Add (image);
			}
			else iconCell.Text = "";	// Default icon
		}

		#region Web Form Designer generated code
		/// <summary>
		/// SetInterfaceStrings runs here so m_StrResMgr is ready when Page_Load checks it. The
		/// handler is attached before LoadTasks calls DataBind.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			
			InitializeComponent();
			tasksGrid.ItemDataBound += new DataGridItemEventHandler (tasksGrid_ItemDataBound);
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

		}
		#endregion

		/// <summary>
		/// Copies the list into an ArrayList, sorts the copy with TaskComparer and rebuilds a new
		/// TaskList. The input keeps its order.
		/// </summary>
		private TaskList SortTasksByStartDate(TaskList apptList)
		{
			ArrayList arrayList = new ArrayList(apptList);
			arrayList.Sort(new Valraria.Employee.Comparers.TaskComparer());
			TaskList sortedList = new TaskList();
			for (int i=0; i < arrayList.Count; i++)
			{
				sortedList.Add((Task)arrayList[i]);
			}
			return sortedList;
		}

		/// <summary>
		/// Same copy, sort and rebuild as for tasks, using ApptComparer on appointments.
		/// </summary>
		private AppointmentList SortAppointmentsByStartDate(AppointmentList apptList)
		{
			ArrayList arrayList = new ArrayList(apptList);
			arrayList.Sort(new Valraria.Employee.Comparers.ApptComparer());
			AppointmentList sortedList = new AppointmentList();
			for (int i=0; i < arrayList.Count; i++)
			{
				sortedList.Add((Appointment)arrayList[i]);
			}
			return sortedList;
		}

	}
}
