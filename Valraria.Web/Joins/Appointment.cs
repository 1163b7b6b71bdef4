using System;
using Valraria.Data;

namespace Valraria.Web.Messaging { }
namespace UltimateSpellerProvider { }

namespace Valraria.Web.UI
{
	/// <summary>A toolbar button that stays pressed (Toggled, kept across postbacks) until clicked again.</summary>
	public class MaxToolbarToggleButton : MaxToolbarButton
	{
		public MaxToolbarToggleButton(string imageUrl) : base(imageUrl) { }

		public bool Toggled
		{
			get { object o = ViewState["Toggled"]; return o != null && (bool)o; }
			set { ViewState["Toggled"] = value; }
		}
	}

	/// <summary>The base of the appointment dialog's tab pages.</summary>
	public partial class MaxAppointmentContentControl : MaxContentControl
	{
	}

	/// <summary>The appointment dialog: a tabbed dialog on one appointment.</summary>
	public partial class MaxTabbedAppointmentDialog : MaxTabbedDialog
	{
		/// <summary>Sets the toolbar's buttons for the appointment and the dialog's mode.</summary>
		public virtual void EnableToolbarButtons() { }
	}
}

namespace Valraria.Web.UI.MultiUser
{
	/// <summary>The icon of a user in the appointment's user lists: MaxSync users have their own.</summary>
	public class MultiUserUserTypeManager
	{
		private readonly MultiUserControlData data;

		public MultiUserUserTypeManager(MultiUserControlData data) { this.data = data; }

		public string GetUserTypeIconUrl(OptionListUser user)
		{
			return data.IsMaxSyncUser(user.sUserKey) ? "user_maxsync.gif" : "user.gif";
		}

		public string GetUserTypeIconUrl() { return "user_unknown.gif"; }
	}

	public partial class MultiUserControlData
	{
		public bool IsMaxSyncUser(string userKey) { return isMaxSyncEnabled && maxSyncUsers.ContainsKey(userKey); }
	}
}

namespace Valraria.Employee
{
	/// <summary>An appointment's alarm (Alarm): off or shown when due.</summary>
	public enum AlarmStates { Off = 0, Show = 1 }

	/// <summary>An appointment's e-mail reminder (Email): off, shown, or sent with the entries' details.</summary>
	public enum ReminderStates { Off = 0, Show = 1, Send = 2 }

	/// <summary>Whether the appointment shows on the pegboard (PegboardState).</summary>
	public enum AppointmentStatePegs { Off = 0, On = 1 }
}
