using System;
using System.Collections;
using System.Data;
using Valraria.Data;

namespace Valraria.Web.UI.MaxGrid
{
	public abstract partial class MaxGrid2DataProvider
	{
		/// <summary>The record key of a row key (a provider whose row keys carry more than the record key strips it here).</summary>
		protected virtual string ResetSearchStringKeyProcessor(string key) { return key; }

		/// <summary>The search for the rows read (their record keys), or the search that shows none: LIST(key,...), the form the pages that add a key to the list read.</summary>
		protected string ResetSearchString(DataTable table)
		{
			ArrayList keys = new ArrayList();
			foreach (DataRow row in table.Rows) keys.Add(ResetSearchStringKeyProcessor(Convert.ToString(row[0])));
			return keys.Count == 0 && SearchStringToClearGrid != null ? SearchStringToClearGrid : Valraria.Employee.Search.LIST(keys);
		}

		/// <summary>The search for the ticked rows (their record keys).</summary>
		protected string ResetSearchStringBySelection()
		{
			ArrayList keys = new ArrayList();
			foreach (string key in Selection) keys.Add(ResetSearchStringKeyProcessor(key));
			return Selection.Count == 0 && SearchStringToClearGrid != null ? SearchStringToClearGrid : Valraria.Employee.Search.LIST(keys);
		}
	}
}

namespace Valraria.Web.UI.MaxGrid
{
	public partial class MaxGrid2ToolbarElementItem
	{
		public string DisplayValue { get { return Text; } }

		public bool IsKeyEqual(string key) { return KeyValue == key; }
	}

	/// <summary>The colour a row is painted with ("red"), or empty for none.</summary>
	public delegate string MaxGrid2RowPainter(DataRow row);

	public partial class MaxGrid2ToolbarElement
	{
		public delegate void MaxGrid2ToolbarElementNewItemActionHandler(MaxGrid2ToolbarElement Element, string Key, string Value);
		public delegate void MaxGrid2ToolbarElementRemoveItemActionHandler(MaxGrid2ToolbarElement Element, string Key);

		/// <summary>Raised when a choice that the list did not hold is added to it.</summary>
		public event MaxGrid2ToolbarElementNewItemActionHandler NewItem;
		/// <summary>Raised when a choice is taken off the list.</summary>
		public event MaxGrid2ToolbarElementRemoveItemActionHandler RemoveItem;

		public string Tooltip;

		public bool HasItem(string key)
		{
			foreach (MaxGrid2ToolbarElementItem item in Items)
				if (item.IsKeyEqual(key)) return true;
			return false;
		}

		/// <summary>Adds the choice and raises NewItem.</summary>
		public void AddNewItem(string key, string text)
		{
			AddItem(key, text);
			if (NewItem != null) NewItem(this, key, text);
		}

		/// <summary>Takes the choice off the list and raises RemoveItem.</summary>
		public void RemoveItemByKey(string key)
		{
			for (int i = Items.Count - 1; i >= 0; i--)
				if (((MaxGrid2ToolbarElementItem)Items[i]).IsKeyEqual(key)) Items.RemoveAt(i);
			if (RemoveItem != null) RemoveItem(this, key);
		}
	}

	public abstract partial class MaxGrid2DataProvider
	{
		/// <summary>The colours ({text, back} names) that a row painter gave rows, by key.</summary>
		protected readonly Hashtable InternalColorData = new Hashtable();

		/// <summary>Lets the painter colour each row of the table; the colours it records in InternalColorData are the rows' colours.</summary>
		protected void ColorRows(DataTable table, painterDelegate painter)
		{
			InternalColorData.Clear();
			foreach (DataRow row in table.Rows) painter(row);
			foreach (DictionaryEntry e in InternalColorData)
			{
				string[] names = (string[])e.Value;
				ColorData.AddColor(new ArrayList(new object[] { e.Key }), System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(names[1])), System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(names[0])));
			}
		}

		/// <summary>Adds the XML's document element to the result XML (after what is there).</summary>
		protected void AppendResultXml(System.Xml.XmlDocument xml)
		{
			if (xml == null || xml.DocumentElement == null) return;
			if (ResultXml == null || ResultXml.DocumentElement == null) { ResultXml = xml; return; }
			ResultXml.DocumentElement.AppendChild(ResultXml.ImportNode(xml.DocumentElement, true));
		}
	}
}

public partial class NewlyAddedEntryManager
{
	/// <summary>The object types whose added keys are kept (as ObjectType numbers them).</summary>
	public static class EntryType
	{
		public const int AbEntry = Valraria.Employee.ObjectType.AbEntry;
		public const int CSCase = Valraria.Employee.ObjectType.CsCase;
		public const int Opportunity = Valraria.Employee.ObjectType.Opportunity;
		public const int Article = Valraria.Employee.ObjectType.Article;
	}
}

// Namespaces that the case and knowledge-base pages name in their using lists; no type of the program is declared in them.
namespace Valraria.ClientSideLibrary { }
namespace Valraria.Utilities { }
namespace Valraria.Domain { }
namespace Valraria.Infrastructure { }
namespace Valraria.Struct { }
namespace Valraria.Constants { }
namespace Valraria.Addins.Outlook { }
namespace Valraria.Forms { }
namespace Valraria.MaxMsgPortal { }
namespace Valraria.UtilityMethods { }
namespace Valraria.Web.Utils { }
namespace Valraria.Web.UI.Elements { }
namespace Valraria.Web.UI.MaxccPopup { }
namespace Valraria.Portal.StaticClasses { }
namespace Valraria.Employee.Controls { }
namespace Valraria.Employee.Reports.Wrappers { }
namespace ValrariaWeb.Controls { }
namespace Valraria.Resource { }
namespace Valraria.Addin { }

namespace Valraria.Web.UI
{
	/// <summary>
	/// A list filter of a grid page: its options, the chosen value, and the search the value gives
	/// (FilterFormatString with the value for {0}, or the search set for a special value; the "all" option adds none).
	/// </summary>
	public partial class MaxGridFilter
	{
		public string ID;
		public string Label;
		public string Value;
		public string FilterFormatString = "";
		public bool AllOption;
		public string AllOptionText = "All";
		public string AllOptionValue = "";
		public readonly OptionList Options = new OptionList();
		private readonly Hashtable special = new Hashtable();

		public MaxGridFilter(string id) : this(id, "", null, "") { }

		public string LabelTitle { get { return Label; } set { Label = value; } }

		public MaxGridFilter(string id, string label, OptionList options, string value)
		{
			ID = id;
			Label = label;
			if (options != null) foreach (Option o in options) Options.Add(o);
			Value = value;
		}

		/// <summary>The post-back argument that a change of the filter's value raises.</summary>
		public string PostBackChangeValue { get { return "FilterChange:" + ID; } }

		public void AddOption(Option option) { Options.Add(option); }

		public bool HasOption(string value)
		{
			foreach (Option o in Options) if (o.FieldValue == value) return true;
			return false;
		}

		/// <summary>The search that the value gives instead of FilterFormatString.</summary>
		public void SpecialCaseForValue(string value, string search) { special[value] = search; }

		/// <summary>The search joined with the filter's search (AND, in the pages' form, which takes terms of either form); the search alone when the filter adds none.</summary>
		public string FilterString(string search)
		{
			string own;
			if (Value != null && special.ContainsKey(Value)) own = (string)special[Value];
			else if (string.IsNullOrEmpty(Value) || (AllOption && Value == AllOptionValue) || string.IsNullOrEmpty(FilterFormatString)) own = "";
			else own = string.Format(FilterFormatString, Value);
			if (string.IsNullOrEmpty(own)) return search ?? "";
			return string.IsNullOrEmpty(search) ? own : "AND(" + own + "," + search + ")";
		}
	}
}

namespace Valraria
{
	/// <summary>The footer's actions as the tab pages name them (ActionsFooter.MaxActionEnum).</summary>
	public static class ActionsFooter
	{
		public enum MaxActionEnum
		{
			None = Valraria.Web.UI.ActionsFooter.MaxActionEnum.None,
			Insert = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Insert,
			Update = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Update,
			Edit = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Edit,
			Delete = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Delete,
			Cancel = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Cancel,
			Save = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Save,
			Close = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Close,
			Refresh = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Refresh,
			Add = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Add,
			Copy = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Copy,
			Download = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Download,
			View = Valraria.Web.UI.ActionsFooter.MaxActionEnum.View,
			NewEntry = Valraria.Web.UI.ActionsFooter.MaxActionEnum.NewEntry,
			OpenEntry = Valraria.Web.UI.ActionsFooter.MaxActionEnum.OpenEntry,
			CloseEntry = Valraria.Web.UI.ActionsFooter.MaxActionEnum.CloseEntry,
			DeleteEntry = Valraria.Web.UI.ActionsFooter.MaxActionEnum.DeleteEntry,
			SaveEntry = Valraria.Web.UI.ActionsFooter.MaxActionEnum.SaveEntry,
			actionSave = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Save,
			actionCancel = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Cancel,
			actionClose = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Close,
			actionSaveAndClose = Valraria.Web.UI.ActionsFooter.MaxActionEnum.SaveAndClose,
			// the older tabs' delete of the ticked rows: their grid's own delete button deletes them, the footer raises none
			DeleteSelected = -1,
			// the customer portal's older case tabs: OK and Edit of the case, OK of its entry dialog; the footer raises no toggle nor new-entry save
			SaveCase = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Save,
			EditCase = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Edit,
			SaveEdit = Valraria.Web.UI.ActionsFooter.MaxActionEnum.Save,
			ContentToggle = -2,
			SaveNew = -3
		}
	}
}

namespace Valraria.Web.UI
{
	public partial class MaxPage
	{
		/// <summary>Checks the session's login and address book; throws when the session holds none.</summary>
		protected void OpenDB()
		{
			if (LoginString.Length == 0 || Master == null) throw new UnauthorizedAccessException("The session has no login; log in again.");
		}
	}
}

namespace Valraria.Web.UI
{
	public partial class MaxContentControl
	{

		/// <summary>Carries out a footer action on the tab's data; false stops the dialog's action.</summary>
		public virtual bool DoAction(Valraria.ActionsFooter.MaxActionEnum Action) { return true; }

	}

	/// <summary>A text box whose value can also be picked from a list (its text is the value).</summary>
	public class ComboBox : System.Web.UI.WebControls.TextBox
	{
	}

	/// <summary>The base of the case dialog's tab pages.</summary>
	public partial class MaxCaseContentControl : MaxContentControl
	{
	}

	/// <summary>The case dialog.</summary>
	public partial class MaxTabbedCaseDialog : MaxTabbedDialog
	{
		public virtual void EnableToolbarButtons() { }
	}

	/// <summary>The base of the global edit dialogs' tab pages.</summary>
	public partial class MaxGlobalEditContentControl : MaxContentControl
	{
	}

	public partial class MaxCsCaseGlobalEditContentControl : MaxGlobalEditContentControl
	{
	}

	/// <summary>The global edit dialog of cases.</summary>
	public partial class MaxTabbedCsCaseGlobalEditDialog : MaxTabbedDialog
	{
		public virtual UdfDefinitionList SystemUDFs { get; set; }
		public virtual UdfDefinitionList RegularUDFs { get; set; }
	}
}

namespace Valraria.Employee
{
	/// <summary>The progress bar of a long page request: written to the response and sent at once.</summary>
	public class Progress
	{
		private readonly System.Web.UI.Page page;

		public Progress(System.Web.UI.Page page) { this.page = page; }

		/// <summary>Writes the progress area.</summary>
		public void InitShowProgress()
		{
			page.Response.Write("<div id=\"progress\"></div>");
			page.Response.Flush();
		}

		public void ShowProgress(string text) { ShowProgress(text, "", -1); }

		/// <summary>Shows the text, the detail and the percentage done (none when below 0).</summary>
		public void ShowProgress(string text, string detail, int percent)
		{
			string html = System.Web.HttpUtility.HtmlEncode(text) + (string.IsNullOrEmpty(detail) ? "" : " " + System.Web.HttpUtility.HtmlEncode(detail)) + (percent < 0 ? "" : " " + percent + "%");
			page.Response.Write("<script>var p=document.getElementById('progress');if(p)p.innerHTML=" + Valraria.Web.UI.ScriptText.Quote(html) + ";</script>");
			page.Response.Flush();
		}
	}
}

namespace Valraria.Web.UI
{
	internal static class ScriptText
	{
		public static string Quote(string s) { return "'" + s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n").Replace("<", "\\x3c") + "'"; }
	}
}

namespace Valraria.Employee.Dialogs
{
	public partial class ArticleSearch
	{
		/// <summary>Fills the detailed search's lists: users as creators and owners, the articles' products, categories and statuses.</summary>
		private void PopulateCombos()
		{
			string loginString = Valraria.Employee.UserAccess.CheckLogin(this);
			AddressBookMaster master = (AddressBookMaster)Session["maxAB"];
			Valraria.Data.UserList users = master.CreateUserAccess(loginString).ReadList("");
			foreach (System.Web.UI.WebControls.DropDownList list in new System.Web.UI.WebControls.DropDownList[] { cmbCreator, cmbOwner })
			{
				list.Items.Clear();
				list.Items.Add("");
				foreach (Valraria.Data.User u in users) list.Items.Add(new System.Web.UI.WebControls.ListItem(u.UserId.Value, u.Key));
			}
			OptionAccess options = master.CreateOptionAccess(loginString);
			Fill(cmbProduct, options.ReadList(new CSCase().Product));
			Fill(cmbCategory, options.ReadList(new CSCase().Category));
			Fill(cmbStatus, options.ReadList(new Article().Status));
		}

		private static void Fill(System.Web.UI.WebControls.DropDownList list, OptionList options)
		{
			list.Items.Clear();
			list.Items.Add("");
			foreach (Option o in options) list.Items.Add(new System.Web.UI.WebControls.ListItem(o.DisplayValue, o.FieldValue));
		}
	}
}

namespace Valraria.Web.UI
{
	public partial class MaxPage
	{
		/// <summary>Where the grid pages keep their list's search in the session (the key their grid providers and search dialogs use).</summary>
		public string SearchStringSessionID
		{
			get
			{
				// a served page is the compiled type (ASP.cscases_aspx) derived from its page class
				switch ((GetType().Namespace == "ASP" ? GetType().BaseType : GetType()).Name)
				{
					case "CSCases": return "_cs_SearchString";
					case "KBase": return "_kb_SearchString";
					case "Opportunities": return "_opp_SearchString";
					case "Quotas": return "_qua_SearchString";
					default: return "_ab_SearchString";
				}
			}
		}

		/// <summary>A message shown to the user when the page is sent.</summary>
		public string ErrorMessage
		{
			set { ClientScript.RegisterStartupScript(typeof(MaxPage), "__errorMessage", "alert(" + ScriptText.Quote(value ?? "") + ");", true); }
		}
	}
}

public partial class CSGridDataProvider
{
	/// <summary>The customer's own cases (its entry's and those it is the contact of), which the customer portal's grid lists; null in the Employee portal.</summary>
	private string VisitorSearch;

	/// <summary>The provider of the customer portal's cases grid; the strings come from the session's string manager. Unless the portal lets customers view all cases, it lists the visitor's own, as the portal's case search does.</summary>
	public CSGridDataProvider(AddressBookMaster master, string logString, User curUser, Valraria.Administrator.StrResourceMgr strings)
		: this(master, logString, curUser)
	{
		System.Web.SessionState.HttpSessionState s = System.Web.HttpContext.Current.Session;
		if (!true.Equals(s["customerServiceAllowViewAll"]))
			VisitorSearch = Valraria.Employee.Search.OR(Valraria.Employee.Search.KEY(s["visitorKey"].ToString()), Valraria.Employee.Search.EQ("ContactKey", s["visitorKey"].ToString()));
	}
}

public partial class KBaseGridDataProvider
{
	/// <summary>The provider of the customer portal's articles grid; the strings come from the session's string manager.</summary>
	public KBaseGridDataProvider(AddressBookMaster master, string logString, User curUser, Valraria.Administrator.StrResourceMgr strings)
		: this(master, logString, curUser)
	{
	}
}

namespace Valraria.Web.UI.MaxGrid
{
	public partial class MaxGrid2
	{
		/// <summary>Whether the rows may be ordered by a column.</summary>
		public bool AllowSorting = true;
	}
}

namespace Valraria.Web.UI
{
	public partial class MaxPage
	{
		/// <summary>Takes the menu command of that id off the page's menus.</summary>
		public void DisableMenuCommand(string menuId) { RemoveAccessToMenuCommand(menuId); }
	}

	public partial class MaxContentControl
	{
		public static void HideEmptyDropDownList(string text, System.Web.UI.WebControls.Label label, System.Web.UI.WebControls.ListControl list)
		{
			HideEmptyDropDownList(text, label, list, false);
		}
	}
}

namespace Valraria.Web.UI
{
	public partial class MaxPage
	{
		/// <summary>Adds a command (id, text) to the menu list of that id that opens the URL in a window of the width and height.</summary>
		public void AddCustomMenuItem(string menuListId, string id, string text, string url, string width, string height, string features, string target)
		{
			System.Web.UI.HtmlControls.HtmlGenericControl list = FindControl(menuListId) as System.Web.UI.HtmlControls.HtmlGenericControl;
			if (list == null) return;
			System.Web.UI.HtmlControls.HtmlAnchor link = new System.Web.UI.HtmlControls.HtmlAnchor();
			link.ID = id;
			link.InnerText = text;
			link.HRef = "#";
			link.Attributes["onclick"] = "window.open(" + ScriptText.Quote(url) + ",'_blank','width=" + width + ",height=" + height + ",resizable=yes,scrollbars=yes');return false;";
			list.Controls.Add(link);
		}
	}
}

namespace Valraria.BusinessRules
{
	/// <summary>The locale of a string resource: None for the interface's own strings (no customization, -1).</summary>
	public static class DataLocale
	{
		public const int None = -1;
	}
}
