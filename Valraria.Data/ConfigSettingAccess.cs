using System;

namespace Valraria.Data
{
	[Serializable]
	public class ConfigSettingList : MxList<ConfigSetting> { }

	/// <summary>The address book's settings, by application, task (user or global) and key.</summary>
	public partial class ConfigSettingAccess : MxAccess
	{
		public ConfigSettingAccess(string loginString) : base(loginString) { }

		/// <summary>The settings that match; a read setting has its record's number (above 0) as RecordId, by which the
		/// pages that store a setting they read tell an update from a new one.</summary>
		public ConfigSettingList ReadList(string search)
		{
			ConfigSettingList list = ReadObjects<ConfigSetting, ConfigSettingList>(search);
			foreach (ConfigSetting setting in list)
				setting.RecordId.Value = Convert.ToInt32(Store.Scalar("SELECT rowid FROM MxObjects WHERE Type = 'ConfigSetting' AND Key = @p0", setting.Key));
			return list;
		}

		public void Save(ConfigSetting setting)
		{
			if (setting.CreationDate.IsNull) setting.CreationDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			setting.LastModifyDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			SaveObject(setting);
		}

		public void Delete(string key) { DeleteObject<ConfigSetting>(key); }
	}

	public partial class AddressBookMaster
	{
		public ConfigSettingAccess CreateConfigSettingAccess(string loginString) { return new ConfigSettingAccess(loginString); }
	}
}
