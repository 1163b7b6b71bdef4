using System;
using Valraria.Data;
using Valraria.Web.UI.ActionsFooter;

namespace Valraria.Web.UI
{
	/// <summary>How the case dialog's case came to be: a stored one, or a new one from the user's default case.</summary>
	public enum MaxTabbedCaseDialogNewEntryMode
	{
		None,
		DontCreate,
		UseDefaultEntry,
		UseDefaultEntryAndPreviousEntry,
		// the dialog's default case (entryType=defaultEntry), which the basic tab edits as the user's default
		LeaveCaseMainDialog = UseDefaultEntry,
		CreateCaseEntry,
		ContactOcase,
		ABPage,
		CATEMODE_DEFAULT_ENTRY
	}

	public partial class MaxTabbedCaseDialog
	{
		private CSCaseAccess caseAccess;
		private AbEntryAccess entryAccess;

		public CSCaseAccess cscaseAccess { get { return caseAccess ?? (caseAccess = Master.CreateCSCaseAccess(LoginString)); } }
		public AbEntryAccess abEntryAccess
		{
			get { return entryAccess ?? (entryAccess = Master.CreateAbEntryAccess(LoginString)); }
			set { entryAccess = value; }
		}

		/// <summary>The entry (company, contact, individual or opportunity) a new case is made for.</summary>
		public string PreviousEntryKey
		{
			get { return ViewState["__previousEntryKey"] as string; }
			set { ViewState["__previousEntryKey"] = value; }
		}

		public string ParentContactKey
		{
			get { return ViewState["__parentContactKey"] as string; }
			set { ViewState["__parentContactKey"] = value; }
		}

		public MaxTabbedCaseDialogNewEntryMode CurrentNewEntryMode
		{
			get { object o = ViewState["__newEntryMode"]; return o == null ? MaxTabbedCaseDialogNewEntryMode.None : (MaxTabbedCaseDialogNewEntryMode)o; }
			set { ViewState["__newEntryMode"] = value; }
		}

		/// <summary>The dialog's case: a stored one, or the new one being made (kept in the session between post-backs).</summary>
		public CSCase CurrentEntry
		{
			get { return KeptEntry<CSCase>(ReadEntry); }
			set { KeepEntry(value); }
		}

		/// <summary>The stored case of the key; null when there is none.</summary>
		public CSCase ReadEntry(string key)
		{
			if (string.IsNullOrEmpty(key)) return null;
			CSCaseList list = cscaseAccess.ReadList(MxSearchString.MakeKEY(key));
			return list.Count == 0 ? null : list[0];
		}

		/// <summary>The close button closes the window without asking to save first.</summary>
		public void DisableCloseButtonOnSaveClick() { ClearCloseButtonOnClick(); }
	}

	public partial class MaxCaseContentControl
	{
		public new MaxTabbedCaseDialog TabDialog { get { return Page as MaxTabbedCaseDialog; } set { base.TabDialog = value; } }

		protected CSCase CurrentEntry { get { return TabDialog.CurrentEntry; } }
	}
}

namespace Valraria.Employee
{
	public partial class ObjectType
	{
		public enum ItemType
		{
			CSCase = CsCase,
			Account = Company,
			Contact = ObjectType.Contact,
			Individual = ObjectType.Individual,
			Opportunity = ObjectType.Opportunity
		}
	}

	/// <summary>The kinds of entries whose newly added keys the pages pass on.</summary>
	public static class ContactType
	{
		public const int CASE = ObjectType.CsCase;
	}
}
