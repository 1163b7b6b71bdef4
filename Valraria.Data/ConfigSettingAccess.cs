using System;

namespace Valraria.Data
{
	[Serializable]
	public class ConfigSettingList : MxList<ConfigSetting> { }

	/// <summary>The address book's settings, by application, task (user or global) and key.</summary>
	public partial class ConfigSettingAccess : MxAccess
	{
		public ConfigSettingAccess(string loginString) : base(loginString) { }

		public ConfigSettingList ReadList(string search) { return ReadObjects<ConfigSetting, ConfigSettingList>(search); }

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
