/*
 * Remembers which column setup a user has chosen for each dashboard grid, caching the chosen key
 * in the ASP.NET session and saving it on the user's stored default column setups. Get looks in
 * the session first, under a name built from the grid. On a miss it can fall back to the user's
 * saved preference and copy that into the session. The overload that takes a title goes further
 * and picks a setup by that title, or the first one, from the grid's column setup list. Put writes
 * a new key to the user's preferences (or, for the task grid, to the saved hotlist setting),
 * updates the user record and then refreshes the session. Each entry point sets m_Grid before
 * SessionID or ReadLastSelection read it.
 */
using System;
using System.Web.SessionState;
using Valraria.Web.UI;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Dashboard {
    public class ColumnSetupSelection {
        /// <summary>
        /// Grids whose selection is tracked; None is the starting value of m_Grid and makes
        /// ReadLastSelection return null.
        /// </summary>
        public enum Grid {
            AddressBook,
            CSCase,
            Opportunity,
            Campaign,
            CSCaseFollowing,
            OpportunityFollowing,
            CampaignFollowing,
            Task,
            None
        }

        /// <summary>
        /// Grid the current call works on, shared by the public methods and the private helpers; it
        /// decides both the session slot name and which saved preference is read.
        /// </summary>
        private Grid m_Grid = Grid.None;
        private string SessionID
        {
            get
            {
                // One session slot per grid, e.g. Grid.Task gives
                // "__LAST_COL_SETUP_SELECTION_FOR_Task", so each grid's selection is cached
                // separately.
                return "__LAST_COL_SETUP_SELECTION_FOR_" + m_Grid.ToString();
            }
        }
        private HttpSessionState Session;
        private AddressBookMaster Master;
        private string LoginString;
        private User CurrentUser;
        private StrResourceMgr m_StrResMgr;
        
        /// <summary>
        /// The current user and the string resource manager are taken from session entries, so
        /// those entries must already be set when the page builds this object.
        /// </summary>
        public ColumnSetupSelection(MaxPage Page) {
            Session = Page.Session;
            Master = Page.Master;
            LoginString = Page.LoginString;
            CurrentUser = (User)Session["loggedInUser"];
            m_StrResMgr = (StrResourceMgr)Session["stringResourceMgr"];
        }

        /// <summary>
        /// Unlike the page constructor, this one leaves m_StrResMgr unset; Put reads it from the
        /// session when it needs it.
        /// </summary>
        public ColumnSetupSelection(MaxTabbedDialog TabDialog)
        {
            Session = TabDialog.Session;
            Master = TabDialog.Master;
            LoginString = TabDialog.LoginString;
            CurrentUser = TabDialog.CurrentUser;    
        }

        /// <summary>
        /// Lets callers supply the session, master, login string and user directly; m_StrResMgr is
        /// again left for Put to read from the session.
        /// </summary>
        public ColumnSetupSelection(HttpSessionState SessionState, AddressBookMaster oMaster, string sLoginString, User oUser)
        {
            Session = SessionState;
            Master = oMaster;
            LoginString = sLoginString;
            CurrentUser = oUser;
        }

        /// <summary>
        /// Same as Get with UseLastSelection true, so a session miss falls back to the user's saved
        /// preference.
        /// </summary>
        public String Get(Grid GridType) {
            return Get(GridType, true);
        }

        /// <summary>
        /// Returns the cached key if the session has one. On a miss with UseLastSelection false, it
        /// returns String.Empty and leaves the session untouched. Otherwise it reads the saved
        /// preference and caches it, even when that read gives null or an empty string.
        /// </summary>
        public String Get(Grid GridType, bool UseLastSelection) {
            m_Grid = GridType;
            String ColSetupKey = GetFromSession();
            if (ColSetupKey == null && !UseLastSelection)
            {
                return String.Empty;
            }
            else if (ColSetupKey == null) {
                // ReadLastSelection gives null for Grid.None; a null stored here reads back as a
                // miss, so the next call repeats this lookup.
                ColSetupKey = ReadLastSelection();
                StoreInSession(ColSetupKey);
            }

            return ColSetupKey;
        }

        public String Get(Grid GridType, string DefaultColSetupTitle)
        {
            return Get(GridType, DefaultColSetupTitle, true);
        }

        public String Get(Grid GridType, string DefaultColSetupTitle, bool UseLastSelection)
        {
            // A null from the stored preference is treated like String.Empty, so the default
            // search below runs.
            string key = Get(GridType, UseLastSelection);
            
            // Runs only when neither the session nor, if allowed, the saved preference gave a key.
            if(String.IsNullOrEmpty(key))
            {
                ColumnSetupAccess csa = Master.CreateColumnSetupAccess(LoginString);
                ColumnSetupList csl = null;
                // Each Following grid shares the list of its base grid; Grid.None matches no case,
                // leaving csl null and the key empty.
                switch (GridType)
                {

                    case Grid.AddressBook:
                        csl = csa.ReadAbEntryColumnSetupList();
                        break;
                    case Grid.CSCase:
                    case Grid.CSCaseFollowing:
                        csl = csa.ReadCSCaseColumnSetupList();
                        break;
                    case Grid.Opportunity:
                    case Grid.OpportunityFollowing:
                        csl = csa.ReadOpportunityColumnSetupList();
                        break;
                    case Grid.Campaign:
                    case Grid.CampaignFollowing:
                        csl = csa.ReadCampaignColumnSetupList();
                        break;
                    case Grid.Task:
                        csl = csa.ReadTaskColumnSetupList();
                        break;
                }
                
                if(csl == null || csl.Count == 0)
                {
                    key = string.Empty;
                }else{
                    // The loop has no break, so if several setups carry DefaultColSetupTitle, the
                    // last one in the list wins.
                    foreach (ColumnSetup cs in csl)
                    {
                        if(cs.Name.Value == DefaultColSetupTitle)
                        {
                            key = cs.Key;
                        }
                    }
                    // With no title match, the first setup is used, e.g. titles [A, B] with
                    // default C gives A's key.
                    if (String.IsNullOrEmpty(key))
                    {
                        key = csl[0].Key;
                    }
                }
                
                // A cached empty string is not null, so the two-argument Get returns it without
                // reading the saved preference again, but this method still repeats the list
                // search on the next call.
                StoreInSession(key);
                
            }
            return key;
        }


        /// <summary>
        /// Returns null both when the slot is absent and when it holds something other than a
        /// string.
        /// </summary>
        private String GetFromSession() {
            if (Session[SessionID] == null) {
                return null;
            } else {
                return Session[SessionID] as string;
            }
        }

        private void StoreInSession(String ColSetupKey) {
            // Session.Add overwrites any value already stored under the same name.
            Session.Add(SessionID, ColSetupKey);
        }

        /// <summary>
        /// Reads the saved key for m_Grid from the user's default column setups; the task grid
        /// instead gets its key from the hotlist setting.
        /// </summary>
        private String ReadLastSelection() {
            switch (m_Grid)
            {
                case Grid.AddressBook: return CurrentUser.DefaultColumnSetups.AddressBookGrid.Value;
                case Grid.CSCase: return CurrentUser.DefaultColumnSetups.CustomerServiceGrid.Value;
                case Grid.Opportunity: return CurrentUser.DefaultColumnSetups.OpportunityGrid.Value;
                case Grid.Campaign: return CurrentUser.DefaultColumnSetups.CampaignGrid.Value;
                case Grid.CSCaseFollowing: return CurrentUser.DefaultColumnSetups.CustomerServiceFollowingGrid.Value;
                case Grid.OpportunityFollowing: return CurrentUser.DefaultColumnSetups.OpportunityFollowingGrid.Value;
                case Grid.CampaignFollowing: return CurrentUser.DefaultColumnSetups.CampaignGrid.Value;
                case Grid.Task: return GetHotlistGridValue();
                default: return null;
            }
        }

        /// <summary>
        /// Maps the stored hotlist setup id to a key in the task list, e.g. ids [4, 9, 12] with
        /// stored id 9 gives index 1 and that setup's key. An unmatched id falls back to index 0,
        /// and an empty list gives String.Empty.
        /// </summary>
        private String GetHotlistGridValue()
        {
            ColumnSetupAccess csa = Master.CreateColumnSetupAccess(LoginString);
            ColumnSetupList csl = csa.ReadTaskColumnSetupList();
            UserAccess ua = Master.CreateUserAccess(LoginString);
            int hlCS = ua.LoadHotlistColumnSetup().Value;

            if (csl.Count > 0)
            {
                //Get the index for the column setup that matches the current setting.
                int defaultIndex = 0;
                for (int i = 0; i < csl.Count; i++)
                {
                    if (csl[i].ColumnSetupId.Value == hlCS)
                    {
                        defaultIndex = i;
                        break;
                    }
                }

                //Get the task grid value.
                return csl[defaultIndex].Key.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Null or empty keys are ignored without touching the session or the user record.
        /// </summary>
        public void Put(Grid GridType, String NewColumnSetupKey) {
            if (String.IsNullOrEmpty(NewColumnSetupKey))
            {
                return;
            }

            m_Grid = GridType;
            switch (m_Grid)
            {
                case Grid.AddressBook: CurrentUser.DefaultColumnSetups.AddressBookGrid.Value = NewColumnSetupKey; break;
                case Grid.CSCase: CurrentUser.DefaultColumnSetups.CustomerServiceGrid.Value = NewColumnSetupKey; break;
                case Grid.Opportunity: CurrentUser.DefaultColumnSetups.OpportunityGrid.Value = NewColumnSetupKey; break;
                case Grid.Campaign: CurrentUser.DefaultColumnSetups.CampaignGrid.Value = NewColumnSetupKey; break;
                case Grid.CSCaseFollowing: CurrentUser.DefaultColumnSetups.CustomerServiceFollowingGrid.Value = NewColumnSetupKey; break;
                case Grid.OpportunityFollowing: CurrentUser.DefaultColumnSetups.OpportunityFollowingGrid.Value = NewColumnSetupKey; break;
                case Grid.CampaignFollowing: CurrentUser.DefaultColumnSetups.CampaignGrid.Value = NewColumnSetupKey; break;
                case Grid.Task:
                    {
                        UserAccess ua = Master.CreateUserAccess(LoginString);
                        ColumnSetupAccess csa = Master.CreateColumnSetupAccess(LoginString);
                        ColumnSetupList csl = csa.ReadTaskColumnSetupList();
                        // The task list is indexed by the new key, and the hotlist setting stores
                        // the matching setup's id rather than the key itself.
                        ua.SaveHotlistColumnSetup(csl[NewColumnSetupKey].ColumnSetupId);
                        break;
                    }
            }

            //if store goes bad then column setup selection does not work.
            try
            {
                // The user record is written before the session is refreshed, so a failed update
                // leaves the previous session value in place.
                UserAccess ua = Master.CreateUserAccess(LoginString);
                ua.Update(CurrentUser);
                StoreInSession(NewColumnSetupKey);
            }catch(Exception)
            {
                // Read here because two constructors never set m_StrResMgr; any failure in the
                // update or the session write is replaced by a localised message, and the original
                // exception is dropped.
                m_StrResMgr = (StrResourceMgr)Session["stringResourceMgr"];
                throw new Exception(m_StrResMgr.GetString(-1, "MSG_UNABLE_STORE_LATEST_COL_SETUP_SEL"));
            }

        }

        /// <summary>
        /// Drops the cached key for the grid, so the next Get goes back to the saved preference or
        /// the default search.
        /// </summary>
        internal void Clear(Grid GridType) {
            m_Grid = GridType;
            Session.Remove(SessionID);            
        }

    }
}
