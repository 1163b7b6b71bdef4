/*
 * Renders a printable My Work Day page that lists one user's tasks and appointments for a single
 * date in two grids. OnInit loads the localized labels first, then Page_Load runs LoadSettings,
 * which resolves the login, address book and display date into fields, and then LoadTasks and
 * LoadAppointments. Each loader reads its list through an access object, sorts it by start, and
 * turns each item into a three-column row: icon number, HTML description and completion icon. The
 * ItemDataBound handlers then replace the icon number with an image. Both loaders take the
 * carry-forward choice from the user profile unless a session value overrides it, and the
 * printMode query value can hide either section.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Web.Security;

using Valraria.Employee.Comparers;
using Valraria.Portal.Shared;
using Valraria.Data;
using Images = Valraria.Employee.Images;
using Valraria.Administrator;

namespace Valraria.Employee.Content.MyWorkDay
{
	/// <summary>
	/// Summary description for mwdActivities.
	/// </summary>
	public class mwdActivities : System.Web.UI.Page
	{
		/// <summary>
		/// Session key for the carry-forward choice; when set, it overrides the profile's
		/// ForwardUnfinished value in both LoadTasks and LoadAppointments.
		/// </summary>
		private const string CarryForwardSessionID = "HotlistCarryForward";

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.DataGrid apptsGrid;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DataGrid tasksGrid;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden taskToComplete;

		private string LoginString;
		private AddressBookMaster m_maxAb;
		private User CurrentUser;
		/// <summary>
		/// Per-request cache of address-book display names keyed by entry key, created on first use
		/// by GetParentName; it holds the names before HTML encoding.
		/// </summary>
		private Hashtable htAbNames;
		/// <summary>
		/// Date whose activities are shown, chosen by LoadSettings from the query string, the
		/// session or today, in that order of precedence.
		/// </summary>
		private DateTime CurDate;
		private StrResourceMgr m_StrResMgr;// strings resources manager
		
		private void SetInterfaceStrings()
		{
			// The loaders read this field later for their labels, so it must be assigned here in
			// OnInit before Page_Load runs.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			this.pageTitle.InnerText = Resources.Internal.GEN_PORTAL_TITLE + ": " + m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_PRINT_MODE_TITLE");
			
			//TASK
			this.Label1.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ACT_TASKS");
			
			//ACTIVITIES
			this.Label2.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_APPT");
			
			//MYWORKDAY ACTIVITY
			this.Label3.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ACT");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{	
			// Any exception that escapes is swallowed, so the page renders whatever was built so
			// far; the loaders catch and report their own errors.
			try
			{
				// A false result means the page was replaced by a script that closes the window,
				// so nothing else is loaded.
				if(!LoadSettings())
				{
					return;
				}
				
				// Must be assigned before the loaders, which read the user's Key and Calendar
				// settings.
				CurrentUser = (User)Session["loggedInUser"];

				LoadTasks();
				LoadAppointments();
		
				// If print mode is set just one task/appt requested. Show just the task/appt and hide rest of content
				if (Request["printMode"] != null) 
				{
					// An unknown printMode value, like "both", leaves both sections visible; each
					// other case hides the other section's element and blanks the combined
					// heading.
					switch (Request["printMode"])
					{
						case "both":
							// Do everything
							break;

						case "appts":
							this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('tasks').style.display='none';")));
							Label3.Text = "";
							break;

						case "tasks":
							this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('appts').style.display='none';")));
							Label3.Text = "";
							break;
					}
				}
			}
			catch 
			{}
		}

		private bool LoadSettings()
		{
			try
			{
				// If the login check or the session cast throws, the page is cleared and replaced
				// by a script that closes this window and reloads its opener.
				LoginString = UserAccess.CheckLogin(this);
				m_maxAb = (AddressBookMaster)Session["maxAb"];
			}
			catch 
			{
				this.Controls.Clear();
				this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("window.close();window.opener.location.reload(true);")));
				return false;
			}

			// This runs outside the try above, so a missing session value here throws to
			// Page_Load's catch instead.
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			object curDateString = Request.QueryString["curDate"];
			
			if(Session["lastMyWorkDay"] == null)
			{
				CurDate = new DateTime(DateTime.Today.Ticks);
			}
			else
			{
				CurDate = (DateTime)Session["lastMyWorkDay"];
			}
			
			// An unparsable curDate is ignored: CurDate keeps the session or today value and the
			// session is not updated.
			try
			{
				// Try to pass the date back into the Application level variable
				if(curDateString != null)
				{
					CurDate = System.DateTime.Parse(curDateString.ToString());
					Session["lastMyWorkDay"] = CurDate;
				}
			}
			catch(Exception)
			{

			}

			// Copies the chosen date into the parent frame's curDate field; the script's own
			// try/catch lets the page work without such a parent.
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("try {parent.document.getElementById('curDate').value='" + CurDate.ToShortDateString() + "'; }catch(e){}")));
			return true;
		}

		private void LoadTasks()
		{
			try
			{
				// Create the task/appointment access and user tables. They are used when reading database
				TaskAccess taskAccess = m_maxAb.CreateTaskAccess(LoginString);

				TimeZoneHelper tzHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");

				//UPDATE TASK LIST ACCESS FROM PROFILE
				string date = MaxData.ParseDateTimeToMxDate(CurDate);
				string query;
				
				// Matches tasks owned by the current user whose DateTime falls in a range that
				// starts and ends on the same day.
				query = Search.AND(Search.EQ("Owner", CurrentUser.Key), Search.RANGE("DateTime", date, date));
                

                // The profile flag equals 1 for carry-forward; the session value set by the task
                // filter replaces it when present.
                taskAccess.CarryForward = (CurrentUser.Calendar.ForwardUnfinished.Value == 1);
				// Check if user checked/unchecked task filter carry forward - this overrides user profile value.
				if (Session[CarryForwardSessionID] != null)
				{
					taskAccess.CarryForward = Convert.ToBoolean(Session[CarryForwardSessionID]);
				}
				
				TaskList allTasks = taskAccess.ReadList(query);
				
                // Sort tasks by start date in ascending order
                TaskList tasksList = SortTasksByStartDate(allTasks);

                // With no tasks, only the label changes and the grid is never bound, so it renders
                // no rows.
                if (tasksList.Count == 0)
				{
					Label1.Text = m_StrResMgr.GetString(-1, "GEN_MWD_NO_TASK");
				}
				else
				{
					Label1.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ACT_TASKS");
					DataView source = CreateDataView(tasksList);
					tasksGrid.DataSource = source;
					tasksGrid.DataBind();
					if(0 < tasksGrid.Items.Count)
					{
						// Only the first row's icon and checkbox cells get a fixed width, which
						// the table layout applies to those columns.
						tasksGrid.Items[0].Cells[0].Width = Unit.Pixel(60);
						tasksGrid.Items[0].Cells[2].Width = Unit.Pixel(60);

					}
				}
			}
			catch(Exception taskEx)
			{
				// Any failure, including one parse error in a single task, drops the whole task
				// list and writes the message into the response.
				Response.Write("LoadTasks exception: " + taskEx.Message);
			}
		}

		private DataView CreateDataView(TaskList taskList)
		{
			DataTable     dataTable     = new DataTable("Tasks");
			// Column order must match the ItemDataBound handler, which reads the first cell as the
			// icon number; the third header is a single space so it shows no title.
			DataColumn[]  dataColumns   = {
											 new DataColumn("Icon"),
											 new DataColumn("Activities"),
											 new DataColumn(" ")
			};
			
			dataTable.Columns.AddRange(dataColumns);

			foreach(Task task in taskList)
			{
				object[] rowValues = {
										 task.IconType.Value,
										 TaskLink(task),
										 CompleteCheck(task)
				};
				dataTable.Rows.Add(rowValues);
			}
			
			return new DataView(dataTable);
		}

		/// <summary>
		/// Builds the row's HTML from a header div holding the date, the time unless the task is
		/// timeless, and the priority, then the span with the task text and an optional "With:"
		/// line.
		/// </summary>
		private string TaskLink(Task task)
		{
			string taskKey = Server.UrlEncode(task.Key);
			
			// calculate the date and time
			string strTaskInfo = "<div id=mwd_objHeader>";
			if (CurrentUser.Calendar.UseShortDateFormat.Value)
			{
				strTaskInfo += MaxData.ParseMxDateToDate(task.DateTime);
			}
			else
			{
				strTaskInfo += MaxData.ParseMxDateToLongDate(task.DateTime);
			}

			// calculate the start time
			DateTime dtStart = DateTime.Parse(task.DateTime.Value, CultureInfo.InvariantCulture);
			string strStartTime = dtStart.ToShortTimeString();
			
			if (!task.Timeless.Value) 
			{
				strTaskInfo += ", "+strStartTime;
			}
			if (task.Priority.Value.Trim() != string.Empty)
			{
				// Line breaks are removed and the value is HTML-encoded so the priority stays
				// inside the header line.
				strTaskInfo += ", Priority: "+Server.HtmlEncode(task.Priority.Value.Replace("\n", ""));
			}
			strTaskInfo += "</div> ";

			HtmlTag t = new HtmlTag("span");
			t.AddAttribute("class", "mwd_link");
			t.SetText(Server.HtmlEncode(task.Text.Value));
			
			string strAbEntryInfo = "";

			if (0 < task.ParentContactKey.Value.Length)
			{
				string strParentName = GetParentName(task.ParentContactKey.Value);
				// An empty name, as for an unknown key, leaves out the "With:" div altogether.
				if (0 < strParentName.Length)
				{
					strAbEntryInfo = "<div>With: " + strParentName + "</div>";
				}
			}

			return strTaskInfo + t.Code + strAbEntryInfo;
		}

		private string GetParentName(string key)
		{
			string parentName = "";
			if (null == htAbNames)
				htAbNames = new Hashtable();
			// Only found names are cached, so a key with no entry is looked up again each time it
			// appears.
			if (htAbNames.ContainsKey(key))
				parentName = htAbNames[key].ToString();
			else 
			{
				// See if cached, else call Valraria
                AbEntryAccess abEntryAccess = m_maxAb.CreateAbEntryAccess(LoginString);
                AbEntry entry = MaxData.getEntryByKey(abEntryAccess, key);

				if (entry != null)
				{
					//Write the full name directly if the entry is an individual account.
					if (entry.GetType().Equals(typeof(Contact)))
					{
						Contact cEntry = (Contact)entry;
						parentName = AbEntry.ConstructFullName(cEntry.FirstName.ToString(), cEntry.MiddleName.ToString(), cEntry.LastName.ToString(), true) + " - " + cEntry.CompanyName.ToString();
						
					}
					else if (entry.GetType().Equals(typeof(Individual)))
					{
						Individual individualEntry = (Individual)entry;
						parentName = AbEntry.ConstructFullName(individualEntry.FirstName.ToString(), individualEntry.MiddleName.ToString(), individualEntry.LastName.ToString(), true);
					}
						
					//Write the full name directly if the entry is a company account.
					else
					{
						parentName = entry.FullName.ToString();
					}

					htAbNames[key] = parentName;
				}
			}

			// The name is encoded on each return and never before caching, so it is never encoded
			// twice.
			return Server.HtmlEncode(parentName);
		}

		private string CompleteCheck(Task task)
		{
			// Completed equal to 0 shows the unchecked icon, and any other value shows the checked
			// icon; unlike the appointment version, this one adds a hand cursor.
			string icon = (task.Completed.Value == 0) ? Images.Hotlist.UncheckedIcon : Images.Hotlist.CheckedIcon;
			ImageTag image = new ImageTag(icon);
			image.AddAttribute("style", "cursor:hand");
			return image.Code;
		}

		private void tasksGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType itemType = e.Item.ItemType;
			// Only item rows carry data, so header, footer and separator rows are left as they
			// are.
			if (itemType == ListItemType.Separator || 
				itemType == ListItemType.Footer ||
				itemType == ListItemType.Header )
				return;
			
			// For the first cell of each row (i.e., the icon cell), keep the number
			// but add the icon to the gridview and hide the number.
			TableCell iconCell = (TableCell)e.Item.Controls[0];
			string iconNumber = iconCell.Text.Trim();
			// An icon number of "0" means no icon and its text is cleared; for any other value,
			// adding a child control makes the cell render its controls instead of its text, which
			// hides the number; a value that is not a number makes int.Parse throw.
			if (iconNumber != "0")
			{
				Image img = new Image();
				img.ImageUrl = Images.ImageUrlOfTaskIcon(int.Parse(iconNumber));
				iconCell.Controls.Add(img);
			}
			else
				iconCell.Text = "";
		}

		private TaskList SortTasksByStartDate(TaskList apptList) 
		{
			ArrayList sortedApptList = new ArrayList(apptList);
			// ArrayList.Sort is not stable, so tasks that TaskComparer ranks equal can come out in
			// any order; the input list itself is not reordered.
			sortedApptList.Sort(new Comparers.TaskComparer());

			TaskList returnedApptList = new TaskList();
			
			for(int i = 0; i < sortedApptList.Count; i++)
			{
				returnedApptList.Add((Task)sortedApptList[i]);
			}

			return returnedApptList;
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			// Runs before Page_Load, so the labels hold their default text before the loaders may
			// replace them.
			SetInterfaceStrings();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.tasksGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.tasksGrid_ItemDataBound);
			this.apptsGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.apptsGrid_ItemDataBound);

		}
		#endregion

		private void LoadAppointments()
		{
			try
			{
				User currentUser = (User)Session["loggedInUser"];

				// Create the appointment access and user tables. They are used when reading database
				AppointmentAccess apptAccess = m_maxAb.CreateAppointmentAccess(LoginString);

				//Retrieve the current day in a query sense.
				string date = MaxData.ParseDateTimeToMxDate(CurDate);

				// The same row limit is passed to each appointment read.
				int limit = MaxData.GetLimitForAppsAndTasks();
				AppointmentList apptList;
				AppointmentList carryForwardApptList = null;

				bool carryForwardApptInPlace = (CurrentUser.Calendar.ForwardUnfinished.Value == 1);
				if (Session[CarryForwardSessionID] != null)
				{
					carryForwardApptInPlace = Convert.ToBoolean(Session[CarryForwardSessionID]);
				}

				Trace.Write("Before 1st Readlist");
				// The same-day read runs only for today or when carry-forward is off.
				if (CurDate == DateTime.Today || !carryForwardApptInPlace)
				{
					carryForwardApptList = apptAccess.ReadListForMyWorkDay(CurrentUser.Key, date, date, false, limit);
				}

				// With carry-forward on, this read spans from a fixed early date up to CurDate and
				// replaces any same-day result, so today's first read is thrown away.
				if(carryForwardApptInPlace)
				{
					Trace.Write("Before 2nd Readlist");
					string oldDate = MaxData.ParseDateTimeToMxDate(new DateTime(1900, 1, 1));

					carryForwardApptList = apptAccess.ReadListForMyWorkDay(CurrentUser.Key, oldDate, date, true, limit);
					apptList = new AppointmentList();
					foreach (Appointment appointment in carryForwardApptList)
					{
						apptList.Add(appointment);
					}
				}
				else
				{
					// Carry-forward is off here, so the same-day read above always ran and this
					// list is not null.
					apptList = carryForwardApptList;
				}

				// Unlike tasks, the appointment grid is bound even when empty, so an empty
				// DataView still goes through DataBind.
				if (apptList.Count == 0)
				{
					Label2.Text = m_StrResMgr.GetString(-1, "GEN_MWD_NO_APPT");
				}
				else
				{					
					Label2.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_APPT");
				}

				// Construct the datagrid
				apptsGrid.DataSource = CreateApptDataView(apptList);
				apptsGrid.DataBind();

				if(0 < apptsGrid.Items.Count)
				{
					apptsGrid.Items[0].Cells[0].Width = Unit.Pixel(60);
					apptsGrid.Items[0].Cells[2].Width = Unit.Pixel(60);

				}
			}
			catch(Exception apptEx)
			{
				Response.Write("LoadAppointments exception: " + apptEx.Message);
			}
		}

		private DataView CreateApptDataView(AppointmentList apptList)
		{
			// Sorting happens here and not in LoadAppointments, so any caller of this method gets
			// start-ordered rows.
			apptList = SortAppointmentsByStartDate(apptList);

			DataTable     dataTable     = new DataTable("Appointments");
			DataColumn[]  dataColumns   = {
											 new DataColumn("Icon"),
											 new DataColumn("Activity"),
											 new DataColumn(" ")
			};
			
			dataTable.Columns.AddRange(dataColumns);

			foreach(Appointment appt in apptList)
			{
				object[] rowValues = {
										 appt.IconType.Value,
										 AppointmentLink(appt),
										 CompleteApptCheck(appt)
				};
				dataTable.Rows.Add(rowValues);
			}
			
			return new DataView(dataTable);
		}

		private string AppointmentLink(Appointment appt)
		{
			//if the date/time is all 0s, don't show the time
			//if the appointment spans multiple days, show the days
            
			string strApptInfo = "<div id=mwd_objHeader>";
            string strEndTime;
			if (CurrentUser.Calendar.UseShortDateFormat.Value)
			{
				strApptInfo += MaxData.ParseMxDateToDate(appt.DateTime);
                strEndTime = MaxData.ParseMxDateToDate(appt.EndDateTime);
			}
			else
			{
				strApptInfo += MaxData.ParseMxDateToLongDate(appt.DateTime);
                strEndTime = MaxData.ParseMxDateToLongDate(appt.EndDateTime);
			}

			DateTime dtStart = DateTime.Parse(appt.DateTime.Value, CultureInfo.InvariantCulture);
			// A start time of exactly midnight at the hour and minute is treated as having no time
			// and is not shown.
			if (dtStart.Hour != 0 || dtStart.Minute != 0)
			{
				strApptInfo += ", " + dtStart.ToShortTimeString();
			}

			DateTime dtEnd = DateTime.Parse(appt.EndDateTime.Value, CultureInfo.InvariantCulture);
			// Only the day-of-month numbers are compared to decide whether the end date must be
			// written out.
			if (dtEnd.Day != dtStart.Day)
			{
				// An end at exactly midnight on another day shows only the end time; for example,
				// a start at 22:00 and an end at 00:00 the next day gives the start date, its
				// time, " - " and the midnight time.
				if (dtEnd.Hour == 0 && dtEnd.Minute == 0 && dtEnd.Second == 0) 
				{
					strApptInfo += " - " + dtEnd.ToShortTimeString();
				}
				else 
				{
					strApptInfo += " - " + strEndTime + ", " + dtEnd.ToShortTimeString();
				}
			}
			else 
			{
				strApptInfo += " - " + dtEnd.ToShortTimeString();
			}

			if (appt.Priority.Value.Trim() != string.Empty)
			{
				strApptInfo += ", Priority: " + Server.HtmlEncode(appt.Priority.Value.Replace("\n", ""));
			}
			strApptInfo += "</div> ";

			HtmlTag t = new HtmlTag("span");
			t.AddAttribute("class", "mwd_link");
			t.SetText(Server.HtmlEncode(appt.Text.Value));

			#region exception handling logic
			//This change is just to show the text mwd_objHeader if there is more than one ABEntry attached to an activity.
			//For existed cases, it is handled in the same manner as before. 

			string strAbEntryInfo = "";
			
			// One linked entry shows its name, several show a localized "multiple entries" text,
			// and none adds no "With:" line.
			if (0 < appt.AbEntryKeys.Count)
			{
				string strParentName = "";
				if(appt.AbEntryKeys.Count == 1)
				{
					strParentName = GetParentName(appt.AbEntryKeys[0].ToString());
				}
				else
				{
					strParentName = m_StrResMgr.GetString(-1,"GEN_MYWORKDAY_ACTIVITY_APPOINTMENT_MULTIPLEABENTRY");
				}

				if (0 < strParentName.Length)
				{
					strAbEntryInfo = "<div>With: " + strParentName + "</div>";
				}
			}
			#endregion

			return strApptInfo + t.Code + strAbEntryInfo;
		}

		private string CompleteApptCheck(Appointment appt)
		{
			// Same rule as for tasks, but the image has no cursor style.
			string icon = (appt.Completed.Value == 0) ? Images.Hotlist.UncheckedIcon : Images.Hotlist.CheckedIcon;
            ImageTag image = new ImageTag(icon);
			return image.Code;
		}

		private void apptsGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType itemType = e.Item.ItemType;
			if (itemType == ListItemType.Separator || 
				itemType == ListItemType.Footer ||
				itemType == ListItemType.Header )
				return;
			
			// For the first cell of each row (i.e., the icon cell), keep the number
			// but add the icon to the gridview and hide the number.
			TableCell iconCell = (TableCell)e.Item.Controls[0];
			string iconNumber = iconCell.Text.Trim();
			// Appointments use the task icon image set, so an icon number maps to the same image
			// as it does for a task.
			if (iconNumber != "0")
			{
				Image img = new Image();
                img.ImageUrl = Images.ImageUrlOfTaskIcon(int.Parse(iconNumber));
				iconCell.Controls.Add(img);
			}
			else
				iconCell.Text = "";
		}

		private AppointmentList SortAppointmentsByStartDate(AppointmentList apptList) 
		{
			ArrayList sortedApptList = new ArrayList(apptList);
			// ApptComparer sets the order; as with tasks, the unstable ArrayList sort can reorder
			// appointments that compare as equal.
			sortedApptList.Sort(new Comparers.ApptComparer());

			AppointmentList returnedApptList = new AppointmentList();
			
			for(int i = 0; i < sortedApptList.Count; i++)
			{
				returnedApptList.Add((Appointment)sortedApptList[i]);
			}

			return returnedApptList;
		}
	}
}
