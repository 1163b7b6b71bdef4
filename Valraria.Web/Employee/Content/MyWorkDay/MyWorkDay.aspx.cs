/*
 * Builds the My Work Day page by reading session values to pick the tab title, the displayed date,
 * which content cells show and whether the dashboard tab stays, then emitting hidden fields and
 * jQuery script that the client page acts on. OnInit must run before Page_Load because it loads
 * the string resource manager and default title that Page_Load reads. MakeFrameVisible both
 * registers a show or hide script for a cell and returns the outcome, and Page_Load uses that
 * outcome to decide which tabs to delete. ProcessString escapes the title for a JavaScript string
 * literal.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Profile; // for access to the Profile object.
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.OleDb;

using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Employee.Content.MyWorkDay
{
	public class MyWorkDay : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// Taken from session in OnInit and used by Page_Load without a null check, so OnInit must
		/// have set it.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

		private string pageSectionName;

        #region Private Declarations

        protected HtmlInputHidden curDate;
        protected HtmlInputHidden hidDashboardURL;
        protected HtmlInputHidden hidActiveTab;

        protected HtmlGenericControl iframe_dashboard;

        protected HtmlInputHidden hidTimerStarted;

        #endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
          string titleToDisplay = "";
          // A session override takes precedence over the resource title loaded in OnInit.
          if (Session["OverwriteMyWorkDayTitle"] != null)
          {
            titleToDisplay = Session["OverwriteMyWorkDayTitle"] as String;
          }
          else
          {
              titleToDisplay = this.pageSectionName;
          }
          // The title is escaped by ProcessString, while the dashboard title is HTML-decoded
          // before it goes into the script.
          Page.RegisterClientScriptBlock("__JSStrings__",
              string.Format("<script>var JSS_TAB_MWD=\"{0}\"; var JSS_TAB_DASHBOARD=\"{1}\";</script>",
              ProcessString(titleToDisplay), Server.HtmlDecode(this.m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_MWD_DASHBOARD"))));

          RegisterHiddenField("StatusLineLabel", this.m_StrResMgr.GetString(-1, "MSG_MY_WORK_DAY_DATE") + " ");
          
          String sDisp;
          string dispCurDate;
          // When set, lastMyWorkDay must hold a DateTime or the casts throw; the long form feeds
          // the status line and the short form goes to curDate, both in the current culture's
          // format.
          if (Session["lastMyWorkDay"] == null)
          {
            sDisp = DateTime.Today.ToLongDateString();
            dispCurDate = DateTime.Today.ToShortDateString();
          }
          else
          {
            sDisp = ((DateTime)Session["lastMyWorkDay"]).ToLongDateString();
            dispCurDate = ((DateTime)Session["lastMyWorkDay"]).ToShortDateString();
          }
          RegisterHiddenField("StatusLineText", sDisp);
          curDate.Value = dispCurDate;

          // DAS selects tab 1 and MWD tab 0; any other value leaves hidActiveTab unchanged.
          if (Request.QueryString["activeTab"] != null)
          {
              if (Request.QueryString["activeTab"].ToString().Equals("DAS"))
              {
                  hidActiveTab.Value = "1";
              }
              else if (Request.QueryString["activeTab"].ToString().Equals("MWD"))
              {
                  hidActiveTab.Value = "0";
              }
          }

          // Index of the dashboard tab; it becomes 0 once the first tab has been deleted, because
          // the remaining tabs shift down.
          int tabToDelete = 1;
          // Both calls always run, so each cell gets its own show or hide script.
          bool isTasksFrameVisible = this.MakeFrameVisible("MWDShowTasksAndAppointments", "tasksCell");
          bool isAnnouncementsFrameVisible = this.MakeFrameVisible("MWDShowAnnouncements", "announcementsCell");

          if (isTasksFrameVisible)
          {
              if (isAnnouncementsFrameVisible)
              {
                  // With both cells visible, they split the row width evenly.
                  this.ClientScript.RegisterClientScriptBlock(GetType(), "setCellsHeight", "$(function () {" +
                      "	$('#tasksCell').width('50%');" +
                      "$('#announcementsCell').width('50%'); " +
                      "} );", true);
              }
          }

          // For example, with both cells hidden, deleteTab(0) runs at startup and tabToDelete
          // becomes 0, so a later dashboard deletion also targets index 0.
          if (!isTasksFrameVisible && !isAnnouncementsFrameVisible)
          {
              tabToDelete = 0;
              this.ClientScript.RegisterStartupScript(GetType(), "delete1stTab", "$(function () {" +
                    String.Format("	deleteTab({0}); ", tabToDelete) +
                      "} );", true);
              hidActiveTab.Value = tabToDelete.ToString();
          }

          // The dashboard needs the session flag, plus IsDashboardEnabled when a workspace name
          // exists; without a workspace name, the flag alone decides.
          bool isDashboardVisible = false;

          if (Session["userIsInKeyIndicators"] != null)
          {
            isDashboardVisible = (Boolean)Session["userIsInKeyIndicators"];
          }

          GlobalAccess ga = new GlobalAccess();
          string workspaceName = Session["WorkspaceName"] as String;
          if (workspaceName != null)
          {
              if (isDashboardVisible)
              {
                  isDashboardVisible = ga.IsDashboardEnabled(workspaceName);
              }
          }

          // Because of short-circuiting, no show or hide script is registered for dashbds when the
          // dashboard is already ruled out.
          if (!isDashboardVisible || !this.MakeFrameVisible("MWDShowDashboards", "dashbds"))
          {
              // This key differs from delete1stTab, so both deletions can be registered on the
              // same request.
              this.ClientScript.RegisterStartupScript(GetType(), "deleteNthTab", "$(function () {" +
                    String.Format("	deleteTab({0}); ", tabToDelete) +
                      "} );", true);
              hidActiveTab.Value = "0";
          }             

          if (Session["__timerStarted"] != null) {
              // The as cast yields null if the session value is not a string.
              hidTimerStarted.Value = Session["__timerStarted"] as string;
          }
		}

        /// <summary>
        /// Returns a copy with each double quote and backslash prefixed by a backslash; for
        /// example, a"b becomes a\"b, and null input gives an empty string.
        /// </summary>
        private String ProcessString(String sInput)
        {
            String sOutput = "";

            if (sInput != null)
            {
                foreach (char c in sInput)
                {
                    switch (c)
                    {
                        case '"':
                            sOutput += "\\\"";
                            break;

                        case '\\':
                            sOutput += "\\\\";
                            break;

                        default:
                            sOutput += c.ToString();
                            break;
                    }
                }
            }

            return sOutput;
        }

        private bool MakeFrameVisible(string SessionVarName, string CellName)
        {
            // Convert.ToBoolean accepts a bool or a "True"/"False" string; other strings throw
            // FormatException.
            if ((Session[SessionVarName] != null) &&
                     Convert.ToBoolean(Session[SessionVarName]))
            {
                // The key combines show or hide with the cell name, so registrations for different
                // cells do not collide.
                this.ClientScript.RegisterClientScriptBlock(GetType(), "show" + CellName, "$(function () {" +
                        "$('#" + CellName + "').show(0);" +
                "});", true);

                return true;
            }
            
            this.ClientScript.RegisterClientScriptBlock(GetType(), "hide" + CellName, "$(function () {" +
                "$('#" + CellName + "').hide(0);" +
                "});", true);

            return false;
        }

        /// <summary>
		/// OnInit: VERY IMPORTANT setup tasks go here if you want the pages to be able to dynamically change
		/// WebControls etc. and have those values persist after the OnLoad event!
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// The session must already hold a StrResourceMgr here, or the cast or the following
			// call throws.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];            
			this.pageSectionName= m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_MWD");
			
            InitializeComponent();
			base.OnInit(e);
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

        #region Public Properties
        /// <summary>
        /// Our override of the Profile property so that we can typecast it correctly
        /// </summary>
        protected new DefaultProfile Profile
        {
            get
            {
                // Throws InvalidCastException if the configured profile is not a DefaultProfile.
                return (DefaultProfile)Context.Profile;
            }
        }

        /// <summary>
        /// Our override of the ApplicationInstance property so that we can typecast it correctly
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
        #endregion
    }
}
