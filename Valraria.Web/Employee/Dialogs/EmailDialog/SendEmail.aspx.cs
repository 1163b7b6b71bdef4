/*
 * Backs a dialog that composes an email to address book entries or typed addresses, sends it, and
 * can save it as a document and log a note per entry. Page_Load builds data-access objects from
 * the session and, on the first request, emits a script that resubmits the form; on that fake
 * postback DefineInput turns query parameters and grid selections into ToKey, ToKeys and ToEmail,
 * and PrepareForm fills the editor. Later postbacks are steered by hidRefreshCmd, with the editor
 * text parked in the session. btnSend_Click runs DefineInput, CollectFormData and address checks,
 * then DoSendEmail sends. Hidden fields, ViewState and the session carry state between requests.
 */
namespace Valraria.Employee.Dialogs.EmailDialog
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using System.Collections.Generic;
    using System.Configuration;
	using System.IO;
	using System.Text;
    using Dart.PowerTCP.Mail;
	using Valraria.Administrator;
	using Valraria.Data;
	using static Valraria.Employee.StaticClasses.Email;
    using Valraria.Portal.Shared;
	using Valraria.Web;
	using Valraria.Web.UI;
	using Valraria.Web.UI.MaxGrid;

	/// <summary>
	/// Summary description for SendEmail.
	/// </summary>
	public class SendEmail : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		public SendEmail()
		{
		}

        /// <summary>
        /// Label texts the page markup can read. SetInterfaceStrings fills the session-timeout,
        /// expiry, subject, logging and note texts; the page-title, dialog-title, To, CC and BCC
        /// texts keep the empty string.
        /// </summary>
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringSessionTimeout = "";
        protected string interfaceStringSessionExpired = "";
        protected string interfaceStringExpireReason = "";
        protected string interfaceStringTo = "";
        protected string interfaceStringCC = "";
        protected string interfaceStringBCC = "";
        protected string interfaceStringSubject = "";
        protected string interfaceStringLogging = "";
        protected string interfaceStringTextForNote = "";

        /// <summary>
        /// Copies localized texts from the session's string resource manager into labels, buttons
        /// and the recipient-picker menus. It runs from OnInit, so m_StrResMgr is set before
        /// Page_Load and the event handlers, which read every later text through it. The three
        /// recipient buttons get " &gt;&gt;" appended, so a resource text "To" shows as "To
        /// &gt;&gt;".
        /// </summary>
        private void SetInterfaceStrings() 
        { 
            string button_suffix = " >>";
			m_StrResMgr  = (StrResourceMgr) Session["StringResourceManager"];
           
			pageTitle.InnerText		= m_StrResMgr.GetString( -1, "GEN_EMAIL_PAGE_TITLE" );
                
			interfaceStringSessionTimeout	= m_StrResMgr.GetString( -1, "MSG_LINK_SESSION_TIME_OUT" );
			interfaceStringSessionExpired	= m_StrResMgr.GetString( -1, "MSG_LINK_SESSION_EXPIRED" );
			interfaceStringExpireReason		= m_StrResMgr.GetString( -1, "MSG_LINK_SESSION_EXPIRED_REASON" );
			btnTo.Text					= m_StrResMgr.GetString( -1, "FLD_EMAIL_TO" ) + button_suffix;
            btnCc.Text					= m_StrResMgr.GetString( -1, "FLD_EMAIL_CC" ) + button_suffix;
            btnBcc.Text					= m_StrResMgr.GetString( -1, "FLD_EMAIL_BCC" ) + button_suffix;			
			interfaceStringSubject			= m_StrResMgr.GetString( -1, "FLD_EMAIL_SUBJECT");
            btnAttachments.Text			= m_StrResMgr.GetString( -1, "FLD_EMAIL_ATTACHMENTS");
			interfaceStringLogging			= m_StrResMgr.GetString( -1, "FLD_EMAIL_LOGGING" );  
			interfaceStringTextForNote		= m_StrResMgr.GetString( -1, "FLD_EMAIL_TEXT_FOR_NOTE" );
            cbIncludeBody.Text			= m_StrResMgr.GetString( -1, "FLD_EMAIL_INCLUDE_IN_NOTE" );
            cbSaveInDocs.Text			= m_StrResMgr.GetString( -1, "FLD_EMAIL_SAVE_IN_DOC" );
            btnLoggingDetails.Text		= m_StrResMgr.GetString( -1, "GEN_EMAIL_LOGGING_DETAILS" );
            btnSend.Text				= m_StrResMgr.GetString( -1, "GEN_EMAIL_SEND" );
			// Each recipient field has its own pair of picker menu items, labeled with the same
			// two resource texts.
			ddAbEntryChooserTo.InnerText = m_StrResMgr.GetString( -1, "MNU_EMAIL_RECIPIENT_PICKER_ABENTRY" );
            ddUserChooserTo.InnerText	= m_StrResMgr.GetString( -1, "MNU_EMAIL_RECIPIENT_PICKER_USER" );
			ddAbEntryChooserCc.InnerText = m_StrResMgr.GetString( -1, "MNU_EMAIL_RECIPIENT_PICKER_ABENTRY" );
            ddUserChooserCc.InnerText	= m_StrResMgr.GetString( -1, "MNU_EMAIL_RECIPIENT_PICKER_USER" );
			ddAbEntryChooserBcc.InnerText = m_StrResMgr.GetString( -1, "MNU_EMAIL_RECIPIENT_PICKER_ABENTRY" );
			ddUserChooserBcc.InnerText	= m_StrResMgr.GetString( -1, "MNU_EMAIL_RECIPIENT_PICKER_USER" );							
        }
        #region Properties

        /// <summary>
        /// Conveniently attach default objects.
        /// </summary>
        /// <returns>This value should be dereferenced just as in global Profile property.
        /// </returns>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            // Casts the context's profile to the default profile type; the new modifier hides the
            // page's inherited Profile member.
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        // Conveniently attach default objects.
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                // Casts to the class generated from the application's Global.asax, so members
                // defined there are reachable without a cast at each use.
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion Properties

        #region Event Handlers

        /// <summary>
        /// Runs on every request before the button and list event handlers, so the access objects,
        /// gridID and recipient fields it sets are already in place when those handlers run. The
        /// request kind decides the work: first request, fake postback, or a normal postback
        /// steered by hidRefreshCmd.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
		{			
			// Any failure while checking the login or building the access objects, such as a
			// missing "maxAb" session entry leaving abMaster null, is treated as an expired
			// session: the expiry panel replaces the dialog and the rest of the load is skipped.
			try
			{
				// CheckLogin yields the login string that every access object below is created
				// with.
				LoginString = Valraria.Employee.UserAccess.CheckLogin( this );
				abMaster    = (AddressBookMaster) Session[ "maxAb" ];				
				emailAccess = abMaster.CreateEmailAccess( LoginString );
				abAccess    = abMaster.CreateAbEntryAccess(LoginString);
				caseAccess  = abMaster.CreateCSCaseAccess(LoginString);
				oppAccess   = abMaster.CreateOpportunityAccess(LoginString);
				taskAccess  = abMaster.CreateTaskAccess(LoginString);
				appAccess   = abMaster.CreateAppointmentAccess(LoginString);
                oCfgAcc     = abMaster.CreateConfigSettingAccess(LoginString);
				currentUser = (User)Session["loggedInUser"];				
				if (!IsPostBack)
				{                	
					UserAccess userAccess = abMaster.CreateUserAccess( LoginString );
				}
			}
			catch
			{
				panelExpiredSession.Visible = true;
				SendEmailPanel.Visible       = false;
				return;
			}

          if (IsPostBack == false)
            {
                // The user's EMAIL_COMPOSE_HTML setting picks the starting format: 0 gives plain
                // text, any other value HTML, and no setting at all HTML. The editor configuration
                // file follows the same choice; ddlFormat_SelectedIndexChanged switches both
                // later.
                ConfigSetting setting = oCfgAcc.GetConfigSetting("", currentUser.UserId.Value, "EMAIL_COMPOSE_HTML", "");

                if (setting != null)
                {
                    this.ddlFormat.SelectedValue = (setting.IntegerValue.Value == 0) ? "TEXT" : "HTML";
                    this.UltimateEditor1.EditorSource = (setting.IntegerValue.Value != 0) ? "SendEmailHtml.xml" : "SendEmailText.xml";
                }
                else
                {
                    this.ddlFormat.SelectedValue = "HTML";
                    this.UltimateEditor1.EditorSource = "SendEmailHtml.xml";
                }
                // Two fresh ids name the session slots for the logging details: the main one and a
                // temporary copy (see btnLoggingDetails_OnClick). The hidden fields post back, so
                // both ids stay the same for the life of the dialog.
                this.hidLoggingDetailSessionId.Value = Guid.NewGuid().ToString();
                this.hidLoggingDetailTempSessionId.Value = Guid.NewGuid().ToString();                
            }

			// Subject input is limited to 255 characters through the rendered text box.
			fieldSubject.MaxLength = 255;

            // The client handler returns false, so clicking the attachments button runs the client
            // attachment function without posting the form.
            this.btnAttachments.Attributes.Add("onclick", "AttachFileAfterClick(); return false;");

            // In HTML mode a change of format first asks for confirmation with a resource text,
            // and a refusal restores the value saved when the page loaded; text mode submits at
            // once. The registration check keeps the startup script from being added twice in one
            // request.
            if ((this.ddlFormat.SelectedValue == "HTML") && !ClientScript.IsStartupScriptRegistered("FormatChange"))
            {
                ClientScript.RegisterStartupScript(this.GetType(), "FormatChange", "<script language=\"JavaScript\">var savedFormat=document.getElementById('" + ddlFormat.ClientID + "').value;function resetFormat(){document.getElementById('" + ddlFormat.ClientID + "').value=savedFormat;}</script>", false);
                ddlFormat.Attributes["onchange"] = "if (!confirm('" + m_StrResMgr.GetString( -1, "MSG_EMAIL_FORMAT_CHANGE_WARNING") + "')) resetFormat(); else this.form.submit();";
            }
            else
            {
                ddlFormat.Attributes["onchange"] = "this.form.submit();";
            }

            // Pairs client-side names with resource keys; the text generated from them through the
            // resource manager is registered as a script block, giving client script its localized
            // switch, merge-field and close confirmation messages.
            JSStringBuilder jsStrBldr = new JSStringBuilder (new string[,] {
                { "JSS_MsgSwitchConfirmationOneToSepABook",           "MSG_EMAIL_SWITCH_ONETOSEP_ABOOK" },
                { "JSS_MsgSwitchConfirmationOneToSepHotlist",         "MSG_EMAIL_SWITCH_ONETOSEP_HOTLIST" },
                { "JSS_MsgSwitchConfirmationOneToSepOpp",             "MSG_EMAIL_SWITCH_ONETOSEP_OPP" },
                { "JSS_MsgSwitchConfirmationOneToSepCSCase",          "MSG_EMAIL_SWITCH_ONETOSEP_CSCASE" },
                { "JSS_MsgSwitchConfirmationSepToOne",                "MSG_EMAIL_SWITCH_SEPTOONE" },
                { "JSS_MsgMergeFldConfirmation",                      "MSG_EMAIL_SENDWITH_MERGEFIELD" },
                { "JSS_CloseByXButton",                               "MSG_EMAIL_CLOSEBYXBUTTON" } });
        
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsStrBldr.GetGeneratedString(m_StrResMgr, true));
            
            // Keyboard order through the dialog: recipient buttons and fields, subject,
            // attachments, send and format options, note, logging and finally send.
            btnTo.TabIndex						= 0;
            fieldTo.TabIndex					= 1;
            btnCc.TabIndex						= 2;
            fieldCc.TabIndex					= 3;
            btnBcc.TabIndex						= 4;
            fieldBcc.TabIndex					= 5;
            fieldSubject.TabIndex				= 6;
            btnAttachments.TabIndex				= 7;
            txtAttachments.TabIndex				= 8;
            ddlSendOption.TabIndex				= 9;
            ddlFormat.TabIndex					= 10;
            fieldNote.TabIndex					= 12;
            cbIncludeBody.TabIndex				= 13;
            cbSaveInDocs.TabIndex				= 14;
            btnLoggingDetails.TabIndex			= 15;
            btnSend.TabIndex					= 16;            
            // Editor character cap of 51200, that is 50 × 1024.
            UltimateEditor1.MaxCharCount        = 51200;
            // The spell checker takes a comma-separated list of client IDs: the subject box and
            // the editor's text box.
            UltimateSpell.ControlIdsToCheck = this.fieldSubject.ClientID + "," + UltimateEditor1.TextBoxID;
            // Runs on every request, but does work only while the library attachments are not yet
            // marked loaded; it reports whether any selected library key matched no item, which
            // the first-request and fake-postback branch below turns into a warning.
            bool missingAttachments = LoadAttachmentsFromCompanyLibrary();
            UltimateEditor1.CreateFolderSubDirs = "";
            UltimateEditor1.DeleteSubDirs = "";
            UltimateEditor1.FileOverwriteSubDirs = "";
            UltimateEditor1.UploadSubDirs = "";
            UltimateEditor1.ViewSubDirs = "";            

			// Check which gridID is loaded to use the right Entrymanager to create cscases and oppurtunities.
			try
			{
				// gridID names the grid the dialog was opened from and selects the window mode and
				// entry manager: "abGrid" gives mode 1 and no manager, "oppGrid" mode 2 with an
				// opportunity manager, "cases" mode 3 with a case manager. Any other value keeps
				// mode 1 and a null manager. A request without gridID makes ToString throw, and
				// the catch turns that into an empty gridID.
				gridID	= Request["gridID"].ToString();
				if( gridID	== "abGrid" )
				{
					m_iWindowMode = 1;
					m_EntryAbMgr = null;
				}
				else if( gridID == "oppGrid" )
				{
					m_iWindowMode = 2;
					// The manager collects case or opportunity keys against their address book
					// keys. GetABEntryKeyOfCurrentEntry and GetListOfKeys add to it during
					// DefineInput, so it has to exist before DefineInput runs, and DoSendEmail
					// reads it back to fill merge fields per case or opportunity.
					m_EntryAbMgr = new EntryContactMgr( (int)EntryContactType.EntryContactTypeOpp);
				}
				else if( gridID == "cases" )
				{
					m_iWindowMode	= 3;
					m_EntryAbMgr = new EntryContactMgr( (int)EntryContactType.EntryContactTypeCSCase);
				}
			}
			catch
			{
				gridID = "";
			}
			// Written to a hidden field so the grid id reaches the client and posts back.
			hidGridID.Value = gridID;

			// The broken-attachment warning goes into a hidden field for the client to show; only
			// the first request and the fake postback set it.
			if(!IsPostBack || IsFakePostBack())
			{
				if(missingAttachments)
				{
					hidWarnBrokenAttachentMsg.Value = m_StrResMgr.GetString( -1, "MSG_CMPLIB_ITEM_NOTFOUND_1" );
				}
			}

			if (!IsPostBack )
			{

				// A user without an email address of their own gets an alert and a fully disabled
				// form, and no fake postback is triggered for this dialog.
				if (!emailAccess.IsEmailAddressDefinedForLoggedInUser())
				{
					this.Controls.Add( new LiteralControl( SessionVars.ScriptEnclose( "alert(\"" + m_StrResMgr.GetString( -1, "MSG_EMAIL_NOT_SETUP_PROFILE" ) + "\");") ) );
					DisableAllControls();				
				}
				else // serverside fakepostback
				{
					// Otherwise the page submits itself once with fakePostback set to "postback";
					// that request takes the IsFakePostBack branch below, which fills the
					// recipients and the editor content.
					this.Controls.Add( new LiteralControl( "<script language=\"javascript\">GBI('fakePostback').value='postback'; document.forms[0].submit(); </script>" ) );
				}
				// Saving to documents requires the document-insert right; the note field and its
				// include-body box need both the note-insert right and the user's email-to-note
				// logging option.
				cbSaveInDocs.Enabled		= currentUser.Rights.DocumentInsert.Value;
				fieldNote.Enabled			= cbIncludeBody.Enabled = currentUser.Rights.NoteInsert.Value && currentUser.Logging.EmailToNote.Value;

				// Get a path to message folder (To be used to temporarily contain message contents, etc) - Folder to delete after sent is called.
				System.Web.UI.HtmlControls.HtmlInputHidden	tempFilenameStore	= new System.Web.UI.HtmlControls.HtmlInputHidden();
				tempFilenameStore.Value						= "";
				// ImapUtility supplies the per-message working folder; it is kept in a hidden
				// field and in ViewState, and GetMessageFolderPath reads the ViewState copy on
				// later postbacks when attachments are collected.
				hidMessageFolderPath.Value					= ImapUtility.GetMessageFolderPath( ref tempFilenameStore, this.Page );
				ViewState["MessageFolderPath"]				= hidMessageFolderPath.Value;
			}
			else
			{
				if (IsFakePostBack())
				{
                    // The send-option items are added only on this pass; later postbacks get them
                    // back from the list's view state. The order matters: DefineInput sets the
                    // recipient fields that SetRadioButtonListItems and PrepareForm read.
                    LoadRadioButtonListItems();
					DefineInput();
                    SetRadioButtonListItems();
					PrepareForm();			
					// Clearing the flag makes every later postback take the normal branch.
					fakePostback.Value = "";
					// prevents jump to top of page after postback
					if (ToKey == "")
					{
						ToKey = "SendEmail";
					}
					// hidToKey carries the single recipient key, or "SendEmail" when there is
					// none, into the merge-field dialog call built in
					// UltimateEditor1_ToolbarItemRender.
					hidToKey.Value = ToKey;
				}
				else
				{
					// A non-empty command means the editor HTML was parked in the session by
					// CacheMessage before this postback, so it is restored first. Without a
					// command the recipients are rebuilt and the merge-field button state
					// refreshed.
					if (hidRefreshCmd.Value != "")
					{
						RetrieveCachedMessage();
					}
					else
					{
						DefineInput();
       					EnableOrDisableMergeFieldButton();
					}

					// Each handled command is cleared after use so a later postback does not
					// repeat it; a value not listed here stays in the field after the cached text
					// is restored.
					if (hidRefreshCmd.Value == "RefreshToField")
					{
						// RefreshToField: after the logging-details dialog returns, the recipients
						// are rebuilt and its logging choices read back from the temporary session
						// slot.
						DefineInput();
       					EnableOrDisableMergeFieldButton();
						RefreshOnReturnOfLoggingDetails();						
						hidRefreshCmd.Value = "";
					}
					else if (hidRefreshCmd.Value == "SwitchToOneEmail")
					{
						// SwitchToOneEmail: To is rebuilt from the recipient keys, unresolved [..]
						// merge fields are stripped and the address controls unlocked. The
						// NoMergeField variant below skips the stripping.
						PopulateToField();
						RemoveMergeFields();
						EnableButtonsAndFields();
						hidRefreshCmd.Value = "";
					}
					else if (hidRefreshCmd.Value == "SwitchToOneEmailNoMergeField")
					{
						PopulateToField();
						EnableButtonsAndFields();
						hidRefreshCmd.Value = "";
					}
					else if (hidRefreshCmd.Value == "SwitchToSeparately")
					{
						// SwitchToSeparately: the address controls are locked, To shows the
						// merge-to-list text, and CC and BCC are emptied.
						DisableButtonsAndFields();
						fieldTo.Text = m_StrResMgr.GetString( -1, "GEN_EMAIL_MERGE_TO_LIST");
						fieldCc.Text = "";
						fieldBcc.Text = "";
						hidRefreshCmd.Value = "";
					}
					else if (hidRefreshCmd.Value == "RemoveMergeFieldsAndSend")
					{
						// RemoveMergeFieldsAndSend: the merge fields are stripped and the message
						// sent with the same DefineInput, CollectFormData and DoSendEmail sequence
						// btnSend_Click uses, without re-running its address checks. Success
						// alerts, closes the dialog with "ok" and clears the session parameters;
						// failure shows the error and re-registers the checkInput script.
						RemoveMergeFields();
						hidRefreshCmd.Value = "";

						try
						{
							DefineInput();
							CollectFormData();
							DoSendEmail();
							string jsToCache = "alert(\"" + m_StrResMgr.GetString( -1, "MSG_EMAIL_SENT" ) + "\"); window.returnValue = 'ok'; window_close('ok');";
							this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(jsToCache));
							ClearEmailParams();
						}
						catch (Exception ex)
						{
							SessionVars.Alert(this, "Error: " + ex.Message); 
							JavascriptCheckMethods();
						}
					}
                    else if (hidRefreshCmd.Value == "DoNothing")
                    {
                        // DoNothing only clears the command; the cached text has already been put
                        // back above.
                        hidRefreshCmd.Value = "";
                    }
				}
			}
		}

		/// <summary>
		/// Adds the two send options: value "0" sends one message to all recipients, "1" one
		/// message per entry. The rest of the page tests SelectedIndex 0 and 1 for these two modes.
		/// </summary>
		private void LoadRadioButtonListItems()
		{
			ListItemCollection options = ddlSendOption.Items;
			options.AddRange( new ListItem[] { new ListItem( m_StrResMgr.GetString( -1, "GEN_EMAIL_SEND_OPTION_ONE_EMAIL" ), "0" ), new ListItem( m_StrResMgr.GetString( -1, "GEN_EMAIL_SEND_OPTION_SEPARATELY" ), "1" ) } );
		}

		/// <summary>
		/// One-message mode is chosen when DefineInput locked the option (a single or external
		/// recipient, or a library send) or the user's EMAIL_SEND_SEPARATELY setting is 0; a
		/// setting that cannot be read also counts as 0. Otherwise separately mode locks the
		/// address controls and puts the merge-to-list text in To.
		/// </summary>
		private void SetRadioButtonListItems()
		{
            if (ddlSendOption.Enabled == false || GetNumericConfigSettingValue(currentUser.UserId.ToString(), "EMAIL_SEND_SEPARATELY") == 0)
			{
				ddlSendOption.SelectedIndex = 0;                
                PopulateToField();
				EnableButtonsAndFields();
			}
			else
			{
				ddlSendOption.SelectedIndex = 1;
				DisableButtonsAndFields();
				fieldTo.Text = m_StrResMgr.GetString( -1, "GEN_EMAIL_MERGE_TO_LIST");
			}
		}

		/// <summary>
		/// Turns the request's query parameters and grid selection into the recipient state:
		/// paramType, ToKey, ToKeys and ToEmail, plus whether the send option may change. The e
		/// parameter takes precedence over cl, which takes precedence over entrySelection. It is
		/// called from many places, sometimes several times in one request.
		/// </summary>
		private void DefineInput()
		{
			// With the session gone the expiry panel is shown and the recipient fields are left
			// untouched.
			if (Session["maxAb"] == null)
			{
				panelExpiredSession.Visible	= true;
				SendEmailPanel.Visible		= false;
				return;
			}

			// Reset so repeated calls rebuild rather than append; ToExtraEmails, CcEmails and
			// BccEmails are filled later by CollectFormData.
			ToKey = "";
			ToEmail = "";
			ToKeys = new ArrayList();
			ToExtraEmails = new ArrayList();
			CcEmails = new ArrayList();
			BccEmails = new ArrayList();

			///////////////////////////////////////////////////
			// SET INPUTPARAMETERS
			///////////////////////////////////////////////////
			string EntryEmailAddress	= Request[EMAIL_QUERY_STRING_PARAMETER_NAME];
			// k carries an entry key, used by the empty, external and single-entry modes when no
			// other key is known.
			string EntryKey				= Request[ENTRY_KEY_QUERY_STRING_PARAMETER_NAME];
			string companyLibraryParam	= Request[COMPANY_LIBRARY_QUERY_STRING_PARAMETER_NAME];
			// entrySelection picks the source: "0" the current entry, "1" the grid selection, "2"
			// every row of the grid.
			string EntrySelection		= Request["entrySelection"];

			MaxPageKeyManager pageKeyManager;
			string key;

			///////////////////////////////////////////////////
			// define optional parameters
			///////////////////////////////////////////////////
            if (EntryEmailAddress != null && EntryEmailAddress != "")
            {
				// Parameter key is optional
                ddlSendOption.Enabled = false;
				// e = "1" opens an empty dialog; any other non-empty value is an external address
				// that becomes ToEmail. Either way the send option is locked.
				if (EntryEmailAddress == "1")
					paramType = EmailParameterType.ValrariaClick2EmailEmpty;
				else
					paramType = EmailParameterType.ExternalEmailAddress;
            }
			else if (companyLibraryParam != null)
			{
				// needed if language is selected
				pageKeyManager = new MaxPageKeyManager(this.Page);

				// check pagekeymanager for company library item
				if ((key = pageKeyManager.GetKey(1)) != string.Empty)
				{
					// cl marks a company-library send: the key the page key manager returns for
					// GetKey(1) becomes the current key; without one the dialog opens empty.
					paramType = EmailParameterType.ValrariaClick2Email;
					hidCurrentKey.Value = key;
				}
				else
					paramType = EmailParameterType.ValrariaClick2EmailEmpty;

                // Library sends lock the option, suppress the missing-address alert by pre-setting
                // its shown flag, and disable the merge-field button.
                ddlSendOption.Enabled = false;
                hidNoEmailMessageShown.Value = "yes";
				UltimateEditor1.LoadToolbarsFromXml();
				UltimateEditor1.Toolbars["Toolbar1"]["MergeField"].Enabled = false;
			}
			else if (EntrySelection != null)
			{
				if (EntrySelection == "0")
				{// current selection
					ddlSendOption.Enabled = false;
					// entrySelection "0" needs a currentEntryKey parameter, or ToString throws.
					// The key may belong to a case, opportunity, appointment or task and is mapped
					// to its address book entry.
					currentEntryKey = Request["currentEntryKey"].ToString();
					currentEntryKey = GetABEntryKeyOfCurrentEntry(currentEntryKey);
					if (currentEntryKey != null && currentEntryKey != "")
						paramType = EmailParameterType.ValrariaClick2Email;
					else
						paramType = EmailParameterType.ValrariaClick2EmailEmpty;
				}
				else if (EntrySelection == "1")
				{// selection
					// The send option stays open only with two or more selected keys; a single key
					// locks it to one message.
					if (GetBunchOfKeys().Count > 0)
					{
                        ddlSendOption.Enabled = GetBunchOfKeys().Count > 1;
						paramType = EmailParameterType.ValrariaMultipleKeyClick2Email;
					}
					else if (hidCurrentKey.Value != "")
					{// ad hoc in search result
                        ddlSendOption.Enabled = false;
						paramType = EmailParameterType.ValrariaClick2Email;
					}
					else
					{// no selected or current route
                        ddlSendOption.Enabled = false;
						paramType = EmailParameterType.ValrariaClick2EmailEmpty;
					}
				}
				else if (EntrySelection == "2")
				{// view
					// As with the selection, the option is offered only when the grid yields at
					// least two keys.
					if (GetListOfAllKeys().Count > 0)
					{
                        ddlSendOption.Enabled = GetListOfAllKeys().Count > 1;
						paramType = EmailParameterType.ValrariaMultipleKeyClick2Email;
					}
					else
					{// bad view -- no hits
                        ddlSendOption.Enabled = false;
						paramType = EmailParameterType.ValrariaClick2EmailEmpty;
					}
				}
				else
				{// ilegal
                    ddlSendOption.Enabled = false;
					paramType = EmailParameterType.ValrariaClick2EmailEmpty;
				}
			}

			// add client script only in first postback
			bool genScriptRegardless = false;
			// genScriptRegardless is true only for the first call that finds the flag unset; the
			// flag is set at once and posts back, so the missing-address alerts below appear once
			// per dialog even though DefineInput runs many times.
			if (hidNoEmailMessageShown.Value != "yes")
			{
				genScriptRegardless = true;
				hidNoEmailMessageShown.Value = "yes";
			}

			// Fills the recipient fields for the chosen mode. With none of e, cl and
			// entrySelection present, paramType keeps the value from an earlier call in this
			// request, or the enum's default value.
			switch (paramType)
			{
				case EmailParameterType.ValrariaClick2EmailEmpty:// EmailViaSelectableABEntryNoEntry mode
					// A k parameter in empty mode names a single entry; it is mapped to its
					// address book key and remembered as the current key.
					if (EntryKey != null && EntryKey != "")
					{// public component by route
						EntryKey = GetABEntryKeyOfCurrentEntry(EntryKey);
						ToKey = EntryKey;
						hidCurrentKey.Value = ToKey;
						if (genScriptRegardless)
						{
							CheckEmail(ToKey, genScriptRegardless);
						}
					}
					break;
				case EmailParameterType.ValrariaMultipleKeyClick2Email:// EmailViaSelectableABEntry mode
					// With entrySelection, "2" takes every grid row and any other value the
					// selection; without it the selection is used.
					if (EntrySelection != null)
					{// new implementation of bulk emailing
						if (EntrySelection == "2")
						{// all hits
							ToKeys = GetListOfAllKeys();
						}
						else
						{// selected hits
							ToKeys = GetBunchOfKeys();
						}
					}
					else
					{// old implementation of bulk emailing
						ToKeys = GetBunchOfKeys();
					}
					if (genScriptRegardless)
					{
						CheckEmails(ToKeys, genScriptRegardless);
					}
					break;
				case EmailParameterType.ExternalEmailAddress:// Generally where user clicked on email mailto link
					// The external address becomes ToEmail; the entry key comes from the
					// current-key field first and from k second, and may stay empty.
					ToEmail = EntryEmailAddress;
					ToKey = hidCurrentKey.Value;
					if (ToKey == "" && EntryKey != null && EntryKey != "")
					{// public component by random key
						ToKey = EntryKey;
					}
					if (genScriptRegardless)
					{
						CheckEmail(ToKey, genScriptRegardless);
					}
					break;
				case EmailParameterType.ValrariaClick2Email:// EmailViaSelectableABEntry mode
					// The single key is the mapped current entry for selection "0", otherwise the
					// current-key field; k is the last resort.
					if (EntrySelection != null)
					{// new implementation of bulk emailing
						if (EntrySelection == "0")
						{// current key selected
							ToKey = currentEntryKey;
						}
						else
						{// ad hoc in search result
							ToKey = hidCurrentKey.Value;
						}
					}
					else
					{// old implementation of bulk emailing
						ToKey = hidCurrentKey.Value;
					}
					if (ToKey == "" && EntryKey != null && EntryKey != "")
					{// public component by random key
						ToKey = EntryKey;
					}
					if (genScriptRegardless)
					{
						CheckEmail(ToKey, genScriptRegardless);
					}
					break;
			}
		}

		/// <summary>
		/// Maps a case, opportunity, appointment or task key to the address book entry it belongs
		/// to; any other key comes back unchanged. Case and opportunity pairs are also recorded in
		/// m_EntryAbMgr, which needs the manager Page_Load creates for the "cases" and "oppGrid"
		/// grids. A failed lookup returns "" rather than the input, e.g. for a case with neither
		/// contact nor parent.
		/// </summary>
		private string GetABEntryKeyOfCurrentEntry(string entryKey)
		{
			string entryABKey = entryKey;
			MxKey currentKey = new MxKey(entryKey);

			if (currentKey.IsForObject("CSCase") == true)
			{
				entryABKey = GetCSCaseABEntryKey(entryKey);
				if (!string.IsNullOrEmpty(entryABKey))
				{
					this.m_EntryAbMgr.Add(entryKey, entryABKey);
				}
			}
			else if (currentKey.IsForObject("Opportunity") == true)
			{
				entryABKey = GetOpportunityABEntryKey(entryKey);
				if (!string.IsNullOrEmpty(entryABKey))
				{
					this.m_EntryAbMgr.Add(entryKey, entryABKey);
				}
			}
			else if (currentKey.IsForObject("Appointment") == true)
			{
				entryABKey = GetAppointmentABEntryKey(entryKey);
			}
			else if (currentKey.IsForObject("Task") == true) 
			{
				entryABKey = GetTaskABEntryKey(entryKey);
			}

			return entryABKey;
		}

		/// <summary>
		/// Reads the case by key and returns its contact key, or its parent key when there is no
		/// contact; "" when the case is not found or has neither. Only the first match counts.
		/// </summary>
		private string GetCSCaseABEntryKey(string csCaseKey)
		{
			string entryABKey = "";
			CSCaseList cases = this.caseAccess.ReadList(Search.KEY(csCaseKey));
			if (cases.Count > 0)
			{
				if (!string.IsNullOrEmpty(cases[0].ContactKey.Value))
				{
					entryABKey = cases[0].ContactKey.Value;
				}
				else if (!string.IsNullOrEmpty(cases[0].ParentKey))
				{
					entryABKey = cases[0].ParentKey;
				}
			}

			return entryABKey;
		}

		/// <summary>
		/// Same rule for opportunities: contact key first, then parent key, else "".
		/// </summary>
		private string GetOpportunityABEntryKey(string oppKey)
		{
			string entryABKey = "";
			OpportunityList opps = this.oppAccess.ReadList(Search.KEY(oppKey));
			if (opps.Count > 0)
			{
				if (!string.IsNullOrEmpty(opps[0].ContactKey.Value))
				{
					entryABKey = opps[0].ContactKey.Value;
				}
				else if (!string.IsNullOrEmpty(opps[0].ParentKey))
				{
					entryABKey = opps[0].ParentKey;
				}
			}

			return entryABKey;
		}

		/// <summary>
		/// Returns the single entry linked to the appointment, or the appointment's parent when
		/// none is linked. With two or more linked entries there is no single recipient and "" is
		/// returned.
		/// </summary>
		private string GetAppointmentABEntryKey(string appKey)
		{
			string entryABKey			= "";
			AppointmentList appointments	= this.appAccess.ReadListSpecial(appKey, "", "", "", "", false, 1);

			if (appointments.Count > 0 && appointments[0].AbEntryKeys.Count <= 1)
			{
				if (appointments[0].AbEntryKeys.Count == 1)
				{
					entryABKey = appointments[0].AbEntryKeys[0].ToString();
				}
                else if (!string.IsNullOrEmpty(appointments[0].ParentKey.Value))
                {
                    entryABKey = appointments[0].ParentKey.Value;
                }
			}

			return entryABKey;
		}

		/// <summary>
		/// Tasks prefer the parent contact key and fall back to the parent key; "" when neither is
		/// set or the task is not found.
		/// </summary>
		private string GetTaskABEntryKey(string taskKey)
		{
			string		entryABKey	= "";
			TaskList	tasks		= this.taskAccess.ReadList(Search.KEY(taskKey));

			if (tasks.Count > 0)
			{
				if (!string.IsNullOrEmpty(tasks[0].ParentContactKey.Value))
				{
					entryABKey = tasks[0].ParentContactKey.Value;
				}
				else if (!string.IsNullOrEmpty(tasks[0].ParentKey.Value))
				{
					entryABKey = tasks[0].ParentKey.Value;
				}
			}
			return entryABKey;
		}

		/// <summary>
		/// Collects address book keys for every row (allKeys) or for the selection of the grid
		/// named by gridID. The grid's data provider is found on this page or built fresh. Case and
		/// opportunity rows are mapped to their entries and recorded in m_EntryAbMgr, task-grid
		/// rows go through the appointment or task mapping, and rows that map to no entry are
		/// skipped. An unknown gridID yields an empty list.
		/// </summary>
		private ArrayList GetListOfKeys(bool allKeys)
		{
			ArrayList lstKeys = new ArrayList();

			switch(this.gridID)
			{
				case "abGrid":
					// Address book rows already hold entry keys and are passed through unchanged.
					ABGridDataProvider abProvider = (ABGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, this.gridID);
					if (abProvider == null)
						abProvider = new ABGridDataProvider(abMaster, LoginString, currentUser);

					if (allKeys)
						lstKeys = abProvider.AllKeys;
					else
						lstKeys = abProvider.Selection;

					break;
				case "cases":
					CSGridDataProvider caseProvider = (CSGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, this.gridID);
					if (caseProvider == null)
						caseProvider = new CSGridDataProvider(abMaster, LoginString, currentUser);

					ArrayList caseKeys;
					if (allKeys)
						caseKeys = caseProvider.AllKeys;
					else
						caseKeys = caseProvider.Selection;

					// A case with neither contact nor parent is dropped; each other case adds both
					// the mapping and its entry key, so two cases of one contact put that key in
					// the list twice.
					foreach (string caseKey in caseKeys)
					{
						string abEntryKey = GetCSCaseABEntryKey(caseKey);
						if (!string.IsNullOrEmpty(abEntryKey))
						{
							this.m_EntryAbMgr.Add(caseKey, abEntryKey);
							lstKeys.Add(abEntryKey);
						}
					}

					break;
				case "oppGrid":
					OppGridDataProvider oppProvider = (OppGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, this.gridID);
					if (oppProvider == null)
						oppProvider = new OppGridDataProvider(abMaster, LoginString, currentUser);

					ArrayList oppKeys;
					if (allKeys)
						oppKeys = oppProvider.AllKeys;
					else
						oppKeys = oppProvider.Selection;

					foreach (string oppKey in oppKeys)
					{
						string abEntryKey = GetOpportunityABEntryKey(oppKey);
						if (!string.IsNullOrEmpty(abEntryKey))
						{
							this.m_EntryAbMgr.Add(oppKey, abEntryKey);
							lstKeys.Add(abEntryKey);
						}
					}

					break;
				case "tasks":
					TaskGridDataProvider taskProvider = (TaskGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, this.gridID);
					if (taskProvider == null)
						taskProvider = new TaskGridDataProvider(abMaster, LoginString, currentUser, m_StrResMgr);

					ArrayList taskKeys;
					if (allKeys)
						taskKeys = taskProvider.AllKeys;
					else
						taskKeys = taskProvider.Selection;

					// Task-grid rows may be appointments or tasks; other key kinds are ignored,
					// and no mapping is recorded because m_EntryAbMgr stays null for this grid.
					foreach (string taskKey in taskKeys)
					{
						MxKey key = new MxKey(taskKey);
						if (key.IsForObject("Appointment") == true)
						{
							string abEntryKey = GetAppointmentABEntryKey(taskKey);
							if (!string.IsNullOrEmpty(abEntryKey))
							{
								lstKeys.Add(abEntryKey);
							}
						}
						else if (key.IsForObject("Task") == true)
						{
							string abEntryKey = GetTaskABEntryKey(taskKey);
							if (!string.IsNullOrEmpty(abEntryKey))
							{
								lstKeys.Add(abEntryKey);
							}
						}
					}
					break;
			}

			// For the selection only, an empty result falls back to the request's current entry
			// mapped to its address book key. currentEntryKey is required here: without it
			// ToString throws.
			if (!allKeys)
			{
				// the new implementation of bulk emailing, taking currently selected entry
				this.currentEntryKey = Request["currentEntryKey"].ToString();
				if (lstKeys.Count == 0 && !string.IsNullOrEmpty(this.currentEntryKey))
				{
					this.currentEntryKey = this.GetABEntryKeyOfCurrentEntry(this.currentEntryKey);
					lstKeys.Add(this.currentEntryKey);
				}
			}

			return lstKeys;
		}
			 
		/// <summary>
		/// Selected rows, or the current entry when nothing is selected.
		/// </summary>
		private ArrayList GetBunchOfKeys()
		{
			return GetListOfKeys(false);
		}

		/// <summary>
		/// Every row of the grid, without the current-entry fallback.
		/// </summary>
		private ArrayList GetListOfAllKeys()
		{
			return GetListOfKeys(true);
		}

		/// <summary>
		/// Pop a alert box to reflect the fact that the ABEntry does not have email address
		/// </summary>
		/// <param name="key">ABEntry Key</param>
		/// <param name="popMessage">determines if popMessage (pop the alert message box); if not, just set send button to disable</param>
		/// <returns>True if ABEntry has Email Address</returns>
		private bool CheckEmail(string key, bool popMessage)
		{
			// Without a usable address: in one-message mode only an alert is queued; in separately
			// mode the alert also closes the dialog with "cancel".
			if (CheckEmailToSendTo(key) == false)
			{
				if (popMessage == true)
				{
					// "MSG_EMAIL_ENTRY_NOT_SETUP"
					string jsToCache = "";
					if (ddlSendOption.SelectedIndex == 0)
					{
						jsToCache = "alert(\"" + m_StrResMgr.GetString( -1, "MSG_EMAIL_ENTRY_NOT_SETUP") + "\");";
					}
					else
					{
						jsToCache = "alert(\"" + m_StrResMgr.GetString( -1, "MSG_EMAIL_ENTRY_NOT_SETUP_SEPARATELY_MODE") +  "\"); window.returnValue='cancel'; window_close('cancel');";
					}					
					this.Controls.Add( new LiteralControl( SessionVars.ScriptEnclose( jsToCache ) ) );
				}
			}
			// The address is looked up again for the result; true means one was found.
			return CheckEmailToSendTo(key);
		}

		/// <summary>
		/// Pop a alert box to reflect the fact that the ABEntry does not have email address
		/// </summary>
		/// <param name="key">ABEntry Key</param>
		/// <param name="popMessage">determines if popMessage (pop the alert message box); if not, just set send button to disable</param>
		/// <returns>True if ABEntry has Email Address</returns>
		private bool CheckEmails(ArrayList ToKeys, bool popMessage)
		{
			// Counts the keys whose best address is empty.
			int count = 0;
			for (int i = 0; i < ToKeys.Count; i++)
			{
				if (!CheckEmailToSendTo(ToKeys[i].ToString()))
				{
					count++;
				}
			}

			if (count > 0)
			{
				if (popMessage == true)
				{
					string jsToCache = "";
					// if only one has email or none of them has an email, do as we used to.
					if (ddlSendOption.SelectedIndex == 0)
					{
						jsToCache = "alert(\"" + m_StrResMgr.GetString( -1, "MSG_EMAIL_ENTRIES_NOT_SETUP") +  "\");";
					}
					// since there are more than one ABEntry without email address, and the email is in separate mode,
					// I need to check if there is any ones without email
					else
					{
						// Example in separately mode: 1 of 3 keys missing gives a plain alert and
						// the dialog stays; 1 of 1 missing closes it with the singular message; 2
						// of 2 missing closes it with the plural one.
						if (count < ToKeys.Count)
						{
							jsToCache = "alert(\"" + m_StrResMgr.GetString( -1, "MSG_EMAIL_ENTRIES_NOT_SETUP") +  "\");";
						}
						else if (count == 1)
						{
							jsToCache = "alert(\"" + m_StrResMgr.GetString( -1, "MSG_EMAIL_ENTRY_NOT_SETUP_SEPARATELY_MODE") +  "\"); window.returnValue='cancel'; window_close('cancel');";
						}
						else
						{
							jsToCache = "alert(\"" + m_StrResMgr.GetString( -1, "MSG_EMAIL_ENTRIES_NOT_SETUP_SEPARATELY_MODE") +  "\"); window.returnValue='cancel'; window_close('cancel');";
						}
					}
					
					this.Controls.Add( new LiteralControl( SessionVars.ScriptEnclose( jsToCache ) ) );
				}
			}

			// True when at least one key has an address; an empty list counts as none and returns
			// false.
			if (count >= ToKeys.Count)
			{
				return false;
			}
			return true;
		}

        /// <summary>
        /// An entry can be mailed when GetBestEmailAddress finds a non-empty address for it.
        /// </summary>
        private bool CheckEmailToSendTo(string key)
        {
			bool emailToSendTo = true;
			if (emailAccess.GetBestEmailAddress(key, true, false) == "")
				emailToSendTo = false;
			return emailToSendTo;
		}

		/// <summary>
		/// Fills the editor, subject and To on the fake postback. When the request asks for an
		/// appointment notification (appnot = "1") and the session holds the most recent
		/// appointment note, that note becomes the message; otherwise the editor gets the default
		/// template, the signature and, for a reply or forward, the quoted message. Either way the
		/// note and document boxes take the user's defaults and the checkInput script is
		/// registered.
		/// </summary>
		private void PrepareForm()
		{
			User LoggedInUser = (User) Session["loggedInUser"];

			bool SignatureAlreadyAdded = false;

			object appnot = Request["appnot"];
			object EmailTextRecentlyLoggedInNote = Session["MostRecentLoggedNoteForAppointment"];
			if (appnot != null && appnot.ToString().CompareTo("1") == 0 &&
				EmailTextRecentlyLoggedInNote != null && 0 < EmailTextRecentlyLoggedInNote.ToString().Length)
			{
				SignatureAlreadyAdded = true;
			}

			if (SignatureAlreadyAdded == true)
			{
				string email		= EmailTextRecentlyLoggedInNote.ToString();
										
				// The note may start with a recipient list ended by "<</////>>"; what precedes it
				// goes to To. Example: "T<</////>>Heading\r\n..." gives To "T" and leaves
				// "Heading\r\n..." to parse.
				int seperator		= email.IndexOf("<</////>>");
				string to			= "";

				if (0 <= seperator)
				{
					to				= email.Substring(0, seperator);
					email			= email.Substring(seperator + "<</////>>".Length);		 
				}
				int a				= email.IndexOf("\r\n");
				string subject		= "";
											
				// The first line is the note's heading, so the note needs at least one CRLF or
				// Substring with a = -1 throws. A heading containing "Created" is replaced by the
				// resource notification subject.
				string line1		= email.Substring(0, a);
				if (-1 < line1.IndexOf("Created"))
				{
					line1			= m_StrResMgr.GetString( -1, "GEN_APPOINTMENT_NOTIFICATION_EMAIL_SUBJECT");
				}

				string eventsubject = "";
				try
				{	
					// 10 is the length of "\r\nSubject:", so subPos points just after the colon
					// and the event subject runs to the end of that line. Example:
					// "...\r\nSubject: Review\r\n..." yields " Review", trimmed to "Review",
					// giving the subject "<heading> - Review". An exception here leaves the event
					// subject empty.
					int subPos		= email.IndexOf("\r\nSubject:") + 10;				
					eventsubject	= email.Substring(subPos, email.IndexOf("\r\n", subPos) - subPos);
				}
				catch(Exception){ /*subject not found; use default*/}

				subject				= string.Format("{0} - {1}", line1, eventsubject.Trim());				
				if (-1 == line1.IndexOf("Deleted"))
				{// during create / update only

					// Except for deletions, the RSVP reminder paragraph goes in at the first blank
					// line found from five characters into the "\r\n\r\nAttendee" block, so it
					// lands after that block.
					int n		= email.IndexOf("\r\n\r\n", email.IndexOf("\r\n\r\nAttendee") + 5);
					email		= email.Substring(0, n).Trim("\r\n".ToCharArray()) + "\r\n\r\n" +
								  m_StrResMgr.GetString( -1, "GEN_APPOINTMENT_NOTIFICATION_RSVP_REMINDER") + "\r\n\r\n" +
								  email.Substring(n).Trim("\r\n".ToCharArray());
				}

				// remove first line, and convert EOLs to <br />
				string msgBody		= email.Substring(a + "\r\n".Length).TrimStart("\r\n".ToCharArray()).Replace("\r\n", "<br />").Replace("  ", "&nbsp;&nbsp;");			
				// Leading CR/LF after the heading are trimmed, and double spaces become two &nbsp;
				// so indentation survives in HTML.
				UltimateEditor1.EditorHtml		= msgBody;		 
				fieldSubject.Text	= subject;
				fieldTo.Text		= to;
			
				// It is used if the recipient is an user (which is not a contact) , otherwise, it will get the reference out of the ToKeys
				ToKey = "";
				// With the keys cleared, the checkInput script registered below also requires the
				// To field.
				ToEmail = "";
				ToKeys.Clear();
			}
			else // SignatureAlreadyAdded == false					
			{// process for the editor initialization starts below			

				if (ToKey != "") // toKey contacts exist
				{
					// A known entry without a given address gets its best address as ToEmail.
					AbEntryList tmpAbEntries = abAccess.ReadList( Search.KEY( ToKey ) );
					if ((tmpAbEntries.Count > 0) && ToEmail == "") // 1st condition has to pass to get 2nd condition evaluated.
					{
						ToEmail = emailAccess.GetBestEmailAddress(ToKey, true, false);
					}
				}

				string vpath = this.Request.ApplicationPath;
				// Template graphics and signature images are passed Temp\<session id> under the
				// application folder as their private folder; AttachEmbeddedImages later attaches
				// images whose source lies under a Temp folder.
				string privatedir = this.Request.PhysicalApplicationPath + @"Temp\" + this.Session.SessionID;

				// The default template for the user and the current format is appended after any
				// text already in the editor, such as a body loaded from a library HTML file.
				TemplateDocument template = this.oCfgAcc.GetDefaultEmailTemplate(LoggedInUser.Key, this.ddlFormat.SelectedValue);
				if (null != template)
				{
					string imageTags = this.emailAccess.DownloadEmailTemplateGraphics(template.TemplateText.Value, vpath, privatedir);
					if (!string.IsNullOrEmpty(imageTags))
					{
						if (this.ddlFormat.SelectedValue == "TEXT")
						{
							// In text format each line of the template is wrapped in its own <P>,
							// with &nbsp; keeping empty lines visible.
							imageTags = "<P>" + imageTags.Replace("\r\n", "&nbsp;</P><P>") + "</P>";
						}
						this.UltimateEditor1.EditorHtml += imageTags;
					}
				}

				string signature = "";
				// HTML mode gets the signature as embedded HTML; text mode wraps each signature
				// line in its own paragraph, so "Ann\r\nSales" becomes
				// "<P>Ann&nbsp;</P><P>Sales</P>".
				if (this.ddlFormat.SelectedValue == "HTML")
				{
					signature = this.emailAccess.GetEmailSignatureHtml(true/*signatureIsEmbeddedHtml*/, vpath, privatedir);
				}
				else
				{
					signature = this.emailAccess.GetEmailSignatureText();
					if (!string.IsNullOrEmpty(signature))
					{
						signature = "<P>" + signature.Replace("\r\n", "&nbsp;</P><P>") + "</P>";
					}
				}
				
				// A reply or forward (answer) has the signature only as the signature setup adds it, and not suppressed for them.
				string answer = Request["answer"];
				bool autoSignature = false, suppressInAnswers = false;
				this.emailAccess.GetEmailSignatureOptions(ref autoSignature, ref suppressInAnswers);
				// A new message always gets a non-empty signature. Example for a reply: answer =
				// "1" with autoSignature true and suppressInAnswers true gives no signature; with
				// suppressInAnswers false it is added.
				if (!string.IsNullOrEmpty(signature) && (answer == null || autoSignature && !suppressInAnswers))
				{
					this.UltimateEditor1.EditorHtml	+= "<br><br>" + signature + "<br>";
				}
				// Answer runs after the signature, so the quoted text follows it.
				if (answer != null)
				{
					Answer(answer, Request["m"]);
				}
			}
			
			// Body-to-note needs the note right, email-to-note logging and its default option;
			// save-to-documents needs the document right and its default option.
			cbIncludeBody.Checked = LoggedInUser.Rights.NoteInsert.Value && LoggedInUser.Logging.EmailToNote.Value && LoggedInUser.Logging.DefaultSaveEmailBodyToNote.Value;
			cbSaveInDocs.Checked = LoggedInUser.Rights.DocumentInsert.Value && LoggedInUser.Logging.DefaultSaveEmailToDocuments.Value;
			JavascriptCheckMethods();
		} // End Prepare Form

		/// <summary>
		/// A reply ("1"), reply to all ("2") or forward ("3") of the message of that key in the e-mail page's folder: its subject and,
		/// after the editor's text, its text; to its sender (to all: and its other recipients but the user), a forward to no one.
		/// </summary>
		private void Answer(string how, string messageKey)
		{
			string error = "", text = "";
			// Finds the message by key among the current mailbox's messages on the IMAP connection
			// and extracts its text for quoting.
			MessageStream message = ImapUtility.FindImapMessageInCollection(ImapUtility.GetImapConnection(this, m_StrResMgr, ref error).CurrentMailbox.Messages, messageKey, this).Get().Message;
			ImapUtility.GetText(message, ref text);
			// Any value other than "3" is handled as a reply: "Re: " prefix and the sender in To.
			fieldSubject.Text = (how == "3" ? "Fw: " : "Re: ") + message.Subject;
			UltimateEditor1.EditorHtml += "<br><hr>" + text;
			if (how == "3") return;
			fieldTo.Text = message.From.ToString();
			ArrayList others = new ArrayList(message.To);
			others.AddRange(message.CC);
			// Reply-all appends every To and CC address except the user's own, compared without
			// case, each after "; "; for a plain reply the loop adds nothing.
			foreach (MailAddress other in others)
				if (how == "2" && string.Compare(other.Address, currentUser.Details.EmailAddress.Value, true) != 0) fieldTo.Text += "; " + other;
		}

		/// <summary>
		/// Get the numeric values of a setting.
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="keyCode"></param>
		/// <returns></returns>
		private int GetNumericConfigSettingValue(string userId, string keyCode)
		{
			int keyValue = 0; // default value if something goes wrong

			AddressBookMaster abMaster  = (AddressBookMaster) Session["maxAb"];
			string loginString          = Session[ "loginString" ].ToString();
            ConfigSettingAccess cfgAccess = abMaster.CreateConfigSettingAccess(loginString);

			try
			{
				// Reads the first setting whose TaskCode equals the user id and KeyCode the given
				// code. The session lookups above are outside the try, so a missing loginString
				// entry throws out of the method instead of giving 0.
				string searchString = MxSearchString.MakeAND(MxSearchString.MakeEQ("TaskCode", userId), MxSearchString.MakeEQ("KeyCode", keyCode));
				ConfigSettingList appInfoList = cfgAccess.ReadList(searchString);

				if (0 < appInfoList.Count)
				{
					ConfigSetting setting = appInfoList[0];
					keyValue = setting.IntegerValue.Value;
				}
			}
			catch (Exception)
			{
			}

			return keyValue;
		} // End GetNumericConfigSettingValue ()
	
		/// <summary>
		/// Registers the client checkInput function: subject and editor text must be non-empty and
		/// the editor must hold at most 51990 characters; To is also required when there are no
		/// recipient keys. The inputs are looked up by their server IDs, so they must render with
		/// those client IDs. Only the first block registered under "check" in a request reaches the
		/// page, so the earliest call's key state decides.
		/// </summary>
		private void JavascriptCheckMethods()
		{
			// Check if the fields are filled up.
			string checkFill ="<script>\r\n" +
								"\t\t\t\tfunction checkInput() \r\n" +
								"\t\t\t\t{\r\n" +
									"\t\t\t\t\tvar BODY_LIMIT = 51990;\r\n" +
									"\t\t\t\t\tif (document.getElementById(\"fieldSubject\").value == \"\")\r\n" +
									"\t\t\t\t\t{\r\n" +
										"\t\t\t\t\t\talert(\"Email Subject cannot be empty.\");\r\n" +
										"\t\t\t\t\t\treturn false;\r\n" +
									"\t\t\t\t\t}\r\n" +
                                    "                    if (UltimateEditors['UltimateEditor1'].GetEditorText() == \"\")\r\n" +
									"\t\t\t\t\t{\r\n" +
										"\t\t\t\t\t\talert(\"Email body cannot be empty.\");\r\n" +
										"\t\t\t\t\t\treturn false;\r\n" +
									"\t\t\t\t\t}\r\n" +
                                    "                    if (UltimateEditors['UltimateEditor1'].GetCharacterCount() > BODY_LIMIT)\r\n" +
									"\t\t\t\t\t{\r\n" +
										"\t\t\t\t\t\talert(\"The length of email body cannot be greater than \" + BODY_LIMIT + \" characters.\");\r\n" +
										"\t\t\t\t\t\treturn false;\r\n" +
									"\t\t\t\t\t}\r\n" +
								"\t\t\t";
			if (ToKey == "" && ToKeys.Count < 1) 	// The To Field is not populated when the email is set to Send To Selected Contact.
			{
				checkFill	   +=	"\r\n" +
									"\t\t\t\t\tif (document.getElementById(\"fieldTo\").value == \"\")\r\n" +
									"\t\t\t\t\t{\r\n" +
										"\t\t\t\t\t\talert(\"Field To: cannot be empty.\");\r\n" +
										"\t\t\t\t\t\treturn false;\r\n" +
									"\t\t\t\t\t}";
				}
				checkFill	   +=	"\treturn true;\t\t" +
								"}" +
								"</script>";
				RegisterClientScriptBlock("check", checkFill);
		} // End JavaScriptCheckMethods ()

        #region Web Form Designer generated code
		/// <summary>
		/// The interface texts load before the designer wiring and the base Init, so m_StrResMgr
		/// exists for everything that follows.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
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
		private void InitializeComponent()
		{    
            this.cbIncludeBody.CheckedChanged += new System.EventHandler(this.cbIncludeBody_CheckedChanged);
		}
        #endregion

        #endregion Event Handlers

        #region public Methods

        /// <summary>
        /// Drops the session parameters that opened the dialog once a message is sent, except in
        /// external-address mode.
        /// </summary>
        private void ClearEmailParams()
		{
			if (paramType != EmailParameterType.ExternalEmailAddress)
			{
				Session.Remove ("EmailParameter");
				Session.Remove ("EmailParameterType");
			}
		}

		/// <summary>
		/// Counts double quotes by splitting: n quotes give n + 1 parts. "\"Doe, Jane\"" has 2 and
		/// passes; an empty name has 0 and passes; "\"Doe" has 1 and fails.
		/// </summary>
		private bool EvenNumberOfDoubleQuote(string s)
		{
			int count = s.Split('"').Length - 1;
			if (count%2 == 0)
				return true;
			else
				return false;
		}

        /// <summary>
        /// Send button has been clicked so send the email. 
        /// Called by btnSend_Click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSend_Click(object sender, System.EventArgs e)
        {
			// Send sequence: rebuild recipients, collect addresses and attachments, validate
			// addresses when required, reject a message with no recipient, detour through a
			// confirmation when merge fields meet a one-message send to several entries, then
			// send. Failures, including the exceptions CollectFormData throws for an empty To or
			// oversize attachments, land in the catch and show an alert.
			if (Session["maxAb"] == null)
			{
				panelExpiredSession.Visible	= true;
				SendEmailPanel.Visible		= false;
				return;
			}

			try
			{
				DefineInput();
				CollectFormData();

				// validate address-fields
				ArrayList badAddresses	= new ArrayList();
				int whichType			= 0;
				// Whether addresses are validated at all is decided by ImapUtility for this page.
				if (ImapUtility.GetValidateRecipientAddresses(this.Page))
				{
					// special treatments
					if (ddlSendOption.SelectedIndex == 1)
					{
						// In separately mode the addresses rebuilt from the recipient keys are
						// added to the To list that is checked.
						string toLine	= this.RecoverEmailToField();
						AddAddresses(ToExtraEmails, toLine);
					}
					foreach (string address in ToExtraEmails)
					{
						// Each entry is reduced to its address: the last space-separated token
						// and, when that token is wrapped in angle brackets, its inside, with the
						// text before the last "<" taken as the display name. Example: "\"Doe,
						// Jane\" <addr1>" gives name "\"Doe, Jane\"" and address "addr1"; a bare
						// "addr1" is checked with an empty name.
						string addressToCheck = address.Trim();
						if (addressToCheck != "")
						{
							string nameFromAddress = "";
							if (-1 < addressToCheck.LastIndexOf(" "))
							{
								addressToCheck = addressToCheck.Substring(addressToCheck.LastIndexOf(" ")+1);
							}

							if (addressToCheck.StartsWith("<") && addressToCheck.EndsWith(">"))
							{
								nameFromAddress = address.Substring(0, address.LastIndexOf("<")).Trim();
								addressToCheck = addressToCheck.Substring(1, addressToCheck.Length-2);
							}

							// An odd number of quotes in the name or an invalid address marks the
							// entry bad.
							if (!this.EvenNumberOfDoubleQuote(nameFromAddress) || !Valraria.Data.Email.IsValidEmailAddress(addressToCheck, true))
							{
								badAddresses.Add(addressToCheck);
								// whichType keeps the list that held the first bad address: 1 To,
								// 2 CC, 3 BCC.
								if (whichType == 0)
								{
									whichType	= 1;
								}
							}
						}
					}
					// CC and BCC entries go through the same reduction and checks.
					foreach (string address in CcEmails)
					{
						string addressToCheck = address.Trim();;
						if (addressToCheck != "")
						{
							string nameFromAddress = "";
							if (-1 < addressToCheck.LastIndexOf(" "))
							{
								addressToCheck = addressToCheck.Substring(addressToCheck.LastIndexOf(" ")+1);
							}

							if (addressToCheck.StartsWith("<") && addressToCheck.EndsWith(">"))
							{
								nameFromAddress = address.Substring(0, address.LastIndexOf("<")).Trim();
								addressToCheck = addressToCheck.Substring(1, addressToCheck.Length-2);
							}

							if (!this.EvenNumberOfDoubleQuote(nameFromAddress) || !Valraria.Data.Email.IsValidEmailAddress(addressToCheck, true))
							{
								badAddresses.Add(addressToCheck);
								if (whichType == 0)
								{
									whichType	= 2;
								}
							}
						}
					}
					foreach (string address in BccEmails)
					{
						string addressToCheck = address.Trim();
						if (addressToCheck != "")
						{
							string nameFromAddress = "";
							if (-1 < addressToCheck.LastIndexOf(" "))
							{
								addressToCheck = addressToCheck.Substring(addressToCheck.LastIndexOf(" ")+1);
							}

							if (addressToCheck.StartsWith("<") && addressToCheck.EndsWith(">"))
							{
								nameFromAddress = address.Substring(0, address.LastIndexOf("<")).Trim();
								addressToCheck = addressToCheck.Substring(1, addressToCheck.Length-2);
							}

							if (!this.EvenNumberOfDoubleQuote(nameFromAddress) || !Valraria.Data.Email.IsValidEmailAddress(addressToCheck, true))
							{
								badAddresses.Add(addressToCheck);
								if (whichType == 0)
								{
									whichType	= 3;
								}
							}
						}
					}
				}
				if (0 < badAddresses.Count)
				{
					string msg	= this.m_StrResMgr.GetString( -1, "MSG_EMAIL_BAD_EMAIL_ADDRESSES");
					// The escaped "\\r\\n" becomes \r\n inside the JavaScript string literal, so
					// the alert shows each bad address on its own line after "    - "; double
					// quotes are escaped for the same literal.
					msg			+= "\\r\\n";
					foreach (string address in badAddresses)
					{
						msg		+= "\\r\\n    - ";
						msg		+= address;
					}
					
					string tabToClick	= "";
					
					string jsToCache	= "alert(\"" + msg.Replace("\"", "\\\"") + "\"); window.returnValue = 'ok'; " + tabToClick;
					this.Page.RegisterStartupScript("badAddresses", SessionVars.ScriptEnclose(jsToCache));
					// Nothing is sent while any address is bad.
					return;
				}
				// validate address-fields - END

				// prevent wrong email types
				if ((ddlSendOption.SelectedIndex == 0 && ToExtraEmails.Count == 0)
					|| (ddlSendOption.SelectedIndex == 1 && this.RecoverEmailToField() == ""))
				{// no to, cc, or bcc - error
					// A message needs at least one of To, CC and BCC; in separately mode To means
					// the addresses rebuilt from the keys.
					if (CcEmails.Count == 0 && BccEmails.Count == 0)
					{
						string jsToCache = "alert(\"Field To, CC or Bcc : cannot be empty.\"); window.returnValue = 'ok';";
						this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(jsToCache));
						return;
					}
				}

				// merge fields
				if(ToKeys.Count > 1 && ddlSendOption.SelectedIndex == 0 && CheckForMergeFields())
				{
					// DoSendEmail does not fill merge fields for one message to several entries,
					// so the text is parked and the client asks for confirmation; Page_Load's
					// RemoveMergeFieldsAndSend command strips the fields and sends.
					CacheMessage();
					string scriptStr = string.Format("window.onload=function() {{ RemoveMergeFieldsConfirmation(); }}");
					ClientScript.RegisterStartupScript(this.GetType(), "RemoveMergeFieldsConfirmation", SessionVars.ScriptEnclose(scriptStr));
				}
				else
				{
					if (ddlSendOption.SelectedIndex == 1)
					{
						// In separately mode To holds only the merge-to-list text, which is
						// cleared before the per-entry sends.
						fieldTo.Text	= "";
					}

					DoSendEmail();
					string jsToCache = "alert(\"" + m_StrResMgr.GetString( -1, "MSG_EMAIL_SENT" ) + "\"); window.returnValue = 'ok'; window_close('ok');";
					this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(jsToCache));
					ClearEmailParams();
				}
			}
			catch (Exception ex)
			{
                // A lookup failure whose detail is "FROM" is reported with the
                // invalid-user-address text instead of the raw error.
                MxFindObjectException findException = ex as MxFindObjectException;
                if (findException != null && findException.ErrorDetail.ToUpper() == "FROM")
                    SessionVars.Alert(this, m_StrResMgr.GetString( -1, "MSG_USER_EMAIL_INVALID" ));
                else
                    SessionVars.Alert(this, "Error: " + ex.Message); 

				JavascriptCheckMethods();
			}
		}
					
		/// <summary>
		/// Fills the address lists from the three text fields, reads attachments from the message
		/// folder and checks their total against the configured limit, then attaches images
		/// embedded from Temp folders. It must follow DefineInput, whose key fields decide whether
		/// an empty To is allowed, and it creates the attachmentList DoSendEmail uses. No recipient
		/// keys plus an empty To is rejected even when CC or BCC is filled.
		/// </summary>
		private void CollectFormData()
		{
			//if you enter to:, cc:, bcc: or a key
			if (ToKey == "" && ToKeys.Count < 1 && fieldTo.Text == "")
			{
				throw new Exception(m_StrResMgr.GetString( -1, "MSG_EXP_EMAIL_EMPTY_TO"));
			}

			// DefineInput emptied these lists, so they are filled afresh here.
			AddAddresses(ToExtraEmails, fieldTo.Text);
			AddAddresses(CcEmails, fieldCc.Text);
			AddAddresses(BccEmails, fieldBcc.Text);
			attachmentList				= new AttachmentList();
			long	totalAttachmentSize = 0;
			// The limit comes from appSettings EmailAttachmentLimitSizeInKB, default 1024 KB, and
			// 0 turns the check off. Example: a limit of 1024 is 1,048,576 bytes; 1,500,000 bytes
			// of files fail, reported as 1464 KB (integer division) against 1024.
			int		emailAttachmentLimitSize = 1024;

			if (ConfigurationSettings.AppSettings[ "EmailAttachmentLimitSizeInKB" ] != null)
				emailAttachmentLimitSize = Convert.ToInt32(ConfigurationSettings.AppSettings[ "EmailAttachmentLimitSizeInKB" ].ToString());

			totalAttachmentSize = AddAttachments();

			JavascriptCheckMethods();

			if (emailAttachmentLimitSize != 0 && totalAttachmentSize > emailAttachmentLimitSize * 1024)
				throw new Exception(string.Format(m_StrResMgr.GetString( -1, "MSG_EXP_EMAIL_ATTACHMENT_SIZE"), Convert.ToInt32(totalAttachmentSize / 1024), emailAttachmentLimitSize));

			// AttachEmbeddedImages gives back the same HTML, so the assignment leaves the body as
			// it was; its effect is adding the Temp images to attachmentList.
			string htmlContent = UltimateEditor1.EditorHtml;

			UltimateEditor1.EditorHtml = AttachEmbeddedImages(htmlContent);
		}

		/// <summary>
		/// Reads every file one folder below the message folder's Attachments directory, such as
		/// the att folders LoadAttachmentsFromCompanyLibrary creates, into attachmentList and
		/// returns the summed size in bytes. Files lying directly in Attachments are not read. A
		/// file that cannot be read or named is skipped without a message. With no message folder
		/// the result is 0.
		/// </summary>
		private long AddAttachments()
		{
			long totalSize					= 0;

			string messageFolder			= GetMessageFolderPath();
			if (messageFolder.Length == 0)
			{
				return totalSize;
			}

			DirectoryInfo attachmentsTop	= new DirectoryInfo(messageFolder + "Attachments\\");

			if (attachmentsTop.Exists == true)
			{
				DirectoryInfo[] attachmentDir	= attachmentsTop.GetDirectories();
				foreach (DirectoryInfo dInfo in attachmentDir)
				{
					FileInfo[] attachmentFile	= dInfo.GetFiles(); 
					foreach (FileInfo fInfo in attachmentFile)
					{
						try
						{
							string filepath = fInfo.FullName;
							// read the file & add it to the attachment list

							FileStream source			= new FileStream( filepath, FileMode.Open, FileAccess.Read );
							byte[] data					= new byte[source.Length];
							source.Read(data, 0, (int) source.Length);						
							
							totalSize					+= source.Length;
							Valraria.Data.Attachment att	= new Valraria.Data.Attachment();
							att.Filename.Value			= PrepareFileName(source.Name);
							att.Data.Write(data, 0, (int) source.Length);
							source.Close();
							attachmentList.Add(att);
						}
						catch(Exception)
						{
							//ignore
						}
					}
				}	
			}			
			return totalSize;
        } // End AddAttachments ()

		/// <summary>
		/// The folder path stored in ViewState on the first request, or "" when there is none.
		/// Callers append "Attachments\\" directly, so the stored path is expected to end with a
		/// separator.
		/// </summary>
		private string GetMessageFolderPath()
		{
			string folder = ViewState["MessageFolderPath"] as string;
			return folder ?? string.Empty;
		}

		/// <summary>
		/// True when path resolves to a location under folder. Both are made absolute, resolving
		/// "..", and the folder gets exactly one trailing backslash, so a sibling such as "Temp2"
		/// does not match "Temp"; case is ignored. Example: folder "C:\App\Temp" and path
		/// "C:\App\Temp\..\web.config" resolve to "C:\App\web.config" and give false. Paths
		/// GetFullPath rejects also give false.
		/// </summary>
		private static bool IsPathInsideFolder(string path, string folder)
		{
			try
			{
				string fullFolder = Path.GetFullPath(folder).TrimEnd('\\') + "\\";
				return Path.GetFullPath(path).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Methodology: EmbedImages regardless the ItemSource ie. regardless to HD, COmpany Library or image server
		/// From entering the function, there are 2 conditions:
		/// 1. <IMG src = c:\temp\timg1.jpg>
		/// 2. <IMG src = c:\temp\timg1.jpg> <IMG src = c:\temp\timg2.jpg>
		/// From leaving the function - one single output format:
		///		<IMG src = rd708913d-e250-4513-a14c-be29aed0828entimg1.jpg>...
		/// Note: for the nested IMG tags, the first tag is replaced and the remainder of the text is passed back for recursive
		/// resolution. This happens below , in the call of the recursive function within the if statement looking for further image tags.
		/// </summary>
		/// <param name="messageText"></param>
		/// <returns></returns>
		private string AttachEmbeddedImages(string messageText)
		{			
			// begin - handle uploaded email logo properly
			int indexFirstIMG = messageText.ToUpper().IndexOf("<IMG");

			// Handles the first "<IMG" in any case and recurses on the text after its closing ">",
			// so n tags make n nested calls. An "<IMG" with no later ">" makes Substring throw.
			if (indexFirstIMG > -1)
			{
				// take the whole img tag into a variable ...

				int indexClosingImgTag		= messageText.IndexOf(">", indexFirstIMG);
				string parsedImageTagCurrent	= messageText.Substring(indexFirstIMG, indexClosingImgTag - indexFirstIMG + 1);
				// ... get the src attribute
				string imageFilePath		= "";
				// The src value is the part after the one containing "SRC" when the tag is split
				// on double quotes, so only double-quoted values are found. Example: <img alt="x"
				// src="/app/Temp/s1/logo.jpg"> splits into "<img alt=", "x", " src=",
				// "/app/Temp/s1/logo.jpg", ">".
				string[] parts				= parsedImageTagCurrent.Split('"');
				for (int i=0; i<parts.Length; i++)
				{
					if (parts[i].ToUpper().Contains("SRC"))
					{
						imageFilePath		= parts[i+1];
						break;
					}
				}
                string rootPath = Request.PhysicalApplicationPath;
                // Only sources containing "TEMP" in any case are attached: the path from that
                // point is mapped under the application root with "/" turned into "\". Example:
                // "/app/Temp/s1/logo.jpg" becomes root + "Temp\s1\logo.jpg", checked against root
                // + "Temp".
                int indexTemp = imageFilePath.ToUpper().IndexOf("TEMP");
                if (indexTemp > -1)
                {
                    string physicalImgPath = rootPath + imageFilePath.Substring(indexTemp, imageFilePath.Length - indexTemp).Replace("/", "\\");
                    string tempFolder = rootPath + imageFilePath.Substring(indexTemp, "TEMP".Length);

                    // The file must resolve inside that Temp folder and exist; read errors skip it
                    // without a message.
                    if (IsPathInsideFolder(physicalImgPath, tempFolder) && File.Exists(physicalImgPath))
                    {
                        try
                        {
                            FileStream source = new FileStream(physicalImgPath, FileMode.Open, FileAccess.Read);
                            byte[] data = new byte[source.Length];
                            source.Read(data, 0, (int)source.Length);

                            Valraria.Data.Attachment att = new Valraria.Data.Attachment();
                            att.Filename.Value = PrepareFileName(source.Name);
                            att.Data.Write(data, 0, (int)source.Length);
                            source.Close();
                            attachmentList.Add(att);
                        }
                        catch (Exception)
                        {
                            //ignore
                        }
                    }

                }
				// The output is the input rebuilt piece by piece, so the message HTML itself does
				// not change.
				string backupText			= messageText.Substring(0, indexFirstIMG)+parsedImageTagCurrent;
				string remainingText		= messageText.Substring(indexClosingImgTag+1, messageText.Length-indexClosingImgTag-1);
				remainingText				= AttachEmbeddedImages(remainingText);
				messageText					= backupText + remainingText;
			}
			// end - handle uploaded email logo properly

			return messageText;			
		}

			
		/// <summary>
		/// Adds the key once, so items reached through overlapping folder selections are listed a
		/// single time.
		/// </summary>
		private void AddCompanyLibItemToList( string key, List<string> keyList )
		{
			if( !keyList.Contains( key ) )
			{
				keyList.Add( key );
			}

		}

		/// <summary>
		/// Adds every document of the folder, then walks each subfolder depth-first the same way,
		/// so a whole tree flattens into keyList.
		/// </summary>
		private void ExtractCompanyLibFolderToList( string folderKey, List<string> keyList, Valraria.Data.CompanyLibAccess ca )
		{
			CompanyLibInfoList docList = ca.ReadDocumentList(folderKey);
			foreach (CompanyLibInfo dInfo in docList)
			{
				AddCompanyLibItemToList( dInfo.Key, keyList );
			}
			{
				CompanyLibInfoList fldrList = ca.ReadFolderList(folderKey);
				foreach (CompanyLibInfo fInfo in fldrList)
				{
					ExtractCompanyLibFolderToList( fInfo.Key, keyList, ca );
				}
			}
		}

		/// <summary>
		/// Downloads the company-library items chosen on the client (hidSelectedAttachmentKeys,
		/// '|'-separated and URL-encoded) into new att folders under the message folder's
		/// Attachments directory, where AddAttachments picks them up at send time. Folders expand
		/// to all their documents. Non-HTML file names are listed in hidAttachments; a single HTML
		/// file's UTF-8 content becomes the editor body, while several HTML names are listed too.
		/// Returns true when a selected key matched no library item.
		/// </summary>
		private bool LoadAttachmentsFromCompanyLibrary()
		{
			bool missingAttachments			= false;
			string attachmentHtmlContent	= "";
			string attachmentText			= "";
			int noOfAttachments			= 0;

			// The library is loaded once per dialog. The "true" flag is set only when some
			// attachment text or an HTML body results, so a run that produces neither is retried
			// on the next postback.
			if (hidCompanyLibraryAttachmentsLoaded.Value != "true" && hidSelectedAttachmentKeys.Value.Trim() != string.Empty)
			{
				string[] multipleKeys = hidSelectedAttachmentKeys.Value.Split('|');

				Valraria.Data.CompanyLibAccess ca = abMaster.CreateCompanyLibAccess(LoginString);

				List<string> keysToExport = new List<string>();
				foreach (string multipleKey in multipleKeys)
				{
					string key			= Server.UrlDecode(multipleKey);
					CompanyLibInfoList selectedDocs = ca.ReadList(Search.KEY(key));
					// A key that matches no item only sets the missing flag; the others still
					// load.
					if (selectedDocs != null && selectedDocs.Count > 0)
					{
						if (selectedDocs[0].DataType == LibraryDataType.Folder)
						{
							ExtractCompanyLibFolderToList( selectedDocs[0].Key, keysToExport, ca );
						}
						else if (selectedDocs[0].DataType != LibraryDataType.Folder)
						{
							AddCompanyLibItemToList( selectedDocs[0].Key, keysToExport );
						}
					}
					else
					{
						missingAttachments		= true;
					}
				}
				
				string[] keys				= keysToExport.ToArray();

				Valraria.Data.DocumentAccess da = abMaster.CreateDocumentAccess(LoginString);

				// Folder names use a generator seeded from the clock ticks; Next(10000000,
				// 99999999) always yields eight digits, giving names like "att12345678\".
				Random rand = new Random((int)DateTime.Now.Ticks);

				for (int i = 0; i < keys.Length; i++)
				{
					string key			= Server.UrlDecode(keys[i]);
					string path			= "";
					try
					{				
						string randFolder	= "att" + rand.Next(10000000, 99999999).ToString() + @"\";
						string tempPath		= GetMessageFolderPath() + "Attachments\\" + randFolder;
						Directory.CreateDirectory(tempPath);	// Create directory
						// tempPath is cut out of the downloaded path below to leave just the file
						// name for display.
						path				= da.Download(key, tempPath);
						if (path.EndsWith(".htm", StringComparison.CurrentCultureIgnoreCase) || path.EndsWith(".html", StringComparison.CurrentCultureIgnoreCase))
						{
							// Only the first HTML file is read; its content is used only if it
							// stays the only one.
							noOfAttachments++;
							if (1 == noOfAttachments)
							{
								try
								{
									FileStream fs		= new FileStream(path, FileMode.Open);
									Byte[] Buffer		= new Byte[fs.Length];
									fs.Read(Buffer, 0, (int) fs.Length);
									System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
									attachmentHtmlContent	= enc.GetString(Buffer);
								}
								catch {}
							}
							// HTML file names are kept apart from the others and listed only when
							// there is not exactly one.
							attachmentText				+= path.Replace(tempPath, "");
							attachmentText				+= ", ";
						}
						else
						{
							hidAttachments.Value		+= path.Replace(tempPath, "");
							hidAttachments.Value		+= ", ";
						}
					}
					catch(MxSupportedDocumentTypeException)
					{
						// Unsupported document types are reported by description when no path was
						// obtained, else by a generic resource text; the loop goes on with the
						// next key.
						if (path == string.Empty)
						{
							DocumentList docs = da.ReadList(Search.KEY(key));
							if (docs.Count > 0)
							{
								Document doc		= docs[0];
								path				= doc.Description.Value;
							}
						}

						if (path == string.Empty)
						{
							path					= m_StrResMgr.GetString( -1, "GEN_EMAIL_DOC");
							if (keys.Length > 0)	
							{
								path				= m_StrResMgr.GetString( -1, "GEN_EMAIL_ONE_DOC");
							}
						}
						SessionVars.Alert( this, string.Format( m_StrResMgr.GetString( -1, "MSG_EXP_EMAIL_DOC_NOT_SUPPORT" ), path));
					}
					catch (MxAppointmentLinkFromPersonalException)
					{
						if (path == string.Empty)
						{
							DocumentList docs = da.ReadList(Search.KEY(key));
							if (docs.Count > 0)
							{
								Document doc		= docs[0];
								path				= doc.Description.Value;
							}
						}

						if (path == string.Empty)
						{
							path					= m_StrResMgr.GetString( -1, "GEN_EMAIL_DOC");
							if (keys.Length > 0)	
							{
								path				= m_StrResMgr.GetString( -1, "GEN_EMAIL_ONE_DOC");
							}
						}
						SessionVars.Alert( this, string.Format( m_StrResMgr.GetString( -1, "MSG_EXP_LINKED_EMAIL_DOC_NOT_SUPPORT" ), path));
					}
					catch(Exception exc)
					{
						// Any other failure names the path, possibly empty, and the exception
						// message.
						SessionVars.Alert( this, string.Format( m_StrResMgr.GetString( -1, "MSG_EXP_EMAIL_CANNOT_ATTACH" ), path, exc.Message));
					}
				}
				hidAttachments.Value			= hidAttachments.Value.Trim(", ".ToCharArray());

				// Example: a.pdf and b.htm give hidAttachments "a.pdf" and the editor body from
				// b.htm; a.pdf, b.htm and c.html give "a.pdf, b.htm, c.html" and leave the editor
				// alone.
				if (1 == noOfAttachments)
				{
					UltimateEditor1.EditorHtml	= attachmentHtmlContent;
				}
				else
				{
					hidAttachments.Value		+= ", " + attachmentText;
				}

				hidAttachments.Value		= hidAttachments.Value.Trim(", ".ToCharArray());
				if (0 < hidAttachments.Value.Length || 1 == noOfAttachments)
				{
					hidCompanyLibraryAttachmentsLoaded.Value = "true";
				}
			}
			return missingAttachments;
		}
		
		/// <summary>
		/// Reduces a full path to the part after the last backslash and requires a dot in it:
		/// "...\att12345678\report.pdf" becomes "report.pdf", while a name without a dot throws the
		/// invalid-attachment message.
		/// </summary>
		private string PrepareFileName(string raw_filename)
		{							
			int pos				=	-1;
            string FileName     =   raw_filename;

			if( (pos = FileName.LastIndexOf("\\") ) > -1)
			{
				FileName		=	FileName.Substring(pos + 1);
			}			

			if( (pos = FileName.LastIndexOf(".")) == -1 )
			{
				throw new Exception(m_StrResMgr.GetString( -1, "MSG_EXP_EMAIL_INVALID_ATTACH"));
			}
			
			return FileName;
		}
					
		/// <summary>
		/// This method is called by btnSend_Click. 
		/// </summary>
		private void DoSendEmail()
		{
			// Sends the message and writes per-entry logging. The logging helper, read from the
			// slot named by hidLoggingDetailSessionId and refreshed with the current recipients,
			// yields rows with AbKey, Email, IsLogNote and IsSaveDoc; each row may be saved as a
			// document and logged as a note as the user's rights allow. One-message mode with one
			// key sends once after its loop; otherwise each row sends its own message in
			// separately mode or only logs, and one-message mode sends once at the end.
			User LoggedInUser = (User) Session["loggedInUser"];

			int Importance = 1; // IMAP specific value: 0 = low priority, 1 = normal priority, 2 = high priority
			string content = "";
			string htmlcontent = "";
			if (this.hidPriority.Value == "HIGH")
			{
				Importance = 2;
			}
			else if (this.hidPriority.Value == "LOW")
			{
				Importance = 0;
			}

			// GetEmailList gives the deduplicated addresses this send reaches; Update turns them
			// into logging rows.
			List<string> lstRecipients = this.GetEmailList();
			LoggingDetailHelper loggingHelper = new LoggingDetailHelper(this.Session, this.hidLoggingDetailSessionId.Value);
			Valraria.Data.MxAbAccess entryAccess = null;

			// With a case or opportunity manager its collected entry keys are passed on and the
			// matching access object is handed to Update; an address book grid passes neither.
			if (this.m_EntryAbMgr != null)
			{
				if (this.m_EntryAbMgr.ForCsCase)
				{
                    loggingHelper.UpdateDefaultLoggingOptions(LoggedInUser.Logging.EmailToNote.Value, this.cbSaveInDocs.Checked, this.m_EntryAbMgr.EntryKeys);
					entryAccess = this.abMaster.CreateCSCaseAccess(LoginString);
				}
				else if (this.m_EntryAbMgr.ForOpportunity)
				{
                    loggingHelper.UpdateDefaultLoggingOptions(LoggedInUser.Logging.EmailToNote.Value, this.cbSaveInDocs.Checked, this.m_EntryAbMgr.EntryKeys);
					entryAccess = this.abMaster.CreateOpportunityAccess(LoginString);
				}
			}
			else
			{
                loggingHelper.UpdateDefaultLoggingOptions(LoggedInUser.Logging.EmailToNote.Value, this.cbSaveInDocs.Checked);
			}

			loggingHelper.Update(lstRecipients, this.abAccess, this.emailAccess, entryAccess);
			
			// Sender in "Name<address>" form, used only for the saved documents.
			string from				= LoggedInUser.DisplayName + "<" + LoggedInUser.Details.EmailAddress.Value + ">";
	        string extraTo = "";
            string extraCc = "";
            string extraBcc = "";

            // The three lists are joined with ";" for documents and notes, so ["a", "b"] becomes
            // "a;b".
            foreach (string extraEmail in this.ToExtraEmails)
            {
                if (extraTo == "")
                    extraTo = extraEmail;
                else
                    extraTo += ";" + extraEmail;
            }
            foreach (string extraEmail in this.CcEmails)
            {
                if (extraCc == "")
                    extraCc = extraEmail;
                else
                    extraCc += ";" + extraEmail;
            }
            foreach (string extraEmail in this.BccEmails)
            {
                if (extraBcc == "")
                    extraBcc = extraEmail;
                else
                    extraBcc += ";" + extraEmail;
            }

			// Saved documents carry the current time converted to the user's time zone.
			TimeZoneHelper helper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
			DateTime serverDateTime = System.DateTime.Now;
			DateTime userDateTime = helper.ConvertServerTimeToUserTime(serverDateTime);

			// Single-entry path: one key (ToKey, or exactly one in ToKeys) in one-message mode.
			// Every row merges fields from that entry, and with a manager from the first case or
			// opportunity recorded for it.
			if ((ToKey != "" || ToKeys.Count == 1) && ddlSendOption.SelectedIndex == 0)
			{				
				string entryKey = "";
				if (ToKey != "")
				{
					entryKey = ToKey;
				}
				else if (ToKeys.Count > 0)
				{
					entryKey = (string)this.ToKeys[0];
				}

				for (int ii = 0; ii < loggingHelper.LoggingDetailView.Count; ii++)
				{
					System.Data.DataRowView row = loggingHelper.LoggingDetailView[ii];
					string abEntryKey = row["AbKey"].ToString();
					bool isLogNote = (bool)row["IsLogNote"];
					bool isSaveDoc = (bool)row["IsSaveDoc"];
					bool isRecipient = loggingHelper.IsRecipient(abEntryKey);

					string caseKey = "";
					string oppKey = "";
					if (this.m_EntryAbMgr != null)
					{
						string[] entries = this.m_EntryAbMgr.GetEntryKeysByAbKey(entryKey);
						if (entries.Length > 0)
						{
							if (this.m_EntryAbMgr.ForCsCase)
							{
								caseKey = entries[0];
							}
							else if (this.m_EntryAbMgr.ForOpportunity)
							{
								oppKey = entries[0];
							}
						}
					}
					// The merged texts are computed inside the loop and reused by the send after
					// it: text mode strips the HTML first, HTML mode decodes entities first.
					content = ConvertMergeFieldText(ImapUtility.StripHtml(UltimateEditor1.EditorHtml), entryKey, caseKey, oppKey);
					htmlcontent = ConvertMergeFieldHtml(Server.HtmlDecode(UltimateEditor1.EditorHtml), entryKey, caseKey, oppKey);

					if (this.ddlFormat.SelectedValue == "TEXT")
					{
						if(isSaveDoc && LoggedInUser.Rights.DocumentInsert.Value)
						{
                            // The document kind follows the row's key: company, contact, personal
                            // or individual keys get a plain email document, case and opportunity
                            // keys their own kinds, other kinds none. The text and HTML branches
                            // save the same HTML content.
                            if (ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Company ||
                                ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Contact ||
                                ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Personal ||
                                ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Individual)
                            {
                                this.emailAccess.SaveEmailAsDocument(abEntryKey, userDateTime, from,
                                   extraTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
                                   attachmentList, Importance, fieldSubject.Text, "", "", false);                                    
                            }
                            else if (ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.CSCase)
                            {
                                this.emailAccess.SaveEmailAsCSCaseDocument(abEntryKey, userDateTime, from,
                                    extraTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
                                    attachmentList, Importance, fieldSubject.Text, "", "", false);

                            }
                            else if (ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Opportunity)
                            {
                                this.emailAccess.SaveEmailAsOpportunityDocument(abEntryKey, userDateTime, from,
                             extraTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
                             attachmentList, Importance, fieldSubject.Text, "", "", false);
                            }
						}
						// A note needs both the row's flag and the note right.
						if(isLogNote && LoggedInUser.Rights.NoteInsert.Value)
						{
							this.emailAccess.InsertEmailNote(abEntryKey, extraTo, extraCc, extraBcc,
								fieldSubject.Text, content, cbIncludeBody.Checked, fieldNote.Text, isSaveDoc);
						}
					} // End if (this.ddlFormat.SelectedValue == "TEXT")
					else
					{
						if(isSaveDoc && LoggedInUser.Rights.DocumentInsert.Value)
						{
                            if (ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Company ||
                                ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Contact ||
                                ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Personal ||
                                ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Individual)
                            {
                            	this.emailAccess.SaveEmailAsDocument(abEntryKey, userDateTime, from,
									extraTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
									attachmentList, Importance, fieldSubject.Text, "", "", false);                                    
                            }
                            else if (ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.CSCase)
							{
								this.emailAccess.SaveEmailAsCSCaseDocument(abEntryKey, userDateTime, from,
									extraTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
									attachmentList, Importance, fieldSubject.Text, "", "", false);
							}
							else if (ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Opportunity)
							{
								this.emailAccess.SaveEmailAsOpportunityDocument(abEntryKey, userDateTime, from,
									extraTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
									attachmentList, Importance, fieldSubject.Text, "", "", false);
							}
						}
						if(isLogNote && LoggedInUser.Rights.NoteInsert.Value)
						{
							this.emailAccess.InsertEmailNote(abEntryKey, extraTo, extraCc, extraBcc,
								fieldSubject.Text, content, cbIncludeBody.Checked, fieldNote.Text, isSaveDoc);
						}
					} // End else
				}

				// One send to To, CC and BCC in the chosen format.
				if (this.ddlFormat.SelectedValue == "TEXT")
				{
					this.emailAccess.SendTextEmail((ArrayList)this.ToExtraEmails, 
						this.CcEmails, this.BccEmails, this.fieldSubject.Text,
						content, this.attachmentList, Importance, false, "", false);						
				} // End if (this.ddlFormat.SelectedValue == "TEXT")
				else
				{
					this.emailAccess.SendHtmlEmail((ArrayList)this.ToExtraEmails, 
						 this.CcEmails, this.BccEmails, this.fieldSubject.Text, 
						 htmlcontent, this.attachmentList, Importance, false, "", false);
				} // End else
			} // End if ((ToKey != "" || ToKeys.Count == 1) && ddlSendOption.SelectedIndex == 0)
			else
			{
				// Multi-entry or separately path; the rights are folded into each row's flags
				// here.
				for (int ii = 0; ii < loggingHelper.LoggingDetailView.Count; ii++)
				{
                    DataRowView row;
					string abEntryKey;
					bool isLogNote;
					bool isSaveDoc;
					bool isRecipient;
					string email;
					string sendTo;

					row = loggingHelper.LoggingDetailView[ii];
					abEntryKey = row["AbKey"].ToString();
					isLogNote = (bool) row["IsLogNote"] && LoggedInUser.Rights.NoteInsert.Value;
					isSaveDoc = (bool) row["IsSaveDoc"] && LoggedInUser.Rights.DocumentInsert.Value;
					isRecipient = loggingHelper.IsRecipient(abEntryKey);
					email = row["Email"].ToString();
					// sendTo defaults to the whole To list; rows sent individually switch it to
					// their own address.
					sendTo = extraTo;
					content = ImapUtility.StripHtml(UltimateEditor1.EditorHtml);
					htmlcontent = Server.HtmlDecode(UltimateEditor1.EditorHtml);

					// Rows for recipient keys: with a manager, each case or opportunity recorded
					// for the entry gets its own merge, and in separately mode its own message to
					// the row's address with CC and BCC, a document and a note. In one-message
					// mode these rows get no send, document or note in this loop.
					if (this.KeyInToKey(abEntryKey))
					{
						if (this.m_EntryAbMgr != null)
						{
							sendTo = email;
							foreach (string entryKey in this.m_EntryAbMgr.GetEntryKeysByAbKey(abEntryKey))
							{
								content = ImapUtility.StripHtml(UltimateEditor1.EditorHtml);
								htmlcontent = Server.HtmlDecode(UltimateEditor1.EditorHtml);

								if (this.m_EntryAbMgr.ForCsCase)
								{
									content = ConvertMergeFieldText(content, abEntryKey, entryKey, "");
									htmlcontent = ConvertMergeFieldHtml(htmlcontent, abEntryKey, entryKey, "");
								}
								else if (this.m_EntryAbMgr.ForOpportunity)
								{
									content = ConvertMergeFieldText(content, abEntryKey, "", entryKey);
									htmlcontent = ConvertMergeFieldHtml(htmlcontent, abEntryKey, "", entryKey);
								}

								if(ddlSendOption.SelectedIndex != 0)
								{
									if(string.Compare(ddlFormat.SelectedValue, "TEXT", true)==0)
									{
										this.emailAccess.SendTextEmail(abEntryKey, email, new ArrayList(), 
											this.CcEmails, this.BccEmails, fieldSubject.Text, content,
											this.attachmentList, Importance, false, fieldNote.Text, false, false);
										if(isSaveDoc)
										{
											this.emailAccess.SaveEmailAsDocument(abEntryKey, userDateTime, from,
												sendTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
												attachmentList, Importance, fieldSubject.Text, "", "", false);
										}
									}
									else
									{
										this.emailAccess.SendHtmlEmail(abEntryKey, email, new ArrayList(),
											this.CcEmails, this.BccEmails, fieldSubject.Text, htmlcontent,
											this.attachmentList, Importance, false, fieldNote.Text, false, false);
										if(isSaveDoc )
										{
											this.emailAccess.SaveEmailAsDocument(abEntryKey, userDateTime, from,
												sendTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
												attachmentList, Importance, fieldSubject.Text, "", "", false);
										}
									}
									if(isLogNote)
									{
										this.emailAccess.InsertEmailNote(abEntryKey, sendTo,
											extraCc, extraBcc, fieldSubject.Text, content,
											cbIncludeBody.Checked, fieldNote.Text, isSaveDoc);
									}
								}							
							}
						}
						else
						{// no hit in screen entry search result
							// Without a manager the entry's own merge fields are filled once and
							// the row sends at most one message.
							content = ConvertMergeFieldText(content, abEntryKey, "", "");
							htmlcontent = ConvertMergeFieldHtml(htmlcontent, abEntryKey, "", "");

							if(ddlSendOption.SelectedIndex != 0)
							{
								sendTo = email;
								if(string.Compare(ddlFormat.SelectedValue, "TEXT", true)==0)
								{
									this.emailAccess.SendTextEmail(abEntryKey, email, new ArrayList(),
										this.CcEmails, this.BccEmails, this.fieldSubject.Text, content,
										this.attachmentList, Importance, false, fieldNote.Text, false, false);
									if(isSaveDoc )
									{
										this.emailAccess.SaveEmailAsDocument(abEntryKey, userDateTime, from,
											sendTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
											attachmentList, Importance, fieldSubject.Text, "", "", false);
									}
								}
								else
								{
									this.emailAccess.SendHtmlEmail(abEntryKey, email, new ArrayList(),
										this.CcEmails, this.BccEmails, this.fieldSubject.Text, htmlcontent,
										this.attachmentList, Importance, false, fieldNote.Text, false, false);
									if(isSaveDoc )
									{
										this.emailAccess.SaveEmailAsDocument(abEntryKey, userDateTime, from,
											sendTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
											attachmentList, Importance, fieldSubject.Text, "", "", false);
									}
								}
								if(isLogNote)
								{
									this.emailAccess.InsertEmailNote(abEntryKey, sendTo,
										extraCc, extraBcc, fieldSubject.Text, content,
										cbIncludeBody.Checked, fieldNote.Text, isSaveDoc);
								}
							}							
						}
					}
					else
					{// this entry is not in To Keys
						// Rows that are not recipient keys are never sent to, only saved and
						// logged; in separately mode they record the To line rebuilt from the
						// keys.
						if (ddlSendOption.SelectedIndex != 0)
						{
							sendTo = RecoverEmailToField();
						}

						if (this.m_EntryAbMgr != null)
						{
							// With a manager the row key is read as a case or opportunity key and
							// mapped back to its entry for the merge.
							string abKey = this.m_EntryAbMgr.GetAbKeyByEntry(abEntryKey);
							if (!string.IsNullOrEmpty(abKey))
							{
								if (this.m_EntryAbMgr.ForCsCase)
								{
									content = ConvertMergeFieldText(content, abKey, abEntryKey, "");
									htmlcontent = ConvertMergeFieldHtml(htmlcontent, abKey, abEntryKey, "");
								}
								else if (this.m_EntryAbMgr.ForOpportunity)
								{
									content = ConvertMergeFieldText(content, abKey, "", abEntryKey);
									htmlcontent = ConvertMergeFieldHtml(htmlcontent, abKey, "", abEntryKey);
								}
							}
						}

						if(isSaveDoc)
						{
							if(string.Compare(ddlFormat.SelectedValue, "TEXT", true)==0)
							{

                                if (ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Company ||
                                    ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Contact ||
                                    ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Personal ||
                                    ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Individual)
                                {                                    
                                    this.emailAccess.SaveEmailAsDocument(abEntryKey, userDateTime, from,
										sendTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
										attachmentList, Importance, fieldSubject.Text, "", "", false);
                                    }
                                else if (ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.CSCase)
								{
									this.emailAccess.SaveEmailAsCSCaseDocument(abEntryKey, userDateTime, from,
										sendTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
										attachmentList, Importance, fieldSubject.Text, "", "", false);
								}
								else if (ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Opportunity)
								{
									this.emailAccess.SaveEmailAsOpportunityDocument(abEntryKey, userDateTime, from,
										sendTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
										attachmentList, Importance, fieldSubject.Text, "", "", false);
								}
							}
							else
							{
								if (ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Company || 
                                    ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Contact || 
                                    ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Personal ||
                                    ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Individual)
								{                                    
									this.emailAccess.SaveEmailAsDocument(abEntryKey, userDateTime, from,
										sendTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
										attachmentList, Importance, fieldSubject.Text, "", "", false);
								}
								else if (ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.CSCase)
								{
									this.emailAccess.SaveEmailAsCSCaseDocument(abEntryKey, userDateTime, from,
										sendTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
										attachmentList, Importance, fieldSubject.Text, "", "", false);
								}
								else if (ObjectType.GetObjectType(abEntryKey) == (int)ObjectType.OBTYPE.Opportunity)
								{
									this.emailAccess.SaveEmailAsOpportunityDocument(abEntryKey, userDateTime, from,
										sendTo, extraCc, extraBcc, fieldSubject.Text, htmlcontent, true,
										attachmentList, Importance, fieldSubject.Text, "", "", false);
								}
							}
						}	
						if(isLogNote && LoggedInUser.Rights.NoteInsert.Value)
						{
							this.emailAccess.InsertEmailNote(abEntryKey, sendTo,
								extraCc, extraBcc, fieldSubject.Text, content,
								cbIncludeBody.Checked, fieldNote.Text, isSaveDoc);
						}
					}
				}// end for (int ii = 0; ii < loggingHelper.LoggingDetailView.Count; ii++)

				// One-message mode sends once to To, CC and BCC with the editor text as it is,
				// without merging.
				if(ddlSendOption.SelectedIndex == 0)
				{
					if(ddlFormat.SelectedValue == "TEXT")
					{

						this.emailAccess.SendTextEmail((ArrayList)this.ToExtraEmails, 
							this.CcEmails, this.BccEmails, this.fieldSubject.Text,
							ImapUtility.StripHtml(UltimateEditor1.EditorHtml),
							this.attachmentList, Importance, false, "", false);						
					}
					else
					{
						this.emailAccess.SendHtmlEmail((ArrayList)this.ToExtraEmails, 
							 this.CcEmails, this.BccEmails, this.fieldSubject.Text, 
							 this.UltimateEditor1.EditorHtml, this.attachmentList, Importance, 
							 false, "", false);
					}
				}
			} // End else
			{
				// The block after the if/else always runs, clearing both logging slots.
				LoggingDetailHelper.Clear(this.Session, this.hidLoggingDetailSessionId.Value);
				LoggingDetailHelper.Clear(this.Session, this.hidLoggingDetailTempSessionId.Value);
			}
		}

		/// <summary>
		/// Called by the ConvertMerge() method to return a HTML string containing the specific merge field information.
		/// </summary>
		/// <param name="content"></param>
		/// <param name="abEntryKey"></param>
		/// <param name="csCaseKey"></param>
		/// <param name="oppKey"></param>
		/// <returns></returns>
		private string ConvertMergeFieldHtml(string content, string abEntryKey, string csCaseKey, string oppKey)
		{
			return ConvertMergeField(content, abEntryKey, csCaseKey, oppKey, "HTML");
		}

		/// <summary>
		/// Called by the ConvertMerge() method to return a text string containing the specific merge field information.
		/// </summary>
		/// <param name="content"></param>
		/// <param name="abEntryKey"></param>
		/// <param name="csCaseKey"></param>
		/// <param name="oppKey"></param>
		/// <returns></returns>
		private string ConvertMergeFieldText(string content, string abEntryKey, string csCaseKey, string oppKey)
		{
			return ConvertMergeField(content, abEntryKey, csCaseKey, oppKey, "TEXT");
		}

		/// <summary>
		/// Fills merge fields in content from the entry, case and opportunity keys, with "" for the
		/// ones not in play. A new converter is built for each call; DoSendEmail reaches it through
		/// the HTML and text wrappers above.
		/// </summary>
		private string ConvertMergeField(string content, string abEntryKey, string csCaseKey, string oppKey, string mode)
		{
			ConvertMergeField convert = new ConvertMergeField();
			return convert.ConvertMergeFieldToValue(content, abEntryKey, csCaseKey, oppKey, this.m_StrResMgr, mode);
		}

		/// <summary>
		/// True when key equals the normalized ToKey, or, with no ToKey, any normalized ToKeys
		/// element. Only the To keys pass through AbEntry.ToAbEntryKey; key is compared as given. A
		/// set ToKey hides ToKeys.
		/// </summary>
		private bool KeyInToKey(string key)
		{
			if (this.ToKey != "")
			{
				if (AbEntry.ToAbEntryKey(this.ToKey) == key)
				{
					return true;
				}
			}
			else if (this.ToKeys.Count > 0)
			{
				for(int i = 0; i < this.ToKeys.Count; i++)
				{
					if(AbEntry.ToAbEntryKey((string)this.ToKeys[i]) == key)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Finds the recipient key for logging row i: the row's own Key if it is a recipient key,
		/// else the Key of any row with the same Email that is one, else "".
		/// </summary>
		private string FindSelectedABEntryKey(LoggingDetailHelper helper, int i)
		{
			System.Data.DataRowView row = helper.LoggingDetailView[i];
			string abEntryKey = row["Key"].ToString();
			string email = row["Email"].ToString();
			if (this.KeyInToKey(abEntryKey))
			{
				return abEntryKey;
			}

			for (int ii = 0; ii < helper.LoggingDetailView.Count; ii++)
			{
                System.Data.DataRowView entireRow = helper.LoggingDetailView[ii];
				string entryKey = entireRow["Key"].ToString();
				string entryEmail = entireRow["Email"].ToString();
				if (email == entryEmail && this.KeyInToKey(entryKey))
				{
					return entryKey;
				}
			}
			return "";
		}
		
		/// <summary>
		/// Inserts HTML linebreak tags before \r\n
		///</summary>
		///<param name="str"></param>
		///<returns></returns>
		private string InsertHTMLLineBreakTags(string str)
		{
			// Inserts "<BR>" before each CRLF unless the third character before it is '/', as in a
			// closing tag like "</P>". Example: "a\r\nb" becomes "a<BR>\r\nb", while "x</P>\r\n"
			// stays. After an insert the scan resumes 6 characters on, past "<BR>" and the CRLF.
			int startPos = 0;
			int pos = 0;
			while (pos > -1 && startPos < str.Length)
			{
				pos = str.IndexOf("\r\n", startPos);
				if (pos > -1)
				{
					if (pos - 3 > -1 && str[pos - 3] == '/')
					{
                        startPos = pos + 2;
					}
					else
					{
                        str = str.Insert(pos, "<BR>");
                        startPos = pos + 6;
					}
				}
			}
			return str;
		}	
		
		/// <summary>
		/// Breaks appart an address line into an array list.
		/// Emails are separated by semi-colons.
		/// </summary>
		/// <param name="arrList">The array to add addresses to.</param>
		/// <param name="addressLine">The line of text that contains addresses.</param>
		private void AddAddresses(ArrayList arrList, string addressLine)
		{  
			// Splits on ';' only outside double quotes and angle brackets, so one inside a name or
			// address stays. Literal '|' characters are swapped for a marker, the separators
			// become '|', and the marker is restored after the split. A space is put before each
			// unquoted '<'. Example: "Jane<a1>; \"A;B\" <a2>" yields "Jane <a1>" and "\"A;B\"
			// <a2>". Commas do not separate, and empty pieces are dropped.
			char[] line							= addressLine.ToCharArray();
			int isEnclosedInDoubleQuote			= 0;
			int isEnclosedInLowerGreaterThan	= 0;
			string tempString					= "";	
			
			foreach(char c in line)
			{
				if(c == '<')
				{
					if(isEnclosedInDoubleQuote == 0)
					{
						isEnclosedInLowerGreaterThan++;	

						// required for IMAP proper handling.
						if (!tempString.EndsWith(" "))
						{
							tempString += " ";
						}
					}
					tempString += c;
				}
				else if(c == '>')
				{
					if(isEnclosedInDoubleQuote == 0)
					{
						isEnclosedInLowerGreaterThan--;		
					}
					tempString += c;
				}	
				else if(c == '"')
				{
					if(isEnclosedInDoubleQuote == 0)
					{
						isEnclosedInDoubleQuote = 1;		
					}
					else
					{
						isEnclosedInDoubleQuote = 0;
					}
					tempString += c;					
				}
				else if(c == ';' || c == ';')
				{
					if(isEnclosedInDoubleQuote == 0 && isEnclosedInLowerGreaterThan == 0)
					{
						tempString += "|";					
					}
					else
					{                       
						tempString += c;
					}
				}
				else if(c == '|')
				{
					tempString	+= "tempPipe673642573";
				}	
				else
				{
					tempString += c;
				}
			}
			
			string[] splitString = tempString.Split("|".ToCharArray());
			foreach(string s in splitString)
			{
                string s2 = s.Replace("tempPipe673642573", "|").Trim();
				if (0 < s2.Length)
				{
					arrList.Add(s.Replace("tempPipe673642573", "|").Trim());
				}
			}
		} // End AddAddress ()

		/// <summary>
		/// True only on the request submitted by the first-load script, until Page_Load clears the
		/// flag.
		/// </summary>
		private bool IsFakePostBack()
		{
			return fakePostback.Value == "postback";
		} // End IsFakePostBack)

		/// <summary>
		/// Locks the form when sending cannot go ahead, e.g. the user has no address or the
		/// attachments exceed the limit; the merge-field button is switched off as well.
		/// </summary>
		private void DisableAllControls()
		{
			fieldTo.Enabled = false;
			fieldCc.Enabled = false;
			fieldBcc.Enabled = false;
			fieldSubject.Enabled = false;
			UltimateEditor1.Enabled = false;
			fieldNote.Enabled = false;
			fieldTo.CssClass = "toolbar_entry_white_disabled";
			fieldCc.CssClass = "toolbar_entry_white_disabled";
			fieldBcc.CssClass = "toolbar_entry_white_disabled";
			fieldSubject.CssClass = "toolbar_entry_white_disabled";
			fieldNote.CssClass = "toolbar_entry_white_disabled";
			cbIncludeBody.Enabled = false;
			cbSaveInDocs.Enabled = false;
			btnSend.Enabled = false;

			// merge field must be disabled in any cases
			UltimateEditor1.LoadToolbarsFromXml();
			UltimateEditor1.Toolbars["Toolbar1"]["MergeField"].Enabled = false;
		}

        private void cbIncludeBody_CheckedChanged(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Warning message pops up if DoSendEmail will thrown out an exception when sending the email
        /// size of the email content and attachments should not exceed the max content length setting
        /// </summary>
        private bool CheckAttachmentSize()
        {
            // Sums the stored sizes of the selected library documents against the same limit
            // CollectFormData uses, alerting and locking the form when it is exceeded. Returns
            // false only when the limit is 0 or nothing is selected; an oversize result still
            // returns true. Keys that match no document add nothing.
            int emailAttachmentLimitSize = 1024;
            if ( ConfigurationSettings.AppSettings[ "EmailAttachmentLimitSizeInKB" ] != null )
                emailAttachmentLimitSize = Convert.ToInt32(ConfigurationSettings.AppSettings[ "EmailAttachmentLimitSizeInKB" ].ToString());
            if (emailAttachmentLimitSize == 0)
                return false;

            if (hidSelectedAttachmentKeys.Value.Trim() == string.Empty)
                return false;

            Valraria.Data.DocumentAccess docs = abMaster.CreateDocumentAccess(LoginString);
            string[] multipleKeys = this.hidSelectedAttachmentKeys.Value.Split('|');
            if (multipleKeys.Length < 1)
                return false;

            long	totalSize	= 0;
            foreach (string multipleKey in multipleKeys)
            {
                DocumentList attachment = docs.ReadList(Search.KEY( Server.UrlDecode(multipleKey) ) );
                if (attachment != null && attachment.Count >= 1)
                    totalSize += attachment[0].DocumentBytes.Value;
            }
            if (totalSize > emailAttachmentLimitSize * 1024)
            {
                SessionVars.Alert( this, string.Format(m_StrResMgr.GetString( -1, "MSG_EMAIL_ATTACHMENT_SIZE"), Convert.ToInt32(totalSize/1024), emailAttachmentLimitSize));
                DisableAllControls();
            }
            return true;
        }

        /// <summary>
        /// Separately-mode state: address buttons and fields locked and greyed, and the merge-field
        /// button on, since each entry gets its own message.
        /// </summary>
        private void DisableButtonsAndFields()
        {
			btnTo.Enabled = false;
			fieldTo.Enabled = false;
			fieldTo.CssClass = "toolbar_entry_white_disabled";
			btnCc.Enabled = false;
			fieldCc.Enabled = false;
			fieldCc.CssClass = "toolbar_entry_white_disabled";
			btnBcc.Enabled = false;
			fieldBcc.Enabled = false;
			fieldBcc.CssClass = "toolbar_entry_white_disabled";

			UltimateEditor1.LoadToolbarsFromXml();
			UltimateEditor1.Toolbars["Toolbar1"]["MergeField"].Enabled = true;
		} // End DisableButtonsAndFields ()
         
		/// <summary>
		/// One-message state: address controls unlocked; the merge-field button then depends on the
		/// recipient count.
		/// </summary>
		private void EnableButtonsAndFields()
		{
			btnTo.Enabled = true;
			fieldTo.Enabled = true;
			fieldTo.CssClass = "toolbar_entry_white";
			btnCc.Enabled = true;
			fieldCc.Enabled = true;
			fieldCc.CssClass = "toolbar_entry_white";
			btnBcc.Enabled = true;
			fieldBcc.Enabled = true;
			fieldBcc.CssClass = "toolbar_entry_white";
			EnableOrDisableMergeFieldButton();
		} // End EnableButtonsAndFields ()
        
		/// <summary>
		/// Merge fields are offered in separately mode or with a single recipient key, the cases in
		/// which DoSendEmail fills them; a one-message send to several entries gets the button
		/// disabled.
		/// </summary>
		private void EnableOrDisableMergeFieldButton()
		{
			UltimateEditor1.LoadToolbarsFromXml();

			if (this.ddlSendOption.SelectedIndex == 1 || this.ToKey != "" || this.ToKeys.Count == 1)
			{
				UltimateEditor1.Toolbars["Toolbar1"]["MergeField"].Enabled = true;
			}
			else
			{
				UltimateEditor1.Toolbars["Toolbar1"]["MergeField"].Enabled = false;
			}
		} // End EnableOrDisableMergeFieldButton ()
		
		/// <summary>
		/// Checks if the ultimateEditor has any merge fields.
		/// </summary>
		/// <returns></returns>
		private bool CheckForMergeFields()
		{
			// Looks only at the first '[': true when a ']' follows it anywhere later. "Dear
			// [Name]" gives true; "a ] b [" and "[x" give false.
			string content		= UltimateEditor1.GetEditorText();
			int leftBracket		= content.IndexOf('[');
			if (leftBracket > -1 && leftBracket < content.Length - 1)
			{
				for (int i = leftBracket + 1; i < content.Length; i++)
				{
					if (content[i] == ']')
					{
						return true;
					}
				}
			}
			return false;
		}
        /// <summary>
        /// Removes the unresolved merge field entries in text.
        /// </summary>
        private void RemoveMergeFields()
		{		
			// Text mode works on the stripped text with CRLF turned into "<BR>", HTML mode on the
			// raw HTML; the result replaces the editor content in both.
			string messageBody	= "";
			if (this.ddlFormat.SelectedValue == "TEXT")
			{
				messageBody		= ImapUtility.StripHtml(this.UltimateEditor1.EditorHtml).Replace("\r\n", "<BR>");
			}
			else
			{
				messageBody		= this.UltimateEditor1.EditorHtml;
			}

			RemoveMergeFieldsRecursively(ref messageBody);

			if (this.ddlFormat.SelectedValue == "TEXT")
			{
				this.UltimateEditor1.EditorHtml		= messageBody;
			}
			else
			{
				this.UltimateEditor1.EditorHtml		= messageBody;
			}
		}

		/// <summary>
        /// Recursive function to help remove structures which look like [xxxx].
		/// </summary>
		/// <param name="messageBody"></param>
		private void RemoveMergeFieldsRecursively(ref string messageBody)
		{			
			// Removes from the first '[' to the next ']' and repeats until no such pair is left.
			// Example: "Hi [First] [Last]!" becomes "Hi  !"; "[a [b] c]" loses "[a [b]" and keeps
			// " c]".
			int leftBracket		= messageBody.IndexOf('[');
			if (leftBracket > -1 && leftBracket < messageBody.Length - 1)
			{
				for (int i = leftBracket + 1; i < messageBody.Length; i++)
				{
					if (messageBody[i] == ']')
					{
						messageBody = messageBody.Remove(leftBracket, i - leftBracket + 1);
						RemoveMergeFieldsRecursively(ref messageBody);
						return;
					}
				}
			}
		}		
        /// <summary>
        /// Populates the To Field with datasource from Searching ToKey or ToKeys populated from event handlers 
        /// This method is called when Pageload event handler for refreshing the HTML editor control
        /// Email client calls Script method JS_SwitchFromSeparatelyToOneEmail_Script in file scriptEmail.js
        /// </summary>
        private void PopulateToField()
		{		
			fieldTo.Text = RecoverEmailToField();
		}

		/// <summary>
		/// Rebuilds the To text from the recipient keys after re-running DefineInput: "\"Name\"
		/// &lt;address&gt;" for ToKey, using ToEmail when set, and the same for each ToKeys entry
		/// followed by "; ". Entries not found or without an address are skipped. Example: two
		/// contacts give "\"Ann Lee\" &lt;a1&gt;; \"Bob Roe\" &lt;a2&gt;; ".
		/// </summary>
		private string RecoverEmailToField()
		{
			DefineInput();
			string removeEmailTo = "";
			string contactName = "";
			string contactEmail = "";
			
			AbEntryList abs = new AbEntryList();
			
			if (this.ToKey != "")
			{
				abs = abAccess.ReadList(Search.KEY(this.ToKey));	// Extra round trip, we need this for case when To: is not null

				if (abs.Count > 0)
				{
					contactName = GetABEntryName(abs[0]);

					if (this.ToEmail != "")
					{
						contactEmail = this.ToEmail;
					}
					else
					{
						contactEmail = emailAccess.GetBestEmailAddress(this.ToKey, true, false);
					}
					
					if (!string.IsNullOrEmpty(contactEmail))
					{
						removeEmailTo += string.Format("\"{0}\" <{1}>", contactName, contactEmail);
					}
				}
			}

			if (this.ToKeys.Count > 0)
			{
				for(int i = 0; i < this.ToKeys.Count; i++)
				{
					abs = abAccess.ReadList(Search.KEY((string) ToKeys[i]));
					if (abs.Count > 0)
					{
						contactName = GetABEntryName(abs[0]);

						contactEmail = emailAccess.GetBestEmailAddress((string) ToKeys[i], true, false);
						if (!string.IsNullOrEmpty(contactEmail))
						{
							removeEmailTo += string.Format("\"{0}\" <{1}>", contactName, contactEmail) + "; ";
						}
					}
				}
			}
			return removeEmailTo;
        } // End RecoverEmailToField

		/// <summary>
		/// Display name: first and last name for contacts and individuals, company name for
		/// companies, "" for other kinds.
		/// </summary>
		private string GetABEntryName(AbEntry entry)
		{
			string contactName = "";
			if (MaxData.IsContact(entry))
			{
				Contact contact = (Contact)entry;
				contactName = contact.FirstName.Value + " " + contact.LastName.Value;
			}
			else if (MaxData.IsIndividual(entry))
			{
				Individual individual = (Individual)entry;
				contactName = individual.FirstName.Value + " " + individual.LastName.Value;
			}
			else if (MaxData.IsCompany(entry))
			{
				Company company = (Company)entry;
				contactName = company.CompanyName.Value;
			}

			return contactName;
		}

        /// <summary>
        /// Called by the dropdown list for 'Send Option'.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void sendingOption_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			// Handles a change of send option unless the client set hidRefreshCmd to
			// "DoNotChange". The editor text is parked first; Page_Load restores it on the next
			// postback that carries a command. Switching to one message fills To directly for a
			// single key, otherwise calls the client SwitchFromSeparatelyToOneEmail with whether
			// merge fields are present.
			if (this.hidRefreshCmd.Value != "DoNotChange")
			{
				DefineInput();
				CacheMessage();

				if (ddlSendOption.SelectedIndex == 0) // send this email to one person
				{
					if (this.ToKey != "" || this.ToKeys.Count == 1)
					{
						PopulateToField();
						EnableButtonsAndFields();
					}
					else if (CheckForMergeFields())
					{
						string scriptStr = string.Format("window.onload=function() {{ SwitchFromSeparatelyToOneEmail(true); }}");
						ClientScript.RegisterStartupScript(this.GetType(), "SwitchFromSeparatelyToOneEmail", SessionVars.ScriptEnclose(scriptStr));
					}
					else
					{
						string scriptStr = string.Format("window.onload=function() {{ SwitchFromSeparatelyToOneEmail(false); }}");
						ClientScript.RegisterStartupScript(this.GetType(), "SwitchFromSeparatelyToOneEmail", SessionVars.ScriptEnclose(scriptStr));
					}
				}
				else // send each of these emails separately to the contacts
				{					
					// Separately mode is allowed when at least one recipient key has an address;
					// the check runs without alerts. Otherwise an alert explains it and the list
					// reverts to one message. The test below reads as ToKey set or exactly one
					// key, since && binds tighter than ||.
					bool result = false;
					if (this.ToKey != "")
					{
						result = CheckEmail(this.ToKey, false);
					}
					else if (this.ToKeys.Count > 0)
					{
						result = CheckEmails(this.ToKeys, false);
					}
					if (result == true)
					{
						string scriptStr = string.Format("window.onload=function() {{ SwitchFromOneEmailToSeparately(); }}");
						ClientScript.RegisterStartupScript(this.GetType(), "SwitchFromOneEmailToSeparately", SessionVars.ScriptEnclose(scriptStr));
					}
					else
					{
						string jsToCache = "";
						if (this.ToKey != "" || this.ToKeys.Count > 0 && this.ToKeys.Count <= 1)
						{
							jsToCache = "alert(\"" + this.m_StrResMgr.GetString( -1, "MSG_EMAIL_ENTRY_NOT_SETUP_CANNOT_SWITCH_TO_SEPARATELY_MODE") +  "\");";
						}
						else
						{
							jsToCache = "alert(\"" + this.m_StrResMgr.GetString( -1, "MSG_EMAIL_ENTRIES_NOT_SETUP_CANNOT_SWITCH_TO_SEPARATELY_MODE") +  "\");";
						}
						ClientScript.RegisterStartupScript(this.GetType(), "CannotSwitch", SessionVars.ScriptEnclose(jsToCache));

						// revert the drop down selection to the original "Send this email to one person"
						ddlSendOption.SelectedIndex = 0;
					}
				}
			}
			// The command is cleared whatever happened.
			this.hidRefreshCmd.Value = "";
        }
        /// <summary>
        /// Uses DropDown Box to see if its set to Text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			// Switching to text loads the text editor configuration and flattens the content: HTML
			// stripped, "<" and ">" escaped, CRLF turned into "<BR>" after the escaping so those
			// tags stay markup, and backslashes doubled. Example: stripped text "x > y\r\nz"
			// becomes "x &gt; y<BR>z". Switching to HTML changes only the configuration.
			if (this.ddlFormat.SelectedValue == "TEXT")
			{
				UltimateEditor1.EditorSource	= "SendEmailText.xml";
				UltimateEditor1.EditorHtml		= ImapUtility.StripHtml(UltimateEditor1.EditorHtml).Replace(">", "&gt;").Replace("<", "&lt;").Replace("\r\n", "<BR>").Replace("\\","\\\\");			
			}
			else
			{
				UltimateEditor1.EditorSource = "SendEmailHtml.xml";
			}			
		} // End ddlFormat_SelectedIndexChanged ()

        /// <summary>
        /// Event handler for clicking the custom buttons on the ultimateeditor control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UltimateEditor1_ToolbarItemRender(object sender, Karamasoft.WebControls.UltimateEditor.ToolbarItemRenderEventArgs e)
        {
			// Attaches the client handler for each custom toolbar item as it renders. The
			// merge-field dialog gets the window mode and the HTML-encoded hidToKey, e.g.
			// "callMergeFieldDlg('3','SendEmail');" for a case grid without a single recipient.
			if (e.ToolbarItem.ID == "AttachFile")
			{
				e.ToolbarItem.OnAfterClick = "AttachFileAfterClick();";
			}
			else if (e.ToolbarItem.ID == "HighPriority")
			{            	
				e.ToolbarItem.OnAfterClick = "HighPriorityAfterClick();";
			}
			else if (e.ToolbarItem.ID == "LowPriority")
			{
				e.ToolbarItem.OnAfterClick = "LowPriorityAfterClick();";
			}
			else if (e.ToolbarItem.ID == "Template")
			{
				e.ToolbarItem.OnAfterClick = "TemplateAfterClick();";
			}
			else if (e.ToolbarItem.ID == "MergeField")
			{
				e.ToolbarItem.OnAfterClick = "callMergeFieldDlg('" + System.Convert.ToString(this.m_iWindowMode) + "','" + Server.HtmlEncode(this.hidToKey.Value) + "');";
			}
			else if (e.ToolbarItem.ID == "InsertImage")
			{
				e.ToolbarItem.OnAfterClick = "InsertImageAfterClick();";
			}
			else if (e.ToolbarItem.ID == "CreateLink")
			{
				e.ToolbarItem.OnAfterClick = "CreateLinkAfterClick();";
			}
			else if (e.ToolbarItem.ID == "UltimateSpell")
			{
				e.ToolbarItem.OnAfterClick = "SpellCheckAfterClick();";
			}
		} // End UltimateEditor1_ToolbarItemRender ()
		
		/// <summary>
		/// Used with the function DoSendEmail()
		/// </summary>
		/// <returns></returns>
		private List<string> GetEmailList()
		{
			// In one-message mode the addresses come from the To, CC and BCC text; in separately
			// mode from the recipient keys after DefineInput, with ToEmail used first for a single
			// key. Each is parsed, its address stripped of angle brackets and added once; the
			// comparison is case-sensitive, so addresses differing only in case both stay.
			ArrayList lstEmails = new ArrayList();
			if (ddlSendOption.SelectedIndex == 0)
			{
				ArrayList toList = this.BreakApartRecipients(this.fieldTo.Text);
				ArrayList ccList = this.BreakApartRecipients(this.fieldCc.Text);
				ArrayList bccList = this.BreakApartRecipients(this.fieldBcc.Text);

				lstEmails.AddRange(toList);
				lstEmails.AddRange(ccList);
				lstEmails.AddRange(bccList);
			}
			else
			{
				DefineInput();
				
				if (!string.IsNullOrEmpty(this.ToKey))
				{
					string email;
					if (this.ToEmail != "")
					{
						email = this.ToEmail;
					}
					else
					{
						email = emailAccess.GetBestEmailAddress(this.ToKey, true, false);
					}

					if (!string.IsNullOrEmpty(email))
					{
						lstEmails.Add(email);
					}
				}
				else
				{
					foreach (string entryKey in this.ToKeys)
					{
						string email = emailAccess.GetBestEmailAddress(entryKey, true, false);
						if (!string.IsNullOrEmpty(email))
						{
							lstEmails.Add(email);
						}
					}
				}
			}
			List<string> lstRecipients = new List<string>();
			foreach (string email in lstEmails)
			{
				MailAddress addr = new MailAddress(email);
				string emailAddr = addr.Address.Trim('<', '>');
				if (!lstRecipients.Contains(emailAddr))
				{
					lstRecipients.Add(emailAddr);
				}
			}
			return lstRecipients;
		}
		/// <summary>
		/// Postback event handler -  its fires before the form is created
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void btnLoggingDetails_OnClick(object sender, System.EventArgs e)
		{
			// Prepares the logging-details dialog: the editor text is parked, the helper is
			// rebuilt for the current recipients as DoSendEmail does and saved to the main slot,
			// and a copy goes to the temporary slot. The client opens the dialog once the page
			// loads; RefreshOnReturnOfLoggingDetails later reads the temporary slot back.
			if (Session["maxAb"] == null)
			{
				panelExpiredSession.Visible	= true;
				SendEmailPanel.Visible		= false;
				return;
			}

			this.CacheMessage();
			User LoggedInUser = (User) Session["loggedInUser"];
			LoggingDetailHelper helper = new LoggingDetailHelper(this.Session, this.hidLoggingDetailSessionId.Value);
			Valraria.Data.MxAbAccess entryAccess = null;
			if (this.m_EntryAbMgr != null)
			{
				if (this.m_EntryAbMgr.ForCsCase)
				{
                    helper.UpdateDefaultLoggingOptions(LoggedInUser.Logging.EmailToNote.Value, this.cbSaveInDocs.Checked, this.m_EntryAbMgr.EntryKeys);
					entryAccess = this.abMaster.CreateCSCaseAccess(LoginString);
				}
				else if (this.m_EntryAbMgr.ForOpportunity)
				{
                    helper.UpdateDefaultLoggingOptions(LoggedInUser.Logging.EmailToNote.Value, this.cbSaveInDocs.Checked, this.m_EntryAbMgr.EntryKeys);
					entryAccess = this.abMaster.CreateOpportunityAccess(LoginString);
				}
			}
			else
			{
                helper.UpdateDefaultLoggingOptions(LoggedInUser.Logging.EmailToNote.Value, this.cbSaveInDocs.Checked);
			}
			List<string> lstEmails = this.GetEmailList();
			helper.Update(lstEmails, this.abAccess, this.emailAccess, entryAccess);
			helper.SaveLoggingDetailSession();
			// temporary - used only when (from the subdialog) the user presses "cancel"
			LoggingDetailHelper tempHelper = new LoggingDetailHelper(helper, this.hidLoggingDetailTempSessionId.Value);
			tempHelper.SaveLoggingDetailSession();

			string scriptStr = string.Format("window.onload=function() {{ ShowLoggingDetailsDialog(); }}");
			ClientScript.RegisterStartupScript(this.GetType(), "ShowLoggingDetailsDlg", SessionVars.ScriptEnclose(scriptStr));
        }

		/// <summary>
		/// Collects entry keys for the To field: first the keys in hidSelectedValues
		/// ('|'-separated), or else the current key, then every entry found for each To address,
		/// each added once. Addresses that match no entry go to extraToList when one is given.
		/// </summary>
		private List<string> GetAbEntriesFromToField(ArrayList extraToList)
		{
			EmailAccess mxWeb = this.emailAccess;
			ArrayList toList = this.BreakApartRecipients(this.fieldTo.Text);
			MailAddresses toAddressList = new MailAddresses();
			foreach (string toAddress in toList)
			{
				toAddressList.Add(toAddress);
			}

			List<string> lstEntryKey = new List<string>();
			if (!string.IsNullOrEmpty(this.hidSelectedValues.Value))
			{
				string[] addedEntry = this.hidSelectedValues.Value.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
				foreach (string entryKey in addedEntry)
				{
					lstEntryKey.Add(entryKey);
				}
			}
			else if (!string.IsNullOrEmpty(this.hidCurrentKey.Value))
			{
				lstEntryKey.Add(this.hidCurrentKey.Value);
			}
			foreach (MailAddress toAddress in toAddressList)
			{
				ArrayList lstEntryKeys = new ArrayList();
				mxWeb.ReadAbEntryKeyListForEmailAddress(toAddress.Address.Trim('<', '>'), ref lstEntryKeys);
				if (lstEntryKeys.Count > 0)
				{
					foreach (object key in lstEntryKeys)
					{
						string entryKey = key.ToString();
						if (!lstEntryKey.Contains(entryKey))
						{
							lstEntryKey.Add(entryKey);
						}
					}
				}
				else if (extraToList != null)
				{
					extraToList.Add(toAddress.Address.Trim('<', '>'));
				}
			}
			return lstEntryKey;
		}

		/// <summary>
		/// Parses hidLoggingDetails: the first two characters are skipped and the rest split on '|'
		/// into key and address pairs; empty pieces are dropped, a trailing odd piece ignored, and
		/// only the first address per key kept. Values of length 3 or less give an empty result.
		/// Example: "xx|k1|a1|k2|a2|k1|a3" gives k1 → a1 and k2 → a2.
		/// </summary>
		private System.Collections.Specialized.NameValueCollection GetAbEntryLoggingOpt()
		{
			System.Collections.Specialized.NameValueCollection nVc = new System.Collections.Specialized.NameValueCollection();
			if (!string.IsNullOrEmpty(this.hidLoggingDetails.Value) && this.hidLoggingDetails.Value.Length > 3)
			{
				string str = this.hidLoggingDetails.Value.Substring(2);
				string[] lstVal = str.Split(new char[] {'|'}, System.StringSplitOptions.RemoveEmptyEntries);

				for (int ii = 0; ii < lstVal.Length / 2; ii++)
				{
					string entryKey = lstVal[2*ii];
					string email = lstVal[2*ii+1];
					if (nVc[entryKey] == null)
					{
						nVc.Add(entryKey, email);
					}
				}
			}
			return nVc;
		}

		/// <summary>
		/// The LoggingDetail Dialog is opened by JavaScript ShowLoggingDetailsDialog
		/// The close operation in the LoggingDetail Dialog is called by window_close
		/// callBack function JS_Back_LoggingDetailsDialog which process events preceed closing the window.
		/// </summary>
		private void RefreshOnReturnOfLoggingDetails()
		{
			// Builds the main slot's helper from the temporary slot's data and saves it, ticking
			// save-in-documents exactly when some row has IsSaveDoc.
			LoggingDetailHelper tempHelper	= new LoggingDetailHelper(this.Session, this.hidLoggingDetailTempSessionId.Value);
			LoggingDetailHelper helper		= new LoggingDetailHelper(tempHelper, this.hidLoggingDetailSessionId.Value);
			this.cbSaveInDocs.Checked		= false;
			for (int i	= 0; i < helper.LoggingDetailView.Count; i++) // index should start from zero
			{
				if ((bool) helper.LoggingDetailView[i]["IsSaveDoc"])
				{
					this.cbSaveInDocs.Checked = true;
				}
			}
			helper.SaveLoggingDetailSession();
		}

		/// <summary>
		/// Used to set the recipient fields in DefineInput(), btnTo_Onclick()
        /// This function parses csv list to recognise email entry and delimiters between individual emails
        /// It parses admisable email characters ie. commas, ':' and ';'
		/// </summary>
		/// <param name="sRecipList"></param>
		/// <returns></returns>
		private ArrayList BreakApartRecipients(string sRecipList)
		{
			// Splits on ';', ',' or ':' outside double quotes, single quotes and angle brackets,
			// trimming each piece and dropping empty ones; the quote and bracket characters stay
			// in the pieces. Example: "\"Doe, Jane\" <a1>, a2" gives "\"Doe, Jane\" <a1>" and
			// "a2". The last piece is taken after the loop with trailing separators trimmed.
			ArrayList arList		= new ArrayList();
			bool isInQuote			= false;
			bool isInApostrophe		= false;
			bool isInLtGt			= false;
			CharEnumerator theNum	= sRecipList.GetEnumerator();
			int startPos			= 0;
			int currentPos			= -1;
			
			while (theNum.MoveNext()) 
			{
				currentPos++;
				if (!isInLtGt && !isInApostrophe)
				{
					if (theNum.Current.Equals('"'))
					{
						isInQuote	= !isInQuote;
						continue;
					}
				}

				if (!isInQuote && !isInLtGt)
				{
					if (theNum.Current.Equals('\''))
					{
						isInApostrophe	= !isInApostrophe;
						continue;
					}
				}

				if (!isInQuote && !isInApostrophe && !isInLtGt)
				{
					if (theNum.Current.Equals('<'))
					{
						isInLtGt	= true;
						continue;
					}
				}

				if (!isInQuote && !isInApostrophe)
				{
					if (isInLtGt)
					{
						if (theNum.Current.Equals('>'))
						{
							isInLtGt	= false;
							continue;
						}
					}
				}

				// Acceptable email delimiters
				if (!isInQuote && !isInApostrophe && !isInLtGt)
				{
					if (theNum.Current.Equals(';') || theNum.Current.Equals(',') || theNum.Current.Equals(':'))
					{
						if (startPos < currentPos)
						{
							string sAdd = sRecipList.Substring(startPos, currentPos - startPos).Trim();
							if (0 < sAdd.Length)
							{
								arList.Add(sAdd);
							}
						}
						startPos	= currentPos + 1;
					}
				}
			} // End while (theNum.MoveNext ()) //

			if (currentPos > startPos)
			{
				string sAdd = sRecipList.Substring(startPos, currentPos - startPos + 1).Trim().Trim(";,:".ToCharArray());
				if (0 < sAdd.Length)
				{
					arList.Add(sAdd);
				}
			}
			return arList;
		} // End BreakApartRecipients ()

		/// <summary>
		/// Parks the editor HTML in the session under "MessageCache-" plus the message id, creating
		/// the id on first use and keeping it in the hidden mid field so later postbacks find the
		/// same entry.
		/// </summary>
		private void CacheMessage()
		{
			string msgId = this.mid.Value;

			if (msgId.Length == 0)
			{
				msgId = ImapUtility.GetNewMessageId();
				this.mid.Value = msgId;
			}
			this.Session["MessageCache-" + msgId] = this.UltimateEditor1.EditorHtml;
		}

		/// <summary>
		/// Restores the parked HTML and removes the entry; with no entry, ToString on null throws
		/// and the editor is emptied instead.
		/// </summary>
		private void RetrieveCachedMessage()
		{
			try 
			{
				this.UltimateEditor1.EditorHtml = this.Session["MessageCache-" + this.mid.Value].ToString();
				this.Session.Remove("MessageCache-" + this.mid.Value);
			}
			catch(Exception)
			{
				this.UltimateEditor1.EditorHtml = "";
			}
		}
		#endregion public Methods

		#region Fields
        /// <summary>
        /// Query-string names: e carries an external address or "1" for an empty dialog, k an entry
        /// key, and cl marks a company-library send.
        /// </summary>
        const string EMAIL_QUERY_STRING_PARAMETER_NAME                      =   "e";
        const string ENTRY_KEY_QUERY_STRING_PARAMETER_NAME                  =   "k";
        const string COMPANY_LIBRARY_QUERY_STRING_PARAMETER_NAME            =   "cl";
        /// <summary>
        /// HTML CONTROLS
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        /// <summary>
        /// Id of the session entry holding the parked editor HTML.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden mid;
        #region input controls 

        // Hidden controls
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidLoggingDetailSessionId;
        /// <summary>
        /// Session slot ids for the logging details and their temporary copy, created on the first
        /// request.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidLoggingDetailTempSessionId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidLoggingDetails;	// Stores the data which hold the settings 
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidSelectedValues;
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidSelectedAttachmentKeys;	
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidCurrentKey;	
        protected System.Web.UI.HtmlControls.HtmlInputHidden		fakePostback;			// Used as a flag when page is loaded to send the page again
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidRefreshCmd;
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidCaretPosition;
        /// <summary>
        /// Set to "yes" once the missing-address alert logic has run, so it runs once per dialog.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidNoEmailMessageShown;
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidContent;
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidLoadEmailAddress;
        /// <summary>
        /// Per-message working folder path, also kept in ViewState.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidMessageFolderPath;
		protected System.Web.UI.HtmlControls.HtmlInputHidden		hidAttachments;
        /// <summary>
        /// Set to "true" once library attachments produced a listed file or an editor body.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidCompanyLibraryAttachmentsLoaded;
        /// <summary>
        /// Priority read by DoSendEmail: "HIGH", "LOW", or anything else for normal.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidPriority;
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidToKey; //for Logging Detail recipient only this, others, come from query strings.
        protected System.Web.UI.HtmlControls.HtmlInputHidden		hidWarnBrokenAttachentMsg;

		protected System.Web.UI.HtmlControls.HtmlInputHidden		hidGridID;

        // session expired
        protected System.Web.UI.WebControls.Panel					panelExpiredSession;        
        #endregion
        #region web controls
        // communication buttons
        protected System.Web.UI.WebControls.Button					btnSend;
        protected System.Web.UI.WebControls.Button					btnTo;
        protected System.Web.UI.WebControls.TextBox					fieldTo;
        protected System.Web.UI.WebControls.Button					btnCc;
        protected System.Web.UI.WebControls.TextBox					fieldCc;
        protected System.Web.UI.WebControls.Button					btnBcc;
        protected System.Web.UI.WebControls.TextBox					fieldBcc;
        protected System.Web.UI.WebControls.TextBox					fieldSubject;
        protected System.Web.UI.WebControls.Button					btnAttachments;
        protected System.Web.UI.WebControls.TextBox					txtAttachments;
		
		protected Karamasoft.WebControls.UltimateEditor.UltimateEditor UltimateEditor1;

		// spelling component
		protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;

        protected System.Web.UI.WebControls.Table					Table1;
        protected System.Web.UI.WebControls.TextBox					fieldNote;
        protected System.Web.UI.WebControls.CheckBox				cbIncludeBody;
        protected System.Web.UI.WebControls.CheckBox				cbSaveInDocs;
        protected System.Web.UI.WebControls.Button					btnLoggingDetails;
        protected System.Web.UI.WebControls.DropDownList			ddlSendOption;
        protected System.Web.UI.WebControls.DropDownList			ddlFormat;
        
        // These are the hyper-links which open the select choosed dialog.
        protected System.Web.UI.HtmlControls.HtmlGenericControl	additionalControls;
		protected System.Web.UI.HtmlControls.HtmlGenericControl		ddAbEntryChooserTo;
        protected System.Web.UI.HtmlControls.HtmlGenericControl	ddUserChooserTo;
		protected System.Web.UI.HtmlControls.HtmlGenericControl		ddAbEntryChooserCc;
        protected System.Web.UI.HtmlControls.HtmlGenericControl	ddUserChooserCc;
		protected System.Web.UI.HtmlControls.HtmlGenericControl		ddAbEntryChooserBcc;
        protected System.Web.UI.HtmlControls.HtmlGenericControl	ddUserChooserBcc;
		
		protected System.Web.UI.WebControls.Panel					SendEmailPanel;
        protected System.Web.UI.HtmlControls.HtmlForm				SendEmailForm;
		
		#endregion web controls

		private StrResourceMgr										m_StrResMgr;

		/// <summary>
		/// Single recipient entry key, or ""; set by DefineInput.
		/// </summary>
		private string												ToKey;
		/// <summary>
		/// Recipient entry keys for multi-entry sends; rebuilt by DefineInput.
		/// </summary>
		private ArrayList											ToKeys;
        /// <summary>
        /// External address given for the single recipient, or "".
        /// </summary>
        private string                                              ToEmail;
		private ArrayList											ToExtraEmails;	// For: extra emails
		/// <summary>
		/// Parsed CC and BCC addresses, filled by CollectFormData.
		/// </summary>
		private ArrayList											CcEmails;
		private ArrayList											BccEmails;
		/// <summary>
		/// Case or opportunity keys mapped to entries; set only for the "cases" and "oppGrid"
		/// grids.
		/// </summary>
		private EntryContactMgr										m_EntryAbMgr		=	null;
		private string												LoginString			=	null;					// For abMaster login
        private AddressBookMaster									abMaster			=	null;					// abMaster for (single) click 2 email dialog
		private AbEntryAccess										abAccess			=	null;					// abEntryAccess
		private CSCaseAccess										caseAccess			=	null;
		private OpportunityAccess									oppAccess			=	null;
		private TaskAccess											taskAccess			=	null;
		private AppointmentAccess									appAccess			=	null;
		/// <summary>
		/// Built by CollectFormData from the message folder's files and embedded Temp images.
		/// </summary>
		private AttachmentList										attachmentList		=	null;
		private EmailAccess											emailAccess			=	null;					
        private ConfigSettingAccess                                 oCfgAcc             =   null;
		private User												currentUser			=	null;
		/// <summary>
		/// How the recipients were given, decided by DefineInput.
		/// </summary>
		private Valraria.Employee.StaticClasses.Email.EmailParameterType	paramType;

		private string												currentEntryKey;					// This variable is used to store the primary key of the checked checkbox in the Entry Contacts Grid
		/// <summary>
		/// 1 address book grid, 2 opportunity grid, 3 case grid; passed to the merge-field dialog.
		/// </summary>
		private int													m_iWindowMode		=	1;
		#endregion Fields
		/// <summary>
		/// Grid the dialog was opened from, or "" when absent.
		/// </summary>
		private string gridID;
	}
}
