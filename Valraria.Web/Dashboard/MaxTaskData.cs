/*
 * Builds two dashboard field lists, one for tasks and one for quotas, as MaxFields collections
 * whose entries pair a display label with a field key. Labels come from data-object templates
 * after SetFieldLabels applies the custom label settings for the address book key held in session,
 * or from the string resource manager also held in session. The task list then appends
 * user-defined field definitions read for "TASK", while the quota list is a fixed sequence. Both
 * constructors need the session to hold currentAddressBookKey and stringResourceMgr.
 */
using System;
using System.Web.SessionState;
using Valraria;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Dashboard
{
	#region MaxField Lists

	public class MaxTaskFields : MaxFields
	{
		/// <summary>
		/// Session["currentAddressBookKey"] must be set, since each SetFieldLabels call converts it
		/// with ToString and a missing key throws. UDFReadAllowed only decides whether the second,
		/// sorted set of definitions is added.
		/// </summary>
		public MaxTaskFields( HttpSessionState Session, AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed ) 
		{
			// These objects serve only as label sources: after SetFieldLabels, each property's
			// FieldLabel carries the address book's custom label.
			Opportunity			opp		= new Valraria.Data.Opportunity();
			AbEntry				ae		= new Valraria.Data.AbEntry();
			CSCase				csc		= new Valraria.Data.CSCase();
			Company				com		= new Valraria.Data.Company();
			Contact				con		= new Valraria.Data.Contact();
			Task				tsk		= new Valraria.Data.Task();

			// apply any custom field label settings
			opp.SetFieldLabels(  Session["currentAddressBookKey"].ToString() );
			ae.SetFieldLabels(   Session["currentAddressBookKey"].ToString() );
			csc.SetFieldLabels(  Session["currentAddressBookKey"].ToString() );
			com.SetFieldLabels(  Session["currentAddressBookKey"].ToString() );
			con.SetFieldLabels(  Session["currentAddressBookKey"].ToString() );
			tsk.SetFieldLabels(  Session["currentAddressBookKey"].ToString() );
			StrResourceMgr rm	= (StrResourceMgr)Session["stringResourceMgr"];

			// The second and third e-mail entries reuse the first address's label with a suffix,
			// so a label of "E-mail" yields "E-mail 2" and "E-mail 3". The website label comes
			// from a resource string, not a data object.
			MaxField[] fields = 
			{
				new MaxFieldUser(ae.AccountManager.FieldLabel ,"AccountManager", ae.AccountManager),
				new MaxField(ae.CurrentAddress.AddressLine1.FieldLabel, "AddressLine1"),
				new MaxField(ae.CurrentAddress.AddressLine2.FieldLabel, "AddressLine2"),
				new MaxField(csc.CaseNumber.FieldLabel, "CaseNumber"),
				new MaxField(csc.Subject.FieldLabel,"CaseSubject"),
				new MaxField(ae.CurrentAddress.City.FieldLabel , "City"),				
	
				new MaxField(com.CompanyName.FieldLabel, "Company/Individual"),

				new MaxField(tsk.Completed.FieldLabel,"Completed"),
				new MaxField(con.CompanyName.FieldLabel,"Contact/Individual"),
				new MaxField(ae.CurrentAddress.Country.FieldLabel, "Country"),

				new MaxField(tsk.CreationDate.FieldLabel,"CreationDate"),
				new MaxField(tsk.Creator.FieldLabel,"Creator"),
				new MaxField(tsk.DateTime.FieldLabel ,"Date", true),

				new MaxField(con.EmailAddress1.FieldLabel,"EmailAddress1"),
				new MaxField(con.EmailAddress1.FieldLabel + " 2","EmailAddress2"),
				new MaxField(con.EmailAddress1.FieldLabel + " 3","EmailAddress3"),
				new MaxField(con.EmailAddress1Description.FieldLabel,"EmailAddress1Description"),
				new MaxField(con.EmailAddress2Description.FieldLabel,"EmailAddress2Description"),
				new MaxField(con.EmailAddress3Description.FieldLabel,"EmailAddress3Description"),

				new MaxField(opp.CloseDate.FieldLabel ,"EndDate"),

				new MaxField(opp.Objective.FieldLabel ,"OpportunityObjective"),

				new MaxField(ae.Phone1.FieldLabel,"Phone1"),
				new MaxField(ae.Phone1Description.FieldLabel,"Phone1Description"),
				new MaxField(ae.Phone1Extension.FieldLabel,"Phone1Extension"),
				new MaxField(ae.Phone2.FieldLabel,"Phone2"),
				new MaxField(ae.Phone2Description.FieldLabel,"Phone2Description"),
				new MaxField(ae.Phone2Extension.FieldLabel,"Phone2Extension"),
				new MaxField(ae.Phone3.FieldLabel,"Phone3"),
				new MaxField(ae.Phone3Description.FieldLabel,"Phone3Description"),
				new MaxField(ae.Phone3Extension.FieldLabel,"Phone3Extension"),
				new MaxField(ae.Phone4.FieldLabel,"Phone4"),
				new MaxField(ae.Phone4Description.FieldLabel,"Phone4Description"),
				new MaxField(ae.Phone4Extension.FieldLabel,"Phone4Extension"),
				
				new MaxField(csc.Priority.FieldLabel,"Priority"),
	
				new MaxField(ae.ReadAccess.FieldLabel ,"ReadAccess"),
				new MaxField(ae.CurrentAddress.StateProvince.FieldLabel ,"State/Prov"),
				new MaxField(rm.GetString(-1, "FLD_AB_WEBSITE"), "Website"),
				new MaxField(ae.CurrentAddress.ZipCode.FieldLabel, "ZipCode")
			};

			AddList(fields);

			// This first UDF pass runs whatever UDFReadAllowed is, uses detail-field access for
			// this login, and is added with the arguments 1 and true.
			DetailFieldAccess udfAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
			AddList(UdfManager.ReadUdfDefinitionList(Session, udfAccess, "TASK", string.Empty), 1, true);

			if(UDFReadAllowed)
			{
				// The second pass reads through UDF-definition access set to the portal culture.
				UdfAccess defAccess = m_maxAb.CreateUdfAccess(LoginString);
				defAccess.SetObjectCulture(MaxData.GetPortalCultureString());

				UdfDefinitionList udfDefList = new UdfDefinitionList();
				// The definitions are copied into an ArrayList so UDFComparer can sort them, then
				// copied in sorted order into a UdfDefinitionList, which is the type
				// PropagateInactiveFolders takes.
				System.Collections.ArrayList readDefList = new System.Collections.ArrayList(UdfManager.ReadUdfDefinitionList(Session, defAccess, "TASK", string.Empty));

				//-------------------------------------------
				// Sort the definitions.
				//-------------------------------------------		 			
				readDefList.Sort(new Comparers.UDFComparer());
				for(int i = 0; i < readDefList.Count; i++)
				{
					udfDefList.Add((UdfDefinition)readDefList[i]);
				}

				// Inactive-folder state is propagated before the definitions are added, so the
				// added list already reflects it.
				defAccess.PropagateInactiveFolders(udfDefList);
				AddList(udfDefList, 0, false);
				
			}
		}
	}
    public class MaxQuotaFields : MaxFields
    {
        /// <summary>
        /// The first seven labels come from a Quota whose custom labels are applied from the
        /// session's address book key. The forecast, closed and lost sales fields and their
        /// percentages take resource strings. Entries appear in the order of the Add calls.
        /// </summary>
        public MaxQuotaFields(HttpSessionState session, AddressBookMaster abMaster, string loginString, bool udfReadAllowed)
        {

            StrResourceMgr rm = (StrResourceMgr)session["stringResourceMgr"];
            Quota quota = new Quota();
            quota.SetFieldLabels(session["currentAddressBookKey"].ToString());

            Add(new MaxField(quota.Name.FieldLabel, "Name"));
            Add(new MaxField(quota.FiscalYear.FieldLabel, "FiscalYear"));
            // QuotaValue and the eight sales figures below share the flag pattern (false, true,
            // true); the date fields pass only true.
            Add(new MaxField(quota.QuotaValue.FieldLabel, "QuotaValue", false, true, true));
            Add(new MaxField(quota.Creator.FieldLabel, "Creator"));
            Add(new MaxField(quota.CreationDate.FieldLabel, "CreationDate", true));
            Add(new MaxField(quota.ModifiedBy.FieldLabel, "ModifiedBy"));
            Add(new MaxField(quota.LastModifyDate.FieldLabel, "LastModifyDate", true));

            Add(new MaxField(rm.GetString(-1, "GEN_SEARCH_FLD_QUOTA_FORECAST_SALES_WEIGHTED"), "ForecastSalesWeighted", false, true, true ));
            Add(new MaxField(rm.GetString(-1, "GEN_SEARCH_FLD_QUOTA_FORECAST_SALES_WEIGHTED_PERCENTAGE"), "ForecastSalesWeightedPercentage", false, true, true));
            Add(new MaxField(rm.GetString(-1, "GEN_SEARCH_FLD_QUOTA_FORECAST_SALES_UNWEIGHTED"), "ForecastSalesUnweighted", false, true, true));
            Add(new MaxField(rm.GetString(-1, "GEN_SEARCH_FLD_QUOTA_FORECAST_SALES_UNWEIGHTED_PERCENTAGE"), "ForecastSalesUnweightedPercentage", false, true, true));
            Add(new MaxField(rm.GetString(-1, "GEN_SEARCH_FLD_QUOTA_CLOSED_SALES"), "ClosedSales", false, true, true));
            Add(new MaxField(rm.GetString(-1, "GEN_SEARCH_FLD_QUOTA_CLOSED_SALES_PERCENTAGE"), "ClosedSalesPercentage", false, true, true));
            Add(new MaxField(rm.GetString(-1, "GEN_SEARCH_FLD_QUOTA_LOST_SALES"), "LostSales", false, true, true));
            Add(new MaxField(rm.GetString(-1, "GEN_SEARCH_FLD_QUOTA_LOST_SALES_PERCENTAGE"), "LostSalesPercentage", false, true, true));
        }
    }
	#endregion MaxField Lists

}
