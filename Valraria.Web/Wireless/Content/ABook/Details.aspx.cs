/*
 * Shows the details page of one address book entry on a mobile device, or sends the user elsewhere
 * when an action was chosen. Page_Load checks access and read rights, reads the entry key, and
 * either hands off to a configured hook page or calls DisplayTombstone. DisplayTombstone creates
 * the data access objects, loads the entry and its UDF definitions, counts related items, and lets
 * ManageActions redirect for any requested action. Only when no action is pending does it render
 * four parts in order: the action list, the type-specific header, the basic fields and the key
 * UDFs. The address text found while rendering is kept in ViewState, so a later DrawMap action can
 * use it.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Web;


using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Wireless;
using Valraria.Wireless.DetailsOutput;
using Valraria.Wireless.DetailsOutput.AddressBook;
using Valraria.Wireless.Comparers;
using System.Web.SessionState;
using Valraria.Wireless.ErrorHandling;
using Valraria.Administrator;

namespace Valraria.Wireless.Content.ABook
{
	/// <summary>
	/// Summary description for Details.
	/// </summary>
	public class Details : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
		///<remarks>
		/// Hide the things that are not implemented over the internet
		/// </remarks>
		public const bool DoNotShowEmptyRows = true;

		/// <summary>
		/// System UDF IDs used for lookups by ID in sysUdfDefList and udfDefList; the three passed
		/// to SetSystemFieldMandatoryProperty also mark the entry's basic fields as mandatory or
		/// not.
		/// </summary>
		private const int CATEGORY_UDF_ID = 60030;
		private const int  DNSBY_UDF_ID = 60031;
		private const int WEBSITE_UDF_ID = 58851;
		private const int  LEADSTATUS_UDF_ID = 57998;
		private const int  MAXEX_DIST_UDF_ID = 59900;

		protected System.Web.UI.MobileControls.DeviceSpecific  iPhone;

		

		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;

		protected System.Web.UI.MobileControls.Panel detailsPanel;
	
		protected System.Web.UI.MobileControls.Image   backLink;
		protected System.Web.UI.MobileControls.Image   mainLink;
		protected System.Web.UI.MobileControls.Label lblABSpace;
		protected System.Web.UI.MobileControls.Image   mainABLink;
		protected System.Web.UI.MobileControls.Label lblOppSpace;
		protected System.Web.UI.MobileControls.Image   mainOppLink;
		protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
		protected System.Web.UI.MobileControls.Image   mainCSCasesLink;
		protected System.Web.UI.MobileControls.Image   mainCalendarLink;
		protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
		protected System.Web.UI.MobileControls.Image   mainCLibraryLink;
		protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;
		protected System.Web.UI.MobileControls.Image   mainDashboardsLink;
		protected System.Web.UI.MobileControls.Form Form1;
		/// <summary>
		/// Built from the page and the name "key"; its Value is the entry key used for every lookup
		/// and redirect below, and its KeyValue is what gets appended to the hook page URL.
		/// </summary>
		private Encodable CurrentKey;

		/// <summary>
		///Presently displayed enry. 
		/// </summary>
		private Valraria.Data.AbEntry CurrentEntry;

		private Valraria.Data.User oUser;

		///<summary>
		/// Object to query about UDFs
		///</summary>
		private UdfAccess         udfAccess;

		/// <summary>
		/// Object to query database about entries
		/// </summary>
		private AbEntryAccess     eAccess;

		/// <summary>
		/// Object to query database about users
		/// </summary>
		private UserAccess        userAccess;

		/// <summary>
		/// Object to find out field and caption lengths
		/// </summary>
		private OptionAccess      optAccess;

		/// <summary>
		/// Object to lookup up groups
		/// </summary>
		private GroupAccess       groupAccess;

		private DetailFieldAccess dfAccess;

		private OpportunityAccess oppAccess;

		/// <summary>
		/// Holds the entry's UDF definitions with the system definitions appended; the AddOPPTY and
		/// AddCSCASE branches replace it with opportunity or case definitions, which is harmless
		/// only because those branches always redirect before anything is rendered.
		/// </summary>
		private UdfDefinitionList udfDefList;

		private UdfDefinitionList sysUdfDefList;

		/// <summary>
		/// Created in DisplayTombstone once the entry and counts exist; ManageActions reads the
		/// chosen action from it and every Display method writes through it into detailsPanel.
		/// </summary>
		private AddressBookDetailsOutputAssistant abDet;

		private Valraria.Administrator.StrResourceMgr m_StrMgr;

		private String Title;

		/// <summary>
		/// Stays "-none-" until ManageActions stores the action reported by abDet.
		/// </summary>
		private string CurrentAction = "-none-";
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Access is checked and the back links are updated before anything else, so a user
			// without access leaves before any entry data is read.
			SessionManagement.CheckAccess(this);
			BackLinkManagement.Clear(this, "blNoRightsPage");
			BackLinkManagement.Set(this, "blABDetailsPage");
			// Load Resource Manager and get culture.			
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

			// Clear the key for current case
			Session.Remove("__current_case_key");

			//if doesn't have ab entry read access -- back to main
			if( !SessionManagement.CurrentUser(this).Rights.AbEntryRead.Value)
			{
				// Sends the user to the no-rights page with the localized reason; the return keeps
				// the rest of the load from running.
				UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_ABOOK_VIEW_ENTRIES"));
				return;
			}

			CurrentKey = new Encodable(this, "key");
			// Registers the requested key in the session table kept by MaxData before the entry
			// itself is read.
			MaxData.AddKeyToSessionHashTable(this, CurrentKey.Value);

			oUser = SessionManagement.CurrentUser(this);

			// A non-empty HookAddressBook setting replaces this page completely: with
			// "Custom.aspx", for example, the user goes to "Custom.aspx?" followed by the key's
			// KeyValue, and nothing is read or drawn here.
			if (ConfigurationSettings.AppSettings["HookAddressBook"] != null && ConfigurationSettings.AppSettings["HookAddressBook"].ToString() != "")
			{
				RedirectToMobilePage(ConfigurationSettings.AppSettings["HookAddressBook"].ToString() + "?" + CurrentKey.KeyValue);
				return;
			}

			DisplayTombstone();
		}

		#region ViewState properties

		/// <summary>
		/// To store UDFs that display an address (the last UDF Address, in other words)
		/// </summary>
		private string AddressInfo
		{
			// An absent ViewState value comes back as an empty string, so callers never get null.
			get
			{
				if (ViewState["__addressInfo"] != null)
					return (string)ViewState["__addressInfo"];
				else
					return "";
			}
			set
			{
				ViewState["__addressInfo"] = value;
			}
		}

		#endregion
		
		/// <summary>
		/// Checks if user wants to do something besides requesting entry details
		/// </summary>
		/// <returns>false if we are just display the details without any action</returns>
		private bool ManageActions(EntryCounts counts)
		{
			// The assignment keeps the action in CurrentAction; "-none-" means plain display, and
			// any other value returns true, so the caller stops rendering even when no case below
			// matches.
			if ((CurrentAction = abDet.GetAction(this)) == "-none-")
				return false;
			switch(CurrentAction)
			{
				case "ViewAPPTS":

					BackLinkManagement.Clear(this, "blCalApptsAbEntry");

					RedirectToMobilePage(UrlManagement.AbEntryApptsUrl(CurrentKey));
					return true;

				case "ViewTASKS":

					BackLinkManagement.Clear(this, "blCalTasksAbEntry");

					RedirectToMobilePage(UrlManagement.AbEntryTasksUrl(CurrentKey));
					return true;

				case "ViewUDFS":

					// Each View and Add branch puts the parent key or name into the session before
					// redirecting, because the target list and edit pages read them from there.
					Session["__udf_parent_key"] = CurrentEntry.Key;

					BackLinkManagement.Clear(this, "blUDFsDefaultPage");
					RedirectToMobilePage(UrlManagement.UDFsListUrl(CurrentKey));
					return true;

				case "ViewNOTES":

					Session["__note_parentname"] = CurrentEntry.FullName;

					// ShouldDisplayFilter weighs the note count: when it says yes, the filtered
					// default list opens; otherwise an equality search on the entry key goes into
					// the session and the full result list opens.
					if (SessionManagement.ShouldDisplayFilter(this, counts.NoteCount))
					{
						BackLinkManagement.Clear(this, "blNotesDefaultPage");
						RedirectToMobilePage(UrlManagement.NoteListUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
						return true;
					}
					else
					{
						BackLinkManagement.Clear(this, "blNotesSearchPage");
						Session.Add("__note_srchstr", Search.EQ("KEY", CurrentKey.Value));
						RedirectToMobilePage(UrlManagement.NoteListAllUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
						return true;
					}

				case "ViewDOCUMENTS":
					
					Session["__doc_parentkey"] = CurrentEntry.Key;
					Session["__doc_parentname"] = CurrentEntry.FullName;

					if (SessionManagement.ShouldDisplayFilter(this, counts.DocumentCount))
					{
						BackLinkManagement.Clear(this, "blDocDefaultPage");
						RedirectToMobilePage(UrlManagement.DocListUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
						return true;
					}
					else
					{
						BackLinkManagement.Clear(this, "blDocSearchPage");
						Session.Add("__doc_srchstr", Search.EQ("KEY", CurrentKey.Value));
						RedirectToMobilePage(UrlManagement.DocListAllUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
						return true;
					}

				case "ViewCSCASES":

					Session["__cscase_parentname"] = CurrentEntry.FullName;

					if (SessionManagement.ShouldDisplayFilter(this, counts.CSCaseCount))
					{
						BackLinkManagement.Clear(this, "blCSCaseDefaultPage");
						RedirectToMobilePage(UrlManagement.CSCaseListUrl(CurrentKey));
						return true;
					}
					else 
					{
						BackLinkManagement.Clear(this, "blCSCaseSearchResultsPage");
						// Cases and opportunities use Search.KEY for the stored search string,
						// while notes and documents use Search.EQ on "KEY".
						Session.Add("__cscase_srchstr", Search.KEY(CurrentKey.Value));
						RedirectToMobilePage(UrlManagement.CSCaseListAllUrl(CurrentKey));
						return true;
					}


				case "ViewOPPTS":

					Session["__opp_parentname"] = CurrentEntry.FullName;
					
					if (SessionManagement.ShouldDisplayFilter(this, counts.OpportunityCount))
					{
						BackLinkManagement.Clear(this, "blOppDefaultPage");
						RedirectToMobilePage(UrlManagement.OpportunityListUrl(CurrentKey));
						return true;
					}
						
					BackLinkManagement.Clear(this, "blOppSearchResultsPage");
					Session.Add("__opp_srchstr", Search.KEY(CurrentKey.Value));
					RedirectToMobilePage(UrlManagement.OpportunityListAllUrl(CurrentKey));
					return true;


				case "AddAPPT":

					BackLinkManagement.Clear(this, "blCalApptEditDetails");

					RedirectToMobilePage(UrlManagement.EditAppointmentUrl(CurrentKey));
					return true;

				case "AddTASK":

					BackLinkManagement.Clear(this, "blCalTaskEditDetails");

					RedirectToMobilePage(UrlManagement.EditTaskUrl(CurrentKey));
					return true;

				case "AddNOTE":
					
					Session["__note_parentname"] = CurrentEntry.FullName;

					BackLinkManagement.Clear(this, "blNoteEditPage");
					RedirectToMobilePage(UrlManagement.NoteAddUrl(new Encodable(this, "parentkey", true, CurrentKey.Value)));
					return true;

				case "AddCONTACT":
					BackLinkManagement.Clear(this, "blABModifyCompanyPage");
					// With an empty key no redirect happens, but true is still returned, so the
					// page renders nothing.
					if (CurrentKey.Value.Length > 0)
					{
						Encodable ParentKey=new Encodable(this, "parentkey", false, CurrentKey.Value);
						RedirectToMobilePage(UrlManagement.AbEntryAddContactUrl(ParentKey));
					}
					return true;

				case "AddOPPTY":
					
					Session["__current_abentry_key"] = CurrentEntry.Key;
					Session["__new_opp_parent_key"] = CurrentEntry.Key;

					Opportunity opp = new Opportunity();
					// Loads the mandatory flags of a new opportunity; product is checked before
					// category, and the first mandatory one decides which UDF editor opens before
					// the opportunity form.
					oppAccess.RefreshMandatoryFieldProperty(opp);
					udfDefList = dfAccess.ReadUdfDefinitionAndUdfList(opp.Key, true);
			
					//fill it out if the caller is of type contact
					if (MaxData.GetEntryTypeString(CurrentEntry) == "Contact")
						Session["__new_opp_contact_key"] = CurrentEntry.Key;

					if (opp.Product.Mandatory)
					{
						UdfDefinition myUdfTmp = UdfManager.GetUdfDefByID(udfDefList, (int)UdfManager.UdfSystemID.OPPTY_PRODUCT);
						// The editor gets a copy of the definition, and its key is URL-encoded
						// before it is placed in the query string.
						UdfDefinition myUdf2 = new UdfDefinition(myUdfTmp);
						String encodedUdfKey = this.Server.UrlEncode(myUdf2.Key);

						BackLinkManagement.Clear(this, "blUDFsModifyPage");
						RedirectToMobilePage(UrlManagement.EditOppProductsUrl(encodedUdfKey, opp.Key, true));
						return true;
					}

					if (opp.Category.Mandatory)
					{
						UdfDefinition myUdfTmp = UdfManager.GetUdfDefByID(udfDefList, (int)UdfManager.UdfSystemID.OPPTY_CATEGORY);
						UdfDefinition myUdf2 = new UdfDefinition(myUdfTmp);
						String encodedUdfKey = this.Server.UrlEncode(myUdf2.Key);

						BackLinkManagement.Clear(this, "blUDFsModifyPage");
						RedirectToMobilePage(UrlManagement.EditOppProductsUrl(encodedUdfKey, opp.Key, true));
						return true;
					}

					// With neither product nor category mandatory, the user goes straight to the
					// new-opportunity form, with the entry as parent.
					RedirectToMobilePage(UrlManagement.OppAddUrl(new Encodable(this, "parentkey", true, CurrentEntry.Key)));
					return true;

				case "AddCSCASE":
					
					Session["__current_abentry_key"] = CurrentEntry.Key;

					CSCase cscse = new CSCase();
					// A new case always starts at the product UDF editor; there is no mandatory
					// check as there is for opportunities.
					udfDefList = dfAccess.ReadUdfDefinitionAndUdfList(cscse.Key, true);
		
					UdfDefinition myUdfTmp2 = UdfManager.GetUdfDefByID(udfDefList, (int)UdfManager.UdfSystemID.CASE_PRODUCT);
					UdfDefinition myUdf = new UdfDefinition(myUdfTmp2);
					String encodedUdfKey2 = this.Server.UrlEncode(myUdf.Key);
			
					Session["__new_case_parent_key"] = CurrentEntry.Key;

					//fill it out if the caller is of type contact
					if (MaxData.GetEntryTypeString(CurrentEntry) == "Contact")
						Session["__new_case_contact_key"] = CurrentEntry.Key;

					BackLinkManagement.Clear(this, "blUDFsModifyPage");
					RedirectToMobilePage(UrlManagement.EditProductsUrl(encodedUdfKey2, cscse.Key, true));
					return true;

				case "EditMaxExchDistr":

					BackLinkManagement.Clear(this, "blUDFsModifyPage");

					// The distribution UDF is looked up in sysUdfDefList, the list of system
					// definitions read through dfAccess.
					UdfDefinition myUdfTmp3 = UdfManager.GetUdfDefByID(sysUdfDefList, MAXEX_DIST_UDF_ID);
					RedirectToMobilePage(UrlManagement.EditUdfUrl(myUdfTmp3.Key, CurrentKey.Value.ToString(),"ABOOK"));
					
					return true;

				case "MODIFY":

					BackLinkManagement.Clear(this, "blABModifyCompanyPage");
					RedirectToMobilePage(UrlManagement.AbEntryModifyUrl(CurrentKey));
					return true;

				case "DELETE":
					
					BackLinkManagement.Clear(this, "blABDeletePage");
					RedirectToMobilePage(UrlManagement.AbEntryDeleteUrl(CurrentKey));
					return true;

				case "AddToFavoriteList":

					BackLinkManagement.Clear(this, "blModifyFavoriteListPage");
					// The favorites page is opened in "ADD" or "REMOVE" mode with the current key
					// and the key of a newly created AbEntry.
					RedirectToMobilePage(UrlManagement.ModifyFavoriteListUrl(CurrentKey, new Valraria.Data.AbEntry().Key, "ADD"));
					return true;

				case "RemoveFromFavoriteList":

					BackLinkManagement.Clear(this, "blModifyFavoriteListPage");
					RedirectToMobilePage(UrlManagement.ModifyFavoriteListUrl(CurrentKey, new Valraria.Data.AbEntry().Key, "REMOVE"));
					return true;

                    
				case "DrawMap":                    

                    BackLinkManagement.Clear(this, "blDrawMap");
                    // AddressInfo is read here, before this request renders anything, so its value
                    // comes from the ViewState saved when the page was last displayed.
                    RedirectToMobilePage(UrlManagement.DrawMapUrl(MaxData.encodeChar(AddressInfo)));
					return true;

			}
            return true;
		}
				


		/// <summary>
		/// Show general information about entry in the following sequence:
		/// type icon + title
		/// owner
		/// System UDFs + tombstone 
		/// </summary>
		private void DisplayTombstone()
		{
			this.Trace.Write("Tombstone enter...");
			//cache slow accesses
			AddressBookMaster abMaster = SessionManagement.ABMaster(this);
			string logStr = SessionManagement.LoginString(this);

			optAccess = abMaster.CreateOptionAccess(logStr);
			udfAccess  = abMaster.CreateUdfAccess(logStr);
			dfAccess  = abMaster.CreateDetailFieldAccess(logStr);

			this.Trace.Write("Slow ccesses created.");

			//other accesses
			eAccess    = abMaster.CreateAbEntryAccess(logStr);
			userAccess = abMaster.CreateUserAccess(logStr);
			groupAccess =  abMaster.CreateGroupAccess(logStr);

			// The opportunity access object is needed only by the AddOPPTY action.
			oppAccess = abMaster.CreateOpportunityAccess(logStr);
			this.Trace.Write("Other access created.");

			CurrentEntry = MaxData.getEntryByKey(eAccess, CurrentKey.Value);            
			// An entry that cannot be read by its key sends the user back to the address book
			// default page.
			if (null == CurrentEntry)			
			{
				RedirectToMobilePage(UrlManagement.AbEntryDefaultUrl());				
				return;
			}

			this.Trace.Write("Enrty read.");

			// Entry UDFs come from udfAccess and system UDFs come from dfAccess; the true and
			// false flags passed to ReadUdfDefinitionAndUdfList are the only difference between
			// the two calls.
			udfDefList = udfAccess.ReadUdfDefinitionAndUdfList(CurrentKey.Value, false);
			
			sysUdfDefList = dfAccess.ReadUdfDefinitionAndUdfList(CurrentKey.Value, true);

			// Needs CurrentEntry to be loaded, because the mandatory flags are written onto the
			// entry itself.
			SetSystemFieldMandatoryProperty(sysUdfDefList, MAXEX_DIST_UDF_ID);
			SetSystemFieldMandatoryProperty(sysUdfDefList, CATEGORY_UDF_ID);
			SetSystemFieldMandatoryProperty(sysUdfDefList, DNSBY_UDF_ID);

			this.Trace.Write("Udfs read");
			
			EntryStats statCounter = new EntryStats(abMaster, logStr, SessionManagement.CurrentUser(this), udfDefList);
			
			
			// Appending the system definitions lets DisplayEntryDetails and the Display methods
			// find both kinds of UDF in udfDefList by ID.
			foreach ( UdfDefinition app in sysUdfDefList)
			{
				udfDefList.Add(app);
			}

			statCounter.Count(CurrentEntry);
			EntryCounts counts = statCounter.Counts;
			
			this.Trace.Write("Stats counted.");

			// abDet has to exist before ManageActions runs, because the action is read through it.
			abDet = new AddressBookDetailsOutputAssistant(detailsPanel, dfAccess, CurrentEntry, counts, m_StrMgr);

			// A handled action ends the request here, so the page is only rendered when no action
			// is pending.
			if (ManageActions(counts))
				return;
			
			abDet.DoNotShowEmptyRows = DoNotShowEmptyRows;

			abDet.DisplayActions();

			DisplayEntryInfo();
			this.Trace.Write("Info displayed.");

			DisplayEntryDetails();
			this.Trace.Write("Details displayed.");
			 
			DisplayEntryKeyUDFs();
			this.Trace.Write("Key UDFs displayed.");

		}

		/// <summary>
		/// Display tombstone info, appropriate to the entry's type
		/// </summary>
		private void DisplayEntryInfo()
		{

			try
			{
				// Convert.ToBoolean returns false for a missing setting, so captions are hidden;
				// an unparseable value such as "yes" throws, the catch swallows it, and abDet
				// keeps its current DisplayCaption.
				abDet.DisplayCaption = Convert.ToBoolean(ConfigurationSettings.AppSettings["AbEntryDetailsDisplayFieldLabels"]);
			}
			catch
			{}

			// Entry types other than these three render no header block.
			switch(MaxData.GetEntryTypeString(CurrentEntry))
			{
				case "Contact":
					DisplayContact();
					break;
				case "Company":
					DisplayCompany();
					break;
				case "Individual":
					DisplayIndividual();
					break;
				default: break;
			}

			// Captions are turned back on so the later sections always show field labels.
			abDet.DisplayCaption = true;

		}

		/// <summary>
        /// Display mandatory info, appropriate to the entry's type
		/// </summary>
		private void DisplayEntryDetails()
		{

			try
			{
				// A missing setting gives false and hides this section, while an unparseable value
				// throws into the empty catch and the section is shown.
				if (!Convert.ToBoolean(ConfigurationSettings.AppSettings["AbEntryDetailsDisplayBasicFields"]))
					return;
			}
			catch
			{}

			string tmpStr = MaxData.GetEntryTypeString(CurrentEntry);
			abDet.DisplayTitle(tmpStr + " " + m_StrMgr.GetString(-1,
                "GEN_ABOOK_DETAILS_SUBHEADER"));

			MyUdf myUdf;
			// Empty-row hiding is switched off for this one field only, so it appears even with no
			// value, and is restored on the next line after it.
			abDet.DoNotShowEmptyRows = false;
			myUdf = UdfManager.GetMyUdfByID(udfDefList, DNSBY_UDF_ID);
			abDet.DisplayField(myUdf.Name,myUdf.DisplayValue);
			
			abDet.DoNotShowEmptyRows = DoNotShowEmptyRows;
			myUdf = UdfManager.GetMyUdfByID(udfDefList, CATEGORY_UDF_ID);
			abDet.DisplayField(myUdf.Name,myUdf.DisplayValue);

			String managerCaption = "";
			String managerName = "";
			// Contacts show the name of the entry they report to; companies and individuals show
			// their account manager's user name; any other type passes two empty strings to
			// DisplayField.
			switch(tmpStr)
			{
				case "Contact":
					managerCaption = m_StrMgr.GetString(-1, 
						"FLD_ABOOK_REPORTS_TO");
					managerName = MaxData.getEntryName(MaxData.getEntryByKey(eAccess, ((Contact)CurrentEntry).ReportsTo.Value)); 
					break;
				case "Company": case "Individual":
					managerCaption = m_StrMgr.GetString(-1, 
						"FLD_ABOOK_ACCOUNT_MANAGER");
					managerName = MaxData.getUserDisplayNameByKey(this, userAccess, CurrentEntry.AccountManager.Value);
					break;
			}
			abDet.DisplayField(managerCaption, managerName);

			//Access rights
			AddressBookMaster abMaster = SessionManagement.ABMaster(this);
			string logStr = SessionManagement.LoginString(this);
			EntityRightsAccess erAccess = abMaster.CreateEntityRightsAccess(logStr);
			String FullAccessMemberList, ReadAccessMemberList;
			String FullAccessMemberNameList, ReadAccessMemberNameList;
			EntityRights er = erAccess.Read(CurrentEntry.Key);
			FullAccessMemberList = er.GetFullAccessMemberListStr();
			ReadAccessMemberList = er.GetReadAccessMemberListStr();
			FullAccessMemberNameList = Valraria.Portal.Shared.EntityRightsHelper.GetMemberNameListStr(FullAccessMemberList);
			ReadAccessMemberNameList = Valraria.Portal.Shared.EntityRightsHelper.GetMemberNameListStr(ReadAccessMemberList);
			// An empty full-access list is shown as the localized public text, while an empty
			// read-access list is shown as it is.
			if (FullAccessMemberNameList.Length == 0) FullAccessMemberNameList = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
			abDet.DisplayField(m_StrMgr.GetString(-1, 
				"FLD_ABOOK_FULL_ACCESS2"), FullAccessMemberNameList);
			abDet.DisplayField(m_StrMgr.GetString(-1, 
				"FLD_ABOOK_READ_ACCESS2"), ReadAccessMemberNameList);

			Hashtable masters = new Hashtable();
			AbEntryList Partners;
			// Only the first partner returned is shown; the masters table filled by the call is
			// not used further.
			Partners = eAccess.ReadPartnerList(CurrentEntry, ref masters);
			if (Partners.Count>0)
				abDet.DisplayField("Partner", MaxData.getEntryName(Partners[0]));
			
			abDet.DisplayBooleanField(m_StrMgr.GetString(-1, 
				"FLD_ABOOK_SALES_LEAD"), CurrentEntry.LeadStatus.Value);

			// UDF values are shown only to users with UDF read rights.
			if(oUser.Rights.UdfRead.Value)
			{
				myUdf = UdfManager.GetMyUdfByID(udfDefList,LEADSTATUS_UDF_ID);
				// The lead status UDF is shown only if it exists and has a field key; its name is
				// cut to 15 characters.
				if((null!=myUdf) && (null != myUdf.FieldKey))
					abDet.DisplayField(MaxData.TrimLongString(myUdf.Name, 15),myUdf.DisplayValue);


				UdfDefinition udf = UdfManager.GetUdfDefByID(this.sysUdfDefList, MAXEX_DIST_UDF_ID);
				if (udf != null)
				{
					// A mandatory distribution field with no value is shown as unassigned and
					// followed by a warning; with a value, the name is cut to 25 characters and
					// the value printed; a field that is optional and empty is skipped.
					if(udf.Mandatory && udf.Field == null)
					{
						abDet.DisplayField(udf.FieldName, m_StrMgr.GetString(-1, "FLD_CS_UNASSIGNED"));
						abDet.DisplayWarning(m_StrMgr.GetString(-1, "MSG_MAXEXCHANGE_DISTRBUTION_MANDATORY"));
					}
					else if (udf.Field != null)
						abDet.DisplayField(MaxData.TrimLongString(udf.FieldName, 25), udf.Field.ToString());
				}
			}

			abDet.DisplayEnd();
		}

		/// <summary>
		/// The parameter hides the field of the same name, and nothing happens when the ID is not
		/// found in the list.
		/// </summary>
		private void SetSystemFieldMandatoryProperty(UdfDefinitionList sysUdfDefList, int id)
		{
			// The definition of the returned MyUdf is read only when the ID is present in the
			// list.
			MyUdf myUdf = UdfManager.GetMyUdfByID(sysUdfDefList, id);
			UdfDefinition owner = (null != myUdf) ? myUdf.definition : null;

			if (null != owner)
			{
				this.CurrentEntry.SetBasicFieldMandatoryProperty(owner);
			}
		}

		/// <summary>
		/// Shows UDFs with key defined (if rights allow)
		/// </summary>
		private void DisplayEntryKeyUDFs()
		{
			try
			{
				if (!Convert.ToBoolean(ConfigurationSettings.AppSettings["AbEntryDetailsDisplayKeyFields"]))
					return;
			}
			catch
			{}

			// Users without UDF read rights still get an empty title and an end marker here, so
			// the section boundary is drawn.
			if (!oUser.Rights.UdfRead.Value)
			{
				abDet.DisplayTitle("");
				abDet.DisplayEnd();
				return;
			}

			UdfDefinitionList keys = 
				new UdfDefinitionList();

			if (keys.Count>0)
			{
				// Sorting a copy in an ArrayList leaves the definition list itself in its original
				// order; only definitions that have a field value are printed, formatted for the
				// portal culture.
				ArrayList tmpList = new ArrayList(keys);
				tmpList.Sort(new UDFComparer());

				abDet.DisplayTitle("Key Fields");
				foreach (UdfDefinition app in tmpList)
					if (app.Field!=null)
						abDet.DisplayField(app.FieldName, 
							app.Field.ToFriendlyString(MaxData.GetPortalCultureString(this)));

				abDet.DisplayEnd();
			}
		}

		private void DisplayViewActionsCombos()
		{
		}




		/// <summary>
		/// Show Child entry from the Details Page  using OutputAssistant class 
		/// </summary>
		private void DisplayContact()
		{
			Contact selected = (Contact) CurrentEntry;
			Title = "Contact" + " " + m_StrMgr.GetString(-1,
					   "GEN_ABOOK_DETAILS_HEADER");
			abDet.DisplayTitle(Title);
			// The parent key is found through findParentKeyOfContact and then read; a contact
			// without a parent shows no parent link.
			AbEntry Parent = MaxData.getEntryByKey(eAccess, MaxData.findParentKeyOfContact(eAccess, selected));
						
			abDet.DisplayField(m_StrMgr.GetString(-1, 
				"FLD_ABOOK_FULL_NAME"), selected.FullName);
			abDet.DisplayField(selected.Position);

			if(null!=Parent)
			{
				// An individual parent gets a link plus its company name; any other parent is cast
				// to Company for the link.
				if (ObjectType.GetObjectType(Parent.Key) == (int)ObjectType.ObjectTypes.OBJECT_TYPE_INDIVIDUAL)
				{
					abDet.DisplayFieldAsLink("Individual", Parent.FullName,  showDetailsLink(Parent.Key));
					abDet.DisplayField("Company",((Individual) Parent).CompanyName);
				}
				else
					abDet.DisplayFieldAsLink("Company", ((Company)Parent).CompanyName,   showDetailsLink(Parent.Key));

			}

			abDet.DisplayFieldBlock("Phones", udfDefList);
			abDet.DisplayFieldBlock("Emails", udfDefList);
			abDet.DisplayField(selected.Department);
			abDet.DisplayField(selected.Division);

			//store it here in a variable instead of property, so the proerty can be taken out of viewstate
			//if there are no addressband UDFs defined
			string tmpAddressInfo = "";
			// The address block fills the local string by ref, and only then is it copied into the
			// ViewState property that DrawMap reads on a later request.
			abDet.DisplayFieldBlock("Address", udfDefList, ref tmpAddressInfo);
			AddressInfo = tmpAddressInfo;

			abDet.DisplayFieldBlock("Website", udfDefList);
			abDet.DisplayEnd();
		}

		/// <summary>
		/// Show Company from the Details Page  using OutputAssistant class
		/// </summary>
		private void DisplayCompany()
		{
			Company selected = (Company)CurrentEntry;
			Title = "Company" + " " + m_StrMgr.GetString(-1,
				"GEN_ABOOK_DETAILS_HEADER");
			abDet.DisplayTitle(Title);
			
			abDet.DisplayField(m_StrMgr.GetString(-1, 
                "GEN_ABOOK_COMPANY"), selected.FullName);
			int cntcts;

			// The count also puts the contact search string into the session, and the link is
			// shown only when the count is above zero; with 3 contacts it reads "Contacts (3)".
			if ((cntcts = prepareContactsLink(selected.Key))>0)
				abDet.DisplayFieldAsLink(string.Format("Contacts ({0})", cntcts), showContactsLink());
			
			abDet.DisplayFieldBlock("Phones", udfDefList);
			abDet.DisplayFieldBlock("Emails", udfDefList);
			abDet.DisplayField(selected.Department);
			abDet.DisplayField(selected.Division);

			//store it here in a variable instead of property, so the proerty can be taken out of viewstate
			//if there are no addressband UDFs defined
			string tmpAddressInfo = "";
			abDet.DisplayFieldBlock("Address", udfDefList, ref tmpAddressInfo);
			AddressInfo = tmpAddressInfo;

			abDet.DisplayFieldBlock("Website", udfDefList);

			abDet.DisplayEnd();
		}

		/// <summary>
		/// Show Individual using OutputAssistant class
		/// </summary>
		private void DisplayIndividual()
		{
			Individual selected = (Individual) CurrentEntry;
			Title = "Individual" + " " + m_StrMgr.GetString(-1,
					   "GEN_ABOOK_DETAILS_HEADER");
			abDet.DisplayTitle(Title);

			abDet.DisplayField(m_StrMgr.GetString(-1, 
				"FLD_ABOOK_FULL_NAME"), selected.FullName);
			
			int cntcts;

			if ((cntcts = prepareContactsLink(selected.Key))>0)
				abDet.DisplayFieldAsLink(string.Format("Contacts ({0})", cntcts), showContactsLink());


			abDet.DisplayField(selected.Position);
			abDet.DisplayField(selected.CompanyName);
			abDet.DisplayFieldBlock("Phones", udfDefList);
			abDet.DisplayFieldBlock("Emails", udfDefList);
			abDet.DisplayField(selected.Department);
			abDet.DisplayField(selected.Division);

			//store it here in a variable instead of property, so the proerty can be taken out of viewstate
			//if there are no addressband UDFs defined
			string tmpAddressInfo = "";
			abDet.DisplayFieldBlock("Address", udfDefList, ref tmpAddressInfo);
			AddressInfo = tmpAddressInfo;


			abDet.DisplayFieldBlock("Website", udfDefList);

			abDet.DisplayEnd();
		}

		private string showDetailsLink(string aKey)
		{
			// The key is URL-encoded before being placed in the link to another details page.
			return UrlManagement.AbDetailsPageUrl(this.Server.UrlEncode(aKey));
		}

		/// <summary>
		/// Prepares link for the list view of child contacts of parent entry
		/// </summary>
		/// <param name="aKey">Parent entry key</param>
		/// <returns>Contact count</returns>
		private int prepareContactsLink(string aKey)
		{
			// The search string is stored only when there are contacts, because the results page
			// behind the link reads it from the session.
			int cnt = eAccess.ReadContactCount(aKey);
			
			if (cnt > 0)
			{
				string searchText = eAccess.ComposeSearchStringForContactList(aKey);
				Session.Add("__ab_cntctssrchstr", searchText );
			}

			return cnt;
		}

		private string GetOwnerDisplayName()
		{
			string owner = CurrentEntry.Owner.Value;

			// An empty owner key shows as "Public"; keys of users and groups go to the matching
			// name lookup, and any other object type throws.
			if ("" == owner)
				return "Public";

			switch (ObjectType.GetObjectType(owner))
			{
				case (int) ObjectType.ObjectTypes.OBJECT_TYPE_USER:
					return MaxData.getUserDisplayNameByKey(this, userAccess, owner);
				case (int) ObjectType.ObjectTypes.OBJECT_TYPE_GROUP:
					return MaxData.getGroupDisplayNameByKey(groupAccess, owner);
				default: 
					throw new Exception("GetOwnerDisplayName(): Unable to identify the object by Owner's key. ");
			}
		}

		private string showContactsLink()
		{
			return UrlManagement.AbSearchContactsResultsUrl();
		}

		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The designer initialization runs before the base OnInit.
			base.OnInit(e);
		}

		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
