/*
 * Holds one user's configuration settings in an ArrayList cached in the ASP.NET session under a
 * fixed key. Load sets the user id and reuses the session copy. It reads the config-setting store
 * only when a master and login string are given and there is no session copy or a read is forced,
 * and it merges the fetched rows into the list. The Get and Set methods find settings by sub-key
 * or key code and push each change back to the session, and Save writes the list to the store.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections;
using Valraria.Data;


namespace Valraria.Dashboard
{
	public class Preferences
	{
		/// <summary>
		/// Defaults the key code to KeyCode_Preferences and the application code to "MA_EMPLOYEE";
		/// the second constructor differs only by taking the key code.
		/// </summary>
		public Preferences(Page page)
		{
			Page = page;
			Settings = new ArrayList();
			m_sKeyCode = KeyCode_Preferences;
			m_CurrentApplicationCode = "MA_EMPLOYEE";
		}
		public Preferences(Page page, string KeyCode)
		{
			Page = page;
			Settings = new ArrayList();
			m_sKeyCode = KeyCode;
			m_CurrentApplicationCode = "MA_EMPLOYEE";
		}

		public const string KeyCode_Preferences = "Preferences";
		public void LoadFromSession()
		{
			Load(null, null, null, false);
		}
		/// <summary>
		/// Load must run before any setting is created, because only Load sets UserID, and new
		/// settings use it as their TaskCode.
		/// </summary>
		public void Load(AddressBookMaster Master, string LoginString, User user, bool ForceDBRead)
		{
			if (user != null)
			{
				UserID = user.UserId.Value;
			}
			else
			{
				UserID = SessionManagement.GetCurrentUser(Page).UserId.Value;
			}

			// A session copy replaces the list outright; without ForceDBRead the method stops
			// here, so LoadFromSession never touches the store.
			if (Page.Session[sessionID] != null)
			{
				Settings = (ArrayList) Page.Session[sessionID];
				
				if (!ForceDBRead)
				{
					return;
				}
			}

			// LoadFromSession also ends here because it passes no master or login; with no session
			// copy the list keeps whatever it held, which is empty after construction.
			if (Master == null || LoginString == null)
			{
				return;
			}

			// Selects this user's rows that are either the "AutoSpellCheckOn" key under
			// application "AMGR", or this instance's key code under an empty or the current
			// application code.
			string Query = Search.OR(
				Search.AND(
					Search.AND(
						Search.EQ("TaskCode", UserID),
						Search.EQ("KeyCode", "AutoSpellCheckOn")),
					Search.EQ("ApplicationCode", "AMGR")),

				Search.AND(
					Search.AND(
						Search.EQ("TaskCode", UserID),
						Search.EQ("KeyCode", m_sKeyCode)),
					Search.OR(
						Search.EQ("ApplicationCode",""),
						Search.EQ("ApplicationCode", m_CurrentApplicationCode)
					)
				)
			);


			ConfigSettingAccess Access = Master.CreateConfigSettingAccess(LoginString);
			ConfigSettingList List = Access.ReadList(Query);
					

			foreach (ConfigSetting incomingSetting in List)
			{
				ConfigSetting oldSetting = NoDupes(incomingSetting);

				//add it to the list if we don't already have it

				if ( oldSetting == null )
				{
					Settings.Add(incomingSetting);
				}
				else
				{
					//update the old/default with the new/real one.
					oldSetting.IntegerValue.Value = incomingSetting.IntegerValue.Value;
					oldSetting.StringValue.Value = incomingSetting.StringValue.Value;
				}
			}
			StoreSettingsInSession();
			
		}

		private ConfigSetting NoDupes(ConfigSetting NewSetting)
		{
			foreach(ConfigSetting oldSetting in Settings)
			{
				if ( oldSetting.ApplicationCode.Value == NewSetting.ApplicationCode.Value && 
					oldSetting.TaskCode.Value == NewSetting.TaskCode.Value && 
					oldSetting.KeyCode.Value == NewSetting.KeyCode.Value && 
					oldSetting.SubKeyCode.Value == NewSetting.SubKeyCode.Value )
					return oldSetting;
			}
			return null;
		}

		/// <summary>
		/// Each setting is tried with Update and then with Insert; if the insert also fails, the
		/// thrown message carries the update's error. The outer catch wraps every failure once more
		/// with a "Preferences::Save" prefix.
		/// </summary>
		public void Save(AddressBookMaster Master, string LoginString)
		{
			try
			{
				ConfigSettingAccess Access = Master.CreateConfigSettingAccess(LoginString);
				
				for(int i=0; i<Settings.Count; i++)
				{
					ConfigSetting x = (ConfigSetting) Settings[i];
					try	{		Access.Update(x);	}
					catch(Exception ex)
					{
						try		{	Access.Insert(x);		}
						catch(Exception)
						{ throw new Exception("Unable to insert a preference setting (KeyCode: " + x.KeyCode.Value + "). " + ex.Message); }
					}
				}

				StoreSettingsInSession();
			}
			catch(Exception ex) {
				throw new Exception("Preferences::Save exception: " + ex.Message);
			}
		}

		private int getSettingIndex(string settingKey) {
			return getSettingIndex(null, settingKey);
		}

		/// <summary>
		/// The effective key is SubKeyCode, or KeyCode when SubKeyCode is empty: a setting with
		/// KeyCode "Preferences" and SubKeyCode "" matches "Preferences", while one with SubKeyCode
		/// "PageSize" matches only "PageSize". A null appCode matches any application, the first
		/// match wins, and -1 means no match.
		/// </summary>
		private int getSettingIndex(string appCode, string settingKey)
		{
			for (int i=0; i<Settings.Count; i++)
			{
				ConfigSetting setting = (ConfigSetting) Settings[i];

				string s = setting.SubKeyCode.Value;

				if (s == "")
				{
					s = setting.KeyCode.Value;
				}

				if (appCode == null)
				{
					if (s == settingKey)
					{
						return i;
					}
				}
				else
				{
					if (s==settingKey && setting.ApplicationCode.Value==appCode)
					{
						return i;
					}
				}
			}
			return -1;
		}

		public ConfigSetting GetSetting(string settingKey)
		{
			int index;

			if ((index = getSettingIndex(settingKey)) != -1)
				return (ConfigSetting) Settings[index];
			else
				return null;
		}

		public ConfigSetting GetSetting(string appCode, string settingKey)
		{
			int index;

			if ((index = getSettingIndex(appCode, settingKey)) != -1)
				return (ConfigSetting) Settings[index];
			else
				return null;
		}

		public ConfigSetting SetSetting(string settingKey, int intValue)
		{
			return SetSetting(m_CurrentApplicationCode, settingKey, intValue);
		}

		/// <summary>
		/// The lookup uses the key alone, so an existing setting under any application code is
		/// updated; appCode applies only when nothing matches and a new setting is appended.
		/// </summary>
		public ConfigSetting SetSetting(string appCode, string settingKey, int intValue)
		{
			int index;
			ConfigSetting setting;

			if ((index = getSettingIndex(settingKey)) != -1)
			{
				setting = (ConfigSetting) Settings[index];
				setting.IntegerValue.Value = intValue;
			}
			else
			{
				setting = NewSetting(appCode, settingKey, intValue);
			}

			StoreSettingsInSession();
			return setting;
		}

		public ConfigSetting SetSetting(string settingKey, string stringValue)
		{
			return SetSetting(m_CurrentApplicationCode, settingKey, stringValue);
		}

		public ConfigSetting SetSetting(string appCode, string settingKey, string stringValue)
		{
			int index;
			ConfigSetting setting;

			if ((index = getSettingIndex(settingKey)) != -1)
			{
				setting = (ConfigSetting) Settings[index];
				setting.StringValue.Value = stringValue;
			}
			else
			{
				setting = NewSetting(appCode, settingKey, stringValue);
			}

			StoreSettingsInSession();
			return setting;
		}


		//Use this method for TWO-PART KEY CODES!
		//That is, keycodes that exist in MXCONFIGSETTING in the format "KEYCODE:SUBKEYCODE"
		public ConfigSetting SetSetting(ConfigSetting setting, int intValue)
		{
			// Derives the same effective key that getSettingIndex uses and updates the first list
			// entry matching it, which need not be the passed object; the passed setting's
			// application code is not used.
			string s = setting.SubKeyCode.Value;

			if (s == "")
			{
				s = setting.KeyCode.Value;
			}

			return SetSetting(s, intValue);
		}

		//Use this method for TWO-PART KEY CODES!
		//That is, keycodes that exist in MXCONFIGSETTING in the format "KEYCODE:SUBKEYCODE"
		public ConfigSetting SetSetting(ConfigSetting setting, string stringValue)
		{
			string s = setting.SubKeyCode.Value;

			if (s == "")
			{
				s = setting.KeyCode.Value;
			}

			return SetSetting(s, stringValue);
		}

		/// <summary>
		/// Stores settingKey as the sub-key under this instance's key code, so getSettingIndex
		/// later finds the setting by settingKey; StringValue is set empty.
		/// </summary>
		private ConfigSetting NewSetting(string appCode, string settingKey, int intValue)
		{
			ConfigSetting setting = new ConfigSetting();

			setting.ApplicationCode.Value = appCode;
			setting.SubKeyCode.Value = settingKey;
			setting.KeyCode.Value = m_sKeyCode;
			setting.TaskCode.Value = UserID;
			setting.IntegerValue.Value = intValue;
			setting.StringValue.Value = "";

			Settings.Add(setting);

			return setting;
		}

		private ConfigSetting NewSetting(string appCode, string settingKey, string stringValue)
		{
			ConfigSetting setting = new ConfigSetting();

			setting.ApplicationCode.Value = appCode;
			setting.SubKeyCode.Value = settingKey;
			setting.KeyCode.Value = m_sKeyCode;
			// Unlike the integer version, this one turns a null UserID into an empty TaskCode, and
			// it leaves IntegerValue as a new ConfigSetting has it.
			setting.TaskCode.Value = UserID==null?"":UserID;
			setting.StringValue.Value = stringValue;

			Settings.Add(setting);
			return setting;
		}

		private void StoreSettingsInSession()
		{
			// HttpSessionState.Add overwrites an existing item of the same name, so this replaces
			// the cached list each time.
			Page.Session.Add(sessionID, Settings);
		}

		private const string sessionID = "__prefs__";
		private ArrayList Settings;
		private Page Page;
		private string UserID;

		private string m_sKeyCode;
		private string m_CurrentApplicationCode;
	}
}
