using System;
using System.Collections;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml;
using Valraria.Data;

namespace Valraria.Util { }

namespace Valraria.Server.NetGate.MobileCompatibility { }

namespace Valraria.Web.UI.MaxGrid
{
	public abstract partial class MaxGrid2DataProvider
	{
		/// <summary>Lets the provider read a toolbar element again (after the column setup changed).</summary>
		public virtual void OnToolbarElementReload(string Id) { }

		/// <summary>The key of a row as its search lists it (a provider whose row keys carry more overrides it).</summary>
		protected virtual string ResetSearchStringKeyProcessor(string rowKey) { return rowKey; }

		/// <summary>Adds the document's root children to the XML for the client (the document itself when there is none yet).</summary>
		protected void AppendResultXml(XmlDocument xml)
		{
			if (xml == null || xml.DocumentElement == null) return;
			if (ResultXml == null || ResultXml.DocumentElement == null) { ResultXml = xml; return; }
			foreach (XmlNode node in xml.DocumentElement.ChildNodes) ResultXml.DocumentElement.AppendChild(ResultXml.ImportNode(node, true));
		}
	}

	public partial class MaxGrid2ToolbarElement
	{
		public delegate void MaxGrid2ToolbarElementNewItemActionHandler(MaxGrid2ToolbarElement Element, string Key, string Value);
		public delegate void MaxGrid2ToolbarElementRemoveItemActionHandler(MaxGrid2ToolbarElement Element, string Key);
		/// <summary>Raised when an item is added to the list.</summary>
		public event MaxGrid2ToolbarElementNewItemActionHandler NewItem;
		/// <summary>Raised when an item is taken from the list.</summary>
		public event MaxGrid2ToolbarElementRemoveItemActionHandler RemoveItem;

	}

	/// <summary>A list of a grid's toolbar that narrows its rows: each value gives a search string.</summary>
	public class MaxGridFilter
	{
		public readonly string ID;
		public string LabelTitle = "";
		public string Value = "";
		/// <summary>The search of a value, with the value in place of {0}.</summary>
		public string FilterFormatString = "";
		public bool AllOption = true;
		public readonly ArrayList Options = new ArrayList();
		private readonly Hashtable specialCases = new Hashtable();

		public MaxGridFilter(string id) { ID = id; }

		public void AddOption(Option option) { Options.Add(option); }

		public bool HasOption(string value)
		{
			foreach (Option o in Options)
				if (o.FieldValue == value) return true;
			return false;
		}

		/// <summary>Gives the value its own search string instead of the format string's.</summary>
		public void SpecialCaseForValue(string value, string searchString) { specialCases[value] = searchString; }

		/// <summary>The search of the current value, joined with the given search (AND) when both are set.</summary>
		public string FilterString(string search)
		{
			string own = specialCases.ContainsKey(Value) ? (string)specialCases[Value] : string.IsNullOrEmpty(Value) ? "" : string.Format(FilterFormatString, Value);
			if (string.IsNullOrEmpty(own)) return search ?? "";
			return string.IsNullOrEmpty(search) ? own : Valraria.Employee.Search.AND(own, search);
		}
	}

	/// <summary>A button of a grid's toolbar: its image, tooltip and the script it runs.</summary>
	public class MaxGridToolbarButton
	{
		public readonly string ID;
		public string ImageUrl;
		public string DisabledImageUrl;
		public string ToolTip;
		public string ClientScript;
		public bool Disabled = true;

		public MaxGridToolbarButton(string id, string imageUrl, string toolTip, string clientScript)
		{
			ID = id;
			ImageUrl = imageUrl;
			ToolTip = toolTip;
			ClientScript = clientScript;
		}
	}
}

namespace Valraria.Web.UI
{
	public partial class MaxGridBase
	{
		/// <summary>The table's sort column for the expression: the column of that name, else the one whose caption it is; its direction kept.</summary>
		public static string GetRealSortExpression(System.Data.DataTable table, string sortExpression)
		{
			string[] parts = (sortExpression ?? "").Trim().Split(' ');
			string direction = parts.Length > 1 ? " " + parts[parts.Length - 1] : "";
			if (table.Columns.Contains(parts[0])) return parts[0] + direction;
			foreach (System.Data.DataColumn c in table.Columns)
				if (c.Caption == parts[0]) return c.ColumnName + direction;
			return sortExpression;
		}
	}

	public partial class MaxPageKeyManager
	{
		/// <summary>Records the key as the last one shown of the object type (an empty key forgets it).</summary>
		public void Update(int objectType, string key) { keys[objectType] = key ?? ""; }
	}

	/// <summary>
	/// What the list pages of the Employee portal share: the logged-in user, the search kept in the
	/// session, the header's menus (a command posts back as __doPostBack('__menu', id)) and
	/// clearing the list.
	/// </summary>
	public partial class MaxPage
	{
		public delegate void MenuPostBackEventHandler(string menuId);
		public delegate void PersonalizePostBackEventHandler();
		public event MenuPostBackEventHandler MenuPostBack;
		public event PersonalizePostBackEventHandler PersonalizePostBack;

		/// <summary>Set by a "clear list" command: HandleClearView then gives the search that shows no rows.</summary>
		protected bool DoClearList;
		/// <summary>Ids of menu commands to take away when the user may not read the page's records.</summary>
		protected ArrayList MenusToDisable;
		protected string pageSectionName = "";

		public string PageSectionName { get { return pageSectionName; } }

		public User CurrentUser { get { return Session["loggedInUser"] as User; } }

		private MaxPageKeyManager keyManager;
		protected MaxPageKeyManager KeyManager { get { return keyManager ?? (keyManager = new MaxPageKeyManager(this)); } }

		/// <summary>The session entry of the page's search: the one its grid's provider reads.</summary>
		protected string SearchStringSessionID
		{
			get
			{
				string name = GetType().BaseType.Name;
				if (name == "Opportunities") return "_opp_SearchString";
				return "_" + name + "_SearchString";
			}
		}

		/// <summary>The search that shows no rows, which clearing the page's list sets.</summary>
		protected virtual string ClearingSearchString() { return ""; }

		/// <summary>The search to show: after a "clear list" command, the clearing search (kept in the session).</summary>
		protected string HandleClearView(string search)
		{
			if (!DoClearList) return search;
			DoClearList = false;
			search = ClearingSearchString();
			Session[SearchStringSessionID] = search;
			return search;
		}

		/// <summary>Hides the menu command of the id.</summary>
		protected void RemoveAccessToMenuCommand(string id)
		{
			Control c = FindControl(id);
			if (c != null) c.Visible = false;
		}

		/// <summary>Adds the custom actions of config/customactions.xml for the page to the menu list of the id.</summary>
		protected void LoadCustomActions(string menuListId)
		{
			Control list = FindControl(menuListId);
			if (list == null || !File.Exists(Request.PhysicalApplicationPath + "/config/customactions.xml")) return;
			XmlDocument doc = new XmlDocument();
			doc.Load(Request.PhysicalApplicationPath + "/config/customactions.xml");
			foreach (XmlElement action in doc.SelectNodes("/CustomActions/Page[@id='" + PageID + "']/Action"))
			{
				HtmlGenericControl command = new HtmlGenericControl("div");
				command.Attributes["class"] = "ddmenucommand";
				command.InnerText = action["Title"] == null ? "" : action["Title"].InnerText;
				string url = action["Url"] == null ? "" : action["Url"].InnerText;
				command.Attributes["onclick"] = "window.open('" + url.Replace("'", "\\'") + "');return false;";
				list.Controls.Add(command);
			}
		}

		/// <summary>A page with menu commands gets the post-back script that they call.</summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (MenuPostBack != null) ClientScript.GetPostBackEventReference(this, "");
		}

		/// <summary>Raises MenuPostBack for a menu command posted back, PersonalizePostBack for "__personalize".</summary>
		protected override void OnLoadComplete(EventArgs e)
		{
			base.OnLoadComplete(e);
			if (!IsPostBack) return;
			string target = Request.Form["__EVENTTARGET"];
			if (target == "__menu" && MenuPostBack != null) MenuPostBack(Request.Form["__EVENTARGUMENT"] ?? "");
			else if (target == "__personalize" && PersonalizePostBack != null) PersonalizePostBack();
		}
	}
}

/// <summary>The grids' column report helper, as the global-namespace providers name it.</summary>
public class ColumnReportHelper : Valraria.Web.UI.MaxGrid.ColumnReportHelper
{
	public ColumnReportHelper(System.Web.UI.Page page, AddressBookMaster master, string loginString, string gridId) : base(page, master, loginString, gridId) { }
}
