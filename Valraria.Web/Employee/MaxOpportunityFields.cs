/*
 * Builds the opportunity field catalogue in the inherited MaxFields list. Standard fields are
 * labelled either from an Opportunity set for the session's current address book or from the
 * session's string resource manager. Next comes the reserved-field pass over the OPPORTUNITY
 * definitions. When UDF reading is allowed, every OPPORTUNITY definition is then appended as a new
 * field. Keys carry no prefix and no fields are removed afterwards.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Text;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Employee;
using Valraria.Employee.Comparers;

namespace Valraria.Employee
{
	#region MaxOpportunityFields
	/// <summary>
	/// Retrieves an array of MaxFields from the list of the predefined Opportunity fields.
	/// </summary>
	public class MaxOpportunityFields : MaxFields
	{
        public MaxOpportunityFields(HttpSessionState Session, AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed)
		{
			Opportunity m_opp = new Opportunity();
			// CurrentAddressBookKey must be in the session, or ToString throws before any field is
			// built.
			m_opp.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
            // Entries whose labels do not come from m_opp use this manager, so the session must
            // hold it under StringResourceManager.
            StrResourceMgr sRsrc = (StrResourceMgr)Session["StringResourceManager"];

            // No entry here is null, so IDs follow array order: ParentName gets 0, the 60025 entry
            // 1 and CloseDate 2. The numeric entries can only be filled by the reserved pass if
            // they are reserved with a matching UdfTypeId.
            MaxField[] stdFields = {
				new MaxField (sRsrc.GetString(-1, "FLD_OPP_PARENTNAME"), "ParentName"),   
				new MaxField (60025),   
				new MaxField (m_opp.CloseDate.FieldLabel, "CloseDate", true),   
				new MaxField (m_opp.CompletionComment.FieldLabel, "CompletionComment"),   
				new MaxFieldUser (m_opp.Reason.FieldLabel, "Reason", m_opp.Reason),   
				new MaxField (60045),   
				new MaxField (m_opp.ContactName.FieldLabel, "ContactName"),   
				new MaxField (m_opp.Cost.FieldLabel, "Cost", false, true, true),   
				new MaxField (m_opp.CreationDate.FieldLabel, "CreationDate", true),   
				new MaxFieldUser (m_opp.Creator.FieldLabel, "Creator", m_opp.Creator),   
				new MaxFieldUser (m_opp.RevenueCurrencyKey.FieldLabel, "RevenueCurrencyKey", m_opp.RevenueCurrencyKey),   
				new MaxField (m_opp.Comment.FieldLabel, "Comment"),   
				new MaxField (m_opp.OpportunityId.FieldLabel, "OpportunityId", false, true),   
				new MaxField (m_opp.LastModifyDate.FieldLabel, "LastModifyDate", true),   
				new MaxFieldUser (m_opp.ModifiedBy.FieldLabel, "ModifiedBy", m_opp.ModifiedBy),   
				new MaxField (m_opp.NextAction.FieldLabel, "NextAction"),   
				new MaxField (m_opp.Objective.FieldLabel, "Objective"),   
				new MaxFieldUser (sRsrc.GetString(-1, "GEN_QSEARCH_FLD_OPP_LEADER"), "TeamLeader", m_opp.TeamLeader),   
				new MaxField (sRsrc.GetString(-1, "GEN_OPP_PROB_CLOSING"), "ProbabilityClosing", false, true, true),   
				new MaxField (60028),   
				new MaxField (sRsrc.GetString(-1, "GEN_OPP_PROJ_CLOSE_DATE"), "EstimatedCloseDate", true),   
				new MaxField (m_opp.ForecastRevenue.FieldLabel, "ActualRevenue", false, true, true),   
				new MaxFieldUser (m_opp.Rating.FieldLabel, "Rating", m_opp.Rating),   
				new MaxField (m_opp.StartDate.FieldLabel, "StartDate", true),   
				new MaxFieldUser (m_opp.Strategy.FieldLabel, "StrategyKey", m_opp.Strategy),   
				new MaxFieldUser (sRsrc.GetString(-1, "GEN_QSEARCH_FLD_TEAM_NAME"), "Team", m_opp.TeamName),   
				new MaxField (sRsrc.GetString(-1, "FLD_OPP_USER_CLOSE_DATE"), "UserCloseDate", true)    	
            };
			AddList(stdFields);

			DetailFieldAccess df = m_maxAb.CreateDetailFieldAccess(LoginString);
            // In this reserved pass, matching reserved fields get Class 1 and a recomputed ID;
            // nothing is appended.
            AddList(UdfManager.ReadUdfDefinitionList(Session, df, "OPPORTUNITY", ""), 1, true);

            // check for UDFs
            if (UDFReadAllowed)
            {
                UdfAccess ua = m_maxAb.CreateUdfAccess(LoginString);
                // The culture is set on the access object before the read below goes through it.
                ua.SetObjectCulture(MaxData.GetPortalCultureString());

                UdfDefinitionList resortedFields = new UdfDefinitionList();
                ArrayList unsortedFields = new ArrayList(UdfManager.ReadUdfDefinitionList(Session, ua, "OPPORTUNITY", ""));
                // The definitions are sorted as an ArrayList and copied back into the list type
                // that PropagateInactiveFolders and AddList accept.
                unsortedFields.Sort(new UDFComparer());

                for (int x = 0; x < unsortedFields.Count; x++)
                {
                    resortedFields.Add((UdfDefinition)unsortedFields[x]);
                }

                ua.PropagateInactiveFolders(resortedFields);
                // Each definition is appended as a Class 0 field after the standard fields, with
                // its ID continuing from the last standard index.
                AddList(resortedFields, 0, false);
            }
		}
	}
	#endregion
}
