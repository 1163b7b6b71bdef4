using System;
using Valraria.Administrator;

namespace Valraria.Wireless {
  public partial class SessionTimeout : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState {

    /// <summary>
    /// Message shown on the timeout page, filled in Page_Load before DataBind so binding
    /// expressions in the markup read the localized text.
    /// </summary>
    protected string interfaceStringSessionTimeout = "";

    protected void Page_Load(object sender, System.EventArgs e) {
      // Cast of the session entry; with no entry stored, m_StrMgr becomes null.
      m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
      interfaceStringSessionTimeout = Resources.Wireless.MSG_SESSION_TIMEOUT;

      // DataBind must run after the string is set, or the page renders the empty default.
      DataBind();

    }

    protected override void OnInit(EventArgs e) {
      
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
    private void InitializeComponent() {    
    }
		
  }
}
