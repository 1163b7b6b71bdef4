using System;
using System.Collections;

namespace Valraria.Data
{
	/// <summary>An object of an address book, known by its key.</summary>
	[Serializable]
	public class MxObject
	{
		public string Key;
		public MxObject() { }
	}

	[Serializable]
	public class MxAbObject : MxObject
	{
	}

	/// <summary>A list of address-book objects; sorts with the portals' IComparer classes.</summary>
	[Serializable]
	public class MxList<T> : ArrayList
	{
		public new T this[int index]
		{
			get { return (T)base[index]; }
			set { base[index] = value; }
		}
		public int Add(T item) { return base.Add(item); }
		public new T[] ToArray() { return (T[])base.ToArray(typeof(T)); }
	}
}
