/*
 * Static helpers shared by the employee web pages: they look up address-book entries, cases,
 * opportunities, campaigns, articles, users and groups through the data-access objects passed in,
 * turn them into display names, dates and status icons, and attach small client-side scripts to
 * controls. Many lookups that receive a Page or session state keep their results in ASP.NET
 * session state under fixed or per-key names, so a value read once is served from session for the
 * rest of that session. Several helpers rely on session entries filled elsewhere, such as "maxAb",
 * "loginString", "loggedInUser" and "CurrentAddressBookKey". The user-list helpers seed each
 * OptionAccess they create from the sorted user list that GetUsersAndGroupsHashForGrids caches.
 * Entry kinds are told apart by comparing runtime type names with the ty* constants, so those
 * strings must match the data classes' full names.
 */
using System;
using System.Collections;
using Valraria.Data;
using System.Web.SessionState;
using Valraria.Web.UI;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Karamasoft.WebControls.UltimateSpell;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Policy;
using System.Web;
using Valraria.Administrator;
using Valraria.Employee.Comparers;
using Valraria.Portal.Shared;
using System.Configuration;
using System.Globalization;
namespace Valraria.Employee
{
    public partial class MaxData : Valraria.Web.UI.MaxPage
    {

        /// <summary>
        /// Integer codes for the four record kinds; they are distinct values from 0 to 3 with no
        /// flag meaning, so they are compared for equality and never combined.
        /// </summary>
        public const int entryTypeAddressBook = 0;
        public const int entryTypeOpportunity = 1;
        public const int entryTypeCSCase = 2;
        public const int entryTypeCampaign = 3;

        private const string MaxDataNS = "Valraria.Data.";
        /// <summary>
        /// Default cut-off for the one-argument TrimLongString: text that is still longer than 20
        /// characters after trimming is cut to 20 characters plus an ellipsis.
        /// </summary>
        private const int LENGTH_TO_TRIM = 20;
        // This should exactly the same value as what
        // Valraria.Data.AbEntry.ObjectType has, but will not
        // use that member because need to keep this in sync with
        // other types below and those types are all not objects
        public const string tyContactShort = "Contact";
        /// <summary>
        /// The short names are bare class names used as object-type tags: GetPhoneCallName passes
        /// them to MxKey.IsForObject, and GetLastSearchString uses them as AbEntryType values in
        /// search conditions.
        /// </summary>
        public const string tyIndividualShort = "Individual";
        public const string tyCompanyShort = "Company";
        public const string tyDefaultEntryShort = "DefaultEntry";
        public const string tyDefaultCSCaseEntryShort = "DefaultCSCaseEntry";

        // This should exactly the same value as what
        // Valraria.Data.AbEntry.ObjectType has, but will not
        // use that member because need to keep this in sync with
        // other types below and those types are all not objects
        public const string tyContact = "Valraria.Data.Contact";
        /// <summary>
        /// Each full name is MaxDataNS followed by the matching short name, and it is compared with
        /// entry.GetType().ToString(), which yields the namespace-qualified class name. A data
        /// class that no longer matches falls into the default branch of the helpers below, which
        /// treat an unknown type as an Individual or a Company.
        /// </summary>
        public const string tyIndividual = "Valraria.Data.Individual";
        public const string tyCompany = "Valraria.Data.Company";
        public const string tyDefaultEntry = "Valraria.Data.DefaultEntry";
        public const string tyDefaultCSCaseEntry = "Valraria.Data.DefaultCSCaseEntry";

        // Opportunity statuses/values
        public const int OPPORTUNITY_NEW = 0;
        /// <summary>
        /// These values are the cases handled by getOppImageTagByStatus; a status outside 0 to 6
        /// gets no icon, only an empty string.
        /// </summary>
        public const int OPPORTUNITY_UPDATED = 1;
        public const int OPPORTUNITY_IN_PROGRESS = 2;
        public const int OPPORTUNITY_WON = 3;
        public const int OPPORTUNITY_LOST = 4;
        public const int OPPORTUNITY_ABANDONED = 5;
        public const int OPPORTUNITY_SUSPENDED = 6;

        // Campaign statuses/values
        public const int CAMPAIGN_NEW = 0;
        /// <summary>
        /// These values are the cases handled by getCampaignImageTagByStatus; any other status
        /// value gives an empty string instead of an icon.
        /// </summary>
        public const int CAMPAIGN_UPDATED = 1;
        public const int CAMPAIGN_IN_PROGRESS = 2;
        public const int CAMPAIGN_COMPLETE = 3;
        public const int CAMPAIGN_LOST = 4;
        public const int CAMPAIGN_ABANDONED = 5;
        public const int CAMPAIGN_SUSPENDED = 6;

        // Campaign Types
        public const int CAMPAIGN_TYPE_AUTO = 10;
        /// <summary>
        /// The type codes are spaced apart (10, 15, 20, 30), not consecutive;
        /// getCampaignImageTagByType matches them exactly, so any other value yields an empty tag.
        /// </summary>
        public const int CAMPAIGN_TYPE_RECURRING_AUTO = 15;
        public const int CAMPAIGN_TYPE_RECURRING_AUTO_WEB_EXPERENCE = 20;
        public const int CAMPAIGN_TYPE_MANUAL = 30;

        public const string PopUp_CalledFrom_Grid = "GRID";
        public const string PopUp_CalledFrom_PopUp = "POPUP";

        public const string MASK_MONEY = "C";
        /// <summary>
        /// Numeric format with group separators and exactly two decimals, for example 1234.5 gives
        /// "1,234.50"; the group and decimal marks come from the current culture.
        /// </summary>
        public const string MASK_EB_MONEY = "###,###,###,##0.00";
        /// <summary>
        /// In a .NET custom DateTime format the '0' characters are not specifiers and are copied as
        /// written, so a value formatted with this pattern ends in ".000" whatever its real
        /// milliseconds; ParseDateTimeToMxDateTime writes the actual milliseconds.
        /// </summary>
        public const string MXDATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss.000";
        /// <summary>
        /// Date-only form of the same layout, used by ParseStringToMxDate and
        /// ParseDateTimeToMxDate; it carries no time part at all.
        /// </summary>
        public const string MXDATE_FORMAT = "yyyy-MM-dd";

        /// <summary>
        /// Single-bit values, so they can be combined with | and tested with &amp;: bfNew |
        /// bfDeleted is 5, and 5 &amp; bfModified is 0.
        /// </summary>
        public const int bfNew      = 0x00000001;
        public const int bfModified = 0x00000002;
        public const int bfDeleted  = 0x00000004;

        /// <summary>
        /// Session key texts. GetAllGroupsWithMembers uses the second one as its whole key, while
        /// the hotlist and calendar helpers build their keys from the same texts plus a "!_" suffix
        /// that carries the modify flag.
        /// </summary>
        private const string GetListOfUsersLoggedInUserCanSeeOrModifyHotlistOfSessionID = "GetListOfUsersLoggedInUserCanSeeOrModifyHotlistOfSessionID";
        private const string GetAllGroupsWithMembersSessionID = "Session!_GetAllGroupsWithMembers";
        private const string GetUsersLoggedInUserCanSeeOrModifyHotlistOfSessionID = "GetUsersLoggedInUserCanSeeOrModifyHotlistOfSessionID";
        private const string GetUsersLoggedInUserCanSeeOrModifyCalendarOfSessionID = "GetUsersLoggedInUserCanSeeOrModifyCalendarOfSessionID";

        public MaxData()
        {
        }


        /// <summary>
        /// Checks both arguments and returns the ParentKey value stored on the contact itself.
        /// eAccess is only null-checked, so no read happens here, and either null argument raises a
        /// System.Exception naming the parameter.
        /// </summary>
        public static string findParentKeyOfContact(AbEntryAccess eAccess, Contact entry)
        {
            if (eAccess == null)
                throw new System.Exception("findParentKeyOfContact:: 'eAccess' parameter is null.");
            if (entry == null)
                throw new System.Exception("findParentKeyOfContact:: 'entry' parameter is null.");

            return entry.ParentKey.Value;

        }

        /// <summary>
        /// Builds a note attached to parentKey, labels its fields for the address book held in
        /// session under "CurrentAddressBookKey", inserts it through noteAccess and returns the new
        /// note's key. That session entry must be present, because ToString is called on it
        /// directly.
        /// </summary>
        public static string CreateNote( string parentKey,
                                        NoteAccess noteAccess,
                                        Valraria.Data.UserAccess userAccess,
                                        User currentUser,
                                        string sNoteText,
                                        int noteType,
                                        Page page)
        {
            Note theNote = new Note(parentKey);
            theNote.SetFieldLabels(page.Session["CurrentAddressBookKey"].ToString());

            // With the right to create public entries, owner and read access are both left empty;
            // without it, both are set to the current user's key.
            if (currentUser.Rights.AllowPublicEntries.Value)
                theNote.Owner.Value = theNote.ReadAccess.Value = "";
            else
                theNote.Owner.Value = theNote.ReadAccess.Value = currentUser.Key;

            // The note time is the server clock converted into the logged-in user's time zone, so
            // the stored time is the user's local time.
            TimeZoneHelper loginUserTimeZoneHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
            var tzCurrentTime = loginUserTimeZoneHelper.ConvertServerTimeToUserTime(DateTime.Now);

            // The time goes through short-date and short-time text and is parsed back in the
            // current culture; where the short time pattern has no seconds, as with "h:mm tt", the
            // stored value ends in ":00.000".
            theNote.DateTime.Value = ParseStringToMxDateTime(tzCurrentTime.ToShortDateString() + " " + tzCurrentTime.ToShortTimeString());
            theNote.Category.Value = "";
            theNote.Text.Value = sNoteText;
            theNote.Type.Value = noteType;

            noteAccess.Insert(theNote);
            return theNote.Key;
        }

        /// <summary>
        /// Builds the caption for the party on a phone call from the object-type tag in mxObj's
        /// key, casting to the matching class. A null object, an article, or any type not listed
        /// gives an empty string. Cases and opportunities are described by calling this method
        /// again on their contact and parent entries, each read through abAccess.
        /// </summary>
        public static string GetPhoneCallName(AbEntryAccess abAccess, MxObject mxObj)
        {
            string sTheOneOnThePhone = "";

            // Get the Entry on the phone
            if (mxObj == null)
                return sTheOneOnThePhone;

            // The key's object type picks the branch, and the first IsForObject test that matches
            // wins, so the generic AbEntry check runs before the company, contact and individual
            // checks.
            MxKey targetKey = new MxKey(mxObj.Key);

            //Get the Entry's object type
            if (targetKey.IsForObject("AbEntry"))
            {
                AbEntry entry = (AbEntry)mxObj;
                return entry.FullName.Value;
            }
            else if (targetKey.IsForObject(Valraria.Employee.MaxData.tyCompanyShort))
            {
                Company company = (Company)mxObj;
                return company.CompanyName.Value;
            }
            else if (targetKey.IsForObject(Valraria.Employee.MaxData.tyContactShort))
            {
                Contact contact = (Contact)mxObj;
                // Formats "Last, First Middle"; when first and middle name are both empty, "Smith,
                // " trimmed ends with a comma, and the cut at the first comma leaves "Smith".
                sTheOneOnThePhone = string.Format("{0}, {1} {2}", contact.LastName.Value, contact.FirstName.Value, contact.MiddleName.Value);
                if (sTheOneOnThePhone.Trim().EndsWith(","))
                    sTheOneOnThePhone = sTheOneOnThePhone.Substring(0, sTheOneOnThePhone.IndexOf(","));
                return sTheOneOnThePhone;
            }
            else if (targetKey.IsForObject(Valraria.Employee.MaxData.tyIndividualShort))
            {
                Individual indiv = (Individual)mxObj;
                sTheOneOnThePhone = string.Format("{0}, {1} {2}", indiv.LastName.Value, indiv.FirstName.Value, indiv.MiddleName.Value);
                if (sTheOneOnThePhone.Trim().EndsWith(","))
                    sTheOneOnThePhone = sTheOneOnThePhone.Substring(0, sTheOneOnThePhone.IndexOf(","));
                return sTheOneOnThePhone;
            }
            else if (targetKey.IsForObject("CSCase"))
            {
                CSCase theCase = (CSCase)mxObj;
                string sCompanyName = "";
                if (theCase.ContactKey.Value != "")
                {
                    // getEntryByKey returns null for a key it cannot find, and the recursive call
                    // turns a null object into an empty name, so a missing contact drops out of
                    // the caption.
                    AbEntry contactEntry = getEntryByKey(abAccess, theCase.ContactKey.Value);
                    sTheOneOnThePhone = GetPhoneCallName(abAccess, contactEntry);
                }

                if (theCase.ParentKey != "")
                {
                    AbEntry compEntry = getEntryByKey(abAccess, theCase.ParentKey);
                    sCompanyName = GetPhoneCallName(abAccess, compEntry);
                }
                // With contact "Smith, John" and company "Acme" this gives "Smith, John for case
                // with Acme"; with no contact it gives "Case with Acme", and without a parent the
                // company part stays empty.
                return !sTheOneOnThePhone.Equals(string.Empty)
                           ? sTheOneOnThePhone + " for case with " + sCompanyName
                           : "Case with " + sCompanyName;
            }
            else if (targetKey.IsForObject("Opportunity"))
            {
                Opportunity theOpp = (Opportunity)mxObj;
                string sCompanyName = "";
                if (theOpp.ContactKey.Value != "")
                {
                    AbEntry contactEntry = getEntryByKey(abAccess, theOpp.ContactKey.Value);
                    sTheOneOnThePhone = GetPhoneCallName(abAccess, contactEntry);
                }

                if (theOpp.ParentKey != "")
                {
                    AbEntry compEntry = getEntryByKey(abAccess, theOpp.ParentKey);
                    sCompanyName = GetPhoneCallName(abAccess, compEntry);
                }
                // Same rule as for cases: "Smith, John for opportunity with Acme", or "Opportunity
                // with Acme" when the opportunity has no contact.
                return !sTheOneOnThePhone.Equals(string.Empty)
                           ? sTheOneOnThePhone + " for opportunity with " + sCompanyName
                           : "Opportunity with " + sCompanyName;
            }
            else if (targetKey.IsForObject("Article"))
            {
                // Currently there will be no context menu shown for Link To editor
                // when phone is in use, as there is not an article key for this article type
            }
            return "";
        }

        /// <summary>
        /// Reads the entry by key and reuses the Contact overload. A key that is not found gives
        /// null and so the overload's null-argument exception; an entry that is not a Contact makes
        /// the cast throw InvalidCastException.
        /// </summary>
        public static string findParentKeyOfContact(AbEntryAccess eAccess, string contactKey)
        {
            Contact entry = (Contact) getEntryByKey(eAccess, contactKey);
            return findParentKeyOfContact(eAccess, entry);
        }

        /// <summary>
        /// The kind is taken from the entry's key through ObjectType, not from its runtime class.
        /// For an individual the entry's own name comes back, formatted "Last, First Middle" by
        /// getEntryName.
        /// </summary>
        public static string findParentNameOfContact(AbEntryAccess eAccess, AbEntry entry)
        {
            int nObjectType = ObjectType.GetObjectType(entry.Key);
            // Only contacts and individuals get their own handling here. Any other type
            // falls back to the entry's FullName.
            if (nObjectType == ObjectType.Contact)
                return findParentNameOfContact(eAccess, (Contact) entry);
            
            if (nObjectType == ObjectType.Individual)
                return getEntryName((AbEntry) (Individual) entry);

            return entry.FullName.Value;
        }

        /// <summary>
        /// Returns the parent name already stored on the contact; nothing is read through eAccess.
        /// </summary>
        public static string findParentNameOfContact(AbEntryAccess eAccess, Contact entry)
        {
            return entry.Parent.Value;
        }

        /// <summary>
        /// Returns the first entry matching the key, or null. Callers must check for null, since
        /// both a missing key and a failed read end in the catch block.
        /// </summary>
        public static Valraria.Data.AbEntry getEntryByKey(Valraria.Data.AbEntryAccess eAccess, string aKey)
        {
            try
            {
                // Don't use LightEntryList becuase... a) we need a AbEntry not a LightEntry
                // and b) LightEntryList misses the Company.ContactAddress
                AbEntryList theList = eAccess.ReadList(Search.KEY(aKey));
                if (theList.Count > 0)
                {
                    return theList[0];
                }
                // Throwing here and catching below turns a missing key into a null result; errors
                // from ReadList are swallowed the same way, so a caller cannot tell a missing
                // entry from a failed read.
                throw (new System.Exception("MaxData.getEntryByKey(): Unable to find an ABentry by " + aKey + " key!"));
            }
            catch (System.Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Tells whether iStatus is one of the case statuses that count as resolved, using the
        /// session-cached list from GetCSCaseResolveStatusList. Each option's FieldValue is parsed
        /// as an integer, options whose value does not parse are skipped by the empty catch, and
        /// the loop stops at the first match; a null list gives false.
        /// </summary>
        public static bool IsAResolvedCSCaseStatus(Page p, CSCaseAccess eCSCaseAccess, int iStatus)
        {

            bool bResult = false;

            // Get the resolved list
            OptionList optResolveStatusList = GetCSCaseResolveStatusList(p, eCSCaseAccess);

            if (optResolveStatusList != null)
            {
                foreach (Option nextOption in optResolveStatusList)
                {
                    try
                    {
                        if (iStatus == Int32.Parse(nextOption.FieldValue))
                        {
                            bResult = true;
                            break;
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Returns the users-and-groups table for grids, loading it once per session under
        /// "_hashUsersAndGroups".
        /// </summary>
        public static Hashtable GetUsersAndGroupsHashForGrids(Page p, ColumnSetupAccess pColumnSetupAccess)
        {
            Hashtable hashUsersAndGroups = null;
            try
            {
                // A value of another type under this key makes the cast throw, which is handled
                // like an empty slot and leads to a reload.
                hashUsersAndGroups = (Hashtable)p.Session["_hashUsersAndGroups"];
            }
            catch (System.Exception)
            {
                hashUsersAndGroups = null;
            }

            if (hashUsersAndGroups == null)
            {
                // The sorted user list is cached at the same moment as the table; the hotlist and
                // calendar helpers seed each new OptionAccess from "__optionAccessUserCache", so
                // this is one of the places that fills that slot.
                hashUsersAndGroups = pColumnSetupAccess.GetUsersAndGroupsHash();
                p.Session["_hashUsersAndGroups"] = hashUsersAndGroups;
                //Optimize GetSortedUserList: made a cache on session
                p.Session["__optionAccessUserCache"] = pColumnSetupAccess.GetSortedUserList();
            }

            return hashUsersAndGroups;
        }

        /// <summary>
        /// The page argument is ignored; the result is the current thread culture's name, such as
        /// "en-US", so it follows whatever culture the request runs under.
        /// </summary>
        public static String GetPortalCultureString(Page p)
        {
            return GetPortalCultureString();
        }

        public static String GetPortalCultureString()
        {
            return System.Globalization.CultureInfo.CurrentCulture.ToString();
        }

        /// <summary>
        /// Serves the resolve-status options from the session key "_CSCaseResolveStatusList",
        /// reading and storing them on first use. A missing entry is turned into an exception so
        /// that the catch block does the read, and a failed cast takes the same path.
        /// ReadStatusOptionListForResolve caches the same data under a separate key.
        /// </summary>
        public static OptionList GetCSCaseResolveStatusList(Page p,
                                                         CSCaseAccess eCSCaseAccess)
        {
            OptionList optList = new OptionList();

            try
            {
                optList = (OptionList)p.Session["_CSCaseResolveStatusList"];
                if (optList == null)
                    throw (new System.Exception());
            }
            catch (System.Exception)
            {
                optList = eCSCaseAccess.ReadStatusOptionListForResolve();
                p.Session["_CSCaseResolveStatusList"] = optList;
            }

            return optList;
        }

        /// <summary>
        /// Same pattern as getEntryByKey: the first case whose key matches, or null when none
        /// matches or the read throws.
        /// </summary>
        public static Valraria.Data.CSCase getCSCaseByKey(Valraria.Data.CSCaseAccess eAccess, string aKey)
        {
            try
            {
                Valraria.Data.CSCaseList theList = eAccess.ReadList(Search.KEY(aKey));

                if (theList.Count > 0)
                {
                    return theList[0];
                }

                throw (new System.Exception("MaxData:getCSCaseByKey(): Unable to find a case by " + aKey + " key!"));
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Uncached lookup: the first matching group's Name, or an empty string when no group has
        /// the key.
        /// </summary>
        public static String GetGroupDisplayNameByKey(GroupAccess groupAccess, String GroupKey)
        {
            GroupList theList = groupAccess.ReadList(Search.KEY(GroupKey));

            if (theList.Count > 0)
            {
                String sDisplayName;
                sDisplayName = theList[0].Name.Value;
                return sDisplayName;
            }
            return "";
        }

        /// <summary>
        /// Cached lookup of a group's name under "__SessionDisplayGroupName$" plus the key; only
        /// names that were found are stored.
        /// </summary>
        public static String GetGroupDisplayNameByKey(Page p, GroupAccess groupAccess, String GroupKey)
        {
            String strSessionName = "__SessionDisplayGroupName$" + GroupKey;
            if (p.Session[strSessionName] != null)
                return (string)p.Session[strSessionName];

            GroupList GroupList = groupAccess.ReadList(Search.KEY(GroupKey));

            if (GroupList.Count > 0)
            {
                String sDisplayName;
                sDisplayName = GroupList[0].Name.Value;
                p.Session.Add(strSessionName, sDisplayName);
                return sDisplayName;
            }
            // A missing group is not cached, so it is read again on every call, and it gets the
            // same deleted-name text that users get.
            return Valraria.Data.User.ComposeDeletedUserDisplayName(GroupKey);
        }

        /// <summary>
        /// An empty key skips the read and gives an empty name, as does a key that matches no
        /// territory.
        /// </summary>
        public static String GetTerritoryDisplayNameByKey(TerritoryAccess terrAccess, String territoryKey)
        {
            String sDisplayName = "";

            if (0 < territoryKey.Length)
            {
                TerritoryList theList = terrAccess.ReadList(Search.KEY(territoryKey));

                if (theList.Count > 0)
                {
                    sDisplayName = theList[0].Name.Value;
                }
            }

            return sDisplayName;
        }

        /// <summary>
        /// Reads the blank-UDF display switch from session, storing true the first time, so blank
        /// user-defined fields are shown until SetShowBlankUdfsFlag changes the value.
        /// </summary>
        public static Boolean ShowBlankUdfsFlag(Page p)
        {
            HttpSessionState sess = p.Session;

            if (sess["DisplayBlankUDFs"] == null)
                sess.Add("DisplayBlankUDFs", true);

            return Convert.ToBoolean(sess["DisplayBlankUDFs"]);
        }

        /// <summary>
        /// Writes the switch under the same "DisplayBlankUDFs" key that ShowBlankUdfsFlag reads.
        /// </summary>
        public static void SetShowBlankUdfsFlag(Page p, Boolean ShowBlanks)
        {
            HttpSessionState sess = p.Session;

            sess.Add("DisplayBlankUDFs", ShowBlanks);
        }

        /// <summary>
        /// Turns a user or group key into display text in two steps: key to user ID through
        /// GetUserIDByKey, then user ID to display name.
        /// </summary>
        public static String GetUserDisplayNameByKey(Page p, Valraria.Data.UserAccess uAccess, String UserKey)
        {
            String sDisplayName = GetUserIDByKey(p, uAccess, UserKey);

            // A name already marked as deleted is final and is not sent through the ID lookup
            // again.
            if (sDisplayName.EndsWith("(Deleted)"))
                return sDisplayName;

            // For group keys GetUserIDByKey already returned the group's name, which is wrapped in
            // brackets unless it contains one, so "Sales" becomes "[Sales]"; user keys go on to
            // the ID-to-name lookup.
            if (new MxKey(UserKey).IsForObject("Group"))
            {
                if (!sDisplayName.Contains("["))
                    sDisplayName = string.Format("[{0}]", sDisplayName);
            }
            else
                sDisplayName = GetUserDisplayNameByID(p, uAccess, sDisplayName);

            return sDisplayName;
        }

        /// <summary>
        /// Maps a user ID to a display name, caching every answer per ID, including the deleted
        /// forms and the empty fallback.
        /// </summary>
        public static String GetUserDisplayNameByID(Page p, Valraria.Data.UserAccess uAccess, String UserID)
        {

            // Two markers are answered before the cache and the database: "@cuser" in any letter
            // case gives "Current User", and "<MULTI>" compared without case gives "Multiple".
            if ("@CUSER" == UserID.ToUpper())
                return "Current User";

            if (0 == string.Compare(UserID, "<MULTI>", true))
                return "Multiple";

            // Per-ID cache key; whatever this method settles on is stored here and reused for the
            // rest of the session.
            String strSessionName = "__SessionDisplayName_" + UserID;
            if (p.Session[strSessionName] != null)
                return (string)p.Session[strSessionName];

            UserList theList = null;
            try
            {
                // We do not want to have linked tables here, just a light access
                theList = uAccess.ReadListLight(Search.EQ("UserId", UserID));
            }
            catch
            {
                // A failed read is treated as a deleted user: "jdoe" becomes "jdoe (Deleted)", and
                // that text is cached, so the read is not retried in this session.
                string deletedUserID = UserID + " (Deleted)";
                p.Session.Add(strSessionName, deletedUserID);
                return deletedUserID;
            }

            try
            {
                if (theList != null)
                {
                    if (theList.Count > 0)
                    {
                        String sDisplayName;
                        // There should be only one value, we are using the first one anyway
                        sDisplayName = theList[0].DisplayName;
                        p.Session.Add(strSessionName, sDisplayName);
                        return sDisplayName;
                    }
                    else
                    {
                        // The same query just came back empty, so a non-empty key here normally
                        // comes from the session cache of an earlier GetUserKeyByID call for this
                        // ID; it is then turned into the deleted-user name built from the key.
                        string userKey = GetUserKeyByID(p, uAccess, UserID);
                        string userName;
                        // Without a key, an empty ID stays empty, "jdoe" becomes "jdoe (Deleted)",
                        // and an ID already ending in "(Deleted)" is kept, so the suffix is never
                        // doubled.
                        if (userKey != "") 
                            userName = Valraria.Data.User.ComposeDeletedUserDisplayName(userKey);
                        else if (UserID.Length == 0)
                            userName = "";
                        else if (!UserID.EndsWith("(Deleted)"))
                            userName = UserID + " (Deleted)";
                        else 
                            userName = UserID;
                        p.Session.Add(strSessionName, userName);
                        return userName;
                    }
                }
            }
            catch
            {
                // Any failure while building the name caches an empty string, so later calls
                // return "" without trying again.
                p.Session.Add(strSessionName, "");
            }
            return "";
        }

        /// <summary>
        /// Looks up the key of the user whose UserId equals UserID, caching only a found key under
        /// "__SessionUserKey_" plus the ID. An unknown ID gives an empty string and is queried
        /// again next time, and read errors are not caught here.
        /// </summary>
        public static String GetUserKeyByID(Page p, Valraria.Data.UserAccess uAccess, String UserID)
        {
            String strSessionName = "__SessionUserKey_" + UserID;
            if (p.Session[strSessionName] != null)
                return (string)p.Session[strSessionName];

            UserList theList = uAccess.ReadListLight(Search.EQ("UserId", UserID));

            if (theList.Count > 0)
            {
                String sUserKey;
                // There should be only one value, we are using the first one anyway
                sUserKey = theList[0].Key;
                p.Session.Add(strSessionName, sUserKey);
                return sUserKey;
            }
            return "";
        }

        /// <summary>
        /// Maps a user or group key to the ID text used for display, caching the answer under
        /// "__SessionUserID_" plus the key.
        /// </summary>
        public static String GetUserIDByKey(Page p, Valraria.Data.UserAccess uAccess, String UserKey)
        {
            // The generic current-user key maps to the "@CUSER" marker, which
            // GetUserDisplayNameByID turns into "Current User".
            if (ActionPlan.IsGenericCurrentUser(UserKey))
                return "@CUSER";

            String strSessionName = "__SessionUserID_" + UserKey;
            if (p.Session[strSessionName] != null)
                return (string)p.Session[strSessionName];

            try
            {
                MxKey key = new MxKey(UserKey);
                if (key.IsForObject("User"))
                {
                    // We do not want to have linked tables here, just a light access
                    UserList theList = uAccess.ReadListLight(Search.KEY(UserKey));
                    if (theList.Count > 0)
                    {
                        String newUserID;
                        // There should be only one value, we are using the first one anyway
                        newUserID = theList[0].UserId.Value;
                        p.Session.Add(strSessionName, newUserID);
                        return newUserID;
                    }
                    else
                    {
                        // No stored user has this key, so the user ID is taken from the key
                        // itself; the "<MULTI>" marker is kept as it is, anything else becomes the
                        // deleted-user display name, and both results are cached.
                        var userID = Valraria.Data.User.GetUserIdFromKey(UserKey);
                        if (0 == string.Compare(userID, "<MULTI>", true))
                        {
                            p.Session.Add(strSessionName, userID);
                            return userID;
                        }
                        String newUserID = Valraria.Data.User.ComposeDeletedUserDisplayName(UserKey);
                        p.Session.Add(strSessionName, newUserID);
                        return newUserID;
                    }
                }
                else if (key.IsForObject("Group"))
                {
                    // Group keys are resolved with a group access built from the session's "maxAb"
                    // master and "loginString"; if either is missing, the exception that follows
                    // is swallowed and an empty string is returned.
                    AddressBookMaster maxAb = (AddressBookMaster)p.Session["maxAb"];
                    GroupAccess groupAccess = maxAb.CreateGroupAccess(p.Session["loginString"] as string);
                    string newGroupID = GetGroupDisplayNameByKey(p, groupAccess, UserKey);
                    p.Session.Add(strSessionName, newGroupID);
                    return newGroupID;
                }
            }
            catch
            {
            }
            // Keys of other object types, and any exception, end here with an empty string that is
            // not cached.
            return "";
        }

        /// <summary>
        /// First user whose UserId matches, from a light read, or null; nothing is cached in
        /// session.
        /// </summary>
        public static User GetUserByID(Valraria.Data.UserAccess uAccess, String UserID)
        {
            UserList theList = uAccess.ReadListLight(Search.EQ("UserId", UserID));

            if (theList.Count > 0)
            {
                return theList[0];
            }
            return null;
        }

        public static User GetUserByKey(Valraria.Data.UserAccess uAccess, String UserKey)
        {
            return GetUserByKey(uAccess, UserKey, true);
        }

        /// <summary>
        /// light chooses ReadListLight over the full ReadList, and the two-argument overload always
        /// asks for the light read; null when no user has the key.
        /// </summary>
        public static User GetUserByKey(Valraria.Data.UserAccess uAccess, String UserKey, Boolean light)
        {
            UserList theList;
            if (light)
                theList = uAccess.ReadListLight(Search.KEY(UserKey));
            else
                theList = uAccess.ReadList(Search.KEY(UserKey));
            if (theList.Count > 0)
                return theList[0];
            return null;
        }

        /// <summary>
        /// Returns, as an ArrayList, the users whose hotlist the logged-in user may see or, with
        /// bModify, modify, loaded once per session and flag value.
        /// </summary>
        public static ArrayList GetListOfUsersLoggedInUserCanSeeOrModifyHotlistOf(HttpSessionState Session,
                                                                            Boolean bModify,
                                                                            OptionAccess optAccess)
        {
            ArrayList arrayList = null;

            // Lowercasing the flag makes the key end in "!_true" or "!_false", so it never shares
            // a slot with the "!_True"/"!_False" keys of
            // GetUsersLoggedInUserCanSeeOrModifyHotlistOf.
            String strSessionName = "GetListOfUsersLoggedInUserCanSeeOrModifyHotlistOfSessionID" + "!_" + bModify.ToString().ToLower();

            if (Session[strSessionName] == null)
            {
                // Without a master object and login string in session nothing is read or cached
                // and null is returned, so the next call tries again.
                AddressBookMaster maxAb = (AddressBookMaster)Session["maxAb"];

                if (maxAb != null && Session["loginString"] != null)
                {
                    if (optAccess == null)
                    {
                        // A newly built OptionAccess is seeded with the session's sorted user
                        // list, and the session copy is then replaced by what the access holds,
                        // keeping both in step; an OptionAccess passed in by the caller is used as
                        // it is.
                        optAccess = maxAb.CreateOptionAccess(Session["loginString"] as string);
                        //Optimize GetSortedUserList: made a cache on session
                        optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
                        Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
                    }

                    // Unlike the two OptionList helpers below, this call has no try block, so a
                    // failure reaches the caller.
                    arrayList = optAccess.GetArrayListOfUsersLoggedInUserCanSeeOrModifyHotlistOf(bModify);
                    Session.Add(strSessionName, arrayList);
                }
            }
            else
            {
                arrayList = (ArrayList)Session[strSessionName];
            }
            return arrayList;
        }

        /// <summary>
        /// Reads every group with its members once per session under
        /// "Session!_GetAllGroupsWithMembers". When the master or login string is missing, or the
        /// read throws, null is returned and nothing is stored, so the read is tried again on the
        /// next call.
        /// </summary>
        public static Hashtable GetAllGroupsWithMembers(HttpSessionState Session)
        {
            Hashtable groupHash = null;

            if (Session[GetAllGroupsWithMembersSessionID] == null)
            {
                AddressBookMaster maxAb = (AddressBookMaster)Session["maxAb"];

                if (maxAb != null && Session["loginString"] != null)
                {
                    try
                    {
                        GroupAccess GroupAccess = maxAb.CreateGroupAccess(Session["loginString"] as string);
                        groupHash = GroupAccess.GetAllGroupsWithMembers();
                        Session.Add(GetAllGroupsWithMembersSessionID, groupHash);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                groupHash = (Hashtable)Session[GetAllGroupsWithMembersSessionID];
            }
            return groupHash;
        }

        /// <summary>
        /// Option-list form of the hotlist permission lookup, cached per modify flag with the
        /// flag's "True"/"False" text in the key. Errors are swallowed and give null, which is not
        /// cached.
        /// </summary>
        public static OptionList GetUsersLoggedInUserCanSeeOrModifyHotlistOf(HttpSessionState Session,
                                                                             Boolean bModify,
                                                                             OptionAccess optAccess)
        {
            OptionList optList = null;

            String strSessionName = "GetUsersLoggedInUserCanSeeOrModifyHotlistOfSessionID" + "!_" + bModify.ToString();

            if (Session[strSessionName] == null)
            {
                AddressBookMaster maxAb = (AddressBookMaster)Session["maxAb"];

                if (maxAb != null && Session["loginString"] != null)
                {
                    try
                    {
                        if (optAccess == null)
                        {
                            optAccess = maxAb.CreateOptionAccess(Session["loginString"] as string);
                            //Optimize GetSortedUserList: made a cache on session
                            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
                            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
                        }

                        optList = optAccess.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(bModify);
                        Session.Add(strSessionName, optList);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                optList = (OptionList)Session[strSessionName];
            }
            return optList;
        }

        /// <summary>
        /// Same scheme as the option-list hotlist helper, for the users whose calendar the
        /// logged-in user may see or modify, under its own per-flag session key.
        /// </summary>
        public static OptionList GetUsersLoggedInUserCanSeeOrModifyCalendarOf(HttpSessionState Session,
                                                                             Boolean bModify,
                                                                             OptionAccess optAccess)
        {
            OptionList optList = null;

            String strSessionName = "GetUsersLoggedInUserCanSeeOrModifyCalendarOfSessionID" + "!_" + bModify.ToString();

            if (Session[strSessionName] == null)
            {
                AddressBookMaster maxAb = (AddressBookMaster)Session["maxAb"];

                if (maxAb != null && Session["loginString"] != null)
                {
                    try
                    {
                        if (optAccess == null)
                        {
                            optAccess = maxAb.CreateOptionAccess(Session["loginString"] as string);
                            //Optimize GetSortedUserList: made a cache on session
                            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
                            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
                        }
                        optList = optAccess.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(bModify);
                        Session.Add(strSessionName, optList);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                optList = (OptionList)Session[strSessionName];
            }
            return optList;
        }

        /// <summary>
        /// Merges listB into listA by FieldValue. When one list is null the other is returned as it
        /// is; otherwise listA itself is changed and returned, so callers holding listA see the
        /// added options.
        /// </summary>
        public static OptionList MergeOptionLists(OptionList listA, OptionList listB)
        {
            if (null == listA || null == listB)
                return (null != listA) ? listA : listB;

            Hashtable fieldValues = new Hashtable();
            // Only listA's values go into the lookup table, so listB options are checked against
            // listA alone, and two listB options sharing a value not in listA are both appended.
            foreach (Option option in listA)
            {
                if (!fieldValues.Contains(option.FieldValue))
                    fieldValues.Add(option.FieldValue, option);
            }
            foreach (Option option in listB)
            {
                if (!fieldValues.Contains(option.FieldValue))
                    listA.Add(option);
            }
            return listA;
        }

        /*
         * GET ENTRY NAME 
         */
        public static string getEntryName(AbEntryAccess oAbEntryAccess, string sEntryKey)
        {
            return (getEntryName(getEntryByKey(oAbEntryAccess, sEntryKey)));
        }

        /// <summary>
        /// Formats an entry's name by its runtime class: a company gives its CompanyName, a contact
        /// or any other class "Last, First Middle" through _comma_separated. The last branch casts
        /// to Individual, so an entry of another class, such as a default entry, raises
        /// InvalidCastException. Last "Smith", first "John", empty middle gives "Smith, John"; an
        /// empty last name gives "John".
        /// </summary>
        public static string getEntryName(Valraria.Data.AbEntry entry)
        {
            if (entry == null)
                return null;

            if (entry.GetType().ToString().CompareTo(tyCompany) == 0)
            {
                return ((Valraria.Data.Company)entry).CompanyName.ToString();
            }
            else if (entry.GetType().ToString().CompareTo(tyContact) == 0)
            {
                return _comma_separated(((Valraria.Data.Contact)entry).LastName.ToString(), ((Valraria.Data.Contact)entry).FirstName.ToString() + " " + ((Valraria.Data.Contact)entry).MiddleName.ToString());
            }
            else
            {
                return _comma_separated(((Valraria.Data.Individual)entry).LastName.ToString(), ((Valraria.Data.Individual)entry).FirstName.ToString() + " " + ((Valraria.Data.Individual)entry).MiddleName.ToString());
            }
        }

        public static string getEntryFirstNameLastName(AbEntryAccess oAbEntryAccess, string sEntryKey)
        {
            return (getEntryFirstNameLastName(getEntryByKey(oAbEntryAccess, sEntryKey)));
        }

        /// <summary>
        /// First-name-first form: a company gives its name; a contact or individual gives "John Q
        /// Smith", or "John Smith" when the middle name is empty, so no double space appears. Null
        /// in gives null out.
        /// </summary>
        public static string getEntryFirstNameLastName(Valraria.Data.AbEntry entry)
        {
            if (entry == null)
                return null;

            if (entry.GetType().ToString().CompareTo(tyCompany) == 0)
            {
                return ((Valraria.Data.Company)entry).CompanyName.ToString();
            }
            else if (entry.GetType().ToString().CompareTo(tyContact) == 0)
            {

                //to prevent additional space in name if middlename is empty
                if (((Valraria.Data.Contact)entry).MiddleName.Value != string.Empty)
                {
                    return string.Format("{0} {1} {2}", ((Contact)entry).FirstName.Value, ((Valraria.Data.Contact)entry).MiddleName.Value, ((Valraria.Data.Contact)entry).LastName.Value);
                }
                else
                {
                    return string.Format("{0} {1}", ((Valraria.Data.Contact)entry).FirstName.Value, ((Valraria.Data.Contact)entry).LastName.Value);

                }
            }
            else
            {
                //to prevent additional space in name if middlename is empty
                if (((Valraria.Data.Individual)entry).MiddleName.Value != string.Empty)
                {
                    return string.Format("{0} {1} {2}", ((Valraria.Data.Individual)entry).FirstName.Value, ((Valraria.Data.Individual)entry).MiddleName.Value, ((Valraria.Data.Individual)entry).LastName.Value);
                }
                else
                {
                    return string.Format("{0} {1}", ((Valraria.Data.Individual)entry).FirstName.Value, ((Valraria.Data.Individual)entry).LastName.Value);                
                }
            }
        }
        /*
         * GET ENTRY NAME with Company
         */
        public static string getEntryNameWithCompany(Valraria.Data.AbEntry entry)
        {

            // Gives "First Last, Company" for contacts and individuals, e.g. "John Smith, Acme",
            // or just "John Smith" when the company text is blank; a company gives only its name.
            if (entry == null)
                return null;

            if (entry.GetType().ToString().CompareTo(tyCompany) == 0)
            {
                return ((Valraria.Data.Company)entry).CompanyName.ToString();
            }
            else if (entry.GetType().ToString().CompareTo(tyContact) == 0)
            {
                return _comma_separated(getEntryFirstNameLastName(entry)
                                        , ((Valraria.Data.Contact)entry).CompanyName.ToString());
            }
            else
            {
                return _comma_separated(getEntryFirstNameLastName(entry)
                                        , ((Valraria.Data.Individual)entry).CompanyName.ToString());
            }
        }
        /// <summary>
        /// Gives "First Last - Company" for contacts and individuals and just the name for
        /// companies; Master and LoginString are used only when a contact's company has to be read
        /// from its parent entry.
        /// </summary>
        public static string getEntryNameDashCompany(Valraria.Data.AddressBookMaster Master, string LoginString, Valraria.Data.AbEntry entry)
        {
            if (entry == null)
                return null;

            if (entry.GetType().ToString().CompareTo(tyCompany) == 0)
            {
                return ((Valraria.Data.Company)entry).CompanyName.ToString();
            }
            else if (entry.GetType().ToString().CompareTo(tyContact) == 0)
            {
                Contact c = (Valraria.Data.Contact)entry;
                //Check for duplicated info
                if (c.CompanyName.Value == string.Empty && c.Parent.Value != string.Empty && c.ParentKey.Value != string.Empty)
                {
                    // The contact has no company text but points to a parent, so the parent entry
                    // is read through a new access and named first-name-first, e.g. "John Smith -
                    // Acme"; if the parent cannot be read its name is null and the result ends in
                    // " - ".
                    AbEntryAccess eAccess = Master.CreateAbEntryAccess(LoginString);
                    return string.Format("{0} - {1}", getEntryFirstNameLastName(entry), getEntryFirstNameLastName(eAccess, c.ParentKey.Value));
                }
                return string.Format("{0} - {1}", getEntryFirstNameLastName(entry), c.CompanyName.ToString());
            }
            else
            {
                // Individuals always get the dash, so one without company text gives "John Smith -
                // ".
                return string.Format("{0} - {1}", getEntryFirstNameLastName(entry), ((Valraria.Data.Individual)entry).CompanyName.ToString());
            }
        }
        /*
         * GET ENTRY NAME with Company
         */
        public static string getEntryNameLastFirstDashCompany(Valraria.Data.AddressBookMaster Master, string LoginString, Valraria.Data.AbEntry entry)
        {

            // Last-name-first form with a dashed company, e.g. "Smith, John - Acme"; a company
            // gives only its name.
            if (entry == null)
                return null;

            if (entry.GetType().ToString().CompareTo(tyCompany) == 0)
            {
                return ((Valraria.Data.Company)entry).CompanyName.ToString();
            }
            else if (entry.GetType().ToString().CompareTo(tyContact) == 0)
            {
                Contact c = (Valraria.Data.Contact)entry;
                //Check for duplicated info
                if (c.CompanyName.Value == string.Empty && c.Parent.Value != string.Empty && c.ParentKey.Value != string.Empty)
                {
                    // A contact with empty company text but a parent shows only its own name, and
                    // the parent is not read; a contact with neither gets "Smith, John - ".
                    return string.Format("{0}", getEntryName(entry));
                }
                else
                {
                    return string.Format("{0} - {1}", getEntryName(entry), ((Valraria.Data.Contact)entry).CompanyName.ToString());
                }
            }
            else
            {
                Individual c = (Valraria.Data.Individual)entry;
                // Individuals without company text drop the dash, unlike in
                // getEntryNameDashCompany.
                if (c.CompanyName.Value == string.Empty)
                    return string.Format("{0}", getEntryName(entry));
                return string.Format("{0} - {1}", getEntryName(entry), ((Valraria.Data.Individual)entry).CompanyName.ToString());
            }
        }
        /// <summary>
        /// Only LeadStatus 1 counts as a lead; any other value, such as 0, does not.
        /// </summary>
        public static bool isLead(Valraria.Data.AbEntry entry)
        {
            return entry.LeadStatus.Value == 1;
        }

        public static string getImageTagByEntry(Valraria.Data.AbEntry entry)
        {
            return getImageTagByType(entry.GetType().ToString(), isLead(entry));
        }

        /// <summary>
        /// Any type string other than the contact and individual names, a default entry included,
        /// falls back to the company icon; isLead picks the lead variant of each.
        /// </summary>
        public static string getImageTagByType(string type, bool isLead)
        {
            if (type.CompareTo(Valraria.Employee.MaxData.tyContact) == 0)
            {
                return Images.Tag(isLead ? Images.ABGrid.ContactLead : Images.ABGrid.Contact);
            }
            else if (type.CompareTo(Valraria.Employee.MaxData.tyIndividual) == 0)
            {
                return Images.Tag(isLead ? Images.ABGrid.IndividualLead : Images.ABGrid.Individual);
            }
            else
            {
                return Images.Tag(isLead ? Images.ABGrid.CompanyLead : Images.ABGrid.Company);
            }
        }

        public static string getImageUrlByEntry(Valraria.Data.AbEntry entry)
        {
            return getImageUrlByType(entry.GetType().ToString(), isLead(entry));
        }

        /// <summary>
        /// Same choice as getImageTagByType, but returns the bare image path from Images.ABGrid
        /// instead of a full tag.
        /// </summary>
        public static string getImageUrlByType(string type, bool isLead)
        {
            if (type.CompareTo(Valraria.Employee.MaxData.tyContact) == 0)
            {
                return isLead ? Images.ABGrid.ContactLead : Images.ABGrid.Contact;
            }
            else if (type.CompareTo(Valraria.Employee.MaxData.tyIndividual) == 0)
            {
                return isLead ? Images.ABGrid.IndividualLead : Images.ABGrid.Individual;
            }
            else
            {
                return isLead ? Images.ABGrid.CompanyLead : Images.ABGrid.Company;
            }
        }

        public static string getImageUrlForRelatedEntry(Valraria.Data.AbEntry entry)
        {
			return getImageUrlForRelatedEntryByType(entry.GetType().ToString(), isLead(entry));
        }

        /// <summary>
        /// Same contact, individual or company choice, drawn from the Images.Appointment set used
        /// for related entries.
        /// </summary>
        public static string getImageUrlForRelatedEntryByType(string type, bool isLead)
        {
            if (type.CompareTo(Valraria.Employee.MaxData.tyContact) == 0)
            {
				return isLead ? Images.Appointment.ContactLead : Images.Appointment.Contact;
            }
            else if (type.CompareTo(Valraria.Employee.MaxData.tyIndividual) == 0)
            {
				return isLead ? Images.Appointment.IndividualLead : Images.Appointment.Individual;
            }
            else
            {
                return isLead ? Images.Appointment.CompanyLead : Images.Appointment.Company;
            }
        }

        /// <summary>
        /// Maps a full type name to an upper-case heading; DefaultEntry has its own heading and
        /// every other string is reported as "COMPANY".
        /// </summary>
        public static string getTypeHeadingByType(string type)
        {
            if (type.CompareTo(Valraria.Employee.MaxData.tyContact) == 0)
            {
                return "CONTACT";
            }
            else if (type.CompareTo(Valraria.Employee.MaxData.tyIndividual) == 0)
            {
                return "INDIVIDUAL";
            }
            else if (type.CompareTo(tyDefaultEntry) == 0)
            {
                return "DEFAULTENTRY";
            }
            return "COMPANY";
        }

        /// <summary>
        /// Reads FullName through the Contact, Individual and Company casts in turn; a failed cast
        /// throws InvalidCastException and moves on to the next try, and the base AbEntry's
        /// FullName is the last fallback.
        /// </summary>
        public static string GetRealFullName(Valraria.Data.AbEntry entry)
        {
            try
            {
                return ((Valraria.Data.Contact)entry).FullName.Value;
            }
            catch
            {
                try
                {
                    return ((Valraria.Data.Individual)entry).FullName.Value;
                }
                catch
                {
                    try
                    {
                        return ((Valraria.Data.Company)entry).FullName.Value;
                    }
                    catch
                    {
                        return entry.FullName.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Namespace-qualified runtime class name, which the Is* checks compare with the ty*
        /// constants.
        /// </summary>
        public static string getEntryType(object entry)
        {
            return entry.GetType().ToString();
        }

        /// <summary>
        /// Localized type label from resource strings, tested in the order contact, company,
        /// default entry; any other entry is labelled as an individual.
        /// </summary>
        public static string GetEntryTypeString(AbEntry entry, StrResourceMgr strResMgr)
        {
            if (!IsContact(entry))
            {
                if (!IsCompany(entry))
                {
                    if (!IsDefaultEntry(entry))
                        return strResMgr.GetString(-1, "GEN_TXT_IND");
                    else
                        return strResMgr.GetString(-1, "GEN_TXT_DEFAULTENTRY");
                }
                else
                    return strResMgr.GetString(-1, "GEN_TXT_COMPANY");
            }
            else
                return strResMgr.GetString(-1, "GEN_TXT_CONTACT");
        }

        public static bool IsDefaultEntry(AbEntry entry)
        {
            return (getEntryType(entry).CompareTo(tyDefaultEntry) == 0);
		}

		/// <summary>
		/// The case overload compares with the default case-entry class name, not the address-book
		/// one.
		/// </summary>
		public static bool IsDefaultEntry(CSCase entry)
		{
            return (getEntryType(entry).CompareTo(tyDefaultCSCaseEntry) == 0);
		}

		public static bool IsContact(AbEntry entry)
        {
            return (getEntryType(entry).CompareTo(tyContact) == 0);
        }

        public static bool IsCompany(AbEntry entry)
        {
            return (getEntryType(entry).CompareTo(tyCompany) == 0);
        }

        public static bool IsIndividual(AbEntry entry)
        {
            return (getEntryType(entry).CompareTo(tyIndividual) == 0);
        }

        /// <summary>
        /// Client ID, plus ":" and the contact number for contacts: client "1001" with contact
        /// number 3 gives "1001:3", while a company or individual gives just "1001".
        /// </summary>
        public static string GetIDentification(AbEntry Entry)
        {
			string identification = Entry.ClientId.Value;
            if (IsContact(Entry))
            {
                identification += ":" + ((Contact)Entry).ContactNumber.Value;
            }

            return identification;
        }

        /// <summary>
        /// Joins two parts with ", " only when both are non-blank after trimming; otherwise the
        /// trimmed parts are simply joined, so " Smith " and "John " give "Smith, John", and "" and
        /// "John" give "John".
        /// </summary>
        private static string _comma_separated(string _a, string _b)
        {
            if (_a.Trim() == "" || _b.Trim() == "")
                return _a.Trim() + _b.Trim();
            else
                return _a.Trim() + ", " + _b.Trim();
        }

        //////////////////for Opportunity////////////////////

        public static string getOppImageTagByStatus(MxInteger nStatus, string sAltText)
        {
            // Picks the grid icon for an opportunity status with sAltText as its alt text; values
            // outside OPPORTUNITY_NEW to OPPORTUNITY_SUSPENDED give an empty string, so the cell
            // stays blank.
            switch (nStatus.Value)
            {
                case OPPORTUNITY_NEW:
                    return Images.TagWithAlt(Images.OppGrid.New, sAltText);
                case OPPORTUNITY_UPDATED:
                    return Images.TagWithAlt(Images.OppGrid.Updated, sAltText);
                case OPPORTUNITY_IN_PROGRESS:
                    return Images.TagWithAlt(Images.OppGrid.InProgress, sAltText);
                case OPPORTUNITY_WON:
                    return Images.TagWithAlt(Images.OppGrid.Won, sAltText);
                case OPPORTUNITY_LOST:
                    return Images.TagWithAlt(Images.OppGrid.Lost, sAltText);
                case OPPORTUNITY_ABANDONED:
                    return Images.TagWithAlt(Images.OppGrid.Abandoned, sAltText);
                case OPPORTUNITY_SUSPENDED:
                    return Images.TagWithAlt(Images.OppGrid.Suspended, sAltText);
                default:
                    return "";
            }
        }

        /// <summary>
        /// The while loop returns on its first pass, so the result is the first opportunity
        /// matching the key, or null when none does. Only MxException becomes null here; other
        /// exceptions reach the caller, while getEntryByKey swallows all of them.
        /// </summary>
        public static Opportunity getOppEntryByKey(OpportunityAccess eAccess,
                                                  string aKey)
        {
            try
            {
                MxKey opportunityKey = new MxKey(aKey);
                OpportunityList theList = eAccess.ReadList(Search.KEY(aKey));
                IEnumerator oppEnum = theList.GetEnumerator();

                while (oppEnum.MoveNext())
                {
                    return (Opportunity)oppEnum.Current;
                }
                return null;
            }
            catch (MxException)
            {
                return null;
            }
        }

        /// <summary>
        /// Multi-currency counts as enabled whenever a corporate currency key is configured, that
        /// is, when the key read is non-empty.
        /// </summary>
        public static bool IsMultiCurrencySupportEnabled(ColumnSetupAccess oColumnSetupAccess)
        {
            return (0 < oColumnSetupAccess.ReadCorporateCurrencyKey().Length);
        }

        /// <summary>
        /// Alias for getCSCaseByKey, with the same null for a missing key or a failed read.
        /// </summary>
        public static Valraria.Data.CSCase getCSCaseEntryByKey(Valraria.Data.CSCaseAccess eAccess, string aKey)
        {
            return getCSCaseByKey(eAccess, aKey);
        }

        /// <summary>
        /// Unlike the entry and case lookups, a missing campaign is an error: the first match is
        /// returned, otherwise a System.Exception naming the key is thrown. An MxException from the
        /// read is rethrown as a System.Exception carrying its message and detail.
        /// </summary>
        public static Valraria.Data.Campaign getCampaignEntryByKey(Valraria.Data.CampaignAccess eAccess,
                                                             string aKey)
        {
            try
            {
                MxKey actKey = new MxKey(aKey);
                CampaignList theList = eAccess.ReadList(Search.KEY(aKey));
                IEnumerator actEnum = theList.GetEnumerator();

                if (actEnum.MoveNext())
                {
                    return (Campaign)actEnum.Current;
                }

                throw new System.Exception("Unable to find Campaign. Given key: " + aKey);
            }
            catch (MxException e)
            {
                throw new System.Exception("getCampaignEntryByKey: MxException " + e.ErrorMessage + e.ErrorDetail);
            }
        }

        /// <summary>
        /// Short date in the current culture, or an empty string when the value is empty or its
        /// date part does not parse; here the date part is parsed with the current culture, while
        /// the long-date helpers use the invariant culture.
        /// </summary>
        public static String ParseMxDateToDate(MxDateTime dt)
        {
            string date = "";

            try
            {
                if (dt.Value != "")
                    date = DateTime.Parse(dt.DateValue.ToString()).ToShortDateString();
            }
            catch
            {
            }

            return date;
        }


        /// <summary>
        /// Long date without the weekday, e.g. "MMMM d, yyyy" in en-US; an empty value or one that
        /// does not parse gives an empty string.
        /// </summary>
        public static String ParseMxDateToLongMDYDate(MxDateTime dt)
        {
            string date = "";

            try
            {
                if (dt.Value != "")
                {
                    // Get rid of any embedded weekday names in the long-date format
                    string sFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd", "").Trim(", ".ToCharArray());
                    // For the en-US pattern "dddd, MMMM d, yyyy" the replaces leave ", MMMM d,
                    // yyyy" and the trim gives "MMMM d, yyyy"; "dddd" is removed before "ddd" so
                    // no stray "d" stays behind. The stored date is parsed with the invariant
                    // culture and printed in the current culture's pattern.
                    date = DateTime.Parse(dt.DateValue.ToString(), System.Globalization.CultureInfo.InvariantCulture).ToString(sFormat);
                }
            }
            catch
            {
            }

            return date;
        }
        /// <summary>
        /// Same steps as ParseMxDateToLongMDYDate: weekday removed from the current long-date
        /// pattern, stored date parsed with the invariant culture, and "" for an empty or
        /// unparsable value.
        /// </summary>
        public static String ParseMxDateToLongDate(MxDateTime dt)
        {
            string date = "";

            try
            {
                if (dt.Value != "")
                {
                    // Get rid of any embedded weekday names in the long-date format
                    string sFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd", "").Trim(", ".ToCharArray());
                    date = DateTime.Parse(dt.DateValue.ToString(), CultureInfo.InvariantCulture).ToString(sFormat);
                }
            }
            catch
            {
            }

            return date;
        }

        /// <summary>
        /// Long date without the weekday for a DateTime already in hand; the time of day is
        /// dropped, and a format failure gives an empty string.
        /// </summary>
        public static String ParseDateTimeToLongDate(DateTime dt)
        {
            string date = "";

            try
            {
                // Get rid of any embedded weekday names in the long-date format
                string sFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd", "").Trim(", ".ToCharArray());
                DateTime dtDate = dt.Date;
                date = dtDate.ToString(sFormat);
            }
            catch
            {
            }
            return date;
        }

        /// <summary>
        /// Formats with MXDATETIME_FORMAT, so the milliseconds always read ".000";
        /// ParseDateTimeToMxDateTime keeps the real milliseconds.
        /// </summary>
        public static String ParseDateTimeToMxString(DateTime dt)
        {
            try
            {
                return dt.ToString(MXDATETIME_FORMAT);
            }
            catch  
            {
            }
            return "";
        }


        /// <summary>
        /// Joins the short date and the short time in the current culture, parsing both stored
        /// parts with the invariant culture; if either part fails, the whole result is empty.
        /// </summary>
        public static String ParseMxDateToDateTime(MxDateTime dt)
        {
            string stringFromDateTime;

            try
            {
                DateTime dtTmp = DateTime.Parse(dt.DateValue.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                stringFromDateTime = dtTmp.ToShortDateString() + " " +
                    DateTime.Parse(dt.TimeValue.ToString(), System.Globalization.CultureInfo.InvariantCulture).ToShortTimeString();
            }
            catch
            {
                stringFromDateTime = "";
            }

            return stringFromDateTime;
        }

        /// <summary>
        /// Builds a sortable digit string: an 8-digit year-month-day date followed by a 9-digit
        /// hour-minute-second-millisecond time, 17 digits in all. Each half is parsed on its own,
        /// so a bad time leaves only the 8 date digits, a bad date only the 9 time digits, and both
        /// bad give an empty string.
        /// </summary>
        public static String ParseMxDateToSortDateTime(MxDateTime dt)
        {
            string stringFromDateTime = "";


            DateTime dtTmp;
            try
            {
                dtTmp = DateTime.Parse(dt.DateValue, System.Globalization.CultureInfo.InvariantCulture);
                stringFromDateTime = dtTmp.Year.ToString("0000") + dtTmp.Month.ToString("00") + dtTmp.Day.ToString("00");
            }
            catch
            {
            }

            try
            {
                dtTmp = DateTime.Parse(dt.TimeValue, System.Globalization.CultureInfo.InvariantCulture);
                stringFromDateTime +=
                    dtTmp.Hour.ToString("00") +
                    dtTmp.Minute.ToString("00") +
                    dtTmp.Second.ToString("00") +
                    dtTmp.Millisecond.ToString("000");
            }
            catch
            {
            }

            return stringFromDateTime;
        }

        /// <summary>
        /// Parse string to Mx date string.
        /// </summary>
        /// <param name="userInput">DateTime to parse, in user's local time</param>
        /// <returns></returns>
        public static String ParseStringToMxDate(string userInput)
        {
            // Parses with the current culture, so the same text can mean different dates under
            // different cultures; text that does not parse throws FormatException to the caller,
            // and the format drops any time part.
            DateTime dtTemp = DateTime.Parse(userInput);
            return dtTemp.ToString(MXDATE_FORMAT);
        }

        /// <summary>
        /// Convert a DateTime object to a SQL Datetime string
        /// </summary>
        /// <param name="date">DateTime to convert</param>
        /// <returns></returns>
        public static String ParseDateTimeToMxDate(DateTime date)
        {
            return date.ToString(MXDATE_FORMAT);
            
        }

        /// <summary>
        /// Parses String assumes server datetime, no conversion
        /// </summary>
        /// <param name="userInput">User-specific Datetime string</param>
        /// <returns></returns>
        public static String ParseStringToMxDateTime(string userInput)
        {
            // Current-culture parse followed by the field-by-field format with milliseconds, so
            // input without milliseconds ends in ".000".
            DateTime dtTemp = DateTime.Parse(userInput);
            return ParseDateTimeToMxDateTime(dtTemp, true);
        }

        /// <summary>
        /// Parse DateTime to Mx datetime string, 
        /// Warning: Does not do local to server conversion
        /// Please convert before calling :
        /// {new TimeZoneHelper().ConvertUserTimeToServerTime(DateTime.Now)}
        /// </summary>
        /// <param name="datetime">DateTime object to convert, assumed to be server time</param>
        /// <returns></returns>
        public static String ParseDateTimeToMxDateTime(DateTime datetime)
        {
            return ParseDateTimeToMxDateTime(datetime, true);
        }

        /// <summary>
        /// Builds the string from numeric fields with fixed separators, so the result does not
        /// depend on the current culture's date or time marks. A time of 9:05:03 and 7 ms gives
        /// "09:05:03.007" after the zero-padded date, and with KeepMillisecs false the same time
        /// gives "09:05:03".
        /// </summary>
        public static String ParseDateTimeToMxDateTime(DateTime datetime, bool KeepMillisecs)
        {
            string dataTime;
            dataTime = datetime.Year.ToString("0000") + "-" +
                        datetime.Month.ToString("00") + "-" +
                        datetime.Day.ToString("00") + " " +
                        datetime.Hour.ToString("00") + ":" +
                        datetime.Minute.ToString("00") + ":" +
                        datetime.Second.ToString("00");

            if (KeepMillisecs)
            {
                dataTime += "." + datetime.Millisecond.ToString("000");
            }

            return dataTime;
        }

        public static string getCampaignImageTagByStatus(MxInteger nStatus, string sAltText)
        {
            // Picks the campaign grid icon for a status with sAltText as its alt text; values
            // outside CAMPAIGN_NEW to CAMPAIGN_SUSPENDED give an empty string.
            switch (nStatus.Value)
            {
                case CAMPAIGN_NEW:
                    return Images.TagWithAlt(Images.CampaignGrid.New, sAltText);
                case CAMPAIGN_UPDATED:
                    return Images.TagWithAlt(Images.CampaignGrid.Updated, sAltText);
                case CAMPAIGN_IN_PROGRESS:
                    return Images.TagWithAlt(Images.CampaignGrid.InProgress, sAltText);
                case CAMPAIGN_COMPLETE:
                    return Images.TagWithAlt(Images.CampaignGrid.Complete, sAltText);
                case CAMPAIGN_LOST:
                    return Images.TagWithAlt(Images.CampaignGrid.Lost, sAltText);
                case CAMPAIGN_ABANDONED:
                    return Images.TagWithAlt(Images.CampaignGrid.Abandoned, sAltText);
                case CAMPAIGN_SUSPENDED:
                    return Images.TagWithAlt(Images.CampaignGrid.Suspended, sAltText);
                default:
                    return "";
            }
        }

        public static string getCampaignImageTagByType(MxInteger nType)
        {
            // Icon tag for the four campaign type codes, without alt text; any other value gives
            // an empty string.
            switch (nType.Value)
            {
                case CAMPAIGN_TYPE_AUTO:
                    return Images.Tag(Images.CampaignGrid.Type_Auto);
                case CAMPAIGN_TYPE_RECURRING_AUTO:
                    return Images.Tag(Images.CampaignGrid.Type_Rec_Auto);
                case CAMPAIGN_TYPE_RECURRING_AUTO_WEB_EXPERENCE:
                    return Images.Tag(Images.CampaignGrid.Type_Web);
                case CAMPAIGN_TYPE_MANUAL:
                    return Images.Tag(Images.CampaignGrid.Type_Manual);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Key of the first article whose ArticleNumber equals artNumber, or an empty string when
        /// none does; a read failure is rethrown as a System.Exception that names only the number.
        /// </summary>
        public static string getArticleKeyByNumber(ArticleAccess artAccess, string artNumber)
        {
            ArticleList artList;
            try
            {
                artList = artAccess.ReadList(Search.EQ("ArticleNumber", artNumber));
                foreach (Article art in artList)
                {
                    return art.Key;
                }
                return "";
            }
            catch
            {
                throw new System.Exception(string.Format("Can't get Article by this number: {0}", artNumber));
            }
        }

        /// <summary>
        /// Given a string, remove the last number of characters from the string and return.
        /// </summary>
        public static String CutStringFromRight(string s, int charNum)
        {
            // charNum is capped at the string's length, so asking for more than there is gives an
            // empty string: "abcdef" with 2 gives "abcd", with 10 gives "".
            if (charNum > s.Length)
                charNum = s.Length;

            return s.Substring(0, s.Length - charNum);
        }

        public static String TrimLongString(string s)
        {
            return TrimLongString(s, LENGTH_TO_TRIM);
        }

        /// <summary>
        /// Null gives an empty string. Text is cut only when it is still longer than trimLength
        /// after trimming: with 20, a 25-character title becomes its first 20 characters, trimmed,
        /// plus "...", while text over the limit only because of outer spaces is returned
        /// unchanged, spaces included.
        /// </summary>
        public static String TrimLongString(string s, int trimLength)
        {
            if (s == null)
                return "";

            if (s.Length > trimLength)
                if (s.Trim().Length > trimLength)
                    return s.Substring(0, trimLength).Trim() + "...";
                else
                    return s;
            return s;
        }

        /// <summary>
        /// Binds FieldValue as the item value and DisplayValue as the item text; a null or empty
        /// list leaves the control alone, so any items it already had stay in place.
        /// </summary>
        public static void BindOptionList(ListControl listControl, OptionList optList)
        {
            if (null != optList && optList.Count > 0)
            {
                listControl.DataSource = optList;
                listControl.DataValueField = "FieldValue";
                listControl.DataTextField = "DisplayValue";
                listControl.DataBind();
            }
        }

        /// <summary>
        /// Same binding and the same empty-list rule for the MaxComboBox control.
        /// </summary>
        public static void BindOptionList(MaxComboBox listControl, OptionList optList)
        {
            if (null != optList && optList.Count > 0)
            {
                listControl.DataSource = optList;
                listControl.DataValueField = "FieldValue";
                listControl.DataTextField = "DisplayValue";
                listControl.DataBind();
            }
        }
        /// <summary>
        /// This combo takes only the display texts, appended to its current items, so the option
        /// values are not carried over.
        /// </summary>
        public static void BindOptionList(MaxCombo2 listControl, OptionList optList)
        {
            if (null != optList && optList.Count > 0)
            {
                foreach (Option opt in optList)
                {
                    listControl.Items.Add(opt.DisplayValue);
                }
            }
        }

        /// <summary>
        /// Lists with fewer than two members come back as the same instance; otherwise a new list
        /// sorted by AppMemberComparer is built and the original keeps its order.
        /// </summary>
        public static AppMemberList SortAppMemberList(AppMemberList Original)
        {
            if (Original.Count < 2)
                return Original;

            ArrayList sorter = new ArrayList();
            sorter.AddRange(Original);
            sorter.Sort(new AppMemberComparer());

            AppMemberList newList = new AppMemberList();
            foreach (AppMember am in sorter)
                newList.Add(am);

            return newList;
        }
        /// <summary>
        /// Sorted with AppMemberComparer and copied back through an AppMember loop variable, so
        /// every element of the location list must be an AppMember or the loop throws
        /// InvalidCastException.
        /// </summary>
        public static LocationList SortLocationList(LocationList Original)
        {
            if (Original.Count < 2)
                return Original;

            ArrayList sorter = new ArrayList();
            sorter.AddRange(Original);
            sorter.Sort(new AppMemberComparer());

            LocationList newList = new LocationList();
            foreach (AppMember am in sorter)
                newList.Add(am);

            return newList;
        }

        /// <summary>
        /// Returns a new list holding only options that have both a value and a display text; the
        /// source list is not changed, and whitespace counts as non-empty.
        /// </summary>
        public static OptionList RemoveEmptyOptions(OptionList SourceList)
        {
            OptionList returnList = new OptionList();
            // Remove empty items
            foreach (Option o in SourceList)
            {
                if (o.FieldValue != string.Empty && o.DisplayValue != string.Empty)
                {
                    returnList.Add(o);
                }
            }
            return returnList;
        }

        public static void AddOnClickAction(ImageButton imageButton, string Action)
        {
            imageButton.Attributes.Add("onclick", Action);
        }

        /// <summary>
        /// Copies the definition's items into an option list ordered by their sort index; a null
        /// definition gives null rather than an empty list, and each item must be an Option for the
        /// cast in the copy loop.
        /// </summary>
        public static OptionList SortUdfTableItems(UdfDefinition udfDef)
        {
            if (null == udfDef)
                return null;

            OptionList optList = new OptionList();
            ArrayList theArray = new ArrayList(udfDef.Items);
            theArray.Sort(new UDFItemComparerBySortIndex());

            for (int i = 0; i < theArray.Count; i++)
            {
                optList.Add((Option)theArray[i]);
            }

            return optList;
        }

        /// <summary>
        /// The current culture's decimal separator, such as "." or ",", is written into the client
        /// script when the attribute is added, so the browser accepts the separator of the culture
        /// this request runs under.
        /// </summary>
        public static void RestrictInputForDouble(TextBox textBox)
        {
            string decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            textBox.Attributes.Add("onkeypress", string.Format("return restrictInputForDouble(this, '{0}')", decimalSeparator));
        }

        /// <summary>
        /// The script's second argument is the inverse of AllowNegatives: it receives "true" when
        /// negatives are not allowed and "false" when they are.
        /// </summary>
        public static void RestrictInputForInteger(TextBox textBox, Boolean AllowNegatives)
        {
            textBox.Attributes.Add("onkeydown", string.Format("return restrictInputForInteger(event, this, '{0}')",
                                                              (AllowNegatives ? "false" : "true")));
        }

        /// <summary>
        /// The keypress handler returning false blocks every typed character, and the keydown
        /// handler allowDeleteOnly decides which other keys still act.
        /// </summary>
        public static void AllowDeleteOnly(TextBox textBox)
        {
            textBox.Attributes.Add("onkeydown", "return allowDeleteOnly(event,this)");
            textBox.Attributes.Add("onkeypress", "return false;");
        }

        public static void EnableCtrlA(TextBox textBox)
        {
            textBox.Attributes.Add("onKeyDown", "return EnableCtrlA(this);");
        }

        /// <summary>
        /// Rounds the user's current local time to the nearest multiple of Interval minutes and
        /// returns it as text; Interval must be positive, since zero throws DivideByZeroException.
        /// </summary>
        public static string Date2StringNextHour(int Interval)
        {
            TimeZoneHelper loginUserTimeZoneHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");

            var tzCurrentTime = loginUserTimeZoneHelper.ConvertServerTimeToUserTime(DateTime.Now);

            // With Interval 15 at 10:37 the bounds are 30 and 45 and the distances 7 and 8, so the
            // time moves back to 10:30; at 10:38 it moves forward to 10:45, and at 10:53 forward
            // to 11:00, with AddMinutes carrying the hour. Ties go to the later time.
            int iTemp = tzCurrentTime.Minute/Interval;
            int min_low = iTemp*Interval;
            int min_high = min_low + Interval;

            if (tzCurrentTime.Minute - min_low < min_high - tzCurrentTime.Minute)
                iTemp = min_low - tzCurrentTime.Minute;
            else
                iTemp = min_high - tzCurrentTime.Minute;

            if (iTemp > 59)
                iTemp = 60 - tzCurrentTime.Minute;

            tzCurrentTime = tzCurrentTime.AddMinutes(iTemp);

            // Fields are written without zero padding and seconds fixed at 00, so 9:05 comes out
            // as "9:5:00" after the date; the time stays in the user's zone, not the server's.
            return string.Format("{0}-{1}-{2} {3}:{4}:00", tzCurrentTime.Year, tzCurrentTime.Month, tzCurrentTime.Day, tzCurrentTime.Hour, tzCurrentTime.Minute);
        }

        /// <summary>
        /// Same resolve-status options as GetCSCaseResolveStatusList, cached under its own key
        /// "StatusOptionListForResolveSession"; a null result is stored as null, so the read
        /// repeats on the next call.
        /// </summary>
        public static OptionList ReadStatusOptionListForResolve(Page page, CSCaseAccess cscAccess)
        {
            HttpSessionState sess = page.Session;

            if (sess["StatusOptionListForResolveSession"] == null)
            {
                OptionList statusOptions = cscAccess.ReadStatusOptionListForResolve();
                sess["StatusOptionListForResolveSession"] = statusOptions;
            }
            return (OptionList)sess["StatusOptionListForResolveSession"];
        }

        /// <summary>
        /// Returns the case representatives and managers as one sorted option list without
        /// duplicate values, cached in session under "CSManagersAndRepresentativesListSession".
        /// </summary>
        public static OptionList ReadCSManagersAndRepresentativesList(Page page, CSCaseAccess cscAccess)
        {
            HttpSessionState sess = page.Session;

            if (sess["CSManagersAndRepresentativesListSession"] == null)
            {
                OptionList csReps = cscAccess.ReadCSRepresentativesList();
                OptionList csMans = cscAccess.ReadCSManagersList();
                // allOptList is the same object as csReps, so managers are appended to the
                // representatives list itself; a manager whose FieldValue already appears is
                // skipped, found by a linear scan per manager.
                OptionList allOptList = csReps;

                foreach (Option opt in csMans)
                {
                    bool AddToList = true;
                    foreach (Option optInner in allOptList)
                    {
                        if (optInner.FieldValue == opt.FieldValue)
                        {
                            AddToList = false;
                            break;
                        }
                    }

                    if (AddToList)
                    {
                        allOptList.Add(opt);
                    }
                }

				// An empty merged list is returned without caching, so both lists are read again
				// on the next call; a non-empty one is cached in sorted form.
				if (allOptList.Count == 0)
				{
					return allOptList;
				}
                sess["CSManagersAndRepresentativesListSession"] = SortOptionList(allOptList);
            }
            return (OptionList)sess["CSManagersAndRepresentativesListSession"];
        }

        /// <summary>
        /// Returns a new list sorted by OptionsComparer; a null or empty input gives a new empty
        /// list, never null.
        /// </summary>
        public static OptionList SortOptionList(OptionList optList)
        {
            OptionList sortedOptList = new OptionList();

            if (null == optList || optList.Count == 0)
            {
                return sortedOptList;
            }

            ArrayList theArray = new ArrayList(optList);
            theArray.Sort(new OptionsComparer());

            for (int i = 0; i < theArray.Count; i++)
            {
                sortedOptList.Add((Option)theArray[i]);
            }

            return sortedOptList;
        }

        /// <summary>
        /// Sorts by FieldValue with the ascending or descending comparer into a new list; the input
        /// list keeps its order.
        /// </summary>
        public static OptionList SortOptionListByValue(OptionList optList, Boolean Ascending)
        {
            OptionList sortedOptList = new OptionList();
            ArrayList theArray = new ArrayList(optList);

            if (Ascending)
            {
                theArray.Sort(new OptionsComparerByFieldValue());
            }
            else
            {
                theArray.Sort(new OptionsComparerByFieldValueDesc());
            }

            for (int i = 0; i < theArray.Count; i++)
            {
                sortedOptList.Add((Option)theArray[i]);
            }

            return sortedOptList;
        }

        /// <summary>
        /// Same as SortOptionListByValue but with the integer-value comparers, again into a new
        /// list.
        /// </summary>
        public static OptionList SortOptionListByIntegerValue(OptionList optList, Boolean Ascending)
        {
            OptionList sortedOptList = new OptionList();
            ArrayList theArray = new ArrayList(optList);

            if (Ascending)
            {
                theArray.Sort(new OptionsComparerByFieldIntegerValue());
            }
            else
            {
                theArray.Sort(new OptionsComparerByFieldIntegerValueDesc());
            }

            for (int i = 0; i < theArray.Count; i++)
            {
                sortedOptList.Add((Option)theArray[i]);
            }

            return sortedOptList;
        }

        /// <summary>
        /// Copies the column setups into a new list ordered by ColumnSetupComparer; the original
        /// list keeps its order.
        /// </summary>
        public static ColumnSetupList SortColumnSetupList(ColumnSetupList unsortedList)
        {
            ArrayList sorter = new ArrayList(unsortedList);
            sorter.Sort(new ColumnSetupComparer());

            ColumnSetupList newList = new ColumnSetupList();
            foreach (ColumnSetup cs in sorter)
                newList.Add(cs);

            return newList;
        }

        /// <summary>
        /// Reads the display limit for appointments and tasks from the global settings; an empty
        /// value, a non-numeric value or a failed read all give 100.
        /// </summary>
        public static int GetLimitForAppsAndTasks()
        {
            Valraria.Data.GlobalAccess gAccess = new Valraria.Data.GlobalAccess();
            try
            {
                String lim = gAccess.GetMaConfigString("", "Global Settings", "DISPLAY_LIMIT_FOR_APPT_TASK");
                if (lim == "")
                    return 100;
                return Convert.ToInt32(lim);
            }
            catch
            {
                return 100;
            }
        }

        /// <summary>
        /// Same result as string.IsNullOrEmpty: true for null or "", false for whitespace such as "
        /// ".
        /// </summary>
        public static bool IsNullOrIsEmpty(string sString)
        {
            return ((IsNull(sString) == true) || (IsEmpty(sString) == true)) ? true : false;
        }

        public static bool IsNull(string sString)
        {
            return (sString == null) ? true : false;
        }

        public static bool IsEmpty(string sString)
        {
            return (sString == string.Empty) ? true : false;
        }

        /// <summary>
        /// Empty or non-integer text gives an empty string; zero and negative counts fall to the
        /// last branch and give "1".
        /// </summary>
        public static String GetUnitType(String units)
        {
            if (units == "")
                return "";

            int iTemp;
            try
            {
                iTemp = Convert.ToInt32(units);
            }
            catch
            {
                return "";
            }

            // This picks the largest unit that divides the minute count evenly, from week (10080)
            // to day (1440) to hour (60) to minute (1). For example, 2880 gives "1440", 90 gives
            // "1", and 20160 gives "10080".
            if (iTemp >= 10080)
                if (iTemp % 10080 == 0)
                    return "10080";
                else if (iTemp % 1440 == 0)
                    return "1440";
                else if (iTemp % 60 == 0)
                    return "60";
                else
                    return "1";
            else if (iTemp >= 1440)
                if (iTemp % 1440 == 0)
                    return "1440";
                else if (iTemp % 60 == 0)
                    return "60";
                else
                    return "1";
            else if (iTemp >= 60)
                if (iTemp % 60 == 0)
                    return "60";
                else
                    return "1";
            else
                return "1";
        }

        public static string GetFieldName(MxField Field)
        {
            return Field.FieldName;
        }

        public static string GetFieldLabel(MxField Field)
        {
            return Field.FieldLabel;
        }

        /// <summary>
        /// Sets every field of a new ConfigSetting from the arguments and inserts it through
        /// cfgAccess in one call.
        /// </summary>
        public static void InsertNewConfigSetting(ConfigSettingAccess cfgAccess, string applicationCode, string taskCode,
            string keyCode, string subKeyCode, int flagVal, int intVal, string strVal)
        {
            ConfigSetting newCfgSetting = new ConfigSetting();
            newCfgSetting.ApplicationCode.Value = applicationCode;
            newCfgSetting.TaskCode.Value = taskCode;
            newCfgSetting.KeyCode.Value = keyCode;
            newCfgSetting.SubKeyCode.Value = subKeyCode;
            newCfgSetting.Flag.Value = flagVal;
            newCfgSetting.IntegerValue.Value = intVal;
            newCfgSetting.StringValue.Value = strVal;

            cfgAccess.Insert(newCfgSetting);
        }

        /// <summary>
        /// Overwrites every field of an existing setting, the codes included, before Update, so
        /// callers must pass the current value of any field they do not mean to change.
        /// </summary>
        public static void UpdateConfigSetting(ConfigSettingAccess cfgAccess, ConfigSetting cfgSetting, string applicationCode,
            string taskCode, string keyCode, string subKeyCode, int flagVal, int intVal, string strVal)
        {
            cfgSetting.ApplicationCode.Value = applicationCode;
            cfgSetting.TaskCode.Value = taskCode;
            cfgSetting.KeyCode.Value = keyCode;
            cfgSetting.SubKeyCode.Value = subKeyCode;
            cfgSetting.Flag.Value = flagVal;
            cfgSetting.IntegerValue.Value = intVal;
            cfgSetting.StringValue.Value = strVal;

            cfgAccess.Update(cfgSetting);
        }

        /// <summary>
        /// Matches application, task and key code joined with AND; SubKeyCode is not part of the
        /// filter, so each sub-key under the same key comes back as its own row.
        /// </summary>
        public static ConfigSettingList GetConfigSettingList(ConfigSettingAccess cfgAccess, string applicationCode,
            string taskCode, string keyCode)
        {
            ConfigSettingList cfgList = cfgAccess.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", applicationCode), 
                MxSearchString.MakeEQ("TaskCode", taskCode), MxSearchString.MakeEQ("KeyCode", keyCode)));

            return cfgList;
        }

        /// <summary>
        /// Escapes text for a quoted JavaScript string: carriage return, line feed, backslash and
        /// both quote marks become backslash sequences, and every other character is copied. It's
        /// "ok" becomes It\'s \"ok\"; null or empty input gives "".
        /// </summary>
        public static string ProcessString(string sInput)
        {
            string strOutput = "";

            if (string.IsNullOrEmpty(sInput))
            {
                return strOutput;
            }

            foreach (char ch in sInput)
            {
                switch (ch)
                {
                    case '\r':
                        strOutput += "\\r"; continue;
                    case '\n':
                        strOutput += "\\n"; continue;
                    case '\\':
                        strOutput += "\\\\"; continue;
                    case '"':
                        strOutput += "\\\""; continue;
                    case '\'':
                        strOutput += "\\'"; continue;
                }

                // Reached only by characters no case handled, since each case ends with continue.
                strOutput += ch.ToString();
            }

            return strOutput;
        }

        /// <summary>
        /// Replaces special characters such as & and ? that are web URL escape characters.
        /// </summary>
        /// <param name="s">unsafe string</param>
        /// <returns>safe encoded string</returns>
        public static string EncodeSpecialCharForURL(string s)
        {
            // Percent-encodes only space and the characters ! # $ & ( ) < >; all others, '%' and
            // '?' included, pass through unchanged, so "a b&c" becomes "a%20b%26c".
            if (s.Length == 0)
                return "";

            int length = s.Length;
            StringBuilder temp = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                int c = s[i];
                if (c == '!')
                    temp.Append("%21");
                else if (c == '#')
                    temp.Append("%23");
                else if (c == '$')
                    temp.Append("%24");
                else if (c == '&')
                    temp.Append("%26");
                else if (c == '(')
                    temp.Append("%28");
                else if (c == ')')
                    temp.Append("%29");
                else if (c == '<')
                    temp.Append("%3C");
                else if (c == '>')
                    temp.Append("%3E");
                else if (c == ' ')
                    temp.Append("%20");
                else
                    temp.Append((char)c);
            }
            return temp.ToString();
        }

        /// <summary>
        /// Writes the status into the __PHONETIMERSTATUS cookie with a one-day expiry. Without a
        /// request cookie a new one is added; otherwise the response indexer is used, which in
        /// ASP.NET creates the response cookie when needed, so both paths end with value and expiry
        /// set.
        /// </summary>
        public static void SetPhoneTimerStatus(HttpRequest request, HttpResponse response, string cookVal)
        {
            //click2dial
            // check if __PHONETIMERSTATUS cookie exists
            HttpCookie cookie;
            if (request.Cookies["__PHONETIMERSTATUS"] == null)
            {
                cookie = new HttpCookie("__PHONETIMERSTATUS");
                cookie.Value = cookVal;
                cookie.Expires = DateTime.Now.AddDays(1d);
                response.Cookies.Add(cookie);
            }
            else
            {
                response.Cookies["__PHONETIMERSTATUS"].Value = cookVal;
                response.Cookies["__PHONETIMERSTATUS"].Expires = DateTime.Now.AddDays(1d);
            }
        }

        /// <summary>
        /// Falls back to "CLOSED" when the browser sent no status cookie.
        /// </summary>
        public static string GetPhoneTimerStatus(HttpRequest request)
        {
            //click2dial
            // check if __PHONETIMERSTATUS cookie exists
            if (request.Cookies["__PHONETIMERSTATUS"] != null)
            {
                return request.Cookies["__PHONETIMERSTATUS"].Value;
            }
            return "CLOSED";
        }
        /// <summary>
        /// False when the app setting is absent; a present value goes through Convert.ToBoolean,
        /// which accepts "true" or "false" in any letter case and throws FormatException on other
        /// text.
        /// </summary>
        public static bool IsAdvancedExportEnabled()
        {
                object value = ConfigurationManager.AppSettings["EnableAdvancedExportToExcel"];
            return ( value != null && Convert.ToBoolean(value as String));
        }

        /// <summary>
        /// Same rule as IsAdvancedExportEnabled, for the EnableOutlookIntegration app setting.
        /// </summary>
        public static Boolean OutlookIntegrationEnabled()
        {
            Boolean OutlookIntegrationEnabled = false;
            object oo = ConfigurationManager.AppSettings["EnableOutlookIntegration"];
            if (oo != null)
            {
                OutlookIntegrationEnabled = Convert.ToBoolean(oo as String);
            }

            return OutlookIntegrationEnabled;
        }

        /// <summary>
        /// Same rule as IsAdvancedExportEnabled, for the EnableWordIntegration app setting.
        /// </summary>
        public static Boolean WordIntegrationEnabled()
        {
            Boolean WordIntegrationEnabled = false;
            object oo = ConfigurationManager.AppSettings["EnableWordIntegration"];
            if (oo != null)
            {
                WordIntegrationEnabled = Convert.ToBoolean(oo as String);
            }

            return WordIntegrationEnabled;
        }

        /// <summary>
        /// True when a search catalog read by the object's key is named "*LAST SEARCH", compared in
        /// upper case; a failed read gives false.
        /// </summary>
        public static bool IsLastSearch(SearchCatalogAccess scAccess, string CurrentObjectKey)
        {
            try
            {
                SearchCatalogList scList = scAccess.ReadList(string.Format("KEY({0})", CurrentObjectKey));
                //make sure the target entity has the *Last Search
                foreach (SearchCatalog sc in scList)
                {
                    if (sc.DisplayName.ToUpper() == "*LAST SEARCH")
                    {
                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Rebuilds the stored "*LAST SEARCH" for an object key as a search string, adding status,
        /// type and lead filters from the catalog's flags and, for address-book keys, combining it
        /// with the keys of the list now shown. Returns null when no last search exists or anything
        /// fails.
        /// </summary>
        public static string GetLastSearchString(Page page, SearchCatalogAccess scAccess, OptionAccess optAccess,
            string CurrentObjectKey, ArrayList CurrentKeyList)
        {
            SearchCatalogList scList;
            string strSearchString = null;
            SearchCatalog lastSearchSC = null;
            try
            {
                //make sure the target entity has the *Last Search
                scList = scAccess.ReadList(string.Format("KEY({0})", CurrentObjectKey));
                // The first catalog named "*LAST SEARCH", compared in upper case, supplies both
                // the stored search string and the flags used below.
                foreach (SearchCatalog sc in scList)
                {
                    if (sc.DisplayName.ToUpper() == "*LAST SEARCH")
                    {
                        strSearchString = scAccess.ReadSearchString(sc);
                        lastSearchSC = sc;
                        break;
                    }
                }

                if (strSearchString == null) //can't find the Last Search
                    return null;

                // Object type 3 takes the status branch, which reads the options of an
                // Opportunity's Status field; address-book keys take the type and lead branch, and
                // any other type keeps the stored string as it is.
                int AddressBookType = ObjectType.GetObjectType(CurrentObjectKey);
                if (AddressBookType == 3)
                {
                    OptionList statusOptions = optAccess.ReadList(new Opportunity().Status);
                    string strOptions = string.Empty;
                    int i = 0;

                    // Add statuses if required.
                    foreach (Option o in statusOptions)
                    {
                        // Statuses are matched by position, not by value: the n-th option returned
                        // for Status is included when the n-th flag of New, InProgress, Won, Lost,
                        // Abandoned, Suspended is set. With New and Won set, the first and third
                        // options' values go in; options after the sixth never match.
                        strOptions = setStatusCondition(strOptions, o, lastSearchSC.PropertyOpportunityNew.Value && i == 0);
                        strOptions = setStatusCondition(strOptions, o, lastSearchSC.PropertyOpportunityInProgress.Value && i == 1);
                        strOptions = setStatusCondition(strOptions, o, lastSearchSC.PropertyOpportunityWon.Value && i == 2);
                        strOptions = setStatusCondition(strOptions, o, lastSearchSC.PropertyOpportunityLost.Value && i == 3);
                        strOptions = setStatusCondition(strOptions, o, lastSearchSC.PropertyOpportunityAbandoned.Value && i == 4);
                        strOptions = setStatusCondition(strOptions, o, lastSearchSC.PropertyOpportunitySuspended.Value && i == 5);
                        i++;
                    }

                    // If any property is specified.
                    if (strOptions.Length > 0)
                    {
                        // Even a single status condition is wrapped in OR(...), and the result is
                        // ANDed onto the stored search.
                        strOptions = "OR(" + strOptions + ")";
                        strSearchString = Search.AND(strSearchString, strOptions);
                    }
                }
                else if (ObjectType.IsForAbEntryOrCompanyOrContactOrIndividual(CurrentObjectKey))
                {
                    string typeCondition = string.Empty;
                    int cnt = 0;
                    // Type filters are joined with ", " and wrapped in OR(...) only when two or
                    // more are set; one alone is used bare, and none adds no type filter.
                    if (lastSearchSC.PropertyAbEntryCompany.Value) { typeCondition += Search.EQ("AbEntryType", tyCompanyShort); cnt++; }
                    if (lastSearchSC.PropertyAbEntryIndividual.Value) 
                    {
                        if (typeCondition != "") typeCondition += ", ";
                        typeCondition += Search.EQ("AbEntryType", tyIndividualShort); 
                        cnt++;
                    }
                    if (lastSearchSC.PropertyAbEntryContact.Value)
                    {
                        if (typeCondition != "") typeCondition += ", ";
                        typeCondition += Search.EQ("AbEntryType", tyContactShort); 
                        cnt++;
                    }
                    if (cnt > 1)
                    {
                        typeCondition = "OR(" + typeCondition + ")";
                    }


                    // Lead filter precedence: NotLeadsOnly and LeadsOnly together mean no filter;
                    // otherwise NotLeadsOnly gives LeadStatus 0, LeadsOnly gives 1, and
                    // MyLeadsOnly, checked last, gives leads whose AccountManager is the current
                    // user. The user is read from session before these checks, so a missing
                    // "loggedInUser" fails this branch even when no lead filter applies.
                    string leadCondition = "";

                    // Translate global edit settings into searchstring condition.
                    string currentUserKey = ((User)page.Session["loggedInUser"]).Key;
                    if (lastSearchSC.PropertyAbEntryNotLeadsOnly.Value && lastSearchSC.PropertyAbEntryLeadsOnly.Value)
                    {
                        // do not filter 
                    }
                    else if (lastSearchSC.PropertyAbEntryNotLeadsOnly.Value) // Only Non leads
                    {
                        leadCondition = Search.EQ("LeadStatus", "0");
                    }
                    else if (lastSearchSC.PropertyAbEntryLeadsOnly.Value) // Only Leads
                    {
                        leadCondition = Search.EQ("LeadStatus", "1");
                    }
                    else if (lastSearchSC.PropertyAbEntryMyLeadsOnly.Value) // Only my leads
                    {
                        leadCondition = Search.AND(Search.EQ("LeadStatus", "1"), Search.EQ("AccountManager", currentUserKey));
                    }

                    // Attach both conditions to search string
                    if(strSearchString != "")
                    {
                        // Filters are attached only to a non-empty stored search; with an empty
                        // one the type and lead settings are dropped.
                        if(typeCondition.Length>0 && leadCondition.Length>0)
                            strSearchString = Search.AND(strSearchString, Search.AND(typeCondition, leadCondition));
                        else if(typeCondition.Length>0)
                            strSearchString = Search.AND(strSearchString, typeCondition);
                        else if(leadCondition.Length>0)
                            strSearchString = Search.AND(strSearchString, leadCondition);
                    }


                    // Apply the [modify current list option]
                    if (lastSearchSC.ModifyCurrentListOption.Value < 2) // Replace or Add to
                    {
                        // Values 0 and 1 combine the result with the keys of the list now shown, 0
                        // with OR and 1 with AND; 2 and above leave the search as built.
                        string strCurList = Search.LIST(CurrentKeyList);
                        strCurList = Search.FakeListKeyword(strCurList);
                        if (lastSearchSC.ModifyCurrentListOption.Value == 0) // Replace
                            strSearchString = Search.OR(strCurList, strSearchString);
                        else    // Add to 
                        {
                            strSearchString = Search.AND(strCurList, strSearchString);
                        }
                    }
                }
                // Object types outside both branches get the stored search string back unchanged.
                return strSearchString;
            }
            catch
            {
            }
            // Any exception, such as a missing session user for address-book keys, ends here with
            // null, the same answer as when no last search exists.
            return null;
        }

        /// <summary>
        /// Appends one Status equality to a comma-separated list when doSet is true; the caller
        /// wraps the finished list in OR(...).
        /// </summary>
        private static string setStatusCondition(string statusCond, Option status, bool doSet)
        {
            if (doSet)
            {
                if (statusCond != string.Empty)
                    statusCond += ",";
                statusCond += Search.EQ("Status", status.FieldValue);
            }
            return statusCond;
        }

        /// <summary>
        /// Encodes the same precedence as the lead filter in GetLastSearchString as a small code;
        /// no flag set gives 1, the same as NotLeadsOnly and LeadsOnly both set.
        /// </summary>
        private static int ExtractLeadCondition(SearchCatalog sc)
        {
            if (sc.PropertyAbEntryNotLeadsOnly.Value && sc.PropertyAbEntryLeadsOnly.Value)
            {
                return 1; // All entries, leads and non-leads.
            }
            else if (sc.PropertyAbEntryNotLeadsOnly.Value)
            {
                return 0; // Only non-leads
            }
            else if (sc.PropertyAbEntryLeadsOnly.Value)
            {
                return 2; // Only leads
            }
            else if (sc.PropertyAbEntryMyLeadsOnly.Value)
            {
                return 3;  // Only my leads.
            }
            return 1;
        }

        //Save Button Integrate UltimateSpell Control
        public static void BindSpellButtonOnSubmit(Page page, UltimateSpell spell, Button submitButton)
        {
            // Makes the submit button run the spell check first when the user's AMGR
            // AutoSpellCheckOn preference is on. The spell call is wrapped in try/catch so a
            // script error there does not stop the button's own client script, and each call
            // prepends the spell script once more.
            Preferences prefs = new Preferences(page);
            prefs.LoadFromSession();
            ConfigSetting cs = prefs.GetSetting("AMGR", "AutoSpellCheckOn");

            // Do not continue if setting does not exist.
            if (cs == null)
                return;

            // Only the text YES, in any letter case, turns the automatic check on; a missing
            // setting was already handled above.
            if (cs.StringValue.Value.ToUpper() != "YES")
                return;

            // Skip if submit button doesn't exist, spell button doesn't exist, or spell button is disabled.
            if (submitButton != null && spell != null && spell.SpellButton.Enabled)
            {
                // Prepend existing onclick script with spell script.
                submitButton.OnClientClick = "try { UltimateSpellClick('" + spell.ClientID + "'); } catch(e){}" +
                    submitButton.OnClientClick;
            }

        }
    }
}
