using System;
using Valraria.Data;

namespace Valraria.Web.Messaging { }
namespace UltimateSpellerProvider { }
namespace Valraria.MailMerge { }
namespace Valraria.Employee.Content.AddressbookContent { }
namespace Valraria.Employee.Content.CSCaseContent { }
namespace Valraria.Employee.Content.CampaignContent { }
namespace Valraria.Employee.Content.OpportunityContent { }
namespace Valraria.Employee.Content.UserContent { }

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

	public partial class MaxPageKeyManager
	{
		/// <summary>The key last shown of any kind; empty when none.</summary>
		public string GetLastKey() { return keys["__last"] as string ?? string.Empty; }
	}

	public partial class MaxCombo2
	{
		/// <summary>The list's least width in pixels.</summary>
		public int MinWidth { set { Style["min-width"] = value + "px"; } }
	}

	/// <summary>The base of the appointment dialog's tab pages.</summary>
	public partial class MaxAppointmentContentControl : MaxContentControl
	{
	}

	/// <summary>The base of the appointment dialog's tab pages: the dialog they are shown in.</summary>
	public partial class MaxAppointmentContentControl
	{
		protected MaxTabbedAppointmentDialog TabDialog { get { return Page as MaxTabbedAppointmentDialog; } }
	}

	/// <summary>
	/// The appointment dialog: a tabbed dialog on one appointment (CurrentEntry, kept in the session under the
	/// dialog's key), new from the URL's parameters or read by its key, with the engine's accesses its tabs use.
	/// </summary>
	public partial class MaxTabbedAppointmentDialog : MaxTabbedDialog
	{
		public enum AppointmentDialogMode { Add, Edit, fromParameterList = Add, fromObjectKey = Edit }

		public AppointmentAccess ApptAccess;
		public UserAccess userAccess;
		public TaskAccess taskAccess;
		public OptionAccess OptAccess;
		public ActionPlanAccess ApAccess;
		public DetailFieldAccess dfAccess;
		public AbEntryAccess abEntryAccess;
		public CSCaseAccess CscAccess;
		public OpportunityAccess OppAccess;
		public CampaignAccess CampAccess;

		/// <summary>The user whose calendar the appointment is in.</summary>
		public User CurrentCalendarUser;
		public bool IsForActivities;

		public AppointmentDialogMode AppointmentMode
		{
			get { object o = ViewState["__apptMode"]; return o == null ? AppointmentDialogMode.fromParameterList : (AppointmentDialogMode)o; }
			set { ViewState["__apptMode"] = value; }
		}

		public AppointmentDialogCallSource CallSource
		{
			get { object o = ViewState["__apptSrc"]; return o == null ? AppointmentDialogCallSource.CALENDAR : (AppointmentDialogCallSource)o; }
			set { ViewState["__apptSrc"] = value; }
		}

		/// <summary>The dialog's result for the page that opened it.</summary>
		public string ReturnValue = "";

		/// <summary>The appointment shown: a new one until stored, else the stored one read once by its key.</summary>
		public Appointment CurrentEntry
		{
			get
			{
				Appointment a = Session[EntrySessionKey] as Appointment;
				if (a == null && !string.IsNullOrEmpty(CurrentEntryKey))
				{
					a = ReadEntry(CurrentEntryKey);
					Session[EntrySessionKey] = a;
				}
				return a;
			}
			set { Session[EntrySessionKey] = value; }
		}

		/// <summary>The dialog's id in config/DialogTabs.xml.</summary>
		public string DialogId { get { return "appt"; } }

		/// <summary>This dialog window's own session slot.</summary>
		private string EntrySessionKey
		{
			get
			{
				if (ViewState["__apptDlgId"] == null) ViewState["__apptDlgId"] = Guid.NewGuid().ToString("N");
				return "__apptDlgEntry" + ViewState["__apptDlgId"];
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			ApptAccess = Master.CreateAppointmentAccess(LoginString);
			userAccess = Master.CreateUserAccess(LoginString);
			taskAccess = Master.CreateTaskAccess(LoginString);
			OptAccess = Master.CreateOptionAccess(LoginString);
			ApAccess = Master.CreateActionPlanAccess(LoginString);
			dfAccess = Master.CreateDetailFieldAccess(LoginString);
			abEntryAccess = Master.CreateAbEntryAccess(LoginString);
			CscAccess = Master.CreateCSCaseAccess(LoginString);
			OppAccess = Master.CreateOpportunityAccess(LoginString);
			CampAccess = Master.CreateCampaignAccess(LoginString);
		}

		/// <summary>The stored appointment of that key (null when there is none).</summary>
		public Appointment ReadEntry(string key)
		{
			AppointmentList list = ApptAccess.ReadListSpecial(key, "", "", "", "", false, 0);
			return list.Count == 0 ? null : list[0];
		}

		/// <summary>Sets the toolbar's buttons for the appointment and the dialog's mode.</summary>
		public virtual void EnableToolbarButtons() { }

		public new void EnableToolbar(bool doEnable) { base.EnableToolbar(doEnable); }

		public void HideCloseButton() { ActionsFooter.GetButton(Valraria.Web.UI.ActionsFooter.MaxActionEnum.Close).Visible = false; }
		public void ShowCloseButton() { ActionsFooter.GetButton(Valraria.Web.UI.ActionsFooter.MaxActionEnum.Close).Visible = true; }
		public void ShowOKButton() { ActionsFooter.GetButton(Valraria.Web.UI.ActionsFooter.MaxActionEnum.Update).Visible = true; }

		/// <summary>The basic tab's Cancel posts Close, which the tab carries out as Cancel (it closes the window, storing nothing).</summary>
		protected override void DoAction(Valraria.Web.UI.ActionsFooter.MaxActionEventArgs args)
		{
			base.DoAction(args.ActionButton == Valraria.Web.UI.ActionsFooter.MaxActionEnum.Close ? new Valraria.Web.UI.ActionsFooter.MaxActionEventArgs(Valraria.Web.UI.ActionsFooter.MaxActionEnum.Cancel) : args);
		}

		/// <summary>Closes the dialog's window (the top window of the frame page it runs in), handing ReturnValue to the page that opened it (its dialogDone, once stored: "1" when the dialog stored it (Dirty) and set none).</summary>
		public void Close()
		{
			Session.Remove(EntrySessionKey);
			ClientScript.RegisterStartupScript(GetType(), "__apptClose", "top.returnValue=" + ScriptString(ReturnValue == "" && Dirty ? "1" : ReturnValue) + ";if(top.returnValue&&top.opener&&top.opener.dialogDone)top.opener.dialogDone(top.returnValue);top.close();", true);
		}
	}
}

namespace Valraria.Web.UI.ActionsFooter
{
	public partial class MaxActionsFooter
	{
		/// <summary>Adds a button of that text that runs the script when clicked.</summary>
		public void AddCustomButton(string text, string onClientClick)
		{
			System.Web.UI.WebControls.Button button = new System.Web.UI.WebControls.Button();
			button.Text = text;
			button.OnClientClick = onClientClick + ";return false;";
			Controls.Add(button);
		}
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

namespace Valraria.Employee
{
	public partial class ObjectType
	{
		/// <summary>The names the appointment's user tab gives a case and an opportunity's contact (its role).</summary>
		public const int Case = CsCase;
		public const int OportunityContact = OpportunityRole;
	}

	/// <summary>The kinds of record an appointment may be about, as the older appointment dialog names them (object types).</summary>
	public enum AddressBookType
	{
		Group = ObjectType.AbEntry, Company = ObjectType.Company, Contact = ObjectType.Contact, Personal = ObjectType.Individual,
		Case = ObjectType.CsCase, Opportunity = ObjectType.Opportunity, Campaign = ObjectType.Campaign
	}

	public partial class UdfType
	{
		/// <summary>The older names of the field types: date, table, yes/no (the codes the appointment tab compares as 1, 0 and 2).</summary>
		public const int InputDate = Date, InputTable = Table, InputYesNo = Alphanumeric;
	}
}

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
	public partial class AppointmentDialog
	{
		protected System.Web.UI.WebControls.Panel panelNotModifiable;
		protected System.Web.UI.WebControls.Panel panelExpiredSession;
	}
}

public partial class Dialogs_TabbedDialogs_Tabs_Appointment_AppointmentUsers
{
	protected System.Web.UI.WebControls.Label AvailableUsersLabel;
	protected System.Web.UI.WebControls.Label SelectedUsersLabel;
	protected System.Web.UI.WebControls.ImageButton AssignButton;
	protected System.Web.UI.WebControls.ImageButton UnassignButton;
	protected Valraria.Web.UI.MultiUser.MultiUserControl auL;
	protected System.Web.UI.WebControls.GridView AttendeesUsersGrid;
}
