// Stand-in for System.DirectoryServices (the Active Directory Service Interfaces) as far as the portals use
// it: the IIS metabase's MIME map "IIS://LocalHost/MimeMap", whose "MimeMap" property holds an
// IISOle.IISMimeType (extension with its dot, content type) for each file type. IIS is not the web server
// here, so the map comes from this machine's MIME table, /etc/mime.types (the one Apache serves files
// with; a later line wins for an extension, as there). Any other path fails as ADSI does on a path it
// cannot bind, with a COMException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using IISOle;

namespace System.DirectoryServices
{
	public class DirectoryEntry
	{
		private const string MimeMapPath = "IIS://LocalHost/MimeMap";
		private const string MimeTypesFile = "/etc/mime.types";

		private readonly string path;

		public DirectoryEntry(string path)
		{
			this.path = path;
		}

		public PropertyCollection Properties
		{
			get
			{
				if (!string.Equals(path, MimeMapPath, StringComparison.OrdinalIgnoreCase))
					throw new COMException("Unknown error (0x80005000)", unchecked((int)0x80005000));
				return new PropertyCollection(ReadMimeMap());
			}
		}

		private static ICollection ReadMimeMap()
		{
			Dictionary<string, string> types = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(MimeTypesFile))
			{
				string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length < 2 || words[0].StartsWith("#"))
					continue;
				for (int i = 1; i < words.Length; i++)
					types["." + words[i]] = words[0];
			}
			ArrayList map = new ArrayList();
			foreach (KeyValuePair<string, string> type in types)
			{
				IISMimeType entry = new IISMimeType();
				entry.Extension = type.Key;
				entry.MimeType = type.Value;
				map.Add(entry);
			}
			return map;
		}
	}

	public class PropertyCollection
	{
		private readonly ICollection mimeMap;

		internal PropertyCollection(ICollection mimeMap)
		{
			this.mimeMap = mimeMap;
		}

		public PropertyValueCollection this[string propertyName]
		{
			get
			{
				bool isMimeMap = string.Equals(propertyName, "MimeMap", StringComparison.OrdinalIgnoreCase);
				return new PropertyValueCollection(isMimeMap ? mimeMap : new object[0]);
			}
		}
	}

	public class PropertyValueCollection : ReadOnlyCollectionBase
	{
		internal PropertyValueCollection(ICollection values)
		{
			InnerList.AddRange(values);
		}

		/// <summary>The first value; null when there is none.</summary>
		public object Value { get { return InnerList.Count > 0 ? InnerList[0] : null; } }
	}

	/// <summary>
	/// A search of the Active Directory by an LDAP filter. No directory server serves this machine (the
	/// domain that ADSI would bind to does not exist here), so the search fails as ADSI does when it
	/// cannot reach a domain controller, with a COMException.
	/// </summary>
	public class DirectorySearcher
	{
		public readonly string Filter;
		public DirectorySearcher(string filter) { Filter = filter; }
		public SearchResultCollection FindAll() { throw new COMException("The server is not operational.", unchecked((int)0x8007203A)); }
	}

	public class SearchResultCollection : ReadOnlyCollectionBase { }

	public class SearchResult
	{
		private readonly DirectoryEntry entry;
		internal SearchResult(DirectoryEntry entry) { this.entry = entry; }
		public DirectoryEntry GetDirectoryEntry() { return entry; }
	}
}

namespace System.DirectoryServices.ActiveDirectory
{
	// The namespace that the Employee portal's search helpers import; they use none of its types.
	internal class Namespace
	{
	}
}
