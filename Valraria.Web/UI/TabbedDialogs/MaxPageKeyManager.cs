using System.Collections;
using System.Web.UI;

namespace Valraria.Web.UI
{
	/// <summary>The keys of the entries that the session's pages last showed, one for each kind of object (the key's object type).</summary>
	public partial class MaxPageKeyManager
	{
		private readonly Hashtable keys;

		public MaxPageKeyManager(Page page)
		{
			keys = page.Session["__pageKeys"] as Hashtable;
			if (keys == null) page.Session["__pageKeys"] = keys = new Hashtable();
		}

		/// <summary>Records the key as the last one shown of its kind (a company, contact or individual as an address-book entry, kind 1); a null or empty key records nothing.</summary>
		public void Update(string key)
		{
			if (string.IsNullOrEmpty(key)) return;
			int kind = Valraria.Employee.ObjectType.GetObjectType(key);
			keys[kind] = key;
			keys["__last"] = key;
			if (kind >= Valraria.Employee.ObjectType.Company && kind <= Valraria.Employee.ObjectType.Individual) keys[Valraria.Employee.ObjectType.AbEntry] = key;
		}

		/// <summary>The key last shown of the kind (an ObjectType value); empty when none.</summary>
		public string GetKey(int objectType) { return keys[objectType] as string ?? string.Empty; }
	}
}
