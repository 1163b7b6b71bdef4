namespace Valraria.Dialogs.AdvSearch { }

namespace Valraria.Web.UI.MaxGrid
{
	/// <summary>A grid toolbar's check box made with its state; a hidden one renders nothing.</summary>
	public class MaxGridToolbarCheckbox : MaxGrid2ToolbarCheckboxElement
	{
		public bool Visible = true;

		public MaxGridToolbarCheckbox(string id, string label, bool isChecked, string image) : base(id, label)
		{
			Checked = isChecked;
			Image = image;
		}

		public bool Disabled
		{
			get { return !Enabled; }
			set { Enabled = !value; }
		}

		public override void Render(System.Web.UI.HtmlTextWriter writer, string gridName)
		{
			if (Visible) base.Render(writer, gridName);
		}
	}
}

namespace Valraria.Web.UI
{
	public partial class MaxContentControl
	{
		private MaxTabbedDialog tabDialog;

		/// <summary>The dialog that shows the tab page.</summary>
		public MaxTabbedDialog TabDialog
		{
			get { return tabDialog ?? Page as MaxTabbedDialog; }
			set { tabDialog = value; }
		}

		/// <summary>
		/// A tab page's own buttons that act on the tab page alone (its notes, its documents) post the action's number
		/// through the client call tabAction(ACTION.x) in __TABACTION; the tab page carries it out once the page has loaded.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);
			Page.LoadComplete += delegate
			{
				int action;
				if (Parent != null && Page.IsPostBack && int.TryParse(Page.Request.Form["__TABACTION"], out action)
					&& System.Enum.IsDefined(typeof(Valraria.Web.UI.ActionsFooter.MaxActionEnum), action))
				{
					// as the dialog's own Edit, the tab page's Edit finds the dialog editing
					if (action == (int)Valraria.Web.UI.ActionsFooter.MaxActionEnum.Edit && TabDialog != null) TabDialog.Mode = MaxTabbedDialogMode.Edit;
					// as after the dialog's own buttons, the tab page then shows itself in the mode that its action left
					if (DoAction((Valraria.Web.UI.ActionsFooter.MaxActionEnum)action)) RefreshContent();
				}
			};
		}

		protected override void OnPreRender(System.EventArgs e)
		{
			base.OnPreRender(e);
			Page.ClientScript.RegisterHiddenField("__TABACTION", "");
			Page.ClientScript.RegisterClientScriptBlock(typeof(MaxContentControl), "__tabAction",
				"function tabAction(a) { var f = document.forms[0]; f.__TABACTION.value = a; f.submit(); }", true);
		}

		/// <summary>The key of the tab page's selected item ("" when none), kept between post-backs.</summary>
		public string SelectedKey
		{
			get { return ViewState["__selectedKey"] as string ?? ""; }
			set { ViewState["__selectedKey"] = value; }
		}
	}
}

namespace Valraria.Web.UI
{
	using Valraria.Web.UI.ActionsFooter;

	public partial class MaxTabbedDialog
	{

		public void EnableAddButton() { ActionsFooter.GetButton(MaxActionEnum.Insert).Enabled = true; }
		public void DisableAddButton() { ActionsFooter.GetButton(MaxActionEnum.Insert).Enabled = false; }
		public void EnableDeleteButton() { ActionsFooter.GetButton(MaxActionEnum.Delete).Enabled = true; }
		public void DisableDeleteButton() { ActionsFooter.GetButton(MaxActionEnum.Delete).Enabled = false; }
		public void SetDeleteButtonOnClick(string script) { ActionsFooter.GetButton(MaxActionEnum.Delete).OnClientClick = script; }
		public void ShowDownloadButton() { ActionsFooter.GetButton(MaxActionEnum.Download).Visible = true; }
		public void EnableDownloadButton() { ActionsFooter.GetButton(MaxActionEnum.Download).Enabled = true; }
	}
}

namespace Valraria.Web.UI.MaxGrid
{
	public abstract partial class MaxGrid2DataProvider
	{
		public delegate void MaxGrid2InitDataEventHandler(System.Data.DataTable dataTable);

		/// <summary>Raised with the rows that the provider has read for the grid.</summary>
		public event MaxGrid2InitDataEventHandler InitData;

		/// <summary>Whether the grid turns to the page that holds its current row.</summary>
		public bool ForcePageSwitch;
	}

	public partial class MaxGrid2
	{
		/// <summary>The title of the grid's printed report, and the text that the report shows when the grid is empty.</summary>
		public string DefaultReportTitle = "";
		public string EmptyGridReporterErrorText = "";
	}
}

namespace Valraria.Employee
{
	/// <summary>The kinds of record (as ObjectType.GetObjectType gives them) that the tab pages tell apart.</summary>
	public static class MxTypeObject
	{
		public const int AbEntry = ObjectType.Company;
		public const int ContactEntry = ObjectType.Contact;
		public const int MyAbEntry = ObjectType.Individual;
		public const int Case = ObjectType.CsCase;
		public const int Opp = ObjectType.Opportunity;
		public const int Campaign = ObjectType.Campaign;
		public const int User = ObjectType.User;
		public const int Group = ObjectType.Group;
	}
}

namespace Valraria.Employee.Dialogs.AdvSearch
{
	using System.Web.UI.WebControls;

	internal static class RecordTypeClause
	{
		/// <summary>
		/// The clause AND'ed with the types ticked (address-book entry types, else the statuses of opportunities or
		/// cases); the clause alone when all are ticked, "" (nothing to search) when none is.
		/// </summary>
		public static string Apply(string clause, CheckBoxList types, bool abEntries)
		{
			string or = "";
			int ticked = 0;
			foreach (ListItem item in types.Items)
			{
				if (!item.Selected) continue;
				ticked++;
				or += (or.Length > 0 ? ", " : "") + "EQ(" + (abEntries ? "AbEntryType" : "Status") + ", \"" + item.Value.Replace("\"", "_") + "\")";
			}
			if (ticked == 0) return "";
			if (ticked == types.Items.Count) return clause;
			return "AND(" + (ticked == 1 ? or : "OR(" + or + ")") + ", " + clause + ")";
		}
	}

	public partial class SearchNotes
	{
		/// <summary>The search for records with notes that meet the criteria typed.</summary>
		private string ConstructSearchString()
		{
			// all types ticked: any type (a note may have none)
			string types = "";
			int ticked = 0;
			foreach (ListItem item in cklistNoteTypes.Items)
				if (item.Selected) { ticked++; types += (types.Length > 0 ? "," : "") + item.Value; }
			if (ticked == cklistNoteTypes.Items.Count) types = "";
			string clause = GenerateNoteClause(txtText.Text.Trim(), txtFromDate.Text, txtUntilDate.Text,
				chkManualNote.Checked ? cmbCategory.SelectedValue : "", types, cmbCreator.SelectedValue, cmbOwner.SelectedValue,
				chkSearchAllDates.Checked, chkFullText.Checked);
			return RecordTypeClause.Apply(clause, cklistTypes, m_iDataType == DATATYPE_ABENTRY);
		}
	}

	public partial class SearchDocuments
	{
		/// <summary>The search for records with documents that meet the criteria typed.</summary>
		private string ConstructSearchString()
		{
			string clause = GenerateDocClause(txtText.Text.Trim(), txtFromDate.Text, txtUntilDate.Text, txtDocName.Text.Trim(),
				txtMinSize.Text.Trim(), cmbCreator.SelectedValue, cmbOwner.SelectedValue, chkSearchAllDates.Checked, cmbDocCategory.SelectedValue);
			return RecordTypeClause.Apply(clause, cklistTypes, m_iDataType == DATATYPE_ABENTRY);
		}
	}
}
