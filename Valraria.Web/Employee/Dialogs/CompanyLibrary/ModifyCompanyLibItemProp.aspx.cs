/*
 * Shows and edits the properties of one company-library item (a document or a note) in a dialog.
 * On first load, Page_Load reads the item named by the "key" query value and its parent folder
 * named by "parent". It then fills the labels through SetInterfaceStrings and the fields from the
 * item. Any failure is routed into the vcmError validator and disables saving. The save click
 * re-reads the item, copies name, owner and category from the controls, rejects a name already
 * used in the same folder, updates the item and closes the window. OnInit opens the database
 * before any of this runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Employee;

public class Dialogs_CompanyLibrary_ModifyCompanyLibItemProp : Valraria.Employee.MaxData, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlTitle Title1;
    protected Label HeaderTitleLabel;
    protected ImageLinkButton imgLinkSave;
    protected ImageLinkButton imgLinkCancel;
    protected Label lblDetailTitle;
    protected Label lblFolderTitle;
    protected Label lblFolderName;
    protected Label lblName;
    protected TextBox txtName;
    protected RequiredFieldValidator vrqName;
    protected Label lblRights;
    protected Label lblOwner;
    protected DropDownList ddlOwner;
    protected Label lblAttrTitle;
    protected Label lblCreated;
    protected TextBox txtDateCreated;
    protected Label lblCreator;
    protected TextBox txtCreator;
    protected Label lblCategory;
    protected MaxCombo2 mcbCategory;
    protected DropDownList ddlCategory;
    protected Label lblModified;
    protected TextBox txtDateModified;
    protected Label lblSize;
    protected TextBox txtSize;
    protected Label lblSizeUnit;
    protected CustomValidator vcmError;
    protected ValidationSummary vsmMessage;
    protected Panel panContent;
    protected HtmlForm form1;

    /// <summary>
    /// Rebuilt on every request and assigned from session at the top of Page_Load; ASP.NET runs
    /// Page_Load before postback event handlers, so imgLinkSave_OnClick can rely on it.
    /// </summary>
    StrResourceMgr m_StrResMgr = null;

    new protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
    new protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

    private void SetInterfaceStrings()
    {
        // The title and header get generic text here; Page_Load replaces the header and detail
        // title with note- or document-specific text once the item is known.
        Title = HeaderTitleLabel.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_Properties");
        lblDetailTitle.Text = "Details";
        lblFolderTitle.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_FolderName") + ":";
        lblName.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_Name") + ":";
        lblRights.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_AccessRights");
        lblOwner.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_Owner") + ":";
        lblAttrTitle.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_CreationAndModifiedDetails");
        lblCreated.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_DateCreated") + ":";
        lblCreator.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_Creator") + ":";
        lblCategory.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_Category") + ":";
        lblModified.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_LastModified") + ":";
        lblSize.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_Size") + ":";
        imgLinkSave.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_DIALOG_SAVE");
        imgLinkCancel.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_DIALOG_CANCEL");

        // The option lists for category and owner come through OptionAccess.
        OptionAccess opAccess = Master.CreateOptionAccess(LoginString);

        // A fresh CompanyLibDocInfo is created only to supply the Category and Owner fields that
        // ReadList takes to choose each list.
        CompanyLibDocInfo docInfo = new CompanyLibDocInfo();
        OptionList optCategory = opAccess.ReadList(docInfo.Category);
        MaxData.BindOptionList(mcbCategory, optCategory);

        OptionList opOwner = opAccess.ReadList(docInfo.Owner);
        MaxData.BindOptionList(ddlOwner, opOwner);
        vrqName.ErrorMessage = m_StrResMgr.GetString(StrResFile.NULL, "MSG_GEN_NAME_FLD_REQ");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        if (!IsPostBack)			// If not a postback, perform one-time initialization
        {
            // The CompanyLibraryModify right gates the save link, the category combo and the whole
            // content panel, so users without it see the values but cannot change them.
            imgLinkSave.Enabled = mcbCategory.Enabled = panContent.Enabled = ((Valraria.Data.User)Session["loggedInUser"]).Rights.CompanyLibraryModify.Value;

            CompanyLibAccess CLAccess = Master.CreateCompanyLibAccess(LoginString);

            // Get the parameters from the query string
            string itemKey = Request.QueryString["key"];
            string parentKey = Request.QueryString["parent"];
            CompanyLibInfoList parents;
            CompanyLibDocInfo itemDocument;

            try
            {
                // check folder name			
                parents = CLAccess.ReadList(MxSearchString.MakeKEY(parentKey));

                // get doc info
                itemDocument = CLAccess.ReadDocumentInfo(itemKey);
                // Runs only after both reads succeed; if a read throws, control goes straight to
                // the catch and these labels are not set.
                SetInterfaceStrings();

                if (itemDocument != null)
                {
                    if (itemDocument.DataType == LibraryDataType.Note)
                    {
                        HeaderTitleLabel.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_NoteProperties");
                        lblDetailTitle.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_NoteDetails");
                    }
                    else
                    {
                        HeaderTitleLabel.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_DocProperties");
                        lblDetailTitle.Text = m_StrResMgr.GetString(StrResFile.NULL, "GEN_CLIB_DocDetails");
                    }
                }

                // folder name
                if (parents != null && parents.Count > 0 && parents[0].DataType == LibraryDataType.Folder)
                {
                    lblFolderName.Text = parents[0].Name.Value;
                    // Long folder names are cut for display: a 75-character name shows its first
                    // 60 characters plus "...", 63 in all.
                    if (lblFolderName.Text.Length > 60) { lblFolderName.Text = lblFolderName.Text.Substring(0, 60) + "..."; }
                }
                else
                {
                    lblFolderName.Text = "";
                    // Throwing here skips filling the item fields; the catch disables save and
                    // shows this message.
                    throw new Exception(m_StrResMgr.GetString(StrResFile.NULL, "MSG_CMPLIB_PARENT_FOLDER_NOTFOUND"));
                }

                if (itemDocument != null)
                {
                    txtName.Text = itemDocument.Name.Value;

                    // Shows the full month name, the day without padding, and a 12-hour clock with
                    // an AM/PM designator.
                    txtDateCreated.Text = Convert.ToDateTime(itemDocument.CreationDate.ToString()).ToString("MMMM d, yyyy h:mm:ss tt");

                    txtDateModified.Text = Convert.ToDateTime(itemDocument.LastAccessDate.ToString()).ToString("MMMM d, yyyy h:mm:ss tt");
                    // Size is converted from bytes to KB with two decimals, so 1536 gives "1.50";
                    // because the format starts with "#", values under 1 KB lose the leading zero,
                    // so 512 gives ".50".
                    txtSize.Text = string.Format("{0:#.00}", (double)itemDocument.Size.Value / 1024.0);

                    //Resolve creator name
                    ResourceAccess Access = Master.CreateResourceAccess(LoginString);
                    txtCreator.Text = Access.GetUserDisplayName(itemDocument.Creator.Value);

                    mcbCategory.Text = itemDocument.Category.Value;
                    ddlOwner.SelectedValue = itemDocument.Owner.Value;
                    // Try to resolve ddl value for anything that doesn't match
                    if (String.Compare(ddlOwner.SelectedValue, itemDocument.Owner.Value, true) != 0)
                    {
                        ResourceAccess resAccess = Master.CreateResourceAccess(LoginString);
                        ddlOwner.Items.Add(new ListItem(resAccess.GetUserDisplayName(itemDocument.Owner.Value), itemDocument.Owner.Value));
                        ddlOwner.SelectedValue = itemDocument.Owner.Value;
                    }
                    // get rid of empty entry if public entries not allowed
                    if (!CurrentUser.Rights.AllowPublicEntries.Value && ddlOwner.SelectedIndex != 0)
                        ddlOwner.Items.RemoveAt(0);
                }
                else
                {
                    throw new Exception(m_StrResMgr.GetString(StrResFile.NULL, "MSG_CMPLIB_ITEM_NOTFOUND"));
                }

            }
            catch (Exception err)
            {
                imgLinkSave.Enabled = false;
                // Marking the custom validator invalid makes the validation summary show the
                // message.
                vcmError.IsValid = false;
                vcmError.ErrorMessage = err.Message;
                return;
            }
        }
    }

    protected void imgLinkSave_OnClick(Object sender, EventArgs e)
    {
        try
        {
            CompanyLibAccess CLAccess = Master.CreateCompanyLibAccess(LoginString);
            // The item is re-read by key, so properties not shown on the form keep their stored
            // values.
            CompanyLibDocInfo itemDocument = CLAccess.ReadDocumentInfo(Request.QueryString["key"]);

            itemDocument.Name.Value = txtName.Text.Trim();
            itemDocument.Owner.Value = ddlOwner.SelectedValue;
            itemDocument.Category.Value = mcbCategory.Text;

            // Duplicate names are checked against every entry in the item's parent folder.
            CompanyLibInfoList liblist = CLAccess.ReadList(itemDocument.ParentFolder, null);

            foreach (CompanyLibInfo info in liblist)
            {
                // check for duplicates
                if (String.Compare(info.Name.Value, itemDocument.Name.Value, true) == 0 && info.Key != itemDocument.Key)
                {
                    throw new Exception(m_StrResMgr.GetString(StrResFile.NULL, "MSG_CLIB_DUPNAME_EXIST"));
                }
            }

            // Only reached after no sibling shares the name.
            CLAccess.Update(itemDocument);

            // The new name is written into window.returnValue before closing.
            // JavaScriptStringEncode escapes quotes and backslashes in it, so they cannot end the
            // string literal early.
            ClientScript.RegisterStartupScript(
                GetType(),
                "CloseDialog",
                SessionVars.ScriptEnclose(string.Format(@"window.returnValue=""{0}"";"
                                                                + " window.close();",
                                                                HttpUtility.JavaScriptStringEncode(itemDocument.Name.Value))));
        }
        catch (Exception f)
        {
            // Failures, including a duplicate name, leave the dialog open and show the message
            // through the validator.
            vcmError.IsValid = false;
            vcmError.ErrorMessage = f.Message;
            return;
        }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Opened after base initialisation and before Page_Load, so the data-access calls on the
        // page can use it.
        base.OpenDB();
    }
}
