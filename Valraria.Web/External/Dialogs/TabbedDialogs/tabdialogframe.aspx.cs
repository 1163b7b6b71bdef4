/*
 * Serves a tabbed dialog frame page. It maps the TabDialog query value to a localized title and a
 * short page id, then either loads the matching .aspx page into an iframe or, when customhooks.xml
 * enables a hook for that page, emits a client script that calls the hook instead.
 * NoHooksRegistered chooses between the two paths and RegisterHook builds the hook script. Both
 * read the same XML and pass the chosen hook row through ValidateHookInfo, which supplies the hook
 * URL and size. The string resource manager is taken from session during OnInit, so it is set
 * before Page_Load runs.
 */
using System.Data;
using Valraria.Administrator;
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Valraria.External.Dialogs.TabbedDialogs
{
	/// <summary>
	/// Implements IRequiresSessionState so that session is available when InitializeComponent reads
	/// the string resource manager from it.
	/// </summary>
	public class TabDialogFrame : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState 
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        /// <summary>
        /// Set from session during OnInit and used for every localized string in Page_Load.
        /// </summary>
        private StrResourceMgr m_StrMgr;
		protected string interfaceStringLoading = "";
        /// <summary>
        /// Hides the base Profile with a typed view of the context profile; the cast throws if the
        /// context holds another profile type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			interfaceStringLoading = m_StrMgr.GetString(-1,"GEN_LOADING_WAIT");

			// Without a TabDialog value, the page only writes a plain-text prompt.
			if(Request["TabDialog"] != null)
			{
				string title = Request["TabDialog"];
				string dialogId = "";

				// Each known dialog gets a localized title and a short id that is compared with
				// Page ids in customhooks.xml. An unknown value keeps the raw parameter as the
				// title and an empty id.
				switch(title)
				{
					case "AddressBook":
						title = m_StrMgr.GetString(-1,"GEN_ABOOK_TAGDIALOG_TITLE");
						dialogId = "ab";
						break;
					case "Campaign":
						title = m_StrMgr.GetString(-1,"GEN_CAMPAIGN_TABDIALOG_TITLE");
						dialogId = "cam";
						break;
					case "Opportunity":
						title = m_StrMgr.GetString(-1,"GEN_OPP_TABDIALOG_TITLE");
						dialogId = "opp";
						break;
					case "CustomerCase":
                        title = m_StrMgr.GetString(-1, "GEN_CC_DIALOG_TITLE");
						dialogId = "cs";
						break;
					default:
						break;
				}

                // On the hook path, PageTitle and the iframe are left untouched and only the hook
                // script is emitted.
                if (NoHooksRegistered(dialogId))
                {
                    PageTitle.InnerText = Server.HtmlDecode(title);

                    // For example, TabDialog=Campaign with query TabDialog=Campaign&x=1 gives
                    // Campaign.aspx?TabDialog=Campaign&x=1, so the inner page receives every
                    // original parameter.
                    string frameUrl = Uri.EscapeDataString(Request["TabDialog"]) + ".aspx?" + Request.QueryString.ToString();
                    // The script waits 100 ms, then points the ifrm element at the URL and calls
                    // loadingEnded; both must exist in the client page.
                    this.Page.Controls.Add(new LiteralControl("<script>function foo(){document.getElementById('ifrm').src='" + HttpUtility.JavaScriptStringEncode(frameUrl) + "'; loadingEnded();} setTimeout ( \"foo()\", 100);</script>"));
                }
                else
                {
                    RegisterHook(dialogId);
                }
			}
			else
			{
				Response.Write( "Please provide with 'TabDialog' parameter.");
			}
		}
        
        #region Private Methods
		/// <summary>
		/// Builds the client call for the enabled hook of pageId from the XML Page row with that
		/// id, passing request values plus the hook URL and size.
		/// </summary>
		private void RegisterHook( string pageId)
        {
            string hookXmlPath = Request.PhysicalApplicationPath + "/config/customhooks.xml";

            DataSet ds = new DataSet("CustomHooks");
            ds.ReadXml(hookXmlPath);

            string js = ""; // the url for the hook js file
            string width = ""; // width of the hook dialogue
            string height = ""; // height of the hook dialogue
            foreach (DataRow drPage in ds.Tables["Page"].Rows)
            {
                if (drPage["id"] as string == pageId)
                {
                    // A missing or empty key means a new entry, so the add-entry hook is used;
                    // otherwise the open-entry hook receives the key.
                    if (Request["key"] == null || Request["key"] == "")
                    {
                        String entryType = Request["entryType"];
                        String masterKey = Request["masterKey"];
                        String isLead = Request["isLead"];
                        // Only the first child row of the relation is considered.
                        if (ValidateHookInfo(drPage.GetChildRows(ds.Relations["Page_OnAddEntryHook"])[0], ref js, ref width, ref height))
                        {
                            // Because the block key is fixed, a second matching Page row registers
                            // nothing more.
                            RegisterClientScriptBlock("addEntryHookScript", "<script defer>RegisterAddEntryHookInForm ( \"" + HttpUtility.JavaScriptStringEncode(entryType) + "\", \"" + Server.UrlEncode(masterKey) + "\", \"" + HttpUtility.JavaScriptStringEncode(isLead) + "\", \"" + js + "\", \"" + width + "\", \"" + height + "\"  ); </script>");
                        }
                    }
                    else
                    {
                        String key = Server.UrlEncode(Request["key"]);
                        if (ValidateHookInfo(drPage.GetChildRows(ds.Relations["Page_OnOpenEntryHook"])[0], ref js, ref width, ref height))
                        {
                            RegisterClientScriptBlock("openEntryHookScript", "<script defer>RegisterOpenEntryHookInForm ( \"" + key + "\", \"" + js + "\", \"" + width + "\", \"" + height + "\" ); </script>");
                        }
                    }
                }
            }
        }

        private bool NoHooksRegistered( string pageId)
        {
            // Campaign dialogs never use hooks, so the XML is not read for them.
            if( pageId == "cam")
            {
                return true;
            }

            try
            {
                string hookXmlPath = Request.PhysicalApplicationPath + "/config/customhooks.xml";

                DataSet ds = new DataSet( "CustomHooks");
                ds.ReadXml( hookXmlPath );

                foreach (DataRow drPage in ds.Tables["Page"].Rows)
                {
                    if (drPage["id"] as string == pageId)
                    {
                        if (Request["key"] == null || Request["key"] == "")
                        {
                            // Uses the same add/open choice as RegisterHook, so both methods judge
                            // the same hook row.
                            return !ValidateHook(drPage.GetChildRows(ds.Relations["Page_OnAddEntryHook"])[0]);
                        }
                        else
                        {
                            return !ValidateHook(drPage.GetChildRows(ds.Relations["Page_OnOpenEntryHook"])[0]);
                        }
                    }				
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading or walking the XML is written out as an HTML comment,
                // and the page falls back to the plain iframe.
                Response.Write("<!-- " + ex.ToString() + "-->");
            }

            // Also reached when no Page row has this id.
            return true;
        }

        /// <summary>
        /// Validates a row while discarding the URL and size outputs.
        /// </summary>
        private bool ValidateHook(DataRow oHookRow)
        {
            string js = "";
            string width = "";
            string height = "";
            return ValidateHookInfo(oHookRow, ref js, ref width, ref height);
        }

        /// <summary>
        /// Returns true only for an enabled row with a non-empty URL, filling the ref outputs along
        /// the way.
        /// </summary>
        private bool ValidateHookInfo(DataRow oHookRow, ref string sHookUrl, ref string sWidth, ref string sHeight)
        {
            if (oHookRow == null)
            {
                return false;
            }
            if (oHookRow["Enabled"] == null || oHookRow["Enabled"].ToString().ToLower() != "yes")
            {
                return false;
            }
            // DataRow returns DBNull rather than null for an empty column, so the as cast yields
            // null here and the empty check below rejects it.
            if (oHookRow["Url"] != null)
            {
                sHookUrl = oHookRow["Url"] as string;
            }
            else
            {
                return false;
            }
            if (oHookRow["Width"] != null)
            {
                sWidth = oHookRow["Width"] as string;
            }
            if (oHookRow["Height"] != null)
            {
                sHeight = oHookRow["Height"] as string;
            }
            if (sHookUrl == null || sHookUrl == "")
            {
                return false;
            }
            // An empty width becomes 750 and an empty height becomes 560; any other text passes
            // through unchanged.
            if (sWidth == null || sWidth == "")
            {
                sWidth = "750";
            }
            if (sHeight == null || sHeight == "")
            {
                sHeight = "560";
            }
            return true;
        }
		#endregion
        #region Web Form Designer generated code

		/// <summary>
		/// Session-based setup runs here, before Page_Load uses the resource manager.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
        }
		#endregion
	}
}
