using System;
using System.Collections.Generic;

namespace Valraria.Data
{
	[Serializable]
	public class AddressBookList : MxList<AddressBook> { }

	/// <summary>What all address books share: their list and the master configuration (master.db).</summary>
	public partial class GlobalAccess
	{
		public bool PopulateFieldLabels = true;

		public AddressBookList ReadAddressBookList()
		{
			AddressBookList list = new AddressBookList();
			foreach (AddressBook ab in AddressBookMaster.MasterStore.ReadAll<AddressBook>())
			{
				ab.DisplayName = ab.AlternateDisplayName.IsEmpty ? ab.Name.Value : ab.AlternateDisplayName.Value;
				ab.RequiresWindowsAuthentication = ab.WindowsAuthentication.Value;
				list.Add(ab);
			}
			return list;
		}

		/// <summary>A setting of the master configuration for an application, a database and a key; empty when unset.</summary>
		public string GetMaConfigString(string applicationCode, string databaseName, string keyCode)
		{
			ConfigSetting s = FindMaConfig(AddressBookMaster.MasterStore, applicationCode, databaseName, keyCode);
			return s == null ? "" : s.StringValue.Value;
		}

		private static ConfigSetting FindMaConfig(AbStore master, string applicationCode, string databaseName, string keyCode)
		{
			foreach (ConfigSetting s in master.ReadAll<ConfigSetting>())
				if (string.Equals(s.ApplicationCode.Value, applicationCode ?? "", StringComparison.OrdinalIgnoreCase)
					&& string.Equals(s.TaskCode.Value, databaseName ?? "", StringComparison.OrdinalIgnoreCase)
					&& string.Equals(s.KeyCode.Value, keyCode, StringComparison.OrdinalIgnoreCase))
					return s;
			return null;
		}

		public void SetMaConfigString(string applicationCode, string databaseName, string keyCode, string value)
		{
			AbStore master = AddressBookMaster.MasterStore;
			ConfigSetting setting = FindMaConfig(master, applicationCode, databaseName, keyCode);
			if (setting == null)
			{
				setting = new ConfigSetting();
				setting.ApplicationCode.Value = applicationCode ?? "";
				setting.TaskCode.Value = databaseName ?? "";
				setting.KeyCode.Value = keyCode;
			}
			setting.StringValue.Value = value;
			master.Save(setting);
		}

		/// <summary>Throws when the master configuration turns the program off (VALRARIA_ENABLED = NO).</summary>
		public void CheckValrariaEnabled()
		{
			if (string.Equals(GetMaConfigString("", "", "VALRARIA_ENABLED"), "NO", StringComparison.OrdinalIgnoreCase))
				throw new MxException("The program is disabled.");
		}

		/// <summary>The expiry date of the program's subscription as set in the master configuration; empty when none.</summary>
		public string GetValrariaExpiryString()
		{
			return GetMaConfigString("", "", "VALRARIA_EXPIRY");
		}
	}
}
