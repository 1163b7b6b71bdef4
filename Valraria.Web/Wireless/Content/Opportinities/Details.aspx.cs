/*
 * Renders a mobile details page for one opportunity, or forwards the user to another page when the
 * request carries an action. Page_Load checks the session and the read right, then reads the
 * encoded "key" from the query string and hands off to DisplayTombstone. DisplayTombstone builds
 * the data-access objects, loads the opportunity, counts its related items and builds the output
 * assistant that writes into detailsPanel. ManageActions then either redirects for the requested
 * action or returns false, in which case DisplayOpportunity writes the sections top to bottom. The
 * fields set in DisplayTombstone are shared by all later methods, so that method must run first.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.Mobile;
using System.Web.UI.MobileControls;

using System.Collections;

using Valraria.Administrator;
using System.Data;
using Valraria.Data;
using Valraria.Wireless;

using DetailsOutput = Valraria.Wireless.DetailsOutput;
using MaxCurrency = Valraria.Data.MxDouble;

namespace Valraria.Wireless.Content.Opportinities
{
	/// <summary>
	/// Implements IRequiresSessionState because Page_Load, ManageActions and GetCurrencyInfo read
	/// and write session values.
	/// </summary>
	public class Details : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel detailsPanel;
		protected System.Web.UI.MobileControls.Image backLink;
		protected System.Web.UI.MobileControls.Image mainLink;
		protected System.Web.UI.MobileControls.Label lblABSpace;
		protected System.Web.UI.MobileControls.Image mainABLink;
		protected System.Web.UI.MobileControls.Label lblOppSpace;
		protected System.Web.UI.MobileControls.Image mainOppLink;
		protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
		protected System.Web.UI.MobileControls.Image mainCSCasesLink;
		protected System.Web.UI.MobileControls.Image mainCalendarLink;
		protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
		protected System.Web.UI.MobileControls.Image mainCLibraryLink;
		protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;
		protected System.Web.UI.MobileControls.Image mainDashboardsLink;
		protected System.Web.UI.MobileControls.Form Form1;

		/// <summary>
		/// Set by DisplayTombstone, with CurrentKey set just before it in Page_Load; they stay null
		/// when no "key" is in the query string, so the methods below must not run without it.
		/// </summary>
		Encodable         CurrentKey;
		Opportunity   CurrentEntry;
		UserAccess      userAccess;
		AbEntryAccess   abAccess;
		DetailFieldAccess dfAccess;
		OpportunityAccess eAccess;
		/// <summary>
		/// Built in DisplayTombstone after CurrentEntry is loaded and counted; every display call
		/// and the action lookup go through it.
		/// </summary>
		DetailsOutput.Opportunities.OpportunityDetailsOutputAssistant oppDet;
		string Title;
		/// <summary>
		/// "-none-" is the same value ManageActions compares GetAction's result against to mean no
		/// action was requested.
		/// </summary>
		string CurrentAction = "-none-";
		/// <summary>
		/// Filled only by GetAssociateAbEntryInfo for the DrawMap action; it stays empty on any
		/// other request.
		/// </summary>
		string addressInfo = "";

		StrResourceMgr m_StrMgr;

		//this will be used for the display of empty rows according to the mobile browser
		public const bool DoNotShowEmptyRows = true;

		/// <summary>
		/// Typed views of the request's profile and application objects, cast from the base
		/// Context.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)base.Context.Profile;}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)base.Context.ApplicationInstance;}
		}

		/// <summary>
		/// Order matters: access is checked, back links are reset, and the string manager is loaded
		/// before the rights test uses it for the no-rights message.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SessionManagement.CheckAccess(this);

			/*
			 * so that any entry to a details page will reset the backlink
			 * */
			BackLinkManagement.Clear(this, "blNoRightsPage");
			// Clearing first and then setting makes this page the current back-link target, so
			// pages opened from here return to it.
			BackLinkManagement.Set(this, "blOppDetailsPage");

			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

			//manage the security of the page
			if(!SessionManagement.CurrentUser(this).Rights.OpportunityRead.Value)
			{
				// A user without the read right is sent to the no-rights page and nothing below
				// runs.
				UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_OPP_VIEW"));
			}
			else
			{
				// Without a "key" the page neither loads nor displays an opportunity.
				if(Request.QueryString ["key"] != null)
				{
					CurrentKey = new Encodable(this, "key");
					DisplayTombstone();
				}

				// Records the opened key in the session table after display or redirect handling,
				// and only when a key was read.
				if(CurrentKey != null)
					MaxData.AddKeyToSessionHashTable(this, CurrentKey.Value);
			}
		}

		/// <summary>
		/// Returns false only when GetAction reports "-none-"; for any other action string it
		/// returns true, even one no case matches, and DisplayTombstone then skips drawing the
		/// details.
		/// </summary>
		private bool ManageActions(EntryCounts counts)
		{
			// The assignment also stores the action in CurrentAction, so the switch below uses the
			// same value.
			if((CurrentAction = oppDet.GetAction(this)) == "-none-")
				return false;

			//get ProductKey and CategoryKey for later use
			UdfDefinitionList udfDefList = dfAccess.ReadUdfDefinitionAndUdfList(CurrentKey.Value, true);
			// The same IDs are passed to GetFieldValue in DisplayOpportunity for the products and
			// categories text; the definitions are read here for every action, not only the ones
			// that use them.
			UdfDefinition productUdfDef = UdfManager.GetUdfDefByID(udfDefList, 60028);
			UdfDefinition categoryUdfDef = UdfManager.GetUdfDefByID(udfDefList, 60025);
			// URL-encoded here because these keys go into query strings built by UrlManagement.
			String productKey = Server.UrlEncode(productUdfDef.Key);
			String categoryKey = Server.UrlEncode(categoryUdfDef.Key);
			switch(CurrentAction)
			{
				case "ViewNOTES":
					Session["__note_parentname"] = m_StrMgr.GetString(-1, "GEN_OPP_WITH") + CurrentEntry.ParentName;

					// When ShouldDisplayFilter accepts the note count, the user goes to the
					// filtered list; otherwise the search string is stored in the session and the
					// full list for this key is opened.
					if(SessionManagement.ShouldDisplayFilter(this, counts.NoteCount))
					{
						BackLinkManagement.Clear(this, "blNotesDefaultPage");
						// The parent key is passed both as CurrentKey and as an encoded
						// "parentkey" value.
						RedirectToMobilePage(UrlManagement.NoteListUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
					}
					else
					{
						BackLinkManagement.Clear(this, "blNoteDetailsPage");
						// Session.Add sets this key so the note list page can read the search for
						// this opportunity.
						Session.Add("__note_srchstr", Search.EQ("KEY", CurrentKey.Value));
						RedirectToMobilePage(UrlManagement.NoteListAllUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
					}
					break;
				case "ViewDOCUMENTS":
					Session["__doc_parentkey"] = CurrentEntry.Key;
					Session["__doc_parentname"] = m_StrMgr.GetString(-1, "GEN_OPP_WITH") + CurrentEntry.ParentName;
					if(SessionManagement.ShouldDisplayFilter(this, counts.DocumentCount))
					{
						BackLinkManagement.Clear(this, "blDocDefaultPage");
						RedirectToMobilePage(UrlManagement.DocListUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
					}
					else
					{
						BackLinkManagement.Clear(this, "blDocSearchPage");
						Session.Add("__doc_srchstr", Search.EQ("KEY", CurrentKey.Value));
						RedirectToMobilePage(UrlManagement.DocListAllUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
					}
					break;
				case "AddNOTE":
					BackLinkManagement.Clear(this, "blNoteEditPage");
					Session["__note_parentname"] = m_StrMgr.GetString(-1, "GEN_OPP_WITH") + CurrentEntry.ParentName;
					RedirectToMobilePage(UrlManagement.NoteAddUrl(new Encodable(this, "parentkey", true, CurrentKey.Value)));
					break;
				case "AddTASK":
					// Unlike the note actions, the task parent name is the parent name plus the
					// objective, joined by ", ".
					Session["__note_parentname"] = CurrentEntry.ParentName + ", " + CurrentEntry.Objective.Value;
					BackLinkManagement.Clear(this, "blCalTaskEditDetails");
					RedirectToMobilePage(UrlManagement.EditTaskUrl(CurrentKey));
					break;
				case "ViewTASKS":
					BackLinkManagement.Clear(this, "blCalTasksAbEntry");
					RedirectToMobilePage(UrlManagement.AbEntryTasksUrl(CurrentKey));
					break;
				case "ViewAPPTS":
					BackLinkManagement.Clear(this, "blCalApptsAbEntry");
					RedirectToMobilePage(UrlManagement.AbEntryApptsUrl(CurrentKey));
					break;
				case "ViewUDFS":
					Session["__udf_parent_key"] = CurrentEntry.Key;
					BackLinkManagement.Clear(this, "blUDFsDefaultPage");
					RedirectToMobilePage(UrlManagement.UDFsListUrl(CurrentKey));
					break;
				case "EditContact":
					BackLinkManagement.Clear(this, "blOppEditContactPage");
					RedirectToMobilePage(UrlManagement.OppEditContactUrl(CurrentKey, "opp"));
					break;
				case "EditProducts":
					BackLinkManagement.Clear(this, "blUDFsModifyPage");
					// With false as the last argument the products page edits the existing
					// opportunity; the add path below passes true.
					RedirectToMobilePage(UrlManagement.EditOppProductsUrl(productKey, CurrentKey.Value.ToString(), false));
					break;
				case "EditCategories":
					BackLinkManagement.Clear(this, "blUDFsModifyPage");
					RedirectToMobilePage(UrlManagement.EditOppCategoriesUrl(categoryKey, CurrentKey.Value.ToString(), false));
					break;
				case "EditSalesTeam":
					BackLinkManagement.Clear(this, "blOppEditSalesTeamPage");
					RedirectToMobilePage(UrlManagement.OppEditSalesTeamUrl(CurrentKey));
					break;
				case "EditCompetitors":
					BackLinkManagement.Clear(this, "blOppEditEntryPage");
					RedirectToMobilePage(UrlManagement.OppEditEntryUrl(CurrentKey, "competitors"));
					break;
				case "EditPartners":
					BackLinkManagement.Clear(this, "blOppEditEntryPage");
					RedirectToMobilePage(UrlManagement.OppEditEntryUrl(CurrentKey, "partners"));
					break;
				case "EditStatus":
					BackLinkManagement.Clear(this, "blOppEditStatusPage");
					RedirectToMobilePage(UrlManagement.OppEditStatusUrl(CurrentKey));
					break;
				case "MODIFY":
					Session["__current_opp_key"] = CurrentEntry.Key;
					BackLinkManagement.Clear(this, "blOppModifyPage");
					RedirectToMobilePage(UrlManagement.OppModifyUrl(CurrentKey));
					break;
				case "AddOPPTY":
					Session["__current_opp_key"] = CurrentEntry.Key;
					// Saved before any redirect so the add pages can find the source opportunity
					// and its parent in the session.
					Session["__new_opp_parent_key"] = CurrentEntry.ParentKey;

					//see if the default values contain what's necessary for the Add, so that we don't have to redirect to the Productkey and CategoryKey pages
					Opportunity newOpp = new Opportunity(); //an instance to pass into the RefreshMandatoryFieldProperty method
					// A blank Opportunity is used only to learn which fields are mandatory; its
					// Product and Category flags decide the next step.
					eAccess.RefreshMandatoryFieldProperty(newOpp);

					// The contact key is stored only when the current opportunity has one, so an
					// empty value never reaches the add pages.
					if(!String.IsNullOrEmpty(CurrentEntry.ContactKey.Value))
						Session["__new_opp_contact_key"] = CurrentEntry.ContactKey.Value;

					// Checks run in a fixed order: a mandatory product wins over a mandatory
					// category, and only when neither is mandatory does the add page open
					// directly, with or without the contact.
					if(newOpp.Product.Mandatory)
					{
						UdfDefinition UDFDefinition = new UdfDefinition(productUdfDef);
						String pKey = Server.UrlEncode(UDFDefinition.Key);

						BackLinkManagement.Clear(this, "blUDFsModifyPage");
						RedirectToMobilePage(UrlManagement.EditOppProductsUrl(pKey, newOpp.Key, true));
					}
					else if(newOpp.Category.Mandatory)
					{
						UdfDefinition UDFDefinition = new UdfDefinition(categoryUdfDef);
						String cKey = Server.UrlEncode(UDFDefinition.Key);

						BackLinkManagement.Clear(this, "blUDFsModifyPage");
						RedirectToMobilePage(UrlManagement.EditOppProductsUrl(cKey, newOpp.Key, true)); //use the productsKey instead of the category key because the default option there is "assigned"
					}
					else if(!String.IsNullOrEmpty(CurrentEntry.ContactKey.Value))
					{
						// Both keys travel encoded in the URL; the contact key is added only when
						// it is non-empty.
						RedirectToMobilePage(UrlManagement.OppAddUrl(new Encodable(this, "parentkey", true, CurrentEntry.ParentKey),
																													new Encodable(this, "contactkey", true, CurrentEntry.ContactKey.Value)));
					}
					else
					{
						RedirectToMobilePage(UrlManagement.OppAddUrl(new Encodable(this, "parentkey", true, CurrentEntry.ParentKey)));
					}
					break;
				case "DELETE":
					BackLinkManagement.Clear(this, "blOppDeletePage");
					RedirectToMobilePage(UrlManagement.OppDeleteUrl(CurrentKey));
					break;
				case "AddToFavoriteList":
					BackLinkManagement.Clear(this, "blModifyFavoriteListPage");
					// Passes the Key of a freshly created Opportunity, not of CurrentEntry,
					// together with CurrentKey and the mode "ADD"; removal uses the same call with
					// "REMOVE".
					RedirectToMobilePage(UrlManagement.ModifyFavoriteListUrl(CurrentKey, new Opportunity().Key, "ADD"));
					break;
				case "RemoveFromFavoriteList":
                    BackLinkManagement.Clear(this, "blModifyFavoriteListPage");
					RedirectToMobilePage(UrlManagement.ModifyFavoriteListUrl(CurrentKey, new Opportunity().Key, "REMOVE"));
					break;
				case "DrawMap":
					// Must run before the redirect because it fills addressInfo, which DrawMapUrl
					// receives after encodeChar.
					GetAssociateAbEntryInfo();

					BackLinkManagement.Clear(this, "blDrawMap");
					RedirectToMobilePage(UrlManagement.DrawMapUrl(MaxData.encodeChar(addressInfo)));
					break;
			}

			// Reached for every action other than "-none-", including ones without a matching
			// case.
			return true;
		}

		/// <summary>
		/// Sets up the shared state in an order each step needs: access objects, then the entry,
		/// then its counts, then the assistant, and only then ManageActions, which uses all of
		/// them.
		/// </summary>
		private void DisplayTombstone()
		{
			AddressBookMaster master = SessionManagement.ABMaster(this);
			string login = SessionManagement.LoginString(this);

			eAccess = master.CreateOpportunityAccess(login);
			userAccess = master.CreateUserAccess(login);
			abAccess = master.CreateAbEntryAccess(login);
			dfAccess = master.CreateDetailFieldAccess(login);
			// The culture is set before any detail field is read, so later GetFieldValue and UDF
			// reads use the portal culture.
			dfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

			CurrentEntry = MaxData.getEntryByKey(eAccess, CurrentKey.Value);

			EntryStats stats = new EntryStats(master, login, SessionManagement.CurrentUser(this));
			// Fills stats.Counts, which the assistant receives and ManageActions passes to
			// ShouldDisplayFilter for notes and documents.
			stats.Count(CurrentEntry);

			oppDet     = new DetailsOutput.Opportunities.OpportunityDetailsOutputAssistant(detailsPanel, CurrentEntry, stats.Counts, m_StrMgr);

			// Display settings and details are applied only when ManageActions found no action and
			// did not redirect.
			if(!ManageActions(stats.Counts)) //only when there is no action codes
			{
				oppDet.DoNotShowEmptyRows = DoNotShowEmptyRows;
				oppDet.DisplayActions();
				DisplayOpportunity();
			}
		}

		/// <summary>
		/// Looks up the entry keyed by the opportunity's ParentKey and, when that finds nothing,
		/// the entry keyed by its ContactKey, then builds the address text for the map.
		/// </summary>
		private void GetAssociateAbEntryInfo()
		{
			try
			{
				AbEntryAccess access = SessionManagement.ABMaster(this).CreateAbEntryAccess(SessionManagement.LoginString(this));
				// Reads at most one entry, going by the last argument.
				AbEntryList abEntryList = access.ReadList(MxSearchString.MakeKEY(CurrentEntry.ParentKey), 1);
				if (abEntryList.Count > 0 )
				{
					;//nothing, just use ParentKey.
				}
				else
				{
					//try to use ContactKey
					abEntryList = access.ReadList(MxSearchString.MakeKEY(CurrentEntry.ContactKey.Value), 1);
				}
				// Uses the first entry of whichever search ran last; any exception from the reads
				// or from this indexing lands in the catch below.
				AbEntry abEntry = abEntryList[0];
				// Five address parts joined by four "|"; an empty part keeps its separator, so a
				// missing city gives "line||state|zip|country".
				addressInfo = string.Format("{0}|{1}|{2}|{3}|{4}",
					abEntry.CurrentAddress.AddressLine1.Value,
					abEntry.CurrentAddress.City.Value,
					abEntry.CurrentAddress.StateProvince.Value,
					abEntry.CurrentAddress.ZipCode.Value,
					abEntry.CurrentAddress.Country.Value);

			}
			catch(System.Exception )
			{
				// On any exception the map is drawn from an empty address string.
				addressInfo = "";
		}
		}

		private void DisplayViewActionsCombos()
		{
		}

		/// <summary>
		/// Get Currency Friendly Name and Prefix for this Currency Key. Also Get Corporate Currency Prefix and Corporate
		/// Currency Key if this Currency is different from Corporate Currency.
		/// </summary>
		/// <param name="sCurrencyKey">the key for this currency. if blank, then this is the corporate currency</param>
		/// <param name="sCurrencyFriendlyName">out parameter of friendly name</param>
		/// <param name="sCurrencyPrefix">out parameter of prefix for this currency</param>
		/// <param name="sCorporateCurrencyPrefix">out paramter of corporate currency prefix</param>
		///<returns>true if the currency is multiple currency. false if single currency</returns> 
		private bool GetCurrencyInfo(string sCurrencyKey, ref string sCurrencyFriendlyName, ref string sCurrencyPrefix, ref string sCorporateCurrencyPrefix)
		{
			// True means multi-currency; the out values stay empty in the single-currency case.
			bool returnValue = true;

			sCurrencyFriendlyName = "";
			sCurrencyPrefix = "";
			sCorporateCurrencyPrefix = "";
			string localCurrencyKey= sCurrencyKey;
			// An empty corporate key means single currency, and the method returns false without
			// reading options or prefixes.
			string corporateCurrencyKey = eAccess.ReadCorporateCurrencyKey();
			if (corporateCurrencyKey.Length > 0)  //multi currency
			{
				//display corporate
				if (localCurrencyKey.Length == 0)
				{
					// A blank currency key stands for the corporate currency, so for example key
					// "" with corporate key "X" is treated as "X", and both prefixes then come
					// from "X".
					localCurrencyKey = corporateCurrencyKey.ToString();
				}

				// Get the friendlyname of the currency
				AddressBookMaster ABMaster = SessionManagement.ABMaster(this);
				String ABLogin = SessionManagement.LoginString(this);
				// Reads the options of the revenue currency field; the first option whose
				// FieldValue equals the local key gives the friendly name, which stays empty if
				// none matches.
				OptionList ol = MaxData.ReadOptionList(this, ABMaster.CreateOptionAccess(ABLogin), (new Opportunity()).RevenueCurrencyKey);
				foreach (Option opt in ol) 
				{
					if (opt.FieldValue.CompareTo(localCurrencyKey)==0)
					{
						sCurrencyFriendlyName = opt.DisplayValue.ToString();
						break;
					}
				}

				// DisplayOpportunity compares these two prefixes to decide whether to add the
				// corporate amount in brackets.
				sCurrencyPrefix = eAccess.ReadCurrencyPrefix(localCurrencyKey);
				sCorporateCurrencyPrefix = eAccess.ReadCurrencyPrefix(corporateCurrencyKey);
			} 
			else
			{
				//optimization--set returnValue to false so later on we don't have to call ReadCorporateCurrencyKey more than once
				returnValue = false; //we're not multi currency
			}

			return returnValue;
		}

		/// <summary>
		/// Writes the sections in a fixed order: header and links, description, analysis, details
		/// with revenue and team, strategy, competitors, partners and status. Each section starts
		/// with a blank row, a caption and a rule.
		/// </summary>
		private void DisplayOpportunity()
		{
			Opportunity CurrentOpportunity = CurrentEntry;

			// The title is passed as an empty string.
			Title = "";
			oppDet.DisplayTitle(Title);
			oppDet.DisplayProbability(CurrentOpportunity.ProbabilityClosing);

			oppDet.DisplayCaptionOnly(m_StrMgr.GetString(-1, "GEN_TXT_COMPANY_INDIVIDUAL"));
			// The company or individual is shown as a link to its address book entry, built from
			// ParentKey.
			oppDet.DisplayLink(CurrentOpportunity.ParentName.Value, UrlManagement.OppViewAbEntryUrl(new Encodable(this, "key", true, CurrentOpportunity.ParentKey)));
			oppDet.DisplayCaptionOnly(m_StrMgr.GetString(-1, "GEN_ABOOK_CONTACT"));
			// A contact link needs both a key and a name; otherwise "unassigned" is shown, plus a
			// warning when the contact field is mandatory.
			if(!String.IsNullOrEmpty(CurrentOpportunity.ContactKey.Value) && !String.IsNullOrEmpty(CurrentOpportunity.ContactName.Value))
				oppDet.DisplayLink(CurrentOpportunity.ContactName.Value, UrlManagement.OppViewAbEntryUrl(new Encodable(this, "key", true, CurrentOpportunity.ContactKey.Value)));
			else
			{
				oppDet.DisplayOneRowField(m_StrMgr.GetString(-1, "FLD_CS_UNASSIGNED"));
				if(CurrentOpportunity.ContactName.Mandatory)
					oppDet.DisplayWarning(m_StrMgr.GetString(-1, "MSG_OPP_CONTACT_MANDATORY"));
			}

			oppDet.DisplayOneRowField(""); //put just a blank
			oppDet.DisplayCaptionWithoutColon(m_StrMgr.GetString(-1, "GEN_OPP_DESCRIPTION"));
			oppDet.DisplayHorizontalRule();

			//retrieve the fieldvalues for product and category
			string productsStr = dfAccess.GetFieldValue(60028, CurrentOpportunity.Key, ", ");
			string categoryStr = dfAccess.GetFieldValue(60025, CurrentOpportunity.Key, ", ");
			// An empty products string on a mandatory field shows "unassigned" with a warning; an
			// empty string on an optional field is passed on as is.
			if(CurrentEntry.Product.Mandatory && productsStr == "")
			{
				oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_PROD_SERV"), m_StrMgr.GetString(-1, "FLD_CS_UNASSIGNED"));
				oppDet.DisplayWarning(m_StrMgr.GetString(-1, "MSG_OPP_PRODUCT_MANDATORY"));
			}
			else
				oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_PROD_SERV"), productsStr);

			if(CurrentEntry.Category.Mandatory && categoryStr == "")
			{
				oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_CATEGORIES"),  m_StrMgr.GetString(-1, "FLD_CS_UNASSIGNED"));
				oppDet.DisplayWarning(m_StrMgr.GetString(-1, "MSG_OPP_CATEGORY_MANDATORY"));
			}
			else
				oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_CATEGORIES"),  categoryStr);

			oppDet.DisplayField(CurrentOpportunity.Objective);
			oppDet.DisplayLongTextField(CurrentOpportunity.Comment.FieldLabel, CurrentOpportunity.Comment.Value);

			oppDet.DisplayOneRowField(""); //put just a blank
			oppDet.DisplayCaptionWithoutColon(m_StrMgr.GetString(-1, "GEN_OPP_ANALYSIS"));
			oppDet.DisplayHorizontalRule();

			oppDet.DisplayField(CurrentOpportunity.Rating);

			// confidence rating needs to be separated to fit the new US
			UdfDefinitionList userUdfDefinitionList = dfAccess.ReadUdfDefinitionAndUdfList(CurrentOpportunity.Key, true);
			// The confidence rating is a separate UDF read from the definition list, shown with
			// its display value.
			MyUdf confidenceUdf = UdfManager.GetMyUdfByID(userUdfDefinitionList, 60045);
			oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_CONFIDENCE_RATING"), confidenceUdf.DisplayValue);
			
			oppDet.DisplayOneRowField(""); //put just a blank
			oppDet.DisplayCaptionWithoutColon(m_StrMgr.GetString(-1, "GEN_OPP_DETAILS"));
			oppDet.DisplayHorizontalRule();

			oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_START_DATE"), Common.WriteDate(this, CurrentOpportunity.StartDate.Value));
			oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_CLOSE_DATE"), Common.WriteDate(this, CurrentOpportunity.DisplayCloseDate.Value));
			// Shows NextAction when it has a value, else EstimatedNextAction.
			if (!String.IsNullOrEmpty(CurrentOpportunity.NextAction.Value))
				oppDet.DisplayField(CurrentOpportunity.NextAction);
			else
				oppDet.DisplayField(CurrentOpportunity.EstimatedNextAction);

			string sCurrencyFriendlyName = "";
			string sCurrencyPrefix = "";
			string sCorporateCurrencyPrefix = "";
			// The revenue key is passed as text; an empty key means corporate currency inside
			// GetCurrencyInfo.
			bool isMultiCurrency = GetCurrencyInfo(CurrentOpportunity.RevenueCurrencyKey.ToString(), ref sCurrencyFriendlyName, ref sCurrencyPrefix, ref sCorporateCurrencyPrefix);
			string culture = MaxData.GetPortalCultureString(this);
			if (!isMultiCurrency)
			{
				// Statuses above Working show actual revenue, all others show forecast revenue;
				// the same test is used in each currency branch below.
				if (CurrentOpportunity.Status.Value > (int)MxStatusValue.Working)
					oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_ACTUAL_REVENUE"), Common.WriteCurrency(this, CurrentOpportunity.ActualRevenue.Value));
				else
					oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_FORECAST_REVENUE"), Common.WriteCurrency(this, CurrentOpportunity.ForecastRevenue.Value));

				oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_COST"), Common.WriteCurrency(this, CurrentOpportunity.Cost.Value));
			}
			else
			{
				// When the prefixes differ, the amount is shown in the local currency followed by
				// the corporate amount in brackets, as "<local amount> [<corporate amount>]".
				if (sCurrencyPrefix.CompareTo(sCorporateCurrencyPrefix)!=0) //not corporate
				{
					if (CurrentOpportunity.Status.Value > (int)MxStatusValue.Working)
						oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_ACTUAL_REVENUE"), MaxCurrency.ToCurrencyString(CurrentOpportunity.ActualRevenue.Value, culture, sCurrencyPrefix) 
																																																																																																															+ " [" + MaxCurrency.ToCurrencyString(CurrentOpportunity.CorporateActualRevenue.Value, culture, sCorporateCurrencyPrefix) + "]");
					else
						oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_FORECAST_REVENUE"), MaxCurrency.ToCurrencyString(CurrentOpportunity.ForecastRevenue.Value, culture, sCurrencyPrefix) 
																																																																																																															+ " [" + MaxCurrency.ToCurrencyString(CurrentOpportunity.CorporateForecastRevenue.Value, culture, sCorporateCurrencyPrefix) + "]");
				} 
				else
				{
					//corporate
					if (CurrentOpportunity.Status.Value > (int)MxStatusValue.Working)
						oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_ACTUAL_REVENUE"), MaxCurrency.ToCurrencyString(CurrentOpportunity.ActualRevenue.Value, culture, sCurrencyPrefix));
					else
						oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_FORECAST_REVENUE"), MaxCurrency.ToCurrencyString(CurrentOpportunity.ForecastRevenue.Value, culture, sCurrencyPrefix));
				}

				// In multi-currency mode the cost is always written with the corporate prefix.
				oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_COST"), MaxCurrency.ToCurrencyString(CurrentOpportunity.Cost.Value, culture, sCorporateCurrencyPrefix));
			}

			oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_TEAM"), CurrentOpportunity.TeamName);

			// Get the leader
			string sTeamLeaderFriendlyName = MaxData.getUserDisplayNameByKey(this, userAccess, CurrentOpportunity.TeamLeader.Value);
			string sTeamName = CurrentOpportunity.Team.Value;
			OptionList teamUserList = eAccess.ReadUserList(sTeamName);
			foreach (Option opt in teamUserList)
			{
				if (opt.FieldValue == CurrentOpportunity.TeamLeader.Value)
				{
					sTeamLeaderFriendlyName = opt.DisplayValue;
				}
			}

			oppDet.DisplayField(CurrentOpportunity.TeamLeader.FieldLabel, sTeamLeaderFriendlyName);

			oppDet.DisplayOneRowField(""); //put just a blank
			oppDet.DisplayCaptionWithoutColon(m_StrMgr.GetString(-1, "FLD_OPP_STRATEGY"));
			oppDet.DisplayHorizontalRule();

			oppDet.DisplayOneRowField(CurrentOpportunity.StrategyName.Value);

			oppDet.DisplayOneRowField(""); //put just a blank
			oppDet.DisplayCaptionWithoutColon(m_StrMgr.GetString(-1, "GEN_OPP_COMPETITORS"));
			oppDet.DisplayHorizontalRule();

			Hashtable myHashTable = new Hashtable();
			// Each read gets its own new Hashtable by reference; the table is replaced before the
			// partner read below.
			AbEntryList CompetitorsList = eAccess.ReadCompetitorList(CurrentOpportunity, ref myHashTable);
			if (CompetitorsList.Count > 0)
				DisplayEntryList(CompetitorsList);
			else //no competitors were assigned
			{
				oppDet.DisplayOneRowField(m_StrMgr.GetString(-1, "FLD_CS_UNASSIGNED"));
				if(CurrentOpportunity.CompetitorAssigned.Mandatory)
					oppDet.DisplayWarning(m_StrMgr.GetString(-1, "MSG_OPP_COMPETITOR_MANDATORY"));
			}

			oppDet.DisplayOneRowField(""); //put just a blank
			oppDet.DisplayCaptionWithoutColon(m_StrMgr.GetString(-1, "GEN_OPP_PARTNERS"));
			oppDet.DisplayHorizontalRule();
			myHashTable = new Hashtable();
			AbEntryList PartnersList    = eAccess.ReadPartnerList(CurrentOpportunity, ref myHashTable);
			if (PartnersList.Count > 0)
				DisplayEntryList(PartnersList);
			else //no partners were assigned
			{
				oppDet.DisplayOneRowField(m_StrMgr.GetString(-1, "FLD_CS_UNASSIGNED"));
				if(CurrentOpportunity.CompetitorAssigned.Mandatory)
					oppDet.DisplayWarning(m_StrMgr.GetString(-1, "MSG_OPP_PARTNER_MANDATORY"));
			}

			oppDet.DisplayOneRowField(""); //put just a blank
			oppDet.DisplayCaptionWithoutColon(m_StrMgr.GetString(-1, "GEN_OPP_STATUS"));
			oppDet.DisplayHorizontalRule();
			oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_CREATED_DATE"), Common.WriteDate(this, CurrentOpportunity.CreationDate.Value));
			oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_STATUS"), CurrentOpportunity.StatusName);

			// Won and Lost add their own fields; Won, Lost, NoDecision and Dormant each show the
			// reason, and other statuses add nothing here.
			if(CurrentOpportunity.Status.Value == (int)MxStatusValue.Won )
			{
				oppDet.DisplayField(m_StrMgr.GetString(-1, "GEN_TXT_OPP_REVENUE"), Common.WriteCurrency(this, CurrentOpportunity.ActualRevenue.Value));
				oppDet.DisplayField(m_StrMgr.GetString(-1, "GEN_TXT_OPP_REASON"), CurrentOpportunity.ReasonName);
			}

			if(CurrentOpportunity.Status.Value == (int)MxStatusValue.Lost )
			{
				// The lost-to entry is looked up by key in the address book; GetEntryDisplayValue
				// turns a null entry into empty text.
				oppDet.DisplayField(m_StrMgr.GetString(-1, "GEN_TXT_OPP_LOST_TO"), GetEntryDisplayValue(MaxData.getEntryByKey(abAccess, CurrentOpportunity.LostTo.Value)));
				oppDet.DisplayField(m_StrMgr.GetString(-1, "GEN_TXT_OPP_REASON"), CurrentOpportunity.ReasonName);
			}

			if(CurrentOpportunity.Status.Value == (int)MxStatusValue.NoDecision )
			{
				oppDet.DisplayField(m_StrMgr.GetString(-1, "GEN_TXT_OPP_REASON"), CurrentOpportunity.ReasonName);
			}

			if(CurrentOpportunity.Status.Value == (int)MxStatusValue.Dormant )
			{
				oppDet.DisplayField(m_StrMgr.GetString(-1, "GEN_TXT_OPP_REASON"), CurrentOpportunity.ReasonName);
			}

			oppDet.DisplayOneRowField(""); //put just a blank
			oppDet.DisplayEnd();
		}

		/// <summary>
		/// Builds one text block with every entry's display text followed by "\r\n", including
		/// after the last one, and writes it as a single long-text field.
		/// </summary>
		private void DisplayEntryList(AbEntryList entryList)
		{
			string entryStr = "";

			foreach(AbEntry AbEnt in entryList)
			{
				// One name a line: the long-text field HTML-encodes the text and writes each line
				// break as "<br>". An empty list gives an empty string.
				entryStr += GetEntryDisplayValue(AbEnt) + "\r\n";
			}
			oppDet.DisplayLongTextField(entryStr);
		}

		/// <summary>
		/// Builds "FullName", adds " (CompanyName)" for contacts, then ", City" and ", State" when
		/// each is non-empty, giving for example "Name (Company), City"; a null entry gives "".
		/// </summary>
		private string GetEntryDisplayValue(AbEntry entry)
		{
			string Temp = "";
			if(entry !=null)
			{
				Temp += entry.FullName;
				// The cast to Contact is done only after IsContact confirms it.
				if (MaxData.IsContact(entry))
				{
					Contact thisContact = (Contact) entry;
					Temp += " (" + thisContact.CompanyName + ")";
				}
				if (!string.IsNullOrEmpty(entry.CurrentAddress.City.Value))
					Temp +=  ", " + entry.CurrentAddress.City.Value;
				if (!string.IsNullOrEmpty(entry.CurrentAddress.StateProvince.Value))
					Temp +=  ", " + entry.CurrentAddress.StateProvince.Value;
			}
			return Temp;
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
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
} //end of root namespace
