/*
 * Keeps the working state of the strategy dialog tabs in session under keys that share the
 * ___strat__ prefix, so Clear can drop them all by prefix. The current OpportunityStrategy is the
 * main source of data. The Get...ByKey methods search its roles, success factors, steps,
 * activities and follow-up tasks. Most of them fall back to the single item stored by the matching
 * Set method when no key matches. The scheduled date is held as a plain DateTime, and a missing
 * date is reported through NoStrategyScheduledException. DoesCurrentUserHaveFullRights combines
 * the session's address book, user and opportunity to decide edit rights.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using Valraria.Data;
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs{
	
	public class StrategySession
	{
		/// <summary>
		/// Every key begins with ___strat__; Clear relies on this prefix, so a new key must keep it
		/// to be cleared.
		/// </summary>
		public const string		CurrentKey = "___strat__CurrentOpportunityKey";
		public const string		CurrentOpportunity = "___strat__CurrentOpportunity";
		public const string		CurrentStrategy = "___strat__CurrentStrategy";
		public const string		CurrentRole = "___strat__CurrentRole";
		public const string		CurrentSuccessFactor = "___strat__CurrentSuccessFactor";
		public const string		CurrentStep = "___strat__CurrentStep";
		public const string		CurrentActivity = "___strat__CurrentActivity";
		public const string		CurrentStandingList = "___strat__CurrentStandingList";
		public const string		NewStandingKeys = "___strat__NewStandingKeys";
		public const string		ModifiedStandings = "___strat__ModifiedStandings";
		public const string		DeletedStandings = "___strat__DeletedStandings";
		public const string		StandingsBeingEdited = "___strat__StandingsBeingEdited";
		public const string		RemoveStrategyFlag = "___strat__RemoveStrategyFlag";
		public const string		CurrentAssignedTeam = "___strat__CurrentTeamKey";
		public const string		ScheduledStrategyDate = "___strat__ScheduledStrategyDate";
		public const string		ScheduledStrategyCloseDate = "___strat__ScheduledStrategyCloseDate";
		public const string		Cmd_SetDateByScheduledStrategy = "___strat__Cmd_SetDateByScheduledStrategy";

		/// <summary>
		/// Clears all strategy session keys
		/// </summary>
		public static void Clear(Page page)
		{
			// Removes every prefixed key, including the current strategy, key and opportunity.
			Clear(page, true); // For backwards compatability
		}
		
        /// <summary>
        /// Clears the strategy session keys, keeping the current strategy, key and opportunity unless bClearStrategy is set
        /// </summary>
        public static void Clear(Page page, bool bClearStrategy)
        {
            // Names are gathered first and removed afterwards, because removing session entries
            // while enumerating their keys would break the enumeration.
            ArrayList	keys = new ArrayList();
            foreach (string name in page.Session.Keys)
            {
                if (name.StartsWith(@"___strat__"))
                {
                    // With bClearStrategy false, a key survives if it equals CurrentStrategy,
                    // CurrentKey or CurrentOpportunity; each nested test spares one of the three.
                    if (bClearStrategy || name.CompareTo(CurrentStrategy) != 0)
                    {
                        if (bClearStrategy || name.CompareTo(CurrentKey) != 0)
                        {
                            if (bClearStrategy || name.CompareTo(CurrentOpportunity) != 0)
                            {
                                keys.Add(name);
                            }
                        }
                    }
                }
            }
            for (int i=0;i<keys.Count;i++)
                page.Session.Remove(keys[i] as string);
        }

		/// <summary>
		/// Retrieves a key in the session that was stored plainly, with a friendly accessor
		/// </summary>
		public static DateTime get_StrategyScheduleDate(Page page)
		{
			// An absent entry, or one whose text is empty, counts as not scheduled; the setters
			// store only DateTime values here, so the cast holds for them.
			if (page.Session[ScheduledStrategyDate] == null || page.Session[ScheduledStrategyDate].ToString() == "")
			{
				throw(new NoStrategyScheduledException());
			}
			return (DateTime)page.Session[ScheduledStrategyDate];
		}
		public static void set_StrategyScheduleDate(Page page, DateTime schedDate)
		{
			page.Session[ScheduledStrategyDate] = schedDate;
		}
		public static void set_StrategyScheduleDate(Page page, MxDateTime schedDate)
		{
			// An empty MxDateTime removes the entry, so IsStrategyScheduled then returns false;
			// otherwise the value is converted by MaxData.ParseMxDateToDateTime and parsed by
			// DateTime.Parse under the current culture.
			if (schedDate.Value != "")
				page.Session[ScheduledStrategyDate] = DateTime.Parse(MaxData.ParseMxDateToDateTime(schedDate));
			else
				page.Session.Remove(ScheduledStrategyDate);
		}
		public static void clear_StrategyScheduleDate(Page page)
		{
			page.Session.Remove(ScheduledStrategyDate);
		}
		public static bool IsStrategyScheduled(Page page)
		{
			try
			{
				// Scheduling is tested by attempting the read; the exception marks the unscheduled
				// case.
				DateTime dt = get_StrategyScheduleDate(page);
				return true;
			}
			catch(NoStrategyScheduledException)
			{
				return false;		
			}
		}
		public static  void SetCurrentRole(Page page, OpportunityRole Role)
		{
			page.Session[CurrentRole] = Role;
		}
        public static OpportunityRole GetRoleByKey(Page page, string RoleKey)
        {
            // Without a strategy in session the result is null, even when a current role was set.
            if (page.Session[CurrentStrategy] != null)
            {
                OpportunityStrategy Strategy;
                Strategy = (OpportunityStrategy)page.Session[CurrentStrategy];
                // The first role with a matching key wins; when none matches, the role stored by
                // SetCurrentRole is returned whatever its key.
                foreach (OpportunityRole Role in Strategy.Roles)
                {
                    if (Role.Key == RoleKey)
                    {
                        return Role;
                    }
                }
                if (page.Session[CurrentRole] != null)
                {
                    return (OpportunityRole)page.Session[CurrentRole];
                }
            }
            return null;
        }
		public static void SetCurrentSuccessFactor(Page page, OpportunitySuccessFactor SuccessFactor)
		{
			page.Session[CurrentSuccessFactor] = SuccessFactor;
		}
        public static OpportunitySuccessFactor GetSuccessFactorByKey(Page page, string SuccessFactorKey)
        {
            if (page.Session[CurrentStrategy] != null)
            {
                OpportunityStrategy Strategy;
                Strategy = (OpportunityStrategy)page.Session[CurrentStrategy];
                // Same lookup as GetRoleByKey: first match in the strategy, else the item from
                // SetCurrentSuccessFactor.
                foreach (OpportunitySuccessFactor SuccessFactor in Strategy.SuccessFactors)
                {
                    if (SuccessFactor.Key == SuccessFactorKey)
                    {
                        return SuccessFactor;
                    }
                }
                if (page.Session[CurrentSuccessFactor] != null)
                {
                    return (OpportunitySuccessFactor)page.Session[CurrentSuccessFactor];
                }
            }
            return null;
        }
		
		// gets the standing being edited
        public static OpportunityStanding GetStandingByKey(Page page, string StandingKey)
        {
            // Searches only the standings list being edited, not the strategy, and has no fallback
            // item.
            if (page.Session[StandingsBeingEdited] != null)
            {
                OpportunityStandingList Standings;
                Standings = (OpportunityStandingList)page.Session[StandingsBeingEdited];
                foreach (OpportunityStanding Standing in Standings)
                {
                    if (Standing.Key == StandingKey)
                    {
                        return Standing;
                    }
                }
            }
            return null;
        }

        public static OpportunityStep GetStepByKey(Page page, string StepKey)
        {
            if (page.Session[CurrentStrategy] != null)
            {
                OpportunityStrategy Strategy;
                Strategy = (OpportunityStrategy)page.Session[CurrentStrategy];
                foreach (OpportunityStep Step in Strategy.Steps)
                {
                    if (Step.Key == StepKey)
                    {
                        return Step;
                    }
                }
                // The fallback is the step stored by SetCurrentStep, returned even when its key
                // differs from StepKey.
                if (page.Session[CurrentStep] != null)
                {
                    return (OpportunityStep)page.Session[CurrentStep];
                }
            }
            return null;
        }
        public static void SetCurrentStep(Page page, OpportunityStep Step)
        {
            page.Session[CurrentStep] = Step;
        }
        public static OpportunityActivity GetActivityByKey(Page page, string ActivityKey)
        {
            if (page.Session[CurrentStrategy] != null)
            {
                OpportunityStrategy Strategy;
                Strategy = (OpportunityStrategy)page.Session[CurrentStrategy];
                // Activities sit inside steps, so each step's list is scanned in order; the first
                // matching key wins, else the item from SetCurrentActivity.
                foreach (OpportunityStep Step in Strategy.Steps)
                {
                    foreach (OpportunityActivity Activity in Step.Activities)
                    {
                        if (Activity.Key == ActivityKey)
                        {
                            return Activity;
                        }
                    }
                }
                if (page.Session[CurrentActivity] != null)
                {
                    return (OpportunityActivity)page.Session[CurrentActivity];
                }
            }
            return null;
        }
        public static Task GetFollowUpByKey(Page page, string FollowUpKey)
        {
            if (page.Session[CurrentStrategy] != null)
            {
                OpportunityStrategy Strategy;
                Strategy = (OpportunityStrategy)page.Session[CurrentStrategy];
                foreach (OpportunityStep Step in Strategy.Steps)
                {
                    // Follow-up tasks are searched across all steps, with no fallback when no key
                    // matches.
                    foreach (Task FollowUp in Step.FollowUpTasks)
                    {
                        if (FollowUp.Key == FollowUpKey)
                        {
                            return FollowUp;
                        }
                    }
                }
            }
            return null;
        }
        public static OpportunityStep GetParentStepByActivityKey(Page page, string ActivityKey)
        {
            if (page.Session[CurrentStrategy] != null)
            {
                OpportunityStrategy Strategy;
                Strategy = (OpportunityStrategy)page.Session[CurrentStrategy];
                foreach (OpportunityStep Step in Strategy.Steps)
                {
                    foreach (OpportunityActivity Activity in Step.Activities)
                    {
                        if (Activity.Key == ActivityKey)
                        {
                            // Returns the step containing the activity rather than the activity
                            // itself; the fallback is the current step.
                            return Step;
                        }
                    }
                }
                if (page.Session[CurrentStep] != null)
                {
                    return (OpportunityStep)page.Session[CurrentStep];
                }
            }
            return null;
        }
        public static OpportunityStep GetParentStepByFollowUpKey(Page page, string TaskKey)
        {
            if (page.Session[CurrentStrategy] != null)
            {
                OpportunityStrategy Strategy;
                Strategy = (OpportunityStrategy)page.Session[CurrentStrategy];
                foreach (OpportunityStep Step in Strategy.Steps)
                {
                    foreach (Task Task in Step.FollowUpTasks)
                    {
                        if (Task.Key == TaskKey)
                        {
                            // Same as GetParentStepByActivityKey, but over each step's follow-up
                            // tasks.
                            return Step;
                        }
                    }
                }
                if (page.Session[CurrentStep] != null)
                {
                    return (OpportunityStep)page.Session[CurrentStep];
                }
            }
            return null;
        }
        public static void SetCurrentActivity(Page page, OpportunityActivity Activity)
        {
            page.Session[CurrentActivity] = Activity;
        }

        public static bool DoesCurrentUserHaveFullRights(Page page)
        {
            // The address book master and the user under "loggedInUser" are dereferenced without
            // checks, so both must be in session before this is called.
            AddressBookMaster ABMaster = (AddressBookMaster) page.Session[Valraria.Dashboard.SessionManagement.MaxAb];
            string loginString = UserAccess.CheckLogin(page);
            User CurrentUser = (User)page.Session["loggedInUser"];
            Opportunity opp = (Opportunity)page.Session[StrategySession.CurrentOpportunity];
                OpportunityAccess oa = ABMaster.CreateOpportunityAccess(loginString);
                // The capabilities start as MODIFYEXTRA and change only through
                // EvaluateCurrentUserInSalesTeam, so any path that skips the team check returns
                // true.
                string CapabilitiesString = "MODIFYEXTRA";


            // An opportunity without a sales team leaves the full rights, as in the global edit.
            if (!CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value && opp != null &&
                opp.Team.Value != "" && CurrentUser.Key != opp.TeamLeader.Value)
            {
                // Reached only when the user lacks the right to modify other users' private
                // entries, the opportunity has a team, and the user is not its leader; the call
                // may rewrite CapabilitiesString by ref, and an MxKeyTypeException means no full
                // rights.
                try
                {
                    oa.EvaluateCurrentUserInSalesTeam(opp.Team.Value, opp.TeamLeader.Value, ref CapabilitiesString);
                }
                catch (MxKeyTypeException) { return false; }

            }

            // Full rights means the final string still contains EXTRA, e.g. MODIFYEXTRA gives true
            // and a string without EXTRA gives false.
            return (CapabilitiesString.IndexOf("EXTRA") > -1);
             
        }
	}
}
