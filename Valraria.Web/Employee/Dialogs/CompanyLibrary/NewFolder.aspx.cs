/*
 * Runs a dialog that either adds a company library folder under a parent folder or renames an
 * existing one. The query string picks the mode: an empty "Key" means add under "parentKey", and a
 * non-empty one means edit that folder. On first load, Page_Load shows the parent's name and, when
 * editing, fills in the current name. A data error disables Save. The save handler rejects a name
 * already used by a sibling, ignoring case. It then inserts or updates the folder and closes the
 * window with a return value for the opener.
 */
using System;
using System.Data;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Administrator;
using System.Web;

public class Dialogs_CompanyLibrary_AddCompanyLibFolder : MaxData, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlTitle Title1;
    protected System.Web.UI.WebControls.Label HeaderTitleLabel;
    protected ImageLinkButton imgLinkSave;
    protected ImageLinkButton imgLinkCancel;
    protected System.Web.UI.WebControls.Label lblPropTitle;
    protected System.Web.UI.WebControls.Label lblFolderTitle;
    protected System.Web.UI.WebControls.Label lblFolderName;
    protected System.Web.UI.WebControls.Label lblName;
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.RequiredFieldValidator vrfName;
    protected System.Web.UI.WebControls.ValidationSummary vsmMessage;
    protected System.Web.UI.WebControls.CustomValidator vcmError;
    protected System.Web.UI.WebControls.Panel panContent;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Read from session on every Page_Load before any use, so SetInterfaceStrings and the save
    /// handler always see this request's instance.
    /// </summary>
    private StrResourceMgr m_StrResMgr;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)base.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)base.Context.ApplicationInstance;
        }
    }   
    
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Runs during initialisation, so OpenDB happens on every request before both Page_Load and
        // the save click handler.
        OpenDB();
    }

    private void SetInterfaceStrings()
    {
        // An empty or missing "Key" means add mode, so both titles get the add text; otherwise the
        // header and window title differ.
        if (String.IsNullOrEmpty(this.Request.QueryString["Key"]))
            this.Title = HeaderTitleLabel.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_AddFolder");
        else
        {
            HeaderTitleLabel.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_FolderProperties");

            this.Title = m_StrResMgr.GetString(-1, "GEN_CLIB_Properties");   // Set window title
        }

        imgLinkSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
        imgLinkCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

        lblPropTitle.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_FieldProps");
        lblFolderTitle.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_ParentFolder") + ":";
        lblName.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_Name") + ":";
        vrfName.ErrorMessage = m_StrResMgr.GetString(-1, "MSG_GEN_NAME_FLD_REQ");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // The session must hold this entry: if it is absent the cast yields null, and the first
        // GetString call throws.
        this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        SetInterfaceStrings();

        // Fields are filled only on first load; on postback txtName keeps what the user typed.
        if (!IsPostBack)
        {
            string parentKey = Server.UrlDecode(Request.QueryString["parentKey"]);
            string mykey = Server.UrlDecode(Request.QueryString["Key"]);

            // Disable control if current user has no modify right to this item
            if (String.IsNullOrEmpty(this.Request.QueryString["Key"]))
                imgLinkSave.Enabled = ((User)Session["loggedInUser"]).Rights.CompanyLibraryInsert.Value;
            else imgLinkSave.Enabled = panContent.Enabled = ((User)Session["loggedInUser"]).Rights.CompanyLibraryModify.Value;

            //find parent company library folder's name
            try
            {
                // If the parent lookup finds nothing, the else branch throws. The catch then
                // disables Save and shows the message.
                CompanyLibAccess clDL = Master.CreateCompanyLibAccess(LoginString);
                CompanyLibInfoList clList = clDL.ReadList(Search.KEY(parentKey));
                if (clList != null && clList.Count > 0)
                {
                    lblFolderName.Text = clList[0].Name.Value;

                    // truncate if text want to show is too long
                    if (lblFolderName.Text.Length > 60)
                    {
                        // Example: a 75-character parent name shows as its first 60 characters
                        // plus "...", 63 in all.
                        lblFolderName.Text = lblFolderName.Text.Substring(0, 60) + "...";
                    }

                    if (!String.IsNullOrEmpty(mykey))
                    {
                        // In edit mode, a missing target folder is reported the same way as a
                        // missing parent.
                        if ((clList = clDL.ReadList(Search.KEY(mykey))) != null && clList.Count > 0)
                            txtName.Text = clList[0].Name.Value;
                        else throw new Exception(m_StrResMgr.GetString(-1, "MSG_CMPLIB_FOLDER_NOTFOUND"));
                    }
                }
                else
                {
                    lblFolderName.Text = "";
                    throw new Exception(m_StrResMgr.GetString(-1, "MSG_CMPLIB_PARENT_FOLDER_NOTFOUND"));
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading leaves the dialog readable but unsavable, overriding
                // the rights-based setting above.
                imgLinkSave.Enabled = false;

                // Marking the custom validator invalid makes its message appear in the validation
                // summary.
                vcmError.IsValid = false;
                vcmError.ErrorMessage = ex.Message;
            }
        }
    }

    protected void imgLinkSave_OnClick(object sender, EventArgs e)
    {
        try
        {
            string key = Server.UrlDecode(Request.QueryString["Key"]);
            CompanyLibAccess cla = this.Master.CreateCompanyLibAccess(LoginString);

            // Create a new folder
            if (String.IsNullOrEmpty(key))
            {
                // In add mode the new folder goes under the parent from the query string; no
                // parent check is repeated here.
                string parentKey = Server.UrlDecode(Request.QueryString["parentKey"]);
                CompanyLibFolderInfo newFolder = new CompanyLibFolderInfo();
                newFolder.ParentFolder = parentKey;
                newFolder.Name.Value = txtName.Text.Trim();
                CompanyLibInfoList clInfoList;

                // Example: with a sibling "Reports", entering "reports" throws, because the
                // comparison ignores case.
                clInfoList = cla.ReadList(parentKey, null);
                foreach (CompanyLibInfo folder in clInfoList)
                    if (string.Compare(folder.Name.Value, newFolder.Name.Value, true) == 0)
                        throw new Exception(m_StrResMgr.GetString(-1, "MSG_CLIB_DUPFOLDER_EXIST"));

                cla.Insert(newFolder);
                
                // The opener receives "refresh|" followed by the new folder's key, which Insert is
                // expected to have set.
                Page.ClientScript.RegisterStartupScript(this.GetType(), "CloseDialog", SessionVars.ScriptEnclose(String.Format("window.returnValue='refresh|{0}'; window.close();", newFolder.Key)));
            }
            else
            {
                //Update properties of folder
                CompanyLibInfoList clList;
                if ((clList = cla.ReadList(Search.KEY(key))) != null && clList.Count > 0)
                {
                    CompanyLibFolderInfo folder = (CompanyLibFolderInfo)clList[0];
                    string folderName = txtName.Text.Trim();

                    // This comparison is case-sensitive, so a case-only change such as "reports"
                    // to "Reports" still goes through the sibling check. That check skips the
                    // folder itself by key, so the change is allowed. An identical name skips both
                    // the check and Update, but the dialog still closes.
                    if (string.Compare(folder.Name.Value, folderName, false) != 0)
                    {
                        string parentKey = Server.UrlDecode(Request.QueryString["parentKey"]);

                        clList = cla.ReadList(parentKey, null);
                        foreach (CompanyLibInfo item in clList)
                            if (string.Compare(item.Name.Value, folderName, true) == 0 && item.Key != folder.Key)
                                throw new Exception(m_StrResMgr.GetString(-1, "MSG_CLIB_DUPFOLDER_EXIST"));

                        folder.Name.Value = folderName;
                        cla.Update(folder);
                    }

                    // The trimmed name is escaped so quotes or backslashes cannot break the script
                    // string handed back to the opener.
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "CloseDialog", SessionVars.ScriptEnclose("window.returnValue=\"" + HttpUtility.JavaScriptStringEncode(txtName.Text.Trim()) + "\"; window.close();"));
                }
                else throw new Exception("The folder does not exist.");
            }
        }
        catch (Exception ex)
        {
            // On any save error the window stays open and the message shows in the summary.
            vcmError.IsValid = false;
            vcmError.ErrorMessage = ex.Message;
        }
    }
}
