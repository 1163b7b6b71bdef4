/*
 * Asks the user to confirm deleting one customer service case and deletes it on a Yes postback.
 * The first request reads the case named by the "key" query value, checks the delete right and
 * shows a No/Yes prompt with the case number. The postback then deletes the case and returns to
 * the case list, or goes back to the case details.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.MobileControls;
using System.Web.SessionState;
using System.Data;

namespace Valraria.Wireless.Content.CSCases
{
	public class Delete : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{

  	/// <summary>
  	/// Holds the localized OK text for the page markup, filled in SetInterfaceStrings.
  	/// </summary>
  	protected string interfaceStringDelOk = "";
  	private Encodable CurrentKey;
    private Valraria.Administrator.StrResourceMgr m_StrMgr;
    protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
    protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel deletePanel;
        protected System.Web.UI.MobileControls.Form Form1;

		protected System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile) Context.Profile;
        protected ASP.global_asax ApplicationInstance => (ASP.global_asax) Context.ApplicationInstance;


    private void SetInterfaceStrings()
    {
      // This sets m_StrMgr, so SetInterfaceStrings must run before anything else on the page uses
      // the string manager.
      m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
      interfaceStringDelOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
      DataBind();
    }

    protected void Page_Load(object sender, System.EventArgs e)
		{
			SessionManagement.CheckAccess(this);
			SetInterfaceStrings();			
			
			BackLinkManagement.SetSubst(this);
        // Stays "Undefined" in the prompt when the request has no "key" query value.
        string caseNumber = "Undefined";

      // Get the CaseNumber that is needed for the prompt

      Valraria.Data.CSCaseAccess cs = SessionManagement.ABMaster(this).CreateCSCaseAccess(SessionManagement.LoginString(this));
      
      if (Request.QueryString["key"] != null)
			{
        CurrentKey = new Encodable(this, "key");

        // The delete right is checked only when a key is given, before the case is read.
        if (CurrentKey != null && !SessionManagement.CurrentUser(this).Rights.CustomerServiceDelete.Value)
          throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_CSCASES_DELETE"));

        Valraria.Data.CSCaseList list = cs.ReadList("KEY(\"" + CurrentKey.Value + "\")", 0);
        if (list.Count == 0)
        {
          // A key that matches no case sends the user to the case list instead of showing a
          // prompt.
          RedirectToMobilePage(UrlManagement.CSCaseListAllUrl(CurrentKey));
          return;
        }
        caseNumber = list[0].CaseNumber.Value;
      }


			// No is added before Yes, so index 0 (No) is the default and index 1 means Yes.
			if (!IsPostBack)
      {
        ((Label)deletePanel.Content.FindControl("lblPrompt")).Text = string.Format(m_StrMgr.GetString(-1, "MSG_ABOOK_DEL_CONFIRM"), caseNumber);

        ((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_NO"));
        ((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_YES"));
        ((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex = 0;
      }

      // Otherwise delete the selected one. 
			else
			{
				if (((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex == 1)
			  {
          try 
          {
            cs.Delete(CurrentKey.Value);
          } 
          catch 
          {
            // A failed delete sends the user to the case details.
            RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
          }           

          RedirectToMobilePage(UrlManagement.CSCaseListAllUrl(CurrentKey));
				}
				else
					RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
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

		private void InitializeComponent()
		{
		}
		#endregion
	}
}
