/*
 * A dialog page that composes a text email from the logged-in user to address book entries or to
 * typed addresses, then closes itself with a `window.returnValue` of 'ok', 'cancel' or
 * 'sessionexpired'. The first request only checks the session and the user's own address, then
 * emits a script that marks `fakePostback` and resubmits the form. On that resubmitted request
 * `DefineInput` chooses the recipients from the query string and the posted hidden fields, and
 * `PrepareForm` fills the form. The Send and Cancel handlers call `DefineInput` again, because the
 * recipient fields are only set for the request that runs it, and they must be set before
 * `CollectFormData` or `DoSendEmail` reads them.
 */
namespace Valraria.External.Dialogs.EmailDialog {

    public class SendEmail : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

        /// <summary>
        /// Query-string key for a preset address. When it is non-empty, `DefineInput` picks the
        /// `EmailAddress` mode ahead of any selected or current keys.
        /// </summary>
        private const string EMAIL_QUERY_STRING_PARAMETER_NAME = "e";
        /// <summary>
        /// Query-string entry key. It is used only as a fallback when `hidCurrentKey` is empty, or
        /// in `None` mode.
        /// </summary>
        private const string ENTRY_KEY_QUERY_STRING_PARAMETER_NAME = "k";

        /// <summary>
        /// Holds entry keys separated by '|'. `GetBunchOfKeys` splits them.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentKey;
        /// <summary>
        /// Set to "postback" by the script from the first load, and cleared once that resubmission
        /// has been handled.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden fakePostback;
        protected System.Web.UI.WebControls.Label preselectedTo;
        protected System.Web.UI.WebControls.TextBox fieldTo;
        protected System.Web.UI.WebControls.TextBox fieldCc;
        protected System.Web.UI.WebControls.TextBox fieldBcc;
        protected System.Web.UI.WebControls.TextBox fieldSubject;
        protected System.Web.UI.WebControls.TextBox fieldBody;
        protected System.Web.UI.HtmlControls.HtmlInputFile fieldAttachment;
        /// <summary>
        /// Each hidden field keeps the last non-empty value of its file input.
        /// `PreserveAttachmentVS` writes it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidAttachment;
        protected System.Web.UI.HtmlControls.HtmlInputFile fieldAttachment2;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidAttachment2;
        protected System.Web.UI.HtmlControls.HtmlInputFile fieldAttachment3;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidAttachment3;
        protected System.Web.UI.HtmlControls.HtmlInputFile fieldAttachment4;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidAttachment4;
        protected System.Web.UI.WebControls.TextBox fieldNote;
        protected System.Web.UI.WebControls.CheckBox cbIncludeBody;
        protected System.Web.UI.WebControls.CheckBox cbSaveInDocs;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.HtmlControls.HtmlForm SendEmailForm;

        /// <summary>
        /// Recipient state that `DefineInput` resets and refills on each request that uses it.
        /// </summary>
        private string ToKey;
        private System.Collections.ArrayList ToKeys;
        private string ToEmail;
        private System.Collections.ArrayList ToEmails;
        private System.Collections.ArrayList CcEmails;
        private System.Collections.ArrayList BccEmails;
        private string LoginString;
        private Valraria.Data.AddressBookMaster abMaster;
        private Valraria.Data.AttachmentList attachmentList;
        private Valraria.Data.EmailAccess emailAccess;
        private Valraria.External.StaticClasses.Email.EmailParameterType paramType;
        /// <summary>
        /// Set by `CheckIfKeyHasEmail`. While it is true, `PrepareForm` does not re-enable the
        /// logging controls that `DisableAllControls` turned off.
        /// </summary>
        private bool NoEmailToSendTo;

        /// <summary>
        /// Any failure here, including a missing session object or a failed login check, lands in
        /// the catch block. The catch closes the dialog with 'sessionexpired' and skips all other
        /// work.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            try {
                LoginString = UserAccess.CheckLogin(this);
                abMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
                emailAccess = abMaster.CreateEmailAccess(LoginString);
            } catch {
                string script = "window.returnValue = 'sessionexpired';window.close();";
                this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(script));
                return;
            }
            // The first GET renders no recipients. The recipient data is read on the resubmitted
            // request, where the hidden fields' values are posted.
            if (!IsPostBack) {
                if (!emailAccess.IsEmailAddressDefinedForLoggedInUser()) {
                    this.Controls.Add(new System.Web.UI.LiteralControl(SessionVars.ScriptEnclose("alert(\"You cannot send an email because you haven't set up an email address in your profile. \");")));
                    DisableAllControls();
                    return;
                }
                this.Controls.Add(new System.Web.UI.LiteralControl("<script>GBI('fakePostback').value='postback'; document.forms[0].submit(); </script>"));
                return;
            }
            // Clearing the marker afterwards stops the Send or Cancel postback from being treated
            // as another fake postback.
            if (IsFakePostBack()) {
                DefineInput();
                PrepareForm();
                fakePostback.Value = "";
                return;
            }
            // Only real postbacks reach this line. Page_Load runs before the button click
            // handlers, so the attachment values are copied first.
            PreserveAttachmentsViewState();
        }

        private void PreserveAttachmentsViewState() {
            PreserveAttachmentVS(fieldAttachment, hidAttachment);
            PreserveAttachmentVS(fieldAttachment2, hidAttachment2);
            PreserveAttachmentVS(fieldAttachment3, hidAttachment3);
            PreserveAttachmentVS(fieldAttachment4, hidAttachment4);
        }

        /// <summary>
        /// Copies only non-empty values. An earlier hidden value therefore survives a postback
        /// where the file input comes back empty.
        /// </summary>
        private void PreserveAttachmentVS(System.Web.UI.HtmlControls.HtmlInputFile fieldFile, System.Web.UI.HtmlControls.HtmlInputHidden hidFile) {
            if (fieldFile.Value != "") {
                hidFile.Value = fieldFile.Value;
            }
        }

        /// <summary>
        /// Resets all recipient state, then picks the mode by priority: the e parameter, then the
        /// selected keys, then the current key, otherwise `None`. For example, with e=x and
        /// selected keys "a|b", the mode is `EmailAddress` and the selected keys are ignored.
        /// </summary>
        private void DefineInput() {
            ToKey = "";
            ToEmail = "";
            ToKeys = new System.Collections.ArrayList();
            ToEmails = new System.Collections.ArrayList();
            CcEmails = new System.Collections.ArrayList();
            BccEmails = new System.Collections.ArrayList();
            string emailParam = Request[EMAIL_QUERY_STRING_PARAMETER_NAME];
            string keyParam = Request[ENTRY_KEY_QUERY_STRING_PARAMETER_NAME];
            if (emailParam != null && emailParam != "") {
                paramType = Valraria.External.StaticClasses.Email.EmailParameterType.EmailAddress;
            } else if (GetBunchOfKeys().Count > 0) {
                paramType = Valraria.External.StaticClasses.Email.EmailParameterType.MultipleKeys;
            } else if (hidCurrentKey.Value != "") {
                paramType = Valraria.External.StaticClasses.Email.EmailParameterType.SingleKey;
            } else {
                paramType = Valraria.External.StaticClasses.Email.EmailParameterType.None;
            }
            switch (paramType) {
                case Valraria.External.StaticClasses.Email.EmailParameterType.None:
                    // In `None` mode a key can still come from the k parameter. Without one,
                    // `ToKey` stays "" and the To field must be typed.
                    if (keyParam != null && keyParam != "") {
                        ToKey = keyParam;
                        CheckIfKeyHasEmail(ToKey);
                    }
                    break;
                // This mode leaves `ToKey` empty and calls `CheckIfKeyHasEmail` for none of the
                // selected keys.
                case Valraria.External.StaticClasses.Email.EmailParameterType.MultipleKeys:
                    ToKeys = GetBunchOfKeys();
                    break;
                case Valraria.External.StaticClasses.Email.EmailParameterType.EmailAddress:
                    ToEmail = emailParam;
                    // The posted current key wins over the k parameter. `ToKey` can still be ""
                    // when neither is set, and that empty key is then passed to
                    // `CheckIfKeyHasEmail`.
                    ToKey = hidCurrentKey.Value;
                    if (ToKey == "" && keyParam != null && keyParam != "") {
                        ToKey = keyParam;
                    }
                    CheckIfKeyHasEmail(ToKey);
                    break;
                case Valraria.External.StaticClasses.Email.EmailParameterType.SingleKey:
                    ToKey = hidCurrentKey.Value;
                    if (ToKey == "" && keyParam != null && keyParam != "") {
                        ToKey = keyParam;
                    }
                    CheckIfKeyHasEmail(ToKey);
                    break;
            }
        }

        /// <summary>
        /// Example: "a|b||c" gives four items, one of them an empty string, because Split keeps
        /// empty parts. A value with no '|' gives one item, and an empty value gives an empty list.
        /// </summary>
        private System.Collections.ArrayList GetBunchOfKeys() {
            System.Collections.ArrayList keys = new System.Collections.ArrayList();
            if (hidSelectedValues.Value == "") {
                return keys;
            }
            if (hidSelectedValues.Value.IndexOf("|") > -1) {
                string[] parts = hidSelectedValues.Value.Split(new char[] { '|' });
                for (int i = 0; i < parts.Length; i++) {
                    keys.Add(parts[i]);
                }
                return keys;
            }
            keys.Add(hidSelectedValues.Value);
            return keys;
        }

        /// <summary>
        /// Resets the flag first, so only the latest check decides it. An empty best address
        /// triggers an alert, sets the flag and disables the form.
        /// </summary>
        private void CheckIfKeyHasEmail(string key) {
            NoEmailToSendTo = false;
            if (emailAccess.GetBestEmailAddress(key, true, false) == "") {
                this.Controls.Add(new System.Web.UI.LiteralControl(SessionVars.ScriptEnclose("alert(\"The entry you're trying to send an email to doesn't have an email address set up.\");")));
                NoEmailToSendTo = true;
                DisableAllControls();
            }
        }

        /// <summary>
        /// Shows the first entry that matches `ToKey` as an HTML-encoded "Name &lt;address&gt;". A
        /// preset `ToEmail` from the query string is kept; otherwise the entry's best address fills
        /// it.
        /// </summary>
        private void PrepareForm() {
            if (ToKey != "") {
                Valraria.Data.AbEntryAccess entryAccess = abMaster.CreateAbEntryAccess(LoginString);
                Valraria.Data.AbEntryList entries = entryAccess.ReadList(Search.KEY(ToKey));
                if (entries.Count > 0) {
                    if (ToEmail == "") {
                        ToEmail = emailAccess.GetBestEmailAddress(ToKey, true, false);
                    }
                    preselectedTo.Text = Server.HtmlEncode(entries[0].FullName.Value) + " &lt;" + Server.HtmlEncode(ToEmail) + "&gt;";
                }
            }
            // With selected keys this label replaces any single-entry label set above.
            if (ToKeys.Count > 0) {
                preselectedTo.Text = "&lt;On selected list&gt;";
            }
            string signature = "";
            // The signature replaces the whole body, preceded by two blank lines, so the user
            // types above it.
            if ((signature = emailAccess.GetEmailSignatureText()) != "") {
                fieldBody.Text = "\n\n" + signature;
            }
            // The note field and the include-body checkbox are enabled only when email logging is
            // defined for the user.
            if (!NoEmailToSendTo) {
                bool loggingDefined = emailAccess.IsEmailLoggingDefinedForLoggedInUser();
                fieldNote.Enabled = loggingDefined;
                if (loggingDefined) {
                    fieldNote.CssClass = "toolbar_entry_white";
                }
                cbIncludeBody.Enabled = loggingDefined;
            }
            JavascriptCheckMethods();
        }

        /// <summary>
        /// Emits the client function `checkInput`, which requires a subject and a body and caps the
        /// body at 51990 characters. Unlike `CollectFormData`, it does not trim the values, and the
        /// body cap exists only here.
        /// </summary>
        private void JavascriptCheckMethods() {
            string script = "<script>\r\n\t\t\t\tfunction checkInput () \r\n\t\t\t\t{\r\n\t\t\t\t\tvar BODY_LIMIT = 51990;\r\n\t\t\t\t\tif ( document.getElementById(\"fieldSubject\").value== \"\" )\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\talert (\"Email Subject cannot be empty.\");\r\n\t\t\t\t\t\treturn false;\r\n\t\t\t\t\t}\r\n\t\t\t\t\tif ( document.getElementById(\"fieldBody\").value== \"\" )\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\talert (\"Email body cannot be empty.\");\r\n\t\t\t\t\t\treturn false;\r\n\t\t\t\t\t}\r\n\t\t\t\t\tif ( document.getElementById(\"fieldBody\").value.length > BODY_LIMIT )\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\talert (\"The length of email body cannot be greater than \" + BODY_LIMIT + \" characters.\");\r\n\t\t\t\t\t\treturn false;\r\n\t\t\t\t\t}\r\n\t\t\t";
            // The To check is emitted only when no entry key or selected keys supply recipients,
            // matching the server check in `CollectFormData`.
            if (ToKey == "" && ToKeys.Count < 1) {
                script += "\r\n\t\t\t\t\tif ( document.getElementById(\"fieldTo\").value== \"\" )\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\talert (\"Field To: cannot be empty.\");\r\n\t\t\t\t\t\treturn false;\r\n\t\t\t\t\t}";
            }
            script += "\treturn true;\t\t}</script>";
            RegisterClientScriptBlock("check", script);
            // A false result from `checkInput` cancels the button's postback.
            btnSend.Attributes.Add("onclick", "return checkInput();");
        }

        protected override void OnInit(System.EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent() {
        }

        /// <summary>
        /// `DefineInput` runs so that `ClearEmailParams` knows the mode.
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e) {
            DefineInput();
            ClearEmailParams();
            string script = "window.returnValue = 'cancel';window.close();";
            this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(script));
        }

        /// <summary>
        /// The session keys are removed in every mode except `EmailAddress`, where they are kept.
        /// </summary>
        private void ClearEmailParams() {
            if (paramType != Valraria.External.StaticClasses.Email.EmailParameterType.EmailAddress) {
                Session.Remove("EmailParameter");
                Session.Remove("EmailParameterType");
            }
        }

        /// <summary>
        /// Any exception from validation, attachment handling or sending is shown as an alert, and
        /// the dialog stays open. The session parameters are cleared only after a successful send.
        /// </summary>
        protected void btnSend_Click(object sender, System.EventArgs e) {
            try {
                DefineInput();
                CollectFormData();
                DoSendEmail();
                string script = "alert('The message has been sent.'); window.returnValue = 'ok';window.close();";
                this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(script));
                ClearEmailParams();
            } catch (System.Exception ex) {
                SessionVars.Alert(this, "Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Order matters: the text checks come first, then the address lists, then the attachments,
        /// whose file-name checks can throw before the size check. The limit defaults to 1024 KB,
        /// an app setting overrides it, and 0 disables it.
        /// </summary>
        private void CollectFormData() {
            if (fieldSubject.Text.Trim() == "") {
                throw new System.Exception("Field Subject cannot be empty");
            }
            if (fieldBody.Text.Trim() == "") {
                throw new System.Exception("Body of email cannot be empty");
            }
            if (ToKey == "" && ToKeys.Count < 1 && fieldTo.Text == "") {
                throw new System.Exception("Field To: cannot be empty");
            }
            AddAddresses(ToEmails, fieldTo.Text);
            AddAddresses(CcEmails, fieldCc.Text);
            AddAddresses(BccEmails, fieldBcc.Text);
            attachmentList = new Valraria.Data.AttachmentList();
            int totalSize = 0;
            int limitInKB = 1024;
            if (System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"] != null) {
                limitInKB = System.Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"].ToString());
            }
            totalSize += AddAttachment(fieldAttachment);
            totalSize += AddAttachment(fieldAttachment2);
            totalSize += AddAttachment(fieldAttachment3);
            totalSize += AddAttachment(fieldAttachment4);
            // Registered again because a failed send re-renders the page, and the `checkInput`
            // script and the Send handler must be emitted again.
            JavascriptCheckMethods();
            // Example with a 1024 KB limit: 700 KB plus 400 KB is 1,126,400 bytes, which is over
            // 1,048,576, so the method throws. The message then reports 1100KB, with integer
            // division truncating, and the send is aborted.
            if (limitInKB != 0 && totalSize > limitInKB * 1024) {
                throw new System.Exception(string.Format("The total size of attachments you selected is {0}KB. Maximum allowed is {1}.\\nDue to this fact all of the attachments have been removed from the email.", System.Convert.ToInt32(totalSize / 1024), limitInKB));
            }
        }

        /// <summary>
        /// Reads the whole posted stream into one buffer and copies it into the attachment's
        /// `Data`. It returns the posted length in bytes, or 0 for an empty input.
        /// </summary>
        private int AddAttachment(System.Web.UI.HtmlControls.HtmlInputFile fieldFile) {
            if (fieldFile.Value == "") {
                return 0;
            }
            System.IO.Stream stream = fieldFile.PostedFile.InputStream;
            byte[] buffer = new byte[(int)stream.Length];
            stream.Read(buffer, 0, (int)stream.Length);
            Valraria.Data.Attachment attachment = new Valraria.Data.Attachment();
            attachment.Filename.Value = PrepareFileName(fieldFile.PostedFile.FileName);
            attachment.Data.Write(buffer, 0, (int)stream.Length);
            attachmentList.Add(attachment);
            return fieldFile.PostedFile.ContentLength;
        }

        /// <summary>
        /// Keeps the text after the last backslash, for browsers that post full client paths, then
        /// requires a dot and an extension of at most three characters. "C:\docs\report.pdf" gives
        /// "report.pdf", "notes.docx" throws the second error, and "README" throws the first. "a."
        /// passes, since its extension has zero characters.
        /// </summary>
        private string PrepareFileName(string raw_filename) {
            int index = -1;
            string fileName = raw_filename;
            if ((index = fileName.LastIndexOf("\\")) > -1) {
                fileName = fileName.Substring(index + 1);
            }
            if ((index = fileName.LastIndexOf(".")) == -1) {
                throw new System.Exception("Invalid attachment (ErrCode=0x80001131): unsupported file type.");
            }
            if (fileName.Substring(index + 1).Length > 3) {
                throw new System.Exception("Invalid attachment (ErrCode=0x80001132): unsupported file type.");
            }
            return fileName;
        }

        private void DoSendEmail() {
            // Makes one `SendTextEmail` call per selected key, each with the same typed lists,
            // body and attachment list. A null or non-string item reaches the call as null through
            // the `as` cast.
            if (ToKey == "" && ToKeys.Count > 0) {
                for (int i = 0; i < ToKeys.Count; i++) {
                    emailAccess.SendTextEmail(ToKeys[i] as string, ToEmail, ToEmails, CcEmails, BccEmails, fieldSubject.Text, fieldBody.Text, attachmentList, 1, cbIncludeBody.Checked, fieldNote.Text, cbSaveInDocs.Checked);
                }
                return;
            }
            if (ToKey != "") {
                emailAccess.SendTextEmail(ToKey, ToEmail, ToEmails, CcEmails, BccEmails, fieldSubject.Text, fieldBody.Text, attachmentList, 1, cbIncludeBody.Checked, fieldNote.Text, cbSaveInDocs.Checked);
                return;
            }
            // Typed addresses alone are sent without an entry key.
            if (ToEmails.Count > 0) {
                emailAccess.SendTextEmail(ToEmails, CcEmails, BccEmails, fieldSubject.Text, fieldBody.Text, attachmentList, 1, cbIncludeBody.Checked, fieldNote.Text, cbSaveInDocs.Checked);
                return;
            }
            // This is reached when there is neither an entry key nor a typed To address.
            throw new System.Exception("Unable to recognize any entries to send this email to.");
        }

        /// <summary>
        /// Splits on ';' without trimming, so "a@x; b@x;" adds "a@x", " b@x" and "". A blank line
        /// adds nothing, and a line without ';' is added as typed.
        /// </summary>
        private void AddAddresses(System.Collections.ArrayList arrList, string addressLine) {
            if (addressLine.Trim() != "") {
                if (addressLine.IndexOf(';'.ToString()) > -1) {
                    arrList.AddRange(addressLine.Split(new char[] { ';' }));
                    return;
                }
                arrList.Add(addressLine);
            }
        }

        private bool IsFakePostBack() {
            return fakePostback.Value == "postback";
        }

        /// <summary>
        /// Cancel stays enabled, so the dialog can still be closed after a blocking alert.
        /// </summary>
        private void DisableAllControls() {
            fieldTo.Enabled = false;
            fieldCc.Enabled = false;
            fieldBcc.Enabled = false;
            fieldSubject.Enabled = false;
            fieldBody.Enabled = false;
            fieldNote.Enabled = false;
            fieldTo.CssClass = "toolbar_entry_white_disabled";
            fieldCc.CssClass = "toolbar_entry_white_disabled";
            fieldBcc.CssClass = "toolbar_entry_white_disabled";
            fieldSubject.CssClass = "toolbar_entry_white_disabled";
            fieldBody.CssClass = "toolbar_entry_white_disabled";
            fieldNote.CssClass = "toolbar_entry_white_disabled";
            cbIncludeBody.Enabled = false;
            cbSaveInDocs.Enabled = false;
            btnSend.Enabled = false;
            fieldAttachment.Disabled = true;
            fieldAttachment2.Disabled = true;
            fieldAttachment3.Disabled = true;
            fieldAttachment4.Disabled = true;
        }
    }
}
