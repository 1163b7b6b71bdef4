/*
 * Serves a mobile form that creates a note under a parent record or edits an existing note. The
 * mode depends on whether a "key" query value can be read (edit) or only "parentkey" (create).
 * Page_Load checks session access and the matching insert or modify right, wraps the panel
 * controls and picks which text box the browser gets. On the first request it loads the entry and
 * fills the controls through DisplayTombstone and DisplayNote. The OK handler reads the controls
 * back, validates them, updates or inserts through the note access object and redirects to the
 * note's details page. CurrentKey, ParentKey, CurrentEntry, pcs and eAccess are set in Page_Load
 * and read by the handlers that run after it.
 */
using System;
using System.Linq;
using System.Text;

using MiveNex;

using System.Web.SessionState;

using System.Web.UI;
using System.Web.UI.MobileControls;

using Valraria;
using Valraria.Data;
using Valraria.Administrator;


namespace Valraria.Wireless.Content.Notes
{
	/// <summary>
	/// Summary description for ModifyDetails.
	/// </summary>
	public class ModifyDetails : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
        public const bool DoNotShowEmptyRows = true;

		#region global declerations

        /// <summary>
        /// Device-specific filter for one class of device; its content comes from the page markup.
        /// </summary>
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;

        /// <summary>
        /// Container whose Content holds the form controls; the code looks up txtText,
        /// textareaText, errorLabel and phCategoryHeader inside it by ID, so those IDs must stay in
        /// the markup.
        /// </summary>
        protected System.Web.UI.MobileControls.Panel modifyDetailsPanel;
        protected System.Web.UI.MobileControls.Command btnOk;
        protected System.Web.UI.MobileControls.Command btnCancel;
        protected System.Web.UI.MobileControls.Form Form1;

        /// <summary>
        /// Exposes the request's profile cast to the default profile type; the cast fails if
        /// another profile type is configured.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// Returns the running application object as the site's global application class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        /// <summary>
        /// Localized string source, taken from session state in SetInterfaceStrings; every message
        /// and label lookup in this page goes through it, so it must be set before anything else
        /// runs.
        /// </summary>
        private StrResourceMgr m_StrMgr;
        /// <summary>
        /// Label texts for the form. They stay empty until SetInterfaceStrings fills them, and
        /// DataBind only shows values that are already assigned.
        /// </summary>
        protected System.String interfaceStringDate = "";
        protected System.String interfaceStringTime = "";
        protected System.String interfaceStringCategory = "";
        protected System.String interfaceStringFullAccess = "";
        protected System.String interfaceStringReadAccess = "";
        protected System.String interfaceStringText = "";
        protected System.String interfaceStringOk = "";
        protected System.String interfaceStringCancel = "";
        protected System.Web.UI.MobileControls.Image backLink;

        /////////////////////////////////////////////////////////
        // GENERAL

        Valraria.Wireless.PanelControls.Notes.PanelControls pcs;

        // Other internal variables.
        private Encodable CurrentKey = null;
        /// <summary>
        /// Key of the record the note belongs to; create mode, DisplayNote and the redirects all
        /// depend on it.
        /// </summary>
        private Encodable ParentKey = null;
        /// <summary>
        /// The note being shown or saved: loaded from storage in edit mode, or a new note tied to
        /// ParentKey in create mode.
        /// </summary>
        private Valraria.Data.Note CurrentEntry;
        protected System.Web.UI.MobileControls.Image mainLink;

		#endregion

		#region set page settings

        /// <summary>
        /// Loads every label text from the session's string manager and then data-binds the page so
        /// the markup picks the values up. Page_Load calls it first because later steps use
        /// m_StrMgr for error messages.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

            interfaceStringDate = m_StrMgr.GetString(-1, "GEN_NOTE_DATE");
            interfaceStringTime = m_StrMgr.GetString(-1, "GEN_NOTE_TIME");
            interfaceStringCategory = m_StrMgr.GetString(-1, "GEN_NOTE_CATEGORY");
            interfaceStringFullAccess = m_StrMgr.GetString(-1, "GEN_NOTE_FULL_ACCESS");
            interfaceStringReadAccess = m_StrMgr.GetString(-1, "GEN_NOTE_READ_ACCESS");
            interfaceStringText = m_StrMgr.GetString(-1, "GEN_NOTE_TEXT");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");

            DataBind();
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Session check comes first, before any session data such as the string manager or
			// current user is read.
			SessionManagement.CheckAccess(this);

			SetInterfaceStrings();

            // Reset before parsing so that a value which fails to parse leaves the key null rather
            // than carrying over a value.
            ParentKey = null;
            CurrentKey = null;

            // Any exception from reading or decoding the query value is swallowed, so a missing or
            // malformed "parentkey" just leaves ParentKey null.
            try
            {
                ParentKey = new Encodable(this, "parentkey");
            }
            catch (System.Exception)
            {
            }

            try
            {
                CurrentKey = new Encodable(this, "key");
            }
            catch (System.Exception)
            {
            }

            // Edit mode needs the NoteModify right and create mode needs NoteInsert; the exception
            // aborts the page before any data is loaded.
            if (CurrentKey != null)
            {
                if (!SessionManagement.CurrentUser(this).Rights.NoteModify.Value)
                    throw new NoRightsException(m_StrMgr.GetString(-1, "GEN_NOTE_MODIFY"));
            }
            else
            {
                if (!SessionManagement.CurrentUser(this).Rights.NoteInsert.Value)
                    throw new NoRightsException(m_StrMgr.GetString(-1, "GEN_NOTE_CREATE"));
            }

            pcs = new Valraria.Wireless.PanelControls.Notes.PanelControls(modifyDetailsPanel);

            // Session flags for Safari or Opera narrow the multi-line input to 20 columns.
            if (Convert.ToBoolean(Session["__IsSafari__"]) || Convert.ToBoolean(Session["__IsOpera__"]))
            {
                MultiLineInput txt = (MultiLineInput)modifyDetailsPanel.Content.FindControl("txtText");
                txt.Cols = 20;

            }

            System.Web.Mobile.MobileCapabilities mb = (System.Web.Mobile.MobileCapabilities)Request.Browser;

            // A browser name containing "UNKNOWN" or "BLACKBERRY" (any case) gets the HTML
            // textarea and the mobile text input is hidden; every other browser gets the reverse.
            // btnOk_OnClick and DisplayNote repeat the same test, so the three places must agree.
            bool isBlackBerry = mb.Browser.ToUpper().Contains("UNKNOWN") || mb.Browser.ToUpper().Contains("BLACKBERRY");

            if (isBlackBerry)
            {
                pcs.Text.Visible = false;
            }
            else
            {
                System.Web.UI.HtmlControls.HtmlTextArea txtTextar = (System.Web.UI.HtmlControls.HtmlTextArea)modifyDetailsPanel.Content.FindControl("textareaText");
                txtTextar.Visible = false;
            }

			// In edit mode the note is loaded here already, because the editability check below
			// reads its owner; this also sets eAccess for later steps.
			if (CurrentKey != null)
			{
				AddressBookMaster abMaster = SessionManagement.ABMaster(this);
				string loginString = SessionManagement.LoginString(this);
				eAccess= abMaster.CreateNoteAccess(loginString);
				
				CurrentEntry = MaxData.getNoteByKey(eAccess, CurrentKey.Value);
            }
            else
            {
                CurrentEntry = new Valraria.Data.Note(ParentKey.Value);
            }


            // Date and time pickers are editable only with ModifyNoteProperties and one of: either
            // broad right over other users' entries, the note owned by the current user, or no
            // owner.
            bool restrictPrivs = SessionManagement.CurrentUser(this).Rights.ModifyNoteProperties.Value;

            bool editable = restrictPrivs && (SessionManagement.CurrentUser(this).Rights.AllowModifyOtherUsersPrivateEntries.Value ||
                SessionManagement.CurrentUser(this).Rights.AllowModifyDeleteOtherUsersNotes.Value ||
                CurrentEntry.Owner.Value.Equals(SessionManagement.CurrentUser(this).Key) || CurrentEntry.Owner.Value.Equals(""));

            pcs.DateYear.Visible = editable;
            pcs.DateMonth.Visible = editable;
            pcs.DateDay.Visible = editable;

            pcs.TimeHour.Visible = editable;
            pcs.TimeMinute.Visible = editable;
            pcs.TimeAmPm.Visible = editable;

            // When the pickers are hidden, their label texts are blanked and the page is bound
            // again so the headings disappear too.
            if (!editable)
            {
                interfaceStringDate = "";
                interfaceStringTime = "";
                DataBind();
            }


            // Controls are filled only on the first request; on postbacks the submitted values in
            // the controls are kept and read by btnOk_OnClick.
            if (!IsPostBack)
            {
                BackLinkManagement.SetSubst(this);

                if (Request.QueryString["key"] != null || Request.QueryString["parentkey"] != null)
                {
                    try
                    {
                        // A rights failure from the group-owner check is swallowed here, so the
                        // form is still shown but its lists and values are not filled.
                        DisplayTombstone();
                    }
                    catch (NoRightsException)
                    {
                    }
                }
            }
		}

        /// <summary>
        /// Saves the form. Text and length errors surface as InputDataException, whose message goes
        /// straight into errorLabel. Any other exception, including a group rights failure, shows
        /// the localized saving error followed by the exception message. The redirect runs only
        /// when every step succeeds.
        /// </summary>
        protected void btnOk_OnClick(System.Object sender, System.EventArgs e)
        {
            string loginString = SessionManagement.LoginString(this);

            // The note access object is rebuilt here because it is set in Page_Load only in edit
            // mode.
            eAccess = SessionManagement.ABMaster(this).CreateNoteAccess(loginString);
            Label empty = (Label)modifyDetailsPanel.Content.FindControl("errorLabel");

            try
            {
                string noteText = "";

                System.Web.Mobile.MobileCapabilities mb = (System.Web.Mobile.MobileCapabilities)Request.Browser;

                bool isBlackBerry = mb.Browser.ToUpper().Contains("UNKNOWN") || mb.Browser.ToUpper().Contains("BLACKBERRY");

                // Reads the text from whichever control Page_Load left visible for this browser.
                if (isBlackBerry)
                {
                    System.Web.UI.HtmlControls.HtmlTextArea txtTextar = (System.Web.UI.HtmlControls.HtmlTextArea)modifyDetailsPanel.Content.FindControl("textareaText");
                    noteText = txtTextar.Value;
                }
                else
                {
                    noteText = pcs.Text.TextValue;
                }

                if (string.IsNullOrEmpty(noteText))
                    throw new InputDataException(m_StrMgr.GetString(-1, "MSG_NOTE_EMPTY"));

                // A blank note is created only to read the maximum text length, e.g. 5000 typed
                // characters against a limit of 4000 fails with both numbers in the message.
                Valraria.Data.Note notes = new Valraria.Data.Note();
                if (noteText.Length > notes.Text.MaximumCharacters)
                    throw new InputDataException(String.Format(m_StrMgr.GetString(-1, "MSG_NOTE_LENGTH"), notes.Text.MaximumCharacters, noteText.Length));

                // Default stamp is the current server time in the storage format; it is used when
                // the user may not set the date or parsing fails.
                String dateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.000");

                if (SessionManagement.CurrentUser(this).Rights.ModifyNoteProperties.Value)
                {
                    // List positions map to values: month index 0 is January. The year list holds
                    // two-digit values that are prefixed with "20", so a selection of "07" becomes
                    // 2007.
                    int month = pcs.DateMonth.SelectedIndex + 1;

                    // The AM/PM word comes from the string manager, so the string built below is
                    // in the user's language and is parsed by MaxData.ParseStringToMxDateTime.
                    string meridian = pcs.TimeAmPm.SelectedIndex == 0 ? m_StrMgr.GetString(-1, "GEN_TXT_AM") : m_StrMgr.GetString(-1, "GEN_TXT_PM");

                    // An impossible day such as 30 February throws from the DateTime constructor
                    // outside the inner try, so the outer handler shows the saving error instead
                    // of falling back.
                    String date = new DateTime(Int32.Parse("20" + pcs.DateYear.Selection.Value), month, Int32.Parse(pcs.DateDay.Selection.Value)).ToShortDateString();

                    try
                    {
                        dateTime = MaxData.ParseStringToMxDateTime(date + " " + pcs.TimeHour.Selection.Value + ":" + pcs.TimeMinute.Selection.Value + " " + meridian);
                    }
                    catch
                    {
                        dateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.000");
                    }
                }

                Valraria.Data.User user = SessionManagement.CurrentUser(this);

                if (CurrentKey != null)
                {
                    //
                    // Update current entry
                    //

                    CurrentEntry = MaxData.getNoteByKey(eAccess, CurrentKey.Value);

                    // Must run after the reload because it checks the stored owner.
                    CheckGroupOwnerAccess(user, loginString);

                    // Category is written only for notes of type 0, matching DisplayNote, which
                    // shows the category list only for that type.
                    if (CurrentEntry.Type.Value == 0)
                    {
                        CurrentEntry.Category.Value = "";
                        foreach (MobileListItem item in pcs.Category.Items)
                        {
                            if (item.Selected == true)
                            {
                                CurrentEntry.Category.Value = item.Text;
                                break;
                            }
                        }
                    }

                    // Owner and read access take the value of the first selected list item, or
                    // stay empty when nothing is selected.
                    CurrentEntry.Owner.Value = "";
                    foreach (MobileListItem item in pcs.Owner.Items)
                    {
                        if (item.Selected == true)
                        {
                            CurrentEntry.Owner.Value = item.Value;
                            break;
                        }
                    }

                    CurrentEntry.ReadAccess.Value = "";
                    foreach (MobileListItem item in pcs.ReadAccess.Items)
                    {
                        if (item.Selected == true)
                        {
                            CurrentEntry.ReadAccess.Value = item.Value;
                            break;
                        }
                    }

                    // A user without the private-entries right may not make themselves the owner.
                    if (!user.Rights.AllowPrivateEntries.Value &&
                        CurrentEntry.Owner.Value == user.Key)
                        throw new InputDataException(m_StrMgr.GetString(-1, "MSG_NOTE_NOT_ALLOW_CREATE_PRIV"));

                    if (SessionManagement.CurrentUser(this).Rights.ModifyNoteProperties.Value)
                    {
                        CurrentEntry.DateTime.Value = dateTime;
                    }

                    CurrentEntry.Text.Value = noteText;
                    // Rich text is cleared on every mobile update, so only the plain text remains
                    // stored.
                    CurrentEntry.RichText.Value = "";

                    eAccess.Update(CurrentEntry);


                    // Clear substituent for backlink
                    BackLinkManagement.ClearSubst(this);
                }
                else
                {
                    //
                    // Add new entry
                    //

                    CurrentEntry = new Valraria.Data.Note(ParentKey.Value);

                    // Create mode always writes the category, with no type check, since a new note
                    // is built from ParentKey alone.
                    CurrentEntry.Category.Value = "";
                    foreach (MobileListItem item in pcs.Category.Items)
                    {
                        if (item.Selected == true)
                        {
                            CurrentEntry.Category.Value = item.Text;
                            break;
                        }
                    }

                    CurrentEntry.Owner.Value = "";
                    foreach (MobileListItem item in pcs.Owner.Items)
                    {
                        if (item.Selected == true)
                        {
                            CurrentEntry.Owner.Value = item.Value;
                            break;
                        }
                    }

                    CurrentEntry.ReadAccess.Value = "";
                    foreach (MobileListItem item in pcs.ReadAccess.Items)
                    {
                        if (item.Selected == true)
                        {
                            CurrentEntry.ReadAccess.Value = item.Value;
                            break;
                        }
                    }

                    if (!user.Rights.AllowPrivateEntries.Value &&
                        CurrentEntry.Owner.Value == user.Key)
                        throw new InputDataException(m_StrMgr.GetString(-1, "MSG_NOTE_NOT_ALLOW_CREATE_PRIV_REASON"));

                    // Without ModifyNoteProperties the picker values are ignored and the note is
                    // stamped with the current time.
                    if (SessionManagement.CurrentUser(this).Rights.ModifyNoteProperties.Value)
                    {
                        CurrentEntry.DateTime.Value = dateTime;
                    }
                    else
                    {
                        CurrentEntry.DateTime.Value = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.000");
                    }

                    CurrentEntry.Text.Value = noteText;

                    eAccess.Insert(CurrentEntry);

                }

                // The saved note's key is encoded as the "key" parameter for the details page,
                // together with the parent key.
                Encodable return_key = new Encodable(this, "key", true, CurrentEntry.Key);
                RedirectToMobilePage(UrlManagement.NoteDetailsUrl(return_key, ParentKey));
            }
            catch (InputDataException ex)
            {
                empty.Text = ex.Message;
            }
            catch (System.Exception ex)
            {
                empty.Text = m_StrMgr.GetString(-1, "MSG_NOTE_EXP_SAVING_NOTES") + ex.Message;
            }
        }

        /// <summary>
        /// Clears the back-link substitute and returns to the parent page for a new note or to the
        /// note's details for an existing one, without saving.
        /// </summary>
        protected void btnCancel_OnClick(System.Object sender, System.EventArgs e)
        {
            // Clear substituent for backlink
            BackLinkManagement.ClearSubst(this);
            if (CurrentKey == null)
                RedirectToMobilePage(UrlManagement.NoteParentUrl(ParentKey));
            else
                RedirectToMobilePage(UrlManagement.NoteDetailsUrl(CurrentKey, ParentKey));
        }


        // Business Classes
        NoteAccess eAccess;


        /// <summary>
        /// Loads the entry for display: it reads the stored note or creates one under ParentKey,
        /// checks group ownership and fills the lists on the first request. DisplayNote then copies
        /// the values into the controls, so the order matters.
        /// </summary>
        private void DisplayTombstone()
        {
            AddressBookMaster abMaster = SessionManagement.ABMaster(this);
            string loginString = SessionManagement.LoginString(this);

            // Sets the shared eAccess that DisplayNote uses for default texts.
            eAccess = abMaster.CreateNoteAccess(loginString);
            OptionAccess OptAccess = abMaster.CreateOptionAccess(loginString);

            Valraria.Data.User user = SessionManagement.CurrentUser(this);

            if (CurrentKey != null)
            {
                // Update current entry
                CurrentEntry = MaxData.getNoteByKey(eAccess, CurrentKey.Value);

            }
            else
            {
                CurrentEntry = new Valraria.Data.Note(ParentKey.Value);
            }

            CheckGroupOwnerAccess(user, loginString);


            if (!IsPostBack)
            {
                // The create-mode flag tells PrefillLists whether a new note is being set up.
                pcs.PrefillLists(eAccess, OptAccess, CurrentEntry, user, (CurrentKey == null), m_StrMgr);
            }

            DisplayNote();
        }

        /// <summary>
        /// Allows editing a note owned by a group only if the user belongs to that group. The check
        /// is skipped in create mode, with the right to modify other users' notes, and for owners
        /// that are "Public", empty, the user or of an object type other than 6. Otherwise it reads
        /// the user's group list and throws NoRightsException when no group key matches the owner.
        /// </summary>
        private void CheckGroupOwnerAccess(Valraria.Data.User user, string loginString)
        {
            if (CurrentKey != null && !user.Rights.AllowModifyDeleteOtherUsersNotes.Value &&
                CurrentEntry.Owner.Value != "Public" &&
                CurrentEntry.Owner.Value != "" &&
                CurrentEntry.Owner.Value != user.Key &&
                ObjectType.GetObjectType(CurrentEntry.Owner.Value) == 6)
            {
                // Find out if the user belongs to the group
                UserAccess ua = SessionManagement.ABMaster(this).CreateUserAccess(loginString);
                GroupList userGroupList = ua.ReadGroupList(user);

                bool belong = false;
                foreach (Group group in userGroupList)
                {
                    if (group.Key == CurrentEntry.Owner.Value)
                    {
                        belong = true;
                        break;
                    }
                }

                if (!belong)
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_NOTE_MODIFY_DENIED"));
            }
        }

        private void DisplayViewActionsCombos()
        {
        }

        /// <summary>
        /// Copies the note into the controls. In edit mode that is CurrentEntry. In create mode it
        /// is a fresh note filled from the user's default note for the parent's kind, with owner
        /// and read access selected by matching list values.
        /// </summary>
        private void DisplayNote()
        {
            MxKey parTest = new MxKey(ParentKey.Value);

            Valraria.Data.Note notes = new Valraria.Data.Note();

            if (CurrentKey != null)
            {
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_NOTE_MOD") + SessionManagement.GetSessionString(this, "__note_parentname");
                notes = CurrentEntry;
            }
            else
            {
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_NOTE_ADD") + SessionManagement.GetSessionString(this, "__note_parentname");

                DefaultNote defaultNote = new DefaultNote();

                // Default texts are read per parent kind (opportunity, CS case, otherwise
                // address-book entry); any failure keeps the empty DefaultNote.
                try
                {
                    if (parTest.IsForObject("Opportunity"))
                    {
                        defaultNote = eAccess.ReadDefaultOpportunityNoteText(SessionManagement.CurrentUser(this).Key);
                    }
                    else if (parTest.IsForObject("CSCase"))
                    {
                        defaultNote = eAccess.ReadDefaultCSCaseNoteText(SessionManagement.CurrentUser(this).Key);
                    }
                    else
                    {
                        defaultNote = eAccess.ReadDefaultAbEntryNoteText(SessionManagement.CurrentUser(this).Key);
                    }
                }
                catch (System.Exception)
                { //Trap Exception here --no invalid key here
                }

                notes.DateTime.Value = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.000");
                notes.Category.Value = defaultNote.Category.Value;
                notes.Owner.Value = defaultNote.Owner.Value;
                notes.ReadAccess.Value = defaultNote.ReadAccess.Value;
                notes.Text.Value = defaultNote.Text.Value;

                foreach (MobileListItem item in pcs.Owner.Items)
                {
                    if (item.Value == notes.Owner.Value)
                    {
                        pcs.Owner.SelectedIndex = item.Index;
                        break;
                    }
                }
                foreach (MobileListItem item in pcs.ReadAccess.Items)
                {
                    if (item.Value == notes.ReadAccess.Value)
                    {
                        pcs.ReadAccess.SelectedIndex = item.Index;
                        break;
                    }
                }
            }

            // Category list and its heading are shown only for notes of type 0.
            pcs.Category.Visible = (0 == notes.Type.Value);

            ((System.Web.UI.WebControls.PlaceHolder)modifyDetailsPanel.Content.FindControl("phCategoryHeader")).Visible = (0 == notes.Type.Value);

            DateTime parsedateTime = System.DateTime.Parse(notes.DateTime.DateValue);
            DateTime parsedateTimeTime = System.DateTime.Parse(notes.DateTime.TimeValue);

            int displayHour = parsedateTimeTime.Hour;
            // Converts the 24-hour value to the picker's form: 13:05 gives meridian 1 and
            // displayHour 1, which selects hour index 0. Both 00:30 and 12:00 give displayHour 0,
            // which selects index 11, the twelfth entry.
            int meridian = (displayHour > 11 ? 1 : 0);

            displayHour = (meridian == 1 ? displayHour - 12 : displayHour);

            // Year index is the year minus 2000, e.g. 2007 selects index 7. A year before 2000, or
            // one beyond the list, is appended as two digits and selected, e.g. 1999 adds "99".
            if ((parsedateTime.Year < 2000) || (parsedateTime.Year - 2000 >= pcs.DateYear.Items.Count))
            {
                pcs.DateYear.Items.Add(parsedateTime.ToString("yy"));
                pcs.DateYear.SelectedIndex = pcs.DateYear.Items.Count - 1;
            }
            else
            {
                pcs.DateYear.SelectedIndex = parsedateTime.Year - 2000;
            }

            pcs.DateMonth.SelectedIndex = parsedateTime.Month - 1;
            pcs.DateDay.SelectedIndex = parsedateTime.Day - 1;

            pcs.TimeHour.SelectedIndex = (displayHour == 0 ? 11 : (displayHour - 1));
            // Minute index equals the minute, so the list is expected to run from 0 to 59.
            pcs.TimeMinute.SelectedIndex = parsedateTimeTime.Minute;
            pcs.TimeAmPm.SelectedIndex = meridian;

            System.Web.Mobile.MobileCapabilities mb = (System.Web.Mobile.MobileCapabilities)Request.Browser;
            bool isBlackBerry = mb.Browser.ToUpper().Contains("UNKNOWN") || mb.Browser.ToUpper().Contains("BLACKBERRY");

            // Fills whichever text control Page_Load left visible, using the same browser test.
            if (isBlackBerry)
            {
                System.Web.UI.HtmlControls.HtmlTextArea txtTextar = (System.Web.UI.HtmlControls.HtmlTextArea)modifyDetailsPanel.Content.FindControl("textareaText");
                txtTextar.Value = notes.Text.Value;
            }
            else
            {
                pcs.Text.TextValue = notes.Text.Value;
            }

            if (pcs.Category.Visible)
            {
                bool categoryFound = false;

                // Every item is deselected and the ones whose text matches the note's category,
                // using a culture-sensitive comparison, are selected.
                foreach (MobileListItem item in pcs.Category.Items)
                {
                    item.Selected = false;
                    if (notes.Category.Value.CompareTo(item.Text) == 0)
                    {
                        categoryFound = true;
                        item.Selected = true;
                    }
                }
                // A stored category missing from the list is appended and selected, so saving does
                // not silently drop it.
                if (!categoryFound)
                {

                    MobileListItem item = new MobileListItem(notes.Category.Value, notes.Category.Value);
                    item.Selected = true;
                    pcs.Category.Items.Add(item);
                }

            }
        }

        /// <summary>
        /// Runs InitializeComponent before the base initialization.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
