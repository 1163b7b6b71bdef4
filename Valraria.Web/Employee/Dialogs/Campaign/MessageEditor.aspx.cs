/*
 * Lets an employee edit a campaign message body in a rich-text editor. The body is either a stored
 * message body template (source "grid") or a campaign activity's message body (source "activity").
 * OnInit reads the string resource manager from session and localizes the page. Page_Load checks
 * the login, fixes the source and key in hidden inputs that survive postbacks, and loads the body
 * when a reload is flagged, turning cid: image references into files in a per-session temp folder.
 * btnOk_Click writes the body back, turning local images into cid: attachments. The hidden inputs
 * are the shared state between the client script and these handlers.
 */
namespace Valraria.Employee.Dialogs.Campaign
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.SessionState;
    using System.Web.UI.HtmlControls;
    using Valraria.Administrator;
    using Valraria.Data;
    using Karamasoft.WebControls.UltimateEditor;
    using Karamasoft.WebControls.UltimateSpell;
    using Valraria.Employee.Dialogs.TabbedDialogs;
    
    /// <summary>
    /// Implements IRequiresSessionState so Session is available; the login string, address book
    /// master, resource manager and temp folder all come from it.
    /// </summary>
    public class MessageEditor :
        System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Localized messages filled in OnInit; they are protected so the page's markup can reach
        /// them.
        /// </summary>
        protected string interfaceStringSessionTimeout = "";
        protected string interfaceStringSessionExpired = "";
        protected string interfaceStringExpireReason = "";
        protected string interfaceStringNoteNotSaved = "";
        protected string interfaceStringNoteSaveHint = "";

        /// <summary>
        /// Title parts loaded by SetInterfaceStrings and joined by UpdatePageTitle.
        /// </summary>
        private  String pageTitleUntitled = "";
        private  String pageTitleMain = "";

        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidHtmlMode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentKey;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSource;
        /// <summary>
        /// Reload mode read by Page_Load: "1" loads hidCurrentKey, "2" loads hidCurrentKeyToBringIn
        /// without retitling the page, and "0" means nothing is pending.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidForceReload;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentKeyToBringIn;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidFilename;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSaved;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCloseAfterSave;
        /// <summary>
        /// Set by Page_Load to "post", "newTemplate" or "newActivity" according to the source and
        /// whether a key is known.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidTypeOfSave;
        /// <summary>
        /// Tracking id, generated on the first request and kept in this input for every later
        /// postback.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidMid;
        protected System.Web.UI.WebControls.Panel panelExpiredSession;
        protected System.Web.UI.WebControls.Label lblMessageFormatPrompt;
        protected System.Web.UI.WebControls.DropDownList ddlMessageFormat; 
        protected System.Web.UI.HtmlControls.HtmlGenericControl additionalControls;
        protected Karamasoft.WebControls.UltimateEditor.UltimateEditor UltimateEditor1;
        protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
        protected System.Web.UI.WebControls.Button btnOk;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.TableCell buttons;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        // Valraria 9 Password Authentication
        string LoginString;

        /// <summary>
        /// Filled from the session in Page_Load; the load and save paths read "maxAb" from the
        /// session again themselves.
        /// </summary>
        private Valraria.Data.AddressBookMaster Master;
        private Valraria.Data.NoteAccess noteAccess;
        private Valraria.Data.OptionAccess optAccess;
        private Valraria.Data.User CurrentUser;

        /// <summary>
        /// Hides the inherited member and casts the context's profile to the default profile type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }

        /// <summary>
        /// Hides the inherited member and casts the context's application instance to the site's
        /// global class.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }

        /// <summary>
        /// Needs m_StrResMgr to be set, so it is called only from OnInit. It ends by giving the
        /// page the untitled title.
        /// </summary>
        private void SetInterfaceStrings()
        {
            // Use the m_StrResMgr instance 
            pageTitleMain = m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "GEN_CAMPAIGN_MESSAGE_EDITOR_TITLE");
            pageTitleUntitled = m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "GEN_CAMPAIGN_MESSAGE_EDITOR_TITLE_UNTITLED");
            btnOk.Text = m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "GEN_DIALOG_SAVE");
            btnCancel.Text = m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "GEN_DIALOG_CLOSE");
            this.DataBind();
            UpdatePageTitle("");
        }

        /// <summary>
        /// Builds "&lt;main title&gt; - [&lt;name&gt;]". For example, main title "Editor" and name
        /// "Welcome" give "Editor - [Welcome]", and an empty name gives the untitled label instead.
        /// It also records in the session whether a named document is shown.
        /// </summary>
        private void UpdatePageTitle(string messageName)
        {
            pageTitle.InnerText = pageTitleMain.ToString();
            if (messageName.Length == 0)
            {
                pageTitle.InnerText += " - [" + pageTitleUntitled + "]";
                Session["campaignMessageEditorDocLoaded"] = "no";
            }
            else
            {
                pageTitle.InnerText += " - [" + messageName + "]";
                Session["campaignMessageEditorDocLoaded"] = "yes";
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // An UnauthorizedAccessException thrown anywhere in this block sends the page into the
            // expired-session view below.
            try
            {
                // Valraria 9 
                LoginString = Valraria.Employee.UserAccess.CheckLogin(this);

                // Tracking id
                string mid = hidMid.Value;
                // An empty value means this is the first request for the dialog, so a new id is
                // created once and kept from then on.
                if (mid.Length == 0)
                {
                    mid = ImapUtility.GetNewMessageId();
                    hidMid.Value = mid;
                }
                
                // Cancel button
                btnCancel.Attributes["onclick"] = "return OnCloseWindow()";

                // Get the master address book for the logged in information.
                if (Session["maxAb"] != null)
                {
                    Master = (Valraria.Data.AddressBookMaster)Session["maxAb"];
                }
                
                CurrentUser = Session["loggedInUser"] as Valraria.Data.User;
            }
            catch(UnauthorizedAccessException)
            {
                // The login failed, so the editor becomes read-only, the expired panel is shown
                // and the buttons are hidden. The text from the posted field whose key ends in
                // "NOTETEXT" (compared in upper case) is put back so that it stays visible.
                UltimateEditor1.ReadOnly = true;
                panelExpiredSession.Visible = true;
                buttons.Visible = false;

                foreach (string s in Request.Form.AllKeys)
                {
                    if (s.ToUpper().EndsWith("NOTETEXT"))
                    {
                        UltimateEditor1.EditorHtml = Request[s];
                        break;
                    }
                }

                // Returning here skips all loading and the script registration further down.
                return;
            }

            // Focus on editing area
            UltimateEditor1.Focus();
            
            // Runs on the first request only: it resets the format list and the editor, then
            // records the source.
            if (!IsPostBack)
            {
                this.FillForm();

                string src = "";
                // A missing "src" makes ToString throw on null; that is caught and the source
                // becomes "grid". Any value other than "grid" or "activity" leaves hidSource
                // unset, so neither branch below runs.
                try 
                {
                    src = Request["src"].ToString(); 
                }
                catch (Exception)
                {
                    src = "grid";
                }
                if (src == "grid")
                {
                    hidSource.Value = "grid";
                }
                else if (src == "activity")
                {
                    hidSource.Value = "activity";
                }
            }

            // Grid source: the request key is taken only on the first request, and from then on
            // hidCurrentKey carries it. With a key, OK posts straight back; without one, OK goes
            // through the client function saveNewTemplate.
            if (hidSource.Value.CompareTo("grid") == 0)
            {
                string key = "";
                try 
                { 
                    key = Request["key"].ToString(); 
                }
                catch (Exception)
                {
                    key = "";
                }

                // keystring is set => the details of this key must be loaded up.
                if (key.Length > 0 && !IsPostBack)
                {
                    hidCurrentKey.Value = key;
                    hidForceReload.Value = "1";
                }

                if (hidCurrentKey.Value.Length > 0)
                {
                    btnOk.Attributes.Add("onclick", "return true");
                    hidTypeOfSave.Value = "post";
                }
                else
                {
                    btnOk.Attributes.Add("onclick", "return saveNewTemplate()");
                    hidTypeOfSave.Value = "newTemplate";
                }
            }
            else if (hidSource.Value.CompareTo("activity") == 0)
            {
                // Activity source: the save mode is chosen from the request's key on every load,
                // while hidCurrentKey and the reload flag are set only on the first request.
                string key = "";
                try
                {
                    key = Request["key"].ToString();
                }
                catch (Exception)
                {
                    key = "";
                }
                if (key.Length > 0)
                {
                    btnOk.Attributes.Add("onclick", "return true");
                    hidTypeOfSave.Value = "post";
                    
                    if (!IsPostBack)
                    {
                        hidCurrentKey.Value = key;
                        hidForceReload.Value = "1";
                    }
                }
                else
                {
                    btnOk.Attributes.Add("onclick", "return saveNewActivityMessageBody()");
                    hidTypeOfSave.Value = "newActivity";
                }
            }
            
            // Loads content only when a reload is flagged and the matching key is present. Mode
            // "2" reads the bring-in key instead of the current one.
            if ((hidForceReload.Value.CompareTo("1") == 0 && hidCurrentKey.Value.Length > 0)
                || (hidForceReload.Value.CompareTo("2") == 0 && hidCurrentKeyToBringIn.Value.Length > 0))
            {
                string readKey = hidCurrentKey.Value;
                bool bPreReadingSpecificOne = false;
                if (hidForceReload.Value.CompareTo("2") == 0)
                {
                    readKey = hidCurrentKeyToBringIn.Value;
                    bPreReadingSpecificOne = true;
                }
                // Cleared at once, so later postbacks keep the user's edits instead of reloading
                // over them.
                hidForceReload.Value = "0";

                // Valraria 9 : Always use the login name 
                string loginName = Session["loginString"].ToString();
                AddressBookMaster abMaster = (AddressBookMaster)Session["maxAb"];
                CampaignAccess ca = abMaster.CreateCampaignAccess(loginName);
                MessageBodyTemplateList list = ca.ReadMessageBodyTemplateList();
                // The key is looked up first among the message body templates. If no template
                // matches, it is treated as an activity message body.
                bool bFound = false;
                foreach(MessageBodyTemplate mbt in list)
                {
                    if (mbt.Key.CompareTo(readKey) == 0)
                    {
                        // In bring-in mode the content is loaded, but the title keeps naming the
                        // current document.
                        if (!bPreReadingSpecificOne)
                        {
                            UpdatePageTitle(mbt.Name.ToString());
                        }
                        hidFilename.Value = mbt.Name.ToString();
                        UltimateEditor1.EditorHtml = ca.ReadMessageBodyText(mbt.Key);
                        bFound = true;
                        break;
                    }
                }
                // Message body title not sent to activity dialog when editing in Message Editor
                if (!bFound)
                {
                    // Reached only when no template matched; the key is then read as a campaign
                    // activity message body.
                    MessageBodyItem item = ca.GetCampaignActivityMessageBody(readKey);
                    if (!bPreReadingSpecificOne)
                    {
                        UpdatePageTitle(item.Name.ToString());
                    }
                    hidFilename.Value = item.Name.ToString();
                    UltimateEditor1.EditorHtml = ca.ReadMessageBodyText(item.Key);
                }

                // Stored bodies refer to images as cid: parts, and these are rewritten to temp web
                // URLs so that the editor can show them.
                string html = UltimateEditor1.EditorHtml;
                RetrieveEmbeddedImages(ref ca, ref html);
                UltimateEditor1.EditorHtml = html;
            }

            // Remembers the format selected at load time so that resetFormat can restore it.
            // Choosing TEXT asks for confirmation and submits only if the user agrees; any other
            // choice submits at once. The submit then raises ddlMessageFormat_SelectedIndexChanged
            // on the server.
            Page.RegisterStartupScript("FormatChange",
                "<script language=\"JavaScript\">var savedFormat=document.getElementById('" + ddlMessageFormat.ClientID + "').value;function resetFormat(){document.getElementById('" + ddlMessageFormat.ClientID + "').value=savedFormat;}</script>");
            ddlMessageFormat.Attributes["onchange"] = "if (document.getElementById('" + ddlMessageFormat.ClientID + "').value == 'TEXT'){ if (!confirm('" + m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "MSG_EMAIL_FORMAT_CHANGE_WARNING") + "')) resetFormat(); else this.form.submit();}else{this.form.submit();}";
        }

        /// <summary>
        /// Offers only TEXT and BOTH, defaults to BOTH, empties the editor and caps its HTML length
        /// at 50000.
        /// </summary>
        private void FillForm()
        {
            lblMessageFormatPrompt.Text = m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "MSG_CMGR_MESSAGE_FORMAT_PROMPT");
            ddlMessageFormat.Items.Clear();
            ddlMessageFormat.Items.Add(new ListItem(m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "MSG_CMGR_MESSAGE_FORMAT_TEXT"), "TEXT"));
            ddlMessageFormat.Items.Add(new ListItem(m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "MSG_CMGR_MESSAGE_FORMAT_BOTH"), "BOTH"));
            ddlMessageFormat.SelectedValue = "BOTH";
            UltimateEditor1.EditorHtml = "";
            UltimateEditor1.MaxHtmlCount = 50000;
        }

        /// <summary>
        /// The resource manager must come from the session before any string lookup or
        /// SetInterfaceStrings. The event handlers are wired before base.OnInit runs.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            // Get an instance of the string resource manager from the session
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            interfaceStringSessionTimeout = m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "MSG_LINK_SESSION_TIME_OUT");
            interfaceStringSessionExpired = m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "MSG_LINK_SESSION_EXPIRED");
            interfaceStringExpireReason = m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "MSG_LINK_SESSION_EXPIRED_REASON");
            interfaceStringNoteNotSaved = m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "MSG_NOTE_NOT_SAVED");
            interfaceStringNoteSaveHint = m_StrResMgr.GetString((int)StrResourceMgr.STR_RESOURCE_ID.IS_RESOURCE_EMPLOYEE_ASP, "MSG_NOTE_SAVE_HINT");

            SetInterfaceStrings();
            
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            btnCancel.Click += new System.EventHandler(this.btnOk_Click);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.ddlMessageFormat.SelectedIndexChanged += new System.EventHandler(this.ddlMessageFormat_SelectedIndexChanged);
        }

        /// <summary>
        /// Marks the document as unsaved and switches the editor toolbar file. Switching to TEXT
        /// also converts the content. For example, text "x &gt; y" followed by a line break and
        /// "z", once stripped of HTML, becomes "x &amp;gt; y&lt;BR&gt;z".
        /// </summary>
        private void ddlMessageFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            hidSaved.Value = "false";

            if (ddlMessageFormat.SelectedValue == "TEXT")
            {
                UltimateEditor1.EditorSource = "EditorText.xml";
                UltimateEditor1.EditorHtml = ImapUtility.StripHtml(UltimateEditor1.EditorHtml).Replace(">", "&gt;").Replace("<", "&lt;").Replace("\r\n", "<BR>");
            }
            else if (ddlMessageFormat.SelectedValue == "HTML")
            {
                UltimateEditor1.EditorSource = "EditorHtml.xml";
            }
            else //"BOTH"
            {
                UltimateEditor1.EditorSource = "EditorBoth.xml";
            }
        }
        
        /// <summary>
        /// Attaches a client after-click handler to each known toolbar item by its ID; items with
        /// other IDs are left as they are.
        /// </summary>
        protected void UltimateEditor1_ToolbarItemRender(object sender, Karamasoft.WebControls.UltimateEditor.ToolbarItemRenderEventArgs e)
        {
            if (e.ToolbarItem.ID == "CreateLink")
                    e.ToolbarItem.OnAfterClick = "CreateLinkAfterClick('" + this.UltimateEditor1.ClientID + "','../Email');";
                else if (e.ToolbarItem.ID == "InsertImage")
                    e.ToolbarItem.OnAfterClick = "InsertImageAfterClick();";
                else if (e.ToolbarItem.ID == "ViewPlainText")
                    e.ToolbarItem.OnAfterClick = "ViewPlainTextAfterClick('" + this.UltimateEditor1.ClientID + "');";
                else if (e.ToolbarItem.ID == "MessageLibrary")
                    e.ToolbarItem.OnAfterClick = "TemplateAfterClick();";
                else if (e.ToolbarItem.ID == "MergeField")
                {
                    // The merge field dialog receives the HTML-encoded key of a newly constructed
                    // AbEntry.
                    AbEntry ab = new AbEntry();
                    e.ToolbarItem.OnAfterClick = "callMergeFieldDlg('" + Server.HtmlEncode(ab.Key) + "');";    
                }
        }

        /// <summary>
        /// Keeps only the file name of the web path and places it in the folder that ImapUtility
        /// returns. For example, "/App/Temp/abc/pic.png" with the folder "C:\data\" gives
        /// "C:\data\pic.png". A path with no slash is used whole, because LastIndexOfAny returns
        /// -1.
        /// </summary>
        private string ConvertRelativeWebPathToAbsoluteFilePath(string webPath)
        {
            string path = ImapUtility.GetFolderPath("", (Page)this);
            return path.TrimEnd(new char[] {'\\'}) + "\\" + webPath.Substring(webPath.LastIndexOfAny(new char[] {'/', '\\'}) + 1); 
        }

        /// <summary>
        /// Every image whose src does not start with "http" is attached to the activity given by
        /// activityKey; the callers here always pass an empty key. Each src is then replaced by
        /// "cid:" plus the content id. Replace changes every occurrence of that src, so duplicate
        /// images share one reference.
        /// </summary>
        private void SaveEmbeddedImages(ref CampaignAccess ca, ref string html, string activityKey)
        {
            System.Collections.ArrayList embeddedImages = AutoCampaignEmailAttachment.GetImageTags(html);

            foreach (string imgTag in embeddedImages)
            {
                string src = AutoCampaignEmailAttachment.GetSrcPropertyFromImageTag(imgTag);

                if (!src.StartsWith("http", StringComparison.InvariantCultureIgnoreCase))
                {
                    AutoCampaignEmailAttachment attachment = ca.AddEmailActivityAttachment(activityKey, ConvertRelativeWebPathToAbsoluteFilePath(src), true);
                    if (attachment != null && attachment.ContentId.Length > 0)
                    {
                        html = html.Replace(src, "cid:" + attachment.ContentId);
                    }
                }
            }
        }

        /// <summary>
        /// The reverse of SaveEmbeddedImages: each cid: image is downloaded into the session's temp
        /// folder and its src is replaced by a web URL.
        /// </summary>
        private void RetrieveEmbeddedImages(ref CampaignAccess ca, ref string html)
        {
            System.Collections.ArrayList embeddedImages = AutoCampaignEmailAttachment.GetImageTags(html);

            // For an application path "/App" and session "abc", this gives "/App/Temp/abc/".
            string webPath = Request.ApplicationPath + "/Temp/" + Session.SessionID + "/";
            string localPath = Request.PhysicalApplicationPath;
            // The application path and temp folder are stored in the session once, and the folder
            // is created on first use; later calls reuse them.
            if (Session["applicationPath"] == null)
            {
                Session["applicationPath"] = localPath;
            }
            if (Session["TempFolder"] == null)
            {
                System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(localPath);
                string folder = "Temp\\" + Session.SessionID + "\\";
                info.CreateSubdirectory(folder);
                Session["TempFolder"] = folder;
            }

            string localDir = Session["applicationPath"].ToString() + Session["TempFolder"];
            foreach (string imgTag in embeddedImages)
            {
                string src = AutoCampaignEmailAttachment.GetSrcPropertyFromImageTag(imgTag);

                // retrieve the link and save it in a location, so it can be shown from the editor
                if (src.StartsWith("cid:", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Substring(4) removes the "cid:" prefix, so "cid:123" asks for the part
                    // "123".
                    string localFileName = ca.DownloadMessageBodyEmbeddedFile(src.Substring(4), localDir);
                    // Keeps the text after the last backslash, the file name, to append to the web
                    // folder path.
                    string webFileName = localFileName.Substring(localFileName.LastIndexOf('\\') + 1);
                    html = html.Replace(src, webPath + webFileName);
                }
            }
        }

        /// <summary>
        /// Saves the editor content. The extension is ".txt" for TEXT and ".html" otherwise. For
        /// the grid source, the template whose key matches hidCurrentKey is updated. For the
        /// activity source, a body is inserted when there is no key and updated when there is one.
        /// The dialog then closes if hidCloseAfterSave is "true".
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            string loginName = Session["loginString"].ToString();
            AddressBookMaster abMaster = (AddressBookMaster)Session["maxAb"];
            CampaignAccess ca = abMaster.CreateCampaignAccess(loginName);

            // Marks the document as saved for the client; a format change sets this back to
            // "false".
            hidSaved.Value = "true";

            string extension = ".html";
            if (ddlMessageFormat.SelectedValue.CompareTo("TEXT") == 0)
            {
                extension = ".txt";
            }

            string html = UltimateEditor1.EditorHtml;

            if (hidSource.Value.CompareTo("grid") == 0)
            {
                MessageBodyTemplateList list = ca.ReadMessageBodyTemplateList();
                foreach(MessageBodyTemplate mb in list)
                {
                    if (mb.Key.CompareTo(hidCurrentKey.Value) == 0)
                    {
                        // The template record is written only when its extension actually changes.
                        if (mb.Extension.Value.CompareTo(extension) != 0)
                        {
                            mb.Extension.Value = extension;
                            ca.UpdateMessageBodyTemplate(mb);
                        }

                        // Images are turned into attachments only for formats other than TEXT.
                        if (ddlMessageFormat.SelectedValue.CompareTo("TEXT") != 0)
                        {
                            SaveEmbeddedImages(ref ca, ref html, "");
                        }
                        
                        // The stored body is compared first, so unchanged text is not rewritten.
                        if (ca.ReadMessageBodyText(mb.Key).CompareTo(html) != 0)
                        {
                            ca.SetMessageBodyData(mb.Key, html);
                        }

                        RegisterStartupScript("savedMsg", "<script>alert('The template has beed saved.');</script>");
                    }
                }
            }
            else if (hidSource.Value.CompareTo("activity") == 0)
            {
                if (ddlMessageFormat.SelectedValue.CompareTo("TEXT") != 0)
                {
                    SaveEmbeddedImages(ref ca, ref html, "");
                }
                
                MessageBodyItem item = new MessageBodyItem();
                // No key means a new activity message body, named "MessageBody" plus the extension
                // and inserted with the HTML.
                if (hidCurrentKey.Value.Length == 0)
                {
                    item.Name.Value = "MessageBody" + extension;
                    item.Extension.Value = extension;
                    item.Owner.Value = "";
                    item.Status.Value = 0;
                    ca.InsertMessageBody(item, html);
                }
                else
                {
                    // For an existing body, the extension is always updated, and the text is
                    // rewritten only when it differs.
                    item = ca.GetCampaignActivityMessageBody(hidCurrentKey.Value);
                    item.Extension.Value = extension;
                    ca.UpdateMessageBody(item);

                    if (ca.ReadMessageBodyText(item.Key).CompareTo(html) != 0)
                    {
                        ca.SetMessageBodyData(item.Key, html);
                    }
                }
                // The key is stored so that a later save from this page updates the same body
                // instead of inserting another.
                hidCurrentKey.Value = item.Key;

                RegisterStartupScript("savedMsg", "<script>alert('The message body has beed saved.');</script>");
            }

            if (hidCloseAfterSave.Value.CompareTo("true") == 0)
            {
                // Closes the dialog and passes back the saved body's key.
                jscript.closeDialog(this, hidCurrentKey.Value);
            }
        }
    }
}
