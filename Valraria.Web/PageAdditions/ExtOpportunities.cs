using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;

namespace Valraria.Web.UI
{
	/// <summary>The kinds of list whose last shown key the page key manager keeps (the keys' object types).</summary>
	public static class MaxKeyType
	{
		public const int Opportunities = Valraria.Employee.ObjectType.Opportunity;
	}
}

namespace Valraria.External
{
	/// <summary>The string tables of the resource manager: the portal's common strings.</summary>
	public enum Resource_Type
	{
		Common_Resource = -1
	}

	/// <summary>The predefined user-defined fields of the opportunities, by their type ids.</summary>
	public enum SystemUdfAllOpportunities
	{
		Category = 60025,
		Product = 60028,
		Confi = 60045
	}

	/// <summary>The stored standings of an opportunity that the print view tells apart: closed as won, and lost.</summary>
	public enum Status_Values
	{
		CLOSED = 3,
		LOST = 4
	}
}

namespace Valraria.External.Dialogs.TabbedDialogs
{
	public partial class OpportunityTabDlg
	{
		/// <summary>The footer's OK is the dialog's Save: its basic tab stores the opportunity (OnActionClick).</summary>
		protected override void DoAction(MaxActionEventArgs args)
		{
			if (args.ActionButton == MaxActionEnum.Update || args.ActionButton == MaxActionEnum.Insert)
				OnActionClick(new MaxActionEventArgs(MaxActionEnum.Save));
			else
				base.DoAction(args);
		}

		/// <summary>A tab's own modes (the notes' and documents' lists, a note or document being added) end with the tab: the next
		/// tab finds the opportunity as it was opened, or as Edit, OK or Cancel left it.</summary>
		protected override void OnWindowTabClick()
		{
			Mode = ViewState["oppMode"] != null ? (MaxTabbedDialogMode)ViewState["oppMode"] : string.IsNullOrEmpty(Request["key"]) ? MaxTabbedDialogMode.AddEntry : MaxTabbedDialogMode.Normal;
			base.OnWindowTabClick();
		}
	}
}

public partial class OppGridDataProvider
{
	/// <summary>The provider of the customer portal's opportunities grids; the strings come from the session's string manager.</summary>
	public OppGridDataProvider(Valraria.Data.AddressBookMaster master, string logString, Valraria.Data.User curUser, Valraria.Administrator.StrResourceMgr strings)
		: this(master, logString, curUser)
	{
	}
}
