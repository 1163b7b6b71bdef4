using System;

/// <summary>The recipients of a campaign activity that the campaign grid's "retrieve entries" commands list.</summary>
public enum MsgRecipientOptions
{
	AllRecipients = 0,
	FailedDelivery = 1,
	OpenedMail = 2,
	ClickedThroughMail = 3,
	Unsubscribed = 4,
}

namespace Valraria.Web.UI.MaxGrid
{
	public partial class MaxGrid2Column
	{
		/// <summary>Whether the column's text is markup, written as it is instead of encoded.</summary>
		public bool SuppressEncode;
	}
}
