/*
 * Code-behind for a dialog that creates or edits a company library item: a rich-text note or, when
 * the query string type is "doc", an uploaded document. Page_Load localizes the page from the
 * session's string resource manager and, on the first request, reads the existingNote or parentKey
 * query values, checks the user's insert or modify right, and fills the category list, owner list
 * and form. The existing item's key is kept in hidExistingNote so that imgLinkSave_OnClick can
 * tell a new item from an existing one on postback. The save handler rechecks rights, rejects
 * sibling name clashes, inserts or updates, and closes the window with a refresh value. Save
 * errors are shown through the vcmError validator.
 */
using System;
using System.Data;
using System.Drawing;
using Valraria.Web.UI;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Administrator;
using Microsoft.Win32;
using System.IO;

public partial class Dialogs_CompanyLibrary_AddCompanyLibItem : Valraria.Employee.MaxData
{
    /// <summary>
    /// Typed view of the request's profile, cast from Context.Profile and hiding the base member.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
    }

    /// <summary>
    /// Typed view of the application object, cast from Context.ApplicationInstance.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)base.Context.ApplicationInstance; }
    }

    /// <summary>
    /// Returns the folder "Temp\CompanyLibrary" under the application's physical root and creates
    /// it if it is missing. Directory.CreateDirectory also creates a missing Temp folder on the
    /// way. Uploaded documents are staged here before they are inserted.
    /// </summary>
    private string GetCompanyLibraryTempFolder()
    {
        string strTempFolder = string.Format(@"{0}\Temp", Request.MapPath(Request.ApplicationPath));

        string strReturnFolder = string.Format(@"{0}\CompanyLibrary", strTempFolder);

        if (!Directory.Exists(strReturnFolder))
        {
            Directory.CreateDirectory(strReturnFolder);
        }

        return strReturnFolder;
    }

    private StrResourceMgr m_StrResMgr;
    /// <summary>
    /// Chooses the title, the details caption and the visible panel from the query string. A
    /// non-empty existingNote means "modify note", type=doc means "add document" with the note
    /// editor hidden, and anything else means "add note" with the upload panel hidden. m_StrResMgr
    /// must be set before this runs, which Page_Load does.
    /// </summary>
    private void SetInterfaceStrings()
    {
        bool bNotItem = true;
        // A missing existingNote decodes to null, so .Length throws; the catch turns that into the
        // "no item" case.
        try
        {
            bNotItem =
            0 == Server.UrlDecode(Request.QueryString["existingNote"]).Length;
        }
        catch (Exception)
        {
            bNotItem = true;
        }
        if (!bNotItem)
        {
            Title = (HeaderTitleLabel.Text =
                m_StrResMgr.GetString(-1, "GEN_CLIB_ModifyNote"));
            lblDetailsTitle.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_NoteDetails");
            panUploadFile.Visible = false;
        }
        else if (Request.QueryString["type"] == "doc")
        {
            Title = (HeaderTitleLabel.Text =
                m_StrResMgr.GetString(-1, "GEN_CLIB_AddDocument"));
            lblDetailsTitle.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_DocDetails");
            panNoteText.Visible = false;
        }
        else
        {
            Title = (HeaderTitleLabel.Text =
                m_StrResMgr.GetString(-1, "GEN_CLIB_AddNote"));
            lblDetailsTitle.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_NoteDetails");
            panUploadFile.Visible = false;
        }

        // The labels below are the same in all three modes.
        lblFolderNameTitle.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_ParentFolder") + ":";
        lblName.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_Name") + ":";
        lblCategory.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_Category") + ":";
        lblRightTitle.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_AccessRights");
        lblOwnerTitle.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_Owner") + ":";

        imgLinkSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
        imgLinkCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

        lblUploadTitle.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_UploadFile");
        lblUpNameTitle.Text = m_StrResMgr.GetString(-1, "GEN_CLIB_Name") + ":";
        lblDocSizeInfo.Text = m_StrResMgr.GetString(-1, "MSG_CLIB_UploadSizeLimit");

        vrqName.ErrorMessage = m_StrResMgr.GetString(-1, "MSG_GEN_NAME_FLD_REQ");
    }

    /// <summary>
    /// The database is opened during initialization, ahead of Page_Load and the click handler in
    /// the page lifecycle.
    /// </summary>
    protected override void OnInit(System.EventArgs e)
    {
        base.OnInit(e);
        base.OpenDB();
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        SetInterfaceStrings();

        // Cancel note creation, ask to confirm only if there are unsaved edits.
        string strCancelScript =
            @"<script>
					            function ConfirmClose()
                                {
                                    var rtVal = false;

                                    if (bEdited)
                                    {
                                        var ret = makeMsgBox('<CONFIRMCANCELTITLE>', '<CONFIRMCANCEL>', 32, 3, 0, 0);

                                        if (ret == 7) // No
						                {
                                            window.returnValue = 0;
                                            window.close();
						                }
                                        else if (ret == 6) // Yes
                                        {
                                            rtVal = true;
                                        }
                                    }
                                    else
                                    {
                                        window.returnValue = 0;
                                        window.close();
                                    }

                                    return rtVal;
					            }
                                </script>";

        strCancelScript = strCancelScript.Replace("<CONFIRMCANCEL>", m_StrResMgr.GetString(-1, "MSG_CONFIRM_NOTE_CANCEL"));
        strCancelScript = strCancelScript.Replace("<CONFIRMCANCELTITLE>", m_StrResMgr.GetString(-1, "MSG_CONFIRM_NOTE_CANCEL_TITLE"));
        // The dialog's cancel link is expected to call ConfirmClose. With no edits it closes with
        // returnValue 0. With edits, answering No (7) closes with 0, Yes (6) returns true, and any
        // other answer returns false and leaves the dialog open. bEdited is a client-side flag
        // that this script does not define.
        RegisterStartupScript("cancelScript", strCancelScript);

        // The form is filled only on the first request, so postbacks keep what the user typed and
        // picked.
        if (!IsPostBack)
        {
            CompanyLibAccess cla = Master.CreateCompanyLibAccess(LoginString);
            CompanyLibDocInfo clNote = null;
            string sParentFolderKey = "";
            string strItemKey = "";
            bool bNotItem = true;

            #region Read from URL parameters

            // Any exception while reading, indexing or casting the existing item drops into
            // new-item mode with an empty key. That empty key is also what the save handler later
            // treats as "new".
            try
            {
                strItemKey = Server.UrlDecode(Request.QueryString["existingNote"]);
                hidExistingNote.Value = strItemKey;

                clNote =
                    (CompanyLibDocInfo)((cla.ReadList(Search.KEY(strItemKey)))[0]);
                if (clNote == null)
                {
                    throw (new ApplicationException());
                }

                bNotItem = false;
            }
            catch (Exception)
            {
                strItemKey = "";
                hidExistingNote.Value = strItemKey;
                clNote = null;
                bNotItem = true;
            }
            // A parent folder key is read only for new items. Existing items take their folder
            // from clNote.ParentFolder below.
            if (strItemKey.Length == 0)
            {
                try
                {
                    sParentFolderKey = Server.UrlDecode(Request.QueryString["parentKey"]);
                }
                catch (Exception)
                {
                    sParentFolderKey = "";
                }
            }

            #endregion

            #region Access rights check

            // Creating needs the insert right and editing needs the modify right. Without it, Save
            // and the content panel are disabled and the editor becomes read-only. The save
            // handler checks the same right again.
            bool bAccessAllowed = bNotItem ?
                ((Valraria.Data.User)Session["loggedInUser"]).Rights.CompanyLibraryInsert.Value :
                ((Valraria.Data.User)Session["loggedInUser"]).Rights.CompanyLibraryModify.Value;

            imgLinkSave.Enabled = panContent.Enabled = bAccessAllowed;
            UltimateEditor1.ReadOnly = !bAccessAllowed;

            #endregion

            OptionAccess oa = Master.CreateOptionAccess(LoginString);
            // An empty template item supplies the Category and Owner fields that name which option
            // lists to load.
            CompanyLibDocInfo cldTemplate = new CompanyLibDocInfo();
            OptionList olCategories = oa.ReadList(cldTemplate.Category);
            MaxData.BindOptionList(ddlCategory, olCategories);

            OptionList olOwners = oa.ReadList(cldTemplate.Owner);
            // Users without the public-entries right lose the first owner option, the public
            // entry. This applies to new items and to items that already have an owner. An
            // existing item whose owner is empty keeps that option so its current value can still
            // be selected.
            if(!CurrentUser.Rights.AllowPublicEntries.Value)
            {
                if (clNote == null || 0 < clNote.Owner.ToString().Length)
                {
                    olOwners.RemoveAt(0); // Remove the public entry.
                }
            }
            MaxData.BindOptionList(ddlOwner, olOwners);

            bool bFoundCategory, bFoundOwner;
            // New items start with the name "Unknown" and an empty body. If the parent folder
            // cannot be read, saving is blocked and a "parent folder not found" error is shown.
            if (bNotItem)
            {
                txtName.Text = "Unknown";
                UltimateEditor1.EditorHtml = "";

                try
                {
                    lblFolderName.Text =
                        cla.ReadList(Search.KEY(sParentFolderKey))[0].Name.ToString();
                    // Long folder names are cut for display: a 75-character name shows its first
                    // 60 characters followed by "...".
                    if (lblFolderName.Text.Length > 60)
                    {
                        lblFolderName.Text = lblFolderName.Text.Substring(0, 60) + @"...";
                    }
                }
                catch (Exception)
                {
                    lblFolderName.Text = "";
                    imgLinkSave.Enabled = false;
                    vcmError.IsValid = false;
                    vcmError.ErrorMessage = m_StrResMgr.GetString(-1, "MSG_CMPLIB_PARENT_FOLDER_NOTFOUND");
                }
            }
            else
            {
                txtName.Text = clNote.Name.ToString();
                UltimateEditor1.EditorHtml = cla.ReadDocumentNote(strItemKey);

                try
                {
                    lblFolderName.Text =
                        cla.ReadList(Search.KEY(clNote.ParentFolder))[0].Name.ToString();
                    if (lblFolderName.Text.Length > 60)
                    {
                        lblFolderName.Text = lblFolderName.Text.Substring(0, 60) + @"...";
                    }
                }
                catch (Exception)
                {
                    lblFolderName.Text = "";
                }

                // A category that is no longer in the option list is added, so that setting
                // SelectedValue does not fail and the stored value is kept on save.
                bFoundCategory = false;
                foreach (ListItem litm in ddlCategory.Items)
                {
                    if (0 == litm.Value.CompareTo(clNote.Category.ToString()))
                    {
                        bFoundCategory = true;
                    }
                }
                if (!bFoundCategory)
                {
                    ddlCategory.Items.Add(new ListItem(clNote.Category.ToString()));
                }
                ddlCategory.SelectedValue = clNote.Category.ToString();

                // An owner that is missing from the list is added as "Deleted" with the stored
                // value. Setting SelectedValue then works, and saving writes back the same owner
                // key.
                bFoundOwner = false;
                foreach (ListItem litm in ddlOwner.Items)
                {
                    if (0 == litm.Value.CompareTo(clNote.Owner.ToString()))
                    {
                        bFoundOwner = true;
                    }
                }
                if (!bFoundOwner)
                {
                    ddlOwner.Items.Add(new ListItem("Deleted", clNote.Owner.ToString()));
                }
                ddlOwner.SelectedValue = clNote.Owner.ToString();
            }
        }
    }

    /// <summary>
    /// Attaches client handlers to two editor toolbar buttons. CreateLink gets the editor's client
    /// id and the relative path "../Email". ViewHtml also gets the hidden field hidHtmlMode, which
    /// is where the client script can record the HTML view state.
    /// </summary>
    protected void UltimateEditor1_ToolbarItemRender(object sender, Karamasoft.WebControls.UltimateEditor.ToolbarItemRenderEventArgs e)
    {

        if (e.ToolbarItem.ID == "CreateLink")
        {
            e.ToolbarItem.OnAfterClick = "CreateLinkAfterClick('" + this.UltimateEditor1.ClientID + "','../Email');";
        }
        if (e.ToolbarItem.ID == "ViewHtml")
        {
            e.ToolbarItem.OnAfterClick = "ViewHtmlAfterClick('" + this.UltimateEditor1.ClientID + "','" + hidHtmlMode.ClientID + "');";
        }

    }
    protected void imgLinkSave_OnClick(object sender, System.EventArgs e)
    {
        try
        {
            CompanyLibAccess cla = Master.CreateCompanyLibAccess(LoginString);
            CompanyLibDocInfo cldStore = null;
            bool bIsNew = true;

            // The hidden field decides the mode. An empty field, or an item that can no longer be
            // read, makes this a new insert.
            if (0 < hidExistingNote.Value.Length)
            {
                try
                {
                    cldStore =
                        (CompanyLibDocInfo)(cla.ReadList(Search.KEY(hidExistingNote.Value))[0]);
                    bIsNew = false;
                }
                catch (Exception)
                {
                    cldStore = null;
                    bIsNew = true;
                }
            }
            bool bAccessAllowed = bIsNew ?
                ((Valraria.Data.User)Session["loggedInUser"]).Rights.CompanyLibraryInsert.Value :
                ((Valraria.Data.User)Session["loggedInUser"]).Rights.CompanyLibraryModify.Value;
            // Without the right, the handler returns quietly: no save, no error, and the dialog
            // stays open.
            if (!bAccessAllowed)
            {
                return;
            }

            if (bIsNew)
            {
                if (Request.QueryString["type"] == "doc")
                {
                    cldStore = new CompanyLibDocInfo(LibraryDataType.OLE);
                }
                else
                {
                    cldStore = new CompanyLibDocInfo(LibraryDataType.NOTE);
                }
            }
            // Only new items take the folder from the query string; existing items keep their
            // stored ParentFolder.
            if (bIsNew)
            {
                cldStore.ParentFolder =
                    Server.UrlDecode(Request.QueryString["parentKey"]);
            }

            // True when the trimmed input differs from the stored name, meaning the item is being
            // renamed. A new item always takes the sibling check below through bIsNew.
            bool bDupName = 0 != cldStore.Name.Value.CompareTo(txtName.Text.Trim());
            cldStore.Name.Value = txtName.Text.Trim();
            cldStore.Category.Value = ddlCategory.SelectedValue;
            cldStore.Owner.Value = ddlOwner.SelectedValue;

            // Check duplicate names for new item and the existing item has name change.
            if (bIsNew || bDupName)
            {
                // Check duplicate names within the same folder.
                CompanyLibInfoList clinListExisted = cla.ReadList(cldStore.ParentFolder, null);
                foreach (CompanyLibInfo cli in clinListExisted)
                {
                    // Names are compared without regard to case, so "Report" clashes with an
                    // existing "report" in the same folder. The thrown message ends up in vcmError
                    // through the outer catch.
                    if (string.Compare(cli.Name.Value, cldStore.Name.Value, true) == 0)
                    {
                        throw new Exception(m_StrResMgr.GetString(-1, "MSG_CLIB_DUPNAME_EXIST"));
                    }
                }
            }

            if (Request.QueryString["type"] == "doc")
            {
                if (! string.IsNullOrEmpty(fulDoc.FileName))
                {
                    if (fulDoc.HasFile)
                    {
                        string sFilePath = GetCompanyLibraryTempFolder();
                        // GetFileName drops any client-side directory part, so only the bare file
                        // name is placed in the temp folder. The stored path keeps that name, which
                        // the library's downloads and attachments are named by.
                        sFilePath = string.Format(@"{0}\{1}", sFilePath, Path.GetFileName(fulDoc.FileName));

                        if (File.Exists(sFilePath))
                        {
                            File.Delete(sFilePath);
                        }

                        // The whole upload is read into one buffer of the stream's length and
                        // written to the temp file. The length is cast to int, as it is for Size
                        // below.
                        int iDiscret = (int)fulDoc.FileContent.Length;
                        byte[] iFileBytes = new byte[iDiscret];
                        fulDoc.FileContent.Read(iFileBytes, 0, iDiscret);
                        FileStream nFile = new FileStream(sFilePath, FileMode.Create);
                        nFile.Write(iFileBytes, 0, iDiscret);
                        nFile.Close();

                        // The extension keeps its dot, so "plan.pdf" stores ".pdf" as the document
                        // type.
                        cldStore.OleDocType.Value = Path.GetExtension(sFilePath);
                        cldStore.Size.Value = (int)fulDoc.FileContent.Length;

                        // The item is inserted from the temp copy, and the copy is deleted
                        // afterwards, also when Insert throws.
                        try
                        {
                            cla.Insert(cldStore, sFilePath, false);
                        }
                        finally
                        {
                            File.Delete(sFilePath);
                        }
                    }
                    else
                    {
                        // Reached when a file name was posted but HasFile is false, which is the
                        // case for an empty upload.
                        throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_GEN_FMT_FILE_NOT_EXIST")));
                    }
                }
                else
                {
                    // No file name was posted at all; the required-field message is formatted with
                    // "Path".
                    throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_GEN_FMT_FLD_REQ"), "Path"));
                }
            }
            else if (bIsNew)
            {
                // A new note is inserted together with its HTML body in a single call.
                cla.Insert(cldStore, UltimateEditor1.EditorHtml);
            }
            else
            {
                // For an existing item, the metadata is updated first and the note body is written
                // separately under the same key. This also runs for an existing document when the
                // type is not "doc".
                cla.Update(cldStore);
                cla.UpdateDocumentNote(cldStore.Key, UltimateEditor1.EditorHtml);
            }

            // The window closes with returnValue "refresh|" followed by the URL-encoded key, which
            // tells the opening page which item to refresh.
            Page.ClientScript.RegisterStartupScript(
                GetType(),
                "CloseDialog",
                SessionVars.ScriptEnclose(
                    string.Format(
                        "window.returnValue='refresh|{0}'; window.close();",
                        Server.UrlEncode(cldStore.Key)
                    )
                )
            );
        }
        catch (Exception ex)
        {
            // Any failure in the save handler, including the duplicate-name and file errors above,
            // is shown on the page instead of propagating.
            vcmError.IsValid = false;
            vcmError.ErrorMessage = ex.Message;
        }
    }
}
