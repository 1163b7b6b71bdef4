using System;
using System.Collections;
using System.Globalization;

namespace Valraria.Data
{
	[Serializable]
	public class NoteList : MxList<Note> { }
	[Serializable]
	public class TaskList : MxList<Task> { }

	/// <summary>
	/// The ids that devices keep for records: the machine id of the address book (always 1, one store)
	/// and the record's sequence number (its row in the store).
	/// </summary>
	public partial class MxAccess
	{
		internal const uint DataMachineId = 1;

		internal uint SequenceNumberOf(string key)
		{
			object row = Store.Scalar("SELECT rowid FROM MxObjects WHERE Key = @p0", key ?? "");
			if (row == null) throw new MxRecordNotFoundException("The record was not found.");
			return Convert.ToUInt32(row, CultureInfo.InvariantCulture);
		}

		/// <summary>The key of the record of one of the types with the ids; fails when none.</summary>
		internal string KeyFromIds(long dataMachineId, long sequenceNumber, params string[] types)
		{
			string key = dataMachineId == DataMachineId ? Store.Scalar("SELECT Key FROM MxObjects WHERE rowid = @p0", sequenceNumber) as string : null;
			if (key == null || Array.IndexOf(types, Store.TypeOfKey(key)) < 0) throw new MxRecordNotFoundException("The record was not found.");
			return key;
		}

		public string ReadCSCaseKeyFromIds(long dataMachineId, long sequenceNumber) { return KeyFromIds(dataMachineId, sequenceNumber, "CSCase"); }
	}

	public partial class AbEntryAccess
	{
		public string ReadAbEntryKeyFromIds(long dataMachineId, long sequenceNumber) { return KeyFromIds(dataMachineId, sequenceNumber, "Company", "Individual", "Contact", "AbEntry"); }

		/// <summary>The notes about the entry, the latest first.</summary>
		public NoteList ReadNoteList(string key)
		{
			Get(key);
			NoteList list = new NoteList();
			foreach (Note n in Store.ReadAll<Note>()) if (n.ParentKey.Value == key) list.Insert(0, n);
			return list;
		}

		/// <summary>The tasks of the entry (or of the contact).</summary>
		public TaskList ReadTaskList(string key)
		{
			Get(key);
			TaskList list = new TaskList();
			foreach (Task t in Store.ReadAll<Task>()) if (t.ParentKey.Value == key || t.ParentContactKey.Value == key) list.Add(t);
			return list;
		}
	}

	public partial class FavoriteListAccess
	{
		public void GetDataMachineIdSequenceNumber(string key, ref uint dataMachineId, ref uint sequenceNumber)
		{
			sequenceNumber = SequenceNumberOf(key);
			dataMachineId = DataMachineId;
		}

		/// <summary>The ids of each record of the list, as "&lt;machine id&gt;,&lt;sequence number&gt;".</summary>
		public ArrayList ReadListOfDbIdSeqNo(ArrayList keys)
		{
			ArrayList ids = new ArrayList();
			foreach (object k in keys) ids.Add(DataMachineId.ToString(CultureInfo.InvariantCulture) + "," + SequenceNumberOf(Convert.ToString(k)).ToString(CultureInfo.InvariantCulture));
			return ids;
		}
	}
}
