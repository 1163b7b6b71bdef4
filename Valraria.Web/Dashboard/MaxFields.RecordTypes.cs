/*
 * Builds the list of selectable fields for four record types: address book entries, service cases,
 * opportunities and automated campaigns. Each constructor sets the labels on an empty record
 * object from the session's "currentAddressBookKey", turns its properties and some string
 * resources into MaxField entries, and adds them to the inherited MaxFields collection. It then
 * reads user-defined field definitions for the record type through a detail field access object
 * and adds them with 1, true. When udf reading is allowed, it reads them again through a UDF
 * access object, sorts them with UDFComparer, passes them to PropagateInactiveFolders and adds
 * them with 0, false.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;
using System.Data;
using System.Web.SessionState;
using System.Text;

using Valraria;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Dashboard.Comparers;
using Valraria.Controls;

namespace Valraria.Dashboard
{
    /// <summary>
    /// Address book entry fields. It is the only constructor here that checks the definitions
    /// before building its array and the only one that removes entries once everything has been
    /// added.
    /// </summary>
    public class MaxAbEntryFields : MaxFields
    {
        /// <summary>
        /// Needs the session entries "currentAddressBookKey" and "stringResourceMgr". A missing key
        /// makes ToString throw NullReferenceException. A missing resource manager casts to null,
        /// and the first GetString call inside the array then throws.
        /// </summary>
        public MaxAbEntryFields(System.Web.SessionState.HttpSessionState Session, 
                AddressBookMaster m_maxAb, 
                string LoginString, 
                bool UDFReadAllowed)
        {
            // Get all UDFs first to determine if the loss probability is available.
            Valraria.Data.DetailFieldAccess detailFieldAccess;

            // get the UDF - using the active address book
            detailFieldAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
            // This one list object is used twice: the loop below scans it for type id 59900, and
            // it is later handed to AddList. It has to be read before the array, because the
            // array's first slot depends on the scan.
            Valraria.Data.UdfDefinitionList udfList = UdfManager.ReadUdfDefinitionList(Session, detailFieldAccess, "ABENTRY", String.Empty);

            // A direct cast, so a session value of another type throws InvalidCastException rather
            // than yielding null.
            Valraria.Administrator.StrResourceMgr strResourceMgr
                = (Valraria.Administrator.StrResourceMgr)Session["stringResourceMgr"];

            bool isLossProbabilityUDFAvailable = false;

            foreach (UdfDefinition udf in udfList)
            {
                // Stops at the first match. An empty list, or one with no TypeId of 59900, leaves
                // the flag false, and the array's first slot becomes null.
                if (udf.TypeId == 59900)
                {
                    isLossProbabilityUDFAvailable = true;
                    break;
                }
            }

            // In this constructor these objects are never loaded with data. They only supply
            // FieldLabel text after SetFieldLabels, and for MaxFieldUser the property object
            // itself.
            Valraria.Data.Company objAbCompany = new Valraria.Data.Company();
            Valraria.Data.AbEntry objAbEntry = new Valraria.Data.AbEntry();
            Valraria.Data.Contact objContact = new Valraria.Data.Contact();

            // Called before the array reads any FieldLabel, so every label taken from these
            // objects is the one set for the current address book key. The key is read and
            // converted once for each object.
            objAbEntry.SetFieldLabels(Session["currentAddressBookKey"].ToString());
            objAbCompany.SetFieldLabels(Session["currentAddressBookKey"].ToString());
            objContact.SetFieldLabels(Session["currentAddressBookKey"].ToString());

            // Controls the Territory and TerritoryStatus slots, which become null when it is
            // false. For example, with no 59900 definition and this flag false, three of the
            // array's slots are null; the array keeps its length and AddList receives those nulls.
            bool isTerritoryManagementAvailable = Valraria.Portal.Shared.Editions.isTerritoryManagementAvailable(Session);

            // use GetString for strings we don't have in our object model
            MaxField[] maxFieldsArray = new MaxField[] 
            {
                (isLossProbabilityUDFAvailable == true ? new MaxField(59900) : null),
                new MaxFieldUser(objAbEntry.AccountManager.FieldLabel, "AccountManager", objAbEntry.AccountManager),
                new MaxField(objAbEntry.CurrentAddress.AddressLine1.FieldLabel, "AddressLine1"),
                new MaxField(objAbEntry.CurrentAddress.AddressLine2.FieldLabel, "AddressLine2"),
                new MaxField(60030),
                new MaxField(objAbEntry.CurrentAddress.City.FieldLabel, "City"),
                new MaxField(objContact.CompanyName.FieldLabel, "CompanyName"),
                new MaxField(objAbEntry.CurrentAddress.Country.FieldLabel, "Country"),
                new MaxField(objContact.CreationDate.FieldLabel, "CreationDate", true),
                new MaxFieldUser(objAbEntry.Creator.FieldLabel, "Creator", objAbEntry.Creator),
                new MaxField(objContact.Department.FieldLabel, "Department"),
                new MaxField(objContact.Division.FieldLabel, "Division"),
                new MaxField(60031),
                new MaxField(objContact.EmailAddress1.FieldLabel, "EmailAddress1"),
                new MaxField(strResourceMgr.GetString(-1,"FLD_EMAIL_ADDR2"), "EmailAddress2"),
                new MaxField(strResourceMgr.GetString(-1,"FLD_EMAIL_ADDR3"), "EmailAddress3"),
                new MaxField(objContact.EmailAddress1Description.FieldLabel, "EmailAddress1Description"),
                new MaxField(objContact.EmailAddress2Description.FieldLabel, "EmailAddress2Description"),
                new MaxField(objContact.EmailAddress3Description.FieldLabel, "EmailAddress3Description"),
                new MaxField(objContact.FirstName.FieldLabel, "FirstName"),
                new MaxFieldUser(objAbEntry.Owner.FieldLabel, "Owner", objAbEntry.Owner),
                new MaxField(objContact.ClientId.FieldLabel, "ClientId"),
                new MaxField(objAbEntry.LastModifyDate.FieldLabel, "LastModifyDate", true),
                new MaxField(objContact.LastName.FieldLabel, "LastName"),
                new MaxFieldUser(objAbEntry.ModifiedBy.FieldLabel, "ModifiedBy", objAbEntry.ModifiedBy),
                new MaxField(objContact.MrMs.FieldLabel, "MrMs"),
                new MaxField(objAbEntry.Phone1Extension.FieldLabel, "Phone1Extension"),
                new MaxField(objAbEntry.Phone1.FieldLabel, "Phone1"),
                new MaxField(objAbEntry.Phone1Description.FieldLabel, "Phone1Description"),
                new MaxField(objAbEntry.Phone2Extension.FieldLabel, "Phone2Extension"),
                new MaxField(objAbEntry.Phone2.FieldLabel, "Phone2"),
                new MaxField(objAbEntry.Phone2Description.FieldLabel, "Phone2Description"),
                new MaxField(objAbEntry.Phone3Extension.FieldLabel, "Phone3Extension"),
                new MaxField(objAbEntry.Phone3.FieldLabel, "Phone3"),
                new MaxField(objAbEntry.Phone3Description.FieldLabel, "Phone3Description"),
                new MaxField(objAbEntry.Phone4Extension.FieldLabel, "Phone4Extension"),
                new MaxField(objAbEntry.Phone4.FieldLabel, "Phone4"),
                new MaxField(objAbEntry.Phone4Description.FieldLabel, "Phone4Description"),
                new MaxField(60035),
                new MaxField(objContact.Position.FieldLabel, "Position"),
                new MaxFieldUser(objAbEntry.ReadAccess.FieldLabel, "ReadAccess", objAbEntry.ReadAccess),
                new MaxFieldAbEntry(strResourceMgr.GetString(-1,"FLD_REPORT_TO"), "ReportsTo", "?type=contacts_only&partners=0"),
                new MaxField(objContact.Salutation.FieldLabel, "Salutation"),
                new MaxField(objAbEntry.CurrentAddress.StateProvince.FieldLabel, "StateProvince"),
                (isTerritoryManagementAvailable == true ? new MaxFieldUser(objAbCompany.Territory.FieldLabel, "Territory", objAbCompany.Territory) : null),
                (isTerritoryManagementAvailable == true ? new MaxFieldUser(objAbCompany.TerritoryStatus.FieldLabel, "TerritoryStatus", objAbCompany.TerritoryStatus) : null),
				new MaxField(strResourceMgr.GetString(-1,"FLD_AB_WEBSITE"), "Website"),
                new MaxField(objAbEntry.CurrentAddress.ZipCode.FieldLabel, "ZipCode"),
            };

            // Create the fields list and sort the fields alphabetically:
            this.AddList(maxFieldsArray);
            // The definitions read at the top are added here whatever UDFReadAllowed holds. Only
            // the second, sorted list below depends on that flag.
            this.AddList(udfList, 1, true);  // needs to be done in fields form so we don't deal with groups

            // When false, only the fixed fields and the detail-access definitions are in the list,
            // and the four removals at the end still run.
            if (UDFReadAllowed)
            {
                // add the udfs to the fields list
                // get the master UDFs
                Valraria.Data.UdfAccess udfAccess = m_maxAb.CreateUdfAccess(LoginString);
                // Set on udfAccess before the read below, so the read happens with the portal
                // culture string already applied.
                udfAccess.SetObjectCulture(MaxData.GetPortalCultureString());
                // Left empty here and filled from the sorted copy, so it holds the definitions in
                // comparer order.
                UdfDefinitionList propagatedUdfList = new UdfDefinitionList();
                // The ArrayList copy exists so the definitions can be sorted with an IComparer.
                // Its order afterwards is set only by UDFComparer.
                ArrayList tmpUdfList = new ArrayList(UdfManager.ReadUdfDefinitionList(Session, udfAccess, "ABENTRY", string.Empty));
                tmpUdfList.Sort(new UDFComparer());
                
                // Moves the sorted entries back, in order, into the UdfDefinitionList type that
                // PropagateInactiveFolders and AddList are called with. The cast throws
                // InvalidCastException for any element that is not a UdfDefinition.
                for (int ixd = 0; ixd < tmpUdfList.Count; ixd++)
                {
                    propagatedUdfList.Add((Valraria.Data.UdfDefinition)tmpUdfList[ixd]);
                }

                // we need to propagate inactive folders
                udfAccess.PropagateInactiveFolders(propagatedUdfList);
                // Added after the detail-access list, with 0, false where that list used 1, true,
                // and after PropagateInactiveFolders has been given the list.
                this.AddList(propagatedUdfList, 0, false);
            }

            // Runs after every add in this constructor, so it acts on the finished list. None of
            // the other three constructors removes anything.
            this.RemoveFromList(58850);
            this.RemoveFromList(58852);
            this.RemoveFromList(58853);
            this.RemoveFromList(58851);
        }
    }

    /// <summary>
    /// Service case fields. Every label comes from the CSCase object, and no string resources are
    /// read.
    /// </summary>
    public class MaxCSCaseFields : MaxFields
    {
        /// <summary>
        /// Only "currentAddressBookKey" is read from the session before the UDF reads; if it is
        /// missing, ToString throws NullReferenceException.
        /// </summary>
        public MaxCSCaseFields(System.Web.SessionState.HttpSessionState Session, AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed)
        {
            CSCase objCSCase = new CSCase();
            objCSCase.SetFieldLabels(Session["currentAddressBookKey"].ToString());

            // Category and Product pass a numeric id with their label. Subject passes only its
            // label, and ContactName passes false, false. Date properties pass true as the third
            // argument, and BillableTime, BillingRate and Fee pass false, true, true.
            MaxField[] maxFieldsArray = new MaxField[] 
            {
                new MaxFieldUser(objCSCase.AssignedTo.FieldLabel, "AssignedTo", objCSCase.AssignedTo),
                new MaxField(objCSCase.BillableTime.FieldLabel, "BillableTime", false, true, true),
                new MaxField(objCSCase.BillingRate.FieldLabel, "BillingRate", false, true, true),
                new MaxFieldUser(objCSCase.FeeType.FieldLabel, "FeeType", objCSCase.FeeType),
                new MaxField(objCSCase.Fee.FieldLabel, "Fee", false, true, true),
                new MaxField(objCSCase.CaseNumber.FieldLabel, "CaseNumber"),
                new MaxFieldUser(objCSCase.Origin.FieldLabel, "Origin", objCSCase.Origin),
                new MaxFieldUser(objCSCase.CaseOwner.FieldLabel, "CaseOwner", objCSCase.CaseOwner),
                new MaxFieldUser(objCSCase.Queue.FieldLabel, "Queue", objCSCase.Queue),
                new MaxFieldUser(objCSCase.Reason.FieldLabel, "Reason", objCSCase.Reason),
                new MaxFieldUser(objCSCase.Type.FieldLabel, "Type", objCSCase.Type),
                new MaxField(objCSCase.Category.FieldLabel, 60025),
                new MaxField(objCSCase.ParentName.FieldLabel, "ParentName"),
                new MaxField(objCSCase.ContactName.FieldLabel, "ContactName", false, false),
                new MaxFieldUser(objCSCase.Creator.FieldLabel, "Creator", objCSCase.Creator),
                new MaxField(objCSCase.CreationDate.FieldLabel, "CreationDate", true),
                new MaxField(objCSCase.Description.FieldLabel, "Description"),
                new MaxField(objCSCase.DeadlineDate.FieldLabel, "DeadlineDate", true),
                new MaxField(objCSCase.LastModifyDate.FieldLabel, "LastModifyDate", true),
                new MaxFieldUser(objCSCase.ModifiedBy.FieldLabel, "ModifiedBy", objCSCase.ModifiedBy),
                new MaxFieldUser(objCSCase.Priority.FieldLabel, "Priority", objCSCase.Priority),
                new MaxField(objCSCase.Product.FieldLabel, 60028),
                new MaxField(objCSCase.ResolvedDate.FieldLabel, "ResolvedDate", true),
                new MaxFieldUser(objCSCase.ResolvedBy.FieldLabel, "ResolvedBy", objCSCase.ResolvedBy),
                new MaxFieldUser(objCSCase.Severity.FieldLabel, "Severity", objCSCase.Severity),
                new MaxFieldUser(objCSCase.Status.FieldLabel, "Status", objCSCase.Status),
                new MaxField(objCSCase.Subject.FieldLabel),   
            };

            // Create the fields list and sort the fields alphabetically:
            this.AddList(maxFieldsArray);

            // Unlike the address book entry, this list is read only after the fixed fields are
            // added and is never inspected. It goes straight to AddList.
            Valraria.Data.DetailFieldAccess detailFieldAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
            this.AddList(UdfManager.ReadUdfDefinitionList(Session, detailFieldAccess, "CSCASE", String.Empty), 1, true);  // needs to be done in fields form so we don't deal with groups

            // Same sequence as for address book entries, but with "CSCASE": set the culture, read
            // through udfAccess, sort with UDFComparer, copy into a UdfDefinitionList, propagate
            // inactive folders, then add.
            if (UDFReadAllowed)
            {
                // add the udfs to the fields list
                // get the master UDFs
                Valraria.Data.UdfAccess udfAccess = m_maxAb.CreateUdfAccess(LoginString);
                udfAccess.SetObjectCulture( MaxData.GetPortalCultureString() );
                UdfDefinitionList propagatedUdfList = new UdfDefinitionList();
                // Uses the same record type string as the detail-access read, so both UDF lists
                // describe case definitions.
                ArrayList tmpUdfList = new ArrayList(UdfManager.ReadUdfDefinitionList(Session, udfAccess, "CSCASE", string.Empty));
                tmpUdfList.Sort(new UDFComparer());
                
                for (int ixd = 0; ixd < tmpUdfList.Count; ixd++)
                {
                    propagatedUdfList.Add((Valraria.Data.UdfDefinition)tmpUdfList[ixd]);
                }

                // we need to propagate inactive folders
                udfAccess.PropagateInactiveFolders(propagatedUdfList);
                // No removals follow, so every field added here stays in the case list.
                this.AddList(propagatedUdfList, 0, false);
            }
        }
    }

    /// <summary>
    /// Opportunity fields. Six labels come from string resources rather than the Opportunity
    /// object.
    /// </summary>
    public class MaxOpportunityFields : MaxFields
    {
        /// <summary>
        /// Needs both "currentAddressBookKey" and "stringResourceMgr" in the session. Either being
        /// missing fails before any field is added.
        /// </summary>
        public MaxOpportunityFields(System.Web.SessionState.HttpSessionState Session, AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed)
        {
            Opportunity objOpportunity = new Opportunity();
            objOpportunity.SetFieldLabels(Session["currentAddressBookKey"].ToString());

            // Fetched before the array because six entries call GetString with -1 as the first
            // argument. A null here throws at the first of them.
            Valraria.Administrator.StrResourceMgr strResourceMgr
                = (Valraria.Administrator.StrResourceMgr)Session["stringResourceMgr"];

            // Several names differ from the property that supplies the label: ForecastRevenue
            // labels "Revenue", Strategy labels "StrategyKey" and TeamName labels "Team".
            // OpportunityId passes false, true rather than the three-flag form, and
            // MaxField(60045) has no label argument.
            MaxField[] maxFieldsArray = new MaxField[] 
            {
                new MaxField(strResourceMgr.GetString(-1,"FLD_OPP_PARENTNAME"), "ParentName"),
                new MaxField(objOpportunity.Category.FieldLabel, 60025),
                new MaxField(objOpportunity.CloseDate.FieldLabel, "CloseDate", true),
                new MaxField(objOpportunity.CompletionComment.FieldLabel, "CompletionComment"),
                new MaxFieldUser(objOpportunity.Reason.FieldLabel, "Reason", objOpportunity.Reason),
                new MaxField(60045),
                new MaxField(objOpportunity.ContactName.FieldLabel, "ContactName"),
                new MaxField(objOpportunity.Cost.FieldLabel, "Cost", false, true, true),
                new MaxField(objOpportunity.CreationDate.FieldLabel, "CreationDate", true),
                new MaxFieldUser(objOpportunity.Creator.FieldLabel, "Creator", objOpportunity.Creator),
                new MaxFieldUser(objOpportunity.RevenueCurrencyKey.FieldLabel, "RevenueCurrencyKey", objOpportunity.RevenueCurrencyKey),
                new MaxField(objOpportunity.Comment.FieldLabel, "Comment"),
                new MaxField(objOpportunity.OpportunityId.FieldLabel, "OpportunityId", false, true),
                new MaxField(objOpportunity.LastModifyDate.FieldLabel, "LastModifyDate", true),
                new MaxFieldUser(objOpportunity.ModifiedBy.FieldLabel, "ModifiedBy", objOpportunity.ModifiedBy),
                new MaxField(objOpportunity.NextAction.FieldLabel, "NextAction"),
                new MaxField(objOpportunity.Objective.FieldLabel, "Objective"),
                new MaxFieldUser(strResourceMgr.GetString(-1, "GEN_QSEARCH_FLD_OPP_LEADER"), "TeamLeader", objOpportunity.TeamLeader),
                new MaxField(strResourceMgr.GetString(-1, "GEN_OPP_PROB_CLOSING"), "ProbabilityClosing", false, true, true),
                new MaxField(objOpportunity.Product.FieldLabel, 60028),
                new MaxField(strResourceMgr.GetString(-1, "GEN_OPP_PROJ_CLOSE_DATE"), "EstimatedCloseDate", true),
                new MaxField(objOpportunity.ForecastRevenue.FieldLabel, "Revenue", false, true, true),
                new MaxFieldUser(objOpportunity.Rating.FieldLabel, "Rating", objOpportunity.Rating),
                new MaxField(objOpportunity.StartDate.FieldLabel, "StartDate", true),
                new MaxFieldUser(objOpportunity.Status.FieldLabel, "Status", objOpportunity.Status),
                new MaxFieldUser(objOpportunity.Strategy.FieldLabel, "StrategyKey", objOpportunity.Strategy),
                new MaxFieldUser(strResourceMgr.GetString(-1, "GEN_QSEARCH_FLD_TEAM_NAME"), "Team", objOpportunity.TeamName),
                new MaxField(strResourceMgr.GetString(-1, "FLD_OPP_USER_CLOSE_DATE"), "UserCloseDate", true),
            };

            // Create the fields list and sort the fields alphabetically:
            this.AddList(maxFieldsArray);

            // Created from the same login string as udfAccess below, but used only for the first,
            // unsorted read.
            Valraria.Data.DetailFieldAccess detailFieldAccess;
            // get the UDF - using the active address book
            detailFieldAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
            // Passed to AddList without being stored. Both reads in this constructor use
            // "OPPORTUNITY" as the record type.
            this.AddList(UdfManager.ReadUdfDefinitionList(Session, detailFieldAccess, "OPPORTUNITY", String.Empty), 1, true);  // needs to be done in fields form so we don't deal with groups

            if (UDFReadAllowed)
            {
                // add the udfs to the fields list
                // get the master UDFs
                Valraria.Data.UdfAccess udfAccess = m_maxAb.CreateUdfAccess(LoginString);
                udfAccess.SetObjectCulture( MaxData.GetPortalCultureString() );
                UdfDefinitionList propagatedUdfList = new UdfDefinitionList();
                // The second read of "OPPORTUNITY" definitions, through udfAccess. It is sorted,
                // copied and propagated exactly as in the other constructors.
                ArrayList tmpUdfList = new ArrayList(UdfManager.ReadUdfDefinitionList(Session, udfAccess, "OPPORTUNITY", string.Empty));
                tmpUdfList.Sort(new UDFComparer());
                
                for (int ixd = 0; ixd < tmpUdfList.Count; ixd++)
                {
                    propagatedUdfList.Add((Valraria.Data.UdfDefinition)tmpUdfList[ixd]);
                }

                // we need to propagate inactive folders
                udfAccess.PropagateInactiveFolders(propagatedUdfList);
                // The last add for opportunities. As with cases, nothing is removed afterwards.
                this.AddList(propagatedUdfList, 0, false);
            }
        }
    }
    /// <summary>
    /// Automated campaign fields are added one call at a time with Add rather than through an
    /// array. No null entries arise, and the Add calls fix the insertion order.
    /// </summary>
    public class MaxCampaignFields : MaxFields
    {
        /// <summary>
        /// Needs both "stringResourceMgr" and "currentAddressBookKey" in the session.
        /// </summary>
        public MaxCampaignFields(HttpSessionState session, AddressBookMaster abMaster, String loginString, Boolean udfReadAllowed)
        {
            // Supplies five labels. A missing entry casts to null, and the TeamLeader line then
            // throws at GetString.
            var resourceManger = (StrResourceMgr) session["stringResourceMgr"];
            AutomatedCampaign campaign = new AutomatedCampaign();
            // Has to run before the first FieldLabel read on the next line, so the labels come
            // from the current address book key.
            campaign.SetFieldLabels(session["currentAddressBookKey"].ToString());  //this method exists in MxAbObject  
            Add(new MaxField(campaign.CalculatedRevenueDate.FieldLabel, "CalculatedRevenueDate", true));
            Add(new MaxField(campaign.Budget.FieldLabel, "Budget", false, true, true));
            Add(new MaxFieldUser(resourceManger.GetString(-1, "GEN_QSEARCH_FLD_CAMP_LEADER"), "TeamLeader", campaign.TeamLeader));
            // This field and MaxField(60028) take only an id. The case and opportunity lists pass
            // a FieldLabel together with those same ids.
            Add(new MaxField(60025));
            Add(new MaxField(campaign.CompletionComment.FieldLabel, "CompletionComment"));
            Add(new MaxField(campaign.CompletionDate.FieldLabel, "CompletionDate", true));
            Add(new MaxFieldUser(campaign.Reason.FieldLabel, "Reason", campaign.Reason));
            Add(new MaxField(campaign.CreationDate.FieldLabel, "CreationDate", true));
            Add(new MaxFieldUser(campaign.Creator.FieldLabel, "Creator", campaign.Creator));
            Add(new MaxField(campaign.Description.FieldLabel, "Description"));
            Add(new MaxField(campaign.CampaignId.FieldLabel, "CampaignId"));
            Add(new MaxField(campaign.CalculatedInProgressRevenue.FieldLabel, "CalculatedInProgressRevenue", false, true, true));
            Add(new MaxField(campaign.LastUpdateDate.FieldLabel, "LastUpdateDate", true));
            Add(new MaxFieldUser(campaign.ModifiedBy.FieldLabel, "ModifiedBy", campaign.ModifiedBy));
            Add(new MaxField(campaign.Name.FieldLabel, "Name"));
            // Both label and name are the literal "Objective", so this label does not come from
            // SetFieldLabels or from the resource manager.
            Add(new MaxField("Objective", "Objective"));
            Add(new MaxField(60028));
            Add(new MaxField(campaign.ActualRevenue.FieldLabel, "Revenue", false, true, true));
            Add(new MaxField(campaign.CalculatedWonRevenue.FieldLabel, "CalculatedWonRevenue", false, true, true));
            Add(new MaxField(campaign.StartDate.FieldLabel, "StartDate", true));
            // The label comes from a resource string, while the property passed is StatusName; the
            // entry's name is still "Status".
            Add(new MaxFieldUser(resourceManger.GetString(-1, "GEN_CAMPAIGN_STATUS"), "Status", campaign.StatusName));
            Add(new MaxFieldUser(resourceManger.GetString(-1, "GEN_SEARCH_FLD_TEAMNAME"), "Team", campaign.Team));
            Add(new MaxFieldUser(campaign.Template.FieldLabel, "Template", campaign.Template));
            Add(new MaxFieldUser(campaign.Type.FieldLabel, "Type", campaign.Type));
            Add(new MaxField(resourceManger.GetString(-1, "GEN_OPP_PROJ_CLOSE_DATE"), "EstimatedCloseDate", true));
            Add(new MaxField(resourceManger.GetString(-1, "FLD_OPP_USER_CLOSE_DATE"), "UserCloseDate", true));
            // These five totals take their name from the property's FieldName rather than from a
            // string literal, so the name always matches what the campaign object reports.
            Add(new MaxField(campaign.TotalSent.FieldLabel, campaign.TotalSent.FieldName, false, true, true));
            Add(new MaxField(campaign.TotalSubscribers.FieldLabel, campaign.TotalSubscribers.FieldName, false, true, true));
            Add(new MaxField(campaign.TotalSubscribersOpenedEmails.FieldLabel, campaign.TotalSubscribersOpenedEmails.FieldName, false, true, true));
            Add(new MaxField(campaign.TotalSubscribersUnsubscribed.FieldLabel, campaign.TotalSubscribersUnsubscribed.FieldName, false, true, true));
            Add(new MaxField(campaign.TotalSubscribersVisitedLandingPageUrl.FieldLabel, campaign.TotalSubscribersVisitedLandingPageUrl.FieldName, false, true, true));

            // UDFS
            DetailFieldAccess detailFieldAccess = abMaster.CreateDetailFieldAccess(loginString);
            // Nothing inspects or removes entries from this list. It is added with 1, true like
            // the other detail-access lists.
            AddList(UdfManager.ReadUdfDefinitionList(session, detailFieldAccess, "CAMPAIGN", string.Empty), 1, true);
            // When false, the campaign list holds only the Add calls above and the detail-access
            // definitions.
            if (udfReadAllowed)
            {
                // add the udfs to the fields list
                var udfAccess = abMaster.CreateUdfAccess(loginString);
            // Applied before the read on the next lines, so that read happens with the portal
            // culture already set on udfAccess.
            udfAccess.SetObjectCulture( MaxData.GetPortalCultureString() );
                var propagatedUdfList = new UdfDefinitionList();
                // Copied into an ArrayList only so it can be sorted with UDFComparer. The record
                // type string matches the detail-access read.
                var tmpUdfList = new ArrayList(UdfManager.ReadUdfDefinitionList(session, udfAccess, "CAMPAIGN", string.Empty));
                tmpUdfList.Sort(new UDFComparer());
                // The loop body is the single Add on the next line. It keeps the sorted order, and
                // the cast throws for any element that is not a UdfDefinition.
                for (int ixd = 0; ixd < tmpUdfList.Count; ixd++)
                    propagatedUdfList.Add((UdfDefinition)tmpUdfList[ixd]);

                // we need to propagate inactive folders
                udfAccess.PropagateInactiveFolders(propagatedUdfList);
                // Adds the propagated list with 0, false after PropagateInactiveFolders has
                // processed it, completing the campaign fields.
                AddList(propagatedUdfList, 0, false);
            }
        }
    }
}
