using System;

namespace Valraria.Employee.Dialogs.OldUserSetupDialogs { }
namespace Valraria.Employee.OLD { }
namespace Valraria.DBConnect { }
namespace Valraria.UdfDBConnect { }
namespace Valraria.Web.Util { }
namespace Valraria.Addon { }
namespace Valraria.Extensions { }
namespace Valraria.Administrator.ModuleId { }

namespace Valraria.Web.UI
{
	public partial class MaxTabbedDialog
	{
		/// <summary>Enables the toolbar while the dialog views its entry, disables it while it edits.</summary>
		public virtual void EnableToolbarButtons()
		{
			EnableToolbar(Mode == MaxTabbedDialogMode.View);
		}

		/// <summary>Shows the selected tab's page afresh.</summary>
		protected virtual void LoadContent()
		{
			Content.RefreshContent();
		}
	}
}

namespace Valraria.External.Dialogs.UDF
{
	/// <summary>The modules of the records whose field values a dialog keeps, by their object types (Valraria.External.ObjectType).</summary>
	public static class ValrariaModuleCode
	{
		public const int NonPerson = 1, Company = 10, Contact = 11, Home = 12, Cases = 2, Opportunity = 3, Campaign = 4, KnowledgeBase = 13;
	}
}

namespace Valraria.Employee
{
	public partial class UdfType
	{
		public const int DateTime = (int)Valraria.Data.UdfDataType.DateTime;
		public const int Double = (int)Valraria.Data.UdfDataType.Double;
	}

	public partial class ObjectType
	{
		/// <summary>The contact histories, whose fields are an address-book entry's.</summary>
		public const int ContactHistory = 26;
	}

	/// <summary>The UserClass of a definition that the user may not see.</summary>
	public static class UserClass
	{
		public const int NotUser = -1;
	}

	/// <summary>Bits of a definition's UserInt, beside the edit states (UdfDefinition.UserIntStates).</summary>
	public static class UserFieldFlags
	{
		/// <summary>The field is shown as a folder only, without its value.</summary>
		public const int ShowFolderOnly = 8;
	}
}

namespace Valraria.Web.UI.MaxGrid
{
	public partial class MaxGrid2
	{
		/// <summary>The message that a report of the grid gives while the grid is empty.</summary>
		public string EmptyGridReporterErrorText
		{
			get { return ViewState["EmptyGridReporterErrorText"] as string ?? ""; }
			set { ViewState["EmptyGridReporterErrorText"] = value; }
		}
	}
}

namespace Valraria.Web.UI
{
	/// <summary>A tab page that is a page of its own (.aspx), shown in a frame with the dialog's entry key and mode.</summary>
	public class MaxTabFrame : System.Web.UI.Control
	{
		private readonly string url;

		public MaxTabFrame(string url) { this.url = url; }

		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			MaxTabbedDialog dialog = (MaxTabbedDialog)Page;
			writer.Write("<iframe id=\"tabFrame\" width=\"100%\" height=\"400\" frameborder=\"0\" src=\""
				+ System.Web.HttpUtility.HtmlAttributeEncode(ResolveUrl(url) + "?" + dialog.TabPageQuery) + "\"></iframe>");
		}
	}

	public partial class MaxTabbedDialog
	{
		/// <summary>The query string of a tab page of its own: the dialog's mode (view, edit or new).</summary>
		public virtual string TabPageQuery
		{
			get { return "mode=" + (Mode == MaxTabbedDialogMode.Edit ? "edit" : Mode == MaxTabbedDialogMode.New ? "new" : "view"); }
		}
	}

	public partial class MaxTabbedAbDialog
	{
		/// <summary>The dialog's mode and its entry's key (a new entry's parent company as parentKey).</summary>
		public override string TabPageQuery
		{
			get
			{
				string query = base.TabPageQuery + "&key=" + System.Web.HttpUtility.UrlEncode(CurrentEntryKey ?? "");
				return string.IsNullOrEmpty(ContactParentKey) ? query : query + "&parentKey=" + System.Web.HttpUtility.UrlEncode(ContactParentKey);
			}
		}
	}
}
