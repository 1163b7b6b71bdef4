/*
 * Static helpers for grid and popup pages. They read entries, cases, opportunities, campaigns,
 * users, groups and articles through the access objects passed in, and turn them into names, image
 * tags and type labels. They also format Mx date strings. Several lookups keep their results in
 * the ASP.NET session under fixed or per-id keys, so repeat calls within a session skip the data
 * layer; GetUserDisplayNameByKey chains the key-to-id and id-to-name caches. Entry types are
 * classified by comparing the runtime type's full name with the ty constants, and failure handling
 * differs by method: some return null or "", others rethrow with a new message.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Collections;
using System.Globalization;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.External.Comparers;

namespace Valraria.External
{


    public partial class MaxData : Valraria.Web.UI.MaxPage
    {
      

        public const int entryTypeAddressBook = 0;
        public const int entryTypeOpportunity = 1;
        public const int entryTypeCSCase = 2;
        public const int entryTypeCampaign = 3;
        /// <summary>
        /// Namespace prefix joined with the short names below to form full type names, which the
        /// type checks compare with an entry's GetType().ToString().
        /// </summary>
        private const string MaxDataNS = "Valraria.Data.";
        /// <summary>
        /// Default cut length used by the one-argument TrimLongString.
        /// </summary>
        private const int LENGTH_TO_TRIM = 20;

        public const string tyContactShort = "Contact";
        public const string tyIndividualShort = "Individual";
        public const string tyCompanyShort = "Company";
        public const string tyDefaultEntryShort = "DefaultEntry";

        /// <summary>
        /// Exact runtime type names such as "Valraria.Data.Contact"; a subclass has a different
        /// full name and matches none of these.
        /// </summary>
        public const string tyContact = MaxDataNS + tyContactShort;
        public const string tyIndividual = MaxDataNS + tyIndividualShort;
        public const string tyCompany = MaxDataNS + tyCompanyShort;
        public const string tyDefaultEntry = MaxDataNS + tyDefaultEntryShort;
      
    
        #region Opportunity status constants
        /// <summary>
        /// These values are the cases of getOppImageTagByStatus; any other status renders no image.
        /// </summary>
        public const int OPPORTUNITY_NEW = 0;
        public const int OPPORTUNITY_UPDATED = 1;
        public const int OPPORTUNITY_IN_PROGRESS = 2;
        public const int OPPORTUNITY_WON = 3;
        public const int OPPORTUNITY_LOST = 4;
        public const int OPPORTUNITY_ABANDONED = 5;
        public const int OPPORTUNITY_SUSPENDED = 6;
        #endregion

        #region Campaign status constants
        /// <summary>
        /// These values are the cases of getCampaignImageTagByStatus; any other status renders no
        /// image.
        /// </summary>
        public const int CAMPAIGN_NEW = 0;
        public const int CAMPAIGN_UPDATED = 1;
        public const int CAMPAIGN_IN_PROGRESS = 2;
        public const int CAMPAIGN_COMPLETE = 3;
        public const int CAMPAIGN_LOST = 4;
        public const int CAMPAIGN_ABANDONED = 5;
        public const int CAMPAIGN_SUSPENDED = 6;
        #endregion

        #region Campaign type constants
        /// <summary>
        /// The type codes are not contiguous, and getCampaignImageTagByType maps only these four.
        /// Date2StringNextHour also reads CAMPAIGN_TYPE_MANUAL as the number 30.
        /// </summary>
        public const int CAMPAIGN_TYPE_AUTO = 10;
        public const int CAMPAIGN_TYPE_RECURRING_AUTO = 15;
        public const int CAMPAIGN_TYPE_RECURRING_AUTO_WEB_EXPERENCE = 20;
        public const int CAMPAIGN_TYPE_MANUAL = 30;
        #endregion
  
        #region PopUp Calling Type constants
        public const string PopUp_CalledFrom_Grid = @"GRID";
        public const string PopUp_CalledFrom_PopUp = @"POPUP";
        #endregion


        #region --- Masks ---
        /// <summary>
        /// "C" is the standard .NET currency format specifier, rendered with the current culture's
        /// currency rules.
        /// </summary>
        public const string MASK_MONEY = "C";
        public const string MASK_EB_MONEY = "###,###,##0.00";
        /// <summary>
        /// A 0 is not a DateTime format specifier, so ".000" is copied literally and milliseconds
        /// always print as 000.
        /// </summary>
        public const string MXDATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss.000";
        public const string MXDATE_FORMAT = "yyyy-MM-dd";
		#endregion

		#region --- building flags ---
		/// <summary>
		/// Distinct bits that can be combined with OR, e.g. bfNew | bfModified = 3.
		/// </summary>
		public const int bfNew = 1;
		public const int bfModified = 2;
		public const int bfDeleted = 4;
		#endregion


		/// <summary>
		/// Finds the parent key of a contact
		/// </summary>
		public static string findParentKeyOfContact( AbEntryAccess eAccess,
			                                           Contact entry ) 
		{

			// Both arguments are checked up front, so the string overload reports a failed lookup
			// as a null 'entry' exception.
			if ( null == eAccess )
			{
				throw new Exception( @"findParentKeyOfContact:: 'eAccess' parameter is null." );
			}

            if ( null == entry )
            {
				throw new Exception( @"findParentKeyOfContact:: 'entry' parameter is null." );
            }
					
			return entry.ParentKey.Value;
		} // findParentKeyOfContact()


		  public static string findParentKeyOfContact( AbEntryAccess eAccess, string contactKey )
		{
			// getEntryByKey returns null on any failure, which surfaces as the null-entry
			// exception above; a found entry that is not a Contact throws InvalidCastException at
			// the cast.
			return findParentKeyOfContact( eAccess, ( Contact ) getEntryByKey( eAccess, contactKey ) );
		}


		public static string findParentNameOfContact( AbEntryAccess eAccess,
			                                            Contact entry )
		{
			// There are no null checks here: a null entry throws NullReferenceException, and
			// eAccess is not consulted.
			return entry.Parent.Value;
		}

		public static AbEntry getEntryByKey( AbEntryAccess eAccess, string aKey ) {
			try {				
				// Search.KEY builds the key query, and only the first match is used.
				AbEntryList entryList = eAccess.ReadList( Search.KEY( aKey )	);
				if ( entryList.Count > 0 ) {
					return entryList[0];
				}
				else {
					// This exception is caught just below, so a missing key and any reader failure
					// both come back as null.
					throw new Exception("MaxData.getEntryByKey(): Unable to find an ABentry by " + aKey + " key!");
				}
			}
			catch ( Exception ){
				return null;
			}
		}

		// This function use to get the GetUsersAndGroupsHash from Session
		public static Hashtable GetUsersAndGroupsHashForGrids( System.Web.UI.Page p,
			                                                     ColumnSetupAccess pColumnSetupAccess )
		{
			Hashtable hash = null;

			try {
				// A session value of another type fails the cast, is treated as a miss, and is
				// then overwritten.
				hash = ( Hashtable )p.Session[ "_hashUsersAndGroups" ];
			}
			catch ( Exception ) {
				hash = null;
			}
			
			if ( null == hash ) {
				// The hash is loaded once per session and shared by every later call until the
				// session entry is replaced.
				hash = pColumnSetupAccess.GetUsersAndGroupsHash();
				p.Session[ "_hashUsersAndGroups" ] = hash;
			}
			return hash;
		} // GetUsersAndGroupsHashForGrids

		
		public static string GetPortalCultureString( System.Web.UI.Page p )
		{
			//based on the (nearly) abandonded idea to support multiple langs in single portal session
			return GetPortalCultureString();
		}

		public static string GetPortalCultureString()
		{
			return System.Globalization.CultureInfo.CurrentCulture.ToString();
		}
		
		
		// get the CS Case Resolve Status List from Session
		public static OptionList GetCSCaseResolveStatusList( System.Web.UI.Page p,CSCaseAccess eCSCaseAccess)
		{
			// A reload happens when no option list is cached.
			OptionList oList = p.Session[ "_CSCaseResolveStatusList" ] as OptionList;
			// The as-cast turns a missing or wrongly typed entry into null; a null result from the
			// reader is stored too, so the next call reads again.
			if ( null == oList ) {
                oList = eCSCaseAccess.ReadStatusOptionListForResolve();
				p.Session[ "_CSCaseResolveStatusList" ] = oList;
			}
			
			return oList;
        }

		// Gets CS Case by its Key.
        public static CSCase getCSCaseByKey(CSCaseAccess eAccess, string aKey)
        {
            try
            {
                CSCaseList caseList = eAccess.ReadList(Search.KEY(aKey));
                if (caseList.Count > 0)
                {
                    return caseList[0];
                }
                else
                {
                    // As in getEntryByKey, this is caught below, so a missing case and a failed
                    // read both return null.
                    throw new Exception("MaxData:getCSCaseByKey(): Unable to find a case by " + aKey + " key!");
                }
            }
            catch (Exception)
            {
                return null;
            }
        } // getCSCaseByKey()

        #region Group Related Functions
        // Get the display name of the group by GroupAccess and GroupKey
        public static string GetGroupDisplayNameByKey(GroupAccess groupAccess, string GroupKey)
        {
            // Returns "" for an unknown key; reader exceptions are not caught here.
            GroupList OwnerGroupList = groupAccess.ReadList(Search.KEY(GroupKey));
            if (OwnerGroupList.Count > 0)
             return OwnerGroupList[0].Name.Value;
            return "";

        } 
        #endregion 

        #region BlankUdf Related Functions
        // We remove the blank UDF
        // However, User can turn ON/OFF this based on the profile flag
        public static bool ShowBlankUdfsFlag( System.Web.UI.Page p )
		{

			HttpSessionState hSS = p.Session;
			// Defaults to true on first use and stores that value, so blank UDFs are shown until
			// SetShowBlankUdfsFlag stores false.
			if( hSS[ "DisplayBlankUDFs" ] == null )
			{
				hSS.Add( "DisplayBlankUDFs", true );
			}
            return Convert.ToBoolean( hSS[ "DisplayBlankUDFs" ] );

		} // ShowBlankUdfsFlag()

        public static void SetShowBlankUdfsFlag( System.Web.UI.Page p, bool ShowBlanks )
		{
			HttpSessionState hSS = p.Session;
			// HttpSessionState.Add overwrites an existing item, so a second call replaces the flag
			// instead of failing.
			hSS.Add( "DisplayBlankUDFs", ShowBlanks );
		} 
        #endregion

        #region User Related functions
        public static string GetUserDisplayNameByKey( System.Web.UI.Page p, Valraria.Data.UserAccess uAccess, string UserKey )
		{
			// Two hops: key to UserId, then UserId to display name, each cached in session. For an
			// unknown key, GetUserIDByKey returns a composed deleted-user name, and that text is
			// then looked up as if it were a UserId.
			string UserID = GetUserIDByKey( p, uAccess, UserKey );
			return GetUserDisplayNameByID( p, uAccess, UserID );
		}

		public static string GetUserDisplayNameByID( System.Web.UI.Page p, Valraria.Data.UserAccess uAccess, string UserID )
		{
			// This is a per-UserId cache key. Cached values include "" and the deleted-user texts,
			// so a lookup that failed is not retried for the rest of the session.
			string DisplayNameSessionKey = @"__SessionDisplayName_" + UserID;

			if ( p.Session[ DisplayNameSessionKey ] != null )
            {
				return ( string )p.Session[ DisplayNameSessionKey ];
            }

			UserList uList = null;
            try
            {
				// Searches on the UserId field rather than the key, and takes the DisplayName of
				// the first match.
				uList = uAccess.ReadList( string.Format("EQ(UserId, {0})", UserID) );
				string sResult;
				if ( uList.Count > 0 )
				{
					sResult = uList[ 0 ].DisplayName;
					p.Session.Add( DisplayNameSessionKey, sResult);
					return sResult;
				}
                else 
                {
					// if the display name is not found, but if the user has the entry in the cache ( meaning, there are some records that
					// have been created/updated/etc), we will return the user name of the "deleted user."
					string deletedUserKey = GetUserKeyByID( p, uAccess, UserID);
					if (deletedUserKey != "")
					{
						sResult = Valraria.Data.User.ComposeDeletedUserDisplayName( deletedUserKey );
					}
                    else if ( UserID.Length == 0 )
					{
						// no information about the user at all, so nothing to show
						sResult = "";
					}
                    else
					{
						// For UserId "u42" with no cached key this gives "u42 (deleted)".
						sResult = UserID + " (deleted)";
					}
					p.Session.Add( DisplayNameSessionKey, sResult);
					return sResult;
				}
			}
            catch  
            {
				// Any exception, including one from GetUserKeyByID, caches "", so the failing
				// lookup is not repeated this session.
				p.Session.Add( DisplayNameSessionKey, "");
				return "";
			}
        }

		// get userkey from a user ID
		public static string GetUserKeyByID( System.Web.UI.Page p, Valraria.Data.UserAccess uAccess, string UserID )
		{
			// Unlike the display-name cache, only found keys are stored: a miss returns "" and is
			// queried again next time, and reader exceptions reach the caller.
			string DisplayNameSessionKey = @"__SessionUserKey_" + UserID;

			if ( p.Session[ DisplayNameSessionKey ] != null )
            {
				return ( string )p.Session[ DisplayNameSessionKey ];
            }

			UserList uList = uAccess.ReadList( string.Format("EQ(UserId, {0})", UserID) );
			if ( uList.Count > 0 )
			{
				string sResult = uList[ 0 ].Key;
				p.Session.Add( DisplayNameSessionKey, sResult);
				return sResult;
			}
            else
			{
				return "";
			}
		}
        // get userid from a user key

        public static string GetUserIDByKey(System.Web.UI.Page p, Valraria.Data.UserAccess uAccess, string UserKey)
        {
            string nDisplayName = @"__SessionUserID_" + UserKey;

            if (p.Session[nDisplayName] != null)
            {
                return (string)p.Session[nDisplayName];
            }

            try
            {
                UserList uList = uAccess.ReadList(Search.KEY(UserKey));
                if (uList.Count > 0)
                {
                    // Only a found UserId is cached. A missing user yields the deleted-user name
                    // composed from the key, uncached, and an exception yields "" below.
                    string sResult = uList[0].UserId.Value;
                    p.Session.Add(nDisplayName, sResult);
                    return sResult;
                }

                return Valraria.Data.User.ComposeDeletedUserDisplayName(UserKey);
            }
            catch
            {
            }
            return "";

        }
		public static User GetUserByID(Valraria.Data.UserAccess uAccess, string UserID)
		{
            // Not cached and not guarded: returns null when no user matches, and reader exceptions
            // propagate.
            UserList uList = uAccess.ReadList(string.Format("EQ(UserId, {0})", UserID));
            if (uList.Count > 0)
            {
                return uList[0];
            }
            return null;
        }

        #endregion

        #region AB-Entry Related functions

        /// <summary>
		/// Get the name of the entry with the given key, if no entry is found, return null
		/// </summary>
		public static string getEntryName(AbEntryAccess oAbEntryAccess, string sEntryKey)
		{
		    // Returns null when the key lookup fails, because getEntryByKey returns null and the
		    // overload below passes null through.
		    return getEntryName (getEntryByKey(oAbEntryAccess, sEntryKey));
		}

		
		/// <summary>
		/// Get the name of given entry, if the provided entry is null, return null
		/// </summary>
		public static string getEntryName(AbEntry entry)
		{
			if (entry == null) return null;
			// This is an exact runtime type name match, so only Company itself takes this branch.
			if (entry.GetType().ToString().CompareTo(tyCompany) == 0 ) {
				return ((Company) entry).CompanyName.ToString();
			}
			else {
				//expect contact or indv.
				if (entry.GetType().ToString().CompareTo(tyContact) == 0) {
					return _comma_separated (((Contact)entry).LastName.ToString(),((Contact) entry).FirstName.ToString());
				}
				else {
					// Every entry that is neither Company nor Contact is cast to Individual, so a
					// DefaultEntry or any other type throws InvalidCastException here.
					return _comma_separated (((Individual)entry).LastName.ToString(),((Individual) entry).FirstName.ToString());
				}
			}
		}
			

		// is lead test.
		public static bool isLead( AbEntry entry )
		{
			// Only a LeadStatus of exactly 1 counts as a lead.
			return ( entry.LeadStatus.Value == 1 );
		}

		// go with image
		public static string getImageTagByEntry(AbEntry entry)
		{
            return getImageTagByType(entry.GetType().ToString(), isLead(entry));
		}

		/// <summary>
		/// Function get image tag
		/// </summary>
		public static string getImageTagByType(string type, bool isLead)
		{
			if (type.CompareTo(tyContact) == 0)
			{
				return Images.Tag(isLead ? Images.ABGrid.ContactLead : Images.ABGrid.Contact);
			}
			else if (type.CompareTo(tyIndividual) == 0)
			{
				return Images.Tag(isLead ? Images.ABGrid.IndividualLead : Images.ABGrid.Individual);
			}
			else 
			{
				// Fallback for every other type name, DefaultEntry included, so those entries get
				// the company image.
				return Images.Tag(isLead ? Images.ABGrid.CompanyLead : Images.ABGrid.Company);
			}
		}


        // Get Type Heading
        public static string getTypeHeadingByType(string type)
        {
            if (type.CompareTo(tyContact) == 0)
            {
                return "CONTACT";
            }
            else if (type.CompareTo(tyIndividual) == 0)
            {
                return "INDIVIDUAL";
            }
            else if (type.CompareTo(tyDefaultEntry) == 0)
            {
                return "DEFAULTENTRY";
            }
            else
            {
                // Any unmatched type name falls through to COMPANY; a null type throws
                // NullReferenceException at the first CompareTo.
                return "COMPANY";
            }
        }


		public static string GetRealFullName(AbEntry entry)
		{
			// Tries each concrete type in turn: a wrong cast throws InvalidCastException and moves
			// on to the next try. A null entry passes every cast but throws on FullName, ending at
			// the last, uncaught access.
			try
			{
				return ((Contact) (entry)).FullName.Value;
			}
			catch
			{
				try
				{
					return ((Individual) (entry)).FullName.Value;
				}
				catch
				{
					try
					{
						return ((Company) (entry)).FullName.Value;
					}
					catch
					{
						return entry.FullName.Value;
					}
				}
			}
		}


		public static string getEntryType(AbEntry entry) 
		{
			return entry.GetType().ToString();
		}

		public static string GetEntryTypeString(AbEntry entry, StrResourceMgr strResMgr)
		{
			// DefaultEntry is tested before the fallback, so every other type name gets the
			// GEN_TXT_IND text.
			if(IsContact(entry))
				return strResMgr.GetString(-1, "GEN_TXT_CONTACT");
			else if(IsCompany(entry))
				return strResMgr.GetString(-1, "GEN_TXT_COMPANY");
			else if(IsDefaultEntry(entry))
				return strResMgr.GetString(-1, "GEN_TXT_DEFAULTENTRY");
			else
				return strResMgr.GetString(-1, "GEN_TXT_IND");
		}


		public static bool IsDefaultEntry(AbEntry entry) 
		{
			// These checks need a non-null entry; a null entry throws NullReferenceException
			// inside getEntryType.
			return (getEntryType(entry).CompareTo(tyDefaultEntry) == 0);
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
 
		#endregion 

		#region comma Separated
		private static string _comma_separated (string _a, string _b) {
			// Both parts are trimmed, and the separator appears only when both are non-blank:
			// ("Lee", "Ann") gives "Lee, Ann", and ("Lee", " ") gives "Lee". A null part throws.
			if ( (_a.Trim() =="") || (_b.Trim() == "") )  {
				return _a.Trim() + _b.Trim();
			}
			else return _a.Trim() + ", " + _b.Trim();
		}
		#endregion



		#region Opportunity Grid Related Functions
		// Gets an image according to an opporunity status
		public static string getOppImageTagByStatus( MxInteger nStatus, string sAltText )
		{
            // Status values outside 0 to 6 produce an empty string, so the grid cell shows no
            // image.
            switch( nStatus.Value )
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
					return @"";
			}
		}
		#endregion


		#region ReadGridData
		// To read opportunity by Key. It's used in salesmgr.aspx for launching popup.
        public static Opportunity getOppEntryByKey(OpportunityAccess eAccess, string aKey)
        {
            try
            {
                // The MxKey is built and discarded, so it matters only if its constructor throws;
                // that failure, and every one below, lands in the catch.
                new MxKey( aKey );
                // Only the first item of the enumeration is returned.
                OpportunityList oppList = eAccess.ReadList( "KEY(" + aKey + ")" );
				System.Collections.IEnumerator li = oppList.GetEnumerator();
				if ( li.MoveNext() ) {
					return ( Opportunity ) li.Current;					
				}
				else {
                    throw new Exception("Can't find an entry by " + aKey + " key!");
				}				
            }
            catch (Exception e)
            {
                // Rewraps every failure, including not-found, as a "Bad key" exception carrying
                // the inner message; unlike getCSCaseByKey, this never returns null.
                throw new Exception("Bad key [" + aKey + "] : " + e.Message);
			}
        }

		// Gets CS Case by its Key.
		public static CSCase getCSCaseEntryByKey( CSCaseAccess eAccess, string aKey )
		{			
            // Returns null when the case is missing or the read fails, as getCSCaseByKey does.
            CSCase cscCase = getCSCaseByKey(eAccess,aKey);
            //return CSCase by key
            return cscCase ;
            
		}

        // To read Campaign by Key. It's used in launching popup in campaign grids.
        public static Campaign getCampaignEntryByKey(CampaignAccess eAccess, string aKey)
        {
            try
            {
				// Same validate-then-rethrow pattern as getOppEntryByKey.
				new MxKey( aKey );
                CampaignList campList = eAccess.ReadList("KEY(" + aKey + ")");
				System.Collections.IEnumerator li = campList.GetEnumerator();
				if ( li.MoveNext() ) {
					return ( Campaign ) li.Current;					
				}
				else {
                    throw new Exception("Can't find an entry by " + aKey + " key!");
				}
            }
            catch (Exception e)
            {
                throw new Exception("Bad key [" + aKey + "] : " + e.Message);
			}
        }
		#endregion


		#region Date parsing functions 
		// Parses a Mx date/time like "2019-08-20T00:00:00" to "2019/08/20"
		public static string ParseMxDateToDate( MxDateTime dt )
		{
			string s = "";
			try
			{
				// An empty Value skips parsing and any parse failure is swallowed, so both give
				// "". Parsing uses the current culture, and the output uses its short date
				// pattern.
				if ( dt.Value != "" )
				{
					s = DateTime.Parse(dt.DateValue.ToString()).ToShortDateString();
				}
			} catch {
            }
			return s;
		}

        public static string ParseMxDateToLongDate(MxDateTime dt)
        {
            string s = "";
            try
            {
                if (dt.Value != "")
                {
                    // Strips weekday specifiers from the culture's long date pattern. For example,
                    // en-US "dddd, MMMM d, yyyy" becomes ", MMMM d, yyyy", and trimming commas and
                    // spaces leaves "MMMM d, yyyy".
                    string shortPattern = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd", "").Trim(", ".ToCharArray());
                    // The input is parsed with the invariant culture, while the output follows the
                    // current culture's pattern.
                    s = DateTime.Parse(dt.DateValue.ToString(), CultureInfo.InvariantCulture).ToString(shortPattern);
                }
            }
            catch
            {
            }
            return s;
        }
        /// <summary>
        /// The body matches ParseMxDateToLongDate, so both return the same text.
        /// </summary>
        public static string ParseMxDateToLongMDYDate(MxDateTime dt)
        {
            string s = "";
            try
            {
                if (dt.Value != "")
                {
                    string shortPattern = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd", "").Trim(", ".ToCharArray());
                    s = DateTime.Parse(dt.DateValue.ToString(), CultureInfo.InvariantCulture).ToString(shortPattern);
                }
            }
            catch
            {
            }
            return s;
        }


        public static string ParseDateTimeToMxString( System.DateTime dt )
		{
			try
			{
                return dt.ToString( MXDATETIME_FORMAT );
			} catch {
			}
			return "";
		}

		public static string ParseMxDateToDateTime( MxDateTime dt )
		{
			string s = "";
			try
			{
				// s is assigned only after both the date and the time parse, so a failure in
				// either returns "" rather than half a result.
				DateTime dtDate = DateTime.Parse(dt.DateValue.ToString());
				s = dtDate.ToShortDateString() + " " + DateTime.Parse(dt.TimeValue.ToString()).ToShortTimeString();
			}
			catch {}
			return s;
		}

		public static string ParseMxDateToSortDateTime( MxDateTime dt )
		{
			string s = "";
			try
			{
				// Date and time are parsed in separate try blocks. A valid date gives 8 digits
				// (yyyyMMdd) and a valid time appends 9 (HHmmssfff), 17 in all, so these strings
				// sort chronologically as plain text. If only one part parses, only its digits are
				// returned.
				DateTime dtDate = DateTime.Parse(dt.DateValue);
				s = dtDate.Year.ToString("0000") + dtDate.Month.ToString("00") + dtDate.Day.ToString("00");
			}
			catch {}
			try
			{
				DateTime dtTime = DateTime.Parse(dt.TimeValue);
				s += dtTime.Hour.ToString("00") + dtTime.Minute.ToString("00") + dtTime.Second.ToString("00") + dtTime.Millisecond.ToString("000");
			}
			catch {}
			return s;
		}
		#endregion
		

		#region Campaign Grid Related Functions
		// Gets an image according to campaign status
		public static string getCampaignImageTagByStatus( MxInteger nStatus, string sAltText )
		{
			// Statuses outside CAMPAIGN_NEW to CAMPAIGN_SUSPENDED give "".
			switch( nStatus.Value )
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

                default: return "";
			}
		} // getCampaignImageTagByStatus()

		
		// Gets an image according to campaign's type.
		public static string getCampaignImageTagByType( MxInteger nType )
		{
            // Only the type codes 10, 15, 20 and 30 have images; any other value gives "".
            switch (nType.Value)
            {
            	case CAMPAIGN_TYPE_AUTO:
            	return Images.Tag( Images.CampaignGrid.Type_Auto );

            	case CAMPAIGN_TYPE_RECURRING_AUTO:
            	return Images.Tag( Images.CampaignGrid.Type_Rec_Auto );

            	case CAMPAIGN_TYPE_RECURRING_AUTO_WEB_EXPERENCE:
            	return Images.Tag( Images.CampaignGrid.Type_Web );

            	case CAMPAIGN_TYPE_MANUAL:
            	return Images.Tag( Images.CampaignGrid.Type_Manual);

                default: return "";
            }
		} // getCampaignImageTagByType()


	
		#endregion

        #region Articles
        public static string getArticleKeyByNumber(ArticleAccess artAccess, string artNumber)
        {
            ArticleList artList;
            try
            {
                // Searches for an exact ArticleNumber match; the loop returns the first match's
                // key, and "" follows when nothing matches.
                artList = artAccess.ReadList(MxSearchString.MakeEQ("ArticleNumber", artNumber));
                foreach (Article art in artList)
                {
                    return art.Key;
                }
                return "";
            }
            catch
            {
                // Every failure is replaced by this message, so the original exception text is
                // lost.
                throw new Exception(string.Format("Can't get Article by this number: {0}", artNumber));
            }
        }
        #endregion

        #region other string rt functions
        public static string ParseStringToMxDate( string userInput ) 
		{
			// Parsed with the current culture; unparseable input throws FormatException to the
			// caller, and the time of day is dropped.
			return DateTime.Parse( userInput ).ToString( MXDATE_FORMAT );
		}

		public static string ParseDateTimeToMxDate( DateTime date )
		{
			return date.ToString( MXDATE_FORMAT );			
		}
		
		public static string ParseStringToMxDateTime( string userInput ) 
		{
			// Seconds are forced to 00, so an input time of 14:37:52 becomes 14:37:00.000.
			return DateTime.Parse( userInput ).ToString( "yyyy-MM-dd HH:mm:00.000" );
		}

		public static string ParseDateTimeToMxDateTime( DateTime datetime )
		{
			return datetime.ToString( "yyyy-MM-dd HH:mm:00.000" );			
		}


		// Cuts a specified amount of charaters from the right of the input string
		public static string CutStringFromRight( string s, int charNum )
		{
			// The count is clamped to the length, so ("abcdef", 10) gives "" and ("abcdef", 2)
			// gives "abcd".
			if ( charNum > s.Length ) 
			{
				charNum = s.Length;
			}
			return s.Substring( 0, s.Length-charNum );
		}

		public static string TrimLongString( string s )
		{
			return TrimLongString( s, LENGTH_TO_TRIM );
		}

		public static string TrimLongString( string s, int trimLength )
		{
            if (s == null) return "";
            // The length test uses the untrimmed string. A longer string is trimmed, cut to
            // trimLength characters, trimmed again and suffixed with "...", so with the default of
            // 20 a 30-character text yields at most 23 characters. A string of exactly trimLength
            // comes back unchanged.
            if ( s.Length > trimLength ) 
			{
				return s.Trim().Substring( 0, trimLength ).Trim() + "...";
			}
			return s;			
		}
		#endregion
		#region BindOptionList
		// This function use to bind the option list, since the hashcode can be "0"
		public static void BindOptionList( ListControl listControl, OptionList optList )
		{
            // A null or empty list leaves the control's existing items and data source untouched.
            if (optList != null)
            {
                if(optList.Count > 0){
			        listControl.DataSource = optList;
        			
        			
			        // Each Option's FieldValue becomes the item value, and its DisplayValue
			        // becomes the visible text.
			        listControl.DataValueField = "FieldValue";
			        listControl.DataTextField = "DisplayValue";
			        listControl.DataBind();
                }
			}
		}

		#endregion

		#region JavaScript allow, on key press actions

		public static void AddOnClickAction( ImageButton imageButton, string Action )
		{
			imageButton.Attributes.Add( "onclick", Action );
		}
		#endregion


        #region Sort OptionList
        // To sort UDF table list items...
        public static OptionList SortUdfTableItems(UdfDefinition udfDef)
		{
			// param checking
            if( null == udfDef )
            {
                return null;
            }

			OptionList optList = new OptionList();
			ArrayList aList = null;
			// The items are copied into an ArrayList, so sorting leaves udfDef.Items in place; the
			// result is a new OptionList in comparer order.
			aList = new ArrayList(udfDef.Items);
            aList.Sort(new Comparers.UDFItemComparerBySortIndex());
            for(int i = 0; i < aList.Count; i++)
			{
				optList.Add((Option)aList[i]);
			} // for
			return optList;
		} // SortUdfTableItems()


		/// <summary>
		/// To sort OptionList
		/// </summary>
        public static OptionList SortOptionList(OptionList optList)
        {
			OptionList newOptList = new OptionList();
			ArrayList aList = null;
			// A null optList throws ArgumentNullException here in the ArrayList constructor.
			aList = new ArrayList(optList);
			aList.Sort(new OptionsComparer());
			for(int i=0; i < aList.Count; i++)
			{
				newOptList.Add((Option)aList[i]);
			}
			return newOptList;
		}

		/// <summary>
		/// To sort Option List with Option field's integer value
		/// </summary>
		public static OptionList SortOptionListByIntegerValue(OptionList optList, bool Ascending)
		{
			OptionList newOptList = new OptionList();
			ArrayList arrayList = new ArrayList(optList);
			// Both directions compare FieldValue as Int32, so every FieldValue must convert; a
			// non-numeric value makes the sort throw.
			if (Ascending)
			{
				arrayList.Sort(new OptionsComparerByFieldIntegerValue());
			}
			else
			{
				arrayList.Sort(new OptionsComparerByFieldIntegerValueDesc());
			}
			for(int i=0; i < arrayList.Count; i++)
			{
				newOptList.Add((Option)arrayList[i]);
			}
			return newOptList;
		} // SortOptionListByIntegerValue()
        #endregion
        #region Restrict Textbox for input
        public static void RestrictInputForDouble( TextBox textBox ) 
		{
		}

		public static void AllowDeleteOnly( TextBox textBox ) 
		{
			// A keypress handler that returns false blocks typed characters in the browser,
			// leaving keydown handling to the client-side allowDeleteOnly function.
			textBox.Attributes.Add( "onkeydown", "return allowDeleteOnly(this)" );
			textBox.Attributes.Add( "onkeypress", "return false;" );
		}
		#endregion

		public static string Date2StringNextHour()
		{
			System.DateTime d = System.DateTime.Now;
			// CAMPAIGN_TYPE_MANUAL supplies the number 30 as a minute threshold. Before minute 30
			// the result is this hour at :30; from minute 30 on it is the next hour at :00. For
			// example, 9:10 gives 9:30:00 and 9:45 gives 10:00:00.
			bool halfPast = d.Minute < CAMPAIGN_TYPE_MANUAL;
			if( !halfPast ) {
				d = d.AddHours( 1 );
			}
			string sDate = "";
			// The parts are not zero-padded, so month and day may be one digit; AddHours above
			// carries 23:45 into the next day with hour 0.
			sDate += d.Year + "-" + d.Month + "-" + d.Day;
			sDate += ' ';
			if( halfPast ) {
				sDate += d.Hour + ":30:00";
			}
			else {
				sDate += d.Hour + ":00:00";
			}
			return sDate;
		} // Date2StringNextHour()


        public static OptionList ReadCSManagersAndRepresentativesList(CSCaseAccess cscAccess)
        {
            OptionList repList = cscAccess.ReadCSRepresentativesList();
            OptionList managerList = cscAccess.ReadCSManagersList();
            // combinedList is the same object as repList, so managers are added to the
            // representatives list itself, which is then sorted into a new list.
            OptionList combinedList = repList;

            foreach (Option newOption in managerList)
            {
                // inCombinedList stays true only when no existing option shares the manager's
                // FieldValue; only then is the manager appended, so duplicates by FieldValue are
                // dropped.
                bool inCombinedList = true;
                foreach (Option existingOption in combinedList)
                {
                    if (existingOption.FieldValue == newOption.FieldValue)
                    {
                        inCombinedList = false;
                        break;
                    }
                }
                if (inCombinedList)
                {
                    combinedList.Add(newOption);
                }
            }
            return SortOptionList(combinedList);
		} // ReadCSManagersAndRepresentativesList

		/// <summary>
		/// Check if a CSCase status is one of the resolved statuses
		/// </summary>
		/// <param name="iStatus">Specified status</param>
		/// <returns>If it's one of the resolved status</returns>
		public static bool IsAResolvedCSCaseStatus( System.Web.UI.Page p, CSCaseAccess eCSCaseAccess, int iStatus )
		{
			bool bReturn = false;
			// Uses the session-cached resolve statuses, so the data layer is read once per
			// session.
			OptionList oResolveStatusList = MaxData.GetCSCaseResolveStatusList( p,eCSCaseAccess );
			if ( oResolveStatusList != null )
			{
				foreach( Option oOption in oResolveStatusList )
				{
					try
					{
						// Options whose FieldValue is not an integer throw in Int32.Parse and are
						// skipped.
						if ( iStatus == Int32.Parse( oOption.FieldValue ) )
						{
							bReturn = true;
							break;
						}
					} catch ( Exception ) {
						// Just go on checking
					}
				}
			}
			return bReturn;
		} // IsAResolvedCSCaseStatus()

		// To avoid NullReferenceException
		public static bool IsNullOrIsEmpty(string sString)
		{
			// Whitespace-only strings count as neither null nor empty.
			return (IsNull(sString) || IsEmpty(sString));
		} // IsNullOrIsEmpty()

		// To avoid NullReferenceException
		public static bool IsNull(string sString)
		{
			return (sString == null);
		}


		public static bool IsEmpty(string sString)
		{
			return (sString == String.Empty);
		}
    }
}
