/*
 * Shows the signed-in user's calendar appointments between two dates as a printable grid. OnInit
 * takes the string resource manager from session and wires the grid's ItemDataBound handler;
 * Page_Load then sets the interface labels and calls LoadSettings and LoadAppointments in that
 * order. LoadSettings checks the login and fixes the date range from the pickers, the session or
 * defaults. LoadAppointments reads the appointments for the events calendar user, sorts them with
 * ApptComparer and binds a two-column view to the grid. The handler then turns each row's icon
 * number into an image.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Web.UI;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.External.Content.MyWorkDay
{
	public class mwdAppointments : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;	
		protected System.Web.UI.HtmlControls.HtmlInputHidden appToComplete;
		protected System.Web.UI.HtmlControls.HtmlInputHidden forAllUsers;
		protected System.Web.UI.HtmlControls.HtmlInputHidden forAllOccurences;
		
		protected System.Web.UI.WebControls.Label lblEvent;		
		protected Valraria.Web.UI.MaxDatePicker txtFrom;
		protected Valraria.Web.UI.MaxDatePicker txtTo;
		protected System.Web.UI.WebControls.ImageButton btnRefresh;
		protected System.Web.UI.WebControls.Label lblStatus;
		protected System.Web.UI.WebControls.DataGrid apptsGrid;
		
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
				
		protected string interfaceStringFrom = "";
		protected string interfaceStringTo = "";
		string LoginString;
		AddressBookMaster m_maxAb = null;
		
		StrResourceMgr m_StrMgr = null;
		/// <summary>
		/// Set by LoadSettings and read by LoadAppointments, so LoadSettings must run first on
		/// every request.
		/// </summary>
		DateTime CurFromDate, CurToDate;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get {return (System.Web.Profile.DefaultProfile)this.Context.Profile;}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get {return (ASP.global_asax)this.Context.ApplicationInstance;}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			lblEvent.Text = m_StrMgr.GetString(-1, "GEN_TITLE_EVENTS");
			pageTitle.InnerText = Resources.Internal.GEN_MAX_EXTERNAL_PORTAL + ": " + m_StrMgr.GetString(-1, "GEN_TITLE_APPT_PRINT");
			this.interfaceStringFrom = m_StrMgr.GetString(-1, "FLD_SEARCH_COMM_FROM");
			this.interfaceStringTo = m_StrMgr.GetString(-1, "FLD_SEARCH_COMM_TO");
	
			// Any exception thrown by either call is swallowed, so the page still renders with the
			// labels set above.
			try
			{
				LoadSettings();
				LoadAppointments();
			}
			catch{}
		}
		
		private void LoadSettings()
		{
			try
			{
                // If the login check throws, the page content is replaced with a script that
                // reloads the top window, and the rest of the settings are skipped.
                LoginString = Valraria.External.UserAccess.CheckLogin(this);
                m_maxAb = (AddressBookMaster) Session["maxAb"];
            }
			catch
			{
				//If this is thread abort exception - refresh the window properly to login
				this.Controls.Clear();
				this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("top.window.location.reload(true);")));
				return;
			}
		
			//Saves the correct portal folder root name for the images locations			
			Valraria.External.Images.SetPortalFolderName(Session["PortalRootName"].ToString());


			//Load table config from either controls, session or defaults
			try
			{
				CurFromDate = DateTime.Parse(txtFrom.Text);
				CurToDate = DateTime.Parse(txtTo.Text);
				// A year before 1900 counts as an invalid entry. If either picker fails, both
				// dates come from the fallbacks below, never only one of them.
				if (CurFromDate.Year < 1900 || CurToDate.Year < 1900) throw new Exception();
			}
			catch (Exception)
			{
				try
				{
					// If the session holds no range, ToString on null throws and the defaults are
					// used: today through the same day one month later.
					CurFromDate = DateTime.Parse(Session["eventsFilterFrom"].ToString());
					CurToDate = DateTime.Parse(Session["eventsFilterTo"].ToString());
				}
				catch (Exception)
				{
					CurFromDate = DateTime.Now;
					CurToDate = DateTime.Now.AddMonths(1);
				}

				// The pickers are rewritten only on fallback, so the user sees the range that was
				// actually used.
				txtFrom.Text = CurFromDate.ToShortDateString();
				txtTo.Text = CurToDate.ToShortDateString();
			}
			// Stored on every request, so a later request with empty pickers reuses this range.
			Session["eventsFilterFrom"] = CurFromDate.ToShortDateString();
			Session["eventsFilterTo"] = CurToDate.ToShortDateString();
		}
		
		private string GetCalendarUserKey()
		{
			return Valraria.External.ExternalSessionManagement.GetEventsCalendarUser(this);
		}


		private void LoadAppointments()
		{		
			try
			{
				AppointmentAccess ma = m_maxAb.CreateAppointmentAccess(this.LoginString);
				// Each date goes through its short date string to reach the MxDate form that the
				// read expects.
				AppointmentList apptList = ma.ReadListSpecial("", this.GetCalendarUserKey(), "", MaxData.ParseStringToMxDate(CurFromDate.ToShortDateString()), MaxData.ParseStringToMxDate(CurToDate.ToShortDateString()), false, 0);

				if (apptList.Count == 0)
				{
					lblStatus.Visible = true;
					// An empty result for a reversed range, for example from 10 May to 1 May, gets
					// the chronological order message instead of the no-events message. The grid
					// is bound in both cases.
					if (CurFromDate.Ticks > CurToDate.Ticks)
					{
						lblStatus.Text = m_StrMgr.GetString(-1, "MSG_MWD_CHRO_ORDER"); 
					}
					else
					{
						lblStatus.Text = m_StrMgr.GetString(-1, "MSG_MWD_NO_EVENT_INRANGE");
					}
				}
				else
				{
					lblStatus.Visible = false;
				}

				apptsGrid.DataSource = CreateDataView(apptList);
				apptsGrid.DataBind();
			}
			catch (Exception e)
			{
				Response.Write("LoadAppointments exception: " + e.Message);
			}
		}
			
		private DataView CreateDataView(AppointmentList apptList)
		{
			//Appointment Sorting		
			apptList = SortAppointmentsByStartDate(apptList);
			
			// Column order matters: the ItemDataBound handler reads Icon from the first cell of
			// each row.
			DataTable table = new DataTable("Appointments");
			DataColumn[] columns = new DataColumn[]{
					new DataColumn("Icon"),
					new DataColumn("Activity")};
			table.Columns.AddRange(columns);

			//Records
            foreach (Appointment appt in apptList)
            {
                object[] recordValues =
                    new object[]{
						appt.IconType.Value,
						AppointmentLink(appt)};
                table.Rows.Add(recordValues);
            }
            
			return new DataView(table);
		}

		private string AppointmentLink(Appointment appt)
		{
			string link = Server.UrlEncode(appt.Key);
		
			string str = "<div id=mwd_objHeader>";
			//String configured to use local user settings for date-time display
			str += appt.DateTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
			// The time is appended only when its short time text in the current culture is not
			// "12:00 AM". For example, 14:30 adds ", 2:30 PM".
			System.DateTime apptTime = System.DateTime.Parse(appt.DateTime.Value);
			// Check if the appointment is at 12:00 AM (midnight)
			// If it is then the user does not want to look at the time 
			// so remove the time of the appointment
			if(	apptTime.ToShortTimeString() != "12:00 AM")
			{
				str += ", " + System.DateTime.Parse(appt.DateTime.Value).ToShortTimeString();
			}

			str += "</div><font face=wingdings>§</font> ";

			// The appointment text is HTML-encoded because the Activity column is emitted as
			// markup.
			str += Server.HtmlEncode(appt.Text.Value);

			return str;
		}

		private void apptsGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType itemType = e.Item.ItemType;
			// Only data rows carry an icon number, so header, footer and separator rows are left
			// alone.
			if(itemType == ListItemType.Separator || itemType == ListItemType.Footer)
				return; // Ignore
			if(itemType == ListItemType.Header)
				return; // Ignore 

			TableCell tableCell = (TableCell) e.Item.Controls[0];
			string iconType = tableCell.Text.Trim();
			// An icon value of "0" means no icon and the cell is blanked. Any other value must
			// parse as an int, or int.Parse throws.
			if(iconType != "0")
			{
				System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
				img.ImageUrl = Valraria.External.Images.ImageUrlOfTaskIcon(int.Parse(iconType));
				tableCell.Controls.Add(img);
			}
			else
			{
				tableCell.Text = "";
			}					
		}
	
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// Loaded here because Page_Load uses m_StrMgr before anything else does.
			m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];

			InitializeComponent();
			apptsGrid.ItemDataBound += new DataGridItemEventHandler(apptsGrid_ItemDataBound);					
			base.OnInit(e);
		}		
		private void InitializeComponent()
		{
	
		}
		#endregion


		/// <summary>
		/// Copies the list into an ArrayList to sort it and returns a new AppointmentList in the
		/// sorted order.
		/// </summary>
		private AppointmentList SortAppointmentsByStartDate(AppointmentList apptList)
		{
			ArrayList al = new ArrayList(apptList);
			// Sort the array using the appointment comparer
			al.Sort(new ApptComparer());
			AppointmentList sortedApptList = new AppointmentList();

			for (int index=0; index < al.Count; ++index)
			{
				sortedApptList.Add((Appointment)al[index]);
			}

			return sortedApptList;	
		}
	}
}
