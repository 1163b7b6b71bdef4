using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using Valraria.Data;

namespace Valraria.Web.UI
{
	public partial interface IGlobalEditDialog
	{
		AddressBookMaster Master { get; }
		string LoginString { get; }
		User CurrentUser { get; }
	}

	public partial class MaxGlobalEditContentControl
	{
		/// <summary>Whether this tab page was shown before this request (false on the first request and when its tab was switched to).</summary>
		protected bool Custom_IsPostBack { get { return Page.IsPostBack && !TabDialog.IsWindowSwitch; } }

		/// <summary>Shows the stored value under key again when key is the control's (its unique id, or its id as SaveData keeps it).</summary>
		protected void LoadControlData(string key, Control c, Hashtable storage)
		{
			if ((key == c.UniqueID || key == CtrlKey(c)) && storage[key] != null) SetControlValue(c, storage[key].ToString());
		}

		/// <summary>
		/// Adds the note kept by the global edit's note tab (its editor under "UltimateEditor1h", HTML-encoded) to the
		/// record; nothing when no text was entered or the user may not add notes.
		/// </summary>
		public static void AddGlobalNote(IGlobalEditDialog dialog, string recordKey)
		{
			Note note = new Note(recordKey);
			foreach (DictionaryEntry item in dialog.MainContentDataStorage)
			{
				string key = item.Key.ToString(), value = item.Value as string ?? "";
				if (key.EndsWith("UltimateEditor1h")) note.RichText.Value = HttpUtility.HtmlDecode(value);
				else if (key.EndsWith("noteOwner")) note.Owner.Value = value;
				else if (key.EndsWith("noteReadAccess")) note.ReadAccess.Value = value;
				else if (key.EndsWith("noteCategory")) note.Category.Value = value;
				else if (key.EndsWith("hidMarkImportant")) note.Important.Value = value == "ON";
			}
			if (note.RichText.Value.Trim().Length == 0 || !dialog.CurrentUser.Rights.NoteInsert.Value) return;
			note.Text.Value = note.RichText.Value;
			dialog.Master.CreateNoteAccess(dialog.LoginString).Insert(note);
		}
	}
}
