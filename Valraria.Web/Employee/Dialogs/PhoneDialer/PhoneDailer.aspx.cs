using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Valraria.Data;
using Valraria.Employee;
using UserAccess = Valraria.Data.UserAccess;
using Valraria.Administrator;

public class Dialogs_PhoneDailer_PhoneTimer : System.Web.UI.Page, IRequiresSessionState
{
	#region The Controls

	private const int OPTIONLIST_PHONE_SUBJECT = 82063;

	protected HtmlTitle pageTitle;
	protected HtmlHead Head1;
	protected Panel panelExpiredSession;
	protected Label lblSubject;
	protected TextBox txtSubject;
	protected Button btnSubject;
	protected Label lblName;
	protected TextBox txtName;
	protected Label lblDoNotSolicit;
	protected TextBox txtNote;
	protected Button btnHangup;
	protected Button btnPause;
	protected Button btnReset;
	protected Button btnTransfer;
	protected Button btnResult;
	protected Button btnSave;
	protected Button btnCancel;
	protected global::Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
	protected HtmlGenericControl btnSpellDiv;
	protected HtmlTable mainTable;
	protected HtmlInputHidden hidCurrentUserName;
	protected HtmlInputHidden hidCurrentUserKey;
	protected HtmlInputHidden hidCurrentAbEntryKey;
	protected HtmlInputHidden hidCurrentEntryKey;
	protected HtmlInputHidden hidSelectedPhoneNumber;
	protected HtmlInputHidden hidTimer;
	protected HtmlInputHidden hidContactSwitched;
	protected HtmlInputHidden hidSessionExpired;
	protected HtmlInputHidden hidSaveResponse;
	protected HtmlInputHidden hidReceiveMode;
	protected HtmlInputHidden hidSelectedResult;
	protected HtmlInputHidden hidDialogMode;
	protected HtmlInputHidden hidShowResultButton;
	protected HtmlInputHidden hidTotalPausedTime;
	protected HtmlInputHidden hidNoLogging;
	protected HtmlForm form1;

	#region Client SP that are required for the proper JS processing (reads in parted into user's locale)
	protected string interfaceStringSessionTimeout = "";
	protected string interfaceStringSessionExpired = "";
	protected string interfaceStringExpireReason = "";
	#endregion

	#endregion

	//This flag determine whether the phone resultn dialog will be shown: just feed it to a JS function, when appropriate
	private bool bShowResultDialog = true;

	public Dialogs_PhoneDailer_PhoneTimer()
	{
	}

	#region set profile page
	/// <summary>
	/// Strongly typed Profile property, since the generated classes are made
	/// internal for some reason.
	/// </summary>
	protected DefaultProfile Profile
	{
		get
		{
			return ( (DefaultProfile)Context.Profile );
		}
	}

	/// <summary>
	/// Strongly typed ApplicationInstance property, since the generated classes are
	/// made internal for some reason.
	/// </summary>
	protected ASP.global_asax ApplicationInstance
	{
		get
		{
			return ( (ASP.global_asax)Context.ApplicationInstance );
		}
	}
	#endregion

	#region Interface

	#region OnInit
	/// <summary>
	/// The string resource manager must already be in session. If it is not, the GetString calls
	/// below throw.
	/// </summary>
	protected override void OnInit(EventArgs e)
	{
		//Retrieves the interface sitrngs from the Valraria Administrator application
		m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
		interfaceStringSessionTimeout = m_StrResMgr.GetString( -1, "MSG_LINK_SESSION_TIME_OUT" );
		interfaceStringSessionExpired = m_StrResMgr.GetString( -1, "MSG_LINK_SESSION_EXPIRED" );
		interfaceStringExpireReason = m_StrResMgr.GetString( -1, "MSG_LINK_SESSION_EXPIRED_REASON" );

		btnHangup.Click += new EventHandler(btnHangup_Click);
		btnCancel.Click += new EventHandler(btnCancel_Click);
		btnSave.Click +=new EventHandler(btnSave_Click);
	}
	#endregion

	#region Control Handlers

	/// <summary>
	/// Click handlers run after Page_Load, so bShowResultDialog and currentUser already reflect the
	/// user's settings here. SaveNote repeats the session check and stops if the session has
	/// expired.
	/// </summary>
	private void btnSave_Click(object sender, EventArgs e)
	{
		HasSessionExpired();
		ResetLayout(DialogMode.SavingCompact);
		SaveNote();//it will check result on client side
		pageTitle.Text = hidTimer.Value; //update the page title 
		// Stored after the save so that a later request in the same call still sees the typed
		// note.
		Session["__phoneNote"] = txtNote.Text;
	}

	#region Dialog modes

	//If we are in this mode, we will need to playaround some client-side buttons,
	//which are static and couldn't be quickly changed by ASP.NET code
	private enum DialogMode 
	{
		/// <summary>
		/// These numbers round-trip through hidDialogMode and are compared in btnCancel_Click, so
		/// existing values must not be renumbered.
		/// </summary>
		Calling = 0,
		Saving,
		SavingCompact,
		SavingWithResultButton,
		Transfer
	}
	/// <summary>
	///  Change the dilaog layout, according to the param:
	///  mode == 0 - Out calling mode
	///  mode == 1 - Saving mode (Call is over, the note is being viewed, again)
	/// </summary>
	/// <param name="mode"></param>
	private void ResetLayout(DialogMode mode)
	{
		switch(mode)
		{
			case DialogMode.Calling:
				btnResult.Visible = true;
				// Written as the enum's integer so the client script and later postbacks can read
				// the mode back.
				hidDialogMode.Value = ((int)DialogMode.Calling).ToString();
				break;
		   case DialogMode.SavingWithResultButton:
				btnHangup.Text = m_StrResMgr.GetString( -1, "GEN_DIALOG_SAVE" );
				DisableTimerButtons();
				hidDialogMode.Value = ((int)DialogMode.SavingWithResultButton).ToString();
					btnResult.Visible = true;
				break;
			case DialogMode.Saving:
				btnHangup.Text = m_StrResMgr.GetString( -1, "GEN_DIALOG_SAVE" );
				DisableTimerButtons();
				hidDialogMode.Value = ((int)DialogMode.Saving).ToString();
				break;
			case DialogMode.SavingCompact:
				btnSave.Visible = true;
				btnSave.Style[HtmlTextWriterStyle.Display] = "";
				// The top margin is larger when the result dialog will be shown.
				btnSave.Style[HtmlTextWriterStyle.Margin] = bShowResultDialog?"90px 0px 0px 10px":"10px 0px 0px 10px";
				
				btnCancel.Visible = false;
				btnResult.Visible = false;
				btnHangup.Visible = false;
				// Overrides the hide two lines up: the Result button stays visible only when no
				// result dialog opens on hang-up.
				btnResult.Visible = !bShowResultDialog;   
				DisableTimerButtons();
				hidDialogMode.Value = ((int)DialogMode.SavingCompact).ToString();
				break;
				
		}
	}
	/// <summary>
	/// Disable the timer control buttons: this is done when saving
	/// </summary>
	private void DisableTimerButtons()
	{
		btnPause.Visible = false;
		btnReset.Visible = false;
		btnTransfer.Visible = false;
	}
	#endregion

	private void SetInterfaceStrings() 
	{	
		btnCancel.Text = m_StrResMgr.GetString( -1, "GEN_DIALOG_CANCEL" );
		btnHangup.Text = m_StrResMgr.GetString( -1, "GEN_PHONE_HANGUP" );
		btnPause.Text = m_StrResMgr.GetString( -1, "GEN_BTN_PAUSE" );
		btnReset.Text = m_StrResMgr.GetString( -1, "GEN_BTN_RESET" );
		btnResult.Text = m_StrResMgr.GetString( -1, "GEN_BTN_RESULT" ) + "...";
		btnTransfer.Text = m_StrResMgr.GetString( -1, "GEN_PHONE_TRANSFER" );
		btnSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
	}

	/// <summary>
	/// Check if current session is new or has been lost
	/// </summary>
	/// <returns></returns>
	bool HasSessionExpired()
	{
		// Counts the session as lost when it is new or when either the login string or the address
		// book object is missing. In that case the main table is hidden and the expired panel is
		// shown instead.
		if(Session.IsNewSession || Session["loginString"]==null||Session["maxAb"]==null)
		{
			panelExpiredSession.Visible = true;
			// The client receives the upper-case string "TRUE".
			hidSessionExpired.Value = Boolean.TrueString.ToUpper();

			mainTable.Visible = false;
			return true;
		}            
		return false;
	}

	/// <summary>
	/// Page load event. 
	/// Initializes the control data, binding, state
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void Page_Load(object sender, EventArgs e)
	{

		if (HasSessionExpired())
			return;

		// Pairs client-side variable names with resource keys so the script gets localized button
		// and message texts.
		JSStringBuilder jssBuilder = new JSStringBuilder(new String[,]{
			{"JSS_BtnTextResume", "GEN_BTN_RESUME"}, 
			{"JSS_BtnTextPause", "GEN_BTN_PAUSE"}, 
			{"JSS_PhoneTitle", "GEN_PHONE_TITLE"}, 
			{"JSS_BtnTextSave", "GEN_DIALOG_SAVE"}, 
			{"JSS_ScheFollowUp", "MSG_PHONE_SCHE_FOLLOWUP"}, 
			{"JSS_NoteNotSaved", "MSG_PHONE_NOTENOTSAVED"}, 
			{"JSS_CloseWithoutSave", "MSG_PHONE_CLOSEWITHOUTSAVING"},
			{"JSS_CloseWithoutSave1", "MSG_PHONE_CLOSEWITHOUTSAVING1"},
			{"JSS_CallTransferFrom","GEN_PHONE_CALLTRANSFERREDFROM"},
			{"JSS_CloseByXButton", "MSG_PHONE_CLOSEBYXBUTTON"},
			{"JSS_PersonalTaskNotSupported","MSG_PHONE_HOTLISTNOTSUPPORT"}
			});
		// Registered on every non-expired load, including discard postbacks, so the client strings
		// are always present.
		this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jssBuilder.GetGeneratedString(m_StrResMgr, true));

		//handle the discard button response
		if (hidSaveResponse.Value.Equals("__discard"))
		{
			// Discarding clears every call-related session key and returns before the user and
			// layout are loaded, so nothing after this point runs on a discard postback.
			Session["__phoneCurrentAbEntry"] = null;
			Session["__phoneCurrentEntry"] = null;
			Session["__phoneSwitchAbEntry"] = null;
			Session["__phoneSwitchEntry"] = null;
			Session["__phoneCallInProgress"] = null;
			Session["__phoneNote"] = null;
			Session["__logAbEntryUDFChangeInPhoneNote"] = null;
			return;
		}

		// abMaster and currentUser are set only past the session and discard checks. SaveNote and
		// ModuleSelection depend on both.
		abMaster = (AddressBookMaster)Session["maxAb"];

		string sLoginString = Session["loginString"] as string;

		UserAccess mua = abMaster.CreateUserAccess(Session["loginString"].ToString());
		currentUser = mua.GetLoggedInUser( (string)Session["loginString"]);
		//Check to find out whether the phone result dialog should be shown: ViewResultOnHangUp
		bShowResultDialog = currentUser.Logging.ViewResultOnHangUp.Value;
		// Holds the inverse of bShowResultDialog: "True" means no result dialog on hang-up, so the
		// client should offer the Result button instead.
		hidShowResultButton.Value = (!bShowResultDialog).ToString();
		
		if (currentUser.Logging.PhoneCallsToNoteAndPhoneLog.Value == false)
		{
			// disable this function
			txtNote.ReadOnly = true;
			txtNote.Enabled = false;
			txtNote.ForeColor = System.Drawing.Color.FromArgb(13947080);
			txtNote.BackColor = System.Drawing.Color.FromArgb(13947080);
			txtNote.BorderStyle = BorderStyle.None;
			//disable other function when disable this function 
			hidNoLogging.Value = "true";
		}

		// This is checked only after currentUser is loaded, because SaveNote reads
		// currentUser.Logging. The note is put in session before saving, and the return skips the
		// query-string setup below.
		if (hidSaveResponse.Value.Equals("__discardAfterTransfer"))
		{
			Session["__phoneNote"] = txtNote.Text;
			SaveNote();
			return;
		}
		//Set some code-behind flags
		if (!IsPostBack ) 
		{
			// Set only on the first load. Postbacks keep the flag until a discard clears it.
			Session["__phoneCallInProgress"] = true;
			//we only need to change the dialog if we are in calling mode (default - first call)
			if (!bShowResultDialog)
				ResetLayout(DialogMode.Calling);
		}

		// In receive mode, any transfer target from an earlier call is dropped, and the client is
		// told through hidReceiveMode.
		if (!IsPostBack && Request.QueryString["mode"] != null && Request.QueryString["mode"].ToUpper() == "RECEIVE") // presentation in receive mode when redirect.
		{
			// When presentation in receive mode and open dialogue. Use the initial for transfer is not make sense.
			Session["__phoneSwitchAbEntry"] = null;
			Session["__phoneSwitchEntry"] = null;
			hidReceiveMode.Value = true.ToString();

		}
		hidContactSwitched.Value = "phoneCalled";//just to make the initial switching in the Ifram 

		// For knowledge-base articles, the current user's name and key are left empty.
		if (Request.QueryString["gridID"] == null || Request.QueryString["gridID"].ToUpper() != "ARTICLES")
		{
			hidCurrentUserName.Value = currentUser.DisplayName;
			hidCurrentUserKey.Value = currentUser.Key;
		}
		string sTaskSelectedEntryKey = "";
		if (Request.QueryString["selectedEntryKey"] != null)
		{
			sTaskSelectedEntryKey = Request.QueryString["selectedEntryKey"];
			hidCurrentEntryKey.Value = sTaskSelectedEntryKey;

		}
		//Getting the do not solicit information from the caller interface
		if (Request.QueryString["donotSolicit"] != null)
		{
			// Matches only the exact string "True". Any other value leaves the label unchanged.
			if (Request.QueryString["donotSolicit"].Equals(Boolean.TrueString))
			{
				lblDoNotSolicit.Text = m_StrResMgr.GetString( -1, "GEN_AB_INF_DONOT_SOLICIT" );
			}
		}

		if (Request.QueryString["selectedPhoneNumber"] != null)
		{
			hidSelectedPhoneNumber.Value =	Request.QueryString["selectedPhoneNumber"];
		}
 
		// Convert.ToBoolean throws if fromDialog is present but is not a boolean string.
		if (Request.QueryString["fromDialog"] != null && Convert.ToBoolean(Request.QueryString["fromDialog"]))
		{
			bOpenedFromDialog = true;
		}

		if (Request.QueryString["gridID"] != null)  // check whether it is Grid View
		{
			ModuleSelection(Request.QueryString["gridID"], sTaskSelectedEntryKey, sLoginString);
		}
		// Captions are set only on the first load. View state carries them, and any ResetLayout
		// changes, across postbacks.
		if (!IsPostBack)
		{
			SetInterfaceStrings();
		}
		lblSubject.Text = m_StrResMgr.GetString( -1, "GEN_PHONE_SUBJECT_SUBJECT" ) + ": ";
		lblName.Text = m_StrResMgr.GetString( -1, "GEN_TXT_NAME" ) + ": ";

	}

	/// <summary>
	/// Saves the note to Article ot opens the Phone Result dialog
	/// </summary>
	private void SaveNote() 
	{
		if (HasSessionExpired())
			return;
		// Notes longer than 7168 characters are not saved. The user gets an alert and the method
		// stops before any client save script is registered.
		if (txtNote.Text.Length > 7168)
		{
			ClientScript.RegisterClientScriptBlock(this.GetType(), "__noteTooLong", "alert('"+m_StrResMgr.GetString(-1,"MSG_PHONENOTE_TOOLONG")+"')", true);

			return;
		}

		if ((Request.QueryString["gridID"] != null) && (Request.QueryString["gridID"].ToUpper() == "ARTICLES"))
		{
			//save the note into Article
			this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__savekb", string.Format(@"window.onload = function(){{ onSaveInKB(); }}"), true);

		}
		//Check if the user is logging to Note the phone calls
		else if (currentUser.Logging.PhoneCallsToNoteAndPhoneLog.Value)
		{
			MxObject currentEntry = Session["__phoneCurrentEntry"] as MxObject;
			MxObject switchEntry = Session["__phoneSwitchEntry"] as MxObject;
			// Passes 'true' only when both the initial and the switched entry are in session and
			// their keys differ. If either is missing, the call counts as not switched.
			if (SelectedEntryChanged(currentEntry, switchEntry))
				ClientScript.RegisterClientScriptBlock(this.GetType(), "__savetrue", string.Format(@"window.onload = function(){{ onSave('true', '" + this.bShowResultDialog + "'); }}"), true);

			else
				ClientScript.RegisterClientScriptBlock(this.GetType(), "__savefalse", string.Format(@"window.onload = function(){{ onSave('false', '" + this.bShowResultDialog + "'); }}"), true);
			
		}
		else
		{
			// When call logging is off, nothing is saved. The hotlist prompt runs and the window
			// closes.
			ClientScript.RegisterClientScriptBlock( this.GetType(), "__closenosave", string.Format( @"window.onload = function(){{ showHotlistPrompt(); window.close(); }}" ), true);
			
		}
	}

	/// <summary>
	/// Button, activating phone result select dialog
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void btnResult_Click(object sender, EventArgs e)
	{
		// The page title shows the timer text posted back by the client.
		pageTitle.Text = hidTimer.Value; //update the page title 
		//open the dialog
		this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__selectResult", string.Format(@"window.onload = function(){{ selectPhoneResultOnly(); }}"), true);

		//now if the client had selected some results ... it is time to adjust the controls to their previous state
		if (!hidSelectedResult.Value.Equals(string.Empty) && !hidSelectedResult.Value.ToUpper().Equals("CANCEL"))
		{
			//Done - display the correct elementes
			ResetLayout(DialogMode.SavingCompact);
		}
	}

	private void btnCancel_Click( object sender, EventArgs e )
	{
		//Checking whether the client had pressed the save button
		if (!hidDialogMode.Value.Equals(string.Empty) && Convert.ToInt16(hidDialogMode.Value) == (int)DialogMode.SavingCompact)
		{
			//Changing the button layout
			ResetLayout(DialogMode.SavingCompact);
			SaveNote();
		}
		else if( btnCancel.Text == m_StrResMgr.GetString( -1, "GEN_DIALOG_CANCEL" ) )
		{		
			// btnReset is hidden by DisableTimerButtons once saving starts, so its visibility
			// tells in-call from after-call.
			if( btnReset.Visible ) //in call mode
			{
				this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__cancel", string.Format(@"window.onload = function(){{ onCancel( 'inTalk' ); }}"), true);
			}
			else //saving mode
			{
				this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__cancel", string.Format(@"window.onload = function(){{ onCancel( 'finishTalk' ); }}"), true);
			}
		}
		else if( btnCancel.Text == m_StrResMgr.GetString( -1, "GEN_DIALOG_SAVE" ) )
		{		
			SaveNote();
		}		

		pageTitle.Text = hidTimer.Value; //update the page title 
	}

	/// <summary>
	/// Button, ending the phone call
	/// This is the first to be executed, when the call is finished!
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void btnHangup_Click(object sender, EventArgs e)
	{
		//if the call is ended ... the 'Hang up' button must show "save"
		if( btnHangup.Text == m_StrResMgr.GetString( -1, "GEN_DIALOG_SAVE" ) )
		{
			SaveNote();
		}
		//text == hang up, when the Client hits it .... just update the layout and reset some stuff.
		else  if( btnHangup.Text == m_StrResMgr.GetString( -1, "GEN_PHONE_HANGUP" ) )
		{		
			//We need to stop the timer and prepare the dialog for result selection.
			//Client-side version of the code will do this!
			this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__hangup", string.Format(@"window.onload = function(){{ onHangup(); }}"), true);
			
			//Prepare the dialog for the next step: saving
			//and reset the layout: show sav button and hide Cancel/Hang Up/Results buttons
			if (bShowResultDialog)
				ResetLayout(DialogMode.Saving);
			else
				ResetLayout(DialogMode.SavingWithResultButton);
		}

		pageTitle.Text = hidTimer.Value; //update the page title 
		Session["__phoneNote"] = txtNote.Text;
	}

	#endregion

	#endregion

	#region Misc methods
	/// <summary>
	/// Compares 2 actual object together: not their keys
	/// </summary>
	/// <param name="initialSelection"></param>
	/// <param name="newSelection"></param>
	/// <returns></returns>
	private bool SelectedEntryChanged(MxObject initialSelection, MxObject newSelection)
	{
		// no initial selection, so no change
		if (initialSelection == null )
		{
			return false;
		}

		// check new selection for change
		if (newSelection == null)
		{
			return false;
		}
		if (initialSelection.Key != newSelection.Key )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Method, setting the Do not solicit label
	/// </summary>
	/// <param name="entryKey"></param>
	/// <param name="dfAccess"></param>
	private void SetDoNotSolicitLabel(string entryKey, DetailFieldAccess dfAccess)
	{
		// The label is only ever set here, never cleared. It is set when the display value of UDF
		// 60031 contains "PHONE", ignoring case.
		UdfDefinitionList udfDefList = dfAccess.ReadUdfDefinitionAndUdfList(entryKey, true);
		MyUdf udf = UdfManager.GetMyUdfByID(udfDefList, 60031);
		if (udf.DisplayValue.ToUpper().Contains("PHONE"))
		{
			lblDoNotSolicit.Text = m_StrResMgr.GetString( -1, "GEN_AB_INF_DONOT_SOLICIT" );			
		}
	}
	#endregion

	#region Initinialization
	//selector while page loading first time, because it is dialog, we use a session 
	private bool bOpenedFromDialog;

	private StrResourceMgr m_StrResMgr = null;
	private AddressBookMaster abMaster;
	private AbEntry currentAbEntry = null;
	private User currentUser = null;
	/// <summary>
	/// Method is activated whenever a profile grid is selected
	/// </summary>
	/// <param name="sGridID">The ID of the profile grid that has been selected</param>
	/// <param name="sSelectedEntryKey">The key of the entry in the profile grid</param>
	/// <param name="LoginString"></param>
	private void ModuleSelection(string sGridID, string sSelectedEntryKey, string LoginString)
	{
		DetailFieldAccess dfAccess = abMaster.CreateDetailFieldAccess(LoginString);
		AbEntryAccess aeAccess = abMaster.CreateAbEntryAccess(LoginString);
		MxAbObject selectedEntryObj = null;

		switch (sGridID.ToUpper().Trim())
		{
			case ("ABGRID") :
				AbEntryList aeFromAb = new AbEntryList();
				if (!sSelectedEntryKey.Equals(string.Empty))
				{
					aeFromAb = aeAccess.ReadList(Search.KEY(sSelectedEntryKey));

				}
				if (aeFromAb != null && aeFromAb.Count > 0)
				{
					selectedEntryObj = aeFromAb[0];
					SetDoNotSolicitLabel(aeFromAb[0].Key, dfAccess);
					currentAbEntry = aeFromAb[0];
				}
				break;
			case ("CASES") :
				CSCaseAccess csAccess = abMaster.CreateCSCaseAccess(LoginString);
				CSCaseList csCaseList = csAccess.ReadList(Search.KEY(sSelectedEntryKey));

				if (csCaseList != null && csCaseList.Count > 0)
				{
					selectedEntryObj = csCaseList[0];

					AbEntryList aeFromCs = new AbEntryList();
					if (!csCaseList[0].ContactKey.Value.Equals(string.Empty))
					{
						aeFromCs = aeAccess.ReadList(Search.KEY(csCaseList[0].ContactKey.Value));
					}
					// Falls back to the parent entry when the contact key is empty or finds
					// nothing.
					if (aeFromCs.Count <= 0 && !csCaseList[0].ParentKey.Equals(string.Empty))
					{
						aeFromCs = aeAccess.ReadList(Search.KEY(csCaseList[0].ParentKey));
					}
					if (aeFromCs != null && aeFromCs.Count > 0)
					{
						SetDoNotSolicitLabel(aeFromCs[0].Key, dfAccess);
						currentAbEntry = aeFromCs[0];
					}
				}
				break;
			case ("TASKS") :
				MxKey taskKey = new MxKey(sSelectedEntryKey);
				// Appointments and other tasks are read through different access objects,
				// depending on the object type in the key.
				if (taskKey.IsForObject("Appointment"))
				{
					AppointmentAccess appAccess = abMaster.CreateAppointmentAccess(LoginString);
					AppointmentList appList = appAccess.ReadListSpecial(sSelectedEntryKey, "", "", "", "", false, 1);

					if ((appList != null) && (appList.Count > 0))
					{
						selectedEntryObj = appList[0];
						// Any failure while resolving the attendee is swallowed, leaving the name,
						// the label and currentAbEntry unset.
						try
						{
							AbEntryList entryFromApp = new AbEntryList();
							// An entry is resolved only when the appointment has exactly one
							// address book entry. Appointments with several or none are treated as
							// personal tasks.
							if ((appList[0].AbEntryKeys.Count == 1) && !appList[0].AbEntryKeys[0].ToString().Equals(string.Empty))
							{
								entryFromApp = aeAccess.ReadList(Search.KEY(appList[0].AbEntryKeys[0].ToString()));
							}
							if ((entryFromApp != null) && (entryFromApp.Count > 0))
							{
								SetDoNotSolicitLabel(entryFromApp[0].Key, dfAccess);
								currentAbEntry = entryFromApp[0];
							
								//when loading the dialogue for the first time, show a Name in the Name text box
								//rather then MacxData.GetPhoneCallName in the PhoneResult aspx code.
								txtName.Text = MaxData.GetPhoneCallName(aeAccess, currentAbEntry);
							}
							else
							{
									// Tells the client script that the task has no address book
									// entry.
									ClientScript.RegisterStartupScript(this.GetType(), "__notAssociateWithAbEntry", @"bPersonalTask=true;", true);
							}
						}
						catch
						{}
					}
				}
				else
				{
					TaskAccess taskAccess = abMaster.CreateTaskAccess(LoginString);
					TaskList taskList = taskAccess.ReadList(Search.KEY(sSelectedEntryKey));

					if (taskList!= null && taskList.Count > 0)
					{
						selectedEntryObj = taskList[0];


						AbEntryList aeFromTask = new AbEntryList();
						if (!taskList[0].ParentContactKey.Value.Equals(string.Empty))
						{
							aeFromTask = aeAccess.ReadList(Search.KEY(taskList[0].ParentContactKey.Value));
						}
						if (aeFromTask.Count <= 0 && !taskList[0].ParentKey.Value.Equals(string.Empty))
						{
							aeFromTask = aeAccess.ReadList(Search.KEY(taskList[0].ParentKey.Value));
						}
						if (aeFromTask != null && aeFromTask.Count > 0)
						{
							SetDoNotSolicitLabel(aeFromTask[0].Key, dfAccess);
							currentAbEntry = aeFromTask[0];
							//when loading the dialogue for the first time, show a Name in the Name text box
							//rather then MacxData.GetPhoneCallName in the PhoneResult aspx code.
							txtName.Text = MaxData.GetPhoneCallName(aeAccess, currentAbEntry);
						}
						else
						{
							ClientScript.RegisterStartupScript(this.GetType(), "__notAssociateWithAbEntry", @"bPersonalTask=true;", true);
						}
					}
				}
				break;
			case ("OPPGRID") :
				OpportunityAccess oppAccess = abMaster.CreateOpportunityAccess(LoginString);
				OpportunityList oppList = oppAccess.ReadList(Search.KEY(sSelectedEntryKey));

				if (oppList != null && oppList.Count > 0)
				{
					selectedEntryObj = oppList[0];

					AbEntryList aeFromOpp = new AbEntryList();
					if (!oppList[0].ContactKey.Value.Equals(string.Empty))
					{
						aeFromOpp = aeAccess.ReadList(Search.KEY(oppList[0].ContactKey.Value));
					}
					if (aeFromOpp.Count <= 0 && !oppList[0].ParentKey.Equals(string.Empty))
					{
						aeFromOpp = aeAccess.ReadList(Search.KEY(oppList[0].ParentKey));
					}
					if (aeFromOpp != null && aeFromOpp.Count > 0)
					{
						SetDoNotSolicitLabel(aeFromOpp[0].Key, dfAccess);
						currentAbEntry = aeFromOpp[0];
					}
				}
				break;
		}

		if (currentAbEntry != null)
		{
			// Tasks fill the name earlier, so this only fills it for the other grids and only when
			// it is still empty.
			if (txtName.Text == string.Empty && selectedEntryObj != null)
			{
				txtName.Text = MaxData.GetPhoneCallName( aeAccess, selectedEntryObj );
			}

			// For tasks, or when no record was found, the hidden key is the address book entry's
			// key. For other grids it is the selected record's own key.
			if( selectedEntryObj == null || sGridID.ToUpper().Trim() == "TASKS") 
			{
				hidCurrentAbEntryKey.Value = currentAbEntry.Key;
			}
			else if (selectedEntryObj != null)
			{

				hidCurrentAbEntryKey.Value = selectedEntryObj.Key;
				// Set only once per call, when opened from a dialog. SaveNote later compares this
				// first entry with the switched entry.
				if (bOpenedFromDialog && Session["__phoneCurrentEntry"] == null)
				{
					Session["__phoneCurrentEntry"] = selectedEntryObj;
				}

			}
		}

		// This can store null when no address book entry was resolved. That leaves the key empty,
		// so a later request can fill it.
		if (bOpenedFromDialog && Session["__phoneCurrentAbEntry"] == null)
		{
			Session["__phoneCurrentAbEntry"] = currentAbEntry;
		}
	}

	#endregion

}
