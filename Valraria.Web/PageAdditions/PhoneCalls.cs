using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>The controls of the phone call result item dialog (Dialogs/PhoneDailer/PhoneCallResultItem.aspx).</summary>
public partial class Dialogs_PhoneDailer_PhoneCallResultItem
{
	protected Panel panelExpiredSession;
	protected Label lblItemDetails;
	protected Label lblItem;
	protected TextBox txtItem;
	protected Label lblCreator;
	protected TextBox txtCreator;
	protected Label lblReqBy;
	protected DropDownList ddlUser;
	protected Button btnOk;
	protected Button btnCancel;
	protected HtmlForm form1;

	/// <summary>The item of the result list that the dialog was opened for; null when the list has no such item.</summary>
	private Valraria.Data.UdfSetupTableItem GetUdfSetupTableItem()
	{
		Valraria.Data.UdfSetupTable table = ReadUdfSetup(resultListUDFKey) as Valraria.Data.UdfSetupTable;
		if (table == null) return null;
		foreach (Valraria.Data.UdfSetupTableItem item in table.Items)
			if (item.Key == selectedResultItemKey) return item;
		return null;
	}
}
