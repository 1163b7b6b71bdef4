using System;
using System.Web;
using System.Web.UI.WebControls;
using Valraria.Web.UI;

namespace Valraria.Web.UI
{
	public partial class MaxGridBase
	{
		/// <summary>The HTML of a grid cell's check box: checked for a value other than 0, clickable (calling the script) when enabled.</summary>
		public static string PrepareCheckboxCodeType2(int completed, bool enabled, string onClick)
		{
			return "<input type=\"checkbox\"" + (completed != 0 ? " checked=\"checked\"" : "")
				+ (enabled ? " onclick=\"" + HttpUtility.HtmlAttributeEncode(onClick ?? "") + "\"" : " disabled=\"disabled\"") + " />";
		}
	}

	public partial class MaxGridFilter
	{
		public Unit Width;
	}

	public partial class MaxGridToolbarButton
	{
		/// <summary>Whether the button stands at the right end of the toolbar.</summary>
		public bool AlignToRight;

		/// <summary>A button that shows its text (when textButton) instead of an image.</summary>
		public MaxGridToolbarButton(string id, string text, string onClientClick, bool textButton)
			: this(id, textButton ? "" : text, text, onClientClick)
		{
		}
	}

	public partial class MaxTabbedDialog
	{
		public void HideEditButton() { ActionsFooter.GetButton(Valraria.Web.UI.ActionsFooter.MaxActionEnum.Edit).Visible = false; }
		public void HideOKButton() { ActionsFooter.GetButton(Valraria.Web.UI.ActionsFooter.MaxActionEnum.Update).Visible = false; }
	}
}

public partial class Dialogs_TabbedDialogs_Tabs_Activities
{
	protected MaxTabbedDialog TabDialog { get { return Page as MaxTabbedDialog; } }

	/// <summary>The frame's source is set by script on every showing of the tab, a post-back of the dialog too.</summary>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		if (IsPostBack) RefreshContent();
	}
}

namespace Valraria.Web.UI.MaxGrid
{
	/// <summary>The grid reads its posted selection, toolbar values and command when it loads; a page may still register it for post data.</summary>
	public partial class MaxGrid2 : System.Web.UI.IPostBackDataHandler
	{
		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection) { return false; }

		public void RaisePostDataChangedEvent() { }
	}
}
