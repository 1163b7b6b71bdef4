using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Web.UI;

/// <summary>The controls of the company library's add-item dialog (Dialogs/CompanyLibrary/AddCompanyLibItem.aspx).</summary>
public partial class Dialogs_CompanyLibrary_AddCompanyLibItem
{
	protected Label HeaderTitleLabel;
	protected ImageLinkButton imgLinkSave;
	protected ImageLinkButton imgLinkCancel;
	protected CustomValidator vcmError;
	protected ValidationSummary vsmMessage;
	protected Panel panContent;
	protected Label lblDetailsTitle;
	protected Label lblFolderNameTitle;
	protected Label lblFolderName;
	protected Label lblName;
	protected TextBox txtName;
	protected RequiredFieldValidator vrqName;
	protected Label lblCategory;
	protected DropDownList ddlCategory;
	protected Label lblRightTitle;
	protected Label lblOwnerTitle;
	protected DropDownList ddlOwner;
	protected Panel panNoteText;
	protected Karamasoft.WebControls.UltimateEditor.UltimateEditor UltimateEditor1;
	protected Panel panUploadFile;
	protected Label lblUploadTitle;
	protected Label lblUpNameTitle;
	protected FileUpload fulDoc;
	protected Label lblDocSizeInfo;
	protected HtmlInputHidden hidExistingNote;
	protected HtmlInputHidden hidHtmlMode;
}

/// <summary>The string resources' file: NULL is the portal's own strings.</summary>
public static class StrResFile
{
	public const int NULL = -1;
}

namespace Valraria.Employee.Dialogs.CompanyLibrary
{
	using Valraria.Data;

	public partial class SearchCompanyLibrary
	{
		/// <summary>
		/// Fills the author list with the address book's users (value: the user's key, which the
		/// search matches on Creator); the current user is preselected.
		/// </summary>
		private void SetupUserDropDown(ref DropDownList ddl)
		{
			string sLogin = Valraria.Employee.UserAccess.CheckLogin(this);
			OptionAccess oa = ((AddressBookMaster)Session["maxAB"]).CreateOptionAccess(sLogin);
			User current = (User)Session["loggedInUser"];
			ddl.Items.Clear();
			foreach (OptionListUser u in oa.GetSortedUserList())
			{
				ddl.Items.Add(new ListItem(u.sDisplayName, u.sUserKey));
			}
			ListItem mine = current == null ? null : ddl.Items.FindByValue(current.Key);
			if (mine != null)
			{
				ddl.ClearSelection();
				mine.Selected = true;
			}
		}
	}
}
