/*
 * Shows a mobile confirmation page for deleting one user-defined field and redirects once the user
 * answers. Page_Load checks access and the UdfDelete right, loads the field definitions under the
 * "parentkey" value and looks for the one whose key matches "key". On first render it fills the
 * prompt and a No/Yes list with No preselected. On postback it reads the chosen index, deletes the
 * field only when Yes is chosen and a match exists, then redirects.
 */
using System;
using System.Data;

using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.MobileControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;

namespace Valraria.Wireless.Content.UDFs
{
	public class DeleteUDF : System.Web.UI.MobileControls.MobilePage
	{
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;

        //string type parameters, i.e. anything that does not need to be encoded.
        protected string interfaceStringOk = "";

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax) this.Context.ApplicationInstance; }
        }

        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel deletePanel;
        protected System.Web.UI.MobileControls.Form Form1;
        private Encodable CurrentKey;
        private Encodable ParentKey;
        private Valraria.Administrator.StrResourceMgr m_StrMgr;

        /// <summary>
        /// Takes the string manager from session and binds the OK text; Page_Load calls it before
        /// any other m_StrMgr lookup, since those would fail while the field is still unset.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrMgr = (Valraria.Administrator.StrResourceMgr)this.Session["StringResourceManager"];            
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");            
            DataBind();
        }

		private void Page_Load(object sender, System.EventArgs e)
		{            
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();            
            BackLinkManagement.SetSubst(this);
            // Fallback name for the prompt, kept when no definition matches the key.
            string CurrentName = m_StrMgr.GetString(-1, "GEN_UDF_UNDEFINED");
            // The rights check comes before any data access, so a user without UdfDelete gets
            // NoRightsException and nothing is read.
            if (SessionManagement.CurrentUser(this).Rights.UdfDelete.Value == false)
            {
                throw(new Valraria.Wireless.NoRightsException(m_StrMgr.GetString(-1, "GEN_UDF_DEL")));
            }
            Valraria.Data.UdfAccess udfAccess = SessionManagement.ABMaster(this).CreateUdfAccess(SessionManagement.LoginString(this));
            
            CurrentKey = new Encodable(this, "key");
            ParentKey = new Encodable(this, "parentkey");
            
            // The loop keeps the first definition whose Key equals CurrentKey.Value; if none
            // matches, aUdf stays null and a Yes answer skips the delete but still redirects.
            Valraria.Data.UdfDefinitionList aList = udfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);
            Valraria.Data.UdfDefinition aUdf = null;
            foreach (Valraria.Data.UdfDefinition tempUdfDefinition in aList)
            {
                if (tempUdfDefinition.Key == CurrentKey.Value)
                {
                    aUdf = tempUdfDefinition;
                    CurrentName = aUdf.FieldName;
                    break;
                }
            }
            
            if (!IsPostBack)
            {                
                ((System.Web.UI.MobileControls.Label)deletePanel.Content.FindControl("lblPrompt")).Text = m_StrMgr.GetString(-1, "GEN_UDF_DEL_CONFIRM") + CurrentName + "'?";
                ((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_NO"));
                ((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_YES"));
                ((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex = 0;
            }
            else
            {
                // On postback the list has not been refilled, so its posted items and selected
                // index are used as submitted.
                int response = ((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex;

                // Index 1 means Yes because the first render adds No before Yes; reordering those
                // Add calls would invert this test.
                if (1 == response)
                {                    
                    if (null != aUdf)
                    {
                        try
                        { 
                            udfAccess.Delete(aUdf.Field, ParentKey.Value);
                        } 
                        catch (Exception ex) 
                        {
                            // An exception from Delete is written into the response text and
                            // execution continues to the redirect below.
                            Response.Write(ex.ToString());
                        }
                    }
                    
                    // Yes always leads to the field list of the parent, whether or not a field was
                    // deleted.
                    RedirectToMobilePage(UrlManagement.UDFsListUrl(ParentKey.Value));
                }
                else
                {                    
                    // Any other index, including No at 0, returns to the details page of the same
                    // field.
                    RedirectToMobilePage(UrlManagement.UDFDetailsUrl(CurrentKey, ParentKey));                    
                }
            }
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches Page_Load to Load before base.OnInit runs.
		/// </summary>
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
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
