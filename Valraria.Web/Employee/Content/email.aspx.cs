/*
 * Code-behind for an IMAP mail page that either shows a login form or the mailbox view, depending
 * on whether ImapUtility can hand back a connected Imap object for this session. OnInit pulls the
 * string resource manager, data access object, user and login string from session; if that throws,
 * m_StrResMgr is left null and every handler returns at once. On a login postback, Page_Load
 * stores the typed credentials in session, retries the connection and, on success, saves them to
 * the database. Once connected, it loads preferences, rebuilds the folder tree (WriteListOfFolders
 * recursing through PopulateNode) and binds the grid. The current folder lives in
 * Session["emailSelectedMailbox"], and the code falls back to INBOX whenever the stored folder
 * cannot be examined or found.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using System.Drawing.Printing;
using System.Drawing;

using Dart.PowerTCP.Mail;

using Valraria;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Web;
using Valraria.Web.UI.MaxGrid;
using ASP;

namespace Valraria.Employee.Content
{
	/// <summary>
	/// Implements IRequiresSessionState because almost every step reads or writes session values:
	/// credentials, the selected mailbox, and the user and master objects.
	/// </summary>
	public class Email : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		#region user controls
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidPreviewFlag;
		/// <summary>
		/// Holds "1" when the current folder equals the configured deleted-items folder (compared
		/// case-insensitively), else "0"; set in both Page_Load and FolderTree_SelectedNodeChanged.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidIsDeletedItemsSelected;
		/// <summary>
		/// Carries the user's DeleteMessageAfterSaveToDocument setting as bool.ToString text, so it
		/// reads "True" or "False".
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidDeleteMessageAfterSave;
		protected System.Web.UI.WebControls.TreeView FolderTree;
		protected System.Web.UI.HtmlControls.HtmlTableCell folderColumn;
		/// <summary>
		/// Grid whose DataProvider is attached in RefreshEmails; the provider is looked up by this
		/// control's ID.
		/// </summary>
		protected MaxGrid2 emails;
		protected System.Web.UI.WebControls.Panel panelMain;
		protected System.Web.UI.WebControls.Label lblUsage;
		protected System.Web.UI.WebControls.Label lblUsage2;
		protected System.Web.UI.WebControls.Label lblServer;
		protected System.Web.UI.WebControls.TextBox txtServer;
		protected System.Web.UI.WebControls.Label lblUserID;
		protected System.Web.UI.WebControls.TextBox txtUserId;
		protected System.Web.UI.WebControls.Label lblPassword;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.Panel panelIMAPLogin;
		protected System.Web.UI.WebControls.Label lblSMTPServer;
		protected System.Web.UI.WebControls.TextBox txtSMTPServer;
		protected System.Web.UI.WebControls.Label lblSMTPUserID;
		protected System.Web.UI.WebControls.TextBox txtSMTPUserId;
		protected System.Web.UI.WebControls.Label lblSMTPPassword;
		protected System.Web.UI.WebControls.TextBox txtSMTPPassword;
		protected System.Web.UI.WebControls.Panel panelSMTPLogin;
		protected System.Web.UI.WebControls.Button btnLogin;
		protected System.Web.UI.WebControls.Panel panelLogin;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_COMPOSE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_DELETE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_REPLY;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_REPLYALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_FORWARD;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_MARKASREAD;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_MARKASUNREAD;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_MOVETO;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_FLAGMESSAGE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_FLAGCOMPLETE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_CLEARFLAG;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_OPENABENTRY;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_SELECTALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_DESELECTALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_INVERTSELECTION;
		protected System.Web.UI.HtmlControls.HtmlGenericControl PRINT_MESSAGE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SAVE_SELEMAILMSG;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SAVE_SELEMAILMSGTOCASE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SAVE_ASNEWABENTRY;
		protected System.Web.UI.HtmlControls.HtmlGenericControl CREATE_CASE_FROM_EMAIL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl CREATE_APPT;
		protected System.Web.UI.HtmlControls.HtmlGenericControl CREATE_TASK;
		protected System.Web.UI.HtmlControls.HtmlGenericControl CREATE_PERSONALAPPT;
		protected System.Web.UI.HtmlControls.HtmlGenericControl CREATE_PERSONALTASK;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;
		/// <summary>
		/// Copied from Session["__timerStarted"] on each connected load, only when that session
		/// value exists.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidTimerStarted;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidPreviousShowAbEntryFilter;
		/// <summary>
		/// Mirrors the width applied to folderColumn and FolderTree in SetFolderColumnWidth.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidFolderColumnWidth;
		protected System.Web.UI.HtmlControls.HtmlForm EmailForm;
		#endregion

		/// <summary>
		/// Name of the request field that Page_Load reads to obtain SortExpression.
		/// </summary>
		const string HiddenFieldForSorting = "emailSortExpr";

		private ValrariaDataAccess mda;
		private User CurrentUser;
		private string LoginString;
		private AddressBookMaster Master;
		/// <summary>
		/// Left null when OnInit fails, and that null is the signal that makes every handler return
		/// at once.
		/// </summary>
		StrResourceMgr m_StrResMgr = null;
		private string SortExpression;
		private Preferences prefs;
		/// <summary>
		/// Set only after a successful login postback, so that RefreshEmails takes its first-load
		/// path on that request.
		/// </summary>
		private bool m_ForceRefreshFolderTree = false;

	
		const string SORT_PREFIX = "SORT";

		/// <summary>
		/// Casts Context.Profile to the generated DefaultProfile type; the explicit cast throws if
		/// the profile is of another type.
		/// </summary>
		protected DefaultProfile Profile
		{
			get { return (DefaultProfile)Context.Profile; }
		}
		
		/// <summary>
		/// Gives typed access to the application object as global_asax.
		/// </summary>
		protected global_asax ApplicationInstance
		{
			get { return (global_asax)Context.ApplicationInstance; }
		}

		/// <summary>
		/// Shows the login panel with only its IMAP part; the SMTP part stays hidden and disabled.
		/// Because IsPanelLogin reads panelLogin.Enabled, this call changes what later checks in
		/// the same request see.
		/// </summary>
		private void SetLoginPanelActive()
		{
			panelLogin.Enabled = true;
			panelMain.Enabled = false;
			panelLogin.Visible = true;
			panelMain.Visible = false;

			panelIMAPLogin.Enabled = true;
			panelSMTPLogin.Enabled = false;
			panelIMAPLogin.Visible = true;
			panelSMTPLogin.Visible = false;

			// Disables every menu command so nothing mailbox-related can be triggered while logged
			// out.
			EnableAllMenus(false);
		}

		/// <summary>
		/// Hides both login sub-panels along with the login panel, then re-enables menus subject to
		/// the user's rights.
		/// </summary>
		private void SetMainPanelActive()
		{
			panelLogin.Enabled = false;
			panelMain.Enabled = true;
			panelLogin.Visible = false;
			panelMain.Visible = true;

			panelIMAPLogin.Enabled = false;
			panelSMTPLogin.Enabled = false;
			panelIMAPLogin.Visible = false;
			panelSMTPLogin.Visible = false;

			EnableAllMenus(true);
		}

		/// <summary>
		/// True enables the base commands and gates the rest on CurrentUser.Rights, so CurrentUser
		/// must already be set by OnInit. For example, a user with AbEntryRead but without
		/// DocumentInsert gets SAVE_SELEMAILMSG disabled, while SAVE_ASNEWABENTRY then depends on
		/// AbEntryInsert alone.
		/// </summary>
		private void EnableAllMenus(bool enable)
		{
			if (enable == true)
			{
				EnableMenuCommand("EDIT_COMPOSE");
				EnableMenuCommand("EDIT_DELETE");
				EnableMenuCommand("EDIT_REPLY");
				EnableMenuCommand("EDIT_REPLYALL");
				EnableMenuCommand("EDIT_FORWARD");
				EnableMenuCommand("EDIT_MOVETO");

				if (CurrentUser.Rights.AbEntryRead.Value == true)
				{
					EnableMenuCommand("EDIT_OPENABENTRY");
				}
				else
				{
					DisableMenuCommand("EDIT_OPENABENTRY");
				}

				// CREATE_APPT and CREATE_TASK depend only on AbEntryRead.
				if (CurrentUser.Rights.AbEntryRead.Value == true)
				{
					EnableMenuCommand("CREATE_APPT");
					EnableMenuCommand("CREATE_TASK");
				}
				else
				{
					DisableMenuCommand("CREATE_APPT");
					DisableMenuCommand("CREATE_TASK");
				}

				if (CurrentUser.Rights.AbEntryRead.Value == true && CurrentUser.Rights.DocumentInsert.Value == true)
				{
					EnableMenuCommand("SAVE_SELEMAILMSG");
				}
				else
				{
					DisableMenuCommand("SAVE_SELEMAILMSG");
				}

				if (CurrentUser.Rights.AbEntryRead.Value == true && CurrentUser.Rights.AbEntryInsert.Value == true)
				{
					EnableMenuCommand("SAVE_ASNEWABENTRY");
				}
				else
				{
					DisableMenuCommand("SAVE_ASNEWABENTRY");
				}

				// Saving a message to a case needs both customer-service read and document insert
				// rights.
				if (CurrentUser.Rights.CustomerServiceRead.Value == true &&
					CurrentUser.Rights.DocumentInsert.Value == true)
				{
					EnableMenuCommand("SAVE_SELEMAILMSGTOCASE");
				}
				else
				{
					DisableMenuCommand("SAVE_SELEMAILMSGTOCASE");
				}

				if (CurrentUser.Rights.CustomerServiceRead.Value == true &&
					CurrentUser.Rights.CustomerServiceInsert.Value == true)
				{
					EnableMenuCommand("CREATE_CASE_FROM_EMAIL");
				}
				else
				{
					DisableMenuCommand("CREATE_CASE_FROM_EMAIL");
				}
				// Personal appointments and tasks need no right, so they are enabled
				// unconditionally.
				EnableMenuCommand("CREATE_PERSONALAPPT");
				EnableMenuCommand("CREATE_PERSONALTASK");

				EnableMenuCommand("EDIT_MARKASREAD");
				EnableMenuCommand("EDIT_MARKASUNREAD");
				EnableMenuCommand("EDIT_FLAGMESSAGE");
				EnableMenuCommand("EDIT_FLAGCOMPLETE");
				EnableMenuCommand("EDIT_CLEARFLAG");

				EnableMenuCommand("EDIT_SELECTALL");
				EnableMenuCommand("EDIT_DESELECTALL");
				EnableMenuCommand("EDIT_INVERTSELECTION");
				EnableMenuCommand("PRINT_MESSAGE");
			}
			else
			{
				DisableMenuCommand("EDIT_COMPOSE");
				DisableMenuCommand("EDIT_DELETE");
				DisableMenuCommand("EDIT_REPLY");
				DisableMenuCommand("EDIT_REPLYALL");
				DisableMenuCommand("EDIT_FORWARD");
				DisableMenuCommand("EDIT_MOVETO");
				DisableMenuCommand("SAVE_SELEMAILMSG");
				DisableMenuCommand("SAVE_SELEMAILMSGTOCASE");
				DisableMenuCommand("SAVE_ASNEWABENTRY");
				DisableMenuCommand("CREATE_CASE_FROM_EMAIL");
				DisableMenuCommand("CREATE_APPT");
				DisableMenuCommand("CREATE_TASK");
				DisableMenuCommand("CREATE_PERSONALAPPT");
				DisableMenuCommand("CREATE_PERSONALTASK");
				DisableMenuCommand("EDIT_MARKASREAD");
				DisableMenuCommand("EDIT_MARKASUNREAD");
				DisableMenuCommand("EDIT_FLAGMESSAGE");
				DisableMenuCommand("EDIT_FLAGCOMPLETE");
				DisableMenuCommand("EDIT_CLEARFLAG");
				DisableMenuCommand("EDIT_SELECTALL");
				DisableMenuCommand("EDIT_DESELECTALL");
				DisableMenuCommand("EDIT_INVERTSELECTION");
				DisableMenuCommand("PRINT_MESSAGE");
                DisableMenuCommand("EDIT_OPENABENTRY");
			}
		}

		/// <summary>
		/// The panels' Enabled flags double as the page mode, so the order in which
		/// SetLoginPanelActive and SetMainPanelActive run matters for callers of these checks.
		/// </summary>
		private bool IsPanelLogin()
		{
			return panelLogin.Enabled;
		}

		private bool IsPanelMain()
		{
			return panelMain.Enabled;
		}

		/// <summary>
		/// Fills every label and menu caption from the resource manager, always passing -1 as the
		/// first argument. Commands that carry "..." get it appended after the resource text.
		/// </summary>
		private void SetInterfaceStrings()
		{
			lblUsage.Text = m_StrResMgr.GetString(-1, "MSG_EMAIL_LOGIN");
			lblUsage2.Text = m_StrResMgr.GetString(-1, "MSG_EMAIL_LOGIN2");
			lblServer.Text = m_StrResMgr.GetString(-1, "FLD_IMAP_EMAIL_SERVER");
			lblUserID.Text = m_StrResMgr.GetString(-1, "FLD_IMAP_EMAIL_USER_ID");
			lblPassword.Text = m_StrResMgr.GetString(-1, "FLD_IMAP_EMAIL_PSWD");

			lblSMTPServer.Text = m_StrResMgr.GetString(-1, "FLD_SMTP_EMAIL_SERVER");
			lblSMTPUserID.Text = m_StrResMgr.GetString(-1, "FLD_SMTP_EMAIL_USER_ID");
			lblSMTPPassword.Text = m_StrResMgr.GetString(-1, "FLD_SMTP_EMAIL_PSWD");

			btnLogin.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_LOGIN");

			EDIT_COMPOSE.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_COMPOSE") + "...";
			EDIT_DELETE.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_DELETE");
			EDIT_REPLY.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_REPLY") + "...";
			EDIT_REPLYALL.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_REPLYALL") + "...";
			EDIT_FORWARD.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_FORWARD") + "...";
			SAVE_SELEMAILMSG.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_SAVE") + "...";
			SAVE_SELEMAILMSGTOCASE.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_SAVETOCASE") + "...";
			SAVE_ASNEWABENTRY.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_SAVEASABENTRY") + "...";
			CREATE_CASE_FROM_EMAIL.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_CREATECASE") + "...";
			CREATE_APPT.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_CREATEAPPT") + "...";
			CREATE_TASK.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_CREATETASK") + "...";
			CREATE_PERSONALAPPT.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_CREATEPERSONALAPPT") + "...";
			CREATE_PERSONALTASK.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_CREATEPERSONALTASK") + "...";
			EDIT_MOVETO.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_MOVETO") + "...";

			EDIT_OPENABENTRY.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_OPENABENTRY");
			EDIT_MARKASREAD.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_MARKASREAD");
			EDIT_MARKASUNREAD.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_MARKASUNREAD");
			EDIT_FLAGMESSAGE.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_FLAGMSG");
			EDIT_FLAGCOMPLETE.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_FLAGCOMPLETE");
			EDIT_CLEARFLAG.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_FLAGCLEAR");
			EDIT_SELECTALL.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_SELECTALL");
			EDIT_DESELECTALL.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_DESELECTALL");
			EDIT_INVERTSELECTION.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_INVERTSELECTION");
			PRINT_MESSAGE.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_PRINT_CURRENT");

			ACTION_TIMETASK.InnerText = m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";


			// Maps JavaScript variable names to resource keys; GetGeneratedString turns them into
			// a script block of localized strings.
			JSStringBuilder jssb = new JSStringBuilder(new string[,]
				{	
					{"JSS_MsgConfirmDelEmails", "MSG_CONFIRM_DELETE_EMAILS_FROM_DELETED_ITEMS"},
					{"JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE"}
				});

			// Registered under a fixed type and key pair, so a second registration in the same
			// request is ignored by ClientScriptManager.
			Page.ClientScript.RegisterClientScriptBlock(
				this.GetType(),
				"__JSSTRING_SCRIPT__",
				jssb.GetGeneratedString(m_StrResMgr, true));
		}

		/// <summary>
		/// Decides between the login and main panels, handles login submission, and on the main
		/// panel loads preferences and refreshes the grid when needed.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if( m_StrResMgr == null)
			{	//	see OnInit for explanation
				return;
			}

			// Emits a script that sets emailOk only when the user's stored address is non-blank
			// after trimming.
			if ( 0 < CurrentUser.Details.EmailAddress.ToString().Trim().Length )
			{
				System.Web.UI.LiteralControl ctrl = new System.Web.UI.LiteralControl("<script>emailOk = true;</script>");
				this.Controls.Add(ctrl);
			}

			SetInterfaceStrings();

			SetFolderColumnWidth();

			// Captured before the panel is switched below, so a request that starts on the login
			// panel and connects still triggers RefreshEmails.
			bool wasPanelLoginActive = IsPanelLogin();

			String strMessage = "";
			Imap imap = null;

			hidDeleteMessageAfterSave.Value = CurrentUser.Email.DeleteMessageAfterSaveToDocument.Value.ToString();

			if (IsPanelLogin())
			{
				string strError = "";
				// First tries a connection from what is already in session; the error text from
				// this attempt is not shown.
				imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref strError);

				// A postback without a connection is treated as the login button being submitted.
				if (IsPostBack && imap == null)
				{
					bool removeMeAfterFailure = false;

					// With no stored server, the typed one is stored tentatively and cleared again
					// if the login fails, so the server field stays visible on the next attempt.
					if (0 == ImapUtility.GetImapServer(this).Length)
					{
						removeMeAfterFailure = true;
						ImapUtility.SetImapServer(this, txtServer.Text);
					}

					// The user ID is taken from the textbox only when that textbox is visible.
					if (txtUserId.Visible == true)
					{
						ImapUtility.SetImapUserId(this, txtUserId.Text);
					}

					ImapUtility.SetImapPassword(this, txtPassword.Text);

					imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref strMessage);

					if (null != imap)
					{
						// When IMAP and SMTP are marked as sharing credentials, the typed IMAP
						// ones are also stored as the SMTP credentials before everything is
						// written to the database.
						bool theSame = ImapUtility.GetImapSmtpCredentialsTheSame(this);
						if (theSame)
						{
							ImapUtility.SetSmtpUserId(this, txtUserId.Text);
							ImapUtility.SetSmtpPassword(this, txtPassword.Text);
						}
						ImapUtility.WriteEmailCredentialsFromSessionToDatabase(this, true, theSame);
						m_ForceRefreshFolderTree = true;
					}
					else
					{
						if (removeMeAfterFailure)
						{
							ImapUtility.SetImapServer(this, "");
						}
						SessionVars.Alert(this, strMessage);
					}
				}
				else
				{
					// Not a login submission: pre-fill the form from session and never echo the
					// password back.
					String server;
					String user;

					server = ImapUtility.GetImapServer(this);
					user = ImapUtility.GetImapUserId(this);

					txtServer.Text = server;
					txtUserId.Text = user;
					txtPassword.Text = "";

					// The server field is shown only when no server is stored. The user ID becomes
					// read-only when the server is hidden and a user ID exists; a stored server
					// with an empty user ID leaves the ID editable.
					lblServer.Visible = 0 == txtServer.Text.Trim().Length;
					txtServer.Visible = 0 == txtServer.Text.Trim().Length;
					txtUserId.ReadOnly = !txtServer.Visible && !(0 == txtUserId.Text.Trim().Length);

					imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref strMessage);
				}
			}
			else
			{
				imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref strMessage);
			}

			// The panel follows the final connection state, whichever branch above produced it.
			if (null != imap && imap.Connected)
			{
				SetMainPanelActive();
			}
			else
			{
				SetLoginPanelActive();
			}

			// Nothing below runs without a connection, so preferences and the grid are only
			// touched when logged in.
			if (IsPanelLogin())
			{
				return;
			}

			Trace.Write("EMAIL: LOAD START");

		    if (Page.Request[HiddenFieldForSorting] != "")
		    {
		        SortExpression = System.Convert.ToString(Page.Request[HiddenFieldForSorting]);
		    }
		    else
		    {
		        SortExpression = "";
		    }

		    // Preferences are loaded and user access is created before SetFilters and
		    // RefreshEmails use them.
		    prefs = new Preferences(this);
		    prefs.Load(Master, LoginString, CurrentUser, false);
		    Master.CreateUserAccess(LoginString);

		    this.SetFilters();

		    // The grid is rebuilt on the first load or right after a successful login; other
		    // postbacks keep the existing grid state.
		    if (!IsPostBack || wasPanelLoginActive)
		    {
		        this.RefreshEmails();
		    }

		    if (Session["__timerStarted"] != null)
		    {
		        hidTimerStarted.Value = Session["__timerStarted"] as string;
		    }

		    // Recomputed on every connected load from the current folder, compared
		    // case-insensitively.
		    hidIsDeletedItemsSelected.Value = 0 == String.Compare(ImapUtility.GetCurrentFolderName(this), ImapUtility.GetImapDeletedItemsFolder(this), true) ? "1" : "0";
           
			Trace.Write("AB: LOAD END");
		}

		/// <summary>
		/// Re-checks the connection itself and falls back to the login panel if it has dropped
		/// since Page_Load.
		/// </summary>
		private void RefreshEmails()
		{
			String errorMessage = "";
			Imap imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorMessage);
			if (null != imap && imap.Connected)
			{
				SetMainPanelActive();

				// Both branches rebuild the tree; on an ordinary postback the current folder is
				// then examined again, with the same fallback to INBOX that WriteListOfFolders
				// uses.
				if (false == IsPostBack || m_ForceRefreshFolderTree)
				{
					WriteListOfFolders(imap);
				}
				else
				{
					WriteListOfFolders(imap);

					string mailbox = ImapUtility.GetCurrentFolderName(this);
					try
					{
						imap.Examine(mailbox);
					}
					catch (System.Exception)
					{
						imap.Examine("INBOX");
						Session["emailSelectedMailbox"] = "INBOX";
						mailbox = ImapUtility.GetCurrentFolderName(this);
					}
				}

                // Reuses the provider already registered for this grid ID; otherwise it builds one
                // from the session's "maxAb", "loginString" and "loggedInUser" values, not from
                // the fields set in OnInit.
                EmailGridDataProvider dataProvider = 
                    (EmailGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, emails.ID);
            
                if (dataProvider == null)
                {
			        AddressBookMaster Master = (AddressBookMaster)Session["maxAb"];
					String loginString = Session["loginString"].ToString();
					User currentUser = (User)Session["loggedInUser"];
					dataProvider = new EmailGridDataProvider(Master, loginString, currentUser);
                }
				emails.DataProvider = dataProvider;
				emails.AllowSorting = true;
				AddPreviewPaneWhenSelected();
			}
			else
			{
				SetLoginPanelActive();
			}
		}

		/// <summary>
		/// Recursively builds a tree node whose value is the mailbox FullName. It sets
		/// foundDeletedItems when this mailbox matches the configured deleted-items folder, so the
		/// flag survives the whole recursion through ref.
		/// </summary>
		private TreeNode PopulateNode(Mailbox box, string currentFolder, ref bool foundDeletedItems)
		{
			box.Mailboxes.Refresh();
			string displayedName = box.Name;

			// INBOX is matched case-insensitively and always displayed as "Inbox".
			bool isInbox = 0 == String.Compare(displayedName, "INBOX", true);
			string tooltipName = displayedName.ToString();

			if (isInbox)
			{
				displayedName = "Inbox";
				tooltipName = displayedName;
			}

			if (0 == String.Compare(ImapUtility.GetImapDeletedItemsFolder(this), box.FullName, true))
			{
				foundDeletedItems = true;
			}

			// Only the display name is HTML-encoded; it is wrapped with the mailbox image tag and
			// font markup. The tooltip keeps the plain name.
			displayedName = ImapUtility.GetMailboxImageTag(
				this,
                box,
				1) + "&nbsp;<font face=arial style='font-size:11px;'>" + HttpUtility.HtmlEncode(displayedName) + "</font>";
			
			TreeNode treeNode = new TreeNode(displayedName, box.FullName);
			treeNode.ShowCheckBox = false;
			treeNode.ToolTip = tooltipName;
			// Selected uses case-sensitive CompareTo, while SelectAction below compares
			// case-insensitively.
			treeNode.Selected = 0 == box.FullName.CompareTo(currentFolder);

			if(isInbox)
			{
				treeNode.Expand();
			}
			else
			{
				treeNode.Collapse();
			}

			// Only selectable mailboxes other than the current one respond to clicks, so clicking
			// the open folder raises no SelectedNodeChanged.
			treeNode.SelectAction = (box.Selectable && 0 != String.Compare(box.FullName, currentFolder, true)) ? TreeNodeSelectAction.Select : TreeNodeSelectAction.None;
			
			// Expands ancestors of the current folder by substring match on its parent path. For
			// the current folder "A/B/C" the path is "A/B", so boxes named "A" or "B" expand. A
			// folder with no slash, or a slash only at index 0, skips this step.
			if(currentFolder.LastIndexOf('/') > 0)
			{
				string PathLevel = currentFolder.Substring(0, currentFolder.LastIndexOf('/'));
				if(PathLevel.Contains(box.Name))
				{
					treeNode.Expand();
				}
			}
			

			// Any exception while listing children is swallowed, and the node keeps whatever
			// children were added before it.
			try
			{
				foreach (Mailbox child in box.Mailboxes)
				{
					// Children with blank names are skipped, matching the top-level check in
					// WriteListOfFolders.
					if (null != child && 0 < child.Name.Trim().Length)
					{
						treeNode.ChildNodes.Add(PopulateNode(child, currentFolder, ref foundDeletedItems));
					}
				}
			}
			catch (System.Exception)
			{

			}

			return treeNode;
		}

		/// <summary>
		/// Rebuilds the whole folder tree from scratch under a non-clickable root labelled with the
		/// upper-cased IMAP user ID.
		/// </summary>
		private void WriteListOfFolders(Imap imap)
		{
			bool foundDeletedItems = false;
			FolderTree.SelectedNodeStyle.Font.Bold = true;
			FolderTree.SelectedNodeStyle.BackColor = System.Drawing.Color.FromArgb(33, 112, 204);
			FolderTree.SelectedNodeStyle.ForeColor = System.Drawing.Color.White;
			FolderTree.Nodes.Clear();
			
			string folderText = String.Format("{0} - {1}",
				m_StrResMgr.GetString(-1, "GEN_EMAIL_NODE_FOLDER"),
				ImapUtility.GetImapUserId(this).ToUpper());
			
			var root = new System.Web.UI.WebControls.TreeNode("<font face=arial style='font-size:11px;'><b>"+folderText+"</b></font>", "");
			
			root.ToolTip = folderText;
			root.ShowCheckBox = false;
			root.SelectAction = TreeNodeSelectAction.None; // Don't let this be clickable for now
			root.Expand();

			// If the stored folder cannot be examined, INBOX is examined instead and stored as the
			// selected mailbox before the tree is built, so the tree's selection matches the
			// session.
			string selectedMailbox = ImapUtility.GetCurrentFolderName(this);
			try
			{
				imap.Examine(selectedMailbox);
			}
			catch (System.Exception)
			{
				imap.Examine("INBOX");
				Session["emailSelectedMailbox"] = "INBOX";
				selectedMailbox = ImapUtility.GetCurrentFolderName(this);

			}

			imap.Mailboxes.Refresh();
			//if we had to rename a mailbox with IMAP/ to just the mailbox name we need to check whether 
            //we still have a maiboxes with names we need to correct(it will be shown in do the folder treee 
            //as a folder of its own
            //If yes, then this below code will be run for a few of these mailboxes to correct the name to the right one
			foreach (Mailbox mailbox in imap.Mailboxes)
			{
				
				// A mailbox whose FullName contains "SENT ITEMS" or "DELETED ITEMS" in any case
				// gets its FullName set to the configured folder name. This happens only when that
				// name is configured and differs exactly.
				if (mailbox.FullName.ToUpper().IndexOf("SENT ITEMS") >= 0 &&
					ImapUtility.GetImapSentItemsFolder(this).Length > 0 &&
					!mailbox.FullName.Equals(ImapUtility.GetImapSentItemsFolder(this)))
				{
					mailbox.FullName = ImapUtility.GetImapSentItemsFolder(this);
				}

				if (mailbox.FullName.ToUpper().IndexOf("DELETED ITEMS") >= 0 &&
					ImapUtility.GetImapDeletedItemsFolder(this).Length > 0 &&
					!mailbox.FullName.Equals(ImapUtility.GetImapDeletedItemsFolder(this)))
				{
					mailbox.FullName = ImapUtility.GetImapDeletedItemsFolder(this);
				}

				// Only mailboxes with non-blank names become top-level nodes.
				if (0 < mailbox.Name.Trim().Length)
				{
					TreeNode treeNode = PopulateNode(mailbox, selectedMailbox, ref foundDeletedItems);

					root.ChildNodes.Add(treeNode);
				}
			}

			FolderTree.Nodes.Add(root);

			// When no node matched the configured deleted-items folder, the session value
			// ImapDeletedItemsFolder is cleared.
			if (!foundDeletedItems)
			{
				Session["ImapDeletedItemsFolder"] = "";
			}
		}
		#region Web Form Designer generated code
		/// <summary>
		/// Any exception here, such as no signed-in user in session, sets m_StrResMgr to null and
		/// registers a script that sends the top window to SessionExpired.aspx. On that path
		/// InitializeComponent and base.OnInit are skipped.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			try
			{
				m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
				mda			= new ValrariaDataAccess(this);
				CurrentUser	= mda.CurrentUser;
				LoginString	= mda.LoginString;
				Master		= mda.Master;
				//
				// CODEGEN: This call is required by the ASP.NET Web Form Designer.
				//
				InitializeComponent();
				base.OnInit(e);
			}
			catch
			{
				//	page being registerd at startime AND we come out of this without a user signed in
				m_StrResMgr = null;
				string url = this.ResolveClientUrl("~/SessionExpired.aspx");
				this.ClientScript.RegisterClientScriptBlock(this.GetType(), "ExpiredSession", "top.window.document.location.href='" + url + "'", true);
			}
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.FolderTree.SelectedNodeChanged += new System.EventHandler(this.FolderTree_SelectedNodeChanged);
		}

		/// <summary>
		/// Depth-first search over the tree; a node whose value matches exactly gets the new
		/// SelectAction, and the search does not descend below a matching node.
		/// </summary>
		private void SetSelectActionForNode(TreeNodeCollection tree, string name, bool canSelect)
		{
			if (m_StrResMgr == null)
			{	//	see OnInit for explanation
				return;
			}
            foreach (TreeNode node in tree)
            {
                if (0 == node.Value.CompareTo(name))
                {
					node.SelectAction = canSelect ? TreeNodeSelectAction.Select 
                                                  : TreeNodeSelectAction.None;
                }
                else
                {
                    SetSelectActionForNode(node.ChildNodes, name, canSelect);
                }
            }
		}

		/// <summary>
		/// Handles a folder click using only an existing connection and never opens a new one. If
		/// the chosen folder cannot be found, the selection resets to INBOX and the tree is
		/// rebuilt.
		/// </summary>
		private void FolderTree_SelectedNodeChanged(object sender, System.EventArgs e)
		{
			if(m_StrResMgr == null)
			{	//	see OnInit for explanation
				return;
			}

			string sentItemsFolder = ImapUtility.GetImapSentItemsFolder(this);
			bool isSentItemsFolder = true;
			Imap imap = ImapUtility.GetExistingImapConnection(this);

			if (imap != null && imap.Connected)
			{
				try
				{
					Mailbox mailbox = ImapUtility.FindMailbox(imap, this.FolderTree.SelectedValue, true);

					if (mailbox == null)
					{
						throw new ApplicationException();
					}
				}
				catch(System.Exception)
				{
					Session["emailSelectedMailbox"] = "INBOX";
					WriteListOfFolders(imap);
					return;
				}

				try
				{
					// If reading the session value throws, isSentItemsFolder stays true, so the
					// column-reset flag below is still set.
					isSentItemsFolder = 0 == String.Compare(sentItemsFolder, Session["emailSelectedMailbox"].ToString(), true) || 0 == String.Compare(sentItemsFolder, this.FolderTree.SelectedValue, true);
				}
				catch(System.Exception)
				{
				}

				if (isSentItemsFolder)
				{
					// Sets Session["emailForceResetColumnSet"] to "yes" when the old or new folder
					// is the sent-items folder.
					Session["emailForceResetColumnSet"] = "yes";
					if (null != imap)
					{
						if (imap.Connected)
						{
							ImapUtility.FindMailbox(imap, this.FolderTree.SelectedValue, true);
						}
					}
				}

                //unselect the old folder before selecting new one in the folder tree
                this.SetSelectActionForNode(this.FolderTree.Nodes, Session["emailSelectedMailbox"].ToString(), true);

                // Select newly selected node in the folder tree
                this.FolderTree.SelectedNode.SelectAction = TreeNodeSelectAction.None;    
                
				// Written only after the previously selected node has been made clickable again
				// using the old session value, so the order of these steps matters.
				Session["emailSelectedMailbox"] = this.FolderTree.SelectedValue;

				// Recomputes the deleted-items flag from the newly selected value, compared
				// case-insensitively.
				hidIsDeletedItemsSelected.Value = 0 == String.Compare(this.FolderTree.SelectedValue, ImapUtility.GetImapDeletedItemsFolder(this), true) ? "1" : "0";
			}
		}

		/// <summary>
		/// Left for future development.
		/// </summary>
		private void Email_PanelPostBack()
		{
		}

		/// <summary>
		/// Reapplies filters and rebuilds folders and grid, returning early when OnInit failed.
		/// </summary>
		private void Email_MenuPostBack(string menuId)
		{
			if(m_StrResMgr == null)
			{	//	see OnInit for explanation
				return;
			}
			this.SetFilters();
		    this.RefreshEmails();
		}

		private void DeleteEntries()
		{
		}

		private void DeleteEntry(string key)
		{
		}

		private void SetFilters()
		{
		}

		/// <summary>
		/// Defaults to 130 unless a config setting exists with TaskCode equal to the user ID and
		/// KeyCode EMAIL_FOLDER_COLUMN_WIDTH. The first match's integer value wins, and any error
		/// keeps 130.
		/// </summary>
		private void SetFolderColumnWidth()
		{
			int i = 130;
			ConfigSettingAccess config = Master.CreateConfigSettingAccess(LoginString);
			string userId = ((User)Session["loggedInUser"]).UserId.ToString();
			try
			{
				string whereClause = MxSearchString.MakeAND(
					MxSearchString.MakeEQ("TaskCode", userId),
					MxSearchString.MakeEQ("KeyCode", "EMAIL_FOLDER_COLUMN_WIDTH"));
				ConfigSettingList list = config.ReadList(whereClause);
				if (0 < list.Count)
				{
					ConfigSetting setting = list[0];
					i = setting.IntegerValue.Value;
				}
			}
			catch(System.Exception)
			{}

			// The same width goes to the hidden field, the table cell and the tree so all three
			// stay consistent.
			hidFolderColumnWidth.Value = i.ToString();
			this.folderColumn.Width = i.ToString();
			this.FolderTree.Width = i;
		}

		private void AddPreviewPaneWhenSelected()
		{
		}

		/// <summary>
		/// Personalize page.
		/// </summary>
		private void Email_PersonalizePostBack()
		{
		}

		/// <summary>
		/// Starts from the rights-based enablement of EnableAllMenus(true), then disables delete
		/// when no deleted-items folder is configured and case creation without
		/// CustomerServiceInsert.
		/// </summary>
		private void DisableMenus()
		{
			EnableAllMenus(true);
			
			if (ImapUtility.GetImapDeletedItemsFolder(this).Length==0)
			{
				DisableMenuCommand("EDIT_DELETE");
														  
			}
			if (!CurrentUser.Rights.CustomerServiceInsert.Value )
			{
				DisableMenuCommand("CREATE_CASE_FROM_EMAIL");	
			}			
		}

		private void EnableMenuCommand(string x)
		{
		}
		
		private void DisableMenuCommand(string x)
		{
		}
		#endregion

	}

}
