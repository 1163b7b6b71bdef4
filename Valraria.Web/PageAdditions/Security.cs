/*
 * Gathers shared Administrator types, several pages' control fields and the user details page. The
 * types are the page-state and user-group enums, the portal's string-resource id and a three-state
 * check box control. The check box renders as a select list and reads the posted choice back
 * through the postback data interface. The user details page fills its boxes from the user of Key
 * on first load, then updates or inserts that user on save. For a new user it then copies groups,
 * teams and rights from the user of Key, as the Flag bits ask.
 */
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Data;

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
			/// <summary>
			/// The user details page passes this id as the literal -1 instead of this constant, so
			/// a change here does not reach those calls.
			/// </summary>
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
		Division,
		Enterprise,
		Secondary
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
		/// <summary>
		/// Render lists the options in this declared order and posts each state's integer, which
		/// LoadPostData casts back, so the order fixes the posted numbers.
		/// </summary>
		public enum CheckState
		{
			Unchecked,
			Checked,
			Grayed
		}

		public CheckState Value
		{
			// Unset view state reads as Unchecked, so a new control starts unchecked without
			// storing anything.
			get { object v = ViewState["Value"]; return v == null ? CheckState.Unchecked : (CheckState)v; }
			set { ViewState["Value"] = value; }
		}

		public bool AutoPostBack
		{
			// Unset reads as false, so the control posts back only when this is set to true.
			get { object v = ViewState["AutoPostBack"]; return v != null && (bool)v; }
			set { ViewState["AutoPostBack"] = value; }
		}

		/// <summary>
		/// Raised from RaisePostDataChangedEvent, which ASP.NET calls only after LoadPostData has
		/// returned true.
		/// </summary>
		public event EventHandler ValueChanged;

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// Registering on every render makes ASP.NET call LoadPostData on the next postback
			// even when the form posts no value under UniqueID.
			if (Page != null) Page.RegisterRequiresPostBack(this);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			// The select is named by UniqueID, so the browser posts the chosen option under the
			// key that LoadPostData reads.
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			// With AutoPostBack, changing the selection submits the form at once through the
			// standard postback script, with an empty argument.
			if (AutoPostBack && Page != null) writer.AddAttribute(HtmlTextWriterAttribute.Onchange, Page.ClientScript.GetPostBackEventReference(this, ""));
			// The WebControl's own attributes, such as ID and style, go onto the same select tag,
			// so they are added before RenderBeginTag.
			AddAttributesToRender(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Select);
			foreach (CheckState state in Enum.GetValues(typeof(CheckState)))
			{
				// Each option's value is its state's integer: 0 unchecked, 1 checked, 2 grayed.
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
			// The post is ignored when the control is disabled, the value is not an integer or not
			// a defined state, or it equals Value. Posting "2" while Value is Checked sets Grayed
			// and returns true, but "7" or "x" return false and change nothing.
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

/// <summary>
/// The Administrator's user details (Content/UserDetails.aspx): a new user (Flag holds 128, with the properties to
/// copy from the user of Key: 16 basic information, 4 access rights, 2 groups and teams) or the user of Key, with
/// the user's ID, names, department, e-mail address, password and whether the user may log in to the program and
/// to the portals (a user allowed neither is disabled).
/// </summary>
public partial class Content_UserDetails : MaxAdminContentPage
{
	protected System.Web.UI.WebControls.Label SectionTitle;
	protected System.Web.UI.WebControls.Label SectionSubTitle;
	protected System.Web.UI.WebControls.HiddenField hdfUserKey;
	protected System.Web.UI.WebControls.TextBox txtUserID;
	protected System.Web.UI.WebControls.TextBox txtFirstName;
	protected System.Web.UI.WebControls.TextBox txtLastName;
	protected System.Web.UI.WebControls.TextBox txtDepartment;
	protected System.Web.UI.WebControls.TextBox txtEmail;
	protected System.Web.UI.WebControls.TextBox txtPassword;
	protected System.Web.UI.WebControls.TextBox txtConfirmPassword;
	protected System.Web.UI.WebControls.CheckBox chkValrariaAccess;
	protected System.Web.UI.WebControls.CheckBox chkPortalAccess;
	protected System.Web.UI.WebControls.Label lblErrMsg;

	private StrResourceMgr m_StrResMgr;

	/// <summary>
	/// A missing or non-numeric Flag reads as 0, which edits the user of Key. Flag 146 (128+16+2)
	/// makes a new user who takes the names, department, groups and teams of the user of Key, but
	/// not the rights.
	/// </summary>
	private int Flag
	{
		get { int flag; return int.TryParse(Request.QueryString["Flag"], out flag) ? flag : 0; }
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		// The string manager must already be in the session. It is read on every request,
		// postbacks included, because btnSave_Click later uses m_StrResMgr for its messages.
		m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
		((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_USER"));
		SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_SECTION_TITLE");
		// Boxes are filled only on the first load, because refilling them on postback would
		// overwrite what was typed.
		if (IsPostBack) return;
		bool isNew = (Flag & 128) != 0;
		SectionSubTitle.Text = m_StrResMgr.GetString(-1, isNew ? "GEN_USER_ADD_USER" : "GEN_USER_MODIFY_USER");
		// Key names the user to edit or, for a new user, the user to copy from.
		User user = CreateUserAccess().GetUser(Request.QueryString["Key"]);
		// Both access boxes start ticked, which is what a new user, or a Key with no matching
		// user, keeps.
		chkValrariaAccess.Checked = chkPortalAccess.Checked = true;
		if (user == null) return;
		if (!isNew)
		{
			// hdfUserKey is filled only when editing; btnSave_Click chooses update over insert by
			// its length, and an update never writes UserId, so the ID box is locked.
			hdfUserKey.Value = user.Key;
			txtUserID.Text = user.UserId.Value;
			txtUserID.Enabled = false;
			// An unset program-login right shows as allowed, while the portal right shows its
			// stored value.
			chkValrariaAccess.Checked = user.Rights.AllowValrariaLogin.IsNull || user.Rights.AllowValrariaLogin.Value;
			chkPortalAccess.Checked = user.Rights.AllowPortalLogin.Value;
		}
		if (!isNew || (Flag & 16) != 0)
		{
			txtFirstName.Text = user.Details.FirstName.Value;
			txtLastName.Text = user.Details.LastName.Value;
			txtDepartment.Text = user.Details.Department.Value;
			// A copied user takes the names and department but not the e-mail address.
			txtEmail.Text = isNew ? "" : user.Details.EmailAddress.Value;
		}
	}

	protected void btnSave_Click(object sender, EventArgs e)
	{
		UserAccess userAccess = CreateUserAccess();
		try
		{
			// Mismatched passwords stop the save before any user is read or written.
			if (txtPassword.Text != txtConfirmPassword.Text)
				throw new MxValidationException(m_StrResMgr.GetString(-1, "MSG_PASSWORD_NOT_MATCH"));
			// With a key, the stored user is reloaded and only this form's fields are overwritten.
			User user = hdfUserKey.Value.Length > 0 ? userAccess.GetUser(hdfUserKey.Value) : new User();
			user.Details.FirstName.Value = txtFirstName.Text.Trim();
			user.Details.LastName.Value = txtLastName.Text.Trim();
			user.Details.Department.Value = txtDepartment.Text.Trim();
			user.Details.EmailAddress.Value = txtEmail.Text.Trim();
			user.Rights.AllowValrariaLogin.Value = chkValrariaAccess.Checked;
			user.Rights.AllowPortalLogin.Value = chkPortalAccess.Checked;
			if (hdfUserKey.Value.Length > 0)
			{
				userAccess.Update(user);
				// An empty password box leaves the password unchanged on update; otherwise
				// ChangePassword is called with an empty old password and true.
				if (txtPassword.Text.Length > 0) userAccess.ChangePassword(user, "", txtPassword.Text, ref LoginString, true);
			}
			else
			{
				user.UserId.Value = txtUserID.Text;
				// The new user gets the ID and password as typed, and CopyProperties runs only
				// after Insert, with user.Key as the target.
				userAccess.Insert(user, txtPassword.Text);
				CopyProperties(user.Key, Request.QueryString["Key"], Flag);
			}
			// The session value and CurrentKey name the saved user to the users list. Passing
			// false to Redirect lets the request finish instead of throwing to end it.
			Session["Content_Users_CurrentSelectedUser"] = user.Key;
			Response.Redirect("Users.aspx?CID=user&CurrentKey=" + user.Key, false);
		}
		catch (MxException ex)
		{
			// Only MxException failures are caught; the message shows on the form, and the typed
			// values stay in place.
			lblErrMsg.Text = ex.Message;
		}
	}

	/// <summary>Gives the new user the access rights (4) and the groups and teams (2) of the user copied from.</summary>
	private void CopyProperties(string userKey, string fromKey, int flag)
	{
		// Without a source Key nothing is copied, whatever the flag says.
		if (string.IsNullOrEmpty(fromKey)) return;
		if ((flag & 2) != 0)
		{
			GroupAccess groupAccess = CreateGroupAccess();
			// Adds the new user to each group that the source user belongs to.
			foreach (Group g in CreateUserAccess().ReadGroupList(CreateUserAccess().GetUser(fromKey))) groupAccess.AddGroupMember(g.Key, userKey);
			TeamAccess teamAccess = CreateTeamAccess();
			// Scans every team's member list for the source user; each match adds the new user to
			// that team with the same role and right.
			foreach (Team t in teamAccess.ReadList())
				foreach (TeamMember m in teamAccess.GetTeamMemberList(t.Key))
					if (m.User == fromKey)
					{
						TeamMember copy = new TeamMember(t.Key, userKey);
						copy.MemberRole = m.MemberRole;
						copy.MemberRight = m.MemberRight;
						teamAccess.AddTeamMember(copy);
					}
		}
		if ((flag & 4) != 0)
		{
			UserAccess userAccess = CreateUserAccess();
			RightList rights = new RightList();
			// The source user's permission, privilege, user-role and printing rights are gathered
			// into one list, each with its Key set to null. They are stored for the new user in a
			// single UpdateUserRights call.
			foreach (RightList list in new RightList[] { userAccess.GetUserPermissionRights(fromKey), userAccess.GetUserPrivilegeRights(fromKey),
				userAccess.GetUserUserRoleRights(fromKey), userAccess.GetUserPrintingRights(fromKey) })
				foreach (Right r in list) { r.Key = null; rights.Add(r); }
			userAccess.UpdateUserRights(userKey, rights);
		}
	}

	protected void btnCancel_Click(object sender, EventArgs e)
	{
		// Drops whatever was typed and returns to the users list.
		Response.Redirect("Users.aspx?CID=user");
	}
}

// Namespaces that the icon bar properties and the customer portal's password pages name, holding nothing they use.
namespace Valraria.Employee.UserControls.Private.Interface { }
namespace Valraria.Data.Interfaces { }
// The namespace the mobile set-up page names, holding nothing it uses.
namespace Valraria.Core { }

public partial class Content_MaxMobile
{
	protected System.Web.UI.WebControls.Label SectionSubTitle;
	protected System.Web.UI.WebControls.Label SectionTitle;
	protected System.Web.UI.WebControls.Button btnAdvCancel;
	protected System.Web.UI.WebControls.Button btnAdvOK;
	protected System.Web.UI.WebControls.Button btnEditAdd;
	protected System.Web.UI.WebControls.Button btnEditCancel;
	protected System.Web.UI.WebControls.Button btnEditInit;
	protected System.Web.UI.WebControls.Button btnEditOK;
	protected System.Web.UI.WebControls.Button btnEditRemove;
	protected System.Web.UI.WebControls.Button btnEditSelAll;
	protected System.Web.UI.WebControls.Button btnModify;
	protected System.Web.UI.WebControls.GridView gdvEditSelUsers;
	protected System.Web.UI.WebControls.GridView gdvViewSelUsers;
	protected System.Web.UI.WebControls.HiddenField hdfEditSelAllState;
	protected System.Web.UI.WebControls.HiddenField hidSelectedKey;
	protected System.Web.UI.WebControls.Label lblAdvApnName;
	protected System.Web.UI.WebControls.Label lblAdvApnPwd;
	protected System.Web.UI.WebControls.Label lblAdvGwIP;
	protected System.Web.UI.WebControls.Label lblAdvGwName;
	protected System.Web.UI.WebControls.Label lblAdvGwPort;
	protected System.Web.UI.WebControls.Label lblAdvNoteMsg;
	protected System.Web.UI.WebControls.Label lblAdvTitle;
	protected System.Web.UI.WebControls.Label lblEditLicenseMsg;
	protected System.Web.UI.WebControls.Label lblEditMsgEx;
	protected System.Web.UI.WebControls.Label lblEditSyncUrl;
	protected System.Web.UI.WebControls.Label lblEditSyncUrlTitle;
	protected System.Web.UI.WebControls.Label lblEditUserAvaTitle;
	protected System.Web.UI.WebControls.Label lblEditUserSelTitle;
	protected System.Web.UI.WebControls.Label lblEditUserTitle;
	protected System.Web.UI.WebControls.Label lblViewLicenseMsg;
	protected System.Web.UI.WebControls.Label lblViewSyncUrl;
	protected System.Web.UI.WebControls.Label lblViewSyncUrlTitle;
	protected System.Web.UI.WebControls.Label lblViewUsersTitle;
	protected System.Web.UI.WebControls.MultiView mtvPages;
	protected System.Web.UI.WebControls.TextBox txtAdvApnName;
	protected System.Web.UI.WebControls.TextBox txtAdvApnPwd;
	protected System.Web.UI.WebControls.TextBox txtAdvGwIP;
	protected System.Web.UI.WebControls.TextBox txtAdvGwName;
	protected System.Web.UI.WebControls.TextBox txtAdvGwPort;
	protected System.Web.UI.WebControls.TextBox txtEditSyncUrl;
	protected System.Web.UI.WebControls.TextBox txtViewSyncUrl;
	protected Controls_UserTreeCtrl utvUsers;
	protected System.Web.UI.WebControls.View vueAdvancedPage;
	protected System.Web.UI.WebControls.View vueEditPage;
	protected System.Web.UI.WebControls.View vueViewPage;
}

namespace Valraria.External.Dialogs.Preferences
{
	public partial class Personalize
	{
		/// <summary>
		/// Reads the visitor's fields with their values into the session (where the field editor that the
		/// dialog opens finds them) and keeps the keys of the interests (the entry's category) and
		/// do-not-solicit fields, with the interests' value.
		/// </summary>
		private void ReadUDFList()
		{
			// Returns leaving the session list and kept keys untouched, unless the address book,
			// login string and visitor key are all in the session.
			if (Session["maxAb"] == null || Session["loginString"] == null || Session["visitorKey"] == null) return;
			Valraria.Data.UdfDefinitionList list = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateDetailFieldAccess(Session["loginString"].ToString())
				.ReadUdfDefinitionAndUdfList(Session["visitorKey"].ToString(), true);
			// The list goes into the session before the scan, so the field editor finds it even
			// when no definition matches below.
			Session[Valraria.External.SessionVars.UDFDefList] = list;
			foreach (Valraria.Data.UdfDefinition d in list)
			{
				// Two type ids pick out the fields, and a later definition with the same id
				// overwrites the earlier key. A missing field or null text gives an empty
				// interests value.
				if (d.TypeId == 60030)
				{
					m_sInterestsUdfKey = d.Key;
					m_sInterestsValue = d.Field == null ? "" : d.Field.Text ?? "";
				}
				else if (d.TypeId == 60031) m_sDoNotSolicitByUdfKey = d.Key;
			}
		}
	}
}
