/*
 * Declares the quick search's list-source kinds and the search dialog's server controls, which
 * ASP.NET binds by ID to the markup. The enum values are the numbers held in a MaxField's Type, so
 * the explicit 1 and 2 have to keep matching those stored values. The dialog fields cover the
 * search text box, the combo and drop-down inputs, the user and read-access lists, and the entry
 * picker and range buttons. Per-module table cells hold the entry-type, lead-condition, status,
 * reason-status and creation-range filters.
 */
namespace Valraria.Employee
{
	/// <summary>The kind of a field's list in the quick search: the values of a MaxField's Type.</summary>
	public enum OptionListSourceType
	{
		/// <summary>
		/// No member is 0, so default(OptionListSourceType) and an unset Type match neither kind.
		/// </summary>
		UDFTABLE = 1,
		OPTIONLIST = 2
	}
}

namespace Valraria.Employee.Dialogs
{
	public partial class QuickSearchDlg
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden dlgSearchCode;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdfSearchItem;
		protected System.Web.UI.HtmlControls.HtmlInputHidden EntryPickerResult;
		protected System.Web.UI.WebControls.PlaceHolder LabelAndTextPlaceHolder;
		protected System.Web.UI.WebControls.Label dlgSearchBy;
		protected System.Web.UI.WebControls.TextBox dlgSearchText;
		protected Valraria.Web.UI.MaxCombo2 mcbSearchText;
		protected System.Web.UI.WebControls.DropDownList dlgSearchDDL;
		protected System.Web.UI.WebControls.DropDownList ddlSearchItem;
		protected System.Web.UI.WebControls.DropDownList dlgUserList;
		protected System.Web.UI.WebControls.Label dlgReadAccessLabel;
		protected System.Web.UI.WebControls.DropDownList dlgReadAccessList;
		protected System.Web.UI.WebControls.PlaceHolder EntryPickerButtonPlaceHolder;
		protected System.Web.UI.WebControls.Button EntryPickerButton;
		protected System.Web.UI.WebControls.Button btnEntryPicker2;
		protected System.Web.UI.WebControls.PlaceHolder RangeButtonPlaceHolder;
		protected System.Web.UI.WebControls.Button RangeButton;
		/// <summary>
		/// Each Tablecell field wraps the filter list named after it, so a module's filter can be
		/// shown or hidden through its cell as a whole.
		/// </summary>
		protected System.Web.UI.WebControls.TableCell TablecellFindMatchingAbEntryType;
		/// <summary>
		/// The date search reads these ticked boxes together with the LeadConditions choice and the
		/// three status lists below.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBoxList FindMatching;
		protected System.Web.UI.WebControls.TableCell TablecellLeadsConditions;
		protected System.Web.UI.WebControls.RadioButtonList LeadConditions;
		protected System.Web.UI.WebControls.TableCell TablecellFindMatchingOppStatus;
		protected System.Web.UI.WebControls.CheckBoxList FindMatchingOppStatus;
		protected System.Web.UI.WebControls.TableCell TablecellFindMatchingOppReasonStatus;
		protected System.Web.UI.WebControls.RadioButtonList FindMatchingOppReasonStatus;
		protected System.Web.UI.WebControls.TableCell TablecellFindMatchingCampStatus;
		protected System.Web.UI.WebControls.CheckBoxList FindMatchingCampStatus;
		protected System.Web.UI.WebControls.TableCell TablecellFindMatchingCampReasonStatus;
		protected System.Web.UI.WebControls.RadioButtonList FindMatchingCampReasonStatus;
		protected System.Web.UI.WebControls.TableCell TablecellFindMatchingCSStatus;
		protected System.Web.UI.WebControls.CheckBoxList FindMatchingCSStatus;
		protected System.Web.UI.WebControls.TableCell TablecellCSCreationRange;
		protected System.Web.UI.WebControls.CheckBox SearchAllDatesCheckBox;
		protected System.Web.UI.WebControls.TextBox CreationRangeFromTextBox;
		protected System.Web.UI.WebControls.TextBox CreationRangeUntilTextBox;
		protected System.Web.UI.WebControls.TableCell TablecellMCL;
		protected System.Web.UI.WebControls.TableCell TablecellMCLCS;
		protected System.Web.UI.WebControls.Button searchButton;
		protected System.Web.UI.WebControls.Button cancelButton;
	}
}
