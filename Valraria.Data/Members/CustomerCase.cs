using System.Globalization;
namespace Valraria.Data
{
	public partial class CSCase
	{
		/// <summary>A new case of the parent entry with the values of the user's default case; a list or amount the default leaves unset holds 0 (none chosen), as the case dialog reads it.</summary>
		public CSCase(string parentKey, DefaultCSCaseEntry defaults, CSCaseAccess access) : this(parentKey, defaults)
		{
			NoneChosen();
		}

		/// <summary>Puts 0 (none chosen) into each list or amount left unset, as the case dialog reads it.</summary>
		internal void NoneChosen()
		{
			foreach (MxInteger f in ListFields())
				if (f.IsNull) f.Value = 0;
			foreach (MxDouble f in new MxDouble[] { Fee, BillingRate, BillableTime })
				if (f.IsNull) f.Value = 0;
		}
	}

	public partial class CSCaseAccess
	{
		/// <summary>Stores a case that exists, with the products and categories as its product and category names (the flag changes nothing).</summary>
		public void Update(CSCase cscase, string products, string categories, bool refresh)
		{
			if (!string.IsNullOrEmpty(products)) cscase.ProductName.Value = products;
			if (!string.IsNullOrEmpty(categories)) cscase.CategoryName.Value = categories;
			Update(cscase);
		}
	}
}

namespace Valraria.Data
{
	public partial class CSCase
	{
		/// <summary>The case statuses that the pages name by value (unassigned 57999, assigned 57998, in progress 57997, resolved and closed 57994, 57993), with the steps each is offered for (assign, escalate, resolve).</summary>
		private static readonly string[,] Statuses = { { "57999", "Unassigned", "000" }, { "57998", "Assigned", "110" }, { "57997", "In progress", "110" }, { "57994", "Resolved", "001" }, { "57993", "Closed", "001" } };

		/// <summary>The statuses of knowledge-base articles that the pages name by value (editing 0, approved 2).</summary>
		private static readonly string[,] ArticleStatuses = { { "0", "Editing" }, { "2", "Approved" } };

		/// <summary>The cases' priorities and severities (1 low, 2 medium, 3 high), which no page fills and the case wizard needs.</summary>
		private static readonly string[,] Grades = { { "1", "Low" }, { "2", "Medium" }, { "3", "High" } };

		/// <summary>Gives an address book whose cases have no status, priority or severity list the predefined ones, and one whose articles have no statuses theirs.</summary>
		internal static void EnsureStatuses(AbStore store)
		{
			EnsureOptions(store, StatusOptionListId + 1, Grades);
			EnsureOptions(store, StatusOptionListId + 2, Grades);
			Option[] made = EnsureOptions(store, StatusOptionListId, Statuses);
			for (int i = 0; i < made.Length; i++)
			{
				ConfigSetting steps = new ConfigSetting();
				steps.ApplicationCode.Value = "AMGR";
				steps.TaskCode.Value = "CSCaseStatusAvailability";
				steps.KeyCode.Value = made[i].Key;
				steps.StringValue.Value = Statuses[i, 2];
				store.Save(steps);
			}
			EnsureOptions(store, Article.StatusOptionListId, ArticleStatuses);
		}

		/// <summary>Stores the options (value, name) of a list that holds none; the options stored (none when the list held some).</summary>
		private static Option[] EnsureOptions(AbStore store, int optionListId, string[,] options)
		{
			foreach (Option o in store.ReadAll<Option>())
				if (o.OptionListId == optionListId) return new Option[0];
			Option[] made = new Option[options.GetLength(0)];
			for (int i = 0; i < made.Length; i++) store.Save(made[i] = new Option(optionListId, options[i, 1], options[i, 0]));
			return made;
		}
	}

	public partial class CSCaseAccess
	{
		/// <summary>The statuses offered for the step (0 assign, 1 escalate, 2 resolve): those whose kept availability allows it, every one where none is kept.</summary>
		private OptionList ReadStatusOptionsFor(int step)
		{
			OptionList list = new OptionList();
			MxInteger status = new MxInteger();
			status.OptionListId = CSCase.StatusOptionListId;
			foreach (Option o in new OptionAccess(LoginString).ReadList(status))
			{
				string availability = SettingString("CSCaseStatusAvailability", o.Key ?? "");
				if (availability.Length < 3 || availability[step] == '1') list.Add(o);
			}
			return list;
		}
	}
}

namespace Valraria.Data
{
	public partial class OptionAccess
	{
		/// <summary>The cases' lists that the Administrator's preferences keep (status, type, reason, origin, queue, billing type, subject) and the products (the predefined field's items): option list id and the list's type id.</summary>
		private static readonly int[,] PreferenceLists = { { CSCase.StatusOptionListId, 60115 }, { CSCase.StatusOptionListId + 3, 60116 }, { CSCase.StatusOptionListId + 4, 60114 }, { CSCase.StatusOptionListId + 5, 60112 }, { CSCase.StatusOptionListId + 6, 60113 }, { CSCase.StatusOptionListId + 8, 60028 }, { CSCase.StatusOptionListId + 9, 60110 }, { CSCase.SubjectOptionListId, 60111 } };

		/// <summary>The items of the preference list that a case's list field reads (each by its number, under its item's key); empty for any other list.</summary>
		private OptionList ReadPreferenceList(int optionListId)
		{
			OptionList list = new OptionList();
			for (int i = 0; i < PreferenceLists.GetLength(0); i++)
			{
				if (PreferenceLists[i, 0] != optionListId) continue;
				string setupKey = SystemFields.KeyOf(PreferenceLists[i, 1]);
				foreach (UdfSetupTableItem item in Store.ReadAll<UdfSetupTableItem>())
					if (item.SetupKey.Value == setupKey) list.Add(new Option(optionListId, item.Name.Value, KeyToInt(item.Key).ToString(CultureInfo.InvariantCulture)) { Key = item.Key });
			}
			return list;
		}
	}
}
