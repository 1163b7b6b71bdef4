using System;

namespace Valraria.Data
{
	public partial class AbEntryAccess
	{
		/// <summary>
		/// The notes that the user added to a new entry before it was stored (kept under the key of its kind,
		/// "Company-") go to the stored entry's key; with no key (the new entry was cancelled) they are deleted.
		/// </summary>
		public void TakeOverNewEntryNotes(string newKey, string key)
		{
			if (string.IsNullOrEmpty(newKey) || !newKey.EndsWith("-")) return;
			foreach (Note note in Store.ReadAll<Note>())
			{
				if (note.ParentKey.Value != newKey || note.Creator.Value != UserKey) continue;
				if (key == null) Store.Delete(typeof(Note), note.Key);
				else { note.ParentKey.Value = key; SaveObject(note); }
			}
		}
	}
}
