using System;
using System.Collections;

namespace Valraria.Data
{
	public partial class Opportunity
	{
		/// <summary>A new opportunity of the entry.</summary>
		public Opportunity(string parentKey) : this(parentKey, null) { }

		private static readonly string[] StatusNames = { "New", "Updated", "In progress", "Won", "Lost", "Abandoned", "Suspended" };

		/// <summary>The statuses that a user chooses from, each by its name with its value (all but Updated).</summary>
		internal static OptionList StatusList()
		{
			OptionList list = new OptionList();
			for (int i = 0; i < StatusNames.Length; i++) if (i != (int)StatusType.Updated) list.Add(new Option(StatusOptionListId, StatusNames[i], i.ToString()));
			return list;
		}

		/// <summary>Sets StatusName to the name of the status.</summary>
		internal void NameStatus() { StatusName.Value = Status.Value >= 0 && Status.Value < StatusNames.Length ? StatusNames[Status.Value] : ""; }

		/// <summary>The opportunities read, each with the name of its status (StatusName) and the close date it shows (DisplayCloseDate).</summary>
		internal static OpportunityList WithStatusNames(OpportunityList list)
		{
			foreach (Opportunity o in list)
			{
				o.NameStatus();
				o.DisplayCloseDate.Value = o.CloseDate.Value;
			}
			return list;
		}
	}

	public partial class OpportunityAccess
	{
		/// <summary>The competitors of the opportunity (a new one has none); the table gets each one's key with its comment.</summary>
		public AbEntryList ReadFullCompetitorList(string opportunityKey, ref Hashtable comments)
		{
			return ReadCompetitorList(KeyOnly(opportunityKey), ref comments);
		}

		/// <summary>The partners of the opportunity (a new one has none); the table gets each one's key with its comment.</summary>
		public AbEntryList ReadFullPartnerList(string opportunityKey, ref Hashtable comments)
		{
			return ReadPartnerList(KeyOnly(opportunityKey), ref comments);
		}

		private static Opportunity KeyOnly(string opportunityKey)
		{
			Opportunity o = new Opportunity();
			o.Key = opportunityKey;
			return o;
		}

		public void DeleteCompetitorLink(Opportunity opportunity, AbEntry competitor) { DeleteCompetitorLink(opportunity, competitor.Key); }

		/// <summary>
		/// A strategy with steps gives the opportunity its close date (the steps' durations from the start) and its cost
		/// (steps and activities): those fields cannot be changed by hand then; without steps they can.
		/// </summary>
		public void AdjustFieldModifiabilityForStepCount(ref Opportunity opportunity, OpportunityStrategy strategy)
		{
			bool byHand = strategy == null || strategy.Steps.Count == 0;
			opportunity.CloseDate.Modifiable = byHand;
			opportunity.DisplayCloseDate.Modifiable = byHand;
			opportunity.Cost.Modifiable = byHand;
		}

		/// <summary>As above for the opportunity's own copy of the strategy, else the library strategy of that key.</summary>
		public void AdjustFieldModifiabilityForStepCount(ref Opportunity opportunity, string strategyKey)
		{
			OpportunityStrategy strategy = null;
			try { strategy = ReadOpportunityStrategy(opportunity.Key); }
			catch (MxException) { }
			if (strategy == null)
				try { strategy = ReadLibraryOpportunityStrategy(strategyKey); }
				catch (MxException) { }
			AdjustFieldModifiabilityForStepCount(ref opportunity, strategy);
		}

		/// <summary>An opportunity without a strategy: its dates and cost are typed.</summary>
		public void AdjustFieldModifiabilityForStepCount(ref Opportunity opportunity)
		{
			AdjustFieldModifiabilityForStepCount(ref opportunity, (OpportunityStrategy)null);
		}
	}

	public partial class AddressBookMaster
	{
		/// <summary>Removing a database needs the database administrator's login: the integrated login is not offered, so it is refused.</summary>
		public static void RemoveAddressBookAuth(string dbName)
		{
			throw new MxCheckLoginDbException("Windows authentication is not offered.");
		}
	}

	public partial class ColumnSetupAccess
	{
		/// <summary>Gives the address book the opportunities' default column setup (the one the lists fall back on) when it has no opportunity setup yet.</summary>
		private void EnsureDefaultOpportunitySetup()
		{
			EnsureDefaultSetup("Opportunity", "*Default Opportunity View", new string[,] { { "Company", "{C.ParentName}", "30" }, { "Objective", "{C.Objective}", "40" },
				{ "Status", "{C.StatusName}", "15" }, { "Start date", "{C.StartDate}", "15" } });
		}
	}
}
