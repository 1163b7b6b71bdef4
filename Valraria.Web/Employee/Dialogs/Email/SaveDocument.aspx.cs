/*
 * Shows a dialog for saving an e-mail message, held through the session's IMAP connection, as a
 * document: the user enters a name, owner, category and description, and the message is then
 * passed to the client-side saveEmail function as XML. Page_Load closes the window when the string
 * resource manager, the login or the address book is missing from the session. It refreshes a
 * sorted user list cached in session on every request and fills the drop-downs only on the first
 * load. OK looks the message up by the query-string key, serializes it through EmailDocument and
 * emits a script block. Cancel emits a script that returns 'cancel' and closes the window.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class Dialogs_Email_SaveDocument : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region auto-generated fields

    protected global::System.Web.UI.HtmlControls.HtmlTitle pageTitle;
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.Label lblName;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.Label lblOwner;
    protected global::System.Web.UI.WebControls.DropDownList ddlOwner;
    protected global::System.Web.UI.WebControls.Label lblCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
    protected global::System.Web.UI.WebControls.CheckBox chkIncludeAttach;
    protected global::System.Web.UI.WebControls.Panel pnlMain;
    protected global::System.Web.UI.WebControls.Button btnSpell;
    protected global::System.Web.UI.WebControls.Button btnOk;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.Panel ButtonPanel;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Assigned only on the first load, so it stays null on postbacks; only the first-load block
    /// reads it.
    /// </summary>
    private Valraria.Administrator.StrResourceMgr m_StrResMgr;
    #endregion

    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }

    #region Page_Load
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if(!IsPostBack) 
        {
            // A missing resource manager is treated as an expired session, so the window is closed
            // and loading stops before any control is touched.
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            if (m_StrResMgr == null)
            {
                Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this,"sessionexpired");
                return;
            }

            //Set labels
            pageTitle.Text = "Save Document";
            lblName.Text = "Name: ";
            lblCategory.Text = "Category: ";
            lblOwner.Text = "Owner: ";
            lblDescription.Text = "Description: ";
            pnlMain.GroupingText= "Details of document";
            chkIncludeAttach.Text= "Include attachments in this document";

            // Only the button captions come from the resource manager; the labels above are fixed
            // English text.
            btnOk.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_CANCEL");
            btnSpell.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_SPELLING");
        }
        
        // Receives what CheckLogin returns and is later passed to CreateOptionAccess.
        String cookieValue = "";

        Valraria.Data.AddressBookMaster oAB = new Valraria.Data.AddressBookMaster();
        try
        {
            cookieValue =  Valraria.Employee.UserAccess.CheckLogin(this); 
            oAB = (Valraria.Data.AddressBookMaster) Session["maxAB"]; 
            // The throw sends a missing "maxAB" address book into the same catch as a failed
            // login, so both close the window as an expired session.
            if (oAB == null) throw new InvalidOperationException();
        }
        catch
        {
            Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this,"sessionexpired");
            return; 
        }

        // Ticked when the dialog is first shown; a postback keeps the user's choice.
        if (!IsPostBack)
            chkIncludeAttach.Checked = true;

        Valraria.Data.OptionAccess opdata = oAB.CreateOptionAccess(cookieValue); 
        // The cached user list is handed in before use and the current list is stored back, so
        // this runs on postbacks too.
        opdata.SetSortedUserList(this.Session["__optionAccessUserCache"]); 
        this.Session["__optionAccessUserCache"] = opdata.GetSortedUserList(); 
        // The lists are filled on the first load only; the view state keeps them on postbacks.
        if (IsPostBack)
            return;
        Valraria.Data.Document oDocument = new Valraria.Data.Document();
        // The category list is located through a fresh Document's Category option list id and
        // field name.
        Valraria.Data.OptionList optCategory = opdata.ReadList(oDocument.Category.OptionListId, oDocument.Category.FieldName, "", 1);

        Valraria.Data.AbEntry oAbEntry = new Valraria.Data.AbEntry();
        Valraria.Data.OptionList optOwner = opdata.ReadSearchList(oAbEntry.Owner);

        // dropDownList CategoryList
        foreach (Valraria.Data.Option opt in optCategory)
        {
            // Categories use the display value as both text and value.
            ddlCategory.Items.Add(new System.Web.UI.WebControls.ListItem(opt.DisplayValue, opt.DisplayValue));
        }
        //dropDownList OwnerList
        foreach (Valraria.Data.Option opt2 in optOwner)
        {
            // Owners carry FieldValue as the item value, and that value is what EmailDocument
            // sends as Owner.
            ddlOwner.Items.Add(new System.Web.UI.WebControls.ListItem(opt2.DisplayValue, opt2.FieldValue));
        }
    }
    #endregion

    /// <summary>
    /// Handlers are attached before the base OnInit runs, so postback click events find them.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        btnOk.Click += new System.EventHandler(this.btnOk_Click);
        btnSpell.Click += new System.EventHandler(this.btnSpell_Click);
        base.OnInit(e);
    }

    private void btnSpell_Click(object sender, System.EventArgs e)
    {
        throw new System.Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Hands the page's saveEmail the message (the e-mail page's key) as the import service's e-mail
    /// document, to be kept as a document of the entry chosen for it.
    /// </summary>
    private void btnOk_Click(object sender, System.EventArgs e)
    {
    Dart.PowerTCP.Mail.Imap imap = (Dart.PowerTCP.Mail.Imap)Session["ImapConnection"];
    // Needs the session to hold the IMAP connection; the message is found in the current mailbox
    // by the "key" query-string value.
    Dart.PowerTCP.Mail.MessageStream message = Valraria.Employee.ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, Request.QueryString["key"], this).Get().Message;
    // JavaScriptStringEncode lets the XML sit inside the single-quoted script string literal
    // without breaking it.
    string jScript = 
        "saveEmail('" + HttpUtility.JavaScriptStringEncode(EmailDocument(message, Request.QueryString["entry"])) + "');";

    RegisterClientScriptBlock("", Valraria.Employee.SessionVars.ScriptEnclose(jScript));
    }

    /// <summary>
    /// The message as the import service reads it: its texts in base64, the body as the message view
    /// shows it (HTML), the document's name, description and owner as chosen here and, when asked, its attachments.
    /// </summary>
    private string EmailDocument(Dart.PowerTCP.Mail.MessageStream message, string entryKey)
    {
        string body = "";
        // GetText writes the message text into body through the ref argument.
        Valraria.Employee.ImapUtility.GetText(message, ref body);
        // The entry key is escaped as XML text because, unlike the fields below, it is not
        // base64-encoded.
        System.Text.StringBuilder xml = new System.Text.StringBuilder("<Email><SaveToKeys><SaveToKey>" + System.Security.SecurityElement.Escape(entryKey) + "</SaveToKey></SaveToKeys>");
        string[,] texts = { { "From", message.From.ToString() }, { "To", message.To.ToString() }, { "CC", message.CC.ToString() },
            { "BCC", Valraria.Employee.ImapUtility.GetMessageBcc(message) }, { "Subject", message.Subject }, { "Body", body },
            { "Name", txtName.Text }, { "Description", txtDescription.Text }, { "Owner", ddlOwner.SelectedValue } };
        // Each row becomes an element named by its first column holding the UTF-8 base64 of its
        // second, e.g. Subject "Hi" gives bytes 48 69 and so <Subject>SGk=</Subject>; base64 needs
        // no XML escaping.
        for (int i = 0; i < texts.GetLength(0); i++)
            xml.AppendFormat("<{0}>{1}</{0}>", texts[i, 0], Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(texts[i, 1])));
        // The received date is formatted with the en-US culture, so its layout does not depend on
        // the server's culture.
        xml.AppendFormat("<BodyIsHTML>true</BodyIsHTML><EmailDate>{0}</EmailDate><Attachments>",
            Valraria.Employee.ImapUtility.GetMessageReceivedDate(message, this).ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
        // When unchecked, the document carries an empty Attachments element.
        if (chkIncludeAttach.Checked)
            foreach (Dart.PowerTCP.Mail.AttachmentStream attachment in message.Attachments)
            {
                // The buffer is sized to the whole content stream, which is rewound first so
                // reading starts at its beginning.
                byte[] data = new byte[attachment.Content.Length];
                attachment.Content.Position = 0;
                attachment.Content.Read(data, 0, data.Length);
                // AttSize is the byte count read; the file name is XML-escaped and the bytes
                // base64-encoded.
                xml.AppendFormat("<Attachment><DisplayName>{0}</DisplayName><AttSize>{1}</AttSize><Data>{2}</Data></Attachment>",
                    System.Security.SecurityElement.Escape(attachment.FileName), data.Length, Convert.ToBase64String(data));
            }
        // Closes the Attachments and Email elements opened above.
        return xml.Append("</Attachments></Email>").ToString();
    }

    #region btnCancel_Click
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
    // The 'cancel' return value tells the window that opened this dialog that nothing was saved.
    string jScript = 
        "window.returnValue = 'cancel';" +
        "window.close();" ;

    RegisterClientScriptBlock("", Valraria.Employee.SessionVars.ScriptEnclose(jScript));
    }
    #endregion btnCancel_Click
}
