using System;

/// <summary>The controls of the case monitors' user picker (Dialogs/CSCases/MonitorCaseUserPicker.aspx).</summary>
public partial class Dialogs_CSCases_MonitorCaseUserPicker
{
	protected Valraria.Web.UI.MultiUser.MultiUserControl userList;
	protected System.Web.UI.WebControls.Button AssignButton;
	protected System.Web.UI.WebControls.Button UnassignButton;
	protected System.Web.UI.WebControls.ListBox AssignedUsers;
	protected System.Web.UI.HtmlControls.HtmlInputHidden NoEmailMessageField;
	protected System.Web.UI.WebControls.Button btnOk;
	protected System.Web.UI.WebControls.Button btnCancel;
}

namespace Valraria.External
{
	public partial class UdfType
	{
		/// <summary>The type ids of the articles' products and categories (the predefined table fields).</summary>
		public const int KBProduct = Valraria.Data.MxUdfType.KbArticleProdServ;
		public const int KBCategory = Valraria.Data.MxUdfType.KbArticleCategories;
	}
}

namespace Valraria.Administrator
{
	/// <summary>The string ids of the resource manager: INVALID_ID asks for a string by its name alone (no customization).</summary>
	public static class StrResources
	{
		public enum StrId
		{
			INVALID_ID = -1
		}
	}
}
