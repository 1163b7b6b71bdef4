/*
 * Renders a mobile details page for one customer-service case, or redirects to another page when
 * the request carries an action for that case. Page_Load checks the session and the read right,
 * and if the query string has a "key" value it runs DisplayTombstone. DisplayTombstone opens the
 * data-access objects, loads the case and its related counts, and builds the output assistant.
 * ManageActions then either redirects or returns false, and only on false are the action links and
 * DisplayCSCase output written into detailsPanel. Session keys set before each redirect carry the
 * case, parent and contact keys to the target pages.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.MobileControls;
using Valraria;
using MobiMax_Utilities;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput;
using Valraria.Wireless;
using Valraria.Wireless.DetailsOutput.CSCases;
using StrResource = Valraria.Administrator.StrResourceMgr;

namespace Valraria.Wireless.Content.CSCases
{
	/// <summary>
	/// Mobile page for one case; IRequiresSessionState gives it read and write access to the
	/// session, which it uses for the string manager, back links and keys handed to other pages.
	/// </summary>
	public class Details : MobilePage, IRequiresSessionState
	{
		/// <summary>
		/// Copied onto the output assistant in DisplayTombstone before any rows are written.
		/// </summary>
		public const bool DoNotShowEmptyRows = true;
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
		/// "-none-" is the value ManageActions compares against to decide that no action was
		/// requested.
		/// </summary>
		private string CurrentAction = "-none-";
		/// <summary>
		/// Stays null unless the query string has a "key" value, and every later step depends on it
		/// being set.
		/// </summary>
		private Encodable CurrentKey;

		private Valraria.Data.CSCase CurrentEntry;
		private UdfAccess udfAccess;
		private CSCaseAccess eAccess;
		private UserAccess userAccess;
		private Valraria.Data.DetailFieldAccess dfAccess;

    /// <summary>
    /// Writes rows into detailsPanel and also reports the requested action, so it must exist before
    /// ManageActions runs.
    /// </summary>
    private Valraria.Wireless.DetailsOutput.CSCases.CSCaseDetailsOutputAssistant caseDet;

		private string Title;
		
		/// <summary>
		/// Filled only by GetAssociateAbEntryInfo; an empty string means no address could be read.
		/// </summary>
		private string addressInfo = "";

		private StrResource m_StrMgr;
		
		/// <summary>
		/// Hides the base Profile and casts the context profile to DefaultProfile; a different
		/// profile type at runtime makes this cast throw.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		
		/// <summary>
		/// Casts the running application object to the global_asax class so its members can be
		/// reached with their own type.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}
		
		/// <summary>
		/// Order matters here: the access check and back-link setup run first, and the string
		/// manager must be read from the session before both the no-rights message and
		/// DisplayTombstone.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SessionManagement.CheckAccess(this);
			BackLinkManagement.Clear(this, BackLinkManagement.blNoRightsPage);
			BackLinkManagement.Set(this, BackLinkManagement.blCSCaseDetailsPage);
			m_StrMgr = (StrResource)Session["StringResourceManager"];

			// Without the customer-service read right the user goes to the no-rights page and
			// nothing else on the page runs.
			if (! SessionManagement.CurrentUser(this).Rights.CustomerServiceRead.Value)
			{
				UrlManagement.NoRights(this, m_StrMgr.GetString("GEN_CSCASES_VIEW"));
				return;
			}

			// Without a "key" value CurrentKey stays null, so nothing is rendered and no key is
			// added to the session table.
			if (Request.QueryString["key"] != null)
			{
				CurrentKey = new Encodable(this, "key");
				DisplayTombstone();
			}
			if (CurrentKey != null)
				MaxData.AddKeyToSessionHashTable(this, CurrentKey.Value);
		}

		/// <summary>
		/// Returns true when the request named an action, after redirecting or, for an unmatched
		/// action name, without redirecting; returns false only for "-none-", which tells
		/// DisplayTombstone to render the details. The UDF definitions are read before the switch,
		/// so every action, used or not, pays for that lookup.
		/// </summary>
		private bool ManageActions(EntryCounts counts)
		{
			if ( (CurrentAction = caseDet.GetAction(this)) == "-none-" )
				return false;

			UdfDefinitionList udfdefs = dfAccess.ReadUdfDefinitionAndUdfList(CurrentKey.Value, true);
			UdfDefinition aspUdfDef = UdfManager.GetUdfDefByID(udfdefs, Valraria.Data.UdfAccess.ASSIGNED_PRODUCTS);
			UdfDefinition aspUdfDef2 = UdfManager.GetUdfDefByID(udfdefs, Valraria.Data.UdfAccess.CATEGORY);

			// Both definition keys are URL-encoded because they travel as query parameters to the
			// product and category edit pages.
			string udfParm = Server.UrlEncode(aspUdfDef.Key);
  		string udfParm2 = Server.UrlEncode(aspUdfDef2.Key);

			switch (CurrentAction)
			{
				case UrlManagement.ACT_APPT:
					BackLinkManagement.Clear(this, BackLinkManagement.blCalApptEditDetails);
					RedirectToMobilePage(UrlManagement.EditAppointmentUrl(CurrentKey));
					return true;
				case UrlManagement.ACT_NOTE:
					BackLinkManagement.Clear(this, BackLinkManagement.blNoteEditPage);
					// The parent name is stored with a localized prefix so the note page can show
					// which case the note belongs to.
					Session["__note_parentname"] = m_StrMgr.GetString("GEN_CSCASES_CASE_FOR") + CurrentEntry.ParentName;
					RedirectToMobilePage(UrlManagement.NoteAddUrl(new Encodable(this, UrlProperties.PARENTKEY, true, CurrentKey.Value)));
					return true;
				case UrlManagement.ACT_TASK:
					Session["__note_parentname"] = CurrentEntry.ParentName + ", " + CurrentEntry.Subject.Value;
					BackLinkManagement.Clear(this, BackLinkManagement.blCalTaskEditDetails);
					RedirectToMobilePage(UrlManagement.EditTaskUrl(CurrentKey));
					return true;
				case UrlManagement.ACT_APPT_LIST:
					BackLinkManagement.Clear(this, BackLinkManagement.blCalApptsAbEntry);
					RedirectToMobilePage(UrlManagement.AbEntryApptsUrl(CurrentKey));
					return true;
				case UrlManagement.ACT_NOTE_LIST:
					Session["__note_parentname"] = m_StrMgr.GetString("GEN_CSCASES_CASE_FOR") + CurrentEntry.ParentName;
					// The note count decides the target: the filter page for counts that need
					// filtering, otherwise the full list with a search string for this case key
					// stored in the session.
					if (SessionManagement.ShouldDisplayFilter(this, counts.NoteCount))
					{
						BackLinkManagement.Clear(this, BackLinkManagement.blNotesDefaultPage);
						RedirectToMobilePage(
							UrlManagement.NoteListUrl(CurrentKey, new Encodable(this, UrlProperties.PARENTKEY, true, CurrentKey.Value)));
					}
					else
					{
						BackLinkManagement.Clear(this, BackLinkManagement.blNoteDetailsPage);
						Session.Add("__note_srchstr", Search.EQ("KEY", CurrentKey.Value));
						RedirectToMobilePage(
							UrlManagement.NoteListAllUrl(CurrentKey, new Encodable(this, UrlProperties.PARENTKEY, true, CurrentKey.Value)));
					}
					return true;
				case UrlManagement.ACT_DOC_LIST:
					// The parent key and labelled name in the session let the document pages tie
					// their list back to this case.
					Session["__doc_parentkey"] = CurrentEntry.Key;
					Session["__doc_parentname"] = m_StrMgr.GetString("GEN_CSCASES_CASE_FOR") + CurrentEntry.ParentName;
					// Same choice as for notes, driven by the document count instead.
					if (SessionManagement.ShouldDisplayFilter(this, counts.DocumentCount))
					{
						BackLinkManagement.Clear(this, BackLinkManagement.blDocDefaultPage);
						RedirectToMobilePage(
							UrlManagement.DocListUrl(CurrentKey, new Encodable(this, UrlProperties.PARENTKEY, true, CurrentKey.Value)));
					}
					else
					{
						BackLinkManagement.Clear(this, BackLinkManagement.blDocSearchPage);
						Session.Add("__doc_srchstr", Search.EQ("KEY", CurrentKey.Value));
						RedirectToMobilePage(
							UrlManagement.DocListAllUrl(CurrentKey, new Encodable(this, UrlProperties.PARENTKEY, true, CurrentKey.Value)));
					}
					return true;
				case UrlManagement.ACT_TASK_LIST:
					BackLinkManagement.Clear(this, BackLinkManagement.blCalTasksAbEntry);
					RedirectToMobilePage(UrlManagement.AbEntryTasksUrl(CurrentKey));
					return true;
				case UrlManagement.ACT_UDF_LIST:
					// The UDF list page reads the owning case key from this session entry.
					Session["__udf_parent_key"] = CurrentEntry.Key;
					BackLinkManagement.Clear(this, BackLinkManagement.blUDFsDefaultPage);
					RedirectToMobilePage(
						UrlManagement.UDFsListUrl(CurrentKey));
					return true;
        case UrlManagement.ACT_RESOLVE_CASE:
          BackLinkManagement.Clear(this, BackLinkManagement.blCSCaseResolveCasePage);
          RedirectToMobilePage(
            UrlManagement.CSCaseResolveCaseUrl(CurrentKey));
          return true;
				case UrlManagement.ACT_CASE_ASSIGN:
					BackLinkManagement.Clear(this, BackLinkManagement.blCSCaseAssignCasePage);
					RedirectToMobilePage(
						UrlManagement.CSCaseAssignCaseUrl(CurrentKey));
					return true;
        case UrlManagement.ACT_CASE_ESCALATE:
          BackLinkManagement.Clear(this, BackLinkManagement.blCSCaseEscalateCasePage);
          RedirectToMobilePage(
            UrlManagement.CSCaseEscalateCaseUrl(CurrentKey));
          return true;
        case UrlManagement.ACT_CASE_EDIT_CONTACT:
          BackLinkManagement.Clear(this, BackLinkManagement.blCSCaseEditContactPage);
          RedirectToMobilePage(
            UrlManagement.CSCaseEditContactUrl(CurrentKey, UrlProperties.VALUE_FROMPAGE_CASE));
          return true;
        case UrlManagement.ACT_CASE_PRODUCTS:
					BackLinkManagement.Clear(this, BackLinkManagement.blUDFsModifyPage);
          RedirectToMobilePage(
						UrlManagement.EditProductsUrl(udfParm, CurrentKey.Value.ToString(), false));
          return true;
				case UrlManagement.ACT_CASE_CATEGORIES:
					BackLinkManagement.Clear(this, BackLinkManagement.blUDFsModifyPage);
					RedirectToMobilePage(
						UrlManagement.EditCategoriesUrl(udfParm2, CurrentKey.Value.ToString(), false));
					return true;
				case UrlManagement.ACT_MODIFY:
					Session["__current_case_key"] = CurrentEntry.Key;
					BackLinkManagement.Clear(this, BackLinkManagement.blCSCaseModifyPage);
					RedirectToMobilePage(UrlManagement.CSCaseModifyUrl(CurrentKey));
					return true;
				// Adding a case starts at the products editor for a new, unsaved CSCase, flagged
				// with true; the current case's parent and, when set, contact key are put in the
				// session so the new case can inherit them.
				case UrlManagement.ACT_ADD_CSCASE:
					{
						Session["__current_case_key"] = CurrentEntry.Key;
						CSCase newEntry = new CSCase();
						// Builds a new definition from the products definition so the new case's
						// key is URL-encoded from its own copy.
						UdfDefinition aspNew = new UdfDefinition(aspUdfDef);
						string udfParm3 = Server.UrlEncode(aspNew.Key);
						Session["__new_case_parent_key"] = CurrentEntry.ParentKey;
						if (!String.IsNullOrEmpty(CurrentEntry.ContactKey.Value))
							Session["__new_case_contact_key"] = CurrentEntry.ContactKey.Value;
		            
						BackLinkManagement.Clear(this, BackLinkManagement.blUDFsModifyPage);
						RedirectToMobilePage(
							UrlManagement.EditProductsUrl(udfParm3, newEntry.Key, true));
						return true;
					}
				case UrlManagement.ACT_DELETE:
					BackLinkManagement.Clear(this, BackLinkManagement.blCSCaseDeletePage);
					RedirectToMobilePage(
						UrlManagement.CSCaseDeleteUrl(CurrentKey));
					return true;
				// The e-mail goes to the case contact when one is set and otherwise to the parent
				// entry; that same key is passed on along with the best address found for it.
				case UrlManagement.ACT_EMAIL:
					BackLinkManagement.Clear(this, BackLinkManagement.blCSCaseEmailPage);
					string email = "";
					string key;
					if(String.IsNullOrEmpty(CurrentEntry.ContactKey.Value))
						key = CurrentEntry.ParentKey;
					else
						key = CurrentEntry.ContactKey.Value;
					email = udfAccess.GetBestEmailAddress( key, true, false );
					RedirectToMobilePage(
						UrlManagement.CSCaseWriteEmail(new Encodable(this, UrlProperties.CSCASEKEY, true, CurrentEntry.Key), new Encodable(this, "key", true, key), email));
					return true;
				case UrlManagement.ACT_ADD_LIST:
					BackLinkManagement.Clear(this, BackLinkManagement.blModifyFavoriteListPage);
					// A fresh CSCase is created only to supply its Key as an argument to the
					// favorite-list URL, together with the add flag.
					RedirectToMobilePage(
						UrlManagement.ModifyFavoriteListUrl(CurrentKey, new CSCase().Key, UrlProperties.VALUE_ADD));
					return true;
				case UrlManagement.ACT_DEL_LIST:
					BackLinkManagement.Clear(this, BackLinkManagement.blModifyFavoriteListPage);
					RedirectToMobilePage(
						UrlManagement.ModifyFavoriteListUrl(CurrentKey, new CSCase().Key, UrlProperties.VALUE_REMOVE));
					return true;
			}
			return true;
		}

		/// <summary>
		/// Must run after CurrentKey is set. Creates all data-access objects from the session's
		/// address book master with one login string, loads the case, counts its related entries,
		/// and builds the output assistant. dfAccess is created before ManageActions because that
		/// method reads UDF definitions from it.
		/// </summary>
		private void DisplayTombstone()
		{
			Valraria.Data.AddressBookMaster ma = SessionManagement.ABMaster(this);
			string loginString = SessionManagement.LoginString(this);
			udfAccess = ma.CreateUdfAccess(loginString);
			eAccess = ma.CreateCSCaseAccess(loginString);
			userAccess = ma.CreateUserAccess(loginString);
    	
      CurrentEntry = MaxData.getEntryByKey(eAccess, CurrentKey.Value);
			
      EntryStats stats = new EntryStats(ma, loginString, SessionManagement.CurrentUser(this));
    	// The counts feed both the assistant and ManageActions, where the note and document counts
    	// pick the list page.
    	stats.Count(CurrentEntry);
			
			caseDet = new CSCaseDetailsOutputAssistant(detailsPanel, eAccess, udfAccess, CurrentEntry, stats.Counts, m_StrMgr);
			dfAccess = ma.CreateDetailFieldAccess(loginString);
			// The portal culture is set here so field values read later through dfAccess use it.
			dfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

			if(!ManageActions(stats.Counts))
			{
				// Action links are written before the case fields, so they appear above them in
				// the panel.
				caseDet.DoNotShowEmptyRows = Details.DoNotShowEmptyRows;
				caseDet.DisplayActions();

				DisplayCSCase();
			}
		}

		/// <summary>
		/// Looks up the case's parent entry by key and, if none is found, its contact entry; the
		/// address of the first match is joined as line, city, state, zip and country with "|", so
		/// blank parts leave adjacent separators. Any exception, including indexing an empty list
		/// when neither key matches, leaves addressInfo empty.
		/// </summary>
		private void GetAssociateAbEntryInfo()
		{
			try
			{
				Valraria.Data.AddressBookMaster ma = SessionManagement.ABMaster(this);
				Valraria.Data.AbEntryAccess abEntryAccess = ma.CreateAbEntryAccess(SessionManagement.LoginString(this));

				Valraria.Data.AbEntryList abEntryList = abEntryAccess.ReadList(
					Valraria.Data.MxSearchString.MakeKEY(CurrentEntry.ParentKey), 1);
				if(abEntryList.Count <= 0)
				{
					abEntryList = abEntryAccess.ReadList(
						Valraria.Data.MxSearchString.MakeKEY(CurrentEntry.ContactKey.Value ), 1);
				}
				AbEntry abEntry = abEntryList[0];
				this.addressInfo = string.Format("{0}|{1}|{2}|{3}|{4}",
					abEntry.CurrentAddress.AddressLine1.Value,
					abEntry.CurrentAddress.City.Value,
					abEntry.CurrentAddress.StateProvince.Value,
					abEntry.CurrentAddress.ZipCode.Value,
					abEntry.CurrentAddress.Country.Value
					);
			}
			catch (Exception)
			{
				this.addressInfo = "";
			}
		}

		private void DisplayViewActionsCombos()
		{
		}

		/// <summary>
		/// Writes the case into the panel in a fixed order: parent and contact links, description
		/// block, details block, an optional resolution block, billing, then DisplayEnd, which
		/// comes last.
		/// </summary>
		private void DisplayCSCase()
		{
			CSCase e = CurrentEntry;
			Title="";

			caseDet.DisplayTitle( Title );

			caseDet.DisplayCaptionOnly(e.ParentName.FieldLabel);
			caseDet.DisplayLink(e.ParentName.Value, UrlManagement.CSCaseViewAbEntryUrl(new Encodable(this, UrlProperties.KEY, true, e.ParentKey)));
			caseDet.DisplayCaptionOnly(m_StrMgr.GetString("GEN_ABOOK_CONTACT"));
			// A contact link is shown only when both the key and the name are non-empty; otherwise
			// "unassigned" is shown, plus a warning if the contact field is mandatory.
			if(!String.IsNullOrEmpty(e.ContactKey.Value) && !String.IsNullOrEmpty(e.ContactName.Value))
				caseDet.DisplayLink(e.ContactName.Value, UrlManagement.CSCaseViewAbEntryUrl(new Encodable(this, UrlProperties.KEY, true, e.ContactKey.Value)));
			else
			{
				caseDet.DisplayOneRowField(m_StrMgr.GetString("FLD_CS_UNASSIGNED"));
				if(e.ContactName.Mandatory)
					caseDet.DisplayWarning(m_StrMgr.GetString("MSG_CSCASES_CONTACT_MANDATORY"));
			}
			caseDet.DisplayOneRowField("");
			caseDet.DisplayCaptionWithoutColon(m_StrMgr.GetString("GEN_CSCASES_CASE_DESCRIPTION"));
			caseDet.DisplayHorizontalRule();
			caseDet.DisplayField(m_StrMgr.GetString("GEN_CSCASES_CASE_NUMBER"), e.CaseNumber);
			caseDet.DisplayField(m_StrMgr.GetString("GEN_CSCASES_ELAPSED_TIME"), e.ElapsedTime);

			// Product and category values come from the detail-field store as one string, with
			// multiple values joined by ", ".
			string product = dfAccess.GetFieldValue(Valraria.Data.UdfAccess.ASSIGNED_PRODUCTS, e.Key, ", ");
    		
			string category = dfAccess.GetFieldValue(Valraria.Data.UdfAccess.CATEGORY, e.Key, ", ");

			caseDet.DisplayField(m_StrMgr.GetString("FLD_CSCASES_PROD_SERV"), product);
			// Only the category gets the mandatory check; an empty product value is shown as blank
			// with no warning.
			if (CurrentEntry.Category.Mandatory && category == "")
			{
				caseDet.DisplayField(m_StrMgr.GetString("FLD_CSCASES_CATEGORIES"), m_StrMgr.GetString("FLD_CS_UNASSIGNED"));
				caseDet.DisplayWarning(m_StrMgr.GetString("MSG_CSCASES_CATEGORY_MANDATORY"));
			}
			else
				caseDet.DisplayField(m_StrMgr.GetString("FLD_CSCASES_CATEGORIES"), category);
			
			caseDet.DisplayField(e.Subject);
			// The description is HTML-encoded before display so markup typed into the case shows
			// as text.
			caseDet.DisplayLongTextField(e.Description.FieldLabel, Server.HtmlEncode(e.Description.Value));
			caseDet.DisplayOneRowField("");
			caseDet.DisplayCaptionWithoutColon(m_StrMgr.GetString("GEN_CSCASES_CASE_DETAILS"));
			caseDet.DisplayHorizontalRule();
			caseDet.DisplayField(m_StrMgr.GetString("GEN_CSCASES_CASE_QUEUE"), e.QueueName);
			caseDet.DisplayField(m_StrMgr.GetString("GEN_CSCASES_CASE_TYPE"), e.TypeName );
			caseDet.DisplayField(m_StrMgr.GetString("GEN_CSCASES_CASE_REASON"), e.ReasonName );
			caseDet.DisplayField(m_StrMgr.GetString("GEN_CSCASES_CASE_ORIGIN"), e.OriginName );
			string deadlineDate = "";
			// An empty deadline skips parsing; a value that DateTime.Parse rejects also ends up
			// blank. A valid value shows as short date, a space, then short time, in the thread's
			// current culture.
			if (0 < e.DeadlineDate.Value.Length)
			{
				try
				{
					DateTime dt = DateTime.Parse(e.DeadlineDate.Value);
					deadlineDate = dt.ToShortDateString() + " " + dt.ToShortTimeString();
				}
				catch (Exception)
				{
					deadlineDate = "";
				}
			}
			caseDet.DisplayField(m_StrMgr.GetString("GEN_TXT_CASE_DEADLINE"), deadlineDate );
			caseDet.DisplayField(e.Status.FieldLabel, e.StatusName );
			caseDet.DisplayField(m_StrMgr.GetString("GEN_CSCASES_CASE_OWNER"), MaxData.getUserDisplayNameByKey(this, userAccess, e.CaseOwner.Value));
			caseDet.DisplayField(m_StrMgr.GetString("GEN_CSCASES_ASSIGNED_TO"), MaxData.getUserDisplayNameByKey(this, userAccess, e.AssignedTo.Value));

			caseDet.DisplayField(e.Priority.FieldLabel, e.PriorityName);
			caseDet.DisplayField(e.Severity.FieldLabel, e.SeverityName);

			{
				caseDet.DisplayOneRowField("");
				// The resolution block appears only if a resolved date or a resolver is set, so
				// open cases show no empty section.
				if(!String.IsNullOrEmpty(e.ResolvedDate.Value) || !String.IsNullOrEmpty(e.ResolvedBy.Value))
				{
					caseDet.DisplayCaptionWithoutColon(m_StrMgr.GetString("GEN_CSCASES_RESOLUTION"));
					caseDet.DisplayHorizontalRule();

					string ResolvedDate = "";
					if (0 < e.ResolvedDate.Value.Length) 
					{
						try
						{
							DateTime dt = DateTime.Parse(e.ResolvedDate.Value);
							ResolvedDate = dt.ToShortDateString() + " " + dt.ToShortTimeString();
						}
						catch (Exception)
						{
							ResolvedDate = "";
						}
					}
					caseDet.DisplayField(e.ResolvedDate.FieldLabel, ResolvedDate );
					caseDet.DisplayField(e.ResolvedBy.FieldLabel, MaxData.getUserDisplayNameByKey(this, userAccess, e.ResolvedBy.Value));
					caseDet.DisplayOneRowField("");
				}
			}

			//Display Billing
			caseDet.DisplayCaptionWithoutColon(m_StrMgr.GetString("GEN_CSCASES_BILLING"));
			caseDet.DisplayHorizontalRule();

			caseDet.DisplayField(m_StrMgr.GetString("GEN_CSCASES_BILLING_TYPE"), e.FeeTypeName);
			// Billing amounts are formatted with the portal culture, not the thread culture used
			// for the dates above.
			caseDet.DisplayField(m_StrMgr.GetString("GEN_CSCASES_BILLABLE_TIME"), e.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this)));
			caseDet.DisplayField(m_StrMgr.GetString("GEN_CSCASES_BILLING_RATE"), e.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(this)));
			caseDet.DisplayField(m_StrMgr.GetString("GEN_CSCASES_CASE_FEE"), e.Fee.ToFriendlyString(MaxData.GetPortalCultureString(this)));

			caseDet.DisplayOneRowField("");
			caseDet.DisplayEnd();
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so any designer wiring is in place before
		/// the base page initializes.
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
