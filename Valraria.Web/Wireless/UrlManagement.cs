/*
 * Builds the relative and application-rooted URLs that the mobile pages link or redirect to, one
 * static method per target page. Most methods append an Encodable's KeyValue, which carries that
 * Encodable's own query name plus its URL-encoded value, so the target reads back the parameter
 * name the caller chose. Some instead insert a raw string or the decoded Value under a fixed name,
 * and those values pass through without encoding. Paths starting with '../' point into a sibling
 * folder of the calling page, while bare page names resolve inside the caller's own folder. A few
 * methods read the current request or session or redirect; most only concatenate strings.
 */
using System;
using System.Web.UI.MobileControls;
using Valraria.Data;

namespace Valraria.Wireless
{
	/// <summary>
	/// This class has hard coded all URL references. To create URL for different pages, call
	/// methods of this class, rather than hard coding.
	/// </summary>

	//=====================================		
	public partial class UrlManagement
	//
	//	Purpose--This class provides method to		
	//	retrieve the relative URLs of the Mobile Pages.
	//	It provides relative URLs to the Mobile
	//	page from AB Details Page and AB Search Results Page.
	//	It provides related URLs for Details, Tasks,
	//	Appointments, Edit CAll, Manage calendar,
	//	and Dial pages.
	//=====================================		
	{
		/// <summary>
		/// Bare page name, so links built from it resolve inside the calling page's folder;
		/// NAVPAGE_AB_SEARCH_RESULTS below is a form rooted at the application instead.
		/// </summary>
		public const string PAGE_AB_SEARCH_RESULTS		= "SearchResults.aspx";

		// Server-absolute URLs for 5.0 pages
		public const string PAGE_SESSION_TIMEOUT			= "/SessionTimeout.aspx";
		/// <summary>
		/// These start with '/' so they can follow Request.ApplicationPath directly, as
		/// NavigationPageUrl does with PAGE_PortalNavigation.
		/// </summary>
		public const string PAGE_REQUEST_TIMEOUT			= "/RequestTimeout.aspx";
		public const string PAGE_PortalNavigation			= "/PortalNav.aspx";
		public const string PAGE_MaxMobileSyncSettings		= "/Content/MaxMobile/Default.aspx";
		public const string PAGE_NoRights					= "/Content/Common/NoRights.aspx";

		//---RELATIVE URLS FOR THE AB SEARCH RESULTS PAGE AND LOGIN PAGE AND DASHBOARD PAGE
		public const string NAVPAGE_AB_SEARCH_RESULTS	= "Content/ABook/SearchResults.aspx";
		public const string PAGE_MaxMobileDashboard			= "/Content/Dashboards/Default.aspx";

		//----------------------------------
		// navigation
		//----------------------------------
		public static string NavigationPageUrl(MobilePage mPage)
		{
			// Example: an application at '/mobile' yields '/mobile/PortalNav.aspx'.
			return (mPage.Request.ApplicationPath + PAGE_PortalNavigation);
		}

		//----------------------------------
		// initial app
		//----------------------------------
		public static void NoRights(MobilePage mPage, string text)
		{
			// The message is URL-encoded so spaces, '&' and '=' in it stay inside the txt
			// parameter; the redirect happens here, so nothing is returned.
			mPage.RedirectToMobilePage( mPage.Request.ApplicationPath +
				"/Content/Common/NoRights.aspx?txt=" + mPage.Server.UrlEncode(text) );
		}

		//----------------------------------
		// address book
		//----------------------------------
		public static string AbSearchContactsResultsUrl()
		{
			// Relative to the calling folder, with contacts=1 as a fixed flag for the results
			// page.
			string url =
				UrlManagement.PAGE_AB_SEARCH_RESULTS +
				"?contacts=" + "1";

			return url;
		}

		public static string AbDetailsPageUrl(string key)
		{
			// The key is appended as given, so the caller must pass an already URL-encoded value;
			// the Encodable-based builders encode for themselves.
			string url = "../ABook/Details.aspx?key=" + key;
			return url;
		}

		//----------------------------------
		// calendar
		//----------------------------------
		public static string AbEntryAfterDeletePageUrl(MobilePage oPage)
		{
			// default to the AB Default Page
			string url = "Default.aspx";

			// Any failure lands in the catch and keeps Default.aspx, including a missing
			// '__ab_srchstr' session entry (ToString on null) or a null list from ReadList.
			try
			{
				// get the ab master and access from the session
				AddressBookMaster oAbMaster = SessionManagement.ABMaster(oPage);
				AbEntryAccess oAbAccess = oAbMaster.CreateAbEntryAccess(SessionManagement.LoginString(oPage));

				// get the session's search string
				string sooSearchString = oPage.Session["__ab_srchstr"].ToString();

				// retrieve a potential null (if search string was invalid)
				AbEntryList oAbList = oAbAccess.ReadList(sooSearchString, 1);

				// if there are any AbEntries
				if(oAbList.Count > 0)
				{
					// Example: a stored search that still finds at least one entry sends the user
					// back to SearchResults.aspx in the current folder.
					url = UrlManagement.PAGE_AB_SEARCH_RESULTS;
				}
			}
			catch(Exception)
			{
				// default to the AB Default Page
				url = "Default.aspx";
			}

			// return
			return url;
		}

		/// <summary>
		/// Default address book page, reached as a sibling folder of the caller.
		/// </summary>
		public static string AbEntryDefaultUrl()
		{
			string url = "../ABook/Default.aspx";
			return url;
		}

		/// <summary>
		/// KeyValue supplies both name and encoded value; an Encodable named 'key' gives
		/// '../Calendar/AbEntryTasks.aspx?key=' followed by the encoded value.
		/// </summary>
		public static string AbEntryTasksUrl(Encodable key)
		{ 			
			string url = "../Calendar/AbEntryTasks.aspx?" + key.KeyValue;
			return url;
		}

		/// <summary>
		/// Same pattern as AbEntryTasksUrl, for the appointment list.
		/// </summary>
		public static string AbEntryApptsUrl(Encodable key)
		{ 			
			string url = "../Calendar/AbEntryAppts.aspx?" + key.KeyValue;
			return url;
		}

		/// <summary>
		/// Bare page name, so it resolves to Delete.aspx in the calling page's folder.
		/// </summary>
		public static string AbEntryDeleteUrl(Encodable key)
		{
			string url = "Delete.aspx?" + key.KeyValue;
			return url;
		}

		/// <summary>
		/// The email address is appended without encoding; AppointmentWriteEmail below builds the
		/// identical URL.
		/// </summary>
		public static string AbEntryWriteEmail(Encodable key, string sEmailAddress)
		{			
			string url = "../ABook/WriteEmail.aspx?" + key.KeyValue + "&email=" + sEmailAddress;
			return url;
		}

		public static string AppointmentWriteEmail(Encodable key, string sEmailAddress)
		{			
			string url = "../ABook/WriteEmail.aspx?" + key.KeyValue + "&email=" + sEmailAddress;
			return url;
		}

		/// <summary>
		/// Passes only the folder key; CLibraryWriteEmailFromSearchResults adds the extra flag
		/// fromsearchresults=true.
		/// </summary>
		public static string CLibraryWriteEmail(Encodable folderKey)
		{
			string url= "../ABook/WriteEmail.aspx?" + folderKey.KeyValue;
			return url;
		}

		public static string CLibraryWriteEmailFromSearchResults(Encodable folderKey)
		{
			string url= "../ABook/WriteEmail.aspx?" + folderKey.KeyValue + "&fromsearchresults=true";
			return url;
		}		
	
		/// <summary>
		/// Two Encodables joined with '&amp;'; if both share a query name, the parameter appears
		/// twice.
		/// </summary>
		public static string DocWriteEmail(Encodable docKey, Encodable parentKey)
		{
			string url = "../ABook/WriteEmail.aspx?" + docKey.KeyValue + "&" + parentKey.KeyValue;
			return url;
		}
		
		/// <summary>
		/// Dispatches on the object type recorded in the key, testing Company, Individual and then
		/// Contact; a key matching none of them yields an empty string.
		/// </summary>
		public static string AbEntryModifyUrl(Encodable key)
		{ 
			string url = "";

			MxKey mxKey = new MxKey(key.Value);
			if(mxKey.IsForObject("Company"))
			{
				url = "ModifyDetailsCompany.aspx?" + key.KeyValue; 
			}
			else 
			{
				if(mxKey.IsForObject("Individual"))
				{
					url = "ModifyDetailsIndividual.aspx?" + key.KeyValue;
				}
				else
				{
					if(mxKey.IsForObject("Contact"))
					{
						url = "ModifyDetailsContact.aspx?" + key.KeyValue;
					}
				}
			}

			return url;
		}

		/// <summary>
		/// The same page AbEntryModifyUrl picks for contacts, opened with the given key.
		/// </summary>
		public static string AbEntryAddContactUrl(Encodable key)
		{ 
			string url = "ModifyDetailsContact.aspx?" + key.KeyValue;
			return url;
		}

		//----------------------------------
		// udfs
		//----------------------------------
		public static string UDFsListUrl(Encodable key)
		{
			// Uses the fixed name 'key' with the Encoded value and ignores the Encodable's own
			// name; the string overload below inserts sKey unencoded.
			string url = "../UDFs/Default.aspx?key=" + key.Encoded;

			return url;
		}

		public static string UDFsListUrl(string sKey)
		{
			string url = "../UDFs/Default.aspx?key=" + sKey;

			return url;
		}

		public static string UDFDetailsUrl(Encodable key, Encodable parentKey)
		{
			// Both values are encoded, under the fixed names key and parentKey.
			string url = "../UDFs/ModifyUDF.aspx?key=" + key.Encoded + "&parentKey=" + parentKey.Encoded;

			return url;				
		}

		public static string UDFsDeleteUrl(Encodable key, Encodable parentKey)
		{
			// Mixed form: the UDF key keeps the Encodable's own name through KeyValue, while the
			// parent goes under the fixed name parentKey.
			string url = "../UDFs/DeleteUDF.aspx?" + key.KeyValue + "&parentKey=" + parentKey.Encoded;

			return url;
		}

		//----------------------------------
		// cscase
		//----------------------------------
		public static string CSCaseListUrl(Encodable key)
		{
			// The case builders below follow the KeyValue pattern and differ only in target page
			// and optional extra parameters.
			string url = "../CSCases/Default.aspx?" + key.KeyValue;
			return url;
		}

		public static string CSCaseListAllUrl(Encodable key)
		{
			string url = "../CSCases/SearchResults.aspx?" + key.KeyValue;
			return url;
		}
		
		public static string CSCaseViewAbEntryUrl(Encodable key)
		{
			string url = "../ABook/Details.aspx?" + key.KeyValue;
			return url;
		}

		public static string CSCaseDetailsUrl(Encodable key)
		{
			// Unlike its neighbours, this inserts the decoded Value without re-encoding, under the
			// fixed name key, ignoring the Encodable's own name.
			string url = "../CSCases/Details.aspx?key=" + key.Value;
			return url;
		}

		public static string CSCaseEditContactUrl(Encodable key, string mode)
		{
			// mode is appended unencoded; OppEditContactUrl and OppEditEntryUrl build URLs of the
			// same shape.
			string url =  "../ABook/EntryPicker.aspx?" + key.KeyValue + "&mode=" + mode;
			return url;
		}
				
		public static string CSCaseAssignCaseUrl(Encodable key)
		{
			string url = "../CSCases/AssignCase.aspx?" + key.KeyValue;
			return url;
		}
		
		public static string CSCaseEscalateCaseUrl(Encodable key)
		{
			string url = "../CSCases/EscalateCase.aspx?" + key.KeyValue;
			return url;
		}

		public static string CSCaseResolveCaseUrl(Encodable key)
		{
			string url = "../CSCases/ResolveCase.aspx?" + key.KeyValue;
			return url;
		}

		public static string CSCaseAddUrl(Encodable parentKey, Encodable contactKey)
		{
			// Adds the contact key after the parent key; the next overload leaves it out.
			string url = "../CSCases/Modify.aspx?" + parentKey.KeyValue + "&" + contactKey.KeyValue;
			return url;
		}

		public static string CSCaseAddUrl(Encodable parentKey)
		{
			string url = "../CSCases/Modify.aspx?" + parentKey.KeyValue;
			return url;
		}

		public static string CSCaseModifyUrl(Encodable key)
		{
			string url = "../CSCases/Modify.aspx?" + key.KeyValue;
			return url;
		}

		public static string CSCaseDeleteUrl(Encodable key)
		{
			string url = "../CSCases/Delete.aspx?" + key.KeyValue;
			return url;
		}

		public static string CSCaseWriteEmail(Encodable csCasekey, Encodable abEntrykey, string sEmailAddress)
		{			
			// Joins the case key, the address-book entry key and the raw email address.
			string url = "../ABook/WriteEmail.aspx?" + csCasekey.KeyValue + "&" + abEntrykey.KeyValue + "&email=" + sEmailAddress;
			return url;
		}

		public static string CSCaseActionsUrl(Encodable key, string mode)
		{
			// Targets the same Actions page for each mode; only the mode parameter changes.
			string url = "../CSCases/Actions.aspx?" + key.KeyValue + "&mode=" + mode;
			return url;
		}

		//----------------------------------
		// opportunity
		//----------------------------------
		public static string OpportunityListUrl(Encodable key)
		{
			// The opportunity builders mirror the case builders above, with the Opportunities
			// folder in place of CSCases.
			string url = "../Opportunities/Default.aspx?" + key.KeyValue;
			return url;
		}

		public static string OpportunityListAllUrl(Encodable key)
		{
			string url = "../Opportunities/SearchResults.aspx?" + key.KeyValue;
			return url;
		}

		public static string OppViewAbEntryUrl(Encodable key)
		{
			string url = "../ABook/Details.aspx?" + key.KeyValue;
			return url;
		}

		public static string OppDetailsUrl(Encodable key)
		{
			// Like CSCaseDetailsUrl, inserts the decoded Value unencoded under the fixed name key.
			string url = "../Opportunities/Details.aspx?key=" + key.Value;
			return url;
		}

		public static string OppEditContactUrl(Encodable key, string mode)
		{
			string url = "../ABook/EntryPicker.aspx?" + key.KeyValue + "&mode=" + mode;
			return url;
		}

		/// <summary>
		/// Identical to OppEditContactUrl; only the mode value tells the two uses apart.
		/// </summary>
		public static string OppEditEntryUrl(Encodable key, string mode)
		{
			string url = "../ABook/EntryPicker.aspx?" + key.KeyValue + "&mode=" + mode;
			return url;
		}

		public static string OppRemoveEntryUrl(Encodable key, string mode)
		{
			// mode is appended unencoded after the key.
			string url = "../Opportunities/EntryRemover.aspx?" + key.KeyValue + "&mode=" + mode;
			return url;
		}

		public static string OppEditSalesTeamUrl(Encodable key)
		{
			string url = "../Opportunities/PickSalesTeam.aspx?" + key.KeyValue;
			return url;
		}

		public static string OppPickLeaderUrl(Encodable key, Encodable teamKey)
		{
			// Opportunity key first, then the team key, each under its own Encodable name.
			string url = "../Opportunities/PickLeader.aspx?" + key.KeyValue + "&" + teamKey.KeyValue;
			return url;
		}

		public static string OppEditStatusUrl(Encodable key)
		{
			string url = "../Opportunities/EditStatus.aspx?" + key.KeyValue;
			return url;
		}

		public static string OppCompletionDetailsUrl(Encodable key, string status)
		{
			// status travels unencoded after the key.
			string url = "../Opportunities/CompletionDetails.aspx?" + key.KeyValue + "&status=" + status;
			return url;
		}

		public static string OppModifyUrl(Encodable key)
		{
			string url = "../Opportunities/Modify.aspx?" + key.KeyValue;
			return url;
		}

		public static string OppDeleteUrl(Encodable key)
		{
			string url = "../Opportunities/Delete.aspx?" + key.KeyValue;
			return url;
		}

		public static string OppAddUrl(Encodable parentKey, Encodable contactKey)
		{
			string url = "../Opportunities/Modify.aspx?" + parentKey.KeyValue + "&" + contactKey.KeyValue;
			return url;
		}

		public static string OppAddUrl(Encodable parentKey)
		{
			string url = "../Opportunities/Modify.aspx?" + parentKey.KeyValue;
			return url;
		}

		//----------------------------------
		// document
		//----------------------------------
		public static string CLibraryListUrl(Encodable folderKey)
		{
			// Relies on the parameterless overload ending with '?', so the result is
			// 'Default.aspx?' directly followed by name=value.
			string url = CLibraryListUrl() + folderKey.KeyValue;
			return url;
		}

		public static string CLibraryListUrl()
		{
			// Ends with '?' even when no key follows, which leaves a bare trailing question mark.
			string url = "../CompanyLibrary/Default.aspx?";
			return url;
		}

		public static string CLibrarySearchUrl(Encodable folderKey, string mode)
		{
			string url = "../CompanyLibrary/SearchDoc.aspx?" + folderKey.KeyValue +
						"&mode=" + mode;
			return url;
		}

		public static string CLibraryListAllUrl(Encodable folderKey)
		{
			string url = "../CompanyLibrary/SearchResults.aspx?" + folderKey.KeyValue;
			return url;
		}
		
		public static string CLibraryPickRecipientUrl(Encodable key, string mode, string field)
		{
			// Single-key picker; mode and field are appended unencoded.
			string url = "../ABook/EntryPicker.aspx?" + key.KeyValue + "&mode=" + mode + "&field=" + field;
			return url;
		}
		
		public static string CLibraryPickRecipientUrl(Encodable docKey, Encodable parentKey, string mode, string field)
		{
			// Document key, then parent key, then mode and field.
			string url = "../ABook/EntryPicker.aspx?" + docKey.KeyValue + "&"  + parentKey.KeyValue + "&mode=" + mode + "&field=" + field;
			return url;
		}


		//----------------------------------
		// Notepage
		//----------------------------------
		public static string NoteListUrl(Encodable key, Encodable keyParent)
		{
			// Each note URL carries both the note key and the parent key.
			string url = "../Notes/Default.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
			return url;
		}

		public static string NoteListAllUrl(Encodable key, Encodable keyParent)
		{
			string url = "../Notes/SearchResults.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
			return url;
		}
		
		public static string NoteDetailsUrl(Encodable key, Encodable keyParent)
		{
			// Details, Modify and Delete use bare page names and so resolve inside the calling
			// page's folder, while the list, search and add builders go through ../Notes/.
			string url = "Details.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
			return url;
		}

		public static string NoteModifyUrl(Encodable key, Encodable keyParent)
		{
			string url = "ModifyDetails.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
			return url;
		}

		public static string NoteAddUrl(Encodable keyParent)
		{
			string url = "../Notes/ModifyDetails.aspx?" + keyParent.KeyValue;
			return url;
		}

		public static string NoteDeleteUrl(Encodable key, Encodable keyParent)
		{
			string url = "Delete.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
			return url;
		}

		/// <summary>
		/// Picks the parent's details page by object type: CSCase, then Opportunity, otherwise the
		/// address book. The case-sensitive Replace renames the parameter only when the Encodable's
		/// name is exactly 'parentkey', so 'parentkey=ABC' becomes 'key=ABC'. The encoded value
		/// cannot contain 'parentkey=' itself, because UrlEncode escapes '='.
		/// </summary>
		public static string NoteParentUrl(Encodable keyParent)
		{
			string url = "";
			MxKey mxKey = new MxKey(keyParent.Value);
			if(mxKey.IsForObject("CSCase"))
				url = "../CSCases/Details.aspx?" + keyParent.KeyValue.Replace("parentkey=","key=");
			else
			{
				if(mxKey.IsForObject("Opportunity"))
					url = "../Opportunities/Details.aspx?" + keyParent.KeyValue.Replace("parentkey=","key=");
				else 
					url = "../ABook/Details.aspx?" + keyParent.KeyValue.Replace("parentkey=","key=");
			}
			return url;
		}

		//----------------------------------
		// Document
		//----------------------------------
		public static string DocListUrl(Encodable key, Encodable keyParent)
		{
			// Document builders all go through ../Documents/ and carry both keys.
			string url = "../Documents/Default.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
			return url;
		}

		public static string DocListAllUrl(Encodable key, Encodable keyParent)
		{
			string url = "../Documents/SearchResults.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
			return url;
		}
		
		public static string DocDetailsUrl(Encodable key, Encodable keyParent)
		{
			string url = "../Documents/Details.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
			return url;
		}

		public static string DocDeleteUrl(Encodable key, Encodable keyParent)
		{
			string url = "../Documents/Delete.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
			return url;
		}

		/// <summary>
		/// Same dispatch and parameter rename as NoteParentUrl, for documents.
		/// </summary>
		public static string DocParentUrl(Encodable keyParent)
		{
			string url = "";
			MxKey mxKey = new MxKey(keyParent.Value);
			if(mxKey.IsForObject("CSCase"))
				url = "../CSCases/Details.aspx?" + keyParent.KeyValue.Replace("parentkey=","key=");
			else
			{
				if(mxKey.IsForObject("Opportunity"))
					url = "../Opportunities/Details.aspx?" + keyParent.KeyValue.Replace("parentkey=","key=");
				else 
					url = "../ABook/Details.aspx?" + keyParent.KeyValue.Replace("parentkey=","key=");
			}
			return url;
		}

		//----------------------------------
		// calendar
		//----------------------------------
		public static string EditAppointmentUrl(Encodable key)
		{
			// Builds on the parameterless overload and adds the '?' it lacks.
			string url = EditAppointmentUrl() + "?" + key.KeyValue;
			return url;
		}

		public static string EditAppointmentUrl()
		{
			return "../Calendar/EditAppointment.aspx";
		}

		//----------------------------------
		// Case Product
		//----------------------------------
		public static string EditProductsUrl(string ProductsUdfKey, string parentKey, bool newCase)
		{
			// The two branches differ only in the newCase literal, and both keys are inserted
			// unencoded. Example: key 'K', parent 'P' and newCase false give
			// '../UDFs/ModifyUDF.aspx?key=K&parentKey=P&newCase=false'.
			if (newCase == true)
			{
				string url = UrlManagement.EditProductsUrl() 
					+ "?key=" + ProductsUdfKey 
					+ "&parentKey=" + parentKey+"&newCase=true";
				return url;
			}
			else
			{
				string url = UrlManagement.EditProductsUrl() 
					+ "?key=" + ProductsUdfKey 
					+ "&parentKey=" + parentKey + "&newCase=false";
				return url;
			}
		}


		/// <summary>
		/// Same as EditProductsUrl, with the flag named newOpp.
		/// </summary>
		public static string EditOppProductsUrl(string ProductsUdfKey, string parentKey, bool newOpp)
		{
			if (newOpp == true)
			{
				string url = UrlManagement.EditProductsUrl() 
					+ "?key=" + ProductsUdfKey 
					+ "&parentKey=" + parentKey+"&newOpp=true";
				return url;
			}
			else
			{
				string url = UrlManagement.EditProductsUrl() 
					+ "?key=" + ProductsUdfKey 
					+ "&parentKey=" + parentKey + "&newOpp=false";
				return url;
			}
		}
			
		
		/// <summary>
		/// UDF edit page path; EditCategoriesUrl() returns the same path.
		/// </summary>
		public static string EditProductsUrl()
		{
			return "../UDFs/ModifyUDF.aspx";
		}

		//----------------------------------
		// CaseOpp Category
		//----------------------------------
		public static string EditCategoriesUrl(string CategoriesUdfKey, string parentKey, bool newCase)
		{
			// Categories reuse the products path through EditProductsUrl(), so both open the same
			// UDF edit page.
			if (newCase==true)
			{
				string url = UrlManagement.EditProductsUrl() 
					+ "?key=" + CategoriesUdfKey 
					+ "&parentKey=" + parentKey+"&newCase=true";
				return url;
			}
			else
			{
				string url = UrlManagement.EditProductsUrl() 
					+ "?key=" + CategoriesUdfKey 
					+ "&parentKey=" + parentKey + "&newCase=false";
				return url;
			}
		}


		public static string EditOppCategoriesUrl(string CategoriesUdfKey, string parentKey, bool newOpp)
		{
			if (newOpp==true)
			{
				string url = UrlManagement.EditProductsUrl() 
					+ "?key=" + CategoriesUdfKey 
					+ "&parentKey=" + parentKey+"&newOpp=true";
				return url;
			}
			else
			{
				string url = UrlManagement.EditProductsUrl() 
					+ "?key=" + CategoriesUdfKey 
					+ "&parentKey=" + parentKey + "&newOpp=false";
				return url;
			}
		}
			

		public static string EditCategoriesUrl()
		{
			return "../UDFs/ModifyUDF.aspx";
		}

		//----------------------------------
		// Udf Url
		//----------------------------------
		public static string EditUdfUrl(string udfKey, string parentKey, string module)
		{
			// All three values are appended unencoded.
			string url = "../UDFs/ModifyUDF.aspx?key=" + udfKey + "&parentKey=" + parentKey + "&module=" + module;
			return url;
		}
		

		//----------------------------------
		// calendar
		//----------------------------------
		public static string EditTaskUrl(Encodable key)
		{
			// Like EditAppointmentUrl, adds the '?' the parameterless overload lacks.
			string url = EditTaskUrl() + "?" + key.KeyValue;
			return url;
		}

		public static string EditTaskUrl()
		{
			return "../Calendar/EditTask.aspx";
		}

		public static string AppointmentDetailsUrl(string key)
		{
			// Raw key under the fixed name key, reached through ../Calendar/.
			string url = "../Calendar/DetailsAppt.aspx?key=" + key;
			return url;
		}

		public static string AppointmentRecurrinigDetailsUrl(Encodable key)
		{
			// Bare page name, so it resolves in the calling folder; the key keeps its Encodable
			// name.
			string url = "DetailsRecAppt.aspx?" + key.KeyValue;
			return url;
		}

		public static string TaskDetailsUrl(string key)
		{
			// Bare page name with a raw key, unlike the ../Calendar/ path of
			// AppointmentDetailsUrl.
			string url = "DetailsTask.aspx?key=" + key;
			return url;
		}

		//----------------------------------
		// maintain - favorite list
		//----------------------------------
		public static string ModifyFavoriteListUrl(Encodable key, string type, string mode)
		{
			// type and mode are appended unencoded after the key.
			string url = "../FavoriteLists/ModifyFavoriteList.aspx?" + key.KeyValue + "&type=" + type + "&mode=" + mode;
			return url;
		}

		/// <summary>
		/// The three favourite-list parent builders differ only in the details page, and each keeps
		/// the Encodable's own name.
		/// </summary>
		public static string ModifyABookFavoriteListParentUrl(Encodable key)
		{
			// AB Favorites List sources from 'BookmarkedEntries' table
			string url = "../ABook/Details.aspx?" + key.KeyValue;
			return url;
		}

		public static string ModifyCSCaseFavoriteListParentUrl(Encodable key)
		{
			// CS Case Favorites List sources from 'BookmarkedCSCases' table
			string url = "../CSCases/Details.aspx?" + key.KeyValue;
			return url;
		}

		public static string ModifyOppFavoriteListParentUrl(Encodable key)
		{
			// Opp Favorites List sources from 'BookmarkedOpportunities' table
            string url = "../Opportunities/Details.aspx?" + key.KeyValue;
			return url;
		}	

		//----------------------------------------------------------
		// Map URL
		//----------------------------------------------------------
		public static string DrawMapUrl(string parameters)
		{
			// Expects exactly five '|'-separated parts, in the order address, city, state, zip,
			// country, and fills them unencoded into the template. Example: 'a|b|c|d|e' gives five
			// parts. 'a|b|c|d', or a trailing '|' that makes six parts with the last one empty,
			// returns an empty string.
			string [] sParam = parameters.Split( new char[] { '|' } );
			if (sParam.Length == 5)
			{
				string url = "http://www.mapping.example/mapping/mappingredirect_mobile_v11.html?address={0}&city={1}&state={2}&zip={3}&country={4}";

				return string.Format(url, sParam[0], sParam[1], sParam[2], sParam[3], sParam[4]);
			}
			else
				return "";	
		}
	}
}
