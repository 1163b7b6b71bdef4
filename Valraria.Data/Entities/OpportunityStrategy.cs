using System;

namespace Valraria.Data
{
	/// <summary>A role that a strategy weighs in an opportunity.</summary>
	[Serializable]
	public partial class OpportunityRole : MxAbObject
	{
		public MxString Name = new MxString();
		public MxInteger Weight = new MxInteger();
	}

	/// <summary>A step of an opportunity strategy, in order, with its activities.</summary>
	[Serializable]
	public partial class OpportunityStep : MxAbObject
	{
		public MxString Name = new MxString();
		public MxString Description = new MxString();
		public MxInteger Order = new MxInteger();
		public MxDateTime StartDate = new MxDateTime();
		public MxInteger DurationSeconds = new MxInteger();
		public MxInteger EffortSeconds = new MxInteger();
		public MxDouble Cost = new MxDouble();
		public OpportunityActivityList Activities = new OpportunityActivityList();
	}

	/// <summary>An activity of a strategy step, in order.</summary>
	[Serializable]
	public partial class OpportunityActivity : MxAbObject
	{
		public MxString Name = new MxString();
		public MxInteger Order = new MxInteger();
	}

	[Serializable]
	public class OpportunityActivityList : MxList<OpportunityActivity> { }
}
