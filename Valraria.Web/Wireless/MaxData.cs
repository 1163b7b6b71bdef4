/*
 * Static helpers and constants shared by the wireless pages. Lookup methods pass a key or ID
 * search to an access object's ReadList and take the first match, but differ in whether a miss
 * gives null, an empty string or an exception. User names, option lists, group lists and the
 * users-and-groups table are cached in the ASP.NET session under fixed or composed keys. Several
 * of these caches are written only while the "__abm" session item is present, and that item is
 * checked both before and after the read. Other helpers format entry names, build image URLs from
 * status or type, convert MxDateTime values to strings and dates, and sort option lists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web.Security;
using System.Globalization;
using Valraria.Data;
using System.Web.UI.MobileControls;
using System.Web.Mobile;

namespace Valraria.Wireless
{
    public class MaxData
    {
        #region Enum Constant Mirrors
        public const Int32 entryTypeAddressBook = 0;
        public const Int32 entryTypeOpportunity = 1;
        public const Int32 entryTypeCSCase = 2;
        public const Int32 entryTypeCampaign = 3;
        #endregion
        #region Constants
        private const String MaxDataNameSpace = "Valraria.Data.";
        /// <summary>
        /// Default limit used by the one-argument TrimLongString.
        /// </summary>
        private const Int32 LENGTH_TO_TRIM = 20;
        #endregion
        #region Type Constants
        public const String tyContactShort = "Contact";
        public const String tyIndividualShort = "Individual";
        public const String tyCompanyShort = "Company";
        /// <summary>
        /// Full type names, compared against entry.GetType().ToString() to choose Company, Contact
        /// or Individual handling; the match is exact, so a subclass of Contact does not count as a
        /// Contact.
        /// </summary>
        public const String tyContact = MaxDataNameSpace + "Contact";
        public const String tyIndividual = MaxDataNameSpace + "Individual";
        public const String tyCompany = MaxDataNameSpace + "Company";
        #region OpportunityStatus consts
        /// <summary>
        /// Opportunity status codes matched by oppImageUrl; the CAMPAIGN_* status codes reuse the
        /// same 0 to 6 numbering, with COMPLETE where opportunities have WON.
        /// </summary>
        public const Int32 OPPORTUNITY_NEW = 0;
        public const Int32 OPPORTUNITY_UPDATED = 1;
        public const Int32 OPPORTUNITY_IN_PROGRESS = 2;
        public const Int32 OPPORTUNITY_WON = 3;
        public const Int32 OPPORTUNITY_LOST = 4;
        public const Int32 OPPORTUNITY_ABANDONED = 5;
        public const Int32 OPPORTUNITY_SUSPENDED = 6;
        #endregion
        #region CampaignStatus consts
        public const Int32 CAMPAIGN_NEW = 0;
        public const Int32 CAMPAIGN_UPDATED = 1;
        public const Int32 CAMPAIGN_IN_PROGRESS = 2;
        public const Int32 CAMPAIGN_COMPLETE = 3;
        public const Int32 CAMPAIGN_LOST = 4;
        public const Int32 CAMPAIGN_ABANDONED = 5;
        public const Int32 CAMPAIGN_SUSPENDED = 6;
        #endregion
        #region Campaign Types
        public const Int32 CAMPAIGN_TYPE_AUTO = 10;
        public const Int32 CAMPAIGN_TYPE_RECURRING_AUTO = 15;
        public const Int32 CAMPAIGN_TYPE_RECURRING_AUTO_WEB_EXPERENCE = 20;
        public const Int32 CAMPAIGN_TYPE_MANUAL = 30;
        #endregion
        #endregion
        #region PopUp Constants
        public const String PopUp_CalledFrom_Grid = "GRID";
        public const String PopUp_CalledFrom_PopUp = "POPUP";
        #endregion
        #region Masks
        /// <summary>
        /// These are .NET custom numeric formats: 1234.5 becomes "$1,234.50" with the "$" mask and
        /// "1,234.50" without it, and the group and decimal symbols come from the formatting
        /// culture.
        /// </summary>
        public const String MASK_MONEY = "$###,###,##0.00";
        public const String MASK_EB_MONEY = "###,###,##0.00";
        #endregion
        #region convert DateTime
        /// <summary>
        /// In a DateTime custom format the trailing "000" is literal text, so fractional seconds
        /// are always written as ".000".
        /// </summary>
        public const String MXDATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss.000";
        public const String MXDATE_FORMAT = "yyyy-MM-dd";
        #endregion
        #region Type constants appointment/to-do status
        /// <summary>
        /// The values are distinct powers of two, so they can be OR-ed together, e.g. bfNew |
        /// bfModified = 3.
        /// </summary>
        public const Int32 bfNew = 1;
        public const Int32 bfModified = 2;
        public const Int32 bfDeleted = 4;
        #endregion
        #region Search Methods
        #region Constructors
        #endregion
        #region member methods
                        
        #region Findproperties
        public static String findParentKeyOfContact(AbEntryAccess eAccess, Contact entry)
        {
            return entry.ParentKey.Value;
        }

        public static String findParentNameOfContact(AbEntryAccess eAccess, Contact entry)
        {
            return entry.Parent.Value;
        }
        #endregion
        #region Culture
        /// <summary>
        /// Returns the same value as the parameterless overload, which is the current culture's
        /// name, such as "en-US".
        /// </summary>
        public static String GetPortalCultureString(MobilePage p)
        {
            return GetPortalCultureString();
        }
        public static String GetPortalCultureString()
        {
            return CultureInfo.CurrentCulture.ToString();
        }
        #endregion
        #region Get Valraria Methods
        /// <summary>
        /// Looks up one address-book entry by key and returns the first match. A missing entry
        /// throws inside the try, so a miss and any other failure, including one from the MxKey
        /// constructor or from ReadList, both come back as null.
        /// </summary>
        public static AbEntry getEntryByKey(AbEntryAccess eAccess, String aKey)
        {
            try
            {
                // Each space is turned into '+', so a key received as "AB CD" is searched as
                // "AB+CD".
                if (aKey.IndexOf(" ") > -1)
                    aKey = aKey.Replace(" ", "+");
                MxKey thisKey = new MxKey(aKey);
                AbEntryList eList = eAccess.ReadList(Search.KEY(aKey));

                if (eList.Count > 0)
                {
                    return eList[0];
                }
                throw (new Exception("Cannot find an entry by " + aKey + " key!"));
            }
            catch (Exception ) { return null; }
        }

        /// <summary>
        /// Returns a CSCase.
        /// Please note that *some fields may not be filled*.
        /// </summary>
        /// <param name="eAccess"></param>
        /// <param name="aKey"></param>
        /// <returns></returns>
        public static CSCase getEntryByKey(CSCaseAccess eAccess, String aKey)
        {
            try
            {
                if (aKey.IndexOf(" ") > -1)
                    aKey = aKey.Replace(" ", "+");
                MxKey thisKey = new MxKey(aKey);
                // Reads through CSCaseAccess with the same space-to-'+' rewrite and the same
                // null-on-miss contract as the address-book overload.
                CSCaseList eList = eAccess.ReadList(Search.KEY(aKey));

                if (eList.Count > 0)
                {
                    return eList[0];
                }
                throw (new Exception("Cannot find an entry by " + aKey + " key!"));
            }
            catch (Exception ) { return null; }
        }
        /// <summary>
        /// Returns a Opportunity.
        /// Please note that *some fields may not be filled*.
        /// </summary>
        /// <param name="eAccess"></param>
        /// <param name="aKey"></param>
        /// <returns></returns>
        public static Opportunity getEntryByKey(OpportunityAccess eAccess, String aKey)
        {
            try
            {
                if (aKey.IndexOf(" ") > -1)
                    aKey = aKey.Replace(" ", "+");
                MxKey thisKey = new MxKey(aKey);
                // Reads through OpportunityAccess with the same rewrite and the same null-on-miss
                // contract.
                OpportunityList eList = eAccess.ReadList(Search.KEY(aKey));
                if (eList.Count > 0)
                {
                    return eList[0];
                }
                throw (new Exception("Cannot find an entry by " + aKey + " key!"));
            }
            catch (Exception ) { return null; }
        }
        #endregion
        /// <summary>
        /// Builds a display name for lists. A company shows its company name; a contact or
        /// individual shows "Last, First", optionally followed by " - " and the company name, e.g.
        /// "Doe, John - Acme".
        /// </summary>
        public static string getEntryNameLastFirstDashCompany(AddressBookMaster Master, string LoginString, AbEntry entry)
        {
            // get comma separated, dash separated and company name  if applicable
            if (entry == null)
                return null;
            // Types are matched by exact full type name; any entry that is neither Company nor
            // Contact is cast to Individual, and that cast throws InvalidCastException for other
            // AbEntry types.
            if ((entry).GetType().ToString().CompareTo(tyCompany) == 0)
            {
                return ((Company)entry).CompanyName.ToString();
            }
            else
            {
                if ((entry).GetType().ToString().CompareTo(tyContact) == 0)
                {
                    Contact theNewEntry = (Contact)entry;
                    // A contact with no company name of its own, but with both a parent name and a
                    // parent key, is shown by name alone; every other contact gets the " -
                    // CompanyName" suffix.
                    if (theNewEntry.CompanyName.Value == String.Empty && theNewEntry.Parent.Value != String.Empty && theNewEntry.ParentKey.Value != String.Empty)
                        return string.Format("{0}", getEntryName(entry));
                    else
                        return string.Format("{0} - {1}", getEntryName(entry), theNewEntry.CompanyName.ToString());
                }
                else
                {
                    Individual theNewEntry = (Individual)entry;
                    // An individual drops the suffix whenever its company name is empty.
                    if (theNewEntry.CompanyName.Value == String.Empty)
                        return string.Format("{0}", getEntryName(entry));
                    else
                        return string.Format("{0} - {1}", getEntryName(entry), theNewEntry.CompanyName.ToString());
                }

            }

        }

        /// <summary>
        /// Uses the same lookup pattern as getEntryByKey for notes: spaces become '+', the first
        /// match is returned, and a miss or any exception gives null.
        /// </summary>
        public static Note getNoteByKey(NoteAccess eAccess, String aKey)
        {
            try
            {
                if (aKey.IndexOf(" ") > -1)
                    aKey = aKey.Replace(" ", "+");
                MxKey thisKey = new MxKey(aKey);
                NoteList eList = eAccess.ReadList(Search.KEY(aKey));

                if (eList.Count > 0)
                {
                    return eList[0];
                }
                throw (new Exception("Cannot find an entry by " + aKey + " key!"));
            }
            catch (Exception ) { return null; }
        }
        /// <summary>
        /// Document counterpart of getNoteByKey, with the same null-on-miss contract.
        /// </summary>
        public static Document getDocumentByKey(DocumentAccess eAccess, String aKey)
        {
            try
            {
                if (aKey.IndexOf(" ") > -1)
                    aKey = aKey.Replace(" ", "+");
                MxKey thisKey = new MxKey(aKey);
                DocumentList eList = eAccess.ReadList(Search.KEY(aKey));
                if (eList.Count > 0)
                {
                    return eList[0];
                }
                throw (new Exception("Cannot find an entry by " + aKey + " key!"));
            }
            catch (Exception ) { return null; }
        }
        /// <summary>
        /// Maps an opportunity status to an icon path; for example, OPPORTUNITY_WON gives
        /// "images/ico_status_won.gif".
        /// </summary>
        public static string oppImageUrl(Opportunity opp)
        {
            string imgName = "";
            switch (opp.Status.Value)
            {
                case OPPORTUNITY_NEW:
                    imgName = "new";
                    break;
                case OPPORTUNITY_IN_PROGRESS:
                    imgName = "inprogress";
                    break;
                case OPPORTUNITY_WON:
                    imgName = "won";
                    break;
                case OPPORTUNITY_LOST:
                    imgName = "lost";
                    break;
                case OPPORTUNITY_ABANDONED:
                    imgName = "abandoned";
                    break;
                case OPPORTUNITY_SUSPENDED:
                    imgName = "suspended";
                    break;
                // OPPORTUNITY_UPDATED has no case of its own, so it and any unknown status share
                // the in-progress icon.
                default:
                    imgName = "inprogress";
                    break;
            }

            return "images/" + // beginning of the url
                    "ico_" +
                "status_" +
                imgName.ToLower() +
                ".gif";
        }
        /// <summary>
        /// Chooses an icon from the entry's short type name and its lead flag: a lead contact gives
        /// "images/lead_contact.gif" and a non-lead company gives "images/ico_company.gif".
        /// </summary>
        public static String entryImageUrl(AbEntry abEntry)
        {
            // should always have one
            return entryImageUrl(GetEntryTypeString(abEntry), isLead(abEntry));
        }
        public static String entryImageUrl(String type, bool bIsLead)
        {
            return "images/" + // beginning of the url
                    ((bIsLead) ? "lead_" : "ico_") +
                    type.ToLower() +
                    ".gif";
        }

        /// <summary>
        /// Returns the group's Name, or "" when no group has that key; exceptions from ReadList are
        /// not caught here.
        /// </summary>
        public static String getGroupDisplayNameByKey(GroupAccess groupAccess, String GroupKey)
        {
            GroupList gList = groupAccess.ReadList(Search.KEY(GroupKey));

            if (gList.Count > 0)
                return gList[0].Name.Value;

            return "";
        }

        /// <summary>
        /// Resolves the key to an ID and then the ID to a display name, both through session
        /// caches. An ID ending in "(Deleted)" is returned as it stands with no further lookup. If
        /// the ID lookup failed and gave "", the display-name lookup still runs with an empty ID.
        /// </summary>
        public static String getUserDisplayNameByKey(MobilePage p, UserAccess uAccess, String UserKey)
        {
            string userID = getUserIDByKey(p, uAccess, UserKey);

            //FOR DELETED USER
            if (userID.EndsWith("(Deleted)"))
                return userID;
                
            return getUserDisplayNameByID(p, uAccess, userID);
        }
        /// <summary>
        /// Display names are cached per user ID under "__SessionDisplayName_" plus the ID.
        /// </summary>
        public static String getUserDisplayNameByID(MobilePage p, UserAccess uAccess, String UserID)
        {
            String sessionName = "__SessionDisplayName_" + UserID;
            String res;
            if (p.Session[sessionName] != null)
            {
                return (String)p.Session[sessionName];
            }
            else
            {
                // The ID is spliced into the query text, so the ID jdoe gives "EQ(UserId, jdoe)".
                UserList uList = uAccess.ReadList(string.Format("EQ(UserId, {0})", UserID));

                if (uList.Count > 0)
                {
                    res = uList[0].DisplayName;
                    p.Session.Add(sessionName, res);
                    return res;
                }
                else
                {
                    // A miss is cached as "", so later calls in the same session return "" without
                    // querying again.
                    p.Session.Add(sessionName, "");
                    return "";
                }
            }
        }
        /// <summary>
        /// Returns the first user with that key, read through ReadListLight, or null when there is
        /// none.
        /// </summary>
        public static User getUserByKey(UserAccess uAccess, String UserKey)
        {
            UserList uList = uAccess.ReadListLight(Search.KEY(UserKey));
            if (uList.Count > 0)
                return uList[0];
            else return null;
        }
        /// <summary>
        /// Caches the key per ID under "__SessionUserKey_" plus the ID, but only on a hit; a miss
        /// returns "" without caching and is queried again on the next call.
        /// </summary>
        public static String getUserKeyByID(MobilePage p, UserAccess uAccess, String UserID)
        {
            String sessionName = "__SessionUserKey_" + UserID;
            if (p.Session[sessionName] != null)
            {
                return (String)p.Session[sessionName];
            }
            else
            {
                UserList uList = uAccess.ReadList(string.Format("EQ(UserId, {0})", UserID));

                if (uList.Count > 0)
                {
                    string key = uList[0].Key;
                    p.Session.Add(sessionName, key);
                    return key;
                }
                else
                {
                    return "";
                }
            }
        }
        public static String getUserIDByKey(MobilePage p, UserAccess uAccess, String UserKey)
        {
            // User IDs are cached per key under "__SessionUserID_" plus the key, and only IDs that
            // were found are stored.
            String sessionName = "__SessionUserID_" + UserKey;
            if (p.Session[sessionName] != null)
            {
                return (String)p.Session[sessionName];
            }
            try
            {
                // A key with no user returns the deleted-user name composed from the key, without
                // caching it; any exception falls through to the final empty string.
                UserList uList = uAccess.ReadList(Search.KEY(UserKey));
                if (uList.Count > 0)
                {
                    string userID = uList[0].UserId.Value;
                    p.Session.Add(sessionName, userID);
                    return userID;
                }
                else
                {
                    // special case when task was assigned to user who was deleted
                    return User.ComposeDeletedUserDisplayName(UserKey);
                }
            }
            catch { }

            return "";
        }
        // Even though this Get returns fixed single user - inside I check for null.
        public static User getUserByID(UserAccess uAccess, String UserID)
        {
            // Unlike getUserDisplayNameByID, this builds the filter with Search.EQ and returns
            // null rather than "" when no user matches.
            UserList uList = uAccess.ReadList(Search.EQ("UserId", UserID));

            if (uList.Count > 0)
                return uList[0];
            else return null;
        }

        /// <summary>
        /// Returns null when the key lookup fails, because getEntryByKey returns null and
        /// getEntryName passes null through.
        /// </summary>
        public static String getEntryName(AbEntryAccess oAbEntryAccess, String sEntryKey)
        {
            return getEntryName(getEntryByKey(oAbEntryAccess, sEntryKey));
        }

        /// <summary>
        /// A company gives its company name; contacts, and every other entry cast to Individual,
        /// give "Last, First" through _comma_separated.
        /// </summary>
        public static String getEntryName(AbEntry entry)
        {
            if (entry == null)
                return null;
            if ((entry).GetType().ToString().CompareTo(tyCompany) == 0)
            {
                return ((Company)entry).CompanyName.ToString();
            }
            else
            {
                if ((entry).GetType().ToString().CompareTo(tyContact) == 0)
                {
                    return _comma_separated(((Contact)entry).LastName.ToString(), ((Contact)entry).FirstName.ToString());
                }
                else
                {
                    return _comma_separated(((Individual)entry).LastName.ToString(), ((Individual)entry).FirstName.ToString());
                }
            }
        }
        public static bool isLead(AbEntry entry)
        {
            // Only a LeadStatus of 1 counts as a lead; every other value, including 0, does not.
            return ((entry).LeadStatus.Value == 1);
        }
        /// <summary>
        /// Expects full type names such as tyContact; any other string, including a short name like
        /// "Contact", falls through to "COMPANY".
        /// </summary>
        public static String getTypeHeadingByType(String type)
        {
            if (type.CompareTo(tyContact) == 0)
            {
                return "CONTACT";
            }
            else
            {
                if (type.CompareTo(tyIndividual) == 0)
                {
                    return "INDIVIDUAL";
                }
                return "COMPANY";
            }
        }
        public static String getEntryType(AbEntry entry)
        {
            return (entry).GetType().ToString();
        }

        /// <summary>
        /// Returns the short names used in icon file names, checking Contact first, then Company,
        /// and treating every other type as Individual.
        /// </summary>
        public static string GetEntryTypeString(AbEntry entry)
        {
            return (IsContact(entry)) ? tyContactShort :
                   (IsCompany(entry)) ? tyCompanyShort : tyIndividualShort;
        }

        public static bool IsContact(AbEntry entry)
        {
            return getEntryType(entry).CompareTo(tyContact) == 0;
        }

        public static bool IsCompany(AbEntry entry)
        {
            return getEntryType(entry).CompareTo(tyCompany) == 0;
        }

        public static bool IsIndividual(AbEntry entry)
        {
            return getEntryType(entry).CompareTo(tyIndividual) == 0;
        }

        #region Private methods
        /// <summary>
        /// Trims both parts and joins them with ", " only when both are nonblank, so ("Doe",
        /// "John") gives "Doe, John" while ("Doe", " ") gives "Doe"; a null part throws.
        /// </summary>
        private static String _comma_separated(String _a, String _b)
        {
            if (_a.Trim() == "" || _b.Trim() == "")
                return _a.Trim() + _b.Trim();
            return _a.Trim() + ", " + _b.Trim();
        }
        #endregion
        #region CSCase
        /// <summary>
        /// Searches by key without the space-to-'+' rewrite or the MxKey construction. A missing
        /// case throws and is caught, so null means either not found or failed.
        /// </summary>
        public static CSCase getCSCaseByKey(CSCaseAccess eAccess, String aKey)
        {
            try
            {
                CSCaseList eList = eAccess.ReadList(Search.KEY(aKey));
                if (eList.Count > 0)
                {
                    return eList[0];
                }
                throw (new Exception("MaxData:getCSCaseByKey(): Unable to find a case by " + aKey + " key!"));
            }
            catch (Exception ) { return null; }
        }

        #region Readers
        /// <summary>
        /// These readers throw rather than return null: any failure, including not found, is
        /// rethrown as a new exception whose message is "Bad key [key] : " plus the inner message.
        /// The query is built by concatenation, e.g. "KEY(abc)", and the first item of the
        /// enumerator is returned.
        /// </summary>
        public static Opportunity getOppEntryByKey(OpportunityAccess eAccess, String aKey)
        {
            try
            {
                MxKey thisKey = new MxKey(aKey);
                OpportunityList eList = eAccess.ReadList("KEY(" + aKey + ")");
                IEnumerator enu = eList.GetEnumerator();

                if (enu.MoveNext())
                {
                    return (Opportunity)enu.Current;
                }
                throw (new Exception("Can't find an entry by " + aKey + " key!"));
            }
            catch (Exception e)
            {
                throw (new Exception("Bad key [" + aKey + "] : " + e.Message));
            }
        }
        /// <summary>
        /// Case counterpart of getOppEntryByKey, with the same "KEY(...)" query and the same "Bad
        /// key" exception on a miss or failure, unlike the null-returning getCSCaseByKey.
        /// </summary>
        public static CSCase getCSCaseEntryByKey(CSCaseAccess eAccess, String aKey)
        {
            try
            {
                MxKey thisKey = new MxKey(aKey);
                CSCaseList eList = eAccess.ReadList("KEY(" + aKey + ")");
                IEnumerator enu = eList.GetEnumerator();

                if (enu.MoveNext())
                {
                    return (CSCase)enu.Current;
                }
                throw (new Exception("Can't find an entry by " + aKey + " key!"));
            }
            catch (Exception e)
            {
                throw (new Exception("Bad key [" + aKey + "] : " + e.Message));
            }
        }
        /// <summary>
        /// Campaign counterpart of the same pattern; a miss surfaces as a "Bad key" exception.
        /// </summary>
        public static Campaign getCampaignEntryByKey(CampaignAccess eAccess, String aKey)
        {
            try
            {
                MxKey thisKey = new MxKey(aKey);
                CampaignList eList = eAccess.ReadList("KEY(" + aKey + ")");
                IEnumerator enu = eList.GetEnumerator();

                if (enu.MoveNext())
                {
                    return (Campaign)enu.Current;
                }
                throw (new Exception("Can't find an entry by " + aKey + " key!"));
            }
            catch (Exception e)
            {
                throw (new Exception("Bad key [" + aKey + "] : " + e.Message));
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Formats MxDate by culture
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static String ParseMxDateToShortDateString(MxDateTime dt)
        {
            String strDate = "";
            try
            {
                // An empty Value, or a date that fails to parse, leaves the result as "".
                // Otherwise the date part is parsed again and written in the current culture's
                // short date pattern.
                if (dt.Value != "")
                {
                    strDate = DateTime.Parse(dt.DateValue.ToString()).ToShortDateString();
                }
            }
            catch
            {
            }
            return strDate;
        }
        #region Converting methods for DateTime
        public static DateTime ParseMxDateToDateOnly(MxDateTime dt)
        {
            // An empty Value returns today's date, while an unparsable one returns
            // DateTime.MinValue, so callers can tell the two cases apart.
            DateTime date = DateTime.Today;
            try
            {
                if (dt.Value != "")
                {
                    date = DateTime.Parse(dt.DateValue.ToString());
                }
            }
            catch (Exception ) { return DateTime.MinValue; }
            return date;
        }
        public static DateTime ParseMxDateToTimeOnly(MxDateTime dt)
        {
            // Here an empty Value and a parse failure both give DateTime.MinValue; if TimeValue
            // holds only a time, DateTime.Parse fills in the current date.
            DateTime date = DateTime.MinValue;
            try
            {
                if (dt.Value != "")
                {
                    date = DateTime.Parse(dt.TimeValue.ToString());
                }
            }
            catch (Exception ) { return DateTime.MinValue; }
            return date;
        }
        public static String ParseDateTimeToMxString(DateTime dt)
        {
            try
            {
                // Formats with MXDATETIME_FORMAT; if formatting throws, the method returns "".
                return dt.ToString(MXDATETIME_FORMAT);
            }
            catch (Exception )
            {
            } ;
            return "";
        }

        /// <summary>
        /// Joins the culture's short date and short time with a space between them; if either part
        /// fails to parse, the whole result is "".
        /// </summary>
        public static String ParseMxDateToDateTime(MxDateTime dt)
        {
            string dateTime = "";

            try
            {
                DateTime parsed = DateTime.Parse(dt.DateValue.ToString());

                dateTime = parsed.ToShortDateString() + " " + DateTime.Parse(dt.TimeValue.ToString()).ToShortTimeString();
            }
            catch
            {
            }

            return dateTime;
        }

        // Simply for sorting since Mobile does not offer many features to do so. Please notice I do not use any MX functions here to get the string out...
        public static string ParseMxDateToSortDateTime(MxDateTime dt)
        {
            // Builds a digit string of the form yyyyMMdd followed by HHmmssfff, 17 digits in all,
            // so values sort as text in time order. The date and time are parsed separately: a
            // failed date leaves only the time digits, and a failed time leaves only the 8 date
            // digits.
            string dateTime = "";

            DateTime date, time;
            try
            {
                date = DateTime.Parse(dt.DateValue);
                // "0000" and "00" pad with zeros, so month 3 becomes "03" and keeps the fixed
                // width that text sorting needs.
                dateTime = date.Year.ToString("0000") + date.Month.ToString("00") + date.Day.ToString("00");
            }
            catch
            {

            }
            try
            {
                time = DateTime.Parse(dt.TimeValue);
                dateTime = dateTime + time.Hour.ToString("00") + time.Minute.ToString("00") + time.Second.ToString("00") + time.Millisecond.ToString("000");
            }
            catch
            {

            }

            return dateTime;
        }


        #endregion
        /// <summary>
        /// Performs Articles search
        /// </summary>
        /// <param name="artAccess"></param>
        /// <param name="artNumber"></param>
        /// <returns></returns>
        public static String getArticleKeyByNumber(ArticleAccess artAccess, String artNumber)
        {
            ArticleList List;

            try
            {
                // The article number is passed as an escaped search value rather than spliced
                // into the query text.
                List = artAccess.ReadList(MxSearchString.MakeEQ("ArticleNumber", artNumber));
                // Returns the Key of the first article found, or "" when none matches. Any
                // exception is replaced by one naming the article number, and the original message
                // is dropped.
                foreach (Article entry in List)
                    return (entry).Key;
                return "";
            }
            catch
            {
                throw (new Exception(string.Format("Can't get Article by this number: {0}", artNumber)));
            }
        }
        #region Parsing input
        /// <summary>
        /// Converts our string to MxString of MXDATE_FORMAT = "yyyy-MM-dd"
        /// </summary>
        /// <param name="userInput"></param>
        /// <returns></returns>        
        public static String ParseStringToMxDate(string userInput)
        {
            // DateTime.Parse uses the current culture, and unparsable input throws FormatException
            // to the caller.
            return DateTime.Parse(userInput).ToString(MaxData.MXDATE_FORMAT);            
        }

        /// <summary>
        /// Converts our string to MxString of format "yyyy-MM-dd HH:mm:00.000"
        /// </summary>
        /// <param name="userInput"></param>
        /// <returns></returns>        
        public static String ParseStringToMxDateTime(string userInput)
        {
            // The "00.000" part is literal, so seconds and fractions are always written as zero;
            // an input time of 14:35:52 is written as 14:35:00.000.
            return DateTime.Parse(userInput).ToString("yyyy-MM-dd HH:mm:00.000");
        }
        #endregion
        #region Controls Methods
        /// <summary>
        /// Returns a string trimmed to 20char if it is too long
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string TrimLongString(string s)
        {
            return TrimLongString(s, LENGTH_TO_TRIM);
        }
        /// <summary>
        /// Returns a string trimmed to trimLength if it is too long
        /// </summary>
        /// <param name="s"></param>
        /// <param name="trimLength"></param>
        /// <returns></returns>
        public static string TrimLongString(string s, int trimLength)
        {
            // Cuts the string only when both its raw and trimmed lengths exceed the limit. The
            // result is the trimmed text cut to trimLength, trimmed again, plus "...", so it has
            // at most trimLength + 3 characters. A padded string whose content fits is returned
            // unchanged, padding included, and a null s throws.
            if (s.Length > trimLength && s.Trim().Length > trimLength)
            {
                return s.Trim().Substring(0, trimLength).Trim() + "...";
            }
            return s;
        }
        #endregion


        #region Read Option List Method
        /// <summary>
        /// Reads option List and stores to session it can be accessed later by field key + fieldname + option list id.
        /// </summary>
        /// <param name="page"></param>
        /// <param name="oOptionAccess"></param>
        /// <param name="oField"></param>
        /// <returns></returns>
        public static OptionList ReadOptionList(MobilePage page, OptionAccess oOptionAccess, MxField oField)
        {
            // Missing arguments, or a missing "__abm" session item, give a fresh empty list that
            // is not cached.
            if (page == null || oOptionAccess == null || oField == null)
                return new OptionList();

            //if user is logged off do not let session variable be stored it will remain after expiration of the session,
            //creating inconsistenance in data flow.
            if (SessionManagement.GetSessionItem(page, "__abm") == null)
                return new OptionList();

            // The cache key joins three field properties with "!_"; key "K1", field "Status" and
            // list 5 give "K1!_Status!_5".
            String key = oField.Key + "!_" + oField.FieldName + "!_" + oField.OptionListId;

            if (page.Session[key] != null)
                return (OptionList)page.Session[key];

            OptionList list = new OptionList();
            try
            {
                list = oOptionAccess.ReadList(oField);
            }
            catch
            {
                // A failed read returns an empty list without caching it, so the next call tries
                // the read again.
                return new OptionList();
            }
            

            //check after read in case it took time reading list
            if (SessionManagement.GetSessionItem(page, "__abm") == null)
                return new OptionList();
            
            
            page.Session[key] = list;

            return list;
        }

        public static GroupList GetGroupListForLoggedInUser(MobilePage page, OptionAccess oOptionAccess, string LoginString)
        {
            if (page == null || oOptionAccess == null)
                return new GroupList();

            if (SessionManagement.GetSessionItem(page, "__abm") == null)
                return new GroupList();

            // One fixed session key serves every login string, so the first list read in a session
            // is returned to later calls whatever LoginString they pass; read exceptions are not
            // caught.
            String key = "Session!_GetGroupListForLoggedInUser";

            if (page.Session[key] != null)
                return (GroupList)page.Session[key];

            GroupList list = oOptionAccess.GetGroupListForLoggedInUser(LoginString);

            if (SessionManagement.GetSessionItem(page, "__abm") == null)
                return new GroupList();


            page.Session[key] = list;

            return list;
        }

        public static string GetOptionListDisplayValue(MobilePage page, OptionAccess optAccess, MxInteger field)
        {
            return GetOptionListDisplayValue(ReadOptionList(page, optAccess, field), field);
        }
        public static string GetOptionListDisplayValue(MobilePage page, OptionAccess optAccess, MxString field)
        {
            return GetOptionListDisplayValue(ReadOptionList(page, optAccess, field), field);
        }
        /// <summary>
        /// Compares the integer's string form with each option's FieldValue, so 3 matches an option
        /// whose FieldValue is "3". The first match's DisplayValue is returned, or "" when nothing
        /// matches.
        /// </summary>
        public static string GetOptionListDisplayValue(OptionList optList, MxInteger field)
        {
            String fieldValue = field.Value.ToString();
            foreach (Option opt in optList)
            {
                if (opt.FieldValue.CompareTo(fieldValue) == 0)
                    return opt.DisplayValue;
            }

            return "";
        }
        public static string GetOptionListDisplayValue(OptionList optList, MxString field)
        {
            foreach (Option opt in optList)
            {
                if (opt.FieldValue.CompareTo(field.Value) == 0)
                    return opt.DisplayValue;
            }

            return "";
        }
        #endregion
        /// <summary>
        /// Sorts UDF Table items by FIELD
        /// </summary>
        public static OptionList SortUdfTableItems(UdfDefinition udfDef)
        {
            // Sorts a copy of udfDef.Items, so the definition keeps its own order; the result is a
            // new OptionList in OptionsComparer order.
            OptionList SortedItems = new OptionList();
            ArrayList items = new ArrayList(udfDef.Items);
            // using the interface for comparers
            items.Sort(new OptionsComparer());
            // Sorting
            for (int iter = 0; iter < items.Count; iter++)
                SortedItems.Add((Option)items[iter]);
            return SortedItems;
        }
        /// <summary>
        /// Returns the URL of calendar icon of Project
        /// </summary>
        /// <param name="appt"></param>
        /// <returns></returns>
        public static string getIconUrl(Appointment appt)
        {
            return getIconUrl(appt.IconType.Value);
        }
        /// <summary>
        /// Returns the URL of calendar icon of Task(ToDo)
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public static string getIconUrl(Task task)
        {
            return getIconUrl(task.IconType.Value);
        }
        /// <summary>
        /// Construct a url of the calendar icon by the int type specified
        /// </summary>
        /// <param name="iconType"></param>
        /// <returns></returns>
        public static string getIconUrl(int iconType)
        {
            // For example, icon type 7 gives "images/icon7_off.gif".
            return "images/icon" + iconType.ToString() + "_off.gif";
        }
        /// <summary>
        /// Returns case representatives and managers as one list, sorted with SortOptionList and
        /// cached in the session under a fixed key.
        /// </summary>
        public static OptionList ReadCSManagersAndRepresentativesList(System.Web.UI.Page page, CSCaseAccess cscAccess)
        {
            System.Web.SessionState.HttpSessionState session = page.Session;
            if (session["CSManagersAndRepresentativesListSession"] == null)
            {
                OptionList representativesOptions = cscAccess.ReadCSRepresentativesList();
                OptionList managersOptions = cscAccess.ReadCSManagersList();
                // newOptions is the same list object as representativesOptions, so managers are
                // appended to the list returned by ReadCSRepresentativesList.
                OptionList newOptions = representativesOptions;
                foreach (Option manOption in managersOptions)
                {
                    bool fAdd = true;
                    foreach (Option repOption in newOptions)
                    {
                        // A manager is skipped when its FieldValue is already in the list, whether
                        // it came from the representatives or from an earlier manager.
                        if (repOption.FieldValue == manOption.FieldValue)
                        {
                            fAdd = false;
                            break;
                        }
                    }
                    if (fAdd)
                    {
                        newOptions.Add(manOption);
                    }
                }
                // An empty merge is returned without caching, so both lists are read again on the
                // next call.
                if (newOptions.Count == 0)
                {
                    return newOptions;
                }
                session["CSManagersAndRepresentativesListSession"] = SortOptionList(newOptions);
            }
            return (OptionList)session["CSManagersAndRepresentativesListSession"];
        }
        /// <summary>
        /// Sorts Option List by DISPLAY VALUE
        /// by alph etc.
        /// </summary>
        public static OptionList SortOptionList(OptionList optList)
        {
            {
                OptionList sortedList = new OptionList();
                // The ArrayList copy is sorted, so optList keeps its order and a new list is
                // returned.
                ArrayList al = new ArrayList(optList);
                al.Sort(new Valraria.Wireless.Comparers.OptionsComparer());
                for (int i = 0; i < al.Count; i++)
                    sortedList.Add((Option)al[i]);
                return sortedList;
            }
        }
        /// <summary>
        /// Sorts Option List by integer representation of the fields value
        /// Nullz field values are assumed to be at the end of the list
        /// </summary>
        public static OptionList SortOptionListByIntegerValue(OptionList optList, bool Ascending)
        {
            OptionList sortedList = new OptionList();
            ArrayList al = new ArrayList(optList);
            // Ascending selects OptionsComparerByFieldIntegerValue and otherwise the descending
            // comparer; the input list is not reordered.
            if (Ascending)
                al.Sort(new Valraria.Wireless.Comparers.OptionsComparerByFieldIntegerValue());
            else
                al.Sort(new Valraria.Wireless.Comparers.OptionsComparerByFieldIntegerValueDesc());

            for (int i = 0; i < al.Count; i++)
                sortedList.Add((Option)al[i]);

            return sortedList;
        }
        /// <summary>
        /// Picks the largest of 10080, 1440 and 60 minutes that is no larger than the value and
        /// divides it evenly, and otherwise "1". So 2880 gives "1440", 120 gives "60" and 90 gives
        /// "1". Empty or non-numeric input gives "", and zero or negative values give "1".
        /// </summary>
        public static String GetUnitType(String units)
        {
            #region days in minutes = 10080
            #region hours in minutes = 60
            if (units == "")
                return "";
            int iUnits = 0;
            //we need to check it because somewhere else it may or may not be entered
            try { iUnits = Convert.ToInt32(units); }
            catch { return ""; }
            #region big switch statement
            if (iUnits >= 10080)
            {
                // A value of at least one week that is not whole weeks falls back to the largest
                // smaller unit that divides it, so 10081 gives "1".
                if (iUnits % 10080 == 0)
                    return "10080";
                else if (iUnits % 1440 == 0)
                    return "1440";
                else if (iUnits % 60 == 0)
                    return "60";
                else
                    return "1";
            }
            else // less then 10080
            {
                if (iUnits >= 1440)
                {
                    if (iUnits % 1440 == 0)
                        return "1440";
                    else if (iUnits % 60 == 0)
                        return "60";
                    else
                        return "1";
                }
                else // less then 1440
                {
                    if (iUnits >= 60)
                    {
                        if (iUnits % 60 == 0)
                            return "60";
                        else
                            return "1";
                    }
                    else // less then 60 aka minutes
                        return "1";
                }
            }
            #endregion
            #endregion
            #endregion
        }
        /// <summary>
        /// Returns the users-and-groups table from the session, reading it through
        /// GetUsersAndGroupsHash on the first call. With no "__abm" session item, or after a read
        /// failure, an empty table is returned and nothing is cached.
        /// </summary>
        public static Hashtable GetUsersAndGroupsHashForGrids(MobilePage p, ColumnSetupAccess pColumnSetupAccess)
        {
            //we need to waste portal until the timeout of session 45 min.
            if (SessionManagement.GetSessionItem(p, "__abm") == null)
                return new Hashtable();


            Hashtable hashUsersAndGroups = null;
            try
            {
                // A session value of another type makes the cast throw; it is then treated as
                // absent and replaced after a successful read.
                hashUsersAndGroups = (Hashtable)p.Session["_hashUsersAndGroups"];
            }
            catch (Exception )
            {
                hashUsersAndGroups = null;
            }
            if (hashUsersAndGroups == null)
            {
                try
                {
                    hashUsersAndGroups = pColumnSetupAccess.GetUsersAndGroupsHash();
                }
                catch
                {
                    return new Hashtable();
                }

                //if we come back and after all the work user is logged off don't do any storing at all
                if (SessionManagement.GetSessionItem(p, "__abm") == null)
                    return new Hashtable();

                p.Session["_hashUsersAndGroups"] = hashUsersAndGroups;
            }
            return hashUsersAndGroups;
        }

        /// <summary>
        /// URL-encodes s, then turns "%7c" back into "|" and "+" into "%20", so "a b|c" becomes
        /// "a%20b|c". A literal '+' in s is encoded as "%2b" and left alone, and a null s throws on
        /// Length.
        /// </summary>
        public static String encodeChar(String s)
        {
            if (s.Length == 0)
                return "";
            else
                return System.Web.HttpUtility.UrlEncode(s).Replace("%7c", "|").Replace("+", "%20");
        }

        #region KeyBasedMenu Support
        /// <summary>
        /// Records a key in the session table "_htKeyList", but only for browsers whose Id contains
        /// "PPC" or whose Browser name contains "IE" or "WINCE"; for other browsers the method
        /// returns at once.
        /// </summary>
        public static void AddKeyToSessionHashTable(MobilePage mPage, String sKey)
        {
            MobileCapabilities mcap = (MobileCapabilities)mPage.Request.Browser;

            if (!mcap.Id.ToUpper().Contains("PPC") && !mcap.Browser.ToUpper().Contains("IE") && !mcap.Browser.ToUpper().Contains("WINCE"))
                return;

            if (mPage.Session["_htKeyList"] != null && sKey != null)
            {
                Hashtable htKeyList = (Hashtable)mPage.Session["_htKeyList"];

                // Hashtable gives key error if we try to add existing element
                if (!htKeyList.Contains(sKey.ToUpper()))
                {
                    // Entries are keyed by the upper-cased key and hold the original spelling, so
                    // "ab" and "AB" count as one entry and the first spelling added is kept.
                    htKeyList.Add(sKey.ToUpper(), sKey);
                }

            }
            else
            {
                if (sKey != null)
                {
                    // With no table yet, a new one is created holding this key; a null key is
                    // ignored in both branches.
                    mPage.Session["_htKeyList"] = new Hashtable();
                    ((Hashtable)mPage.Session["_htKeyList"]).Add(sKey.ToUpper(), sKey);
                }
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
