using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Valraria.Data
{
	public partial class Opportunity
	{
		/// <summary>The stored standing of an opportunity (its Status).</summary>
		public enum StatusType { New = 0, Updated = 1, InProgress = 2, Won = 3, Lost = 4, Abandoned = 5, Suspended = 6 }
	}

	/// <summary>An opportunity's status as the Wireless pages name it (the values of Opportunity.StatusType).</summary>
	public enum MxStatusValue { New = 0, Updated = 1, Working = 2, Won = 3, Lost = 4, NoDecision = 5, Dormant = 6 }

	public partial class UdfDefinition
	{
		public UdfDefinition() { }

		/// <summary>A copy of the definition (its option items shared).</summary>
		public UdfDefinition(UdfDefinition definition)
		{
			foreach (System.Reflection.FieldInfo f in typeof(UdfDefinition).GetFields()) f.SetValue(this, f.GetValue(definition));
		}
	}

	public partial class AbEntryAccess
	{
		/// <summary>The opportunities of the entry (its own, or those whose contact it is).</summary>
		public OpportunityList ReadOpportunityList(string key)
		{
			OpportunityList list = new OpportunityList();
			foreach (Opportunity o in Store.ReadAll<Opportunity>()) if (o.ParentKey == key || o.ContactKey.Value == key) list.Add(o);
			return list;
		}

		/// <summary>The cases of the entry (its own, or those whose contact it is).</summary>
		public CSCaseList ReadCSCaseList(string key)
		{
			CSCaseList list = new CSCaseList();
			foreach (CSCase c in Store.ReadAll<CSCase>()) if (c.ParentKey == key || c.ContactKey.Value == key) list.Add(c);
			return list;
		}
	}

	public partial class Opportunity
	{
		/// <summary>The option list of the Strategy field: the strategies of the library.</summary>
		public const int StrategyOptionListId = 82070;

		/// <summary>The option list of the ProbabilityClosing field (the stage): the stages of the opportunity stages table, each by its name with the top of its range.</summary>
		public const int StageOptionListId = 82071;

		/// <summary>The option list of the Status field: the statuses by name (StatusList).</summary>
		public const int StatusOptionListId = 82072;

		public Opportunity() { Strategy.OptionListId = StrategyOptionListId; ProbabilityClosing.OptionListId = StageOptionListId; Status.OptionListId = StatusOptionListId; }

		/// <summary>The system stages of the stages table (name, from, to percent), which cover 0 to 100.</summary>
		private static readonly object[,] Stages = { { "Prospect", 0, 10 }, { "Qualified", 11, 30 }, { "Proposal", 31, 60 }, { "Negotiation", 61, 90 }, { "Commitment", 91, 100 } };

		/// <summary>Gives an address book whose stages table is empty the system stages.</summary>
		internal static void EnsureStages(AbStore store)
		{
			if (store.ReadAll<OpportunityStage>().Count > 0) return;
			for (int i = 0; i < Stages.GetLength(0); i++)
			{
				OpportunityStage stage = new OpportunityStage();
				stage.Name.Value = (string)Stages[i, 0];
				stage.From.Value = (int)Stages[i, 1];
				stage.To.Value = (int)Stages[i, 2];
				stage.Order.Value = i + 1;
				stage.IsSystemStage.Value = true;
				store.Save(stage);
			}
		}

		/// <summary>A new opportunity of the entry, starting with the values of the default opportunity.</summary>
		public Opportunity(string parentKey, Opportunity defaults) : this()
		{
			if (defaults != null)
				foreach (System.Reflection.FieldInfo f in typeof(Opportunity).GetFields())
				{
					MxField from = f.GetValue(defaults) as MxField, to = f.GetValue(this) as MxField;
					if (from != null && to != null && !from.IsNull) to.Text = from.Text;
				}
			ParentKey = parentKey;
		}
	}

	/// <summary>A partner or competitor (Kind) linked to an opportunity, with how it relates.</summary>
	[Serializable]
	public class OpportunityLink : MxAbObject
	{
		public MxString Opportunity = new MxString();
		public MxString Entry = new MxString();
		public MxString Kind = new MxString();
		public MxString Description = new MxString();

		internal static string KeyOf(string opportunityKey, string kind, string entryKey) { return "OpportunityLink-" + opportunityKey + "/" + kind + "/" + entryKey; }
	}

	/// <summary>
	/// The opportunities of the address book: each belongs to an entry (ParentKey, with the entry's name),
	/// has an objective that it cannot be stored without, a sales team and its leader, and its
	/// partners and competitors as links.
	/// </summary>
	public partial class OpportunityAccess
	{
		public ArrayList ReadKeyList(string search) { return ReadKeyList(search, 0); }

		public void DeleteOpportunityStage(OpportunityStage stage) { DeleteObject<OpportunityStage>(stage.Key); }

		public void DeleteOpportunityCompletionReason(OpportunityCompletionReason reason) { DeleteObject<OpportunityCompletionReason>(reason.Key); }

		/// <summary>The names of the opportunity's product and category.</summary>
		public void ReadProductAndCategory(string opportunityKey, ref string productName, ref string categoryName)
		{
			Opportunity o = ReadObject<Opportunity>(opportunityKey);
			productName = o.ProductName.Value ?? "";
			categoryName = o.CategoryName.Value ?? "";
		}

		/// <summary>The notes of the opportunity, in the order they were added.</summary>
		public NoteList ReadNoteList(string opportunityKey)
		{
			ReadObject<Opportunity>(opportunityKey);
			NoteList list = new NoteList();
			foreach (Note n in Store.ReadAll<Note>()) if (n.ParentKey.Value == opportunityKey) list.Add(n);
			return list;
		}

		/// <summary>The opportunities that meet the search; a KEY term names the opportunity or the entry it belongs to.</summary>
		public OpportunityList ReadList(string search, int max) { return Opportunity.WithStatusNames(ReadRecords<Opportunity, OpportunityList>(search, max, o => o.ParentKey)); }

		public Opportunity Read(string key) { return ReadObject<Opportunity>(key); }

		private void Check(Opportunity opportunity)
		{
			if (opportunity.Objective.IsEmpty || opportunity.Objective.Value.Trim().Length == 0) throw new MxValidationException("The opportunity has no objective.");
			AbEntry parent = AbEntryAccess.Find(Store, opportunity.ParentKey ?? "");
			if (parent == null) throw new MxRecordNotFoundException("The entry of the opportunity was not found.");
			opportunity.ParentName.Value = parent.FullName.Value;
			Team team = Store.Read<Team>(opportunity.Team.Value ?? "");
			opportunity.TeamName.Value = team != null ? team.Name.Value : "";
			// the stage (Rating, as the pages show and choose it) is the one whose range holds the probability of closing
			foreach (OpportunityStage stage in ReadOpportunityStageList())
				if (!opportunity.ProbabilityClosing.IsNull && stage.From.Value <= opportunity.ProbabilityClosing.Value && opportunity.ProbabilityClosing.Value <= stage.To.Value) opportunity.Rating.Value = stage.Name.Value;
			// the dates as the dialog's tabs set them (their DateValue), and the name of the status stored with it
			MxDateTime.Join(opportunity.StartDate);
			MxDateTime.Join(opportunity.CloseDate);
			opportunity.NameStatus();
			opportunity.LastModifyDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			opportunity.ModifiedBy.Value = UserKey;
		}

		/// <summary>Stores a new opportunity of its entry (new, created now by the user unless set, with the next number as its id); fails without an objective or entry.</summary>
		public void Insert(Opportunity opportunity)
		{
			Check(opportunity);
			opportunity.Key = null;
			if (opportunity.Status.IsNull) opportunity.Status.Value = (int)Opportunity.StatusType.New;
			if (opportunity.Creator.IsEmpty) opportunity.Creator.Value = UserKey;
			opportunity.CreationDate.Text = opportunity.LastModifyDate.Text;
			if (opportunity.StartDate.IsNull) opportunity.StartDate.Text = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			if (opportunity.OpportunityId.IsEmpty) opportunity.OpportunityId.Value = (Store.ReadAll<Opportunity>().Count + 1).ToString(CultureInfo.InvariantCulture);
			InsertObject(opportunity);
		}


		/// <summary>Marks mandatory the fields of the opportunity that the address book's mandatory fields name.</summary>
		public void RefreshMandatoryFieldProperty(Opportunity opportunity) { new MandatoryFieldsAccess(LoginString).Apply(opportunity); }

		/// <summary>The user's default opportunity (the values new ones start with); an empty one when the user has none.</summary>
		public DefaultOpportunityEntry ReadDefaultOpportunityEntry(string userKey, bool forEdit)
		{
			DefaultOpportunityEntry d = Store.Read<DefaultOpportunityEntry>("DefaultOpportunity-" + userKey);
			if (d != null) return d;
			d = new DefaultOpportunityEntry();
			d.Key = "DefaultOpportunity-" + userKey;
			return d;
		}

		public void SetDefaultOpportunityEntry(DefaultOpportunityEntry entry, string userKey)
		{
			entry.Key = "DefaultOpportunity-" + userKey;
			SaveObject(entry);
		}

		/// <summary>The users of the sales team, by name with their keys.</summary>
		public OptionList ReadUserList(string teamKey)
		{
			OptionList list = new OptionList();
			foreach (TeamMember m in Store.ReadAll<TeamMember>())
				if (m.Team == teamKey)
				{
					User u = Store.Read<User>(m.User ?? "");
					if (u != null) list.Add(new Option(0, u.UserId.Value, u.Key));
				}
			return list;
		}

		private AbEntryList Links(Opportunity opportunity, string kind, ref Hashtable descriptions)
		{
			if (descriptions == null) descriptions = new Hashtable();
			AbEntryList list = new AbEntryList();
			foreach (OpportunityLink l in Store.ReadAll<OpportunityLink>())
			{
				if (l.Opportunity.Value != opportunity.Key || l.Kind.Value != kind) continue;
				AbEntry entry = AbEntryAccess.Find(Store, l.Entry.Value);
				if (entry == null) continue;
				list.Add(entry);
				descriptions[entry.Key] = l.Description.Value;
			}
			return list;
		}

		private void Link(Opportunity opportunity, AbEntry entry, string kind, bool replace, string description)
		{
			string key = OpportunityLink.KeyOf(opportunity.Key, kind, entry.Key);
			if (!replace && Store.Read<OpportunityLink>(key) != null) return;
			OpportunityLink l = new OpportunityLink();
			l.Key = key;
			l.Opportunity.Value = opportunity.Key;
			l.Entry.Value = entry.Key;
			l.Kind.Value = kind;
			l.Description.Value = description ?? "";
			SaveObject(l);
		}

		/// <summary>The competitors of the opportunity; the table gets each one's key with its competing product.</summary>
		public AbEntryList ReadCompetitorList(Opportunity opportunity, ref Hashtable products) { return Links(opportunity, "Competitor", ref products); }

		/// <summary>The partners of the opportunity; the table gets each one's key with how it takes part.</summary>
		public AbEntryList ReadPartnerList(Opportunity opportunity, ref Hashtable roles) { return Links(opportunity, "Partner", ref roles); }

		public void AddCompetitorLink(Opportunity opportunity, AbEntry competitor, bool replace, string product) { Link(opportunity, competitor, "Competitor", replace, product); }

		public void AddPartnerLink(Opportunity opportunity, AbEntry partner, bool replace, string role) { Link(opportunity, partner, "Partner", replace, role); }

		public void DeleteCompetitorLink(Opportunity opportunity, string competitorKey) { DeleteObject<OpportunityLink>(OpportunityLink.KeyOf(opportunity.Key, "Competitor", competitorKey)); }

		public void DeletePartnerLink(Opportunity opportunity, string partnerKey) { DeleteObject<OpportunityLink>(OpportunityLink.KeyOf(opportunity.Key, "Partner", partnerKey)); }
	}

	/// <summary>The sales quotas: a quota is a value for a fiscal year, of a user (ParentKey), in a currency.</summary>
	public partial class QuotaAccess
	{
		public QuotaList ReadList(string search) { return ReadList(search, 0); }

		/// <summary>The quotas of the search; a search written "SHOWALL(...)" reads them whoever may see them (every quota is read here).</summary>
		public QuotaList ReadList(string search, int max)
		{
			if (search != null && search.StartsWith("SHOWALL", StringComparison.Ordinal)) search = search.Substring(7);
			return ReadObjects<Quota, QuotaList>(search, max);
		}

		private void Stamp(Quota quota)
		{
			if (quota.Name.IsEmpty) throw new MxValidationException("The quota has no name.");
			quota.LastModifyDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			quota.ModifiedBy.Value = UserKey;
		}

		/// <summary>Stores a new quota; a template is what new quotas can start from (the quota templates' list).</summary>
		public void Insert(Quota quota, bool isTemplate)
		{
			quota.IsTemplate.Value = isTemplate;
			Insert(quota);
		}

		public void Insert(Quota quota)
		{
			Stamp(quota);
			quota.Key = null;
			if (quota.Creator.IsEmpty) quota.Creator.Value = UserKey;
			if (quota.ParentKey.IsEmpty) quota.ParentKey.Value = UserKey;
			quota.CreationDate.Text = quota.LastModifyDate.Text;
			InsertObject(quota);
		}

		public void Update(Quota quota)
		{
			Stamp(quota);
			UpdateObject(quota);
		}

		public void Delete(string key) { DeleteObject<Quota>(key); }

		public string GetDescription(Quota quota) { return GetDescription(quota.Key); }
	}

	public partial class CurrencyAccess
	{
		public CurrencyList ReadList() { return ReadList("", 0); }
	}

	public partial class ColumnSetupAccess
	{
		/// <summary>The totals of the setup's columns over the opportunities of the keys, by column key: the columns whose every value is a number.</summary>
		public Hashtable GetOpportunityRunningTotals(string columnSetupKey, ArrayList keys, string cultureName)
		{
			if (keys == null || keys.Count == 0) return new Hashtable();
			return Totals(columnSetupKey, ReadOpportunityView(columnSetupKey, MxSearchString.MakeLIST(keys), 0, cultureName), cultureName);
		}

		/// <summary>The columns of the quotas' list: quota, owner, fiscal year, period, value and currency.</summary>
		private static ColumnList QuotasViewColumns()
		{
			string[] headers = { "Quota", "Owner", "Fiscal year", "Period", "Value", "Currency" };
			int[] widths = { 40, 30, 16, 16, 20, 16 };
			ColumnList list = new ColumnList();
			for (int i = 0; i < headers.Length; i++)
			{
				Column c = new Column();
				c.Key = ColumnSetup.QuotasViewColumnSetupKey + "/" + i;
				c.ColumnId.Value = i;
				c.Header.Value = headers[i];
				c.Width.Value = widths[i];
				list.Add(c);
			}
			return list;
		}

		/// <summary>
		/// The quotas (not the templates) that match the search, one row for each month (show 0, keys "M01"..."M12" before the
		/// quota's key), quarter (1, "Q01"..."Q04") or year (2, "Y00") of their fiscal year; a period's value
		/// is the quota's value shared by the milestone weights of its months (equal shares when no weight is set).
		/// </summary>
		public DataTable ReadQuotaView(string columnSetupKey, string search, int max, string cultureName, int show)
		{
			SetObjectCulture(cultureName);
			CultureInfo culture = CultureOf();
			DataTable table = new DataTable();
			table.Locale = culture;
			table.Columns.Add("KEY");
			table.Columns.Add("TYPE");
			for (int i = 1; i <= 6; i++)
			{
				table.Columns.Add("DATA" + i.ToString("D4", CultureInfo.InvariantCulture));
				table.Columns.Add("SORT" + i.ToString("D4", CultureInfo.InvariantCulture));
			}
			int startMonth = (int)ReadFiscalYearStartMonth();
			foreach (Quota q in ReadObjects<Quota, QuotaList>(search, max))
			{
				if (q.IsTemplate.Value) continue;
				double[] weights = q.MonthWeights();
				User owner = Store.Read<User>(q.ParentKey.Value ?? "");
				Currency currency = Store.Read<Currency>(q.QuotaCurrencyKey.Value ?? "");
				int periods = show == 0 ? 12 : show == 1 ? 4 : 1;
				for (int p = 0; p < periods; p++)
				{
					int months = 12 / periods;
					double value = 0;
					for (int m = p * months; m < (p + 1) * months; m++) value += q.QuotaValue.IsNull ? 0 : q.QuotaValue.Value * weights[m];
					string period = show == 0 ? culture.DateTimeFormat.GetMonthName((startMonth + p) % 12 + 1) : show == 1 ? "Q" + (p + 1) : q.FiscalYear.Text;
					DataRow row = table.NewRow();
					row[0] = (show == 0 ? "M" : show == 1 ? "Q" : "Y") + (show == 2 ? 0 : p + 1).ToString("D2", CultureInfo.InvariantCulture) + q.Key;
					row[1] = "Quota";
					string[] data = { q.Name.Value, owner == null ? "" : owner.UserId.Value, q.FiscalYear.Text, period, value.ToString("N2", culture), currency == null ? "" : currency.Name.Value };
					string[] sort = { q.Name.Value, data[1], q.FiscalYear.Text, (p + 1).ToString("D2", CultureInfo.InvariantCulture), value.ToString("000000000000000.00", CultureInfo.InvariantCulture), data[5] };
					for (int i = 0; i < data.Length; i++) { row[2 + 2 * i] = data[i] ?? ""; row[3 + 2 * i] = sort[i] ?? ""; }
					table.Rows.Add(row);
				}
			}
			return table;
		}
	}

	public partial class Quota
	{
		public MxBoolean IsTemplate = new MxBoolean();

		/// <summary>A new quota's milestone weights are 0 each, which the quota dialog adds up and changes one by one.</summary>
		public Quota()
		{
			foreach (MxDouble weight in WeightFields()) weight.Value = 0;
		}

		/// <summary>The milestone weights of the fiscal year's months, January first.</summary>
		private MxDouble[] WeightFields() { return new MxDouble[] { QuotaWeightMonth1, QuotaWeightMonth2, QuotaWeightMonth3, QuotaWeightMonth4, QuotaWeightMonth5, QuotaWeightMonth6, QuotaWeightMonth7, QuotaWeightMonth8, QuotaWeightMonth9, QuotaWeightMonth10, QuotaWeightMonth11, QuotaWeightMonth12 }; }

		/// <summary>The share of each month of the fiscal year in the quota: its milestone weights over their sum, or a twelfth each when none is set.</summary>
		public double[] MonthWeights()
		{
			MxDouble[] fields = WeightFields();
			double[] weights = new double[12];
			double sum = 0;
			for (int i = 0; i < 12; i++) { weights[i] = fields[i].IsNull ? 0 : fields[i].Value; sum += weights[i]; }
			for (int i = 0; i < 12; i++) weights[i] = sum > 0 ? weights[i] / sum : 1.0 / 12;
			return weights;
		}
	}
}
