/*
 * Remembers which column setup each grid last showed. Each grid's choice is cached in session
 * state, falling back to the user's saved defaults, or for the task grid to the stored hotlist
 * setup. Put writes a new choice back to the user record and to the session, and Clear drops it
 * from the session. Every public method first sets m_Grid, because the session key is built from
 * it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.DirectoryServices;  
using System.Text;

using Valraria.Data;
using Valraria.Administrator;
using Valraria.Web.UI;

namespace Valraria.Employee
{
    /// <summary>
    /// Gets the column setup selection from session if the 
    /// session has not value then it will get from database
    /// </summary>
    public class ColumnSetupSelection
    {
        /// <summary>
        /// CAMPAIGNS has the same value as Campaign, so it takes every Campaign branch and uses the
        /// same session key. None matches no case in any switch below.
        /// </summary>
        public enum Grid { AddressBook, CSCase, Opportunity, Campaign, CSCaseFollowing, OpportunityFollowing,
            CampaignFollowing, Task, None, CAMPAIGNS = Campaign };

        /// <summary>
        /// Holds the grid of the current call. SessionID reads it, so it must be set before any
        /// session read or write.
        /// </summary>
        private Grid m_Grid;
        private System.Web.SessionState.HttpSessionState Session;
        private Valraria.Data.AddressBookMaster Master;
        private string LoginString;
        private Valraria.Data.User CurrentUser;
        /// <summary>
        /// Only the MaxPage constructor fills this field; Put reloads it from session before using
        /// it.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        private string SessionID
        {
            get
            {
                // The enum's name is appended, so Grid.Task gives
                // "__LAST_COL_SETUP_SELECTION_FOR_Task".
                return "__LAST_COL_SETUP_SELECTION_FOR_" + m_Grid;
            }
        }

        public ColumnSetupSelection(Valraria.Web.UI.MaxPage Page)
        {
            Session = Page.Session;
            Master = Page.Master;
            LoginString = Page.LoginString;
            // Takes the user and the string manager from the "loggedInUser" and
            // "StringResourceManager" session keys rather than from the page.
            CurrentUser = (Valraria.Data.User)Session["loggedInUser"];
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        }

        /// <summary>
        /// Leaves m_StrResMgr unset, as the third constructor does too.
        /// </summary>
        public ColumnSetupSelection(Valraria.Web.UI.MaxTabbedDialog TabDialog)
        {
            Session = TabDialog.Session;
            Master = TabDialog.Master;
            LoginString = TabDialog.LoginString;
            CurrentUser = TabDialog.CurrentUser;
        }

        public ColumnSetupSelection(System.Web.SessionState.HttpSessionState SessionState, AddressBookMaster oMaster, string sLoginString, Valraria.Data.User oUser)
        {
            Session = SessionState; 
            Master = oMaster;
            LoginString = sLoginString;
            CurrentUser = oUser;
        }

        public string Get(Grid GridType)
        {
            return Get(GridType, true);
        }

        /// <summary>
        /// Get last used column setup for specified grid
        /// </summary>
        /// <param name="GridType">Grid</param>
        /// <param name="UseLastSelection">Set to true to use last selection (not last session)</param>
        /// <returns>ColSetupID or string.empty</returns>
        public string Get(Grid GridType, bool UseLastSelection)
        {
            // This must be set before GetFromSession, whose key depends on it.
            m_Grid = GridType;
            string ColSetupKey = GetFromSession();
            // Only a missing session entry counts as a miss; a cached empty string is returned as
            // it stands.
            if (ColSetupKey == null)
            {
                // On a miss with UseLastSelection false, the method returns empty and writes
                // nothing to the session, so the next call misses again.
                if (!UseLastSelection)
                    return string.Empty;
                ColSetupKey = ReadLastSelection();
                // Caches whatever ReadLastSelection gave, so later calls in the session skip the
                // user record and the database.
                StoreInSession(ColSetupKey);
            }
            return ColSetupKey;
        }

        public string Get(Grid GridType, string DefaultColSetupTitle)
        {
            return Get(GridType, DefaultColSetupTitle, true);
        }

        /// <summary>
        /// Get last used column setup for specified grid, if last column setup is empty then
        /// it will show the column setup with specified title
        /// </summary>
        /// <param name="GridType"></param>
        /// <param name="DefaultColSetupTitle"></param>
        /// <param name="UseLastSelection">Set to true to use last selection (not last session)</param>
        /// <returns>ColSetupID or string.empty</returns>
        public string Get(Grid GridType, string DefaultColSetupTitle, bool UseLastSelection)
        {
            // A null from the inner Get, as Grid.None gives, is not equal to string.Empty, so it
            // skips this fallback and null is returned.
            string ColSetupKey = Get(GridType, UseLastSelection);
            if (ColSetupKey == string.Empty)
            {
                ColumnSetupAccess CSAccess = Master.CreateColumnSetupAccess(LoginString);
                ColumnSetupList CSList = null;
                // Following grids read the same list as their main grid. Grid.None leaves CSList
                // null, which yields an empty key.
                switch (GridType)
                {
                    case (Grid.AddressBook):
                        CSList = CSAccess.ReadAbEntryColumnSetupList();
                        break;
                    case (Grid.CSCase):
                    case (Grid.CSCaseFollowing):
                        CSList = CSAccess.ReadCSCaseColumnSetupList();
                        break;
                    case (Grid.Opportunity):
                    case (Grid.OpportunityFollowing):
                        CSList = CSAccess.ReadOpportunityColumnSetupList();
                        break;
                    case (Grid.Campaign):
                    case (Grid.CampaignFollowing):
                        CSList = CSAccess.ReadCampaignColumnSetupList();
                        break;
                    case (Grid.Task):
                        CSList = CSAccess.ReadTaskColumnSetupList();
                        break;
                }
                if (CSList == null || CSList.Count == 0)
                {
                    ColSetupKey = string.Empty;
                }
                else
                {
                    // There is no break, so if several setups share the title, the last one's key
                    // wins.
                    foreach (ColumnSetup CS in CSList)
                    {
                        if (CS.Name.Value == DefaultColSetupTitle)
                        {
                            ColSetupKey = CS.Key;
                        }
                    }
                    if (ColSetupKey == string.Empty)
                    {
                        // If no setup has the title, the first setup in the list is used instead.
                        ColSetupKey = CSList[0].Key;
                    }
                }
                // The fallback key is cached, so this list is not read again for the grid in this
                // session.
                StoreInSession(ColSetupKey);
            }
            return ColSetupKey;
        }

        private string GetFromSession()
        {
            if (Session[SessionID] == null)
                return null;
            else
                return Session[SessionID] as string;
        }

        private void StoreInSession(string ColSetupKey)
        {
            // Adding under an existing session name overwrites the earlier value.
            Session.Add(SessionID, ColSetupKey);
        }

        private string ReadLastSelection()
        {
            // Except for the task grid, the values come from the in-memory user object, so they
            // reflect any Put already made on that object.
            switch (m_Grid)
            {
                case (Grid.AddressBook):
                    return CurrentUser.DefaultColumnSetups.AddressBookGrid.Value;
                case (Grid.CSCase):
                    return CurrentUser.DefaultColumnSetups.CustomerServiceGrid.Value;
                case (Grid.Opportunity):
                    return CurrentUser.DefaultColumnSetups.OpportunityGrid.Value;
                case (Grid.Campaign):
                    return CurrentUser.DefaultColumnSetups.CampaignGrid.Value;
                case (Grid.CSCaseFollowing):
                    return CurrentUser.DefaultColumnSetups.CustomerServiceFollowingGrid.Value;
                case (Grid.OpportunityFollowing):
                    return CurrentUser.DefaultColumnSetups.OpportunityFollowingGrid.Value;
                // Both CampaignFollowing and Campaign use the CampaignGrid setting, so a Put for
                // either one changes what the other reads.
                case (Grid.CampaignFollowing):
                    return CurrentUser.DefaultColumnSetups.CampaignGrid.Value;
                case (Grid.Task):
                    return GetHotlistGridValue();
                default:
                    return null;
            }
        }

        private string GetHotlistGridValue()
        {
            ColumnSetupAccess CSAccess = Master.CreateColumnSetupAccess(LoginString);
            ColumnSetupList CSList = CSAccess.ReadTaskColumnSetupList();
            Valraria.Data.UserAccess UAccess = Master.CreateUserAccess(LoginString);
            // This is the saved setup id for the task hotlist, compared below against each setup's
            // numeric id.
            int ColSetupId = UAccess.LoadHotlistColumnSetup().Value;

            if (CSList.Count > 0)
            {
                // Index 0 is kept if no id matches. For example, with setups whose ids are 5 and 7
                // and a saved id of 9, the setup with id 5 is returned.
                int index = 0;
                for (int i = 0; i < CSList.Count; i++)
                {
                    if (CSList[i].ColumnSetupId.Value == ColSetupId)
                    {
                        index = i;
                        break;
                    }
                }
                return CSList[index].Key.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Update persistent column selection for user.
        /// </summary>
        /// <param name="GridType"></param>
        /// <param name="NewColumnSetupKey"></param>
        /// <exception cref="System.Exception">Throws when unable to save to back-end.</exception>
        public void Put(Grid GridType, string NewColumnSetupKey)
        {
            // A null or empty key returns at once, with no change to the user or the session.
            if (string.IsNullOrEmpty(NewColumnSetupKey))
                return;

            m_Grid = GridType;
            // These branches change only the in-memory user object; nothing is saved until the
            // Update call below.
            switch (m_Grid)
            {
                case (Grid.AddressBook):
                    CurrentUser.DefaultColumnSetups.AddressBookGrid.Value = NewColumnSetupKey;
                    break;
                case (Grid.CSCase):
                    CurrentUser.DefaultColumnSetups.CustomerServiceGrid.Value = NewColumnSetupKey;
                    break;
                case (Grid.Opportunity):
                    CurrentUser.DefaultColumnSetups.OpportunityGrid.Value = NewColumnSetupKey;
                    break;
                case (Grid.Campaign):
                    CurrentUser.DefaultColumnSetups.CampaignGrid.Value = NewColumnSetupKey;
                    break;
                case (Grid.CSCaseFollowing):
                    CurrentUser.DefaultColumnSetups.CustomerServiceFollowingGrid.Value = NewColumnSetupKey;
                    break;
                case (Grid.OpportunityFollowing):
                    CurrentUser.DefaultColumnSetups.OpportunityFollowingGrid.Value = NewColumnSetupKey;
                    break;
                case (Grid.CampaignFollowing):
                    CurrentUser.DefaultColumnSetups.CampaignGrid.Value = NewColumnSetupKey;
                    break;
                // The task choice is saved right away through its own call. The user Update below
                // still runs.
                case (Grid.Task):
                    Valraria.Data.UserAccess UAccess = Master.CreateUserAccess(LoginString);
                    ColumnSetupAccess CSAccess = Master.CreateColumnSetupAccess(LoginString);
                    ColumnSetupList CSList = CSAccess.ReadTaskColumnSetupList();
                    // Looks the setup up in the list by key to get its numeric id. This call sits
                    // outside the try block, so its errors are not wrapped.
                    UAccess.SaveHotlistColumnSetup(CSList[NewColumnSetupKey].ColumnSetupId);
                    break;
            }

            try
            {
                // Saves the whole user record, so any other unsaved changes on it are written too.
                Valraria.Data.UserAccess UserAccess = Master.CreateUserAccess(LoginString);
                UserAccess.Update(CurrentUser);

                // The session is updated only after the save succeeds.
                StoreInSession(NewColumnSetupKey);
            }
            catch // other dB error
            {
                // Reloaded here because only one constructor sets m_StrResMgr. The original
                // exception is replaced by one that carries the localized message.
                m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
                throw new Exception(m_StrResMgr.GetString(-1, "MSG_UNABLE_STORE_LATEST_COL_SETUP_SEL"));
            }
        }

        /// <summary>
        /// This clears the selected grid.
        /// </summary>
        /// <param name="GridType">The type of grid you want to clear session.</param>
        internal void Clear(Grid GridType)
        {
            m_Grid = GridType; //set grid type.
            Session.Remove(SessionID); //clears the selected grid from session.
        }
    }
}
