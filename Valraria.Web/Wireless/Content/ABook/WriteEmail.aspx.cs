/*
 * Serves a mobile page for writing and sending an email in the context of an address book entry, a
 * case, a library folder or a document, with the chosen documents attached. Page_Load reads the
 * context keys from the request and sizes the form for the browser. On first load it downloads
 * each selected document into a per-session temp folder and either prefills the recipient and
 * signature or restores a form saved in Session. The To, Cc and Bcc buttons save the form into
 * Session before going to a recipient picker. Sending reads the attachments back from the temp
 * folder, checks the size limit, writes document copies and notes, sends the mail and redirects by
 * context, clearing temp files on the way.
 */
namespace Valraria.Wireless.Content.ABook
{
    using System;
    using System.Collections;
    using System.Web;
    using System.Web.Mobile;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.MobileControls;
    using System.Text;
    using System.Configuration;
    using System.Data;
    using System.IO;
    using Valraria.Administrator;
    using Valraria.Data;
	using Valraria.Wireless.PanelControls.ABook.WriteEmail;
	using Valraria.Portal.Shared;
	using System.Collections.Generic;


	/// <summary>
	/// Session must be available because the message folder name, the saved form fields and the
	/// selected document keys are kept there between requests. Instance fields are rebuilt by
	/// Page_Load on every request.
	/// </summary>
	public class WriteEmail : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Wraps the controls inside EmailPanel. It is built in Page_Load on every request, so the
		/// click handlers, which run after Page_Load, can use it.
		/// </summary>
		private PanelControls pcs;
		public const bool DoNotShowEmptyRows = true;
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel EmailPanel;
		protected Command btnOk;
		protected Command btnCancel;

		protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile) Context.Profile; } }
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax) Context.ApplicationInstance; } }
		protected System.Web.UI.MobileControls.Form Form1;
		protected System.Web.UI.MobileControls.Image backLink;

		// contextual variables, set by session or querystring
		Encodable DocKey = null, ParentKey = null, FolderKey = null, CSCaseKey = null, CurrentKey = null, EmailAddress = null;
		/// <summary>
		/// Address for the prefilled To field. It comes from the "email" value or, failing that,
		/// from Session["__email_to_field"], and stays empty when neither is found or there is no
		/// "key" context.
		/// </summary>
		string sToAddress;

		// folder path
		string tempFolderPath;

        protected string interfaceStringEmailTo = "";
        protected string interfaceStringEmailCC = "";
        protected string interfaceStringEmailBCC = "";
        protected string interfaceStringEmailSubj = "";
        protected string interfaceStringEmailBody = "";
        protected string interfaceStringEmailImportance = "";
        protected string interfacestringEmailLogging = "";
        protected string interfaceStringTextForNote = "";
        protected string interfaceStringSend = "";
        protected string interfaceStringCancel = "";

		/// <summary>
		/// Created anew at the start of each send and filled by AddAttachments. It is then passed
		/// to every save, note and send call in btnOk_OnClick.
		/// </summary>
		AttachmentList attachmentList;
        protected System.Web.UI.MobileControls.Image mainLink;
		UserAccess uAccess;
		EmailAccess eAccess;
		AbEntryAccess abAccess;
		DocumentAccess docAccess;
		User  CurrentUser;
		StrResourceMgr m_StrMgr;
		///////////////////////////////////////////////////

        private void SetInterfaceStrings()
        {
            // m_StrMgr must be set here before the other Page_Load steps, since the access
            // message, the header and all error texts read it.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            // The suffix is added only to the To, CC and BCC labels, so a resource text T becomes
            // "T >>".
            string extensions = " >>";
            interfaceStringEmailTo = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_ABOOK_EMAIL_TO") + extensions;
            interfaceStringEmailCC = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_ABOOK_EMAIL_CC") + extensions;
            interfaceStringEmailBCC = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_ABOOK_EMAIL_BCC") + extensions;
            interfaceStringEmailSubj = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_ABOOK_EMAIL_SUBJECT");
            interfaceStringEmailBody = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_ABOOK_EMAIL_BODY");
            interfaceStringEmailImportance = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_ABOOK_EMAIL_IMPORTANCE");
            interfacestringEmailLogging = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_ABOOK_EMAIL_LOGGING");
            interfaceStringTextForNote = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_ABOOK_EMAIL_TEXT_FOR_NOTE");
            interfaceStringSend = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_ABOOK_SEND");
            interfaceStringCancel = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_TXT_CANCEL");
            // DataBind is called only after every label field has its value, so anything bound
            // during it sees the localized texts rather than the empty initial values.
            this.DataBind();
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The access check is done before any data access object is created.
			SessionManagement.CheckAccess(this);
            
            SetInterfaceStrings();
            
            // create data access objects
			AddressBookMaster abMaster	= SessionManagement.ABMaster( this );
			string login				= SessionManagement.LoginString( this );
			// eAccess, abAccess and docAccess are created on every request, postbacks included,
			// because the click handlers and helpers later in the same request use them.
			uAccess		= abMaster.CreateUserAccess( login );
			eAccess		= abMaster.CreateEmailAccess( login );
			abAccess	= abMaster.CreateAbEntryAccess( login );
			docAccess	= abMaster.CreateDocumentAccess( login );
			CurrentUser = SessionManagement.CurrentUser( this );

			// Without a sender address the page shows the no-rights message and returns. The rest
			// of Page_Load, including the creation of pcs, is skipped.
			if ( !eAccess.IsEmailAddressDefinedForLoggedInUser() )
			{
				UrlManagement.NoRights(this, m_StrMgr.GetString(ResourceID.UIStrings, "MSG_ABOOK_VALID_EMAIL_ADDR") );
				return;
			}

			// determine context of email and documents
			DocKey = null; ParentKey = null;
			// Each context key is read on its own, and any exception leaves that key null, so a
			// request may carry any mix of them. Later code picks the context by checking which
			// keys are non-null.
			try { DocKey = new Encodable( this, "dockey"); } catch (Exception)
				{ /* do nothing */ }
			try { ParentKey = new Encodable( this, "parentkey"); } catch (Exception)
				{ /* do nothing */ }

			CurrentKey = null;
			try { CurrentKey = new Encodable( this, "key"); } catch (Exception)
				{ /* do nothing */ }

			FolderKey = null;
			try { FolderKey = new Encodable( this, "folderkey"); } catch (Exception)
				{ /* do nothing */ }
			try { CSCaseKey = new Encodable( this, "cscasekey"); } catch (Exception)
				{ /* do nothing */ }
            
			// temp folder path (with session id as tempfolder name)
			tempFolderPath = this.Request.PhysicalApplicationPath.Replace("/","\\") + @"Temp\" + Session.SessionID + @"\";
			
			// get the email address from reserved session value, if exists;			
			sToAddress = "";
			// The To address is looked up only when a "key" is present, because only then is the
			// To field prefilled with an entry name.
			if (CurrentKey != null)
			{								
				// try getting email address from the url (first retrieved key is always the email address)
				try 
				{
					EmailAddress = new Encodable( this, "email");
					sToAddress = EmailAddress.Value.ToString();
				}
				catch (Exception)
				{
					// if not found in the url, get it from its session variable
					try 
					{						
						// A missing session value makes ToString throw. The empty catch absorbs
						// that and leaves sToAddress empty.
						sToAddress = Session["__email_to_field"].ToString();
					}
					catch (Exception){}
				}
			}
            
			pcs = new PanelControls(EmailPanel, m_StrMgr);
            MobileCapabilities caps = (MobileCapabilities)Request.Browser;

            // The same browser test appears in btnOk_OnClick, StoreEmailInSession and
            // RetrieveEmailFromSession. All of them must agree, because the test decides whether
            // the body is held in the HtmlTextArea "textareaBody" or in pcs.Body.
            bool isDevelop = caps.Browser.ToUpper().Contains("UNKNOWN") || caps.Browser.ToUpper().Contains("BLACKBERRY");
            if (isDevelop || Convert.ToBoolean(Session["__IsPPCIE__"]))
            {
                // Screens 240 pixels wide or less get 16-column fields and a 16-column body. Wider
                // ones get 19-column fields and keep the body width unchanged.
                if (caps.ScreenPixelsWidth <= 240)
                {
                    pcs.To.Size = pcs.Subject.Size = pcs.Cc.Size = pcs.Bcc.Size = 16;
                    pcs.Body.Cols = ((HtmlTextArea)EmailPanel.Content.FindControl("textareaBody")).Cols=16;
                }
                else
                {
                    pcs.To.Size = pcs.Subject.Size = pcs.Cc.Size = pcs.Bcc.Size = 19;
                }
            }

            // Only one of the two body controls stays visible: the text area for these browsers,
            // pcs.Body for all others.
            if (isDevelop)
            {
                pcs.Body.Visible=false;
            }
            else
            {
                ((HtmlTextArea)EmailPanel.Content.FindControl("textareaBody")).Visible = false;
            }

			// Setup runs only on the first request. Postbacks keep the form state and the message
			// folder already stored in Session.
			if (!IsPostBack)
			{
			    BackLinkManagement.SetSubst(this);

			    // access an attachment folder path
                string messageFolder = "msg" + new Random((int) DateTime.Now.Ticks).Next(10000000, 99999999).ToString();
                Session["__message_folder"] = messageFolder;
							
				// get document attachments from selected documents
			    ArrayList docKeyList = new ArrayList();

			    // check if attachment email was called from detail docs
			    if (DocKey != null)
			    {
			        // A single "dockey" takes priority. The library selection in Session is used
			        // only when there is no document key.
			        docKeyList.Add(DocKey.Value);
			    }
			    else
			    {
				    // check if attachment email was called from library list
				    if (Session["__clibrary_selected_doc_keys"] != null)
					    docKeyList = (ArrayList)Session["__clibrary_selected_doc_keys"];
			    }

				// remove all files
				CleanUpTempFolder();
				// Old files of this session are cleared first. The downloads then fill the new
				// message folder, which is the one AddAttachments reads when sending.
				LoadDocumentAttachments(docKeyList);

                pcs.Header.Text = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_TXT_SEND_EMAIL");

			    pcs.PrefillLists();

			    // Session["To"] is set only by StoreEmailInSession before a recipient picker
			    // opens. A non-null value therefore means the user is returning, and the saved
			    // form is restored instead of prefilled.
			    if (Session["To"] == null)
			    {
				    if (CurrentKey != null)
                        pcs.To.Text = "\"" + GetAbEntryName(CurrentKey.Value) + "\" <" + sToAddress + ">";

				    string emailSignature = eAccess.GetEmailSignatureText();

                    // A non-empty signature is preceded by CRLF so it starts below the line the
                    // user types on. An empty signature is used as is.
                    if (0 < emailSignature.Length)
                        emailSignature = "\r\n" + emailSignature;

					if (isDevelop)
					{
                        // The upper-cased user agent is split on spaces, and the first token
                        // containing one of the listed markers is used. For example, token ABC/5.0
                        // has no "/4.", so the index comes from "/5." and os becomes "5.0".
                        string browsInfo = HttpContext.Current.Request.UserAgent.ToUpper();
                        char[] delibrateEmaiSeparatorChars = { ' ' };
                        string[] browserTokens = browsInfo.Split(delibrateEmaiSeparatorChars);
                        string os = "";
                        int i;
                        int index;
                        for (i = 0; i < browserTokens.Length; i++)
                        {
                            if (browserTokens[i].Contains("/4.2") ||
                                browserTokens[i].Contains("/4.3") ||
                                browserTokens[i].Contains("/4.4") ||
                                browserTokens[i].Contains("/4.5") ||
                                browserTokens[i].Contains("/4.6") ||
                                browserTokens[i].Contains("/4.7") ||
                                browserTokens[i].Contains("/4.8") ||
                                browserTokens[i].Contains("/5.0")
                               )
                            {
                                index = browserTokens[i].IndexOf("/4.");
                                if (index < 0)
                                {
                                    index = browserTokens[i].IndexOf("/5.");
                                }
                                os = browserTokens[i].Substring(index + 1);
                                break;
                            }
                        }

                        // The signature is left out only when os starts with "4.5". When no token
                        // matched, os is empty and the signature is set.
                        if (!os.StartsWith("4.5"))
						    ((HtmlTextArea)EmailPanel.Content.FindControl("textareaBody")).Value = emailSignature;
					}
					else
					{
						pcs.Body.TextValue = emailSignature;
					}

				    // The note controls are shown only when the user has email logging defined.
				    if (!eAccess.IsEmailLoggingDefinedForLoggedInUser())
				    {
					    pcs.TextForNote.Visible = false;
                        pcs.IncludeBodyInNote.Visible = false;
				    }
				    else
				    {	
					    pcs.TextForNote.Visible = true;
                        pcs.IncludeBodyInNote.Visible = true;
                    }
                }
                else
                    RetrieveEmailFromSession();
			}
        }

		/// <summary>
		/// Downloads each document into its own folder, "att" plus eight digits, under the
		/// message's Attachments folder, and lists the file names in pcs.Attachment separated by ",
		/// ". For example, a.pdf and b.doc give "a.pdf, b.doc". The first failure writes a
		/// localized message to errorLabel and ends the loop, so later documents are not attached.
		/// An empty list does nothing.
		/// </summary>
		private void LoadDocumentAttachments(ArrayList docKeyList)
		{
			if (0 < docKeyList.Count)
			{
				// declare and initialize an error variable
				Label errorLabel	= (Label)EmailPanel.Content.FindControl("errorLabel");
                
				// make attachment controls visible
				pcs.LabelAttachment.Visible = true;
				pcs.LabelAttachment.Text = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_ABOOK_EMAIL_ATTACHED");
				pcs.Attachment.Visible = true;
				// Because each document gets its own random folder, two documents with the same
				// file name land in different folders.
				Random randGen = new Random((int)DateTime.Now.Ticks);
				for (int i = 0; i < docKeyList.Count; i++ )
				{
					string docKey = docKeyList[i].ToString();
                    string docFilename = "";

				    try
				    {
                        string messageFolder = Session["__message_folder"].ToString();
                        string attachmentFolder = "att" + randGen.Next(10000000, 99999999).ToString() + @"\";
                        // Requires Session["__message_folder"], which is set earlier in the same
                        // first-load pass of Page_Load.
                        string attachmentPath = tempFolderPath + messageFolder + @"\Attachments\" + attachmentFolder;
                        // make the folder
                        System.IO.Directory.CreateDirectory(attachmentPath);

                        // download document attachment and get its filename
                        docFilename = docAccess.Download(docKey, attachmentPath);

                        // store filename to viewstate
                        pcs.Attachment.Text = pcs.Attachment.Text + docFilename.Replace(attachmentPath, "");
                        // Download returns a full path, so removing attachmentPath leaves only the
                        // file name. The separator is added after every name except the last.
                        if (i != docKeyList.Count - 1)
                            pcs.Attachment.Text = pcs.Attachment.Text + ", ";
                    }
                    catch (MxSupportedDocumentTypeException)
				    {
				        // For an unsupported type, the name comes from the document's description
				        // when Download gave none. If that is also empty, a localized generic name
				        // is used, and the message is formatted with it.
				        if (docFilename == String.Empty)
				        {
				            DocumentList docs = docAccess.ReadList(Search.KEY(docKey));
				            if (0 < docs.Count)
				            {
                                Valraria.Data.Document document = docs[0];
				                docFilename = document.Description.Value;
				            }
				        }
				        if (docFilename == String.Empty)
				        {
					        docFilename = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_EMAIL_DOC");
					        if (0 < docKeyList.Count)
						        docFilename = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_EMAIL_ONE_DOC");
				        }
                        errorLabel.Text = string.Format(m_StrMgr.GetString(ResourceID.UIStrings, "MSG_EXP_EMAIL_DOC_NOT_SUPPORT"), docFilename);
						break;				    
                    }
				    catch (MxAppointmentLinkFromPersonalException)
				    {
				        // Same name fallback as for the unsupported type, with a different
				        // localized message.
				        if (docFilename == String.Empty)
				        {
                            DocumentList docs = docAccess.ReadList(Search.KEY(docKey));
                            if (0 < docs.Count)
                            {
                                Valraria.Data.Document document = docs[0];
                                docFilename = document.Description.Value;
                            }
                        }
				        if (docFilename == String.Empty)
				        {
				            docFilename = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_EMAIL_DOC");
					        if (0 < docKeyList.Count)
						        docFilename = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_EMAIL_ONE_DOC");
				        }
                        errorLabel.Text = string.Format(m_StrMgr.GetString(ResourceID.UIStrings, "MSG_EXP_LINKED_EMAIL_DOC_NOT_SUPPORT"), docFilename);
                        break;
				    }
                    catch (Exception ex)
					{
                        // Any other failure reports the name found so far, which is empty if
                        // Download did not return, together with the exception text.
                        errorLabel.Text = string.Format(m_StrMgr.GetString(ResourceID.UIStrings, "MSG_EXP_EMAIL_CANNOT_ATTACH"), docFilename, ex.Message);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Reads every file in each direct subfolder of the message's Attachments folder into
		/// memory, adds one Attachment per file to attachmentList, and returns the total size in
		/// bytes. The caller must create attachmentList first. A file that cannot be opened, read
		/// or named is skipped without error, and a missing folder gives 0.
		/// </summary>
		private long AddAttachments()
		{
			long totalFileSize = 0;
			string messageFolder = Session["__message_folder"].ToString();
			// This is the base directory whre we put our temp files
			System.IO.DirectoryInfo rootDir = new DirectoryInfo(tempFolderPath + messageFolder + @"\Attachments\");
			// It is possible that the directory does exist because of some error
			if ( rootDir.Exists )
			{
				// Grab the directories
				foreach ( DirectoryInfo dirInfo in rootDir.GetDirectories() )
				{
					foreach ( FileInfo fileInfo in dirInfo.GetFiles() )
					{
						try
						{
							FileStream fs = new FileStream(fileInfo.FullName,FileMode.Open, FileAccess.Read);
							// Copy FileStream into a Byte[]
							Byte[] streamBytes = new Byte[(int)fs.Length];
							fs.Read(streamBytes,0, (int)fs.Length);
							totalFileSize = totalFileSize + fs.Length;
							//Create Attachment
							Attachment attachment = new Attachment();
							// PrepareFileName turns the full path into the bare name and throws
							// for a name without a dot. The catch below turns that into a skipped
							// file.
							attachment.Filename.Value = PrepareFileName( fs.Name );
							attachment.Data.Write(streamBytes,0,(int)fs.Length);
							// Close the filestream
							fs.Close();
                            // Add to the attachments to be sent.
							attachmentList.Add(attachment);
						}
						catch(Exception)
						{
							// Do nothing if the attachment cannot be added.
						}
					}
				}
			}
			return totalFileSize;
		}

		/// <summary>
		/// Returns the part after the last backslash, so C:\t\att1\report.pdf gives report.pdf. A
		/// result with no '.' raises an exception carrying a localized message.
		/// </summary>
		private string PrepareFileName(string raw_filename) 
		{
			int x = -1;
			string fn = raw_filename;
			if ((x = (fn.LastIndexOf(@"\"))) > -1)
				fn = fn.Substring(x + 1);
			if ((x = fn.LastIndexOf(".")) == -1)
				throw new System.Exception(m_StrMgr.GetString(ResourceID.UIStrings, "MSG_EXP_EMAIL_INVALID_ATTACH"));
			return fn;
		}

		/// <summary>
		/// Reads the entry with the given key. It returns "First Last" for contacts and
		/// individuals, such as "Ann Lee", or the company name for companies; any other entry type
		/// gives an empty string. It creates its own AbEntryAccess rather than using the abAccess
		/// field.
		/// </summary>
		private string GetAbEntryName(string sKey)
		{
			string sName = "";
			AddressBookMaster abMaster = SessionManagement.ABMaster(this);
			string login = SessionManagement.LoginString(this);
			AbEntryAccess abAccess = abMaster.CreateAbEntryAccess(login);

			AbEntryList abList = abAccess.ReadList(Search.KEY(sKey));
			AbEntry abEntry = abList[0];
    		
			if (MaxData.IsContact(abEntry))
			{
				// dig into contact object to get first and last name
				Contact contact = (Contact)abEntry;
				sName = contact.FirstName.Value + " " + contact.LastName.Value;
			}
			else if (MaxData.IsIndividual(abEntry))
			{
				// dig into individual object to get first and last name properties
				Individual individual = (Individual)abEntry;
				sName = individual.FirstName.Value + " " + individual.LastName.Value;
			}
			else if (MaxData.IsCompany(abEntry))
			{
				// dig into company object to get company name
				Company company = (Company)abEntry;
				sName = company.CompanyName.Value;
			}
			return sName;
		}

		/// <summary>
		/// Reads the body from whichever control Page_Load left visible, checks the To field and
		/// the attachment size, records document copies and notes, then sends and redirects. Input
		/// errors show only their message; other exceptions show a localized prefix plus the
		/// exception text, and the page stays open.
		/// </summary>
		protected void btnOk_OnClick(object sender, System.EventArgs e)
		{
			// declare and initialize an error variable
			Label errorLabel = (Label)EmailPanel.Content.FindControl("errorLabel");

			try
			{
			    string message = "";
                MobileCapabilities caps = (MobileCapabilities)Request.Browser;
                bool isDevelop = caps.Browser.ToUpper().Contains("UNKNOWN") || caps.Browser.ToUpper().Contains("BLACKBERRY");
				if (isDevelop)
				{
					message = ((HtmlTextArea)EmailPanel.Content.FindControl("textareaBody")).Value;
				}
				else
				{
					message = pcs.Body.TextValue;
				}

			    // Only an empty To field is rejected; Cc and Bcc may be empty.
			    if (pcs.To.Text.CompareTo(String.Empty) == 0)
				    throw new InputDataException(m_StrMgr.GetString(ResourceID.UIStrings, "MSG_ABOOK_EMPTY_EMAIL_TO"));

				// manually include the attachment (if one was made)
				attachmentList = new AttachmentList();
				long totalFileSize = 0;
				// The limit is in KB, with a default of 1024, and a setting of 0 turns the check
				// off. For example, 2,500,000 bytes against 1024 KB exceeds 1,048,576 bytes, and
				// the message shows 2441 KB because the long division truncates.
				int attachmentLimit = 1024;
				if ( ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"] != null )
					attachmentLimit = Convert.ToInt32(ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"].ToString());
			
				// Add attachments will also create a list of our attachments
				totalFileSize = AddAttachments();
				if (attachmentLimit != 0 && totalFileSize > attachmentLimit * 1024)
				{
					errorLabel.Text = string.Format(m_StrMgr.GetString(ResourceID.UIStrings, "MSG_EXP_EMAIL_ATTACHMENT_SIZE"), Convert.ToInt32(totalFileSize / 1024), attachmentLimit);
					return;
				}

				// get email recipients
				ArrayList To = SplitAddresses(pcs.To.Text);

				// get CC recipients
				ArrayList Cc = SplitAddresses(pcs.Cc.Text);

				// get BCC recipients
				ArrayList Bcc = SplitAddresses(pcs.Bcc.Text);

				// get email priority
				int importance = 1;
				// The selected priority value must parse as an integer. A missing selection or a
				// non-numeric value falls back to 1.
				try
				{	
					importance = int.Parse(pcs.Priority.Selection.Value);
				}
				catch (Exception)
				{
					importance = 1;
				}
                //log note with or without message text
				bool logNote = false;
				// A checkbox counts as ticked when its selected value is non-empty. A null
				// Selection throws, and the catch turns that into false.
				try
				{
					logNote = 0 < pcs.IncludeBodyInNote.Selection.Value.ToString().Length;
				}
				catch (Exception)
				{
					logNote = false;
				}

                //save email as document
                bool saveAsDocument = false;
                // Same rule for the save-as-document choice.
                try
                {
                    saveAsDocument = 0 < pcs.SaveDocument.Selection.Value.ToString().Length;
                }
                catch (Exception)
                {
                    saveAsDocument = false;
                }

                // GetEmailList gives the distinct bare addresses from all three fields. The helper
                // keeps its per-entry logging rows in Session under a new GUID, and Clear is
                // called with the same GUID after the records are written.
                List<string> listOfemail = GetEmailList();
                string guid = Guid.NewGuid().ToString();
                LoggingDetailHelper loggingHelper = new LoggingDetailHelper(Session, guid);
                loggingHelper.UpdateDefaultLoggingOptions(CurrentUser.Logging.EmailToNote.Value, saveAsDocument);
                loggingHelper.Update(listOfemail, abAccess, eAccess); 

				// get user's email (FROM)
				string From = CurrentUser.DisplayName + "<" + CurrentUser.Details.EmailAddress.Value + ">";

				string To_, Cc_, Bcc_;
				To_ = Cc_ = Bcc_ = "";
				foreach (string addr in To)
				{
					if (To_ == "")
						To_ = addr;
					else
						To_ = To_ + ";" + addr;
				}
				foreach (string addr in Cc)
				{
					if (Cc_ == "")
						Cc_ = addr;
					else
						Cc_ = Cc_ + ";" + addr;
				}
				foreach (string addr in Bcc)
				{
					if (Bcc_ == "")
						Bcc_ = addr;
					else
						Bcc_ = Bcc_ + ";" + addr;
				}
                
				// update TIMESENT 
                TimeZoneHelper timeZoneHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("__cu");
                // The record time is the server's current time converted to the logged-in user's
                // time zone.
                DateTime timeSent = timeZoneHelper.ConvertServerTimeToUserTime(DateTime.Now);
				// With a document context, records go to the parent key saved in
				// Session["__doc_parentkey"], and the parent's kind picks the save call. A parent
				// of any other kind gets no document copy. Otherwise each logging row decides for
				// its own address book entry.
				if (DocKey != null)
				{
					string parentKey = Session["__doc_parentkey"].ToString();
					// A document copy needs both the user's choice and the DocumentInsert right.
					if (saveAsDocument && CurrentUser.Rights.DocumentInsert.Value)
					{
						MxKey mxKey = new MxKey(parentKey);					    
						if (mxKey.IsForObject("Individual") || mxKey.IsForObject("Company") || mxKey.IsForObject("Contact"))
						{
                            eAccess.SaveEmailAsDocument(parentKey, timeSent, From, Cc_, Bcc_, To_, pcs.Subject.Text, message, true, attachmentList, importance, pcs.Subject.Text, "", "", false);                              
						}
						else if (mxKey.IsForObject("CSCase"))
						{
                            eAccess.SaveEmailAsCSCaseDocument(parentKey, timeSent, From, Cc_, Bcc_, To_, pcs.Subject.Text, message, true, attachmentList, importance, pcs.Subject.Text, "", "", false);
                        }
						else if(mxKey.IsForObject("Opportunity"))
						{
                            eAccess.SaveEmailAsOpportunityDocument(parentKey, timeSent, From, Cc_, Bcc_, To_, pcs.Subject.Text, message, true, attachmentList, importance, pcs.Subject.Text, "", "", false);                                                  
						}
					}
                    // Here the note depends on the user's EmailToNote logging setting and the
                    // NoteInsert right, not on the per-row choice used in the other branch.
                    if (CurrentUser.Logging.EmailToNote.Value && CurrentUser.Rights.NoteInsert.Value)
					{
                        eAccess.InsertEmailNote( parentKey, Cc_, Bcc_, To_, pcs.Subject.Text, message, logNote, pcs.TextForNote.Text, saveAsDocument);
                    }
				}
				else
				{
                    int i;
                    DataRowView dr;
                    string abKey;
                    bool isNeededLogNote;
                    bool isNeededSaveDoc;
                    // Each row carries an address book key plus IsLogNote and IsSaveDoc flags.
                    // Rights are checked per row, and the note call is told whether a document
                    // copy was requested for that entry.
                    for (i = 0; i < loggingHelper.LoggingDetailView.Count; i++)
                    {
                        dr = loggingHelper.LoggingDetailView[i];
                        abKey = dr["AbKey"].ToString();
                        isNeededLogNote = (bool)dr["IsLogNote"];
                        isNeededSaveDoc = (bool)dr["IsSaveDoc"];
                        bool isRecipient = loggingHelper.IsRecipient(abKey);
                        string email = dr["Email"].ToString();

                        if (isNeededSaveDoc && CurrentUser.Rights.DocumentInsert.Value)
                        {
                            eAccess.SaveEmailAsDocument(abKey, timeSent, From, Cc_, Bcc_, To_, pcs.Subject.Text, message, true, attachmentList, importance, pcs.Subject.Text, "", "", false);
                        }

                        if (isNeededLogNote && CurrentUser.Rights.NoteInsert.Value)
                        {
                            eAccess.InsertEmailNote(abKey, Cc_, Bcc_, To_, pcs.Subject.Text, message, logNote, pcs.TextForNote.Text, isNeededSaveDoc);
                        }
                    }
				}
                // Clear is reached only when nothing above threw.
                LoggingDetailHelper.Clear(Session, guid);

				// The message is sent after all records are written, so an exception here is shown
				// on the page with those records already stored. A successful send leaves the page
				// through RedirectToParentPage.
				eAccess.SendTextEmail(To, Cc, Bcc, pcs.Subject.Text, message, attachmentList, importance, false, "", false);

				RedirectToParentPage();
			}
			catch (InputDataException ex)
			{
				errorLabel.Text = ex.Message;
			}
			catch (Exception ex)
			{
				errorLabel.Text = m_StrMgr.GetString(ResourceID.UIStrings, "MSG_ABOOK_EXP_SAVING_NOTE") + ex.Message;
			}
		}

		// parses delimited email recipient addresses
		private ArrayList SplitAddresses(string sStringList)
		{
			ArrayList addrList = new ArrayList();
			string[] sAddr = sStringList.Split(";".ToCharArray());
			foreach (string item in sAddr)
			{
				if (0 < item.Length)
					addrList.Add(item);
			}
			return addrList;
		}

        private List<string> GetEmailList()
        {
            ArrayList temp = new ArrayList();
            ArrayList addrToList = BreakApartRecipients(pcs.To.Text);
            ArrayList addrCcList = BreakApartRecipients(pcs.Cc.Text);
            ArrayList addrBccList = BreakApartRecipients(pcs.Bcc.Text);
            temp.AddRange(addrToList);
            temp.AddRange(addrCcList);
            temp.AddRange(addrBccList);
            List<string> allListOfEmail = new List<string>();
            string emailAildAddr;
            foreach (string item in temp)
            {
                emailAildAddr = ExtractEmailAddress(item);
                if (!allListOfEmail.Contains(emailAildAddr))
                {
                    allListOfEmail.Add(emailAildAddr);
                }
            }
            return allListOfEmail;
        }

        private ArrayList BreakApartRecipients(string sRecipList)
        // parses email recipient address fields
        // delimiters ";,:" are only used to separate delimited recipients
        // delimiters are viable if contained within single or double quotes
        // thus "abc;def" is not a valid delimited email recipient string
        {
            ArrayList addrList = new ArrayList();
            bool bInQuotes = false;
            bool bInSglQuote = false;
            bool bInBrackets = false;
            // pos2 is the index of the current character and pos1 the start of the current
            // recipient. pos2 is advanced before any continue, so it stays in step with the
            // enumerator.
            CharEnumerator ptr = sRecipList.GetEnumerator();
            int pos1 = 0;
            int pos2 = -1;
            while (ptr.MoveNext())
            {
                pos2++;
                if (!bInBrackets && !bInSglQuote)
                {
                    // Double quotes toggle only outside brackets and single quotes, and single
                    // quotes toggle only outside brackets and double quotes. Each kind of quote
                    // can therefore appear inside the other.
                    if (ptr.Current == (char)34)                      // "
                        bInQuotes = !bInQuotes;
                }
                if (!bInBrackets && !bInQuotes)
                {
                    if (ptr.Current == (char)39)                      // '
                    {
                        bInSglQuote = !bInSglQuote;
                        continue;
                    }
                }
                if (!bInQuotes && !bInSglQuote && !bInBrackets)
                {
                    // '<' opens a bracket only outside quotes. Inside brackets, delimiters and
                    // quotes are ignored until '>'.
                    if (ptr.Current == (char)60)                      // <
                    {
                        bInBrackets = true;
                        continue;
                    }
                }
                if (!bInQuotes && !bInSglQuote)
                {
                    if (bInBrackets)
                    {
                        if (ptr.Current == (char)62)                  // >
                        {
                            bInBrackets = false;
                            continue;
                        }
                    }
                }
                if (!bInQuotes && !bInSglQuote && !bInBrackets)
                {
                    if (ptr.Current == (char)59                       // ;
                    || ptr.Current == (char)44                        // ,
                    || ptr.Current == (char)58)                       // :
                    {
                        if (pos1 < pos2)
                        {
                            string addr = sRecipList.Substring(pos1, (pos2 - pos1)).Trim();
                            if (0 < addr.Length)
                                addrList.Add(addr);
                        }
                        pos1 = pos2 + 1;
                    }
                }
            }
            // The last recipient has no trailing delimiter, so the rest from pos1 to the last
            // character is taken here, trimmed, and stripped of any delimiters at its ends.
            if (pos2 > pos1)                                                // process what is left after the last delimiter
            {
                string addr = sRecipList.Substring(pos1, (pos2 - pos1 + 1)).Trim().Trim(";,:".ToCharArray());
                if (0 < addr.Length)
                    addrList.Add(addr);
            }
            return addrList;
        }

        private string ExtractEmailAddress(string str)
        {
            string emailAwsAddr = "";
            bool leftDone = false;
            bool rightDone = false;
            int index = str.IndexOf('@');
            int iStart = index;
            int iEnd = index;
            if (index > -1)
            {
                while (!leftDone)
                {
                    if (iStart > 0
                        && str[iStart - 1] != ' '
                        && str[iStart - 1] != '<')
                    {
                        iStart--;
                    }
                    else
                    {
                        leftDone = true;
                    }
                }

                while (!rightDone)
                {
                    if (iEnd < str.Length - 1
                        && str[iEnd + 1] != ' '
                        && str[iEnd + 1] != '>')
                    {
                        iEnd++;
                    }
                    else
                    {
                        rightDone = true;
                    }
                }
                emailAwsAddr = str.Substring(iStart, iEnd - iStart + 1);
            }
            return emailAwsAddr;
        }

		/// <summary>
		/// Leaves without sending. The temp files and session keys are still cleared by
		/// RedirectToParentPage.
		/// </summary>
		protected void btnCancel_OnClick(object sender, System.EventArgs e)
		{
			RedirectToParentPage();
		}

		/// <summary>
		/// Removes the session's temp files and the message folder and library selection keys, then
		/// redirects by the first context key present, in the order case, entry, folder, document.
		/// With none of them set, no redirect is issued.
		/// </summary>
		private void RedirectToParentPage()
		{
			// The saved substitution is read before ClearSubst removes it, because the appointment
			// branch below redirects to it.
			string sSubst = BackLinkManagement.GetSubst(this);

			BackLinkManagement.ClearSubst(this);
			CleanUpTempFolder();
			Session.Remove("__message_folder");
            Session.Remove("__clibrary_selected_doc_keys");
            if (CSCaseKey != null)
            {
                RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(new Encodable(this, "key", false, CSCaseKey.Value)));
            }
            else if (CurrentKey != null)
			{
				if (BackLinkManagement.GetLastPage(this) == "blCalApptDetails")
				{
					RedirectToMobilePage(sSubst);
				}
				else
				{
					RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(CurrentKey.Value));
				}
			}
			else if (FolderKey != null)
			{
			    // A "fromsearchresults" value of exactly "true" leads to the full list instead of
			    // the folder list.
			    if (Request.QueryString["fromsearchresults"] != null && Request.QueryString["fromsearchresults"].ToString() == "true")
                {
                    RedirectToMobilePage(UrlManagement.CLibraryListAllUrl(new Encodable(this, "key", false, FolderKey.Value)));
                    return;
                }
                else
                {
				RedirectToMobilePage(UrlManagement.CLibraryListUrl(new Encodable(this, "key", false, FolderKey.Value)));
				return;
                }
			}
            else if (DocKey != null)
			{
				RedirectToMobilePage(UrlManagement.DocDetailsUrl(new Encodable(this, "key", false, DocKey.Value), ParentKey));
			}
		}

		/// <summary>
		/// The form is saved first so RetrieveEmailFromSession can restore it when the picker
		/// returns here. The picker URL carries the context key chosen in the order entry, folder,
		/// document, plus the field name; the case key is not checked here.
		/// </summary>
		protected void btnTo_OnClick(object sender, System.EventArgs e)
		{
			StoreEmailInSession();
			if (CurrentKey != null)
			{
				RedirectToMobilePage(UrlManagement.CLibraryPickRecipientUrl(CurrentKey, "email", "to"));
			}
			else if (FolderKey != null)
			{
				RedirectToMobilePage(UrlManagement.CLibraryPickRecipientUrl(FolderKey, "email", "to"));
			}
			else if (DocKey != null)
			{
				RedirectToMobilePage(UrlManagement.CLibraryPickRecipientUrl(DocKey, ParentKey, "email", "to"));
			}
				
		}
		/// <summary>
		/// Same as btnTo_OnClick with the field name "cc".
		/// </summary>
		protected void btnCc_OnClick(object sender, System.EventArgs e)
		{
			StoreEmailInSession();
			if (CurrentKey != null)
			{
				RedirectToMobilePage(UrlManagement.CLibraryPickRecipientUrl(CurrentKey, "email", "cc"));
			}
			else if (FolderKey != null)
			{
				RedirectToMobilePage(UrlManagement.CLibraryPickRecipientUrl(FolderKey, "email", "cc"));
			}
			else if (DocKey != null)
			{
				RedirectToMobilePage(UrlManagement.CLibraryPickRecipientUrl(DocKey, ParentKey, "email", "cc"));
			}
		}
		/// <summary>
		/// Same as btnTo_OnClick with the field name "bcc".
		/// </summary>
		protected void btnBcc_OnClick(object sender, System.EventArgs e)
		{
			StoreEmailInSession();
			if (CurrentKey != null)
			{
				RedirectToMobilePage(UrlManagement.CLibraryPickRecipientUrl(CurrentKey, "email", "bcc"));
			}
			else if (FolderKey != null)
			{
				RedirectToMobilePage(UrlManagement.CLibraryPickRecipientUrl(FolderKey, "email", "bcc"));
			}
			else if (DocKey != null)
			{
				RedirectToMobilePage(UrlManagement.CLibraryPickRecipientUrl(DocKey, ParentKey, "email", "bcc"));
			}
		}

		/// <summary>
		/// Saves every form field under fixed Session keys that RetrieveEmailFromSession reads
		/// back. The two checkbox keys are written only when a selection exists, so their presence,
		/// not their value, records a ticked box.
		/// </summary>
		private void StoreEmailInSession()
		{
			// store email text fields
			Session["To"]		= pcs.To.Text;
			Session["Cc"]		= pcs.Cc.Text;
			Session["Bcc"]		= pcs.Bcc.Text;
			Session["Subject"]	= pcs.Subject.Text;
			Session["Attachment"]	= pcs.Attachment.Text;

            MobileCapabilities caps = (MobileCapabilities)Request.Browser;
            bool isDevelop = caps.Browser.ToUpper().Contains("UNKNOWN") || caps.Browser.ToUpper().Contains("BLACKBERRY");
			// The body is taken from the same control Page_Load left visible.
			if (isDevelop)
			{
				Session["Body"] = ((HtmlTextArea)EmailPanel.Content.FindControl("textareaBody")).Value;
			}
			else
			{
				Session["Body"] = pcs.Body.TextValue; ;
			}

			Session["Importance"]	= pcs.Priority.Selection.Value;
			Session["Note"]			= pcs.TextForNote.Text;
			if ( pcs.IncludeBodyInNote.Selection != null )
				Session["IncludeBody"] = pcs.IncludeBodyInNote.Selection.Value;
			if ( pcs.SaveDocument.Selection != null )
				Session["SaveDoc"] = pcs.SaveDocument.Selection.Value;
		}
		/// <summary>
		/// Restores the fields saved by StoreEmailInSession and removes the keys, so a later first
		/// load prefills afresh. Every key except IncludeBody and SaveDoc must be present, because
		/// ToString is called on each. This runs after LoadDocumentAttachments, so the saved
		/// attachment text replaces the list that reload just built.
		/// </summary>
		private void RetrieveEmailFromSession()
		{
			pcs.To.Text			= Session["To"].ToString();
			pcs.Cc.Text			= Session["Cc"].ToString();
			pcs.Bcc.Text		= Session["Bcc"].ToString();
			pcs.Subject.Text	= Session["Subject"].ToString();
			pcs.Attachment.Text = Session["Attachment"].ToString();
			// The attachment label and list are shown only when the saved attachment text is not
			// empty.
			if (pcs.Attachment.Text != "")
			{
				pcs.LabelAttachment.Visible = true;
				pcs.LabelAttachment.Text = m_StrMgr.GetString(ResourceID.UIStrings, "GEN_ABOOK_EMAIL_ATTACHED");
				pcs.Attachment.Visible = true;
			}

            MobileCapabilities caps = (MobileCapabilities)Request.Browser;
            bool isDevelop = caps.Browser.ToUpper().Contains("UNKNOWN") || caps.Browser.ToUpper().Contains("BLACKBERRY");
            if (isDevelop)
            {
                ((HtmlTextArea)EmailPanel.Content.FindControl("textareaBody")).Value = Session["Body"].ToString();
            }
            else
            {
                pcs.Body.TextValue = Session["Body"].ToString(); 
            }

			// The item whose value equals the saved importance is selected. With no match, the
			// current selection stays.
			foreach (MobileListItem item in pcs.Priority.Items)
			{
				if (item.Value == Session["Importance"].ToString())
				{
					pcs.Priority.SelectedIndex = item.Index;
				}
			}
			pcs.TextForNote.Text = Session["Note"].ToString();
			// A present key ticks the box by selecting its first item. An absent key leaves the
			// box as the page built it.
			if (Session["IncludeBody"] != null)
				pcs.IncludeBodyInNote.SelectedIndex = 0;
            if (Session["SaveDoc"] != null)
                pcs.SaveDocument.SelectedIndex = 0;

            // clean up session variables
			Session.Remove("To"); Session.Remove("Cc"); Session.Remove("Bcc");
			Session.Remove("Subject"); Session.Remove("Attachment");
			Session.Remove("Body");
			Session.Remove("Importance");
			Session.Remove("Note");
			Session.Remove("IncludeBody"); 
			Session.Remove("SaveDoc");
		}
		/// <summary>
		/// Deletes all files under the session's temp folder, which covers every message folder of
		/// this session. Folders themselves are left in place, and any error is ignored.
		/// </summary>
		private void CleanUpTempFolder()
		{
			try
			{
				if ( tempFolderPath != "" )
				{
					System.IO.DirectoryInfo rootDir = new DirectoryInfo(tempFolderPath);
					if ( rootDir.Exists )
						this.RemoveFile(rootDir);
				}
			}
			catch ( Exception ){}
		}

		/// <summary>
		/// Deletes the files of this folder, then recurses into each subfolder. A failure in one
		/// folder does not stop the others.
		/// </summary>
		private void RemoveFile(DirectoryInfo dInfo)
		{ 
			try 
			{ 
				this.RemoveFiles(dInfo); 
			} 
			catch {} 

			foreach ( DirectoryInfo subDirInfo in dInfo.GetDirectories() )
			{ 
				try 
				{ 
					RemoveFile(subDirInfo); 
				} 
				catch {} 
			} 
		} 

		/// <summary>
		/// Each file is deleted on its own, so one file that cannot be removed does not stop the
		/// rest.
		/// </summary>
		private void RemoveFiles(DirectoryInfo dInfo)
		{ 
			foreach(FileInfo file in dInfo.GetFiles()) 
			{ 
				try 
				{ 
					// This is what we need to do to guarantee the deletion of the file - otherwise it will end up in a readonly ghost state
					File.SetAttributes(file.FullName, FileAttributes.Normal);
					file.Delete(); 
				} 
				catch ( Exception ){ } 
			} 
		} 

		private void DisplayViewActionsCombos()
		{
		}
		

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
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

		}
		#endregion
	}
}
