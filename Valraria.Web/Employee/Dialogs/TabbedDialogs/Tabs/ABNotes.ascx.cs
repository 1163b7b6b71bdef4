/*
 * Shows the notes attached to the dialog's current entry in a sortable, filterable grid, and lets
 * the user add, edit, step through and save one note at a time in a rich-text editor form. OnInit
 * loads the localized strings and wires the Previous/Next arrows. Page_Load registers client
 * scripts, builds the type filter and the data-access objects, and renders content itself only on
 * the first request; after that, the hosting dialog calls RefreshContent and DoAction. Both lead
 * into DisplayInViewMode (the grid panel) or DisplayInEditMode (the edit panel), which loads
 * CurrentNote through GetCurrentNote and sets each control from the user's rights, while SaveNote
 * writes the form back and inserts or updates the note. State that must survive postbacks is kept
 * in ViewState (last mode, seconds, undeleted count), in Session (show-all flag, selected type,
 * user-list cache, last selected key) and in hidden fields written by client script.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Valraria.Web.UI.MaxGrid;
using Valraria.Employee;
using System.Web.UI.WebControls;
using Valraria.Web.UI;
using System.Globalization;
using System.Web;
using Valraria.Portal.Shared;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>
    /// Tab content hosted by a tabbed dialog: TabDialog supplies the current entry key, the login
    /// string, the mode and the footer buttons, and this control reacts through the RefreshContent
    /// and DoAction overrides.
    /// </summary>
    public class ABNotes : Valraria.Web.UI.MaxContentControl
    {
        // Name of filter
        protected const string TypeFilterID = "TypeFilter";

        // ID of hidden field (used for sorting the grid)
        protected const string HiddenFieldForSorting = "noteSortExpr";

        // These are the constants for the css style.
        protected const string DisabledEntry_CssClassName = "toolbar_entry_white_disabled";
        /// <summary>
        /// DisabledEntry_CssClassName and EnabledEntry_CssClassName are swapped onto the date,
        /// time, category, owner and read-access controls in DisplayInEditMode, in step with
        /// whether each control is enabled.
        /// </summary>
        protected const string EnabledEntry_CssClassName = "toolbar_entry";

        // Error mode used when saving the note failed.
        private const int ERROR_MODE_SPECIAL_NOTE_SAVE = 1;

        // Read mode used when reading a single note for access checks.
        private const int GridReadList = 1;

        // Object types returned by ObjectType.GetObjectType.
        private const int ObjectTypeAddressBook = 1;
        /// <summary>
        /// These values are compared against ObjectType.GetObjectType of the current entry key or
        /// an owner key. In PrepareCombos the address book, AB entry, UserDefined3 and project
        /// types all map to ObjectTypeAddressBook when the category list is read.
        /// </summary>
        private const int ObjectTypeCSCase = 2;
        private const int ObjectTypeOpportunity = 3;
        private const int ObjectTypeCampaign = 4;
        private const int ObjectTypeUser = 5;
        private const int ObjectTypeGroup = 6;
        private const int ObjectTypeABEntry = 10;
        private const int ObjectTypeProject = 11;
        private const int ObjectTypeUserDefined3 = 12;

        /// <summary>
        /// Set to "OFF" whenever the edit form opens; its client ID is handed to the client-side
        /// HTML-mode functions through the startup script and the ViewHtml toolbar handler.
        /// </summary>
        protected HtmlInputHidden hidHtmlMode;
        /// <summary>
        /// Round-trips the Important flag as "ON" or "OFF": DisplayInEditMode writes it from the
        /// note, the MarkImportant toolbar script toggles it, and SaveNote reads it back.
        /// </summary>
        protected HtmlInputHidden hidMarkImportant;
        /// <summary>
        /// The Previous/Next client confirmation writes to this field; SaveCurrentNote saves only
        /// when it holds "yes" and clears it afterwards.
        /// </summary>
        protected HtmlInputHidden hidSaveNote;
        /// <summary>
        /// Mirrors UltimateEditor1.ReadOnly as the text of a bool, so the client keyup and
        /// mark-important handlers can tell whether the editor is writable.
        /// </summary>
        protected HtmlInputHidden hidEditorReadOnly;
        /// <summary>
        /// Set to "1" by SaveNote when the date or time fails to parse; DisplayInEditMode clears it
        /// when IsEntryLockedOut is true.
        /// </summary>
        protected HtmlInputHidden hidInvalidDateTime;
        protected MaxGrid2 notesGrid;
        protected Panel panelView;
        protected ImageButton PreviousNoteButton;
        protected ImageButton NextNoteButton;
        protected Label noteLabel;
        protected TableRow tableRowEditUltimate;
        protected Karamasoft.WebControls.UltimateEditor.UltimateEditor UltimateEditor1;
        protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
        protected TableCell tcProp;
        protected TableCell tcDate;
        protected MaxDatePicker noteDate;
        protected TableCell tcTime;
        protected TextBox noteTime;
        protected TableCell tcCreator;
        protected TextBox noteCreator;
        protected DropDownList ddlCreator;
        protected TableCell tcDetails;
        protected TableCell tcFullAccess;
        protected DropDownList noteOwner;
        protected TableCell tcReadAccess;
        protected DropDownList noteReadAccess;
        protected TableCell noteCategoryCell;
        protected DropDownList noteCategory;
        protected TableCell noteTypeCell;
        protected DropDownList noteType;
        protected Table bottomRightSection;
        protected Table Table1;
        protected Button btnSave;
        protected Button btnCancel;
        protected Table TableBottomOfTab;
        protected Panel panelEdit;
        protected HtmlGenericControl winTabContent;

        /// <summary>
        /// Loaded from Session in SetInterfaceStrings during OnInit, and used for every localized
        /// string afterwards, so OnInit has to run before any other member that calls GetString.
        /// </summary>
        private StrResourceMgr m_StrResMgr = null;

        // We need to duplicate the filter to use it in Grid_ChangePage & Grid_ChangeSort
        protected MaxGridFilter TypeFilter = null;
        /// <summary>
        /// Set from TabDialog.CurrentUser in Page_Load and GlobalSetup. The rights checks read this
        /// object, while IsNotFullAccess and IsNotAllowedToModifyOwnership also read the session
        /// "loggedInUser" object.
        /// </summary>
        protected Data.User CurrentUser = null;
        /// <summary>
        /// Taken from the session show-all flag in SetFilter; it is forced to false for
        /// opportunities, cases and campaigns.
        /// </summary>
        protected bool ShowAll = false;
        protected MaxGridToolbarCheckbox ShowAllCheckbox = null;
        /// <summary>
        /// Filled from the posted sort hidden field in Page_Load, replaced by
        /// notesGrid_SortCommand, and re-registered as a hidden field in DisplayInEditMode so the
        /// grid sort outlasts a visit to the edit form.
        /// </summary>
        protected string SortExpression;

        protected enum SpecialNoteEditMode
        {
            SpecialNoteEditModeView = 0,

            SpecialNoteEditModeEditWysiwyg = 1
        }

        /// <summary>
        /// Session key that holds the key of the note last opened (GetCurrentNote) or last inserted
        /// (SaveNote).
        /// </summary>
        const string NOTES_LAST_SELECTED_KEY = "notes_LAST_SELECTED_KEY";

        /// <summary>
        /// The four access objects are created from TabDialog.Master with the login string on every
        /// Page_Load, because control fields do not persist across requests.
        /// </summary>
        protected Valraria.Data.GroupAccess groupAccess;

        protected Valraria.Data.UserAccess userAccess;

        protected Valraria.Data.NoteAccess noteAccess;

        protected Valraria.Data.OptionAccess optionAccess;

        /// <summary>
        /// Set in GlobalSetup by casting TabDialog to the dialog type that matches the entry's
        /// object type. Its Key becomes the parent of new notes and selects the category list.
        /// </summary>
        protected Data.MxObject CurrentEntry = null;
        /// <summary>
        /// Filled by GetCurrentNote, either with a default note for a new entry or with the stored
        /// note for SelectedKey. It is null when the selected note no longer exists, and
        /// DisplayInEditMode and SaveNote handle that case.
        /// </summary>
        protected Data.Note CurrentNote = null;

        /// <summary>
        /// Rebuilt by InitButtonManager. The grid's InitData event feeds it the note keys, and edit
        /// mode uses it to enable the Previous/Next arrows and find neighbouring keys.
        /// </summary>
        protected ArrowButtonManager ButtonManager = null;
        /// <summary>
        /// Reset to 0 at the start of DoAction. It is set to ERROR_MODE_SPECIAL_NOTE_SAVE when a
        /// save fails; in that mode DisplayInEditMode does not reload the editor from the stored
        /// note, so the user's unsaved input stays, and the arrow handlers keep the current note.
        /// </summary>
        private int ErrorMode = 0;

        /// <summary>
        /// Makes GlobalSetup run once per request. DoAction clears it after a save so that a later
        /// GlobalSetup call in the same request runs again.
        /// </summary>
        private bool GlobalSetupIsDone = false;

        // Typed access to the profile of the current context.
        protected System.Web.Profile.DefaultProfile Profile
        {
            // Casts the context profile to the generated default profile type; the cast throws if
            // the profile is of another type.
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        // Typed access to the web application instance.
        protected global::ASP.global_asax ApplicationInstance
        {
            // Casts the running application instance to the site's global application class.
            get
            {
                return (global::ASP.global_asax)this.Context.ApplicationInstance;
            }
        }


        /// <summary>
        /// Called first in OnInit. Session must already hold the "StringResourceManager" object,
        /// and each label cell gets its caption from GetString with -1 as the first argument, as
        /// every lookup in this control does.
        /// </summary>
        private void SetInterfaceStrings()
        {
            this.m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];

            this.tcProp.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_PROP_TOOLTIP");
            this.tcTime.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_TIME");
            this.tcDate.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_DATE");
            this.tcCreator.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_CREATOR");
            this.tcDetails.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_DETAILS");
            this.tcFullAccess.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_FULL_ACCESS");
            this.tcReadAccess.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_READ_ACCESS");
            this.noteCategoryCell.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_CATEGORY");
        }

        /// <summary> We use the viewstate to hold the seconds of the date, since the time picker
        /// cannot picker second. Anything but 0 means that the date has valid seconds. 
        /// </summary>
        private int hidSeconds
        {
            // The value is stored as a boxed int. DisplayInEditMode sets it to the current
            // user-time seconds, and SaveNote adds it to the parsed time; for example, a time of
            // 10:15 with hidSeconds 42 is stored as 10:15:42.
            get 
            {
                // Before the first assignment there is no ViewState entry, so 0 seconds are added.
                if (ViewState["hidSecond"] == null)
                {
                    return 0;
                }

                return (int)ViewState["hidSecond"];
            }
            set { ViewState["hidSecond"] = value; }
        }

        /// <summary>
        /// Hides the editor's preview tab, shows the editor row, and points the dialog's spell
        /// checker at the editor's text box. RefreshContent and DoAction call it whenever the view
        /// panel is hidden.
        /// </summary>
        void ShowEditControls()
        {
            this.UltimateEditor1.PreviewTabVisible = false;
            this.tableRowEditUltimate.Visible = true;

            TabDialog.spell.ControlIdsToCheck = this.UltimateEditor1.TextBoxID;  // Tell spellchecker which controls to spellcheck.
        }

        /// <summary>
        /// Stored in ViewState with View as the default. When the Edit action runs, a previous mode
        /// other than View shows the "edit note" caption, and a previous View leaves the caption
        /// empty.
        /// </summary>
        private MaxTabbedDialogMode LastMode
        {
            get
            {
                if (ViewState["__lastMode"] == null)
                {
                    return MaxTabbedDialogMode.View;
                }

                return (MaxTabbedDialogMode)ViewState["__lastMode"];
            }
            set
            {
                ViewState["__lastMode"] = value;
            }
        }

        /// <summary>
        /// Counts notes that DeleteNote skipped for lack of rights. It is read back through
        /// Convert.ToInt32 and starts at 0 when ViewState has no entry.
        /// </summary>
        private int UndeletedNoteCount
        {
            get
            {
                if (ViewState["__undeletedNoteCount"] == null)
                {
                    return 0;
                }

                return Convert.ToInt32(ViewState["__undeletedNoteCount"]);
            }
            set
            {
                ViewState["__undeletedNoteCount"] = value;
            }
        }

        /// <summary>
        /// The show-all flag is saved to Session only for entries that are not opportunities, cases
        /// or campaigns, only when the sort hidden field was posted, and only when the edit form's
        /// date field was not posted. The flag is true exactly when a "ShowAll" field arrives,
        /// since a browser posts a checkbox only when it is checked.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // register javascript for OnLoad events on ultimate editor
            string OnLoadScript =
                "var NoteDate=\"" + noteDate.ClientID + "\";" +
                 "var controlFullAccess=\"" + noteOwner.ClientID + "\";" +
                 "var controlReadAccess=\"" + noteReadAccess.ClientID + "\";" +
                 "var controlUltimateEditor=\"" + UltimateEditor1.ClientID + "\";" +
                 "var controlHidHtmlMode=\"" + hidHtmlMode.ClientID + "\";";

            // Declares client variables that hold the client IDs of the date picker, owner and
            // read-access lists, editor and HTML-mode field. The onload function registered next
            // refers to controlUltimateEditor and controlHidHtmlMode from this block.
            TabDialog.Page.ClientScript.RegisterStartupScript(TabDialog.Page.GetType(), "startupScript", OnLoadScript, true);

            // Generates a per-editor onload function that attaches the keyup handler and restores
            // the important-marker and HTML-mode state on the client.
            AddUltimateEditorDynamicClientSideOnLoad();

            // A posted sort value is used as the current sort expression; a value posted empty
            // resets the sort to the empty string.
            if (Page.Request[HiddenFieldForSorting] != "")
            {
                SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            }
            else
            {
                SortExpression = "";
            }

            // Save show all value to session if AT is contact
            if (Valraria.Employee.ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != ObjectTypeOpportunity
                && Valraria.Employee.ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != ObjectTypeCSCase
                && Valraria.Employee.ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != ObjectTypeCampaign
                && Page.Request[HiddenFieldForSorting] != null
                && Page.Request[this.noteDate.ClientID.Replace("_noteDate", ":noteDate")] == null)
            {
                // Added key existence verification for changes that were stored previously, now only using "ShowAll" key
                this.Session["showAllNoteFilterValue"] = (Page.Request["ShowAll"] != null);
            }

            //Initialize navigation buttons hints
            PreviousNoteButton.ToolTip = m_StrResMgr.GetString(-1, "GEN_ABOOK_PREV_NOTE");
            // The date picker's posted name in the show-all test above is its client ID with
            // "_noteDate" turned into ":noteDate", which is the form field name ASP.NET posts for
            // it.
            NextNoteButton.ToolTip = m_StrResMgr.GetString(-1, "GEN_ABOOK_NEXT_NOTE");

            // SetFilter runs on every request, because the type filter and show-all checkbox held
            // in fields are lost between postbacks.
            SetFilter();

            // Each pair maps a JavaScript variable name to a resource key, and the generated
            // script defines the localized delete-confirmation texts for the client.
            JSStringBuilder sb = new JSStringBuilder(
               new string[,] {
						{"JSS_MsgConfirmDelNote","MSG_CONFIRM_DELETE_NOTE"},
						{"JSS_MsgConfirmDelNotes","MSG_CONFIRM_DELETE_NOTES"},						
						{"JSS_MsgDelEntrySelNone","MSG_ABOOK_DEL_NOTE"}
					});
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", sb.GetGeneratedString(m_StrResMgr, true));

            // All data access is scoped by TabDialog.LoginString.
            this.noteAccess = TabDialog.Master.CreateNoteAccess(TabDialog.LoginString);
            this.userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
            this.groupAccess = TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);
            this.optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
            this.CurrentUser = TabDialog.CurrentUser;
            // On the first request this control renders itself; on postbacks the dialog calls
            // RefreshContent or DoAction, and the grid and arrow event handlers rebuild the
            // content.
            if (!IsPostBack)
            {
                RefreshContent();
            }

            btnSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // This tab supplies its own Save and Cancel buttons, so the dialog's shared footer is
            // hidden.
            TabDialog.HideActionsFooter();

            // allow/disallow the newly created note as public entry
            // using the client side function to hide the combo box
            string allowPublicNote = string.Format("var rightsData = {{ noteInsert:{0}, noteDelete: {1} }};",
                TabDialog.CurrentUser.Rights.NoteInsert.Value.ToString().ToLower(), TabDialog.CurrentUser.Rights.NoteDelete.Value.ToString().ToLower());
            // Lower-casing turns .NET "True"/"False" into JavaScript literals, and the doubled
            // braces are string.Format escapes; with insert allowed and delete denied the script
            // reads "var rightsData = { noteInsert:true, noteDelete: false };".
            Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "rightsData", allowPublicNote, true);
        }

        void AddUltimateEditorDynamicClientSideOnLoad()
        {
            // In this template, <<XXX00>> becomes the editor client ID (which also names the
            // generated function), <<XXX01>> the read-only hidden field and <<XXX02>> the
            // mark-important hidden field.
            string script = @"function <<XXX00>>_OnLoad(){UltimateEditors['<<XXX00>>'].AddEventHandler('keyup', function(event) {HandleUltimateEditorKeyUp(event, '<<XXX00>>', '<<XXX01>>');}); SetMarkImportantBtnAsSetInHid('<<XXX00>>', '<<XXX02>>', '<<XXX01>>'); SetupHtmlEditModes(controlUltimateEditor, controlHidHtmlMode, '<<XXX01>>');}";
            script = script.Replace("<<XXX00>>", UltimateEditor1.ClientID)
                           .Replace("<<XXX01>>", hidEditorReadOnly.ClientID)
                           .Replace("<<XXX02>>", this.hidMarkImportant.ClientID);
            TabDialog.Page.ClientScript.RegisterStartupScript(TabDialog.Page.GetType(), "ue_onload", script, true);
        }

        //// This function is used to set up the properties of the controls in the tab.
        private void GlobalSetup()
        {
            // Guarded by GlobalSetupIsDone, so RefreshContent and DoAction can both call it in the
            // same request without repeating the setup.
            if (GlobalSetupIsDone)
            {
                return;
            }

            CurrentUser = TabDialog.CurrentUser;

            // Address-book entries, UserDefined3 entries and projects get the "windowTabContent"
            // class; other entry types keep the wider default.
            string className = "windowTabContentFull";
            GlobalSetupIsDone = true;

            TabDialog.HideDownloadButton();

            // The Remaining properties are based on activity.
            // Change the span around it if necessary, and change the formatting
            // if necessary.
            if (Valraria.Employee.ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectTypeABEntry
                || Valraria.Employee.ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectTypeUserDefined3
                || Valraria.Employee.ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectTypeProject)
            {
                // TabDialog has to be the dialog type that matches the key's object type, or the
                // cast throws InvalidCastException. For entry types not listed here, CurrentEntry
                // stays null.
                CurrentEntry = ((MaxTabbedAbDialog)TabDialog).CurrentEntry;
                className = "windowTabContent";
            }
            else if (Valraria.Employee.ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectTypeCSCase)
            {
                CurrentEntry = ((MaxTabbedCaseDialog)TabDialog).CurrentEntry;
            }
            else if (Valraria.Employee.ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectTypeOpportunity)
            {
                CurrentEntry = ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry;
            }
            else if (Valraria.Employee.ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectTypeCampaign)
            {
                CurrentEntry = ((MaxTabbedCampaignDialog)TabDialog).CurrentEntry;
            }

            this.winTabContent.Attributes.Add("class", className);

            // The Add button follows the insert right both ways, while the Delete button is only
            // ever disabled here.
            if (!CurrentUser.Rights.NoteInsert.Value)
            {
                this.TabDialog.DisableAddButton();
            }
            else
            {
                this.TabDialog.EnableAddButton();
            }

            if (!CurrentUser.Rights.NoteDelete.Value)
            {
                this.TabDialog.DisableDeleteButton();
            }

            // Add mode is folded into View for panel display; SwitchToAddMode is what moves the
            // dialog into Edit for a new note.
            if (this.TabDialog.Mode == MaxTabbedDialogMode.Add)
            {
                this.TabDialog.Mode = MaxTabbedDialogMode.View;
            }
            panelView.Visible = this.TabDialog.Mode == MaxTabbedDialogMode.View;
            panelEdit.Visible = this.TabDialog.Mode == MaxTabbedDialogMode.Edit;

            // Created here when it is not yet set, so GlobalSetup can run before Page_Load has
            // built the access objects.
            if (this.optionAccess == null)
            {
                this.optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
            }
            // The sorted user list is cached in Session: the cache is passed into the option
            // access object and then replaced by that object's current list.
            optionAccess.SetSortedUserList(this.Session["__optionAccessUserCache"]);
            this.Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();
        }

        //// Called by the container
        public override void RefreshContent()
        {
            // Order matters: GlobalSetup sets CurrentEntry and the panels, the footer button click
            // handlers are cleared, and a new ButtonManager exists before either display method
            // uses it.
            base.RefreshContent();
            GlobalSetup();
            this.TabDialog.HideDownloadButton();
            TabDialog.DisableDownloadButton();
            TabDialog.ClearAddButtonOnClick();
            TabDialog.ClearEditButtonOnClick();
            TabDialog.ClearSaveButtonOnClick();
            InitButtonManager();
            // Any mode other than View, including Edit after a row click or arrow click, renders
            // the edit form.
            if (TabDialog.Mode == MaxTabbedDialogMode.View)
            {
                DisplayInViewMode();
            }
            else
            {
                DisplayInEditMode();
            }

            if (panelView.Visible == false)
                ShowEditControls();
        }

        /// <summary>
        /// The selected type filter value is kept in Session and defaults lazily to "", which is
        /// the all-types value given to the filter.
        /// </summary>
        string SelectedType
        {
            get
            {
                if (Session["__selected_type"] == null)
                {
                    Session["__selected_type"] = "";
                }

                return Session["__selected_type"] as string;
            }

            set
            {
                Session["__selected_type"] = value;
            }
        }

        /// <summary>
        /// Builds the grid's type filter and the show-all checkbox once per request. If TabDialog
        /// is not yet set, it is taken as the control's third ancestor, and the option access
        /// object is created on demand together with the session user cache.
        /// </summary>
        private void SetFilter()
        {
            if (TypeFilter == null)
            {
                // get the current object key from the parent as the contact for the native notes is being added can be -1 
                // if it is not in the current object hierarchies (inbox/email sorted)
                if (TabDialog == null)
                {
                    // The hierarchy has to be exactly three levels up to a MaxTabbedDialog, or the
                    // cast throws.
                    TabDialog = (Valraria.Web.UI.MaxTabbedDialog)Parent.Parent.Parent;
                }

                if (this.optionAccess == null)
                {
                    this.optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
                    optionAccess.SetSortedUserList(this.Session["__optionAccessUserCache"]);
                    this.Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();
                }

                // Reads the options of the note Type field for a note created with the current
                // entry key.
                Data.OptionList typeList = this.optionAccess.ReadList(new Data.Note(TabDialog.CurrentEntryKey).Type);

                // Add an "Other" entry for when Type is not any of the options.
                typeList.Add(new Data.Option(-1, "Other", "7777776"));
                // The options, including the added "Other" entry with key -1, are copied into an
                // ArrayList, sorted with OptionsComparer, and written back into the cleared
                // OptionList, so the filter lists them in sorted order.
                ArrayList typeArr = new ArrayList(typeList.Count);
                foreach (Data.Option opt in typeList)
                {
                    typeArr.Add(opt);
                }
                typeArr.Sort(new Employee.Comparers.OptionsComparer());
                typeList.Clear();
                foreach (object o in typeArr)
                {
                    typeList.Add((Data.Option)o);
                }


                // The filter starts on the session's SelectedType value.
                TypeFilter = new Valraria.Web.UI.MaxGridFilter(TypeFilterID, m_StrResMgr.GetString(-1, "FLD_ABOOK_PROP_TYPE"), typeList, SelectedType);

                // Each selected option value fills the {0} placeholder, producing an equality
                // search on the note type field.
                TypeFilter.FilterFormatString = Search.EQ(new Data.Note().Type.FieldName, "{0}");

                // The extra "all types" entry has an empty value, which matches the empty default
                // of SelectedType.
                TypeFilter.AllOption = true;
                TypeFilter.AllOptionText = m_StrResMgr.GetString(-1, "GEN_ABOOK_ALL_TYPES");
                TypeFilter.AllOptionValue = "";
            }


            // Opportunities, cases and campaigns get a hidden checkbox and ShowAll false. Other
            // entries read the flag that Page_Load stored in Session.
            if (ShowAllCheckbox == null)
            {              
                if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != ObjectTypeOpportunity
                && ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != ObjectTypeCSCase
                && ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != ObjectTypeCampaign)
                {
                    try
                    {
                        // A missing session value throws on ToString, and an unparsable one throws
                        // in bool.Parse; both land in the catch and give false.
                        this.ShowAll = bool.Parse(this.Session["showAllNoteFilterValue"].ToString());
                    }
                    catch (Exception)
                    {
                        this.ShowAll = false;
                    }

                    ShowAllCheckbox = new MaxGridToolbarCheckbox("ShowAll", "Show All 1", ShowAll, "");
                    ShowAllCheckbox.Visible = true;
                }
                else
                {
                    this.ShowAll = false;
                    ShowAllCheckbox = new MaxGridToolbarCheckbox("ShowAll", "Show All 2", ShowAll, "");
                    ShowAllCheckbox.Visible = false;
                }
            }
        }

        void DisplayInViewMode()
        {
            // Reuses the data provider already registered on the page for this grid's client ID.
            // Only a newly created provider gets the InitData handler and the descending default
            // sort.
            NoteGridDataProvider dataProvider = (NoteGridDataProvider)MaxGrid2DataServer.FindDataProvider(Page, this.notesGrid.ClientID);
            this.notesGrid.AllowSorting = true;
            TabDialog.GridManager.Add(this.notesGrid.ClientID);

            if (dataProvider == null)
            {
                // The provider is built from the session "maxab" address book master, the session
                // login string, the current user and the string manager.
                dataProvider = new NoteGridDataProvider((Data.AddressBookMaster)Session["maxab"],
                    Session["loginstring"] as string, this.CurrentUser, m_StrResMgr);
                dataProvider.InitData += new MaxGrid2DataProvider.MaxGrid2InitDataEventHandler(dataProvider_InitData);
                notesGrid.SortDirection = false;  //  by default, sorting direction set to false
            }

            string TitleVal = m_StrResMgr.GetString(-1, "GEN_AB_NOTES_REPORT_TITLE");

            // The report title is the address-book text by default; opportunities, cases and
            // campaigns get their own titles.
            switch (ObjectType.GetObjectType(TabDialog.CurrentEntryKey))
            {
                case ObjectTypeOpportunity:
                    TitleVal = m_StrResMgr.GetString(-1, "GEN_OPP_NOTES_REPORT_TITLE");
                    break;
                case ObjectTypeCSCase:
                    TitleVal = m_StrResMgr.GetString(-1, "GEN_CS_NOTES_REPORT_TITLE");
                    break;
                case ObjectTypeCampaign:
                    TitleVal = m_StrResMgr.GetString(-1, "GEN_CAMP_NOTES_REPORT_TITLE");
                    break;
            }

            this.notesGrid.DefaultReportTitle = TitleVal;
            this.notesGrid.EmptyGridReporterErrorText = m_StrResMgr.GetString(-1, "MSG_REPORTER_EMPTY_GRID_ERROR");
            // ParentKey limits the grid to the current entry's notes, and CurrentKey marks the
            // note last selected.
            dataProvider.ParentKey = TabDialog.CurrentEntryKey;
            this.notesGrid.CurrentKey = SelectedKey;
            dataProvider.ForcePageSwitch = true;

            notesGrid.DataProvider = dataProvider;

            // LastMode is recorded as View, so the next Edit action shows no caption.
            LastMode = MaxTabbedDialogMode.View;
            panelView.Visible = true;
            panelEdit.Visible = false;
        }

        /// <summary>
        /// Passes the keys of the freshly loaded table to ButtonManager, so the Previous/Next
        /// arrows move through the notes the grid holds.
        /// </summary>
        void dataProvider_InitData(DataTable dataTable)
        {
            ButtonManager.AddKeyList(GetKeyList(dataTable.DefaultView));
        }

        /// <summary>
        /// Adds a "Key" column, then a pair of columns for each localized header: "SORT" plus the
        /// header, then the header itself. When two headers translate to the same text, the clash
        /// is caught, the column is renamed and an alert is shown.
        /// </summary>
        private void AddTableColHeaders(DataTable tbl)
        {
            string dateHeader = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_DATE");
            string timeHeader = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_TIME");
            string typeHeader = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_TYPE");
            string textHeader = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_TEXT");
            string creatorHeader = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_CREATOR");
            string fullAccessHeader = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_FULL_ACCESS");

            DataColumn[] cols ={new DataColumn("Key"),
                                       new DataColumn("SORT" + dateHeader),
                                       new DataColumn(dateHeader),
                                       new DataColumn("SORT" + timeHeader),
                                       new DataColumn(timeHeader),
                                       new DataColumn("SORT" + typeHeader),
                                       new DataColumn(typeHeader),
                                       new DataColumn("SORT" + textHeader),
                                       new DataColumn(textHeader),
                                       new DataColumn("SORT" + creatorHeader),
                                       new DataColumn(creatorHeader),
                                       new DataColumn("SORT" + fullAccessHeader),
                                       new DataColumn(fullAccessHeader)};

            // With both date and time headers as "Date", "SORTDate" clashes first and raises the
            // counter to 1, giving "SORTDate_DuplicateHeaderName_1"; the second "Date" keeps the
            // counter and becomes "Date_DuplicateHeaderName_1", so each sort column and its
            // display column share a suffix.
            int duplicateHeaderNamesCount = 0;
            foreach (DataColumn col in cols)
            {
                try
                {
                    tbl.Columns.Add(col);
                }
                catch (System.Data.DuplicateNameException)
                {
                    // The counter moves only on a SORT column, because the display column always
                    // follows its SORT partner.
                    if (col.ColumnName.StartsWith("SORT"))
                    //  for SORT, the column exist and increment duplicate header counter.
                    {
                        duplicateHeaderNamesCount++;
                    }

                    col.ColumnName = col.ColumnName + "_DuplicateHeaderName_" + duplicateHeaderNamesCount;

                    tbl.Columns.Add(col);
                    SessionVars.Alert(Parent.Page, m_StrResMgr.GetString(-1, "MSG_DUPLICATE_COL_HEADER_TEXT"));
                }
            }
        }

        /// <summary>
        /// returns a key list from a dataView containing the note keys
        /// </summary>
        /// <param name="dvGrid">dataView containing the note keys</param>
        /// <returns>Returns an ArrayList with the key of the notes contained in the dataView</returns>
        private ArrayList GetKeyList(System.Data.DataView dvGrid)
        {
            // A null or empty view gives an empty list.
            if (dvGrid == null || dvGrid.Count == 0)
            {
                return new ArrayList();
            }

            ArrayList list = new ArrayList();

            // Walks the view backwards and takes the first item of each row as the key; view rows
            // keyed A, B, C give the list C, B, A.
            for (int x = dvGrid.Count - 1; x >= 0; x--)
            {
                string key = dvGrid[x].Row.ItemArray[0].ToString();
                list.Add(key);
            }

            return list;
        }

        protected void UltimateEditor1_ToolbarItemRender(object sender, Karamasoft.WebControls.UltimateEditor.ToolbarItemRenderEventArgs e)
        {
            // Only enabled toolbar items get an after-click script, so the items
            // EnableDisableEditorButtons switches off for read-only notes stay inert on the
            // client.
            if ((e.ToolbarItem.ID == "CreateLink") && (e.ToolbarItem.Enabled == true))
            {
                e.ToolbarItem.OnAfterClick = "CreateLinkAfterClick('" + UltimateEditor1.ClientID + "','../Email');";
            }
            else if ((e.ToolbarItem.ID == "ViewHtml") && (e.ToolbarItem.Enabled == true))
            {
                e.ToolbarItem.OnAfterClick = "ViewHtmlAfterClick('" + UltimateEditor1.ClientID + "','" + hidHtmlMode.ClientID + "');";
            }
            else if (e.ToolbarItem.ID == "MarkImportant" && e.ToolbarItem.Enabled == true)
            {
                e.ToolbarItem.OnAfterClick = "MarkImportantAfterClick('" + UltimateEditor1.ClientID + "','" + hidMarkImportant.ClientID + "');";
            }
        }

        /// <summary>
        /// Loads the toolbar definitions and then sets the link, HTML view, mark-important and
        /// colour items to enabled only while the editor is writable.
        /// </summary>
        void EnableDisableEditorButtons(bool readOnly)
        {
            UltimateEditor1.LoadToolbarsFromXml();
            UltimateEditor1.Toolbars["Toolbar1"]["CreateLink"].Enabled = !readOnly;
            UltimateEditor1.Toolbars["Toolbar1"]["ViewHtml"].Enabled = !readOnly;
            UltimateEditor1.Toolbars["Toolbar1"]["MarkImportant"].Enabled = !readOnly;
            UltimateEditor1.Toolbars["Toolbar1"]["ForeColorPicker"].Enabled = !readOnly;
        }

        /// <summary>
        /// Renders the edit form for CurrentNote. It loads the note, fills the editor and property
        /// controls unless a failed save is being redisplayed, returns to view mode when the note
        /// has vanished, and then derives each control's state from the user's rights and the note
        /// owner.
        /// </summary>
        void DisplayInEditMode()
        {
            // The sort expression is written back as a hidden field so the grid comes back with
            // the same sort after editing.
            Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);
            hidHtmlMode.Value = "OFF";

            panelEdit.Visible = true;
            panelView.Visible = false;
            // GetCurrentNote returns true when no note is selected and a default note was built.
            bool bNewNote = GetCurrentNote();

            if (!bNewNote)
            {
                // Only an existing note has neighbours, so only then does the manager enable the
                // arrows around SelectedKey.
                ButtonManager.EnableButtons(SelectedKey);
            }

            PreviousNoteButton.Visible = !bNewNote;
            NextNoteButton.Visible = !bNewNote;


            // The current time is taken in the login user's time zone and becomes the default date
            // and time of a new note.
            TimeZoneHelper timeZoneHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
            DateTime currentLoginUserTime = timeZoneHelper.ConvertServerTimeToUserTime(DateTime.Now);

            if (bNewNote)
            {
                // get the login users date time using the time zone helper instances.
                CurrentNote.DateTime.Value = MaxData.ParseStringToMxDateTime(currentLoginUserTime.ToShortDateString() + " " + currentLoginUserTime.ToShortTimeString());

                // New notes are owned by current user.
                // if current user does not have permission to create public entries...
                if (!CurrentUser.Rights.AllowPublicEntries.Value)
                {
                    // A user without the public-entries right owns a new note, and is its only
                    // reader, from the start.
                    CurrentNote.Owner.Value = CurrentUser.Key;
                    CurrentNote.ReadAccess.Value = CurrentUser.Key;
                }
            }

            // After a failed save, ErrorMode skips reloading, so the user's posted content and
            // fields stay as they were.
            if (ERROR_MODE_SPECIAL_NOTE_SAVE != ErrorMode && null != CurrentNote)
            {
                if (0 < CurrentNote.RichText.Value.Length)
                {
                    // Each backslash in the stored rich text is doubled before it goes to the
                    // editor; C:\x becomes C:\\x.
                    UltimateEditor1.EditorHtml = CurrentNote.RichText.Value.Replace("\\", "\\\\");
                }
                else
                {
                    // Notes that have only plain text are turned into HTML for the editor. Angle
                    // brackets are escaped, double spaces are kept as non-breaking spaces, and
                    // CRLF becomes a line break. For example, "a  <b>\r\nc" becomes
                    // "a&nbsp;&nbsp;&lt;b&gt;<br>c".
                    UltimateEditor1.EditorHtml = CurrentNote.Text.Value.Replace("<", "&lt;")
                        .Replace(">", "&gt;")
                        .Replace("  ", "&nbsp;&nbsp;")
                        .Replace("\r\n", "<br>");
                }

                // The editor's HTML and character limits come from the note's field limits;
                // SaveNote checks the HTML length again on the server.
                UltimateEditor1.MaxHtmlCount = CurrentNote.RichText.MaximumCharacters;
                UltimateEditor1.MaxCharCount = CurrentNote.Text.MaximumCharacters;
                hidMarkImportant.Value = CurrentNote.Important.Value ? "ON" : "OFF";
               
                noteDate.Text = DateTime.Parse(CurrentNote.DateTime.DateValue, CultureInfo.InvariantCulture).ToShortDateString();
                // The stored date and time are parsed with the invariant culture and shown in the
                // current culture's short formats. The seconds are hidden here, and the assignment
                // below takes them from the current user time, not from the note.
                noteTime.Text = DateTime.Parse(CurrentNote.DateTime.Value, CultureInfo.InvariantCulture).ToShortTimeString();

                // Use the  immediate seconds part of the time
                hidSeconds = currentLoginUserTime.Second;

              // Not an error refresh and there's a note to be displayed
                if (CurrentNote.Creator.Value == "")
                {
                    // A note with no creator shows the current user's name.
                    noteCreator.Text = CurrentUser.DisplayName;
                }
                else
                {
                    noteCreator.Text = MaxData.GetUserDisplayNameByKey(Page, userAccess, CurrentNote.Creator.Value);
                }
                // The creator drop-down is filled from the options of the note's Creator field.
                ddlCreator.Items.Clear();
                Data.OptionList creatorOptions = optionAccess.ReadList(CurrentNote.Creator);
                foreach (Data.Option option in creatorOptions)
                {
                    ddlCreator.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
                }
                if (CurrentNote.Creator.Value.Length > 0)
                {
                    try
                    {
                        // If the stored creator is not among the options, setting SelectedValue
                        // throws, and the empty catch leaves the list's default selection.
                        ddlCreator.SelectedValue = CurrentNote.Creator.Value;
                    }
                    catch
                    {
                    }
                }
                else
                {// Set the current user as the default creator for a new note.
                    // A new note defaults its creator to the current user.
                    ddlCreator.SelectedValue = CurrentUser.Key;
                }

                // The creator text box is display-only; whether it or the creator drop-down is
                // visible is decided at the end of this method.
                noteCreator.CssClass = DisabledEntry_CssClassName;
                noteCreator.ReadOnly = true;

                PrepareCombos(CurrentNote, bNewNote);
            }
            else if (null == CurrentNote)
            {
                // Current note was just deleted. So we need to stop using the edit mode. 
                TabDialog.Mode = MaxTabbedDialogMode.View;
                // When the selected note could not be read, the dialog returns to the grid and the
                // user is alerted. The early return skips the rights checks below, which need
                // CurrentNote.
                DisplayInViewMode();

                panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
                panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
                OnContentUpdate();

                SessionVars.Alert(Parent.Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_READING_NOTE_DEL"));
                return;
            }

            // Check user's rights.
            bool readOnly = CurrentUser.Rights.NoteModify.Value;

            // readOnly holds the modify right: true means the user may change the note.
            // IsEntryLockedOut is true when the user may modify note properties and the note is
            // theirs, public, or covered by one of the two rights over other users' notes. This is
            // the same test SaveNote uses before storing date, time and creator.
            bool IsEntryLockedOut = (CurrentUser.Rights.ModifyNoteProperties.Value &&
                             (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value ||
                              CurrentUser.Rights.AllowModifyDeleteOtherUsersNotes.Value ||
                              CurrentNote.Owner.Value.Equals(CurrentUser.Key) ||
                              CurrentNote.Owner.Value == ""));
            bool IsNotFullAccess = this.IsNotFullAccess();
            bool bNotAllowedToModifyOwnership = this.IsNotAllowedToModifyOwnership();

            // A new render for a user with property rights drops the invalid-date marker left by a
            // failed save.
            if (IsEntryLockedOut && hidInvalidDateTime.Value == "1")
            {
                hidInvalidDateTime.Value = "";
            }

            if( bNewNote )
            {
                // For a new note the insert right replaces the modify right.
                readOnly = CurrentUser.Rights.NoteInsert.Value;
            }

            // Update display based on current user's rights.
            UltimateEditor1.ReadOnly = IsNotFullAccess || readOnly == false;
            // The editor is read-only when the note is not fully accessible or the user lacks the
            // right. For example, NoteModify true but IsNotFullAccess true gives a read-only
            // editor and a disabled Save, and SaveNote then returns true without writing.
            EnableDisableEditorButtons(UltimateEditor1.ReadOnly);
            hidEditorReadOnly.Value = UltimateEditor1.ReadOnly.ToString();

            // Date and time also become read-only when IsEntryLockedOut is false.
            noteDate.ReadOnly = IsNotFullAccess || readOnly == false || IsEntryLockedOut == false;
            noteTime.ReadOnly = IsNotFullAccess || readOnly == false || IsEntryLockedOut == false;
            // The owner list is editable only when ownership may change and the right is held. The
            // read-access list additionally needs a non-empty owner value, so a public owner
            // leaves it disabled.
            noteOwner.Enabled = bNotAllowedToModifyOwnership ? false : readOnly;
            noteReadAccess.Enabled = ((!bNotAllowedToModifyOwnership) && (readOnly != false) && (0 < noteOwner.SelectedValue.Length));

            // Categories apply only to notes of Type 0, so the list and its label are hidden for
            // any other type.
            noteCategory.Enabled = IsNotFullAccess ? false : readOnly;
            noteCategory.Visible = 0 == CurrentNote.Type.Value;
            noteCategoryCell.Visible = 0 == CurrentNote.Type.Value;

            // The owner and read-access section shows for users who may create public entries, or
            // for notes of Type 0, 2 or 3.
            this.bottomRightSection.Visible = CurrentUser.Rights.AllowPublicEntries.Value || CurrentNote.Type.Value == 0 || CurrentNote.Type.Value == 2 || CurrentNote.Type.Value == 3;

            // Save stays available only when the editor is writable; the CSS classes follow the
            // same decision.
            if (IsNotFullAccess || readOnly == false)
            {
                this.TabDialog.DisableSaveButton();
                this.btnSave.Enabled = false;
                noteDate.CssClass = DisabledEntry_CssClassName;
                noteTime.CssClass = DisabledEntry_CssClassName;
                noteCategory.CssClass = DisabledEntry_CssClassName;
                noteDate.Enabled = false;
            }
            else
            {
                this.TabDialog.EnableSaveButton();
                this.btnSave.Enabled = true;
                noteDate.CssClass = EnabledEntry_CssClassName;
                noteTime.CssClass = EnabledEntry_CssClassName;
                noteCategory.CssClass = EnabledEntry_CssClassName;
                noteDate.Enabled = true;
            }

            if (bNotAllowedToModifyOwnership || readOnly == false)
            {
                noteOwner.CssClass = DisabledEntry_CssClassName;
                noteReadAccess.CssClass = DisabledEntry_CssClassName;
            }
            else
            {
                noteOwner.CssClass = EnabledEntry_CssClassName;
                noteReadAccess.CssClass = EnabledEntry_CssClassName;
            }


            // This block runs last, so its CSS and enabled settings override those above. With
            // property rights, the time is enabled and the creator drop-down replaces the
            // read-only name; without them, date and time are disabled and only the creator name
            // is shown.
            if (IsEntryLockedOut)
            {
                noteDate.CssClass = DisabledEntry_CssClassName;
                noteTime.Enabled = true;
                noteCreator.Style["display"] = "none";
                ddlCreator.Style["display"] = "";
            }
            else
            {
                noteDate.CssClass = DisabledEntry_CssClassName;
                noteDate.Enabled = false;
                noteTime.CssClass = DisabledEntry_CssClassName;
                noteTime.Enabled = false;
                noteCreator.Style["display"] = "";
                ddlCreator.Style["display"] = "none";
            }
        }

        //// These handle the button presses from the grid. This function is called by the container.
        public override bool DoAction(ActionsFooter.MaxActionEnum Action)
        {
            //ASSERT THAT THIS HAPPENS BEFORE ANYTHING ELSE!!!
            if (Action != ActionsFooter.MaxActionEnum.Close)
            {
                // GlobalSetup runs for every action except Close, so CurrentEntry and the button
                // states are ready before any branch below uses them.
                GlobalSetup();
            }

            // ErrorMode starts clear on every action; only a failed save sets it again.
            ErrorMode = 0;

            switch (Action)
            {
                case ActionsFooter.MaxActionEnum.Add:
                    // BindConfirmClose is registered on the client so that leaving the new note
                    // prompts about unsaved changes.
                    SwitchToAddMode();
                    OnContentUpdate();

                    // key up event should not trigger when new note dialog appears
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "bindConfirmClose", "BindConfirmClose();", true);
                    break;

                case ActionsFooter.MaxActionEnum.Save:
                    // On success the grid is shown again and the client close confirmation is
                    // unbound. On failure the edit form is redrawn in error mode with the user's
                    // input kept, and false is returned, so the dialog knows the save did not
                    // happen.
                    if (SaveNote())
                    {
                        TabDialog.Mode = MaxTabbedDialogMode.View;
                        GlobalSetupIsDone = false;
                        LastMode = MaxTabbedDialogMode.Edit;
                        DisplayInViewMode();
                        OnContentUpdate();
                    }
                    else
                    {
                        TabDialog.Mode = MaxTabbedDialogMode.Edit;
                        GlobalSetupIsDone = false;
                        // The error mode set here makes DisplayInEditMode skip reloading the note.
                        ErrorMode = ERROR_MODE_SPECIAL_NOTE_SAVE;

                        panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
                        panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
                        InitButtonManager();
                        DisplayInEditMode();

                        // Unbinding and binding again leaves a single close-confirmation handler
                        // on the client.
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "unbindConfirmClose", "UnbindConfirmClose();", true);
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "bindConfirmClose", "BindConfirmClose();", true);
                        return false;
                    }
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "unbindConfirmClose", "UnbindConfirmClose();", true);

                    break;

                // Cancel drops the edit without saving and returns to the grid.
                case ActionsFooter.MaxActionEnum.Cancel:
                    TabDialog.Mode = MaxTabbedDialogMode.View;
                    DisplayInViewMode();
                    OnContentUpdate();
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "unbindConfirmClose", "UnbindConfirmClose();", true);
                    break;

                case ActionsFooter.MaxActionEnum.Delete:
                    DeleteNotes();

                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "unbindConfirmClose", "UnbindConfirmClose();", true);
                    break;

                case ActionsFooter.MaxActionEnum.Edit:
                    // The note to edit is the grid's current row; InitButtonManager has to run
                    // before DisplayInEditMode, which enables the arrows through it.
                    SelectedKey = notesGrid.CurrentKey;

                    if (LastMode != MaxTabbedDialogMode.View)
                    {
                        this.noteLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_EDIT_NOTE");
                        LastMode = MaxTabbedDialogMode.Edit;
                    }
                    else
                    {
                        this.noteLabel.Text = "";
                        LastMode = MaxTabbedDialogMode.Edit;
                    }

                    InitButtonManager();
                    DisplayInEditMode();
                    OnContentUpdate();

                    // key up event bind after edit mode action is triggered.
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "bindConfirmClose", "BindConfirmClose();", true);
                    break;
            }

            // Every action that leaves the edit panel visible also needs the editor row and the
            // spell checker set up.
            if (panelView.Visible == false)
                ShowEditControls();

            return true;
        }

        /// <summary>
        /// An empty SelectedKey makes GetCurrentNote build a default note for the entry type. The
        /// arrows are hidden because a new note has no neighbours, and DisplayInEditMode then fills
        /// the form for it.
        /// </summary>
        private void SwitchToAddMode()
        {
            SelectedKey = "";
            GetCurrentNote();
            TabDialog.Mode = MaxTabbedDialogMode.Edit;
            this.noteLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_ADD_NOTE");
            panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
            panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
            PreviousNoteButton.Visible = false;
            NextNoteButton.Visible = false;
            OnContentUpdate();
            DisplayInEditMode();
        }

        void DeleteNotes()
        {
        }

        /// <summary>
        /// Deletes the note when the user has full access to it or may delete other users' notes;
        /// otherwise it adds one to UndeletedNoteCount. An empty key is ignored, and any exception
        /// from the checks or the delete is swallowed.
        /// </summary>
        private void DeleteNote(string noteKey)
        {
            try
            {
                if (noteKey != "")
                {
                    if (HasFullAccess(noteKey) ||
                        CurrentUser.Rights.AllowModifyDeleteOtherUsersNotes.Value)
                    {
                        noteAccess.Delete(noteKey);
                    }
                    else
                    {
                        UndeletedNoteCount += 1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the note by key with GridReadList. A note that is not found gives false, and an
        /// empty owner gives true. A user owner must be the current user, a group owner must have
        /// the current user as a member, and any other owner type gives false.
        /// </summary>
        private bool HasFullAccess(string noteKey)
        {
            bool hasAccess = false;
            Data.NoteList tempNoteList = noteAccess.ReadList(Search.KEY(noteKey),
                GridReadList);
            if (tempNoteList.Count > 0)
            {
                // Public entries are accessible by everyone
                if (tempNoteList[0].Owner.Value == "")
                    return true;


                string ownerKey = tempNoteList[0].Owner.Value;
                int ownerKeyType = ObjectType.GetObjectType(ownerKey);
                if (ownerKeyType == ObjectTypeUser)
                {
                    hasAccess = (ownerKey == CurrentUser.Key);
                }
                else if (ownerKeyType == ObjectTypeGroup)
                {
                    Data.Group group = this.groupAccess.GetGroup(ownerKey);
                    hasAccess = this.groupAccess.IsMemberOf(group.Key, CurrentUser.Key);
                }
            }

            return hasAccess;
        }

        // This function saves the note to the current note.  Handles all of the non-virtual display
        // tags in the note.
        // Returns true if saving saved.
        private bool SaveNote()
        {
            // A read-only editor has nothing to save, so true is returned and the caller goes on
            // as after a successful save.
            if (UltimateEditor1.ReadOnly)
            {
                return true;
            }

            // Reloads CurrentNote from SelectedKey, or builds a default note when the key is
            // empty, so the form is written onto fresh data.
            GetCurrentNote();

            // A note deleted elsewhere is reported and treated as handled, so the dialog leaves
            // edit mode.
            if (null == CurrentNote)
            {
                SessionVars.Alert(Parent.Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_MODIFY_NOTE_DEL"));
                return true;
            }

            // need to trim the incoming value to see if it contains empty html content (<P>&nbsp;</P>), as well since the
            // ultimate editor inserts this whenever the grid no matter how much white space shows up.

            if (UltimateEditor1.GetEditorText().Trim() == "")
            {
                // The plain text of the editor is checked, so content that is only markup and
                // whitespace counts as empty.
                SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_EMPTY_NOTE"));
                return false;
            }

            // The raw HTML length is checked against the RichText field limit; with a limit of
            // 100, 101 characters is rejected and the alert names 100.
            if (UltimateEditor1.EditorHtml.Length > CurrentNote.RichText.MaximumCharacters)
            {
                SessionVars.Alert(Page, string.Format(m_StrResMgr.GetString(-1, "MSG_ABOOK_NOTE_TOO_LONG"), CurrentNote.RichText.MaximumCharacters.ToString()));
                return false;
            }

            DateTime dateVal, timeVal;
            bool bHasPermission;

            try
            {
                // Date and time are parsed in the current culture, the culture DisplayInEditMode
                // used to format them, and the stored seconds are added to the time.
                dateVal = DateTime.Parse(noteDate.Text);
                timeVal = DateTime.Parse(noteTime.Text);
                timeVal = timeVal.AddSeconds(hidSeconds);

                // A year that is not four digits long, such as 999, is rejected as well.
                if (4 != dateVal.Year.ToString().Length)
                {
                    // Thrown to reuse the same alert and invalid-date marker as a parse failure.
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                // If the error is the DateTime.Parse was not able to convert it from a 
                // string to a suitable type.
                SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_NOTE_INVALID_DATE_TIME"));
                // Marks the failed date for the next render; DisplayInEditMode clears it when
                // IsEntryLockedOut is true.
                hidInvalidDateTime.Value = "1";
                return false;
            }

            // Word-specific tags and content are stripped before the HTML is stored, and the
            // editor shows the stripped HTML too.
            UltimateEditor1.EditorHtml = Valraria.Employee.Common.RemoveMsWordSpecialHtmlTagsAndContent(UltimateEditor1.EditorHtml);
            CurrentNote.RichText.Value = UltimateEditor1.EditorHtml;
            CurrentNote.Text.Value = UltimateEditor1.GetEditorText();//value is already set in Javascript function syncDisplays of ultimate editor
            // The same permission test as IsEntryLockedOut in DisplayInEditMode; only with it are
            // date, time and creator written to the note.
            bHasPermission = (CurrentUser.Rights.ModifyNoteProperties.Value &&
                            (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value ||
                             CurrentUser.Rights.AllowModifyDeleteOtherUsersNotes.Value ||
                             CurrentNote.Owner.Value.Equals(CurrentUser.Key) ||
                             CurrentNote.Owner.Value == ""));

            if (bHasPermission)
            {
                // The date is stored as a zero-padded year-month-day string and the time as
                // HH:mm:ss; hour 9, minute 5 and seconds 7 become 09:05:07.
                CurrentNote.DateTime.DateValue = dateVal.Year.ToString("0000") + "-" + dateVal.Month.ToString("00") + "-" + dateVal.Day.ToString("00");
                CurrentNote.DateTime.TimeValue = timeVal.Hour.ToString("00") + ":" + timeVal.Minute.ToString("00") + ":" + timeVal.Second.ToString("00");
            }

            CurrentNote.Important.Value = hidMarkImportant.Value == "ON";
            // Owner and read access change only when the note marks those fields as modifiable.
            if (CurrentNote.Owner.Modifiable)
                CurrentNote.Owner.Value = noteOwner.SelectedValue;
            if (CurrentNote.ReadAccess.Modifiable)
                CurrentNote.ReadAccess.Value = noteReadAccess.SelectedValue;

            // The category is taken only for Type 0 notes and only when the list has a selection.
            if (CurrentNote.Type.Value == 0 && CurrentNote.Category.Modifiable && noteCategory.SelectedIndex > -1)
                CurrentNote.Category.Value = noteCategory.SelectedValue;

            if (bHasPermission)
            {
                CurrentNote.Creator.Value = ddlCreator.SelectedValue;
            }

            try
            {
                // An empty SelectedKey means a new note, which is inserted and remembered in
                // Session; otherwise the stored note is updated.
                if (SelectedKey == "")
                {
                    noteAccess.Insert(CurrentNote);
                    Session[NOTES_LAST_SELECTED_KEY] = CurrentNote.Key;
                }
                else
                {
                    noteAccess.Update(CurrentNote);
                }

                // From here on SelectedKey names the saved note, so a later save updates it
                // instead of inserting again.
                SelectedKey = CurrentNote.Key;
            }
            catch (Exception e)
            {
                // A storage failure shows the exception text in the label and returns false, which
                // keeps the form in edit mode.
                ErrorLog(e.ToString());
                return false;
            }

            return true;
        }

        private void ErrorLog(string txt)
        {
            // The message goes into the caption label, shown in red.
            noteLabel.Text = txt;
            noteLabel.Attributes.Add("style", "color:red");
        }

        private string ConstructNoteTypeLabel(Data.Note note)
        {
            // Type 0 notes with a non-blank category show the category with the type name under
            // it; category "Call" with type name "General" gives "Call\n(General)".
            string noteType = note.TypeName.Value.ToString();
            if (note.Type.Value == 0 && note.Category.Value.ToString().Trim().CompareTo("") != 0)
                noteType = note.Category.Value.ToString() + "\n(" + noteType + ")";
            return noteType;
        }

        private string GetFullNameByKey(string key)
        {
            // A null or empty key is a public entry and shows "Public".
            if (key == null || key.CompareTo(string.Empty) == 0)
                return "Public";

            switch (Valraria.Employee.ObjectType.GetObjectType(key))
            {
                // User keys are resolved through the user ID to a display name, and group keys to
                // the group display name; any other key type gets the localized invalid-type text.
                case ObjectTypeUser:
                    return Valraria.Employee.MaxData.GetUserDisplayNameByID(Page, userAccess,
                        Valraria.Employee.MaxData.GetUserIDByKey(Page, userAccess, key));
                case ObjectTypeGroup:
                    return Valraria.Employee.MaxData.GetGroupDisplayNameByKey(Page, groupAccess, key);
                default:
                    return m_StrResMgr.GetString(-1, "GEN_ABOOK_NOTE_INVALID_TYPE"); ;
            }
        }

        /// <summary>
        /// Leading spaces, tabs and newlines are trimmed, then CRLF breaks are counted, and the
        /// text is cut at the maxLinesNo-th break with "..." appended. "a\r\nb\r\nc" with 2 finds
        /// breaks at 1 and 4 and returns "a\r\nb...". With fewer breaks, or maxLinesNo of 0 or
        /// less, the trimmed text comes back whole.
        /// </summary>
        private string ClipNoteText(string text, int maxLinesNo)
        {
            int linePos = 0, foundLineNo = 0;

            // Trim the incoming text, specifically remove the beginning newlines.
            string trimmedText = text.TrimStart("\r\n\t ".ToCharArray());

            while (linePos > -1)
            {
                linePos = trimmedText.IndexOf("\r\n", linePos);
                if (linePos > -1)
                {
                    foundLineNo++;

                    if (foundLineNo == maxLinesNo)
                    {
                        return trimmedText.Substring(0, linePos) + "...";
                    }

                    // Skips the two characters of the CRLF just found, so the next search starts
                    // after it.
                    linePos += 2;
                }
                else
                {
                    return trimmedText;
                }
            }
            return trimmedText;
        }

        void PrepareCombos(Data.Note note, bool bNewNote)
        {
            // Owner and read-access options are read for the note's fields, with bNewNote passed
            // through to the option lookup.
            Data.OptionList ownerList = optionAccess.ReadList(note.Owner, bNewNote);
            Data.OptionList readAccessList = optionAccess.ReadList(note.ReadAccess, bNewNote);
            Data.User user = CurrentUser;

            // Without the private-entries right, both lists are rebuilt by hand: an existing note
            // offers only its current owner and reader, and a new note offers only the options
            // shown as "Public".
            if (!user.Rights.AllowPrivateEntries.Value)
            {
                noteOwner.Items.Clear();
                noteReadAccess.Items.Clear();

                if (SelectedKey != "")
                {
                    foreach (Data.Option option in ownerList)
                    {
                        if (option.FieldValue == note.Owner.Value)
                        {
                            noteOwner.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
                        }
                    }

                    foreach (Data.Option option in readAccessList)
                    {
                        if (option.FieldValue == note.ReadAccess.Value)
                        {
                            noteReadAccess.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
                        }
                    }
                }
                else
                {
                    foreach (Data.Option option in ownerList)
                    {
                        if (option.DisplayValue == "Public")
                        {
                            noteOwner.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
                        }
                    }

                    foreach (Data.Option option in readAccessList)
                    {
                        if (option.DisplayValue == "Public")
                        {
                            noteReadAccess.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
                        }
                    }
                }
            }
            else
            {
                // With the right, both lists get all options, and values missing from a list are
                // added through FillNoteCombo.
                FillNoteCombo(ownerList, noteOwner, note.Owner.Value);
                FillNoteCombo(readAccessList, noteReadAccess, note.ReadAccess.Value);
            }

            bool bAllowPublicEntries = user.Rights.AllowPublicEntries.Value;
            if (false == bAllowPublicEntries)
            {
                // Contains compares ListItem text and value, so the test looks for a "Public" item
                // with an empty value. When that item is absent, a note owned by the current user
                // or with no owner selects the current user, and any other note selects its stored
                // owner.
                if (false == noteOwner.Items.Contains(new ListItem("Public", "")))
                {
                    if (note.Owner.Value.Equals(CurrentUser.Key)
                        || (string.Empty.Equals(note.Owner.Value)))
                    {
                        noteOwner.SelectedValue = CurrentUser.Key;
                    }
                    else
                    {
                        noteOwner.SelectedValue = note.Owner.Value;
                    }
                }
                // The read-access list follows the same rule as the owner list.
                if (false == noteReadAccess.Items.Contains(new ListItem("Public", "")))
                {
                    if (note.ReadAccess.Value.Equals(CurrentUser.Key)
                        || (string.Empty.Equals(note.ReadAccess.Value)))
                    {
                        noteReadAccess.SelectedValue = CurrentUser.Key;
                    }
                    else
                    {
                        noteReadAccess.SelectedValue = note.ReadAccess.Value;
                    }
                }
            }                

            int objectType = 0;

            // The category list is chosen by the current entry's object type: campaign,
            // opportunity and case keep their own type, address-book-like entries map to
            // ObjectTypeAddressBook, and any other type leaves 0.
            switch (Valraria.Employee.ObjectType.GetObjectType(CurrentEntry.Key))
            {
                case ObjectTypeCampaign: objectType = ObjectTypeCampaign; break;
                case ObjectTypeOpportunity: objectType = ObjectTypeOpportunity; break;
                case ObjectTypeCSCase: objectType = ObjectTypeCSCase; break;
                case ObjectTypeAddressBook:
                case ObjectTypeABEntry:
                case ObjectTypeUserDefined3:
                case ObjectTypeProject:
                    objectType = ObjectTypeAddressBook; break;
            }
            
            // The ownerList variable is reused here to hold the category options read for the
            // note's Category field.
            ownerList = optionAccess.ReadList(note.Category.OptionListId, note.Category.FieldName, note.Category.Value, objectType);
            // A blank first item lets the category stay unset.
            noteCategory.Items.Add("");
            FillNoteCombo(ownerList, noteCategory, note.Category.Value);
            
        }

        private void FillNoteCombo(Valraria.Data.OptionList optList, DropDownList dropDownList, string textValue)
        {
            // Binds the options, then selects the item whose value matches textValue.
            MaxData.BindOptionList(dropDownList, optList);

            ListItem item = dropDownList.Items.FindByValue(textValue);

            if (item != null)
            {
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
            }
            else
            {
                // A value not found in the list is added and selected, shown as a deleted user's
                // name when non-blank or as "Public" when blank, so the stored value still appears
                // in the list.
                if (textValue.Trim() != "")
                    item = new ListItem(Data.User.ComposeDeletedUserDisplayName(textValue), textValue);
                else
                    item = new ListItem("Public", textValue);

                item.Selected = true;
                dropDownList.Items.Add(item);
            }
        }

        /// <summary>
        /// Returns false, meaning full access, when the session user may modify other users' notes
        /// or private entries, when the note is public or owned by that user, or when the owner key
        /// is one of that user's groups. For example, a note owned by another user, with neither
        /// right, gives true.
        /// </summary>
        private bool IsNotFullAccess()
        {
            bool IsNotFullAccess = true;

            // The user is read from Session["loggedInUser"], not from CurrentUser.
            Data.User currentUser = (Data.User)Session["loggedInUser"];
            // no access if
            // CurrentUser has no rights to modify notes with full access to other users
            // not full access if
            // note has a specified user
            // specified user is not in the user's group list
            if (currentUser.Rights.AllowModifyDeleteOtherUsersNotes.Value == false &&
                currentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value == false)
            {
                // A non-empty owner that is not the user is checked against the user's group list.
                if ((CurrentNote.Owner.Value != "") && (CurrentNote.Owner.Value != currentUser.Key))
                {
                    Data.GroupList groupList = this.userAccess.ReadGroupList(currentUser);
                    foreach (Data.Group group in groupList)
                    {
                        if (group.Key == CurrentNote.Owner.Value)
                        {
                            IsNotFullAccess = false;
                            break;
                        }
                    }
                }
                else
                {
                    IsNotFullAccess = false;
                }
            }
            else
            {
                IsNotFullAccess = false;
            }

            return IsNotFullAccess;
        }

        private bool IsNotAllowedToModifyOwnership()
        {
            // Same shape as IsNotFullAccess, but only AllowModifyOtherUsersPrivateEntries lifts
            // the restriction, and group ownership counts as allowed.
            bool bNotAllowed = true;
            Data.User currentUser = (Data.User)Session["loggedInUser"];
            // The right is read from CurrentUser, while the owner is compared with the key of the
            // session user.
            if ((CurrentNote.Owner.Value != "") && (CurrentNote.Owner.Value != currentUser.Key) &&
                (!(CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value)))
            {
                Data.GroupList groupList = this.userAccess.ReadGroupList(currentUser);
                foreach (Data.Group group in groupList)
                {
                    if (group.Key == CurrentNote.Owner.Value)
                    {
                        bNotAllowed = false;
                        break;
                    }
                }
            }
            else
            {
                bNotAllowed = false;
            }
            return bNotAllowed;
        }

        private bool GetCurrentNote()
        {
            // No selection means a new note: a default note for the entry type is read for the
            // current user and copied into a note whose parent is CurrentEntry.Key, and true is
            // returned.
            if (null == SelectedKey || "" == SelectedKey)
            {
                if (Valraria.Employee.ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectTypeCSCase)
                {
                    CurrentNote = new Data.Note(CurrentEntry.Key,
                    (Data.Note)noteAccess.ReadDefaultCSCaseNote(CurrentUser.Key));
                }
                else if (Valraria.Employee.ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectTypeOpportunity)
                {
                    CurrentNote = new Data.Note(CurrentEntry.Key,
                    (Data.Note)noteAccess.ReadDefaultOpportunityNote(CurrentUser.Key));
                }
                else if (Valraria.Employee.ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectTypeCampaign)
                {
                    CurrentNote = new Data.Note(CurrentEntry.Key,
                    (Data.Note)noteAccess.ReadDefaultCampaignNote(CurrentUser.Key));
                }
                else
                {
                    CurrentNote = new Data.Note(CurrentEntry.Key,
                      (Data.Note)noteAccess.ReadDefaultAbEntryNote(CurrentUser.Key));
                }

                // new note, set field labels appropriately
                CurrentNote.SetFieldLabels(this.Session["CurrentAddressBookKey"].ToString());

                // Before this return, the field labels of the new note are set from the session
                // "CurrentAddressBookKey", which has to be present.
                return true;
            }

            // An existing selection is recorded in Session before it is read.
            Session[NOTES_LAST_SELECTED_KEY] = SelectedKey;

            Data.NoteList noteList = noteAccess.ReadList(Search.KEY(SelectedKey));
            // When no note matches, CurrentNote keeps its previous value, which is null unless an
            // earlier call in the same request set it, and false is still returned.
            if (noteList.Count > 0)
            {
                CurrentNote = noteList[0];
            }

            return false;
        }

        protected override void OnInit(EventArgs e)
        {
            // The strings are loaded before anything else, because later members and Page_Load use
            // m_StrResMgr.
            SetInterfaceStrings();

            InitializeComponent();

            // Each arrow first runs the client confirmation with the save-flag field; the click
            // posts back only when that script returns true. The server handlers are then
            // attached.
            PreviousNoteButton.OnClientClick = "return ConfirmSaveNote('" + hidSaveNote.ClientID + "');";
            PreviousNoteButton.Click += new System.Web.UI.ImageClickEventHandler(PreviousNoteButton_Click);
            NextNoteButton.OnClientClick = "return ConfirmSaveNote('" + hidSaveNote.ClientID + "');";
            NextNoteButton.Click += new System.Web.UI.ImageClickEventHandler(NextNoteButton_Click);
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// A filter change notifies the container and rebuilds the content with the new filter.
        /// </summary>
        private void notesGrid_FilterChange(object sender, string filterID)
        {
            OnContentUpdate();
            RefreshContent();
        }

        private void notesGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            OnContentUpdate();
            RefreshContent();
        }

        /// <summary>
        /// SortExpressionManager derives the new ascending or descending expression from the
        /// clicked column and the current expression.
        /// </summary>
        private void notesGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // This returns a new sort expression (ascending / descending)
            SortExpression = (new SortExpressionManager(e, this.SortExpression)).SortExpression;

            OnContentUpdate();
            RefreshContent();
        }

        /// <summary>
        /// A row click switches to Edit, so the RefreshContent call renders the edit form for the
        /// chosen note.
        /// </summary>
        private void notesGrid_RowClick(object sender, System.EventArgs e)
        {
            TabDialog.Mode = MaxTabbedDialogMode.Edit;
            this.noteLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_EDIT_NOTE");
            OnContentUpdate();
            RefreshContent();
        }

        /// <summary>
        /// Creates a fresh manager each time, so keys and button states from an earlier manager are
        /// not carried over.
        /// </summary>
        private void InitButtonManager()
        {
            ButtonManager = new ArrowButtonManager(TabDialog.Page, PreviousNoteButton, NextNoteButton);
        }

        /// <summary>
        /// Saves first when the client asked for it. The selection moves to the previous key only
        /// when that save did not fail, so a failed save keeps the same note open with the user's
        /// input.
        /// </summary>
        private void PreviousNoteButton_Click(object sender, ImageClickEventArgs e)
        {
            SaveCurrentNote();
            InitButtonManager();
            if (ErrorMode != ERROR_MODE_SPECIAL_NOTE_SAVE)
            {
                SelectedKey = ButtonManager.GetPreviousKey(SelectedKey);
            }
            this.TabDialog.Mode = MaxTabbedDialogMode.Edit;
            OnContentUpdate();
            RefreshContent();
        }

        /// <summary>
        /// Same flow as the Previous handler, moving to the next key.
        /// </summary>
        private void NextNoteButton_Click(object sender, ImageClickEventArgs e)
        {
            SaveCurrentNote();
            InitButtonManager();
            if (ErrorMode != ERROR_MODE_SPECIAL_NOTE_SAVE)
            {
                SelectedKey = ButtonManager.GetNextKey(SelectedKey);
            }
            this.TabDialog.Mode = MaxTabbedDialogMode.Edit;
            OnContentUpdate();
            RefreshContent();
        }

        private void SaveCurrentNote()
        {
            // Only an explicit "yes" from the client confirmation triggers a save, and the flag is
            // cleared so the next postback does not save again.
            if (hidSaveNote.Value == "yes")
            {
                if (!this.SaveNote())
                {
                    ErrorMode = ERROR_MODE_SPECIAL_NOTE_SAVE;
                }
                hidSaveNote.Value = "";
            }

            // bind confirmation of closing or moving from directory entry/note with unsaved changes
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "unbindConfirmClose", "UnbindConfirmClose();", true);
            // Unbinding and then binding leaves one close-confirmation handler in place for the
            // note that is shown next.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "bindConfirmClose", "BindConfirmClose();", true);
        }
    }
}
