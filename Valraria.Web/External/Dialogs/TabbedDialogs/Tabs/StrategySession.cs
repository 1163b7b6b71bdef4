/*
 * Keeps the objects of one opportunity strategy dialog in ASP.NET session state under keys sharing
 * the "___strat__" prefix, which Clear uses to drop them all at once. Most By-key lookups search
 * the OpportunityStrategy stored under CurrentStrategy, and when nothing matches, most of them
 * fall back to the object an earlier Set call stored under the matching Current key. Those
 * strategy lookups return null when no strategy is stored. The schedule date is kept as a
 * DateTime, and its absence is reported through NoStrategyScheduledException, which
 * IsStrategyScheduled turns into false.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;
using Valraria.Data;
using System.Collections;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// Summary description for StrategySession.
	/// </summary>
	public class StrategySession
	{
		/// <summary>
		/// Clear removes a key only if it begins with "___strat__", so a new key added here without
		/// that prefix would survive Clear.
		/// </summary>
		public const string CurrentKey = "___strat__CurrentOpportunityKey";
		public const string CurrentOpportunity = "___strat__CurrentOpportunity";
		public const string CurrentStrategy = "___strat__CurrentStrategy";
		public const string CurrentRole = "___strat__CurrentRole";
		public const string CurrentSuccessFactor = "___strat__CurrentSuccessFactor";
		public const string CurrentStep = "___strat__CurrentStep";
		public const string CurrentActivity = "___strat__CurrentActivity";
		public const string CurrentStandingList = "___strat__CurrentStandingList";
		public const string NewStandingKeys = "___strat__NewStandingKeys";
		public const string ModifiedStandings = "___strat__ModifiedStandings";
		public const string DeletedStandings = "___strat__DeletedStandings";
		public const string StandingsBeingEdited = "___strat__StandingsBeingEdited";
        public const string ScheduledStrategyDate = "___strat__ScheduledStrategyDate";

        public static void Clear(Page page)
		{
			// Keys are gathered first and removed afterwards because removing session entries
			// while enumerating Session.Keys invalidates the enumerator.
			ArrayList ListToRemove = new ArrayList();
			foreach(string Key in page.Session.Keys)
			{
				// StartsWith here is case-sensitive and culture-aware, and any session key with
				// this prefix is removed, including keys not declared above.
				if (Key.StartsWith("___strat__"))
				{
					ListToRemove.Add(Key);
				}
			}

			for(int i=0; i<ListToRemove.Count; i++)
				page.Session.Remove(ListToRemove[i] as string);
		}
            
        public static DateTime get_StrategyScheduleDate(Page page) {
            object resultDate = page.Session[ScheduledStrategyDate];
            // An absent entry, or one whose text is empty, counts as unscheduled; a stored value
            // that is not a DateTime passes this test but fails the cast below with
            // InvalidCastException.
            if
                (resultDate == null || resultDate.ToString() == "") {
                    throw(new NoStrategyScheduledException());
                }
            return (DateTime) page.Session[ScheduledStrategyDate];
        }

        /// <summary>
        /// Overwrites any earlier date; clear_StrategyScheduleDate and an MxDateTime with an empty
        /// Value both remove it.
        /// </summary>
        public static void set_StrategyScheduleDate(Page page, DateTime schedDate) {
            page.Session[ScheduledStrategyDate] = schedDate;
        }

        public static void set_StrategyScheduleDate(Page page, MxDateTime schedDate) {
            // An empty Value removes the key, so IsStrategyScheduled then returns false. Otherwise
            // the text from MaxData.ParseMxDateToDateTime is read by DateTime.Parse under the
            // current thread culture, which Global can set per request from the LCID cookie.
            if(schedDate.Value != "")
                page.Session[ScheduledStrategyDate] = DateTime.Parse(MaxData.ParseMxDateToDateTime(schedDate));
            else
                page.Session.Remove(ScheduledStrategyDate);
        }

        public static void clear_StrategyScheduleDate(Page page) {
            page.Session.Remove(ScheduledStrategyDate);
        }

        public static bool IsStrategyScheduled(Page page) {
            // Only NoStrategyScheduledException means false; an InvalidCastException from a
            // wrongly typed stored value passes through to the caller.
            try {
                StrategySession.get_StrategyScheduleDate(page);
            }
            catch(NoStrategyScheduledException exception) {
                return false;
            }
            return true;
        }

		/// <summary>
		/// GetRoleByKey returns this stored role as its fallback when the key is not found in the
		/// strategy.
		/// </summary>
		public static void SetCurrentRole(Page page, OpportunityRole Role)
		{
			page.Session[StrategySession.CurrentRole] = Role;
		}
		
		/// <summary>
		/// Without a stored strategy the result is null even if a current role is stored. With a
		/// strategy, an unmatched key returns the stored current role whatever its own key is, or
		/// null if none is stored.
		/// </summary>
		public static OpportunityRole GetRoleByKey(Page page, string RoleKey)
		{
			if (page.Session[CurrentStrategy] != null)
			{
				OpportunityStrategy Strategy = (OpportunityStrategy) page.Session[CurrentStrategy];
				foreach (OpportunityRole Role in Strategy.Roles)
				{
					if (Role.Key == RoleKey)
						return Role;
				}

				if (page.Session[CurrentRole] != null)
					return (OpportunityRole) page.Session[CurrentRole];
			}
			return null;
		}

		/// <summary>
		/// The stored factor is the fallback that GetSuccessFactorByKey returns when no factor in
		/// the strategy has the key.
		/// </summary>
		public static void SetCurrentSuccessFactor(Page page, OpportunitySuccessFactor SuccessFactor)
		{
			page.Session[StrategySession.CurrentSuccessFactor] = SuccessFactor;
		}

		public static OpportunitySuccessFactor GetSuccessFactorByKey(Page page, string SuccessFactorKey)
		{
			if (page.Session[CurrentStrategy] != null)
			{
				OpportunityStrategy Strategy = (OpportunityStrategy) page.Session[CurrentStrategy];
				foreach (OpportunitySuccessFactor SuccessFactor in Strategy.SuccessFactors)
				{
					if (SuccessFactor.Key == SuccessFactorKey)
						return SuccessFactor;
				}

				if (page.Session[CurrentSuccessFactor] != null)
					return (OpportunitySuccessFactor) page.Session[CurrentSuccessFactor];
			}
			return null;
		}

		/// <summary>
		/// Searches only the list under StandingsBeingEdited, not the strategy, and has no
		/// fallback: no list or no match gives null.
		/// </summary>
		public static OpportunityStanding GetStandingByKey(Page page, string StandingKey)
		{
			if (page.Session[StandingsBeingEdited] != null)
			{
				OpportunityStandingList StandingList = (OpportunityStandingList) page.Session[StandingsBeingEdited];
				foreach (OpportunityStanding Standing in StandingList)
				{
					if (Standing.Key == StandingKey)
						return Standing;
				}


			}
			return null;
		}

		public static OpportunityStep GetStepByKey(Page page, string StepKey)
		{
			if (page.Session[CurrentStrategy] != null)
			{
				OpportunityStrategy Strategy = (OpportunityStrategy) page.Session[CurrentStrategy];
				foreach (OpportunityStep Step in Strategy.Steps)
				{
					if (Step.Key == StepKey)
						return Step;
				}

				if (page.Session[CurrentStep] != null)
					return (OpportunityStep) page.Session[CurrentStep];
			}
			return null;
		}
		
		/// <summary>
		/// The stored step is the fallback for GetStepByKey and for both GetParentStep lookups.
		/// </summary>
		public static void SetCurrentStep(Page page, OpportunityStep Step)
		{
			page.Session[StrategySession.CurrentStep] = Step;
		}

		public static OpportunityActivity GetActivityByKey(Page page, string ActivityKey)
		{
			if (page.Session[CurrentStrategy] != null)
			{
				OpportunityStrategy Strategy = (OpportunityStrategy) page.Session[CurrentStrategy];
                // Steps are searched in order and the first activity with the key wins; the
                // fallback is the object saved by SetCurrentActivity.
                foreach (OpportunityStep Step in Strategy.Steps)
                {
                    foreach (OpportunityActivity Activity in Step.Activities)
                    {
                        if (Activity.Key == ActivityKey)
                            return Activity;
                    }
                }
				if (page.Session[CurrentActivity] != null)
					return (OpportunityActivity) page.Session[CurrentActivity];
			}
			return null;
        }

        /// <summary>
        /// Unlike the activity lookup, an unmatched follow-up key gives null, with no stored
        /// fallback.
        /// </summary>
        public static Task GetFollowUpByKey(Page page, string FollowUpKey)
        {
            if (page.Session[CurrentStrategy] != null)
            {
                OpportunityStrategy Strategy = (OpportunityStrategy)page.Session[CurrentStrategy];
                foreach (OpportunityStep Step in Strategy.Steps)
                {
                    foreach (Task FollowUp in Step.FollowUpTasks)
                    {
                        if (FollowUp.Key == FollowUpKey)
                            return FollowUp;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// This function assumes that the session variables are already set, so we don't have to create
        /// another opportunity and load it. If there is no current strategy there it will return
        /// null.
        /// </summary>
        /// <param name="page">The page</param>
        /// <param name="ActivityKey">Key for the activity</param>
        public static OpportunityStep GetParentStepByActivityKey(Page page, string ActivityKey)
        {
            if (page.Session[CurrentStrategy] != null)
            {
                OpportunityStrategy Strategy = (OpportunityStrategy)page.Session[CurrentStrategy];
                foreach (OpportunityStep Step in Strategy.Steps)
                {
                    foreach (OpportunityActivity Activity in Step.Activities)
                    {
                        if (Activity.Key == ActivityKey)
                        {
                            return Step;
                        }
                    }
                }
                // When no step holds the activity, the step saved by SetCurrentStep is returned
                // instead, the same fallback used by GetStepByKey and GetParentStepByFollowUpKey.
                if (page.Session[CurrentStep] != null)
                    return (OpportunityStep)page.Session[CurrentStep];
            }
            return null;
        }

        public static OpportunityStep GetParentStepByFollowUpKey(Page page, string TaskKey)
        {
            if (page.Session[CurrentStrategy] != null)
            {
                OpportunityStrategy Strategy = (OpportunityStrategy)page.Session[CurrentStrategy];
                foreach (OpportunityStep Step in Strategy.Steps)
                {
                    foreach (Task FollowUp in Step.FollowUpTasks)
                    {
                        if (FollowUp.Key == TaskKey)
                        {
                            return Step;
                        }
                    }
                }
                if (page.Session[CurrentStep] != null)
                    return (OpportunityStep)page.Session[CurrentStep];
            }
            return null;
        }

		public static void SetCurrentActivity(Page page, OpportunityActivity Activity)
		{
			page.Session[StrategySession.CurrentActivity] = Activity;
		}
	}
}
