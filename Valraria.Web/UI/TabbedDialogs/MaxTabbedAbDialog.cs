using System;
using Valraria.Data;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.ContactList;
using Valraria.Web.UI.MaxGrid;

namespace Valraria.Web.UI
{
	/// <summary>What kind of entry an address-book dialog is making (None: it shows a stored entry).</summary>
	public enum MaxTabbedAbDialogNewEntryMode
	{
		None,
		AddContact,
		AddCompany,
		AddIndividual,
		AddDefaultEntry,
		AddContactFromList,
		ModifyLoggedInUser,
		DuplicateCheck,
		NotNew,
		InsertNew,
		InsertCopy,
		InsertCopyFieldsOnly,
		InsertCopyFullPartial,
		// the names of the customer portal's older dialog
		CompanyMode = AddCompany,
		IndividualMode = AddIndividual,
		ContactMode = AddContact,
		DefaultMode = AddDefaultEntry,
		NotNewMode = None,
		NO_NEW_ENTRY = None,
		NEA_AS_VIEWER = ModifyLoggedInUser,
		AbEntryMode = AddContactFromList
	}

	/// <summary>
	/// The address-book dialog: its entry (a company, individual or contact) read from the address book, its
	/// parent company, the contact list; OK stores the entry (Insert for a new one, Update for a stored one),
	/// Cancel leaves it as stored.
	/// </summary>
	public partial class MaxTabbedAbDialog : MaxTabbedDialog
	{
		protected MaxContactList ContactList;
		public AbEntryAccess abEntryAccess;

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			abEntryAccess = Master.CreateAbEntryAccess(LoginString);
		}

		/// <summary>The dialog's entry: a stored one, or the new one being made (kept in the session between post-backs).</summary>
		public AbEntry CurrentEntry
		{
			get { return KeptEntry<AbEntry>(ReadEntry); }
			set { KeepEntry(value); }
		}

		/// <summary>The company of a contact; the entry itself otherwise.</summary>
		public AbEntry ParentEntry
		{
			get { return Session[EntrySessionKey + "p"] as AbEntry; }
		}

		public string ContactParentKey
		{
			get { return ViewState["__contactParentKey"] as string; }
			set { ViewState["__contactParentKey"] = value; }
		}

		public string PreviousEntryKey
		{
			get { return ViewState["__previousEntryKey"] as string; }
			set { ViewState["__previousEntryKey"] = value; }
		}

		public MaxTabbedAbDialogNewEntryMode CurrentNewEntryMode
		{
			get { object o = ViewState["__newEntryMode"]; return o == null ? MaxTabbedAbDialogNewEntryMode.None : (MaxTabbedAbDialogNewEntryMode)o; }
			set { ViewState["__newEntryMode"] = value; }
		}

		/// <summary>The stored entry of the key; null when there is none.</summary>
		public AbEntry ReadEntry(string key)
		{
			if (string.IsNullOrEmpty(key)) return null;
			AbEntryList list = abEntryAccess.ReadList(MxSearchString.MakeKEY(key));
			return list.Count == 0 ? null : list[0];
		}

		public void SetParentEntry()
		{
			AbEntry entry = CurrentEntry;
			Contact contact = entry as Contact;
			Session[EntrySessionKey + "p"] = contact != null ? ReadEntry(contact.ParentKey.Value) : entry;
		}

		public void PrepareNewAbEntry() { PrepareNewAbEntry(CurrentNewEntryMode); }

		/// <summary>Starts a new entry of the mode; a contact belongs to the parent entry's company.</summary>
		public void PrepareNewAbEntry(MaxTabbedAbDialogNewEntryMode mode)
		{
			AbEntry entry;
			// a new entry starts with the values of the user's default entry (its portal PIN too)
			DefaultEntry defaults = DefaultEntry;
			switch (mode)
			{
				case MaxTabbedAbDialogNewEntryMode.AddCompany: entry = new Company(defaults); break;
				case MaxTabbedAbDialogNewEntryMode.AddIndividual: entry = new Individual(defaults); break;
				// the dialog edits the user's default entry itself, as the cases' dialog edits the default case
				case MaxTabbedAbDialogNewEntryMode.AddDefaultEntry: entry = defaults; break;
				default:
					AbEntry parent = ParentEntry;
					entry = new Contact(parent != null ? parent.Key : null, defaults);
					break;
			}
			abEntryAccess.RefreshMandatoryFieldProperty(entry);
			// notes left under the kind's key by a new entry that was never stored belong to no entry
			if (CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.None) abEntryAccess.TakeOverNewEntryNotes(entry.Key, null);
			CurrentNewEntryMode = mode;
			Mode = MaxTabbedDialogMode.Edit;
			CurrentEntry = entry;
		}

		/// <summary>Starts a new contact of the shown company (the contact list's "Add contact"); Cancel goes back to the company.</summary>
		public void AddContactFromList()
		{
			PreviousEntryKey = CurrentEntryKey;
			ContactParentKey = ParentEntry == null ? CurrentEntryKey : ParentEntry.Key;
			PrepareNewAbEntry(MaxTabbedAbDialogNewEntryMode.AddContactFromList);
			DisableControls();
			ActionsFooter.SwitchMode();
			Content.RefreshContent();
		}

		/// <summary>The dialog's entry read again from the address book.</summary>
		public void UpdateCurrentEntry()
		{
			if (!string.IsNullOrEmpty(CurrentEntryKey)) CurrentEntry = ReadEntry(CurrentEntryKey);
		}

		/// <summary>Adds the new entry to the address book's grid (when the grid is open).</summary>
		public void AddEntryToList(string key)
		{
			MaxGrid2DataProvider provider = MaxGrid2DataServer.FindDataProvider(this, "abGrid");
			if (provider != null) provider.OnAddEntry(key);
		}

		protected override void DoAction(MaxActionEventArgs args)
		{
			if (args.ActionButton == MaxActionEnum.Update && CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.None)
				args.ActionButton = MaxActionEnum.Insert;
			base.DoAction(args);
		}

		/// <summary>Stores the entry on OK (Insert or Update), reads it again on Cancel; true when the address book changed.</summary>
		protected override bool OnActionClick(MaxActionEventArgs args)
		{
			bool changed = false;
			try
			{
				switch (args.ActionButton)
				{
					case MaxActionEnum.Insert:
						// the tab page kept the new entry aside for its duplicates: the dialog shows them
						if (Dirty) break;
						AbEntry entry = CurrentEntry;
						abEntryAccess.Insert(entry);
						CurrentEntry = entry;
						abEntryAccess.AddToRecentEntryList(entry.Key);
						changed = true;
						break;
					case MaxActionEnum.Update:
						abEntryAccess.Update(CurrentEntry);
						SaveTabUdfs(CurrentEntry.Key);
						changed = true;
						break;
					case MaxActionEnum.Cancel:
						if (CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.None) abEntryAccess.TakeOverNewEntryNotes(CurrentEntryKey, null);
						Session.Remove(EntrySessionKey);
						break;
				}
			}
			catch (MxException exc)
			{
				LogError(exc.Message.Length > 0 ? "The entry was not stored" : "", exc);
				return false;
			}
			if (changed)
			{
				Dirty = true;
				Mode = MaxTabbedDialogMode.View;
				EnableToolbar(true);
				return true;
			}
			return base.OnActionClick(args);
		}
	}
}
