using System;
using System.Xml.Serialization;

namespace Valraria.Data
{
	/// <summary>
	/// A key of an address-book object. The store gives each new object the key "&lt;Type&gt;-&lt;id&gt;"
	/// ("User-&lt;UserId&gt;" for users), so that a key tells the type of its object.
	/// </summary>
	public class MxKey
	{
		private readonly string key;

		public MxKey(string key) { this.key = key ?? ""; }

		internal static string Make(Type type, string id) { return type.Name + "-" + id; }

		/// <summary>The name of the object type of the key; empty when the key names none.</summary>
		public string ObjectType
		{
			get { int dash = key.IndexOf('-'); return dash < 0 ? "" : key.Substring(0, dash); }
		}

		/// <summary>Whether the key is of an object of the type itself (a Contact key is not for "AbEntry").</summary>
		public bool IsForObject(string objectType)
		{
			return ObjectType.Length > 0 && string.Equals(ObjectType, objectType, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Whether the key is of an object of the type or of one of its subtypes (a Contact key is of "AbEntry").</summary>
		internal bool IsOfKind(string objectType)
		{
			if (IsForObject(objectType)) return true;
			Type ownType = typeof(MxKey).Assembly.GetType("Valraria.Data." + ObjectType, false, true);
			Type wanted = string.IsNullOrEmpty(objectType) ? null : typeof(MxKey).Assembly.GetType("Valraria.Data." + objectType, false, true);
			return ownType != null && wanted != null && wanted.IsAssignableFrom(ownType);
		}

		public override string ToString() { return key; }
	}

	    public class EntryIdentity
	    {
	        public string ID;
	        public int Number;
	    }
}
