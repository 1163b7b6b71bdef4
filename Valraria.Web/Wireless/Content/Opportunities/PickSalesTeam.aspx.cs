/*
 * Lets a user who holds the opportunity-modify right pick a sales team for the opportunity named
 * by the "key" query value. Page_Load checks access, loads localized strings and re-reads the
 * opportunity on every request. It fills the team list only on the first load. OK either clears
 * the team, makes the current user leader and saves at once, or passes the chosen team on to the
 * leader-picking page. Cancel returns to the opportunity details without saving.
 */
namespace Valraria.Wireless.Content.Opportunities
{
  using System;
  using System.Data;
  using System.Data.SqlClient;
  using Valraria.Wireless.Content;
  using System.Text;
  using System.Web.UI;
  using System.Web.UI.MobileControls;
  using System.Web.SessionState;
  using Valraria.Data;
  using Valraria.Administrator;
  using MobileControls = System.Web.UI.MobileControls;
  
  public partial class PickSalesTeam : MobileControls.MobilePage, IRequiresSessionState
  {
    protected new System.Web.Profile.DefaultProfile Profile
    {
      get
      {
        return (System.Web.Profile.DefaultProfile)this.Context.Profile;
      }
    }

    protected new ASP.global_asax ApplicationInstance
    {
      get
      {
        return (ASP.global_asax)this.Context.ApplicationInstance;
      }
    }

    protected MobileControls.DeviceSpecific iPhone;
    protected MobileControls.DeviceSpecific devSpec;
    protected MobileControls.Panel SalesTeamPanel;
    protected MobileControls.Form SearchForm;
    /// <summary>
    /// These start empty and are filled from the session string manager on each load, before
    /// DataBind runs.
    /// </summary>
    protected string interfaceStringSalesTeam = "";
    protected string interfaceStringOk = "";
    protected string interfaceStringCancel = "";

    private Encodable CurrentKey;
    private Opportunity CurrentOpp;
    private string LoginString;
    private AddressBookMaster abMaster;
    private OpportunityAccess oppAccess;
    private StrResourceMgr m_StrMgr;

    private void SetInterfaceStrings()
    {
      // The session must already hold the string manager under this name before the page loads.
      m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];

      interfaceStringSalesTeam = m_StrMgr.GetString(-1, "GEN_TXT_SALES_TEAM");
      interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
      interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");

      // DataBind runs after the strings are set, so bound expressions see the localized text.
      DataBind();
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
      // Access is checked before any session data is used.
      SessionManagement.CheckAccess(this);

      // Resourse strings

      SetInterfaceStrings();

      BackLinkManagement.ClearSubst(this);
      BackLinkManagement.SetSubst(this);

      // A user without the modify right gets a localized NoRightsException, so nothing below runs.
      if (!SessionManagement.CurrentUser(this).Rights.OpportunityModify.Value)
        throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_OPP_MODIFY"));

      (SalesTeamPanel.Content.FindControl("lblTitle") as Label).Text = m_StrMgr.GetString(-1, "GEN_TXT_SELECT_SALES_TEAM");

      // CurrentKey is also used by both button handlers to build the return URLs.
      if (Request.QueryString["key"] != null)
        CurrentKey = new Encodable(this, "key");

      LoginString = SessionManagement.LoginString(this);

      abMaster = SessionManagement.ABMaster(this);
      oppAccess = abMaster.CreateOpportunityAccess(LoginString);
      // The opportunity is read again on postbacks too, so the OK handler works on current data.
      CurrentOpp = MaxData.getEntryByKey(oppAccess, CurrentKey.Value);

      // The list is built only on the first load, so a postback keeps the user's selection.
      if (!IsPostBack)
      {
        SetListItems();
      }
    }

    private void SetListItems()
    {
      SelectionList salesTeam = SalesTeamPanel.Content.FindControl("salesTeamList") as MobileControls.SelectionList;
      salesTeam.Items.Clear();

      // The empty value marks the single-user choice, which btnOk_OnClick tests for.
      salesTeam.Items.Add(new MobileControls.MobileListItem(m_StrMgr.GetString(-1, "MNU_OPPT_SINGLE_USER"), string.Empty));

      OptionList salesTeams = MaxData.SortOptionList(oppAccess.ReadSalesTeamList());
      MobileControls.MobileListItem mobileTeam;

      foreach (Option team in salesTeams)
      {
        mobileTeam = new MobileControls.MobileListItem(team.DisplayValue, team.FieldValue);

        // This preselects the opportunity's current team; if no team matches, no entry is
        // preselected.
        if (CurrentOpp.Team.Value == team.FieldValue)
          mobileTeam.Selected = true;

        salesTeam.Items.Add(mobileTeam);
      }      
    }

    protected void btnOk_OnClick(object sender, System.EventArgs e)
    {
      MobileControls.SelectionList salesTeam = SalesTeamPanel.Content.FindControl("salesTeamList") as MobileControls.SelectionList;

      // An empty value can only come from the single-user entry.
      if (string.IsNullOrEmpty(salesTeam.Selection.Value))
      { 
        CurrentOpp.Team.Value = string.Empty;
        // For a single user the current user becomes leader and the change is saved here, because
        // no leader page follows.
        CurrentOpp.TeamLeader.Value = SessionManagement.CurrentUser(this).Key;

        oppAccess.Update(CurrentOpp);
        RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
        return;
      }

      // The team is not saved yet; the leader page receives both the opportunity key and the
      // encoded team key.
      Encodable team = new Encodable(this, "teamkey", true, salesTeam.Selection.Value);
      RedirectToMobilePage(UrlManagement.OppPickLeaderUrl(CurrentKey, team));
    }

    protected void btnCancel_OnClick(object sender, System.EventArgs e)
    {
      // The back-link substitution is cleared before leaving without saving.
      BackLinkManagement.ClearSubst(this);
      RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
    }


    protected override void OnInit(EventArgs e)
    {
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      // The components are initialized before the base class runs its own init.
      base.OnInit(e);
    }
    
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        }
  }
}
