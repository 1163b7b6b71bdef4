/*
 * Declares the map dialog's server controls, which ASP.NET binds by ID to the controls of the same
 * ID in its markup. They are a choice of map type, then two parallel address blocks: the selected
 * address and the current address. Each block has street, city, state, zip and country boxes with
 * their labels, and OK and Cancel buttons close the dialog.
 */
namespace Valraria.Employee.Dialogs
{
	using System.Web.UI.WebControls;

	/// <summary>The map dialog's controls (the fields that its markup declares).</summary>
	public partial class Dialogs_DrawMap
	{
		protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;
		protected Label lblTypeOfMapHeader;
		protected RadioButtonList rbListMapType;
		protected Label lblSelectedAddress;
		protected Label lblSelectedAddressStreet;
		protected TextBox SelectedAddressStreet;
		protected Label lblSelectedAddressCity;
		protected TextBox SelectedAddressCity;
		protected Label lblSelectedAddressState;
		protected TextBox SelectedAddressState;
		protected Label lblSelectedAddressZip;
		protected TextBox SelectedAddressZip;
		protected Label lblSelectedAddressCountry;
		protected TextBox SelectedAddressCountry;
		protected Label lblCurrentAddress;
		protected Label lblCurrentAddressStreet;
		protected TextBox CurrentAddressStreet;
		protected Label lblCurrentAddressCity;
		protected TextBox CurrentAddressCity;
		protected Label lblCurrentAddressState;
		protected TextBox CurrentAddressState;
		protected Label lblCurrentAddressZip;
		protected TextBox CurrentAddressZip;
		protected Label lblCurrentAddressCountry;
		protected TextBox CurrentAddressCountry;
		protected Button OkButton;
		protected Button CancelButton;
	}
}
