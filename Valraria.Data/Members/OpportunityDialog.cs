using System;

namespace Valraria.Data
{
	/// <summary>The opportunity does not use a strategy of its own (none was chosen for it).</summary>
	[Serializable] public class MxOpportunityUsingStrategyException : MxException { public MxOpportunityUsingStrategyException(string m) : base(m) { } }

	[Serializable] public class OpportunityRoleList : MxList<OpportunityRole> { }
	[Serializable] public class OpportunitySuccessFactorList : MxList<OpportunitySuccessFactor> { }
	[Serializable] public class OpportunityStepList : MxList<OpportunityStep> { }

	/// <summary>
	/// A strategy: its roles, success factors and steps. An opportunity's own strategy is a copy of a library
	/// strategy (OriginalLibraryKey) that belongs to the opportunity (OpportunityKey).
	/// </summary>
	public partial class OpportunityStrategy
	{
		public MxString OpportunityKey = new MxString();
		public MxString OriginalLibraryKey = new MxString();
		public OpportunityRoleList Roles = new OpportunityRoleList();
		public OpportunitySuccessFactorList SuccessFactors = new OpportunitySuccessFactorList();
		public OpportunityStepList Steps = new OpportunityStepList();
	}

	public partial class OpportunityStep
	{
		public TaskList FollowUpTasks = new TaskList();
	}

	public partial class Opportunity
	{
		/// <summary>A new opportunity of the entry, starting with the values of the user's default opportunity.</summary>
		public Opportunity(string parentKey, DefaultOpportunityEntry defaults, OpportunityAccess access) : this(parentKey, defaults)
		{
			access.RefreshMandatoryFieldProperty(this);
		}
	}

	public partial class OpportunityAccess
	{
		/// <summary>
		/// The opportunity's strategy: its own copy once scheduled, else the library strategy it names; fails with
		/// MxOpportunityUsingStrategyException when it uses none.
		/// </summary>
		public OpportunityStrategy ReadOpportunityStrategy(string opportunityKey)
		{
			Opportunity opportunity = ReadObject<Opportunity>(opportunityKey);
			OpportunityStrategy own = OwnStrategy(opportunityKey);
			if (own != null) { ReadStrategyParts(own); return own; }
			if (!opportunity.Strategy.IsEmpty) return ReadLibraryOpportunityStrategy(opportunity.Strategy.Value);
			throw new MxOpportunityUsingStrategyException("The opportunity uses no strategy.");
		}

		/// <summary>The opportunity's own copy of a strategy (once scheduled), else null.</summary>
		private OpportunityStrategy OwnStrategy(string opportunityKey)
		{
			foreach (OpportunityStrategy s in Store.ReadAll<OpportunityStrategy>())
				if (s.OpportunityKey.Value == opportunityKey) return s;
			return null;
		}
	}
}
