/*
 * Serves a setup page from which a user picks Word or Outlook desktop integration and downloads
 * that product's installer from the server's Download folder. Page_Load fills the list view's
 * strings only on the first request, then on every request hides installer entries that web.config
 * settings or the browser rule out. The link buttons switch the MultiView to a product view and
 * fill its strings. The download buttons send the installer; on any failure they return to that
 * view and show the message through the CustomValidator and ValidationSummary. All text comes from
 * the StrResourceMgr read from session in OnInit.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Valraria.Administrator;

namespace Valraria.Employee.Content
{
    /// <summary>
    /// Implements IRequiresSessionState so that Session is available in OnInit, where the string
    /// resource manager is read.
    /// </summary>
    public class PersonalSetup : System.Web.UI.Page , System.Web.SessionState.IRequiresSessionState
    {
        protected Label lblPageHeader;
        protected Label lblPageSubHeader;
        protected LinkButton lnbMSWord;
        protected HtmlGenericControl WordInstall;
        protected LinkButton lnbOutlook;
        protected HtmlGenericControl OutlookInstall;
        protected Label InstructNothingOn;
        protected View vueList;
        protected Label lblDescTitle;
        protected Label lblDescContent;
        protected Label lblReqTitle;
        protected Label lblReqContent;
        protected Label lblInstTitle;
        protected Literal litInstContent;
        protected Button btnDownload;
        protected Label lblDownErr;
        protected View vueMSWord;
        protected Label lblOutlookDescTitle;
        protected Literal litOutlookDescContent;
        protected Label lblReqOutlookTitle;
        protected Label lblReqOutlookContent;
        protected Label lblOutlookInstTitle;
        protected Literal litOutlookInstContent;
        protected Button btnOutlookDownload;
        protected Label lblOutlookDownErr;
        protected View vueOutlook;
        /// <summary>
        /// Holds vueList, vueMSWord and vueOutlook; the link-button handlers choose the active
        /// view.
        /// </summary>
        protected MultiView mtvContent;
        protected CustomValidator vcmError;
        protected ValidationSummary vsmMessage;
        protected HtmlForm PSForm;

        /// <summary>
        /// Every string-loading method uses this field, so the session must already hold the
        /// manager; if it is null, those methods throw.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // On postback the labels keep their text through view state, and the product handlers
            // overwrite the header labels.
            if (!IsPostBack)
            {
                GeneralPage_LoadString();
            }

            // Runs on every request, so the installer entries follow the current configuration and
            // browser.
            HideDisabledPanels();
            
            // Cleared on each request so that an earlier download error does not carry over.
            lblDownErr.Text = "";

            // hide the wait message on the outer html form (PSForm)
            string strHideWait = @"<script languag=""javascript""> document.forms[0].onsubmit = null; </script>";
            // Because the script is registered under a fixed key, it is emitted only once per
            // page.
            this.Page.RegisterClientScriptBlock("HidePleaseWaitMessage", strHideWait);  
        }

        protected override void OnInit(EventArgs e)
        {
            // Read before base.OnInit, so the manager is set before Page_Load or any control event
            // uses it.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            base.OnInit(e);
        }

        protected void lnbMSWord_Click(object sender, EventArgs e)
        {
            // Also called after a failed download, to restore the Word panel and its strings.
            mtvContent.SetActiveView(vueMSWord);
            MSWordPage_LoadString();
        }

        protected void lnbOutlook_Click(object sender, EventArgs e)
        {
            mtvContent.SetActiveView(vueOutlook);
            OutlookPage_LoadString();
        }

        void HideDisabledPanels()
        {
            // web.config EnableWordIntegration value
            bool enableWord = false;
            // A missing key leaves Word off. A value other than true or false (case-insensitive,
            // spaces trimmed) makes Convert.ToBoolean throw a FormatException.
            object settingWord = ConfigurationManager.AppSettings["EnableWordIntegration"];
            if (settingWord != null)
            {
                enableWord = Convert.ToBoolean(settingWord as string);
            }

            // browser is capable of integration
            bool browserCanWord = (0 == this.Page.Request.Browser.Browser.ToString().ToUpperInvariant().CompareTo("IE"));

            // The upper-cased browser name must equal IE exactly, and otherwise Word stays off
            // whatever the setting says.
            if (!browserCanWord)
            {
                enableWord = false;
            }

            // web.config EnableOutlookIntegration value
            bool enableOutlook = false;
            // Only the configuration setting decides Outlook; the browser test applies to Word
            // alone.
            object settingOutlook = ConfigurationManager.AppSettings["EnableOutlookIntegration"];
            if (settingOutlook != null)
            {
                enableOutlook = Convert.ToBoolean(settingOutlook as string);
            }
       
            // make the Word and Outlook Installer Divs disappear, if necessary
            if (!enableWord)
            {
                WordInstall.Visible = false;
            }

            if (!enableOutlook)
            {
                OutlookInstall.Visible = false;
            }

            // The none-available text is set only when both products are off; otherwise the label
            // keeps its existing text.
            if (!enableWord && !enableOutlook)
            {
                InstructNothingOn.Text = m_StrResMgr.GetString(-1,
                    "GEN_DESKTOP_INTEGRATION_NONE_AVAILABLE");
            }

        }

        // Word View Methods ********************************
        private void GeneralPage_LoadString()
        {
            
            lblPageHeader.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_TITLE");
            lblPageSubHeader.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_SUB_DESKTOP");
            lnbMSWord.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_ITEM_MSWORD");
            lnbOutlook.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_ITEM_OUTLOOK");
        }

        private void MSWordPage_LoadString()
        {
            // Builds a breadcrumb from the title and sub-heading strings, so a title T and a
            // sub-heading S give "T > S".
            lblPageHeader.Text = String.Format("{0} > {1}",
                m_StrResMgr.GetString(-1, "GEN_PSETUP_TITLE"),
                m_StrResMgr.GetString(-1, "GEN_PSETUP_SUB_DESKTOP"));
            lblPageSubHeader.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_ITEM_MSWORD");
            lblDescTitle.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_DESC");
            lblReqTitle.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_REQ");
            lblInstTitle.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_INST");

            lblDescContent.Text = m_StrResMgr.GetString(-1, "FLD_PSETUP_MSWORD_DESC");
            lblReqContent.Text = m_StrResMgr.GetString(-1, "FLD_PSETUP_MSWORD_REQ");
            // The text is HTML-decoded before it goes into a Literal, so markup stored encoded in
            // the resource renders as markup instead of escaped text.
            litInstContent.Text = Server.HtmlDecode(m_StrResMgr.GetString(-1, "FLD_PSETUP_MSWORD_INST"));
            btnDownload.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_DOWNLOAD"); 
        }

        protected void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                String strExeFile = "~/Download/MSWordInt.exe";      //virtual path
                // MapPath turns the virtual path into a physical one. A missing file is raised as
                // an exception, so it takes the same error path as a failed download.
                if (System.IO.File.Exists(Server.MapPath(strExeFile)))
                {
                    DownloadHelper.Download(strExeFile, true, this);				//throw exception if anything wrong
                }
                else
                {
                    throw new Exception("The specified file (MSWordInt.exe) does not exist on the server.");
                }
            }
            catch (Exception ex)
            {
                //set back to view
                lnbMSWord_Click(lnbMSWord, e);

                // Marking the validator invalid makes the ValidationSummary show the exception
                // text on the Word panel restored just above.
                vcmError.IsValid = false;
                vcmError.ErrorMessage = ex.Message;
            }   
        }

        // Outlook View Methods ********************************
        private void OutlookPage_LoadString()
        {
            lblPageHeader.Text = String.Format("{0} > {1}",
                m_StrResMgr.GetString(-1, "GEN_PSETUP_TITLE"),
                m_StrResMgr.GetString(-1, "GEN_PSETUP_SUB_DESKTOP"));
            lblPageSubHeader.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_ITEM_OUTLOOK");
            lblOutlookDescTitle.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_DESC");
            lblReqOutlookTitle.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_REQ");
            lblOutlookInstTitle.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_INST");

            // Unlike the Word view, the description here is decoded into a Literal.
            litOutlookDescContent.Text = Server.HtmlDecode(m_StrResMgr.GetString(-1, "FLD_PSETUP_OUTLOOK_DESC"));
            lblReqOutlookContent.Text = m_StrResMgr.GetString(-1, "FLD_PSETUP_OUTLOOK_REQ");            
            litOutlookInstContent.Text = Server.HtmlDecode(m_StrResMgr.GetString(-1, "FLD_PSETUP_OUTLOOK_INST"));
            btnOutlookDownload.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_DOWNLOAD");
        }

        protected void btnOutlookDownload_Click(object sender, EventArgs e)
        {
            try
            {
                String strExeFile = "~/Download/OutlookInt.exe";      //virtual path
                if (System.IO.File.Exists(Server.MapPath(strExeFile)))
                {
                    DownloadHelper.Download(strExeFile, true, this);				//throw exception if anything wrong
                }
                else
                {
                    throw new Exception("The specified file (OutlookInt.exe) does not exist on the server.");
                }
            }
            catch (Exception ex)
            {
                //set back to view
                lnbOutlook_Click(lnbOutlook, e);

                // Uses the same recovery as the Word handler: the Outlook panel is restored first,
                // then the message is shown through the validator.
                vcmError.IsValid = false;
                vcmError.ErrorMessage = ex.Message;
            }            
        }

    }
}
