/*
 * Wraps ASP.NET session, application and configuration access for the mobile pages behind named
 * key constants and static helpers. Most helpers take the current MobilePage and read or write its
 * Session. Several cache a computed value there, such as dashboards availability and the
 * view-actions-as-links setting, so the address book lookups run only on a miss. CheckAccess
 * guards pages by redirecting when the address book master is absent. The column setup helpers
 * resolve a saved column layout key from an appSettings entry and cache it in Application state
 * per address book name.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI.MobileControls;
using System.Resources;
using System.Configuration;
using Valraria.Data;

namespace Valraria.Wireless
{
	/// <summary>
	/// Summary description for SessionManagement.
	/// </summary>
	public class SessionManagement
	{
		/// <summary>
		/// Keys for the login state: the address book master, login string, current user and
		/// current date, read by the typed accessors below.
		/// </summary>
		public const String SI_ABMASTER = "__abm";
		public const String SI_LOGINSTRING = "__ls";
		public const String SI_CURRENTUSER = "__cu";
		public const String SI_CURRENTDATE = "__cd";

		public const String SI_CURRENTADDRBOOKKEY = "__CurrentAddrBookKey__";

		public const String CONFIG_CALENDARVIEW = "__config_calendarview";
		/// <summary>
		/// ShouldDisplayFilter parses the value stored under this key as its record threshold.
		/// </summary>
		public const String CONFIG_THRESHOLDRECORDSFORFILTER = "__config_thresholdrecordsforfilter";

		// used in AddressBook pages
		public const String AB_SEARCHSTRING = "__ab_srchstr";
		/// <summary>
		/// Prefix for the Application cache key that GetAbEntryColumnSetupKey builds by appending a
		/// bar and the address book name; CSCASE_COLUMNSETUP and OPP_COLUMNSETUP play the same role
		/// for cases and opportunities.
		/// </summary>
		public const String AB_COLUMNSETUP  = "__ab_columnsetup";
		public const String AB_SEARCHSHOWPHONES  = "__ab_srchshph";
		public const String AB_CONTACTSSEARCHSTRING  = "__ab_cntctssrchstr";
		public const String AB_CONTACTSEARCH = "__ab_contactsearch";
		
		// used in cscase pages
		public const String CSCASE_SEARCHSTRING = "__cscase_srchstr";
		public const String CSCASE_PARENT_NAME = "__cscase_parentname";
		public const String CSCASE_COLUMNSETUP  = "__cscase_columnsetup";

		public const String NewCaseParentKey = "__new_case_parent_key";
		public const String NewCaseContactKey = "__new_case_contact_key";
		public const String NewCaseProduct = "__new_case_product";
		public const String NewCaseCategory = "__new_case_category";


		public const String CurrentCaseKey = "__current_case_key";
		public const String CurrentABEntryKey = "__current_abentry_key";

		public	const String CSCaseAssignTo = "__cscase_assign_to";
		public	const String CSCaseStatus = "__cscase_status";
		public	const String CSCaseNote = "__cscase_note";
		public	const String CSCaseEscalateTo = "__cscase_escalate_to";

		public	const String CSCaseBillingType = "__cscase_billing_type";
		public	const String CSCaseBillableTime = "__cscase_billable_time";
		public	const String CSCaseBillingRate = "__cscase_billing_rate";
		public	const String CSCaseCaseFee = "__cscase_case_fee";
		public	const String CSCaseParentKey = "__cscase_parent_key";
		public	const String CSCaseContactKey = "__cscase_contact_key";

		// used in opportunity pages
		public const String OPP_SEARCHSTRING = "__opp_srchstr";
		public const String OPP_PARENT_NAME = "__opp_parentname";
		public const String OPP_COLUMNSETUP  = "__opp_columnsetup";


		public const String CurrentOppKey = "__current_opp_key";
		public	const String NewOppProduct = "__new_opp_product";
		public	const String NewOppCategory = "__new_opp_category";
		public	const String NewOppParentKey = "__new_opp_parent_key";
		public	const String NewOppContactKey = "__new_opp_contact_key";

		public const String CLibrarySearchHash = "__clibrary_serach_hash";
		public	const String CLibrarySelectedDocKeys = "__clibrary_selected_doc_keys";

		// used in message pages
		public const String MessageFolder = "__message_folder";


		// used in note/doc pages
		public	const String NOTE_SEARCHSTRING = "__note_srchstr";
		public	const String NOTE_PARENT_NAME = "__note_parentname";
		public	const String DOC_SEARCHSTRING = "__doc_srchstr";
		public	const String DOC_PARENT_NAME = "__doc_parentname";
		public	const String DOC_PARENT_KEY = "__doc_parentkey";

		//NAV Page value
		public	const String NAVPAGE_ERRORMODE = "__navpage_errormode";

		//NavPages Values
		public	const String EMAIL_TO = "__email_to_field";

		// UDF
		public const String UDF_PARENT_KEY = "__udf_parent_key";

		//String Resource Values
		public const String StringResourceMgr = "StringResourceManager";
		public	const String CustomBackAltText = "__customStringBackAltText";
		public	const String CustomPortalHomeAltText = "__customStringPortalHomeAltText";
		public	const String CustomABookAltText = "__customStringABookAltText";
		public	const String CustomOppAltText = "__customOppAltText";
		public	const String CustomCSCasesAltText = "__customCSCasesAltText";
		public	const String CustomCalAltText = "__customStringCalAltText";
		public	const String CustomCLibraryAltText = "__customCLibraryAltText";
		public	const String CustomDashboardsAltText = "__customDashboardsAltText";

		/// <summary>
		/// Browser flags are kept per session. The opportunity details assistant reads the IsSafari
		/// key with Convert.ToBoolean, so a missing flag counts as false.
		/// </summary>
		public const String IsPassedTrialStatusPage = "__IsPassedTrialStatusPage__";
		public const String IsSafari		= "__IsSafari__";
		public const String IsOpera			= "__IsOpera__";
		public const String IsPPCIE			= "__IsPPCIE__";
		public const String IsBlackBerry	= "__IsBB__";
		public const String IsBlackBerry9530= "__IsBB9530__";
		public const String IsWinCEIE		= "__IsWinCEIE__";
		public const String IsAndroid		= "__IsAndroid__";
		public const String IsSymbian		= "__IsSymbian__";

		/// <summary>
		/// Returns the address book master from session. When it is missing, the page is redirected
		/// to SessionTimeout.aspx under the application path and a plain Exception is thrown, so
		/// the caller never continues with a null master.
		/// </summary>
		public static Object CheckAccess(System.Web.UI.MobileControls.MobilePage mPage)
		{
			Object abMaster;
			if ((abMaster = GetSessionItem(mPage,SI_ABMASTER)) == null)
			{
				mPage.RedirectToMobilePage(mPage.Request.ApplicationPath + "/" + "SessionTimeout.aspx");
				throw new Exception();			
			}
			return abMaster;		
		}

		public static String LoginString(System.Web.UI.MobileControls.MobilePage mPage)
		{
			return (String)GetSessionItem(mPage, SI_LOGINSTRING);
		}

		/// <summary>
		/// Casting a missing item yields null; an item of another type raises InvalidCastException.
		/// </summary>
		public static Valraria.Data.User CurrentUser(System.Web.UI.MobileControls.MobilePage mPage)
		{
			return (Valraria.Data.User)GetSessionItem(mPage, SI_CURRENTUSER);
		}

		public static Valraria.Data.AddressBookMaster ABMaster(System.Web.UI.MobileControls.MobilePage mPage)
		{
			return (Valraria.Data.AddressBookMaster)GetSessionItem(mPage, SI_ABMASTER);
		}

		/// <summary>
		/// Stores defaultValue only when the key is missing or holds null, then reads the item
		/// back, so later callers see the same stored object. A null default leaves the key reading
		/// as null.
		/// </summary>
		public static Object GetSessionItem(System.Web.UI.MobileControls.MobilePage mPage, string sessionID, Object defaultValue)
		{
			if(mPage.Session[sessionID] == null)
			{
				Object defaultVal = defaultValue;
				mPage.Session.Add(sessionID,defaultVal);
			}
			return GetSessionItem(mPage, sessionID);
		}

		public static Object GetSessionItem(System.Web.UI.MobileControls.MobilePage mPage, string sessionID)
		{
			return mPage.Session[sessionID];
		}

		/// <summary>
		/// Returns an empty string instead of throwing when the key is absent, because the null
		/// dereference is caught. GetApplicationString does the same for Application state.
		/// </summary>
		public static String GetSessionString(System.Web.UI.MobileControls.MobilePage mPage, string sessionID)
		{
			String theString = "";
			try
			{
				theString = mPage.Session[sessionID].ToString();
			}
			catch (Exception)
			{
			}

			return theString;
		}

		public static String GetApplicationString(System.Web.UI.MobileControls.MobilePage mPage, string sessionID)
		{
			String theString = "";
			try
			{
				theString = mPage.Application[sessionID].ToString();
			}
			catch (Exception)
			{
			}

			return theString;
		}

		/// <summary>
		/// Session.Add replaces any value already stored under the key.
		/// </summary>
		public static void SetSessionItem(System.Web.UI.MobileControls.MobilePage mPage, string sessionID, Object theValue)
		{
			mPage.Session.Add(sessionID, theValue);
		}

		public static void SetCurrentDate(System.Web.UI.MobileControls.MobilePage mPage, System.DateTime CurrentDate)
		{
			mPage.Session.Add(SI_CURRENTDATE, CurrentDate);
		}

		/// <summary>
		/// SetCurrentDate must have run first, because unboxing a missing item to DateTime throws.
		/// </summary>
		public static System.DateTime GetCurrentDate(System.Web.UI.MobileControls.MobilePage mPage)
		{
			return (System.DateTime)mPage.Session[SI_CURRENTDATE];
		}

		/// <summary>
		/// The threshold comes from session and defaults to 5 when it is missing or unparsable. The
		/// filter shows once the total reaches the threshold, so 5 records show it and 4 do not.
		/// </summary>
		public static Boolean ShouldDisplayFilter(System.Web.UI.MobileControls.MobilePage mPage, int iTotalNumberOfRecords)
		{
			int iThresHold = 0;

			try
			{
				iThresHold = Int32.Parse((mPage.Session[CONFIG_THRESHOLDRECORDSFORFILTER]).ToString());
			}
			catch (System.Exception)
			{
				iThresHold = 5;
			}

			if(iTotalNumberOfRecords < iThresHold)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Only an Enabled appSetting equal to FALSE, in any letter case, turns the portal off; a
		/// missing setting counts as enabled, and a value such as no also leaves it on. Any
		/// exception from GlobalAccess.CheckValrariaEnabled also disables it, and a disabled portal
		/// raises an exception carrying the localized not-enabled message.
		/// </summary>
		public static void CheckEnabled()
		{
			String strEnabled = "true";
			try
			{
				strEnabled = System.Configuration.ConfigurationSettings.AppSettings["Enabled"].ToString().ToUpper();
			}
			catch (System.Exception)
			{
			}
			Boolean bEnabled = !(0 == strEnabled.ToUpper().CompareTo("FALSE"));

			try
			{
				GlobalAccess globalChecker = new GlobalAccess();
				globalChecker.CheckValrariaEnabled();
			}
			catch
			{
				bEnabled = false;
			}
			if(!bEnabled)
				throw new System.Exception(Resources.Wireless.MSG_LOGIN_PORTAL_NOT_ENABLED);
		}

		/// <summary>
		/// The session value is parsed first. A missing or unparsable value sends control to the
		/// catch block, which reads the user's ViewActionsAsLinks setting for MA_WIRELESS and
		/// caches the result as True or False text that Boolean.Parse reads back next time.
		/// Exceptions thrown inside that block reach the caller.
		/// </summary>
		public static Boolean GetViewActionsAsLinksSetting(System.Web.UI.MobileControls.MobilePage mPage)
		{
			Boolean bValue = true;
			try
			{
				bValue = Boolean.Parse(mPage.Session["ViewActionsAsLinksSetting"].ToString());
			}
			catch (System.Exception)
			{
				String logonString = SessionManagement.LoginString(mPage);
				AddressBookMaster abMaster = SessionManagement.ABMaster(mPage);
                ConfigSettingAccess configSettingAccess = abMaster.CreateConfigSettingAccess(logonString);
				Boolean configSetting = true;
                string searchString = Search.AND(Search.EQ("ApplicationCode", "MA_WIRELESS"),
                    Search.EQ("TaskCode", CurrentUser(mPage).UserId.Value),
					Search.EQ("KeyCode","ViewActionsAsLinks"));
                ConfigSettingList configSettingList = configSettingAccess.ReadList(searchString);
				// With no stored setting the default stays true; otherwise only a first value
				// equal to On, ignoring case, gives true.
				if(0 < configSettingList.Count)
				{
					configSetting = (0 == String.Compare(configSettingList[0].StringValue.Value,"On",true));
				}

				mPage.Session["ViewActionsAsLinksSetting"] = configSetting.ToString();
				bValue = configSetting;
			}
			return bValue;
		}

		/// <summary>
		/// Each of the three column setup wrappers passes the object name, session key prefix and
		/// appSettings key that GetColumnSetupKey needs.
		/// </summary>
		public static String GetAbEntryColumnSetupKey(System.Web.UI.MobileControls.MobilePage mPage)
		{
			return GetColumnSetupKey(mPage, "AbEntry", SessionManagement.AB_COLUMNSETUP, "AddressBookColumnSetup");
		}
		
		public static String GetCSCaseColumnSetupKey(System.Web.UI.MobileControls.MobilePage mPage)
		{
			return GetColumnSetupKey(mPage, "CSCase", SessionManagement.CSCASE_COLUMNSETUP, "CSCaseColumnSetup");
		}

		public static String GetOpportunityColumnSetupKey(System.Web.UI.MobileControls.MobilePage mPage)
		{
			return GetColumnSetupKey(mPage, "Opportunity", SessionManagement.OPP_COLUMNSETUP, "OpportunityColumnSetup");
		}

		/// <summary>
		/// Any failure while reading the user's DashboardRead right yields false. The result is
		/// cached as YES or NO, so a failure stays cached as NO for the rest of the session.
		/// </summary>
		public static Boolean IsDashboardsSectionAvailable(System.Web.UI.MobileControls.MobilePage mPage)
		{
			Boolean bAvailable = false;
			try
			{
				if(mPage.Session["dashboardsAvailable"] != null)
				{
					bAvailable = (0 == mPage.Session["dashboardsAvailable"].ToString().CompareTo("YES"));
				}
				else
				{
					String logonString = SessionManagement.LoginString(mPage);
					AddressBookMaster abMaster = SessionManagement.ABMaster(mPage);
					UserAccess userAccess = abMaster.CreateUserAccess(logonString);
					bAvailable = userAccess.GetLoggedInUser(logonString).Rights.DashboardRead.Value;
				}
			}
			catch(Exception)
			{
				bAvailable = false;
			}

			mPage.Session["dashboardsAvailable"] = bAvailable?"YES":"NO"; 
			return bAvailable;
		}

		//Private Methods for web.config column storage.
		private static String GetColumnSetupKey(System.Web.UI.MobileControls.MobilePage mPage, String sObjectName, String sSessionKey, string sAppSettingsKey)
		{
			// Resolves a column setup key in steps. It first tries the Application cache, keyed by
			// the session key prefix, a bar and the current address book name. On an empty hit it
			// upper-cases the appSettings value and splits it at its first slash into owner and
			// name, so OWNER/LIST A gives OWNER and LIST A.
			String sMasterKey = "";
            string adminStationName = string.Empty;
			String logonString = SessionManagement.LoginString(mPage);
			AddressBookMaster abMaster = SessionManagement.ABMaster(mPage);
			adminStationName = abMaster.GetCurrentAddressBookName();
			//sessionKey is the pagename plus AbName
			sSessionKey = sSessionKey + "|" + adminStationName;

			try
			{
				sMasterKey = SessionManagement.GetApplicationString(mPage,sSessionKey);					
			}
			catch
			{
				sMasterKey = "";
			}

			//If Nothings there, we get it.
			if(0 == sMasterKey.Length)
			{
				String sSetting = "";
				//Try to get the setting
				try 
				{
					sSetting = System.Configuration.ConfigurationSettings.AppSettings[sAppSettingsKey].ToUpper();
				}
				catch (System.Exception)
				{
					sSetting = "";
				}					
			
				//Split up the setting
				int slashLocation = sSetting.IndexOf("/");
				String info1 = "";
				String info2 = "";
				// A slash at position 0, or no slash at all, leaves both parts empty, so no lookup
				// runs and an empty key is returned.
				if(0 < slashLocation)
				{
					info1 = sSetting.Substring(0, slashLocation);
					info2 = sSetting.Substring(slashLocation + 1, sSetting.Length - slashLocation - 1);
				}
				else
				{
					info1 = "";
					info2 = "";
					sMasterKey = "";
				}

				info1 = info1.ToUpper();
				//If we have something valid from the web.config
				if(0 < info1.Length && 0 < info2.Length)
				{
					ColumnSetupAccess columnSetupAccess = abMaster.CreateColumnSetupAccess(logonString);
					ColumnSetupList columnSetupList = new ColumnSetupList();
					// AbEntry, Company, Individual and Contact all read AbEntry column setups. An
					// object name matching none of the branches keeps an empty list and so yields
					// an empty key.
					if(0 == sObjectName.CompareTo("AbEntry") || 
						0 == sObjectName.CompareTo("Company") || 
						0 == sObjectName.CompareTo("Individual") || 
						0 == sObjectName.CompareTo("Contact"))
					{
						columnSetupList = columnSetupAccess.ReadList("AND(EQ(ColumnSetupType,AbEntry),EQ(VisibilityCheck,false))", 0);
					}
					else if(0 == sObjectName.CompareTo("Opportunity"))
					{
						columnSetupList = columnSetupAccess.ReadList("AND(EQ(ColumnSetupType,Opportunity),EQ(VisibilityCheck,false))", 0);
					}
					else if(0 == sObjectName.CompareTo("CSCase"))
					{
						columnSetupList = columnSetupAccess.ReadList("AND(EQ(ColumnSetupType,CSCase),EQ(VisibilityCheck,false))", 0);
					}
					String defaultName = "";
					UserAccess     userAccess = abMaster.CreateUserAccess(logonString);
					OptionAccess   optionAccess = abMaster.CreateOptionAccess(logonString);
					// The loop stops at the first setup whose name matches. An ownerless match
					// sets the fallback defaultName, and a match whose owner id equals the
					// configured owner becomes the result. So a matching ownerless setup listed
					// before the owner's own ends the search.
					foreach(ColumnSetup columnSetup in columnSetupList)
					{	
						if(0 == columnSetup.Name.Value.ToUpper().CompareTo(info2) && 0 == columnSetup.Owner.Value.Length)
						{
							defaultName = columnSetup.Key;
							break;
						}
						else if(0 == columnSetup.Name.Value.ToUpper().CompareTo(info2) && 0 == OptionAccess.UserOrGroupKeyToId(columnSetup.Owner.Value).CompareTo(info1))
						{
							sMasterKey = columnSetup.Key;
							break;
						}
					}

					// If we didn't find a name match, use the default name.
					if(0 == sMasterKey.Length)
					{
						sMasterKey = defaultName;
					}
				}
			}
			// Application state is shared by all sessions, so one resolved key serves every user
			// of that address book. An empty result is stored too, but because it is empty it is
			// recomputed on the next call.
			mPage.Application[sSessionKey] = sMasterKey;
			return sMasterKey;
		}
	}
}
