/*
 * Builds the field catalogs offered for campaigns, tasks and task coloring, each a MaxFields
 * collection filled in its constructor. Labels come from throwaway business objects prepared with
 * SetFieldLabels for the session's current address book key, or from the session's string resource
 * manager, so both session entries must exist before construction. The campaign and task catalogs
 * then append detail fields read through DetailFieldAccess. When the caller permits UDF reading,
 * they also append the user-defined field definitions, which are sorted, run through
 * PropagateInactiveFolders and added last. The coloring catalog adds only six fixed fields.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.Comparers;

namespace Valraria.Employee
{
	public class MaxCampaignFields : MaxFields
	{
		public MaxCampaignFields(HttpSessionState session, AddressBookMaster abMaster, string loginString, bool udfReadAllowed)
		{
			// The cast yields null if the session lacks StringResourceManager, and the GetString
			// calls below would then throw.
			StrResourceMgr strResMgr = (StrResourceMgr)session["StringResourceManager"];

			AutomatedCampaign maxObj = new AutomatedCampaign(true);
			// SetFieldLabels must run before any FieldLabel is read below; a missing
			// CurrentAddressBookKey makes ToString throw NullReferenceException.
			maxObj.SetFieldLabels(session["CurrentAddressBookKey"].ToString());
			// Date fields pass true as the third argument, while budget, revenues and totals pass
			// false, true, true.
			this.Add(new MaxField(maxObj.CalculatedRevenueDate.FieldLabel, "CalculatedRevenueDate", true));
			this.Add(new MaxField(maxObj.Budget.FieldLabel, "Budget", false, true, true));
			// MaxFieldUser also receives the field object itself, not only its label.
			this.Add(new MaxFieldUser(strResMgr.GetString(-1, "GEN_QSEARCH_FLD_CAMP_LEADER"), "TeamLeader", maxObj.TeamLeader));
			this.Add(new MaxField(60025));
			this.Add(new MaxField(maxObj.CompletionComment.FieldLabel, "CompletionComment"));
			this.Add(new MaxField(maxObj.CompletionDate.FieldLabel, "CompletionDate", true));
			this.Add(new MaxFieldUser(maxObj.Reason.FieldLabel, "Reason", maxObj.Reason));
			this.Add(new MaxField(maxObj.CreationDate.FieldLabel, "CreationDate", true));
			this.Add(new MaxFieldUser(maxObj.Creator.FieldLabel, "Creator", maxObj.Creator));
			this.Add(new MaxField(maxObj.Description.FieldLabel, "Description"));
			this.Add(new MaxField(maxObj.CampaignId.FieldLabel, "CampaignId"));
			this.Add(new MaxField(maxObj.CalculatedInProgressRevenue.FieldLabel, "CalculatedInProgressRevenue", false, true, true));
			this.Add(new MaxField(maxObj.LastUpdateDate.FieldLabel, "LastUpdateDate", true));
			this.Add(new MaxFieldUser(maxObj.ModifiedBy.FieldLabel, "ModifiedBy", maxObj.ModifiedBy));
			this.Add(new MaxField(maxObj.Name.FieldLabel, "Name"));
			this.Add(new MaxField("Objective", "Objective"));
			this.Add(new MaxField(60028));
			this.Add(new MaxField(maxObj.ActualRevenue.FieldLabel, "Revenue", false, true, true));
			this.Add(new MaxField(maxObj.CalculatedWonRevenue.FieldLabel, "CalculatedWonRevenue", false, true, true));
			this.Add(new MaxField(maxObj.StartDate.FieldLabel, "StartDate", true));
			this.Add(new MaxFieldUser(strResMgr.GetString(-1, "GEN_SEARCH_FLD_TEAMNAME"), "Team", maxObj.Team));
			this.Add(new MaxFieldUser(maxObj.Template.FieldLabel, "Template", maxObj.Template));
			this.Add(new MaxField(maxObj.TotalSent.FieldLabel, "TotalSent", false, true, true));
			this.Add(new MaxField(maxObj.TotalSubscribers.FieldLabel, "TotalSubscribers", false, true, true)); 
			this.Add(new MaxField(maxObj.TotalSubscribersOpenedEmails.FieldLabel, "TotalSubscribersOpenedEmails", false, true, true));
			this.Add(new MaxField(maxObj.TotalSubscribersUnsubscribed.FieldLabel, "TotalSubscribersUnsubscribed", false, true, true));
			this.Add(new MaxField(maxObj.TotalSubscribersVisitedLandingPageUrl.FieldLabel, "TotalSubscribersVisitedLandingPageUrl", false, true, true));
			this.Add(new MaxFieldUser(maxObj.Type.FieldLabel, "Type", maxObj.Type));
			this.Add(new MaxField(strResMgr.GetString(-1, "GEN_OPP_PROJ_CLOSE_DATE"), "EstimatedCloseDate", true));
			this.Add(new MaxField(strResMgr.GetString(-1, "FLD_OPP_USER_CLOSE_DATE"), "UserCloseDate", true));
			
			//user defined fields

			DetailFieldAccess detailFieldAccess = abMaster.CreateDetailFieldAccess(loginString);
			// Detail fields for CAMPAIGN are added whether or not UDF reading is allowed; note the
			// 1 and true here versus the 0 and false used for the UDF list below.
			this.AddList(UdfManager.ReadUdfDefinitionList(session, detailFieldAccess, "CAMPAIGN", string.Empty),
				1, true);

			// Without UDF permission the catalog ends after the detail fields.
			if (udfReadAllowed)
			{

				UdfAccess udfAccess = abMaster.CreateUdfAccess(loginString);
				udfAccess.SetObjectCulture(MaxData.GetPortalCultureString());

				//find all the inactive folders
				UdfDefinitionList propagatedUdfDefinitionList = new UdfDefinitionList();

				// The list is copied into an ArrayList so the non-generic UDFComparer can sort it
				// by AlternateSortValue before the definitions move into a fresh
				// UdfDefinitionList.
				ArrayList tempArrayList = new ArrayList(UdfManager.ReadUdfDefinitionList(session, udfAccess, "CAMPAIGN", string.Empty));
				tempArrayList.Sort(new UDFComparer());

				for (int i = 0 ; i < tempArrayList.Count ; i++)
					propagatedUdfDefinitionList.Add((UdfDefinition)tempArrayList[i]);

				// PropagateInactiveFolders receives the definitions already in AlternateSortValue
				// order. It runs before AddList, so the catalog gets the propagated state.
				udfAccess.PropagateInactiveFolders(propagatedUdfDefinitionList);
				this.AddList(propagatedUdfDefinitionList, 0, false);
			}
		}

	}
}
namespace Valraria.Employee
{

	public class MaxTaskFields : MaxFields
	{
		/// <summary>
		/// Six business objects each get SetFieldLabels with the same address book key, because
		/// task fields draw labels from opportunity, entry, case, company, contact and task
		/// definitions.
		/// </summary>
		public MaxTaskFields(HttpSessionState Session, AddressBookMaster	m_maxAb, string LoginString, bool UDFReadAllowed)
		{
			Opportunity		maxOppObj = new Opportunity();
			maxOppObj.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			AbEntry			maxObj = new AbEntry();
			maxObj.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			CSCase			maxCase = new CSCase();
			maxCase.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			Company			maxCompanyObj = new Company();
			maxCompanyObj.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			Contact			maxContactObj = new Contact();
			maxContactObj.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			Task			maxActivityObj = new Task();
			maxActivityObj.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			StrResourceMgr strResMgr = (StrResourceMgr)Session["StringResourceManager"];

			// The declared size must equal the initializer count (38) or compilation fails, so
			// adding a field means changing both. The second and third email labels reuse the
			// first label with a suffix: a label Email gives Email 2 and Email 3.
			MaxField[] maxFieldArray = new MaxField[38]
				{
				new MaxFieldUser(maxObj.AccountManager.FieldLabel, "AccountManager", maxObj.AccountManager),
				new MaxField(maxObj.CurrentAddress.AddressLine1.FieldLabel, "AddressLine1"),
				new MaxField(maxObj.CurrentAddress.AddressLine2.FieldLabel, "AddressLine2"),
				new MaxField(maxCase.CaseNumber.FieldLabel, "CaseNumber"),
				new MaxField(maxCase.Subject.FieldLabel, "CaseSubject"),
				new MaxField(maxObj.CurrentAddress.City.FieldLabel, "City"),
				new MaxField(maxCompanyObj.CompanyName.FieldLabel, "Company/Individual"),
				new MaxField(maxActivityObj.Completed.FieldLabel, "Completed"),
				new MaxField(maxContactObj.CompanyName.FieldLabel, "Contact/Individual"),
				new MaxField(maxObj.CurrentAddress.Country.FieldLabel, "Country"),
				new MaxField(maxActivityObj.CreationDate.FieldLabel, "CreationDate"),
				new MaxField(maxActivityObj.Creator.FieldLabel, "Creator"),
				new MaxField(maxActivityObj.DateTime.FieldLabel, "Date", true),
				new MaxField(maxContactObj.EmailAddress1.FieldLabel, "EmailAddress1"),
				new MaxField(maxContactObj.EmailAddress1.FieldLabel + " 2", "EmailAddress2"),
				new MaxField(maxContactObj.EmailAddress1.FieldLabel + " 3", "EmailAddress3"),
				new MaxField(maxContactObj.EmailAddress1Description.FieldLabel, "EmailAddress1Description"),
				new MaxField(maxContactObj.EmailAddress2Description.FieldLabel, "EmailAddress2Description"),
				new MaxField(maxContactObj.EmailAddress3Description.FieldLabel, "EmailAddress3Description"),
				new MaxField(maxOppObj.CloseDate.FieldLabel, "EndDate"),
				new MaxField(maxOppObj.Objective.FieldLabel, "OpportunityObjective"),
				new MaxField(maxObj.Phone1.FieldLabel, "Phone1"),
				new MaxField(maxObj.Phone1Description.FieldLabel, "Phone1Description"),
				new MaxField(maxObj.Phone1Extension.FieldLabel, "Phone1Extension"),
				new MaxField(maxObj.Phone2.FieldLabel, "Phone2"),
				new MaxField(maxObj.Phone2Description.FieldLabel, "Phone2Description"),
				new MaxField(maxObj.Phone2Extension.FieldLabel, "Phone2Extension"),
				new MaxField(maxObj.Phone3.FieldLabel, "Phone3"),
				new MaxField(maxObj.Phone3Description.FieldLabel, "Phone3Description"),
				new MaxField(maxObj.Phone3Extension.FieldLabel, "Phone3Extension"),
				new MaxField(maxObj.Phone4.FieldLabel, "Phone4"),
				new MaxField(maxObj.Phone4Description.FieldLabel, "Phone4Description"),
				new MaxField(maxObj.Phone4Extension.FieldLabel, "Phone4Extension"),
				new MaxField(maxCase.Priority.FieldLabel, "Priority"),
				new MaxField(maxObj.ReadAccess.FieldLabel, "ReadAccess"),
				new MaxField(maxObj.CurrentAddress.StateProvince.FieldLabel, "State/Prov"),
				new MaxField(strResMgr.GetString(-1, "FLD_AB_WEBSITE"), "Website"),
				new MaxField(maxObj.CurrentAddress.ZipCode.FieldLabel, "ZipCode")				
				};

			//Add object fields to the table.
			this.AddList(maxFieldArray);

			//user defined fields

			DetailFieldAccess detailFieldAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
			// Detail fields for TASK are added regardless of UDFReadAllowed, as in the campaign
			// catalog.
			this.AddList(UdfManager.ReadUdfDefinitionList(Session, detailFieldAccess, "TASK", string.Empty),
				1, true);

			if (UDFReadAllowed)
			{

				UdfAccess udfAccess = m_maxAb.CreateUdfAccess(LoginString);
				udfAccess.SetObjectCulture(MaxData.GetPortalCultureString());

				//find all the inactive folders
				UdfDefinitionList propagatedUdfDefinitionList = new UdfDefinitionList();

				// Sorted by AlternateSortValue and copied into a new list before inactive folders
				// are propagated, the same steps as for campaigns.
				ArrayList tempArrayList = new ArrayList(UdfManager.ReadUdfDefinitionList(Session, udfAccess, "TASK", string.Empty));
				tempArrayList.Sort(new UDFComparer());

				for (int i = 0 ; i < tempArrayList.Count ; i++)
					propagatedUdfDefinitionList.Add((UdfDefinition)tempArrayList[i]);

				udfAccess.PropagateInactiveFolders(propagatedUdfDefinitionList);
				this.AddList(propagatedUdfDefinitionList, 0, false);
			}
		}
	}
}
namespace Valraria.Employee
{

	/// <summary>
	/// Smaller catalog for task coloring. Both constructors end in createFields, which needs only
	/// the session.
	/// </summary>
	public class MaxTaskColoringFields: MaxFields
	{
		/// <summary>
		/// Uses mda.Session, so both constructors read the same session keys.
		/// </summary>
		public MaxTaskColoringFields(ValrariaDataAccess mda)
		{
			createFields(mda.Session);
		}

		public MaxTaskColoringFields(HttpSessionState httpSessionState)
		{
			createFields(httpSessionState);
		}

		private void createFields(HttpSessionState httpSessionState)
		{
			// Read once and reused for all four SetFieldLabels calls; throws
			// NullReferenceException if the key is missing.
			string currentAddressBookKey = httpSessionState["CurrentAddressBookKey"].ToString();

			AbEntry abObject = new AbEntry();
			abObject.SetFieldLabels(currentAddressBookKey);
			Company companyObject = new Company();
			companyObject.SetFieldLabels(currentAddressBookKey);
			Contact contactObject = new Contact();
			contactObject.SetFieldLabels(currentAddressBookKey);
			Task activityObject = new Task();
			activityObject.SetFieldLabels(currentAddressBookKey);

			StrResourceMgr stringResourceManager = (StrResourceMgr)httpSessionState["StringResourceManager"];

			// Six entries match the declared size. Completed is a MaxBooleanField, and DateTime
			// passes the same true flag as the date fields in the other catalogs.
			MaxField[] availableFieldArray = new MaxField[6]
				{
					new MaxField(stringResourceManager.GetString(-1, "GEN_TXT_ACTIVITY_SUBJECT"), "Text"),
					new MaxField(stringResourceManager.GetString(-1, "GEN_TXT_COMPANY"), "CompanyIndividual"),
					new MaxBooleanField(activityObject.Completed.FieldLabel, "Completed"),
					new MaxField(stringResourceManager.GetString(-1, "GEN_TXT_CONTACT_INDIVIDUAL_NAME"), "ContactIndividual"),
					new MaxField(stringResourceManager.GetString(-1, "GEN_TXT_DATE"), "DateTime", true),
					new MaxField(activityObject.Priority.FieldLabel, "Priority")};

			this.AddList(availableFieldArray);
		}
	}
}
