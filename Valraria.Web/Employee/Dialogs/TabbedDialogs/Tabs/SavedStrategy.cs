/*
 * Pairs an opportunity key with the strategy held for it.
 */
using Valraria.Data;
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs{
	
	public class SavedStrategy
	{
		public string OpportunityKey;
		public OpportunityStrategy Strategy;
	}

}
