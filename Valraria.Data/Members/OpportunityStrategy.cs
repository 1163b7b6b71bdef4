using System;
using System.Collections;
using System.Collections.Generic;

namespace Valraria.Data
{
	/// <summary>
	/// The parts of a strategy, each stored as its own record under the key of what it belongs to: roles, success factors
	/// and steps under the strategy, activities under their step, standings under their role or success factor.
	/// A part made by a page gets a key of its own at once, as the strategy pages name parts by key before they are stored.
	/// </summary>
	public partial class OpportunityRole
	{
		public string StrategyKey;
		public MxString Description = new MxString();
		/// <summary>The weighted score of the selected standing, as shown.</summary>
		public MxString DisplayScore = new MxString();
		public MxString ContactName = new MxString();
		/// <summary>The keys of the contacts who hold the role, separated by ';'.</summary>
		public MxString ContactKeys = new MxString();
		public OpportunityStandingList Standings = new OpportunityStandingList();
		public AbEntryList Contacts = new AbEntryList();
		/// <summary>The comment on each contact of the role, by the contact's entry key.</summary>
		public Hashtable ContactDescriptions = new Hashtable();

		public OpportunityRole() { Key = MxKey.Make(GetType(), AbStore.NewKey()); }

		public string GetSelectedStanding() { return OpportunityStrategy.SelectedStanding(Standings); }
		public void SetSelectedStanding(string standingKey) { OpportunityStrategy.SelectStanding(Standings, standingKey); }

		/// <summary>Brings the roles' weights to shares of 100, in their proportions.</summary>
		public static void Reweight(ref OpportunityRoleList roles)
		{
			int[] weights = new int[roles.Count];
			for (int i = 0; i < roles.Count; i++) weights[i] = roles[i].Weight.Value;
			OpportunityStrategy.Share(weights, -1);
			for (int i = 0; i < roles.Count; i++) roles[i].Weight.Value = weights[i];
		}
	}

	public partial class OpportunitySuccessFactor
	{
		public string StrategyKey;

		public OpportunitySuccessFactor() { Key = MxKey.Make(GetType(), AbStore.NewKey()); }

		public void SetSelectedStanding(string standingKey) { OpportunityStrategy.SelectStanding(Standings, standingKey); }

		/// <summary>Keeps the changed factor's weight (at most 100) and shares the rest of 100 among the others, in their proportions.</summary>
		public static void Reweight(ref OpportunitySuccessFactorList factors, OpportunitySuccessFactor changed)
		{
			int[] weights = new int[factors.Count];
			int fixedIndex = -1;
			for (int i = 0; i < factors.Count; i++)
			{
				weights[i] = factors[i].Weight.Value;
				if (changed != null && factors[i].Key == changed.Key) fixedIndex = i;
			}
			OpportunityStrategy.Share(weights, fixedIndex);
			for (int i = 0; i < factors.Count; i++) factors[i].Weight.Value = weights[i];
		}
	}

	public partial class OpportunityStanding
	{
		/// <summary>The role or success factor the standing belongs to.</summary>
		public string ParentKey;

		public OpportunityStanding() { Key = MxKey.Make(GetType(), AbStore.NewKey()); }

		/// <summary>A copy of the standing, under the same key.</summary>
		public OpportunityStanding(OpportunityStanding standing)
		{
			Key = standing.Key;
			ParentKey = standing.ParentKey;
			Name.Value = standing.Name.Value;
			Score.Value = standing.Score.Value;
			Selected.Value = standing.Selected.Value;
			SpecialType.Value = standing.SpecialType.Value;
		}
	}

	public partial class OpportunityStep
	{
		public OpportunityStep() { Key = MxKey.Make(GetType(), AbStore.NewKey()); }
	}

	public partial class Task
	{
		/// <summary>The strategy step whose follow-up the task is; empty for any other task.</summary>
		public string StepKey;
	}

	public partial class OpportunityActivity
	{
		public string StepKey;
		public MxString Description = new MxString();
		public MxDouble Cost = new MxDouble();
		public MxInteger EffortSeconds = new MxInteger();
		public MxInteger IconType = new MxInteger();
		public MxString RoleKey = new MxString();
		public MxInteger Alarm = new MxInteger();
		public MxInteger LeadMinutes = new MxInteger();
		public MxString Priority = new MxString();
		/// <summary>The task the activity becomes when the strategy is scheduled: its date, owner, contact, completion.</summary>
		public Task ActivityTask = new Task();

		/// <summary>A new activity, under a key of its own; it needs a name.</summary>
		public OpportunityActivity() { Key = MxKey.Make(GetType(), AbStore.NewKey()); Name.Mandatory = true; }
	}

	public partial class OpportunityStrategy
	{
		public MxString Description = new MxString();
		/// <summary>The costs of the steps and their activities.</summary>
		public MxDouble DisplayCost = new MxDouble();
		/// <summary>The duration of the steps together.</summary>
		public MxInteger DisplayDurationSeconds = new MxInteger();
		/// <summary>The probability of closing: the success factors' selected standings' scores, weighted.</summary>
		public MxInteger DisplayProbabilityOfClose = new MxInteger();

		internal static string SelectedStanding(OpportunityStandingList standings)
		{
			foreach (OpportunityStanding s in standings) if (s.Selected.Value) return s.Key;
			return "";
		}

		internal static void SelectStanding(OpportunityStandingList standings, string standingKey)
		{
			foreach (OpportunityStanding s in standings) s.Selected.Value = s.Key == standingKey;
		}

		private static OpportunityStanding Selected(OpportunityStandingList standings)
		{
			foreach (OpportunityStanding s in standings) if (s.Selected.Value) return s;
			return null;
		}

		/// <summary>Shares 100 among the weights in their proportions; the weight at fixedIndex (when not -1) keeps its value, at most 100.</summary>
		internal static void Share(int[] weights, int fixedIndex)
		{
			int rest = 100, others = 0;
			if (fixedIndex >= 0)
			{
				weights[fixedIndex] = Math.Max(0, Math.Min(100, weights[fixedIndex]));
				rest -= weights[fixedIndex];
			}
			int count = 0;
			for (int i = 0; i < weights.Length; i++)
				if (i != fixedIndex) { weights[i] = Math.Max(0, weights[i]); others += weights[i]; count++; }
			if (count == 0) return;
			int given = 0, last = -1;
			for (int i = 0; i < weights.Length; i++)
			{
				if (i == fixedIndex) continue;
				weights[i] = others == 0 ? rest / count : (int)Math.Round((double)weights[i] * rest / others);
				given += weights[i];
				last = i;
			}
			weights[last] += rest - given;
		}

		/// <summary>
		/// Works out the scores of the roles and success factors (the weight times the selected standing's score, in
		/// hundredths), the probability of closing (the success factors' scores together), the cost and the duration.
		/// </summary>
		public void ReweightAndRecalculate()
		{
			OpportunityRoleList roles = Roles;
			OpportunityRole.Reweight(ref roles);
			OpportunitySuccessFactorList factors = SuccessFactors;
			OpportunitySuccessFactor.Reweight(ref factors, null);
			foreach (OpportunityRole r in Roles)
			{
				OpportunityStanding s = Selected(r.Standings);
				r.DisplayScore.Value = s == null ? "" : Convert.ToString(r.Weight.Value * s.Score.Value / 100);
			}
			int probability = 0;
			foreach (OpportunitySuccessFactor f in SuccessFactors)
			{
				OpportunityStanding s = Selected(f.Standings);
				int score = s == null ? 0 : f.Weight.Value * s.Score.Value / 100;
				f.DisplayScore.Value = s == null ? "" : Convert.ToString(score);
				probability += score;
			}
			DisplayProbabilityOfClose.Value = Math.Max(0, Math.Min(100, probability));
			double cost = 0;
			int duration = 0;
			foreach (OpportunityStep step in Steps)
			{
				cost += step.Cost.Value;
				duration += step.DurationSeconds.Value;
				foreach (OpportunityActivity a in step.Activities) cost += a.Cost.Value;
			}
			DisplayCost.Value = cost;
			DisplayDurationSeconds.Value = duration;
		}
	}

	public partial class OpportunityAccess
	{
		/// <summary>
		/// The strategy of the library with its parts: a strategy whose OriginalLibraryKey is its own key, to be given to an
		/// opportunity by UpdateOpportunityStrategy.
		/// </summary>
		public OpportunityStrategy ReadLibraryOpportunityStrategy(string strategyKey)
		{
			OpportunityStrategy strategy = ReadObject<OpportunityStrategy>(strategyKey ?? "");
			if (!strategy.OpportunityKey.IsEmpty) throw new MxRecordNotFoundException("The strategy is not in the library.");
			ReadStrategyParts(strategy);
			strategy.OriginalLibraryKey.Value = strategy.Key;
			return strategy;
		}

		/// <summary>Puts the library strategy of the key in the place of the cached one.</summary>
		public void ChangeAndCacheStrategy(ref OpportunityStrategy strategy, string strategyKey)
		{
			strategy = ReadLibraryOpportunityStrategy(strategyKey);
		}

		/// <summary>Reads again the contacts of the cached strategy's roles and the tasks of its activities' owners where they are missing.</summary>
		public void RetrieveCachedStrategyElements(ref OpportunityStrategy strategy)
		{
			if (strategy == null) return;
			foreach (OpportunityRole role in strategy.Roles) ReadRoleContacts(role);
			strategy.ReweightAndRecalculate();
		}

		/// <summary>
		/// Gives the opportunity a copy of the strategy as its own (in place of the one it had), or takes its strategy away
		/// when the strategy is null; the opportunity's Strategy and StrategyName follow.
		/// </summary>
		public void UpdateOpportunityStrategy(Opportunity opportunity, OpportunityStrategy strategy)
		{
			if (opportunity == null || string.IsNullOrEmpty(opportunity.Key)) throw new MxValidationException("The opportunity is not stored.");
			foreach (OpportunityStrategy old in Store.ReadAll<OpportunityStrategy>())
				if (old.OpportunityKey.Value == opportunity.Key) DeleteStrategy(old.Key);
			if (strategy == null)
			{
				opportunity.Strategy.Value = "";
				opportunity.StrategyName.Value = "";
				return;
			}
			strategy.ReweightAndRecalculate();
			OpportunityStrategy copy = new OpportunityStrategy();
			copy.Name.Value = strategy.Name.Value;
			copy.Description.Value = strategy.Description.Value;
			copy.OpportunityKey.Value = opportunity.Key;
			copy.OriginalLibraryKey.Value = strategy.OriginalLibraryKey.IsEmpty ? strategy.Key : strategy.OriginalLibraryKey.Value;
			Store.Save(copy);
			SaveStrategyParts(copy.Key, strategy);
			opportunity.Strategy.Value = copy.OriginalLibraryKey.Value;
			opportunity.StrategyName.Value = copy.Name.Value;
			opportunity.ProbabilityClosing.Value = strategy.DisplayProbabilityOfClose.Value;
		}

		/// <summary>Stores a strategy's parts under the strategy's key, each under a key of its own.</summary>
		private void SaveStrategyParts(string strategyKey, OpportunityStrategy strategy)
		{
			foreach (OpportunityRole r in strategy.Roles)
			{
				OpportunityRole role = Copy(r);
				role.StrategyKey = strategyKey;
				ArrayList keys = new ArrayList();
				foreach (AbEntry contact in r.Contacts) keys.Add(contact.Key);
				role.ContactKeys.Value = string.Join(";", (string[])keys.ToArray(typeof(string)));
				Store.Save(role);
				SaveStandings(role.Key, r.Standings);
			}
			foreach (OpportunitySuccessFactor f in strategy.SuccessFactors)
			{
				OpportunitySuccessFactor factor = Copy(f);
				factor.StrategyKey = strategyKey;
				Store.Save(factor);
				SaveStandings(factor.Key, f.Standings);
			}
			foreach (OpportunityStep s in strategy.Steps)
			{
				OpportunityStep step = Copy(s);
				step.StrategyKey = strategyKey;
				Store.Save(step);
				foreach (OpportunityActivity a in s.Activities)
				{
					OpportunityActivity activity = Copy(a);
					activity.StepKey = step.Key;
					Store.Save(activity);
				}
				foreach (Task t in s.FollowUpTasks)
				{
					MxDateTime.Join(t.DateTime);
					Task followUp = Copy(t);
					followUp.StepKey = step.Key;
					Store.Save(followUp);
				}
			}
		}

		private void SaveStandings(string parentKey, OpportunityStandingList standings)
		{
			foreach (OpportunityStanding s in standings)
			{
				OpportunityStanding standing = Copy(s);
				standing.ParentKey = parentKey;
				Store.Save(standing);
			}
		}

		/// <summary>A copy of the part with its stored values, under a new key.</summary>
		private static T Copy<T>(T part) where T : MxObject, new()
		{
			T copy = new T();
			AbStore.Copy(part, copy);
			copy.Key = MxKey.Make(typeof(T), AbStore.NewKey());
			return copy;
		}

		/// <summary>Reads the strategy's roles, success factors, steps and activities (each in the order stored).</summary>
		private void ReadStrategyParts(OpportunityStrategy strategy)
		{
			strategy.Roles.Clear();
			strategy.SuccessFactors.Clear();
			strategy.Steps.Clear();
			List<OpportunityStanding> standings = Store.ReadAll<OpportunityStanding>();
			foreach (OpportunityRole r in Store.ReadAll<OpportunityRole>())
			{
				if (r.StrategyKey != strategy.Key) continue;
				foreach (OpportunityStanding s in standings) if (s.ParentKey == r.Key) r.Standings.Add(s);
				ReadRoleContacts(r);
				strategy.Roles.Add(r);
			}
			foreach (OpportunitySuccessFactor f in Store.ReadAll<OpportunitySuccessFactor>())
			{
				if (f.StrategyKey != strategy.Key) continue;
				foreach (OpportunityStanding s in standings) if (s.ParentKey == f.Key) f.Standings.Add(s);
				strategy.SuccessFactors.Add(f);
			}
			List<OpportunityActivity> activities = Store.ReadAll<OpportunityActivity>();
			List<Task> tasks = Store.ReadAll<Task>();
			foreach (OpportunityStep step in Store.ReadAll<OpportunityStep>())
			{
				if (step.StrategyKey != strategy.Key) continue;
				foreach (OpportunityActivity a in activities) if (a.StepKey == step.Key) step.Activities.Add(a);
				foreach (Task t in tasks) if (t.StepKey == step.Key) { t.IsModifiable = t.Owner.Value == UserKey; step.FollowUpTasks.Add(t); }
				strategy.Steps.Add(step);
			}
			strategy.ReweightAndRecalculate();
		}

		/// <summary>The role's contacts read from the address book by their stored keys, and their names.</summary>
		private void ReadRoleContacts(OpportunityRole role)
		{
			role.Contacts.Clear();
			ArrayList names = new ArrayList();
			foreach (string key in role.ContactKeys.Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				AbEntryList found = new AbEntryAccess(LoginString).ReadList(MxSearchString.MakeKEY(key), 1);
				if (found.Count == 0) continue;
				role.Contacts.Add(found[0]);
				names.Add(found[0].FullName.Value);
			}
			role.ContactName.Value = string.Join(", ", (string[])names.ToArray(typeof(string)));
		}

		/// <summary>Deletes the strategy and its parts.</summary>
		private void DeleteStrategy(string strategyKey)
		{
			foreach (OpportunityRole r in Store.ReadAll<OpportunityRole>())
				if (r.StrategyKey == strategyKey) { DeleteStandings(r.Key); Store.Delete(typeof(OpportunityRole), r.Key); }
			foreach (OpportunitySuccessFactor f in Store.ReadAll<OpportunitySuccessFactor>())
				if (f.StrategyKey == strategyKey) { DeleteStandings(f.Key); Store.Delete(typeof(OpportunitySuccessFactor), f.Key); }
			List<OpportunityActivity> activities = Store.ReadAll<OpportunityActivity>();
			List<Task> tasks = Store.ReadAll<Task>();
			foreach (OpportunityStep s in Store.ReadAll<OpportunityStep>())
			{
				if (s.StrategyKey != strategyKey) continue;
				foreach (OpportunityActivity a in activities) if (a.StepKey == s.Key) Store.Delete(typeof(OpportunityActivity), a.Key);
				foreach (Task t in tasks) if (t.StepKey == s.Key) Store.Delete(typeof(Task), t.Key);
				Store.Delete(typeof(OpportunityStep), s.Key);
			}
			Store.Delete(typeof(OpportunityStrategy), strategyKey);
		}

		private void DeleteStandings(string parentKey)
		{
			foreach (OpportunityStanding s in Store.ReadAll<OpportunityStanding>())
				if (s.ParentKey == parentKey) Store.Delete(typeof(OpportunityStanding), s.Key);
		}
	}
}

namespace Valraria.Data
{
	public partial class OpportunityAccess
	{
		public void DeleteCompetitorLink(string opportunityKey, string competitorKey) { DeleteObject<OpportunityLink>(OpportunityLink.KeyOf(opportunityKey, "Competitor", competitorKey)); }
	}

	public partial class CurrencyAccess
	{
		/// <summary>Stores a new currency (a name is required) with its rate from the date given.</summary>
		public void Insert(Currency currency, double rate, DateTime effectiveDate)
		{
			if (currency.Name.IsEmpty && currency.ShortName.IsEmpty) throw new MxValidationException("The currency has no name.");
			currency.CreationDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			currency.Creator.Value = UserKey;
			SetRate(currency, rate, effectiveDate);
			InsertObject(currency);
		}

		/// <summary>Stores the changed currency with its rate from the date given.</summary>
		public void Update(Currency currency, double rate, DateTime effectiveDate)
		{
			SetRate(currency, rate, effectiveDate);
			UpdateObject(currency);
		}

		private void SetRate(Currency currency, double rate, DateTime effectiveDate)
		{
			currency.CurrentRate.Value = rate;
			currency.CurrentRateEffectiveDate.Value = effectiveDate.ToString(MxDateTime.MxDateTimePattern);
			currency.LastModifyDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			currency.ModifiedBy.Value = UserKey;
		}
	}

	public partial class ConfigSettingAccess
	{
		/// <summary>Whether partners are notified (the address book's setting PartnerNotificationOn, "1" or "True").</summary>
		public bool GetPartnerNotificationOnBool()
		{
			string value = SettingString("", "PartnerNotificationOn");
			return value == "1" || string.Equals(value, "True", StringComparison.OrdinalIgnoreCase);
		}
	}

	public partial class CSCaseAccess
	{
		public bool IsCustomerNotificationTemplateDefinedForCSCaseCreate() { return IsNotificationTemplateDefined("CustomerCreate"); }
	}
}

namespace Valraria.Data
{
	public partial class NoteAccess
	{
	}

	public partial class TeamAccess
	{
		/// <summary>Adds to the team the users of the group who may read opportunities and are not members yet; the members added.</summary>
		public TeamMemberList AddMembersFromGroup(string teamKey, string groupKey)
		{
			ReadObject<Team>(teamKey);
			TeamMemberList members = GetTeamMemberList(teamKey);
			TeamMemberList added = new TeamMemberList();
			foreach (GroupMember g in Store.ReadAll<GroupMember>())
			{
				if (g.GroupKey.Value != groupKey) continue;
				User user = Store.Read<User>(g.UserKey.Value);
				if (user == null || !user.Rights.OpportunityRead.Value) continue;
				bool member = false;
				foreach (TeamMember m in members) member |= m.UserKey.Value == user.Key;
				foreach (TeamMember m in added) member |= m.UserKey.Value == user.Key;
				if (member) continue;
				TeamMember newMember = new TeamMember();
				newMember.TeamKey.Value = teamKey;
				newMember.UserKey.Value = user.Key;
				newMember.User = user.Key;
				newMember.Team = teamKey;
				Store.Save(newMember);
				added.Add(newMember);
			}
			return added;
		}
	}
}

namespace Valraria.Data
{
	public partial class UdfAccess
	{
		/// <summary>Keeps the description of a table field's item, which GetUdfSetupTableItemDescription reads.</summary>
		public void SetUdfSetupTableItemDescription(string udfSetupTableItemKey, string description) { SaveDescription<UdfSetupTableItem>(udfSetupTableItemKey, description); }
	}
}
