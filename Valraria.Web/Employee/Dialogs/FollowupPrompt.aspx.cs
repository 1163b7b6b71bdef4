/*
 * Shows a dialog that asks whether to schedule a follow-up to an activity, with task and
 * appointment follow-ups offered as radio choices. OnInit takes the string resource manager from
 * session and loads the expired-session texts. Page_Load then checks the session, labels the
 * controls and reads the activity key and count from the query string. On the first request it
 * fills the radio list, preselecting the choice that matches the activity's type (9 or 8). The
 * other choice is enabled only if an access check finds a matching user in lists read through the
 * session's AddressBookMaster.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria;
using Valraria.Employee;
using Valraria.Data;
using Valraria.Administrator;

public class Dialogs_FollowupPrompt : System.Web.UI.Page
{
    protected HtmlGenericControl pageTitle;
    protected HiddenField hidActivityKey;
    protected Panel panelExpiredSession;
    protected Label lblPrompt;
    protected RadioButtonList rbtnSelection;
    protected Panel pnlTypeSelection;
    protected Button btnYes;
    protected Button btnNo;
    protected Button btnNoToAll;
    protected Panel mainPanel;
    protected HtmlForm form1;

    protected string interfaceStringSessionTimeout = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";
    
    private string sLoginString = "";
    private StrResourceMgr m_StrResMgr;
    private AddressBookMaster abMaster;

    protected void Page_Load(object sender, EventArgs e)
    {
        // If any of these is missing, only the expired-session panel is shown and the method
        // returns before labels, key or radio list are set.
        if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
        {
            panelExpiredSession.Visible = true;
            mainPanel.Visible = false;
            return;
        }

        SetInterfaceStrings();
        sLoginString = Session["loginString"].ToString();
        abMaster = (AddressBookMaster)Session["maxAb"];

        string sKey = "";
        int iActivityType = -1;
        if (Request.QueryString["key"] != null && Request.QueryString["key"].Length > 0)
        {
            sKey = Request.QueryString["key"];
            // A leading "T" is stripped, so "T123" becomes "123", and the hidden field stores the
            // stripped key.
            if (sKey.StartsWith("T"))
                sKey = sKey.Substring(1);
            iActivityType = Valraria.Employee.ObjectType.GetObjectType(sKey);
            // When the key does not resolve to a type, activityType "task" in any letter case
            // gives 9 and any other value gives 8.
            if (iActivityType < 0 && Request.QueryString["activityType"] != null)
                iActivityType = (Request.QueryString["activityType"].ToUpper() == "TASK") ? 9 : 8;
        }
        hidActivityKey.Value = sKey;

        // No-to-all is enabled only for a count above 1; a non-numeric count makes Convert.ToInt16
        // throw.
        if (Request.QueryString["activityCount"] != null && Convert.ToInt16(Request.QueryString["activityCount"]) > 1)
            btnNoToAll.Enabled = true;
        else
            btnNoToAll.Enabled = false;

        // Items are added only on the first request; on postback view state restores them, and
        // adding them again would duplicate both choices.
        if (!IsPostBack)
            DrawRadiobuttons(sKey);
    }

    /// <summary>
    /// Item 0 is the task follow-up and item 1 the appointment follow-up; the index-based selection
    /// below depends on this order.
    /// </summary>
    private void DrawRadiobuttons(string sKey)
    {
        rbtnSelection.Items.Add(new ListItem(
        m_StrResMgr.GetString(-1, "GEN_HOTLIST_FOLLOWUP"), "__TASK"));
        rbtnSelection.Items.Add(new ListItem(
        m_StrResMgr.GetString(-1, "GEN_APPOINTMENT_FOLLOWUP"), "__APPT"));

        int iActivityType = Valraria.Employee.ObjectType.GetObjectType(sKey);
        // With an empty key the fallback is skipped, so no choice is preselected and both stay
        // enabled.
        if (iActivityType < 0 && sKey.Length > 0 && Request.QueryString["activityType"] != null)
            iActivityType = (Request.QueryString["activityType"].ToUpper() == "TASK") ? 9 : 8;
        if (iActivityType == 9)
        {
            rbtnSelection.Items[0].Selected = true;
            rbtnSelection.Items[1].Enabled = HasAccessToApptForTaskAssignee(sKey);
        }
        else if (iActivityType == 8)
        {
            rbtnSelection.Items[1].Selected = true;
            rbtnSelection.Items[0].Enabled = HasAccessToTaskForApptAttendees(sKey);
            // A multi-contact appointment disables the task choice even when the attendee check
            // passed.
            if (IsMultiContactAppointment(sKey))
                rbtnSelection.Items[0].Enabled = false;
        }
    }

    /// <summary>
    /// Returns true at the first attendee of the first appointment read whose key equals a
    /// FieldValue in the hotlist-visibility option list; no appointment or no match gives false.
    /// </summary>
    private bool HasAccessToTaskForApptAttendees(string sApptKey)
    {
        if (string.IsNullOrEmpty(sApptKey)) return false;

        AppointmentAccess apptAccess = abMaster.CreateAppointmentAccess(sLoginString);
        AppointmentList apptList = apptAccess.ReadListSpecial(sApptKey, "", "", "", "", false, 1);
        if (apptList.Count > 0)
        {
            AppMemberList members = apptList[0].Users;
            OptionAccess optAccess = abMaster.CreateOptionAccess(sLoginString);
            OptionList optList = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optAccess);

            foreach (Option opt in optList)
            {
                foreach (AppMember member in members)
                {
                    if (opt.FieldValue == member.Key) return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Compares only the first task's owner value against the calendar-visibility option list.
    /// </summary>
    private bool HasAccessToApptForTaskAssignee(string sTaskKey)
    {
        if (string.IsNullOrEmpty(sTaskKey)) return false;

        TaskAccess taskAccess = abMaster.CreateTaskAccess(sLoginString);
        TaskList taskList = taskAccess.ReadList(Search.KEY(sTaskKey), 1);
        if (taskList.Count > 0)
        {
            OptionAccess optAccess = abMaster.CreateOptionAccess(sLoginString);
            OptionList optList = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, true, optAccess);

            foreach (Option opt in optList)
            {
                if (opt.FieldValue == taskList[0].Owner.Value) return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when the first appointment read has more than one AbEntryKeys entry; unlike the access
    /// checks it has no empty-key guard.
    /// </summary>
    private bool IsMultiContactAppointment(string sApptKey)
    {
        AppointmentAccess apptAccess = abMaster.CreateAppointmentAccess(sLoginString);
        AppointmentList apptList = apptAccess.ReadListSpecial(sApptKey, "", "", "", "", false, 0);

        if (apptList.Count > 0 && apptList[0].AbEntryKeys.Count > 1)
            return true;

        return false;
    }

    private void SetInterfaceStrings()
    {
        pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_SCHEDULE_FOLLOWUP");
        lblPrompt.Text = m_StrResMgr.GetString(-1, "MSG_FOLLOWUP_PROMPT");
        btnYes.Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_YES");
        btnNo.Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_NO");
        btnNoToAll.Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_NOTOALL");
    }

    /// <summary>
    /// Runs before Page_Load, so m_StrResMgr is already set when Page_Load, SetInterfaceStrings and
    /// DrawRadiobuttons use it.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
        interfaceStringSessionExpired= m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
        interfaceStringExpireReason= m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
    }
}
