using System;

namespace Valraria.Data
{
	public partial class ConfigSettingAccess
	{
		/// <summary>Adds the setting as a new record under a new key, so one object can be changed and inserted again.</summary>
		public void Insert(ConfigSetting setting)
		{
			string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			if (setting.CreationDate.IsNull) setting.CreationDate.Value = now;
			setting.LastModifyDate.Value = now;
			setting.Key = null;
			InsertObject(setting);
		}

		/// <summary>Stores a changed setting; fails when it does not exist.</summary>
		public void Update(ConfigSetting setting)
		{
			setting.LastModifyDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			UpdateObject(setting);
		}

		public void Delete(ConfigSetting setting) { DeleteObject<ConfigSetting>(setting.Key); }

		/// <summary>The setting of an application, task (user id or "") and key; null when unset.</summary>
		internal ConfigSetting Find(string applicationCode, string taskCode, string keyCode)
		{
			ConfigSettingList list = ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", applicationCode),
				MxSearchString.MakeEQ("TaskCode", taskCode), MxSearchString.MakeEQ("KeyCode", keyCode)));
			return list.Count > 0 ? list[0] : null;
		}

		private string UserIdOf(string userKey)
		{
			User u = Store.Read<User>(userKey);
			return u == null ? User.GetUserIdFromKey(userKey) : u.UserId.Value;
		}

		/// <summary>The caption of "My Work Day" that the address book sets; "My Work Day" when unset.</summary>
		public string GetMyWorkDayCaption()
		{
			ConfigSetting s = Find("AMGR", "", "MyWorkDayCaption");
			return s == null || s.StringValue.IsEmpty ? "My Work Day" : s.StringValue.Value;
		}

		/// <summary>Whether My Work Day shows the announcements for the user; yes when unset.</summary>
		public bool GetMyWorkDayShowAnnouncements(string userKey)
		{
			ConfigSetting s = Find("AMGR", UserIdOf(userKey), "MyWorkDayShowAnnouncements");
			return s == null || s.IntegerValue.IsNull || s.IntegerValue.Value != 0;
		}

		/// <summary>Whether My Work Day opens at login for the user: 0 never, 1 on request, 2 always; 0 when unset.</summary>
		public int GetMyWorkDayForceStartup(string userKey)
		{
			ConfigSetting s = Find("AMGR", UserIdOf(userKey), "MyWorkDayForceStartup");
			return s == null || s.IntegerValue.IsNull ? 0 : s.IntegerValue.Value;
		}
	}
}

namespace Valraria.Data
{
	public partial class ConfigSettingAccess
	{
		/// <summary>Whether My Work Day shows the user's tasks and appointments for the user; yes when unset.</summary>
		public bool GetMyWorkDayShowTasksAndAppointments(string userKey)
		{
			ConfigSetting s = Find("AMGR", UserIdOf(userKey), "MyWorkDayShowTasksAndAppointments");
			return s == null || s.IntegerValue.IsNull || s.IntegerValue.Value != 0;
		}

		/// <summary>Whether My Work Day shows the user's dashboards for the user; yes when unset.</summary>
		public bool GetMyWorkDayShowDashboards(string userKey)
		{
			ConfigSetting s = Find("AMGR", UserIdOf(userKey), "MyWorkDayShowDashboards");
			return s == null || s.IntegerValue.IsNull || s.IntegerValue.Value != 0;
		}
	}

	public partial class GlobalAccess
	{
		/// <summary>Whether the master configuration turns the dashboard on for the database (DASHBOARD_ENABLED, default yes).</summary>
		public bool IsDashboardEnabled(string databaseName)
		{
			return !string.Equals(GetMaConfigString("", databaseName, "DASHBOARD_ENABLED"), "NO", StringComparison.OrdinalIgnoreCase);
		}
	}
}
