using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.License
{
	/// <summary>
	/// The Administrator portal's session values (its pages' SessionVars; kept beside the licence pages' ones, since
	/// a Valraria.Administrator.SessionVars would clash with Valraria.Employee.SessionVars in the pages that use both
	/// namespaces).
	/// </summary>
	public static partial class SessionVars
	{
		private static User LoggedInUser(HttpSessionState session)
		{
			return session["loggedInUser"] as User;
		}

		/// <summary>Whether the logged-in user may not read the UDF setup (no user: denied).</summary>
		public static bool IsUdfReadAccessDenied(HttpSessionState session)
		{
			User user = LoggedInUser(session);
			return user == null || !user.Rights.SetupUdfRead.Value;
		}

		/// <summary>Whether the logged-in user may not read the user and group setup (no user: denied).</summary>
		public static bool IsUserGroupReadAccessDenied(HttpSessionState session)
		{
			User user = LoggedInUser(session);
			return user == null || !user.Rights.UserRead.Value;
		}
	}
}

/// <summary>The left panel menu master's controls (the fields that its markup declares).</summary>
public partial class LeftPanelMenu
{
	protected TreeView NavigationTree;
}

/// <summary>The security groups page's controls (the fields that its markup declares).</summary>
public partial class Content_Groups
{
	protected Label SectionTitle;
	protected Label lblErrMsg;
	protected Panel panHeader_Action;
	protected Panel panHeader_Message;
	protected Button btnAdd;
	protected Button btnDelete;
	protected Label lblDelMsg;
	protected Button btnDelMsgYes;
	protected Button btnDelMsgNo;
	protected HtmlGenericControl lblTeamList;
	protected GridView gdvGroups;
}

/// <summary>The mandatory fields page's controls (the fields that its markup declares).</summary>
public partial class Content_Pref_ManFields
{
	protected Label SectionTitle;
	protected Label SectionSubTitle;
	protected HtmlGenericControl lblFormHeader;
	protected TreeView tvwManFields;
	protected MultiView mtvButtons;
	protected View vueBtnView;
	protected View vueBtnEdit;
	protected Button btnModify;
	protected Button btnEditOK;
	protected Button btnEditCancel;
	protected Button btnMandatory;
	protected Button btnOptional;
}
