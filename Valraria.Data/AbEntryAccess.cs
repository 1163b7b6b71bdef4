using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Reflection;

namespace Valraria.Data
{
	[Serializable]
	public class AbEntryList : MxList<AbEntry> { }
	[Serializable]
	public class CompanyList : MxList<Company> { }
	[Serializable]
	public class ContactList : MxList<Contact> { }
	[Serializable]
	public class AddressList : MxList<Address> { }

	public partial class DefaultEntry
	{
		/// <summary>The key of a user's default entry: the values a new entry of the user starts with.</summary>
		public static string GetDefaultEntryKey(string userKey) { return "DefaultEntry-" + userKey; }
	}

	public partial class Address
	{
		/// <summary>The key of the address-book entry that the address belongs to.</summary>
		public MxString ParentKey = new MxString();
		public Address() { }
		public Address(string parentKey) { ParentKey.Value = parentKey; }
	}

	/// <summary>A link between an entry and its partner (or competitor), with how they relate.</summary>
	[Serializable]
	public class PartnerLink : MxAbObject
	{
		public MxString ParentKey = new MxString();
		public MxString PartnerKey = new MxString();
		public MxString Description = new MxString();
	}

	/// <summary>
	/// The entries of the address book: companies, individuals and contacts (a contact is under a
	/// company, its ParentKey). Each kind is stored under its own type; searches go over all kinds.
	/// </summary>
	public partial class AbEntryAccess : MxAbAccess
	{
		public AbEntryAccess(string loginString) : base(loginString) { }

		/// <summary>Every entry of every kind, companies first, each kind in the order added.</summary>
		internal static List<AbEntry> AllEntries(AbStore store)
		{
			List<AbEntry> all = new List<AbEntry>();
			foreach (Company e in store.ReadAll<Company>()) all.Add(e);
			foreach (Individual e in store.ReadAll<Individual>()) all.Add(e);
			foreach (Contact e in store.ReadAll<Contact>()) all.Add(e);
			all.AddRange(store.ReadAll<AbEntry>());
			return all;
		}

		/// <summary>The entry with the key, of whatever kind; null when none.</summary>
		internal static AbEntry Find(AbStore store, string key)
		{
			if (string.IsNullOrEmpty(key)) return null;
			switch (store.TypeOfKey(key))
			{
				case "Company": return store.Read<Company>(key);
				case "Individual": return store.Read<Individual>(key);
				case "Contact": return store.Read<Contact>(key);
				case "DefaultEntry": return store.Read<DefaultEntry>(key);
				case "AbEntry": return store.Read<AbEntry>(key);
				default: return null;
			}
		}

		private AbEntry Get(string key)
		{
			AbEntry e = Find(Store, key);
			if (e == null) throw new MxRecordNotFoundException("The address-book entry was not found.");
			return e;
		}

		/// <summary>The entries that match the search string, at most max (all when max is 0 or less).</summary>
		public AbEntryList ReadList(string search, int max)
		{
			AbEntryList list = new AbEntryList();
			MxSearchString.Parse(search);
			// an entry's partner (the customer portal's visitor whose lead it is) as the searches' PartnerKey
			Dictionary<string, string> partners = new Dictionary<string, string>();
			if (!string.IsNullOrEmpty(search) && search.IndexOf("PartnerKey", StringComparison.OrdinalIgnoreCase) >= 0)
				foreach (PartnerLink p in Store.ReadAll<PartnerLink>())
					if (!partners.ContainsKey(p.ParentKey.Value)) partners[p.ParentKey.Value] = p.PartnerKey.Value;
			// the entries' user-defined fields as the searches name them, UDF:<field key>
			List<UdfValue> udfValues = !string.IsNullOrEmpty(search) && search.IndexOf("UDF", StringComparison.OrdinalIgnoreCase) >= 0 ? Store.ReadAll<UdfValue>() : new List<UdfValue>();
			foreach (AbEntry e in AllEntries(Store))
			{
				if (max > 0 && list.Count >= max) break;
				// an entry's ClientId names its family: a company's or individual's own key, a contact's parent's
				e.ClientId.Value = e is Contact ? ((Contact)e).ParentKey.Value : e.Key;
				Dictionary<string, string> values = SearchValues(e);
				string partner;
				if (partners.TryGetValue(e.Key, out partner)) values["PartnerKey"] = partner;
				foreach (UdfValue u in udfValues) if (u.ParentKey.Value == e.Key) values[MxSearchString.UdfFieldPrefix + u.UdfKey.Value] = u.Value.Value;
				if (string.IsNullOrEmpty(search) || MxSearchString.Matches(search, e.Key, values, InFavoriteList)) list.Add(e);
			}
			return list;
		}

		public AbEntryList ReadList(string search) { return ReadList(search, 0); }

		/// <summary>The entries that match, read whole: the user-defined fields of the list come with each entry's values.</summary>
		public AbEntryList ReadListFull(string search, ArrayList udfList, int max) { return WithUdfFields(ReadList(search, max), udfList); }

		public ArrayList ReadKeyList(string search, int max)
		{
			ArrayList keys = new ArrayList();
			foreach (AbEntry e in ReadList(search, max)) keys.Add(e.Key);
			return keys;
		}

		public CompanyList ReadCompanyOnlyList(string search, int max)
		{
			CompanyList list = new CompanyList();
			foreach (AbEntry e in ReadList(search, 0))
				if (e is Company && (max <= 0 || list.Count < max)) list.Add((Company)e);
			return list;
		}

		public ContactList ReadContactOnlyList(string search, int max)
		{
			ContactList list = new ContactList();
			foreach (AbEntry e in ReadList(search, 0))
				if (e is Contact && (max <= 0 || list.Count < max)) list.Add((Contact)e);
			return list;
		}

		/// <summary>The search string of the contacts under a company.</summary>
		public string ComposeSearchStringForContactList(string parentKey) { return MxSearchString.MakeEQ("ParentKey", parentKey); }

		public AbEntryList ReadContactList(string parentKey) { return ReadList(ComposeSearchStringForContactList(parentKey)); }
		public AbEntryList ReadContactList(AbEntry entry) { return ReadContactList(entry.Key); }
		public int ReadContactCount(string parentKey) { return ReadContactList(parentKey).Count; }

		/// <summary>Whether the logged-in user may change the entry: a public entry, the user's own, one whose
		/// full access names the user or a group of the user, or any for an administrator.</summary>
		public bool IsFullAccessGranted(string key)
		{
			// a new entry (no key, or one that names only its kind, "Company-") is its maker's to fill in
			if (string.IsNullOrEmpty(key) || key.EndsWith("-")) return true;
			AbEntry e = Get(key);
			User me = Store.Read<User>(UserKey);
			if (me != null && (me.Rights.Administrator.Value || me.Rights.AllowModifyOtherUsersPrivateEntries.Value)) return true;
			string owner = e.Owner.Value;
			if (owner.Length == 0 || string.Equals(owner, User.GetUserKeyFromId(MxSearchString.UserPublicCode), StringComparison.OrdinalIgnoreCase)) return true;
			foreach (string k in owner.Split(','))
			{
				string member = k.Trim();
				if (string.Equals(member, UserKey, StringComparison.OrdinalIgnoreCase)) return true;
				foreach (GroupMember m in Store.ReadAll<GroupMember>())
					if (m.GroupKey.Value == member && m.UserKey.Value == UserKey) return true;
			}
			return false;
		}

		private static string Join(StringCollection keys)
		{
			if (keys == null) return null;
			string[] a = new string[keys.Count];
			keys.CopyTo(a, 0);
			return string.Join(",", a);
		}

		private static void ApplyRights(AbEntry entry, EntityRights rights)
		{
			if (rights == null) return;
			string full = Join(rights.FullAccessMembers), read = Join(rights.ReadAccessMembers);
			if (full != null) entry.Owner.Value = full;
			if (read != null) entry.ReadAccess.Value = read;
		}

		/// <summary>The full name of the entry: a company's name (none when it has none), a person's name first name first (none when both names are empty), else the name it has.</summary>
		internal static string NameOf(AbEntry entry)
		{
			Company company = entry as Company;
			Individual person = entry as Individual;
			Contact contact = entry as Contact;
			if (company != null) return company.CompanyName.Value;
			if (person != null && !(person.FirstName.IsEmpty && person.LastName.IsEmpty))
				return AbEntry.ConstructFullName(person.FirstName.Value, person.MiddleName.Value, person.LastName.Value, true);
			if (contact != null && !(contact.FirstName.IsEmpty && contact.LastName.IsEmpty))
				return AbEntry.ConstructFullName(contact.FirstName.Value, contact.MiddleName.Value, contact.LastName.Value, true);
			return person != null || contact != null ? "" : entry.FullName.Value;
		}

		/// <summary>Fills what the store derives: the full name, a contact's company name and number, the dates.</summary>
		private void Complete(AbEntry entry, bool isNew)
		{
			string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			Contact contact = entry as Contact;
			entry.FullName.Value = NameOf(entry);
			if (contact != null)
			{
				// a contact is under a company or an individual (the individual's company name is the contact's)
				AbEntry parent = Find(Store, contact.ParentKey.Value);
				if (!(parent is Company || parent is Individual)) throw new MxValidationException("The company of the contact was not found.");
				contact.CompanyName.Value = parent is Company ? ((Company)parent).CompanyName.Value : ((Individual)parent).CompanyName.Value;
				contact.Parent.Value = parent.FullName.Value;
				if (isNew || contact.ContactNumber.IsNull)
				{
					int n = 0;
					foreach (Contact c in Store.ReadAll<Contact>())
						if (c.ParentKey.Value == parent.Key && c.Key != contact.Key && c.ContactNumber.Value > n) n = c.ContactNumber.Value;
					contact.ContactNumber.Value = n + 1;
				}
			}
			if (entry.FullName.IsEmpty) throw new MxValidationException("The entry has no name.");
			if (isNew)
			{
				entry.CreationDate.Text = now;
				entry.Creator.Value = UserKey;
			}
			entry.LastModifyDate.Text = now;
			entry.ModifiedBy.Value = UserKey;
		}

		private void UseAddress(AbEntry entry, string addressKey)
		{
			if (string.IsNullOrEmpty(addressKey)) return;
			Address a = Store.Read<Address>(addressKey);
			if (a == null) throw new MxRecordNotFoundException("The address was not found.");
			a.ParentKey.Value = entry.Key;
			entry.CurrentAddress = a;
		}

		/// <summary>Adds an entry (a company, individual or contact); its key is set.</summary>
		public void Insert(AbEntry entry) { Insert(entry, null, null); }
		public void Insert(AbEntry entry, EntityRights rights) { Insert(entry, null, rights); }

		public void Insert(AbEntry entry, string addressKey, EntityRights rights)
		{
			Complete(entry, true);
			ApplyRights(entry, rights);
			string newKey = entry.Key;
			InsertObject(entry);
			TakeOverNewEntryNotes(newKey, entry.Key);
			if (!string.IsNullOrEmpty(addressKey)) { UseAddress(entry, addressKey); SaveObject(entry); }
		}

		public void Update(AbEntry entry) { Update(entry, null, null); }
		public void Update(AbEntry entry, string addressKey) { Update(entry, addressKey, null); }
		public void Update(AbEntry entry, EntityRights rights) { Update(entry, null, rights); }

		public void Update(AbEntry entry, string addressKey, EntityRights rights)
		{
			if (Find(Store, entry.Key) == null) throw new MxRecordNotFoundException("The address-book entry was not found.");
			Complete(entry, false);
			ApplyRights(entry, rights);
			UseAddress(entry, addressKey);
			UpdateObject(entry);
			if (entry is Company)
				foreach (Contact c in Store.ReadAll<Contact>())
					if (c.ParentKey.Value == entry.Key) { c.CompanyName.Value = ((Company)entry).CompanyName.Value; c.Parent.Value = entry.FullName.Value; SaveObject(c); }
		}

		/// <summary>Deletes an entry with what belongs to it: a company's contacts, its addresses, field values, list memberships and partner links.</summary>
		public void Delete(string key)
		{
			AbEntry e = Get(key);
			if (e is Company)
				foreach (Contact c in Store.ReadAll<Contact>())
					if (c.ParentKey.Value == key) Delete(c.Key);
			Store.Delete(e.GetType(), key);
			foreach (Address a in Store.ReadAll<Address>()) if (a.ParentKey.Value == key) Store.Delete(typeof(Address), a.Key);
			foreach (UdfValue v in Store.ReadAll<UdfValue>()) if (v.ParentKey.Value == key) Store.Delete(typeof(UdfValue), v.Key);
			foreach (FavoriteListMember m in Store.ReadAll<FavoriteListMember>()) if (m.Member.Value == key) Store.Delete(typeof(FavoriteListMember), m.Key);
			foreach (PartnerLink p in Store.ReadAll<PartnerLink>()) if (p.ParentKey.Value == key || p.PartnerKey.Value == key) Store.Delete(typeof(PartnerLink), p.Key);
		}

		/// <summary>Marks mandatory the fields of the entry that the address book's mandatory fields name.</summary>
		public void RefreshMandatoryFieldProperty(AbEntry entry) { new MandatoryFieldsAccess(LoginString).Apply(entry); }

		/// <summary>The user's default entry (the values new entries start with); an empty one when the user has none.</summary>
		public DefaultEntry ReadDefaultEntry(string userKey)
		{
			DefaultEntry d = Store.Read<DefaultEntry>(DefaultEntry.GetDefaultEntryKey(userKey));
			if (d != null) return d;
			d = new DefaultEntry();
			d.Key = DefaultEntry.GetDefaultEntryKey(userKey);
			// no lead, as the default-entry dialog stores one: new entries made from it offer "No" as their lead status
			d.LeadStatus.Value = 0;
			return d;
		}

		public void SetDefaultEntry(DefaultEntry entry, EntityRights rights, string userKey)
		{
			entry.Key = DefaultEntry.GetDefaultEntryKey(userKey);
			ApplyRights(entry, rights);
			SaveObject(entry);
			if (rights != null) rights.Type = EntityType.Entity_AbEntry;
		}

		public bool IsAddingDuplicatesAllowedForLoggedInUser()
		{
			string s = SettingString("", "AllowDuplicateEntries");
			if (s.Length > 0) return s == "1";
			User me = Store.Read<User>(UserKey);
			return me != null && me.Rights.AbEntryInsert.Value;
		}

		/// <summary>The partners of the entry; the table gets each partner's key with how it relates.</summary>
		public AbEntryList ReadPartnerList(AbEntry entry, ref Hashtable relationships) { return ReadPartnerList(entry.Key, ref relationships); }

		public AbEntryList ReadPartnerList(string key, ref Hashtable relationships)
		{
			if (relationships == null) relationships = new Hashtable();
			AbEntryList list = new AbEntryList();
			foreach (PartnerLink p in Store.ReadAll<PartnerLink>())
			{
				if (p.ParentKey.Value != key) continue;
				AbEntry partner = Find(Store, p.PartnerKey.Value);
				if (partner == null) continue;
				list.Add(partner);
				relationships[partner.Key] = p.Description.Value;
			}
			return list;
		}

		private static string PartnerLinkKey(string parentKey, string partnerKey) { return "PartnerLink-" + parentKey + "/" + partnerKey; }

		/// <summary>Links a partner to the entry; with replace an existing link takes the new description, else it stays.</summary>
		public void AddPartnerLink(string parentKey, string partnerKey, bool replace, string description)
		{
			Get(parentKey);
			Get(partnerKey);
			string key = PartnerLinkKey(parentKey, partnerKey);
			if (!replace && Store.Read<PartnerLink>(key) != null) return;
			PartnerLink p = new PartnerLink();
			p.Key = key;
			p.ParentKey.Value = parentKey;
			p.PartnerKey.Value = partnerKey;
			p.Description.Value = description ?? "";
			SaveObject(p);
		}

		public void DeletePartnerLink(string parentKey, string partnerKey) { DeleteObject<PartnerLink>(PartnerLinkKey(parentKey, partnerKey)); }

		public void UpdateCompetitorsAndPartners(string sourceKey, string targetKey)
		{
			foreach (PartnerLink p in Store.ReadAll<PartnerLink>())
			{
				if (p.ParentKey.Value != sourceKey && p.PartnerKey.Value != sourceKey) continue;
				Store.Delete(typeof(PartnerLink), p.Key);
				string parent = p.ParentKey.Value == sourceKey ? targetKey : p.ParentKey.Value;
				string partner = p.PartnerKey.Value == sourceKey ? targetKey : p.PartnerKey.Value;
				if (parent != partner) AddPartnerLink(parent, partner, true, p.Description.Value);
			}
		}

		/// <summary>Sets, on each object of type T whose named field holds the source key, the target key instead.</summary>
		private void Relink<T>(string sourceKey, string targetKey, params string[] fields) where T : MxObject, new()
		{
			foreach (T obj in Store.ReadAll<T>())
			{
				bool changed = false;
				foreach (string name in fields)
				{
					FieldInfo f = typeof(T).GetField(name);
					object v = f == null ? null : f.GetValue(obj);
					if (v is MxString && ((MxString)v).Value == sourceKey) { ((MxString)v).Value = targetKey; changed = true; }
					else if (v is string && (string)v == sourceKey) { f.SetValue(obj, targetKey); changed = true; }
				}
				if (changed) SaveObject(obj);
			}
		}

		/// <summary>Copies (or moves, with deleteSource) the objects of type T whose field holds the source key to the target.</summary>
		private void CopyOwned<T>(string sourceKey, string targetKey, bool deleteSource, string field) where T : MxObject, new()
		{
			if (deleteSource) { Relink<T>(sourceKey, targetKey, field); return; }
			foreach (T obj in Store.ReadAll<T>())
			{
				FieldInfo f = typeof(T).GetField(field);
				object v = f.GetValue(obj);
				if (v is MxString ? ((MxString)v).Value != sourceKey : (string)v != sourceKey) continue;
				if (v is MxString) ((MxString)v).Value = targetKey; else f.SetValue(obj, targetKey);
				obj.Key = null;
				SaveObject(obj);
			}
		}

		public void UpdateTasks(string sourceKey, string targetKey, string targetId, int targetNumber) { Relink<Task>(sourceKey, targetKey, "ParentKey", "ParentContactKey"); }
		public void UpdateCSCases(string sourceKey, string targetKey) { Relink<CSCase>(sourceKey, targetKey, "ParentKey", "ContactKey"); }
		public void UpdateOpportunities(string sourceKey, string targetKey) { Relink<Opportunity>(sourceKey, targetKey, "ParentKey"); }
		/// <summary>The subscriptions of the source to campaigns become the target's.</summary>
		public void UpdateCampaigns(string sourceKey, string targetKey) { Relink<AutoCampaignSubscriber>(sourceKey, targetKey, "Subscriber"); }

		/// <summary>The campaigns that the entry subscribes to, at most max (all when max is 0 or less).</summary>
		public CampaignList ReadCampaignList(string key, int max)
		{
			Get(key);
			CampaignList list = new CampaignList();
			foreach (AutoCampaignSubscriber s in Store.ReadAll<AutoCampaignSubscriber>())
			{
				if (s.Subscriber != key || (max > 0 && list.Count >= max)) continue;
				Campaign c = Store.Read<Campaign>(s.Campaign) ?? Store.Read<AutomatedCampaign>(s.Campaign);
				if (c != null && !list.Contains(c)) list.Add(c);
			}
			return list;
		}

		public void CopyCSCases(string sourceKey, string targetKey, bool deleteSource) { CopyOwned<CSCase>(sourceKey, targetKey, deleteSource, "ParentKey"); }
		public void CopyOpportunities(string sourceKey, string targetKey, bool deleteSource) { CopyOwned<Opportunity>(sourceKey, targetKey, deleteSource, "ParentKey"); }

		/// <summary>Copies the notes of the source to the target, their text prefixed; with deleteSource the source's notes go.</summary>
		public void CopyNotes(string sourceKey, string targetKey, string targetId, int targetNumber, string prefixText, bool deleteSource)
		{
			foreach (Note n in Store.ReadAll<Note>())
			{
				if (n.ParentKey.Value != sourceKey) continue;
				if (deleteSource) Store.Delete(typeof(Note), n.Key);
				n.Key = null;
				n.ParentKey.Value = targetKey;
				if (!string.IsNullOrEmpty(prefixText)) n.Text.Value = prefixText + n.Text.Value;
				SaveObject(n);
			}
		}

		/// <summary>Copies the field values of the source to the target (with evenEmpty the empty ones too); type names the record type, unused here.</summary>
		public void CopyUdfs(string sourceKey, string targetKey, string type, bool evenEmpty, bool deleteSource)
		{
			foreach (UdfValue v in Store.ReadAll<UdfValue>())
			{
				if (v.ParentKey.Value != sourceKey || (!evenEmpty && v.Value.IsEmpty)) continue;
				UdfValue existing = Udfs.FindValue(Store, targetKey, v.UdfKey.Value);
				if (deleteSource) Store.Delete(typeof(UdfValue), v.Key);
				if (existing != null) v.Key = existing.Key; else v.Key = null;
				v.ParentKey.Value = targetKey;
				SaveObject(v);
			}
		}

		/// <summary>Puts the target in each favorite list that holds the source (and takes the source out).</summary>
		public void UpdateFavoriteLists(string sourceKey, string targetKey)
		{
			foreach (FavoriteListMember m in Store.ReadAll<FavoriteListMember>())
			{
				if (m.Member.Value != sourceKey) continue;
				Store.Delete(typeof(FavoriteListMember), m.Key);
				SaveObject(FavoriteListMember.Of(m.FavoriteList.Value, targetKey));
			}
		}

		/// <summary>The related entries of the source: its partner links, field values' owners and favorite lists follow the target.</summary>
		public void UpdateRelatedEntries(string sourceKey, string targetKey) { UpdateCompetitorsAndPartners(sourceKey, targetKey); }

		/// <summary>The addresses of the entry: its current one first, then those kept for it.</summary>
		public AddressList ReadAddressList(string key)
		{
			AbEntry e = Get(key);
			AddressList list = new AddressList();
			list.Add(e.CurrentAddress);
			foreach (Address a in Store.ReadAll<Address>())
				if (a.ParentKey.Value == key && a.Key != e.CurrentAddress.Key) list.Add(a);
			return list;
		}

		/// <summary>Copies the address at the index of the source's address list to the target as its current address; returns the new address's key.</summary>
		public string CopyAddress(string sourceKey, string targetKey, int addressIndex, bool deleteSource)
		{
			AddressList addresses = ReadAddressList(sourceKey);
			if (addressIndex < 0 || addressIndex >= addresses.Count) throw new MxValidationException("The entry has no address at that index.");
			AbEntry target = Get(targetKey);
			Address a = addresses[addressIndex];
			if (deleteSource && !string.IsNullOrEmpty(a.Key)) Store.Delete(typeof(Address), a.Key);
			a.Key = null;
			a.ParentKey.Value = targetKey;
			SaveObject(a);
			target.CurrentAddress = a;
			SaveObject(target);
			return a.Key;
		}

		/// <summary>
		/// Moves a contact to another company or individual: a new contact under the target with the contact's values
		/// (and, with useMainAddress, the target's address), its notes (text prefixed when asked), field
		/// values, and, as asked, its related entries (partner links), favorite lists and campaigns; with delete the
		/// source contact goes, else with maintainAssociation the two are linked. Returns the new key.
		/// </summary>
		public string MoveContact(string sourceKey, string targetKey, bool useMainAddress, bool prefixNotes, string prefixText,
			bool maintainAssociation, bool updateRelatedEntries, bool updateFavoriteLists, bool updateCampaigns, bool delete)
		{
			Contact source = Store.Read<Contact>(sourceKey);
			if (source == null) throw new MxRecordNotFoundException("The contact was not found.");
			AbEntry target = Find(Store, targetKey);
			if (!(target is Company || target is Individual)) throw new MxRecordNotFoundException("The company was not found.");
			if (source.ParentKey.Value == targetKey) throw new MxValidationException("The contact is already under this company.");
			Contact moved = Store.Read<Contact>(sourceKey);
			moved.Key = null;
			moved.ParentKey.Value = targetKey;
			moved.ContactNumber.SetNull();
			if (useMainAddress) { moved.CurrentAddress = target.CurrentAddress; moved.CurrentAddress.Key = null; }
			Insert(moved);
			CopyNotes(sourceKey, moved.Key, moved.ClientId.Value, moved.ContactNumber.Value, prefixNotes ? prefixText : "", delete);
			CopyUdfs(sourceKey, moved.Key, "Contact", false, delete);
			if (updateRelatedEntries) UpdateRelatedEntries(sourceKey, moved.Key);
			if (updateFavoriteLists) UpdateFavoriteLists(sourceKey, moved.Key);
			if (updateCampaigns) UpdateCampaigns(sourceKey, moved.Key);
			if (delete) Delete(sourceKey);
			else if (maintainAssociation) AddPartnerLink(moved.Key, sourceKey, true, "");
			return moved.Key;
		}

		/// <summary>Turns a contact into an individual of its own (with its own address or the company's); returns the individual's key.</summary>
		public string ConvertContactToIndividual(string contactKey, bool usingAddress)
		{
			Contact c = Store.Read<Contact>(contactKey);
			if (c == null) throw new MxRecordNotFoundException("The contact was not found.");
			Individual i = new Individual();
			foreach (FieldInfo f in typeof(AbEntry).GetFields()) f.SetValue(i, f.GetValue(c));
			i.Key = null;
			i.MrMs = c.MrMs; i.FirstName = c.FirstName; i.MiddleName = c.MiddleName; i.LastName = c.LastName;
			i.Position = c.Position; i.Salutation = c.Salutation; i.CompanyName = c.CompanyName;
			i.ContactNumber.SetNull();
			if (!usingAddress) i.CurrentAddress = new Address();
			Insert(i);
			CopyNotes(contactKey, i.Key, "", 0, "", true);
			CopyUdfs(contactKey, i.Key, "Individual", true, true);
			UpdateFavoriteLists(contactKey, i.Key);
			Delete(contactKey);
			return i.Key;
		}

		/// <summary>Turns an individual into a company (named after its company name) with the individual as its contact; returns the contact's key.</summary>
		public string ConvertIndividualToCompanyAndContact(string individualKey)
		{
			Individual i = Store.Read<Individual>(individualKey);
			if (i == null) throw new MxRecordNotFoundException("The individual was not found.");
			if (i.CompanyName.IsEmpty) throw new MxValidationException("The individual has no company name.");
			Company company = new Company();
			company.CompanyName.Value = i.CompanyName.Value;
			company.CurrentAddress = i.CurrentAddress;
			company.Owner.Value = i.Owner.Value;
			company.ReadAccess.Value = i.ReadAccess.Value;
			Insert(company);
			Contact c = new Contact();
			foreach (FieldInfo f in typeof(AbEntry).GetFields()) f.SetValue(c, f.GetValue(i));
			c.Key = null;
			c.MrMs = i.MrMs; c.FirstName = i.FirstName; c.MiddleName = i.MiddleName; c.LastName = i.LastName;
			c.Position = i.Position; c.Salutation = i.Salutation;
			c.ParentKey.Value = company.Key;
			c.ContactNumber.SetNull();
			Insert(c);
			CopyNotes(individualKey, c.Key, "", 0, "", true);
			CopyUdfs(individualKey, c.Key, "Contact", true, true);
			UpdateFavoriteLists(individualKey, c.Key);
			Delete(individualKey);
			return c.Key;
		}

		/// <summary>Makes a company and contact of the individual with the client id; gives the company's id and the contact's number.</summary>
		public bool CreateCompanyContactRecordFromIndividual(string individualId, ref string newEntryId, ref int newContactNumber)
		{
			Individual found = null;
			foreach (Individual i in Store.ReadAll<Individual>())
				if (i.ClientId.Value == individualId || i.Key == individualId) found = i;
			if (found == null) return false;
			Contact c = Store.Read<Contact>(ConvertIndividualToCompanyAndContact(found.Key));
			Company company = Store.Read<Company>(c.ParentKey.Value);
			newEntryId = company.ClientId.IsEmpty ? company.Key : company.ClientId.Value;
			newContactNumber = c.ContactNumber.Value;
			return true;
		}

		/// <summary>Whether the address book distributes entries through an exchange server (the MaxExchangeDistribution setting).</summary>
		public bool CheckMaxExchangeDistributionEnabled() { return SettingString("", "MaxExchangeDistribution") == "1"; }

		/// <summary>Whether the entry field of the definition applies to companies (individuals, contacts).</summary>
		public static bool UdfDefinitionAppliesToCompany(UdfDefinition definition) { return (definition.UserClass & Udfs.AppliesToCompany) != 0; }
		public static bool UdfDefinitionAppliesToIndividual(UdfDefinition definition) { return (definition.UserClass & Udfs.AppliesToIndividual) != 0; }
		public static bool UdfDefinitionAppliesToContact(UdfDefinition definition) { return (definition.UserClass & Udfs.AppliesToContact) != 0; }

		/// <summary>Puts the entry first in the user's recent entries.</summary>
		public void AddToRecentEntryList(string key) { RecentEntries.Add(this, key); }
	}

	public partial class AddressBookMaster
	{
		public AbEntryAccess CreateAbEntryAccess(string loginString) { return new AbEntryAccess(loginString); }
	}
}
