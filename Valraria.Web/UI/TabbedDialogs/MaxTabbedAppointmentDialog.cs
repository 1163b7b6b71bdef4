namespace Valraria.Web.UI
{
	/// <summary>The appointment dialog: where it was opened from (the src parameter of its URL).</summary>
	public partial class MaxTabbedAppointmentDialog
	{
		public enum AppointmentDialogCallSource
		{
			CALENDAR,
			ADDRESSBOOK,
			CASE,
			OPPORTUNITY,
			CAMPAIGN,
			ADDRESSBOOK_DETAIL,
			CASE_DETAIL,
			OPPORTUNITY_DETAIL,
			CAMPAIGN_DETAIL,
			SingleEntry,
			CopyCut,
			AuditTrail
		}
	}
}
