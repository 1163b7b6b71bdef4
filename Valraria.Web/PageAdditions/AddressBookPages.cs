using System;
using System.Collections;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using Valraria.Data;
using Valraria.Web.UI.ActionsFooter;

namespace Valraria.Web.UI
{
	/// <summary>A button of a grid's toolbar: its image, tooltip and the client call it makes.</summary>
	public partial class MaxGridToolbarButton : WebControl
	{
		public string ImageUrl;
		public string DisabledImageUrl;
		public string ToolTipText;
		public string OnClientClick;
		public bool Disabled;

		public MaxGridToolbarButton(string id, string imageUrl, string toolTip, string onClientClick)
		{
			ID = id;
			ImageUrl = imageUrl;
			ToolTipText = toolTip;
			OnClientClick = onClientClick;
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			writer.AddAttribute(HtmlTextWriterAttribute.Src, Disabled ? DisabledImageUrl : ImageUrl);
			writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTipText ?? "");
			if (!Disabled && !string.IsNullOrEmpty(OnClientClick))
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, OnClientClick);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}
	}

	public partial class MaxPageKeyManager
	{
		/// <summary>Records the key as the one last shown in the list of that kind (1 address book, 2 cases ...); an empty key clears it.</summary>
		public void Update(int listKind, string key)
		{
			keys[listKind] = key ?? "";
		}
	}

	/// <summary>
	/// The content pages' menus and panels: a menu command posts back its id in __MENUACTION
	/// (menuAction(id) in the page), a panel posts __PANELPOSTBACK, the personal setup
	/// __PERSONALIZE; each raises its event after the page's Load.
	/// </summary>
	public partial class MaxPage
	{
		public delegate void PanelPostBackEventHandler();
		public delegate void MenuPostBackEventHandler(string menuId);
		public delegate void PersonalizePostBackEventHandler();

		public event PanelPostBackEventHandler PanelPostBack;
		public event MenuPostBackEventHandler MenuPostBack;
		public event PersonalizePostBackEventHandler PersonalizePostBack;

		protected string pageSectionName = "";
		public string PageSectionName { get { return pageSectionName; } }

		public User CurrentUser { get { return Session["loggedInUser"] as User; } }

		/// <summary>Set when the page's data changed, so that the next fill reads the database.</summary>
		public bool ForceReadFlag;

		/// <summary>Set by the "clear list" command; HandleClearView takes it up.</summary>
		protected bool DoClearList;

		/// <summary>Menu commands that the page removes when the user lacks the module's read right.</summary>
		public ArrayList MenusToDisable;

		/// <summary>The text of the page's status line.</summary>
		public string StatusLine = "";

		public int DEBUG_DBReadTimeInMilliseconds;

		protected MaxPageKeyManager KeyManager
		{
			get { return new MaxPageKeyManager(this); }
		}

		/// <summary>The search that a cleared list runs: one that finds no record of the page's kind.</summary>
		protected virtual string ClearingSearchString()
		{
			return "";
		}

		/// <summary>The search to run: the clearing search when the list was cleared, else the one given.</summary>
		public string HandleClearView(string searchString)
		{
			if (!DoClearList) return searchString;
			DoClearList = false;
			return ClearingSearchString();
		}

		/// <summary>Hides the menu command of that id.</summary>
		public void RemoveAccessToMenuCommand(string menuId)
		{
			Control c = FindControl(menuId);
			if (c != null) c.Visible = false;
		}

		/// <summary>Adds the custom actions of config/customactions.xml for the page's module to the menu list of that id.</summary>
		protected void LoadCustomActions(string menuListId)
		{
			HtmlGenericControl menu = FindControl(menuListId) as HtmlGenericControl;
			string module = Session["CurrentModule"] as string;
			if (menu == null || string.IsNullOrEmpty(module)) return;
			XmlDocument doc = new XmlDocument();
			doc.Load(Request.PhysicalApplicationPath + "/config/customactions.xml");
			foreach (XmlElement action in doc.SelectNodes("/CustomActions/Page[@id='" + module.Replace("'", "") + "']/Action"))
			{
				HtmlAnchor link = new HtmlAnchor();
				link.InnerText = action["Title"] == null ? "" : action["Title"].InnerText;
				link.HRef = action["Url"] == null ? "" : action["Url"].InnerText;
				link.Target = "_blank";
				menu.Controls.Add(link);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!IsPostBack) return;
			string menuId = Request.Form["__MENUACTION"];
			if (!string.IsNullOrEmpty(menuId) && MenuPostBack != null) MenuPostBack(menuId);
			if (Request.Form["__PANELPOSTBACK"] == "1" && PanelPostBack != null) PanelPostBack();
			if (Request.Form["__PERSONALIZE"] == "1" && PersonalizePostBack != null) PersonalizePostBack();
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (MenuPostBack == null && PanelPostBack == null) return;
			ClientScript.RegisterHiddenField("__MENUACTION", "");
			ClientScript.RegisterHiddenField("__PANELPOSTBACK", "");
			ClientScript.RegisterHiddenField("StatusLineText", StatusLine ?? "");
			ClientScript.RegisterClientScriptBlock(typeof(MaxPage), "__menuAction",
				"function menuAction(id) { var f = document.forms[0]; f.__MENUACTION.value = id; f.submit(); }\n" +
				"function panelPostBack() { var f = document.forms[0]; f.__PANELPOSTBACK.value = '1'; f.submit(); }\n", true);
			if (DEBUG_DBReadTimeInMilliseconds > 0) Trace.Write("DB read (ms)", DEBUG_DBReadTimeInMilliseconds.ToString());
		}
	}

	public partial class MaxGridBase
	{
		/// <summary>The data column of the table that a sort expression names: a column of that name, else the DATA column whose caption it is.</summary>
		public static string GetRealSortExpression(System.Data.DataTable table, string sortExpression)
		{
			if (table.Columns.Contains(sortExpression)) return sortExpression;
			foreach (System.Data.DataColumn column in table.Columns)
				if (column.Caption == sortExpression && column.ColumnName.StartsWith("DATA")) return column.ColumnName;
			return sortExpression;
		}
	}

	/// <summary>The base of the address-book dialog's tab pages: the dialog and its entry.</summary>
	public class MaxAbContentControl : MaxContentControl
	{
		protected MaxTabbedAbDialog TabDialog;
		protected AbEntry CurrentEntry;

		protected override void OnInit(EventArgs e)
		{
			TabDialog = Page as MaxTabbedAbDialog;
			base.OnInit(e);
		}

		/// <summary>The basic-info tab's own buttons (address, default e-mail, partner, key fields, sub-tabs) have put
		/// their change in the tab's fields, which hold what the user typed: nothing is bound again from the stored entry.</summary>
		protected new void OnContentUpdate()
		{
		}
	}

	public partial class MaxContentControl
	{
		/// <summary>Drops the user-defined field lists of related entries that the tab pages keep in the session ("__addUdfList" + key).</summary>
		protected void ClearAdditionalUdfLists()
		{
			ArrayList keys = new ArrayList();
			foreach (string key in Session.Keys)
				if (key.StartsWith("__addUdfList")) keys.Add(key);
			foreach (string key in keys) Session.Remove(key);
		}

		/// <summary>Shows the tab page's content for the dialog's entry and mode.</summary>
		public virtual void RefreshContent()
		{
		}

		/// <summary>Carries out a footer action on the tab page; false when the tab page refuses it (the dialog then stays as it is).</summary>
		public virtual bool DoAction(MaxActionEnum action)
		{
			return DoAction((Valraria.ActionsFooter.MaxActionEnum)action);
		}

		/// <summary>Shows the label (with its text) and the list when the list has items and is not hidden; else hides both.</summary>
		public static void HideEmptyDropDownList(string labelText, Label label, ListControl list, bool hide)
		{
			bool show = !hide && list.Items.Count > 0;
			label.Text = labelText;
			label.Visible = list.Visible = show;
		}

		/// <summary>The tab page's content changed: it is shown again.</summary>
		protected void OnContentUpdate()
		{
			RefreshContent();
		}
	}

	/// <summary>
	/// A tab page's own buttons act through the client call doAction(ACTION.x), posted in __DLGACTION
	/// and carried out as the footer's action (once: a field's change postback that follows the click posts none).
	/// </summary>
	public partial class MaxTabbedDialog
	{
		protected override void OnLoadComplete(EventArgs e)
		{
			base.OnLoadComplete(e);
			int action;
			if (IsPostBack && int.TryParse(Request.Form["__DLGACTION"], out action) && Enum.IsDefined(typeof(MaxActionEnum), action))
				DoAction(new MaxActionEventArgs((MaxActionEnum)action));
		}

		public void ClearCloseButtonOnClick() { ActionsFooter.GetButton(MaxActionEnum.Close).OnClientClick = "window.close();return false;"; }

		/// <summary>The close button runs the script, then closes the window (the reason is not used).</summary>
		public void SetCloseButtonOnClick(string script, string reason) { ActionsFooter.GetButton(MaxActionEnum.Close).OnClientClick = script + ";window.close();return false;"; }

		public void ClearAddButtonOnClick() { ActionsFooter.GetButton(MaxActionEnum.Insert).OnClientClick = ""; }
		public void ClearEditButtonOnClick() { ActionsFooter.GetButton(MaxActionEnum.Edit).OnClientClick = ""; }
		public void ClearSaveButtonOnClick() { ActionsFooter.GetButton(MaxActionEnum.Save).OnClientClick = ""; }
		public void SetSaveButtonOnClick(string script) { ActionsFooter.GetButton(MaxActionEnum.Save).OnClientClick = script; }
		public void EnableEditButton() { ActionsFooter.GetButton(MaxActionEnum.Edit).Enabled = true; }
		public void DisableEditButton() { ActionsFooter.GetButton(MaxActionEnum.Edit).Enabled = false; }
		public void EnableSaveButton() { ActionsFooter.GetButton(MaxActionEnum.Save).Enabled = true; }
		public void DisableSaveButton() { ActionsFooter.GetButton(MaxActionEnum.Save).Enabled = false; }
		public void HideDownloadButton() { ActionsFooter.GetButton(MaxActionEnum.Download).Visible = false; }
		public void DisableDownloadButton() { ActionsFooter.GetButton(MaxActionEnum.Download).Enabled = false; }
		public void ShowActionsFooter() { ActionsFooter.Visible = true; }
		public void HideActionsFooter() { ActionsFooter.Visible = false; }

		/// <summary>The script by which the page that opened the dialog shows the change (its dialogDone, where it has one).</summary>
		public const string OpenerDialogDoneScript = "if (window.opener && window.opener.dialogDone) window.opener.dialogDone();";

		/// <summary>Closes the dialog's window; the page that opened it shows the change (its dialogDone).</summary>
		public void Close()
		{
			ClientScript.RegisterStartupScript(typeof(MaxTabbedDialog), "__dlgClose", OpenerDialogDoneScript + " window.close();", true);
		}

		/// <summary>Sets the tooltip of the toolbar's button of that id.</summary>
		public void SetToolbarButtonTooltip(string buttonId, string tooltip)
		{
			foreach (Control c in Toolbar.Controls)
				if (c.ID == buttonId && c is WebControl) ((WebControl)c).ToolTip = tooltip;
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			ClientScript.RegisterHiddenField("__DLGACTION", "");
			StringBuilder actions = new StringBuilder("var ACTION = {");
			foreach (string name in Enum.GetNames(typeof(MaxActionEnum)))
				actions.Append(name).Append(": ").Append((int)Enum.Parse(typeof(MaxActionEnum), name)).Append(", ");
			actions.Append("Last: -1 };\nfunction doAction(a) { var f = document.forms[0]; f.__DLGACTION.value = a; f.submit(); f.__DLGACTION.value = ''; }\n");
			ClientScript.RegisterClientScriptBlock(typeof(MaxTabbedDialog), "__dlgAction", actions.ToString(), true);
		}
	}

	public partial class MaxTabbedAbDialog
	{
		/// <summary>The user's default entry (the values a new entry starts with), when the user has one.</summary>
		public DefaultEntry DefaultEntry
		{
			get { return abEntryAccess.ReadDefaultEntry(CurrentUser.Key); }
		}
	}
}

namespace Valraria.Administrator
{
	/// <summary>The customization id of a string that no customization changes.</summary>
	public static class StrId_Unknown
	{
		public const int STRID_UNKNOWN = -1;
	}
}

namespace Valraria.Employee
{
	public partial class MaxData
	{
		/// <summary>The page with the session's address book, login and user, for the search helpers.</summary>
		protected Valraria.Web.MaxDataContainer Container
		{
			get { return new Valraria.Web.MaxDataContainer(this, Master, LoginString, CurrentUser); }
		}
	}
}

// Namespaces that the address-book pages name in their using directives, whose members they do not call.
namespace Valraria.Wireless.ErrorHandling { }
namespace Valraria.Wireless.SessionState { }
namespace Valraria.Wireless.Collections { }

namespace Valraria.Wireless
{
	/// <summary>The string library's customization ids (NONE: a string that no customization changes).</summary>
	public static class WRES
	{
		public enum got_str_library { NONE = -1 }
	}
}

namespace Valraria.Web.UI.MaxGrid
{
	/// <summary>
	/// A grid that a module's frame asks for by request (the request manager): it answers with client script,
	/// addGrid(id, html, extraScriptUrl), which puts the grid's rendered rows into the frame.
	/// </summary>
	public partial class MaxGrid2
	{
		/// <summary>Whether the grid is given as client script (Script) instead of markup in its page.</summary>
		public bool IsScriptMode;

		/// <summary>The address of a script that the module's page loads with the grid; empty for none.</summary>
		public string ExtraScriptUrl = "";

		public string Script()
		{
			System.IO.StringWriter html = new System.IO.StringWriter();
			RenderControl(new System.Web.UI.HtmlTextWriter(html));
			return string.Format("addGrid('{0}', '{1}', '{2}');", System.Web.HttpUtility.JavaScriptStringEncode(ClientID),
				System.Web.HttpUtility.JavaScriptStringEncode(html.ToString()), System.Web.HttpUtility.JavaScriptStringEncode(ExtraScriptUrl ?? ""));
		}
	}
}
