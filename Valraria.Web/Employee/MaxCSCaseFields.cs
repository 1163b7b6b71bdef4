/*
 * Builds the field catalogue for a case record in the inherited MaxFields list. It first adds
 * standard fields labelled from a CSCase set for the session's current address book. It then runs
 * the reserved-field pass over the CSCASE definitions, and finally, only when UDF reading is
 * allowed, appends every CSCASE definition as a new field. Keys carry no prefix and nothing is
 * removed afterwards.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Employee;
using Valraria.Employee.Comparers;

namespace Valraria.Employee
{
	#region MaxCSCaseFields
	/// <summary>
	/// Retrieves an array of MaxFields from the list of the predefined Case fields.
	/// </summary>
	public class MaxCSCaseFields : MaxFields
	{
        public MaxCSCaseFields(HttpSessionState Session, AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed)
		{
			CSCase c = new CSCase();
			// Labels must be set before the array reads FieldLabel, and CurrentAddressBookKey must
			// be in the session or ToString throws.
			c.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

        // No entry is null, so array order becomes ID order: ArticleNumber gets ID 0, AssignedTo 1
        // and so on. The entries built from 60025 and 60028 alone can only be filled by the
        // reserved pass if they are reserved with that UdfTypeId.
        MaxField[] stdFields = {
			new MaxField (c.ArticleNumber.FieldLabel, "ArticleNumber", false, false, false),
			new MaxFieldUser (c.AssignedTo.FieldLabel, "AssignedTo", c.AssignedTo),
			new MaxField (c.BillableTime.FieldLabel, "BillableTime", false, true, true),
			new MaxField (c.BillingRate.FieldLabel, "BillingRate", false, true, true),
			new MaxFieldUser (c.FeeType.FieldLabel, "FeeType", c.FeeType),
			new MaxField (c.Fee.FieldLabel, "Fee", false, true, true),
			new MaxField (c.CaseNumber.FieldLabel, "CaseNumber"),
			new MaxFieldUser (c.Origin.FieldLabel, "Origin", c.Origin),
            new MaxFieldUser (c.CaseOwner.FieldLabel, "CaseOwner", c.CaseOwner),
			new MaxFieldUser (c.Queue.FieldLabel, "Queue", c.Queue),
			new MaxFieldUser (c.Reason.FieldLabel, "Reason", c.Reason),
			new MaxFieldUser (c.Type.FieldLabel, "Type", c.Type),
			new MaxField (60025),
			new MaxField (c.ParentName.FieldLabel, "ParentName"),
			new MaxField (c.ContactName.FieldLabel, "ContactName", false, false),
			new MaxFieldUser (c.Creator.FieldLabel, "Creator", c.Creator),
			new MaxField (c.CreationDate.FieldLabel, "CreationDate", true),
			new MaxField (c.Description.FieldLabel, "Description"),
			new MaxField (c.DeadlineDate.FieldLabel, "DeadlineDate", true),
			new MaxField (c.LastModifyDate.FieldLabel, "LastModifyDate", true),
			new MaxFieldUser (c.ModifiedBy.FieldLabel, "ModifiedBy", c.ModifiedBy),
			new MaxFieldUser (c.Priority.FieldLabel, "Priority", c.Priority),
			new MaxField (60028),
			new MaxField (c.ResolvedDate.FieldLabel, "ResolvedDate", true),
			new MaxFieldUser (c.ResolvedBy.FieldLabel, "ResolvedBy", c.ResolvedBy),
			new MaxFieldUser (c.Severity.FieldLabel, "Severity", c.Severity),
			new MaxFieldUser (c.Status.FieldLabel, "Status", c.Status),
			new MaxField (c.Subject.FieldLabel, "Subject")
        };
			// add the standard fields
			AddList(stdFields);

			DetailFieldAccess df = m_maxAb.CreateDetailFieldAccess(LoginString);
            // This pass updates matching reserved fields in place with Class 1 and appends
            // nothing; definitions with no reserved match are ignored.
            AddList(UdfManager.ReadUdfDefinitionList(Session, df, "CSCASE", ""), 1, true);

			// check for UDFs
            if (UDFReadAllowed)
            {
                UdfAccess ua = m_maxAb.CreateUdfAccess(LoginString);
                // The culture is set on the access object before the read below goes through it.
                ua.SetObjectCulture(MaxData.GetPortalCultureString());

                UdfDefinitionList resortedFields = new UdfDefinitionList();
                ArrayList unsortedFields = new ArrayList(UdfManager.ReadUdfDefinitionList(Session, ua, "CSCASE", ""));
                // The definitions are sorted in an ArrayList copy and copied back, because
                // PropagateInactiveFolders and AddList take a UdfDefinitionList.
                unsortedFields.Sort(new UDFComparer());

                for (int x = 0; x < unsortedFields.Count; x++)
                {
                    resortedFields.Add((UdfDefinition)unsortedFields[x]);
                }

                ua.PropagateInactiveFolders(resortedFields);
                // Each definition becomes a new Class 0 field appended after the standard ones,
                // with its ID continuing from the last standard index.
                AddList(resortedFields, 0, false);
            }
		}
	}
	#endregion
}
