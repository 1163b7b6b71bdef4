/*
 * Lets the logged-in user view and edit their default note for one record kind, chosen by the
 * "type" query string (abentry, cscase, opportunity or campaign). OnInit loads localized strings
 * from the session's string resource manager. Page_Load checks the login, builds note and option
 * access objects from the session's AddressBookMaster and, on first load, has FillForm read the
 * default note into the editor and the owner, read-access and category dropdowns. OK reads the
 * same default note again, overwrites its fields from the form, writes it back and closes the
 * dialog. NoteType must be set by GetNoteType before GetDefaultNote or SetDefaultNote run, since
 * both dispatch on it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Karamasoft.WebControls.UltimateEditor;
using Karamasoft.WebControls.UltimateSpell;
using Valraria;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Employee.Dialogs.TabbedDialogs;

namespace Valraria.Employee.Dialogs
{
	public class DefaultNoteDlg : System.Web.UI.Page
	{
		//Labels created in SetLabels()
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringDetails = "";
		protected string interfaceStringFullAccess = "";
		protected string interfaceStringReadAccess = "";
		protected string interfaceStringCategory = "";
		/// <summary>
		/// These five strings are not set by SetInterfaceStrings; OnInit reads them from the same
		/// resource manager before anything else runs.
		/// </summary>
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";
		protected string interfaceStringNoteNotSaved = "";
		protected string interfaceStringNoteSaveHint = "";

		protected System.Web.UI.HtmlControls.HtmlInputHidden hidHtmlMode;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidMarkImportant;
		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		protected Karamasoft.WebControls.UltimateEditor.UltimateEditor UltimateEditor1;
		protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
		protected System.Web.UI.WebControls.Label NotePropertiesLabel;
		protected System.Web.UI.WebControls.Label OwnerLabel;
		protected System.Web.UI.WebControls.DropDownList OwnerDropdown;
		protected System.Web.UI.WebControls.Label ReadAccessLabel;
		protected System.Web.UI.WebControls.DropDownList ReadAccessDropdown;
		protected System.Web.UI.WebControls.Label CategoryLabel;
		protected System.Web.UI.WebControls.DropDownList CategoryDropdown;
		protected System.Web.UI.HtmlControls.HtmlTableRow row1;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlTableCell buttons;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private StrResourceMgr m_StrResMgr;
		/// <summary>
		/// Keeps "abentry" when the request has no type query string.
		/// </summary>
		private string NoteType="abentry";
		private ArrayList PossibleTypes;
		private string LoginString;
		private AddressBookMaster Master;
		private NoteAccess noteAccess;
		private OptionAccess optAccess;
		private User CurrentUser;

		/// <summary>
		/// Runs from OnInit before InitializeComponent; the DataBind at the end evaluates the
		/// page's binding expressions so the fields just set reach the markup.
		/// </summary>
		private void SetInterfaceStrings()
		{
			interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_DEFAULT_NOTE_PAGE_TITLE");
			interfaceStringDetails = m_StrResMgr.GetString(-1, "GEN_DEFAULT_NOTE_DETAILS");
			interfaceStringFullAccess = m_StrResMgr.GetString(-1, "GEN_DEFAULT_NOTE_FULL_ACCESS");
			interfaceStringReadAccess = m_StrResMgr.GetString(-1, "GEN_DEFAULT_NOTE_READ_ACCESS");
			interfaceStringCategory = m_StrResMgr.GetString(-1, "GEN_DEFAULT_NOTE_CATEGORY");
			btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			this.DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				//Check that the client has a valid session
				LoginString= UserAccess.CheckLogin(this);
			
				if(Session["maxAb"] != null)
				{
					Master = (AddressBookMaster)Session["maxAb"];
				}
				CurrentUser = Session["loggedInUser"] as User;
				noteAccess = Master.CreateNoteAccess(LoginString);
				optAccess = Master.CreateOptionAccess(LoginString);
				// The sorted user list is cached in session: the cached value, which is null on a
				// first visit, is handed to optAccess, and whatever optAccess then holds is stored
				// back for later requests.
				optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
				Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
			}
			catch(UnauthorizedAccessException)
			{
				// When the login check fails, the editor goes read-only without toolbars, the
				// property row and buttons are hidden and the expired-session panel is shown, so
				// the typed text stays visible.
				UltimateEditor1.ToolbarsVisible = false;
				UltimateEditor1.ReadOnly = true;
				panelExpiredSession.Visible = true;
				row1.Visible = false;
				buttons.Visible = false;

				//find the note text in the request stream
				foreach(string k in Request.Form.AllKeys)
				{
					// Posted keys are matched by suffix, ignoring case, so any prefix on the field
					// name is accepted; the first match is used.
					if(k.ToUpper().EndsWith("NOTETEXT"))
					{
						UltimateEditor1.EditorHtml = Request[k];
						break;
					}
				}
				// Returning here skips GetNoteType and FillForm, both of which need the access
				// objects that were not created.
				return;
			}

			UltimateEditor1.Focus();
			// GetNoteType throws for an unknown type, before any note is read.
			GetNoteType();

			// On postback the editor and dropdowns keep their posted values, which btnOk_Click
			// then reads.
			if(!IsPostBack)
			{
				FillForm();
			}

			// Runs on every request after FillForm, so it overrides FillForm's Enabled setting for
			// read access: with no owner chosen, read access is cleared and locked, and OK saves
			// it as "".
			if(OwnerDropdown.SelectedValue.Length == 0)
			{
				ReadAccessDropdown.SelectedValue = "";
				ReadAccessDropdown.Enabled = false;
			}
			else
				ReadAccessDropdown.Enabled = true;
		}

		#region web form functions

		/// <summary>
		/// Maps the note type to option list type 1 to 4 for the category list; optListType stays 0
		/// only for types GetNoteType has already rejected.
		/// </summary>
		private void FillForm()
		{
			DefaultNote defNote = GetDefaultNote();
			int optListType = 0;
			switch(NoteType)
			{
				case "abentry"://1;
					optListType = 1;
					break;
				case "cscase"://2;
					optListType = 2;
					break;
				case "opportunity"://3;
					optListType = 3;
					break;
				case "campaign"://4;
					optListType = 4;
					break;
			}

			MxString cat = defNote.Category;
			OptionList categories = optAccess.ReadList(cat.OptionListId, cat.FieldName, cat.Value, optListType);

			string ownerVall = "";
			string readAccVal = "";
			// Without the public-entry right, an empty stored owner or reader becomes the user's
			// own key; for example a stored owner of "" preselects CurrentUser.Key. With the
			// right, stored values are used even when empty.
			bool canPtblAcc = CurrentUser.Rights.AllowPublicEntries.Value;
			if(!canPtblAcc)
			{
				if(defNote.Owner.Value == "")
					ownerVall = CurrentUser.Key;
				else
					ownerVall = defNote.Owner.Value;

				if(defNote.ReadAccess.Value == "")
					readAccVal = CurrentUser.Key;
				else
					readAccVal = defNote.ReadAccess.Value;
			}
			else
			{
				ownerVall = defNote.Owner.Value;
				readAccVal = defNote.ReadAccess.Value;
			}

			// No blank item is added; a stored value missing from a list leaves that dropdown on
			// its default first item.
			FillDropdown(optAccess.ReadList(defNote.Owner, true), OwnerDropdown, ownerVall, false);
			FillDropdown(optAccess.ReadList(defNote.ReadAccess, true), ReadAccessDropdown, readAccVal, false);
			FillDropdown(categories, CategoryDropdown, cat.Value, false);
			// HTML length is capped by the RichText field's limit and plain-text length by the
			// Text field's limit.
			UltimateEditor1.EditorHtml = defNote.RichText.ToString();
			UltimateEditor1.MaxHtmlCount = defNote.RichText.MaximumCharacters;
			UltimateEditor1.MaxCharCount = defNote.Text.MaximumCharacters;
			// Importance travels as "ON" or "OFF" in a hidden field that the MarkImportant toolbar
			// script updates on the client.
			hidMarkImportant.Value = defNote.Important.Value ? "ON" : "OFF";
			
			//make the fields read-only if the user doesn't have rights
			if( (CurrentUser.Rights.NoteInsert.Value == true && String.IsNullOrEmpty(defNote.RichText.Value)) || 
				(CurrentUser.Rights.NoteModify.Value == true && !String.IsNullOrEmpty(defNote.RichText.Value)) )
			{
				// Reached with the insert right on an empty stored note, or the modify right on a
				// non-empty one; every other case disables saving and the dropdowns.
				btnOk.Enabled = true;
				OwnerDropdown.Enabled = true;
				ReadAccessDropdown.Enabled = true;
				CategoryDropdown.Enabled = true;
			}
			else
			{
				btnOk.Enabled = false;
				OwnerDropdown.Enabled = false;
				ReadAccessDropdown.Enabled = false;
				CategoryDropdown.Enabled = false;
			}
		}

		/// <summary>
		/// Binds the list's DisplayValue and FieldValue; a null list leaves the dropdown untouched,
		/// and defValue is selected only if present.
		/// </summary>
		private void FillDropdown(OptionList optList, DropDownList dropdown, string defValue, bool InsertEmptyItem)
		{
			if( optList == null )
				return;

			dropdown.DataTextField = "DisplayValue";
			dropdown.DataValueField = "FieldValue";
			dropdown.DataSource = optList;
			dropdown.DataBind();

			if(InsertEmptyItem)
				dropdown.Items.Insert(0, new ListItem("", ""));
			
			if( dropdown.Items.FindByValue(defValue) != null )
				dropdown.Items.FindByValue(defValue).Selected = true;
		}

		/// <summary>
		/// Returns null for a type outside the four handled cases.
		/// </summary>
		private DefaultNote GetDefaultNote()
		{
			switch(NoteType)
			{
				case "abentry":
					return noteAccess.ReadDefaultAbEntryNote(CurrentUser.Key);
				case "cscase":
					return noteAccess.ReadDefaultCSCaseNote(CurrentUser.Key);
				case "opportunity":
					return noteAccess.ReadDefaultOpportunityNote(CurrentUser.Key);
				case "campaign":
					return noteAccess.ReadDefaultCampaignNote(CurrentUser.Key);
			}

			return null;
		}

		private void SetDefaultNote(DefaultNote defNote)
		{
			switch(NoteType)
			{
				case "abentry":
					noteAccess.SetDefaultAbEntryNote(defNote, CurrentUser.Key);
					break;
				case "cscase":
					noteAccess.SetDefaultCSCaseNote(defNote, CurrentUser.Key);
					break;
				case "opportunity":
					noteAccess.SetDefaultOpportunityNote(defNote, CurrentUser.Key);
					break;
				case "campaign":
					noteAccess.SetDefaultCampaignNote(defNote, CurrentUser.Key);
					break;
			}
		}

		/// <summary>
		/// The query value is lower-cased, so "CSCase" is accepted. An invalid type throws with the
		/// resource prefix followed by "abentry,cscase,opportunity,campaign".
		/// </summary>
		private void GetNoteType()
		{
			//Let's put the valid types in an array, it is more easily extendable.
			PossibleTypes = new ArrayList();
			PossibleTypes.Add("abentry");
			PossibleTypes.Add("cscase");
			PossibleTypes.Add("opportunity");
			PossibleTypes.Add("campaign");

			if( Request.QueryString["type"] != null )
				NoteType = Request.QueryString["type"].ToLower();

			//Here we're checking to see if we have a valid NoteType (i.e. one shown above)
			//If not, we throw an exception listing the allowed types.
			if( ! PossibleTypes.Contains(NoteType) )
			{
				String ExceptionString = m_StrResMgr.GetString(-1, "GEN_NOTE_ALLOWED_TYPES");
				for ( int i = 0; i < PossibleTypes.Count; i++ )
				{
					ExceptionString += PossibleTypes[i];
					if ( i < (PossibleTypes.Count - 1) )
						ExceptionString += ",";
				}
				throw new Exception(m_StrResMgr.GetString(-1, "MSG_NOTE_INVALID_PARAM") + ExceptionString);
			}
		}
		#endregion

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			// The string resource manager is taken from session here, before Page_Load's login
			// check.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
			interfaceStringNoteNotSaved = m_StrResMgr.GetString(-1, "MSG_NOTE_NOT_SAVED");
			interfaceStringNoteSaveHint = m_StrResMgr.GetString(-1, "MSG_NOTE_SAVE_HINT");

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
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		}
		#endregion

		#region UE Events

		/// <summary>
		/// Each script gets the editor's client ID, and ViewHtml and MarkImportant also get a
		/// hidden field's, so client-side state reaches the server on postback.
		/// </summary>
		protected void UltimateEditor1_ToolbarItemRender(object sender, Karamasoft.WebControls.UltimateEditor.ToolbarItemRenderEventArgs e)
		{
			if ( e.ToolbarItem.ID == "CreateLink" )
			{
				e.ToolbarItem.OnAfterClick = "CreateLinkAfterClick('"+UltimateEditor1.ClientID+"','../Email');";
			}
			if ( e.ToolbarItem.ID == "ViewHtml" )
			{
				e.ToolbarItem.OnAfterClick = "ViewHtmlAfterClick('"+UltimateEditor1.ClientID+"','"+hidHtmlMode.ClientID+"');";
			}

			if ( e.ToolbarItem.ID == "MarkImportant" )
			{
				e.ToolbarItem.OnAfterClick = "MarkImportantAfterClick('"+UltimateEditor1.ClientID+"','"+hidMarkImportant.ClientID+"');";
			}
		}
		#endregion

		#region Button Events

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			jscript.closeDialog(this);
		}

		/// <summary>
		/// With a new session or no login string, it returns silently and the dialog stays open.
		/// The stored default note is re-read and overwritten rather than built from scratch.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			//Make sure we still have our session eh?
			if (Session.IsNewSession || Session["loginString"] == null)
				return;

			try
			{
				DefaultNote defNote = GetDefaultNote();

				// If the plain text is empty after trimming, both rich and plain text are cleared,
				// so a note of only blank lines saves as empty; otherwise only RichText is set
				// here.
				if(0 < UltimateEditor1.GetEditorText().Trim().Length)
					defNote.RichText.Value = UltimateEditor1.EditorHtml;
				else
				{
					defNote.RichText.Value = "";
					defNote.Text.Value = "";
				}
				defNote.Owner.Value = OwnerDropdown.SelectedValue;
				defNote.ReadAccess.Value = ReadAccessDropdown.SelectedValue;
				defNote.Category.Value =  CategoryDropdown.SelectedValue;
				defNote.Important.Value = hidMarkImportant.Value == "ON" ? true : false;
				SetDefaultNote(defNote);
			}
			catch(Exception ex)
			{
				// Any failure shows the localized message followed by the full exception text and
				// leaves the dialog open; only a successful save reaches closeDialog.
				jscript.alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_NOTE_SAVING") + ex.ToString() );
				return;
			}

			jscript.closeDialog(this);
		}
		#endregion
	}
}
