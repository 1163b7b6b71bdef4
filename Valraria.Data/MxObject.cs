using System;
using System.Collections;

namespace Valraria.Data
{
	/// <summary>An object of an address book, known by its key.</summary>
	[Serializable]
	public partial class MxObject
	{
		public string Key;
		/// <summary>A new object's key names its kind ("CSCase-", no id yet), as the portals ask for a kind by <c>new CSCase().Key</c>; its fields are named.</summary>
		public MxObject() { Key = MxKey.Make(GetType(), ""); NameFields(); }
	}

	[Serializable]
	public partial class MxAbObject : MxObject
	{
	}

	/// <summary>
	/// A list of address-book objects: a CollectionBase, as the portals cast it, with the ArrayList
	/// members they call (sorting with the portals' IComparer classes, ranges, searching).
	/// </summary>
	[Serializable]
	public class MxList<T> : CollectionBase
	{
		public T this[int index]
		{
			get { return (T)InnerList[index]; }
			set { InnerList[index] = value; }
		}
		public int Add(T item) { return InnerList.Add(item); }
		public void AddRange(ICollection items) { InnerList.AddRange(items); }
		public void Insert(int index, T item) { InnerList.Insert(index, item); }
		public void Remove(T item) { InnerList.Remove(item); }
		public void Remove(int index) { InnerList.RemoveAt(index); }
		public bool Contains(T item) { return InnerList.Contains(item); }
		public int IndexOf(T item) { return InnerList.IndexOf(item); }
		public void Sort() { InnerList.Sort(); }
		public void Sort(IComparer comparer) { InnerList.Sort(comparer); }
		public void Reverse() { InnerList.Reverse(); }
		public void CopyTo(T[] array, int index) { InnerList.CopyTo(array, index); }
		public T[] ToArray() { return (T[])InnerList.ToArray(typeof(T)); }
	}
}
