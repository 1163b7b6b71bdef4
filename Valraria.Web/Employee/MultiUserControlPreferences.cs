/*
 * Keeps per-session grouping preferences for a multi-user control as on/off settings and stores
 * the whole object in session state. The constructor calls Load, which either copies the settings
 * from an instance already in session or builds defaults, reads the config override and saves
 * itself. The settings are objects shared by reference, so calling MUCPBoolSetting.Load on one
 * instance also changes the copy held in session.
 */
using System;
using System.Configuration;
using System.Web;
using Valraria;
using Valraria.Employee;
using System.Data.SqlClient;

namespace Valraria.Employee
{
	public class MultiUserControlPreferences
	{
		public MUCPBoolSetting DoGrouping
		{
			get
			{
				// When the config override is on, each read replaces the setting with a new one
				// whose value is false, which discards anything loaded into the old one.
				if(IgnoreGroupingSetting)
					_doGrouping = new MUCPBoolSetting("DisplayUsersByGroups",false);
				return _doGrouping;
			}
		}
		private MUCPBoolSetting _doGrouping;
		
		public MUCPBoolSetting GroupByAllUsers;
		public MUCPBoolSetting GroupByDisabledUsers;
		public MUCPBoolSetting GroupByDepartments;
		public MUCPBoolSetting GroupByDivisions;
		public MUCPBoolSetting GroupBySecurityGroups;
		public MUCPBoolSetting GroupByTeams;
		
		private const string SessionID = "__MultiUserControlPreferences";

		private System.Web.SessionState.HttpSessionState  Session;

		public bool IgnoreGroupingSetting;

		public MultiUserControlPreferences( System.Web.SessionState.HttpSessionState  SessionObject )
		{
			Session = SessionObject;

			IgnoreGroupingSetting = false;
			
			Load();
		}

		public void Load()
		{
			if( Session[SessionID] != null )
			{
				MultiUserControlPreferences rp = (MultiUserControlPreferences) Session[SessionID];
				// Reading rp.DoGrouping instead of its field applies the stored instance's
				// override, so an overridden session copy gives false here.
				this._doGrouping = rp.DoGrouping;
				this.GroupByAllUsers = rp.GroupByAllUsers;
				this.GroupByDisabledUsers = rp.GroupByDisabledUsers;
				this.GroupByDepartments = rp.GroupByDepartments;
				this.GroupByDivisions = rp.GroupByDivisions;
				this.GroupBySecurityGroups = rp.GroupBySecurityGroups;
				this.GroupByTeams = rp.GroupByTeams;
				this.IgnoreGroupingSetting = rp.IgnoreGroupingSetting;
			}
			else
			{
				this._doGrouping = new MUCPBoolSetting("DisplayUsersByGroups",true);
				this.GroupByAllUsers = new MUCPBoolSetting("DisplayUsersByAllUsers",true);
				this.GroupByDisabledUsers = new MUCPBoolSetting("DisplayUsersByDisabled",false);
				this.GroupByDepartments = new MUCPBoolSetting("DisplayUsersByDep",true);
				this.GroupByDivisions = new MUCPBoolSetting("DisplayUsersByDiv",true);
				this.GroupBySecurityGroups = new MUCPBoolSetting("DisplayUsersBySecGroups",true);
				this.GroupByTeams = new MUCPBoolSetting("DisplayUsersByTeams",true);
				
				// This runs only when nothing is stored in the session yet; later instances take
				// IgnoreGroupingSetting from the stored copy.
				ReadWebConfig();

				Save();
			}
		}
		
		private void ReadWebConfig()
		{
			this.IgnoreGroupingSetting = false;

			Object fromConfig = System.Configuration.ConfigurationManager.AppSettings["OverwriteUserGroupingSetting"];
			if(fromConfig != null)
			{
				// Convert.ToBoolean accepts only "true" or "false" in any case, and any other text
				// throws FormatException out of the constructor.
				this.IgnoreGroupingSetting = Convert.ToBoolean(fromConfig as string);
			}
		}
		
		public void Save()
		{
			Session[SessionID] = this;
		}
	
	}
	
	public class MUCPBoolSetting
	{
		private string m_Code;
		private bool m_Value;
		public bool Value
		{
			get
			{
				return m_Value;
			}
		}

		public MUCPBoolSetting(string KeyCode, bool DefaultValue)
		{
			m_Value = DefaultValue;
			m_Code = KeyCode;
		}
		
		public void Load(Valraria.Data.ConfigSetting Setting)
		{
			// Keys are compared without regard to case, and a setting with a different key keeps
			// its value, so every config row can be passed to every setting. The value becomes
			// true only for "yes" in any case; for example "No" or "1" both give false.
			if(Setting.KeyCode.Value.ToUpper() == m_Code.ToUpper())
			{
				m_Value = Setting.StringValue.Value.ToUpper() == "YES";
			}
		}
	}
}
