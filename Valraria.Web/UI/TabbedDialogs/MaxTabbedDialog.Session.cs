using System;
using Valraria.Data;

namespace Valraria.Web.UI
{
	/// <summary>The base of the tabbed dialogs: the session's address book and login (MaxPage's) and its user.</summary>
	public partial class MaxTabbedDialog : MaxPage
	{
		/// <summary>This dialog window's own slot in the session (its id kept in the view state).</summary>
		protected string EntrySessionKey
		{
			get
			{
				if (ViewState["__dlgId"] == null) ViewState["__dlgId"] = Guid.NewGuid().ToString("N");
				return "__dialogEntry" + ViewState["__dlgId"];
			}
		}

		/// <summary>The dialog's entry: a stored one, or the new one being made (kept in the session between post-backs); read by its key when none is kept.</summary>
		protected T KeptEntry<T>(Func<string, T> readEntry) where T : MxObject
		{
			T entry = Session[EntrySessionKey] as T;
			if (entry == null && !string.IsNullOrEmpty(CurrentEntryKey)) Session[EntrySessionKey] = entry = readEntry(CurrentEntryKey);
			return entry;
		}

		/// <summary>Keeps the entry as the dialog's; its key becomes the dialog's key.</summary>
		protected void KeepEntry(MxObject entry)
		{
			Session[EntrySessionKey] = entry;
			if (entry != null && !string.IsNullOrEmpty(entry.Key)) CurrentEntryKey = entry.Key;
		}
	}
}
