/*
 * Builds a mobile dashboards page for the signed-in user. Page_Load checks access and the
 * DashboardRead right, then gets a MaxDashboards generator that is cached in session state. It
 * renders one dashboard's markup into dashboardsData and rebuilds the DashboardsMenu list, sorted
 * by display name, with the current dashboard selected. On a post-back, the dashboard ID comes
 * from the selected menu item. On first load, it comes from the dashboardID query string, or is
 * left blank. A final DataBind pushes dashboardsData and the interface strings into the page
 * markup.
 */
namespace Valraria.Wireless.Content.Dashboards {
  using System;
  using System.Text;
  using System.Collections.Generic;
  using System.Web;
  using System.Web.SessionState;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;
  using System.Web.UI.MobileControls;
  using System.Web.Compilation;
  using System.Web.Security;
  using System.Web.Profile;
  using System.Web.Caching;
  using System.Web.Configuration;
  using Valraria.Data;
  using Valraria.Administrator;
  using BrileDor;
  using WebPCrypLib;
  

  public class _Default : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// Typed view of Context.Profile, found by casting rather than by any lookup.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
      get  {
        return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
      }
    }
    protected ASP.global_asax ApplicationInstance {
      get  {
        return ((ASP.global_asax)(this.Context.ApplicationInstance));
      }
    }

    #region UI controls
    protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
    protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
    protected System.Web.UI.MobileControls.Panel DashboardsPanel;
    protected System.Web.UI.MobileControls.Form DashboardsForm;

    /// <summary>
    /// Must run before anything reads m_StrMgr, because the no-rights message in Page_Load takes
    /// its text from it.
    /// </summary>
    private void SetInterfaceStrings() {
      m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
      DataBind();
    }


    #endregion

    
    
    #region Private Members
    
    private AddressBookMaster abMaster = null;
    private User CurrentUser = null;
    private UserAccess pUserAccess = null;
    private StrResourceMgr m_StrMgr;
    /// <summary>
    /// Rendered dashboard markup from GetDashboardPage. It is protected so the page markup can bind
    /// to it, and it stays empty when the rights check returns early.
    /// </summary>
    protected string dashboardsData = "";
    #endregion
    
    protected void Page_Load(object sender, EventArgs e)  {
      // The access check and interface strings come first, ahead of any session lookup below.
      SessionManagement.CheckAccess(this);
      SetInterfaceStrings();

      // Back links
      BackLinkManagement.Set(this, DashboardsPanel, "blOppDefaultPage");
      BackLinkManagement.Clear(this, "blOppSearchResultsPage");

      // Users without DashboardRead are sent to the no-rights handler, and the method returns
      // before any dashboard work or the final DataBind.
      if (!SessionManagement.CurrentUser(this).Rights.DashboardRead.Value)  {
        UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_DASHBOARDS_VIEW"));
        return;
      }

      string loginCredentials = SessionManagement.LoginString(this);
      abMaster = SessionManagement.ABMaster(this);
      CurrentUser = SessionManagement.CurrentUser(this);
      pUserAccess = this.abMaster.CreateUserAccess(loginCredentials);

      MaxDashboards dashboardsGenerator = GetDashboardGenerator();
      string currentSQLDatabase = abMaster.GetCurrentSqlDatabaseName();
      string currentUserID = CurrentUser.UserId.ToString();
      // The session login string goes through AnalyzeString and then MxDecrypt. If MxDecrypt
      // returns null, decryptedCreds stays empty and is still passed to GetDashboardPage.
      string analyzedLoginCreds = abMaster.AnalyzeString(loginCredentials); // be sure to decrypt the session credentials 
      string decryptedCreds = "";
      CryptAxFoClass DAL = new CryptAxFoClass();
      if (DAL != null) {
        Object decrypted = DAL.MxDecrypt(analyzedLoginCreds);
        if (decrypted != null) {
          decryptedCreds = decrypted.ToString();
        }
      }

      DashboardProperties dashboardProperties = new DashboardProperties();
      
      // The same value 2 is the first argument to every MaxDashboards call in this method.
      const int TYPE_MOBILE = 2;

      if (this.IsPostBack) {
        int menuSelectionIndex = ((System.Web.UI.MobileControls.SelectionList)(this.DashboardsPanel.Content.FindControl("DashboardsMenu"))).SelectedIndex;
        // The menu items are built as MobileListItem(text = dashboard name, value = dashboard
        // key), so Value here is the dashboard ID.
        string dbID = ((System.Web.UI.MobileControls.SelectionList)(this.DashboardsPanel.Content.FindControl("DashboardsMenu"))).Items[menuSelectionIndex].Value;
        // The page is built from the posted ID before the menu is cleared, because clearing
        // discards the current selection.
        dashboardsData = dashboardsGenerator.GetDashboardPage(TYPE_MOBILE, currentSQLDatabase, currentUserID, decryptedCreds, dbID, "", ref dashboardProperties);
        // get the dashboard menu again
        ((System.Web.UI.MobileControls.SelectionList)(this.DashboardsPanel.Content.FindControl("DashboardsMenu"))).Items.Clear();
        List<KeyValuePair<string, string>> dashboards = dashboardsGenerator.GetListOfDashboards(TYPE_MOBILE, currentSQLDatabase, currentUserID);
        // Sorts by display name, not ID. For example, pairs ("7","Sales") and ("3","Accounts")
        // become Accounts, then Sales.
        dashboards.Sort((x, y) => x.Value.CompareTo(y.Value));
        string currentDashboardID = dashboardsGenerator.GetCurrentDashboardID(TYPE_MOBILE, currentSQLDatabase, currentUserID);
        // menuIndex follows the position of each added item. Because the list was just cleared, it
        // matches the Items index: the third sorted pair that matches the current ID sets
        // Items[2].Selected.
        int menuIndex = 0;
        foreach(KeyValuePair<string, string> dbPair in dashboards) {
          ((System.Web.UI.MobileControls.SelectionList)(this.DashboardsPanel.Content.FindControl("DashboardsMenu"))).Items.Add(new System.Web.UI.MobileControls.MobileListItem(dbPair.Value, dbPair.Key));
          if (dbPair.Key == currentDashboardID) {
            ((System.Web.UI.MobileControls.SelectionList)(this.DashboardsPanel.Content.FindControl("DashboardsMenu"))).Items[menuIndex].Selected = true;
          }
          menuIndex++;
        }
        
        // The GetDashboard control is hidden when no dashboards were listed, so the form never
        // offers a fetch with an empty menu.
        if (((System.Web.UI.MobileControls.SelectionList)(this.DashboardsPanel.Content.FindControl("DashboardsMenu"))).Items.Count <= 0) {
          this.DashboardsPanel.Content.FindControl("GetDashboard").Visible = false;
        } else {
          this.DashboardsPanel.Content.FindControl("GetDashboard").Visible = true;
        }
      } else {
        // page first loads
        if (dashboardsGenerator != null) {
          // do we have a specific request for a dashboard ID?
          string dbID = ""; // if blank, then we use the default dashboard
          // A blank dbID asks the generator for its default dashboard. A non-empty query value
          // overrides it on first load only.
          if (!string.IsNullOrEmpty(this.Request.QueryString["dashboardID"])) {
            dbID = this.Request.QueryString["dashboardID"];              
          }          
          dashboardsData = dashboardsGenerator.GetDashboardPage(TYPE_MOBILE, currentSQLDatabase, currentUserID, decryptedCreds, dbID, "", ref dashboardProperties);
          List<KeyValuePair<string, string>> dashboards = dashboardsGenerator.GetListOfDashboards(TYPE_MOBILE, currentSQLDatabase, currentUserID);
          dashboards.Sort((x, y) => x.Value.CompareTo(y.Value));
          string currentDashboardID = dashboardsGenerator.GetCurrentDashboardID(TYPE_MOBILE, currentSQLDatabase, currentUserID);
          int menuIndex = 0;
          foreach(KeyValuePair<string, string> dbPair in dashboards) {
            ((System.Web.UI.MobileControls.SelectionList)(this.DashboardsPanel.Content.FindControl("DashboardsMenu"))).Items.Add(new System.Web.UI.MobileControls.MobileListItem(dbPair.Value, dbPair.Key));
            if (dbPair.Key == currentDashboardID) {
                ((System.Web.UI.MobileControls.SelectionList)(this.DashboardsPanel.Content.FindControl("DashboardsMenu"))).Items[menuIndex].Selected = true;
              }
            menuIndex++;
          }
          
          if (((System.Web.UI.MobileControls.SelectionList)(this.DashboardsPanel.Content.FindControl("DashboardsMenu"))).Items.Count <= 0) {
            this.DashboardsPanel.Content.FindControl("GetDashboard").Visible = false;
          } else {
            this.DashboardsPanel.Content.FindControl("GetDashboard").Visible = true;
          }
        }
      }
      // Binds dashboardsData and the rebuilt menu state into the rendered markup.
      this.DataBind();
    }
    

    /// <summary>
    /// Converts the selected item's DataItem to an integer. Any exception, such as no selection or
    /// non-numeric text, yields 0.
    /// </summary>
    private int GetDashboardsMenuSelection() {
      int result = 0;
      try {
        result =  System.Convert.ToInt32(((System.Web.UI.MobileControls.SelectionList)(this.DashboardsPanel.Content.FindControl("DashboardsMenu"))).Selection.DataItem.ToString());  
      } catch (Exception) {
        result = 0;
      }
      return result;
    }

    /// <summary>
    /// One generator is kept per session under "DashboardAssembly". When it is missing, a new one
    /// is created, stored, and given mobile-relative base URLs, so later requests reuse that
    /// configuration.
    /// </summary>
    private MaxDashboards GetDashboardGenerator() {
      MaxDashboards result = null;
      // pull from session - created on s4m or mobile login
      if (this.Session["DashboardAssembly"] != null) {
        result = (MaxDashboards) this.Session["DashboardAssembly"];  
      } else {  // create just in case the datamod page didn't for some weird reason
        result = new MaxDashboards();
        this.Session["DashboardAssembly"] = result;
         // first half of the URL ( e.g. the directory for now)
        string imgURL = @"Image.aspx";  // mobile
        result.SetImgBaseRefURL(imgURL);
        // first half of the URL ( e.g. the directory for now)
        string clickThruBaseRefURL = "../../";  // mobile
        result.SetClickThruBaseRefURL(clickThruBaseRefURL);
      }
      return result;
    }

    /// <summary>
    /// Finds the first user-agent token containing "BLACKBERRY" (case-insensitive) and takes the
    /// text after its first '/'. For example, "BlackBerry8100/4.2.2" gives "4.2.2". Only that exact
    /// version changes the content.
    /// </summary>
    private string RemoveTable(string content) {
      string ua = HttpContext.Current.Request.UserAgent;
      string[] arr = ua.Split(' ');
      string bbVersion = "";
      for (int i = 0; i < arr.Length; i++) {
        if (arr[i].ToUpper().Contains("BLACKBERRY")) {
          bbVersion = arr[i].Split('/')[1];
          break;
        }
      }
      if (bbVersion == "4.2.2") {
        // Remove outside <table.....>
        int begin = content.ToUpper().IndexOf("<TABLE");
        // end is the first '>' after the opening "<TABLE" match, so removedTable is the whole
        // opening tag including its attributes.
        int end = content.IndexOf(">", begin);
        string removedTable = content.Substring(begin, end - begin + 1);

        // Replace removes every copy of that opening tag text, plus the closing "</TABLE>" tags
        // that match exactly in uppercase. It also puts two line breaks after each "</img>" so the
        // images stack vertically.
        content = content.Replace(removedTable, "").Replace("</TABLE>", "").Replace("</img>", "</img><BR><BR>");
      }
      return content;
    }



    #region Web Form Designer generated code
    /// <summary>
    /// InitializeComponent runs before base.OnInit, so designer wiring is in place before the base
    /// class starts initialization.
    /// </summary>
    protected override void OnInit(EventArgs e) {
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
    private void InitializeComponent() {    

    }
    #endregion
  }
}
