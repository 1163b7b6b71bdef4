/*
 * Shows one address-book user's display name, status override and out remarks in a dialog, and
 * saves changes back. Page_Load runs LoadSettings first, which fills the login string, the
 * AddressBookMaster from session and the key from the query string. ShowUserStatus and
 * OkButton_Click both depend on those fields. The user is read by a KEY filter on the first
 * request and read again on OK, then updated, after which a submit() script is registered. The
 * remarks box is enabled only while a status other than the first is chosen.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Profile;
using Valraria.Data;
using Valraria.External;
using Valraria.External.StaticClasses;

namespace Valraria.External.Dialogs.WAbout
{
  public class WAboutDetails : System.Web.UI.Page, IRequiresSessionState
  {
    
    protected DefaultProfile Profile
    {
      get { return (DefaultProfile) this.Context.Profile; }
    }
    

    protected ASP.global_asax ApplicationInstance
    {
      get { return (ASP.global_asax) this.Context.ApplicationInstance; }
    }

    protected System.Web.UI.WebControls.Label userName;
    protected System.Web.UI.WebControls.RadioButtonList status;
    protected System.Web.UI.WebControls.TextBox remarks;
    protected System.Web.UI.WebControls.Button OkButton;
    protected System.Web.UI.WebControls.Button CancelButton;
    protected HtmlForm wAboutDetailsForm;
    
    private string key;
    private string LoginString;
    private AddressBookMaster m_maxAb;

    const int InIndex = 0;
    const int OutIndex = 1;

    /// <summary>
    /// LoadSettings must come first, because ShowUserStatus reads m_maxAb, LoginString and key, and
    /// only LoadSettings assigns them.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) 
    {
      LoadSettings();
      ShowUserStatus();
      Valraria.External.StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);
    }
    
    
    /// <summary>
    /// Loads the server side variables, handles redirect.
    /// </summary>
    private void LoadSettings()
    {
      try 
      {
        this.LoginString = UserAccess.CheckLogin(this);
        CancelButton.Attributes.Add("onclick", " window.close(); ");

        // Without a maxAb session entry, m_maxAb stays null, so the later CreateUserAccess call
        // throws and ShowUserStatus shows the exception text instead.
        if (Session["maxAb"] != null)
        {
          this.m_maxAb = (AddressBookMaster) Session["maxAb"];

          if (Request.QueryString["key"] != null)
          {
            this.key = Request.QueryString["key"].ToString();
          }

          Images.SetPortalFolderName(Session["PortalRootName"].ToString());
        }

      }
      catch 
      {
        // Any failure above, such as a missing PortalRootName session entry, ends in the
        // emergencyExit() script instead of an error page.
        RegisterStartupScript("", SessionVars.ScriptEnclose("emergencyExit()"));
      }
    }

    private void ShowUserStatus()
    {
      Valraria.Data.User user = null;
        
      // Controls are filled only on the first request; on postback they keep the values the user
      // posted.
      if (!Page.IsPostBack)
      {
        try 
        {
          Valraria.Data.UserAccess userAccess = m_maxAb.CreateUserAccess(this.LoginString);
          user = userAccess.ReadList(string.Format("KEY({0})", this.key))[0];
          userName.Text = user.DisplayName;
        } 
        catch 
        {
          // The key comes from the query string, so it is HTML-encoded before display.
          userName.Text = "Exception:" + HttpUtility.HtmlEncode(this.key);
          return;
        }
        

        // The stored override is used directly as the list index: 0 selects the first item and
        // disables remarks, and 1 selects the second and enables them.
        status.SelectedIndex = user.Pegboard.StatusOverride.Value;
        remarks.Text = user.Pegboard.OutDescription.Value;
      }

      //* This is a dynamic effect so it should be on every page load
	  remarks.Enabled = status.SelectedIndex > 0;
      remarks.CssClass = remarks.Enabled ?
                                "toolbar_entry_white" :
                                "toolbar_entry_white_disabled";
      if (!remarks.Enabled)
      { remarks.Text = ""; } //* Blank out the text if disabled
    }


    #region Web Form Designer generated code
    
    protected override void OnInit(EventArgs e)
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
      this.OkButton.Click += new EventHandler(this.OkButton_Click);
    }
    #endregion
    private void OkButton_Click(object sender, EventArgs e)
    {
      try 
      {
        Valraria.Data.UserAccess userAccess = m_maxAb.CreateUserAccess(this.LoginString);
        // The user is read again because nothing from the load is kept across requests. The status
        // saved is the selected item's value, not its index.
        Valraria.Data.User user = userAccess.ReadList(string.Format("KEY({0})", this.key))[0];
        
        user.Pegboard.StatusOverride.Value = Int32.Parse(status.SelectedValue);
        user.Pegboard.OutDescription.Value = remarks.Text;
        
        userAccess.Update(user);
        this.Page.RegisterStartupScript("close", SessionVars.ScriptEnclose("submit()"));
      }
      catch (Exception)
      {
        userName.Text = "Exception:" + HttpUtility.HtmlEncode(this.key);
      }
    }

    public WAboutDetails()
    {
      
    }
  }
}
