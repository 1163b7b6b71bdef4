/*
 * Works out which address book entry belongs to an email message and hands its key back to the
 * dialog that opened this page. Page_Load checks the login and reads the address book master from
 * session, then takes the message key from the query string. GetEmailAddress finds that message in
 * the session's current IMAP mailbox and picks a counterpart address. GetAssociatedAbEntryKey
 * searches the address book for that address. A found key is returned through a close script.
 * Otherwise the page stays open and shows the localized "can't find" message with its OK button.
 */
namespace Valraria.Employee.Dialogs.Email {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using Valraria.Data;
    using Valraria.Administrator;
    using Valraria.Employee;
    using Valraria.Employee.StaticClasses;

    using Dart.PowerTCP.Mail;

    /// <summary>
    /// Implements IRequiresSessionState because every step reads its state from Session: the string
    /// resources, the login, the address book master and the IMAP connection.
    /// </summary>
    public class ViewEntry : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        private StrResourceMgr m_StrResMgr;
        private String LoginString;
        private String key;
        private AddressBookMaster abMaster;
        private Preferences prefs;
        private int maxRecords = 0;

        // This is a workaround -- the global.asax is getting the correct profile - but the pages don't -- the compiler doesn't think that they're derived from the right page class
        protected new System.Web.Profile.DefaultProfile Profile { 
            get { 
                return (System.Web.Profile.DefaultProfile) Context.Profile; 
            }
        }
        protected new ASP.global_asax ApplicationInstance { 
            get { 
                return (ASP.global_asax) Context.ApplicationInstance;
            }
        }

        protected String interfaceStringDialogTitle = "";
        private bool CanContinue = true;

        /// <summary>
        /// Load the caption information for this page according to the language.
        /// </summary>
        private void SetInterfaceStrings() {
            // Runs from OnInit, so the resource manager must already be in session before the page
            // initializes.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            pageTitle.InnerText = m_StrResMgr.GetString(-1,"MNU_EMAIL_OPENABENTRY");
            // The label holds the failure text from the start, so every path that registers no
            // close script leaves this message on screen.
            lblMessage.Text = m_StrResMgr.GetString(-1,"GEN_EMAIL_OPENABENTRY_CANT_FIND_ASSOCIATED");
            OkButton.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_OK");
        }

        protected void Page_Load(Object sender, EventArgs e) {
            bool loginSuccessful = false;
            try {
                // Any exception from the login check or the session read counts as an expired
                // session, and the rest of the load is skipped.
                LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
                abMaster = (AddressBookMaster)(Session["maxAb"]);
                loginSuccessful = true;
            }
            catch {
                // The dialog closes with the marker 'sessionexpired' so the caller can tell this
                // case apart from a failed lookup.
                String startupScript = SessionVars.ScriptEnclose(
                      "window.returnValue='sessionexpired';"
                    + "window_close('sessionexpired');"
                );
                this.Page.RegisterClientScriptBlock("SessionExpired", startupScript);
            }
            if (loginSuccessful) {
                try {
                    // A missing "key" parameter makes the indexer return null, so ToString throws
                    // and control reaches the CloseError catch.
                    String emailId = Request.QueryString["key"].ToString();
                    if (0 < emailId.Length) {
                        string emailAddress = GetEmailAddress(emailId);
                        // Both helpers return "" rather than throwing, so each empty-string check
                        // is the only signal that the page should fall through to the "can't find"
                        // message.
                        if (0 < emailAddress.Length) {
                            String abEntryKey = GetAssociatedAbEntryKey(emailAddress);
                            if (0 < abEntryKey.Length) {
                                // A key "K" is embedded as window.returnValue='K' and passed to
                                // window_close('K').
                                this.Page.RegisterClientScriptBlock("CloseContinue"
                                                                    , SessionVars.ScriptEnclose(
                                                                          "window.returnValue='" + abEntryKey + "'; "
                                                                        + "window_close('" + abEntryKey + "');"));
                            }
                        }
                    }
                }
                catch (Exception) {
                    // Unexpected errors close the dialog with an empty return value instead of
                    // showing the message.
                    this.Page.RegisterClientScriptBlock("CloseError", SessionVars.ScriptEnclose(
                                                                      "window.returnValue=''; "
                                                                    + "window_close('');"));
                }
            }
            // Runs on every path, including the expired-session one.
            JavaScript.SetDefaultButton(this, OkButton.ID);
        } // end Page_Load

        private String GetEmailAddress(String messageId) {
            String result = "";
            try {
                Dart.PowerTCP.Mail.Imap m_Connection = (Imap) Session["ImapConnection"];
                // A missing session connection throws on .Connected, and the catch turns that into
                // "".
                if ((m_Connection.Connected) && (null != m_Connection.CurrentMailbox) && (0 < messageId.Length)) {
                    Dart.PowerTCP.Mail.MessageStream mess = ImapUtility.FindImapMessageInCollection(m_Connection.CurrentMailbox.Messages
                                                                                                    , messageId.ToString(), this).Get().Message;
                    // The case-insensitive compare treats "Sent Items" and "sent items" as the
                    // same folder, so sent mail is matched on its first recipient instead of its
                    // sender.
                    if (0 == String.Compare(m_Connection.CurrentMailbox.FullName, ImapUtility.GetImapSentItemsFolder(this), true)) {
                        // if this message is from the sent items folder use the to address
                        if (0 < mess.To.Count) {
                            result = mess.To[0].Address.Replace("<", "").Replace(">", "");
                        }
                    } // if message is not from the sent items folder just use the from address
                    else result = mess.From.Address.Replace("<", "").Replace(">", "");
                }
            }
            catch (Exception) {
                result = "";
            }
            return result;
        } // end GetEmailAddress

        private String GetAssociatedAbEntryKey(string emailAddress) {
            String result = "";
            if (0 < emailAddress.Length) {
                try {
                    AbEntryAccess m_Access = abMaster.CreateAbEntryAccess(LoginString);
                    // Double quotes are removed from the address before it goes into the quoted
                    // LIKE filter, so the address can't end the literal early.
                    AbEntryList nameList = m_Access.ReadList("LIKE(EmailAddresses,\"" + emailAddress.Replace("\"", "") + "\")", 1);
                    if (0 < nameList.Count) {
                        // When several entries match, only the first one returned is used.
                        result = nameList[0].Key;
                    }
                }
                catch (Exception) {
                }
            }
            return result;
        } // end GetAssociatedAbEntryKey

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e) {
            // The captions are set before InitializeComponent and base.OnInit, so the controls
            // carry the localized text before any load logic runs.
            SetInterfaceStrings();
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();

            base.OnInit(e);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
        }
        #endregion
    } // end class ViewEntry 
}
