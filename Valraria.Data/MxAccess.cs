using System;
using System.Collections.Generic;

namespace Valraria.Data
{
	/// <summary>
	/// The base of the *Access classes: a live login of an address book, and reading, searching,
	/// saving and deleting its objects.
	/// </summary>
	public partial class MxAccess
	{
		protected readonly string LoginString;
		protected readonly AbStore Store;
		protected readonly string UserKey;
		public bool PopulateFieldLabels = true;

		/// <summary>The key of the address book that the login is to.</summary>
		protected string AddressBookKey { get { return LoginString.Substring(0, LoginString.IndexOf(':')); } }

		protected MxAccess(string loginString)
		{
			LoginString = loginString;
			Store = AddressBookMaster.StoreOfLogin(loginString, out UserKey);
		}

		protected T ReadObject<T>(string key) where T : MxObject, new()
		{
			T obj = Store.Read<T>(key);
			if (obj == null) throw new MxRecordNotFoundException("The record was not found.");
			if (PopulateFieldLabels) obj.SetFieldLabels(AddressBookKey);
			return obj;
		}

		/// <summary>The objects of type T that match the search string, in the order they were added (their fields labelled unless PopulateFieldLabels is off).</summary>
		protected TList ReadObjects<T, TList>(string search) where T : MxObject, new() where TList : MxList<T>, new()
		{
			TList list = new TList();
			MxSearchString.Node parsed = MxSearchString.Parse(search);
			foreach (T obj in Store.ReadAll<T>())
				if (parsed == null || MxSearchString.Matches(search, obj.Key, AbStore.Values(obj), InFavoriteList))
				{
					// the labels are read once a list, for its first object
					if (PopulateFieldLabels && list.Count == 0) obj.SetFieldLabels(AddressBookKey);
					else if (PopulateFieldLabels) obj.CopyFieldLabels(list[0]);
					list.Add(obj);
				}
			return list;
		}

		/// <summary>At most max objects of type T that match the search string (all when max is 0 or less).</summary>
		protected TList ReadObjects<T, TList>(string search, int max) where T : MxObject, new() where TList : MxList<T>, new()
		{
			TList all = ReadObjects<T, TList>(search);
			if (max <= 0 || all.Count <= max) return all;
			TList list = new TList();
			for (int i = 0; i < max; i++) list.Add(all[i]);
			return list;
		}

		/// <summary>Stores a new object; fails when an object of its type already has its key.</summary>
		protected void InsertObject(MxObject obj)
		{
			if (!string.IsNullOrEmpty(obj.Key) && Store.Read(obj.GetType(), obj.Key)) throw new MxValidationException("The record already exists.");
			MxAbObject abObject = obj as MxAbObject;
			if (abObject != null && string.IsNullOrEmpty(abObject.OwnerAddressBook)) abObject.OwnerAddressBook = AddressBookKey;
			Store.Save(obj);
		}

		/// <summary>Stores an object that exists; fails when it does not.</summary>
		protected void UpdateObject(MxObject obj)
		{
			if (string.IsNullOrEmpty(obj.Key) || !Store.Read(obj.GetType(), obj.Key)) throw new MxRecordNotFoundException("The record was not found.");
			Store.Save(obj);
		}

		/// <summary>Whether the favorite list holds the key (or a record with the key meets a WNOTE or WDOC term); overridden where favorite lists are kept.</summary>
		protected virtual bool InFavoriteList(string favoriteListKey, string key)
		{
			if (favoriteListKey.StartsWith("(")) return HasRelated(favoriteListKey, key);
			return Convert.ToInt32(Store.Scalar("SELECT COUNT(*) FROM MxObjects WHERE Type = 'FavoriteListMember' AND Key = @p0", favoriteListKey + "/" + key)) > 0;
		}

		protected void SaveObject(MxObject obj) { Store.Save(obj); }

		protected void DeleteObject<T>(string key)
		{
			if (!Store.Delete(typeof(T), key)) throw new MxRecordNotFoundException("The record was not found.");
		}
	}
}
