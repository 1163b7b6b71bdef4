/*
 * Builds the filter part of the quick date search string from the ticked boxes of the module named
 * by ModType, using the Search helpers for the EQ conditions. Address book entries OR their ticked
 * entry types and AND them with the user's lead conditions. Opportunities, campaigns and cases OR
 * their ticked statuses.
 */
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Employee.Dialogs
{
	// The entry types or statuses that the date search is narrowed to, as the Employee quick search dialog builds them.
	public partial class QuickSearchDlgDate
	{
		private string ConstructEntryTypeSearchString()
		{
			string link = string.Empty;
			switch (ModType)
			{
				case "ABENTRY":
					int selectedItemCount = 0;
					foreach (ListItem item in FindMatching.Items)
					{
						if (!item.Selected) continue;
						if (selectedItemCount > 0) link += ", ";
						link += Search.EQ("AbEntryType", item.Value);
						selectedItemCount++;
					}
					// With no type ticked, a fixed LeadStatus condition is returned and the lead
					// conditions are never read.
					if (selectedItemCount == 0) return Search.LIKE("LeadStatus", 99999);
					string kinds = (selectedItemCount > 1) ? "OR(" + link + ")" : link;
					string leads = Search.GetLeadsSearchString(LeadConditions, ((User)Session["loggedInUser"]).Key);
					return (kinds != string.Empty && leads != string.Empty) ? "AND(" + kinds + ", " + leads + ")" : kinds + leads;
				case "OPPORTUNITY": link = AddStatuses(FindMatchingOppStatus); break;
				case "CAMPAIGN": link = AddStatuses(FindMatchingCampStatus); break;
				case "CSCASE": link = AddStatuses(FindMatchingCSStatus); break;
			}
			// AddStatuses leaves a comma after every condition, and Substring drops the last one,
			// so two ticks give "OR(a,b)"; an unknown ModType or no tick gives the empty string.
			return link != string.Empty ? "OR(" + link.Substring(0, link.Length - 1) + ")" : string.Empty;
		}

		private string AddStatuses(CheckBoxList statuses)
		{
			string link = string.Empty;
			foreach (ListItem item in statuses.Items)
			{
				if (!item.Selected) continue;
				link += Search.EQ("Status", item.Value) + ",";
				// Ticking value 2 in the opportunity or campaign list also matches status 1.
				if (item.Value == "2" && (ModType == "OPPORTUNITY" || ModType == "CAMPAIGN")) link += Search.EQ("Status", "1") + ",";
			}
			return link;
		}
	}
}
