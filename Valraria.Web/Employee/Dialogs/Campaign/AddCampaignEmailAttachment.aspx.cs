/*
 * Dialog page that uploads one campaign email attachment and hands a "first|original name" string
 * back to the opening window through window.returnValue. Page_Load runs the session checks, and
 * only when they succeed does it create the campaign access object that btnOK_Click depends on.
 * The upload is saved under a GUID name in a temporary Campaign folder. Without a "key" query
 * value, the temporary file name is returned; otherwise the file is stored through the campaign
 * access, the temporary copy is deleted, and the new attachment's key is returned.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.IO;
using Valraria.Administrator;
using Valraria.Data;

public class Dialogs_Campaign_AddCampaignEmailAttachment : System.Web.UI.Page, IRequiresSessionState
{
    protected System.Web.UI.WebControls.Label lblTitle;
    protected System.Web.UI.WebControls.Label lblName;
    protected System.Web.UI.WebControls.FileUpload fupFile;
    protected System.Web.UI.WebControls.Label lblWarningMsg;
    protected System.Web.UI.WebControls.Button btnOK;
    protected System.Web.UI.WebControls.Button btnCancel;

    protected System.Web.UI.HtmlControls.HtmlForm form1;
    private StrResourceMgr m_StrResMgr;

    private Valraria.Data.AddressBookMaster m_AbMaster;
    private string m_LoginString;
    private Valraria.Data.User m_CurrentUser;

    /// <summary>
    /// Stays null when the session checks fail, and btnOK_Click then does nothing.
    /// </summary>
    private CampaignAccess m_CaAccess;

    /// <summary>
    /// Typed wrappers that cast the context's profile and application instance to the site's
    /// generated types.
    /// </summary>
    new protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)base.Context.Profile;
        }
    }

    new protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)base.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Returns false only when the login check or a session read throws. The session reads use
    /// "as", so a missing entry gives null rather than an exception. On failure, the opener
    /// receives 'sessionexpired' and the window closes.
    /// </summary>
    private bool IsSessionValid()
    {
        try
        {
            m_LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
            // Get Session Parameters
            m_AbMaster = Session["maxAb"] as Valraria.Data.AddressBookMaster;
            // Indentify current user
            m_CurrentUser = Session["loggedInUser"] as Valraria.Data.User;
        }
        catch
        {
            this.Page.RegisterStartupScript("SessionExpired", Valraria.Employee.SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
            return false;
        }
        return true;
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        this.m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

        if (this.IsSessionValid())
        {
            m_CaAccess = m_AbMaster.CreateCampaignAccess(m_LoginString);
        }
    }
    #region Event Handling

    ///////////////////////////////////////////////////////////////////////////
    //
    // Event handler for the OK Button click event
    protected void btnOK_Click(object sender, System.EventArgs e)
    {
        // The session-expired script is already registered when the session checks failed.
        if (m_CaAccess == null)
        {
            return;
        }
        // HasFile is false for a zero-length upload. When either check fails, no script is
        // registered and the dialog stays open.
        if (!String.IsNullOrEmpty(fupFile.FileName) && 
            fupFile.HasFile)
        {
            // The folder name is appended directly, so the temp folder value must end with a
            // separator, e.g. "C:\Temp\" gives "C:\Temp\Campaign".
            string strCamFolder = String.Format("{0}Campaign", Valraria.Employee.SessionVars.GetTempFolder(Session, this));
            if (!Directory.Exists(strCamFolder))
            {
                Directory.CreateDirectory(strCamFolder);
            }
            // The GUID name keeps uploads with the same name apart while keeping the extension,
            // e.g. "report.pdf" becomes "<guid>.pdf".
            string strPath = String.Format("{0}\\{1}{2}",strCamFolder,
                                                         Guid.NewGuid().ToString(), Path.GetExtension(fupFile.FileName));
            fupFile.SaveAs(strPath);

            
            // Both branches build "first|original name". The value is later passed through
            // JavaScriptStringEncode so that a quote in a file name, as in "O'Brien.doc", cannot
            // break the single-quoted script literal.
            string strNewAttachment = null;

            if (String.IsNullOrEmpty(Request.QueryString["key"]))
            {
                // Create a local file path list, which will be used when sending out email
                //
                string strTempFilePath = Path.GetFileName(strPath);

                strNewAttachment = String.Format("{0}|{1}", strTempFilePath, fupFile.FileName);
            
            }
            else
            {
                AutoCampaignEmailAttachment attach = m_CaAccess.AddEmailActivityAttachment(Request.QueryString["key"], fupFile.FileName,
                                                                                           Path.GetExtension(fupFile.FileName),
                                                                                           fupFile.FileName, strPath, false);
                
                // Delete the file from Temp folder once finished
                File.Delete(strPath);

                // For an attachment with key 42, this yields "42|report.pdf".
                strNewAttachment = String.Format("{0}|{1}", attach.Key, fupFile.FileName);
            }


            // Close this dialog and pass the return value back
            //
            ClientScript.RegisterStartupScript(this.GetType(), "CloseDialog",
                                               Valraria.Employee.SessionVars.ScriptEnclose(
                                                   String.Format("window.returnValue='{0}'; window.close();",
                                                                 HttpUtility.JavaScriptStringEncode(strNewAttachment))));
        }

    }

    #endregion
}
