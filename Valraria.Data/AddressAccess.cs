using System;

namespace Valraria.Data
{
	/// <summary>The addresses kept for address-book entries (an entry's current address is kept with the entry).</summary>
	public partial class AddressAccess : MxAccess
	{
		public AddressAccess(string loginString) : base(loginString) { }

		/// <summary>The addresses the search meets; KEY of an entry gives the entry's addresses (its current one first), as the address dialogs read them.</summary>
		public AddressList ReadList(string search, int max)
		{
			MxSearchString.Node n = MxSearchString.Parse(search);
			if (n != null && n.Op == "KEY" && n.Args.Count > 0 && AbEntryAccess.Find(Store, n.Args[0]) != null) return new AbEntryAccess(LoginString).ReadAddressList(n.Args[0]);
			return ReadObjects<Address, AddressList>(search, max);
		}

		/// <summary>Adds an address for the entry that its ParentKey names.</summary>
		public void Insert(Address address)
		{
			if (AbEntryAccess.Find(Store, address.ParentKey.Value) == null) throw new MxRecordNotFoundException("The address-book entry was not found.");
			InsertObject(address);
		}

		/// <summary>Stores a changed address (sent without its entry, as the service's addresses are, it stays on its entry), and the entry's current address when it is that one.</summary>
		public void Update(Address address)
		{
			Address stored = Store.Read<Address>(address.Key ?? "");
			if (address.ParentKey.IsEmpty && stored != null) address.ParentKey.Value = stored.ParentKey.Value;
			UpdateObject(address);
			AbEntry e = AbEntryAccess.Find(Store, address.ParentKey.Value);
			if (e != null && e.CurrentAddress.Key == address.Key) { e.CurrentAddress = address; SaveObject(e); }
		}

		public void Delete(string key) { DeleteObject<Address>(key); }
	}

	public partial class AddressBookMaster
	{
		public AddressAccess CreateAddressAccess(string loginString) { return new AddressAccess(loginString); }
	}
}
