/*
 * Moves selected email messages from the session's current IMAP mailbox into a folder the user
 * picks in an embedded folder-list frame. Page_Load checks the login, reads an optional "key"
 * query value and shows the frame until a target folder name is in session. OkButton_Click takes
 * the grid's selected keys, or falls back to that key, and hands them to MoveMessages on the
 * existing IMAP connection. MoveMessages copies each message, flags the originals as deleted and
 * purges them. Any failure shows a localized alert and the frame again; otherwise the client
 * script doSubmit() is registered.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Web.Integration.EmployeePortal.Content;

namespace Valraria.Employee.Dialogs.Email
{
    public class MoveTo : Page, IRequiresSessionState
    {
        protected HtmlGenericControl pageTitle;
        protected ListBox FieldsList;
        protected PlaceHolder IFramePlaceHolder;
        protected Button OkButton;
        protected Button CancelButton;
        protected HtmlForm Form1;
        private StrResourceMgr m_StrResMgr;

        /// <summary>
        /// Runs from OnInit before the click handler is wired, and sets m_StrResMgr, which
        /// ThrowUpErrorMessage later needs for its alert text.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_EMAIL_MOVETO_DIALOG_TITLE");
            interfaceStringAvailableFld = m_StrResMgr.GetString(-1, "FLD_MOVETO_EMAILFOLDER");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringAvailableFld = "";

        /***********************************
        //EVENT HANDLERS
        ***********************************/
        protected void Page_Load(System.Object sender, EventArgs e)
        {
            string newScript;

            // Firstly, check the login status, if not logged in, close window and redirect to login page.
            try
            {
                UserAccess.CheckLogin(this);

                AddressBookMaster entry = (AddressBookMaster)Session["maxAb"];

            }
            catch
            {
                newScript = SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');");
                Page.RegisterStartupScript("SessionExpired", newScript);
                return;
            }

            // Cancel is handled only in the browser; "return false" keeps the button from posting
            // back.
            CancelButton.Attributes.Add("onclick", "doCancel();return false;");

            SetKey();

            // A missing "PortalRootName" makes ToString throw here, and the dialog then submits
            // itself through doSubmit().
            try
            {
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());
            }
            catch
            {
                Page.RegisterStartupScript("SubmitScript", SessionVars.ScriptEnclose("doSubmit();"));
            }

            // The frame is shown on the first load, and on a postback only while no target folder
            // is stored in session. After a folder is chosen, a postback renders no frame unless
            // an error message adds it back.
            bool addTheTree = false;

            if (IsPostBack)
            {
                if (GetSelectedFolderName().Length == 0)
                {
                    addTheTree = true;
                }
            }
            else
            {
                addTheTree = true;
            }

            if (addTheTree)
            {
                AddTree();
            }

            JavaScript.SetDefaultButton(this, OkButton.ID);
        }
        public string m_sKey = "";

        /// <summary>
        /// m_sKey ends up empty when the query string has no "key", and the click handler then
        /// ignores it.
        /// </summary>
        private void SetKey()
        {
            if (Request.QueryString["key"] != null)
            {
                try
                {
                    m_sKey = Request.QueryString["key"].ToString();
                }
                catch (Exception) { m_sKey = ""; }
            }
            else
            {
                m_sKey = "";
            }
        }

        override protected void OnInit(EventArgs e)
        {
            //translate the "technical" data from the resource files into
            //runtime-populated language specific labels
            SetInterfaceStrings();

            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            OkButton.Click += new EventHandler(OkButton_Click);
        }

        /// <summary>
        /// Falls back to "INBOX" when the session holds no selected mailbox.
        /// </summary>
        private string GetCurrentFolderName()
        {
            string retVal;
            try
            {
                retVal = Session["emailSelectedMailbox"].ToString();
            }
            catch (Exception) { retVal = "INBOX"; }
            return retVal;
        }

        /// <summary>
        /// An empty result means no target folder has been picked yet; both callers test for that.
        /// </summary>
        private string GetSelectedFolderName()
        {
            string retVal;
            try
            {
                retVal = Session["emailSelectedMailboxMoveTo"].ToString();
            }
            catch (Exception) { retVal = ""; }
            return retVal;
        }

        private void AddTree()
        {
            IFramePlaceHolder.Controls.Add(new LiteralControl("<iframe src=\"MoveToFolderList.aspx\" width=\"100%\" height=\"94%\"></iframe>"));
        }

        /// <summary>
        /// Adds the frame back so the user can choose again. Double quotes in the message are
        /// escaped to keep the JavaScript string literal intact: a text of He said "no" becomes
        /// alert("He said \"no\"").
        /// </summary>
        private void ThrowUpErrorMessage(string messageId)
        {
            AddTree();
            Page.RegisterStartupScript("ErrorScript", SessionVars.ScriptEnclose("alert(\"" + m_StrResMgr.GetString(-1, messageId).Replace("\"", "\\\"") + "\");"));
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (GetSelectedFolderName().Length == 0)
            {
                ThrowUpErrorMessage("GEN_EMAIL_MOVETO_NOSELECTEDFOLDER");
                return;
            }

            // The selection is locked and then read back under the same name, "LockForEmailMove".
            ContentModule contentModule = new ContentModule(this, "emailGrid");
            contentModule.LockSelectedKeysList("LockForEmailMove");
            ArrayList selectedMailKeys = contentModule.GetLockedSelectedKeysList("LockForEmailMove");

            string selectedFolderName = GetSelectedFolderName();
            string currentFolderName = GetCurrentFolderName();

            // The single key is used only when the grid has nothing selected.
            if ((selectedMailKeys.Count == 0) && (m_sKey.Length > 0))
            {
                //try to use the passed, from the custom edit page, key instead
                selectedMailKeys.Add(m_sKey.ToString());
            }

            // If any value is empty, or the connection is not connected, nothing is moved, yet
            // doSubmit() is still registered below.
            if (selectedMailKeys.Count > 0 && selectedFolderName.Length > 0 && currentFolderName.Length > 0)
            {
                Dart.PowerTCP.Mail.Imap imap = ImapUtility.GetExistingImapConnection(this);

                if (imap.Connected)
                {
                    if (!MoveMessages(imap, selectedMailKeys, currentFolderName, selectedFolderName))
                    {
                        return;
                    }
                }
            }

            Page.RegisterStartupScript("SubmitScript", SessionVars.ScriptEnclose("doSubmit();"));
        }

        /// <summary>
        /// Returns false after it has shown an alert, so the caller skips doSubmit(). Work is done
        /// only when the connection's current mailbox full name compares equal to oldFolder.
        /// </summary>
        private bool MoveMessages(Dart.PowerTCP.Mail.Imap imap, ArrayList keys, string oldFolder, string newFolder)
        {
            if (imap.CurrentMailbox.FullName.CompareTo(oldFolder) == 0)
            {
                ArrayList imapMessages = new ArrayList();

                Dart.PowerTCP.Mail.Mailbox targetMailbox = null;

                try
                {
                    targetMailbox = ImapUtility.FindMailbox(imap, newFolder, false);

                }
                catch (Exception) { ThrowUpErrorMessage("GEN_EMAIL_MOVETO_CANTFINDTARGET"); return false; }


                // Runs before the lookups below, which search imap.CurrentMailbox.Messages.
                ImapUtility.RunLastSearchOnCurrentMailboxAndGetRough(this);

                // Every key is resolved before any copy is made, so a key that can't be found
                // stops the move with nothing changed.
                foreach (string key in keys)
                {
                    try
                    {
                        imapMessages.Add(ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, key.ToString(), this));
                    }
                    catch (Exception) { ThrowUpErrorMessage("GEN_EMAIL_MOVETO_CANTFINDSELECTEDMESSAGE"); return false; }
                }

                try
                {
                    // If a copy fails partway, the earlier messages are already copied and flagged
                    // but not purged.
                    foreach (Dart.PowerTCP.Mail.ImapMessage message in imapMessages)
                    {
                        message.CopyTo(targetMailbox);
                        message.Delete = true;
                    }
                }
                catch (Exception) { ThrowUpErrorMessage("GEN_EMAIL_MOVETO_CANTCOPYANDDELETE"); return false; }


                try
                {
                    // The purge comes only after every copy has succeeded, so originals are
                    // removed only once all copies exist in the target.
                    imap.CurrentMailbox.Purge();
                }
                catch (Exception) { ThrowUpErrorMessage("GEN_EMAIL_MOVETO_CANTPURGE") ; return false; }
            }
            else
            {
                ThrowUpErrorMessage("GEN_EMAIL_MOVETO_TARGETCANTBESAMEASORIG");
                return false;
            }
            return true;
        }
    }
}
