using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace Valraria.Web.UI.WindowTabs
{
	/// <summary>A tab of a dialog's window tabs: its text and the tab page (user control) it shows.</summary>
	public class MaxWindowTab : Control
	{
		public string Text = "";
		public string Url = "";
		public string ContentUrl { get { return Url; } }
	}

	/// <summary>Whether the user may see the tab of the id (a tab without such a right is shown).</summary>
	public class MaxWindowTabAccessRight
	{
		public readonly string TabID;
		public readonly bool Allowed;

		public MaxWindowTabAccessRight(string tabId, bool allowed)
		{
			TabID = tabId;
			Allowed = allowed;
		}
	}

	/// <summary>The tabs along a dialog's top (from config/DialogTabs.xml); a click posts back and selects the tab.</summary>
	public class MaxWindowTabs : Control, IPostBackEventHandler
	{
		public delegate void TabClickEventHandler(object sender, string NewContentUrl);
		public event TabClickEventHandler TabClick;

		public string ClassString = "mwintbs";
		private bool forced;

		public int SelectedTabIndex
		{
			get { object o = ViewState["sel"]; return o == null ? 0 : (int)o; }
			set { ViewState["sel"] = value; }
		}

		public string SelectedTabID
		{
			get { MaxWindowTab tab = SelectedTab; return tab == null ? null : tab.ID; }
			set
			{
				for (int i = 0; i < Controls.Count; i++)
					if (Controls[i].ID == value) SelectedTabIndex = i;
			}
		}

		public MaxWindowTab SelectedTab
		{
			get { return SelectedTabIndex < Controls.Count ? (MaxWindowTab)Controls[SelectedTabIndex] : null; }
		}

		public void SelectTabByIndex(int index)
		{
			if (index >= 0 && index < Controls.Count) SelectedTabIndex = index;
		}

		/// <summary>The selected tab's page is shown afresh on this request.</summary>
		public void ForceSelectedTab() { forced = true; }
		public bool IsForced { get { return forced; } }

		/// <summary>
		/// Adds the tabs of the dialog (the dialog element of the id) that the rights allow; a tab's url is
		/// under tabsPath. Gives the first tab.
		/// </summary>
		public MaxWindowTab LoadFromXML(string dialogId, string xmlPath, string tabsPath) { return LoadFromXML(dialogId, xmlPath, tabsPath, null); }

		public MaxWindowTab LoadFromXML(string dialogId, string xmlPath, string tabsPath, MaxWindowTabAccessRight[] rights)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(xmlPath);
			MaxWindowTab first = null;
			foreach (XmlElement el in doc.SelectNodes("/dialogs/dialog[@id='" + dialogId + "']/tab"))
			{
				string id = el.GetAttribute("id");
				bool allowed = true;
				if (rights != null)
					foreach (MaxWindowTabAccessRight r in rights)
						if (r.TabID == id) allowed = r.Allowed;
				if (!allowed) continue;
				MaxWindowTab tab = new MaxWindowTab();
				tab.ID = id;
				tab.Text = el.GetAttribute("text");
				tab.Url = tabsPath + el.GetAttribute("url");
				Controls.Add(tab);
				if (first == null) first = tab;
			}
			return first;
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			SelectedTabIndex = int.Parse(eventArgument);
			forced = true;
			if (TabClick != null) TabClick(this, SelectedTab.Url);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Class, ClassString);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			for (int i = 0; i < Controls.Count; i++)
			{
				MaxWindowTab tab = (MaxWindowTab)Controls[i];
				writer.AddAttribute(HtmlTextWriterAttribute.Class, i == SelectedTabIndex ? "tab_selected" : "tab");
				writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(this, i.ToString()) + ";return false;");
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.WriteEncodedText(tab.Text);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
	}
}
