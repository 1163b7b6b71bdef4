/*
 * Shows a mobile page with localized instructions for setting the device's web browser, and sends
 * the user to Default.aspx when OK is pressed. On load it fills five protected strings from the
 * Wireless resources and data-binds the page so the markup's binding expressions pick them up; if
 * that fails, the error is swallowed.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria;
using Valraria.Administrator;
using Valraria.Wireless;

namespace Valraria.Wireless
{
    public class SetBrowser : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
    {
        /// <summary>
        /// Casts Context.Profile, so it throws InvalidCastException if the profile is not a
        /// DefaultProfile.
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
    
        /// <summary>
        /// These start empty, so the bindings render blank text if loading stops before a string is
        /// assigned.
        /// </summary>
        protected string interfaceStringSetBrowser="";
		protected string interfaceStringInstruction1="";
		protected string interfaceStringInstruction2="";
		protected string interfaceStringInstruction3="";
		protected string interfaceStringOK="";

		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel SetBrowserPanel;
		protected System.Web.UI.MobileControls.Form SetBrowserForm;

		private Valraria.Administrator.StrResourceMgr m_StrMgr;

		private void SetInterfaceStrings()
		{
			interfaceStringSetBrowser = Resources.Wireless.MSG_SET_WEB_BROWSER;

			interfaceStringInstruction1 = Resources.Wireless.MSG_SET_WEB_BROWSER_INSTRUCTION1;

			interfaceStringInstruction2 = Resources.Wireless.MSG_SET_WEB_BROWSER_INSTRUCTION2;

			interfaceStringInstruction3 = Resources.Wireless.MSG_SET_WEB_BROWSER_INSTRUCTION3;

			interfaceStringOK = Resources.Wireless.GEN_TXT_OK;

			// Must follow the assignments, because binding expressions are evaluated at DataBind
			// time; binding earlier would render the empty initial values.
			this.DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Errors from resource lookup or binding are discarded, and the page still renders
			// with whatever strings were already set.
			try
			{
				SetInterfaceStrings();
			}
			catch(System.Exception)
			{
			}
		}

		protected void btnOk_Click(object sender, System.EventArgs e)
		{
			// The relative URL resolves against this page's folder.
			RedirectToMobilePage("Default.aspx");
		}

		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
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
