using System;
using System.Collections.Generic;

namespace Valraria.Data.Cached
{
	/// <summary>Option lists kept per address book and list id, read once and shared by the sessions.</summary>
	public static class CachedOptionLists
	{
		private static readonly Dictionary<string, object> lists = new Dictionary<string, object>();

		public static T Get<T>(string addressBook, int listId, Func<T> read)
		{
			string key = addressBook + "/" + listId;
			lock (lists)
			{
				object o;
				if (!lists.TryGetValue(key, out o)) { o = read(); lists[key] = o; }
				return (T)o;
			}
		}

		public static void Clear() { lock (lists) lists.Clear(); }
	}
}
