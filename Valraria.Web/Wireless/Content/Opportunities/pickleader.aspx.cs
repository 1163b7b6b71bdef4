/*
 * Lets a user with opportunity-modify rights choose which member of a team leads an opportunity,
 * on a mobile page. Page_Load checks access, loads localized labels, reads the opportunity and
 * team keys from the query string, and builds the data-access objects from the session login. It
 * then loads the opportunity and the team name. The OK and Cancel handlers rely on the fields
 * Page_Load sets, because ASP.NET runs Page_Load before postback event handlers. OK writes the
 * team and chosen leader, and both buttons return to the opportunity details page.
 */
namespace Valraria.Wireless.Content.Opportunities
{
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.DynamicData;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using System.Xml.XPath;

using Valraria.BusinessRules;
using Valraria.Data;
using Valraria.Resource;
using Valraria.Administrator;
using System.Web.UI.MobileControls;



/// <summary>
/// Session state is required because the string resources, login and address book master all come
/// from Session.
/// </summary>
public class PickLeader : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
{
	protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
	protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
	protected System.Web.UI.MobileControls.Panel LeaderPanel;
	protected System.Web.UI.MobileControls.Form SearchForm;

	protected System.Web.Profile.DefaultProfile Profile {
		get {
			return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
		}
	}
	protected ASP.global_asax ApplicationInstance {
		get {
			return ((ASP.global_asax)(this.Context.ApplicationInstance));
		}
	}


	protected string interfaceStringOk = "";
	protected string interfaceStringCancel = "";

	private Encodable CurrentKey = null;
	private Encodable TeamKey = null;
	private Valraria.Data.Opportunity CurrentOpp = null;
	private string LoginString = null;
	private AddressBookMaster abMaster = null;
	private TeamAccess teamAccess = null;
	private OpportunityAccess oppAccess = null;

	private StrResourceMgr m_StrMgr = null;

	private void SetInterfaceStrings()
	{
		// Session must already hold the resource manager; every label on this page is read through
		// it.
		m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
		interfaceStringOk = m_StrMgr.GetString(DataLocale.None, "GEN_TXT_OK");
		interfaceStringCancel = m_StrMgr.GetString(DataLocale.None, "GEN_TXT_CANCEL");
		// Binding runs after both button strings are set, so the markup's binding expressions pick
		// up the localized text.
		DataBind();
	}

	protected void Page_Load(System.Object sender, System.EventArgs e)
	{
		//Control check
		SessionManagement.CheckAccess(this);
		SetInterfaceStrings();

		// INITIALIZE NAVIGATION BACK-LINK
		BackLinkManagement.ClearSubst(this);
		BackLinkManagement.SetSubst(this);


		//Rights Check
		if (!SessionManagement.CurrentUser(this).Rights.OpportunityModify.Value)
		{
			// The exception stops the request before any opportunity data is read or written.
			throw new NoRightsException(m_StrMgr.GetString(DataLocale.None, "MSG_OPP_MODIFY"));
		}
		//Setup Title/TeamTitle labels
		((System.Web.UI.MobileControls.Label)LeaderPanel.Content.FindControl("lblTitle")).Text = m_StrMgr.GetString(DataLocale.None, "GEN_TXT_SELECT_OPP_LEADER");

		if (Request.QueryString["key"] != null)
		{
			CurrentKey = new Encodable(this,"key");
		}


		if (Request.QueryString["teamkey"] != null)
		{
			TeamKey = new Encodable(this,"teamkey");
		}

		LoginString = SessionManagement.LoginString(this);
		abMaster = SessionManagement.ABMaster(this);
		// Access objects are rebuilt on every request from the current login, so both button
		// handlers use fresh instances.
		teamAccess = abMaster.CreateTeamAccess(LoginString);
		oppAccess = abMaster.CreateOpportunityAccess(LoginString);

		CurrentOpp = MaxData.getEntryByKey(oppAccess, CurrentKey.Value);

		string teamName = teamAccess.GetTeam(TeamKey.Value).Name.Value;
		((System.Web.UI.MobileControls.Label)LeaderPanel.Content.FindControl("lblTeam")).Text = m_StrMgr.GetString(DataLocale.None, "GEN_TXT_SELECTED_TEAM") + teamName;

		// The list is filled only on the first request, so a postback keeps the member the user
		// selected.
		if (!IsPostBack)
			SetListItems();

	}

	private void SetListItems()
	{
		SelectionList memberList = (SelectionList)LeaderPanel.Content.FindControl("teamMemberList");

		memberList.Items.Clear();
		// The team's users come back sorted before they are turned into list items, so the list
		// shows them in that order.
		OptionList users = MaxData.SortOptionList(oppAccess.ReadUserList(TeamKey.Value));
		MobileListItem mli;
		foreach (Option user in users)
		{
			mli = new MobileListItem(user.DisplayValue, user.FieldValue);
			// The match ignores case, so a display value such as "Team Leader" becomes "TEAM
			// LEADER" and is preselected.
			if (user.DisplayValue.ToUpper().Contains("LEADER"))
			{
				mli.Selected = true;
			}
			memberList.Items.Add(mli);
		}

	}

	protected void btnOk_OnClick(object sender, System.EventArgs e)
	{
		SelectionList memberList = (SelectionList)LeaderPanel.Content.FindControl("teamMemberList");

		// Nothing is saved until a member is selected; the page stays open for the choice.
		if (memberList.Selection == null)
			return;

		// The team is stored together with the leader, so the opportunity points at the team the
		// leader was picked from.
		CurrentOpp.Team.Value = TeamKey.Value;
		CurrentOpp.TeamLeader.Value = memberList.Selection.Value;

		oppAccess.Update(CurrentOpp);

		RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));

	}

	protected void btnCancel_OnClick(object sender, System.EventArgs e)
	{

		// Cancel clears the back-link substitution set in Page_Load before leaving; OK leaves it
		// in place.
		BackLinkManagement.ClearSubst(this);
		RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));

	}
	override protected void OnInit(EventArgs e)
	{
		// CODEGEN: This call is required by the ASP.NET Web Form Designer.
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
}
}
