/*
 * Declares a serializable MxList of Opportunity items, gives OpportunityAccess a login-string
 * constructor over MxAbAccess, and adds its AddressBookMaster factory.
 */
using System;

namespace Valraria.Data
{
	[Serializable]
	public class OpportunityList : MxList<Opportunity> { }

	public partial class OpportunityAccess : MxAbAccess
	{
		public OpportunityAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public OpportunityAccess CreateOpportunityAccess(string loginString) { return new OpportunityAccess(loginString); }
	}
}
