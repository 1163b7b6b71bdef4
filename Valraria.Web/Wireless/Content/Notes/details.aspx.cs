/*
 * Shows the details of one note on a mobile page, or sends the user on to the note's modify or
 * delete page. Page_Load checks access and reads the "key" and "parentkey" query values. Only when
 * both are present does DisplayTombstone load the note and build the output assistant. It then
 * either redirects through ManageActions or renders the note with DisplayNote. DisplayNote turns
 * the note's creator, owner and read-access keys into display names with at most one batched user
 * query and one group query, whose filters SetSearchStrings builds.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless.Content.Notes
{
    public class Details : MobilePage, IRequiresSessionState
    {
        public const bool DoNotShowEmptyRows = true;

        protected DeviceSpecific iPhone;
        protected DeviceSpecific DeviceSpecific1;
        protected Panel detailsPanel;
        protected Image backLink;
        protected Image mainLink;
        protected Label lblABSpace;
        protected Image mainABLink;
        protected Label lblOppSpace;
        protected Image mainOppLink;
        protected Label lblCSCasesSpace;
        protected Image mainCSCasesLink;
        protected Image mainCalendarLink;
        protected Label lblCLibrarySpace;
        protected Image mainCLibraryLink;
        protected Label lblDashBoardsSpace;
        protected Image mainDashboardsLink;
        protected Form Form1;

        private Encodable CurrentKey;
        private Encodable ParentKey;
        private Valraria.Data.Note CurrentEntry;
        private Valraria.Data.NoteAccess eAccess;
        private Valraria.Wireless.DetailsOutput.Notes.NoteDetailsOutputAssistant noteDet;
        private Valraria.Administrator.StrResourceMgr m_StrMgr;
        private string Title;
        /// <summary>
        /// The sentinel "-none-" is what ManageActions compares against to decide that no action
        /// was requested.
        /// </summary>
        private string CurrentAction = "-none-";

        public Details()
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Trace.IsEnabled = false;
            Trace.TraceMode = TraceMode.SortByTime;
            Trace.Warn("PageLoad started...");

            SessionManagement.CheckAccess(this);
            BackLinkManagement.Set(this, "blNoteDetailsPage");
            // The back image returns through browser history, not through a stored URL.
            backLink.NavigateUrl = "javascript:history.go(-1)";

            // Every field label in DisplayNote is looked up through this session-held manager.
            m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

            if (Request.QueryString["key"] != null)
            {
                CurrentKey = new Encodable(this, "key");
            }
            if (Request.QueryString["parentkey"] != null)
            {
                ParentKey = new Encodable(this, "parentkey");
            }

            Trace.Write("PageLoad init ended...");

            // Both keys are required because DisplayTombstone reads CurrentKey.Value and the
            // action URLs take ParentKey.
            if (Request.QueryString["key"] != null && Request.QueryString["parentkey"] != null)
            {
                DisplayTombstone();
            }

            Trace.Warn("PageLoad ended...");
        }

        /// <summary>
        /// Returns true for any action other than "-none-", even one matched by neither case. In
        /// that case nothing redirects, but DisplayTombstone still skips rendering, so the panel
        /// stays empty.
        /// </summary>
        private bool ManageActions()
        {
            CurrentAction = noteDet.GetAction(this);
            if (CurrentAction == "-none-")
            {
                return false;
            }

            switch (CurrentAction)
            {
                case "MODIFY":
                    // The edit page's back link is cleared before leaving this page.
                    BackLinkManagement.Clear(this, "blNoteEditPage");
                    RedirectToMobilePage(UrlManagement.NoteModifyUrl(CurrentKey, ParentKey));
                    break;
                case "DELETE":
                    BackLinkManagement.Clear(this, "blNoteDeletePage");
                    RedirectToMobilePage(UrlManagement.NoteDeleteUrl(CurrentKey, ParentKey));
                    break;
            }
            return true;
        }

        private void DisplayTombstone()
        {
            Valraria.Data.AddressBookMaster abMaster = SessionManagement.ABMaster(this);
            string loginString = SessionManagement.LoginString(this);
            eAccess = abMaster.CreateNoteAccess(loginString);
            CurrentEntry = MaxData.getNoteByKey(eAccess, CurrentKey.Value);

            // noteDet must exist before ManageActions runs, because ManageActions asks it for the
            // requested action.
            noteDet = new Valraria.Wireless.DetailsOutput.Notes.NoteDetailsOutputAssistant(detailsPanel, CurrentEntry, true, m_StrMgr);

            if (!ManageActions())
            {
                // This sets the assistant's own property, not the page constant of the same name.
                noteDet.DoNotShowEmptyRows = true;
                noteDet.DisplayActions();
                Trace.Write("Tombstone init ended");
                DisplayNote();
            }
        }

        private void DisplayNote()
        {
            Valraria.Data.Note note = CurrentEntry;
            Valraria.Data.AddressBookMaster abMaster = SessionManagement.ABMaster(this);
            string loginString = SessionManagement.LoginString(this);
            Valraria.Data.UserAccess userAccess = abMaster.CreateUserAccess(loginString);

            Trace.Write("0");

            // Unresolved roles keep these defaults: an empty creator name and "Public" for both
            // access names.
            string creatorName = "";
            string fullAccessName = "Public";
            string readAccessName = "Public";
            bool ownerFound = false;
            bool readAccessFound = false;
            bool creatorFound = false;
            // Each filter starts as "OR(" and gains one "key," entry per matching role.
            string userSearch = "OR(";
            string groupSearch = "OR(";

            // An empty key returns true, which marks that role as already resolved so the lookups
            // skip it. A non-empty key returns false and is added to one filter.
            creatorFound = SetSearchStrings(ref userSearch, ref groupSearch, note.Creator.Value);
            ownerFound = SetSearchStrings(ref userSearch, ref groupSearch, note.Owner.Value);
            readAccessFound = SetSearchStrings(ref userSearch, ref groupSearch, note.ReadAccess.Value);

            Valraria.Data.UserList users = new Valraria.Data.UserList();
            // A trailing comma means at least one key was added. For example, "OR(k1,k2," becomes
            // "OR(k1,k2)". An untouched "OR(" has no comma, so no query runs and users stays
            // empty.
            if (userSearch.EndsWith(","))
            {
                userSearch = userSearch.Substring(0, userSearch.Length - 1) + ")";
                users = userAccess.ReadListLight(userSearch);
            }

            Trace.Write("1");

            // For each role, the first user whose key matches supplies the friendly name. The
            // creator is resolved only here, never against groups.
            foreach (Valraria.Data.User user in users)
            {
                if (!creatorFound && user.Key.CompareTo(note.Creator.Value) == 0)
                {
                    creatorName = userAccess.GetUsersFriendlyName(user.UserId.Value);
                    creatorFound = true;
                }
                if (!ownerFound && user.Key.CompareTo(note.Owner.Value) == 0)
                {
                    fullAccessName = userAccess.GetUsersFriendlyName(user.UserId.Value);
                    ownerFound = true;
                }
                if (!readAccessFound && user.Key.CompareTo(note.ReadAccess.Value) == 0)
                {
                    readAccessName = userAccess.GetUsersFriendlyName(user.UserId.Value);
                    readAccessFound = true;
                }
            }

            Trace.Write("2");

            // Groups are read only while the owner or read access is still unresolved after the
            // user pass.
            if (!ownerFound || !readAccessFound)
            {
                Valraria.Data.GroupList groups = new Valraria.Data.GroupList();
                if (groupSearch.EndsWith(","))
                {
                    groupSearch = groupSearch.Substring(0, groupSearch.Length - 1) + ")";
                    Valraria.Data.GroupAccess groupAccess = abMaster.CreateGroupAccess(loginString);
                    groups = groupAccess.ReadList(groupSearch);
                }

                foreach (Valraria.Data.Group group in groups)
                {
                    if (!ownerFound && group.Key.CompareTo(note.Owner.Value) == 0)
                    {
                        // Group names are shown in square brackets to set them apart from user
                        // names.
                        fullAccessName = "[" + group.Name.Value + "]";
                        ownerFound = true;
                    }
                    if (!readAccessFound && group.Key.CompareTo(note.ReadAccess.Value) == 0)
                    {
                        readAccessName = "[" + group.Name.Value + "]";
                        readAccessFound = true;
                    }
                }
            }

            Trace.Write("3");

            // The parent's name comes from the session, not from the note.
            Title = "Note for " + SessionManagement.GetSessionString(this, "__note_parentname");
            noteDet.DisplayTitle(Title);
            noteDet.DisplayField(m_StrMgr.GetString(-1, "FLD_NOTE_DATE"), Common.WriteDate(this, note.DateTime.Value));
            noteDet.DisplayField(m_StrMgr.GetString(-1, "FLD_NOTE_TIME"), Common.WriteTime(this, note.DateTime.Value));
            noteDet.DisplayField(m_StrMgr.GetString(-1, "FLD_NOTE_TYPE"), note.TypeName);
            noteDet.DisplayField(note.Category);
            noteDet.DisplayField(m_StrMgr.GetString(-1, "FLD_NOTE_CREATOR"), creatorName);
            noteDet.DisplayField(m_StrMgr.GetString(-1, "FLD_NOTE_FULL_ACCESS"), fullAccessName);
            noteDet.DisplayField(m_StrMgr.GetString(-1, "FLD_NOTE_READ_ACCESS"), readAccessName);
            // Only the note text is HTML-encoded before display. The other field values are passed
            // through as they are.
            noteDet.DisplayLongTextField(m_StrMgr.GetString(-1, "FLD_NOTE_TEXT"), Server.HtmlEncode(note.Text.ToString()));

            Trace.Write("4");

            // DisplayEnd is called after every field has been written.
            noteDet.DisplayEnd();
        }

        /// <summary>
        /// Appends the key to the user filter when its object type is 5, or to the group filter
        /// when it is 6. A key of any other type is added to neither filter, and that role keeps
        /// its default name.
        /// </summary>
        private bool SetSearchStrings(ref string SearchString, ref string GroupSearchString, string sKey)
        {
            if (sKey.Length == 0)
            {
                return true;
            }

            if (ObjectType.GetObjectType(sKey) == 5)
            {
                SearchString = SearchString + Search.KEY(sKey) + ",";
            }
            else if (ObjectType.GetObjectType(sKey) == 6)
            {
                GroupSearchString = GroupSearchString + Search.KEY(sKey) + ",";
            }
            return false;
        }

        protected override void OnInit(EventArgs e)
        {
            // Components are set up before the base class runs its own initialisation.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
