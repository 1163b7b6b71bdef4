namespace Valraria.Web.UI.ContactList
{
	public partial class MaxContactList
	{
		/// <summary>The customer portal's visitor (the partner whose leads the list shows) and the visitor's company.</summary>
		public string PartnerKey;
		public string PartnerParentKey;
	}
}

namespace Valraria.External.Dialogs.TabbedDialogs
{
	public partial class Dialog
	{
		/// <summary>The visitor's key and the visitor's company key (kept between post-backs).</summary>
		public string PartnerKey
		{
			get { return ViewState["PartnerKey"] as string; }
			set { ViewState["PartnerKey"] = value; }
		}

		public string PartnerParentKey
		{
			get { return ViewState["PartnerParentKey"] as string; }
			set { ViewState["PartnerParentKey"] = value; }
		}
	}
}
