/*
 * Shows the current user's tasks for one entry, identified by the "key" request value, as an HTML
 * table built inside listPanel. Page_Load checks access and sets the back link. It then reads the
 * string resource manager, the key and the user from the session and request, and builds the task
 * accessor from the address book master. Only after these fields are set does it call
 * DisplayTasks. DisplayTasks runs the search, writes a count header and hands the results to
 * DisplayTaskList, which adds two table rows per task.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.MobileControls;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Wireless.Content.Calendar
{
	public class AbEntryTasks : MobilePage, IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel listPanel;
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

		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		#region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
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
        }
		#endregion

		/// <summary>
		/// Wraps the "key" value of this page's request and supplies the key that DisplayTasks
		/// searches on.
		/// </summary>
		private Encodable		CurrentKey;

		private User			CurrentUser;
		private TaskAccess		taskAccess;
		private OptionAccess	optionAccess;
		private StrResourceMgr	m_StrMgr;

		#region Event Handlers

		/// <summary>
		/// Handles the Page_Load event of the Page control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs before any session value is read, so the reads below happen only after the
			// access check.
			SessionManagement.CheckAccess(this);

			BackLinkManagement.Set(this, "blCalTasksAbEntry");

			// The cast yields null if the session holds no "StringResourceManager" entry, and
			// DisplayTasks uses m_StrMgr on its first line.
			m_StrMgr	= (StrResourceMgr)Session["StringResourceManager"];

			CurrentKey = new Encodable(this, "key");

			AddressBookMaster Ab	=	SessionManagement.ABMaster(this);

			CurrentUser		=	SessionManagement.CurrentUser(this);

			taskAccess		=	Ab.CreateTaskAccess(SessionManagement.LoginString(this));
			optionAccess	=	Ab.CreateOptionAccess(SessionManagement.LoginString(this));
			
			// Depends on m_StrMgr, CurrentKey, CurrentUser and taskAccess, all assigned above in
			// this method.
			DisplayTasks();
		}

		# endregion

		/// <summary>
		/// Displays the tasks.
		/// </summary>
		private void DisplayTasks()
		{
			string panelHeader = m_StrMgr.GetString(-1, "MSG_NO_TASKS_FOR_THIS_DATE");

			listPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\">"));
		
			taskAccess.CarryForward	= false;
			string searchTerm = "";
			// searchTerm starts empty, so after this line it holds only the Owner condition.
			searchTerm += Search.EQ("Owner", CurrentUser.Key);

			// ANDs the entry key with the owner condition, so only the current user's tasks for
			// this entry are read.
			TaskList taskList = taskAccess.ReadList(Search.AND(Search.KEY(CurrentKey.Value), searchTerm));

			// Picks the header from the count: 0 gives the no-tasks message, 1 gives "1 " plus the
			// singular word, and 3 gives "3 " plus the plural word, both ending in a colon.
			if (taskList.Count == 0)
			{
				panelHeader = m_StrMgr.GetString(-1, "MSG_NO_TASKS_FOR_THE_ENTRY");
			}
			else
			{
				panelHeader = string.Format("1 {0}:", m_StrMgr.GetString(-1, "GEN_TASKS_SINGULAR"));

				if (taskList.Count > 1)
				{
					panelHeader = string.Format("{0} {1}:", taskList.Count, m_StrMgr.GetString(-1, "GEN_TASKS_PLURAL"));
				}
			}


			// The header row spans both columns and is added before the task rows, with the table
			// closed after them so the markup stays balanced.
			listPanel.Content.Controls.Add(new LiteralControl(string.Format("<tr><td colspan=2><b>{0}</b></td></tr>", panelHeader)));
			DisplayTaskList(taskList);

			listPanel.Content.Controls.Add(new LiteralControl("</table>"));
		}

		/// <summary>
		/// Displays the task list.
		/// </summary>
		/// <param name="taskList">The task list.</param>
		private void DisplayTaskList(TaskList taskList)
		{
			// Each task adds two rows: icon and date on the first, description link on the second.
			foreach (Task task in taskList)
			{
				DateTime.Parse(task.DateTime.Value);

				Image icon					=	new Image();
				icon.BreakAfter				=	false;
				icon.ImageUrl				=	MaxData.getIconUrl(task);

				Label dlbl					=	new Label();
				dlbl.BreakAfter				=	false;

				// Timeless tasks show the date alone; the others append the time before the colon.
				if (task.Timeless.Value)
				{
					dlbl.Text				=	Common.WriteDate(this, task.DateTime.Value) + ":";
				}
				else
				{
					dlbl.Text				=	Common.WriteDate(this, task.DateTime.Value) + " " + Common.WriteTime(this, task.DateTime.Value) + ":";
				}

				Link desclink				=	new Link();
				desclink.BreakAfter			=	false;
				// Carriage returns are dropped and line feeds become spaces, so multi-line text
				// becomes one line before CutOff shortens it to 50.
				desclink.Text				=	Common.CutOff(task.Text.Value.Replace("\r", "").Replace("\n", " "), 50);
				// The task key is URL-encoded before it is placed into the details URL.
				desclink.NavigateUrl		=	UrlManagement.TaskDetailsUrl(
													Server.UrlEncode(task.Key));

				// The first cell is nowrap so the icon, the space and the date stay on one line.
				listPanel.Content.Controls.Add(new LiteralControl("<tr><td nowrap=nowrap valign=top>"));
				listPanel.Content.Controls.Add(icon);
				listPanel.Content.Controls.Add(new LiteralControl("&nbsp;"));
				listPanel.Content.Controls.Add(dlbl);
				listPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
				listPanel.Content.Controls.Add(new LiteralControl("<tr><td  valign=top>"));
				listPanel.Content.Controls.Add(desclink);
				listPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
			}
		}
	}
}
