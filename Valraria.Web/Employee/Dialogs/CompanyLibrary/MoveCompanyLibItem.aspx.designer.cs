public partial class Dialogs_CompanyLibrary_MoveCompanyLibItem
{
	protected System.Web.UI.HtmlControls.HtmlTitle Title1;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelNodeKeys;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidConfirmMsg;
	protected System.Web.UI.WebControls.Label HeaderTitleLabel;
	protected Valraria.Web.UI.ImageLinkButton imgLinkSave;
	protected Valraria.Web.UI.ImageLinkButton imgLinkCancel;
	protected System.Web.UI.WebControls.Label lblPropTitle;
	protected System.Web.UI.WebControls.Label lblFolderTitle;
	protected System.Web.UI.WebControls.DropDownList ddlFolderList;
	protected System.Web.UI.WebControls.CustomValidator vcmError;
	protected System.Web.UI.WebControls.ValidationSummary vsmMessage;
	protected System.Web.UI.WebControls.Panel panContent;
	protected System.Web.UI.HtmlControls.HtmlForm form1;
}
