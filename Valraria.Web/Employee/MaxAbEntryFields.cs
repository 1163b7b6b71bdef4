/*
 * Builds the contact field catalogue for an address book entry by filling the MaxFields list
 * inherited from the base class. Standard fields go in first. Their labels come from AbEntry,
 * Contact and Company objects set for the session's current address book, and fieldPrefix is
 * prepended to each standard key. Contact UDF definitions then fill matching reserved entries.
 * When UDF reading is allowed, every UDF definition read through a separate access object is also
 * appended as a new field. Four type ids are removed last, so the removal runs over the complete
 * list.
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
using Valraria.Portal.Shared;

namespace Valraria.Employee
{
	#region MaxAbEntryFields
	/// <summary>
	/// Retrieves an array of MaxFields from the list of the predefined Contact fields.
	/// </summary>
	public class MaxAbEntryFields : MaxFields
	{
		/// <summary>
		/// Constructor, basically sets up the info for the fields.
		/// </summary>
        public MaxAbEntryFields(HttpSessionState Session, AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed, string fieldPrefix)
		{
			// This detail-field access object feeds only the reserved-field pass below; the
			// UdfAccess created later is a separate reader used for the appended fields.
			Valraria.Data.DetailFieldAccess df = m_maxAb.CreateDetailFieldAccess(LoginString);
			UdfDefinitionList abUdfList = UdfManager.ReadUdfDefinitionList(Session, df, "ABENTRY", ""); // get the udfs for the contact record
            // The session must hold the string resource manager under this key, or the GetString
            // calls inside the array below throw NullReferenceException.
            StrResourceMgr sRsrc = (StrResourceMgr)Session["StringResourceManager"];
            
            // hasCredit becomes true only if some contact UDF definition has TypeId 59900, and the
            // loop stops at the first such definition. The flag decides whether the 59900 entry is
            // put in the array at all.
            bool hasCredit = false;
            foreach (UdfDefinition definition in abUdfList)
            {
                if(definition.TypeId == 59900)
                {
                    hasCredit = true;
                    break;
                }
            }

			AbEntry abe = new AbEntry();
			Contact c = new Contact();
            Company comp = new Company();
            // Each ToString call requires CurrentAddressBookKey in the session, and a missing
            // entry throws before any field is built. The labels must be set here because the
            // array below reads FieldLabel from these objects.
            abe.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
            abe.CurrentAddress.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			comp.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			c.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
            // Decides whether the Territory and TerritoryStatus entries are built; when it is
            // false they become null entries in the array.
            bool territoryManagementAvailable = Editions.isTerritoryManagementAvailable(Session);
            // AddList skips null entries, so IDs stay dense: if the 59900 entry is absent,
            // AccountManager gets ID 0 instead of 1. The order written here is the order of Fields
            // and hence the ID order. Entries built from a number alone can only be filled by the
            // reserved pass below if they are reserved with a matching UdfTypeId.
            MaxField[] stdFields = {
                 hasCredit ? new MaxField(59900) : null,
                 new MaxFieldUser(abe.AccountManager.FieldLabel, fieldPrefix + "AccountManager", abe.AccountManager),   
                 new MaxField(abe.CurrentAddress.AddressLine1.FieldLabel, fieldPrefix + "AddressLine1"),   
                 new MaxField(abe.CurrentAddress.AddressLine2.FieldLabel, fieldPrefix + "AddressLine2"),   
                 new MaxField(60030),   
                 new MaxField(abe.CurrentAddress.City.FieldLabel, fieldPrefix + "City"),   
                 new MaxField(c.CompanyName.FieldLabel, fieldPrefix + "CompanyName"),   
                 new MaxField(abe.CurrentAddress.Country.FieldLabel, fieldPrefix + "Country"),   
                 new MaxField(c.CreationDate.FieldLabel, fieldPrefix + "CreationDate", true),   
                 new MaxFieldUser(abe.Creator.FieldLabel, fieldPrefix + "Creator", abe.Creator),
                 new MaxField(c.Department.FieldLabel, fieldPrefix + "Department"),
                 new MaxField(c.Division.FieldLabel, fieldPrefix + "Division"),
                 new MaxField(60031),   	
                 new MaxField(c.EmailAddress1.FieldLabel, fieldPrefix + "EmailAddress1"),   
                 new MaxField(sRsrc.GetString(-1, "FLD_EMAIL_ADDR2"), fieldPrefix + "EmailAddress2"),   
                 new MaxField(sRsrc.GetString(-1, "FLD_EMAIL_ADDR3"), fieldPrefix + "EmailAddress3"),   
                 new MaxField(c.EmailAddress1Description.FieldLabel, fieldPrefix + "EmailAddress1Description"),   
                 new MaxField(c.EmailAddress2Description.FieldLabel, fieldPrefix + "EmailAddress2Description"),   
                 new MaxField(c.EmailAddress3Description.FieldLabel, fieldPrefix + "EmailAddress3Description"),	
                 new MaxField(c.FirstName.FieldLabel, fieldPrefix + "FirstName"),   
                 new MaxFieldUser(abe.Owner.FieldLabel, fieldPrefix + "Owner", abe.Owner),
                 new MaxField(c.ClientId.FieldLabel, fieldPrefix + "ClientId"),	
                 new MaxField(abe.LastModifyDate.FieldLabel, fieldPrefix + "LastModifyDate", true),   
                 new MaxField(c.LastName.FieldLabel, fieldPrefix + "LastName"),   
                 new MaxFieldUser(abe.ModifiedBy.FieldLabel, fieldPrefix + "ModifiedBy", abe.ModifiedBy),   
                 new MaxField(c.MrMs.FieldLabel, fieldPrefix + "MrMs"),   
                 new MaxField(abe.Phone1Extension.FieldLabel, fieldPrefix + "Phone1Extension"),   
                 new MaxField(abe.Phone1.FieldLabel, fieldPrefix + "Phone1"),   
                 new MaxField(abe.Phone1Description.FieldLabel, fieldPrefix + "Phone1Description"),   
                 new MaxField(abe.Phone2Extension.FieldLabel, fieldPrefix + "Phone2Extension"),   
                 new MaxField(abe.Phone2.FieldLabel, fieldPrefix + "Phone2"),	
                 new MaxField(abe.Phone2Description.FieldLabel, fieldPrefix + "Phone2Description"),   
                 new MaxField(abe.Phone3Extension.FieldLabel, fieldPrefix + "Phone3Extension"),   
                 new MaxField(abe.Phone3.FieldLabel, fieldPrefix + "Phone3"),   
                 new MaxField(abe.Phone3Description.FieldLabel, fieldPrefix + "Phone3Description"),   
                 new MaxField(abe.Phone4Extension.FieldLabel, fieldPrefix + "Phone4Extension"),   
                 new MaxField(abe.Phone4.FieldLabel, fieldPrefix + "Phone4"),   
                 new MaxField(abe.Phone4Description.FieldLabel, fieldPrefix + "Phone4Description"),   
                 new MaxField(60035),
                 new MaxField(c.Position.FieldLabel, fieldPrefix + "Position"),	
                 new MaxFieldUser(abe.ReadAccess.FieldLabel, fieldPrefix + "ReadAccess", abe.ReadAccess),
                 new MaxFieldAbEntry(sRsrc.GetString(-1, "FLD_REPORT_TO"), fieldPrefix + "ReportsTo", "?type=contacts_only&partners=0"),   
                 new MaxField(c.Salutation.FieldLabel, fieldPrefix + "Salutation"),   
                 new MaxField(abe.CurrentAddress.StateProvince.FieldLabel, fieldPrefix + "StateProvince"),   
                 territoryManagementAvailable ? new MaxFieldUser(comp.Territory.FieldLabel, fieldPrefix + "Territory", comp.Territory) : null,
                 territoryManagementAvailable ? new MaxFieldUser(comp.TerritoryStatus.FieldLabel, fieldPrefix + "TerritoryStatus", comp.TerritoryStatus) :null,
                 new MaxField(sRsrc.GetString(-1, "FLD_AB_WEBSITE"), fieldPrefix + "Website"),   
                 new MaxField(abe.CurrentAddress.ZipCode.FieldLabel, fieldPrefix + "ZipCode")    	
			};
			AddList(stdFields);

            // This call adds no new fields. Each definition only updates an already-listed
            // reserved field whose UdfTypeId equals its TypeId, setting Class 1 and recomputing
            // its ID. Definitions without such a field are skipped.
            AddList(abUdfList, 1, true);

			// check for UDFs
            if (UDFReadAllowed)
            {
                UdfAccess ua = m_maxAb.CreateUdfAccess(LoginString);
                // The portal culture is set on the access object before the definitions are read
                // through it below.
                ua.SetObjectCulture(MaxData.GetPortalCultureString());

                UdfDefinitionList resortedFields = new UdfDefinitionList();
                // The definitions are sorted with UDFComparer in an ArrayList copy, then copied
                // back into a UdfDefinitionList because PropagateInactiveFolders and AddList take
                // that type.
                ArrayList unsortedFields = new ArrayList(UdfManager.ReadUdfDefinitionList(Session, ua, "ABENTRY", ""));
                unsortedFields.Sort(new UDFComparer());

                for (int x = 0; x < unsortedFields.Count; x++)
                {
                    resortedFields.Add( (UdfDefinition) unsortedFields[x] );
                }

                ua.PropagateInactiveFolders(resortedFields);
                // Each sorted definition is appended as a new Class 0 field after the standard
                // ones, so IDs continue on: with 40 fields already present, the first UDF gets ID
                // 40.
                AddList(resortedFields, 0, false);
            }

            // Each call removes only the first field with that UdfTypeId, if there is one, and
            // renumbers the rest. Running these after both UDF passes makes fields from every pass
            // candidates.
            RemoveFromList (58850);
            RemoveFromList (58852);
            RemoveFromList (58853);
            RemoveFromList (58851);
		}
	}
	#endregion
}
