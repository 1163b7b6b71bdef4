/*
 * Handles a request carrying "op" and "key" values: it reuses the IMAP connection that ImapUtility
 * finds for this page, then either sends NOOP to keep it alive ("keepalive") or adds the Seen flag
 * to the message matching the key ("markread"). The reply is plain text, either "SUCCESS" or
 * "FAILURE[code]", where the code says which step stopped the request. The page needs session
 * state, which implementing IRequiresSessionState gives it.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Mail;
using Dart.PowerTCP.Mail;

namespace Valraria.Employee.Services {
    /// <summary>
    /// Keeps the IMAP connection alive or marks a message as read.
    /// </summary>
    public class ImapOperation : System.Web.UI.Page, IRequiresSessionState {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        protected ASP.global_asax ApplicationInstance {
            get {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        private void Page_Load(object sender, System.EventArgs e) {
            bool bSuccess = false;
            // Stays "NO_IMAP" when there is no usable connection or when op matches neither known
            // value, so op=foo yields "FAILURE[NO_IMAP]".
            string sResultCode = "NO_IMAP";
            String sKey, sOp;
            try {
                // We're required to return success if everything went ok, failure if there was an issue communicating with the server.
                // Right now this is done by calling NOOP on the current mailbox
                sKey = "";
                sOp = "";
                try {
                    // A missing parameter makes Request["key"] null, so ToString throws and the
                    // catch turns it into an empty string; op is handled the same way.
                    sKey = Request["key"].ToString();
                }
                catch (Exception) {
                    sKey = "";
                }
                try {
                    sOp = Request["op"].ToString();
                }
                catch (Exception) {
                    sOp = "";
                }
                // An absent or empty op gives "MISSING_PARAM" without touching the connection.
                if (0 < sOp.Length) {
                    // Check whether we have an imap connection
                    Imap imap = ImapUtility.GetExistingImapConnection(this);
                    // A selected mailbox is required because both Noop and the flag change act on
                    // imap.CurrentMailbox.
                    if (null != imap && imap.Connected && imap.Connected && null != imap.CurrentMailbox) {
                        if (0 == sOp.CompareTo("keepalive")) {
                            ImapResponse response = imap.Noop();
                            if (ImapStatus.Ok.Equals(response.Status)) {
                                sResultCode = "";
                                bSuccess = true;
                            } else
                                sResultCode = "NOOP_FAIL";
                        } else if (0 == sOp.CompareTo("markread")) {
                            // Set before the lookup so that if finding the message, Get, or
                            // reading Seen throws, the outer catch reports
                            // "FAILURE[FIND_MESSAGE_FAIL]".
                            sResultCode = "FIND_MESSAGE_FAIL";
                            ImapMessage message = ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, sKey.ToString(), this).Get();
                            // A message that is already seen is not sent to the server and is
                            // reported as the failure "ALREADY_READ".
                            if (!message.Seen) {
                                ImapResponse response = imap.CurrentMailbox.Set(message, message, ImapFlagModifier.Add, ImapFlags.Seen);
                                if (ImapStatus.Ok.Equals(response.Status)) {
                                    sResultCode = "";
                                    bSuccess = true;
                                } else
                                    sResultCode = "MARKREAD_FAIL";
                            } else
                                sResultCode = "ALREADY_READ";
                        }
                    }
                } else
                    sResultCode = "MISSING_PARAM";
            }
            catch (Exception) {
                // The result code keeps whatever value was assigned last before the exception.
                bSuccess = false;
            }
            string sContent = bSuccess ? "SUCCESS" : "FAILURE[" + sResultCode + "]";
            Response.Clear();
            Response.ClearContent();
            Response.ClearHeaders();
            // Every possible reply is ASCII, so the character count equals the byte count.
            Response.AddHeader("Content-Length", sContent.Length.ToString());
            Response.AddHeader("content-disposition", "inline;filename=response.txt");
            Response.AddHeader("Cache-Control", "no-store");
            Response.ContentType = "text/plain";
            Response.Write(sContent);
            // Response.End stops the rest of page processing. It sits outside the try, so the
            // catch above never sees the abort it raises.
            Response.End();
        }

        /// <summary>
        /// InitializeComponent must attach Page_Load before base.OnInit, or the handler never runs
        /// and no reply is written.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
