/*
 * Holds the options for filtering an action plan: four module switches all on by default, a date
 * range and a Hashtable of users, with a constant naming its session slot.
 */
using System;
using System.Collections;

namespace Valraria.Employee
{
	public class ActionPlanFilter
	{
		public const string ActionPlanFilterSessionID = "ActionPlan!_Filter";
		public bool ABModule;
		public bool OpportunityModule;
		public bool CSCaseModule;
		public bool CampaignModule;
		public DateTime FromDate;
		public DateTime UntilDate;
		public Hashtable Users;
		
		public ActionPlanFilter()
		{
			Users = new Hashtable();
			FromDate =new DateTime();
			UntilDate = new DateTime();					
			ABModule = true;
			OpportunityModule = true;
			CSCaseModule = true;
			CampaignModule = true;
		}
	}
}
