using System;
using System.ComponentModel;
using System.Data;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.Email
{
	public partial class SelectEntryToSendEmail : System.Web.UI.Page, IRequiresSessionState
	{
		#region Fields
		private string loginString;

		private Valraria.Data.AddressBookMaster abMaster;

		private Valraria.Data.AbEntryAccess    abAccess;

		private StrResourceMgr m_StrResMgr;

		// Interface strings for the Javascript session timeout
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";

        protected HtmlGenericControl pageTitle;

        protected Panel panelExpiredSession;

        protected TableCell tcEmailOptions;
        protected Label lblToWhom;
        protected RadioButtonList rblSelectEntryOption;
        protected Table Table1;
        protected Button btnOK;
        protected Button btnCancel;
        protected HtmlForm Form1;
        #endregion Fields

        #region Page methods and properties


        /// <summary>
        /// Current context-configured 'profile' object, as DefaultProfile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile ) Context.Profile; }
		}


        /// <summary>
        /// ASP.NET Application instance for the current web request,
        /// strongly typed per the global.asax file.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax ) Context.ApplicationInstance; }
		}
        #endregion Properties

		private void SetInterfaceStrings()
		{
			// Gets localized interface strings
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_SELECT_ENTRY_TO_SEND_EMAIL_TITLE");

			// Javascript session timeout strings
			this.interfaceStringSessionTimeout      = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			this.interfaceStringSessionExpired      = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			this.interfaceStringExpireReason        = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

			// Set controls
			tcEmailOptions.Text = m_StrResMgr.GetString(-1, "FLD_SELECT_ENTRY_TO_SEND_EMAIL_OPTIONS");
			lblToWhom.Text = m_StrResMgr.GetString(-1, "FLD_SELECT_ENTRY_TO_SEND_EMAIL_TO_WHOM");

			btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			// Each row pairs a script variable name with the resource key whose localized text it
			// receives.
			string[,] resourceInfo = {
									 { "JSS_MsgEmailCopyAsMainAddr", "MSG_EMAIL_COPYASMAINADDR" }
									 };

			JSStringBuilder jssBuilder = new JSStringBuilder(resourceInfo);
			// The key is registered once per page type. A second registration under
			// "__JSSTRING_SCRIPT__" would be ignored.
			this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__",
				jssBuilder.GetGeneratedString(m_StrResMgr, true));
		}

        /// <summary>
        /// Handles page load events.
        /// </summary>
        /// <param name="sender">This page.</param>
        /// <param name="e">Page-load event parameters.</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// get existing session variables (allocated for this user)
			if((Session.IsNewSession)||(Session["loginString"] == null)||(Session["maxAb"] == null))
			{
				// Invalid session or connection to AddressBook database
				this.panelExpiredSession.Visible = true;
			} 
			else 
			{
				loginString = Session["loginString"].ToString();
				abMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
				abAccess = abMaster.CreateAbEntryAccess(loginString);
				// Items are added only on the first request. On postback, view state brings them
				// back, so adding them again would create duplicates.
				if (!IsPostBack)
				{
					// Fill radiobutton values
					System.Web.UI.WebControls.ListItemCollection options = rblSelectEntryOption.Items;
					// The item values "0" to "3" match their positions in the list. btnOK_Click
					// turns SelectedIndex back into the same strings, and Items[3] below refers to
					// the last entry. Keep the order if items are added or removed.
					options.AddRange(new ListItem[] {	new ListItem(m_StrResMgr.GetString(-1, "GEN_SELECT_ENTRY_TO_SEND_EMAIL_CURRENT_ENTRY"), "0"),
														new ListItem(m_StrResMgr.GetString(-1, "GEN_SELECT_ENTRY_TO_SEND_EMAIL_ALL_SELECTED"), "1"),
														new ListItem(m_StrResMgr.GetString(-1, "GEN_SELECT_ENTRY_TO_SEND_EMAIL_ALL_ENTRIES"), "2"),
														new ListItem(m_StrResMgr.GetString(-1, "GEN_SELECT_ENTRY_TO_SEND_EMAIL_DO_NOT_USE"), "3") });

					// Selects the current-entry option by default, so OK returns "0" unless the
					// user picks another option.
					rblSelectEntryOption.SelectedIndex = 0;

					// check if EMAIL_SEND_SEPARATELY is set
					Valraria.Data.User user = (Valraria.Data.User) Session["loggedInUser"];
					// Any nonzero value disables the option, and a negative value counts too. A
					// missing setting or a failed read gives 0, so the option stays enabled.
					if(0 != GetNumericConfigSettingValue(user.UserId.ToString(), "EMAIL_SEND_SEPARATELY"))
					{
						// Disable 'Send individually' option
						rblSelectEntryOption.Items[3].Enabled = false;
					}
				}
			}
		}


        /// <summary>
        /// Reads the config setting matching the given task code (user id)
        /// and key code, and returns its integer value (0 if not found).
        /// </summary>

		private int GetNumericConfigSettingValue(string userId, string keyCode)
		{
			int retval = 0;
			Valraria.Data.AddressBookMaster abm = (Valraria.Data.AddressBookMaster)Session["maxAb"];
			string loginString = Session["loginString"].ToString();
			Valraria.Data.ConfigSettingAccess csAccess = abm.CreateConfigSettingAccess(loginString);

			try
			{
				// The user id is matched against TaskCode. The result is TaskCode equal to the
				// user id AND KeyCode equal to the key.
				string	configSettingQueryString = Valraria.Data.MxSearchString.MakeAND(
					Valraria.Data.MxSearchString.MakeEQ("TaskCode", userId),
					Valraria.Data.MxSearchString.MakeEQ("KeyCode", keyCode));
				Valraria.Data.ConfigSettingList csFound = csAccess.ReadList(configSettingQueryString);
				// If several settings match, only the first one read is used.
				if(0 < csFound.Count)
				{
					Valraria.Data.ConfigSetting cs = csFound[0];
					// If IntegerValue has no value, this throws. The catch below then leaves
					// retval at 0.
					retval = cs.IntegerValue.Value;
				}
			}
			catch(Exception)
			{
				// Ignore exception
			}
			// Returns 0 when the setting is not found and when any exception occurs, so callers
			// cannot tell the two cases apart.
			return retval;
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Raises <see cref="E:System.Web.UI.Control.Init" /> event
		/// to initialize the page.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected override void OnInit(EventArgs e)
		{
			// Must run before Page_Load, because it loads m_StrResMgr from
			// Session["StringResourceManager"], which Page_Load uses to fill the radio list. It
			// also runs before the session check, so that session entry must already exist.
			SetInterfaceStrings();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
			
			//Button OK  event
			this.btnOK.Click +=new EventHandler(btnOK_Click);

			// Button Cancel event
			this.btnCancel.Click +=new System.EventHandler(btnCancel_Click);

		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		
		}
		#endregion


		


		/// <summary>
		/// Checks the session, then closes the dialog
		/// returning the selected option to the client.
		/// </summary>		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Repeats the check from Page_Load. On an expired session, no script is registered and
			// the dialog stays open with the expired message.
			if((Session.IsNewSession)||(Session["loginString"] == null)||(Session["maxAb"] == null)) 
			{
				// Invalid session or connection to AddressBook database
				// Show expired session message
				this.panelExpiredSession.Visible = true;
				return;
			} 

			// SelectedIndex is -1 when nothing is selected. No case matches then, so "cancel" is
			// returned just as it is from the Cancel button.
			String returnString = "cancel";
			switch(this.rblSelectEntryOption.SelectedIndex)
			{
				case 0:
				{
					returnString = "0";
					break;
				}
				case 1:
				{
					returnString = "1";
					break;
				}
				case 2:
				{
					returnString = "2";
					break;
				}
				case 3:
				{
					returnString = "3";
					break;
				}
			} // end switch
			// returnString is built into the script text, so it must stay one of the fixed strings
			// above. The opening page reads it from window.returnValue and from the window_close
			// argument.
			this.ClientScript.RegisterClientScriptBlock(this.GetType(), "CloseDialog",
                SessionVars.ScriptEnclose("window.returnValue='" + returnString + "'; window_close('" + returnString + "');"));
		}


        /// <summary>
        /// Closes the dialog returning 'cancel' to the client.
        /// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Uses the same "CloseDialog" key as the OK button. Only one button's handler runs per
			// postback, so the two blocks never collide.
			this.ClientScript.RegisterClientScriptBlock(this.GetType(), "CloseDialog",
                SessionVars.ScriptEnclose("window.returnValue='cancel'; window_close('cancel');"));
			
		}
	} // end class
} // end namespace
