/*
 * Confirms and deletes one opportunity on a mobile page. Page_Load checks access, loads localized
 * text from the session's string resource manager and, when a "key" query parameter is present,
 * looks the opportunity up to name it in the prompt. On first load it fills the prompt and a
 * No/Yes list. On postback, choosing Yes deletes the record and redirects to the opportunity list;
 * any other choice returns to the details page.
 */
namespace Valraria.Wireless.Content.Opportunities
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.MobileControls;
	using System.Web.SessionState;
	using Valraria.Data;
	using Valraria.Administrator;

	public class Delete : MobilePage, IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel deletePanel;
		protected System.Web.UI.MobileControls.Form Form1;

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

		protected string interfaceStringDelOk = "";
		private Encodable CurrentKey;
		private StrResourceMgr m_StrMgr;

	
		private void SetInterfaceStrings()
		{
			// Reads the resource manager from session state; if that entry is absent, m_StrMgr is
			// null and the next GetString call throws.
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
			interfaceStringDelOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
			// Evaluates the page's data-binding expressions, so any that read interfaceStringDelOk
			// get the text just set.
			DataBind();
		}
		protected void Page_Load(object sender, System.EventArgs e)
		{
		    // Check for valid session
			SessionManagement.CheckAccess(this);
			// Must run before any later code that calls m_StrMgr.
			SetInterfaceStrings();
		
            BackLinkManagement.SetSubst(this);

			// Stays "Undefined" in the prompt when the request carries no key.
			string name = "Undefined";
			OpportunityAccess aX = SessionManagement.ABMaster(this).CreateOpportunityAccess(SessionManagement.LoginString(this));
			if (Request.QueryString["key"] != null)
			{
				CurrentKey = new Encodable(this,"key");
				if (CurrentKey != null)
				{
					// Check user delete rights
					if (!SessionManagement.CurrentUser(this).Rights.OpportunityDelete.Value)
						throw new NoRightsException(m_StrMgr.GetString(-1,"MSG_OPP_DELETE"));
				}
				// Strips double quotes so the value cannot end the quoted literal in the
				// KEY("...") filter early; for example, ab"c becomes abc.
				string keyValue = CurrentKey.Value == null ? null : CurrentKey.Value.Replace("\"", string.Empty);
				OpportunityList oppList = aX.ReadList("KEY(\"" + keyValue + "\")", 0);
				// Leaves early when nothing matches, so oppList[0] is never read from an empty
				// list.
				if (oppList.Count == 0)
				{
					RedirectToMobilePage(UrlManagement.OpportunityListAllUrl(CurrentKey));
					return;
				}
				name = oppList[0].ParentName.Value;
			}

			// The prompt and the list items are built only on first load; on postback the posted
			// selection is read instead.
			if (!IsPostBack)
			{				
				((Label)deletePanel.Content.FindControl("lblPrompt")).Text = m_StrMgr.GetString(-1,"MSG_OPP_DEL_CONFIRM") +
					name + "?";
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1,"GEN_TXT_NO"));
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1,"GEN_TXT_YES"));
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex = 0;
			}
			else
			{
				// Index 0 is No and index 1 is Yes, following the order the items were added
				// above.
				int selectedVal = ((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex;
				if (selectedVal ==1)
				{
					try
					{
						// If the delete throws, the page redirects back to the details page.
						aX.Delete(CurrentKey.Value);
					}
					catch
					{
						// Go back to details, as this opportunity may still exist
						RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
					}
					// Go to the opportunity list
                    RedirectToMobilePage(UrlManagement.OpportunityListAllUrl(CurrentKey));
				}
				else // Go back to details, if Cancel is pressed
				{ 
					RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
				}
			}
			
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP+ Windows Form Designer.
			//
			InitializeComponent();
			// Wires up the designer components before the base class runs its own initialization.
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
	}
}
