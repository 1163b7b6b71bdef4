/*
 * Builds the field catalogue for CSCase records in the same steps as the address book version. It
 * sets labels from the session's address book key on a template CSCase and adds a fixed list of 25
 * basic fields. It then runs a reserved-only pass over system udf definitions and, when
 * UDFReadAllowed is true, appends the user's udfs as new fields.
 */
using System;
using Valraria.Data;
using System.Web.SessionState;
using System.Collections;

namespace Valraria.External
{
	public class CSCaseFields : MaxFields
	{
		/// <summary>
		/// Creates a new instance of the CSCaseFields
		/// </summary>
		/// <param name="m_maxAb">A Valraria.Data.AddressBookMaster instance.</param>
		/// <param name="LoginString">The login string for the current user.</param>
		/// <param name="UDFReadAllowed">Determines whether the user can read udf information.</param>
		public CSCaseFields(AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed, HttpSessionState session)
		{
			CSCase CaseTemplate = new CSCase();
			// Labels must be set before the array is built, because each initializer reads a
			// FieldLabel. A missing CurrentAddressBookKey session entry makes ToString throw.
			CaseTemplate.SetFieldLabels(session["CurrentAddressBookKey"].ToString());
			//-----------------------Basic Fields-----------------------
			MaxField[] BasicFields = 
				{
					new MaxFieldUser(CaseTemplate.AssignedTo.FieldLabel,"AssignedTo",CaseTemplate.AssignedTo),
					new MaxField(CaseTemplate.BillableTime.FieldLabel, "BillableTime", false, true),
					new MaxField(CaseTemplate.BillingRate.FieldLabel, "BillingRate", false, true),
					new MaxFieldUser(CaseTemplate.FeeType.FieldLabel,"FeeType",CaseTemplate.FeeType),
					new MaxField(CaseTemplate.CaseNumber.FieldLabel, "CaseNumber"),
					new MaxField(CaseTemplate.Origin.FieldLabel, "Origin"),
					new MaxFieldUser(CaseTemplate.CaseOwner.FieldLabel,"CaseOwner",CaseTemplate.CaseOwner),
					new MaxField(CaseTemplate.Queue.FieldLabel, "Queue"),
					new MaxField(CaseTemplate.Reason.FieldLabel, "Reason"),
					new MaxField(CaseTemplate.Type.FieldLabel, "Type"),
					new MaxFieldUser(CaseTemplate.Category.FieldLabel,"Category",CaseTemplate.Category),
					new MaxField("Company / Individual", "CompanyIndividual"),
					new MaxField(CaseTemplate.ContactName.FieldLabel, "ContactKey", false,true),
					new MaxFieldUser(CaseTemplate.Creator.FieldLabel,"Creator",CaseTemplate.Creator),
					new MaxField(CaseTemplate.CreationDate.FieldLabel, "CreationDate", true),
					new MaxField(CaseTemplate.Description.FieldLabel, "Description"),
					new MaxField(CaseTemplate.DeadlineDate.FieldLabel, "DeadlineDate", true),
					new MaxField(CaseTemplate.LastModifyDate.FieldLabel, "LastModifyDate", true),
					new MaxFieldUser(CaseTemplate.ModifiedBy.FieldLabel,"ModifiedBy",CaseTemplate.ModifiedBy),
					new MaxFieldUser(CaseTemplate.Priority.FieldLabel,"Priority",CaseTemplate.Priority),
					new MaxFieldUser(CaseTemplate.Product.FieldLabel,"Product",CaseTemplate.Product),
					new MaxField(CaseTemplate.ResolvedDate.FieldLabel, "ResolvedDate", true),
					new MaxFieldUser(CaseTemplate.ResolvedBy.FieldLabel,"ResolvedBy",CaseTemplate.ResolvedBy),
					new MaxFieldUser(CaseTemplate.Severity.FieldLabel,"Severity",CaseTemplate.Severity),
					new MaxField(CaseTemplate.Subject.FieldLabel, "Subject")				
				};
			// Fields get IDs 0 to 24 in array order, so AssignedTo is 0 and Subject is 24. The
			// ContactName label is stored under the key ContactKey, which is the string
			// GetFieldByID must be given.
			AddList(BasicFields);
			//-----------------------System UDFs-----------------------
			string mKey = (new CSCase()).Key;
			DetailFieldAccess UDFAccessor = m_maxAb.CreateDetailFieldAccess(LoginString);
			// Reserved-only pass: each system udf definition only updates an existing reserved
			// field with a matching UdfTypeId and sets its Class to 1. Unmatched definitions are
			// skipped.
			AddList(UDFAccessor.ReadUdfDefinitionList(mKey),1,true);
			//-----------------------User UDFs-----------------------
			if (UDFReadAllowed)
			{
				UdfAccess UserUDFAccessor;	//user udfs
				UserUDFAccessor = m_maxAb.CreateUdfAccess(LoginString);
				// Appended with Class 0 after the 25 basic fields, so the first user udf gets ID
				// 25.
				AddList(UserUDFAccessor.ReadUdfDefinitionList(mKey),0,false);
			}
		}
	}
}
