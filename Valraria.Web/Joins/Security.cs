using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Administrator
{
	/// <summary>The state of a details page (user, security group, team) and of the controls it holds.</summary>
	public enum PageState
	{
		New,
		Create,
		Modify,
		View,
		ReadOnly
	}

	public partial class StrResourceMgr
	{
		/// <summary>The customization ids that the pages pass to GetString: Main is the portal's own strings.</summary>
		public static class ResType
		{
			public const int Main = -1;
		}
	}
}

namespace Valraria.Administrator.UserGrouping
{
	/// <summary>What a group of users is named after: nothing (the default group), a department or a division.</summary>
	public enum UserGroupTypeEnum
	{
		None,
		Department,
		Division
	}
}

namespace Valraria.Web.UI.Webcontrols
{
	/// <summary>
	/// A check box of three states (unchecked, checked, grayed: "as the individual profile says"), shown as a
	/// list of the three; the chosen state posts back as Value, and ValueChanged is raised when it changes.
	/// </summary>
	public class TriStateCheckBox : WebControl, IPostBackDataHandler
	{
		public enum CheckState
		{
			Unchecked,
			Checked,
			Grayed
		}

		public CheckState Value
		{
			get { object v = ViewState["Value"]; return v == null ? CheckState.Unchecked : (CheckState)v; }
			set { ViewState["Value"] = value; }
		}

		public bool AutoPostBack
		{
			get { object v = ViewState["AutoPostBack"]; return v != null && (bool)v; }
			set { ViewState["AutoPostBack"] = value; }
		}

		public event EventHandler ValueChanged;

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (Page != null) Page.RegisterRequiresPostBack(this);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			if (!IsEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			if (AutoPostBack && Page != null) writer.AddAttribute(HtmlTextWriterAttribute.Onchange, Page.ClientScript.GetPostBackEventReference(this, ""));
			AddAttributesToRender(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Select);
			foreach (CheckState state in Enum.GetValues(typeof(CheckState)))
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Value, ((int)state).ToString());
				if (state == Value) writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				writer.Write(state == CheckState.Checked ? "[x]" : state == CheckState.Grayed ? "[-]" : "[ ]");
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			int posted;
			if (!IsEnabled || !int.TryParse(postCollection[postDataKey], out posted) || !Enum.IsDefined(typeof(CheckState), posted) || (CheckState)posted == Value) return false;
			Value = (CheckState)posted;
			return true;
		}

		public void RaisePostDataChangedEvent()
		{
			if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
		}
	}
}

public partial class Content_SecurityGroupDetails
{
	enum enumSessionKeys { Content_SecurityGroupDetails_UserListTable }
	enum enumViewStateKeys { PageState }

	protected System.Web.UI.WebControls.Label SectionTitle;
	protected System.Web.UI.WebControls.Label SectionSubTitle;
	protected System.Web.UI.WebControls.HiddenField hdfGroupKey;
	protected System.Web.UI.WebControls.HiddenField hdfOprCommand;
	protected System.Web.UI.WebControls.HiddenField hdfUserKeyOfRights;
	protected System.Web.UI.WebControls.MultiView mtvRoot;
	protected System.Web.UI.WebControls.View vueGroup;
	protected System.Web.UI.WebControls.View vueUsrRights;
	protected System.Web.UI.WebControls.View vueTeamAndGroupList;
	protected System.Web.UI.WebControls.View vueMessage;
	protected Controls_PageTabs pgtGroupTabs;
	protected System.Web.UI.WebControls.MultiView mtvGroup;
	protected System.Web.UI.WebControls.View vueGroupInfo;
	protected System.Web.UI.WebControls.View vueGroupMember;
	protected System.Web.UI.WebControls.Panel panViewGroupInfo;
	protected System.Web.UI.WebControls.Panel panViewGroupMember;
	protected System.Web.UI.WebControls.Label lblTitleGroupAndId;
	protected System.Web.UI.WebControls.Label lblName;
	protected System.Web.UI.WebControls.TextBox txtName;
	protected System.Web.UI.WebControls.Label lblID;
	protected System.Web.UI.WebControls.TextBox txtID;
	protected System.Web.UI.WebControls.CustomValidator vcmGeneral;
	protected Controls_AccessRightsCtrl ucGroupRights;
	protected System.Web.UI.WebControls.Button btnGrpInfoSave;
	protected System.Web.UI.WebControls.Button btnGrpInfoCancel;
	protected System.Web.UI.WebControls.Label lblAvailableUsers;
	protected System.Web.UI.WebControls.Label lblMembers;
	protected Controls_UserTreeCtrl ucUserTree;
	protected System.Web.UI.WebControls.GridView gdvGroupMembers;
	protected System.Web.UI.WebControls.Button btnMemAdd;
	protected System.Web.UI.WebControls.Button btnMemAddAll;
	protected System.Web.UI.WebControls.Button btnMemAddFrom;
	protected System.Web.UI.WebControls.Button btnMemRemove;
	protected System.Web.UI.WebControls.Button btnMemRemoveAll;
	protected System.Web.UI.WebControls.Button btnMemRemoveFrom;
	protected System.Web.UI.WebControls.Button btnGrpMemSave;
	protected System.Web.UI.WebControls.Button btnGrpMemCancel;
	protected System.Web.UI.WebControls.Label lblTitleRights;
	protected System.Web.UI.WebControls.Label lblTitleRightUser;
	protected System.Web.UI.WebControls.Label lblUserNameOfRights;
	protected Controls_AccessRightsCtrl ucUserRights;
	protected System.Web.UI.WebControls.CustomValidator vcmUserRights;
	protected System.Web.UI.WebControls.Button btnUserRightModifySave;
	protected System.Web.UI.WebControls.Button btnUserRightCancel;
	protected Controls_GroupTeamListCtrl ucGroupTeamList;
	protected System.Web.UI.WebControls.Button btnListOK;
	protected System.Web.UI.WebControls.Button btnListCancel;
	protected System.Web.UI.WebControls.Label lblMessage;
	protected System.Web.UI.WebControls.Button btnMsgOK;
}

public partial class Content_TeamDetails
{
	enum SubView { TeamInfo, GroupTeamList }

	protected System.Web.UI.WebControls.Label SectionTitle;
	protected System.Web.UI.WebControls.Label SectionSubTitle;
	protected System.Web.UI.WebControls.HiddenField hdfTeamKey;
	protected System.Web.UI.WebControls.HiddenField hdfOprCommand;
	protected System.Web.UI.WebControls.MultiView mtvRoot;
	protected System.Web.UI.WebControls.View vueTeamInfo;
	protected Controls_PageTabs pgtTabs;
	protected System.Web.UI.WebControls.MultiView mtvTeamInfo;
	protected System.Web.UI.WebControls.View vueGeneral;
	protected System.Web.UI.WebControls.View vueMembers;
	protected System.Web.UI.WebControls.Panel panViewGeneral;
	protected System.Web.UI.WebControls.Panel panViewMember;
	protected System.Web.UI.WebControls.Label lblName;
	protected System.Web.UI.WebControls.TextBox txtTeamName;
	protected System.Web.UI.WebControls.RequiredFieldValidator rfvTeamName;
	protected System.Web.UI.WebControls.Label lblType;
	protected System.Web.UI.WebControls.DropDownList ddlTeamType;
	protected System.Web.UI.WebControls.Label lblErrMsg;
	protected System.Web.UI.WebControls.Button btnViewInfoSave;
	protected System.Web.UI.WebControls.Button btnViewInfoCancel;
	protected System.Web.UI.WebControls.Label lblUsers;
	protected System.Web.UI.WebControls.Label lblMembers;
	protected Controls_UserTreeCtrl utvUsers;
	protected System.Web.UI.WebControls.GridView gdvMembers;
	protected System.Web.UI.WebControls.CustomValidator vcmMember;
	protected System.Web.UI.WebControls.Button btnAdd;
	protected System.Web.UI.WebControls.Button btnAddAll;
	protected System.Web.UI.WebControls.Button btnAddFrom;
	protected System.Web.UI.WebControls.Button btnRemove;
	protected System.Web.UI.WebControls.Button btnRemoveAll;
	protected System.Web.UI.WebControls.Button btnRemoveFrom;
	protected System.Web.UI.WebControls.Button btnViewMemSave;
	protected System.Web.UI.WebControls.Button btnViewMemCancel;
	protected System.Web.UI.WebControls.View vueTeamAndGroupList;
	protected Controls_GroupTeamListCtrl ucGroupTeamList;
	protected System.Web.UI.WebControls.Button btnListOK;
	protected System.Web.UI.WebControls.Button btnListCancel;
}

public partial class Content_Teams
{
	protected System.Web.UI.WebControls.Label SectionTitle;
	protected System.Web.UI.WebControls.Label lblSubTitle;
	protected System.Web.UI.WebControls.Label lblErrMsg;
	protected System.Web.UI.WebControls.Panel panHeader_Action;
	protected System.Web.UI.WebControls.Panel panHeader_Message;
	protected System.Web.UI.WebControls.Button btnAdd_Header;
	protected System.Web.UI.WebControls.Button btnDel_Header;
	protected System.Web.UI.WebControls.Label lblDelMsg;
	protected System.Web.UI.WebControls.Button btnDelMsgYes;
	protected System.Web.UI.WebControls.Button btnDelMsgNo;
	protected System.Web.UI.WebControls.GridView gdvTeams;
}

public partial class Controls_GroupTeamListCtrl
{
	protected System.Web.UI.WebControls.GridView gdvGroupTeam;
}

public partial class Controls_AccessRightsCtrl
{
	protected System.Web.UI.WebControls.Label lblPermission;
	protected System.Web.UI.WebControls.Label Label1;
	protected System.Web.UI.WebControls.Label Label2;
	protected System.Web.UI.WebControls.Label Label3;
	protected System.Web.UI.WebControls.GridView gdvPermission;
	protected System.Web.UI.WebControls.GridView gdvPrivilege;
	protected System.Web.UI.WebControls.GridView gdvUserRole;
	protected System.Web.UI.WebControls.GridView gdvPrinting;
}
