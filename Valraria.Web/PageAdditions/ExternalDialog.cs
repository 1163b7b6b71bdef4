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

namespace Valraria.External
{
	public partial class ObjectType
	{
		public const int UserGroup = Group;
	}

	/// <summary>The codes of the user-defined fields' data types, as the customer portal's entry tab compares them.</summary>
	public static class DataType
	{
		public const int DateTime = (int)Valraria.Data.UdfDataType.DateTime;
		public const int Float = (int)Valraria.Data.UdfDataType.Double;
		/// <summary>A yes/no field: the address book defines none of this kind.</summary>
		public const int Boolean = -1;
	}

	/// <summary>The string sets that the customer portal's pages ask the string manager for: Portal is the portal's own strings.</summary>
	public static class StringResourceType
	{
		public const int Portal = Valraria.Administrator.StrResourceMgr.ResType.Main;
	}

	/// <summary>What a user-defined field's definition holds in its UserInt bits.</summary>
	public static class Query
	{
		[System.Flags]
		public enum UdfOptions
		{
			/// <summary>The definition's field carries no stored value.</summary>
			NoData = 8
		}
	}
}
