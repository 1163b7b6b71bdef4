/*
 * Adds members that the calendar and related pages use to existing partial classes across several
 * namespaces: a resource string property, the built-in constants of the string manager, a session
 * reader, alias constants for object types, field type ids and page control fields. Nothing here
 * has logic beyond passing a call through or naming an existing value.
 */
using System;
using System.Web.UI;
using Valraria.Administrator;
using Valraria.Data;

namespace Resources
{
	public partial class Internal
	{
		/// <summary>
		/// Looks the string up by its own name in ResourceManager under resourceCulture on every
		/// access.
		/// </summary>
		public static string GEN_MAX_EXTERNAL_PORTAL { get { return ResourceManager.GetString("GEN_MAX_EXTERNAL_PORTAL", resourceCulture); } }
	}
}

namespace Valraria.Administrator
{
	/// <summary>The customization a string is read for: the built-in strings (-1).</summary>
	public enum OwnerType
	{
		ownGlobal = -1
	}

	public partial class StrResourceMgr
	{
		/// <summary>The groups of strings: none is the built-in set (-1).</summary>
		public enum StrGroupID
		{
			STR_GROUP_NONE = -1
		}

		/// <summary>The customizations a string is read with: NO_CODES the built-in set (-1).</summary>
		public static class StringFormats
		{
			public const int NO_CODES = -1;
		}
	}
}

namespace Valraria.External
{
	public partial class ExternalSessionManagement
	{
		/// <summary>The interests the customer's news list is filtered by (kept in the session), empty for none.</summary>
		public static string GetInterestsValue(Page p)
		{
			// Returns "" when the session holds no value for NewsInterestsValue.
			return GetSessionVariableString(p, SessionVars.NewsInterestsValue, "");
		}
	}
}

namespace Valraria.Wireless
{
	/// <summary>The names the older calendar pages give the object types of GetObjectType.</summary>
	public partial class ObjectType
	{
		/// <summary>
		/// Each alias is defined by an existing ObjectType constant, so both names compare equal.
		/// Several aliases share a value: BUSPER, AbuEntry and OBJTYPE_ABENTRY are all Company, so
		/// one switch cannot list them as separate cases.
		/// </summary>
		public const int ORG = AbEntry;
		public const int BUSPER = Company;
		public const int RESOURCE = Individual;
		public const int CONTACT = Contact;
		public const int CASE = CsCase;
		public const int OPPORTUNITY = Opportunity;
		public const int AbuEntry = Company;
		public const int AbIndividual = Individual;
		/// <summary>
		/// Equals Opportunity, not Contact.
		/// </summary>
		public const int OppContact = Opportunity;
		public const int OBJTYPE_ABENTRY = Company;
		public const int OBJTYPE_INDIVIDUAL = Individual;
		public const int OBJTYPE_CONTACT = Contact;
	}
}

namespace Valraria.Wireless
{
	/// <summary>The type ids of the predefined fields that the calendar's details show: products and categories, the first e-mail address.</summary>
	public enum MR2DataMapping
	{
		CaptionEMail = 58850,
		CaptionEMail2 = 58852,
		CaptionEMail3 = 58853,
		/// <summary>
		/// The same values as DATA_POLCAT and DATA_POLPROD in the knowledge-base grid provider.
		/// </summary>
		FieldCalendarCategory = 60025,
		FieldCalendarProduct = 60028
	}
}

namespace Valraria.Wireless.Content.Calendar
{
	public partial class DetailsRecAppt
	{
		private Encodable CurrentKey;
		private AppointmentAccess appAccess;
		private Appointment CurrentAppt;
		private Valraria.Wireless.DetailsOutput.DetailsOutputAssistant apptDet;
		private StrResourceMgr m_StrMgr;
	}
}

namespace Valraria.Employee.Dialogs.Calendar
{
	public partial class RecGroupConfirm
	{
		private StrResourceMgr m_StrResMgr;
	}

	public partial class RecurringDlg
	{
		/// <summary>
		/// ASP.NET fills each of these fields with the control of the same ID in the dialog's
		/// markup, so a field renamed without its control stays null.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox recStartDate;
		protected System.Web.UI.WebControls.TextBox recEndDate;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.DropDownList recFrequency;
		protected System.Web.UI.WebControls.CheckBox recSkipWeekends;
		protected System.Web.UI.WebControls.DropDownList recWeeklyDayNumber;
		protected System.Web.UI.WebControls.DropDownList recWeeklyDayName;
		protected System.Web.UI.WebControls.DropDownList recDayOfMonthDayNumber;
		protected System.Web.UI.WebControls.DropDownList recDayOfMonthDayType;
		protected System.Web.UI.WebControls.DropDownList recMonthlyDayNumber;
		protected System.Web.UI.WebControls.DropDownList recMonthlyDayName;
		protected System.Web.UI.WebControls.CheckBox recMoveToNearestWeekday;
		protected System.Web.UI.WebControls.Panel occurence_Daily;
		protected System.Web.UI.WebControls.Panel occurence_Weekly;
		protected System.Web.UI.WebControls.Panel occurence_DayOfMonth;
		protected System.Web.UI.WebControls.Panel occurence_Monthly;
		protected System.Web.UI.WebControls.Panel occurence_Yearly;
	}
}

namespace Valraria.Employee.Content.MyWorkDay
{
	public partial class mwdAnnouncements
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Label announcementsHeader;
		protected System.Web.UI.WebControls.ListBox AnnouncementList;
		protected System.Web.UI.HtmlControls.HtmlTableRow ControlsTableRow;
		protected System.Web.UI.WebControls.Button btnPrint;
		protected System.Web.UI.HtmlControls.HtmlTableRow DateTableRow;
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.WebControls.Label AnnouncementDate;
		protected System.Web.UI.HtmlControls.HtmlTableRow SubjectTableRow;
		protected System.Web.UI.WebControls.Label lblSubject;
		protected System.Web.UI.WebControls.Label AnnouncementSubject;
		protected System.Web.UI.WebControls.Label annText;
	}
}
