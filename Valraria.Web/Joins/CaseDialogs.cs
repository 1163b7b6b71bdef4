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
