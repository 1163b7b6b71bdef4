/*
 * Builds the field catalogue for address book entries. The constructor loads labels for the
 * current address book into a throwaway AbEntry and Contact, then adds a fixed list of basic
 * fields. Next, system udf definitions fill in matching reserved fields. Last, when allowed, the
 * user's own udfs are appended as new fields. The order matters because the reserved pass in
 * MaxFields only updates fields already in the list and never adds any. Field IDs come from list
 * position, so the basic fields take IDs 0 to 41 and user udfs follow.
 */
using Valraria.Data;
using System.Web.SessionState;

namespace Valraria.External
{
	public class AbEntryFields : MaxFields
	{
		/// <summary>
		/// Creates a new instance of the AbEntryFields class.
		/// </summary>
		/// <param name="m_maxAb">A Valraria.Data.AddressBookMaster instance.</param>
		/// <param name="LoginString">The login string for the current user.</param>
		/// <param name="UDFReadAllowed">Determines whether the user can read udf information.</param>
		public AbEntryFields(AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed, HttpSessionState session)
		{
			// Entry is used only as a source of labels. SetFieldLabels must run before the array
			// below, because every initializer reads a FieldLabel. The session must hold
			// CurrentAddressBookKey, since ToString on a missing entry throws a
			// NullReferenceException.
			AbEntry Entry = new AbEntry();
			Entry.SetFieldLabels(session["CurrentAddressBookKey"].ToString());
			Contact Cont = new Contact();	//contact used to get labels for contact fields
			// Contact labels are set from the same session key as Entry's.
			Cont.SetFieldLabels(session["CurrentAddressBookKey"].ToString());
			//-----------------------Basic Fields-----------------------
			MaxField[] BasicFields = 
				{
					//ACCOUNT MANAGER
					new MaxFieldUser(Entry.AccountManager.FieldLabel,"AccountManager",Entry.AccountManager),
					new MaxField(Entry.CurrentAddress.AddressLine1.FieldLabel, "AddressLine1"),
					new MaxField(Entry.CurrentAddress.AddressLine2.FieldLabel, "AddressLine2"),
					new MaxField(60030),	//this is stored as a udf
					new MaxField(Entry.CurrentAddress.City.FieldLabel, "City"),
					new MaxField(Cont.CompanyName.FieldLabel, "CompanyName"),
					new MaxField(Entry.CurrentAddress.Country.FieldLabel, "Country"),
					new MaxField(Entry.CreationDate.FieldLabel, "CreationDate", true),
					new MaxFieldUser(Entry.Creator.FieldLabel,"Creator",Entry.Creator),
					new MaxField(Entry.Department.FieldLabel, "Department"),
					new MaxField(Entry.Division.FieldLabel, "Division"),
					new MaxField(60031),
					new MaxField(Entry.EmailAddress1.FieldLabel, "EmailAddress1"),
					new MaxField(Entry.EmailAddress1Description.FieldLabel, "EmailAddress1Description"),
					new MaxField(Entry.EmailAddress2Description.FieldLabel, "EmailAddress2Description"),
					new MaxField(Entry.EmailAddress3Description.FieldLabel, "EmailAddress3Description"),
					new MaxField(Cont.FirstName.FieldLabel, "FirstName"),
					new MaxField(Entry.ClientId.FieldLabel, "ClientId"),
					new MaxField(Entry.LastModifyDate.FieldLabel, "LastModifyDate", true),
					new MaxField(Cont.LastName.FieldLabel, "LastName"),
					new MaxFieldUser(Entry.ModifiedBy.FieldLabel,"ModifiedBy",Entry.ModifiedBy),
					new MaxField(Cont.MrMs.FieldLabel, "MrMs"),
					new MaxFieldUser(Entry.Owner.FieldLabel,"Owner",Entry.Owner),
					new MaxField(Entry.Phone1Extension.FieldLabel, "Phone1Extension"),
					new MaxField(Entry.Phone1.FieldLabel, "Phone1"),
					new MaxField(Entry.Phone1Description.FieldLabel, "Phone1Description"),
					new MaxField(Entry.Phone2Extension.FieldLabel, "Phone2Extension"),
					new MaxField(Entry.Phone2.FieldLabel, "Phone2"),
					new MaxField(Entry.Phone2Description.FieldLabel, "Phone2Description"),
					new MaxField(Entry.Phone3Extension.FieldLabel, "Phone3Extension"),
					new MaxField(Entry.Phone3.FieldLabel, "Phone3"),
					new MaxField(Entry.Phone3Description.FieldLabel, "Phone3Description"),
					new MaxField(Entry.Phone4Extension.FieldLabel, "Phone4Extension"),
					new MaxField(Entry.Phone4.FieldLabel, "Phone4"),
					new MaxField(Entry.Phone4Description.FieldLabel, "Phone4Description"),
					new MaxField(60035),			//stored as a udf
					new MaxField(Cont.Position.FieldLabel, "Position"),
					new MaxField(Cont.ReportsTo.FieldLabel, "ReportsTo"),
					new MaxField(Cont.Salutation.FieldLabel, "Salutation"),
					new MaxField(Entry.CurrentAddress.StateProvince.FieldLabel, "StateProvince"),
					new MaxField("Website","Website"),
					new MaxField(Entry.CurrentAddress.ZipCode.FieldLabel, "ZipCode")
				};
			// AddFieldToArray gives each field its list index as ID, so AccountManager gets 0 and
			// ZipCode, the 42nd entry, gets 41.
			AddList(BasicFields);
			//-----------------------System UDFs-----------------------
			DetailFieldAccess UDFAccessor;
			UDFAccessor = m_maxAb.CreateDetailFieldAccess(LoginString);
			// The key of a fresh AbEntry selects which udf definitions both passes below read.
			string mKey = (new AbEntry()).Key;
			// Class 1 with reservedOnly true: a definition updates an existing field only when
			// that field is reserved and its UdfTypeId equals the definition's TypeId. Any other
			// definition is dropped, and no field is added.
			AddList(UDFAccessor.ReadUdfDefinitionList(mKey), 1, true);
			//-----------------------User UDFs-----------------------
			if (UDFReadAllowed)
			{
				UdfAccess UserUDFAccessor;	//user udfs
				UserUDFAccessor = m_maxAb.CreateUdfAccess(LoginString);
				// User udfs are appended as new fields with Class 0, so their IDs continue after
				// the basic fields; the first gets 42 when the list held only those 42.
				AddList(UserUDFAccessor.ReadUdfDefinitionList(mKey), 0, false);
			}
		}
	}
}
