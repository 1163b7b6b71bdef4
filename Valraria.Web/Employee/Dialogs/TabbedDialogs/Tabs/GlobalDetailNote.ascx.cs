/*
 * Provides the tab of a tabbed dialog where a user writes a note in a rich-text editor and picks
 * its owner, read access and category, with a hidden field for an important flag. OnInit loads
 * interface strings from the session's resource manager, and on a first load Page_Load fills the
 * dropdowns from option lists shaped by the user's rights and sets the editor's length limits. The
 * dialog's shared MainContentDataStorage table carries the values between windows: SaveData writes
 * them and LoadDialogData reads them back on a window switch. A user without the note insert right
 * gets a read-only editor and disabled dropdowns.
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs {
    using System;
    using System.Collections;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Valraria.Administrator;
    using Valraria.Data;
    using Valraria.Web;
    using Valraria.Web.UI;
    using Karamasoft.WebControls.UltimateEditor;
    using Karamasoft.WebControls.UltimateSpell;
    
    
    public class GlobalEditNote : MaxGlobalEditContentControl {
        protected HtmlInputHidden hidHtmlMode;
        protected HtmlInputHidden hidMarkImportant;
        protected Label noteLabel;
        protected UltimateEditor UltimateEditor1;
        protected UltimateSpell UltimateSpell;
        protected DropDownList noteOwner;
        protected DropDownList noteReadAccess;
        protected TableCell noteCategoryCell;
        protected DropDownList noteCategory;
        protected Table Table3;
        protected Table Table1;
        /// <summary>
        /// Taken from the session in SetInterfaceStrings during OnInit; Page_Load relies on it
        /// already being set.
        /// </summary>
        private StrResourceMgr m_StrResMgr;
        protected System.Web.UI.WebControls.Panel panelNoteEdit;
        protected HtmlGenericControl winTabContent;
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Fills the four interface strings before calling DataBind, so any binding expression that
        /// reads them sees the resource text rather than the empty default.
        /// </summary>
        private void SetInterfaceStrings() {
            this.m_StrResMgr = ((StrResourceMgr)(this.Session["StringResourceManager"]));
            this.interfaceStringDetails = this.m_StrResMgr.GetString(-1, "GEN_TXT_DETAILS");
            this.interfaceStringFullAccess = this.m_StrResMgr.GetString(-1, "GEN_DEFAULT_NOTE_FULL_ACCESS");
            this.interfaceStringReadAccess = this.m_StrResMgr.GetString(-1, "GEN_DEFAULT_NOTE_READ_ACCESS");
            this.interfaceStringCategory = this.m_StrResMgr.GetString(-1, "GEN_DEFAULT_NOTE_CATEGORY");
            // translate labels from strings
            this.DataBind();
        }
        /// <summary>
        /// The client ID declarations are written on every request, not just the first load.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            this.Response.Write(SessionVars.ClientIDDeclaration(this.noteOwner));
            this.Response.Write(SessionVars.ClientIDDeclaration(this.noteReadAccess));
            if ((this.Custom_IsPostBack == false)) {
                this.noteLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_NOTE_ADD_TXT");
                Note note = new Note();
                // The address book key must be in the session; calling ToString on a missing entry
                // throws.
                note.SetFieldLabels(this.Session["CurrentAddressBookKey"].ToString());
                this.PrepareCombos(note);
                this.UltimateEditor1.MaxHtmlCount = note.RichText.MaximumCharacters;
                this.UltimateEditor1.MaxCharCount = note.Text.MaximumCharacters;
            }
            // Runs after the first-load setup, so saved values overwrite the defaults just
            // prepared.
            if (TabDialog.IsWindowSwitch) {
                this.LoadDialogData();
            }
            // Checked last, so the read-only state applies whatever the earlier steps set up.
            if ((this.TabDialog.CurrentUser.Rights.NoteInsert.Value == false)) {
                this.noteLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_NOTE_INSERT_RIGHT");
                this.UltimateEditor1.ReadOnly = true;
                this.noteOwner.Enabled = false;
                this.noteOwner.CssClass = "toolbar_entry_white_disabled";
                this.noteReadAccess.Enabled = false;
                this.noteReadAccess.CssClass = "toolbar_entry_white_disabled";
                this.noteCategory.Enabled = false;
                this.noteCategory.CssClass = "toolbar_entry_white_disabled";
            }
        }
        /// <summary>
        /// Does nothing when the storage table is null.
        /// </summary>
        private void LoadDialogData() {
            Hashtable hashtable = this.TabDialog.MainContentDataStorage;
            if ((hashtable != null)) {
                // The editor HTML is stored under its client ID plus "h" (see SaveData).
                string editorID = (this.UltimateEditor1.ClientID + "h");
                // Every key in the table is offered to each of the four controls through
                // LoadControlData, which receives the whole table.
                foreach (object key in hashtable.Keys) {
                    if ((key.ToString() == editorID)) {
                        // Decodes the HTML that SaveData encoded, then restores the limits from a
                        // fresh Note.
                        this.UltimateEditor1.EditorHtml = this.Server.HtmlDecode(hashtable[key] as string);
                        Note note = new Note();
                        this.UltimateEditor1.MaxHtmlCount = note.RichText.MaximumCharacters;
                        this.UltimateEditor1.MaxCharCount = note.Text.MaximumCharacters;
                    }
                    base.LoadControlData((key as string), this.hidMarkImportant, hashtable);
                    base.LoadControlData((key as string), this.noteCategory, hashtable);
                    base.LoadControlData((key as string), this.noteReadAccess, hashtable);
                    base.LoadControlData((key as string), this.noteOwner, hashtable);
                }
            }
        }
        /// <summary>
        /// Builds the owner, read-access and category option lists for a new note, limited by the
        /// current user's rights.
        /// </summary>
        private void PrepareCombos(Note note) {
            OptionAccess opta = this.TabDialog.Master.CreateOptionAccess(this.TabDialog.LoginString);
            // Passes in the cached user list, which is null on the first call, and stores the
            // result back in the session so later calls can reuse it.
            opta.SetSortedUserList(this.Session["__optionAccessUserCache"]);
            this.Session["__optionAccessUserCache"] = opta.GetSortedUserList();
            OptionList ownerList = opta.ReadList(note.Owner, true);
            OptionList readList = opta.ReadList(note.ReadAccess, true);
            User currentUser = this.TabDialog.CurrentUser;
            if ((currentUser.Rights.AllowPublicEntries.Value == false)) {
                this.noteReadAccess.Enabled = this.noteOwner.Enabled = true;
            }
            // The match is exact and case-sensitive, so options whose display value is not
            // literally "Public" are dropped. With no such option, the list ends up empty.
            if ((currentUser.Rights.AllowPrivateEntries.Value == false)) {
                this.noteOwner.Items.Clear();
                this.noteReadAccess.Items.Clear();
                foreach (Option option in ownerList) {
                    if ((option.DisplayValue == "Public")) {
                        this.noteOwner.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
                    }
                }
                foreach (Option option in readList) {
                    if ((option.DisplayValue == "Public")) {
                        this.noteReadAccess.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
                    }
                }
            }
            else {
                MaxData.BindOptionList(this.noteOwner, ownerList);
                MaxData.BindOptionList(this.noteReadAccess, readList);
            }
            // Preselects the current user in read access. If FindByValue finds no item with the
            // user's key, the selection stays as it was.
            if ((string.IsNullOrEmpty(this.noteOwner.SelectedValue) == false)) {
                ListItem li = this.noteReadAccess.Items.FindByValue(this.TabDialog.CurrentUser.Key);
                if ((li != null)) {
                    li.Selected = true;
                }
            }
            // Companies, contacts and individuals share category lists with AbEntry; any type not
            // listed falls back to 0.
            int objectType = 0;
            switch (ObjectType.GetObjectType(this.TabDialog.CurrentEntryKey)) {
                case ObjectType.Opportunity:
                    objectType = ObjectType.Opportunity;
                    break;
                case ObjectType.CsCase:
                    objectType = ObjectType.CsCase;
                    break;
                case ObjectType.AbEntry:
                case ObjectType.Company:
                case ObjectType.Contact:
                case ObjectType.Individual:
                    objectType = ObjectType.AbEntry;
                    break;
            }
            // The ownerList variable is reused here to hold the category options, which are read
            // for the object type chosen above.
            ownerList = opta.ReadList(note.Category.OptionListId, note.Category.FieldName, note.Category.Value, objectType);
            MaxData.BindOptionList(this.noteCategory, ownerList);
            // Index 0 is always a blank item, so leaving the category unset is a valid choice.
            this.noteCategory.Items.Insert(0, string.Empty);
        }
        public override bool SaveData() {
            Hashtable store = this.TabDialog.MainContentDataStorage;
            // The editor HTML is stored HTML-encoded under its client ID plus "h", as the client posts it,
            // while the other fields go through SaveControlData.
            store[this.UltimateEditor1.ClientID + "h"] = this.Server.HtmlEncode(this.UltimateEditor1.EditorHtml);
            // The four values are keyed by UniqueID. LoadDialogData later offers every stored key
            // back to the same four controls.
            MaxGlobalEditContentControl.SaveControlData(this.hidMarkImportant.UniqueID, this.hidMarkImportant.Value, store);
            MaxGlobalEditContentControl.SaveControlData(this.noteCategory.UniqueID, this.noteCategory.SelectedValue, store);
            MaxGlobalEditContentControl.SaveControlData(this.noteReadAccess.UniqueID, this.noteReadAccess.SelectedValue, store);
            MaxGlobalEditContentControl.SaveControlData(this.noteOwner.UniqueID, this.noteOwner.SelectedValue, store);
            // The only return in the method, so saving always reports success.
            return true;
        }
        /// <summary>
        /// Attaches client-side after-click scripts to three toolbar items by ID and leaves all
        /// other items untouched. For example, with an editor client ID of "t_UltimateEditor1",
        /// CreateLink gets CreateLinkAfterClick('t_UltimateEditor1','../../../Email');. The other
        /// two items also pass the client ID of a hidden field, so the script can record the HTML
        /// mode or the important flag for the postback.
        /// </summary>
        protected void UltimateEditor1_ToolbarItemRender(object sender, Karamasoft.WebControls.UltimateEditor.ToolbarItemRenderEventArgs e) {
            if ((e.ToolbarItem.ID == "CreateLink")) {
                e.ToolbarItem.OnAfterClick = (("CreateLinkAfterClick(\'" 
                                + (this.UltimateEditor1.ClientID + "\',\'../../../Email\');")));
            }
            if ((e.ToolbarItem.ID == "ViewHtml")) {
                e.ToolbarItem.OnAfterClick = ((("ViewHtmlAfterClick(\'" 
                                + (this.UltimateEditor1.ClientID + ("\'," 
                                + (("\'" + this.hidHtmlMode.ClientID) + "\');"))))));
            }
            // The hidden field set here is the one whose value SaveData stores.
            if ((e.ToolbarItem.ID == "MarkImportant")) {
                e.ToolbarItem.OnAfterClick = ((("MarkImportantAfterClick(\'" 
                                + (this.UltimateEditor1.ClientID + "\',\'" 
                                + (this.hidMarkImportant.ClientID + "\');")))));
            }
        }
        /// <summary>
        /// Strings and m_StrResMgr are set before base initialisation, and so before Page_Load uses
        /// the resource manager.
        /// </summary>
        override protected void OnInit(EventArgs e) {
            this.SetInterfaceStrings();
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent() {
        }
        /// <summary>
        /// The four strings stay empty until SetInterfaceStrings replaces them with resource text.
        /// </summary>
        protected string interfaceStringDetails = "";
        
        protected string interfaceStringFullAccess = "";
        
        protected string interfaceStringReadAccess = "";
        
        protected string interfaceStringCategory = "";
    }
}
