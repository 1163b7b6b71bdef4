/*
 * Extends the tabbed dialogs so that a tab can be a page of its own, and declares the
 * field-definition constants and the control fields of the user-defined field pages. MaxTabFrame
 * renders such a tab as an iframe whose address is its url followed by the dialog's TabPageQuery:
 * the base dialog supplies the mode, and the address-book dialog adds the entry key and an
 * optional parent key. SaveTabUdfs is separate from the frame. It walks the field definitions that
 * the field tab left in the session and writes each marked change through one UdfAccess. The
 * frame's methods cast the page to MaxTabbedDialog, so the frame works only inside such a dialog.
 */
using System;

namespace Valraria.Employee.Dialogs.OldUserSetupDialogs { }
namespace Valraria.Employee.OLD { }
namespace Valraria.DBConnect { }
namespace Valraria.UdfDBConnect { }
namespace Valraria.Web.Util { }
namespace Valraria.Addon { }
namespace Valraria.Extensions { }
namespace Valraria.Administrator.ModuleId { }

namespace Valraria.Web.UI
{
	public partial class MaxTabbedDialog
	{
		/// <summary>Enables the toolbar while the dialog views its entry, disables it while it edits.</summary>
		public virtual void EnableToolbarButtons()
		{
			// Any mode other than View passes false, so both Edit and New disable the toolbar, not
			// only Edit.
			EnableToolbar(Mode == MaxTabbedDialogMode.View);
		}

		/// <summary>Shows the selected tab's page afresh.</summary>
		protected virtual void LoadContent()
		{
			// The base version only delegates to the content control, so an override that does not
			// call it must do the refresh itself.
			Content.RefreshContent();
		}
	}
}

namespace Valraria.External.Dialogs.UDF
{
	/// <summary>The modules of the records whose field values a dialog keeps, by their object types (Valraria.External.ObjectType).</summary>
	public static class ValrariaModuleCode
	{
		/// <summary>
		/// Each constant is copied from an ObjectType member, so it keeps that member's value under
		/// a different name. For example, Home is Individual and KnowledgeBase is Article. Because
		/// these are const, assemblies compiled against them hold the numbers themselves and must
		/// be rebuilt if ObjectType changes.
		/// </summary>
		public const int NonPerson = ObjectType.AbEntry, Company = ObjectType.Company, Contact = ObjectType.Contact, Home = ObjectType.Individual, Cases = ObjectType.CsCase, Opportunity = ObjectType.Opportunity, Campaign = ObjectType.Campaign, KnowledgeBase = ObjectType.Article;
	}
}

namespace Valraria.Employee
{
	public partial class UdfType
	{
		/// <summary>
		/// The enum value is cast to its integer, so the constant always equals the UdfDataType
		/// member. Inside UdfType, the bare name DateTime means this constant and not
		/// System.DateTime.
		/// </summary>
		public const int DateTime = (int)Valraria.Data.UdfDataType.DateTime;
		/// <summary>
		/// As above: within this class, Double names this integer rather than the System.Double
		/// type.
		/// </summary>
		public const int Double = (int)Valraria.Data.UdfDataType.Double;
	}

	public partial class ObjectType
	{
		/// <summary>The contact histories, whose fields are an address-book entry's.</summary>
		public const int ContactHistory = 26;
	}

	/// <summary>The UserClass of a definition that the user may not see.</summary>
	public static class UserClass
	{
		/// <summary>
		/// This is a const, so code that compares against NotUser compiles the value -1 into
		/// itself.
		/// </summary>
		public const int NotUser = -1;
	}

	/// <summary>Bits of a definition's UserInt, beside the edit states (UdfDefinition.UserIntStates).</summary>
	public static class UserFieldFlags
	{
		/// <summary>The field is shown as a folder only, without its value.</summary>
		public const int ShowFolderOnly = 8;
	}
}

namespace Valraria.Web.UI
{
	using Valraria.Data;

	/// <summary>A tab page that is a page of its own (.aspx), shown in a frame with the dialog's entry key and mode.</summary>
	public class MaxTabFrame : System.Web.UI.Control
	{
		/// <summary>
		/// The path may be application-relative (~/...), because Render passes it through
		/// ResolveUrl. It should carry no query string, since Render appends "?" and the dialog's
		/// query after it.
		/// </summary>
		private readonly string url;

		/// <summary>
		/// Nothing else is prepared here; the mode and key are read only at render time, so they
		/// reflect the dialog's state on that request.
		/// </summary>
		public MaxTabFrame(string url) { this.url = url; }

		/// <summary>The page in the frame has no buttons of its own: the dialog's footer (OK and Cancel while it edits) stays shown.</summary>
		protected override void OnPreRender(EventArgs e)
		{
			((MaxTabbedDialog)Page).ShowActionsFooter();
			// The cast throws InvalidCastException on any page that is not a MaxTabbedDialog. The
			// footer is requested before the base raises the PreRender event.
			base.OnPreRender(e);
		}

		/// <summary>
		/// Only the iframe markup is written and base.Render is not called, so any child controls
		/// added to this frame are never rendered.
		/// </summary>
		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			// This is the same cast as in OnPreRender, so it fails in the same way on a page of
			// another type.
			MaxTabbedDialog dialog = (MaxTabbedDialog)Page;
			// The src is HTML-attribute-encoded after the query is built, so each & reaches the
			// browser as &amp; and is decoded back. For example, "~/Tabs/Notes.aspx" in an
			// application at "/crm", viewing entry K1, gives src
			// "/crm/Tabs/Notes.aspx?mode=view&amp;key=K1". The id is the fixed text tabFrame and
			// the height is fixed at 400 pixels.
			writer.Write("<iframe id=\"tabFrame\" width=\"100%\" height=\"400\" frameborder=\"0\" src=\""
				+ System.Web.HttpUtility.HtmlAttributeEncode(ResolveUrl(url) + "?" + dialog.TabPageQuery) + "\"></iframe>");
		}
	}

	public partial class MaxTabbedDialog
	{
		/// <summary>The query string of a tab page of its own: the dialog's mode (view, edit or new).</summary>
		public virtual string TabPageQuery
		{
			// Edit gives "edit" and New gives "new"; View and any other mode value fall to "view".
			// This base query holds no key, and overrides append their own parameters after it.
			get { return "mode=" + (Mode == MaxTabbedDialogMode.Edit ? "edit" : Mode == MaxTabbedDialogMode.New ? "new" : "view"); }
		}
	}

	public partial class MaxTabbedAbDialog
	{
		/// <summary>
		/// Stores the field values that the entry's field tab changed: its definitions are kept in the session under
		/// "AbUDFs" (system fields under "AbUDFs_sys"), each change marked in UserInt (1 a new value, 2 a changed one,
		/// empty to remove, 4 a removed one).
		/// </summary>
		protected void SaveTabUdfs(string key)
		{
			// One access object, created from the dialog's login string, serves every definition
			// in both lists. Each Update or Delete call is made against the entry key passed in.
			UdfAccess udfs = Master.CreateUdfAccess(LoginString);
			// User fields are stored first, then system fields; both lists follow the same rules.
			foreach (string id in new string[] { "AbUDFs", "AbUDFs_sys" })
			{
				// A missing session value, or one of another type, gives null and the list is
				// skipped. A dialog whose field tab never filled the session therefore stores
				// nothing here.
				UdfDefinitionList list = Session[id] as UdfDefinitionList;
				if (list == null) continue;
				foreach (UdfDefinition d in list)
				{
					// Mask 7 covers the three change bits (1 new, 2 changed, 4 removed). A
					// definition with none of them set, or with no Field, is left as it is.
					if (d.Field == null || (d.UserInt & 7) == 0) continue;
					// A removal bit always wins: UserInt 5 (new and removed) is deleted. Without
					// it, an empty text deletes only a value that was not new. UserInt 2 with
					// empty text is deleted, while UserInt 1 with empty text is sent to Update.
					if ((d.UserInt & 4) > 0 || ((d.UserInt & 1) == 0 && d.Field.Text.Length == 0)) udfs.Delete(d.Field, key);
					else udfs.Update(d.Field, key);
					// The marks are cleared only after the store call returns. If Update or Delete
					// throws, this definition and the ones after it keep their marks. Bits above 4
					// survive, such as ShowFolderOnly: UserInt 10 (8|2) becomes 8.
					d.UserInt &= ~7;
				}
			}
		}

		/// <summary>The dialog's mode and its entry's key (a new entry's parent company as parentKey).</summary>
		public override string TabPageQuery
		{
			get
			{
				// A null entry key becomes an empty value, so "key=" is always present.
				// URL-encoding keeps an & or a space inside the key from splitting the query. For
				// example, key A&B gives "mode=edit&key=A%26B".
				string query = base.TabPageQuery + "&key=" + System.Web.HttpUtility.UrlEncode(CurrentEntryKey ?? "");
				// The parent key is appended only when one is set; otherwise the query stops after
				// the key.
				return string.IsNullOrEmpty(ContactParentKey) ? query : query + "&parentKey=" + System.Web.HttpUtility.UrlEncode(ContactParentKey);
			}
		}
	}
}

/// <summary>The controls of the Administrator's user-defined fields page (Content/UDFs.aspx).</summary>
public partial class Content_UDFs
{
	/// <summary>
	/// The page framework assigns these fields from the markup controls that have the same ID. A
	/// field renamed or retyped without its control is never assigned, and its first use then
	/// throws NullReferenceException.
	/// </summary>
	protected System.Web.UI.WebControls.Label lblItemName;
	protected System.Web.UI.WebControls.Label lblCreationDetails;
	protected System.Web.UI.WebControls.Label lblItemCreator;
	protected System.Web.UI.WebControls.Label lblItemRequestedBy;
	protected System.Web.UI.WebControls.CheckBox UdfItemInactive;
	protected System.Web.UI.WebControls.CheckBox UdfItemDefault;
	/// <summary>
	/// Each field kind (alphanumeric, formula, numeric, date, table, yes/no) repeats the same set
	/// of controls under its own prefix. That set is a form label, submit and cancel buttons, name,
	/// owner and read access, creator and requested-by, description, and parent folder.
	/// </summary>
	protected System.Web.UI.WebControls.Label UdfAlphanumericFormLabel;
	protected System.Web.UI.WebControls.Label UdfFormulaFormLabel;
	protected Valraria.Web.UI.ImageLinkButton UdfAlphanumericSubmitButton;
	protected Valraria.Web.UI.ImageLinkButton UdfFormulaSubmitButton;
	protected Valraria.Web.UI.ImageLinkButton UdfAlphanumericCancelButton;
	protected Valraria.Web.UI.ImageLinkButton UdfFormulaCancelButton;
	protected System.Web.UI.WebControls.Label lblFldProp;
	protected System.Web.UI.WebControls.Label lblFormulaReturnType;
	protected System.Web.UI.WebControls.Label lblFolderName;
	protected System.Web.UI.WebControls.Label lblAlphanumericName;
	protected System.Web.UI.WebControls.Label lblFormulaName;
	protected System.Web.UI.WebControls.Label lblFldMaybeAdded;
	protected System.Web.UI.WebControls.Label lblFldMaybeAdded44;
	/// <summary>
	/// The three check boxes per kind (company, individual, contact) are separate controls. A
	/// change made for one kind's form does not touch another kind's boxes.
	/// </summary>
	protected System.Web.UI.WebControls.CheckBox UdfAlphanumericAddedToCompany;
	protected System.Web.UI.WebControls.CheckBox UdfAlphanumericAddedToIndividual;
	protected System.Web.UI.WebControls.CheckBox UdfAlphanumericAddedToContact;
	protected System.Web.UI.WebControls.CheckBox UdfFormulaAddedToCompany;
	protected System.Web.UI.WebControls.CheckBox UdfFormulaAddedToIndividual;
	protected System.Web.UI.WebControls.CheckBox UdfFormulaAddedToContact;
	protected System.Web.UI.WebControls.Label Label1;
	protected System.Web.UI.WebControls.Label Label7;
	protected System.Web.UI.WebControls.CheckBox UdfAlphanumericMandatory;
	protected System.Web.UI.WebControls.CheckBox UdfAlphanumericEncrypted;
	protected System.Web.UI.WebControls.CheckBox UdfAlphanumericInactive;
	protected System.Web.UI.WebControls.Label lblAlphanumericMaximumCharacters;
	protected System.Web.UI.WebControls.CheckBox UdfFormulaEncrypted;
	protected System.Web.UI.WebControls.CheckBox UdfFormulaInactive;
	protected System.Web.UI.WebControls.Label lblFormulaMaximumCharacters;
	protected System.Web.UI.WebControls.Label lblAccessRight;
	protected System.Web.UI.WebControls.Label lblAlphanumericOwner;
	protected System.Web.UI.WebControls.Label lblAlphanumericReadAccess;
	protected System.Web.UI.WebControls.Label lblFormulaOwner;
	protected System.Web.UI.WebControls.Label lblFormulaReadAccess;
	protected System.Web.UI.WebControls.Label lblCreationDetails1;
	protected System.Web.UI.WebControls.Label lblAlphanumericCreator;
	protected System.Web.UI.WebControls.Label lblAlphanumericRequestedBy;
	protected System.Web.UI.WebControls.Label lblAlphanumericDescription;
	protected System.Web.UI.WebControls.Label lblFormulaCreator;
	protected System.Web.UI.WebControls.Label lblFormulaRequestedBy;
	protected System.Web.UI.WebControls.Label lblFormulaDescription;
	/// <summary>
	/// These are the numeric field's controls. Its decimal places use a text box, so the value
	/// arrives as text.
	/// </summary>
	protected System.Web.UI.WebControls.Label UdfNumericFormLabel;
	protected Valraria.Web.UI.ImageLinkButton UdfNumericSubmitButton;
	protected Valraria.Web.UI.ImageLinkButton UdfNumericCancelButton;
	protected System.Web.UI.WebControls.Label lblFldProp1;
	protected System.Web.UI.WebControls.Label lblFolderName1;
	protected System.Web.UI.WebControls.Label lblNumericName;
	protected System.Web.UI.WebControls.Label lblFldMaybeAdded1;
	protected System.Web.UI.WebControls.CheckBox UdfNumericAddedToCompany;
	protected System.Web.UI.WebControls.CheckBox UdfNumericAddedToIndividual;
	protected System.Web.UI.WebControls.CheckBox UdfNumericAddedToContact;
	protected System.Web.UI.WebControls.Label lblAttribute;
	protected System.Web.UI.WebControls.CheckBox UdfNumericMandatory;
	protected System.Web.UI.WebControls.CheckBox UdfNumericInactive;
	protected System.Web.UI.WebControls.Label lblNumericDecimalPlaces;
	protected System.Web.UI.WebControls.Label lblFormulaDecimalPlaces;
	protected System.Web.UI.WebControls.Label lblAccessRight1;
	protected System.Web.UI.WebControls.Label lblNumericOwner;
	protected System.Web.UI.WebControls.Label lblNumericReadAccess;
	protected System.Web.UI.WebControls.Label lblCreationDetail;
	protected System.Web.UI.WebControls.Label lblNumericCreator;
	protected System.Web.UI.WebControls.Label lblNumericRequestedBy;
	protected System.Web.UI.WebControls.Label lblNumericDescription;
	/// <summary>
	/// These are the date field's controls, including the hotlist, annually recurring and
	/// retain-year options.
	/// </summary>
	protected System.Web.UI.WebControls.Label UdfDateFormLabel;
	protected Valraria.Web.UI.ImageLinkButton UdfDateSubmitButton;
	protected Valraria.Web.UI.ImageLinkButton UdfDateCancelButton;
	protected System.Web.UI.WebControls.Label lblFldProp2;
	protected System.Web.UI.WebControls.Label lblFolderName2;
	protected System.Web.UI.WebControls.Label lblDateName;
	protected System.Web.UI.WebControls.Label lblFldMaybeAdded2;
	protected System.Web.UI.WebControls.CheckBox UdfDateAddedToCompany;
	protected System.Web.UI.WebControls.CheckBox UdfDateAddedToIndividual;
	protected System.Web.UI.WebControls.CheckBox UdfDateAddedToContact;
	protected System.Web.UI.WebControls.Label lblAttribute2;
	protected System.Web.UI.WebControls.CheckBox UdfDateIncludeInHotlist;
	protected System.Web.UI.WebControls.CheckBox UdfDateAnnuallyRecurringEvent;
	protected System.Web.UI.WebControls.CheckBox UdfDateRetainYear;
	/// <summary>
	/// The formula form carries its own copies of the date options, apart from the date form's
	/// check boxes.
	/// </summary>
	protected System.Web.UI.WebControls.CheckBox UdfFormulaIncludeInHotlist;
	protected System.Web.UI.WebControls.CheckBox UdfFormulaAnnuallyRecurringEvent;
	protected System.Web.UI.WebControls.CheckBox UdfFormulaRetainYear;
	protected System.Web.UI.WebControls.CheckBox UdfDateMandatory;
	protected System.Web.UI.WebControls.CheckBox UdfDateInactive;
	protected System.Web.UI.WebControls.Label lblAccessRight2;
	protected System.Web.UI.WebControls.Label lblDateOwner;
	protected System.Web.UI.WebControls.Label lblDateReadAccess;
	protected System.Web.UI.WebControls.Label lblCreationDetails2;
	protected System.Web.UI.WebControls.Label lblDateCreator;
	protected System.Web.UI.WebControls.Label lblDateRequestedBy;
	protected System.Web.UI.WebControls.Label lblDateDescription;
	/// <summary>
	/// The table and yes/no forms are declared side by side from here. Only the table kind has a
	/// single-selection option.
	/// </summary>
	protected System.Web.UI.WebControls.Label UdfTableFormLabel;
	protected Valraria.Web.UI.ImageLinkButton UdfTableSubmitButton;
	protected Valraria.Web.UI.ImageLinkButton UdfTableCancelButton;
	protected System.Web.UI.WebControls.Label UdfYesNoFormLabel;
	protected Valraria.Web.UI.ImageLinkButton UdfYesNoSubmitButton;
	protected Valraria.Web.UI.ImageLinkButton UdfYesNoCancelButton;
	protected System.Web.UI.WebControls.Label lblFldProp3;
	protected System.Web.UI.WebControls.Label lblFldProp5;
	protected System.Web.UI.WebControls.Label lblFolderName3;
	protected System.Web.UI.WebControls.Label lblTableName;
	protected System.Web.UI.WebControls.Label lblYesNoName;
	protected System.Web.UI.WebControls.Label lblFldMaybeAdded3;
	protected System.Web.UI.WebControls.CheckBox UdfTableAddedToCompany;
	protected System.Web.UI.WebControls.CheckBox UdfTableAddedToIndividual;
	protected System.Web.UI.WebControls.CheckBox UdfTableAddedToContact;
	protected System.Web.UI.WebControls.CheckBox UdfYesNoAddedToCompany;
	protected System.Web.UI.WebControls.CheckBox UdfYesNoAddedToIndividual;
	protected System.Web.UI.WebControls.CheckBox UdfYesNoAddedToContact;
	protected System.Web.UI.WebControls.Label lblAttribute3;
	protected System.Web.UI.WebControls.Label lblAttribute4;
	protected System.Web.UI.WebControls.CheckBox UdfTableMandatory;
	protected System.Web.UI.WebControls.CheckBox UdfYesNoMandatory;
	protected System.Web.UI.WebControls.CheckBox UdfTableSingleSelection;
	protected System.Web.UI.WebControls.CheckBox UdfTableInactive;
	protected System.Web.UI.WebControls.CheckBox UdfYesNoInactive;
	protected System.Web.UI.WebControls.Label lblAccessRight3;
	protected System.Web.UI.WebControls.Label lblAccessRight4;
	protected System.Web.UI.WebControls.Label lblAccessRight44;
	protected System.Web.UI.WebControls.Label lblTableOwner;
	protected System.Web.UI.WebControls.Label lblTableReadAccess;
	protected System.Web.UI.WebControls.Label lblYesNoOwner;
	protected System.Web.UI.WebControls.Label lblYesNoReadAccess;
	protected System.Web.UI.WebControls.Label lblCreationDetails3;
	protected System.Web.UI.WebControls.Label lblCreationDetails4;
	protected System.Web.UI.WebControls.Label lblCreationDetails44;
	protected System.Web.UI.WebControls.Label lblTableCreator;
	protected System.Web.UI.WebControls.Label lblTableRequestedBy;
	protected System.Web.UI.WebControls.Label lblTableDescription;
	protected System.Web.UI.WebControls.Label lblYesNoCreator;
	protected System.Web.UI.WebControls.Label lblYesNoRequestedBy;
	protected System.Web.UI.WebControls.Label lblYesNoDescription;
	/// <summary>
	/// The folder form has a name, a parent folder, an inactive option and its own submit and
	/// cancel buttons.
	/// </summary>
	protected System.Web.UI.WebControls.Label UdfFolderFormLabel;
	protected Valraria.Web.UI.ImageLinkButton UdfFolderSubmitButton;
	protected Valraria.Web.UI.ImageLinkButton UdfFolderCancelButton;
	protected System.Web.UI.WebControls.Label lblFolderProp;
	protected System.Web.UI.WebControls.Label lblParentFolder;
	protected System.Web.UI.WebControls.Label lblParentFolder44;
	protected System.Web.UI.WebControls.Label lblFolderName4;
	protected System.Web.UI.WebControls.Label lblFolderName5;
	protected System.Web.UI.WebControls.CheckBox UdfFolderInactive;
	/// <summary>
	/// The move-to form has its own name label, target folder list and warning.
	/// </summary>
	protected System.Web.UI.WebControls.Label UdfMoveToFormLabel;
	protected Valraria.Web.UI.ImageLinkButton UdfMoveToSubmitButton;
	protected Valraria.Web.UI.ImageLinkButton UdfMoveToCancelButton;
	protected System.Web.UI.WebControls.Label lblFldProp4;
	protected System.Web.UI.WebControls.Label lblFldProp44;
	protected System.Web.UI.WebControls.Label SectionTitle;
	protected System.Web.UI.WebControls.Label lblMoveToName;
	protected System.Web.UI.WebControls.Label lblFolder;
	protected System.Web.UI.WebControls.Label lblName;
	protected System.Web.UI.WebControls.Label lblType;
	protected System.Web.UI.WebControls.Label lblReqBy;
	protected System.Web.UI.WebControls.Button btnInsertField;
	protected System.Web.UI.WebControls.Label lblFormulaHeader;
	/// <summary>
	/// The main toolbar's buttons for adding each field kind and folders, Save As, items, delete,
	/// and moving up, down and to a folder.
	/// </summary>
	protected Valraria.Web.UI.ImageLinkButton AddFieldButton;
	protected Valraria.Web.UI.ImageLinkButton AddFolderButton;
	protected Valraria.Web.UI.ImageLinkButton AddAlphanumericButton;
	protected Valraria.Web.UI.ImageLinkButton AddFormulaButton;
	protected Valraria.Web.UI.ImageLinkButton AddNumericButton;
	protected Valraria.Web.UI.ImageLinkButton AddDateButton;
	protected Valraria.Web.UI.ImageLinkButton AddTableButton;
	protected Valraria.Web.UI.ImageLinkButton AddYesNoButton;
	protected Valraria.Web.UI.ImageLinkButton SaveAsButton;
	protected Valraria.Web.UI.ImageLinkButton ItemsButton;
	protected Valraria.Web.UI.ImageLinkButton DeleteUdfButton;
	protected Valraria.Web.UI.ImageLinkButton MoveUpButton;
	protected Valraria.Web.UI.ImageLinkButton MoveDownButton;
	protected Valraria.Web.UI.ImageLinkButton MoveToButton;
	protected Valraria.Web.UI.ImageLinkButton DeleteUdfYesButton;
	protected Valraria.Web.UI.ImageLinkButton DeleteUdfNoButton;
	/// <summary>
	/// The same toolbar buttons again under the suffix 2. Each is a separate control, so enabling
	/// or hiding one leaves its twin unchanged.
	/// </summary>
	protected Valraria.Web.UI.ImageLinkButton AddFieldButton2;
	protected Valraria.Web.UI.ImageLinkButton AddFolderButton2;
	protected Valraria.Web.UI.ImageLinkButton AddAlphanumericButton2;
	protected Valraria.Web.UI.ImageLinkButton AddFormulaButton2;
	protected Valraria.Web.UI.ImageLinkButton AddNumericButton2;
	protected Valraria.Web.UI.ImageLinkButton AddDateButton2;
	protected Valraria.Web.UI.ImageLinkButton AddTableButton2;
	protected Valraria.Web.UI.ImageLinkButton AddYesNoButton2;
	protected Valraria.Web.UI.ImageLinkButton SaveAsButton2;
	protected Valraria.Web.UI.ImageLinkButton ItemsButton2;
	protected Valraria.Web.UI.ImageLinkButton DeleteUdfButton2;
	protected Valraria.Web.UI.ImageLinkButton MoveUpButton2;
	protected Valraria.Web.UI.ImageLinkButton MoveDownButton2;
	protected Valraria.Web.UI.ImageLinkButton MoveToButton2;
	protected Valraria.Web.UI.ImageLinkButton DeleteUdfYesButton2;
	protected Valraria.Web.UI.ImageLinkButton DeleteUdfNoButton2;
	/// <summary>
	/// Buttons for the items of a table field, with delete confirmation, again in two copies.
	/// </summary>
	protected Valraria.Web.UI.ImageLinkButton MoveUpUdfItemButton;
	protected Valraria.Web.UI.ImageLinkButton MoveDownUdfItemButton;
	protected Valraria.Web.UI.ImageLinkButton DeleteUdfItemButton;
	protected Valraria.Web.UI.ImageLinkButton CancelUdfItemButton;
	protected Valraria.Web.UI.ImageLinkButton DeleteUdfItemYesButton;
	protected Valraria.Web.UI.ImageLinkButton DeleteUdfItemNoButton;
	protected Valraria.Web.UI.ImageLinkButton MoveUpUdfItemButton2;
	protected Valraria.Web.UI.ImageLinkButton MoveDownUdfItemButton2;
	protected Valraria.Web.UI.ImageLinkButton DeleteUdfItemButton2;
	protected Valraria.Web.UI.ImageLinkButton CancelUdfItemButton2;
	protected Valraria.Web.UI.ImageLinkButton DeleteUdfItemYesButton2;
	protected Valraria.Web.UI.ImageLinkButton DeleteUdfItemNoButton2;
	protected Valraria.Web.UI.ImageLinkButton UdfItemSubmitButton;
	protected Valraria.Web.UI.ImageLinkButton UdfItemCancelButton;
	protected System.Web.UI.WebControls.Label Label3;
	/// <summary>
	/// These drop-down lists hold the values that the matching labels above only caption.
	/// </summary>
	protected System.Web.UI.WebControls.DropDownList UdfAlphanumericOwner;
	protected System.Web.UI.WebControls.DropDownList UdfAlphanumericReadAccess;
	protected System.Web.UI.WebControls.DropDownList UdfAlphanumericCreator;
	protected System.Web.UI.WebControls.DropDownList UdfAlphanumericRequestedBy;
	protected System.Web.UI.WebControls.TextBox UdfAlphanumericDescription;
	protected System.Web.UI.WebControls.Label UdfAlphanumericParentFolder;
	protected System.Web.UI.WebControls.Panel UdfFolderPanel;
	protected System.Web.UI.WebControls.DropDownList UdfFormulaReturnType;
	protected System.Web.UI.WebControls.TextBox txtFormula;
	protected System.Web.UI.WebControls.TextBox UdfFolderName;
	protected System.Web.UI.WebControls.TextBox UdfFormulaDecimalPlaces;
	protected System.Web.UI.HtmlControls.HtmlGenericControl FormulaRow4;
	protected System.Web.UI.WebControls.Panel UdfFormulaPanel;
	protected System.Web.UI.WebControls.TextBox UdfFormulaName;
	protected System.Web.UI.WebControls.DropDownList UdfFormulaCreator;
	protected System.Web.UI.WebControls.Label UdfFolderParentFolder;
	protected System.Web.UI.WebControls.DropDownList UdfFormulaRequestedBy;
	protected System.Web.UI.WebControls.DropDownList UdfFormulaOwner;
	protected System.Web.UI.WebControls.DropDownList UdfFormulaReadAccess;
	protected System.Web.UI.HtmlControls.HtmlGenericControl UdfFormulaAbEntrySettings;
	protected System.Web.UI.WebControls.TextBox UdfFormulaDescription;
	protected System.Web.UI.WebControls.Label UdfFormulaParentFolder;
	protected System.Web.UI.WebControls.Panel UdfNumericPanel;
	protected System.Web.UI.WebControls.TextBox UdfNumericName;
	/// <summary>
	/// A hidden input carries the value between client script and the server on postback, as a
	/// string.
	/// </summary>
	protected System.Web.UI.HtmlControls.HtmlInputHidden UdfFolderContainsMandatoryFlag;
	protected System.Web.UI.WebControls.Label UdfFolderContainsMandatoryError;
	protected System.Web.UI.WebControls.DropDownList UdfNumericCreator;
	protected System.Web.UI.WebControls.DropDownList UdfNumericRequestedBy;
	protected System.Web.UI.WebControls.DropDownList UdfNumericOwner;
	protected System.Web.UI.WebControls.DropDownList UdfNumericReadAccess;
	protected System.Web.UI.WebControls.TextBox UdfNumericDecimalPlaces;
	protected System.Web.UI.HtmlControls.HtmlGenericControl UdfNumericInactiveError;
	protected System.Web.UI.HtmlControls.HtmlGenericControl UdfNumericAbEntrySettings;
	protected System.Web.UI.WebControls.TextBox UdfNumericDescription;
	protected System.Web.UI.WebControls.Label UdfNumericParentFolder;
	protected System.Web.UI.WebControls.Panel UdfDatePanel;
	protected System.Web.UI.WebControls.TextBox UdfDateName;
	protected System.Web.UI.WebControls.DropDownList UdfDateCreator;
	protected System.Web.UI.WebControls.DropDownList UdfDateRequestedBy;
	protected System.Web.UI.WebControls.DropDownList UdfDateOwner;
	protected System.Web.UI.WebControls.DropDownList UdfDateReadAccess;
	protected System.Web.UI.HtmlControls.HtmlGenericControl UdfDateInactiveError;
	protected System.Web.UI.HtmlControls.HtmlGenericControl UdfDateAbEntrySettings;
	protected System.Web.UI.WebControls.Panel UdfAlphanumericPanel;
	protected System.Web.UI.WebControls.TextBox UdfDateDescription;
	protected System.Web.UI.WebControls.Label UdfDateParentFolder;
	protected System.Web.UI.WebControls.TextBox UdfAlphanumericName;
	protected System.Web.UI.WebControls.Panel UdfTablePanel;
	protected System.Web.UI.WebControls.TextBox UdfTableName;
	protected System.Web.UI.WebControls.DropDownList UdfTableCreator;
	protected System.Web.UI.WebControls.DropDownList UdfTableRequestedBy;
	protected System.Web.UI.WebControls.DropDownList UdfTableOwner;
	protected System.Web.UI.WebControls.DropDownList UdfTableReadAccess;
	protected System.Web.UI.HtmlControls.HtmlGenericControl UdfTableInactiveError;
	protected System.Web.UI.HtmlControls.HtmlGenericControl UdfTableAbEntrySettings;
	protected System.Web.UI.WebControls.TextBox UdfTableDescription;
	protected System.Web.UI.WebControls.Label UdfTableParentFolder;
	protected System.Web.UI.WebControls.Panel UdfYesNoPanel;
	protected System.Web.UI.WebControls.TextBox UdfYesNoName;
	protected System.Web.UI.WebControls.DropDownList UdfYesNoCreator;
	protected System.Web.UI.WebControls.DropDownList UdfYesNoRequestedBy;
	protected System.Web.UI.WebControls.DropDownList UdfYesNoOwner;
	protected System.Web.UI.WebControls.DropDownList UdfYesNoReadAccess;
	protected System.Web.UI.HtmlControls.HtmlGenericControl UdfYesNoAbEntrySettings;
	protected System.Web.UI.HtmlControls.HtmlGenericControl UdfYesNoInactiveError;
	protected System.Web.UI.WebControls.TextBox UdfYesNoDescription;
	protected System.Web.UI.WebControls.Label UdfYesNoParentFolder;
	protected System.Web.UI.WebControls.TextBox UdfAlphanumericMaximumCharacters;
	protected System.Web.UI.HtmlControls.HtmlGenericControl UdfAlphanumericInactiveError;
	protected System.Web.UI.HtmlControls.HtmlGenericControl UdfAlphanumericAbEntrySettings;
	protected System.Web.UI.WebControls.PlaceHolder phAddFieldMenu;
	protected System.Web.UI.WebControls.Image SectionImage;
	protected System.Web.UI.WebControls.Panel UdfItemPanel;
	/// <summary>
	/// This hidden input is another string value passed between client script and the server on
	/// postback.
	/// </summary>
	protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentTableElemText;
	protected System.Web.UI.WebControls.Panel UdfItemUpdatePanel;
	protected System.Web.UI.WebControls.Panel MainUdfPanel;
	protected System.Web.UI.WebControls.Panel UdfMoveToPanel;
	protected System.Web.UI.WebControls.Label SectionSubTitle;
	/// <summary>
	/// These three hidden inputs hold the tree's selected value path, the newest node's value and
	/// an enabled flag, each as text posted back with the form.
	/// </summary>
	protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentSelectedTreeNodeValuePath;
	protected System.Web.UI.HtmlControls.HtmlInputHidden NewlyCreatedNodeValue;
	protected System.Web.UI.HtmlControls.HtmlInputHidden UdfTreeViewEnabledFlag;
	/// <summary>
	/// Only one View of a MultiView is shown at a time.
	/// </summary>
	protected System.Web.UI.WebControls.Table HomePageTable;
	protected System.Web.UI.WebControls.View UDFView;
	protected System.Web.UI.WebControls.MultiView UDFsMultiView;
	/// <summary>
	/// The tree of folders and fields; the table items have their own tree further down.
	/// </summary>
	protected Valraria.Web.UI.ValuePathTreeView UdfTreeView;
	/// <summary>
	/// The duplicate-name warnings are Labels, one per form. Code must set their text or visibility
	/// itself.
	/// </summary>
	protected System.Web.UI.WebControls.Label UdfFolderDuplicateNameWarning;
	protected System.Web.UI.WebControls.Label UdfAlphanumericDuplicateNameWarning;
	protected System.Web.UI.WebControls.Label UdfFormulaDuplicateNameWarning;
	protected System.Web.UI.WebControls.Label UdfFormulaProblem;
	protected System.Web.UI.WebControls.Label UdfNumericDuplicateNameWarning;
	protected System.Web.UI.WebControls.Label UdfDateDuplicateNameWarning;
	protected System.Web.UI.WebControls.Label UdfTableDuplicateNameWarning;
	protected System.Web.UI.WebControls.Label UdfYesNoDuplicateNameWarning;
	protected System.Web.UI.WebControls.Label UdfItemDuplicateNameWarning;
	protected System.Web.UI.WebControls.Label UdfMoveToWarning;
	/// <summary>
	/// These "Validator" fields are Labels, not validator controls. They check nothing, and only
	/// show what the page's code puts in them.
	/// </summary>
	protected System.Web.UI.WebControls.Label UdfNumericDecPlacesValidator;
	protected System.Web.UI.WebControls.Label UdfAlphanumericMaxCharsValidator;
	protected System.Web.UI.WebControls.Label UdfFormulaMaxCharsValidator;
	protected System.Web.UI.WebControls.Label UdfAlphanumericDescriptionLengthError;
	protected System.Web.UI.WebControls.Label UdfFormulaDescriptionLengthError;
	protected System.Web.UI.WebControls.Label UdfNumericDescriptionLengthError;
	protected System.Web.UI.WebControls.Label UdfDateDescriptionLengthError;
	protected System.Web.UI.WebControls.Label UdfTableDescriptionLengthError;
	protected System.Web.UI.WebControls.Label UdfYesNoDescriptionLengthError;
	protected System.Web.UI.WebControls.Label UdfAlphanumericMustSelectClientType;
	protected System.Web.UI.WebControls.Label UdfFormulaMustSelectClientType;
	protected System.Web.UI.WebControls.Label UdfNumericMustSelectClientType;
	protected System.Web.UI.WebControls.Label UdfDateMustSelectClientType;
	protected System.Web.UI.WebControls.Label UdfTableMustSelectClientType;
	protected System.Web.UI.WebControls.Label UdfYesNoMustSelectClientType;
	protected System.Web.UI.WebControls.Label UdfItemFormLabel;
	protected Valraria.Web.UI.ValuePathTreeView UdfItemTreeView;
	protected System.Web.UI.WebControls.TextBox UdfItemName;
	/// <summary>
	/// The page's ScriptManager control, which AJAX controls such as an UpdatePanel require.
	/// </summary>
	protected System.Web.UI.ScriptManager ScrManager;
	protected System.Web.UI.WebControls.DropDownList UdfItemCreator;
	protected System.Web.UI.WebControls.DropDownList UdfItemRequestedBy;
	protected System.Web.UI.WebControls.DropDownList UdfMoveToFolder;
	protected System.Web.UI.WebControls.Label UdfMoveToName;
	protected Valraria.Web.UI.ImageLinkButton AddFieldDDMenu;
	protected Valraria.Web.UI.ImageLinkButton AddFieldDDMenu2;
	protected System.Web.UI.WebControls.TextBox UdfFormulaMaximumCharacters;
	protected System.Web.UI.HtmlControls.HtmlInputHidden UdfMoveToMandatory;
	protected System.Web.UI.WebControls.Label DeleteUdfConfirmLabel;
	protected System.Web.UI.WebControls.Label DeleteUdfConfirmLabel2;
	/// <summary>
	/// Each toolbar copy has a MultiView that swaps its button view for the delete or manipulate
	/// confirmation view. Only one is active at a time.
	/// </summary>
	protected System.Web.UI.WebControls.MultiView UdfButtonsMultiView;
	protected System.Web.UI.WebControls.View DeleteUdfConfirmView;
	protected System.Web.UI.WebControls.MultiView UdfButtonsMultiView2;
	protected System.Web.UI.WebControls.View DeleteUdfConfirmView2;
	protected System.Web.UI.WebControls.View UdfButtonView;
	protected System.Web.UI.WebControls.View UdfButtonView2;
	protected System.Web.UI.WebControls.Label DeleteUdfItemConfirmLabel;
	protected System.Web.UI.WebControls.Label DeleteUdfItemConfirmLabel2;
	/// <summary>
	/// This is the same switch as above for the two item toolbars.
	/// </summary>
	protected System.Web.UI.WebControls.MultiView UdfItemButtonsMultiView;
	protected System.Web.UI.WebControls.View DeleteUdfItemConfirmView;
	protected System.Web.UI.WebControls.MultiView UdfItemButtonsMultiView2;
	protected System.Web.UI.WebControls.View DeleteUdfItemConfirmView2;
	protected System.Web.UI.WebControls.View UdfItemButtonView;
	protected System.Web.UI.WebControls.View UdfItemButtonView2;
	protected System.Web.UI.WebControls.Label ManipulateUdfConfirmLabel;
	protected System.Web.UI.WebControls.Label ManipulateUdfConfirmLabel2;
	protected Valraria.Web.UI.ImageLinkButton ManipulateUdfCancelButton;
	protected Valraria.Web.UI.ImageLinkButton ManipulateUdfCancelButton2;
	protected System.Web.UI.WebControls.View ManipulateUdfConfirmView;
	protected System.Web.UI.WebControls.View ManipulateUdfConfirmView2;
	/// <summary>
	/// These formula attribute rows are server-side HTML elements; setting Visible to false leaves
	/// a row out of the output entirely.
	/// </summary>
	protected System.Web.UI.HtmlControls.HtmlGenericControl FormulaAttrEncryptedRow;
	protected System.Web.UI.HtmlControls.HtmlGenericControl FormulaAttrInactiveRow;
	protected System.Web.UI.HtmlControls.HtmlGenericControl FormulaAttrInactive2Row;
	protected System.Web.UI.HtmlControls.HtmlGenericControl FormulaAttrMaxCharsRow;
	protected System.Web.UI.HtmlControls.HtmlGenericControl FormulaAttrMaxChars2Row;
	protected System.Web.UI.HtmlControls.HtmlGenericControl FormulaAttrDecPlacesRow;
	protected System.Web.UI.HtmlControls.HtmlGenericControl FormulaAttrDecPlaces2Row;
	protected System.Web.UI.HtmlControls.HtmlGenericControl FormulaAttrInHotlistRow;
	protected System.Web.UI.HtmlControls.HtmlGenericControl FormulaAttrAnnuallyRecurringEvent;
	protected System.Web.UI.HtmlControls.HtmlGenericControl FormulaAttrRetainYear;
	/// <summary>
	/// This is a Label like the other "Validator" fields above.
	/// </summary>
	protected System.Web.UI.WebControls.Label UdfFormulaDecPlacesValidator;
}

/// <summary>The field set-up tab of the set-up dialog (Dialogs/TabbedDialogs/Tabs/SetupUdfTab.ascx).</summary>
public partial class Dialogs_TabbedDialogs_Tabs_SetupUdfTab
{
	/// <summary>
	/// Unlike a settable TabDialog, this one always reads the page and gives null when the page is
	/// not a MaxTabbedDialog. Callers must therefore check for null.
	/// </summary>
	protected Valraria.Web.UI.MaxTabbedDialog TabDialog { get { return Page as Valraria.Web.UI.MaxTabbedDialog; } }
	protected System.Web.UI.WebControls.Panel MainUdfPanel;
	protected Valraria.Web.UI.ValuePathTreeView UdfTreeView;
	/// <summary>
	/// The hidden inputs post their values back as text along with the form.
	/// </summary>
	protected System.Web.UI.HtmlControls.HtmlInputHidden FieldsInFormulas;
	protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentSelectedTreeNodeValuePath;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidNewlyCreatedNode;
	protected System.Web.UI.WebControls.Label lblName;
	protected System.Web.UI.WebControls.Label lblType;
	protected System.Web.UI.WebControls.Label lblReqBy;
	/// <summary>
	/// A server button declared with the name HiddenPostbackButton; its click raises a postback
	/// like any other Button.
	/// </summary>
	protected System.Web.UI.WebControls.Button HiddenPostbackButton;
}
