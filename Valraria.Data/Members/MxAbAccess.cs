using System;
using System.Globalization;

namespace Valraria.Data
{
	/// <summary>
	/// What every access of an address book offers: the logged-in user and groups, the culture that
	/// names are given in, the fiscal year (its start month is an address-book setting) and its
	/// quarters, and a description kept for an object by its key.
	/// </summary>
	public partial class MxAccess
	{
		/// <summary>An access without a login: no address book is read, and the fiscal year starts in January.</summary>
		public MxAccess() { }

		protected string ObjectCulture = "";

		/// <summary>Sets the culture whose names and order the access gives.</summary>
		public void SetObjectCulture(string cultureName) { ObjectCulture = cultureName ?? ""; }

		protected CultureInfo CultureOf()
		{
			try { return ObjectCulture.Length == 0 ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(ObjectCulture); }
			catch (ArgumentException) { return CultureInfo.InvariantCulture; }
		}

		public string GetLoggedInUserKey() { return UserKey; }

		/// <summary>The database the login works on: the address book's file.</summary>
		public string GetLoggedInDbServer() { return Store == null ? "" : Store.FilePath; }

		/// <summary>The groups that the user of the login string belongs to.</summary>
		public GroupList GetGroupListForLoggedInUser(string loginString)
		{
			string userKey;
			AbStore store = AddressBookMaster.StoreOfLogin(loginString, out userKey);
			GroupList list = new GroupList();
			foreach (GroupMember m in store.ReadAll<GroupMember>())
				if (m.UserKey.Value == userKey)
				{
					Group g = store.Read<Group>(m.GroupKey.Value);
					if (g != null) list.Add(g);
				}
			return list;
		}

		/// <summary>The address-book setting (AMGR, task code, key code); null when unset.</summary>
		internal ConfigSetting Setting(string taskCode, string keyCode, bool create)
		{
			if (Store != null)
				foreach (ConfigSetting s in Store.ReadAll<ConfigSetting>())
					if (s.ApplicationCode.Value == "AMGR" && s.TaskCode.Value == taskCode && s.KeyCode.Value == keyCode) return s;
			if (!create) return null;
			ConfigSetting n = new ConfigSetting();
			n.ApplicationCode.Value = "AMGR";
			n.TaskCode.Value = taskCode;
			n.KeyCode.Value = keyCode;
			return n;
		}

		internal string SettingString(string taskCode, string keyCode)
		{
			ConfigSetting s = Setting(taskCode, keyCode, false);
			return s == null ? "" : s.StringValue.Value;
		}

		internal void SaveSettingString(string taskCode, string keyCode, string value)
		{
			ConfigSetting s = Setting(taskCode, keyCode, true);
			s.StringValue.Value = value ?? "";
			SaveObject(s);
		}

		/// <summary>The key of the corporate currency that the address book sets; empty when it has none (no multi-currency).</summary>
		public string ReadCorporateCurrencyKey() { return SettingString("", "CorporateCurrency"); }

		/// <summary>The prefix (symbol) of a currency: the setting "CurrencyPrefix" under its key; empty when unset.</summary>
		public string ReadCurrencyPrefix(string currencyKey)
		{
			if (Store != null)
				foreach (ConfigSetting s in Store.ReadAll<ConfigSetting>())
					if (s.ApplicationCode.Value == "AMGR" && s.KeyCode.Value == "CurrencyPrefix" && s.SubKeyCode.Value == currencyKey) return s.StringValue.Value ?? "";
			return "";
		}

		public FiscalYearStartMonth ReadFiscalYearStartMonth()
		{
			ConfigSetting s = Setting("", "FiscalYearStartMonth", false);
			return s == null || s.IntegerValue.IsNull ? FiscalYearStartMonth.January : (FiscalYearStartMonth)s.IntegerValue.Value;
		}

		public void SaveFiscalYearStartMonth(FiscalYearStartMonth month)
		{
			if (Store == null) throw new MxNotLoggedInException("Not logged in.");
			ConfigSetting s = Setting("", "FiscalYearStartMonth", true);
			s.IntegerValue.Value = (int)month;
			SaveObject(s);
		}

		/// <summary>The month's name in the access's culture.</summary>
		public string GetMonthName(FiscalYearStartMonth month) { return AddressBookMaster.AlternateCommonString(month.ToString()) ?? CultureOf().DateTimeFormat.GetMonthName((int)month + 1); }

		/// <summary>The name of the month that the fiscal year starts in, which it gives out.</summary>
		public string GetMonthName(out FiscalYearStartMonth month)
		{
			month = ReadFiscalYearStartMonth();
			return GetMonthName(month);
		}

		/// <summary>The first day of the fiscal year: the year in which it starts.</summary>
		private DateTime FiscalYearStart(int fiscalYear) { return new DateTime(fiscalYear, (int)ReadFiscalYearStartMonth() + 1, 1); }

		public int GetCurrentFiscalYear()
		{
			DateTime today = DateTime.Today;
			return today.Month - 1 >= (int)ReadFiscalYearStartMonth() ? today.Year : today.Year - 1;
		}

		/// <summary>The month of the fiscal year that today is in, from 1.</summary>
		public int GetCurrentFiscalMonth() { return (DateTime.Today.Month - 1 - (int)ReadFiscalYearStartMonth() + 12) % 12 + 1; }

		private static string Day(DateTime d) { return d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
		private DateTime QuarterStart(int fiscalYear, int quarter) { return FiscalYearStart(fiscalYear).AddMonths(3 * (quarter - 1)); }
		private string Start(int fiscalYear, int quarter) { return Day(QuarterStart(fiscalYear, quarter)); }
		private string End(int fiscalYear, int quarter) { return Day(QuarterStart(fiscalYear, quarter).AddMonths(3).AddDays(-1)); }

		public string GetQ1StartDate(int fiscalYear) { return Start(fiscalYear, 1); }
		public string GetQ2StartDate(int fiscalYear) { return Start(fiscalYear, 2); }
		public string GetQ3StartDate(int fiscalYear) { return Start(fiscalYear, 3); }
		public string GetQ4StartDate(int fiscalYear) { return Start(fiscalYear, 4); }
		public string GetQ1EndDate(int fiscalYear) { return End(fiscalYear, 1); }
		public string GetQ2EndDate(int fiscalYear) { return End(fiscalYear, 2); }
		public string GetQ3EndDate(int fiscalYear) { return End(fiscalYear, 3); }
		public string GetQ4EndDate(int fiscalYear) { return End(fiscalYear, 4); }

		/// <summary>The start of the quarter that today is in, moved by the given number of quarters.</summary>
		private DateTime ThisQuarter(int move)
		{
			int q = (GetCurrentFiscalMonth() - 1) / 3 + 1;
			return QuarterStart(GetCurrentFiscalYear(), q).AddMonths(3 * move);
		}

		public string GetThisQuarterStartDate() { return Day(ThisQuarter(0)); }
		public string GetThisQuarterEndDate() { return Day(ThisQuarter(1).AddDays(-1)); }
		public string GetLastQuarterStartDate() { return Day(ThisQuarter(-1)); }
		public string GetLastQuarterEndDate() { return Day(ThisQuarter(0).AddDays(-1)); }
		public string GetNextQuarterStartDate() { return Day(ThisQuarter(1)); }
		public string GetNextQuarterEndDate() { return Day(ThisQuarter(2).AddDays(-1)); }

		/// <summary>The description kept for an object; fails when the object does not exist.</summary>
		protected string ReadDescription<T>(string key) where T : MxObject, new()
		{
			ReadObject<T>(key);
			ObjectDescription d = Store.Read<ObjectDescription>(ObjectDescription.KeyOf(key));
			return d == null ? "" : d.Text.Value;
		}

		protected void SaveDescription<T>(string key, string description) where T : MxObject, new()
		{
			ReadObject<T>(key);
			ObjectDescription d = new ObjectDescription();
			d.Key = ObjectDescription.KeyOf(key);
			d.Text.Value = description ?? "";
			SaveObject(d);
		}
	}

	/// <summary>The description of an object (a favorite list, saved search, coloring rule, ...), under "ObjectDescription-&lt;its key&gt;".</summary>
	[Serializable]
	public class ObjectDescription : MxAbObject
	{
		public MxString Text = new MxString();
		internal static string KeyOf(string key) { return "ObjectDescription-" + key; }
	}

	/// <summary>An access without a login, for what needs no address book (the fiscal quarters of a January year).</summary>
	public class MxAbAccess : MxAccess
	{
		public MxAbAccess() { }
		public MxAbAccess(string loginString) : base(loginString) { }
	}
}
