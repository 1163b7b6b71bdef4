/*
 * An ASP.NET dialog page that shows one action plan, picked by the currentEntryKey query string,
 * and saves edits to its name and description. On each request Page_Load checks the session first;
 * if it is expired or incomplete, only the expired-session panel is made visible. Otherwise it
 * sets labels through the string resource manager that OnInit read, builds an action plan access
 * from the session's address book and login string, and reads the entry. The first load fills the
 * template and plan fields. OK validates the fields, updates the entry and closes the window with
 * "1".
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

public class Dialogs_ActionPlan_ActionPlanDetails : System.Web.UI.Page, IRequiresSessionState
{
	#region Protected Members

	/// <summary>
	/// These three strings are set in OnInit and stay empty when the session has no string resource
	/// manager.
	/// </summary>
	protected string interfaceStringSessionTimeout = "";
	protected string interfaceStringSessionExpired = "";
	protected string interfaceStringExpireReason = "";

	protected HtmlTitle pageTitle;
	protected Panel panelExpiredSession;
	protected Label lblSelectedAPTemplate;
	protected Label lblPlanTemplate;
	protected TextBox txtPlanTemplate;
	protected Label lblDescription;
	protected TextBox txtTemplateDescription;
	protected Panel panelSelectedAPPlanTemplate;
	protected Label lblActionPlanDetails;
	protected Label lblPlanName;
	protected TextBox txtPlanName;
	protected Label lblStartDate;
	protected TextBox txtStartDate;
	protected Label lblDescription1;
	protected TextBox txtPlanDescription;
	protected Button btnProperties;
	protected Panel panelActionPlanDetails;
	protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
	protected HtmlGenericControl btnSpellDiv;
	protected Button btnOk;
	protected Button btnCancel;
	protected Panel panelButton;
	protected HtmlForm form1;

	#endregion
	//Private variables
	private Valraria.Administrator.StrResourceMgr m_StrResMgr;

	/// <summary>
	/// Read again on every request by ReadCurrentEntry; stays null when the key is missing or
	/// nothing matches it.
	/// </summary>
	private Valraria.Data.ActionPlan currentEntry;
	private Valraria.Data.AddressBookMaster abMaster;
	private string sLoginString;
	private Valraria.Data.ActionPlanAccess apAccess;

	public Dialogs_ActionPlan_ActionPlanDetails()
	{
	}

	private void SetInterfaceStrings()
	{
		this.pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_DETAILS_PAGETITLE");
		this.lblSelectedAPTemplate.Text = m_StrResMgr.GetString(-1,"GEN_ACTIONPLAN_SELECTED_TEMPLATE");
		this.lblPlanTemplate.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_PLAN_TEMPLATE") + ":";
		this.lblDescription.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN_DESCRIPTION") + ":"; 
		this.lblActionPlanDetails.Text = m_StrResMgr.GetString(-1,"GEN_ACTIONPLAN_DETAILS");
		this.lblPlanName.Text= m_StrResMgr.GetString(-1,"FLD_ACTIONPLAN_PLAN_NAME") +":";
		this.lblStartDate.Text = m_StrResMgr.GetString(-1,"GEN_ACTIVITIES_FILTER_DATES_LABEL") + ":";
		this.lblDescription1.Text = m_StrResMgr.GetString(-1,"FLD_ACTIONPLAN_DESCRIPTION") + ":";
		this.btnProperties.Text = m_StrResMgr.GetString(-1,"GEN_ABOOK_PROP");
		
		
		this.btnOk.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_OK");
		this.btnCancel.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_CANCEL");
	}

	private void Initialize()
	{
		abMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
		sLoginString = Session["loginString"].ToString();
		// Both session values must be present here, and apAccess must be built before
		// ReadCurrentEntry or btnOk_Click can use it.
		apAccess = abMaster.CreateActionPlanAccess(sLoginString);
	}

	private void ReadCurrentEntry()
	{
		string sCurrentEntryKey = Request.QueryString["currentEntryKey"];
		if ((sCurrentEntryKey != null) && (!sCurrentEntryKey.Equals("")))
		{

            // The key is also written into the form as a hidden field named __currkey.
            RegisterHiddenField("__currkey", sCurrentEntryKey);
			Valraria.Data.ActionPlanList apList = apAccess.ReadList(sCurrentEntryKey);
			// Only the first item of the list is kept; a null or empty list leaves currentEntry
			// null.
			if ((apList != null) && (apList.Count > 0))
			{
				
				currentEntry = apList[0];
			}
		}

	}

	protected void Page_Load(object sender, EventArgs e)
	{
		// Returning here skips string setup, data access and field filling, so the page shows
		// nothing but the expired panel.
		if(Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
		{
			this.panelExpiredSession.Visible = true;
			return;
		}

		this.SetInterfaceStrings();
		this.Initialize();
		// This runs on postbacks too, because currentEntry is not kept between requests and
		// btnOk_Click needs it.
		ReadCurrentEntry();

		if (!IsPostBack)
		{
			//Load the template. in Edit mode
			Valraria.Data.ActionPlanList tList = (currentEntry != null) ? apAccess.ReadTemplateList(currentEntry.Key) : null;
			// With no entry, tList is null, so the template box shows "None".
			if ((tList != null)&& (tList.Count > 0))
			{
				txtPlanTemplate.Text = tList[0].Name.Value;
				txtTemplateDescription.Text = tList[0].Description.Value;
			}
			else 
			{
				txtPlanTemplate.Text = "None";
			}


			if (currentEntry != null)
			{
				txtPlanDescription.Text = currentEntry.Description.Value;
				txtPlanName.Text = currentEntry.Name.Value;
				// The start date is shown but not written back; btnOk_Click copies only the name
				// and description.
				txtStartDate.Text = Valraria.Employee.MaxData.ParseMxDateToLongDate(currentEntry.StartDate);
				
			}
                            			
		}
	}

	/// <summary>
	/// Session is read here without the expiry check in Page_Load, so the string manager may
	/// be missing and is only used when present.
	/// </summary>
	protected override void OnInit(EventArgs e)
	{
		m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
		if (m_StrResMgr != null)
		{
			this.interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			this.interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			this.interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
		}

		//Add event handler to close window on Cancel button
		btnCancel.Attributes.Add("onclick", "window.close();");
	}

	protected void btnOk_Click(object sender, System.EventArgs e)
	{
		try
		{
			// The checks run in order and only the first failing one is reported, e.g. an
			// 80-character name gives the name message even when the description is also too long.
			if (txtPlanName.Text.Length <= 0)
			{
				Valraria.Employee.SessionVars.Alert(this, "'Plan name' is a required field.");
			}
			else if (txtPlanName.Text.Length > 79)
			{
				Valraria.Employee.SessionVars.Alert(this, "'Plan name' cannot be longer than 79 characters. Please rename it and save again."); 
			}
			else if (txtPlanDescription.Text.Length > 254)
			{
				Valraria.Employee.SessionVars.Alert(this, "'Plan description' cannot be longer than 254 characters. Please edit it and save again.");

			}
			else
			{
					currentEntry.Name.Value = txtPlanName.Text;
					currentEntry.Description.Value = txtPlanDescription.Text;
					apAccess.Update(currentEntry);						
					// The window is closed only after Update returns; if Update throws, the catch
					// below shows the message and the dialog stays open.
					Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this, "1");	
			}
		}
		catch (Exception exp)
		{
			// Any exception during validation or saving is shown as an alert, with its message
			// after "Error: ".
			Valraria.Employee.SessionVars.Alert(this, "Error: " + exp.Message);
		}			
	}
}
