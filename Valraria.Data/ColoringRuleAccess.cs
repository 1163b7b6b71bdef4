using System;
using System.Globalization;

namespace Valraria.Data
{
	[Serializable]
	public class ColoringRuleList : MxList<ColoringRule> { }
	[Serializable]
	public class ColoringRuleDataList : MxList<ColoringRuleData> { }

	public partial class MxObject
	{
		/// <summary>Gives the object the key of a stored object, so that saving it replaces that one.</summary>
		public void ResetKey(string key) { Key = key; }
	}

	/// <summary>A row of a coloring rule: the records its search string finds get its colors; the lower priority wins.</summary>
	public partial class ColoringRuleData
	{
		public MxString RuleKey = new MxString();
		public MxString SearchString = new MxString();

		public ColoringRuleData() { }

		public ColoringRuleData(ColoringRule rule, int textColor, int backColor, int priority, string searchString)
		{
			RuleKey.Value = rule.Key;
			TextColor.Value = textColor;
			BackColor.Value = backColor;
			Priority.Value = priority;
			SearchString.Value = searchString ?? "";
		}
	}

	/// <summary>Coloring rules of the lists, each with its rows (ColoringRuleData).</summary>
	public partial class ColoringRuleAccess : MxAccess
	{
		public ColoringRuleAccess(string loginString) : base(loginString) { }

		public ColoringRuleList ReadList(string search)
		{
			// a new object's key (the pages' new AbEntry().Key, ...) asks for the rules of its kind: they keep no kind of their own, so all of them
			MxSearchString.Node n = MxSearchString.Parse(search);
			if (n != null && n.Op == "KEY" && !new MxKey(n.Args.Count > 0 ? n.Args[0] : "").IsForObject("ColoringRule")) search = null;
			return ReadObjects<ColoringRule, ColoringRuleList>(search);
		}
		public ColoringRuleList ReadList(string search, int max)
		{
			ColoringRuleList all = ReadList(search);
			if (max <= 0 || all.Count <= max) return all;
			ColoringRuleList list = new ColoringRuleList();
			for (int i = 0; i < max; i++) list.Add(all[i]);
			return list;
		}

		public void Insert(ColoringRule rule)
		{
			if (rule.Name.IsEmpty) throw new MxValidationException("The coloring rule has no name.");
			string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			if (rule.Owner.IsEmpty) rule.Owner.Value = UserKey;
			rule.Creator.Value = UserKey;
			rule.CreationDate.Text = now;
			rule.LastModifyDate.Text = now;
			rule.Key = "ColoringRule-" + NextNumber<ColoringRule>().ToString(CultureInfo.InvariantCulture);
			InsertObject(rule);
		}

		public void Update(ColoringRule rule)
		{
			if (rule.Name.IsEmpty) throw new MxValidationException("The coloring rule has no name.");
			rule.ModifiedBy.Value = UserKey;
			rule.LastModifyDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			UpdateObject(rule);
		}

		/// <summary>Deletes the rule with its rows.</summary>
		public void Delete(ColoringRule rule)
		{
			DeleteObject<ColoringRule>(rule.Key);
			foreach (ColoringRuleData d in Store.ReadAll<ColoringRuleData>())
				if (d.RuleKey.Value == rule.Key) Store.Delete(typeof(ColoringRuleData), d.Key);
		}

		/// <summary>The rows of the rule by priority.</summary>
		public ColoringRuleDataList ReadColoringRuleDataList(ColoringRule rule)
		{
			ColoringRuleDataList list = new ColoringRuleDataList();
			foreach (ColoringRuleData d in Store.ReadAll<ColoringRuleData>())
				if (d.RuleKey.Value == rule.Key) list.Add(d);
			list.Sort(new ByPriority());
			return list;
		}

		private class ByPriority : System.Collections.IComparer
		{
			public int Compare(object x, object y) { return ((ColoringRuleData)x).Priority.Value.CompareTo(((ColoringRuleData)y).Priority.Value); }
		}

		/// <summary>Replaces the rows of the rule.</summary>
		public void SaveColoringRuleDataList(ColoringRule rule, ColoringRuleDataList rows)
		{
			ReadObject<ColoringRule>(rule.Key);
			foreach (ColoringRuleData d in ReadColoringRuleDataList(rule)) Store.Delete(typeof(ColoringRuleData), d.Key);
			foreach (ColoringRuleData d in rows)
			{
				MxSearchString.Parse(d.SearchString.Value);
				d.Key = null;
				d.RuleKey.Value = rule.Key;
				SaveObject(d);
			}
		}

		public string ReadColoringRuleDataSearchString(ColoringRuleData data)
		{
			ColoringRuleData stored = ReadObject<ColoringRuleData>(data.Key);
			return stored.SearchString.Value;
		}

		/// <summary>Stores the colors and priority of a row (its search string stays, or is the one given for a new row).</summary>
		public void SaveColoringRuleDataSearchString(ColoringRuleData data)
		{
			ColoringRuleData stored = string.IsNullOrEmpty(data.Key) ? null : Store.Read<ColoringRuleData>(data.Key);
			if (stored != null)
			{
				if (data.RuleKey.IsEmpty) data.RuleKey.Value = stored.RuleKey.Value;
				if (data.SearchString.IsNull) data.SearchString.Value = stored.SearchString.Value;
			}
			MxSearchString.Parse(data.SearchString.Value);
			SaveObject(data);
		}

		public string GetDescription(string ruleKey) { return ReadDescription<ColoringRule>(ruleKey); }
		public void SetDescription(string ruleKey, string description) { SaveDescription<ColoringRule>(ruleKey, description); }
	}

	public partial class AddressBookMaster
	{
		public ColoringRuleAccess CreateColoringRuleAccess(string loginString) { return new ColoringRuleAccess(loginString); }
	}
}
